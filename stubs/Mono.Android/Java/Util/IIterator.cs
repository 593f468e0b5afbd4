// Stand-in for Mono.Android: Java.Util.IIterator, the peer interface of java.util.Iterator (tess-two's Pixa$PixIterator).
using Android.Runtime;

namespace Java.Util
{
	/// <summary>
	/// Mono.Android's IIterator also declares Remove(); this stub has only HasNext and Next.
	/// </summary>
	[Register ("java/util/Iterator", "", "")]
	public interface IIterator : IJavaObject
	{
		bool HasNext { get; }
		Java.Lang.Object Next ();
	}
}
