/// <summary>
/// The switches every scene shares: sound, and whether a dialogue is open.
/// </summary>
public class AppController
{
    public static bool isMusic = true;
    public static bool isDialogue;
}
