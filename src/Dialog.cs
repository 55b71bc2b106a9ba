using UnityEngine;

public class Dialog : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}
	/// <summary>
	/// AppController.isDialogue stays true while this dialog is active, and disabling it sets the
	/// flag back to false.
	/// </summary>
	void OnEnable()
	{
		AppController.isDialogue = true;
	}
	void OnDisable()
	{
		AppController.isDialogue = false;
	}
}
