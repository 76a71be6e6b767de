/*
 * Switches the simulation menu to one of two submenus. Each button flips its animator bool and
 * locks both buttons and Back for 0.45 seconds, then shows menuSatuan or menuBanyak, hides
 * menuPilih and unlocks them. back returns from menuSimulasi to menuAwal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerSimulasi : MonoBehaviour {
	public Animator btnSatuan;
	public Animator btnBanyak;
	public Button btnSatuan2, btnBanyak2, btnBack;
	public GameObject menuAwal, menuSimulasi, menuSatuan, menuBanyak, menuPilih;
	/// <summary>
	/// Hold the animator bools as read before each tap; backToNormal and backToNormalBanyak write
	/// them back, and neither coroutine calls them.
	/// </summary>
	bool satuan, banyak;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Both buttons and Back are locked for the 0.45 s wait, so a second tap cannot start another
	/// coroutine.
	/// </summary>
	IEnumerator delaybtnSatuan(){
		btnSatuan.enabled = true;
		satuan = btnSatuan.GetBool ("satuan");
		btnSatuan.SetBool ("satuan", !satuan);
		btnSatuan2.interactable = false;
		btnBanyak2.interactable = false;
		btnBack.interactable = false;

		// The wait uses scaled time, so while Time.timeScale is 0 the submenu does not appear.
		yield return new WaitForSeconds (0.45f);
		menuSatuan.SetActive (true);
		menuPilih.SetActive (false);
		btnSatuan2.interactable = true;
		btnBanyak2.interactable = true;
		btnBack.interactable = true;
	}

	public void btn_satuan () {
		StartCoroutine (delaybtnSatuan ());
	}

	public void backToNormal () {
		btnSatuan.SetBool ("satuan", satuan);
	}

	/// <summary>
	/// Same sequence as delaybtnSatuan; only the bool, the lock order and the submenu shown differ.
	/// </summary>
	IEnumerator delaybtnBanyak(){
		btnBanyak.enabled = true;
		banyak = btnBanyak.GetBool ("banyak");
		btnBanyak.SetBool ("banyak", !banyak);
		btnBanyak2.interactable = false;
		btnSatuan2.interactable = false;
		btnBack.interactable = false;

		yield return new WaitForSeconds (0.45f);
		menuBanyak.SetActive (true);
		menuPilih.SetActive (false);
		btnBanyak2.interactable = true;
		btnSatuan2.interactable = true;
		btnBack.interactable = true;
	}

	public void btn_banyak () 
	{
		StartCoroutine (delaybtnBanyak ());
	}

	public void backToNormalBanyak () {
		btnBanyak.SetBool ("banyak", banyak);
	}
	public void back()
	{
		menuAwal.SetActive (true);
		menuSimulasi.SetActive (false);
	}

}
