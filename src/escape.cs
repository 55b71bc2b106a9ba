using UnityEngine;

public class Escape : MonoBehaviour
{
    public GameObject W_T_G_B;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true every frame while held. Re-activating an active object changes nothing.
        if(Input.GetKey(KeyCode.Escape))      //if click on phone escape button then what tagboard.
        {
            W_T_G_B.SetActive(true);

        }
    }
}
