using UnityEngine;
using UnityEngine.UI;

public class UICanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this canvas across scene loads.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
