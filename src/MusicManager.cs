/*
 * Sets its AudioSource to full volume, stores that volume in "Suara", and starts the music the
 * first time "Start" reads 1.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    bool called = false;
    float suara;

    private void Awake()
    {
    }

    void Start()
    {
        PlayerPrefs.SetFloat("Suara", 1);
        suara = PlayerPrefs.GetFloat("Suara");
        GetComponent<AudioSource>().volume = suara;
    }
    void Update()
    {
        if(PlayerPrefs.GetInt("Start") == 1 && called == false)
        {
            GetComponent<AudioSource>().Play();
            // Setting called keeps Play from running again on every frame while "Start" stays 1.
            called = true;
        }
    }
}
