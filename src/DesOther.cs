/*
 * Destroys the clicked object while the game has started and isn't paused. When music is on, it
 * first plays the "Dhuz" clip from the AudioSource shared on "bg", which Awake adds only if that
 * object lacks one.
 */
using UnityEngine;

public class DesOther : MonoBehaviour
{
    AudioClip tabahiSound;
    GameObject gm;

    private void Awake()
    {
        gm = GameObject.Find("bg");
        if (!gm.GetComponent<AudioSource>())
        {
            gm.AddComponent<AudioSource>();
            gm.GetComponent<AudioSource>().playOnAwake = false;
        }
        tabahiSound = Resources.Load<AudioClip>("Dhuz");
        AudioSource audio = gm.GetComponent<AudioSource>();
        audio.clip = tabahiSound;
    }
    private void OnMouseDown()
    {
        if (StartGame.started && !Pause.gamePause)
        {
            if (AppController.isMusic)
            {
                gm.GetComponent<AudioSource>().Play();
            }
            Destroy(this.gameObject);
        }
    }
}
