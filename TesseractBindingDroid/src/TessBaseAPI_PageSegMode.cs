/*
 * Carries the integer segmentation-mode codes of a Java nested class as C# constants, with the
 * same wrapper plumbing as PageIteratorLevel.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {
	public partial class TessBaseAPI {
		[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/TessBaseAPI$PageSegMode", DoNotGenerateAcw=true)]
		public sealed partial class PageSegMode : Java.Lang.Object {

			/// <summary>
			/// Declared out of order, but the mode values together cover 0 to 12 with no gaps or
			/// repeats.
			/// </summary>
			[Register ("PSM_AUTO")]
			public const int PsmAuto = (int) 3;

			[Register ("PSM_AUTO_ONLY")]
			public const int PsmAutoOnly = (int) 2;

			[Register ("PSM_AUTO_OSD")]
			public const int PsmAutoOsd = (int) 1;

			[Register ("PSM_CIRCLE_WORD")]
			public const int PsmCircleWord = (int) 9;

			/// <summary>
			/// PsmCount is 13, one more than the largest other code and equal to the number of
			/// other constants here, so it can size an array indexed by these codes.
			/// </summary>
			[Register ("PSM_COUNT")]
			public const int PsmCount = (int) 13;

			[Register ("PSM_OSD_ONLY")]
			public const int PsmOsdOnly = (int) 0;

			[Register ("PSM_SINGLE_BLOCK")]
			public const int PsmSingleBlock = (int) 6;

			[Register ("PSM_SINGLE_BLOCK_VERT_TEXT")]
			public const int PsmSingleBlockVertText = (int) 5;

			[Register ("PSM_SINGLE_CHAR")]
			public const int PsmSingleChar = (int) 10;

			[Register ("PSM_SINGLE_COLUMN")]
			public const int PsmSingleColumn = (int) 4;

			[Register ("PSM_SINGLE_LINE")]
			public const int PsmSingleLine = (int) 7;

			[Register ("PSM_SINGLE_WORD")]
			public const int PsmSingleWord = (int) 8;

			[Register ("PSM_SPARSE_TEXT")]
			public const int PsmSparseText = (int) 11;

			[Register ("PSM_SPARSE_TEXT_OSD")]
			public const int PsmSparseTextOsd = (int) 12;

			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$PageSegMode", ref java_class_handle);
				}
			}

			/// <summary>
			/// Internal wrapping constructor that adopts or borrows an existing Java reference
			/// according to transfer.
			/// </summary>
			internal PageSegMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PageSegMode); }
			}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe PageSegMode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same steps as the other constructors: return early when a handle already exists;
				// otherwise allocate and construct through class_ref using the lazily cached
				// <init> ID.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (PageSegMode)) {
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
