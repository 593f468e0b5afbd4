// Stand-in for Xamarin.Forms: the controls (Label, Entry, Button, Image, SearchBar, DatePicker, ActivityIndicator, BoxView) and TapGestureRecognizer.
using System;
using System.Windows.Input;

namespace Xamarin.Forms
{
	public class Label : View
	{
		public string Text { get; set; }
		public Color TextColor { get; set; }
		public double FontSize { get; set; } = 14;
		public FontAttributes FontAttributes { get; set; }
	}

	public class Entry : View
	{
		public string Text { get; set; }
		public string Placeholder { get; set; }
		public Color TextColor { get; set; }
		public bool IsPassword { get; set; }
		public Keyboard Keyboard { get; set; }
	}

	public class Button : View
	{
		public string Text { get; set; }

		public event EventHandler Clicked;

		internal void SendClicked () => Clicked?.Invoke (this, EventArgs.Empty);
	}

	public class Image : View
	{
		public ImageSource Source { get; set; }
		public Aspect Aspect { get; set; }
	}

	public class SearchBar : View
	{
		public string Text { get; set; }
		public string Placeholder { get; set; }
		public ICommand SearchCommand { get; set; }

		/// <summary>
		/// This runs SearchCommand with a null argument and never asks CanExecute, whereas
		/// Xamarin.Forms checks CanExecute and passes SearchCommandParameter.
		/// </summary>
		internal void SendSearchButtonPressed () => SearchCommand?.Execute (null);
	}

	public class DatePicker : View
	{
		public DateTime Date { get; set; } = DateTime.Today;
		public Color TextColor { get; set; }
	}

	public class ActivityIndicator : View
	{
		public bool IsRunning { get; set; }
	}

	public class BoxView : View
	{
	}

	public sealed class TapGestureRecognizer : Element, IGestureRecognizer
	{
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }

		public event EventHandler Tapped;

		internal void SendTapped (View sender)
		{
			Tapped?.Invoke (sender, new TappedEventArgs (CommandParameter));
			if (Command != null && Command.CanExecute (CommandParameter))
				Command.Execute (CommandParameter);
		}
	}
}
