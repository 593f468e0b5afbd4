/*
 * Static helpers for pages: one adds a clickable icon to a toolbar item list, and one flips a
 * search bar between shown and hidden.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace VelsaTix.Helpers
{
    public class NavbarHelper
    {
        public static void AddNavbarIcon(IList<ToolbarItem> toolbarItems, string icon, EventHandler onClick)
        {
            var item = new ToolbarItem { Icon = icon };
            item.Clicked += onClick;
            toolbarItems.Add(item);
        }

        public static void ToggleSearchBarVisibility(SearchBar searchBar)
        {
            searchBar.IsVisible = !searchBar.IsVisible;
        }
    }
}
