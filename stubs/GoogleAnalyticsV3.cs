// Stand-in for the GoogleAnalyticsV3 analytics plug-in: nothing is sent; each logged screen is
// recorded.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public readonly List<string> screensLogged = new List<string>();

    public void LogScreen(string title) => screensLogged.Add(title);
}
