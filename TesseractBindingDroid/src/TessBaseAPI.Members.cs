// The TessBaseAPI members that the handlers in TessBaseAPI.cs call.
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {

	public partial class TessBaseAPI {

		/// <summary>
		/// Forwards to Java addPageToDocument with a Pix, a string and a TessPdfRenderer, and
		/// returns the Java boolean unchanged.
		/// </summary>
		[Register ("addPageToDocument", "(Lcom/googlecode/leptonica/android/Pix;Ljava/lang/String;Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z", "GetAddPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_Handler")]
		public virtual unsafe bool AddPageToDocument (global::Com.Googlecode.Leptonica.Android.Pix p0, string p1, global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p2)
		{
			// The method ID is looked up on the first call only and kept in the static field;
			// every later call on this path reuses it.
			if (id_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_ == IntPtr.Zero)
				id_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_ = JNIEnv.GetMethodID (class_ref, "addPageToDocument", "(Lcom/googlecode/leptonica/android/Pix;Ljava/lang/String;Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z");
			// NewString gives a Java local reference that the finally block deletes, whether the
			// call returns or throws, so repeated calls do not fill the local reference table.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The argument slots follow the JNI signature's order: Pix, string, renderer;
				// stackalloc keeps them on the stack, so nothing needs freeing.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);

				bool __ret;
				// If the runtime type is exactly TessBaseAPI, a normal virtual call is made with
				// the cached ID. For a managed subclass, the method of ThresholdClass is called
				// nonvirtually, with its ID looked up again on each call, so a base call from an
				// override runs the Java code instead of coming back to the override.
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_addPageToDocument_Lcom_googlecode_leptonica_android_Pix_Ljava_lang_String_Lcom_googlecode_tesseract_android_TessPdfRenderer_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addPageToDocument", "(Lcom/googlecode/leptonica/android/Pix;Ljava/lang/String;Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z"), __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Passes only the renderer; a Java object goes into the JValue directly, so no local
		/// reference is created and the finally block has nothing to release.
		/// </summary>
		[Register ("beginDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z", "GetBeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Handler")]
		public virtual unsafe bool BeginDocument (global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p0)
		{
			if (id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ == IntPtr.Zero)
				id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ = JNIEnv.GetMethodID (class_ref, "beginDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				bool __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beginDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z"), __args);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Same call as the one-argument BeginDocument, plus a string that is turned into a Java
		/// string and released afterwards.
		/// </summary>
		[Register ("beginDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;Ljava/lang/String;)Z", "GetBeginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_Handler")]
		public virtual unsafe bool BeginDocument (global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p0, string p1)
		{
			if (id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_ == IntPtr.Zero)
				id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "beginDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;Ljava/lang/String;)Z");
			// The string becomes a local reference before the try; the finally frees it after the
			// call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);

				bool __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_beginDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Ljava_lang_String_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beginDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;Ljava/lang/String;)Z"), __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Like the one-argument BeginDocument, with the Java method endDocument; the boolean
		/// result is returned as is.
		/// </summary>
		[Register ("endDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z", "GetEndDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_Handler")]
		public virtual unsafe bool EndDocument (global::Com.Googlecode.Tesseract.Android.TessPdfRenderer p0)
		{
			if (id_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ == IntPtr.Zero)
				id_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_ = JNIEnv.GetMethodID (class_ref, "endDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				bool __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_endDocument_Lcom_googlecode_tesseract_android_TessPdfRenderer_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "endDocument", "(Lcom/googlecode/tesseract/android/TessPdfRenderer;)Z"), __args);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Passes p0 as a Java int and returns the Java method's string result as a .NET string.
		/// </summary>
		[Register ("getBoxText", "(I)Ljava/lang/String;", "GetGetBoxText_IHandler")]
		public virtual unsafe string GetBoxText (int p0)
		{
			if (id_getBoxText_I == IntPtr.Zero)
				id_getBoxText_I = JNIEnv.GetMethodID (class_ref, "getBoxText", "(I)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				string __ret;
				// The returned jstring is a local reference; GetString with TransferLocalRef
				// copies it into a .NET string and takes ownership of the reference, so the
				// finally has nothing to release.
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getBoxText_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoxText", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Works the same way as GetBoxText, only calling getHOCRText; p0 is passed as a Java int.
		/// </summary>
		[Register ("getHOCRText", "(I)Ljava/lang/String;", "GetGetHOCRText_IHandler")]
		public virtual unsafe string GetHOCRText (int p0)
		{
			if (id_getHOCRText_I == IntPtr.Zero)
				id_getHOCRText_I = JNIEnv.GetMethodID (class_ref, "getHOCRText", "(I)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				string __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getHOCRText_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHOCRText", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Program.Main and TesseractApi.Init call this overload with a data folder and a language
		/// code and treat false as a failed start.
		/// </summary>
		[Register ("init", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetInit_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool Init (string p0, string p1)
		{
			if (id_init_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_init_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "init", "(Ljava/lang/String;Ljava/lang/String;)Z");
			// Both strings become local references, passed in the order folder, language and
			// released in the finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				bool __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_init_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Ljava/lang/String;Ljava/lang/String;)Z"), __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Like the two-string Init, with p2 added as a third Java int argument.
		/// </summary>
		[Register ("init", "(Ljava/lang/String;Ljava/lang/String;I)Z", "GetInit_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe bool Init (string p0, string p1, int p2)
		{
			if (id_init_Ljava_lang_String_Ljava_lang_String_I == IntPtr.Zero)
				id_init_Ljava_lang_String_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "init", "(Ljava/lang/String;Ljava/lang/String;I)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Three slots in signature order: two string references, then the int.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);

				bool __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_init_Ljava_lang_String_Ljava_lang_String_I, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Ljava/lang/String;Ljava/lang/String;I)Z"), __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Protected: it passes nine ints to the Java onProgressValues and returns nothing, so the
		/// two branches differ only in the kind of call.
		/// </summary>
		[Register ("onProgressValues", "(IIIIIIIII)V", "GetOnProgressValues_IIIIIIIIIHandler")]
		protected virtual unsafe void OnProgressValues (int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8)
		{
			if (id_onProgressValues_IIIIIIIII == IntPtr.Zero)
				id_onProgressValues_IIIIIIIII = JNIEnv.GetMethodID (class_ref, "onProgressValues", "(IIIIIIIII)V");
			try {
				// Nine slots in the signature's order, p0 first; ints need no reference cleanup,
				// so the finally is empty.
				JValue* __args = stackalloc JValue [9];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (p7);
				__args [8] = new JValue (p8);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onProgressValues_IIIIIIIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onProgressValues", "(IIIIIIIII)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Passes one path-like string to Java readConfigFile and returns nothing; the string's
		/// local reference is released in the finally.
		/// </summary>
		[Register ("readConfigFile", "(Ljava/lang/String;)V", "GetReadConfigFile_Ljava_lang_String_Handler")]
		public virtual unsafe void ReadConfigFile (string p0)
		{
			if (id_readConfigFile_Ljava_lang_String_ == IntPtr.Zero)
				id_readConfigFile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "readConfigFile", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_readConfigFile_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readConfigFile", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The bool goes into a JValue as a Java boolean; no references are created.
		/// </summary>
		[Register ("setDebug", "(Z)V", "GetSetDebug_ZHandler")]
		public virtual unsafe void SetDebug (bool p0)
		{
			if (id_setDebug_Z == IntPtr.Zero)
				id_setDebug_Z = JNIEnv.GetMethodID (class_ref, "setDebug", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDebug_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDebug", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Takes an Android Bitmap, a Java object passed by its handle, so no cleanup is needed.
		/// </summary>
		[Register ("setImage", "(Landroid/graphics/Bitmap;)V", "GetSetImage_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe void SetImage (global::Android.Graphics.Bitmap p0)
		{
			if (id_setImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Landroid/graphics/Bitmap;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setImage_Landroid_graphics_Bitmap_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Landroid/graphics/Bitmap;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Passes a byte array followed by four ints, in that order, to the Java setImage([BIIII).
		/// </summary>
		[Register ("setImage", "([BIIII)V", "GetSetImage_arrayBIIIIHandler")]
		public virtual unsafe void SetImage (byte[] p0, int p1, int p2, int p3, int p4)
		{
			if (id_setImage_arrayBIIII == IntPtr.Zero)
				id_setImage_arrayBIIII = JNIEnv.GetMethodID (class_ref, "setImage", "([BIIII)V");
			// NewArray copies the managed bytes into a new Java byte array held by a local
			// reference.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setImage_arrayBIIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "([BIIII)V"), __args);
			} finally {
				// After the call, the Java array's contents are copied back into p0 and its local
				// reference is dropped; for a null p0 both steps are skipped.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Passes a Pix wrapper by its Java handle; nothing is allocated, so nothing is freed.
		/// </summary>
		[Register ("setImage", "(Lcom/googlecode/leptonica/android/Pix;)V", "GetSetImage_Lcom_googlecode_leptonica_android_Pix_Handler")]
		public virtual unsafe void SetImage (global::Com.Googlecode.Leptonica.Android.Pix p0)
		{
			if (id_setImage_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_setImage_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Lcom/googlecode/leptonica/android/Pix;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setImage_Lcom_googlecode_leptonica_android_Pix_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Lcom/googlecode/leptonica/android/Pix;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Program.Main calls this overload with the image path wrapped in a Java File and treats
		/// InvalidOperationException as an unreadable image.
		/// </summary>
		[Register ("setImage", "(Ljava/io/File;)V", "GetSetImage_Ljava_io_File_Handler")]
		public virtual unsafe void SetImage (global::Java.IO.File p0)
		{
			if (id_setImage_Ljava_io_File_ == IntPtr.Zero)
				id_setImage_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Ljava/io/File;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setImage_Ljava_io_File_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Ljava/io/File;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Sends one string to Java setInputName; its local reference is released in the finally.
		/// </summary>
		[Register ("setInputName", "(Ljava/lang/String;)V", "GetSetInputName_Ljava_lang_String_Handler")]
		public virtual unsafe void SetInputName (string p0)
		{
			if (id_setInputName_Ljava_lang_String_ == IntPtr.Zero)
				id_setInputName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setInputName", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setInputName_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInputName", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same pattern as SetInputName, calling setOutputName instead.
		/// </summary>
		[Register ("setOutputName", "(Ljava/lang/String;)V", "GetSetOutputName_Ljava_lang_String_Handler")]
		public virtual unsafe void SetOutputName (string p0)
		{
			if (id_setOutputName_Ljava_lang_String_ == IntPtr.Zero)
				id_setOutputName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOutputName", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setOutputName_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOutputName", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The int is handed over unchanged; this method sets no range for it.
		/// </summary>
		[Register ("setPageSegMode", "(I)V", "GetSetPageSegMode_IHandler")]
		public virtual unsafe void SetPageSegMode (int p0)
		{
			if (id_setPageSegMode_I == IntPtr.Zero)
				id_setPageSegMode_I = JNIEnv.GetMethodID (class_ref, "setPageSegMode", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPageSegMode_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPageSegMode", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Passes an Android Rect by its handle; returns nothing.
		/// </summary>
		[Register ("setRectangle", "(Landroid/graphics/Rect;)V", "GetSetRectangle_Landroid_graphics_Rect_Handler")]
		public virtual unsafe void SetRectangle (global::Android.Graphics.Rect p0)
		{
			if (id_setRectangle_Landroid_graphics_Rect_ == IntPtr.Zero)
				id_setRectangle_Landroid_graphics_Rect_ = JNIEnv.GetMethodID (class_ref, "setRectangle", "(Landroid/graphics/Rect;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRectangle_Landroid_graphics_Rect_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRectangle", "(Landroid/graphics/Rect;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Four ints go into the slots in parameter order, p0 first, as the (IIII)V signature
		/// expects.
		/// </summary>
		[Register ("setRectangle", "(IIII)V", "GetSetRectangle_IIIIHandler")]
		public virtual unsafe void SetRectangle (int p0, int p1, int p2, int p3)
		{
			if (id_setRectangle_IIII == IntPtr.Zero)
				id_setRectangle_IIII = JNIEnv.GetMethodID (class_ref, "setRectangle", "(IIII)V");
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRectangle_IIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRectangle", "(IIII)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// TesseractApi.SetWhitelist calls this with TessBaseAPI.VarCharWhitelist and the whitelist
		/// and ignores the result; both strings are released in the finally.
		/// </summary>
		[Register ("setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetSetVariable_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetVariable (string p0, string p1)
		{
			if (id_setVariable_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setVariable_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				bool __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_setVariable_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z"), __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
		internal partial class IProgressNotifierInvoker {

			/// <summary>
			/// Unlike the TessBaseAPI members, this always makes a virtual call with the cached ID:
			/// there is no ThresholdType check, and no finally, since a ProgressValues object needs
			/// no local reference.
			/// </summary>
			public unsafe void OnProgressValues (global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues p0)
			{
				if (id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ == IntPtr.Zero)
					id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ = JNIEnv.GetMethodID (class_ref, "onProgressValues", "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressValues;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_, __args);
			}
		}
	}
}
