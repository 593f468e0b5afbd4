// Stand-in for DeviceMotion.Plugin: the abstractions the app's MotionHelper calls.
using System;

namespace DeviceMotion.Plugin.Abstractions
{
	public enum MotionSensorType { Accelerometer }

	public enum MotionSensorDelay { Ui = 60 }

	public interface IDeviceMotion
	{
		event EventHandler<SensorValueChangedEventArgs> SensorValueChanged;
		void Start (MotionSensorType sensorType, MotionSensorDelay interval);
		void Stop (MotionSensorType sensorType);
		bool IsActive (MotionSensorType sensorType);
	}

	public abstract class MotionValue
	{
	}

	/// <summary>
	/// Unlike the plugin's vector, this one has no Z axis, so readings carry only X and Y.
	/// </summary>
	public class MotionVector : MotionValue
	{
		public double X { get; set; }
		public double Y { get; set; }
	}

	public class SensorValueChangedEventArgs : EventArgs
	{
		public SensorValueChangedEventArgs (MotionSensorType sensorType, MotionValue value)
		{
			SensorType = sensorType;
			Value = value;
		}

		public MotionSensorType SensorType { get; }
		public MotionValue Value { get; }
	}
}
