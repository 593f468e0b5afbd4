// Stand-in for ImageCircle.Forms.Plugin: an image shown cut to a circle (nothing draws; the circle's looks are kept).
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
	public class CircleImage : Image
	{
		public Color BorderColor { get; set; } = Color.White;
		public int BorderThickness { get; set; }
		public Color FillColor { get; set; } = Color.Transparent;
	}
}
