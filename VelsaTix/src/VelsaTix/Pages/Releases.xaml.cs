/*
 * Shows the current user's reservations as a grouped list that can be filtered by a search text
 * and grouped by arrival date or by location. Each time the page appears, GetReleases loads the
 * releases through ReleaseViewModel and then calls SearchAndSort. SearchAndSort filters the view
 * model's ReleaseList with Search, then rebuilds the list's ItemsSource with SortByDate or
 * SortByLocation. The sortType field holds the last grouping picked from the filter action sheet,
 * and the search bar's text is reapplied on every refresh. Tapping a release disables the list and
 * opens ReleaseInfo for that release's key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelsaTix.Models;
using VelsaTix.ViewModels;
using System.Collections.ObjectModel;
using VelsaTix.Controls;
using VelsaTix.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelsaTix.Pages
{
    public partial class Releases : BaseContentPage
    {
        /// <summary>
        /// Holds ReleaseList, which every search and sort reads; it is filled by GetReleases each
        /// time the page appears.
        /// </summary>
        ReleaseViewModel releaseViewModel;
        /// <summary>
        /// Last grouping chosen in OnFilterIcon_Click; it is reused whenever the list is rebuilt
        /// after a reload or a search.
        /// </summary>
        SortType sortType;

        public Releases()
        {
            InitializeComponent();

            NavbarHelper.AddNavbarIcon(ToolbarItems, "filterIcon.png", OnFilterIcon_Click);
            NavbarHelper.AddNavbarIcon(ToolbarItems, "searchIcon.png", OnSearchIcon_Click);

            // Runs when the search bar's search button is pressed, not on each keystroke, so the
            // list only refilters on submit.
            searchBar.SearchCommand = new Command(() =>
            {
                SearchAndSort(sortType, searchBar.Text);
            });

            releaseViewModel = new ReleaseViewModel();

            // Tap handler that opens the detail page; OnAppearing undoes the disabling it does.
            transactionGroups.ItemTapped += OnReleaseClick;

            Title = "Reservations";
            NavigationPage.SetBackButtonTitle(this, "");

            BindingContext = ConfigManager;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Re-enables the list and clears the highlighted row left by the last tap, since
            // OnReleaseClick disabled the list before navigating away.
            transactionGroups.IsEnabled = true;          
            transactionGroups.SelectedItem = null;

            GetReleases();
        }
        private async void GetReleases()
        {
            // The result's Valid flag decides whether the list is redrawn from the freshly loaded
            // ReleaseList or an error alert shows result.Message.
            PResultBase result = await releaseViewModel.GetReleases(this, App.User.Key);

            if (result.Valid)
            {
                SearchAndSort(sortType, searchBar.Text);
            }
            else
            {
                await DisplayAlert("Error", result.Message, "OK");
            }
        }
                
        /// <summary>
        /// Only acts when the tapped Image or RelativeLayout has a ClassId of exactly two non-empty
        /// parts joined by '_', such as "42_7". The first part is passed to ReleaseInfo as the key.
        /// Any other sender type leaves id empty, and no navigation happens.
        /// </summary>
        async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            string key = "";
            string flightId = "";
            string id = "";

            if (sender.GetType().Equals(typeof(Image)))
            {
                id = ((Image)sender).ClassId;
            }
            else if (sender.GetType().Equals(typeof(RelativeLayout)))
            {
                id = ((RelativeLayout)sender).ClassId;
            }

            string[] identifiers = id.Split(new char[] { '_' });

            if (identifiers.Length == 2)
            {
                key = identifiers[0];
                flightId = identifiers[1];
            }

            if (key != "" && flightId != "")
            {
                await Navigation.PushAsync(new ReleaseInfo(key, null));
            }
        }

        private void OnSearchIcon_Click(object sender, EventArgs e)
        {
            NavbarHelper.ToggleSearchBarVisibility(searchBar);

            if (!searchBar.IsVisible)
            {
                searchBar.Text = "";
                SearchAndSort(sortType);
            }
        }

        private async void OnFilterIcon_Click(object sender, EventArgs e)
        {
            // The action sheet returns null when dismissed without a choice, so both null and
            // "Cancel" leave the current grouping alone.
            string resultChosen = await DisplayActionSheet(null, "Cancel", null, "Sort by Date (Default)", "Sort by Location");

            if (!string.IsNullOrEmpty(resultChosen) && !resultChosen.Equals("Cancel"))
            {
                switch (resultChosen)
                {
                    case "Sort by Date (Default)":
                        sortType = SortType.Date;
                        break;
                    case "Sort by Location":
                        sortType = SortType.Location;
                        break;
                }

                SearchAndSort(sortType, searchBar.Text);
            }
        }

        /// <summary>
        /// An empty or null search text uses the whole ReleaseList; otherwise the filtered list is
        /// materialised so the query runs inside the try. Any exception is only written to the
        /// console, and the list keeps its previous contents.
        /// </summary>
        private void SearchAndSort(SortType sortType, string searchText = null)
        {
            try
            {
                var sortSet = !string.IsNullOrEmpty(searchText) ? Search(searchText).ToList() : releaseViewModel.ReleaseList;

                switch (sortType)
                {
                    case SortType.Date:
                        SortByDate(sortSet);
                        break;
                    case SortType.Location:
                        SortByLocation(sortSet);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private IEnumerable<CiRelease> Search(string searchText)
        {
            // Lower-cases the query and each field so matching ignores case, for example "den"
            // matches the location "Denver".
            searchText = searchText.ToLower();

            return releaseViewModel.ReleaseList
                                 .Where(transaction => transaction.Location?.ToLower().Contains(searchText) == true ||
                                                       transaction.AuthStatus?.ToLower().Contains(searchText) == true ||
                                                       ("$" + transaction.Icon?.Label?.ToLower()).Contains(searchText) == true ||
                                                       transaction.TailNumber?.ToLower().Contains(searchText) == true ||
                                                       transaction.ArrivalAt.ToShortDateString()?.ToLower().Contains(searchText) == true ||
                                                       transaction.Udf1?.Value?.ToLower().Contains(searchText) == true ||
                                                       transaction.Udf2?.Value?.ToLower().Contains(searchText) == true);
        }

        private void SortByDate(IEnumerable<CiRelease> releases)
        {
            if(releases != null)
            {
                // Orders by full arrival time before grouping, so the groups come out in ascending
                // date order and each day's rows are in time order.
                var transactionGrouped = from release in releases.OrderBy((release) => release.ArrivalAt)
                                         group release by release.ArrivalAt.Date into releaseGroup
                                         select new Grouping<DateTime, CiRelease>(releaseGroup.Key, releaseGroup);

                transactionGroups.ItemsSource = new ObservableCollection<Grouping<DateTime, CiRelease>>(transactionGrouped);
            }
        }

        private void SortByLocation(IEnumerable<CiRelease> releases)
        {
            // Groups keep the order of each location's earliest arrival, not alphabetical order.
            // For example, if Austin's first arrival is before Boston's, Austin's group comes
            // first.
            var transactionGrouped = from release in releases.OrderBy((release) => release.ArrivalAt)
                                     group release by release.Location into releaseGroup
                                     select new Grouping<string, CiRelease>(releaseGroup.Key, releaseGroup);

            transactionGroups.ItemsSource = new ObservableCollection<Grouping<string, CiRelease>>(transactionGrouped);
        }

        async void OnReleaseClick(object sender, ItemTappedEventArgs e)
        {
            // Clearing the text does not trigger the search command; when the page reappears,
            // OnAppearing reloads with this empty text and so shows the full list.
            searchBar.Text = "";
            // Disabling the list blocks further taps while the detail page is being pushed.
            transactionGroups.IsEnabled = false;

            string releaseId = ((CiRelease)e.Item).Key.ToString();

            await Navigation.PushAsync(new ReleaseInfo(releaseId, null));
        }

    }


}
