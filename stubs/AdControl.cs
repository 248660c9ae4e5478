// Stand-in for the AdMob banner that StartControl shows and hides: no ad is fetched;
// it only keeps whether the banner is shown.
using UnityEngine;

public class AdControl : MonoBehaviour
{
    public static AdControl control;
    public BannerView bannerView;

    void Awake()
    {
        control = this;
    }

    public void ShowBannerAD()
    {
        bannerView = new BannerView();
        bannerView.Show();
    }

    public void RemoveBannerAD()
    {
        bannerView = null;
    }
}

public class BannerView
{
    public bool shown;

    public void Show()
    {
        shown = true;
    }

    public void Hide()
    {
        shown = false;
    }
}
