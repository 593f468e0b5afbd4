// Working replacement for the app's web service: the virtual card image, a blank placeholder PNG, base64, gzipped and base64 again (as StringUtil.Decompress reads it).
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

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
			var rows = new byte[(width * 3 + 1) * height];
			for (int i = 0; i < rows.Length; i++)
				rows[i] = (i % (width * 3 + 1)) == 0 ? (byte)0 : (byte)0xd8;	// filter byte, then light grey pixels
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Optimal))
				z.Write(rows);
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;	// bit depth
			header[9] = 2;	// truecolour RGB
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4e, 0x47, 0x0d, 0x0a, 0x1a, 0x0a });
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			var chunk = new byte[data.Length + 12];
			BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
			data.CopyTo(chunk, 8);
			uint crc = 0xffffffff;
			for (int i = 4; i < data.Length + 8; i++) {
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(data.Length + 8), ~crc);
			png.Write(chunk);
		}
	}
}
