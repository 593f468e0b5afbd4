// Stand-in for Plugin.Geolocator: the abstractions the app calls.
using System;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
	public interface IGeolocator
	{
		bool IsGeolocationAvailable { get; }
		double DesiredAccuracy { get; set; }
		Task<Position> GetPositionAsync (TimeSpan? timeout = null);
	}

	/// <summary>
	/// Unlike the plugin's Position, it has no altitude, accuracy, speed, heading or timestamp.
	/// </summary>
	public class Position
	{
		public Position (double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }

		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
