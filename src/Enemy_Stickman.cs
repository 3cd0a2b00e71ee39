/*
 * Controls a ragdoll enemy made of child rigidbodies joined by hinges. Start collects the bodies,
 * joints and alpha tweens, makes the bodies kinematic with no gravity and sets joint break limits.
 * Scene-start enemies are instead made dynamic with low gravity and marked dead. Once isdeath is
 * set, here or by a collision handler, Update schedules one delayed start of the alpha tweens.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Stickman : MonoBehaviour {
		public float BreakForce=100f;
		public Rigidbody2D[] _ListRigi;
		public HingeJoint2D[] _ListHingleJone2D;
		public float Health=1;
		public float DameDieForce = 50f;
		public Rigidbody2D _RigiBodyEnemy;
		public GameObject _TriggerSlowmotion;
		public bool isdeath;
		public bool isdamed=false;
		public bool isStaredScene;
		public TweenAlpha[] _TweenAl;
		// Use this for initialization
		void Start () {
				_TweenAl=GetComponentsInChildren<TweenAlpha>();
				_TriggerSlowmotion.SetActive(true);
				_ListRigi= GetComponentsInChildren<Rigidbody2D>();
				foreach(Rigidbody2D _Rigi in _ListRigi)
				{
						_Rigi.inertia=0.05f;
						_Rigi.velocity = Vector2.zero;
				}
				_ListHingleJone2D = GetComponentsInChildren<HingeJoint2D>();
				// Kinematic bodies ignore gravity and forces, so the figure holds its pose until
				// UnStatic(true) is called.
				UnStatic(false);
				setupBreackForce(BreakForce);
				if(isStaredScene)
				{
						UnStatic(true);
						isdeath=true;
						isdamed=true;
						foreach(Rigidbody2D _Rigi in _ListRigi)
						{
								// This overrides the gravity of 1 that UnStatic(true) just set, so
								// these bodies fall slowly.
								_Rigi.gravityScale=0.15f;
						}
				}
		}
		void OnplayerHitEnemy()
		{
				UnStatic(true);
		}
		public void RunDelayOffDie()
		{
				StartCoroutine(DelayOffEnemy(5f));
		}
		/// <summary>
		/// Waits for the given time, then turns on every TweenAlpha collected in Start.
		/// </summary>
		IEnumerator DelayOffEnemy(float time)
		{
				yield return new WaitForSeconds(time);
				foreach(TweenAlpha _TweenA in _TweenAl)
				{
						_TweenA.enabled=true;
				}
		}
		public void SetoffEnemy()
		{
				gameObject.SetActive(false);
		}
		bool isFadeStarted;
		void Update()
		{
				if(isdeath)
				{
						// isFadeStarted makes the fade start once per death. The delay is 3.5 s normally
						// and 7.5 s for scene-start enemies.
						if(!isFadeStarted)
						{
								if(!isStaredScene)
								StartCoroutine(DelayOffEnemy(3.5f));
								else
								{
										StartCoroutine(DelayOffEnemy(7.5f));
								}
								isFadeStarted=true;
						}
				
				}
		}
		/// <summary>
		/// With true, every body becomes dynamic with gravity 1. With false, every body becomes
		/// kinematic with gravity 0. This must run after _ListRigi is filled.
		/// </summary>
		public void UnStatic(bool isUnStatic)
		{
				foreach (Rigidbody2D _Rigi in _ListRigi) {
						if (isUnStatic) {
								_Rigi.bodyType = RigidbodyType2D.Dynamic;
								_Rigi.gravityScale = 1f;
						} else {
								_Rigi.gravityScale=0f;
								_Rigi.bodyType = RigidbodyType2D.Kinematic;
						}
				}
		}
	
		public void setRigibody()
		{
				
		}
		/// <summary>
		/// One value caps both force and torque. With the default of 100, a joint breaks when
		/// either one exceeds 100.
		/// </summary>
		public void setupBreackForce(float Force)
		{
				foreach (HingeJoint2D hinge in _ListHingleJone2D) {
						hinge.breakForce = Force;
						hinge.breakTorque = Force; 
			
				}
		}
		/// <summary>
		/// Entries that compare equal to null, such as destroyed joints, are skipped.
		/// </summary>
		public void setOffHingleJoin2D(bool istate)
		{
				foreach (HingeJoint2D hinge in _ListHingleJone2D) {
						if(hinge!=null)
						{
								hinge.enabled=istate;
						}
				}
		}
		public void AddForceEnemyDie(Vector2 _vectorForce)
		{
				// The vector is scaled by DameDieForce, so a unit vector with the default of 50
				// pushes the main body with a force of 50.
				_RigiBodyEnemy.AddForce (_vectorForce * DameDieForce);
		}
}
