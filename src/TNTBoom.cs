/*
 * Explodes once when hit hard enough. A collision whose relative speed exceeds Force spawns a
 * one-second effect, hides and freezes the crate, and enables a blast circle sized by SizeDame.
 * The object is disabled half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TNTBoom : MonoBehaviour
{
    public GameObject BoomEffect;
    public GameObject BoomCircle;
    bool isboomed = false;

    public float SizeDame = 5;
    public float Force = 5;

    // Use this for initialization
    void Start()
    {
        // The blast radius is set only at start, so later changes to SizeDame have no effect.
        BoomCircle.GetComponent<CircleCollider2D>().radius = SizeDame;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // isboomed stops further collisions during the half-second delay from setting it off
        // again.
        if (isboomed == false)
        {
            float value = collision.relativeVelocity.magnitude;

            if (value > Force)
            {
                GameObject effect = Instantiate(BoomEffect, transform.position, Quaternion.identity);

                Destroy(effect, 1);

                GetComponent<SpriteRenderer>().enabled = false;
                // Making the collider a trigger stops the hidden crate from blocking other bodies
                // while the blast circle is up.
                GetComponent<BoxCollider2D>().isTrigger = true;
                GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;

                StartCoroutine(DelayBoom());

                isboomed = true;
            }
        }
    }

    IEnumerator DelayBoom()
    {
        BoomCircle.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
