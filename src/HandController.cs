/*
 * Makes a hand grab a rope on contact and hold it with hinge joints. On touching an object tagged
 * Rope, it notifies the parent Rope_ladder and stops the player. If this hand is free, it switches
 * the player to hand-holding, flags both this hand and its partner holdhand2, and adds a
 * HingeJoint2D to each, connected to the rope's body. Leaving the rope starts TimeCantHold, which
 * clears holded on both hands after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandController : MonoBehaviour
{
    public GameObject _Hand2;
    public GameObject _HandHand2;
    public GameObject thisHand;
    public GameObject thisHandHand;
    public GameObject holdhand2;
    public bool isholding;
    public bool holded;
    public PlayerController _Player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.CompareTag("Rope"))
        {
            
            if (collision.gameObject.GetComponentInParent<Rope_ladder>())
            {
                collision.gameObject.GetComponentInParent<Rope_ladder>().OnPostEven();
            }
			_Player.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
			// Both flags must be clear, so a hand that is already holding, or whose partner just
			// grabbed, adds no second pair of joints.
			if(!holded&&!isholding)
			{
				_Player.ChangeHoldRopebyHand();
                isholding = true;
                holdhand2.GetComponent<HandController>().isholding = true;
                holdhand2.GetComponent<HandController>().holded = true;
                HingeJoint2D hinge = this.gameObject.AddComponent<HingeJoint2D>();
               
                hinge.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>();
                // Copies this hand's rotations onto the other hand's parts so the two line up
                // before the joints attach.
                _Hand2.transform.rotation = thisHand.transform.rotation;
                _HandHand2.transform.rotation = thisHandHand.transform.rotation;
				HingeJoint2D otherHinge = holdhand2.gameObject.AddComponent<HingeJoint2D>();
				otherHinge.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>();
                holded = true;
                hinge.autoConfigureConnectedAnchor = true;
                // Both anchors sit at the first contact point, converted into each hand's local
                // space, so the hands hang from where they touched.
                hinge.anchor = hinge.transform.InverseTransformPoint((Vector3)collision.contacts[0].point);
                otherHinge.autoConfigureConnectedAnchor = true;
                otherHinge.anchor = otherHinge.transform.InverseTransformPoint((Vector3)collision.contacts[0].point);
            }
		}
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Rope"))
        {
            StartCoroutine(TimeCantHold());
        }
    }
	public IEnumerator TimeCantHold()
	{
		yield return new WaitForSeconds(0.5f);
        holdhand2.GetComponent<HandController>().holded = false;
        // isholding stays set here, so a new grab also needs it false.
        holded = false;
	}
}
