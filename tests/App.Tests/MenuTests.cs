// Tests of the main menu, card, release, order and receipt jobs through the host's touches.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;
using SixLabors.ImageSharp.PixelFormats;
using VelsaTix.Helpers;
using VelsaTix.Pages;
using Xamarin.Forms;
using Xunit;
using Image = SixLabors.ImageSharp.Image;

namespace VelsaTix.Tests
{
	public class MenuTests
	{
		static AppHarness SignedIn (string user = "jane.pilot@velsatix.example", string password = "copilot1")
		{
			var h = new AppHarness ();
			Assert.Contains ("PAGE MainMenu", h.SignIn (user, password) + h.Show ());
			return h;
		}

		// the list rows and group headers `show` printed, in order
		static string [] Rows (string shown) => Regex.Matches (shown, @"^    \d+: (.*)$", RegexOptions.Multiline).Select (m => m.Groups [1].Value).ToArray ();
		/// <summary>
		/// show prints list rows as four spaces, the index and ": ", and group headers as four
		/// spaces and "== ".
		/// </summary>
		static string [] Groups (string shown) => Regex.Matches (shown, @"^    == (.*)$", RegexOptions.Multiline).Select (m => m.Groups [1].Value).ToArray ();

		/// <summary>
		/// Headers are parsed in the current culture, so the order checks compare dates rather than
		/// strings.
		/// </summary>
		static DateTime [] Dates (string shown) => Groups (shown).Select (g => DateTime.Parse (g, CultureInfo.CurrentCulture)).ToArray ();

		/// <summary>
		/// The page in view: nested NavigationPages are unwrapped down to their current page.
		/// </summary>
		static Page Current
		{
			get {
				Page page = Application.Current.MainPage;
				while (page is NavigationPage n)
					page = n.CurrentPage;
				return page;
			}
		}

		// A 40×20 JPEG whose EXIF says "turn 90° to view" (as a phone held upright stores it).
		static string SidewaysPhoto (AppHarness h)
		{
			var path = Path.Combine (h.Home, "camera.jpg");
			// 40 wide and 20 high, so the photo turned upright is 20×40 (checked in the receipt
			// test).
			using var image = new Image<Rgb24> (40, 20, new Rgb24 (200, 30, 30));
			image.Metadata.ExifProfile = new ExifProfile ();
			image.Metadata.ExifProfile.SetValue (ExifTag.Orientation, (ushort) 6);
			image.SaveAsJpeg (path);
			return path;
		}

		// the pages listening for the phone turning (card pages, while they show)
		static int TurnHandlers () =>
			(typeof (MotionHelper).GetField ("OrientationChanged", BindingFlags.Static | BindingFlags.NonPublic).GetValue (null) as Delegate)?.GetInvocationList ().Length ?? 0;

		/// <summary>
		/// Works only for a StreamImageSource; it blocks until the stream is ready.
		/// </summary>
		static Image LoadShown (ImageSource source) =>
			Image.Load (((StreamImageSource) source).Stream (CancellationToken.None).Result);

		// the user's details, the items by the user's flags (the settings' test user sees no order history), the
		// reservations badge, and the page each item opens (Generate Card: see below).
		[Theory]
		[InlineData ("jane.pilot@velsatix.example", "copilot1", "Jane Pilot", "Generate Card,Reservations | 3,Order History,Settings")]
		[InlineData ("appreview@velsatix.example", "review123", "App Review", "Generate Card,Reservations,Settings")]
		public void MainMenuShowsUserItemsAndOpensPages (string user, string password, string name, string items)
		{
			using var h = SignedIn (user, password);
			var menu = h.Show ();
			Assert.Contains ("UserName \"" + name + "\"", menu);
			Assert.Contains ("UserEmail \"" + user + "\"", menu);
			Assert.Contains ("UserImage profile.png", menu);
			// The rows must be exactly these items, in this order.
			Assert.Equal (items.Split (','), Rows (menu));
			var pages = new [] { ("Reservations", "Releases"), ("Order History", "ViewOrders"), ("Settings", "Settings") };
			// Item 0 (Generate Card) is left to its own tests; each page opened is left with back,
			// so the menu shows again.
			for (int i = 1; i < Rows (menu).Length; i++) {
				// Matched by prefix, since the Reservations row carries its badge (" | 3").
				Assert.Contains ("PAGE " + pages.First (p => Rows (menu) [i].StartsWith (p.Item1)).Item2, h.Run ("item MainMenuView " + i, "show"));
				h.Run ("back");
			}
		}

		// the account chooser (two accounts), the card shown, the share item, turning the phone, update order.
		[Fact]
		public void GenerateCardShowsCardRotatesAndUpdatesOrder ()
		{
			using var h = SignedIn ();
			h.Answers.Enqueue ("Velsa Charter Remote Funded");
			// The chooser lists both accounts plus Cancel; the queued answer picks Remote Funded.
			Assert.Contains ("ALERT Choose an account |  | Velsa Charter Operating, Velsa Charter Remote Funded, Cancel", h.Run ("item MainMenuView 0"));
			var fields = h.Show ();
			// Column 0 of a UDF row holds its label and column 1 its value.
			foreach (var text in new [] { "UDFsForUser/0/0 \"Tail Number*\"", "UDFsForUser/1/1 \"Jane Pilot\"", "DatePicker UDFsForUser/2/1", "Amount \"5000\"" })
				Assert.Contains (text, fields);
			var card = h.Run ("type UDFsForUser/0/1 N77VX", "type Amount 120", "tap generateBtn", "show");
			Assert.Contains ("creditCardImage (image data)", card);
			Assert.Contains ("ToolbarItem shareIcon.png", card);
			// Once a card has been generated, the Generate Card button hides.
			Assert.Contains ("generateBtn \"Generate Card\" hidden", card);
			Assert.Contains ("RotateText \"Rotate screen to zoom in\"", card);
			var turned = h.Run ("rotate left", "show");
			Assert.Contains ("RotateText \"Rotate screen to return\"", turned);
			Assert.Contains ("PageControls hidden", turned);
			// In portrait the controls show again: the line ends right after the name, with no
			// "hidden"; \r is removed so Windows line ends also match.
			Assert.Contains ("PageControls\n", h.Run ("rotate portrait", "show").Replace ("\r", ""));
			Assert.Contains ("PAGE ShareCard", h.Run ("tap shareIcon.png", "show"));
			h.Run ("back");
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT Success | Order updated succesfully.", h.Run ("type UDFsForUser/4/1 TR-1", "tap orderBtn"));
		}

		// no chooser for one account, the "no accounts" alert for none.
		[Theory]
		[InlineData ("sam.flight@velsatix.example", "copilot2", "PAGE GenerateCard")]
		[InlineData ("appreview@velsatix.example", "review123", "ALERT  | No accounts found | OK")]
		public void GenerateCardAccountChooser (string user, string password, string expected)
		{
			using var h = SignedIn (user, password);
			var shown = h.Run ("item MainMenuView 0", "show");
			Assert.Contains (expected, shown);
			Assert.DoesNotContain ("Choose an account", shown);
		}

		// a photo taken on GenerateCard before the card is turned upright (EXIF), put in S3, sent with the card, and comes back with the order.
		[Fact]
		public void ReceiptFromGenerateCardIsUprightOnTheOrder ()
		{
			using var h = SignedIn ();
			h.Answers.Enqueue ("Velsa Charter Operating");
			h.Run ("item MainMenuView 0", "photo " + SidewaysPhoto (h));
			h.Answers.Enqueue ("Take Photo");
			Assert.Contains ("uploadImageBtn receipt_attached_w_border.png", h.Run ("tap uploadImageBtn", "show"));
			// The OCR language data is put under $HOME when the photo is taken.
			Assert.True (File.Exists (Path.Combine (h.Home, "tessdata", "eng.traineddata")));
			// No copy of the receipt is left at this path.
			Assert.False (File.Exists (Path.Combine (h.Home, "Pictures", "Garletia", "uploadedreceipt.jpg")));
			h.Run ("type UDFsForUser/0/1 N512VT", "tap generateBtn", "back", "item MainMenuView 2");
			var order = h.Run ("item transactionGroups 0", "show");
			// The receipt's name is "101_", 32 hex digits and ".jpg".
			Assert.Matches (@"receipts 1 items\s+0: 101_[0-9a-f]{32}\.jpg", order);
			h.Run ("tap receipts/0/0");
			using var receipt = LoadShown (((ViewOrderDetails) Current).FindByName<Xamarin.Forms.Image> ("receiptImage").Source);
			// The 40×20 sideways photo comes back 20 wide and 40 high, i.e. turned by its EXIF.
			Assert.Equal ((20, 40), (receipt.Width, receipt.Height));
		}

		// reservations grouped by arrival date, search, sort by location, tap opens the release.
		[Fact]
		public void ReservationsGroupSearchSortAndOpen ()
		{
			using var h = SignedIn ();
			var list = h.Run ("item MainMenuView 1", "show");
			// Reservations are listed by arrival date.
			Assert.Equal (new [] { "KASE - Aspen | N512VT | Single Use", "KTEB - Teterboro | N77VX | Single Use", "KDEN - Denver | N512VT | Open" }, Rows (list));
			Assert.Equal (3, Dates (list).Length);
			// Group dates run oldest first.
			Assert.Equal (Dates (list).OrderBy (d => d), Dates (list));
			// Search ignores case: "n77" finds N77VX.
			Assert.Equal (new [] { "KTEB - Teterboro | N77VX | Single Use" }, Rows (h.Run ("tap searchIcon.png", "type searchBar n77", "search searchBar", "show")));
			h.Run ("tap searchIcon.png");
			h.Answers.Enqueue ("Sort by Location");
			Assert.Equal (new [] { "KASE - Aspen", "KTEB - Teterboro", "KDEN - Denver" }, Groups (h.Run ("tap filterIcon.png", "show")));
			// After the location sort, item 2 is the Denver reservation, release RL-24501.
			Assert.Contains ("ReleaseInfoNum \"RL-24501\"", h.Run ("item transactionGroups 2", "show"));
		}

		// release details and status, its UDFs, a refused card (nothing shown, generate again), a card from the release, share, update order.
		[Fact]
		public void ReleaseInfoGeneratesCardAndUpdatesOrder ()
		{
			using var h = SignedIn ();
			var info = h.Run ("item MainMenuView 1", "item transactionGroups 2", "show");
			foreach (var text in new [] { "ICAO \"KDEN\"", "FBOName \"Mile High FBO\"", "Status \"1 Authorizations\"", "StatusImage circleGreen.png",
					"Amount \"2500\"", "UDFsForUser/0/1 \"N512VT\"", "UDFsForUser/4/1 \"TR-880\"" })
				Assert.Contains (text, info);
			h.Answers.Enqueue ("OK");
			// 6000 is above the user's $5000 authorization limit.
			var refused = h.Run ("type Amount 6000", "tap generateBtn", "show").Replace ("\r", "");
			Assert.Contains ("ALERT Error Generating Card | Amount exceeds your authorization limit of $5000.00", refused);
			// After a refusal no card shows, and Generate Card stays visible so the user can try
			// again.
			Assert.Contains ("CardAndLabel hidden", refused);
			Assert.Contains ("generateBtn \"Generate Card\"\n", refused);
			var card = h.Run ("type Amount 2500", "tap generateBtn", "show");
			Assert.Contains ("creditCardImage (image data)", card);
			Assert.Contains ("ToolbarItem \"share\" shareIcon.png", card);
			Assert.Contains ("PAGE ShareCard", h.Run ("tap share", "show"));
			h.Run ("back");
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT Success | Order updated succesfully.", h.Run ("type UDFsForUser/1/1 J. Pilot", "tap orderBtn"));
			// Order History lists the newest first, so item 0 is the order just updated.
			var order = h.Run ("back", "back", "item MainMenuView 2", "item transactionGroups 0", "show");
			Assert.Contains ("UDFsForUser/1/1 \"J. Pilot\"", order);
			Assert.Contains ("Amount \"2500\"", order);
		}

		// orders grouped by date (newest first), search, sort by location, tap opens the order.
		[Fact]
		public void OrderHistoryGroupSearchSortAndOpen ()
		{
			using var h = SignedIn ();
			var list = h.Run ("item MainMenuView 2", "show");
			// The third field of a row is the amount; rows follow the newest-first date groups.
			Assert.Equal (new [] { "450.00", "675.25", "900.00", "2200.50", "1250.00", "3100.00" }, Rows (list).Select (r => r.Split (" | ") [2]));
			Assert.Equal (Dates (list).OrderByDescending (d => d), Dates (list));
			Assert.Equal (new [] { "User Generated Card | N512VT | 675.25 | Approved" }, Rows (h.Run ("tap searchIcon.png", "type searchBar tr-901", "search searchBar", "show")));
			h.Run ("tap searchIcon.png");
			h.Answers.Enqueue ("Sort by Location");
			Assert.Equal (new [] { "User Generated Card", "KDEN - Denver" }, Groups (h.Run ("tap filterIcon.png", "show")));
			// The details page shows the amount as a plain number (2200.5); the list shows two
			// decimals.
			Assert.Contains ("Amount \"2200.5\"", h.Run ("item transactionGroups 5", "show"));
		}

		// an order's card image, UDFs, a receipt picked from the gallery, shown, opened full page; save and share.
		[Fact]
		public void OrderDetailsReceiptsSaveAndShare ()
		{
			using var h = SignedIn ();
			var order = h.Run ("item MainMenuView 2", "item transactionGroups 4", "show");
			Assert.Contains ("creditCardImage (image data)", order);
			Assert.Contains ("UDFsForUser/1/1 \"Jane Pilot\"", order);
			// This order has no receipts yet, so its list is hidden.
			Assert.Contains ("receipts 0 items hidden", order);
			h.Answers.Enqueue ("Choose From Gallery");
			h.Answers.Enqueue ("OK");
			// Answers are used in order: the gallery pick first, then OK on the success alert.
			Assert.Contains ("ALERT Success | Receipt image uploaded.", h.Run ("photo " + SidewaysPhoto (h), "tap UploadImageBtn"));
			Assert.Single (Rows (h.Show ()));
			h.Run ("tap receipts/0/0");
			var shown = ((ViewOrderDetails) Current).FindByName<Xamarin.Forms.Image> ("receiptImage").Source;
			Assert.NotNull (shown);
			Assert.Contains ("PAGE ReceiptView", h.Run ("tap receiptImage", "show"));
			// ReceiptView shows the same ImageSource object, not a fresh load.
			Assert.Same (shown, ((Xamarin.Forms.Image) ((Xamarin.Forms.ScrollView) ((ReceiptView) Current).Content).Content).Source);
			h.Run ("back");
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT Order Updated", h.Run ("type UDFsForUser/4/1 TR-42", "tap SaveOrder"));
			Assert.Contains ("PAGE ShareCard", h.Run ("tap shareIcon.png", "show"));
			// Reopening from the list shows what the service saved: the edited UDF and the
			// receipt.
			var again = h.Run ("back", "back", "item transactionGroups 4", "show");
			Assert.Contains ("UDFsForUser/4/1 \"TR-42\"", again);
			Assert.Contains ("receipts 1 items", again);
		}

		// a card shared by fax and by email reaches the service's outbox.
		[Fact]
		public void ShareCardSendsFaxAndEmail ()
		{
			using var h = SignedIn ();
			h.Run ("item MainMenuView 2", "item transactionGroups 0", "tap shareIcon.png");
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT  | Fax has been sent.", h.Run ("type faxEntry 13035550199", "tap confirmButton"));
			h.Answers.Enqueue ("OK");
			// Focusing the e-mail field clears the fax number (see ShareRules), so only the e-mail
			// is sent.
			Assert.Contains ("ALERT  | Email has been sent.", h.Run ("focus emailEntry", "type emailEntry ops@velsa-air.com", "tap confirmButton"));
			Assert.Contains (h.Service.Outbox, m => m.StartsWith ("FAX to 13035550199: virtual card 400012345604"));
			Assert.Contains (h.Service.Outbox, m => m.StartsWith ("EMAIL to ops@velsa-air.com: virtual card 400012345604"));
		}

		// offline, the saved card shows the stored card image and a receipt photo is queued for later; the page listens for turns only while it shows.
		[Fact]
		public void SavedCardOfflineQueuesReceipt ()
		{
			using var h = SignedIn ();
			h.StopService ();
			h.Start ();
			// Only the password is typed: after the restart the user name is already in its entry.
			var menu = h.Run ("type passwordEntry copilot1", "tap loginButton", "show");
			// Offline, the menu holds only the saved card and Settings.
			Assert.Equal (new [] { "Saved Card", "Settings" }, Rows (menu));
			Assert.Contains ("creditCardImage (image data)", h.Run ("item MainMenuView 0", "show"));
			h.Answers.Enqueue ("Take Photo");
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT Image Stored", h.Run ("photo " + SidewaysPhoto (h), "tap UploadImageBtn"));
			var queued = Assert.Single (ConfigManager.Instance.PersistOfflineImages);
			h.Run ("back", "item MainMenuView 0");
			// Counted while the card page shows; reopening it must not add a second handler.
			int turns = TurnHandlers ();
			h.Run ("back", "item MainMenuView 0");
			Assert.Equal (turns, TurnHandlers ());
			h.Run ("back");
			// Leaving the page removes its one handler.
			Assert.Equal (turns - 1, TurnHandlers ());
			Assert.Equal ("1001", queued.CardKey);
			Assert.True (File.Exists (queued.Path));
			// Clean drops the in-memory settings as in a new process; the queue survives because
			// it is stored.
			ConfigManager.Clean ();
			Assert.Single (ConfigManager.Instance.PersistOfflineImages);
		}

		// at the next online sign-in the queued receipts go up; uploaded and missing ones leave the queue.
		[Fact]
		public void QueuedReceiptsUploadAtOnlineSignIn ()
		{
			using var h = SignedIn ();
			// The name after "aws:" is what the order shows once the photo is uploaded
			// (0_queued.jpg below).
			ConfigManager.Instance.AddOfflineImage ("aws:0_queued.jpg", SidewaysPhoto (h));
			// This file does not exist; a missing photo must also leave the queue.
			ConfigManager.Instance.AddOfflineImage ("aws:0_gone.jpg", Path.Combine (h.Home, "gone.jpg"));
			h.Start ();
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			// The uploads run in the background; the wait lets them finish before the checks.
			h.Run ("wait 4");
			var account = Path.Combine (h.Home, "account.json");
			Assert.Contains ("\"OfflineImages\":[]", File.ReadAllText (account));
			// "$1250" finds the order the queued receipt went to.
			var order = h.Run ("item MainMenuView 2", "tap searchIcon.png", "type searchBar $1250", "search searchBar", "item transactionGroups 0", "show");
			Assert.Matches (@"receipts 1 items\s+0: 0_queued\.jpg", order);
		}

		// the screens nothing opens work when pushed: OrderHistory lists orders, EditOrder saves (a refused save stays) and opens Transactions.
		[Fact]
		public void OlderScreensWorkWhenCreated ()
		{
			using var h = SignedIn ();
			var navigation = Application.Current.MainPage.Navigation;
			MainLoop.Run (() => navigation.PushAsync (new OrderHistory ()));
			var rows = Rows (h.Show ());
			Assert.Equal (6, rows.Length);
			// This older list shows the date as "Month dd, yyyy" and the amount with two decimals.
			Assert.Matches (@"^User Generated Card \| \w+ \d\d, \d{4} \| 1250\.00$", rows [4]);
			MainLoop.Run (() => navigation.PushAsync (new EditOrder ("1001", "400012345601")));
			// EditOrder shows the amount with one decimal (1250.0).
			Assert.Contains ("Amount \"1250.0\"", h.Show ());
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT Unexpected Error | Fuel Quantity must be a number", h.Run ("type UDFsForUser/3/1 lots", "tap SaveOrder", "show"));
			// A blank Fuel Quantity passes; only text that is not a number is refused.
			var saved = h.Run ("type UDFsForUser/3/1 ", "type UDFsForUser/4/1 TR-5", "tap SaveOrder", "show");
			Assert.Contains ("PAGE Transactions \"Recent Transactions\"", saved);
			// A good save opens Transactions, which lists all six orders.
			Assert.Equal (6, Rows (saved).Length);
			MainLoop.Run (() => navigation.PushAsync (new EditOrder ("1001", "400012345601")));
			Assert.Contains ("UDFsForUser/4/1 \"TR-5\"", h.Show ());
		}

		// Rules: the UDF checks of each page that saves UDFs (GenerateCard, ReleaseInfo, ViewOrderDetails); a failed check leaves the page ready to try again.
		[Fact]
		public void UdfValidation ()
		{
			using var h = SignedIn ();
			string Alert (params string [] touches)
			{
				h.Answers.Enqueue ("OK");
				// Queues the OK and returns the alert's "title | message".
				return Regex.Match (h.Run (touches), "ALERT (.*) \\| OK").Groups [1].Value;
			}
			h.Answers.Enqueue ("Velsa Charter Operating");
			h.Run ("item MainMenuView 0");
			Assert.Equal ("Entry Error | Amount is required", Alert ("type Amount ", "tap generateBtn"));
			Assert.Equal ("Input Error | Amount must be provided and greater than $0.00", Alert ("type Amount 0", "tap generateBtn"));
			// A blank Tail Number counts as missing.
			Assert.Equal ("Entry Error | Tail Number is required", Alert ("type Amount 10", "type UDFsForUser/0/1  ", "tap generateBtn"));
			// Tail Number allows at most 8 characters: N1234567X has 9 and is refused, while
			// N1234567 (8) generates a card.
			Assert.Equal ("Entry Error | length of Tail Number must be no more then 8", Alert ("type UDFsForUser/0/1 N1234567X", "tap generateBtn"));
			Assert.Contains ("creditCardImage (image data)", h.Run ("type UDFsForUser/0/1 N1234567", "tap generateBtn", "show"));
			Assert.Equal ("Entry Error | Tail Number is required", Alert ("type UDFsForUser/0/1 ", "tap orderBtn"));

			h.Run ("back", "item MainMenuView 1", "item transactionGroups 0");
			// Trip Number allows at most 10 characters; TR-12345678 has 11.
			Assert.Equal ("Input Error | length of Trip Number must be no more then 10", Alert ("type UDFsForUser/4/1 TR-12345678", "tap generateBtn"));
			// After the refusal Generate Card is still visible.
			Assert.Contains ("generateBtn \"Generate Card\"\n", h.Show ().Replace ("\r", ""));

			h.Run ("back", "back", "item MainMenuView 2", "item transactionGroups 0");
			// Order Details titles its alerts "Error", not "Entry Error".
			Assert.Equal ("Error | Tail Number is required", Alert ("type UDFsForUser/0/1 ", "tap SaveOrder"));
			// Pilot Name allows at most 30 characters; 31 x's are refused.
			Assert.Equal ("Error | length of Pilot Name must be no more then 30", Alert ("type UDFsForUser/0/1 N1", "type UDFsForUser/1/1 " + new string ('x', 31), "tap SaveOrder"));
		}

		// Rules: Order Details saves the order's amount when the user's limit is forced (only an "amount" field replaces it),
		// and a save the service refuses is not reported as done.
		[Fact]
		public void OrderSaveAmountAndRefusal ()
		{
			using var h = SignedIn ("sam.flight@velsatix.example", "copilot2");
			h.Answers.Enqueue ("OK");
			// The amount is never typed, yet the save sends the order's own 600.00.
			Assert.Contains ("ALERT Order Updated", h.Run ("item MainMenuView 2", "item transactionGroups 0", "tap SaveOrder"));
			Assert.Contains ("ORDER 2001 saved: amount 600.00,", h.ServiceLog.ToString ());
			h.Answers.Enqueue ("OK");
			// A refused save shows the service's error, not "Order Updated".
			Assert.Contains ("ALERT Unexpected Error | Fuel Quantity must be a number", h.Run ("type UDFsForUser/1/1 lots", "tap SaveOrder"));
		}

		// Rules: what the searches of Reservations and Order History match, and the order inside location groups.
		[Fact]
		public void SearchAndSorts ()
		{
			using var h = SignedIn ();
			string [] Found (string text) => Rows (h.Run ("type searchBar " + text, "search searchBar", "show"));
			h.Run ("item MainMenuView 1", "tap searchIcon.png");
			// Two reservations are Single Use.
			Assert.Equal (2, Found ("single").Length);
			Assert.Equal (new [] { "KDEN - Denver | N512VT | Open" }, Found ("$open"));
			Assert.Empty (Found ("nowhere"));
			h.Run ("back", "item MainMenuView 2", "tap searchIcon.png");
			Assert.Equal (new [] { "3100.00" }, Found ("declined").Select (r => r.Split (" | ") [2]));
			Assert.Equal (new [] { "2200.50" }, Found ("$2200").Select (r => r.Split (" | ") [2]));
			Assert.Equal (new [] { "900.00" }, Found ("n77").Select (r => r.Split (" | ") [2]));
			Assert.Equal (new [] { "450.00", "900.00" }, Found ("pending").Select (r => r.Split (" | ") [2]));
			h.Answers.Enqueue ("Sort by Location");
			// The location sort also reorders rows inside their groups: 900.00 now comes before
			// 450.00.
			Assert.Equal (new [] { "900.00", "450.00" }, Rows (h.Run ("tap filterIcon.png", "show")).Select (r => r.Split (" | ") [2]));
			h.Answers.Enqueue ("Sort by Date (Default)");
			// Back to the date sort, the first order returns.
			Assert.Equal (new [] { "450.00", "900.00" }, Rows (h.Run ("tap filterIcon.png", "show")).Select (r => r.Split (" | ") [2]));
		}

		// Rules: "current location" keeps the orders whose merchant is under 100 miles from the phone (Aspen is 106 from Denver).
		[Theory]
		[InlineData ("39.74 -104.99", "1250.00 2200.50 675.25")]
		[InlineData ("none", "")]
		public void DistanceFilter (string position, string amounts)
		{
			using var h = SignedIn ();
			h.Answers.Enqueue ("Sort by Current Location");
			// "locate none" leaves the phone without a position, and then the filter keeps no
			// orders.
			var near = Rows (h.Run ("locate " + position, "item MainMenuView 2", "tap filterIcon.png", "show"));
			Assert.Equal (amounts, string.Join (" ", near.Select (r => r.Split (" | ") [2])));
		}

		// Rules: share by fax (11 digits, not 411/911/0…) or email (the page's pattern); neither, or a bad one, gets an alert; focusing one field clears the other.
		[Fact]
		public void ShareRules ()
		{
			using var h = SignedIn ();
			h.Run ("item MainMenuView 2", "item transactionGroups 0", "tap shareIcon.png");
			string Send (string entry, string text)
			{
				h.Answers.Enqueue ("OK");
				// Both entries are cleared first, so each check starts from empty fields.
				return Regex.Match (h.Run ("type faxEntry ", "type emailEntry ", "type " + entry + " " + text, "tap confirmButton"), "ALERT  \\| (.*) \\| OK").Groups [1].Value;
			}
			Assert.Equal ("Please Enter Email Address or Fax Number", Send ("faxEntry", ""));
			// Eleven digits, but starting with 411, so it is refused.
			Assert.Equal ("Please Enter Valid Fax Number", Send ("faxEntry", "41135550199"));
			Assert.Equal ("Please Enter Valid Email Address", Send ("emailEntry", "jane@velsa"));
			Assert.Contains ("faxEntry \"\"", h.Run ("type faxEntry 13035550199", "focus emailEntry", "show"));
			Assert.Contains ("emailEntry \"\"", h.Run ("type emailEntry a@b.com", "focus faxEntry", "show"));
		}
	}
}
