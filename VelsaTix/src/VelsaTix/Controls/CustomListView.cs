/*
 * Adds nothing to ListView; its separate type lets renderers target it on its own.
 */
using Xamarin.Forms;

namespace VelsaTix.Controls
{
	internal class CustomListView : ListView
	{
		public CustomListView()
		{
		}
	}
}
