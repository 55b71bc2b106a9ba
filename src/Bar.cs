using UnityEngine;

public class Bar : MonoBehaviour
{
    public  GameObject G_o;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Public so an event can call it; it shows G_o.
    /// </summary>
    public void GameOver()
    {
        Debug.Log("chala");
        G_o.SetActive(true);
    }
}
