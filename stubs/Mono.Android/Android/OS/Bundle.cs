// Stand-in for Mono.Android: Android.OS.Bundle (saved state; the host starts the activity without one).
namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}
}
