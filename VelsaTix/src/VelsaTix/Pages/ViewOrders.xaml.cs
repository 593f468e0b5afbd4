/*
 * Shows the signed-in user's card orders as a grouped list that can be searched and re-sorted.
 * Each time the page appears, the view model reloads transactions for App.User.Key. SearchAndSort
 * then rebuilds ItemsSource from TransactionList, filtered by the search text and grouped by the
 * current sortType. The filter icon changes sortType, the search icon shows or hides the search
 * bar, and tapping a row opens its details. Each sort method assigns a new collection rather than
 * editing the old one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using VelsaTix.ViewModels;
using VelsaTix.Models;
using VelsaTix.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using VelsaTix.Data;

namespace VelsaTix.Pages
{
    public partial class ViewOrders : BaseContentPage
    {
        private TransactionsViewModel transactionViewModel;
        /// <summary>
        /// This holds the enum's default value until the user picks a sort. It survives reloads, so
        /// fresh data keeps the last chosen order.
        /// </summary>
        private SortType sortType;

        public ViewOrders()
        {
            InitializeComponent();
            Title = "Order History";

            //Add navbar buttons
            NavbarHelper.AddNavbarIcon(ToolbarItems, "filterIcon.png", OnFilterIcon_Click);
            NavbarHelper.AddNavbarIcon(ToolbarItems, "searchIcon.png", OnSearchIcon_Click);

            //Search event for the search bar
            searchBar.SearchCommand = new Command(() =>
            {
                // Runs when the search bar is submitted, keeping the current sort.
                SearchAndSort(sortType, searchBar.Text);
            });

            //Start viewModel
            transactionViewModel = new TransactionsViewModel();
            transactionGroups.ItemTapped += OnCardOrderClick;

            BindingContext = ConfigManager;
        }

        /// <summary>
        /// Reloads on every appearance, including when navigating back from the detail page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            //Get the card orders
            GetCardOrders();
        }

        private async void GetCardOrders()
        {
            // The spinner shows only when no rows are loaded yet; later reloads refresh the list
            // silently.
            if(transactionViewModel == null || transactionViewModel.TransactionList == null || transactionViewModel.TransactionList.Count == 0)
            {
                //Show the loader
                Loading.IsRunning = true;
                Loading.IsVisible = true;
            }

            // The rows themselves land in the view model's TransactionList; only Valid and Message
            // are read from this result.
            PResultBase ordersResult = await transactionViewModel.GetTransactions(this, App.User.Key);
          
            if(ordersResult.Valid)
            {
                //Sory orders by date
                SearchAndSort(sortType, searchBar.Text);

                //Hide the loader
                Loading.IsRunning = false;
                Loading.IsVisible = false;
            }
            else
            {
                //Hide the loader
                Loading.IsRunning = false;
                Loading.IsVisible = false;
                await DisplayAlert("Error", ordersResult.Message, "OK");
            }
        }

        private void OnSearchIcon_Click(object sender, EventArgs e)
        {
            NavbarHelper.ToggleSearchBarVisibility(searchBar);
            // Hiding the bar clears the text and re-sorts the full list, so no hidden filter
            // remains applied.
            if(!searchBar.IsVisible)
            {
                searchBar.Text = "";
                SearchAndSort(this.sortType);
            }
        }

        private async void OnFilterIcon_Click(object sender, EventArgs e)
        {
            // The result is the tapped option's text, which the switch below matches exactly, so
            // renaming an option means changing its case label too.
            string sortBy = await DisplayActionSheet(null, "Cancel", null, "Sort by Date (Default)", "Sort by Location", "Sort by Current Location");

            // A null or empty result, or Cancel, leaves both the sort and the list unchanged.
            if (!string.IsNullOrEmpty(sortBy) && !sortBy.Equals("Cancel"))
            {
                switch (sortBy)
                {
                    case "Sort by Date (Default)":
                        this.sortType = SortType.Date;
                        break;
                    case "Sort by Location":
                        this.sortType = SortType.Location;
                        break;
                    case "Sort by Current Location":
                        this.sortType = SortType.CurrentLocation;
                        break;
                }
                SearchAndSort(this.sortType, searchBar.Text);
            }
        }

        private void SearchAndSort(SortType sortType, string searchText = null)
        {
            // A null or empty search uses the full TransactionList; otherwise the matches are
            // materialized into a list first. Any exception here is only written to the console.
            try
            {
                //Grab the list to sort
                IEnumerable<CiSortableItem> cardOrderList = !string.IsNullOrEmpty(searchText)
                    ? Search(searchText).ToList()
                    : transactionViewModel.TransactionList;

                switch (sortType)
                {
                    case SortType.Date:
                        SortByDate(cardOrderList);
                        break;
                    case SortType.Location:
                        SortByLocation(cardOrderList);
                        break;
                    case SortType.CurrentLocation:
                        // This is called without await. Its try block contains no await, so
                        // filtering and grouping finish synchronously and only an error alert can
                        // run later.
                        SortByCurrentLocationAsync(cardOrderList);
                        break;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Matching is case-insensitive because both sides are lowercased, and a null field yields
        /// null, which == true treats as no match. Amount is prefixed with "$", so "$12" finds an
        /// amount of "12.50". A null Amount still yields "$", so searching "$" matches every row.
        /// Dates are matched in the current culture's short format.
        /// </summary>
        private IEnumerable<CiSortableItem> Search(string searchText)
        {
            //lowercase to be able to compare
            searchText = searchText.ToLower();
            //Go through each transaction and compare by different values. Any matching result will return. OR
            return transactionViewModel.TransactionList.Where(transaction => transaction.Location?.ToLower().Contains(searchText) == true
                || transaction.ArrivalDate?.ToLower().Contains(searchText) == true
                || ("$" +transaction.Amount?.ToLower())?.Contains(searchText) == true
                || transaction.TailNumber?.ToLower().Contains(searchText) == true
                || transaction.AuthStatus?.ToLower().Contains(searchText) == true
                || transaction.Date.ToShortDateString()?.ToLower().Contains(searchText) == true
                || transaction.Merchant?.ToLower().Contains(searchText) == true
                || transaction.UdfValue1?.ToLower().Contains(searchText) == true
                || transaction.UdfValue2?.ToLower().Contains(searchText) == true);
        }

        private void SortByDate(IEnumerable<CiSortableItem> cardOrders)
        {
            // A null list leaves the current ItemsSource untouched.
            if (cardOrders != null)
            {
                try
                {
                    // Orders are sorted newest first by full timestamp, then grouped by calendar
                    // day. Grouping keeps first-appearance order, so days run newest first and so
                    // do the orders within each day. For example, 3 Mar 09:00, 1 Mar 10:00 and 3
                    // Mar 14:00 give a 3 Mar group [14:00, 09:00] followed by a 1 Mar group.
                    IEnumerable<Grouping<DateTime, CiSortableItem>> cardOrderGroups = (from cardOrder in
                                                                                    (from cardOrder in cardOrders
                                                                                     orderby cardOrder.Date descending
                                                                                     select cardOrder)
                                                                                group cardOrder by cardOrder.Date.Date into cardOrderGroup
                                                                                select new Grouping<DateTime, CiSortableItem>(cardOrderGroup.Key, cardOrderGroup));
                    transactionGroups.ItemsSource = new ObservableCollection<Grouping<DateTime, CiSortableItem>>(cardOrderGroups);
                }
                catch (Exception e)
                {
                    // The alert is not awaited, so the method returns while it is still on screen.
                    DisplayAlert("Unable to sort orders.", e.Message, "OK");
                }
            }
        }

        private void SortByLocation(IEnumerable<CiSortableItem> cardOrders)
        {
            try
            {
                // Orders are sorted oldest first, then grouped by the exact Location string.
                // Groups therefore appear in order of each location's earliest order, and
                // differences in spelling or case make separate groups. A null list throws here
                // and is reported through the alert.
                IEnumerable<Grouping<string, CiSortableItem>> cardOrderGroups = (from cardOrder in
                                                                                    (from cardOrder in cardOrders
                                                                                     orderby cardOrder.Date
                                                                                     select cardOrder)
                                                                                 group cardOrder by cardOrder.Location into cardOrderGroup
                                                                                 select new Grouping<string, CiSortableItem>(cardOrderGroup.Key, cardOrderGroup));
                transactionGroups.ItemsSource = new ObservableCollection<Grouping<string, CiSortableItem>>(cardOrderGroups);
            }
            catch (Exception e)
            {
                DisplayAlert("Unable to sort orders.", e.Message, "OK");
            }
        }


        private async Task SortByCurrentLocationAsync(IEnumerable<CiSortableItem> cardOrders)
        {
            try
            {
                //Make a new observable collection to hold the filter
                ObservableCollection<CiSortableItem> filteredOrders = new ObservableCollection<CiSortableItem>();

                //Get the items that are within a 100 miles
                foreach (var item in cardOrders)
                {
                    if(item.Distance < 100)
                        filteredOrders.Add(item);
                }

                // Groups are keyed by the exact Distance value and labelled with it formatted to
                // two decimals in the current culture, such as "3.00". Distances of 3.001 and
                // 3.004 form separate groups that share the label "3.00".
                IEnumerable<Grouping<string, CiSortableItem>> cardOrderGroups = (from cardOrder in
                                                                                    (from cardOrder in filteredOrders
                                                                                     orderby cardOrder.Date
                                                                                     select cardOrder)
                                                                                 group cardOrder by cardOrder.Distance into cardOrderGroup
                                                                                 select new Grouping<string, CiSortableItem>(cardOrderGroup.Key.ToString("n2"), cardOrderGroup));
                transactionGroups.ItemsSource = new ObservableCollection<Grouping<string, CiSortableItem>>(cardOrderGroups);
            }
            catch (Exception e)
            {
                await DisplayAlert("Unable to sort orders.", e.Message, "OK");
            }
        }

        private async void OnCardOrderClick(object sender, ItemTappedEventArgs e)
        {
            searchBar.Text = "";
            // The cast relies on every grouped source above holding only CiSortableItem rows.
            ViewOrderDetails viewOrderDetails = new ViewOrderDetails((CiSortableItem)e.Item);
            await Navigation.PushAsync(viewOrderDetails);
        }
    }
}
