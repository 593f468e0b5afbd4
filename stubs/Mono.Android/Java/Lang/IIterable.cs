// Stand-in for Mono.Android: Java.Lang.IIterable, the peer interface of java.lang.Iterable (tess-two's Pixa).
using Android.Runtime;

namespace Java.Lang
{
	/// <summary>
	/// Mono.Android's IIterable declares Iterator(); this stub declares nothing.
	/// </summary>
	[Register ("java/lang/Iterable", "", "")]
	public interface IIterable : IJavaObject
	{
	}
}
