using UnityEngine;

public class SoundHS : MonoBehaviour
{
    float suara;
    public AudioClip lagu;

    // Start is called before the first frame update
    void Start()
    {
        suara = PlayerPrefs.GetFloat("Suara");
        // Plays once at the volume stored in Suara. If Suara was never saved, GetFloat returns 0,
        // so the clip plays silently.
        GetComponent<AudioSource>().PlayOneShot(lagu, suara);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
