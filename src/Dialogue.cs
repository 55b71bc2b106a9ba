/*
 * Keeps the static isDialogue flag true exactly while this object is enabled.
 */
using UnityEngine;

public class Dialogue : MonoBehaviour
{
    public static bool isDialogue = false;

    private void OnEnable()
    {
        isDialogue = true;
        Debug.Log("Inside");
    }
    private void OnDisable()
    {
        Debug.Log("outiside");
        isDialogue = false;
    }
}
