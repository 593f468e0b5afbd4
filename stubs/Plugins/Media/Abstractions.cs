// Stand-in for Plugin.Media: the abstractions the app calls.
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
	public interface IMedia
	{
		bool IsCameraAvailable { get; }
		Task<bool> Initialize ();
		Task<MediaFile> TakePhotoAsync (StoreCameraMediaOptions options);
		Task<MediaFile> PickPhotoAsync ();
	}

	public class StoreCameraMediaOptions
	{
		public string Directory { get; set; }
		public string Name { get; set; }
	}

	public class MediaFile
	{
		public MediaFile (string path) { Path = path; }

		public string Path { get; }
	}
}
