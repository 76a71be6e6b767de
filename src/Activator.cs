using UnityEngine;

/// <summary>
/// One lane's hit zone. A tap over it while a note is in the zone hits that note; a note that
/// leaves the zone unhit is a miss.
/// </summary>
public class Activator : MonoBehaviour
{
	public GameManager gm;
	GameObject note;

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && note != null && GetComponent<Collider2D>().OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
		{
			Destroy(note);
			note = null;
			gm.AddStreak();
			PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + gm.GetScore());
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		note = col.gameObject;
	}

	// A hit note is destroyed after note was cleared, so its exit is no miss.
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject == note)
		{
			Destroy(note);
			note = null;
			gm.ResetStreak();
		}
	}
}
