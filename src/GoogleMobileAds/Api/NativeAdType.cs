/*
 * Native ad kinds, with CustomTemplate, at zero, as the only member.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
