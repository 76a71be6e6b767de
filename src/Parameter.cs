using UnityEngine;

public class Parameter : MonoBehaviour
{
    float pm;
    GameObject needle;

    // Use this for initialization
    void Start()
    {
        needle = this.transform.Find("Needle").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        pm = PlayerPrefs.GetFloat("Parameter");

        //posisi needle mengikuti parameter, 25 di tengah
        needle.transform.localPosition = new Vector3((pm - 25) / 21.666f, 0.103f, 0);
    }
}
