// Tests of the binding's jobs B1-B5 through its own classes, on sample.png (800x300, two lines: "Hello Tesseract World",
// "Fuel receipt 2024"), with Debian's English language data.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Com.Googlecode.Leptonica.Android;
using Com.Googlecode.Tesseract.Android;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Tesseract.Droid;
using Xunit;
using JFile = Java.IO.File;
using LConvert = Com.Googlecode.Leptonica.Android.Convert;

public class BindingTests
{
	const string DataPath = "/usr/share/tesseract-ocr/5/";
	static readonly string Sample = Path.Combine (AppContext.BaseDirectory, "sample.png");
	const string Line1 = "Hello Tesseract World", Line2 = "Fuel receipt 2024";

	static TessBaseAPI ApiOnSample ()
	{
		var api = new TessBaseAPI ();
		Assert.True (api.Init (DataPath, "eng"));
		api.SetImage (new JFile (Sample));
		return api;
	}

	static string TempDir ()
	{
		string dir = Path.Combine (Path.GetTempPath (), "binding-tests-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (dir);
		return dir;
	}

	[Fact]
	public void B1_Ocr ()
	{
		var api = new TessBaseAPI ();
		api.SetDebug (false);
		Assert.True (api.Init (DataPath, "eng", TessBaseAPI.OemDefault));
		Assert.Equal ("eng", api.InitLanguagesAsString);
		api.SetPageSegMode (TessBaseAPI.PageSegMode.PsmAuto);
		Assert.Equal (TessBaseAPI.PageSegMode.PsmAuto, api.GetPageSegMode ());
		api.SetInputName (Sample);
		api.SetOutputName ("sample");
		api.SetImage (new JFile (Sample));
		api.Stop ();
		Assert.Equal (Line1 + "\n" + Line2, api.UTF8Text);
		Assert.InRange (api.MeanConfidence (), 70, 100);
		Assert.Equal (6, api.WordConfidences ().Length);
		Assert.Contains ("Tesseract</span>", api.GetHOCRText (0));
		Assert.StartsWith ("H ", api.GetBoxText (0));

		var words = api.ResultIterator;
		words.Begin ();
		Assert.Equal ("Hello", words.GetUTF8Text (TessBaseAPI.PageIteratorLevel.RilWord));
		Assert.True (words.Confidence (TessBaseAPI.PageIteratorLevel.RilWord) > 70);
		Assert.True (words.Next (TessBaseAPI.PageIteratorLevel.RilTextline));
		Assert.Equal ("Fuel", words.GetUTF8Text (TessBaseAPI.PageIteratorLevel.RilWord));
		words.Delete ();

		// The second line by its rectangle, digits only (whitelist), then by a config file.
		var line2 = api.Textlines.GetBoxRect (1);
		api.SetRectangle (line2);
		Assert.Equal (Line2, api.UTF8Text);
		Assert.True (api.SetVariable (TessBaseAPI.VarCharWhitelist, "0123456789"));
		api.SetRectangle (line2.Left, line2.Top, line2.Width (), line2.Height ());
		Assert.Equal ("2024", api.UTF8Text);
		api.SetVariable (TessBaseAPI.VarCharWhitelist, "");
		string config = Path.Combine (TempDir (), "digits");
		File.WriteAllText (config, "tessedit_char_whitelist 0123456789\n");
		api.ReadConfigFile (config);
		api.SetRectangle (line2);
		Assert.Equal ("2024", api.UTF8Text);

		// The same page as raw 8-bit grey bytes, and as the Pix tesseract thresholded.
		api.SetVariable (TessBaseAPI.VarCharWhitelist, "");
		using (var image = Image.Load<L8> (Sample)) {
			var bytes = new byte [image.Width * image.Height];
			image.CopyPixelDataTo (bytes);
			api.SetImage (bytes, image.Width, image.Height, 1, image.Width);
		}
		Assert.Equal (Line1 + "\n" + Line2, api.UTF8Text);
		Pix thresholded = api.ThresholdedImage;
		api.Clear ();
		Assert.Null (api.UTF8Text);
		api.SetImage (thresholded);
		Assert.Equal (Line1 + "\n" + Line2, api.UTF8Text);
		api.End ();
	}

	[Fact]
	public void B1_InitWithoutTessdataFolder ()
	{
		var api = new TessBaseAPI ();
		Assert.Throws<ArgumentException> (() => api.Init (TempDir (), "eng"));
		Assert.Throws<ArgumentException> (() => api.Init ("/no/such/folder", "eng"));
	}

	[Fact]
	public void B1_ImageFileMissing ()
	{
		var api = new TessBaseAPI ();
		Assert.True (api.Init (DataPath, "eng"));
		Assert.Throws<ArgumentException> (() => api.SetImage (new JFile ("/no/such/image.png")));
	}

	[Fact]
	public void B2_Layout ()
	{
		var api = ApiOnSample ();
		Assert.Equal (Line1 + "\n" + Line2, api.UTF8Text);
		Pixa lines = api.Textlines;
		Assert.Equal (2, lines.Size ());
		Assert.Equal (800, lines.Width);
		Assert.Equal (300, lines.Rect.Height ());
		var rects = lines.BoxRects;
		Assert.Equal (2, rects.Count);
		Assert.True (rects [0].Bottom <= rects [1].Top);
		int[] g = lines.GetBoxGeometry (1);
		Assert.Equal (new [] { rects [1].Left, rects [1].Top, rects [1].Width (), rects [1].Height () }, g);
		var g2 = new int [4];
		Assert.True (lines.GetBoxGeometry (0, g2));
		Assert.Equal (rects [0].Left, g2 [0]);
		Assert.Equal (g [2], lines.GetBox (1).Width);
		Assert.Equal (g [3], lines.GetPix (1).Height);
		var it = lines.Iterator ();
		Assert.IsType<Pixa.PixIterator> (it);
		int n = 0;
		for (; it.HasNext; n++)
			Assert.IsType<Pix> (it.Next ());
		Assert.Equal (2, n);

		Pixa words = api.Words;
		Assert.Equal (6, words.Size ());
		Assert.True (api.Regions.Size () >= 1);
		Assert.True (api.Strips.Size () >= 1);
		Assert.True (api.ConnectedComponents.Size () > 20);
		Pixa byX = words.Sort (Constants.LSortByX, Constants.LSortIncreasing);
		Assert.Equal (Enumerable.Range (0, words.Size ()).Min (i => words.GetBoxGeometry (i) [0]), byX.GetBoxGeometry (0) [0]);

		Pixa copy = words.Copy ();
		Assert.True (copy.Join (lines));
		Assert.Equal (8, copy.Size ());
		copy.Add (lines.GetPix (0), lines.GetBox (0), Constants.LClone);
		copy.AddPix (lines.GetPix (1), Constants.LCopy);
		copy.AddBox (lines.GetBox (1), Constants.LCopy);
		Assert.Equal (10, copy.Size ());
		Box hello = copy.GetBox (0), tesseract = copy.GetBox (1);
		copy.MergeAndReplacePix (0, 1);
		Assert.Equal (9, copy.Size ());
		Assert.Equal (tesseract.X + tesseract.Width - hello.X, copy.GetBox (0).Width);
		copy.ReplacePix (0, lines.GetPix (0), lines.GetBox (0));
		Assert.Equal (g2 [2], copy.GetBox (0).Width);
		string png = Path.Combine (TempDir (), "words.png");
		Assert.True (words.WriteToFileRandomCmap (new JFile (png)));
		Assert.True (new FileInfo (png).Length > 100);
		copy.Recycle ();
		Assert.Equal (1, api.ThresholdedImage.Depth);
	}

	[Fact]
	public void B3_SearchablePdf ()
	{
		var api = ApiOnSample ();
		string output = Path.Combine (TempDir (), "receipt");
		var pdf = new TessPdfRenderer (api, output);
		Assert.True (api.BeginDocument (pdf, "Receipt"));
		Assert.True (api.AddPageToDocument (api.ThresholdedImage, Sample, pdf));
		Assert.True (api.EndDocument (pdf));
		pdf.Recycle ();
		string text = Encoding.Latin1.GetString (File.ReadAllBytes (output + ".pdf"));
		Assert.StartsWith ("%PDF", text);
		Assert.Single (text.Split ("/Type /Page\n").Skip (1));
		Assert.Contains ("/Width 800", text);
	}

	[Fact]
	public void B4_LeptonicaFilters ()
	{
		var api = ApiOnSample ();
		Pix gray = LConvert.ConvertTo8 (api.ThresholdedImage);
		Assert.Equal (8, gray.Depth);
		foreach (Pix pix in new [] { Edge.PixSobelEdgeFilter (gray, Edge.LAllEdges), Enhance.UnsharpMasking (gray),
				Enhance.UnsharpMasking (gray, 2, 0.5f), MorphApp.PixFastTophat (gray, 5, 5, MorphApp.LTophatBlack),
				MorphApp.PixFastTophatBlack (gray), MorphApp.PixFastTophatWhite (gray), MorphApp.PixTophat (gray, 5, 5, MorphApp.LTophatWhite) }) {
			// (the fast tophat works on a reduced image: a few pixels may be cut)
			Assert.InRange (pix.Width, gray.Width - 6, gray.Width);
			Assert.InRange (pix.Height, gray.Height - 6, gray.Height);
			Assert.Equal (8, pix.Depth);
			pix.Recycle ();
		}
		Pix binary = GrayQuant.PixThresholdToBinary (Enhance.UnsharpMasking (gray), 128);
		Assert.Equal (1, binary.Depth);
		api.SetImage (binary);
		Assert.Equal (Line1 + "\n" + Line2, api.UTF8Text);
		byte[] jpeg = JpegIO.CompressToJpeg (gray), small = JpegIO.CompressToJpeg (gray, 20, true);
		Assert.Equal (new byte[] { 0xFF, 0xD8 }, jpeg.Take (2));
		Assert.True (small.Length < jpeg.Length);
		gray.Recycle ();
	}

	[Fact]
	public async Task B5_TesseractApi ()
	{
		string home = TempDir ();
		Environment.SetEnvironmentVariable ("HOME", home);
		var context = new Android.Content.Context ();
		string deployed = Path.Combine (home, "tessdata", "eng.traineddata");

		try {
			var ocr = new TesseractApi (context, AssetsDeployment.OncePerVersion);
			Assert.False (ocr.Initialized);
			Assert.True (await ocr.Init ("eng"));
			Assert.True (ocr.Initialized);
			Assert.Equal (new FileInfo ("/usr/share/tesseract-ocr/5/tessdata/eng.traineddata").Length, new FileInfo (deployed).Length);
			ocr.SetWhitelist ("0123456789");

			// Once per version: not copied again; once per initialization: copied again.
			File.WriteAllText (deployed, "changed");
			Assert.False (await new TesseractApi (context, AssetsDeployment.OncePerVersion).Init ("eng"));
			Assert.True (await new TesseractApi (context, AssetsDeployment.OncePerInitialization).Init ("eng"));

			var missing = new TesseractApi (context, AssetsDeployment.OncePerVersion);
			Assert.False (await missing.Init ("xyz"));
			Assert.False (missing.Initialized);
		} finally {
			Directory.Delete (home, true);
		}
	}
}
