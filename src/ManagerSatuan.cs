/*
 * Picks a scale note. Each of the eight note handlers stores its number in tanggaNada (Do 1
 * through Do2 8), shows masukfitur and hides satuan, while back returns to simulasi. tanggaNada
 * keeps its last value until another note is picked.
 */
using UnityEngine;

public class ManagerSatuan : MonoBehaviour {

	public GameObject satuan, simulasi,masukfitur;
	/// <summary>
	/// 0 means no note has been picked yet.
	/// </summary>
	public int tanggaNada = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Do() {
	tanggaNada = 1;
		masukfitur.SetActive (true);
		satuan.SetActive (false);
	}

	public void Re()
	{
		tanggaNada = 2;
		masukfitur.SetActive (true);
		satuan.SetActive (false);
	}

	public void Mi()
	{	
		tanggaNada = 3;
		masukfitur.SetActive(true);
		satuan.SetActive(false);
	}

	public void Fa()
	{
		tanggaNada = 4;
		masukfitur.SetActive(true);
		satuan.SetActive(false);
	}

	public void Sol()
	{
		tanggaNada = 5;
		masukfitur.SetActive(true);
		satuan.SetActive(false);
	}

	public void La()
	{
		tanggaNada = 6;
		masukfitur.SetActive(true);
		satuan.SetActive(false);
	}

	public void Si()
	{
		tanggaNada = 7;
		masukfitur.SetActive(true);
		satuan.SetActive(false);
	}

	public void Do2()
	{
		tanggaNada = 8;
		masukfitur.SetActive(true);
		satuan.SetActive(false);
	}

	public void back()
	{
		simulasi.SetActive (true);
		satuan.SetActive (false);
	}

}
