// Stand-in for the GoogleMobileAds.Api types of the ad plug-in that the client interfaces in src/
// name; nothing here reaches an ad service.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}
