// Stand-in for Plugin.Permissions: the host grants every permission up front, so no request is ever waiting for its result.
using Android.Content.PM;

namespace Plugin.Permissions
{
	public class PermissionsImplementation
	{
		public static PermissionsImplementation Current { get; } = new PermissionsImplementation ();

		public void OnRequestPermissionsResult (int requestCode, string[] permissions, Permission[] grantResults) { }
	}
}
