/*
 * Exposes a Java OCR engine class to managed code through JNI. Option constants and
 * progress-callback wrappers sit in the other partial files. Each bound Java member follows one
 * pattern: a static field caches its method ID, and a public property or method calls the Java
 * method on Handle. A static n_ callback plus a Get...Handler factory let Java call into a managed
 * subclass that overrides that member. Members returning objects, strings or arrays pass the
 * returned local reference to the converting call with TransferLocalRef. Method IDs are resolved
 * lazily against class_ref, which is itself resolved lazily on first read.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']"
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/TessBaseAPI", DoNotGenerateAcw=true)]
	public partial class TessBaseAPI : global::Java.Lang.Object {

		/// <summary>
		/// Each Register attribute ties the constant to the Java static field of that name. These
		/// are C# const fields, so their values are copied into any assembly that uses them at
		/// build time. A change on the Java side therefore reaches callers only after they are
		/// rebuilt against an updated value here.
		/// </summary>
		[Register ("OEM_CUBE_ONLY")]
		[global::System.Obsolete ("deprecated")]
		public const int OemCubeOnly = (int) 1;

		/// <summary>
		/// OemDefault (3) and OemTesseractOnly (0) are the two integer codes in this group without
		/// the Obsolete mark; any use of the marked pair, 1 and 2, is flagged at build time.
		/// </summary>
		[Register ("OEM_DEFAULT")]
		public const int OemDefault = (int) 3;

		[Register ("OEM_TESSERACT_CUBE_COMBINED")]
		[global::System.Obsolete ("deprecated")]
		public const int OemTesseractCubeCombined = (int) 2;

		[Register ("OEM_TESSERACT_ONLY")]
		public const int OemTesseractOnly = (int) 0;

		/// <summary>
		/// These string constants are inlined the same way as the integer codes above. VarTrue and
		/// VarFalse are single-character strings rather than bool values, so they fit wherever a
		/// string value is expected.
		/// </summary>
		[Register ("VAR_CHAR_BLACKLIST")]
		public const string VarCharBlacklist = (string) "tessedit_char_blacklist";

		[Register ("VAR_CHAR_WHITELIST")]
		public const string VarCharWhitelist = (string) "tessedit_char_whitelist";

		[Register ("VAR_FALSE")]
		public const string VarFalse = (string) "F";

		[Register ("VAR_SAVE_BLOB_CHOICES")]
		public const string VarSaveBlobChoices = (string) "save_blob_choices";

		[Register ("VAR_TRUE")]
		public const string VarTrue = (string) "T";

		/// <summary>
		/// Holds the global JNI class reference once JNIEnv.FindClass has resolved it. It starts as
		/// IntPtr.Zero and is filled on the first read of class_ref. The new modifier hides the
		/// same-named member of Java.Lang.Object, so this type keeps its own cache.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup and the plain constructor path go through this property. Passing
		/// java_class_handle by ref lets FindClass return the stored reference on later reads
		/// instead of searching for the class again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose method implementations count as this binding's own. Each
		/// member compares the runtime type with ThresholdType and, for subclasses, calls through
		/// this class non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass. An instance whose GetType() equals this
		/// type is a plain wrapper; anything else is a managed subclass whose overrides must not be
		/// re-entered from Java.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TessBaseAPI); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned from a Java call. The
		/// transfer argument tells the base class whether it adopts the reference passed in or
		/// leaves it with the caller.
		/// </summary>
		protected TessBaseAPI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up on the first plain
		/// TessBaseAPI construction and reused afterwards.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java instance. The base call starts with no handle, and the body then
		/// picks one of two creation paths, depending on whether the object is exactly TessBaseAPI
		/// or a managed subclass.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe TessBaseAPI () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means the Java object already exists and this managed peer is
			// being attached to it, so no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be an instance of the subclass's
				// own Java type so that overridden members route back into managed code.
				// StartCreateInstance resolves that type from GetType() and the "()V" signature
				// instead of using class_ref.
				if (GetType () != typeof (TessBaseAPI)) {
					// StartCreateInstance allocates the object and FinishCreateInstance then runs
					// its Java constructor. SetHandle sits between them so the managed peer is
					// linked to the handle before constructor code runs on the Java side.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For a plain TessBaseAPI, the constructor ID is fetched once, then the object is
				// allocated and constructed through class_ref in the same two-step order as above.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressNotifier_;

		/// <summary>
		/// Cached callback delegate for getConnectedComponents. It stays null until the handler
		/// below first runs and is reused for every later request.
		/// </summary>
		static Delegate cb_getConnectedComponents;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on ConnectedComponents; the runtime asks for
		/// it when native methods are registered for a managed subclass's Java type.
		/// JNINativeWrapper.CreateDelegate wraps n_GetConnectedComponents so managed exceptions are
		/// marshalled back to Java rather than crossing the native boundary unhandled.
		/// </summary>
		static Delegate GetGetConnectedComponentsHandler ()
		{
			if (cb_getConnectedComponents == null)
				cb_getConnectedComponents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectedComponents);
			return cb_getConnectedComponents;
		}

		/// <summary>
		/// Entry point Java uses for getConnectedComponents on a managed subclass. It finds the
		/// managed peer for native__this without taking ownership of Java's reference and reads the
		/// possibly overridden property. It then returns a new local reference that Java receives
		/// as the method result.
		/// </summary>
		static IntPtr n_GetConnectedComponents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ConnectedComponents);
		}
#pragma warning restore 0169
		/// <summary>
		/// Method ID for the virtual call path, resolved against class_ref on first use; the
		/// subclass path below looks its ID up on every call instead.
		/// </summary>
		static IntPtr id_getConnectedComponents;
		/// <summary>
		/// Returns the Java result wrapped as a Pixa, with ownership of the returned local
		/// reference passed to GetObject via TransferLocalRef.
		/// </summary>
		public virtual unsafe global::Com.Googlecode.Leptonica.Android.Pixa ConnectedComponents {
			[Register ("getConnectedComponents", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetConnectedComponentsHandler")]
			get {
				if (id_getConnectedComponents == IntPtr.Zero)
					id_getConnectedComponents = JNIEnv.GetMethodID (class_ref, "getConnectedComponents", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					// A plain instance calls the Java method virtually through the cached ID. A
					// managed subclass calls the TessBaseAPI implementation non-virtually instead.
					// A virtual call would reach the subclass's Java override, which calls
					// n_GetConnectedComponents, which reads this property again, recursing without
					// end. The same test appears in every bound member below.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod  (Handle, id_getConnectedComponents), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnectedComponents", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback plumbing as for ConnectedComponents, here for a string result.
		/// </summary>
		static Delegate cb_getInitLanguagesAsString;
#pragma warning disable 0169
		static Delegate GetGetInitLanguagesAsStringHandler ()
		{
			if (cb_getInitLanguagesAsString == null)
				cb_getInitLanguagesAsString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInitLanguagesAsString);
			return cb_getInitLanguagesAsString;
		}

		/// <summary>
		/// JNIEnv.NewString turns the managed string into a new Java string local reference, which
		/// becomes the Java return value.
		/// </summary>
		static IntPtr n_GetInitLanguagesAsString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.InitLanguagesAsString);
		}
#pragma warning restore 0169
		static IntPtr id_getInitLanguagesAsString;
		public virtual unsafe string InitLanguagesAsString {
			[Register ("getInitLanguagesAsString", "()Ljava/lang/String;", "GetGetInitLanguagesAsStringHandler")]
			get {
				if (id_getInitLanguagesAsString == IntPtr.Zero)
					id_getInitLanguagesAsString = JNIEnv.GetMethodID (class_ref, "getInitLanguagesAsString", "()Ljava/lang/String;");
				try {

					// The Java String comes back as a local reference. GetString converts it to a
					// managed string and, because of TransferLocalRef, releases that reference
					// afterwards.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getInitLanguagesAsString), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInitLanguagesAsString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Regions, Strips, Textlines and Words follow the ConnectedComponents pattern exactly and
		/// differ only in the Java method name used for each ID lookup; each returns a Pixa
		/// wrapper.
		/// </summary>
		static Delegate cb_getRegions;
#pragma warning disable 0169
		static Delegate GetGetRegionsHandler ()
		{
			if (cb_getRegions == null)
				cb_getRegions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRegions);
			return cb_getRegions;
		}

		static IntPtr n_GetRegions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Regions);
		}
#pragma warning restore 0169
		static IntPtr id_getRegions;
		public virtual unsafe global::Com.Googlecode.Leptonica.Android.Pixa Regions {
			[Register ("getRegions", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetRegionsHandler")]
			get {
				if (id_getRegions == IntPtr.Zero)
					id_getRegions = JNIEnv.GetMethodID (class_ref, "getRegions", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					// Each read of this property makes a new JNI call; the only thing kept on the
					// managed side between reads is the method ID.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod  (Handle, id_getRegions), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRegions", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// ResultIterator differs from the Pixa getters only in its return type, which GetObject
		/// wraps as a ResultIterator.
		/// </summary>
		static Delegate cb_getResultIterator;
#pragma warning disable 0169
		static Delegate GetGetResultIteratorHandler ()
		{
			if (cb_getResultIterator == null)
				cb_getResultIterator = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResultIterator);
			return cb_getResultIterator;
		}

		static IntPtr n_GetResultIterator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ResultIterator);
		}
#pragma warning restore 0169
		static IntPtr id_getResultIterator;
		public virtual unsafe global::Com.Googlecode.Tesseract.Android.ResultIterator ResultIterator {
			[Register ("getResultIterator", "()Lcom/googlecode/tesseract/android/ResultIterator;", "GetGetResultIteratorHandler")]
			get {
				if (id_getResultIterator == IntPtr.Zero)
					id_getResultIterator = JNIEnv.GetMethodID (class_ref, "getResultIterator", "()Lcom/googlecode/tesseract/android/ResultIterator;");
				try {

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (JNIEnv.CallObjectMethod  (Handle, id_getResultIterator), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResultIterator", "()Lcom/googlecode/tesseract/android/ResultIterator;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Strips uses the same Pixa-returning pattern, bound to getStrips.
		/// </summary>
		static Delegate cb_getStrips;
#pragma warning disable 0169
		static Delegate GetGetStripsHandler ()
		{
			if (cb_getStrips == null)
				cb_getStrips = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStrips);
			return cb_getStrips;
		}

		static IntPtr n_GetStrips (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Strips);
		}
#pragma warning restore 0169
		static IntPtr id_getStrips;
		public virtual unsafe global::Com.Googlecode.Leptonica.Android.Pixa Strips {
			[Register ("getStrips", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetStripsHandler")]
			get {
				if (id_getStrips == IntPtr.Zero)
					id_getStrips = JNIEnv.GetMethodID (class_ref, "getStrips", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod  (Handle, id_getStrips), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStrips", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Textlines uses the same Pixa-returning pattern, bound to getTextlines.
		/// </summary>
		static Delegate cb_getTextlines;
#pragma warning disable 0169
		static Delegate GetGetTextlinesHandler ()
		{
			if (cb_getTextlines == null)
				cb_getTextlines = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextlines);
			return cb_getTextlines;
		}

		static IntPtr n_GetTextlines (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Textlines);
		}
#pragma warning restore 0169
		static IntPtr id_getTextlines;
		public virtual unsafe global::Com.Googlecode.Leptonica.Android.Pixa Textlines {
			[Register ("getTextlines", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetTextlinesHandler")]
			get {
				if (id_getTextlines == IntPtr.Zero)
					id_getTextlines = JNIEnv.GetMethodID (class_ref, "getTextlines", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod  (Handle, id_getTextlines), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextlines", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// ThresholdedImage returns a single Pix rather than a Pixa but is otherwise bound like the
		/// getters above.
		/// </summary>
		static Delegate cb_getThresholdedImage;
#pragma warning disable 0169
		static Delegate GetGetThresholdedImageHandler ()
		{
			if (cb_getThresholdedImage == null)
				cb_getThresholdedImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThresholdedImage);
			return cb_getThresholdedImage;
		}

		static IntPtr n_GetThresholdedImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ThresholdedImage);
		}
#pragma warning restore 0169
		static IntPtr id_getThresholdedImage;
		public virtual unsafe global::Com.Googlecode.Leptonica.Android.Pix ThresholdedImage {
			[Register ("getThresholdedImage", "()Lcom/googlecode/leptonica/android/Pix;", "GetGetThresholdedImageHandler")]
			get {
				if (id_getThresholdedImage == IntPtr.Zero)
					id_getThresholdedImage = JNIEnv.GetMethodID (class_ref, "getThresholdedImage", "()Lcom/googlecode/leptonica/android/Pix;");
				try {

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallObjectMethod  (Handle, id_getThresholdedImage), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThresholdedImage", "()Lcom/googlecode/leptonica/android/Pix;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// UTF8Text uses the string path shown for InitLanguagesAsString: NewString in the
		/// callback, and GetString with TransferLocalRef in the getter.
		/// </summary>
		static Delegate cb_getUTF8Text;
#pragma warning disable 0169
		static Delegate GetGetUTF8TextHandler ()
		{
			if (cb_getUTF8Text == null)
				cb_getUTF8Text = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUTF8Text);
			return cb_getUTF8Text;
		}

		static IntPtr n_GetUTF8Text (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.UTF8Text);
		}
#pragma warning restore 0169
		static IntPtr id_getUTF8Text;
		public virtual unsafe string UTF8Text {
			[Register ("getUTF8Text", "()Ljava/lang/String;", "GetGetUTF8TextHandler")]
			get {
				if (id_getUTF8Text == IntPtr.Zero)
					id_getUTF8Text = JNIEnv.GetMethodID (class_ref, "getUTF8Text", "()Ljava/lang/String;");
				try {

					// In the subclass branch, GetMethodID runs a fresh lookup on every read,
					// unlike the cached ID used in the other branch.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getUTF8Text), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUTF8Text", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Words uses the same Pixa-returning pattern, bound to getWords.
		/// </summary>
		static Delegate cb_getWords;
#pragma warning disable 0169
		static Delegate GetGetWordsHandler ()
		{
			if (cb_getWords == null)
				cb_getWords = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWords);
			return cb_getWords;
		}

		static IntPtr n_GetWords (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Words);
		}
#pragma warning restore 0169
		static IntPtr id_getWords;
		public virtual unsafe global::Com.Googlecode.Leptonica.Android.Pixa Words {
			[Register ("getWords", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetWordsHandler")]
			get {
				if (id_getWords == IntPtr.Zero)
					id_getWords = JNIEnv.GetMethodID (class_ref, "getWords", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod  (Handle, id_getWords), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWords", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// From here on, several callbacks take arguments. Each n_ method converts its raw JNI
		/// arguments to managed values before forwarding to the matching managed overload.
		/// </summary>
		static Delegate cb_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_;
#pragma warning disable 0169
		static Delegate GetAddPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_Handler ()
		{
			if (cb_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_ == null)
				cb_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_AddPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_);
			return cb_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_;
		}

		/// <summary>
		/// All three arguments are wrapped or read with DoNotTransfer because the references belong
		/// to the Java caller. The bool from the managed AddPageToDocument is returned directly as
		/// the JNI boolean.
		/// </summary>
		static bool n_AddPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Leptonica.Android.Pix p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessPdfRenderer> (native_p2, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddPageToDocument (p0, p1, p2);
			return __ret;
		}
#pragma warning restore 0169
		static IntPtr id_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_;

		/// <summary>
		/// Java has two beginDocument overloads. Their callback names carry the JNI parameter
		/// types, so the renderer-only and renderer-plus-String versions get separate delegates and
		/// handlers.
		/// </summary>
		static Delegate cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_;
#pragma warning disable 0169
		static Delegate GetBeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Handler ()
		{
			if (cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ == null)
				cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_BeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_);
			return cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_;
		}

		static bool n_BeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessPdfRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.BeginDocument (p0);
			return __ret;
		}
#pragma warning restore 0169
		static IntPtr id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_;

		static Delegate cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetBeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_Handler ()
		{
			if (cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_ == null)
				cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_BeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_);
			return cb_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_;
		}

		/// <summary>
		/// Unwraps the renderer and converts the String, then forwards both to the two-argument
		/// BeginDocument overload and returns its bool.
		/// </summary>
		static bool n_BeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessPdfRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.BeginDocument (p0, p1);
			return __ret;
		}
#pragma warning restore 0169
		static IntPtr id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_;

		/// <summary>
		/// Clear, End and Stop take and return nothing. Their callbacks only resolve the managed
		/// peer and forward, and their wrappers use the void call variants.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169
		static IntPtr id_clear;
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			try {

				// Virtual or non-virtual dispatch as described for ConnectedComponents, using
				// CallVoidMethod and CallNonvirtualVoidMethod.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clear);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
			} finally {
			}
		}

		static Delegate cb_end;
#pragma warning disable 0169
		static Delegate GetEndHandler ()
		{
			if (cb_end == null)
				cb_end = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_End);
			return cb_end;
		}

		static void n_End (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.End ();
		}
#pragma warning restore 0169
		static IntPtr id_end;
		[Register ("end", "()V", "GetEndHandler")]
		public virtual unsafe void End ()
		{
			if (id_end == IntPtr.Zero)
				id_end = JNIEnv.GetMethodID (class_ref, "end", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_end);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "end", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// endDocument mirrors the one-argument beginDocument callback: it wraps the renderer and
		/// returns the managed bool result.
		/// </summary>
		static Delegate cb_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_;
#pragma warning disable 0169
		static Delegate GetEndDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Handler ()
		{
			if (cb_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ == null)
				cb_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_EndDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_);
			return cb_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_;
		}

		static bool n_EndDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessPdfRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.EndDocument (p0);
			return __ret;
		}
#pragma warning restore 0169
		static IntPtr id_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_;

		/// <summary>
		/// getBoxText and getHOCRText take a Java int, which arrives as a C# int with no
		/// conversion. Their string results go back to Java through NewString.
		/// </summary>
		static Delegate cb_getBoxText_I;
#pragma warning disable 0169
		static Delegate GetGetBoxText_IHandler ()
		{
			if (cb_getBoxText_I == null)
				cb_getBoxText_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBoxText_I);
			return cb_getBoxText_I;
		}

		static IntPtr n_GetBoxText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetBoxText (p0));
		}
#pragma warning restore 0169
		static IntPtr id_getBoxText_I;

		static Delegate cb_getHOCRText_I;
#pragma warning disable 0169
		static Delegate GetGetHOCRText_IHandler ()
		{
			if (cb_getHOCRText_I == null)
				cb_getHOCRText_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetHOCRText_I);
			return cb_getHOCRText_I;
		}

		static IntPtr n_GetHOCRText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetHOCRText (p0));
		}
#pragma warning restore 0169
		static IntPtr id_getHOCRText_I;

		/// <summary>
		/// Int-returning members use the Int variants of the call functions, because a JNI int is a
		/// 32-bit value that maps straight onto C# int.
		/// </summary>
		static Delegate cb_getPageSegMode;
#pragma warning disable 0169
		static Delegate GetGetPageSegModeHandler ()
		{
			if (cb_getPageSegMode == null)
				cb_getPageSegMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPageSegMode);
			return cb_getPageSegMode;
		}

		static int n_GetPageSegMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetPageSegMode ();
		}
#pragma warning restore 0169
		static IntPtr id_getPageSegMode;
		[Register ("getPageSegMode", "()I", "GetGetPageSegModeHandler")]
		public virtual unsafe int GetPageSegMode ()
		{
			if (id_getPageSegMode == IntPtr.Zero)
				id_getPageSegMode = JNIEnv.GetMethodID (class_ref, "getPageSegMode", "()I");
			try {

				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getPageSegMode);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPageSegMode", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// The two init overloads differ by a trailing int. The JNI signature suffix in each field
		/// name keeps their delegates and handlers apart.
		/// </summary>
		static Delegate cb_init_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInit_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_init_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_init_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Init_Ljava_lang_String_Ljava_lang_String_);
			return cb_init_Ljava_lang_String_Ljava_lang_String_;
		}

		static bool n_Init_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both strings are converted without taking ownership; a null Java String comes
			// through as a null C# string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Init (p0, p1);
			return __ret;
		}
#pragma warning restore 0169
		static IntPtr id_init_Ljava_lang_String_Ljava_lang_String_;

		static Delegate cb_init_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetInit_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_init_Ljava_lang_String_Ljava_lang_String_I == null)
				cb_init_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, bool>) n_Init_Ljava_lang_String_Ljava_lang_String_I);
			return cb_init_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// Same conversion as the two-argument init, with the int forwarded unchanged as the third
		/// argument.
		/// </summary>
		static bool n_Init_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Init (p0, p1, p2);
			return __ret;
		}
#pragma warning restore 0169
		static IntPtr id_init_Ljava_lang_String_Ljava_lang_String_I;

		/// <summary>
		/// meanConfidence is bound like GetPageSegMode: an int result read through CallIntMethod,
		/// or through CallNonvirtualIntMethod for subclasses.
		/// </summary>
		static Delegate cb_meanConfidence;
#pragma warning disable 0169
		static Delegate GetMeanConfidenceHandler ()
		{
			if (cb_meanConfidence == null)
				cb_meanConfidence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_MeanConfidence);
			return cb_meanConfidence;
		}

		static int n_MeanConfidence (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MeanConfidence ();
		}
#pragma warning restore 0169
		static IntPtr id_meanConfidence;
		[Register ("meanConfidence", "()I", "GetMeanConfidenceHandler")]
		public virtual unsafe int MeanConfidence ()
		{
			if (id_meanConfidence == IntPtr.Zero)
				id_meanConfidence = JNIEnv.GetMethodID (class_ref, "meanConfidence", "()I");
			try {

				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_meanConfidence);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "meanConfidence", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Callback for a Java onProgressValues that takes nine ints. It forwards them in order, p0
		/// through p8, to the managed OnProgressValues overload.
		/// </summary>
		static Delegate cb_onProgressValues_IIIIIIIII;
#pragma warning disable 0169
		static Delegate GetOnProgressValues_IIIIIIIIIHandler ()
		{
			if (cb_onProgressValues_IIIIIIIII == null)
				cb_onProgressValues_IIIIIIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int, int, int, int, int, int>) n_OnProgressValues_IIIIIIIII);
			return cb_onProgressValues_IIIIIIIII;
		}

		static void n_OnProgressValues_IIIIIIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnProgressValues (p0, p1, p2, p3, p4, p5, p6, p7, p8);
		}
#pragma warning restore 0169
		static IntPtr id_onProgressValues_IIIIIIIII;

		/// <summary>
		/// readConfigFile, setInputName and setOutputName each take one String and return nothing.
		/// Their callbacks convert the argument with GetString and forward it.
		/// </summary>
		static Delegate cb_readConfigFile_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetReadConfigFile_Ljava_lang_String_Handler ()
		{
			if (cb_readConfigFile_Ljava_lang_String_ == null)
				cb_readConfigFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadConfigFile_Ljava_lang_String_);
			return cb_readConfigFile_Ljava_lang_String_;
		}

		static void n_ReadConfigFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadConfigFile (p0);
		}
#pragma warning restore 0169
		static IntPtr id_readConfigFile_Ljava_lang_String_;

		/// <summary>
		/// The JNI boolean for setDebug arrives as a C# bool through the delegate's signature and
		/// is passed on unchanged.
		/// </summary>
		static Delegate cb_setDebug_Z;
#pragma warning disable 0169
		static Delegate GetSetDebug_ZHandler ()
		{
			if (cb_setDebug_Z == null)
				cb_setDebug_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDebug_Z);
			return cb_setDebug_Z;
		}

		static void n_SetDebug_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDebug (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setDebug_Z;

		/// <summary>
		/// setImage has four Java overloads, told apart by the JNI types in the field names:
		/// Bitmap, byte array with four ints, Pix, and File. The object-argument forms wrap their
		/// argument with DoNotTransfer and forward it.
		/// </summary>
		static Delegate cb_setImage_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetSetImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setImage_Landroid_graphics_Bitmap_ == null)
				cb_setImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Landroid_graphics_Bitmap_);
			return cb_setImage_Landroid_graphics_Bitmap_;
		}

		static void n_SetImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImage (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setImage_Landroid_graphics_Bitmap_;

		static Delegate cb_setImage_arrayBIIII;
#pragma warning disable 0169
		static Delegate GetSetImage_arrayBIIIIHandler ()
		{
			if (cb_setImage_arrayBIIII == null)
				cb_setImage_arrayBIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int>) n_SetImage_arrayBIIII);
			return cb_setImage_arrayBIIII;
		}

		static void n_SetImage_arrayBIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java byte array into a managed array, so the managed SetImage
			// works on a copy.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetImage (p0, p1, p2, p3, p4);
			// Afterwards the managed contents are copied back into the Java array, so changes the
			// override made are visible to the Java caller. A null p0 skips the copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169
		static IntPtr id_setImage_arrayBIIII;

		static Delegate cb_setImage_Lcom_googlecode_leptonica_android_Pix_;
#pragma warning disable 0169
		static Delegate GetSetImage_Lcom_googlecode_leptonica_android_Pix_Handler ()
		{
			if (cb_setImage_Lcom_googlecode_leptonica_android_Pix_ == null)
				cb_setImage_Lcom_googlecode_leptonica_android_Pix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Lcom_googlecode_leptonica_android_Pix_);
			return cb_setImage_Lcom_googlecode_leptonica_android_Pix_;
		}

		static void n_SetImage_Lcom_googlecode_leptonica_android_Pix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Leptonica.Android.Pix p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImage (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setImage_Lcom_googlecode_leptonica_android_Pix_;

		static Delegate cb_setImage_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetSetImage_Ljava_io_File_Handler ()
		{
			if (cb_setImage_Ljava_io_File_ == null)
				cb_setImage_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Ljava_io_File_);
			return cb_setImage_Ljava_io_File_;
		}

		static void n_SetImage_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImage (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setImage_Ljava_io_File_;

		static Delegate cb_setInputName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetInputName_Ljava_lang_String_Handler ()
		{
			if (cb_setInputName_Ljava_lang_String_ == null)
				cb_setInputName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetInputName_Ljava_lang_String_);
			return cb_setInputName_Ljava_lang_String_;
		}

		static void n_SetInputName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetInputName (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setInputName_Ljava_lang_String_;

		static Delegate cb_setOutputName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetOutputName_Ljava_lang_String_Handler ()
		{
			if (cb_setOutputName_Ljava_lang_String_ == null)
				cb_setOutputName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOutputName_Ljava_lang_String_);
			return cb_setOutputName_Ljava_lang_String_;
		}

		static void n_SetOutputName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOutputName (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setOutputName_Ljava_lang_String_;

		static Delegate cb_setPageSegMode_I;
#pragma warning disable 0169
		static Delegate GetSetPageSegMode_IHandler ()
		{
			if (cb_setPageSegMode_I == null)
				cb_setPageSegMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPageSegMode_I);
			return cb_setPageSegMode_I;
		}

		static void n_SetPageSegMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPageSegMode (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setPageSegMode_I;

		/// <summary>
		/// There are two setRectangle overloads: one receives an Android Rect wrapped with
		/// DoNotTransfer, and the other receives four ints forwarded in order.
		/// </summary>
		static Delegate cb_setRectangle_Landroid_graphics_Rect_;
#pragma warning disable 0169
		static Delegate GetSetRectangle_Landroid_graphics_Rect_Handler ()
		{
			if (cb_setRectangle_Landroid_graphics_Rect_ == null)
				cb_setRectangle_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRectangle_Landroid_graphics_Rect_);
			return cb_setRectangle_Landroid_graphics_Rect_;
		}

		static void n_SetRectangle_Landroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Rect p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRectangle (p0);
		}
#pragma warning restore 0169
		static IntPtr id_setRectangle_Landroid_graphics_Rect_;

		static Delegate cb_setRectangle_IIII;
#pragma warning disable 0169
		static Delegate GetSetRectangle_IIIIHandler ()
		{
			if (cb_setRectangle_IIII == null)
				cb_setRectangle_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int>) n_SetRectangle_IIII);
			return cb_setRectangle_IIII;
		}

		static void n_SetRectangle_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRectangle (p0, p1, p2, p3);
		}
#pragma warning restore 0169
		static IntPtr id_setRectangle_IIII;

		/// <summary>
		/// setVariable converts both Strings and returns the managed bool result to Java.
		/// </summary>
		static Delegate cb_setVariable_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetVariable_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setVariable_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setVariable_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SetVariable_Ljava_lang_String_Ljava_lang_String_);
			return cb_setVariable_Ljava_lang_String_Ljava_lang_String_;
		}

		static bool n_SetVariable_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetVariable (p0, p1);
			return __ret;
		}
#pragma warning restore 0169
		static IntPtr id_setVariable_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Stop uses the same void-call pattern as Clear and End.
		/// </summary>
		static Delegate cb_stop;
#pragma warning disable 0169
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Stop);
			return cb_stop;
		}

		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop ();
		}
#pragma warning restore 0169
		static IntPtr id_stop;
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual unsafe void Stop ()
		{
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stop);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stop", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// wordConfidences returns a Java int array. The callback copies the managed result into a
		/// new Java array with NewArray, and the wrapper below copies Java's array into a managed
		/// int[].
		/// </summary>
		static Delegate cb_wordConfidences;
#pragma warning disable 0169
		static Delegate GetWordConfidencesHandler ()
		{
			if (cb_wordConfidences == null)
				cb_wordConfidences = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_WordConfidences);
			return cb_wordConfidences;
		}

		static IntPtr n_WordConfidences (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.WordConfidences ());
		}
#pragma warning restore 0169
		static IntPtr id_wordConfidences;
		[Register ("wordConfidences", "()[I", "GetWordConfidencesHandler")]
		public virtual unsafe int[] WordConfidences ()
		{
			if (id_wordConfidences == IntPtr.Zero)
				id_wordConfidences = JNIEnv.GetMethodID (class_ref, "wordConfidences", "()[I");
			try {

				// GetArray with TransferLocalRef copies the elements and then releases the local
				// array reference, so the returned int[] is a separate managed array.
				if (((object) this).GetType () == ThresholdType)
					return (int[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_wordConfidences), JniHandleOwnership.TransferLocalRef, typeof (int));
				else
					return (int[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "wordConfidences", "()[I")), JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
			}
		}
	}
}
