/*
 * Drives one level button. Start unlocks the button once the saved LevelLock reaches check and
 * lights up to three star children from the count stored under levelNumber. LoadScene opens that
 * level, shows an ad and logs the load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public string levelNumber; 
    public int check;
    bool flag;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log( PlayerPrefs.GetInt("LevelLock"));
        // Only unlocking happens here, and a locked button keeps its scene setup. A missing key
        // reads as 0.
        if (PlayerPrefs.GetInt("LevelLock") >= check)           //Level number locked or unlocked
        {
            gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().enabled = true;
            gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;

            gameObject.GetComponent<Button>().enabled = true;
        }

        // Child 5 holds the stars, and this key is the scene name NextLevel saves the best count
        // under. Example: a saved 2 turns on star children 0 and 1.
        if (PlayerPrefs.GetInt(levelNumber) == 1)   //Stars available or not
        {
            gameObject.transform.GetChild(5).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(levelNumber) == 2)
        {
            gameObject.transform.GetChild(5).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(5).gameObject.transform.GetChild(1).gameObject.SetActive(true);

        }
        if (PlayerPrefs.GetInt(levelNumber) == 3)   //Stars available or not
        {
            gameObject.transform.GetChild(5).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(5).gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetChild(5).gameObject.transform.GetChild(2).gameObject.SetActive(true);

        }
        Debug.Log(PlayerPrefs.GetInt(levelNumber));
    }

    public void LoadScene()
    {
        // The static flag keeps its value across scene loads, so it is cleared here.
        Pause.gamePause = false;
        SceneManager.LoadScene(levelNumber);
        AddsManager.Instance.ShowAdds();
        AddsManager.Instance.LogEvent("SceneLoaded_"+levelNumber);
    }
}
