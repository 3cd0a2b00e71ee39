/*
 * Runs the win panel: its child tweens replay on each enable and reset on disable. ActionDolar
 * computes the reward, saves it to stored gold, counts the shown number up to it and pauses the
 * game when the count ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;

public class UIWinPanel : MonoBehaviour {
	//effect star

	public GameObject WinParticle;
	private float Countnum;
	public Text _txtDolar;
	private GameObject BGWin;

	private int Dolar = 150;
	public float _time = 0.01f;

	void Start ()
	{
		GetComponentInChildren<TweenScale> ().enabled = true;
		GetComponentInChildren<TweenScale> ().PlayForward ();
		GetComponentInChildren<TweenPosition> ().enabled = true;
		GetComponentInChildren<TweenPosition> ().PlayForward ();

	}

	void OnEnable ()
	{
		GetComponentInChildren<TweenScale> ().enabled = true;
		GetComponentInChildren<TweenScale> ().PlayForward ();
		GetComponentInChildren<TweenPosition> ().enabled = true;
		GetComponentInChildren<TweenPosition> ().PlayForward ();
	}

	public void ActionDolar ()
	{
		Time.timeScale = 1.0f;
		// Random.Range with ints excludes 10, so the bonus is Level times 0 to 9; Level 3 with a
		// roll of 4 gives 150 + 12 = 162.
		Dolar = 150 + StorageLocal.Instance.Level * Random.Range (0, 10);
		int gold = StorageLocal.Instance.getGold ();
		gold += Dolar;
		StorageLocal.Instance.setGold (gold);
		Countnum = 0;
		// Time scale was set to 1 first, because the count's WaitForSeconds waits in scaled time.
		StartCoroutine (CounnumDolar_Action ());
	}

	IEnumerator CounnumDolar_Action ()
	{
		// Each pass shows the count, adds 1, waits _time and starts a new pass; Dolar 162 shows 0
		// through 162 and then pauses the game.
		if (Countnum <= Dolar) {
			_txtDolar.text = Countnum.ToString ();
			Countnum += 1f;
			yield return new WaitForSeconds (_time);
			StartCoroutine (CounnumDolar_Action ());
		} else {
			Time.timeScale= 0;//onpauseGame
			yield return null;
		}
	}

	void OnDisable ()
	{
		// The true argument finds the tweens even on inactive children, so they are rewound for
		// the next enable.
		GetComponentInChildren<TweenScale> (true).ResetToBeginning ();
		GetComponentInChildren<TweenPosition> (true).ResetToBeginning ();
	}

	public void OnActiveEffect ()
	{
		GameObject effect = Instantiate (WinParticle, transform.position, Quaternion.identity);
		effect.transform.SetParent (transform);
		effect.SetActive (true);
		effect.transform.localScale = new Vector3 (1, 1, 1);
		Destroy (effect, 3);
	}
}
