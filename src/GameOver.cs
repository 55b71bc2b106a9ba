using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver: MonoBehaviour
{
    bool gameOver;
    public GameObject over;                         //Gameover panel
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The panel shows once this object has no children left. gameOver is never cleared, so the
        // panel stays shown.
        if(gameObject.transform.childCount<=0)      //If there is no child object in the Level Object so (Gameover object is setactive Panel)
        {
            gameOver = true;
        }

        if (gameOver)
        {
            over.SetActive(true);
        }
    }
}
