/*
 * Reacts to the player body's 2D contacts and triggers by playing impact sounds by contact speed,
 * flashing SpriteChange objects, spawning pooled blood and hit prefabs, posting game events and
 * launching the player off buffer objects. OnCollisionEnter2D dispatches on the other object's
 * tag, while OnCollisionStay2D handles sounds and repeated hit checks. Short coroutines set
 * boolean locks (isSounded, isBloodted, isInstantHit, isLockBuffer) and clear them later, so
 * repeated contacts inside a window skip the effect. Buffer contacts start DelayJumpBuffer, which
 * splits the buffer's launch into timed pushes through AddLaunchPush, and those pushes share the
 * pushesDone counter. Start must run first to find the PlayerController and the object tagged
 * ObjectPool.
 */
using Assets.Scripts.Singleton;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionControler : MonoBehaviour {
	public PlayerController _PlayerControl;
	/// <summary>
	/// True while a blood splash is in its 0.75 s cooldown; it is set when a splash spawns and
	/// cleared by DelayOutBlood.
	/// </summary>
	public bool isBloodted;
	/// <summary>
	/// Whether blood splashes appear; read from the saved effect setting in Start and updated by
	/// the isActiveBlood event.
	/// </summary>
	public bool isactiveBlood = true;
	/// <summary>
	/// True while DelaySoundLock runs; during that time non-Buffer_2 contacts in OnCollisionStay2D
	/// skip their sound and hit checks.
	/// </summary>
	private bool isSounded;
	private ObjectPool _obj;
	/// <summary>
	/// Cleared only in Start and set on the first enemy contact, so only that first contact damages
	/// and pushes an enemy.
	/// </summary>
	private bool isLockCollision;
	/// <summary>
	/// True for 2 s after a hit prefab is spawned; the platform, Buffer and Buffer_2 branches share
	/// it.
	/// </summary>
	private bool isInstantHit;
	/// <summary>
	/// Pushes applied in the current launch; DelayJumpBuffer resets it, and every running
	/// AddLaunchPush chain shares it.
	/// </summary>
	private int pushesDone;
	/// <summary>
	/// True for 2.5 s after a buffer launch starts, which blocks another Buffer launch in that
	/// window.
	/// </summary>
	private bool isLockBuffer;
	public GameObject[] SpriteChange;
	/// <summary>
	/// Threshold on scaled impact speed. Contacts scale relative speed by 120, so a hit needs more
	/// than about 29.2 units per second (3500 / 120); traps scale by 5 and need more than 700.
	/// </summary>
	private float Dame = 3500;
	/// <summary>
	/// Multiplier on the buffer's Ymax when the upward launch is split.
	/// </summary>
	private float _ratio = 250f;
	/// <summary>
	/// Number of equal pushes that one launch is split into.
	/// </summary>
	private int pushCount = 10;
	private void Start()
	{
		_PlayerControl = FindObjectOfType<PlayerController>();
		_obj = GameObject.FindGameObjectWithTag("ObjectPool").GetComponent<ObjectPool>();

		// A stored value of 0 turns blood off; any other value turns it on.
		if (StorageLocal.Instance.GetEffectBlood() == 0)
		{
			isactiveBlood = false;
		}else
		{
			isactiveBlood = true;
		}
		// Lets a settings change turn blood on or off while playing.
		EventDispatcherExtension.RegisterListener(this, EventID.isActiveBlood, (param) =>
		{
			OnActiveBloodEvent((bool)param);
		});
		isLockCollision = false;
	}

	private void OnActiveBloodEvent(bool param)
	{
		isactiveBlood = param;
	}

		IEnumerator DelayOutBlood()
	{
		yield return new WaitForSeconds(0.75f);
		isBloodted = false;
	}
	IEnumerator DelaySoundLock(float time)
	{
		isSounded = true;
		yield return new WaitForSeconds(time);
		isSounded = false;
	}
	private void OnCollisionStay2D(Collision2D collision)
	{
		

		float delta = collision.relativeVelocity.magnitude;
		// The scaled speed picks the sound band. A relative speed of 12 gives 1440, which plays a
		// heavy impact sound and flashes the sprites but stays under Dame, so no hit event is
		// posted.
		delta *= 120;
		if (!collision.gameObject.CompareTag("Buffer_2"))
		{
			// The lock holds for 2 s, so a resting contact does not replay sounds on every physics
			// step.
			if (isSounded == false)
			{
				StartCoroutine(DelaySoundLock(2));
				// The bands are above 1200, between 400 and 800, and between 100 and 400, all with
				// strict bounds; speeds outside them play nothing here.
				if (delta > 1200)
				{
					switch (Random.Range(0, 5))
					{
						case 0: SoundManager.PlaySFX("9931"); break;
						case 1: SoundManager.PlaySFX("9932"); break;
						case 2: SoundManager.PlaySFX("9937"); break;
						case 3: SoundManager.PlaySFX("9938"); break;
						case 4: SoundManager.PlaySFX("9940"); break;
						case 5: SoundManager.PlaySFX("9939"); break;
						default: SoundManager.PlaySFX("9931");  break;
					}

					// Each non-null entry is activated and restarted through its ChangeColor
					// component, so every entry must carry one.
					foreach (var i in SpriteChange)
					{
						if (i != null)
						{
							i.SetActive(true);
							i.GetComponent<ChangeColor>().SetonStart();
						}
					}
				}
				else if (delta > 400 && delta < 800)
				{
					switch (Random.Range(0, 3))
					{
						case 0: SoundManager.PlaySFX("BoneBreak1"); break;
						case 1: SoundManager.PlaySFX("BoneBreak2"); break;
						case 2: SoundManager.PlaySFX("BoneBreak3"); break;
						default: SoundManager.PlaySFX("BoneBreak1"); break;
					}

					foreach (var i in SpriteChange)
					{
						if (i != null)
						{
							i.SetActive(true);
							i.GetComponent<ChangeColor>().SetonStart();
						}
					}
				}
				else if (delta > 100 && delta < 400)
				{
					switch (Random.Range(0, 3))
					{
						case 0: SoundManager.PlaySFX("BodyHit1"); break;
						case 1: SoundManager.PlaySFX("BodyHit2"); break;
						case 2: SoundManager.PlaySFX("BodyHit3"); break;
						default: SoundManager.PlaySFX("BodyHit1"); break;
					}
				}

				// Checked apart from the sound bands, so a hard enough resting contact also posts
				// OnPlayerHit.
				if (delta > Dame)
				{
					EventDispatcherExtension.PostEvent(this, EventID.OnPlayerHit);
					foreach (var i in SpriteChange)
					{
						if (i != null)
						{
							i.SetActive(true);
							i.GetComponent<ChangeColor>().SetonStart();
						}
					}
				}

			}
		}
		else
		{
			// Buffer_2 contacts always restart a 1.5 s lock and play only the light body-hit band,
			// without checking isSounded.
			StartCoroutine(DelaySoundLock(1.5f));
			if (delta > 100 && delta < 400)
			{
				switch (Random.Range(0, 3))
				{
					case 0: SoundManager.PlaySFX("BodyHit1"); break;
					case 1: SoundManager.PlaySFX("BodyHit2"); break;
					case 2: SoundManager.PlaySFX("BodyHit3"); break;
					default: SoundManager.PlaySFX("BodyHit1"); break;
				}
			}
		}

		
	}
	/// <summary>
	/// Returns a pooled blood object to inactive 2.5 s after it was shown.
	/// </summary>
	IEnumerator offBlood(GameObject Go)
	{
		yield return new WaitForSeconds(2.5f);
		Go.SetActive(false);
	}

	IEnumerator DelayLockBuffer()
	{
		isLockBuffer = true;
		yield return new WaitForSeconds(2.5f);
		isLockBuffer = false;
	}

	private void OnCollisionExit2D(Collision2D collision)
	{
		if (collision.gameObject.CompareTag("Buffer_2"))
		{
		}
	}
	private void OnCollisionEnter2D(Collision2D collision)
	{

		// Landing on a platform or box ends the jump state and stops the body before any effects
		// spawn.
		if (collision.gameObject.CompareTag("Platform")|| collision.gameObject.CompareTag("box"))
		{
			_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
			_PlayerControl.isFly = false;
			_PlayerControl._RigiPlayer.velocity = new Vector2(0, 0);
			if (isInstantHit == false)
			{
				if (collision.contacts != null)
				{
					if (collision.contacts.Length > 0)
					{
						// Spawned one unit above the first contact point and destroyed after 3.5
						// s; DelayInstantHit then blocks another spawn for 2 s.
						GameObject hitBuffer = Instantiate(_PlayerControl.BufferHitPref, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y + 1), Quaternion.identity);
						DestroyObject(hitBuffer, 3.5f);
						StartCoroutine(DelayInstantHit());
					}
				}
			}

			float delta = collision.relativeVelocity.magnitude;
			delta *= 120;
			if (delta > Dame)
			{
				EventDispatcherExtension.PostEvent(this, EventID.OnPlayerHit);
				// isBloodted allows one splash per 0.75 s window, and the trap branch shares that
				// window.
				if (isactiveBlood && isBloodted == false)
				{
					isBloodted = true;
					if (collision.contacts != null)
					{
						if (collision.contacts.Length > 0)
						{
							// The pooled object is positioned and reset before it is activated.
							GameObject Go = _obj.GetObjectInPooled("Blood_Type2");
							Go.transform.position = new Vector2(collision.contacts[0].point.x, collision.contacts[0].point.y);
							Go.GetComponent<bloodScr>().setOnStart();
							Go.SetActive(true);
							StartCoroutine(offBlood(Go));
							StartCoroutine(DelayOutBlood());
						}
					}
				}
				foreach (var i in SpriteChange)
				{
					if (i != null)
					{
						i.SetActive(true);
						i.GetComponent<ChangeColor>().SetonStart();
					}
				}
			}
		}
		if (collision.gameObject.CompareTag("Place"))
		{
			// A Place contact ends the jump only while the player is mid-jump.
			if (_PlayerControl.isjumped == true)
			{
			_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;

			}

		}

		if (collision.gameObject.CompareTag("FLAGWIN"))
		{
			_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
			// Also posted from OnTriggerEnter2D when the flag is a trigger.
			EventDispatcherExtension.PostEvent(this, EventID.OnPlayerCompleted, true);
			_PlayerControl.iswined = true;

		}

		// The three tag checks above run for every contact. From here the branches are exclusive,
		// and this branch returns once it has handled the contact.
		if (collision.gameObject.CompareTag("Buffer"))
		{
			if (isLockBuffer == false)
			{
				StartCoroutine(DelayLockBuffer());
				if (isInstantHit == false)
				{
					if (collision.contacts != null)
					{
						if (collision.contacts.Length > 0)
						{
							GameObject Go = Instantiate(_PlayerControl.BufferHitPref, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y + 1), Quaternion.identity);
							DestroyObject(Go, 1);
							StartCoroutine(DelayInstantHit());
						}
					}
				}
				_PlayerControl._RigiPlayer.velocity = Vector2.zero;
				// Buffer takes the component from a parent, while Buffer_2 takes it from the
				// object itself.
				buffer Buff = collision.gameObject.GetComponentInParent<buffer>();
				StartCoroutine(DelayJumpBuffer(Buff));
			}
			_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
			return;
		}
		else if (collision.gameObject.CompareTag("Buffer_2"))
		{
			// Unlike Buffer, the launch starts before the lock check, so Buffer_2 launches on
			// every contact.
			buffer Buff = collision.gameObject.GetComponent<buffer>();
			StartCoroutine(DelayJumpBuffer(Buff));
			if (isLockBuffer == false)
			{
				StartCoroutine(DelayLockBuffer());
				if (isInstantHit == false)
				{
					if (collision.contacts != null)
					{
						if (collision.contacts.Length > 0)
						{
							GameObject Go = Instantiate(_PlayerControl.BufferHitPref, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y + 1), Quaternion.identity);
							DestroyObject(Go, 3.5f);
							StartCoroutine(DelayInstantHit());
						}
					}
				}
				float dame = collision.relativeVelocity.magnitude;
				if (dame < 30)
				{
					dame = Random.Range(70f, 80f);
				}
				else
				{
					dame = Random.Range(30f, 40f);
				}



				_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
			}
		}
		else if (collision.gameObject.CompareTag("EnemyComponent"))
		{
			if (isLockCollision == false)
			{

				isLockCollision = true;
				Enemy_stickman_component enemy = collision.gameObject.GetComponent<Enemy_stickman_component>();
				// GetisDamed keeps the same enemy from being damaged twice.
				if (enemy.GetisDamed() == false)
				{
					enemy.setisDamed(true);
					EventDispatcherExtension.PostEvent(this, EventID.OnplayerHitEnemy);
					// The vector runs from the player to the enemy. Horizontal force is weighted
					// 20 times the vertical, so an enemy 1 unit right and 0.2 up gets (10000,
					// 100).
					Vector2 Direction = (collision.gameObject.transform.position - this.gameObject.transform.position);
					collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(Direction.x * 10000, Direction.y * 500));
				}
				_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;

			}
			_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
		}
		else if (collision.gameObject.CompareTag("Circle_Stone"))
		{
			// Contact wakes the stone by switching it to a dynamic body.
			collision.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
			_PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
		}
		else if (collision.gameObject.CompareTag("Ropp3"))
		{
			collision.gameObject.GetComponentInParent<Rope_ladder>().OnPostEven();
		}
		else if (collision.gameObject.CompareTag("Trap")||collision.gameObject.CompareTag("item_Enemy"))
		{
			// Velocity is cleared first so the push alone sets the motion. The push follows the
			// vector from this body to the trap: a trap 0.5 units to the left gives (-500, 0).
			_PlayerControl._RigiPlayer.velocity = Vector2.zero;
			Vector2 Direction = (collision.transform.position - this.gameObject.transform.position);
			_PlayerControl._RigiPlayer.AddForce(Direction * 1000);
			foreach (var i in SpriteChange)
			{
				if (i!=null)
				{
					i.SetActive(true);
					i.GetComponent<ChangeColor>().SetonStart();
				} 
			}
			if (isactiveBlood && isBloodted == false)
			{
				isBloodted = true;
				if (collision.contacts != null)
				{
					if (collision.contacts.Length > 0)
					{
						GameObject Go = _obj.GetObjectInPooled("Blood_Type2");
						Go.transform.position = new Vector2(collision.contacts[0].point.x, collision.contacts[0].point.y);
						Go.GetComponent<bloodScr>().setOnStart();
						Go.SetActive(true);
						StartCoroutine(offBlood(Go));
						StartCoroutine(DelayOutBlood());
					}
				}
			}
			float delta = collision.relativeVelocity.magnitude;
			// Scaled by 5 instead of 120, so the hinge releases only when relative speed is above
			// 700.
			delta *= 5;
			if (delta > Dame)
			{
				_PlayerControl.connectHingeJoin(false);
			}
		}
	}

	/// <summary>
	/// Applies the launch in pushCount equal pushes, one every delta seconds, until pushesDone
	/// reaches the cap.
	/// </summary>
	IEnumerator AddLaunchPush(float delta, float deltax, float deltay)
	{
		if (pushesDone < pushCount)
		{

			Vector2 playerPosition = new Vector2(_PlayerControl._RigiPlayer.gameObject.transform.position.x, _PlayerControl._RigiPlayer.gameObject.transform.position.y);
			_PlayerControl._RigiPlayer.AddForceAtPosition(new Vector2(deltax, deltay), playerPosition);
			pushesDone = pushesDone + 1;
			yield return new WaitForSeconds(delta);
			// Each step starts a fresh coroutine instead of looping, so the chain ends only when
			// pushesDone reaches pushCount.
			StartCoroutine(AddLaunchPush(delta, deltax, deltay));
		}
		else
		{
			yield return null;
		}
	}
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag("FLAGWIN"))
		{
			EventDispatcherExtension.PostEvent(this, EventID.OnPlayerCompleted, true);
		}
	
	}
	IEnumerator DelayJumpBuffer(buffer buf)
	{
		// A realtime wait, so the 0.15 s delay ignores time scale.
		yield return new WaitForSecondsRealtime(0.15f);
		// With pushCount 10: pushes 0.025 s apart, each Xmax/10 sideways and Ymax*25 upward.
		float delta = 0.25f / pushCount;
		float deltax = buf.Xmax / pushCount;
		float deltay = buf.Ymax * _ratio / pushCount;
		// The totals are Xmax sideways and Ymax * 250 upward. Xmax 200 and Ymax 4 give ten pushes
		// of (20, 100), which add up to (200, 1000). Resetting the shared counter also restarts
		// the count for any chain still running.
		pushesDone = 0;
		StartCoroutine(AddLaunchPush(delta, deltax, deltay));

	}
	IEnumerator DelayInstantHit()
	{
		isInstantHit = true;
		yield return new WaitForSeconds(2);
		isInstantHit = false;
	}
}
