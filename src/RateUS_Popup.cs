using UnityEngine;

public class RateUS_Popup : MonoBehaviour
{
    public static RateUS_Popup instance;
    public GameObject dialog;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows the rating prompt until the player has rated, which RateUs1 saves as RateUs 1.
    /// </summary>
    public void CheckRateUS()
    {
        if (PlayerPrefs.GetInt("RateUs") != 1)
        {
            dialog.SetActive(true);
            TerminateScene.isRatus = true;
        }
    }
}
