/*
 * Resets the player's limbs to a rest pose and reloads joint limits. NormalState sets the z angles
 * of the first four transforms to 0, 25, −20 and 0 degrees. It then gives hinge i the limits
 * stored at _ListLimit[2i] and [2i+1].
 */
using UnityEngine;

public class LimitAngleBase : MonoBehaviour
{
	public Vector3 ArmPlayerTopRightRotation;
	public Vector3 ArmPlayerTopLeftRotation;
	public Vector3 legsRightPlayerRotation;
	public Vector3 legsLeftPlayerRotation;

	// Start is called before the first frame update
	void Start()
	{

	}

	public void NormalState(ref Transform[] _PlayerTranForm, ref HingeJoint2D[] _ListHighJoin2d, float[] _ListLimit)
	{
		_PlayerTranForm[0].transform.eulerAngles = new Vector3(0, 0, 0);
		_PlayerTranForm[1].transform.eulerAngles = new Vector3(0, 0, 25);
		_PlayerTranForm[2].transform.eulerAngles = new Vector3(0, 0, -20);
		_PlayerTranForm[3].transform.eulerAngles = new Vector3(0, 0, 0);
		int limitIndex = 0;
		// _ListLimit needs two values per hinge: three hinges read six values, and hinge 1 takes
		// elements 2 and 3.
		for (int i = 0; i < _ListHighJoin2d.Length; i++)
		{

			JointAngleLimits2D limits;


			limits = new JointAngleLimits2D();
			limits.min = _ListLimit[limitIndex];
			limits.max = _ListLimit[limitIndex + 1];
			_ListHighJoin2d[i].limits = limits;
			limitIndex = limitIndex + 2;
		}
	}
	public void JumpStateOne()
	{
	}
}
