/*
 * Carries the integer level codes of a Java nested class as C# constants, alongside the standard
 * wrapper plumbing for the class itself.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {
	public partial class TessBaseAPI {
		[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/TessBaseAPI$PageIteratorLevel", DoNotGenerateAcw=true)]
		public sealed partial class PageIteratorLevel : Java.Lang.Object {

			/// <summary>
			/// The codes run from 0 to 4 in the order block, para, textline, word, symbol, which
			/// differs from the declaration order here.
			/// </summary>
			[Register ("RIL_BLOCK")]
			public const int RilBlock = (int) 0;

			[Register ("RIL_PARA")]
			public const int RilPara = (int) 1;

			[Register ("RIL_SYMBOL")]
			public const int RilSymbol = (int) 4;

			[Register ("RIL_TEXTLINE")]
			public const int RilTextline = (int) 2;

			[Register ("RIL_WORD")]
			public const int RilWord = (int) 3;

			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$PageIteratorLevel", ref java_class_handle);
				}
			}
	
			/// <summary>
			/// This constructor is internal, so outside the binding only the public no-argument
			/// constructor can create an instance.
			/// </summary>
			internal PageIteratorLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
	
			protected override global::System.Type ThresholdType {
				get { return typeof (PageIteratorLevel); }
			}
	
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']/constructor[@name='TessBaseAPI.PageIteratorLevel' and count(parameter)=0"
			[Register (".ctor", "()V", "")]
			public unsafe PageIteratorLevel () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same construction steps as TessBaseAPI: stop if a handle is already set;
				// otherwise allocate the object and run its constructor through class_ref with the
				// cached <init> ID.
				if (Handle != IntPtr.Zero)
					return;
	
				try {
					if (GetType () != typeof (PageIteratorLevel)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
	
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}
	
		}
	}
}
