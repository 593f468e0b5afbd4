// Stand-in for ImageCircle.Forms.Plugin: an image shown cut to a circle (nothing draws).
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
	public class CircleImage : Image
	{
	}
}
