/*
 * Registers Java package mappings with the type manager; empty arrays are passed, so no packages
 * or converters are added.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>Support class managing JniTypeManager registration.</summary>
	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			global::Java.Interop.TypeManager.RegisterPackages (
				new string[0],
				new Converter<string, Type>[0]);
		}

		/// <summary>
		/// Returns null when no mapping matches javaType.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string type = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return global::System.Type.GetType (type);
		}

	}
}
