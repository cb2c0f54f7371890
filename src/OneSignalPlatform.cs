/*
 * Declares the operations a platform implementation provides. These cover log levels, push
 * registration, sending, reading and deleting tags, and pause handling. They also cover ids and
 * firing a received-notification event from a JSON string. Every member returns void.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * Entry point to all OneSignal APIs.
 */
public interface OneSignalPlatform {

	void SetLogLevel (OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
	
	void RegisterForPushNotifications ();
	
	void SendTag(string tagName, string tagValue);
	
	void SendTags(IDictionary<string, string> tags);
	
	void GetTags();
	
	void DeleteTag(string key);
	
	void DeleteTags(IList<string> keys);

	void OnApplicationPause(bool paused);

	void IdsAvailable ();

	void FireNotificationReceivedEvent (string jsonString, OneSignal.NotificationReceived notificationReceived);
}
