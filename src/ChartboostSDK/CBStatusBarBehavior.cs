namespace ChartboostSDK {

	/// <summary>
	/// Behaviors to apply to the status bar when a Chartboost interstitial is displayed on iOS.
	/// </summary>
	public enum CBStatusBarBehavior {
		/// <summary>
		/// How the status bar is treated while an interstitial shows.
		/// </summary>
		Ignore,
		RespectButtons,
		Respect
	};
}
