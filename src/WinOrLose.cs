/*
 * Shows the lose panel when "Winlose" is 0 and the win panel for any other value, including when
 * the key is missing.
 */
using System.Collections; //KUDU
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; // kudu

public class WinOrLose : MonoBehaviour
{
	public GameObject win;
	public GameObject lose;
    void Start()
    {
		if(PlayerPrefs.GetInt("Winlose") == 0)
		{
			lose.SetActive(true);
			win.SetActive(false);
		}

		else
		{
			lose.SetActive(false);
			win.SetActive(true);
		}

    }

    void Update()
    {

    }
}
