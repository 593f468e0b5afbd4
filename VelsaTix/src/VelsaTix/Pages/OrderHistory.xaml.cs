/*
 * Loads the signed-in user's past orders into a list and lets the user open them. The constructor
 * attaches the row-tap handler and starts an asynchronous load that either fills the list from the
 * view model or shows the returned error message. Tapping an image or layout whose ClassId holds
 * two underscore-separated parts opens a ReleaseInfo page for the first part. Tapping a row
 * disables the list, and OnAppearing re-enables it and clears the selection.
 */
using System;
using VelsaTix.Controls;
using VelsaTix.Models;
using VelsaTix.ViewModels;
using Xamarin.Forms;

namespace VelsaTix.Pages
{
    public partial class OrderHistory : BaseContentPage
    {
        TransactionsViewModel transactionViewModel;

        public OrderHistory()
        {
            InitializeComponent();
            transactionViewModel = new TransactionsViewModel();

            transactions.ItemTapped += transactions_ItemTapped;

            Title = "Order History";
            NavigationPage.SetBackButtonTitle(this, "");

            // UpdateView is not awaited, so the constructor returns first and ItemsSource is set
            // only when the request completes.
            UpdateView();

            this.BindingContext = this.ConfigManager;

        }

        private async void UpdateView()
        {
            PResultBase result = await transactionViewModel.GetTransactions(this, App.User.Key);
            if (result.Valid)
            {
                transactions.ItemsSource = transactionViewModel.TransactionList;
            } else
            {
                await DisplayAlert("Error", result.Message, "OK");
            }
        }

        async void OnTapGestureRecognizerTapped(object sender, EventArgs e)
        {
            string paymentKey = "";
            string transactionID = "";

            string id = "";
            if (sender.GetType().Equals(typeof(Image)))
            {
                id = ((Image)sender).ClassId;
            }
            else if (sender.GetType().Equals(typeof(RelativeLayout)))
            {
                id = ((RelativeLayout)sender).ClassId;
            }
            // For example, "A_B" yields paymentKey "A" and transactionID "B"; ids without exactly
            // one underscore, or an empty id from another sender type, leave both keys empty so
            // nothing is pushed.
            string[] arr = id.Split('_');
            if (arr.Length == 2)
            {
                paymentKey = arr[0];
                transactionID = arr[1];
            }
            try
            {
                if (paymentKey != "" && transactionID != "")
                    await Navigation.PushAsync(new ReleaseInfo(paymentKey, null));
            }
            catch (Exception er)
            {
                await DisplayAlert("Error", "An error occured opening this transaction", "OK");
            }
        }

        async void transactions_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            transactions.IsEnabled = false;

            var paymentKey = ((CiSortableItem)e.Item).PaymentKey;
            var releaseKey = ((CiSortableItem)e.Item).Key;
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Re-enabling here undoes the disable done on a row tap, and clearing SelectedItem
            // lets the same row be tapped again.
            transactions.IsEnabled = true;
            transactions.SelectedItem = null;
        }

    }
}
