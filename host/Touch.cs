// The start's command interpreter (also driven by tests): one touch per line, as the README lists them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using DeviceMotion.Plugin;
using Plugin.Fingerprint;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Media;
using VelsaTix.Droid;
using Xamarin.Forms;

namespace Host
{
	public sealed class Touch
	{
		readonly TextReader input;
		readonly TextWriter output;
		bool quit;

		// Alerts print and take the next input line as the answer; opened links print.
		public Touch (TextReader input, TextWriter output)
		{
			this.input = input;
			this.output = output;
			FormsHost.Alert = Answer;
			FormsHost.OpenUri = uri => output.WriteLine ("OPEN " + uri);
		}

		public MainActivity Activity { get; private set; }
		public bool Finished => quit || (Activity != null && Activity.IsFinishing);

		// Android starts the activity; its main page appears.
		public void Start ()
		{
			Activity = new MainActivity ();
			MainLoop.Run (() => {
				Activity.PerformCreate (null);
				Activity.PerformResume ();
			});
		}

		// Lines that set the phone (fingerprint, photo, locate) before the first touch apply before the start (comments and blank lines between them too);
		// then it starts and runs each input line until quit, end of input or the app finishing.
		public void RunAll ()
		{
			string line;
			// The first line that is neither a comment nor a phone setting stays in pending, and
			// NextLine hands it over after the start.
			while ((pending = input.ReadLine ()) != null && (IsComment (pending) || Regex.IsMatch (pending, @"^\s*(fingerprint|photo|locate)\b")))
				Run (pending);
			Start ();
			while (!Finished && (line = NextLine ()) != null)
				Run (line);
		}

		string pending;

		string NextLine ()
		{
			var line = pending ?? input.ReadLine ();
			pending = null;
			return line;
		}

		// One touch, then the main loop runs until the app is idle.
		public void Run (string line)
		{
			if (IsComment (line))
				return;
			// Splits into at most three parts: the command, the first argument, and the rest of
			// the line. The line can't be blank here, so words[0] exists.
			var words = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words [0] == "wait") {
				// the app runs (background work too), the host reads nothing
				double seconds = 0;
				// After a failed parse seconds is 0, so the usage line prints and no time passes.
				if (words.Length < 2 || !double.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					output.WriteLine ("? wait SECONDS");
				for (var clock = Stopwatch.StartNew (); clock.Elapsed.TotalSeconds < seconds; Thread.Sleep (10))
					MainLoop.RunUntilIdle ();
				return;
			}
			// Only TouchException becomes a "? " line; any other exception is not caught here.
			MainLoop.Run (() => {
				try {
					Execute (words [0], words.Skip (1).ToArray (), line.Trim ());
				} catch (TouchException e) {
					output.WriteLine ("? " + e.Message);
				}
			});
		}

		static bool IsComment (string line) => line.Trim () == "" || line.TrimStart ().StartsWith ("#", StringComparison.Ordinal);

		Task<string> Answer (AlertRequest alert)
		{
			output.WriteLine (alert);
			var answer = NextLine ();
			while (answer != null && IsComment (answer))
				answer = NextLine ();	// comments and blank lines are no answers
			// When input ends while an alert waits, the alert gets null and the run stops.
			quit |= answer == null;
			return Task.FromResult (answer);
		}

		void Execute (string command, string [] args, string line)
		{
			string Arg (int i) => i < args.Length ? args [i] : throw new TouchException (command + ": missing argument");
			switch (command) {
			case "show":
				Show ();
				break;
			case "type":
				// the text is the rest of the line (may hold spaces, may be empty)
				var text = line.Substring (line.IndexOf (Arg (0), command.Length, StringComparison.Ordinal) + args [0].Length).TrimStart ();
				var field = Usable (Find (args [0]), args [0]);
				(field as VisualElement)?.Focus ();	// as a finger does: the field that had focus loses it
				switch (field) {
				case Entry entry: entry.Text = text; break;
				case SearchBar bar: bar.Text = text; break;
				default: throw new TouchException (args [0] + " takes no text");
				}
				break;
			case "tap":
				Tap (Arg (0));
				break;
			case "focus":
				((VisualElement) Usable (Find (Arg (0)), args [0])).Focus ();
				break;
			case "unfocus":
				((VisualElement) Find (Arg (0))).Unfocus ();
				break;
			case "search":
				(Usable (Find (Arg (0)), args [0]) as SearchBar ?? throw new TouchException (args [0] + " is no search bar")).SendSearchButtonPressed ();
				break;
			case "item":
				var list = Usable (Find (Arg (0)), args [0]) as ListView ?? throw new TouchException (args [0] + " is no list");
				var items = list.Items ();
				// N is 0-based and must be below the list's item count.
				if (!int.TryParse (Arg (1), out int index) || index < 0 || index >= items.Count)
					throw new TouchException (args [0] + " has no item " + args [1]);
				list.SendItemTapped (items [index]);
				break;
			case "date":
				var picker2 = Usable (Find (Arg (0)), args [0]) as DatePicker ?? throw new TouchException (args [0] + " is no date picker");
				if (!DateTime.TryParseExact (Arg (1), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
					throw new TouchException ("date NAME yyyy-mm-dd");
				picker2.Date = date;
				break;
			case "back":
				var navigation = Navigation ();
				// A page pops only when one lies beneath it. On the first page the activity is
				// paused, then destroyed, and the run stops.
				if (navigation != null && navigation.Stack.Count > 1)
					navigation.Pop ();
				else {
					// back on the first page closes the app
					Activity.PerformPause ();
					Activity.PerformDestroy ();
					quit = true;
				}
				break;
			case "link":
				Activity.PerformNewIntent (new Intent (Intent.ActionView, Android.Net.Uri.Parse (Arg (0))));
				break;
			case "sleep":
				Activity.PerformPause ();
				break;
			case "resume":
				Activity.PerformResume ();
				break;
			case "rotate":
				switch (Arg (0)) {
				// Sets gravity at 9.81 along y for portrait, along +x for left and along -x for
				// right.
				case "portrait": CrossDeviceMotion.HostAccelerate (0, 9.81); break;
				case "left": CrossDeviceMotion.HostAccelerate (9.81, 0); break;
				case "right": CrossDeviceMotion.HostAccelerate (-9.81, 0); break;
				default: throw new TouchException ("rotate portrait|left|right");
				}
				break;
			case "photo":
				// The path is everything after "photo", so it may hold spaces. Relative paths
				// resolve against the current folder; "none" or no argument clears the photo.
				CrossMedia.HostPhotoPath = args.Length == 0 || args [0] == "none" ? null : Path.GetFullPath (line.Substring (5).Trim ());
				break;
			case "fingerprint":
				if (!new [] { "none", "ok", "fail" }.Contains (Arg (0)))
					throw new TouchException ("fingerprint none|ok|fail");
				CrossFingerprint.HostAnswer = args [0];
				break;
			case "locate":
				double latitude = 0, longitude = 0;
				// Numbers use invariant culture, as in "locate 47.5 -122.3". Arg(1) is read only
				// after the latitude parses; "none" clears the position.
				if (Arg (0) != "none" && !(double.TryParse (args [0], NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
						&& double.TryParse (Arg (1), NumberStyles.Float, CultureInfo.InvariantCulture, out longitude)))
					throw new TouchException ("locate LAT LON");
				CrossGeolocator.HostPosition = args [0] == "none" ? null : new Position (latitude, longitude);
				break;
			case "quit":
				quit = true;
				break;
			default:
				throw new TouchException ("unknown command " + command);
			}
		}

		/// <summary>
		/// Follows nested NavigationPages down to the innermost one; gives null when the main page
		/// isn't a NavigationPage.
		/// </summary>
		NavigationPage Navigation ()
		{
			Page page = Application.Current?.MainPage;
			NavigationPage navigation = null;
			while (page is NavigationPage n) {
				navigation = n;
				page = n.CurrentPage;
			}
			return navigation;
		}

		Page CurrentPage ()
		{
			var navigation = Navigation ();
			return navigation != null ? navigation.CurrentPage : Application.Current?.MainPage;
		}

		// NAME or NAME/N/N…: an x:Name of the page, then children by index (/N/N…: from the page, when the code built it)
		Element Find (string path)
		{
			// An empty first step means the page itself, so "/0/1" is the second child of the
			// page's content, and "grid/2" is the third child of grid.
			var page = CurrentPage () ?? throw new TouchException ("no page");
			var steps = path.Split ('/');
			Element element = steps [0] == "" ? page
				: page.FindByName<Element> (steps [0]) ?? throw new TouchException ("no " + steps [0] + " on " + page.GetType ().Name);
			foreach (var step in steps.Skip (1)) {
				var children = Children (element);
				if (!int.TryParse (step, out int i) || i < 0 || i >= children.Count)
					throw new TouchException (path + ": no child " + step);
				element = children [i];
			}
			return element;
		}

		// what a user sees inside an element (for a list: its rows)
		static IList<Element> Children (Element element)
		{
			switch (element) {
			case ListView list: return list.Items ().Select (list.MakeCell).Select (c => c is ViewCell v ? v.View : (Element) c).ToList ();
			case Layout<View> layout: return layout.Children.Cast<Element> ().ToList ();
			case ContentView view: return new Element [] { view.Content };
			case ScrollView scroll: return new Element [] { scroll.Content };
			case ContentPage page: return new Element [] { page.Content };
			case ViewCell cell: return new Element [] { cell.View };
			default: return new Element [0];
			}
		}

		// A user can only touch what shows and is enabled.
		static Element Usable (Element element, string name)
		{
			// Any hidden or disabled ancestor up to the page blocks the touch.
			for (var e = element; e != null && !(e is Page); e = e.Parent) {
				if (e is VisualElement v && !v.IsVisible)
					throw new TouchException (name + " is hidden");
				if (e is VisualElement w && !w.IsEnabled)
					throw new TouchException (name + " is disabled");
			}
			return element;
		}

		void Tap (string name)
		{
			var page = CurrentPage () ?? throw new TouchException ("no page");
			var item = page.ToolbarItems.FirstOrDefault (t => t.Text == name || t.Icon?.File == name);
			// A toolbar item is used only when no element on the page has that name; otherwise the
			// named element wins.
			if (item != null && page.FindByName<Element> (name.Split ('/') [0]) == null) {
				item.SendClicked ();
				return;
			}
			var element = Usable (Find (name), name);
			if (element is Button button) {
				button.SendClicked ();
				return;
			}
			var taps = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer> ().ToList ();
			if (taps == null || taps.Count == 0)
				throw new TouchException (name + " can't be tapped");
			taps.ForEach (t => t.SendTapped ((View) element));
		}

		void Show ()
		{
			var page = CurrentPage () ?? throw new TouchException ("no page");
			output.WriteLine ("PAGE " + page.GetType ().Name + (page.Title != null ? " \"" + page.Title + "\"" : ""));
			foreach (var item in page.ToolbarItems)
				output.WriteLine ("  ToolbarItem " + string.Join (" ", new [] { item.Text == null ? null : "\"" + item.Text + "\"", item.Icon?.File }.Where (s => s != null)));
			// Without a NameScope, unnamed views get no path and are never listed; with one, root
			// paths start at "/0", as Find reads them.
			ShowTree (page, page.NameScope == null ? "" : null, true);
		}

		// named views, and views the code built inside them (by path); lists with their rows
		void ShowTree (Element element, string path, bool shown)
		{
			var children = Children (element);
			// A list's rows are printed by ShowRows, not walked as children.
			for (int i = 0; i < children.Count && !(element is ListView); i++) {
				var child = children [i];
				if (child == null)
					continue;
				var childPath = child.XamlName ?? (path == null ? null : path + "/" + i);
				bool childShown = shown && (!(child is VisualElement v) || v.IsVisible);
				// Prints named views, and code-built views that Describe knows. Unnamed XAML views
				// are walked but not printed.
				if (child.XamlName != null || (childPath != null && !child.FromXaml && Describe (child) != null))
					output.WriteLine ("  " + child.GetType ().Name + " " + childPath + Describe (child) + (childShown ? "" : " hidden")
						+ (child is VisualElement w && !w.IsEnabled ? " disabled" : ""));
				if (child is ListView list)
					ShowRows (list);
				ShowTree (child, childPath, childShown);
			}
		}

		void ShowRows (ListView list)
		{
			int index = 0;
			// Rows are numbered continuously across groups.
			foreach (var (group, items) in list.Groups ()) {
				if (list.IsGroupingEnabled)
					output.WriteLine ("    == " + list.GroupHeader (group));
				foreach (var item in items)
					output.WriteLine ("    " + index++ + ": " + RowText (list.MakeCell (item)));
			}
		}

		static string RowText (Cell cell)
		{
			if (cell is TextCell t)
				return t.Text;
			var texts = new List<string> ();
			void Collect (Element e)
			{
				if (e is VisualElement v && !v.IsVisible)
					return;
				// Hidden parts of a row add no text; the texts found are joined with " | ".
				var text = e switch { Label l => l.Text, Entry en => en.Text, Button b => b.Text, _ => null };
				if (!string.IsNullOrEmpty (text))
					texts.Add (text);
				foreach (var child in Children (e).Where (c => c != null))
					Collect (child);
			}
			Collect (cell);
			return string.Join (" | ", texts);
		}

		static string Describe (Element element)
		{
			string Quote (string s) => " \"" + s?.Replace ("\n", "\\n") + "\"";
			switch (element) {
			case Label l: return Quote (l.Text);
			// A password shows one '*' per character.
			case Entry e: return Quote (e.IsPassword ? new string ('*', e.Text?.Length ?? 0) : e.Text);
			case Button b: return Quote (b.Text);
			case SearchBar s: return Quote (s.Text);
			case Image i: return i.Source == null ? "" : " " + i.Source;
			case DatePicker d: return " " + d.Date.ToString ("yyyy-MM-dd", CultureInfo.InvariantCulture);
			case ActivityIndicator a: return a.IsRunning ? " running" : "";
			case ListView list: return " " + list.Items ().Count + " items";
			// A named view of another kind prints with no detail; null keeps an unnamed one out of
			// the tree.
			default: return element.XamlName != null ? "" : null;
			}
		}
	}

	sealed class TouchException : Exception
	{
		public TouchException (string message) : base (message) { }
	}
}
