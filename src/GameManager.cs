/*
 * Runs one rhythm-game round for the title chosen in the "Judul" preference (1, 2 or 3; any other
 * value plays as 1). Start resets the round's preferences, and each frame Update checks whether
 * the song has ended and handles pausing. For title 1 it also spawns chart notes from
 * CanonRockRef. Note hits and misses come in through AddStreak and ResetStreak, which move the
 * "Parameter" gauge and the multiplier; a gauge below zero calls Lose. Both Win and Lose write
 * "Winlose" and load the winlose scene. The pause panel, the Escape key and loss of focus all stop
 * time, and the three countdown coroutines resume play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Hits in a row since the last miss; only AddStreak raises it and ResetStreak zeroes it.
    /// </summary>
    int streak = 0;

	public GameObject canon;
	public GameObject bendera;
	public GameObject manukdadali;
	public GameObject pause;
	public AudioSource lagu1;
	public AudioSource lagu2;
	public AudioSource lagu3;
    public string winlose;
    public string pindahScene;
    public Text Counter;
	public CanonRock CanonRockRef;
	public GameObject activator1;
	public GameObject activator2;
	public GameObject activator3;
	public GameObject activator4;
	public GameObject note1;
	public GameObject note2;
	public GameObject note3;
	public GameObject note4;

	// Seconds a note falls before it reaches its activator.
	public float noteLead = 2f;

	/// <summary>
	/// pauseGame tracks the Escape toggle, and kondisiPause stays true from pausing until a
	/// countdown finishes or "ya" is clicked, so pause-panel clicks only count in that window.
	/// </summary>
	bool pauseGame = false;
	bool kondisiPause;
	/// <summary>
	/// Index of the next chart entry SpawnNotes has not spawned yet; it only grows within a round.
	/// </summary>
	int noteIndex = 0;

	private void Start()
    {
		//Judul(A)
		if(PlayerPrefs.GetInt("Judul") == 1)
		{
			bendera.SetActive(false);
			manukdadali.SetActive(false);
			canon.SetActive(true);
		}
		//Judul(B)
		else if (PlayerPrefs.GetInt("Judul") == 2)
		{
			bendera.SetActive(true);
			manukdadali.SetActive(false);
			canon.SetActive(false);
		}
		//Judul(C)
		else if (PlayerPrefs.GetInt("Judul") == 3)
		{
			manukdadali.SetActive(true);
			bendera.SetActive(false);
			canon.SetActive(false);
		}
		else
		{
			manukdadali.SetActive(false);
			bendera.SetActive(false);
			canon.SetActive(true);
		}
		//------------------------------------------------

		//mulai musik
		PlayerPrefs.SetInt("Start", 1);

        //jika mulai atau tidak
        PlayerPrefs.SetInt("Awal", 1);

		//setting player pref6
		PlayerPrefs.SetInt("Score", 0);
		// The gauge starts at 25, but the ResetStreak call below takes 2 off, so play begins at
		// 23.
		PlayerPrefs.SetFloat("Parameter", 25f);
		PlayerPrefs.SetInt("Streak", 0);
		PlayerPrefs.SetInt("HighStreak", 0);
		PlayerPrefs.SetInt("Mult", 1);

		// Also sets streak 0, multiplier 1 and writes "Streak" and "Mult" for the UI.
		ResetStreak();
	}

    private void Update()
    {
		// The run is won once the playing song's clip has played to its end.
		AudioSource lagu = PlayerPrefs.GetInt("Judul") == 2 ? lagu2 : PlayerPrefs.GetInt("Judul") == 3 ? lagu3 : lagu1;
		// The song is chosen the same way as in Start, with any unknown title using lagu1. Scaled
		// time is used, so paused time does not count toward the clip length.
		if (Time.timeSinceLevelLoad >= lagu.clip.length)
		{
			Win();
		}

		// kondisi pause
        if(PlayerPrefs.GetInt("Judul") == 1)
		{
			// Only title 1 has a chart, so the other titles spawn no notes here.
			SpawnNotes();

			if (Input.GetKeyDown(KeyCode.Escape))
			{
				pauseGame =! pauseGame;

				if (pauseGame)
				{
					kondisiPause = true;
					// Stopping coroutines cancels a countdown that is still running, so pressing
					// Escape during it pauses again instead of resuming partway.
					StopAllCoroutines();
					// A timeScale of 0 freezes scaled time, which stops the chart clock and the
					// song-end check.
					Time.timeScale = 0;
					lagu1.Pause();
					pause.SetActive(true);
					pauseGame = true;
				}
				else if (!pauseGame)
				{
					//pause
					StartCoroutine(countdownTimer1(4));

					pause.SetActive(false);
				}
			}

			// A zero-direction raycast picks the 2D collider under the cursor. Clicks are handled
			// only while kondisiPause is true and only on a collider: "ya" leaves to pindahScene and
			// "tidak" resumes through the countdown.
			RaycastHit2D mouse = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (Input.GetMouseButtonDown(0) && kondisiPause == true && mouse.transform != null)
			{
				if (mouse.transform.gameObject.name == "ya")
				{
					kondisiPause = false;
					pauseGame = false;

					PlayerPrefs.SetInt("Start", 0);
					SceneManager.LoadScene(pindahScene); // pindah ke mana setelah pause
					// timeScale is global and would stay 0 in the next scene, so it is reset.
					// LoadScene only switches scenes at the end of the frame, so this line still
					// runs.
					Time.timeScale = 1;
				}


				else if (mouse.transform.gameObject.name == "tidak")
				{
					StartCoroutine(countdownTimer1(4));
					pauseGame = false;
					pause.SetActive(false);
				}

				else
				{
						Debug.Log("bukan");
				}
			}
		}

		//b
		else if (PlayerPrefs.GetInt("Judul") == 2)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				pauseGame = !pauseGame;

				if (pauseGame)
				{
					kondisiPause = true;
					StopAllCoroutines();
					Time.timeScale = 0;
					lagu2.Pause();
					pause.SetActive(true);
					pauseGame = true;
				}
				else if (!pauseGame)
				{
					//pause
					StartCoroutine(countdownTimer2(4));
					pauseGame = false;

					pause.SetActive(false);
				}
			}

			RaycastHit2D mouse = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (Input.GetMouseButtonDown(0) && kondisiPause == true && mouse.transform != null)
			{
				if (mouse.transform.gameObject.name == "ya")
				{
					kondisiPause = false;
					pauseGame = false;

					PlayerPrefs.SetInt("Start", 0);
					SceneManager.LoadScene(pindahScene); // pindah ke mana setelah pause
					Time.timeScale = 1;
				}


				else if (mouse.transform.gameObject.name == "tidak")
				{
					StartCoroutine(countdownTimer2(4));
					pauseGame = false;
					pause.SetActive(false);
				}

				else
				{
					Debug.Log("bukan");
				}
			}
		}

		else if (PlayerPrefs.GetInt("Judul") == 3)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				pauseGame = !pauseGame;

				if (pauseGame)
				{
					kondisiPause = true;
					StopAllCoroutines();
					Time.timeScale = 0;
					lagu3.Pause();
					pause.SetActive(true);
					pauseGame = true;
				}
				else if (!pauseGame)
				{
					//pause
					StartCoroutine(countdownTimer3(4));
					pauseGame = false;

					pause.SetActive(false);
				}
			}

			RaycastHit2D mouse = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (Input.GetMouseButtonDown(0) && kondisiPause == true && mouse.transform != null)
			{
				if (mouse.transform.gameObject.name == "ya")
				{
					kondisiPause = false;
					pauseGame = false;

					PlayerPrefs.SetInt("Start", 0);
					SceneManager.LoadScene(pindahScene); // pindah ke mana setelah pause
					Time.timeScale = 1;
				}


				else if (mouse.transform.gameObject.name == "tidak")
				{
					StartCoroutine(countdownTimer3(4));
					pauseGame = false;
					pause.SetActive(false);
				}

				else
				{
					Debug.Log("bukan");
				}
			}
		}
	}

	// Makes a copy of its lane's note for each chart note that falls due, above the lane's activator,
	// so that it reaches the activator at its chart time. Time.timeSinceLevelLoad is scaled time, so
	// the chart's clock stands still while the game is paused.
	private void SpawnNotes()
	{
		GameObject[] notes = { note1, note2, note3, note4 };
		GameObject[] activators = { activator1, activator2, activator3, activator4 };
		while (noteIndex < CanonRockRef.canonRockTime.Count && CanonRockRef.canonRockTime[noteIndex] - noteLead <= Time.timeSinceLevelLoad)
		{
			// Chart note values 1 to 4 map to lane indices 0 to 3.
			int lane = (int)CanonRockRef.canonRockNote[noteIndex] - 1;
			// Spawn height is fall speed times the time left. For example, with noteLead 2, a note
			// due at 10.0 s spawns on the first frame at or after 8.0 s; at 8.02 s with speed 5 it
			// appears 5 × 1.98 = 9.9 units above its activator.
			float height = notes[lane].GetComponent<Note>().speed * (CanonRockRef.canonRockTime[noteIndex] - Time.timeSinceLevelLoad);
			// The lane's note object serves as a template, and each copy is switched on after it
			// is created.
			Instantiate(notes[lane], activators[lane].transform.position + new Vector3(0, height, 0), Quaternion.identity).SetActive(true);
			noteIndex++;
		}
	}

	//score
	public int GetScore()
    {
        // Points for one hit: 100, 200, 300 or 400 depending on the multiplier.
        return 100 * multiplier;
    }

	/// <summary>
	/// Ranges from 1 to 4; it is set by AddStreak and reset to 1 by ResetStreak.
	/// </summary>
	int multiplier = 1;


    //streak
    public void AddStreak()
    {
        // The gauge rises by 1 per hit but never reaches 49, so it tops out at 48. Starting from
        // 23, 25 straight hits fill it.
        if(PlayerPrefs.GetFloat("Parameter") + 1 < 49)
        {
            PlayerPrefs.SetFloat("Parameter", PlayerPrefs.GetFloat("Parameter") + 1);
        }

		streak++;

        // A streak of 11 gives ×2, 21 gives ×3 and 31 or more gives ×4.
        if (streak > 30)
        {
            multiplier = 4;
        }

        else if (streak > 20)
        {
            multiplier = 3;
        }

        else if (streak > 10)
        {
            multiplier = 2;
        }
        else
        {
            multiplier = 1;
        }

		if(streak > PlayerPrefs.GetInt("HighStreak"))
        {
            PlayerPrefs.SetInt("HighStreak", streak);
        }

        UpdateGUI();
    }

    //ketika player gagal, reset streak
    public void ResetStreak()
    {
        // Each miss costs 2 gauge points. From 23, twelve misses in a row reach −1 and end the
        // round.
        PlayerPrefs.SetFloat("Parameter", PlayerPrefs.GetFloat("Parameter") - 2);

        if(PlayerPrefs.GetFloat("Parameter") < 0)
        {
            // Lose loads a scene, but the rest of this method still runs for the current frame.
            Lose();
        }

		streak = 0;
        multiplier = 1;

        UpdateGUI();
    }

	private void Lose()
    {
        PlayerPrefs.SetInt("Start", 0);
        // A "Winlose" value of 0 makes WinOrLose show the lose panel.
        PlayerPrefs.SetInt("Winlose", 0);
		PlayerPrefs.SetInt("Loading", 0);
		SceneManager.LoadScene(winlose);
    }

    public void Win()
    {
        if (PlayerPrefs.GetInt("Judul") == 1)
		{
			// The best score is kept per title under the keys "HighScore", "HighScore2" and
			// "HighScore3". An unknown title updates none of them.
			if (PlayerPrefs.GetInt("HighScore") < PlayerPrefs.GetInt("Score"))
			{
				PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("Score"));
			}
		}

        else if (PlayerPrefs.GetInt("Judul") == 2)
		{
			if (PlayerPrefs.GetInt("HighScore2") < PlayerPrefs.GetInt("Score"))
			{
				PlayerPrefs.SetInt("HighScore2", PlayerPrefs.GetInt("Score"));
			}
		}

		else if (PlayerPrefs.GetInt("Judul") == 3)
		{
			if (PlayerPrefs.GetInt("HighScore3") < PlayerPrefs.GetInt("Score"))
			{
				PlayerPrefs.SetInt("HighScore3", PlayerPrefs.GetInt("Score"));
			}
		}

        PlayerPrefs.SetInt("Loading", 0);
		PlayerPrefs.SetInt("Start", 0);
        // A "Winlose" value of 1 makes WinOrLose show the win panel.
        PlayerPrefs.SetInt("Winlose", 1);
        SceneManager.LoadScene(winlose);
    }

    //mengupdate, dan read write
    private void UpdateGUI()
    {
        PlayerPrefs.SetInt("Streak", streak);
        PlayerPrefs.SetInt("Mult", multiplier);
    }

	// corutinenya
	private IEnumerator countdownTimer1(int resumetime)
	{
		// Unscaled real time is used because timeScale is 0 here, so scaled waits would never end.
		float pausedEndTime = Time.realtimeSinceStartup + resumetime;
		float threeEndTime = Time.realtimeSinceStartup + 1;
		float twoEndTime = Time.realtimeSinceStartup + 2;
		float oneEndTime = Time.realtimeSinceStartup + 3;
		float goEndTime = Time.realtimeSinceStartup + 4;

		while (Time.realtimeSinceStartup < pausedEndTime)
		{
			// Shows "3" during the first second, then "2", "1" and "GO!!!", each for one second,
			// until four seconds have passed.
			if (Time.realtimeSinceStartup <= threeEndTime)
			{
				Counter.text = "3";
			}

			else if (Time.realtimeSinceStartup <= twoEndTime)
			{
				Counter.text = "2";
			}

			else if (Time.realtimeSinceStartup <= oneEndTime)
			{
				Counter.text = "1";
			}

			else if (Time.realtimeSinceStartup <= goEndTime)
			{
				Counter.text = "GO!!!";
			}

			yield return null;
		}
		Counter.text = string.Empty;
		// Clearing kondisiPause stops the pause panel's clicks from being handled once play
		// resumes.
		kondisiPause = false;
		Time.timeScale = 1;
		lagu1.Play();
		pauseGame = false;
	}

	/// <summary>
	/// Same countdown as countdownTimer1, but it resumes lagu2.
	/// </summary>
	private IEnumerator countdownTimer2(int resumetime)
	{
		float pausedEndTime = Time.realtimeSinceStartup + resumetime;
		float threeEndTime = Time.realtimeSinceStartup + 1;
		float twoEndTime = Time.realtimeSinceStartup + 2;
		float oneEndTime = Time.realtimeSinceStartup + 3;
		float goEndTime = Time.realtimeSinceStartup + 4;

		while (Time.realtimeSinceStartup < pausedEndTime)
		{
			if (Time.realtimeSinceStartup <= threeEndTime)
			{
				Counter.text = "3";
			}

			else if (Time.realtimeSinceStartup <= twoEndTime)
			{
				Counter.text = "2";
			}

			else if (Time.realtimeSinceStartup <= oneEndTime)
			{
				Counter.text = "1";
			}

			else if (Time.realtimeSinceStartup <= goEndTime)
			{
				Counter.text = "GO!!!";
			}

			yield return null;
		}
		Counter.text = string.Empty;
		kondisiPause = false;
		Time.timeScale = 1;
		lagu2.Play();
		pauseGame = false;
	}

	/// <summary>
	/// Same countdown as countdownTimer1, but it resumes lagu3.
	/// </summary>
	private IEnumerator countdownTimer3(int resumetime)
	{
		float pausedEndTime = Time.realtimeSinceStartup + resumetime;
		float threeEndTime = Time.realtimeSinceStartup + 1;
		float twoEndTime = Time.realtimeSinceStartup + 2;
		float oneEndTime = Time.realtimeSinceStartup + 3;
		float goEndTime = Time.realtimeSinceStartup + 4;

		while (Time.realtimeSinceStartup < pausedEndTime)
		{
			if (Time.realtimeSinceStartup <= threeEndTime)
			{
				Counter.text = "3";
			}

			else if (Time.realtimeSinceStartup <= twoEndTime)
			{
				Counter.text = "2";
			}

			else if (Time.realtimeSinceStartup <= oneEndTime)
			{
				Counter.text = "1";
			}

			else if (Time.realtimeSinceStartup <= goEndTime)
			{
				Counter.text = "GO!!!";
			}

			yield return null;
		}
		Counter.text = string.Empty;
		kondisiPause = false;
		Time.timeScale = 1;
		lagu3.Play();
		pauseGame = false;
	}

	void OnApplicationFocus(bool pausestatus)
	{
		try
		{
			// Only focus loss while not paused is handled here. Regaining focus does not resume
			// the game; the player resumes from the pause panel.
			if (!pausestatus && !pauseGame)
			{
				
				// Only the branch for the current title matches, so only one song gets paused.
				if (PlayerPrefs.GetInt("Judul") == 1)
				{
					pauseGame = !pauseGame;

					if (pauseGame)
					{
						kondisiPause = true;
						StopAllCoroutines();
						Time.timeScale = 0;
						lagu1.Pause();
						pause.SetActive(true);
						pauseGame = true;
					}
				}
				if (PlayerPrefs.GetInt("Judul") == 2)
				{
					pauseGame = !pauseGame;

					if (pauseGame)
					{
						kondisiPause = true;
						StopAllCoroutines();
						Time.timeScale = 0;
						lagu2.Pause();
						pause.SetActive(true);
						pauseGame = true;
					}
				}
				if (PlayerPrefs.GetInt("Judul") == 3)
				{
					pauseGame = !pauseGame;

					if (pauseGame)
					{
						kondisiPause = true;
						StopAllCoroutines();
						Time.timeScale = 0;
						lagu3.Pause();
						pause.SetActive(true);
						pauseGame = true;
					}
				}
			}
		}

		catch(System.Exception)
		{
			
		}
	}
}
