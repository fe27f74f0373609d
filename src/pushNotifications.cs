/*
 * Starts OneSignal push notifications in Start with an app ID and a Google project number.
 * Received notifications go to an empty handler, so they trigger nothing here.
 */
using UnityEngine;
using System.Collections.Generic;

public class pushNotifications : MonoBehaviour {

	public pushNotifications(){
		
	}

	// Use this for initialization
	void Start () {
		OneSignal.Init ("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);  
	}

	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
	
}
