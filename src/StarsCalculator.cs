using UnityEngine;

public class StarsCalculator : MonoBehaviour
{
    /// <summary>
    /// Static, so the count survives into the next scene where NextLevel saves it. Start resets it
    /// to 3.
    /// </summary>
    public static int stKey = 3;
  

    // Start is called before the first frame update
    void Start()
    {
       
       
        stKey = 3;

    }
    public void StarsCal()
    {
        // Each call costs a star: 3→2 hides star 0, 2→1 star 1, 1→0 star 2. Below 0 nothing more
        // hides.
        stKey -= 1;
        if (stKey == 2)                         //one star inactive 
        {
            transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        }
        if (stKey == 1)                         //two star inactive 
        {
            transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        }
        if (stKey == 0)                         //three star inactive
        {
            transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
