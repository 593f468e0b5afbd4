// Stand-in for Xamarin.Forms: value types (Color, Thickness, LayoutOptions, Keyboard, enums), ImageSource, Command, event args.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
	public struct Color
	{
		/// <summary>
		/// Components are kept unclamped, whereas Xamarin.Forms clamps each to 0 to 1.
		/// </summary>
		public Color (double r, double g, double b, double a) { R = r; G = g; B = b; A = a; }
		public Color (double r, double g, double b) : this (r, g, b, 1) { }

		public double R { get; }
		public double G { get; }
		public double B { get; }
		public double A { get; }

		public static Color FromRgba (int r, int g, int b, int a) => new Color (r / 255.0, g / 255.0, b / 255.0, a / 255.0);

		// "#rrggbb"
		public static Color FromHex (string hex)
		{
			hex = hex.TrimStart ('#');
			if (hex.Length == 6)
				hex = "ff" + hex;
			uint argb = uint.Parse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return FromRgba ((int) (argb >> 16) & 255, (int) (argb >> 8) & 255, (int) argb & 255, (int) (argb >> 24));
		}

		public static readonly Color Transparent = new Color (0, 0, 0, 0);
		public static readonly Color Black = new Color (0, 0, 0);
		public static readonly Color White = new Color (1, 1, 1);
		public static readonly Color Red = new Color (1, 0, 0);
	}

	public struct Thickness
	{
		public Thickness (double uniform) : this (uniform, uniform, uniform, uniform) { }
		public Thickness (double horizontal, double vertical) : this (horizontal, vertical, horizontal, vertical) { }
		/// <summary>
		/// The empty body discards all four sides, unlike Xamarin.Forms, which keeps them as Left,
		/// Top, Right and Bottom.
		/// </summary>
		public Thickness (double left, double top, double right, double bottom) { }

		public static implicit operator Thickness (double uniform) => new Thickness (uniform);
	}

	public struct LayoutOptions
	{
		/// <summary>
		/// All fields here are the same default value; in Xamarin.Forms each has its own alignment
		/// and expand flag.
		/// </summary>
		public static readonly LayoutOptions Start = new LayoutOptions ();
		public static readonly LayoutOptions Center = new LayoutOptions ();
		public static readonly LayoutOptions End = new LayoutOptions ();
		public static readonly LayoutOptions StartAndExpand = new LayoutOptions ();
		public static readonly LayoutOptions CenterAndExpand = new LayoutOptions ();
		public static readonly LayoutOptions EndAndExpand = new LayoutOptions ();
		public static readonly LayoutOptions FillAndExpand = new LayoutOptions ();
	}

	public class Keyboard
	{
		Keyboard () { }

		public static Keyboard Numeric { get; } = new Keyboard ();
		public static Keyboard Email { get; } = new Keyboard ();
		public static Keyboard Telephone { get; } = new Keyboard ();
	}

	public enum StackOrientation { Horizontal = 1 }
	public enum Aspect { AspectFit, AspectFill }
	[Flags] public enum FontAttributes { Bold = 1 }

	// Images are never drawn: a source only says where the picture comes from.
	public abstract class ImageSource
	{
		public static ImageSource FromStream (Func<Stream> stream) => new StreamImageSource { Stream = token => Task.FromResult (stream ()) };

		public static implicit operator ImageSource (string file) => file == null ? null : new FileImageSource { File = file };
	}

	public sealed class FileImageSource : ImageSource
	{
		public string File { get; set; }

		public static implicit operator FileImageSource (string file) => file == null ? null : new FileImageSource { File = file };

		public override string ToString () => File;
	}

	public sealed class StreamImageSource : ImageSource
	{
		public Func<CancellationToken, Task<Stream>> Stream { get; set; }

		public override string ToString () => "(image data)";
	}

	public sealed class Command : ICommand
	{
		readonly Action<object> execute;

		public Command (Action execute) { this.execute = _ => execute (); }

		/// <summary>
		/// Handlers are dropped, unlike Xamarin.Forms, whose Command keeps them and raises them
		/// from ChangeCanExecute.
		/// </summary>
		public event EventHandler CanExecuteChanged { add { } remove { } }
		public bool CanExecute (object parameter) => true;
		public void Execute (object parameter) => execute (parameter);
	}

	public class TappedEventArgs : EventArgs
	{
		public TappedEventArgs (object parameter) { Parameter = parameter; }
		public object Parameter { get; }
	}

	public class ItemTappedEventArgs : EventArgs
	{
		public ItemTappedEventArgs (object item) { Item = item; }
		public object Item { get; }
	}

	public class FocusEventArgs : EventArgs
	{
	}
}
