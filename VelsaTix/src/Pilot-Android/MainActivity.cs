/*
 * Hosts the Xamarin.Forms app as the launcher activity, fixed in portrait and fullscreen. OnCreate
 * initialises Forms and the circle-image renderer, stores the package version in ConfigManager,
 * and then loads App. Links with the mycopilotapp scheme reach OnNewIntent and are passed to
 * App.AppLinkRequestReceived. Permission results are forwarded to the permissions plugin, and
 * OnDestroy clears ConfigManager.
 */
using System;

using Xamarin.Forms.Platform.Android;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;

using ImageCircle.Forms.Plugin.Droid;

using Plugin.Permissions;
using Plugin.Media.Abstractions;

using VelsaTix;

namespace VelsaTix.Droid
{
	/// <summary>
	/// With SingleInstance, a link opened while the app is running arrives through OnNewIntent on
	/// this instance instead of creating a new activity.
	/// </summary>
	[Activity (Label = "My Copilot", Icon = "@drawable/icon", MainLauncher = true,
		ScreenOrientation = ScreenOrientation.Portrait,
		ConfigurationChanges=Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize,
		LaunchMode = Android.Content.PM.LaunchMode.SingleInstance)]
	[IntentFilter (new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },  DataScheme = "mycopilotapp")]
	public class MainActivity : FormsApplicationActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
            
            Window.AddFlags(WindowManagerFlags.Fullscreen);

			// Forms.Init must run before the renderer initialisation and LoadApplication.
			Xamarin.Forms.Forms.Init (this, bundle);
            ImageCircleRenderer.Init ();
            
			try
			{
				var context = this.ApplicationContext;
				// The version is set before LoadApplication so that App can read it during
				// construction; if the lookup fails, the error is only logged and the version is
				// left unset.
				ConfigManager.Instance.AppVersion = context.PackageManager.GetPackageInfo (context.PackageName, 0).VersionName;
			}
			catch (Exception)
			{
				System.Console.WriteLine ("Unable to parse version.");
			}

			LoadApplication (new App ());
		}

		protected override void OnNewIntent (Intent intent)
		{
			base.OnNewIntent (intent);
			if (intent.Action == Intent.ActionView)
			{
				var uri = new Uri (intent.Data.ToString ());

				if (Xamarin.Forms.Application.Current is App)
				{
					var app = Xamarin.Forms.Application.Current as App;
					if (app != null && uri != null)
						app.AppLinkRequestReceived (uri);
				}
			}
		}

		protected override void OnDestroy ()
		{
			if (Xamarin.Forms.Application.Current is App)
				ConfigManager.Clean ();

			base.OnDestroy ();
		}

		public override void OnRequestPermissionsResult (int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			PermissionsImplementation.Current.OnRequestPermissionsResult (requestCode, permissions, grantResults);
		}
	}
}
