/*
 * Startup scene script: it counts launches in PlayerPrefs and then loads MenuScene straight away.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour 
{
	void Awake()
	{
	}
	
	
	IEnumerator Example()
	{ 
		print ("wait for 0.5 sec");
		yield return new WaitForSeconds(0.5f);

	}

	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 for an unset key, so the first launch stores 1.
		int loadNo = PlayerPrefs.GetInt ("LaunchNo");
		PlayerPrefs.SetInt ("LaunchNo", loadNo + 1);
		Debug.Log("Start() : LaunchNo=" + (loadNo + 1));
		print ("LOADING: Showing cached ad");

		Application.LoadLevel("MenuScene");
	}


	
	// Update is called once per frame
	void Update () 
	{
	}


		void OnGUI()
		{	
		}
}
