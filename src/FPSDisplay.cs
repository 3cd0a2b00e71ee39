/*
 * Logs its GameObject's name to the Unity console once, at startup.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPSDisplay : MonoBehaviour
{


	float deltaTime = 0.0f;

	void Start() {
		print (name);
	}


	void Update() {

	}

	void OnGUI()
	{
		
	}

}
