/*
 * Stop pauses a started game by showing bar and an ad and freezing time. Continue restores time,
 * hides the parent panel and clears the pause flag.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject bar;
    public static bool gamePause;
    public void Stop()
    {
        if (StartGame.started)
        {
            
            
           bar.SetActive(true);
            gamePause = true;
            AddsManager.Instance.ShowAdds();

            Time.timeScale = 0;
        }
    }
    
    public void Continue()
    {
        Time.timeScale = 1;
        transform.parent.gameObject.SetActive(false);
        gamePause = false;
    }
}
