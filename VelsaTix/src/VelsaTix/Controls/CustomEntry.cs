/*
 * An empty Entry subclass whose own type lets a platform renderer target it.
 */
using Xamarin.Forms;

namespace VelsaTix.Controls
{
	internal class CustomEntry : Entry
    {
		public CustomEntry()
		{
		}
	}
}
