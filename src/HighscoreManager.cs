/*
 * Sets up the results screen for the title in "Judul": it names the song, shows that song's
 * high-score object and turns on up to three badges by "Score". It also runs the three buttons.
 * Each button flips a bool on its Animator and locks all buttons for 0.9 s of scaled time. Restart
 * then reloads the game scene. Home and Music store "Pindah" as 0 or 1 and show loading1 or
 * loading2 respectively.
 */
using System.Collections; //KUDU
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; // kudu

public class HighscoreManager : MonoBehaviour
{
    //text.
    public Text judulLagu;

    //animation button.
    public Animator btnRestart;
    public Animator btnHome;
    public Animator btnMusik;

    //button.
    public Button btnRe;
    public Button btnHo;
    public Button btnMu;

    public GameObject FirstBadge;
    public GameObject ThirdBadge;
    public GameObject SecondBadge;
	public GameObject loading1;
	public GameObject loading2;
	public GameObject win;
	public GameObject lose;
	public GameObject hs1;
	public GameObject hs2;
	public GameObject hs3;
	public string pindahKe;
	public string game;

    //besemen, fungsi buat tombol yg dipijit.
    private bool restart;
    private bool home;
    private bool musik;

	private void Start()
	{
		// A missing "Judul" key counts as title 1 through the default, so the defaults in the
		// later checks never apply.
		if(PlayerPrefs.GetInt("Judul", 1) == 1)
		{
			judulLagu.text = "Canon Rock";
			hs1.SetActive(true);
			hs2.SetActive(false);
			hs3.SetActive(false);
			// Badge thresholds for Canon Rock are 150000 and 300000. For example, a score of
			// 200000 shows the first and second badges. A negative score falls to the else branch
			// and hides all three.
			if(PlayerPrefs.GetInt("Score") >= 0 && PlayerPrefs.GetInt("Score") <= 150000)
			{
				FirstBadge.SetActive(true);
			}	
			else if(PlayerPrefs.GetInt("Score") > 150000 && PlayerPrefs.GetInt("Score") <= 300000)
			{
				FirstBadge.SetActive(true);
				SecondBadge.SetActive(true);
			}
			else if(PlayerPrefs.GetInt("Score") > 300000)
			{
				FirstBadge.SetActive(true);
				ThirdBadge.SetActive(true);
				SecondBadge.SetActive(true);
			}
			else
			{
				FirstBadge.SetActive(false);
				ThirdBadge.SetActive(false);
				SecondBadge.SetActive(false);
			}
		}

		else if(PlayerPrefs.GetInt("Judul", 2) == 2)
		{
			judulLagu.text = "Bendera";
			hs1.SetActive(false);
			hs2.SetActive(true);
			hs3.SetActive(false);
			// Bendera uses the thresholds 125000 and 200000.
			if(PlayerPrefs.GetInt("Score") >= 0 && PlayerPrefs.GetInt("Score") <= 125000)
			{
				FirstBadge.SetActive(true);
			}	
			else if(PlayerPrefs.GetInt("Score") > 125000 && PlayerPrefs.GetInt("Score") <= 200000)
			{
				FirstBadge.SetActive(true);
				SecondBadge.SetActive(true);
			}
			else if(PlayerPrefs.GetInt("Score") > 200000)
			{
				FirstBadge.SetActive(true);
				ThirdBadge.SetActive(true);
				SecondBadge.SetActive(true);
			}
			else
			{
				FirstBadge.SetActive(false);
				ThirdBadge.SetActive(false);
				SecondBadge.SetActive(false);
			}
		}

		else if(PlayerPrefs.GetInt("Judul", 3) == 3)
		{
			judulLagu.text = "Manuk Dadali";
			hs1.SetActive(false);
			hs2.SetActive(false);
			hs3.SetActive(true);
			// Manuk Dadali uses the thresholds 100000 and 175000.
			if(PlayerPrefs.GetInt("Score") >= 0 && PlayerPrefs.GetInt("Score") <= 100000)
			{
				FirstBadge.SetActive(true);
			}	
			else if(PlayerPrefs.GetInt("Score") > 100000 && PlayerPrefs.GetInt("Score") <= 175000)
			{
				FirstBadge.SetActive(true);
				SecondBadge.SetActive(true);
			}
			else if(PlayerPrefs.GetInt("Score") > 175000)
			{
				FirstBadge.SetActive(true);
				ThirdBadge.SetActive(true);
				SecondBadge.SetActive(true);
			}
			else
			{
				FirstBadge.SetActive(false);
				ThirdBadge.SetActive(false);
				SecondBadge.SetActive(false);
			}
		}
	}

	private void Update()
	{
	}


	//kasih delay buat buttn.
	private IEnumerator delaybtnRestart()
    {
        //pakek kondisi.
        btnRestart.enabled = true;
        restart = btnRestart.GetBool("muter");
        // The current "muter" value is flipped to play the press animation, and the old value is
        // kept in restart.
        btnRestart.SetBool("muter", !restart);

		//button.
		btnHo.interactable = false;
		btnMu.interactable = false;
		// All three buttons stay locked during the delay, so a second press cannot start another
		// of these coroutines.
		btnRe.interactable = false;

		yield return new WaitForSeconds(0.9f);

		btnRe.interactable = true;
		btnMu.interactable = true;
		btnHo.interactable = true;

		//back normal.
		backToNormalRes();

		SceneManager.LoadScene(game);
    }

    //buat panggil.
    public void btn_Restart()
    {
        StartCoroutine(delaybtnRestart());
    }

    //kasih bool restart.
    void backToNormalRes()
    {
        btnRestart.SetBool("muter", restart);
    }


    private IEnumerator delaybtnHome()
    {
        //pakek kondisi.
        btnHome.enabled = true;
        home = btnHome.GetBool("gerak");
        btnHome.SetBool("gerak", !home);

		//button.
		btnHo.interactable = false;
		btnMu.interactable = false;
		btnRe.interactable = false;

		//biar ke pindah ke home
		PlayerPrefs.SetInt("Pindah", 0);

		yield return new WaitForSeconds(0.9f);
		
		// loading1 is shown for Home and loading2 is turned off, so only one of the two is ever
		// active.
		loading1.SetActive(true);
		win.SetActive(false);
		lose.SetActive(false);
		
		btnRe.interactable = true;
		btnMu.interactable = true;
		btnHo.interactable = true;

		loading2.SetActive(false);
    }

    //buat panggil.
    public void btn_Home()
    {
        StartCoroutine(delaybtnHome());
    }

    //kasih bool home.
    public void backToNormalHome()
    {
        btnHome.SetBool("gerak", home);
    }


    //kasih delay buat buttn.
    private IEnumerator delaybtnMusik()
    {
        //pakek kondisi.
        btnMusik.enabled = true;
        musik = btnMusik.GetBool("gerak");
        btnMusik.SetBool("gerak", !musik);

		//button.
		btnHo.interactable = false;
		btnMu.interactable = false;
		btnRe.interactable = false;

		//pindah ke pilih lagu
		PlayerPrefs.SetInt("Pindah", 1);


		yield return new WaitForSeconds(0.9f);
	

		win.SetActive(false);
		lose.SetActive(false);
		loading2.SetActive(true);

		btnRe.interactable = true;
		btnMu.interactable = true;
		btnHo.interactable = true;

		loading1.SetActive(false);
    }

    //buat panggil.
    public void btn_Musik()
    {
        StartCoroutine(delaybtnMusik());
    }

    //kasih bool musik.
    public void backToNormalMusik()
    {
        btnMusik.SetBool("gerak", musik);
    }
}
