using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Invoke finds nextLevel by name, so renaming it silently breaks loading.
        Invoke("nextLevel", 2);
	}

    void nextLevel()
    {
        //next level
        SceneManager.LoadScene(27);
    }
	
}
