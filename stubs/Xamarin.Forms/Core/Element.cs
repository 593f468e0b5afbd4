// Stand-in for Xamarin.Forms: BindableObject (binding context inherited down the tree, {Binding Path} bindings), Element (parent, names).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms
{
	public class BindableObject
	{
		object bindingContext;
		bool contextSetHere;
		List<(PropertyInfo target, BindingBase binding)> bindings;

		// Set here it stays; otherwise it follows the parent's.
		public object BindingContext {
			get => bindingContext;
			set {
				contextSetHere = value != null;
				ApplyContext (value);
			}
		}

		internal void Inherit (object parentContext)
		{
			if (!contextSetHere)
				ApplyContext (parentContext);
		}

		void ApplyContext (object context)
		{
			bindingContext = context;
			if (bindings != null)
				foreach (var (target, binding) in bindings)
					binding.ApplyTo (this, target, context);
			foreach (var child in BindingChildren)
				child.Inherit (context);
		}

		internal virtual IEnumerable<BindableObject> BindingChildren => Enumerable.Empty<BindableObject> ();

		internal void AddBinding (PropertyInfo target, BindingBase binding)
		{
			(bindings ??= new List<(PropertyInfo, BindingBase)> ()).Add ((target, binding));
			if (bindingContext != null)
				binding.ApplyTo (this, target, bindingContext);
		}
	}

	public abstract class BindingBase
	{
		internal abstract object Evaluate (object context);

		internal void ApplyTo (object target, PropertyInfo property, object context)
		{
			if (context != null)
				property.SetValue (target, XamlValues.Convert (Evaluate (context), property.PropertyType));
		}
	}

	// {Binding Path}: a property path (a.b.c), read once the context is known.
	public sealed class Binding : BindingBase
	{
		public Binding (string path) { Path = path; }

		public string Path { get; }

		internal override object Evaluate (object context)
		{
			object value = context;
			foreach (var part in Path.Split ('.')) {
				if (value == null)
					return null;
				value = value.GetType ().GetProperty (part)?.GetValue (value);
			}
			return value;
		}
	}

	public class Element : BindableObject
	{
		internal Dictionary<string, object> NameScope;

		public Element Parent { get; set; }
		public string ClassId { get; set; }
		public string StyleId { get; set; }

		// the x:Name the page's XAML gave it, and whether XAML made it (the host lists named views and the ones code built)
		internal string XamlName { get; set; }
		internal bool FromXaml { get; set; }

		internal virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element> ();
		internal override IEnumerable<BindableObject> BindingChildren => LogicalChildren;

		public T FindByName<T> (string name)
		{
			for (Element e = this; e != null; e = e.Parent)
				if (e.NameScope != null)
					return e.NameScope.TryGetValue (name, out var found) && found is T t ? t : default;
			return default;
		}

		// what a XAML element's content (child elements that are no property elements) becomes
		internal virtual void AddContent (object child) =>
			throw new XamlParseException (GetType ().Name + " has no content property for " + child.GetType ().Name);

		internal void Adopt (Element child)
		{
			if (child == null)
				return;
			child.Parent = this;
			child.Inherit (BindingContext);
		}
	}

	// The children lists of layouts, gesture recognizers, toolbar items: adding one sets its parent and context.
	sealed class ElementCollection<T> : Collection<T>
	{
		readonly Element owner;

		internal ElementCollection (Element owner) { this.owner = owner; }

		protected override void InsertItem (int index, T item)
		{
			base.InsertItem (index, item);
			owner.Adopt (item as Element);
		}
	}
}
