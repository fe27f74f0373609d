// Stand-in for the OneSignal push service: no service is reached; Init keeps the handler.
using System.Collections.Generic;

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static NotificationReceived notificationReceived;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler)
	{
		notificationReceived = handler;
	}
}
