using UnityEngine;

public class Dialog : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}
	/// <summary>
	/// AppController._isDialogue stays true while this dialog is active, and disabling it sets the
	/// flag back to false.
	/// </summary>
	void OnEnable()
	{
		AppController._isDialogue = true;
	}
	void OnDisable()
	{
		AppController._isDialogue = false;
	}
}
