using UnityEngine;

/// <summary>
/// Pointer helpers: a touch on a phone is the mouse's left button here.
/// </summary>
public class Utility
{
    /// <summary>
    /// True while the pointer is held, and on the frame it is released.
    /// </summary>
    public static bool isTouched()
    {
        return Input.GetMouseButton(0) || Input.GetMouseButtonUp(0);
    }

    /// <summary>
    /// True on the frame the pointer goes down over this enabled collider.
    /// </summary>
    public static bool isClicked_2D(Collider2D collider)
    {
        return Input.GetMouseButtonDown(0) && collider && collider.enabled && collider.bounds.Contains(getPositionVector2());
    }

    public static Vector2 getPositionVector2()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    /// <summary>
    /// Began on the press frame, Ended on the release frame, Moved while held, Canceled with no touch.
    /// </summary>
    public static TouchPhase getTouched_Phase2D(int index)
    {
        if (Input.GetMouseButtonDown(index))
            return TouchPhase.Began;
        if (Input.GetMouseButtonUp(index))
            return TouchPhase.Ended;
        if (Input.GetMouseButton(index))
            return TouchPhase.Moved;
        return TouchPhase.Canceled;
    }
}
