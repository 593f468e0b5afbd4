/*
 * Receives push-notification plugin callbacks. Errors are logged through RequestHelper.LogData,
 * and a newly registered token is sent to the server with the device type's name. Incoming
 * messages and unregistration are ignored, and notifications are always shown.
 */
using System;
using PushNotification.Plugin;
using PushNotification.Plugin.Abstractions;
using Newtonsoft.Json.Linq;

namespace VelsaTix.Helpers
{
    public class CrossPushNotificationListener : IPushNotificationListener
    {
        public void OnError(string message, DeviceType deviceType)
        {
            RequestHelper.LogData("Warning", "Copilot", "CrossPushNotificationListener.OnError", deviceType + "Push Notification Error.",message);
        }

        public void OnMessage(JObject values, DeviceType deviceType)
        {
        }

        public void OnRegistered(string token, DeviceType deviceType)
        {
            registerToken(token, deviceType);
        }

        public void OnUnregistered(DeviceType deviceType)
        {
        }

        public bool ShouldShowNotification()
        {
            return true; //Yes show notification 
        }

        /// <summary>
        /// Being async void, this lets OnRegistered return before the server registration finishes.
        /// </summary>
        private async void registerToken(string token, DeviceType deviceType)
        {
           await RequestHelper.RegisterDeviceToken(token, deviceType.ToString());
        }

    }
}
