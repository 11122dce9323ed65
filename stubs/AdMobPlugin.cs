// Stand-in for the AdMob plug-in (an ad service), which cannot be had here: it logs what it was
// asked and shows no ad.
public static class AdMobPlugin
{
    public static void ShowBannerView()
    {
        UnityEngine.Debug.Log("AdMob: ShowBannerView (no ad is shown)");
    }

    public static void HideBannerView()
    {
        UnityEngine.Debug.Log("AdMob: HideBannerView");
    }
}
