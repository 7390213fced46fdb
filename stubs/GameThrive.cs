// A stand-in for the GameThrive push-notification plug-in (no push service here): Init prints the registration.
using System;
using System.Collections.Generic;

public class GameThrive {

	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

	public static void Init (string appId, string googleProjectNumber, NotificationReceived handler, bool autoRegister) {
		Console.WriteLine ("GameThrive: registered " + appId);
	}
}
