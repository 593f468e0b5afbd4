// Stand-in for DeviceMotion.Plugin: the accelerometer reads what the host sets with HostAccelerate (m/s², device axes).
using System;
using System.Collections.Generic;
using DeviceMotion.Plugin.Abstractions;

namespace DeviceMotion.Plugin
{
	public static class CrossDeviceMotion
	{
		static readonly Motion motion = new Motion ();

		public static IDeviceMotion Current => motion;

		// Held upright: (0, 9.81); turned left: (9.81, 0); turned right: (-9.81, 0).
		public static void HostAccelerate (double x, double y)
		{
			if (motion.IsActive (MotionSensorType.Accelerometer))
				motion.Raise (new SensorValueChangedEventArgs (MotionSensorType.Accelerometer, new MotionVector { X = x, Y = y }));
		}

		class Motion : IDeviceMotion
		{
			readonly HashSet<MotionSensorType> active = new HashSet<MotionSensorType> ();

			public event EventHandler<SensorValueChangedEventArgs> SensorValueChanged;

			/// <summary>
			/// The interval is ignored; nothing samples a sensor, so readings come only as often as
			/// the host sends them.
			/// </summary>
			public void Start (MotionSensorType sensorType, MotionSensorDelay interval) { active.Add (sensorType); }
			public void Stop (MotionSensorType sensorType) { active.Remove (sensorType); }
			public bool IsActive (MotionSensorType sensorType) => active.Contains (sensorType);

			public void Raise (SensorValueChangedEventArgs e) { SensorValueChanged?.Invoke (this, e); }
		}
	}
}
