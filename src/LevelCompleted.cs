/*
 * When the panel is enabled, LevelLock is raised to unlocNumber if it was lower, and only then is
 * a rating asked for. The ad and the completion event run on every enable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelCompleted : MonoBehaviour
{
    public int unlocNumber;
    private void OnEnable()
    {

        if (PlayerPrefs.GetInt("LevelLock") < unlocNumber)
        {
            PlayerPrefs.SetInt("LevelLock", unlocNumber);
            RateUS_Popup.instance.CheckRateUS(); //Rating
            

            


            AddsManager.Instance.LogEvent("LevelComplete_" + (unlocNumber-1)); //LevelComplete log added.
        }
        AddsManager.Instance.ShowAdds(); //Ads added.


        AddsManager.Instance.LogEvent("LevelComplete_" + (unlocNumber - 1)); //LevelComplete log added.
      

    }
}
