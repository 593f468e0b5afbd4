// Working replacement for the app's web service: the virtual card image, a blank placeholder PNG, base64, gzipped and base64 again (as StringUtil.Decompress reads it).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace PilotService
{
	static class CardImage
	{
		public static readonly string Compressed = Compress(Convert.ToBase64String(BlankPng(428, 270)));

		static string Compress(string text)
		{
			var to = new MemoryStream();
			using (var gzip = new GZipStream(to, CompressionLevel.Optimal))
				gzip.Write(Encoding.UTF8.GetBytes(text));
			return Convert.ToBase64String(to.ToArray());
		}

		static byte[] BlankPng(int width, int height)
		{
			var png = new MemoryStream();
			using (var image = new Image<Rgb24>(width, height, new Rgb24(0xd8, 0xd8, 0xd8)))	// light grey
				image.SaveAsPng(png);
			return png.ToArray();
		}
	}
}
