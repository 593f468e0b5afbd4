// Stand-in for Mono.Android: Android.Runtime.JNIEnv, a JNI without a Java VM. The "Java side" is plain C# classes named as
// the Java ones ("a/b/C$D" is the C# type a.b.C+D: tess-two's com.googlecode..., this assembly's java.io.File,
// java.util.ArrayList, android.graphics.Rect...; java/lang/String is System.String, Java arrays are C# arrays).
// A handle (local or global reference) is an IntPtr into a table of those objects, counted per object; a class handle
// holds the System.Type. Method IDs index a table of the reflected methods, found by Java name and signature.
// Nothing is garbage-collected across the boundary: a peer keeps its Java object until the peer is disposed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	/// <summary>
	/// Only boolean, int, float and reference slots share the one field; Mono.Android's JValue also
	/// has constructors for byte, char, short, long and double values.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] internal byte z;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal IntPtr l;

		public JValue (bool value) : this () { z = value ? (byte) 1 : (byte) 0; }
		public JValue (int value) : this () { i = value; }
		public JValue (float value) : this () { f = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	public static class JNIEnv
	{
		sealed class Ref { public object Target; public int Count; }
		sealed class Member { public MethodBase Info; public Type[] Params; }

		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, Ref> refs = new Dictionary<IntPtr, Ref> ();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		static readonly ConditionalWeakTable<object, Java.Lang.Object> peers = new ConditionalWeakTable<object, Java.Lang.Object> ();
		static readonly List<Member> members = new List<Member> ();
		static readonly Dictionary<string, IntPtr> memberIds = new Dictionary<string, IntPtr> ();
		static Dictionary<string, List<Type>> peerTypes;
		static long lastHandle = 0x1000;

		static JNIEnv ()
		{
			AppDomain.CurrentDomain.AssemblyLoad += (s, e) => { lock (gate) peerTypes = null; };
		}

		// ---- handle table ----

		internal static IntPtr NewRef (object target)
		{
			if (target == null)
				return IntPtr.Zero;
			lock (gate) {
				if (handles.TryGetValue (target, out IntPtr h)) {
					refs [h].Count++;
					return h;
				}
				// Handles step by 8 from 0x1000, and one object keeps a single handle while any
				// reference to it lives, so a second NewRef for it returns the same value with its
				// count raised; JNI makes no such promise and compares objects with IsSameObject.
				h = new IntPtr (lastHandle += 8);
				refs [h] = new Ref { Target = target, Count = 1 };
				handles [target] = h;
				return h;
			}
		}

		internal static object Peek (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate) {
				if (!refs.TryGetValue (handle, out Ref r))
					throw new ArgumentException ($"Invalid JNI handle 0x{handle.ToInt64 ():x}.", nameof (handle));
				return r.Target;
			}
		}

		static void DeleteRef (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (gate) {
				// There is no local or global kind: both deletes drop the same per-object count,
				// the entry goes only when it reaches zero, and a zero or unknown handle is
				// ignored.
				if (refs.TryGetValue (handle, out Ref r) && --r.Count == 0) {
					refs.Remove (handle);
					handles.Remove (r.Target);
				}
			}
		}

		public static IntPtr NewGlobalRef (IntPtr jobject) => NewRef (Peek (jobject));
		public static void DeleteGlobalRef (IntPtr jobject) => DeleteRef (jobject);
		public static void DeleteLocalRef (IntPtr jobject) => DeleteRef (jobject);

		/// <summary>
		/// Unlike a JNI local reference, this is a counted reference that nothing frees when a call
		/// returns; it stays in the table until deleted.
		/// </summary>
		public static IntPtr ToLocalJniHandle (IJavaObject value)
			=> value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : NewGlobalRef (value.Handle);

		// ---- peers ----

		internal static void RegisterPeer (IntPtr handle, Java.Lang.Object peer)
		{
			lock (gate) peers.AddOrUpdate (Peek (handle), peer);
		}

		internal static void UnregisterPeer (IntPtr handle, Java.Lang.Object peer)
		{
			object target = Peek (handle);
			lock (gate) {
				if (peers.TryGetValue (target, out var p) && p == peer)
					peers.Remove (target);
			}
		}

		// The peer of the Java object behind handle: the one it has, else a new one of the C# type registered
		// ([Register]) for its Java class (or a Java superclass) that is a wanted, made by its (IntPtr, JniHandleOwnership) ctor.
		internal static IJavaObject GetPeer (IntPtr handle, JniHandleOwnership transfer, Type wanted)
		{
			if (handle == IntPtr.Zero)
				return null;
			object target = Peek (handle);
			Java.Lang.Object peer;
			lock (gate) peers.TryGetValue (target, out peer);
			if (peer != null && wanted.IsInstanceOfType (peer)) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					DeleteLocalRef (handle);
				return peer;
			}
			Type type = PeerType (target.GetType (), wanted);
			return (IJavaObject) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new object [] { handle, transfer }, null);
		}

		static Type PeerType (Type javaType, Type wanted)
		{
			for (Type t = javaType; t != null; t = t.BaseType) {
				string name = JavaName (t);
				foreach (Type candidate in RegisteredTypes (name))
					if (!candidate.IsInterface && !candidate.IsAbstract && wanted.IsAssignableFrom (candidate))
						return candidate;
			}
			if (!wanted.IsInterface && !wanted.IsAbstract)
				return wanted;
			throw new InvalidCastException ($"No peer type for Java class '{JavaName (javaType)}' that is a {wanted}.");
		}

		static List<Type> RegisteredTypes (string javaName)
		{
			lock (gate) {
				if (peerTypes == null) {
					peerTypes = new Dictionary<string, List<Type>> ();
					string self = typeof (JNIEnv).Assembly.GetName ().Name;
					foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies ()) {
						if (asm.IsDynamic || (asm != typeof (JNIEnv).Assembly && !asm.GetReferencedAssemblies ().Any (n => n.Name == self)))
							continue;
						Type [] types;
						try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray (); }
						foreach (Type t in types) {
							var reg = t.IsGenericTypeDefinition ? null : t.GetCustomAttribute<RegisterAttribute> (false);
							if (reg == null)
								continue;
							if (!peerTypes.TryGetValue (reg.Name, out var list))
								peerTypes [reg.Name] = list = new List<Type> ();
							list.Add (t);
						}
					}
				}
				return peerTypes.TryGetValue (javaName, out var found) ? found : new List<Type> ();
			}
		}

		// Java values <-> C# values: peers become their Java objects, strings stay strings.
		internal static IntPtr ToJava (object value)
			=> value is IJavaObject peer ? NewGlobalRef (peer.Handle) : NewRef (value);

		internal static object FromJava (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (typeof (IJavaObject).IsAssignableFrom (type))
				return GetPeer (handle, transfer, type);
			object value = Peek (handle);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (handle);
			return value;
		}

		// ---- classes ----

		static string JavaName (Type t)
			=> t == typeof (string) ? "java/lang/String" : t == typeof (object) ? "java/lang/Object" : t.FullName.Replace ('.', '/').Replace ('+', '$');

		static Type ClassFor (string jniName)
		{
			if (jniName == "java/lang/String")
				return typeof (string);
			if (jniName == "java/lang/Object")
				return typeof (object);
			string name = jniName.Replace ('/', '.').Replace ('$', '+');
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type t = asm.IsDynamic ? null : asm.GetType (name);
				if (t != null)
					return t;
			}
			// A com/googlecode class that no loaded assembly has yet is looked up by loading the
			// tess-two assembly by name; any other unknown class throws InvalidOperationException
			// carrying the Java error's name, not a Java.Lang exception.
			if (jniName.StartsWith ("com/googlecode/")) {
				Type t = Assembly.Load ("tess-two").GetType (name);
				if (t != null)
					return t;
			}
			throw new InvalidOperationException ($"java.lang.NoClassDefFoundError: {jniName}");
		}

		public static IntPtr FindClass (string classname) => NewRef (ClassFor (classname));

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass (IntPtr jobject) => NewRef (Peek (jobject).GetType ());

		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass) => ((Type) Peek (jclass)).IsInstanceOfType (Peek (jobject));

		public static string GetClassNameFromInstance (IntPtr jobject) => JavaName (Peek (jobject).GetType ()).Replace ('/', '.');

		// ---- signatures and member IDs ----

		static Type ParseType (string sig, int i, out int next)
		{
			char c = sig [i++];
			next = i;
			switch (c) {
			case 'Z': return typeof (bool);
			case 'B': return typeof (byte);
			case 'I': return typeof (int);
			case 'F': return typeof (float);
			case '[': return ParseType (sig, i, out next).MakeArrayType ();
			case 'L':
				int end = sig.IndexOf (';', i);
				next = end + 1;
				return ClassFor (sig.Substring (i, end - i));
			}
			throw new ArgumentException ($"Bad JNI signature '{sig}'.");
		}

		static Type [] ParseParameters (string sig)
		{
			var list = new List<Type> ();
			int i = 1;
			while (sig [i] != ')')
				list.Add (ParseType (sig, i, out i));
			return list.ToArray ();
		}

		static IntPtr MemberId (IntPtr jclass, string name, string sig, bool isStatic)
		{
			var type = (Type) Peek (jclass);
			string key = $"{type.AssemblyQualifiedName}|{name}|{sig}|{isStatic}";
			lock (gate) {
				if (memberIds.TryGetValue (key, out IntPtr id))
					return id;
			}
			var flags = BindingFlags.Public | BindingFlags.NonPublic | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			Type [] ps = ParseParameters (sig);
			MethodBase info = name == "<init>" ? type.GetConstructor (flags, null, ps, null) : type.GetMethod (name, flags, null, ps, null);
			// A missing method or constructor throws InvalidOperationException naming
			// NoSuchMethodError, rather than a Java.Lang exception.
			if (info == null)
				throw new InvalidOperationException ($"java.lang.NoSuchMethodError: {JavaName (type)}.{name}{sig}");
			lock (gate) {
				members.Add (new Member { Info = info, Params = ps });
				var id = new IntPtr (members.Count);
				memberIds [key] = id;
				return id;
			}
		}

		static Member GetMember (IntPtr id)
		{
			lock (gate) return members [(int) id - 1];
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => MemberId (kls, name, signature, false);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => MemberId (kls, name, signature, true);

		// ---- calls ----

		static unsafe object Invoke (IntPtr jobject, IntPtr methodId, JValue* args)
		{
			Member m = GetMember (methodId);
			var values = new object [m.Params.Length];
			for (int k = 0; k < values.Length; k++) {
				Type t = m.Params [k];
				JValue v = args [k];
				values [k] = t == typeof (bool) ? v.z != 0 : t == typeof (int) ? v.i : t == typeof (float) ? v.f : Peek (v.l);
			}
			try {
				return m.Info is ConstructorInfo ctor ? ctor.Invoke (values) : m.Info.Invoke (Peek (jobject), values);
			} catch (TargetInvocationException e) {
				// The called method's own exception is rethrown with its stack trace kept, so
				// callers see the C# exception itself instead of a Java.Lang.Throwable peer.
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		static unsafe object Invoke (IntPtr jobject, IntPtr methodId, JValue [] args)
		{
			fixed (JValue* p = args)
				return Invoke (jobject, methodId, p);
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => NewRef (Invoke (jobject, jmethod, parms));
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => NewRef (Invoke (jobject, jmethod, parms));
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool) Invoke (jobject, jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (bool) Invoke (jobject, jmethod, parms);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (int) Invoke (jobject, jmethod, parms);
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (long) Invoke (jobject, jmethod, parms);
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Invoke (jobject, jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Invoke (jobject, jmethod, parms);

		// Non-virtual calls (a C# subclass of a binding type calling its Java base): the Java-side classes here have no
		// Java subclasses, so the method found on the class is the one to run.
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallObjectMethod (jobject, jmethod, parms);
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallObjectMethod (jobject, jmethod, parms);
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallBooleanMethod (jobject, jmethod, parms);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallBooleanMethod (jobject, jmethod, parms);
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallIntMethod (jobject, jmethod, parms);
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallLongMethod (jobject, jmethod, parms);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallVoidMethod (jobject, jmethod, parms);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallVoidMethod (jobject, jmethod, parms);

		/// <summary>
		/// The class handle is not used: the method ID alone selects the static method.
		/// </summary>
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => NewRef (Invoke (IntPtr.Zero, jmethod, parms));

		// ---- object creation: Start runs the Java constructor, Finish has nothing left to do ----

		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
			=> NewRef (Invoke (IntPtr.Zero, constructorId, constructorParameters));
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters)
			=> NewRef (Invoke (IntPtr.Zero, constructorId, constructorParameters));

		// For a C# subclass of a binding type: the Java class is the one its nearest [Register]ed base names.
		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			IntPtr jclass = RegisteredClass (type);
			try {
				return StartCreateInstance (jclass, GetMethodID (jclass, "<init>", jniCtorSignature), constructorParameters);
			} finally {
				DeleteLocalRef (jclass);
			}
		}

		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				return StartCreateInstance (type, jniCtorSignature, p);
		}

		static IntPtr RegisteredClass (Type type)
		{
			while (type.GetCustomAttribute<RegisterAttribute> (false) == null)
				type = type.BaseType;
			return FindClass (type.GetCustomAttribute<RegisterAttribute> (false).Name);
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters) { }

		// ---- strings and arrays ----

		public static IntPtr NewString (string text) => NewRef (text);

		public static string GetString (IntPtr value, JniHandleOwnership transfer) => (string) FromJava (value, transfer, typeof (string));

		// A Java array (here of ints or bytes, all the binding passes) is a copy.
		public static IntPtr NewArray<T> (T [] array) => array == null ? IntPtr.Zero : NewRef (array.Clone ());

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var source = (Array) Peek (array_ptr);
			if (source == null)
				return null;
			Array result = Array.CreateInstance (element_type, source.Length);
			Array.Copy (source, result, source.Length);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (array_ptr);
			return result;
		}

		public static void CopyArray (IntPtr src, Array dest) => Array.Copy ((Array) Peek (src), dest, dest.Length);
		public static void CopyArray (Array src, IntPtr dest) => Array.Copy (src, (Array) Peek (dest), src.Length);
	}
}
