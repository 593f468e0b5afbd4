/*
 * Shows one release, lets the user fill in its user-defined fields (UDFs), generates a virtual
 * card image from it, and later updates the resulting order. The constructor reads the current
 * user's settings and starts PopulateRelease without awaiting it. PopulateRelease fills the labels
 * and builds one row per UDF in UDFsForUser, then starts LoadUdfs, which loads the UDF definitions
 * into udfData and enables the generate button. OnGenerateCard and OnUpdateOrderClicked both read
 * those rows, check them against udfData and send the values to the server. Card generation stores
 * the order and payment keys that the update and share actions later use, and while the card is
 * shown, orientation changes re-lay it out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VelsaTix.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelsaTix.Helpers;
using Tesseract.Droid;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;

namespace VelsaTix.Pages {
    public partial class ReleaseInfo : BaseContentPage
    {
        /// <summary>
        /// UDF definitions that rows are matched against by name; null until LoadUdfs completes,
        /// which is why the generate button starts disabled.
        /// </summary>
        List<PUdf> udfData;

        /// <summary>
        /// Both ids stay "0" when no user is signed in.
        /// </summary>
        string companyId = "0";
        string customerId = "0";
        /// <summary>
        /// Compared against lowercased UDF names; when the amount entry is hidden, a UDF with one
        /// of these names supplies the amount instead.
        /// </summary>
        string[] amountUDFNames = { "amount" };
        string ReleaseID = "";
        /// <summary>
        /// Replaced by the response's order key after a card is generated and sent with order
        /// updates; "0" before that.
        /// </summary>
        string lastOrderId = "0";
        string lastReceiptImage = "";
        string orderID = "";
        string accountId = "0";
        /// <summary>
        /// Set from the release's card key; any value other than null, "" or "0" makes a positive
        /// amount mandatory before generating.
        /// </summary>
        string cardId = "0";

        private TesseractApi tesseractApi;
        private bool forceAuthorizationAmount;
        private decimal authLimit;
        private bool uploadReceipt;
        /// <summary>
        /// Supplied by the caller or replaced by the payment key of a generated card; the share
        /// action only navigates when it is non-empty.
        /// </summary>
        private string purchaseLogID;

        public ReleaseInfo (string releaseID, string purchaseLogID = null) {
            ReleaseID = releaseID;
            InitializeComponent ();
            tesseractApi = new TesseractApi(Forms.Context, AssetsDeployment.OncePerVersion);
            // With no user, the flags stay false, so the amount entry stays visible and receipt
            // upload stays off.
            if (App.User != null) {
                companyId = App.User.HolderKey;
                customerId = App.User.Key;
                forceAuthorizationAmount = App.User.ForceLimitAmount;
                authLimit = App.User.AuthLimit;
                uploadReceipt = !ConfigManager.IsTestUser && App.User.ReceiptUpload;
            }

            this.purchaseLogID = purchaseLogID;

            Title = "Release Info";
            // Re-enabled by LoadUdfs once udfData is set, so validation never runs against a null
            // list from this button.
            generateBtn.IsEnabled = false;
            // Runs asynchronously while the constructor continues, so the release details appear
            // once the requests return.
            PopulateRelease(releaseID);

            if (forceAuthorizationAmount) {
                AmountEntry.IsVisible = false;
                // The hidden field still holds authLimit, so both handlers parse it as the amount;
                // PopulateRelease leaves it alone in this mode.
                Amount.Text = Convert.ToString(authLimit);
            }

            if (ConfigManager.IsTestUser) {
                generateBtn.IsVisible = false;
            }

            // The card area stays collapsed until a card image is decoded.
            CardAndLabel.HeightRequest = 0;
            CardAndLabel.WidthRequest = 0;
            RotateTextWrapper.IsVisible = false;
            CardAndLabel.IsVisible = false;

            BindingContext = ConfigManager;
        }

        /// <summary>
        /// Disables the order button for the whole request; each exit path turns it back on.
        /// </summary>
        async void OnUpdateOrderClicked(object sender, EventArgs e)
        {
            orderBtn.IsEnabled = false;
            var udfRequest = new List<PUdf>();
            decimal amount = new decimal();

            // An amount is demanded only when the user can type one.
            if (!forceAuthorizationAmount && string.IsNullOrEmpty(Amount.Text))
            {
                orderBtn.IsEnabled = true;
                var errorMessage = "Amount is required";
                await DisplayAlert("Entry Error", errorMessage, "OK");
                await ScrollLayout.ScrollToAsync(0, 0, false);
                return;
            }
            // A failed parse leaves amount at 0, so "12.50" gives 12.50 and "abc" gives 0.
            if (!string.IsNullOrEmpty(Amount.Text))
                Decimal.TryParse(Amount.Text, out amount);

            try
            {
                // Relies on the row shape built by PopulateRelease: child 0 is the label, child 1
                // an Entry or DatePicker; another shape would throw at the casts and land in the
                // catch.
                foreach (var view in UDFsForUser.Children)
                {
                    var nameKey = ((Label)((StackLayout)view).Children[0]).Text;
                    var value = "";
                    if (((StackLayout)view).Children[1].GetType() == typeof(Entry)) {
                        value = ((Entry)((StackLayout)view).Children[1]).Text;
                    } else if (((StackLayout)view).Children[1].GetType() == typeof(DatePicker)) {
                        // Dates are sent as two-digit month, two-digit day and four-digit year,
                        // separated by slashes.
                        value = ((DatePicker)((StackLayout)view).Children[1]).Date.ToString("MM/dd/yyyy");
                    }

                    //Remove asterisk from mandatory fields
                    nameKey = nameKey.TrimEnd('*');

                    // An entry the user never touched can have null text.
                    if (value == null) value = "";
                    value = value.Trim();

                    // Rows with no definition of the same name are skipped and not sent.
                    var item = udfData.FirstOrDefault(i => i.Name == nameKey);
                    if (item != null)
                    {
                        if (item.Required && string.IsNullOrEmpty(value))
                        {
                            orderBtn.IsEnabled = true;
                            var errorMessage = nameKey + " is required";
                            await DisplayAlert("Entry Error", errorMessage, "OK");
                            await ScrollLayout.ScrollToAsync(0, 0, false);
                            return;
                        }
                        // For example, with a definition length of 10, an 11-character value is
                        // rejected.
                        if (value.Length > item.Length)
                        {
                            orderBtn.IsEnabled = true;
                            var errorMessage = "length of " + nameKey + " must be no more then " + item.Length;
                            await DisplayAlert("Entry Error", errorMessage, "OK");
                            await ScrollLayout.ScrollToAsync(0, 0, false);
                            return;
                        }

                        // Empty optional values are left out of the request.
                        if (!String.IsNullOrEmpty(value))
                        {
                            udfRequest.Add(new PUdf { Id = item.Id, Name = item.Name, Value = value });

                            // With the amount entry hidden, a UDF named "Amount" (any case)
                            // holding "250" replaces the parsed amount with 250; an unparsable
                            // value sets it to 0.
                            if (!AmountEntry.IsVisible)
                            {
                                if (amountUDFNames.Contains(item.Name.ToLower()))
                                {
                                    decimal.TryParse(value, out amount);
                                }
                            }
                        }
                    }
                }
                loading.IsRunning = true;
                loading.IsVisible = true;
                
                var response = await RequestHelper.SaveOrderInfo(this, lastOrderId.ToString(), udfRequest, amount);
                loading.IsRunning = false;
                loading.IsVisible = false;
                // The spinner is hidden before either alert is shown.
                if (response.Valid)
                {
                    await DisplayAlert("Success", "Order updated succesfully.", "OK");
                }
                else
                {
                    await DisplayAlert("Unexpected Error", response.Message, "OK");
                }
                orderBtn.IsEnabled = true;
            }
            catch (Exception err)
            {
                await DisplayAlert("Unexpected Error", err.Message, "OK");
                orderBtn.IsEnabled = true;
            }
        }

        /// <summary>
        /// Same row walk and checks as the order update, but validation failures only alert and
        /// return without touching the buttons.
        /// </summary>
        private async void OnGenerateCard(object sender, EventArgs e) {
            var udfRequest = new List<PUdf>();
            decimal amount = new decimal();

            if (!String.IsNullOrEmpty(Amount.Text))
                Decimal.TryParse(Amount.Text, out amount);

            // Uses the amount from the field before any amount UDF is applied below; with cardId
            // "0" a zero amount passes.
            if(cardId != null && cardId != "" && cardId != "0" && amount <= 0)
            {
                await DisplayAlert("Input Error", "Amount must be provided and greater than $0.00", "OK");
                return;
            }
            foreach (var view in UDFsForUser.Children) {
                var nameKey = ((Label)((StackLayout)view).Children[0]).Text;
                var value = "";

                if(((StackLayout)view).Children[1].GetType() == typeof(Entry)) {
                    value = ((Entry)((StackLayout)view).Children[1]).Text;
                } else if(((StackLayout)view).Children[1].GetType() == typeof(DatePicker)) {
                    value = ((DatePicker)((StackLayout)view).Children[1]).Date.ToString("MM/dd/yyyy");
                }

                //Remove asterisk from mandatory fields
                nameKey = nameKey.TrimEnd('*');

                if (value == null) value = "";
                value = value.Trim();

                var item = udfData.FirstOrDefault(i => i.Name == nameKey);
                if (item != null)
                {
                    if (item.Required && string.IsNullOrEmpty(value))
                    {
                        await DisplayAlert("Input Error", nameKey + " is required", "OK");
                        return;
                    }
                    if (value.Length > item.Length)
                    {
                        await DisplayAlert("Input Error", "length of " + nameKey + " must be no more then " + item.Length, "OK");
                        return;
                    }

                    if (!String.IsNullOrEmpty(value))
                    {
                        udfRequest.Add(new PUdf { Id = item.Id, Name = item.Name, Value = value });

                        if (!AmountEntry.IsVisible) {
                            if (amountUDFNames.Contains(item.Name.ToLower()))
                            {
                                decimal.TryParse(value, out amount);
                            }
                        }
                    }
                }
            }

            // Hiding the generate button during the request stops it from being pressed again.
            loading.IsRunning = true;
            loading.IsVisible = true;
            await ScrollLayout.ScrollToAsync(0, 0, false);
            generateBtn.IsVisible = false;

            try {
                var response = await RequestHelper.GenerateVirtualCardFromRelease(this, amount, accountId, companyId, customerId, ReleaseID, udfRequest, "0");
                if (response.Valid) {
                    // The share item is added once; the name check stops repeated generations from
                    // adding duplicates.
                    if (App.User.HideEmailFax) {
                        if (!ToolbarItems.Any(x => x.Text == "share")) {
                            var tbi = new ToolbarItem();
                            tbi.Text = "share";
                            tbi.Icon = "shareIcon.png";
                            tbi.Clicked += tbi_Clicked;
                            ToolbarItems.Add(tbi);
                        }
                    }

                    // The image is treated as compressed base64 text; images of 100 characters or
                    // fewer count as absent.
                    var decompressed = response.Image != null && response.Image.Length > 100 ? StringUtil.Decompress(response.Image) : null;
                    if(decompressed != null) {
                        try {
                            // The factory builds a new stream each time the image source is
                            // loaded.
                            creditCardImage.Source = ImageSource.FromStream(() => {
                                return new MemoryStream(Convert.FromBase64String(decompressed));
                            });
                            // These keys feed the share page and later order updates.
                            purchaseLogID = response.PaymentKey;
                            CardAndLabel.IsVisible = true;
                            generateBtn.IsVisible = false;
                            lastOrderId = response.OrderKey;

                            RotateTextWrapper.IsVisible = true;
                            orderBtn.IsVisible = true;

                            // The card starts in portrait layout, then the subscription below
                            // handles later turns.
                            CardRotateHelper.SetCardForOrientation(MotionHelper.Orientation.Portrait, CardAndLabel, PageControls, RotateText, creditCardImage, this);

                            MotionHelper.OrientationChanged += OnOrientationChanged;
                            await ScrollLayout.ScrollToAsync(0, 0, false);
                        } catch(Exception error) {
                            // A decode failure collapses the card area and keeps the generate
                            // button hidden.
                            CardAndLabel.HeightRequest = 0;
                            CardAndLabel.WidthRequest = 0;
                            RotateTextWrapper.IsVisible = false;
                            CardAndLabel.IsVisible = false;
                            generateBtn.IsVisible = false;
                            await DisplayAlert("Error Generating Card", error.Message, "OK");
                        }
                    } else {
                        CardAndLabel.HeightRequest = 0;
                        CardAndLabel.WidthRequest = 0;
                        RotateTextWrapper.IsVisible = false;
                        CardAndLabel.IsVisible = false;
                        generateBtn.IsVisible = false;
                    }
                } else if(!response.Valid && !string.IsNullOrEmpty(response.Message)) {
                    generateBtn.IsVisible = true;
                    await DisplayAlert("Error Generating Card", response.Message, "OK");
                }
            } catch(Exception error) {
                // The spinner is also reset after this block, so either path ends with it hidden.
                loading.IsRunning = false;
                loading.IsVisible = false;
                generateBtn.IsVisible = true;
                Console.WriteLine("Error generating virtual card: " + error.Message);
                await DisplayAlert("Error Generating Card", error.Message, "OK");
            }

            // Reached on every path except the early validation returns.
            loading.IsRunning = false;
            loading.IsVisible = false;
        }

        /// <summary>
        /// Subscribes again when a card is already on screen, as when returning from the share
        /// page.
        /// </summary>
        protected override async void OnAppearing() {
            base.OnAppearing();
            MotionHelper.OnAppearing();
            if (CardAndLabel.IsVisible)
                MotionHelper.OrientationChanged += OnOrientationChanged;
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();
            MotionHelper.OnDisappearing();
        }

        void OnOrientationChanged(MotionHelper.Orientation o) {
            CardRotateHelper.SetCardForOrientation(o, CardAndLabel, PageControls, RotateText, creditCardImage, this);
        }

        /// <summary>
        /// Does nothing until a payment key is known.
        /// </summary>
        async void tbi_Clicked(object sender, EventArgs e) {
            if (!String.IsNullOrEmpty(purchaseLogID)) {
                await Navigation.PushAsync(new ShareCard(purchaseLogID));
            }
        }

        /// <summary>
        /// Fetches the release and its successful transaction count one after the other, then fills
        /// the page.
        /// </summary>
        async void PopulateRelease(string releaseID)
        {
            var res = await RequestHelper.GetReleaseInfo(this, releaseID);
            var transactionCount = await RequestHelper.GetSuccessfulTransactionCount(this, releaseID);

            if (res != null && res.Valid && res.Release != null)
            {
                var release = res.Release;
                // In forced mode the authLimit value set by the constructor is kept.
                if (!forceAuthorizationAmount)
                {
                    // A zero or negative release amount leaves the field empty for the user to
                    // fill.
                    if(release.Amount > 0) {
                        Amount.Text = release.Amount.ToString();
                    } else {
                        Amount.Text = "";
                    }
                }
                Amount.WidthRequest = 100;

                accountId = release.AccountKey;
                // Not awaited, so UDF definitions load while the rows below are built.
                LoadUdfs(accountId, releaseID);
                ReleaseInfoNum.Text = release.Number.ToString();
                ICAO.Text = release.Icao.ToString();
                FBOName.Text = release.Merchant.ToString();
                // A count of 3 shows "3 Authorizations" with a green dot; 0 shows "Pending" with a
                // gray one.
                Status.Text = transactionCount.Count > 0 ? String.Format("{0} Authorizations", transactionCount.Count) : "Pending";
                StatusImage.Source = transactionCount.Count > 0 ? "circleGreen.png" : "circleGray.png";
                cardId = release.CardKey;

                foreach (var udf in release.Udfs)
                {
                    var layout = new StackLayout() { Orientation = StackOrientation.Horizontal };
                    // The asterisk marks required fields; both handlers strip it with TrimEnd
                    // before matching by name.
                    var label = new Label() { Text = udf.Name + (udf.Required ? "*" : "") };
                    label.VerticalOptions = LayoutOptions.Center;
                    label.HorizontalOptions = LayoutOptions.Start;
                    label.TextColor = Color.FromHex(ConfigManager.EntryTextColor);
                    layout.Children.Add(label);

                    // Any name containing "date", such as "Delivery Date", gets a picker; an
                    // unparsable value leaves the picker's default date.
                    if (udf.Name.ToLower().Contains("date")) {
                        var datePicker = new DatePicker();
                        datePicker.HorizontalOptions = LayoutOptions.EndAndExpand;
                        datePicker.TextColor = Color.FromHex(ConfigManager.EntryTextColor);
                        datePicker.BackgroundColor = Color.FromHex(ConfigManager.EntryBackgroundColor);
                        datePicker.WidthRequest = 100;

                        DateTime result;
                        if (DateTime.TryParse(udf.Value, out result))
                        {
                            datePicker.Date = result;
                        }

                        layout.Children.Add(datePicker);
                    } else {
                        var entry = new Entry();
                        entry.HorizontalOptions = LayoutOptions.EndAndExpand;
                        entry.TextColor = Color.FromHex(ConfigManager.EntryTextColor);
                        entry.Text = udf.Value;
                        entry.BackgroundColor = Color.FromHex(ConfigManager.EntryBackgroundColor);
                        entry.WidthRequest = 100;

                        var name = udf.Name.ToLower();
                        // Names containing total, quantity or price get the numeric keyboard.
                        if (name.Contains("total") || name.Contains("quantity") || name.Contains("price")) {
                            entry.Keyboard = Keyboard.Numeric;
                        }

                        layout.Children.Add(entry);
                    }

                    UDFsForUser.Children.Add(layout);
                }
            }
            else
            {
                // On failure no rows are built and LoadUdfs is not called, so the generate button
                // stays disabled.
                await DisplayAlert("Error", "An error occured opening this transaction", "OK");
            }

        }

        /// <summary>
        /// On failure udfData becomes an empty list, so every row is skipped and no UDF values are
        /// sent; the generate button is enabled either way.
        /// </summary>
        private async void LoadUdfs(string accountId, string releaseId)
        {
            var res = await RequestHelper.GetUDFs(this, accountId, releaseId);

            if (res != null && res.Valid)
            {
                udfData = res.Udfs;
            }
            else
            {
                udfData = new List<PUdf>();
            }
            generateBtn.IsEnabled = true;
        }
    }
}
