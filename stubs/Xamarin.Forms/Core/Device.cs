// Stand-in for Xamarin.Forms: Device (this is Android), DependencyService with [assembly: Dependency].
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
	public static class Device
	{
		public static T OnPlatform<T> (T iOS, T Android, T WinPhone) => Android;

		// the host opens it (the start prints it)
		public static void OpenUri (Uri uri) => FormsHost.OpenUri?.Invoke (uri);

		public static void BeginInvokeOnMainThread (Action action) => MainLoop.Post (action);
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class DependencyAttribute : Attribute
	{
		public DependencyAttribute (Type implementor) { Implementor = implementor; }
		public Type Implementor { get; }
	}

	public static class DependencyService
	{
		static readonly Dictionary<Type, object> instances = new Dictionary<Type, object> ();

		// one instance per interface, of the first [assembly: Dependency] type of the loaded assemblies that implements it
		public static T Get<T> () where T : class
		{
			lock (instances) {
				if (!instances.TryGetValue (typeof (T), out var instance)) {
					var type = AppDomain.CurrentDomain.GetAssemblies ()
						.SelectMany (a => a.GetCustomAttributes (typeof (DependencyAttribute), false).Cast<DependencyAttribute> ())
						.Select (d => d.Implementor)
						.FirstOrDefault (t => typeof (T).IsAssignableFrom (t));
					instance = type == null ? null : Activator.CreateInstance (type, true);
					instances [typeof (T)] = instance;
				}
				return (T) instance;
			}
		}
	}
}
