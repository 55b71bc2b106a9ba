/*
 * Starts a level. Awake puts the "Tap" clip on the AudioSource of "LoadingBar" and Start stops its
 * Animator. GameStart hides "Dialogue", runs the bar animation, plays the tap sound when music is
 * on and sets started one second later.
 */
using UnityEngine; 

public class StartGame : MonoBehaviour
{
    AudioClip tabahiSound;
    GameObject gm;
    public static bool started=false;
    void Awake()
    {
        gm = GameObject.Find("LoadingBar");
        if (!gm.GetComponent<AudioSource>())
        {
            gm.AddComponent<AudioSource>();
            gm.GetComponent<AudioSource>().playOnAwake = false;
        }
        tabahiSound = Resources.Load<AudioClip>("Tap");
        AudioSource audio = gm.GetComponent<AudioSource>();
        audio.clip = tabahiSound;
    }

    // Start is called before the first frame update
    void Start()
    {
       
        GameObject.Find("LoadingBar").gameObject.GetComponent<Animator>().enabled = false;  //Animator will be false
    }
   public void GameStart()
    {
        
        // Until St runs, ball merges and the pause button, which check started, still ignore
        // input.
        Invoke("St", 1);
        GameObject.Find("Dialogue").gameObject.SetActive(false);
        GameObject.Find("LoadingBar").gameObject.GetComponent<Animator>().enabled = true;      //Animator will be true

        if (AppController.isMusic)
        {
            gm.GetComponent<AudioSource>().Play();
        }
    }
    void St()
    {
        started = true;
    }
}
