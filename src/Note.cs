using UnityEngine;

/// <summary>
/// A falling note: it moves down toward its activator each frame. The step is scaled time, so it
/// stands still while the game is paused.
/// </summary>
public class Note : MonoBehaviour
{
	public float speed;

	void Update()
	{
		transform.position = transform.position - new Vector3(0, speed * Time.deltaTime, 0);
	}
}
