/*
 * Gives each CustomFontLabel a typeface loaded from the app's assets, using the label's StyleId as
 * the font file name.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly:ExportRenderer (typeof (VelsaTix.Controls.CustomFontLabel), typeof (VelsaTix.Droid.CustomFontLabelRenderer))]

namespace VelsaTix.Droid
{
	public class CustomFontLabelRenderer : LabelRenderer
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged (e);

			// A null or empty StyleId keeps the default font, while a StyleId of Bold loads the
			// asset Fonts/Bold.ttf.
			if (!string.IsNullOrEmpty (e.NewElement?.StyleId))
			{
				Typeface typeFace = Typeface.CreateFromAsset (Forms.Context.ApplicationContext.Assets, string.Format ("Fonts/{0}.ttf", e.NewElement.StyleId));
				Control.Typeface = typeFace;
			}
		}
	}
}
