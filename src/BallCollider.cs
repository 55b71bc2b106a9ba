/*
 * When two balls carrying the same tag collide after the game has started, both are destroyed and
 * one new ball of that color, loaded from Resources, appears where the other ball was. Awake makes
 * sure the shared "Balls" object has an AudioSource holding the "Balls" clip, and that clip plays
 * on each merge when music is on. The static call counter is shared by every instance and grows by
 * one for each ball destroyed here.
 */
using UnityEngine;

public class BallCollider : MonoBehaviour
{
    public static bool first;
    public static int call;

    AudioClip tabahiSound;
    GameObject gm;
    private void Awake()
    {
        // Every ball looks up the same "Balls" object, so only the first Awake adds the
        // AudioSource and later ones reuse it. playOnAwake is cleared so the clip sounds only on a
        // merge.
        gm = GameObject.Find("Balls");
        if (!gm.GetComponent<AudioSource>())
        {
            gm.AddComponent<AudioSource>();
            gm.GetComponent<AudioSource>().playOnAwake = false;
        }
        tabahiSound = Resources.Load<AudioClip>("Balls");
        AudioSource audio = gm.GetComponent<AudioSource>();
        audio.clip = tabahiSound;
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (StartGame.started)
        {
            if (other.gameObject.tag == "ball" && gameObject.tag == other.gameObject.tag)
            {
                if (AppController.isMusic)
                {
                    gm.GetComponent<AudioSource>().Play();
                }
                // Destroy takes effect at the end of the frame, so the rest of this handler still
                // runs and can still move this object.
                Destroy(gameObject);
                call += 1;
                // Destroyed Unity objects compare as false, so the spawn is skipped if the other
                // ball is already gone.
                if (other.gameObject)
                {
                    GameObject prefab1 = Resources.Load("Red") as GameObject;
                    Vector3 vector3 = other.transform.position;
                    transform.position = vector3;
                    // Example: two red balls meeting with the other at (1,2,0) leave one new Red
                    // prefab at (1,2,0).
                    GameObject.Instantiate(prefab1, vector3, Quaternion.identity);
                    Destroy(other.gameObject);
                    call += 1;
                }
            }
            if (other.gameObject.tag == "yellowBall" && gameObject.tag == other.gameObject.tag)
            {
                if (AppController.isMusic)
                {
                    gm.GetComponent<AudioSource>().Play();
                }
                Destroy(gameObject);
                call += 1;
                if (other.gameObject)
                {
                    GameObject prefab2 = Resources.Load("Yellow") as GameObject;
                    Vector3 vector3 = other.transform.position;
                    transform.position = vector3;
                    GameObject.Instantiate(prefab2, vector3, Quaternion.identity);
                    Destroy(other.gameObject);
                    call += 1;
                }
            }
            if (other.gameObject.tag == "blueBall" && gameObject.tag == other.gameObject.tag)
            {
                if (AppController.isMusic)
                {
                    gm.GetComponent<AudioSource>().Play();
                }
                Destroy(gameObject);
                call += 1;
                if (other.gameObject)
                {
                    GameObject prefab3 = Resources.Load("Blue") as GameObject;
                    Vector3 vector3 = other.transform.position;
                    transform.position = vector3;
                    GameObject.Instantiate(prefab3, vector3, Quaternion.identity);
                    Destroy(other.gameObject);
                    call += 1;
                }
            }
        }
    }
}
