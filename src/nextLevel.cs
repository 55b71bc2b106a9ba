using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{
    public string sceneName;
    public bool ifmainMenu;
    string value;
    // Start is called before the first frame update
    void Start()
    {
        // The scene name doubles as the star key that LevelSelection and Stars read.
        value = SceneManager.GetActiveScene().name;
        if (!ifmainMenu)
        {
            GameObject.Find("LoadingBar").gameObject.GetComponent<Animator>().enabled = false;  //Animator  will be false
        }
        // Keeps the best count: this run's stars are written only when they beat the saved ones.
        if (StarsCalculator.stKey > PlayerPrefs.GetInt(value))
        {
            PlayerPrefs.SetInt(value,StarsCalculator.stKey);
        }
        
    }

    public void NLevel()
    {

        // A child label containing "RESTART" reloads regardless of dialogue. Moving on is blocked
        // while a dialogue is open.
        if (transform.childCount > 0)       //If Child object > than 0 then (restart level when again loaded same scene)
        {
            if (transform.GetChild(0).GetComponent<Text>().text.Contains("RESTART"))
            {SceneManager.LoadScene(value);}
            else if (!Dialogue.isDialogue)
            {
                SceneManager.LoadScene(sceneName);
            }
        }
        else
        {
            if (!Dialogue.isDialogue)
            {
                SceneManager.LoadScene(sceneName);
            }
        }
        // The next scene must wait for GameStart again. When nothing loads, the game goes on.
        if (!Dialogue.isDialogue || (transform.childCount > 0 && transform.GetChild(0).GetComponent<Text>().text.Contains("RESTART")))
        {
            StartGame.started = false;
        }
    }
}
