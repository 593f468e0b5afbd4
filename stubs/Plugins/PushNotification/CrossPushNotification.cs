// Stand-in for PushNotification.Plugin: the push service; registering hands a new token (a GUID) to the listener.
using System;
using PushNotification.Plugin.Abstractions;

namespace PushNotification.Plugin
{
	public static class CrossPushNotification
	{
		static IPushNotificationListener listener;

		// The last token handed out, for the host and tests.
		public static string HostToken { get; private set; }

		public static IPushNotification Current { get; } = new Push ();

		public static void Initialize<T> (string senderId) where T : IPushNotificationListener, new()
		{
			listener = new T ();
		}

		class Push : IPushNotification
		{
			public void Register ()
			{
				HostToken = Guid.NewGuid ().ToString ();
				listener.OnRegistered (HostToken, DeviceType.Android);
			}
		}
	}
}
