/*
 * Lists impression error codes; members run from 0 to 6, then jump to 8 through 18.
 */
using UnityEngine;

namespace ChartboostSDK {
	public enum CBImpressionError {
	    Internal,
	    InternetUnavailable,
	    TooManyConnections,
	    WrongOrientation,
	    FirstSessionInterstitialsDisabled,
	    NetworkFailure,
	    NoAdFound,
	    /// <summary>
	    /// The explicit 8 leaves 7 unassigned; each later member continues upward, ending at 18.
	    /// </summary>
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
	    ErrorDisplayingView
	};
}
