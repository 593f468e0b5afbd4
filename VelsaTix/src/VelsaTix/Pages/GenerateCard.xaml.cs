/*
 * Collects an amount and a set of server-defined user fields, asks the server for a virtual card
 * and shows the returned card image. The constructor reads the account and the signed-in user's
 * settings, then starts DisplayUDFs without awaiting it. DisplayUDFs builds one row per field and
 * only then enables the generate button. OnGenerateCardClicked and OnUpdateOrderClicked both walk
 * those rows, match each label back to udfData by name, and check and send the values; a generated
 * card stores order and payment keys that the share button, order updates and receipt uploads use
 * later. Orientation events from MotionHelper turn the card once it is visible.
 */
using Plugin.Media;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Tesseract.Droid;
using VelsaTix.Helpers;
using VelsaTix.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelsaTix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenerateCard : BaseContentPage
    {
        /// <summary>
        /// Subscribes to orientation changes here only when the card is already showing, so coming
        /// back to the page after generating resumes turning it; before that, OnGenerateCardClicked
        /// subscribes itself. Receipt button visibility is reapplied from the user setting.
        /// </summary>
        protected override async void OnAppearing()
        {
			MotionHelper.OnAppearing();
			UploadReceipt.IsVisible = uploadReceipt;
			if (CardAndLabel.IsVisible)
				MotionHelper.OrientationChanged += OnOrientationChanged;
        }

		/// <summary>
		/// Stops motion tracking while the page is hidden; OnAppearing starts it again.
		/// </summary>
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			MotionHelper.OnDisappearing();
		}

		/// <summary>
		/// Passes the new orientation, together with the card, its label, the page controls and the
		/// rotate text, to CardRotateHelper to lay out the card.
		/// </summary>
		void OnOrientationChanged(MotionHelper.Orientation o)
		{
			CardRotateHelper.SetCardForOrientation(o, CardAndLabel, PageControls, RotateText, creditCardImage, this);
		}

        /// <summary>
        /// Field definitions from the server. Both submit handlers look rows up here by name, so
        /// they need it set first, which is why generateBtn stays disabled until DisplayUDFs
        /// succeeds.
        /// </summary>
        List<PUdf> udfData;
        string accountHolderCompanyId = "0";
        string companyId = "0";
        string customerId = "0";
        /// <summary>
        /// Lowercase field names whose value replaces the amount when the amount entry is hidden.
        /// </summary>
        string[] amountUDFNames = { "amount" };
        /// <summary>
        /// Order key of the latest generated card. While it is not empty or "0", an uploaded
        /// receipt is attached to this order, after which it goes back to "0".
        /// </summary>
        private string lastOrderId = "0";
        private TesseractApi tesseractApi;
        /// <summary>
        /// Key of a receipt uploaded before any card exists; it is sent with the next generate
        /// request.
        /// </summary>
        private string lastReceiptImage = "";
        /// <summary>
        /// Payment key of the generated card; the share toolbar item does nothing while it is
        /// empty.
        /// </summary>
        private string PurchaseLogID = "";
        /// <summary>
        /// Order that OnUpdateOrderClicked sends its changes to; set on successful generation.
        /// </summary>
        private string OrderID = "";
        /// <summary>
        /// While this is empty or "0", generation requires an amount above zero.
        /// </summary>
        private string cardKey = "0";

        /// <summary>
        /// These four user settings are copied from App.User in the constructor and keep these
        /// defaults when no user is signed in.
        /// </summary>
        private bool forceAuthorizationAmount = false;
        private bool showDefaultAuthAmount = false;
        private decimal authLimit = 0;
        private bool uploadReceipt = false;

        public GenerateCard(PHolderAccount account)
        {
            InitializeComponent();
            // OCR engine whose language data is deployed once per app version; it is initialized
            // later, on the first receipt upload.
            tesseractApi = new TesseractApi(global::Xamarin.Forms.Forms.Context, AssetsDeployment.OncePerVersion);

            Title = "Generate Virtual Card";

            // A null account leaves both keys at "0", and "0" is then the account id passed to
            // DisplayUDFs.
            accountHolderCompanyId = account != null ? account.Key : "0"; // Installation Key is the Holder Key of the Account
            cardKey = account != null ? account.CardKey : "0"; // Set CardKey for possibly Remote Funding

            //setup items from user
            if (App.User != null)
            {
                companyId = App.User.HolderKey;
                customerId = App.User.Key;
                forceAuthorizationAmount = App.User.ForceLimitAmount;
                authLimit = App.User.AuthLimit;
                uploadReceipt = App.User.ReceiptUpload;
                showDefaultAuthAmount = App.User.DefaultLimitAmount;
            }

            // disable generate button until the udfs have been added to the page
            generateBtn.IsEnabled = false;

            // DisplayUDFs
            DisplayUDFs(accountHolderCompanyId, "0");

            // Both settings prefill the amount with authLimit, and a forced amount also hides the
            // entry. For example, an authLimit of 250.00 shows "250.00".
            if (showDefaultAuthAmount)
            {
                Amount.Text = Convert.ToString(authLimit);
            }

            // With the entry hidden, the submit handlers skip the "Amount is required" check and
            // may take the amount from a field named "amount".
            if (forceAuthorizationAmount)
            {
                AmountEntry.IsVisible = false;
                Amount.Text = Convert.ToString(authLimit);
            }

            UploadReceipt.IsVisible = uploadReceipt;

			BindingContext = ConfigManager;
		}

		/// <summary>
		/// Opens sharing only after a card has been generated and PurchaseLogID is set.
		/// </summary>
		async void tbi_Clicked(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(PurchaseLogID))
			{
				await Navigation.PushAsync(new ShareCard(PurchaseLogID));
			}
		}

		/// <summary>
		/// Fetches the fields for the account with release id "0" and adds one horizontal row per
		/// field to UDFsForUser. Each row holds a Label as child 0 and an input as child 1. The
		/// label text is the field name plus "*" when required; the submit handlers depend on both
		/// of these.
		/// </summary>
		async void DisplayUDFs(string accountId, string releaseId)
		{
			PResultUdfs result = await RequestHelper.GetUDFs(this, accountId, releaseId);
			if (result != null && result.Valid)
			{
				udfData = result.Udfs;

				foreach (PUdf u in udfData)
				{
					StackLayout layout = new StackLayout { Orientation = StackOrientation.Horizontal };
					Label label = new Label { Text = u.Name + (u.Required ? "*" : ""), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start, TextColor = Color.White };
					layout.Children.Add(label);
					// Field names containing "date", in any case, get a DatePicker. A value that
					// does not parse leaves the picker on its default date.
					if (u.Name.ToLower().Contains("date"))
					{
						DatePicker datePicker = new DatePicker
						{
							HorizontalOptions = LayoutOptions.EndAndExpand,
							TextColor = Color.FromHex(ConfigManager.EntryTextColor),
							BackgroundColor = Color.FromHex(ConfigManager.EntryBackgroundColor),
							WidthRequest = 100
						};
						if (DateTime.TryParse(u.Value, out var val))
						{
							datePicker.Date = val;
						}
						layout.Children.Add(datePicker);
					}
					else
					{
						// An Entry whose field has type code 201 and an empty value is prefilled
						// with the user's name; otherwise it shows the server value.
						Entry entry = new Entry
						{
							HorizontalOptions = LayoutOptions.EndAndExpand,
							TextColor = Color.FromHex(ConfigManager.EntryTextColor),
							Text = (u.TypeCode == 201 && (u.Value == null || u.Value == "")) ? App.User.Name : u.Value,
							BackgroundColor = Color.FromHex(ConfigManager.EntryBackgroundColor),
							WidthRequest = 100
						};
						// Names containing total, quantity or price only get a numeric keyboard;
						// the text itself is not checked as a number here.
						if (u.Name.ToLower().Contains("total") || u.Name.ToLower().Contains("quantity") || u.Name.ToLower().Contains("price"))
						{
							entry.Keyboard = Keyboard.Numeric;
						}
						layout.Children.Add(entry);
					}
					UDFsForUser.Children.Add(layout);
				}
				// Enabled only on success; on failure the button stays disabled and the message is
				// shown.
				generateBtn.IsEnabled = true;
			}
			else
			{
				Message.Text = "Unable to retrieve UDF Data.";
			}
		}

		string CleanReceiptText(string ocrText)
		{
			string[] stringsToRemove = new string[] {
				"Tail #:",
				"Flight #:",
				"Customer Name:",
				"Invoice:",
				"Gallon",
				"Jet A Fuel",
				"Flowage-Jet",
				"StateTax-Jet",
				"FET-Jet",
				"SalesTax-Jet",
				"Misc Tax Jet",
				"AvGas 100LL",
				"Flowage-Avgas",
				"StateTax-Avgas",
				"FET-Avgas",
				"SalesTax-Avgas",
				"Misc Tax Avgas"
			};

			return ocrText;
		}

		/// <summary>
		/// Initializes Tesseract on first use, then offers camera or gallery. Both paths upload the
		/// image under a new key made of "aws:", the customer id, a GUID without hyphens and the
		/// file's extension. For example, customer "42" and a .jpg file give "aws:42_" followed by
		/// 32 hex digits and ".jpg".
		/// </summary>
		async void OnUploadReceiptClicked(object sender, EventArgs e)
		{
			if (!tesseractApi.Initialized)
			{
				await tesseractApi.Init("eng");
			}

			tesseractApi.SetWhitelist("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.@/*:#()!- ");

			var action = await DisplayActionSheet("Select as option:", "Cancel", null, "Take Photo", "Choose From Gallery");

			// The media plugin must be initialized before checking the camera or taking or picking
			// a photo.
			await CrossMedia.Current.Initialize();
			if (action == "Take Photo")
			{
				// With no camera available the handler ends without a message.
				if (CrossMedia.Current.IsCameraAvailable)
				{
					try
					{
						var storeOptions = new Plugin.Media.Abstractions.StoreCameraMediaOptions()
						{
							Name = "uploadedreceipt.jpg",
							Directory = "Garletia"
						};

						var photoFile = await CrossMedia.Current.TakePhotoAsync(storeOptions);

						if (photoFile == null)
							return;

						// The photo is rotated before its path is uploaded.
						ReceiptHelper.RotateImage(photoFile);

						// Both buttons are disabled during the upload; the finally block turns
						// them back on and hides the spinner on every exit from the try, including
						// the early return.
						loading.IsRunning = true;
						loading.IsVisible = true;
						uploadImageBtn.IsEnabled = false;
						generateBtn.IsEnabled = false;

						var path = photoFile.Path;
						var extension = Path.GetExtension(path);
						var key = "aws:" + customerId + "_" + Guid.NewGuid().ToString().Replace("-", "") + extension;

						await AmazonS3Helper.UploadFile(key, path);

						// After a card exists, the receipt is attached to that order through the
						// server. Before that, the key is kept for the generate request.
						if (lastOrderId != null && lastOrderId != "" && lastOrderId != "0")
						{
							PResultBase updateResult = await RequestHelper.UpdateReceipt(this, lastOrderId, customerId, key, null);
							if (updateResult.Valid)
							{
								// Resetting means the next upload is held for the next generation
								// instead of going to the same order again.
								lastOrderId = "0";
								uploadImageBtn.Source = "receipt_attached_w_border.png";
							}
							else
							{
								await DisplayAlert("Error", "Unable to update receipt", "OK");
							}
						}
						else
						{
							lastReceiptImage = key;
							uploadImageBtn.Source = "receipt_attached_w_border.png";
						}

						// The local camera copy is deleted once the upload and order update are
						// done.
						if (File.Exists(photoFile.Path))
						{
							File.Delete(photoFile.Path);
						}
					}
					catch (OperationCanceledException)
					{
						await DisplayAlert("Error", "Operation Cancelled", "OK");
					}
					catch (Exception)
					{
						await DisplayAlert("Error", "Exception Occured", "OK");
					}
					finally
					{
						loading.IsRunning = false;
						loading.IsVisible = false;
						uploadImageBtn.IsEnabled = true;
						generateBtn.IsEnabled = true;
					}
				}
			}
			else if (action == "Choose From Gallery")
			{
				try
				{
					// Same upload and attach steps as the camera path, without rotating or
					// deleting the picked file.
					var file = await CrossMedia.Current.PickPhotoAsync();

					if (file == null)
						return;
					
					loading.IsRunning = true;
					loading.IsVisible = true;
					uploadImageBtn.IsEnabled = false;
					generateBtn.IsEnabled = false;

					var path = file.Path;
					var extension = Path.GetExtension(path);
					var key = "aws:" + customerId + "_" + Guid.NewGuid().ToString().Replace("-", "") + extension;

					await AmazonS3Helper.UploadFile(key, path);

					if (lastOrderId != null && lastOrderId != "" && lastOrderId != "0")
					{
						PResultBase updateResult = await RequestHelper.UpdateReceipt(this, lastOrderId, customerId, key, null);
						if (updateResult.Valid)
						{
							lastOrderId = "0";
							uploadImageBtn.Source = "receipt_attached_w_border.png";
						}
						else
						{
							await DisplayAlert("Error", "Unable to update receipt", "OK");
						}
					}
					else
					{
						lastReceiptImage = key;
						uploadImageBtn.Source = "receipt_attached_w_border.png";
					}
				}
				catch (TaskCanceledException)
				{

				}
				catch (Exception)
				{
					await DisplayAlert("Error", "Exception Occured", "OK");
				}
				finally
				{
					loading.IsRunning = false;
					loading.IsVisible = false;
					uploadImageBtn.IsEnabled = true;
					generateBtn.IsEnabled = true;
				}
			}
		}

		/// <summary>
		/// Re-reads every row and the amount, applies the same checks as generation, and saves them
		/// to OrderID.
		/// </summary>
		async void OnUpdateOrderClicked(object sender, EventArgs e)
		{
			//update button to spinner
			orderBtn.IsEnabled = false;
			List<PUdf> udfRequest = new List<PUdf>();
			decimal amount = 0;
			// The amount may be empty only when it is forced.
			if(!forceAuthorizationAmount && string.IsNullOrEmpty(Amount.Text))
			{
				orderBtn.IsEnabled = true;
				string errorMessage = "Amount is required";
				await DisplayAlert("Entry Error", errorMessage, "OK");
				await ScrollLayout.ScrollToAsync(0, 0, false);
				return;
			}

			if (!string.IsNullOrEmpty(Amount.Text))
			{
				// A value that does not parse leaves the amount at 0; "12.50" gives 12.50.
				decimal.TryParse(Amount.Text, out amount);
			}
			// Casting assumes the row layout built by DisplayUDFs. TrimEnd removes the required
			// marker to recover the field name, and a DatePicker value is formatted as MM/dd/yyyy.
			foreach (StackLayout layout in UDFsForUser.Children)
			{
				string nameKey = ((Label)layout.Children[0]).Text;
				string value = "";
				if (layout.Children[1].GetType() == typeof(Entry))
				{
					value = ((Entry)layout.Children[1]).Text;
				}else if(layout.Children[1].GetType() == typeof(DatePicker))
				{
					value = (((DatePicker)layout.Children[1]).Date).ToString("MM/dd/yyyy");
				}
				
				nameKey = nameKey.TrimEnd('*');
				//Validate inputs
				value = (value == null)? "" : value;
				value = value.Trim();
				// The first definition with the same name is used. A row with no match is neither
				// checked nor sent.
				PUdf udfObj = udfData.FirstOrDefault(i => i.Name == nameKey);
                if (udfObj != null)
                {
                    // The required check runs before the length check. For example, with a length
                    // of 10, a 12-character value is rejected and the page scrolls to the top.
                    if (udfObj.Required && String.IsNullOrEmpty(value))
                    {
                        orderBtn.IsEnabled = true;
                        string errorMessage = nameKey + " is required";
                        await DisplayAlert("Entry Error", errorMessage, "OK");
                        await ScrollLayout.ScrollToAsync(0, 0, false);
                        return;
                    }
                    else if (value.Length > udfObj.Length)
                    {
                        orderBtn.IsEnabled = true;
                        string errorMessage = "length of " + nameKey + " must be no more then " + udfObj.Length;
                        await DisplayAlert("Entry Error", errorMessage, "OK");
                        await ScrollLayout.ScrollToAsync(0, 0, false);
                        return;
                    }
                }
                

                // Only non-empty values are sent, with the id and name taken from the definition.
                if (udfObj != null && !String.IsNullOrEmpty(value))
				{
					udfRequest.Add(new PUdf{ Id = udfObj.Id, Name = udfObj.Name, Value = value });
					// When the amount entry is hidden, an "amount" field overrides the amount;
					// "75" gives 75, and a value that does not parse sets it to 0.
					if(!AmountEntry.IsVisible && amountUDFNames.Contains(udfObj.Name.ToLower()))
					{
						decimal.TryParse(value, out amount);
					}
				}
			}

			//show loading
			loading.IsRunning = true;
			loading.IsVisible = true;

			PResultBase response = await RequestHelper.SaveOrderInfo(this, OrderID, udfRequest, amount);

			//hide loading
			loading.IsRunning = false;
			loading.IsVisible = false;
			if (response.Valid)
			{
				await DisplayAlert("Success", "Order updated succesfully.", "OK");
			}
			else
			{
				await DisplayAlert("Unexpected Error", response.Message, "OK");
			}

			//end button spinner
			orderBtn.IsEnabled = true;
		}

		/// <summary>
		/// Checks the amount and fields, requests a card, then swaps the form into card view.
		/// </summary>
		async void OnGenerateCardClicked(object sender, EventArgs e)
		{
			//update button to spinner
			generateBtn.IsEnabled = false;
			List<PUdf> udfRequest = new List<PUdf>();
			decimal amount = 0;
			if (!forceAuthorizationAmount && string.IsNullOrEmpty(Amount.Text))
			{
				generateBtn.IsEnabled = true;
				string errorMessage = "Amount is required";
				await DisplayAlert("Entry Error", errorMessage, "OK");
				await ScrollLayout.ScrollToAsync(0, 0, false);
				return;
			}

			if (!string.IsNullOrEmpty(Amount.Text))
			{
				decimal.TryParse(Amount.Text, out amount);
			}

			// The positive-amount rule applies only without a card key. It runs before the field
			// loop, so a value from an "amount" field is not seen by this check.
			if (cardKey == null || cardKey == "" || cardKey == "0")
			{
				if (amount <= 0)
				{
					generateBtn.IsEnabled = true;
					await DisplayAlert("Input Error", "Amount must be provided and greater than $0.00", "OK");
					return;
				}
			}

            foreach (StackLayout layout in UDFsForUser.Children)
			{
				string nameKey = ((Label)layout.Children[0]).Text;
				string value = "";

                // is entry
                if (layout.Children[1].GetType() == typeof(Entry))
				{
                    value = ((Entry)layout.Children[1]).Text;
                }
                // is DatePicker
                else if (layout.Children[1].GetType() == typeof(DatePicker))
				{
					value = (((DatePicker)layout.Children[1]).Date).ToString("MM/dd/yyyy");
				}

				nameKey = nameKey.TrimEnd('*');

				//Validate inputs
				value = (value == null) ? "" : value;
				value = value.Trim();
				PUdf udfObj = udfData.FirstOrDefault(i => i.Name == nameKey);
                
                if (udfObj != null)
				{
					if (udfObj.Required && String.IsNullOrEmpty(value))
					{
						generateBtn.IsEnabled = true;
						string errorMessage = nameKey + " is required";
						await DisplayAlert("Entry Error", errorMessage, "OK");
						await ScrollLayout.ScrollToAsync(0, 0, false);
						return;
					}
					else if (value.Length > udfObj.Length)
					{
						generateBtn.IsEnabled = true;
						string errorMessage = "length of " + nameKey + " must be no more then " + udfObj.Length;
						await DisplayAlert("Entry Error", errorMessage, "OK");
						await ScrollLayout.ScrollToAsync(0, 0, false);
						return;
					}
				}

				if (udfObj != null && !String.IsNullOrEmpty(value))
				{
					udfRequest.Add(new PUdf { Id = udfObj.Id, Name = udfObj.Name, Value = value });
					if (!AmountEntry.IsVisible && amountUDFNames.Contains(udfObj.Name.ToLower()))
					{
						decimal.TryParse(value, out amount);
                    }
				}
			}

			//show loading
			loading.IsRunning = true;
			loading.IsVisible = true;
			
			// lastReceiptImage is empty when no receipt was uploaded before generating.
			PResultCardImage response = await RequestHelper.GenerateVirtualCard(this, amount, accountHolderCompanyId, companyId, customerId, udfRequest, cardKey, lastReceiptImage);

			// An image is used only for a valid response whose Image string is longer than 100
			// characters. It is decompressed into base64 text, which is then decoded to bytes.
			string decompressed = (response.Valid && response.Image != null && response.Image.Length > 100) ? StringUtil.Decompress(response.Image) : null;

			if (decompressed != null)
			{
				try
				{
					// The lambda builds a new stream each time the image source is opened.
					creditCardImage.Source = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(decompressed)));
					PurchaseLogID = response.PaymentKey;
					OrderID = response.OrderKey.ToString();

					// The share button is added only when the user has HideEmailFax set.
					if (App.User.HideEmailFax)
					{
						//setup app bar item
						ToolbarItem tbi = new ToolbarItem();
						tbi.Icon = "shareIcon.png";
						tbi.Clicked += tbi_Clicked;
						ToolbarItems.Add(tbi);
					}

					//hide message
					MessageFrame.IsVisible = false;

					// set rotating card for phone in portrait
					CardRotateHelper.SetCardForOrientation(MotionHelper.Orientation.Portrait, CardAndLabel, PageControls, RotateText, creditCardImage, this);
					// Subscribes here because OnAppearing subscribes only once the card is already
					// visible.
					MotionHelper.OrientationChanged += OnOrientationChanged;

					//show card
					CardAndLabel.IsVisible = true;
					Message.IsVisible = false;
					RotateTextWrapper.IsVisible = true;
					// The generate button is replaced by the update button, which then targets
					// OrderID.
					generateBtn.IsVisible = false;
					orderBtn.IsVisible = true;
					if (App.User != null)
					{
						UploadReceipt.IsVisible = App.User.ReceiptUpload;
					}

					// Stored so that a receipt uploaded now is attached to this order.
					lastOrderId = response.OrderKey;

					// scroll to top of the page
					await ScrollLayout.ScrollToAsync(0, 0, false);
				}
				catch (Exception error)
				{
					await DisplayAlert("Error Generating Card", error.Message, "OK");
				}
			}
			else if (!response.Valid && !String.IsNullOrEmpty(response.Message))
            {
                // Shown only for an invalid response that has a message; a valid response without
                // a usable image shows no alert.
                await DisplayAlert("Error Generating Card", response.Message, "OK");
            }

            //hide loading
            loading.IsRunning = false;
			// The spinner is hidden and the button is turned back on for every path past the
			// checks, including errors.
			loading.IsVisible = false;

			//end button spinner
			generateBtn.IsEnabled = true;
		}
	}
}
