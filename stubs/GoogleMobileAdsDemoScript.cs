// Stand-in of the banner ad script (not its code): no ad network; it only keeps whether a banner
// is shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;
    public bool bannerShown;

    void Start()
    {
        instance = this;
    }

    public void RequestBannerads()
    {
        bannerShown = true;
        Debug.Log("Banner shown");
    }

    public void DestroyBanner()
    {
        bannerShown = false;
    }
}
