/*
 * Drives the main menu. Each of four buttons flips its animator bool, locks all four buttons, and
 * waits a set time (0.4, 0.63 or 0.70 seconds); it then shows its submenu, hides menuAwal and
 * unlocks the buttons. On Start it writes Awal as 0; when PlayerPrefs Pindah is 1, it opens
 * menuMain at once and sets Pindah back to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerMenu : MonoBehaviour {

	public Animator btnSimulasi;
	public Animator btnMain;
	public Animator btnPengaturan;
	public Animator btnInfo;
	public Animator panelMenu;
	public GameObject menuAwal, menuSimulasi, menuMain, menuInfo, menuPengaturan;
	public Button btnSimulasi2, btnMain2, btnPengaturan2, btnInfo2;
	/// <summary>
	/// Each holds its animator bool as read before the tap, for the matching backToNormal method to
	/// restore.
	/// </summary>
	bool simulasi, main, pengaturan, info;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("Awal", 0);
		// A Pindah of 0 or unset leaves the scene as laid out, and any value other than 0 or 1
		// also changes nothing.
		if (PlayerPrefs.GetInt("Pindah") == 0)
		{

		}
		else if (PlayerPrefs.GetInt("Pindah") == 1)
		{
			menuAwal.SetActive(false);
			menuMain.SetActive(true);
			PlayerPrefs.SetInt("Pindah", 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator delaybtnSimulasi(){
		btnSimulasi.enabled = true;
		simulasi = btnSimulasi.GetBool ("simulasi");
		btnSimulasi.SetBool ("simulasi", !simulasi);
		btnSimulasi2.interactable = false;
		btnMain2.interactable = false;
		btnPengaturan2.interactable = false;
		btnInfo2.interactable = false;

		// This path does not restore the simulasi bool itself, so it stays flipped until
		// backToNormal is called.
		yield return new WaitForSeconds(0.4f);
		menuSimulasi.SetActive (true);
		menuAwal.SetActive (false);
		btnSimulasi2.interactable = true;
		btnMain2.interactable = true;
		btnPengaturan2.interactable = true;
		btnInfo2.interactable = true;


	}
	public void btn_simulasi () {
		StartCoroutine (delaybtnSimulasi ());
	}

	public void backToNormal () {
		btnSimulasi.SetBool ("simulasi", simulasi);
	}

	IEnumerator delaybtnMain(){
		btnMain.enabled = true;
		main = btnMain.GetBool ("main");
		btnMain.SetBool ("main", !main);
		btnMain2.interactable = false;
		btnSimulasi2.interactable = false;
		btnPengaturan2.interactable = false;
		btnInfo2.interactable = false;

		yield return new WaitForSeconds(0.63f);
		// Leaves the main bool at its pre-tap value for the next visit to menuAwal.
		backToNormalMain ();
		menuMain.SetActive (true);
		menuAwal.SetActive (false);
		btnMain2.interactable = true;
		btnSimulasi2.interactable = true;
		btnPengaturan2.interactable = true;
		btnInfo2.interactable = true;

	}

	public void btn_main () {
		StartCoroutine (delaybtnMain ());
	}

	public void backToNormalMain () {
		btnMain.SetBool ("main", main);
	}

	IEnumerator delaybtnPengaturan() {
		btnPengaturan.enabled = true;
		pengaturan = btnPengaturan.GetBool ("pengaturan");
		btnPengaturan.SetBool ("pengaturan", !pengaturan);
		btnPengaturan2.interactable = false;
		btnSimulasi2.interactable = false;
		btnMain2.interactable = false;
		btnInfo2.interactable = false;

		yield return new WaitForSeconds(0.70f);
		backToNormalPengaturan ();
		menuPengaturan.SetActive(true);
		btnPengaturan2.interactable = true;
		btnSimulasi2.interactable = true;
		btnMain2.interactable = true;
		btnInfo2.interactable = true;
		// Here menuAwal is hidden after the buttons are unlocked; both happen in the same frame.
		menuAwal.SetActive (false);

	}

	public void btn_pengaturan () {
		StartCoroutine (delaybtnPengaturan ());
	}

	public void backToNormalPengaturan () {
		btnPengaturan.SetBool ("pengaturan", pengaturan);
	}

	IEnumerator delaybtnInfo(){
		btnInfo.enabled = true;
		info = btnInfo.GetBool ("info");
		btnInfo.SetBool ("info", !info);
		btnInfo2.interactable = false;
		btnSimulasi2.interactable = false;
		btnMain2.interactable = false;
		btnPengaturan2.interactable = false;

		yield return new WaitForSeconds(0.70f);
		backToNormalInfo ();
		menuInfo.SetActive (true);
		btnInfo2.interactable = true;
		btnSimulasi2.interactable = true;
		btnMain2.interactable = true;
		btnPengaturan2.interactable = true;
		menuAwal.SetActive (false);

	}

	public void btn_info () {
		StartCoroutine (delaybtnInfo ());
	}

	public void backToNormalInfo () {
		btnInfo.SetBool ("info", info);
	}
}
