using System;
using Plugin.Media.Abstractions;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;
using SixLabors.ImageSharp.Processing;

namespace VelsaTix.Helpers
{
    public class ReceiptHelper
    {
        // Cameras store the picture as the sensor saw it and name the turn in the EXIF orientation tag:
        // turn the picture upright in place, so the uploaded receipt reads the right way up.
        public static void RotateImage(MediaFile file)
        {
            try
            {
                IImageFormat format;
                using (var image = Image.Load(file.Path, out format))
                {
                    var orientation = image.Metadata.ExifProfile?.GetValue(ExifTag.Orientation);
                    // EXIF orientation 1 is already upright, and without the tag there is nothing
                    // to turn by, so such files are left as they are and not re-encoded.
                    if (orientation == null || orientation.Value <= 1)
                        return;

                    image.Mutate(x => x.AutoOrient());
                    // Saving with the encoder of the format the file was read in keeps its content
                    // matching its path and extension.
                    image.Save(file.Path, Configuration.Default.ImageFormatsManager.FindEncoder(format));
                }
            }
            catch (Exception e)
            {
                // Not a picture ImageSharp reads: it is uploaded as it is.
                RequestHelper.LogData("Warning", "Copilot", "ReceiptHelper.RotateImage", "Unable to rotate receipt image.", e.Message);
            }
        }
    }
}
