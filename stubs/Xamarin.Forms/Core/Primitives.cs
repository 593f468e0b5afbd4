// Stand-in for Xamarin.Forms: value types (Color, Thickness, LayoutOptions, GridLength, Keyboard, enums), ImageSource, Command, event args.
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
		public Color (double r, double g, double b, double a) { R = r; G = g; B = b; A = a; }
		public Color (double r, double g, double b) : this (r, g, b, 1) { }

		public double R { get; }
		public double G { get; }
		public double B { get; }
		public double A { get; }

		public static Color FromRgba (int r, int g, int b, int a) => new Color (r / 255.0, g / 255.0, b / 255.0, a / 255.0);

		// "#rgb", "#argb", "#rrggbb", "#aarrggbb"
		public static Color FromHex (string hex)
		{
			hex = hex.TrimStart ('#');
			if (hex.Length <= 4)
				hex = string.Concat (Array.ConvertAll (hex.ToCharArray (), c => new string (c, 2)));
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
		public Thickness (double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

		public double Left { get; }
		public double Top { get; }
		public double Right { get; }
		public double Bottom { get; }

		public static implicit operator Thickness (double uniform) => new Thickness (uniform);
	}

	public enum LayoutAlignment { Start, Center, End, Fill }

	public struct LayoutOptions
	{
		public LayoutOptions (LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }

		public LayoutAlignment Alignment { get; }
		public bool Expands { get; }

		public static readonly LayoutOptions Start = new LayoutOptions (LayoutAlignment.Start, false);
		public static readonly LayoutOptions Center = new LayoutOptions (LayoutAlignment.Center, false);
		public static readonly LayoutOptions End = new LayoutOptions (LayoutAlignment.End, false);
		public static readonly LayoutOptions Fill = new LayoutOptions (LayoutAlignment.Fill, false);
		public static readonly LayoutOptions StartAndExpand = new LayoutOptions (LayoutAlignment.Start, true);
		public static readonly LayoutOptions CenterAndExpand = new LayoutOptions (LayoutAlignment.Center, true);
		public static readonly LayoutOptions EndAndExpand = new LayoutOptions (LayoutAlignment.End, true);
		public static readonly LayoutOptions FillAndExpand = new LayoutOptions (LayoutAlignment.Fill, true);
	}

	public enum GridUnitType { Absolute, Star, Auto }

	public struct GridLength
	{
		public GridLength (double value, GridUnitType type = GridUnitType.Absolute) { Value = value; GridUnitType = type; }

		public double Value { get; }
		public GridUnitType GridUnitType { get; }

		public static readonly GridLength Auto = new GridLength (1, GridUnitType.Auto);
		public static readonly GridLength Star = new GridLength (1, GridUnitType.Star);
	}

	public class Keyboard
	{
		readonly string name;

		Keyboard (string name) { this.name = name; }

		public static Keyboard Default { get; } = new Keyboard ("Default");
		public static Keyboard Text { get; } = new Keyboard ("Text");
		public static Keyboard Numeric { get; } = new Keyboard ("Numeric");
		public static Keyboard Email { get; } = new Keyboard ("Email");
		public static Keyboard Telephone { get; } = new Keyboard ("Telephone");

		public override string ToString () => name;
	}

	public enum StackOrientation { Vertical, Horizontal }
	public enum Aspect { AspectFit, AspectFill, Fill }
	[Flags] public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }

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
		public ItemTappedEventArgs (object group, object item) { Group = group; Item = item; }
		public object Group { get; }
		public object Item { get; }
	}

	public class FocusEventArgs : EventArgs
	{
		public FocusEventArgs (VisualElement visualElement, bool isFocused) { VisualElement = visualElement; IsFocused = isFocused; }
		public VisualElement VisualElement { get; }
		public bool IsFocused { get; }
	}
}
