/*
 * Toggles a pause state on the Escape key: pausing sets Time.timeScale to 0, locks five buttons
 * and shows the pause panel, and a second press or the tidak handler undoes all three. The ya
 * handler writes Awal as 0 to PlayerPrefs and then quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class Keluar : MonoBehaviour {
	public GameObject pause;
	public Button PauseButton1;
	public Button PauseButton2;
	public Button PauseButton3;
	public Button PauseButton4;
	public Button PauseButton5;
	bool pauseGame;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (pauseGame); //Untuk tes pause
		if (Input.GetKeyDown(KeyCode.Escape))
			{
			// The flag is flipped before the two checks, so only one block runs per press; the
			// first block leaves pauseGame true, which keeps the second from running.
			pauseGame = !pauseGame;
				if (pauseGame) 
				{
					// A time scale of 0 also halts coroutines waiting on WaitForSeconds, since
					// that wait uses scaled time.
					Time.timeScale = 0;
					PauseButton1.interactable = false;
					PauseButton2.interactable = false;
					PauseButton3.interactable = false;
					PauseButton4.interactable = false;
					PauseButton5.interactable = false;
					pause.SetActive(true);
					Debug.Log("paused");
					pauseGame = true;
				}
				if (!pauseGame) 
				{
					Time.timeScale = 1;
					PauseButton1.interactable = true;
					PauseButton2.interactable = true;
					PauseButton3.interactable = true;
					PauseButton4.interactable = true;
					PauseButton5.interactable = true;
					pause.SetActive(false);
					Debug.Log("jalan");
					pauseGame = false;
				}
			
			}
	}

	public void ya() 
	{
		Debug.Log("keluar");
		PlayerPrefs.SetInt("Awal", 0);
		Application.Quit ();
		pause.SetActive(false);
	}

	public void tidak() 
	{
		Debug.Log("tidak");
		pauseGame = false;
		Time.timeScale = 1;
		PauseButton1.interactable = true;
		PauseButton2.interactable = true;
		PauseButton3.interactable = true;
		PauseButton4.interactable = true;
		PauseButton5.interactable = true;
		pause.SetActive(false);
	}
}
