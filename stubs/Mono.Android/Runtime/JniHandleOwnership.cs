// Stand-in for Mono.Android: Android.Runtime attributes, enums and interfaces the bindings and the app use.
using System;

namespace Android.Runtime
{
	// DoNotRegister (a flag): the peer made with it is not entered as the Java object's peer.
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, DoNotRegister = 0x10 }

	// A C# peer of a Java-side object: Handle is its reference in JNIEnv's handle table.
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.All, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) { }
		public string Name { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	// Java would call the n_ handlers through these delegates (native method registration); here nothing does.
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}
}
