/*
 * Chooses the first canvas on start: when PlayerPrefs Awal is 0 or unset, it shows canvasAwal and
 * stores 1; otherwise it goes straight to canvasMenuAwal. toMenuAwal makes the same switch after
 * 0.13 seconds, and Start always resets Suara to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerLayoutAwal : MonoBehaviour {
	
	public GameObject canvasAwal, canvasMenuAwal;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetFloat("Suara", 1);
		if (PlayerPrefs.GetInt("Awal", 0) == 0)
		{
			PlayerPrefs.SetInt("Awal", 1);
			canvasAwal.SetActive(true);
		}
		else
		{
			canvasAwal.SetActive(false);
			canvasMenuAwal.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator delayKlik(){
		yield return new WaitForSeconds(0.13f);
		canvasAwal.SetActive(false);
		canvasMenuAwal.SetActive(true);
	}
	public void toMenuAwal() 
	{
		StartCoroutine(delayKlik());
	}
}
