using UnityEngine;
public class rotate: MonoBehaviour
{
    public float speed  = 10;
   
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins around z at speed degrees per second; the axis length does not matter.
        transform.Rotate(new Vector3(0,0,10), speed*Time.deltaTime);
    }
}
