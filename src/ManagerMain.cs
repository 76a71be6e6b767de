/*
 * Handles three song buttons. Each one flips its own animator bool, locks all four buttons and
 * stores its song number (1 to 3) under PlayerPrefs Judul. After 0.95 seconds it restores the
 * bool, shows loading, unlocks the buttons and hides main. Back returns to the awal panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerMain : MonoBehaviour {

	public Animator btnLagu1A;
	public Animator btnLagu2A;
	public Animator btnLagu3A;
	public Button btnLagu1, btnLagu2, btnLagu3, btnBack;
	public GameObject main, loading, awal;
	public string scene;
	/// <summary>
	/// Each holds its animator bool as read before the tap, so the matching backToNormal method can
	/// set it back.
	/// </summary>
	bool lagu1, lagu2, lagu3;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator delaybtnLagu1(){
		btnLagu1A.enabled = true;
		lagu1 = btnLagu1A.GetBool ("lagu1");
		btnLagu1A.SetBool ("lagu1", !lagu1);
		btnLagu2.interactable = false;
		btnLagu3.interactable = false;
		btnLagu1.interactable = false;
		// Locking every button during the wait keeps a second tap from starting another coroutine
		// or writing a different Judul.
		btnBack.interactable = false;


		// Written before the wait, so the value is already stored when loading is shown.
		PlayerPrefs.SetInt("Judul", 1);

		yield return new WaitForSeconds(0.95f);
		// Puts the bool back to its pre-tap value before main is hidden.
		backToNormalLagu1 ();
		loading.SetActive (true);
		btnLagu2.interactable = true;
		btnLagu3.interactable = true;
		btnBack.interactable = true;
		btnLagu1.interactable = true;
		main.SetActive (false);


	}

	public void btn_lagu1 () {
		StartCoroutine (delaybtnLagu1 ());
	}

	public void backToNormalLagu1 () {
		btnLagu1A.SetBool ("lagu1", lagu1);
	}

	IEnumerator delaybtnLagu2(){
		btnLagu2A.enabled = true;
		lagu2 = btnLagu2A.GetBool ("lagu2");
		btnLagu2A.SetBool ("lagu2", !lagu2);
		btnLagu2.interactable = false;
		btnLagu3.interactable = false;
		btnLagu1.interactable = false;
		btnBack.interactable = false;


		PlayerPrefs.SetInt("Judul", 2);

		yield return new WaitForSeconds(0.95f);
		backToNormalLagu2 ();
		loading.SetActive (true);
		btnLagu2.interactable = true;
		btnLagu3.interactable = true;
		btnBack.interactable = true;
		btnLagu1.interactable = true;
		main.SetActive (false);


	}

	public void btn_lagu2 () {
		StartCoroutine (delaybtnLagu2 ());
	}

	public void backToNormalLagu2 () {
		btnLagu2A.SetBool ("lagu2", lagu2);
	}

	IEnumerator delaybtnLagu3(){
		btnLagu3A.enabled = true;
		lagu3 = btnLagu3A.GetBool ("lagu3");
		btnLagu3A.SetBool ("lagu3", !lagu3);
		btnLagu2.interactable = false;
		btnLagu3.interactable = false;
		btnLagu1.interactable = false;
		btnBack.interactable = false;

		PlayerPrefs.SetInt("Judul", 3);

		yield return new WaitForSeconds(0.95f);
		backToNormalLagu3 ();
		loading.SetActive (true);
		btnLagu2.interactable = true;
		btnLagu3.interactable = true;
		btnBack.interactable = true;
		btnLagu1.interactable = true;
		main.SetActive (false);


	}
	public void btn_lagu3 () {
		StartCoroutine (delaybtnLagu3 ());
	}

	public void backToNormalLagu3 () {
		btnLagu3A.SetBool ("lagu3", lagu3);
	}

	public void Back() {
		awal.SetActive (true);
		main.SetActive (false);
	}
}
