/*
 * Hides this object and stops its Animator.
 */
using UnityEngine;

public class barUp : MonoBehaviour
{
    public void deactivate()
    {
        gameObject.SetActive(false);
        GetComponent<Animator>().enabled = false;
    }
}
