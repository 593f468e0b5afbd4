/*
 * An empty Label subclass that gives a custom-font renderer its own type to target.
 */
using Xamarin.Forms;

namespace VelsaTix.Controls
{
	internal class CustomFontLabel : Label
	{
		public CustomFontLabel()
		{
		}
	}
}
