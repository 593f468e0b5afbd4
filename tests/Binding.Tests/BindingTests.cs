// Tests of the binding's jobs through its own classes, on sample.png (800x300, two lines: "Hello Tesseract World",
// "Fuel receipt 2024"), with Debian's English language data. Images the binding makes are read back through its JpegIO.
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

/// <summary>
/// Each fact builds its own TessBaseAPI on DataPath, and any file it writes goes into a fresh
/// folder from TempDir.
/// </summary>
public class BindingTests
{
	/// <summary>
	/// Init takes this folder as the parent of tessdata, where eng.traineddata lives; B5 compares
	/// its deployed copy with the same path.
	/// </summary>
	const string DataPath = "/usr/share/tesseract-ocr/5/";
	static readonly string Sample = Path.Combine (AppContext.BaseDirectory, "sample.png");
	/// <summary>
	/// Text joins the two lines with a single newline, the form UTF8Text is compared against
	/// whenever the whole page is read.
	/// </summary>
	const string Line1 = "Hello Tesseract World", Line2 = "Fuel receipt 2024", Text = Line1 + "\n" + Line2;

	/// <summary>
	/// Returns an API already initialised for English and holding the sample; the caller then sets
	/// rectangles, renderers or further images on it.
	/// </summary>
	static TessBaseAPI ApiOnSample ()
	{
		var api = new TessBaseAPI ();
		Assert.True (api.Init (DataPath, "eng"));
		api.SetImage (new JFile (Sample));
		return api;
	}

	static string TempDir ()
	{
		// The GUID in "N" form is 32 hex digits with no dashes, so each call gets a folder no
		// other call or run shares.
		string dir = Path.Combine (Path.GetTempPath (), "binding-tests-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (dir);
		return dir;
	}

	// An image the binding made, as JpegIO compresses it, decoded.
	static Image<L8> Decoded (Pix pix) => Image.Load<L8> (JpegIO.CompressToJpeg (pix));

	/// <summary>
	/// Averages the grey levels (0 to 255) over every pixel; the width×height buffer fits because
	/// L8 stores one byte per pixel.
	/// </summary>
	static double Mean (Image<L8> image)
	{
		var bytes = new byte [image.Width * image.Height];
		image.CopyPixelDataTo (bytes);
		return bytes.Average (b => b);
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
		// Stop comes before any text is asked for, and the assertions after it still expect both
		// lines to be recognised.
		api.Stop ();
		Assert.Equal (Text, api.UTF8Text);
		Assert.InRange (api.MeanConfidence (), 70, 100);
		// Six confidences, one per word: three words on each line.
		Assert.Equal (6, api.WordConfidences ().Length);
		Assert.Contains ("Tesseract</span>", api.GetHOCRText (0));
		Assert.StartsWith ("H ", api.GetBoxText (0));

		// The second line by its rectangle, then digits only: by a whitelist, by a config file.
		Pixa lines = api.Textlines;
		// Geometry is x, y, width and height, the same four values later passed to SetRectangle.
		int[] g = lines.GetBoxGeometry (1);
		api.SetRectangle (lines.GetBoxRect (1));
		Assert.Equal (Line2, api.UTF8Text);
		// With only digits allowed, the second line reads as its year alone.
		Assert.True (api.SetVariable (TessBaseAPI.VarCharWhitelist, "0123456789"));
		api.SetRectangle (g [0], g [1], g [2], g [3]);
		Assert.Equal ("2024", api.UTF8Text);
		// The whitelist is emptied before the config file is read, so the digits-only result that
		// follows comes from the file and not from the variable.
		api.SetVariable (TessBaseAPI.VarCharWhitelist, "");
		string config = Path.Combine (TempDir (), "digits");
		File.WriteAllText (config, "tessedit_char_whitelist 0123456789\n");
		api.ReadConfigFile (config);
		api.SetRectangle (lines.GetBoxRect (1));
		Assert.Equal ("2024", api.UTF8Text);

		// The page as raw 8-bit grey bytes, then as the Pix tesseract thresholded.
		api.SetVariable (TessBaseAPI.VarCharWhitelist, "");
		using (var image = Image.Load<L8> (Sample)) {
			var bytes = new byte [image.Width * image.Height];
			image.CopyPixelDataTo (bytes);
			// One byte per pixel and a row stride equal to the width match the L8 buffer just
			// copied.
			api.SetImage (bytes, image.Width, image.Height, 1, image.Width);
		}
		Assert.Equal (Text, api.UTF8Text);
		Pix thresholded = api.ThresholdedImage;
		// Clear drops the image, so UTF8Text is null until another image is set.
		api.Clear ();
		Assert.Null (api.UTF8Text);
		api.SetImage (thresholded);
		Assert.Equal (Text, api.UTF8Text);
		api.End ();
	}

	[Fact]
	public void B2_Layout ()
	{
		var api = ApiOnSample ();
		Pixa lines = api.Textlines, words = api.Words;
		Assert.Equal (2, lines.Size ());
		Assert.Equal (6, words.Size ());
		// Region and strip counts depend on segmentation, so only at least one of each is
		// required.
		Assert.True (api.Regions.Size () >= 1 && api.Strips.Size () >= 1);
		Assert.True (api.ConnectedComponents.Size () > 20);
		Assert.Equal ((800, 300), (lines.Width, lines.Height));

		// A line's rect reads that line, the Pixa's rect the page; a line's image has its box's size.
		api.SetRectangle (lines.BoxRects [0]);
		Assert.Equal (Line1, api.UTF8Text);
		api.SetRectangle (lines.Rect);
		Assert.Equal (Text, api.UTF8Text);
		int[] g0 = new int [4], g1 = lines.GetBoxGeometry (1);
		// This overload fills the caller's array and reports success; g0 is kept to check
		// ReplacePix further down.
		Assert.True (lines.GetBoxGeometry (0, g0));
		using (var line = Decoded (lines.GetPix (1)))
			Assert.Equal ((g1 [2], g1 [3]), (line.Width, line.Height));
		var it = lines.Iterator ();
		int n = 0;
		for (; it.HasNext; n++)
			Assert.IsType<Pix> (it.Next ());
		Assert.Equal (2, n);
		Pixa byX = words.Sort (Constants.LSortByX, Constants.LSortIncreasing);
		// Sorting by x in increasing order puts the leftmost word first, so its x must equal the
		// minimum over the six boxes.
		Assert.Equal (Enumerable.Range (0, 6).Min (i => words.GetBoxGeometry (i) [0]), byX.GetBoxGeometry (0) [0]);

		// Copy, join, add; merging the first two words covers both; replacing puts line 0 there.
		Pixa copy = words.Copy ();
		Assert.True (copy.Join (lines));
		copy.Add (lines.GetPix (0), lines.GetBox (0), Constants.LClone);
		copy.AddPix (lines.GetPix (1), Constants.LCopy);
		copy.AddBox (lines.GetBox (1), Constants.LCopy);
		// Six words, plus two joined lines, plus one from Add, plus one from AddPix and AddBox,
		// gives 10.
		Assert.Equal (10, copy.Size ());
		int[] hello = copy.GetBoxGeometry (0), tesseract = copy.GetBoxGeometry (1);
		copy.MergeAndReplacePix (0, 1);
		Assert.Equal (9, copy.Size ());
		// The merged box runs from Hello's left edge to Tesseract's right edge: Hello at x 50 and
		// Tesseract at x 200 with width 150 give 350 − 50 = 300.
		int merged = tesseract [0] + tesseract [2] - hello [0];
		Assert.Equal (merged, copy.GetBoxGeometry (0) [2]);
		using (var image = Decoded (copy.GetPix (0)))
			Assert.Equal (merged, image.Width);
		copy.ReplacePix (0, lines.GetPix (0), lines.GetBox (0));
		Assert.Equal (g0, copy.GetBoxGeometry (0));
		copy.Recycle ();

		string png = Path.Combine (TempDir (), "words.png");
		Assert.True (words.WriteToFileRandomCmap (new JFile (png)));
		var info = Image.Identify (png);
		Assert.Equal ((800, 300), (info.Width, info.Height));
	}

	[Fact]
	public void B3_SearchablePdf ()
	{
		var api = ApiOnSample ();
		string output = Path.Combine (TempDir (), "receipt");
		var pdf = new TessPdfRenderer (api, output);
		Assert.True (api.BeginDocument (pdf, "Receipt"));
		// The page added is the thresholded image, with Sample given as its file name.
		Assert.True (api.AddPageToDocument (api.ThresholdedImage, Sample, pdf));
		Assert.True (api.EndDocument (pdf));
		pdf.Recycle ();
		string text = Encoding.Latin1.GetString (File.ReadAllBytes (output + ".pdf"));
		Assert.StartsWith ("%PDF", text);
		// Splitting on the page-object marker and dropping the first piece leaves one piece per
		// page, and exactly one is expected.
		Assert.Single (text.Split ("/Type /Page\n").Skip (1));
		Assert.Contains ("/Width 800", text);
	}

	[Fact]
	public void B4_LeptonicaFilters ()
	{
		var api = ApiOnSample ();
		Pix gray = LConvert.ConvertTo8 (api.ThresholdedImage);
		Pix edges = Edge.PixSobelEdgeFilter (gray, Edge.LAllEdges);
		foreach (Pix pix in new [] { gray, edges, Enhance.UnsharpMasking (gray), Enhance.UnsharpMasking (gray, 2, 0.5f),
				MorphApp.PixFastTophat (gray, 5, 5, MorphApp.LTophatBlack), MorphApp.PixFastTophatBlack (gray),
				MorphApp.PixFastTophatWhite (gray), MorphApp.PixTophat (gray, 5, 5, MorphApp.LTophatWhite) }) {
			// (the fast tophat works on a reduced image: a few pixels may be cut)
			using (var image = Decoded (pix)) {
				// The range allows up to six pixels of loss on each side for the reduced-image
				// tophats.
				Assert.InRange (image.Width, 794, 800);
				Assert.InRange (image.Height, 294, 300);
			}
		}
		// A white page: its edges are dark.
		using (Image<L8> page = Decoded (gray), edge = Decoded (edges))
			Assert.True (Mean (edge) < Mean (page) / 2);
		// Threshold 128 turns the sharpened grey page into black and white, and that image must
		// still read as both lines.
		api.SetImage (GrayQuant.PixThresholdToBinary (Enhance.UnsharpMasking (gray), 128));
		Assert.Equal (Text, api.UTF8Text);
		// The quality-20 call must give fewer bytes than the call without arguments.
		Assert.True (JpegIO.CompressToJpeg (gray, 20, true).Length < JpegIO.CompressToJpeg (gray).Length);
	}

	[Fact]
	public async Task B5_TesseractApi ()
	{
		string home = TempDir ();
		// TesseractApi deploys its data under HOME, so the language file should land in
		// home/tessdata.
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

			// Once per version: not copied again.
			File.WriteAllText (deployed, "changed");
			// With OncePerVersion the overwritten file is not copied again, so Init on the changed
			// data returns false.
			Assert.False (await new TesseractApi (context, AssetsDeployment.OncePerVersion).Init ("eng"));

			var missing = new TesseractApi (context, AssetsDeployment.OncePerVersion);
			// With no data for "xyz", Init returns false and the API stays uninitialised.
			Assert.False (await missing.Init ("xyz"));
			Assert.False (missing.Initialized);
		} finally {
			// The temporary home is removed even when an assertion fails.
			Directory.Delete (home, true);
		}
	}
}
