// Stand-ins for the ad, push-notification and event plug-ins: the ad banner only keeps whether a
// banner is shown; OneSignal and CEvent are the bare types that the game's declarations name.
using UnityEngine;

public class AndroidAdMobBannerInterstitial2 : MonoBehaviour
{
	public static AndroidAdMobBannerInterstitial2 intance;
	public bool isShown;

	void Awake ()
	{
		intance = this;
	}

	public void ShowBanner ()
	{
		isShown = true;
	}

	// Loads the next banner, which stays hidden until it is shown.
	public void LoadBanner ()
	{
		isShown = false;
	}
}

public class OneSignal
{
	public enum LOG_LEVEL { NONE }

	public delegate void NotificationReceived ();
}

namespace UnionAssets.FLE
{
	public class CEvent
	{
	}
}
