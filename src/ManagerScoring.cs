/*
 * Each frame, shows the integer preference whose key is named in score on this object's Text.
 */
using UnityEngine;
using UnityEngine.UI; // kudu

public class ManagerScoring : MonoBehaviour
{
	public string score;

	void Start ()
	{
	}
	
	void Update () {
		GetComponent<Text>().text = "" + PlayerPrefs.GetInt(score);
	}
}
