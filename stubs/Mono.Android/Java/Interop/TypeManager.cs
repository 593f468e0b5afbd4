// Stand-in for Mono.Android: Java.Interop.TypeManager, the Java-class-to-peer-type lookups a binding registers
// (JNIEnv asks them when no [Register]ed type matches a Java class).
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public static class TypeManager
	{
		static readonly List<KeyValuePair<string, Converter<string, Type>>> lookups = new List<KeyValuePair<string, Converter<string, Type>>> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.lookups) {
				for (int i = 0; i < packages.Length; i++)
					TypeManager.lookups.Add (new KeyValuePair<string, Converter<string, Type>> (packages [i], lookups [i]));
			}
		}

		// mappings: "java/class/Name:Managed.Type, Assembly" entries.
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (string m in mappings)
				if (m.StartsWith (javaType + ":", StringComparison.Ordinal))
					return m.Substring (javaType.Length + 1);
			return null;
		}

		internal static Type Lookup (string javaName)
		{
			lock (lookups) {
				foreach (var l in lookups)
					if (javaName.StartsWith (l.Key + "/", StringComparison.Ordinal) && l.Value (javaName) is Type t)
						return t;
			}
			return null;
		}
	}
}
