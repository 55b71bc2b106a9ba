/*
 * A music toggle that keeps its icon, its AudioSource and the shared AppController.isMusic flag in
 * step.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicOn : MonoBehaviour {



	public Sprite Mon, Moff;


	void Awake () {
		// Brings the icon and sound in line when music was already off on load.
		if (!AppController.isMusic) {
			gameObject.GetComponent<Image> ().sprite = Moff;
				GetComponent<AudioSource> ().Stop ();
		}
	}
	
	void Update () {
	
	}
	public void music()
	{
		if (AppController.isMusic) {
			gameObject.GetComponent<Image> ().sprite = Moff;
			GetComponent<AudioSource> ().Stop ();
			AppController.isMusic = false;
		} else {
			gameObject.GetComponent<Image> ().sprite = Mon;
			GetComponent<AudioSource> ().Play ();
			AppController.isMusic = true;
		}
	}
}
