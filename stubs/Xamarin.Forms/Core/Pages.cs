// Stand-in for Xamarin.Forms: Application, Page, ContentPage, NavigationPage (a page stack; OnAppearing of the page that becomes visible, OnDisappearing of the one it covers or drops), ToolbarItem.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
	public class Application : Element
	{
		Page mainPage;
		bool started, sleeping;

		public Application () { Current = this; }

		public static Application Current { get; set; }

		// A new main page appears once the code that set it is done (what it pushes meanwhile is what shows).
		public Page MainPage {
			get => mainPage;
			set {
				var old = mainPage;
				mainPage = value;
				Adopt (value);
				if (!started || old == value)
					return;
				old?.SendDisappearing ();
				MainLoop.Post (() => { if (mainPage == value) value?.SendAppearing (); });
			}
		}

		protected virtual void OnStart () { }
		protected virtual void OnSleep () { }
		protected virtual void OnResume () { }
		protected virtual void OnAppLinkRequestReceived (Uri uri) { }

		internal void SendStart ()
		{
			started = true;
			OnStart ();
			var page = mainPage;
			MainLoop.Post (() => { if (mainPage == page) page?.SendAppearing (); });
		}

		internal void SendSleep ()
		{
			sleeping = true;
			OnSleep ();
		}

		internal void SendResume ()
		{
			if (!sleeping)
				return;
			sleeping = false;
			OnResume ();
		}
	}

	public interface INavigation
	{
		IReadOnlyList<Page> NavigationStack { get; }
		Task PushAsync (Page page);
		Task<Page> PopAsync ();
		Task PopToRootAsync ();
		void InsertPageBefore (Page page, Page before);
		void RemovePage (Page page);
	}

	public class Page : VisualElement
	{
		// the screen, in device-independent pixels
		internal const double ScreenWidth = 360, ScreenHeight = 640;

		bool appeared;

		public Page ()
		{
			Width = ScreenWidth;
			Height = ScreenHeight;
			ToolbarItems = new ElementCollection<ToolbarItem> (this);
			Navigation = new PageNavigation (this);
		}

		public string Title { get; set; }
		public Thickness Padding { get; set; }
		public IList<ToolbarItem> ToolbarItems { get; }
		public INavigation Navigation { get; }

		public async Task DisplayAlert (string title, string message, string cancel)
		{
			// Without a FormsHost.Alert hook, MainLoop.Ask returns null at once, so no dialog
			// shows and nothing waits, whereas Xamarin.Forms shows the alert and completes only
			// once the user dismisses it.
			await MainLoop.Ask (new AlertRequest (title, message, cancel));
		}

		public async Task<bool> DisplayAlert (string title, string message, string accept, string cancel)
		{
			var request = new AlertRequest (title, message, accept, cancel);
			return request.Match (await MainLoop.Ask (request)) == accept;
		}

		public async Task<string> DisplayActionSheet (string title, string cancel, string destruction, params string[] buttons)
		{
			var request = new AlertRequest (title, null, new[] { destruction }.Concat (buttons ?? new string [0]).Append (cancel).ToArray ());
			return request.Match (await MainLoop.Ask (request)) ?? cancel;
		}

		protected virtual void OnAppearing () { }

		protected virtual void OnDisappearing () { }

		internal virtual void SendAppearing ()
		{
			if (appeared)
				return;
			appeared = true;
			OnAppearing ();
		}

		internal virtual void SendDisappearing ()
		{
			if (!appeared)
				return;
			appeared = false;
			OnDisappearing ();
		}

		internal bool Appeared => appeared;

		internal override IEnumerable<Element> LogicalChildren => ToolbarItems;
	}

	public class ContentPage : Page
	{
		View content;

		public View Content {
			get => content;
			set { content = value; Adopt (value); }
		}

		internal override IEnumerable<Element> LogicalChildren =>
			content == null ? base.LogicalChildren : base.LogicalChildren.Prepend (content);
		internal override void AddContent (object child) => Content = (View) child;
	}

	public class NavigationPage : Page
	{
		readonly List<Page> stack = new List<Page> ();

		public NavigationPage (Page root) { Push (root); }

		public Color BarBackgroundColor { get; set; }
		public Color BarTextColor { get; set; }
		public Page CurrentPage => stack.LastOrDefault ();

		// nothing draws a navigation bar
		public static void SetHasNavigationBar (BindableObject page, bool value) { }
		public static void SetBackButtonTitle (BindableObject page, string value) { }

		internal IReadOnlyList<Page> Stack => stack;

		internal override void SendAppearing ()
		{
			base.SendAppearing ();
			CurrentPage?.SendAppearing ();
		}

		internal override void SendDisappearing ()
		{
			CurrentPage?.SendDisappearing ();
			base.SendDisappearing ();
		}

		internal override IEnumerable<Element> LogicalChildren => stack;

		// The page on top changes: the old one disappears, the new one appears (while this one is shown).
		void Show (Action change)
		{
			var top = CurrentPage;
			change ();
			if (CurrentPage == top || !Appeared)
				return;
			top?.SendDisappearing ();
			CurrentPage?.SendAppearing ();
		}

		internal void Push (Page page) => Show (() => { stack.Add (page); Adopt (page); });

		internal Page Pop ()
		{
			if (stack.Count <= 1)
				return null;
			var top = CurrentPage;
			Show (() => stack.Remove (top));
			return top;
		}

		internal void PopToRoot () => Show (() => stack.RemoveRange (1, stack.Count - 1));

		internal void Insert (Page page, Page before)
		{
			stack.Insert (stack.IndexOf (before), page);
			Adopt (page);
		}

		internal void Remove (Page page)
		{
			if (stack.Count > 1)
				Show (() => stack.Remove (page));
		}
	}

	// A page's Navigation: the stack of the NavigationPage it is in (or is).
	sealed class PageNavigation : INavigation
	{
		readonly Page page;

		public PageNavigation (Page page) { this.page = page; }

		NavigationPage Host {
			get {
				for (Element e = page; e != null; e = e.Parent)
					if (e is NavigationPage n)
						return n;
				throw new InvalidOperationException ("PushAsync is not supported globally on Android, please use a NavigationPage.");
			}
		}

		public IReadOnlyList<Page> NavigationStack => page is NavigationPage || page.Parent is NavigationPage ? Host.Stack : new Page [0];

		/// <summary>
		/// The returned task is already complete: the page is on the stack and any appearing calls
		/// have run before the caller resumes, with no animation, whereas Xamarin.Forms finishes
		/// the task after the push animation.
		/// </summary>
		public Task PushAsync (Page page) { Host.Push (page); return Task.CompletedTask; }
		public Task<Page> PopAsync () => Task.FromResult (Host.Pop ());
		public Task PopToRootAsync () { Host.PopToRoot (); return Task.CompletedTask; }
		public void InsertPageBefore (Page page, Page before) => Host.Insert (page, before);
		public void RemovePage (Page page) => Host.Remove (page);
	}

	public class ToolbarItem : Element
	{
		public string Text { get; set; }
		public FileImageSource Icon { get; set; }

		public event EventHandler Clicked;

		internal void SendClicked () => Clicked?.Invoke (this, EventArgs.Empty);
	}
}
