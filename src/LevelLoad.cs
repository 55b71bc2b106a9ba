/*
 * Resumes time, then loads num when this object is named "Home" or reloads the current scene
 * otherwise, and clears the pause flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoad : MonoBehaviour
{
    public string num;

    public void Load()
    {
        Debug.Log("bakwas");
        Time.timeScale = 1;
        if (this.gameObject.name == "Home")
        {
            SceneManager.LoadScene(num);
        }
        else
        { SceneManager.LoadScene(SceneManager.GetActiveScene().name); }
        Pause.gamePause = false;
   
    }
}
