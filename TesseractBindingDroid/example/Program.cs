// Example for the binding: OCR of the image file given as argument through TessBaseAPI (English, Debian's tessdata).
using System;
using Com.Googlecode.Tesseract.Android;

class Program
{
	static int Main (string[] args)
	{
		if (args.Length != 1) {
			Console.Error.WriteLine ("usage: OcrExample IMAGE");
			// Exit code 2 marks wrong usage; 1 marks a failed init or an unreadable image.
			return 2;
		}
		var api = new TessBaseAPI ();
		if (!api.Init ("/usr/share/tesseract-ocr/5/", "eng")) {
			Console.Error.WriteLine ("Tesseract init failed");
			return 1;
		}
		try {
			api.SetImage (new Java.IO.File (args [0]));
		} catch (InvalidOperationException) {
			Console.Error.WriteLine ("Cannot read image " + args [0]);
			// Init succeeded, so End is still called on this early return.
			api.End ();
			return 1;
		}
		Console.WriteLine (api.UTF8Text);
		Console.WriteLine ($"Mean confidence: {api.MeanConfidence ()}");
		api.End ();
		return 0;
	}
}
