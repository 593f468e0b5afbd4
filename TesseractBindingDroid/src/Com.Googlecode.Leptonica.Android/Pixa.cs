/*
 * Wraps a Java Pixa object so managed code can call its methods through JNI, and lets Java reach
 * managed overrides of those methods. Each public member looks up its Java method ID on first use,
 * caches it in a static field shared by all instances, calls the method on this object's Java
 * handle, and wraps any returned reference, array or primitive as a managed value. Calls from Java
 * go the other way: the runtime calls the connector method named in each Register attribute to get
 * a delegate to a static n_ method, which finds the managed instance for the Java handle and calls
 * the virtual member. Every public member makes a virtual JNI call when the runtime type is
 * exactly Pixa, and otherwise a nonvirtual call on the Java Pixa class, so a managed subclass that
 * calls base reaches the Java code instead of re-entering its own override. The nested PixIterator
 * wraps the iterator type in the same way.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Android.Graphics;
using Java.IO;
using Java.Lang;
using Java.Util;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// Binds to an existing Java class, so no Java wrapper is produced for it. Implementing
	/// IIterable exposes Java-style iteration through Iterator().
	/// </summary>
	[Register("com/googlecode/leptonica/android/Pixa", DoNotGenerateAcw=true)]
	public class Pixa : global::Java.Lang.Object, global::Java.Lang.IIterable
	{
		/// <summary>
		/// Global reference to the Java Pixa class. It starts as IntPtr.Zero and class_ref fills it
		/// on first access.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_JII;
		/// <summary>
		/// Each cb_ field holds the delegate handed to Java for one method, and the id_ field after
		/// it holds that method's JNI ID. Both start null or IntPtr.Zero and are filled the first
		/// time they are needed.
		/// </summary>
		static Delegate cb_getBoxRects;
		static IntPtr id_getBoxRects;
		static Delegate cb_getHeight;
		static IntPtr id_getHeight;
		static Delegate cb_getNativePixa;
		static IntPtr id_getNativePixa;
		static Delegate cb_getRect;
		static IntPtr id_getRect;
		static Delegate cb_getWidth;
		static IntPtr id_getWidth;
		static Delegate cb_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I;
		static IntPtr id_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I;
		static Delegate cb_addBox_Lcom_googlecode_leptonica_android_Box_I;
		static IntPtr id_addBox_Lcom_googlecode_leptonica_android_Box_I;
		static Delegate cb_addPix_Lcom_googlecode_leptonica_android_Pix_I;
		static IntPtr id_addPix_Lcom_googlecode_leptonica_android_Pix_I;
		static Delegate cb_copy;
		static IntPtr id_copy;
		static IntPtr id_createPixa_I;
		static IntPtr id_createPixa_III;
		static Delegate cb_getBox_I;
		static IntPtr id_getBox_I;
		static Delegate cb_getBoxGeometry_I;
		static IntPtr id_getBoxGeometry_I;
		static Delegate cb_getBoxGeometry_IarrayI;
		static IntPtr id_getBoxGeometry_IarrayI;
		static Delegate cb_getBoxRect_I;
		static IntPtr id_getBoxRect_I;
		static Delegate cb_getPix_I;
		static IntPtr id_getPix_I;
		static Delegate cb_iterator;
		static IntPtr id_iterator;
		static Delegate cb_join_Lcom_googlecode_leptonica_android_Pixa_;
		static IntPtr id_join_Lcom_googlecode_leptonica_android_Pixa_;
		static Delegate cb_mergeAndReplacePix_II;
		static IntPtr id_mergeAndReplacePix_II;
		static Delegate cb_recycle;
		static IntPtr id_recycle;
		static Delegate cb_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_;
		static IntPtr id_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_;
		static Delegate cb_size;
		static IntPtr id_size;
		static Delegate cb_sort_II;
		static IntPtr id_sort_II;
		static Delegate cb_writeToFileRandomCmap_Ljava_io_File_;
		static IntPtr id_writeToFileRandomCmap_Ljava_io_File_;

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this wrapper takes over
		/// releasing it. No public constructor appears here, so instances come from Java, for
		/// example through Copy or Sort.
		/// </summary>
		protected Pixa(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// FindClass stores the handle in java_class_handle through the ref argument, so only the
		/// first access does a lookup and later ones return the stored handle.
		/// </summary>
		internal static IntPtr class_ref
		{
			get
			{
				return JNIEnv.FindClass("com/googlecode/leptonica/android/Pixa", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class the nonvirtual path calls into when the runtime type is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get
			{
				return class_ref;
			}
		}

		/// <summary>
		/// Each member compares GetType() against this value. Any subclass gives a different type,
		/// so those calls take the nonvirtual branch.
		/// </summary>
		protected override Type ThresholdType
		{
			get
			{
				return typeof(Pixa);
			}
		}

		/// <summary>
		/// Builds the delegate once and keeps it in a static field. The delegate therefore stays
		/// reachable for as long as Java may call through it, and later requests get the same
		/// instance.
		/// </summary>
		static Delegate GetGetNativePixaHandler()
		{
			if (cb_getNativePixa == null)
				cb_getNativePixa = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>) n_GetNativePixa);
			return cb_getNativePixa;
		}

		/// <summary>
		/// DoNotTransfer leaves the reference Java passed in under Java's control, so the wrapper
		/// found here does not delete it.
		/// </summary>
		static long n_GetNativePixa(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NativePixa;
		}

		/// <summary>
		/// Returns the 64-bit value from the Java getNativePixa method ("()J") unchanged.
		/// </summary>
		public virtual global::System.Int64 NativePixa
		{																																																				  
			[Register("getNativePixa", "()J", "GetGetNativePixaHandler")]
			get														
			{
				// The ID is resolved against class_ref only once. Every later call reuses the
				// cached value.
				if (id_getNativePixa == IntPtr.Zero)
					id_getNativePixa = JNIEnv.GetMethodID(class_ref, "getNativePixa", "()J");
				try
				{
					// An exact Pixa uses the cached ID and a normal virtual call. For subclasses,
					// a virtual call could dispatch back into the managed override and recurse.
					if (GetType() == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getNativePixa);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNativePixa", "()J"));
				}
				finally {
				}
			}
		}

		static Delegate GetGetRectHandler()
		{
			if (cb_getRect == null)
				cb_getRect = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetRect);
			return cb_getRect;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a fresh local reference to the Rect, which Java then owns as
		/// a normal return value.
		/// </summary>
		static IntPtr n_GetRect(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.Rect);
		}
		
        /// <summary>
        /// TransferLocalRef hands the local reference from CallObjectMethod to the new Rect
        /// wrapper, which becomes responsible for releasing it. A null result from Java comes back
        /// as null.
        /// </summary>
        public virtual global::Android.Graphics.Rect Rect
		{
			[Register("getRect", "()Landroid/graphics/Rect;", "GetGetRectHandler")]
			get
			{
				if (id_getRect == IntPtr.Zero)
					id_getRect = JNIEnv.GetMethodID(class_ref, "getRect", "()Landroid/graphics/Rect;");
				try
				{
					if (GetType() == ThresholdType)
						return Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(JNIEnv.CallObjectMethod(Handle, id_getRect), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRect", "()Landroid/graphics/Rect;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetBoxRectsHandler()
		{
			if (cb_getBoxRects == null)
				cb_getBoxRects = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetBoxRects);
			return cb_getBoxRects;
		}

		/// <summary>
		/// Turns the managed list into a Java list handle so it can be returned from a method whose
		/// descriptor promises an ArrayList.
		/// </summary>
		static IntPtr n_GetBoxRects(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Android.Graphics.Rect>.ToLocalJniHandle(__this.BoxRects);
		}
		
        /// <summary>
        /// The Java method returns a java.util.ArrayList, which JavaList&lt;Rect&gt;.FromJniHandle
        /// exposes as IList&lt;Rect&gt;. It takes ownership of the returned local reference.
        /// </summary>
        public virtual IList<global::Android.Graphics.Rect> BoxRects
		{
			[Register("getBoxRects", "()Ljava/util/ArrayList;", "GetGetBoxRectsHandler")]
			get
			{
				if (id_getBoxRects == IntPtr.Zero)
					id_getBoxRects = JNIEnv.GetMethodID(class_ref, "getBoxRects", "()Ljava/util/ArrayList;");
				try
				{
					if (GetType() == ThresholdType)
						return global::Android.Runtime.JavaList<global::Android.Graphics.Rect>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getBoxRects), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Android.Graphics.Rect>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBoxRects", "()Ljava/util/ArrayList;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetHeightHandler()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>) n_GetHeight);
			return cb_getHeight;
		}

		/// <summary>
		/// Ints cross JNI by value, so no handle conversion is needed in either direction.
		/// </summary>
		static int n_GetHeight(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Height;
		}
		
        /// <summary>
        /// Reads the Java getHeight result ("()I") on every access, with nothing cached on the
        /// managed side.
        /// </summary>
        public virtual int Height
		{
			[Register("getHeight", "()I", "GetGetHeightHandler")]
			get
			{
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID(class_ref, "getHeight", "()I");
				try
				{
					if (GetType() == ThresholdType)
						return JNIEnv.CallIntMethod(Handle, id_getHeight);
					else
						return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHeight", "()I"));
				} finally {
				}
			}
		}

		static Delegate GetGetWidthHandler()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>) n_GetWidth);
			return cb_getWidth;
		}

		/// <summary>
		/// Like n_GetHeight: it finds the instance and returns the int unchanged.
		/// </summary>
		static int n_GetWidth(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Width;
		}
		
        /// <summary>
        /// Like Height, each read calls into Java, so the value reflects the Java object's state at
        /// that moment.
        /// </summary>
        public virtual int Width
		{
			[Register("getWidth", "()I", "GetGetWidthHandler")]
			get
			{
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID(class_ref, "getWidth", "()I");
				try
				{
					if (GetType() == ThresholdType)
						return JNIEnv.CallIntMethod(Handle, id_getWidth);
					else
						return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getWidth", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// The delegate's shape matches the Java signature: env and this, then two object handles,
		/// then an int.
		/// </summary>
		static Delegate GetAdd_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_IHandler()
		{
			if (cb_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I == null)
				cb_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I);
			return cb_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I;
		}

		/// <summary>
		/// Both object arguments are wrapped with DoNotTransfer because Java still owns them. The
		/// int p2 arrives as a plain value.
		/// </summary>
		static void n_Add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Pix p0 = Java.Lang.Object.GetObject<Pix>(native_p0, JniHandleOwnership.DoNotTransfer);
			Box p1 = Java.Lang.Object.GetObject<Box>(native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Add(p0, p1, p2);
		}

        /// <summary>
        /// The JValue slots must follow the descriptor's order: Pix, Box, then int. Swapping them
        /// would pass values of the wrong JNI type to the Java method.
        /// </summary>
        [Register("add", "(Lcom/googlecode/leptonica/android/Pix;Lcom/googlecode/leptonica/android/Box;I)V", "GetAdd_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_IHandler")]
        public virtual unsafe void Add(Pix p0, Box p1, int p2)
		{ 
			if (id_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I == IntPtr.Zero)
				id_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I = JNIEnv.GetMethodID(class_ref, "add", "(Lcom/googlecode/leptonica/android/Pix;Lcom/googlecode/leptonica/android/Box;I)V");
			try
			{
				// stackalloc keeps the argument block on the stack for this call only. That is why
				// the method is marked unsafe.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod(Handle, id_add_Lcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "add", "(Lcom/googlecode/leptonica/android/Pix;Lcom/googlecode/leptonica/android/Box;I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of addBox, which takes a Box handle and an int.
		/// </summary>
		static Delegate GetAddBox_Lcom_googlecode_leptonica_android_Box_IHandler()
		{
			if (cb_addBox_Lcom_googlecode_leptonica_android_Box_I == null)
				cb_addBox_Lcom_googlecode_leptonica_android_Box_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>) n_AddBox_Lcom_googlecode_leptonica_android_Box_I);
			return cb_addBox_Lcom_googlecode_leptonica_android_Box_I;
		}

		/// <summary>
		/// Wraps the incoming Box without taking ownership and forwards the int unchanged to the
		/// virtual AddBox.
		/// </summary>
		static void n_AddBox_Lcom_googlecode_leptonica_android_Box_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Box p0 = Java.Lang.Object.GetObject<Box>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddBox(p0, p1);
		}
		
        /// <summary>
        /// Passes a Box and an int, in that order, to the Java addBox method ("(Lcom/.../Box;I)V").
        /// Nothing is returned.
        /// </summary>
        [Register("addBox", "(Lcom/googlecode/leptonica/android/Box;I)V", "GetAddBox_Lcom_googlecode_leptonica_android_Box_IHandler")]
        public virtual unsafe void AddBox(Box p0, int p1)
		{ 
			if (id_addBox_Lcom_googlecode_leptonica_android_Box_I == IntPtr.Zero)
				id_addBox_Lcom_googlecode_leptonica_android_Box_I = JNIEnv.GetMethodID(class_ref, "addBox", "(Lcom/googlecode/leptonica/android/Box;I)V");
			try
			{
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod(Handle, id_addBox_Lcom_googlecode_leptonica_android_Box_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addBox", "(Lcom/googlecode/leptonica/android/Box;I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Same pattern as the AddBox handler, for addPix's Pix and int arguments.
		/// </summary>
		static Delegate GetAddPix_Lcom_googlecode_leptonica_android_Pix_IHandler()
		{
			if (cb_addPix_Lcom_googlecode_leptonica_android_Pix_I == null)
				cb_addPix_Lcom_googlecode_leptonica_android_Pix_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>) n_AddPix_Lcom_googlecode_leptonica_android_Pix_I);
			return cb_addPix_Lcom_googlecode_leptonica_android_Pix_I;
		}

		/// <summary>
		/// The Pix handle stays owned by Java. The managed wrapper only borrows it for the length
		/// of the call.
		/// </summary>
		static void n_AddPix_Lcom_googlecode_leptonica_android_Pix_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Pix p0 = Java.Lang.Object.GetObject<Pix>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddPix(p0, p1);
		}
		
        /// <summary>
        /// Builds a two-slot argument block for the Java addPix call, with the Pix first and the
        /// int second.
        /// </summary>
        [Register("addPix", "(Lcom/googlecode/leptonica/android/Pix;I)V", "GetAddPix_Lcom_googlecode_leptonica_android_Pix_IHandler")]
        public virtual unsafe void AddPix(Pix p0, int p1)
		{ 
			if (id_addPix_Lcom_googlecode_leptonica_android_Pix_I == IntPtr.Zero)
				id_addPix_Lcom_googlecode_leptonica_android_Pix_I = JNIEnv.GetMethodID(class_ref, "addPix", "(Lcom/googlecode/leptonica/android/Pix;I)V");
			try
			{
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod(Handle, id_addPix_Lcom_googlecode_leptonica_android_Pix_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addPix", "(Lcom/googlecode/leptonica/android/Pix;I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate used when Java calls copy on an object with a managed override.
		/// </summary>
		static Delegate GetCopyHandler()
		{
			if (cb_copy == null)
				cb_copy = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_Copy);
			return cb_copy;
		}

		/// <summary>
		/// Returns a new local reference to the Pixa the managed Copy produced, so Java receives a
		/// reference it owns.
		/// </summary>
		static IntPtr n_Copy(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.Copy());
		}

		/// <summary>
		/// Java returns a separate Pixa object, and the new managed wrapper takes over its local
		/// reference.
		/// </summary>
		[Register("copy", "()Lcom/googlecode/leptonica/android/Pixa;", "GetCopyHandler")]
        public virtual Pixa Copy()
		{
			if (id_copy == IntPtr.Zero)
				id_copy = JNIEnv.GetMethodID(class_ref, "copy", "()Lcom/googlecode/leptonica/android/Pixa;");
			try
			{
				if (GetType() == ThresholdType)
					return Java.Lang.Object.GetObject<Pixa>(JNIEnv.CallObjectMethod(Handle, id_copy), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Pixa>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "copy", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate signature: env and this, an int index, and an object handle as the result.
		/// </summary>
		static Delegate GetGetBox_IHandler()
		{
			if (cb_getBox_I == null)
				cb_getBox_I = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBox_I);
			return cb_getBox_I;
		}

		/// <summary>
		/// Converts the Box from the managed GetBox into a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetBox_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.GetBox(p0));
		}
		
        /// <summary>
        /// Passes p0 as a single JValue through the params overload instead of a stackalloc block.
        /// The Box wrapper owns the returned reference.
        /// </summary>
        [Register("getBox", "(I)Lcom/googlecode/leptonica/android/Box;", "GetGetBox_IHandler")]
        public virtual Box GetBox(int p0)
		{
			if (id_getBox_I == IntPtr.Zero)
				id_getBox_I = JNIEnv.GetMethodID(class_ref, "getBox", "(I)Lcom/googlecode/leptonica/android/Box;");
			try
			{
				if (GetType() == ThresholdType)
					return Java.Lang.Object.GetObject<Box>(JNIEnv.CallObjectMethod(Handle, id_getBox_I, new JValue(p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Box>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBox", "(I)Lcom/googlecode/leptonica/android/Box;"), new JValue(p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for getBoxGeometry(int), which returns a Java int[].
		/// </summary>
		static Delegate GetGetBoxGeometry_IHandler()
		{
			if (cb_getBoxGeometry_I == null)
				cb_getBoxGeometry_I = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBoxGeometry_I);
			return cb_getBoxGeometry_I;
		}

		/// <summary>
		/// JNIEnv.NewArray creates a Java int[] holding the managed array's elements, which is the
		/// shape Java expects back.
		/// </summary>
		static IntPtr n_GetBoxGeometry_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray(__this.GetBoxGeometry(p0));
		}
		
        /// <summary>
        /// JNIEnv.GetArray turns the returned Java int[] into a managed int[]. TransferLocalRef
        /// then releases the Java array's local reference.
        /// </summary>
        [Register("getBoxGeometry", "(I)[I", "GetGetBoxGeometry_IHandler")]
        public virtual int[] GetBoxGeometry(int p0)
		{
			if (id_getBoxGeometry_I == IntPtr.Zero)
				id_getBoxGeometry_I = JNIEnv.GetMethodID(class_ref, "getBoxGeometry", "(I)[I");
			try
			{
				if (GetType() == ThresholdType)
					return (int[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getBoxGeometry_I, new JValue(p0)), JniHandleOwnership.TransferLocalRef, typeof(int));
				else
					return (int[])JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBoxGeometry", "(I)[I"), new JValue(p0)), JniHandleOwnership.TransferLocalRef, typeof(int));
			} finally {
			}
		}

		/// <summary>
		/// Handler for the overload that takes a caller-supplied int[] and returns a boolean.
		/// </summary>
		static Delegate GetGetBoxGeometry_IarrayIHandler()
		{
			if (cb_getBoxGeometry_IarrayI == null)
				cb_getBoxGeometry_IarrayI = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, IntPtr, bool>) n_GetBoxGeometry_IarrayI);
			return cb_getBoxGeometry_IarrayI;
		}

		/// <summary>
		/// Java's array is read into a managed array, the override may write into it, and the
		/// results are copied back. Without the copy-back the Java caller would never see what the
		/// override wrote.
		/// </summary>
		static bool n_GetBoxGeometry_IarrayI(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int[] p1 = (int[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(int));
			bool __ret = __this.GetBoxGeometry(p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
			return __ret;
		}
		
        /// <summary>
        /// p1 works as an output buffer. It is copied into a temporary Java array, the Java method
        /// writes into that array, and the contents are copied back into p1 before the boolean
        /// result is returned.
        /// </summary>
        [Register("getBoxGeometry", "(I[I)Z", "GetGetBoxGeometry_IarrayIHandler")]
        public virtual unsafe bool GetBoxGeometry(int p0, int[] p1)
		{ 
			if (id_getBoxGeometry_IarrayI == IntPtr.Zero)
				id_getBoxGeometry_IarrayI = JNIEnv.GetMethodID(class_ref, "getBoxGeometry", "(I[I)Z");
			// Created before the try block so that the finally clause can release this temporary
			// array's local reference.
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try
			{
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod(Handle, id_getBoxGeometry_IarrayI, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBoxGeometry", "(I[I)Z"), __args);
				// Copies only when the caller supplied an array, because a null p1 has nothing to
				// receive the results.
				if (p1 != null)
					JNIEnv.CopyArray(native_p1, p1); 
				return __ret;
			} finally {
				// Frees the temporary array's local reference right away, so repeated calls on one
				// thread do not pile up references.
				if (p1 != null)
					JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for getBoxRect(int), which returns an Android Rect.
		/// </summary>
		static Delegate GetGetBoxRect_IHandler()
		{
			if (cb_getBoxRect_I == null)
				cb_getBoxRect_I = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBoxRect_I);
			return cb_getBoxRect_I;
		}

		/// <summary>
		/// Wraps the managed Rect from GetBoxRect in a new local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetBoxRect_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.GetBoxRect(p0));
		}
		
        /// <summary>
        /// Returns the Java getBoxRect result for index p0 as a managed Rect. Java's null comes
        /// back as null.
        /// </summary>
        [Register("getBoxRect", "(I)Landroid/graphics/Rect;", "GetGetBoxRect_IHandler")]
        public virtual global::Android.Graphics.Rect GetBoxRect(int p0)
		{
			if (id_getBoxRect_I == IntPtr.Zero)
				id_getBoxRect_I = JNIEnv.GetMethodID(class_ref, "getBoxRect", "(I)Landroid/graphics/Rect;");
			try
			{
				if (GetType() == ThresholdType)
					return Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(JNIEnv.CallObjectMethod(Handle, id_getBoxRect_I, new JValue(p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getBoxRect", "(I)Landroid/graphics/Rect;"), new JValue(p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for getPix(int), which returns a Pix handle.
		/// </summary>
		static Delegate GetGetPix_IHandler()
		{
			if (cb_getPix_I == null)
				cb_getPix_I = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, IntPtr>) n_GetPix_I);
			return cb_getPix_I;
		}

		/// <summary>
		/// Passes the managed GetPix result back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetPix_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.GetPix(p0));
		}
		
        /// <summary>
        /// The Pix wrapper owns the reference Java returns for index p0. Disposing it releases only
        /// that reference.
        /// </summary>
        [Register("getPix", "(I)Lcom/googlecode/leptonica/android/Pix;", "GetGetPix_IHandler")]
        public virtual Pix GetPix(int p0)
		{
			if (id_getPix_I == IntPtr.Zero)
				id_getPix_I = JNIEnv.GetMethodID(class_ref, "getPix", "(I)Lcom/googlecode/leptonica/android/Pix;");
			try
			{
				if (GetType() == ThresholdType)
					return Java.Lang.Object.GetObject<Pix>(JNIEnv.CallObjectMethod(Handle, id_getPix_I, new JValue(p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Pix>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getPix", "(I)Lcom/googlecode/leptonica/android/Pix;"), new JValue(p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate used when Java asks this object for its iterator.
		/// </summary>
		static Delegate GetIteratorHandler()
		{
			if (cb_iterator == null)
				cb_iterator = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_Iterator);
			return cb_iterator;
		}

		/// <summary>
		/// Returns the managed iterator's handle so that Java can keep calling hasNext and next on
		/// it.
		/// </summary>
		static IntPtr n_Iterator(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.Iterator());
		}

		/// <summary>
		/// Satisfies IIterable. The Java object is wrapped as IIterator, so its methods run in
		/// Java.
		/// </summary>
		[Register("iterator", "()Ljava/util/Iterator;", "GetIteratorHandler")]
        public virtual global::Java.Util.IIterator Iterator()
		{
			if (id_iterator == IntPtr.Zero)
				id_iterator = JNIEnv.GetMethodID(class_ref, "iterator", "()Ljava/util/Iterator;");
			try
			{
				if (GetType() == ThresholdType)
					return Java.Lang.Object.GetObject<global::Java.Util.IIterator>(JNIEnv.CallObjectMethod(Handle, id_iterator), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::Java.Util.IIterator>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "iterator", "()Ljava/util/Iterator;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The delegate returns bool to match the "Z" result in join's descriptor.
		/// </summary>
		static Delegate GetJoin_Lcom_googlecode_leptonica_android_Pixa_Handler()
		{
			if (cb_join_Lcom_googlecode_leptonica_android_Pixa_ == null)
				cb_join_Lcom_googlecode_leptonica_android_Pixa_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>) n_Join_Lcom_googlecode_leptonica_android_Pixa_);
			return cb_join_Lcom_googlecode_leptonica_android_Pixa_;
		}

		/// <summary>
		/// The other Pixa is wrapped without taking ownership, and the boolean from Join goes
		/// straight back to Java.
		/// </summary>
		static bool n_Join_Lcom_googlecode_leptonica_android_Pixa_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Pixa p0 = Java.Lang.Object.GetObject<Pixa>(native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Join(p0);
			return __ret;
		}
		
        /// <summary>
        /// Passes the other Pixa to the Java join method and returns its boolean result unchanged.
        /// </summary>
        [Register("join", "(Lcom/googlecode/leptonica/android/Pixa;)Z", "GetJoin_Lcom_googlecode_leptonica_android_Pixa_Handler")]
        public virtual bool Join(Pixa p0)
		{ 
			if (id_join_Lcom_googlecode_leptonica_android_Pixa_ == IntPtr.Zero)
				id_join_Lcom_googlecode_leptonica_android_Pixa_ = JNIEnv.GetMethodID(class_ref, "join", "(Lcom/googlecode/leptonica/android/Pixa;)Z");
			try
			{
				bool __ret;
				if (GetType () == ThresholdType) 
					__ret = JNIEnv.CallBooleanMethod(Handle, id_join_Lcom_googlecode_leptonica_android_Pixa_, new JValue(p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "join", "(Lcom/googlecode/leptonica/android/Pixa;)Z"), new JValue(p0));
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for mergeAndReplacePix, which takes two ints and returns nothing.
		/// </summary>
		static Delegate GetMergeAndReplacePix_IIHandler()
		{
			if (cb_mergeAndReplacePix_II == null)
				cb_mergeAndReplacePix_II = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, int>) n_MergeAndReplacePix_II);
			return cb_mergeAndReplacePix_II;
		}

		/// <summary>
		/// Both indices arrive as plain ints and go unchanged to the virtual method.
		/// </summary>
		static void n_MergeAndReplacePix_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MergeAndReplacePix(p0, p1);
		}
		
        /// <summary>
        /// The two ints fill the JValue slots in order. Their meaning and valid ranges are decided
        /// by the Java method.
        /// </summary>
        [Register("mergeAndReplacePix", "(II)V", "GetMergeAndReplacePix_IIHandler")]
        public virtual unsafe void MergeAndReplacePix(int p0, int p1)
		{ 
			if (id_mergeAndReplacePix_II == IntPtr.Zero)
				id_mergeAndReplacePix_II = JNIEnv.GetMethodID(class_ref, "mergeAndReplacePix", "(II)V");
			try
			{
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod(Handle, id_mergeAndReplacePix_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "mergeAndReplacePix", "(II)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed recycle call, which takes no arguments.
		/// </summary>
		static Delegate GetRecycleHandler()
		{
			if (cb_recycle == null)
				cb_recycle = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_Recycle);
			return cb_recycle;
		}

		/// <summary>
		/// Finds the managed instance for the Java handle and calls its Recycle.
		/// </summary>
		static void n_Recycle(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Recycle();
		}

		/// <summary>
		/// Calls the Java recycle method. This managed wrapper and its Handle stay in place
		/// afterward.
		/// </summary>
		[Register("recycle", "()V", "GetRecycleHandler")]
        public virtual void Recycle()
		{
			if (id_recycle == IntPtr.Zero)
				id_recycle = JNIEnv.GetMethodID(class_ref, "recycle", "()V");
			try
			{
				if (GetType() == ThresholdType)
					JNIEnv.CallVoidMethod(Handle, id_recycle);
				else
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "recycle", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// The delegate's shape follows replacePix: an int, then Pix and Box handles, with no
		/// result.
		/// </summary>
		static Delegate GetReplacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_Handler()
		{
			if (cb_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_ == null)
				cb_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_ReplacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_);
			return cb_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_;
		}

		/// <summary>
		/// The Pix and Box are borrowed with DoNotTransfer, and the int index passes through
		/// unchanged.
		/// </summary>
		static void n_ReplacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Pix p1 = Java.Lang.Object.GetObject<Pix>(native_p1, JniHandleOwnership.DoNotTransfer);
			Box p2 = Java.Lang.Object.GetObject<Box>(native_p2, JniHandleOwnership.DoNotTransfer);
			__this.ReplacePix(p0, p1, p2);
		}
		
        /// <summary>
        /// The argument order must stay int, Pix, Box to match the descriptor
        /// "(ILcom/.../Pix;Lcom/.../Box;)V".
        /// </summary>
        [Register("replacePix", "(ILcom/googlecode/leptonica/android/Pix;Lcom/googlecode/leptonica/android/Box;)V", "GetReplacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_Handler")]
        public virtual unsafe void ReplacePix(int p0, Pix p1, Box p2)
		{ 
			if (id_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_ == IntPtr.Zero)
				id_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_ = JNIEnv.GetMethodID(class_ref, "replacePix", "(ILcom/googlecode/leptonica/android/Pix;Lcom/googlecode/leptonica/android/Box;)V");
			try
			{
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod(Handle, id_replacePix_ILcom_googlecode_leptonica_android_Pix_Lcom_googlecode_leptonica_android_Box_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "replacePix", "(ILcom/googlecode/leptonica/android/Pix;Lcom/googlecode/leptonica/android/Box;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for size, which returns a Java int.
		/// </summary>
		static Delegate GetSizeHandler()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>) n_Size);
			return cb_size;
		}

		/// <summary>
		/// Returns the managed Size result as the Java int.
		/// </summary>
		static int n_Size(IntPtr jnienv, IntPtr native__this)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size();
		}

		/// <summary>
		/// Calls Java on every call, so a later AddPix or Join is reflected the next time this is
		/// read.
		/// </summary>
		[Register("size", "()I", "GetSizeHandler")]
        public virtual int Size()
		{
			if (id_size == IntPtr.Zero)
				id_size = JNIEnv.GetMethodID(class_ref, "size", "()I");
			try
			{
				if (GetType() == ThresholdType)
					return JNIEnv.CallIntMethod(Handle, id_size);
				else
					return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "size", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for sort, which takes two ints and returns a Pixa handle.
		/// </summary>
		static Delegate GetSort_IIHandler()
		{
			if (cb_sort_II == null)
				cb_sort_II = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, int, IntPtr>) n_Sort_II);
			return cb_sort_II;
		}

		/// <summary>
		/// Returns the sorted Pixa to Java as a new local reference.
		/// </summary>
		static IntPtr n_Sort_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.Sort(p0, p1));
		}
		
        /// <summary>
        /// Wraps the Pixa that Java returns. Whether it is this same Java object or a different one
        /// is decided by the Java code.
        /// </summary>
        [Register("sort", "(II)Lcom/googlecode/leptonica/android/Pixa;", "GetSort_IIHandler")]
        public virtual Pixa Sort(int p0, int p1)
		{
			if (id_sort_II == IntPtr.Zero)
				id_sort_II = JNIEnv.GetMethodID(class_ref, "sort", "(II)Lcom/googlecode/leptonica/android/Pixa;");
			try
			{
				if (GetType() == ThresholdType)
					return Java.Lang.Object.GetObject<Pixa>(JNIEnv.CallObjectMethod(Handle, id_sort_II, new JValue(p0), new JValue(p1)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Pixa>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "sort", "(II)Lcom/googlecode/leptonica/android/Pixa;"), new JValue(p0), new JValue(p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for writeToFileRandomCmap, which takes a java.io.File.
		/// </summary>
		static Delegate GetWriteToFileRandomCmap_Ljava_io_File_Handler()
		{
			if (cb_writeToFileRandomCmap_Ljava_io_File_ == null)
				cb_writeToFileRandomCmap_Ljava_io_File_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>) n_WriteToFileRandomCmap_Ljava_io_File_);
			return cb_writeToFileRandomCmap_Ljava_io_File_;
		}

		/// <summary>
		/// The File is wrapped without taking ownership, and the boolean result goes back to Java.
		/// </summary>
		static bool n_WriteToFileRandomCmap_Ljava_io_File_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Pixa __this = Java.Lang.Object.GetObject<Pixa>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			File p0 = Java.Lang.Object.GetObject<File>(native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.WriteToFileRandomCmap(p0);
			return __ret;
		}
		
        /// <summary>
        /// Passes the Java File to writeToFileRandomCmap and returns the boolean the Java method
        /// reports.
        /// </summary>
        [Register("writeToFileRandomCmap", "(Ljava/io/File;)Z", "GetWriteToFileRandomCmap_Ljava_io_File_Handler")]
        public virtual bool WriteToFileRandomCmap(File p0)
		{ 
			if (id_writeToFileRandomCmap_Ljava_io_File_ == IntPtr.Zero)
				id_writeToFileRandomCmap_Ljava_io_File_ = JNIEnv.GetMethodID(class_ref, "writeToFileRandomCmap", "(Ljava/io/File;)Z");
			try
			{
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod(Handle, id_writeToFileRandomCmap_Ljava_io_File_, new JValue(p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "writeToFileRandomCmap", "(Ljava/io/File;)Z"), new JValue(p0));
				return __ret;
			} finally {
			}
		}
		
		/// <summary>
		/// Binds to the nested Java class, which JNI names as outer$inner. It implements IIterator
		/// so that Iterator() results can be used as Java iterators.
		/// </summary>
		[global::Android.Runtime.Register("com/googlecode/leptonica/android/Pixa$PixIterator", DoNotGenerateAcw=true)]
		public class PixIterator : global::Java.Lang.Object, global::Java.Util.IIterator
		{
			/// <summary>
			/// Has its own class handle and method caches, separate from the outer Pixa's, because
			/// these are methods of a different Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			static Delegate cb_hasNext;
			static IntPtr id_hasNext;
			static Delegate cb_next;
			static IntPtr id_next;
			static Delegate cb_remove;
			static IntPtr id_remove;

			/// <summary>
			/// Wraps a Java iterator reference, usually one returned by Pixa.Iterator().
			/// </summary>
			protected PixIterator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Looks up the nested class by its JNI name and stores it in this class's own
			/// java_class_handle.
			/// </summary>
			internal static IntPtr class_ref
			{
				get
				{
					return JNIEnv.FindClass("com/googlecode/leptonica/android/Pixa$PixIterator", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used for nonvirtual calls from managed subclasses of the iterator.
			/// </summary>
			protected override IntPtr ThresholdClass
			{
				get
				{
					return class_ref;
				}
			}

			/// <summary>
			/// An exact PixIterator takes the virtual path, and subclasses take the nonvirtual one.
			/// </summary>
			protected override Type ThresholdType
			{
				get
				{
					return typeof(PixIterator);
				}
			}

			/// <summary>
			/// Delegate for the Java-to-managed hasNext call.
			/// </summary>
			static Delegate GetHasNextHandler()
			{
				if (cb_hasNext == null)
					cb_hasNext = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_HasNext);
				return cb_hasNext;
			}

			/// <summary>
			/// Finds the managed iterator for the handle and reads its HasNext property.
			/// </summary>
			static bool n_HasNext(IntPtr jnienv, IntPtr native__this)
			{
				PixIterator __this = Java.Lang.Object.GetObject<PixIterator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.HasNext;
			}

			/// <summary>
			/// Each read calls Java hasNext, so the answer follows the Java iterator's current
			/// position.
			/// </summary>
			public virtual bool HasNext
			{
				[global::Android.Runtime.Register("hasNext", "()Z", "GetHasNextHandler")]
				get
				{
					if (id_hasNext == IntPtr.Zero)
						id_hasNext = JNIEnv.GetMethodID(class_ref, "hasNext", "()Z");
					try
					{
						if (GetType() == ThresholdType)
							return JNIEnv.CallBooleanMethod(Handle, id_hasNext);
						else
							return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "hasNext", "()Z"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate for next. Its return is an object handle for the next element.
			/// </summary>
			static Delegate GetNextHandler()
			{
				if (cb_next == null)
					cb_next = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_Next);
				return cb_next;
			}

			/// <summary>
			/// Returns the managed Next result to Java as a new local reference.
			/// </summary>
			static IntPtr n_Next(IntPtr jnienv, IntPtr native__this)
			{
				PixIterator __this = Java.Lang.Object.GetObject<PixIterator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(__this.Next());
			}
			
			/// <summary>
			/// Java declares this method as returning Pix, but IIterator.Next needs
			/// Java.Lang.Object, so callers convert the result before using it as a Pix.
			/// </summary>
			[global::Android.Runtime.Register("next", "()Lcom/googlecode/leptonica/android/Pix;", "GetNextHandler")]
			public virtual global::Java.Lang.Object Next()
			{
				if (id_next == IntPtr.Zero)
					id_next = JNIEnv.GetMethodID(class_ref, "next", "()Lcom/googlecode/leptonica/android/Pix;");
				try
				{
					if (GetType() == ThresholdType)
						return Java.Lang.Object.GetObject<Java.Lang.Object>(JNIEnv.CallObjectMethod(Handle, id_next), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<Java.Lang.Object>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "next", "()Lcom/googlecode/leptonica/android/Pix;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for the iterator's remove, which takes no arguments.
			/// </summary>
			static Delegate GetRemoveHandler()
			{
				if (cb_remove == null)
					cb_remove = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_Remove);
				return cb_remove;
			}

			/// <summary>
			/// Calls the managed Remove for the iterator instance behind this handle.
			/// </summary>
			static void n_Remove(IntPtr jnienv, IntPtr native__this)
			{
				PixIterator __this = Java.Lang.Object.GetObject<PixIterator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Remove();
			}
			
			/// <summary>
			/// Calls the Java remove method. Its effect and any exception it throws come from the
			/// Java iterator.
			/// </summary>
			[global::Android.Runtime.Register("remove", "()V", "GetRemoveHandler")]
			public virtual void Remove()
			{
				if (id_remove == IntPtr.Zero)
					id_remove = JNIEnv.GetMethodID(class_ref, "remove", "()V");
				try
				{
					if (GetType() == ThresholdType)
						JNIEnv.CallVoidMethod(Handle, id_remove);
					else
						JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "remove", "()V"));
				} finally {
				}
			}
		}
	}
}
