/*
 * Lets the user edit an existing order's user-defined field values and amount. The constructor
 * turns saving off and starts PopulateOrder, which fetches the order, starts LoadUdfs to fetch the
 * field definitions, and builds one horizontal label-plus-entry row per order field into
 * UDFsForUser. SaveOrder is enabled only after LoadUdfs fills udfData. OnSaveOrderClicked reads
 * the rows back by position, checks each one against its definition in udfData, and sends the
 * non-empty values with the amount before moving to Transactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelsaTix.Models;
using VelsaTix.Helpers;

using Xamarin.Forms;

namespace VelsaTix.Pages
{
	public partial class EditOrder : BaseContentPage
    {
		private string PurchaseLogID;
        private string OrderKey;
        private List<PUdf> udfData;
		/// <summary>
		/// Field names, compared in lower case, whose value supplies the amount when the amount
		/// entry is hidden.
		/// </summary>
		private string[] amountUDFNames = {"amount"};
        private string accountKey = "";
        private string cardKey = "";

		public EditOrder (string orderID, string purchaseLogId)
		{
			InitializeComponent ();
            this.OrderKey = orderID;
            this.PurchaseLogID = purchaseLogId;
            // Saving stays off until LoadUdfs sets udfData, because the save handler looks up
            // every row in that list.
            this.SaveOrder.IsEnabled = false;
            this.PopulateOrder(orderID);
            // When ForceLimitAmount is set, the amount entry is hidden and the amount can come
            // from an "amount" field instead.
            if (App.User != null && App.User.ForceLimitAmount){
				this.AmountEntry.IsVisible = false;
			}else{
				this.AmountEntry.IsVisible = true;
			}
            BindingContext = ConfigManager;
		}

        /// <summary>
        /// If the request fails or is invalid, udfData becomes an empty list, so on save no row
        /// finds a definition and no field values are sent.
        /// </summary>
        private async void LoadUdfs(string accountKey, string releaseId){
            PResultUdfs result = await RequestHelper.GetUDFs(this, accountKey, releaseId);
            if (result != null && result.Valid){
                this.udfData = result.Udfs;
            }else{
                this.udfData = new List<PUdf>();
            }
            this.SaveOrder.IsEnabled = true;
        }

		private async void PopulateOrder(string orderId){
            PResultCardOrder result = await RequestHelper.GetOrderInfo(this, orderId);
            if (result != null && result.Valid){
                this.accountKey = result.Order.AccountKey;
                this.cardKey = result.Order.CardKey;
                // This call is not awaited, so the rows below are built while the definitions are
                // still loading.
                this.LoadUdfs(this.accountKey, "0");
                List<PUdf> udfs = result.Order.Udfs;
                this.Amount.Text = result.Order.Amount.ToString();
                foreach (var udf in udfs)
                {
                    StackLayout entryStack = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal
                    };
				
                    // The "*" marks required fields and is trimmed off again on save so the name
                    // matches udfData.
                    Label entryLabel = new Label()
                    {
                        Text = udf.Name + (udf.Required ? "*" : ""),
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.White
                    };
                    
                    Entry userValue = new Entry(){
                        HorizontalOptions = LayoutOptions.EndAndExpand,
						TextColor = Color.FromHex(ConfigManager.EntryTextColor),
						Text = udf.Value,
						BackgroundColor = Color.FromHex("#202836"),
						WidthRequest= 80
                    };
                    // Names containing "total", "quantity" or "price", in any case, get a numeric
                    // keyboard, which only changes the keyboard and does not restrict input.
                    if (udf.Name.ToLower().Contains("total") || udf.Name.ToLower().Contains("quantity") || udf.Name.ToLower().Contains("price")){
						userValue.Keyboard = Keyboard.Numeric;
					}
                    entryStack.Children.Add(entryLabel);
                    entryStack.Children.Add(userValue);
                    this.UDFsForUser.Children.Add(entryStack);
                }
            }
		}


		private async void OnSaveOrderClicked(object sender, EventArgs e){
            List<PUdf> udfRequest = new List<PUdf>();
			decimal amount = 0;
			if (!string.IsNullOrEmpty(this.Amount.Text)){
				decimal.TryParse(this.Amount.Text, out amount);
			}
			// An amount above zero is required only when there is no card key (null, empty or
			// "0"). Text such as "abc" fails TryParse, which leaves amount at 0 and raises the
			// alert.
			if (this.cardKey == null || this.cardKey == "" || this.cardKey == "0" ){
				if (amount <= 0){
					await DisplayAlert("Input Error", "Amount must be provided and greater than $0.00", "OK");	
					return;
				}
			}
			foreach (View view in this.UDFsForUser.Children)
            {
                // Each child is cast as the row built in PopulateOrder, with the label first and
                // the entry second.
                string nameKey = ((Label)((StackLayout)view).Children[0]).Text;
                string value = ((Entry)((StackLayout)view).Children[1]).Text;

				nameKey = nameKey.TrimEnd('*');
				if (value == null){
					value = "";
				}
				value = value.Trim();
				// Rows whose name matches no definition are left out of the request.
				var item = this.udfData.FirstOrDefault(i => i.Name == nameKey);
				if (item != null){
					if (item.Required && string.IsNullOrEmpty(value)){
						await DisplayAlert("Error", nameKey + " is required", "OK");
                        return;
					}
                    // For example, with a Length of 10, a 12-character value stops the save.
                    if (value.Length > item.Length){
						await DisplayAlert("Error", "length of " + nameKey + " must be no more then " + item.Length, "OK");
                        return;
					}
					if (!string.IsNullOrEmpty(value)){
                        udfRequest.Add(new PUdf(){Id = item.Id, Name = item.Name, Value = value});
                        // With the amount entry hidden, an "amount" field replaces the typed
                        // amount. A non-numeric value sets it to 0. The card-key check above has
                        // already used the displayed amount.
                        if (!this.AmountEntry.IsVisible && amountUDFNames.Contains(item.Name.ToLower())){
							decimal.TryParse(value, out amount);
						}
					}
				}
			}

            PResultBase response = await RequestHelper.SaveOrderInfo(this, this.OrderKey, udfRequest, amount);
            if (!response.Valid){
                await DisplayAlert("Unexpected Error", response.Message, "OK");
                return;
            }
			// Transactions is pushed only after a valid save response.
			await this.Navigation.PushAsync(new Transactions());
		}

	}
}
