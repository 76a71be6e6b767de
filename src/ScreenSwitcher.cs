/*
 * Each frame reads tangganada from the SceneTrigger on gambar, shows satu for 1 or ScreenTwo for
 * 2, and resets it to 0 so each selection opens its screen once. back shows MainScreen and hides
 * the rest.
 */
using UnityEngine;

public class ScreenSwitcher : MonoBehaviour {
	private SceneTrigger utkcekgambar;
	public GameObject gambar, satu, ScreenTwo, CurrentScreen, MainScreen;

	// Use this for initialization
	void Start () {
		utkcekgambar = gambar.GetComponent<SceneTrigger> ();

	}
	
	// Update is called once per frame
	void Update () {
		if (utkcekgambar.tangganada == 1)
		{
			satu.SetActive(true);
			utkcekgambar.tangganada = 0;
		}
		else if (utkcekgambar.tangganada == 2)
		{
			ScreenTwo.SetActive(true);
			utkcekgambar.tangganada = 0;
		}
		
		

	}

	public void back()
	{
		MainScreen.SetActive (true);
		CurrentScreen.SetActive (false);
		ScreenTwo.SetActive (false);
		satu.SetActive (false);
	}
}
