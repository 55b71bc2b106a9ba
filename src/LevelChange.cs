/*
 * A level button that grows by 0.3 while pressed, shrinks back on release and then loads scene
 * LevelNumber. It ignores input while a dialog or the rating prompt is up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelChange : MonoBehaviour {
    bool detected;

    public int LevelNumber = 1;
    void Start () {
		// Clears the rating flag left from a previous scene so the button responds.
		TerminateScene.isRatus = false;
    }
	
	void Update () {
        if (!AppController.isDialogue && !TerminateScene.isRatus)
        {
            if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !detected)
            {
                detected = true;
                transform.localScale = new Vector3(transform.localScale.x + 0.3f, transform.localScale.y + 0.3f, transform.localScale.z);
            }
            if (detected && Utility.getTouched_Phase2D(0)==TouchPhase.Ended)
            {
                detected = false;
                transform.localScale = new Vector3(transform.localScale.x - 0.3f, transform.localScale.y - 0.3f, transform.localScale.z);

                // The string must match changeLevel's name, or nothing loads.
                Invoke("changeLevel", 0.01f);
            }
        }
    }
    public void changeLevel()
    {
        // Reset before loading so the next scene starts unblocked.
        AppController.isDialogue = false;
        Application.LoadLevel(LevelNumber);

    }
}
