/*
 * Shows a loading screen. One of six tip objects, found by name in Start, is moved to the
 * posisi_akhir spot. When LoadingBarFake is set, the slider fills in steps and then waits for a
 * tap to load the scene named by Next. Start must run first, since Update uses the found
 * transforms and the chosen spawntype.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {
	
	public Transform posisi_akhir;
	private Transform _transform;
	public Transform posisi_1, posisi_2, posisi_3, posisi_4, posisi_5, posisi_6;
	public Slider loadingBar;
	public Text loadingText;
	public Animator	kedip;
	public bool LoadingBarFake;
	public float fakeInc;
	public float fakeTiming;
	public string Next;
	public int spawntype = 1;
	public int batasAkhir;

	void Start ()
	{
		loadingText.text = "Loading . . .";
		if (LoadingBarFake) 
		{
			StartCoroutine (FakeLoadingProgress ());
		}

		posisi_1 = GameObject.Find("tips1").GetComponent<Transform>();
		posisi_2 = GameObject.Find("tips2").GetComponent<Transform>();
		posisi_3 = GameObject.Find("tips3").GetComponent<Transform>();
		posisi_4 = GameObject.Find("tips4").GetComponent<Transform>();
		posisi_5 = GameObject.Find("tips5").GetComponent<Transform>();
		posisi_6 = GameObject.Find("tips6").GetComponent<Transform>();
	
		// The integer Random.Range excludes its upper bound, so batasAkhir 7 gives 1 to 6; a
		// spawntype outside 1 to 6 moves no tip in Update.
		spawntype = Random.Range(1,batasAkhir);
	
	}

	void Update() 
	{
		
		if(spawntype == 1)
		{
			posisi_1.position = posisi_akhir.position;
		}
		

		if(spawntype == 2)
		{
			posisi_2.position = posisi_akhir.position;
		}
		

		if(spawntype == 3)
		{
			posisi_3.position = posisi_akhir.position;
		}
		

		if(spawntype == 4)
		{
			posisi_4.position = posisi_akhir.position;
		}
		

		if(spawntype == 5)
		{
			posisi_5.position = posisi_akhir.position;
		}

		if(spawntype == 6)
		{
			posisi_6.position = posisi_akhir.position;
		}
		
	}

	IEnumerator FakeLoadingProgress ()
	{
		yield return new WaitForSeconds (1);

		// Adds fakeInc every fakeTiming seconds until the slider reads exactly 1; for example,
		// fakeInc 0.25 reaches 1 after four steps.
		while (loadingBar.value != 1) 
		{
			loadingBar.value += fakeInc;
			yield return new WaitForSeconds (fakeTiming);
		}

		// Runs once per frame while the slider stays full, so the tap check sees every frame's
		// mouse input.
		while (loadingBar.value == 1) 
		{
			kedip.enabled = true;
			loadingText.text = "Tap to Start";
			if (Input.GetMouseButtonDown (0)) 
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene (Next);
			}

			yield return null;
		}
	}
}
