// Stand-in for the OneSignal push notification SDK, a service that is not rebuilt here: only the
// two names that src/OneSignalPlatform.cs uses, with nothing taken from the real SDK. Nothing in
// the project calls it.
public class OneSignal
{
	public enum LOG_LEVEL { }

	public delegate void NotificationReceived();
}
