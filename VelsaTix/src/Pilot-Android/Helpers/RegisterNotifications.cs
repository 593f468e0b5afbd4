using PushNotification.Plugin;
using VelsaTix.Helpers;

[assembly: Xamarin.Forms.Dependency (typeof (VelsaTix.Droid.RegisterNotifications))]

namespace VelsaTix.Droid
{
	// Registers the device with the push service; the listener sends the token to the app's service.
	public class RegisterNotifications : IRegisterNotifications
	{
		public void RegisterDevice ()
		{
			// Initialize has to run with the sender id from settings before Register.
			CrossPushNotification.Initialize<CrossPushNotificationListener> (ConfigManager.Instance.PushSenderId);
			CrossPushNotification.Current.Register ();
		}
	}
}
