using UnityEngine;

public class BallsDown : MonoBehaviour
{
    public GameObject go;               //Gameover panel

    private void Update()
    {
        // Falling below y -4.11 counts as a loss. Deactivating the ball stops this from firing
        // again on later frames.
        if ((gameObject.transform.position.y < -4.11f))          //If the ball go down the -4.11 area then gameover object will false and gameover panel will be appear
        {
            go.SetActive(true);
            gameObject.SetActive(false);
            // unlocNumber is the next level, so 5 logs "LevelFail_4".
            int level = transform.parent.gameObject.GetComponent<GameOver>().over.GetComponent<LevelCompleted>().unlocNumber - 1;
            Debug.Log("GameOver " + level);
            AddsManager.Instance.ShowAdds(); //Ads added.
            AddsManager.Instance.LogEvent("LevelFail_" + level);//log added.
        }
    }
}
