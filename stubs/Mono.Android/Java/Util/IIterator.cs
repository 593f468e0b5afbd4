// Stand-in for Mono.Android: Java.Util.IIterator (the peer interface of java.util.Iterator) and the Java-side
// java.util.Iterator that Java classes (tess-two's Pixa$PixIterator) implement.
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Iterator", "", "")]
	public interface IIterator : IJavaObject
	{
		bool HasNext { get; }
		Java.Lang.Object Next ();
		void Remove ();
	}
}

namespace java.util
{
	public interface Iterator
	{
		bool hasNext ();
		object next ();
		void remove ();
	}
}
