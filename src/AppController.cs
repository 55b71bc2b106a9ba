/// <summary>
/// The switches every scene shares: sound, and whether a dialogue is open.
/// </summary>
public class AppController
{
    public static bool isMusic = true;
    public static bool _isDialogue;

    /// <summary>
    /// The same value as _isDialogue, under the name some scripts use.
    /// </summary>
    public static bool isDialogue
    {
        get { return _isDialogue; }
        set { _isDialogue = value; }
    }
}
