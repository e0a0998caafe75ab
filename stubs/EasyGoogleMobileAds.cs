// Stand-in for the EasyGoogleMobileAds ad plug-in: no ad service is reached. An interstitial that
// has been prepared is ready, and showing it counts it and uses it up.
public static class EasyGoogleMobileAds
{
    internal static InterstitialManager interstitialManager = new InterstitialManager();

    public static InterstitialManager GetInterstitialManager() => interstitialManager;
}

public class InterstitialManager
{
    public string preparedAdUnitId;
    public bool ready;
    public int shown;

    public void PrepareInterstitial(string adUnitId)
    {
        preparedAdUnitId = adUnitId;
        ready = true;
    }

    public void ShowInterstitial()
    {
        if (!ready)
            return;
        ready = false;
        shown++;
    }
}
