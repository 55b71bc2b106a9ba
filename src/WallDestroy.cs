using UnityEngine;

public class WallDestroy : MonoBehaviour
{
    GameObject[] balls;
    public GameObject ballDialogue;                                    //Dialogue panel.
    public bool ifRedBall;
    // Start is called before the first frame update
    void Start() 
    {
        balls = GameObject.FindGameObjectsWithTag("yellowBall");       //Find game object with tag.
    }
    private void OnMouseDown()
    {
        if (StartGame.started)
        {
            // The wall can go once either the yellow or the blue balls are gone.
            if ((GameObject.FindGameObjectWithTag("yellowBall") == null) || (GameObject.FindGameObjectWithTag("blueBall") == null))             //If there are no ball  destroy the wall.
            {
                Debug.Log("Ball");
                Destroy(gameObject);
            }
            else 
            {
                Debug.Log("ara hay ");
                // SendBack runs even when ifRedBall is false, so ballDialogue must always be
                // assigned.
                if (ifRedBall)
                {
                    ballDialogue.SetActive(true);                                  //Dialogue panel active.
                }
                // The two seconds are scaled time, so the timer stalls while paused.
                Invoke("SendBack", 2);                                     //Dialogue panel inactive.
            }
        }
    }
    void SendBack()
    { 
        ballDialogue.SetActive(false);
    }
}
