// Stand-in for Xamarin.Forms: ListView (plain or grouped), its cells (TextCell, ViewCell) and DataTemplate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
	public class DataTemplate
	{
		readonly Func<object> load;

		public DataTemplate (Func<object> loadTemplate) { load = loadTemplate; }

		public object CreateContent () => load ();
	}

	public class Cell : Element
	{
	}

	public class TextCell : Cell
	{
		public string Text { get; set; }
	}

	public class ViewCell : Cell
	{
		View view;

		public View View {
			get => view;
			set { view = value; Adopt (value); }
		}

		internal override IEnumerable<Element> LogicalChildren => view == null ? base.LogicalChildren : new Element [] { view };
		internal override void AddContent (object child) => View = (View) child;
	}

	// Rows are not kept: each look (the host's) makes the cells of the items the list holds now.
	public class ListView : View
	{
		public IEnumerable ItemsSource { get; set; }
		public DataTemplate ItemTemplate { get; set; }
		public bool IsGroupingEnabled { get; set; }
		public BindingBase GroupDisplayBinding { get; set; }
		public object SelectedItem { get; set; }
		public Color SeparatorColor { get; set; }
		public int RowHeight { get; set; } = -1;
		public bool HasUnevenRows { get; set; }

		public event EventHandler<ItemTappedEventArgs> ItemTapped;

		// (group, items): one group (null) holding everything when the list is not grouped
		internal IEnumerable<(object group, IList<object> items)> Groups ()
		{
			var source = ItemsSource?.Cast<object> () ?? Enumerable.Empty<object> ();
			if (!IsGroupingEnabled)
				return new[] { ((object) null, (IList<object>) source.ToList ()) };
			return source.Select (g => (g, (IList<object>) ((IEnumerable) g).Cast<object> ().ToList ())).ToList ();
		}

		internal IList<object> Items () =>
			Groups ().SelectMany (g => g.items).ToList ();

		internal Cell MakeCell (object item)
		{
			var cell = ItemTemplate?.CreateContent () as Cell ?? new TextCell { Text = item?.ToString () };
			cell.Parent = this;
			cell.BindingContext = item;
			return cell;
		}

		internal string GroupHeader (object group) => (GroupDisplayBinding != null ? GroupDisplayBinding.Evaluate (group) : group)?.ToString ();

		internal void SendItemTapped (object item)
		{
			// Only ItemTapped is raised, whereas Xamarin.Forms also raises ItemSelected when the
			// selection changes, and this stub has no such event.
			SelectedItem = item;
			ItemTapped?.Invoke (this, new ItemTappedEventArgs (item));
		}
	}
}
