// Working replacement for the app's S3 bucket: decodes the "aws-chunked" bodies the AWS SDK sends with PutObject.
using System;
using System.IO;
using System.Text;

namespace PilotService
{
	static class AwsChunked
	{
		// Each chunk is "<hex size>[;chunk-signature=...]\r\n<data>\r\n"; a 0-size chunk ends the data, trailer lines (checksums, signature) follow.
		public static byte[] Decode(byte[] body)
		{
			var data = new MemoryStream();
			int pos = 0;
			while (true) {
				int eol = LineEnd(body, pos);
				if (eol < 0)
					throw new InvalidDataException("aws-chunked body without a final chunk");
				string head = Encoding.ASCII.GetString(body, pos, eol - pos);
				int size = Convert.ToInt32(head.Split(';')[0].Trim(), 16);
				pos = eol + 2;
				if (size == 0)
					return data.ToArray();
				if (pos + size > body.Length)
					throw new InvalidDataException("aws-chunked chunk longer than the body");
				data.Write(body, pos, size);
				pos += size + 2;
			}
		}

		static int LineEnd(byte[] b, int from)
		{
			for (int i = from; i + 1 < b.Length; i++)
				if (b[i] == '\r' && b[i + 1] == '\n')
					return i;
			return -1;
		}
	}
}
