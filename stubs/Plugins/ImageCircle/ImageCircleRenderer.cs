// Stand-in for ImageCircle.Forms.Plugin (Android side): the renderer's start-up call (nothing draws).
namespace ImageCircle.Forms.Plugin.Droid
{
	public class ImageCircleRenderer
	{
		public static void Init () { }
	}
}
