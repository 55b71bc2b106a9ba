using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogueAction : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void yes()
    {
        // Application.Quit does nothing inside the Unity Editor.
        Application.Quit();
    }
    public void No()
    {
        // GameObject.Find only sees active objects, so the popup must be showing.
        GameObject.Find("Quit_PopUp").gameObject.SetActive(false);
    }
}
