/*
 * Enums used with the Chartboost SDK: level types numbered 1 to 5, impression errors and status
 * bar behaviors. Error codes run 0 to 6, skip 7 and resume at 8, so NoHostActivity is 9 and
 * ErrorDisplayingView is 18.
 */
using UnityEngine;

namespace ChartboostSDK
{
	//ENUMS
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5,
	}

	public enum CBImpressionError 
	{
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure = 5,
		NoAdFound,
		ImpressionAlreadyVisible = 8,
		NoHostActivity,
		UserCancellation,
		InvalidLocation,
		VideoUnAvailable,
		VideoIdMissing,
		ErrorPlayingVideo,
		InvalidResponse,
		AssetsDownloadFailure,
		ErrorCreatingView, 
		ErrorDisplayingView,
	};

	public enum CBStatusBarBehavior {
		Ignore,
		RespectButtons,
		Respect,
	}
}
