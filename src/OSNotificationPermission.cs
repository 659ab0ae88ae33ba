// Summary:
//     Indicates whether the user has granted notification permissions.
public enum OSNotificationPermission
{
	// Summary:
	//     The user has not yet made a choice regarding whether your app can show notifications.
	NotDetermined = 0,
	// Summary:
	//     The application is not authorized to post user notifications.
	Denied = 1,
	// Summary:
	//     The application is authorized to post user notifications.
	Authorized = 2,
}
