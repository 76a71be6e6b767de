/*
 * Holds scene UI handlers: pindah loads the scene named in scene, the two note selectors set
 * tangganada to 1 or 2 and swap PanelOn for PanelOff, and up writes Awal as 0 and quits. Start
 * adds a new AudioSource to this object and stores it in AudioPlayer over any assigned one.
 */
using UnityEngine;

public class SceneTrigger : MonoBehaviour {
	public Animator ceksatu;
	public GameObject PanelOn, PanelOff;
	public AudioClip satu;
	public string scene = string.Empty;
	public AudioSource AudioPlayer;
	public int tangganada = 0;



	// Use this for initialization
	void Start () {
		AudioPlayer = gameObject.AddComponent<AudioSource>();
	}
	
	public void pindah() {
		UnityEngine.SceneManagement.SceneManager.LoadScene (scene);
	}

	public void mouseMasuk(){
		
	}

	public void MouseKeluar() {
		Debug.Log("exit");
	}

	public void SelectNoteOne() {
			tangganada = 1;

			Debug.Log("harusnya satu " + (tangganada));
			PanelOn.SetActive(true);
			PanelOff.SetActive(false);
			
	}

	public void SelectNoteTwo()
	{
		tangganada = 2;
		Debug.Log("harusnya dua " + (tangganada));
		PanelOn.SetActive(true);
		PanelOff.SetActive(false);
		
	}

	public void up (){
		PlayerPrefs.SetInt("Awal", 0);
		Application.Quit(); 
		Debug.Log("up");
	}

	public void down() {
		Debug.Log("down");
	}
}
