/*
 * Registers this empty subclass of the fingerprint plugin's dialog fragment with Xamarin.Forms
 * DependencyService so it can be resolved.
 */
using Android.Graphics;
using Android.Widget;
using Plugin.Fingerprint.Dialog;
using VelsaTix.Droid;

[assembly: Xamarin.Forms.Dependency (typeof (CustomFingerprintDialog))]

namespace VelsaTix.Droid
{
	internal class CustomFingerprintDialog : FingerprintDialogFragment
	{		
	}
}
