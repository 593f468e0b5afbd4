/*
 * Loads the current user's recent transactions through a view model when the page is built, then
 * shows them in the list or shows an alert with the failure message. Tapping a row disables the
 * list, and each time the page appears the list is enabled again with its selection cleared.
 */
using System;
using Xamarin.Forms;
using VelsaTix.Models;
using VelsaTix.ViewModels;
using Xamarin.Forms.Xaml;

namespace VelsaTix.Pages
{
	
	public partial class Transactions : BaseContentPage
	{
        TransactionsViewModel transactionViewModel;

		public Transactions()
		{
			InitializeComponent();

            transactionViewModel = new TransactionsViewModel();

            BindingContext = transactionViewModel;
            transactions.ItemTapped += transactions_ItemTapped;

            Title = "Recent Transactions";
            NavigationPage.SetBackButtonTitle(this, "");
            // UpdateView is async void and is not awaited, so the next line may run while loading
            // is still in progress.
            UpdateView();
            // The list receives its rows through ItemsSource, not through this binding context.
            BindingContext = this.ConfigManager;

        }
        async void UpdateView() {
            PResultBase result = await transactionViewModel.GetTransactions(this, App.User.Key);
            if (result.Valid) {
                transactions.ItemsSource = transactionViewModel.TransactionList;
            } else {
                await DisplayAlert("Error", result.Message, "OK");
            }
        }

        async void OnTapGestureRecognizerTapped(Object sender, EventArgs args)
        {
            string tappedId = "";
            if (sender.GetType().Equals(typeof(Image)))
            {
                tappedId = ((Image)sender).ClassId;
            } else if (sender.GetType().Equals(typeof(RelativeLayout)))
            {
                tappedId = ((RelativeLayout)sender).ClassId;
            }
            // A ClassId such as "12_pdf" splits into id "12" and type "pdf"; other part counts are
            // ignored.
            string[] ids = tappedId.Split('_');
            if (ids.Length == 2)
            {
                string attachment_id = ids[0];
                string attachment_type = ids[1];

            }
        }

        async void transactions_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // This blocks further taps until OnAppearing enables the list again.
            transactions.IsEnabled = false;
            var releaseKey = ((CiSortableItem)e.Item).Key.ToString();
            var paymentKey = ((CiSortableItem)e.Item).PaymentKey;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            transactions.IsEnabled = true;
            // Clearing the selection lets the same row raise ItemTapped again.
            transactions.SelectedItem = null;
        }

  
    }
}
