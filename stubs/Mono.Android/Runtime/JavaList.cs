// Stand-in for Mono.Android: Android.Runtime.JavaList<T>, an IList<T> peer of a Java-side java.util.ArrayList (also here),
// its elements read and written through JNIEnv.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList<T> : Java.Lang.Object, IList<T>
	{
		static IntPtr java_class_handle;
		static IntPtr class_ref => JNIEnv.FindClass ("java/util/ArrayList", ref java_class_handle);
		static IntPtr Id (string name, string sig) => JNIEnv.GetMethodID (class_ref, name, sig);

		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public JavaList () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			SetHandle (JNIEnv.StartCreateInstance (class_ref, Id ("<init>", "()V")), JniHandleOwnership.TransferLocalRef);
		}

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
			=> handle == IntPtr.Zero ? null : (IList<T>) Java.Lang.Object.GetObject<JavaList<T>> (handle, transfer);

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			if (items is JavaList<T> peer)
				return JNIEnv.ToLocalJniHandle (peer);
			using (var list = new JavaList<T> ()) {
				foreach (T item in items)
					list.Add (item);
				return JNIEnv.ToLocalJniHandle (list);
			}
		}

		static T Get (IntPtr handle) => (T) JNIEnv.FromJava (handle, JniHandleOwnership.TransferLocalRef, typeof (T));

		// Runs a Java method with the element (as a new local reference, released after) as its last argument.
		void CallWith (T item, Action<IntPtr> call)
		{
			IntPtr native_item = JNIEnv.ToJava (item);
			try {
				call (native_item);
			} finally {
				JNIEnv.DeleteLocalRef (native_item);
			}
		}

		public int Count => JNIEnv.CallIntMethod (Handle, Id ("size", "()I"));
		public bool IsReadOnly => false;

		public T this [int index] {
			get => Get (JNIEnv.CallObjectMethod (Handle, Id ("get", "(I)Ljava/lang/Object;"), new JValue (index)));
			set => CallWith (value, v => JNIEnv.DeleteLocalRef (JNIEnv.CallObjectMethod (Handle, Id ("set", "(ILjava/lang/Object;)Ljava/lang/Object;"), new JValue (index), new JValue (v))));
		}

		public void Add (T item) => CallWith (item, v => JNIEnv.CallBooleanMethod (Handle, Id ("add", "(Ljava/lang/Object;)Z"), new JValue (v)));
		public void Insert (int index, T item) => CallWith (item, v => JNIEnv.CallVoidMethod (Handle, Id ("add", "(ILjava/lang/Object;)V"), new JValue (index), new JValue (v)));
		public void RemoveAt (int index) => JNIEnv.DeleteLocalRef (JNIEnv.CallObjectMethod (Handle, Id ("remove", "(I)Ljava/lang/Object;"), new JValue (index)));
		public void Clear () => JNIEnv.CallVoidMethod (Handle, Id ("clear", "()V"));

		public int IndexOf (T item)
		{
			for (int i = 0, n = Count; i < n; i++)
				if (EqualityComparer<T>.Default.Equals (this [i], item))
					return i;
			return -1;
		}

		public bool Contains (T item) => IndexOf (item) >= 0;

		public bool Remove (T item)
		{
			int i = IndexOf (item);
			if (i >= 0)
				RemoveAt (i);
			return i >= 0;
		}

		public void CopyTo (T[] array, int arrayIndex)
		{
			for (int i = 0, n = Count; i < n; i++)
				array [arrayIndex + i] = this [i];
		}

		public IEnumerator<T> GetEnumerator ()
		{
			for (int i = 0, n = Count; i < n; i++)
				yield return this [i];
		}

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}
}

namespace java.util
{
	public class ArrayList
	{
		readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object> ();

		public int size () => items.Count;
		public object get (int index) => items [index];
		public object set (int index, object element) { object old = items [index]; items [index] = element; return old; }
		public bool add (object element) { items.Add (element); return true; }
		public void add (int index, object element) => items.Insert (index, element);
		public object remove (int index) { object old = items [index]; items.RemoveAt (index); return old; }
		public void clear () => items.Clear ();
	}
}
