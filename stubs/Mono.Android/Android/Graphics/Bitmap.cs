// Stand-in for Mono.Android: Android.Graphics.Bitmap, the peer of the Java-side android.graphics.Bitmap (no Java-side class
// here: nothing makes one, so the binding's SetImage(Bitmap) is never reached).
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		internal Bitmap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
