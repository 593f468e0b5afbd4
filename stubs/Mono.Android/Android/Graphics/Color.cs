// Stand-in for Mono.Android: Android.Graphics.Color (nothing draws).
namespace Android.Graphics
{
	public struct Color
	{
		public Color (int r, int g, int b, int a) { }
	}
}
