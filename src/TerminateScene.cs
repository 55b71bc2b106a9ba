public class TerminateScene
{
    /// <summary>
    /// True while the rating prompt is up. RateUS_Popup sets it and RateUs1 clears it.
    /// </summary>
    public static bool isRatus;
}
