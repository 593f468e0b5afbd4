using System;
using DeviceMotion.Plugin;
using DeviceMotion.Plugin.Abstractions;
using Xamarin.Forms;

namespace VelsaTix.Helpers
{
    // Reads the accelerometer and tells the pages when the device turns between portrait and landscape.
    public static class MotionHelper
    {
        public enum Orientation
        {
            Portrait,
            LandscapeLeft,
            LandscapeRight
        }

        public delegate void OrientationChangedHandler(Orientation orientation);

        /// <summary>
        /// Static event. OnDisappearing drops every handler, so pages have to subscribe again each
        /// time they appear.
        /// </summary>
        public static event OrientationChangedHandler OrientationChanged;

        // Gravity along an axis above this (m/s², of 9.81) decides the orientation; below it (device lying flat) nothing changes.
        private const double Threshold = 6.0;

        private static Orientation current = Orientation.Portrait;
        /// <summary>
        /// Keeps a repeated OnAppearing from adding the sensor handler twice.
        /// </summary>
        private static bool subscribed;

        // A page showing a card appears in portrait: start the accelerometer and report turns from there.
        public static void OnAppearing()
        {
            // Reset so that the first landscape reading after appearing raises the event, while a
            // portrait reading does not.
            current = Orientation.Portrait;

            var motion = CrossDeviceMotion.Current;
            if (!subscribed)
            {
                motion.SensorValueChanged += OnSensorValueChanged;
                subscribed = true;
            }
            if (!motion.IsActive(MotionSensorType.Accelerometer))
                motion.Start(MotionSensorType.Accelerometer, MotionSensorDelay.Ui);
        }

        // The page showing a card is left: its turn listeners go, and the accelerometer stops until a card page appears again.
        public static void OnDisappearing()
        {
            // Clears every listener, including those of pages that are still shown.
            OrientationChanged = null;
            var motion = CrossDeviceMotion.Current;
            motion.SensorValueChanged -= OnSensorValueChanged;
            subscribed = false;
            motion.Stop(MotionSensorType.Accelerometer);
        }

        private static void OnSensorValueChanged(object sender, SensorValueChangedEventArgs e)
        {
            if (e.SensorType != MotionSensorType.Accelerometer)
                return;
            var vector = e.Value as MotionVector;
            if (vector == null)
                return;

            Orientation orientation;
            // X must outweigh Y and pass the threshold. X=8, Y=3 gives LandscapeLeft. X=4, Y=4, or
            // Y below -6 (upside down), changes nothing.
            if (Math.Abs(vector.X) > Math.Abs(vector.Y) && Math.Abs(vector.X) > Threshold)
                orientation = vector.X > 0 ? Orientation.LandscapeLeft : Orientation.LandscapeRight;
            else if (vector.Y > Threshold)
                orientation = Orientation.Portrait;
            else
                return;

            if (orientation == current)
                return;
            current = orientation;
            // Handlers run on the main thread because they change views.
            Device.BeginInvokeOnMainThread(() => OrientationChanged?.Invoke(orientation));
        }
    }
}
