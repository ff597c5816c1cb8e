using System.Collections.Generic;
using UnityEngine;

public interface OneSignalPlatform
{
	/// <summary>
	/// GetTags and IdsAvailable return void, so their results cannot arrive as return values.
	/// </summary>
	void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);

	void RegisterForPushNotifications();

	// Sending string tags
	void SendTag(string tagName, string tagValue);

	// Sending tags in bulk
	void SendTags(IDictionary<string, string> tags);

	// Get tags
	void GetTags();

	// Deleting a tag
	void DeleteTag (string key);

	// Deleting a list of tags
	void DeleteTags (IList<string> keys);

	void OnApplicationPause(bool paused);

	void IdsAvailable ();

	void FireNotificationReceivedEvent (string jsonString, OneSignal.NotificationReceived notificationReceived);
}
