// Stand-in for Xamarin.Forms.Platform.Android: the renderer types the app's renderers derive from; nothing creates or draws them.
using System;
using global::Android.Widget;

namespace Xamarin.Forms
{
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : Attribute
	{
		public ExportRendererAttribute (Type handler, Type target) { }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public TElement NewElement { get; }
	}

	// A native view of the activity (Context, Resources) standing for an element.
	public abstract class VisualElementRenderer<TElement> : global::Android.Views.View where TElement : Element
	{
		protected VisualElementRenderer () : base (Forms.Context) { }

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) { }
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
	{
		public TNativeView Control { get; private set; }
	}

	public class EntryRenderer : ViewRenderer<Entry, EditText> { }
	public class LabelRenderer : ViewRenderer<Label, TextView> { }
	public class NavigationRenderer : VisualElementRenderer<NavigationPage> { }
}
