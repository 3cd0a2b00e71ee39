/*
 * Fires a bullet at a fixed interval. A timer adds deltaTime each frame; once it passes
 * timeAttack, a bullet spawns at PointBullet and is pushed along the line from PointBullet_after
 * to PointBullet.
 */
using UnityEngine;

public class ShotgunBehaviourScript : MonoBehaviour {
		
		public Transform PointBullet_after;
		public Transform PointBullet;
		public GameObject BulletPref;
		public float timeAttack;
		public float countTimeAttack;
		public float speedBullet = 500.0f;

		void Start () {

		}

		// Update is called once per frame
		void Update () {
				
				if (countTimeAttack > timeAttack) {
						GameObject obj = GameObject.Instantiate (BulletPref, PointBullet.position, Quaternion.identity);
						// The force scales with the gap between the two points: 0.2 units at speed
						// 500 gives a force of 100.
						Vector3 velocity = PointBullet.position - PointBullet_after.position;
						obj.GetComponent<Rigidbody2D> ().AddForce (velocity * speedBullet);
						// Each bullet is destroyed after 5 s unless it is removed sooner.
						Destroy (obj, 5.0f);
						// The firing frame adds no deltaTime, so each interval runs a frame longer
						// than timeAttack.
						countTimeAttack = 0.0f;
				} else {
						countTimeAttack = countTimeAttack + Time.deltaTime;
				}
		
		}

}
