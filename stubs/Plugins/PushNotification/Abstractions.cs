// Stand-in for PushNotification.Plugin: the abstractions the app calls and implements.
namespace PushNotification.Plugin.Abstractions
{
	public enum DeviceType { Android }

	public interface IPushNotification
	{
		void Register ();
	}

	public interface IPushNotificationListener
	{
		void OnRegistered (string token, DeviceType deviceType);
	}
}
