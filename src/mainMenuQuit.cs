using UnityEngine;

public class mainMenuQuit : MonoBehaviour
{

    public GameObject QuitPanel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true once per press, so each press toggles the panel.
        if (Input.GetKeyDown(KeyCode.Escape))        //If click the escape button then Quit panel is setactive.
        {

            Btn();
        }
    }
    public void Btn()
    {
        QuitPanel.SetActive(!(QuitPanel.activeInHierarchy));
        // The ad shows only when the panel opens, not when it closes.
        if (QuitPanel.activeInHierarchy)
        {
            AddsManager.Instance.ShowAdds();
        }
    }
}
