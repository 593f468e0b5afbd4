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
        private List<PUdf> uDFData;
		private string[] amountUDFNames = {"amount"};
        private string accountKey = "";
        private string cardKey = "";

		public EditOrder (string orderID, string purchaseLogId)
		{
			InitializeComponent ();
            this.OrderKey = orderID;
            this.PurchaseLogID = purchaseLogId;
            this.SaveOrder.IsEnabled = false;
            this.PopulateOrder(orderID);
            if (App.User != null && App.User.ForceLimitAmount){
				this.AmountEntry.IsVisible = false;
			}else{
				this.AmountEntry.IsVisible = true;
			}
            BindingContext = ConfigManager;
		}

        private async void LoadudDFs(string companyId, string releaseId){
            PResultUdfs result = await RequestHelper.GetUDFs(this, companyId, releaseId);
            if (result != null && result.Valid){
                this.uDFData = result.Udfs;
            }else{
                this.uDFData = new List<PUdf>();
            }
            this.SaveOrder.IsEnabled = true;
        }

		private async void PopulateOrder(string OrderID){
            PResultCardOrder result = await RequestHelper.GetOrderInfo(this, OrderID);
            if (result != null && result.Valid){
                this.accountKey = result.Order.AccountKey;
                this.cardKey = result.Order.CardKey;
                this.LoadudDFs(this.accountKey, "0");
                List<PUdf> Udfs = result.Order.Udfs;
                this.Amount.Text = result.Order.Amount.ToString();
                foreach (var _lv in Udfs)
                {
                    StackLayout entryStack = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal
                    };
				
                    Label entryLabel = new Label()
                    {
                        Text = _lv.Name + (_lv.Required ? "*" : ""),
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Start,
                        TextColor = Color.White
                    };
                    
                    Entry userValue = new Entry(){
                        HorizontalOptions = LayoutOptions.EndAndExpand,
						TextColor = Color.FromHex("#f8f8f8"),
						Text = _lv.Value,
						BackgroundColor = Color.FromHex("#202836"),
						WidthRequest= 80
                    };
                    if (_lv.Name.ToLower().Contains("total") || _lv.Name.ToLower().Contains("quantity") || _lv.Name.ToLower().Contains("price")){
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
			decimal amount;
			amount = 0;
			if (!string.IsNullOrEmpty(this.Amount.Text)){
				decimal.TryParse(this.Amount.Text, out amount);
			}
			if (this.cardKey == null || this.cardKey == "" || this.cardKey == "0" ){
				if (amount <= 0){
					await DisplayAlert("Input Error", "Amount must be provided and greater than $0.00", "OK");	
					return;
				}
			}
			foreach (View _v in this.UDFsForUser.Children)
            {
                string nameKey = ((Label)((StackLayout)_v).Children[0]).Text;
                string value = ((Entry)((StackLayout)_v).Children[1]).Text;

				nameKey = nameKey.TrimEnd('*');
				if (value == null){
					value = "";
				}
				value = value.Trim();
				var item = this.uDFData.FirstOrDefault(i => i.Name == nameKey);
				if (item != null){
					if (item.Required == true && string.IsNullOrEmpty(value)){
						await DisplayAlert("Error", nameKey + " is required", "OK");
                        return;
					}
                    if (value.Length > item.Length){
						await DisplayAlert("Error", "length of " + nameKey + " must be no more then " + item.Length, "OK");
                        return;
					}
					if (!string.IsNullOrEmpty(value)){
                        udfRequest.Add(new PUdf(){Id = item.Id, Name = item.Name, Value = value});
                        if (this.AmountEntry.IsVisible == false && amountUDFNames.Contains(item.Name.ToLower())){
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
			await this.Navigation.PushAsync(new Transactions());
		}

	}
}
