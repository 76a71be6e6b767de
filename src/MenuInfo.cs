/*
 * Pages between two info sprites: btnKanan shows info2 and the left arrow, btnKiri shows info1 and
 * the right arrow, and back resets to the first page before returning to menuAwal.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuInfo : MonoBehaviour {

	public GameObject menuInfo, menuAwal, kanan, kiri;
	public Image info;
	public Sprite info1, info2;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void 	btnKanan()
	{
		info.sprite = info2;
		kiri.SetActive(true);
		kanan.SetActive(false);
	}

	public void btnKiri()
	{
		info.sprite = info1;
		kanan.SetActive(true);
		kiri.SetActive(false);
	}

	public void back()
	{
		menuAwal.SetActive(true);
		info.sprite = info1;
		kanan.SetActive(true);
		kiri.SetActive(false);
		menuInfo.SetActive(false);
	}
}
