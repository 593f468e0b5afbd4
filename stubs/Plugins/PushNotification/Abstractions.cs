// Stand-in for PushNotification.Plugin: the abstractions the app calls and implements.
using Newtonsoft.Json.Linq;

namespace PushNotification.Plugin.Abstractions
{
	public enum DeviceType { Android, iOS, WindowsPhone, Windows }

	public interface IPushNotification
	{
		void Register ();
	}

	public interface IPushNotificationListener
	{
		void OnMessage (JObject values, DeviceType deviceType);
		void OnRegistered (string token, DeviceType deviceType);
		void OnUnregistered (DeviceType deviceType);
		void OnError (string message, DeviceType deviceType);
		bool ShouldShowNotification ();
	}
}
