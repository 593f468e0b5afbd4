// Stand-in for Plugin.Geolocator: the device is where the host set HostPosition (null: no fix).
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
	public static class CrossGeolocator
	{
		public static Position HostPosition;

		public static bool IsSupported => true;

		public static IGeolocator Current { get; } = new Geolocator ();

		class Geolocator : IGeolocator
		{
			public bool IsGeolocationAvailable => true;
			public double DesiredAccuracy { get; set; } = 100;

			// No fix within the timeout: no position.
			public Task<Position> GetPositionAsync (TimeSpan? timeout = null) => Task.FromResult (HostPosition);
		}
	}
}
