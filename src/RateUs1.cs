/*
 * A rating button that stores that the player rated and opens the store page for GameId.
 */
using UnityEngine;

public class RateUs1 : MonoBehaviour {

	public string GameId = string.Empty;
	public GameObject dialog;
	void Start () {

		if(!PlayerPrefs.HasKey("RateUs"))
		{
			// Starts the key at 0 only if it is missing, so a stored 1 survives.
			PlayerPrefs.SetInt("RateUs",0);
			PlayerPrefs.Save();
		}

	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			PlayerPrefs.SetInt("RateUs",1);
			PlayerPrefs.Save();
			Application.OpenURL("market://details?id="+GameId);
			TerminateScene.isRatus=false;
			dialog.SetActive(false);
		}
	}
}
