/*
 * Runs the settings panel. A sound switch is stored as PlayerPrefs Suara (1 on, 0 off), which
 * Update reads every frame to pick both icons. credit and backToCredit toggle a credit animation,
 * and the app and maker panels swap with background.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPengaturan : MonoBehaviour {

	public Image kondisiSuara, gambarSuara;
	public Sprite mute, sound, onn, off;
	public GameObject pengaturan, menuAwal, aplikasi, pembuat, background;
	public Button btnsuara, btnaplikasi, btnpembuat, btncredit, btnback;
	public Button btnback2;
	public Animator btncredit2;
	bool cekCredit;

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		// A Suara value other than 0 or 1 matches neither branch and leaves the icons as they
		// were.
		if (PlayerPrefs.GetFloat("Suara") == 1)
		{
			kondisiSuara.sprite = sound;
			gambarSuara.sprite = onn;
			
		}
		else if (PlayerPrefs.GetFloat("Suara") == 0)
		{
			kondisiSuara.sprite = mute;
			gambarSuara.sprite = off;
		}
	}

	public void suara() 
	{
		// Only toggles between 1 and 0; the icons change on the next Update, not here.
		if (PlayerPrefs.GetFloat("Suara") == 1)
		{
			PlayerPrefs.SetFloat("Suara", 0);
			print("mute");
		}
		else if (PlayerPrefs.GetFloat("Suara") == 0)
		{
			PlayerPrefs.SetFloat("Suara", 1);
			print("unmute");
		}
	}

	public void credit ()
	{
		cekCredit = btncredit2.GetBool("credit");
		// credit and backToCredit both flip the same bool, so they must alternate; credit locks
		// five buttons and only backToCredit unlocks them.
		btncredit2.SetBool("credit", !cekCredit);
		btnsuara.interactable = false;
		btnaplikasi.interactable = false;
		btnpembuat.interactable = false;
		btncredit.interactable = false;
		btnback.interactable = false;
	}

	public void tentangapp()
	{
		aplikasi.SetActive(true);
		background.SetActive (false);
	}

	public void tentangpembuat()
	{
		pembuat.SetActive(true);
		background.SetActive (false);
	}



	public void back() {
		menuAwal.SetActive(true);
		pengaturan.SetActive (false);
	}

	public void back2() {
		background.SetActive(true);
		aplikasi.SetActive (false);
	}

	public void back3() {
		background.SetActive (true);
		pembuat.SetActive (false);
	}

	public void backToCredit() 
	{
		cekCredit = btncredit2.GetBool("credit");
		btncredit2.SetBool("credit", !cekCredit);
		btnsuara.interactable = true;
		btnaplikasi.interactable = true;
		btnpembuat.interactable = true;
		btncredit.interactable = true;
		btnback.interactable = true;
	}
}
