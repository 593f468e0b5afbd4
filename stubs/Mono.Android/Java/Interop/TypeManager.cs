// Stand-in for Mono.Android: Java.Interop.TypeManager, what a binding's __TypeRegistrations calls. JNIEnv finds peer
// types by their [Register] names, so the package lookups a binding registers (this one registers none) are not kept.
using System;

namespace Java.Interop
{
	public static class TypeManager
	{
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups) { }

		// Only __TypeRegistrations.Lookup calls it, and nothing calls that.
		public static string LookupTypeMapping (string[] mappings, string javaType) => null;
	}
}
