using UnityEngine;

public class truckle : MonoBehaviour {

    public Rigidbody2D _rigiMain;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A hit from a "Hand"-tagged object releases _rigiMain to fall at five times gravity.
        if (collision.gameObject.CompareTag("Hand"))
        {
            _rigiMain.bodyType = RigidbodyType2D.Dynamic;
            _rigiMain.gravityScale = 5;
        }
    }
}
