// Stand-in for Mono.Android: Java.IO.File, the peer of the Java-side java.io.File (a path), both here.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object
	{
		static IntPtr java_class_handle;
		static IntPtr class_ref => JNIEnv.FindClass ("java/io/File", ref java_class_handle);
		static IntPtr id_ctor_Ljava_lang_String_;

		protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public unsafe File (string pathname) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			IntPtr native_pathname = JNIEnv.NewString (pathname);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_pathname);
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_pathname);
			}
		}
	}
}

namespace java.io
{
	public class File
	{
		readonly string path;

		public File (string pathname) { path = pathname; }

		/// <summary>
		/// java.io.File here has only getAbsolutePath and exists; unlike Java's getAbsolutePath,
		/// Path.GetFullPath also resolves . and .. segments.
		/// </summary>
		public string getAbsolutePath () => System.IO.Path.GetFullPath (path);
		public bool exists () => System.IO.File.Exists (path) || System.IO.Directory.Exists (path);
	}
}
