using UnityEngine;

/// <summary>
/// Store addresses for this game and its publisher.
/// </summary>
public class CID_PID {
    public static string rateIt()
    {
        return "market://details?id=" + Application.identifier;
    }

    public static string moreApps()
    {
        return "market://search?q=pub:" + Application.companyName;
    }
}
