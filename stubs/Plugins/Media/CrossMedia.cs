// Stand-in for Plugin.Media: camera and gallery hand back a copy, in the app's storage ($HOME/Pictures/<Directory>/<Name>),
// of the photo the host set in HostPhotoPath (null: the user cancels).
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
	public static class CrossMedia
	{
		public static string HostPhotoPath;

		public static IMedia Current { get; } = new Media ();

		class Media : IMedia
		{
			public bool IsCameraAvailable => true;

			public Task<bool> Initialize () => Task.FromResult (true);

			public Task<MediaFile> TakePhotoAsync (StoreCameraMediaOptions options) => Task.FromResult (Copy (options.Directory, options.Name));

			public Task<MediaFile> PickPhotoAsync () => Task.FromResult (Copy (null, null));

			static MediaFile Copy (string directory, string name)
			{
				if (HostPhotoPath == null)
					return null;
				string dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), "Pictures", directory ?? "");
				Directory.CreateDirectory (dir);
				name = name ?? Path.GetFileName (HostPhotoPath);
				// Like the real plug-in, never overwrite an earlier photo: name_1.jpg, name_2.jpg ...
				string path = Path.Combine (dir, name);
				for (int i = 1; File.Exists (path); i++)
					path = Path.Combine (dir, Path.GetFileNameWithoutExtension (name) + "_" + i + Path.GetExtension (name));
				File.Copy (HostPhotoPath, path);
				return new MediaFile (path);
			}
		}
	}
}
