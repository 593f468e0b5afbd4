// Stand-in for Xamarin.Forms: VisualElement, View and the layouts (StackLayout, ScrollView, ContentView, Frame). Nothing is measured or drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
	public class VisualElement : Element
	{
		public bool IsVisible { get; set; } = true;
		public bool IsEnabled { get; set; } = true;
		public Color BackgroundColor { get; set; }
		public double WidthRequest { get; set; } = -1;
		public double HeightRequest { get; set; } = -1;
		public double Rotation { get; set; }
		public double Scale { get; set; } = 1;

		// the size it was laid out at; only pages have one here (the screen's)
		public double Width { get; internal set; } = -1;
		public double Height { get; internal set; } = -1;

		public event EventHandler<FocusEventArgs> Focused;
		public event EventHandler<FocusEventArgs> Unfocused;

		// one view has the focus: focusing another takes it away (Unfocused)
		static VisualElement focused;

		/// <summary>
		/// This always returns true and only tracks a static field, with no platform view involved,
		/// whereas in Xamarin.Forms the result tells whether focus was actually granted.
		/// </summary>
		public bool Focus ()
		{
			if (focused == this)
				return true;
			focused?.Unfocus ();
			focused = this;
			Focused?.Invoke (this, new FocusEventArgs ());
			return true;
		}

		public void Unfocus ()
		{
			if (focused == this)
				focused = null;
			Unfocused?.Invoke (this, new FocusEventArgs ());
		}
	}

	public interface IGestureRecognizer { }

	public class View : VisualElement
	{
		public View () { GestureRecognizers = new ElementCollection<IGestureRecognizer> (this); }

		public LayoutOptions HorizontalOptions { get; set; }
		public LayoutOptions VerticalOptions { get; set; }
		public IList<IGestureRecognizer> GestureRecognizers { get; }

		internal override IEnumerable<Element> LogicalChildren => GestureRecognizers.OfType<Element> ();
	}

	public abstract class Layout : View
	{
		public Thickness Padding { get; set; }
	}

	public abstract class Layout<T> : Layout where T : View
	{
		protected Layout () { Children = new ElementCollection<T> (this); }

		public IList<T> Children { get; }

		internal override IEnumerable<Element> LogicalChildren => Children.Concat (base.LogicalChildren);
		internal override void AddContent (object child) => Children.Add ((T) child);
	}

	public class StackLayout : Layout<View>
	{
		public StackOrientation Orientation { get; set; }
		public double Spacing { get; set; } = 6;
	}

	// only named by the app (typeof), never built
	public class RelativeLayout : Layout<View>
	{
	}

	public class ContentView : Layout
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

	public class Frame : ContentView
	{
	}

	public class ScrollView : Layout
	{
		View content;

		public View Content {
			get => content;
			set { content = value; Adopt (value); }
		}

		/// <summary>
		/// This completes at once and moves nothing, whereas Xamarin.Forms scrolls the view and
		/// updates ScrollX and ScrollY.
		/// </summary>
		public Task ScrollToAsync (double x, double y, bool animated) => Task.CompletedTask;

		internal override IEnumerable<Element> LogicalChildren =>
			content == null ? base.LogicalChildren : base.LogicalChildren.Prepend (content);
		internal override void AddContent (object child) => Content = (View) child;
	}
}
