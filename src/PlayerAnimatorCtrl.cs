/*
 * Drives the player's Animator from the jump state of the PlayerController on the same GameObject.
 * Start caches both components, so neither public method works before it runs. _UpdateState maps
 * the current jump state to an Animator trigger name and fires it, while PlayerAnimsetoff stops
 * animation and hands control to PlayerController.PlayersetupJump.
 */
using UnityEngine;

public class PlayerAnimatorCtrl : MonoBehaviour
{
	private PlayerController _PlayerCtrl = null;
	private Animator _Anim = null;
	private string _key = string.Empty;

	void Start()
	{
		_Anim = GetComponent<Animator>();
		_PlayerCtrl = GetComponent<PlayerController>();
	}

	public void PlayerAnimsetoff()
    {
		// The Animator is disabled first, so it no longer writes animated values while
		// PlayersetupJump sets up the jump.
		_Anim.enabled = false;
		_PlayerCtrl.PlayersetupJump();
    }

	public void _UpdateState()
	{
		switch (_PlayerCtrl.CurrentStateJump)
		{
			case PlayerController.JumpState.None:
				_key = "isNone";
				break;

			case PlayerController.JumpState.Stretch:
				_key = "isStretch";
				break;

			case PlayerController.JumpState.Frontflip:
				_key = "isfronflip";
				break;

			case PlayerController.JumpState.BreakDance:
				_key = "isBreakDane";
				break;

			case PlayerController.JumpState.Backflip:
				_key = "isBackflip";
				break;

			case PlayerController.JumpState.Superman:
				_key = "isSuperman";
				break;

			case PlayerController.JumpState.Ninja:
				_key = "isNinja";
				break;

			case PlayerController.JumpState.Butterfly:
				_key = "isButterfly";
				break;
			case PlayerController.JumpState.Butterfly2:
				_key = "isButterfly2";
				break;
			case PlayerController.JumpState.Star:
				_key = "isStar";
				break;
			case PlayerController.JumpState.Wounded:
				_key = "isWounded";
				break;
			case PlayerController.JumpState.Rock:
				_key = "isRock";
				break;

			case PlayerController.JumpState.Twerk:
				_key = "isTwerk";
				break;

			// Any state without its own case fires the same trigger as None.
			default:
				_key = "isNone";
				break;
		}

		// The key must match a trigger parameter name in the Animator controller exactly as
		// written.
		_Anim.SetTrigger(_key);
	}
}
