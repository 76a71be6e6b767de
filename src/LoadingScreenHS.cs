/*
 * Runs a loading screen that picks one of six tip objects at random and moves it to posisi_akhir
 * every frame. When LoadingBarFake is set, it also fills the slider in fixed steps and then loads
 * the scene named in Next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreenHS : MonoBehaviour {

    Transform _transform;
	public Transform posisi_akhir;
	public Transform posisi_1;
	public Transform posisi_2;
	public Transform posisi_3;
	public Transform posisi_4;
	public Transform posisi_5;
	public Transform posisi_6;

	public Slider loadingBar;
	public Text loadingText;
	public Animator kedip;
	public bool LoadingBarFake;
	public float fakeInc;
	public float fakeTiming;

	public string Next;

	public int spawntype = 1;

    // Use this for initialization
    void Start () {

		loadingText.text = "Loading . . .";

		if (LoadingBarFake)
        {
            StartCoroutine(FakeLoadingProgress());
        }

		// These lookups by object name replace any Transforms assigned in the Inspector.
		posisi_1 = GameObject.Find("tips1").GetComponent<Transform>();
		posisi_2 = GameObject.Find("tips2").GetComponent<Transform>();
		posisi_3 = GameObject.Find("tips3").GetComponent<Transform>();
		posisi_4 = GameObject.Find("tips4").GetComponent<Transform>();
		posisi_5 = GameObject.Find("tips5").GetComponent<Transform>();
		posisi_6 = GameObject.Find("tips6").GetComponent<Transform>();

		// The integer form of Random.Range excludes its upper bound, so the result is 1 to 6, one
		// value per tip.
		spawntype = Random.Range(1, 7);
	}
	
	// Update is called once per frame
	void Update () 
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

    private IEnumerator FakeLoadingProgress()
    {
        // The bar waits one second before starting, then grows by fakeInc every fakeTiming
        // seconds. Slider clamps its value to maxValue, so the loop ends once the bar is full.
        yield return new WaitForSeconds(1f);

        while (loadingBar.value != 1)
        {
            loadingBar.value += fakeInc;
            yield return new WaitForSeconds(fakeTiming); // <- delay setiap +fakeInc
        }

        // Once the bar is full this loads Next. The yield keeps the coroutine going until the
        // scene changes.
        while (loadingBar.value == 1)
        {
            if(loadingBar.value == 1) // <- jika
            {
                SceneManager.LoadScene(Next);
            }
            yield return null;
        }
	}
}
