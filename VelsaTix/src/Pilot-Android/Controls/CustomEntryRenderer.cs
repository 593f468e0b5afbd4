/*
 * Gives every CustomEntry, bound here by the assembly attribute, a native background from the
 * custom_entry drawable.
 */
using Xamarin.Forms;
using Android.Views;
using Xamarin.Forms.Platform.Android;

[assembly:ExportRenderer (typeof (VelsaTix.Controls.CustomEntry), typeof (VelsaTix.Droid.CustomEntryRenderer))]

namespace VelsaTix.Droid
{
	public class CustomEntryRenderer : EntryRenderer
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged(e);

			// Control can still be null after base setup, so the background is set only once a
			// native view exists.
			if (Control == null)
				return;

			Control.Background = Resources.GetDrawable (Resource.Drawable.custom_entry);
        }
		
	}
}
