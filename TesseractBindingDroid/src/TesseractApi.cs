// Tesseract.Droid.TesseractApi, the app's OCR entry. Init copies the app's tessdata/* assets into
// <data folder>/tessdata as AssetsDeployment says, then inits TessBaseAPI there. The data folder is $HOME (on Linux
// .NET's SpecialFolder.Personal is $HOME/Documents, or "" when that is missing).
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Com.Googlecode.Tesseract.Android;

namespace Tesseract.Droid
{
	public enum AssetsDeployment
	{
		OncePerVersion
	}

	public class TesseractApi
	{
		readonly Context context;
		readonly TessBaseAPI api = new TessBaseAPI ();

		public TesseractApi (Context context, AssetsDeployment assetsDeployment)
		{
			this.context = context;
		}

		public bool Initialized { get; private set; }

		public async Task<bool> Init (string language)
		{
			try {
				// The copy runs on a worker thread. TessBaseAPI.Init waits for it because tessdata
				// has to exist first.
				string dataPath = await Task.Run (DeployAssets);
				Initialized = api.Init (dataPath, language);
			} catch (ArgumentException) {
				// tess-two's IllegalArgumentException: no data file for the language.
				Initialized = false;
			}
			return Initialized;
		}

		public void SetWhitelist (string whitelist)
		{
			api.SetVariable (TessBaseAPI.VarCharWhitelist, whitelist);
		}

		// Copies the assets unless this app version already did (OncePerVersion); returns the folder holding tessdata.
		string DeployAssets ()
		{
			string dataPath = Environment.GetFolderPath (Environment.SpecialFolder.UserProfile);
			string tessdata = Path.Combine (dataPath, "tessdata");
			// Holds "VersionName/VersionCode", for example "1.2/12". A change in either part
			// copies every asset again.
			string stamp = Path.Combine (tessdata, ".deployed-version");
			var package = context.PackageManager.GetPackageInfo (context.PackageName, 0);
			string version = package.VersionName + "/" + package.VersionCode;
			if (File.Exists (stamp) && File.ReadAllText (stamp) == version)
				return dataPath;
			Directory.CreateDirectory (tessdata);
			foreach (string name in context.Assets.List ("tessdata")) {
				using (Stream asset = context.Assets.Open ("tessdata/" + name))
				using (FileStream file = File.Create (Path.Combine (tessdata, name)))
					asset.CopyTo (file);
			}
			// The stamp is written last, so a copy that was interrupted is redone at the next
			// Init.
			File.WriteAllText (stamp, version);
			return dataPath;
		}
	}
}
