/*
 * Native ad type enum with a single CustomTemplate member.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate
	}
}
