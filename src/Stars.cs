/*
 * Shows up to three star children from the count saved under Starskey and copies that key into the
 * static starkey2.
 */
using UnityEngine;

public class Stars : MonoBehaviour
{
    public string Starskey;
    public static string starkey2;
    void Start()
    {
        starkey2 = Starskey;
        // Example: a saved 3 turns on children 0, 1 and 2, while 0 or a missing key leaves all of
        // them hidden.
        if (PlayerPrefs.GetInt(Starskey) == 1)
        {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(Starskey) == 2)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);

        }
        if(PlayerPrefs.GetInt(Starskey)==3)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetChild(2).gameObject.SetActive(true);

        }
        
    }
    void Update()
    {
       
    }
}
