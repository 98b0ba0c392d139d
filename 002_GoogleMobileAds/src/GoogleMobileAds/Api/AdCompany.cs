/*
 * Ad network identifiers 1 to 7; the default value 0 names no member.
 */
namespace GoogleMobileAds.Api
{
	public enum AdCompany
	{
		Admob = 1,
		HeyzapInter = 2,
		Chartboost = 3,
		HeyzapVid = 4,
		UnityVid = 5,
		ChartboostReward = 6,
		HeyzapReward = 7,
	}
}
