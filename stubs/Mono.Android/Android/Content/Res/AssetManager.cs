// Stand-in for Mono.Android: Android.Content.Res.AssetManager, reading the app's assets from the Assets/ folder the app ships.
using System;
using System.IO;
using System.Linq;

namespace Android.Content.Res
{
	public class AssetManager : Java.Lang.Object
	{
		readonly string root;

		internal AssetManager (string root) { this.root = root; }

		/// <summary>
		/// Missing assets throw System.IO, not Java.IO, exceptions.
		/// </summary>
		public Stream Open (string fileName) => File.OpenRead (Path.Combine (root, fileName));

		// Names (not paths) of the files and folders in an asset folder; none if it doesn't exist.
		public string[] List (string path)
		{
			string dir = Path.Combine (root, path);
			return Directory.Exists (dir) ? Directory.EnumerateFileSystemEntries (dir).Select (Path.GetFileName).OrderBy (n => n, StringComparer.Ordinal).ToArray () : new string[0];
		}
	}
}
