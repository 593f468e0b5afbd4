// Stand-in for Plugin.Fingerprint: the Android dialog the app customises (nothing draws; the host answers for the sensor).
namespace Plugin.Fingerprint.Dialog
{
	public class FingerprintDialogFragment : Java.Lang.Object
	{
	}
}
