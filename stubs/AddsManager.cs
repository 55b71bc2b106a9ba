// A plain stand-in for the ad and analytics service: it shows no ad and sends no event, it prints a line.
using System;

public class AddsManager
{
    public static AddsManager Instance { get; } = new AddsManager();

    public void ShowAdds() => Console.WriteLine("Ad shown");
    public void LogEvent(string name) => Console.WriteLine("Event " + name);
}
