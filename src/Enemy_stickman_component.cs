/*
 * Handles collisions for one part of an enemy. It decides death from impact speed, starts the
 * color fade, spawns pooled blood effects and reacts to bullets, items and traps. Blood follows a
 * stored setting read at Start and updated by the isActiveBlood event. isLock lets only the first
 * collision run the handler; it is never cleared, so later collisions are ignored.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Singleton;
public class Enemy_stickman_component : MonoBehaviour {
		public Enemy_Stickman _Enem;
		public ChangeColor _ChangeColor;
		bool isLock;
		private float Dame = 5f;
		private ObjectPool _pool;
		private bool isactiveBlood;
		void Start()
		{
				// An object tagged ObjectPool must exist in the scene; blood effects are drawn
				// from it.
				_pool = GameObject.FindGameObjectWithTag("ObjectPool").GetComponent<ObjectPool>();
				// A stored value of 0 turns blood off, and any other value turns it on.
				if(Singleton<StorageLocal>.Instance.GetEffectBlood()==0)
				{
						isactiveBlood=false;
				}
				else
				{
						isactiveBlood=true;
				}
				// Keeps the flag in step when the setting changes later. The event parameter must
				// be a bool.
				this.RegisterListener(EventID.isActiveBlood, (param) => OnPostEvent((bool)param));
		}
		private void OnPostEvent(bool param)
		{
				isactiveBlood=param;
		}
		public void setisDamed(bool isdame)
		{
				_Enem.isdamed=isdame;
		}
		public bool GetisDamed()
		{
				return _Enem.isdamed;
		}

		void OnCollisionEnter2D(Collision2D collision)
		{
				
		if(!isLock)
		{
						isLock=true;
			
			
				// Relative speed measures how hard the hit is. With Health 1, any hit at speed 1
				// or more kills the enemy.
				float momentum = collision.relativeVelocity.magnitude;
						if(momentum>=_Enem.Health)
						{
					//dead Enemy
								_Enem.UnStatic(true);
								_Enem.isdeath=true;
								EventDispatcher.Instance.PostEvent(EventID.OnEnemyDie);
			
						}
				// A hit faster than 5 makes the sprite opaque and starts its fade. This check is
				// separate from the death check, so an enemy with high Health can flash without
				// dying.
				if (momentum > Dame) {
						if(_ChangeColor !=null)
						{
						_ChangeColor.SetonStart ();
						_ChangeColor.issubColor = true;
						}
						
						if(isactiveBlood)
						{   
						// An empty pool may return null, and a collision may carry no contacts.
						// Either case skips the effect.
						var Blood = _pool.GetObjectInPooled ("Blood_Type2");
						if (Blood != null && collision.contacts!=null && collision.contacts.Length > 0) {
							Blood.transform.position = collision.contacts [0].point;
										if(_Enem.isStaredScene)
										{
											// Scene-start enemies get blood at 0.35 scale.
											Blood.transform.localScale=new Vector3(0.35f,0.35f,0.35f);
										}
										Blood.GetComponent<bloodScr> ().setOnStart ();
							Blood.SetActive (true);
							// DelaySetOffBlood deactivates this effect 2.5 s later.
							StartCoroutine (DelaySetOffBlood (Blood));
						}
						}
				}
		// A bullet kills the enemy whatever the speed, and the bullet is destroyed. Items and
		// traps instead stop the enemy's main body and push it toward the object that hit it.
		if (collision.gameObject.tag == "bullet") 
		{
		
						if(isactiveBlood)
						{
								var Blood = _pool.GetObjectInPooled ("Blood_Type2");
								if (Blood != null && collision.contacts != null && collision.contacts.Length > 0) {
										Vector2 ContactPos = collision.contacts [0].point;
										Blood.transform.position = ContactPos;
										if(_Enem.isStaredScene)
										{
											Blood.transform.localScale=new Vector3(0.35f,0.35f,0.35f);
										}
										Blood.GetComponent<bloodScr> ().setOnStart ();
										Blood.SetActive (true);
										StartCoroutine (DelaySetOffBlood (Blood));
								}
			}
						_Enem.UnStatic(true);
						_Enem.isdeath=true;
			Destroy (collision.gameObject);
			
		} 
		else if (collision.gameObject.tag == "items" || collision.gameObject.tag == "Trap") 
		{
						_Enem.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						if(isactiveBlood)
						{
								var Blood = _pool.GetObjectInPooled ("Blood_Type2");
								if (Blood != null && collision.contacts != null && collision.contacts.Length > 0) {
										Blood.transform.position = collision.contacts [0].point;
										if(_Enem.isStaredScene)
										{
											Blood.transform.localScale=new Vector3(0.35f,0.35f,0.35f);
										}
										Blood.GetComponent<bloodScr> ().setOnStart ();
										Blood.SetActive (true);
										StartCoroutine (DelaySetOffBlood (Blood));
								}
						}
						Vector2 dir = collision.transform.position - this.gameObject.transform.position;
						// The push grows with the distance between the two transforms: an offset
						// of 0.5 units gives a force of 1000.
						_Enem.gameObject.GetComponent<Rigidbody2D>().AddForce (dir*2000f);
		}
	}
		}

		private IEnumerator DelaySetOffBlood(GameObject Go)
		{
				yield return new WaitForSeconds (2.5f);
				Go.SetActive (false);
		}

}
