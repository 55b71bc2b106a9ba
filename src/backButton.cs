/*
 * Back returns to MainMenu and shows an ad, but only once the game has started and no dialogue is
 * open. BackWithoutAdd always returns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backButton : MonoBehaviour
{
    public void Back()
    {
        if (!Dialogue.isDialogue && StartGame.started) { 
        SceneManager.LoadScene("MainMenu");
            AddsManager.Instance.ShowAdds();
       }
    }


    public void BackWithoutAdd()
    {

        SceneManager.LoadScene("MainMenu");

    }
}
