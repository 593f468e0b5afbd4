/*
 * Shows one card order. The constructor copies keys from the chosen transaction item, then starts
 * two loads without awaiting them: one fetches the card image and the other fetches the order. The
 * order fills the amount, builds one label-and-entry row per user-defined field and lists the
 * attached receipts. Saving reads those rows back by position, checks them against the fetched
 * field definitions and sends them with the amount. Receipt upload takes or picks a photo, uploads
 * it to Amazon S3 under a generated key, then records that key against the order, while
 * ReceiptList backs the on-screen receipts list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using VelsaTix.Controls;
using VelsaTix.Models;
using static VelsaTix.Helpers.RequestHelper;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System.IO;
using VelsaTix.Helpers;
using Tesseract.Droid;
using Tesseract;

namespace VelsaTix.Pages
{
    public partial class ViewOrderDetails : BaseContentPage
    {
        const string actionTakePhoto = "Take Photo";
        const string actionChooseFromGallery = "Choose From Gallery";
        /// <summary>
        /// Both start as "0" and are replaced: cardId from the transaction item in the constructor,
        /// accountId from the fetched order in populateOrder.
        /// </summary>
        private string accountId = "0";
        private string cardId = "0";
        TesseractApi tesseractApi;
        string purchaseLogID;
        string orderID;
        /// <summary>
        /// Holds the same key as orderID; retrieveReceiptImage records an upload against the order
        /// only when this is not null, empty or "0".
        /// </summary>
        string lastOrderID;
        string customerID;
        string lastReceiptImage;
        /// <summary>
        /// Field definitions from the fetched order; OnSaveOrder_Clicked finds each row's
        /// definition here by name to apply its Required and Length rules.
        /// </summary>
        List<PUdf> udfData;
        public ReceiptList Receipts;

        public ViewOrderDetails(CiSortableItem transactionItem)
		{
			InitializeComponent();

			// The OCR engine is created here but initialised lazily, on the first receipt upload
			// in OnUploadReceipt_Clicked.
			tesseractApi = new TesseractApi(Forms.Context, AssetsDeployment.OncePerVersion);
			if (App.User != null && App.User.HideEmailFax)
			{
				var shareBtn = new ToolbarItem
                {
                    Icon = "shareIcon.png"
                };

                shareBtn.Clicked += FaxEmail_Clicked;
                ToolbarItems.Add(shareBtn);
            }

			if (App.User != null)
			{
				customerID = App.User.Key;
                // With ForceLimitAmount the amount entry is hidden and preset to AuthLimit;
                // populateOrder then sets Amount.Text to the order amount once the order loads.
                if (App.User.ForceLimitAmount)
                {
                    AmountEntry.IsVisible = false;
                    Amount.Text = Convert.ToString(App.User.AuthLimit);
                }
			}

			Title = "View Order";

			Receipts = new ReceiptList();

			// The card area starts collapsed to zero size and hidden; getCardInfo shows it only
			// when a usable image arrives.
			CardAndLabel.HeightRequest = 0;
			CardAndLabel.WidthRequest = 0;
			RotateTextWrapper.IsVisible = false;
			CardAndLabel.IsVisible = false;

			purchaseLogID = transactionItem.PaymentKey;
			cardId = transactionItem.CardKey;
			orderID = transactionItem.Key;
			lastOrderID = transactionItem.Key;
            UploadReceipt.IsVisible = (App.User != null && App.User.ReceiptUpload);

			var imageTapGestureRecognizer = new TapGestureRecognizer();
			// Tapping the large receipt preview opens it in ReceiptView; the handler swallows any
			// navigation error.
			imageTapGestureRecognizer.Tapped += (s, e) => OnReceiptImageTapped(s, e);
			receiptImage.GestureRecognizers.Add(imageTapGestureRecognizer);

            // Both methods are async void and run concurrently, so the constructor returns before
            // any data arrives; both turn on the shared Loading spinner.
            getCardInfo();
            populateOrder();

			BindingContext = ConfigManager;
		}

		async void OnReceiptImageTapped(Object sender, EventArgs e)
		{
			try
			{
				await Navigation.PushAsync(new ReceiptView(receiptImage.Source));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds a horizontal row for each field: a label (the name plus "*" when required) and an
		/// entry prefilled with the value. OnSaveOrder_Clicked depends on this shape: Children[0]
		/// is a Label, Children[1] is an Entry, and the asterisk is the only suffix on the name.
		/// </summary>
		void createUDF(List<PUdf> udfData)
		{
			foreach (PUdf f in udfData)
			{
				var layout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal
				};
				var name = new Label { Text = f.Name + (f.Required ? "*" : ""), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start };
				name.TextColor = Color.FromHex(ConfigManager.EntryTextColor);

				var value = new Entry { HorizontalOptions = LayoutOptions.EndAndExpand, TextColor = Color.FromHex(ConfigManager.EntryTextColor), Text = f.Value, BackgroundColor = Color.FromHex(ConfigManager.EntryBackgroundColor), WidthRequest = 100 };

				// The match is case-insensitive on the name, so a field called "Unit Price" gets a
				// numeric keyboard.
				if (f.Name.ToLower().Contains("total") || f.Name.ToLower().Contains("quantity") || f.Name.ToLower().Contains("price"))
				{
					value.Keyboard = Keyboard.Numeric;
				}

				layout.Children.Add(name);
				layout.Children.Add(value);

				UDFsForUser.Children.Add(layout);
			}
		}


		async void populateOrder()
		{
            Loading.IsRunning = true;
            Loading.IsVisible = true;

			// If the result is null or invalid, nothing is filled in and only the spinner is
			// cleared.
			PResultCardOrder res = await GetOrderInfo(this, orderID.ToString());

			if (res != null && res.Valid)
			{
				PCardOrder o = res.Order;

				List<PUdf> udfs = o.Udfs;
				// A copy of the definitions is kept for the lookups made at save time.
				udfData = udfs.ToList();

				Amount.Text = o.Amount + "";
				accountId = o.AccountKey;

				createUDF(udfs);

				if (o.Receipts != null)
				{
					// Receipts are appended to the existing collection; the list and its label
					// appear only when the order has at least one receipt.
					Receipts.AddList(o.Receipts);
                    receipts.ItemsSource = Receipts;
                    if (o.Receipts.Count > 0)
                    {
                        receiptsLabel.IsVisible = true;
                        receiptsSpacer.IsVisible = true;
                        receiptImage.IsVisible = true;
                        receipts.IsVisible = true;
                    }

				}
            }

            Loading.IsRunning = false;
            Loading.IsVisible = false;
		}

		async void getCardInfo()
		{
            Loading.IsRunning = true;
            Loading.IsVisible = true;

			PResultCardImage cardImage = await GetCreditCardImage(this, purchaseLogID, cardId);

			// The image is used only when the result is valid and the string is longer than 100
			// characters; for example, an 80-character Image leaves the card hidden. Otherwise it
			// is decompressed to a base64 string.
			string decompressedImage = (cardImage.Valid && cardImage.Image != null && cardImage.Image.Length > 100) ? StringUtil.Decompress(cardImage.Image) : null;
            try
            {
				if (decompressedImage != null)
                {
                    creditCardImage.Source = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(decompressedImage)));

                    // The card is sized to the page width and half the page height; a 400x800 page
                    // gives a 400x400 card.
                    creditCardImage.WidthRequest = Application.Current.MainPage.Width;
                    creditCardImage.HeightRequest = Application.Current.MainPage.Height * 0.50;

                    CardAndLabel.HeightRequest = Application.Current.MainPage.Height * 0.50;
                    CardAndLabel.WidthRequest = Application.Current.MainPage.Width;
                    
					RotateTextWrapper.IsVisible = true;
                    CardAndLabel.IsVisible = true;
				}
				else
				{
					CardAndLabel.HeightRequest = 0;
                    CardAndLabel.WidthRequest = 0;
                    RotateTextWrapper.IsVisible = false;
                    CardAndLabel.IsVisible = false;
                }
			}
			catch (Exception)
			{
				CardAndLabel.HeightRequest = 0;
                CardAndLabel.WidthRequest = 0;
                RotateTextWrapper.IsVisible = false;
                CardAndLabel.IsVisible = false;
            }
		}

		/// <summary>
		/// A null file means no photo was returned, so only the spinner is cleared. Otherwise the
		/// photo is rotated, uploaded, recorded against the order, and its local copy is deleted.
		/// </summary>
		async Task retrieveReceiptImage(MediaFile file)
		{
			if (file == null)
			{
				Loading.IsRunning = false;
				Loading.IsVisible = false;
				return;
			}

			ReceiptHelper.RotateImage(file);

            Loading.IsRunning = true;
            Loading.IsVisible = true;

			string localPath = file.Path;
			string extension = System.IO.Path.GetExtension(localPath);

			// The name is the customer key, an underscore, a GUID without hyphens and the original
			// extension, giving "42_" plus 32 hex digits plus ".jpg" for customer 42. The
			// "aws:"-prefixed key is what gets stored against the order.
			string fileName = customerID + "_" + Guid.NewGuid().ToString().Replace("-", "") + extension;
			string awsKey = "aws:" + fileName;

			// Upload to AWS
			var awsResponse = await AmazonS3Helper.UploadFile(awsKey, localPath);

			if (awsResponse.Valid)
			{
				// Update the order
				if (lastOrderID != null && lastOrderID != "" && lastOrderID != "0")
				{
					// Save to database using the aws file location
					var rs = await UpdateReceipt(this, lastOrderID, customerID, awsKey, extension);
					if (rs.Valid)
					{
						UploadImageBtn.Source = "receipt_attached_w_border.png";

						// The local bytes are read before the file is deleted below, so the list
						// can show the image without downloading it.
						Receipts.Add(new PReceipt {FileShow = fileName, FileImage =  File.ReadAllBytes(file.Path) });
						// Swapping in an empty list and then back forces the receipts view to
						// rebind to the updated collection.
						receipts.ItemsSource = new ReceiptList();
                        receipts.ItemsSource = Receipts;

						if (!receiptsLabel.IsVisible)
                        {
                            receiptsLabel.IsVisible = true;
                            receiptsSpacer.IsVisible = true;
                            receiptImage.IsVisible = true;
                            receipts.IsVisible = true;
                        }

						await DisplayAlert("Success", "Receipt image uploaded.", "OK");
					}
					else
					{
						await DisplayAlert("Error", "Unable to update receipt", "OK");
					}
				}
				else
				{
					// With no usable order key, the S3 key is only kept in lastReceiptImage and
					// nothing is recorded against an order.
					lastReceiptImage = awsKey;
					UploadImageBtn.Source = "receipt_attached_w_border.png";
				}
			}
			else
			{
				await DisplayAlert("Error", "Unable to update receipt: " + awsResponse.Message, "OK");
			}

			// The local photo is deleted whatever the upload outcome; a failed delete is only
			// logged.
			if (file != null && File.Exists(file.Path))
			{
				try
				{
					File.Delete(file.Path);
				}
				catch(Exception ex)
				{
					RequestHelper.LogData("Error", "Copilot", "ViewOrderDetails.xaml.cs", "Unable to delete picture taken from camera: ", ex.Message);
				}
			}

			// Turn off the spinner
			Loading.IsRunning = false;
			Loading.IsVisible = false;
		}

		async void FaxEmail_Clicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(purchaseLogID))
            {
                await Navigation.PushAsync(new ShareCard(purchaseLogID));
            }
        }

		/// <summary>
		/// Scrolls to the top, initialises the OCR engine with English data on first use and sets
		/// its character whitelist, initialises the media plugin, then asks for a source.
		/// Cancelling the sheet only clears the spinner. The upload button is disabled during
		/// capture and re-enabled in finally.
		/// </summary>
		async void OnUploadReceipt_Clicked(System.Object sender, System.EventArgs e)
		{
            // OS Spinner
            Loading.IsRunning = true;
            Loading.IsVisible = true;

			await ScrollLayout.ScrollToAsync(0, 0, false);
            if (!tesseractApi.Initialized)
            {
                await tesseractApi.Init("eng");
            }

            tesseractApi.SetWhitelist("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.@/*:#()!- ");

            await CrossMedia.Current.Initialize();

            var action = await DisplayActionSheet("Select as option:", "Cancel", null, actionTakePhoto, actionChooseFromGallery);

			if (action == actionTakePhoto)
			{
				if (CrossMedia.Current.IsCameraAvailable)
				{
					try
					{
						UploadImageBtn.IsEnabled = false;
						var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
						{
							Name = "uploadedreceipt.jpg",
							Directory = "Garletia"
						});
						// Errors thrown inside retrieveReceiptImage also reach the catch blocks
						// below, which clear the spinner and show an alert.
						await retrieveReceiptImage(file);
					}
					catch (OperationCanceledException e1)
					{
                        // OS Spinner
                        Loading.IsRunning = false;
                        Loading.IsVisible = false;
						await DisplayAlert("Error", "Operation Cancelled", "OK");
					}
					catch (Exception e2)
					{
                        // OS Spinner
                        Loading.IsRunning = false;
                        Loading.IsVisible = false;
						await DisplayAlert("Error", "Exception Occured", "OK");
					}
					finally
					{
						UploadImageBtn.IsEnabled = true;
					}
				}
				else
				{
					// OS Spinner
					Loading.IsRunning = false;
					Loading.IsVisible = false;
				}
			}
			else if (action == actionChooseFromGallery)
			{
				try
				{
					UploadImageBtn.IsEnabled = false;
					var file = await CrossMedia.Current.PickPhotoAsync();
					await retrieveReceiptImage(file);
				}
				catch (System.Threading.Tasks.TaskCanceledException e1)
				{
                    // OS Spinner
                    Loading.IsRunning = false;
                    Loading.IsVisible = false;
					await DisplayAlert("Error", "Task Cancelled", "OK");
				}
				catch (Exception e2)
				{
                    // OS Spinner
                    Loading.IsRunning = false;
                    Loading.IsVisible = false;
					await DisplayAlert("Error", "Exception Occured", "OK");
				}
				finally
				{
					UploadImageBtn.IsEnabled = true;
				}
			}
			else
			{
                // OS Spinner
                Loading.IsRunning = false;
                Loading.IsVisible = false;
			}
		}

		async void OnSaveOrder_Clicked(System.Object sender, System.EventArgs e)
		{
			// An amount that fails to parse, such as "abc", stays 0 because TryParse zeroes its
			// output on failure.
			List<PUdf> udfRequest = new List<PUdf>();

			decimal amount = 0;
			if (!string.IsNullOrEmpty(Amount.Text)) {
				Decimal.TryParse(Amount.Text, out amount);
			}

			// Rows are read back by position, in the shape createUDF built them.
			foreach (View udf in UDFsForUser.Children)
			{
				var udfField = udf as StackLayout;
				string nameKey = ((Label)udfField.Children[0]).Text;
				string value = ((Entry)udfField.Children[1]).Text;
				nameKey = nameKey.TrimEnd('*');	

				if (value == null)
				{
					value = "";
				}
				value = value.Trim();
				// A row with no matching definition is skipped. The first rule that fails shows an
				// alert and stops the save, so nothing is sent.
				var item = udfData.FirstOrDefault(i => i.Name == nameKey);

				if (item != null)
				{
					if (item.Required && string.IsNullOrEmpty(value))
					{
						await DisplayAlert("Error", nameKey + " is required", "OK");
						return;
					}

					// Length is the maximum character count: with Length 10, a 12-character value
					// is rejected.
					if (value.Length > item.Length)
					{
						await DisplayAlert("Error", "length of " + nameKey + " must be no more then " + item.Length, "OK");
						return;
					}

					// Only non-empty values are sent; empty optional fields are left out of the
					// request.
					if (!string.IsNullOrEmpty(value))
					{
						udfRequest.Add(new PUdf {Id = item.Id, Name = item.Name, Value = value});
						// When the amount entry is hidden, a filled field named "amount" (in any
						// case) sets the amount instead; if that value does not parse, the amount
						// becomes 0.
						if (!AmountEntry.IsVisible && item.Name.ToLower() == "amount")
						{
							decimal.TryParse(value, out amount);	
						}
					}
				}
			}

			PResultBase response = await RequestHelper.SaveOrderInfo(this, orderID.ToString(), udfRequest, amount);
			if (!response.Valid)
			{
				await DisplayAlert("Unexpected Error", response.Message, "OK");
				return;
			}

			await DisplayAlert("Order Updated", "The order has been updated", "OK");
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			MotionHelper.OnAppearing();
			// The card is laid out for portrait first, then laid out again on each orientation
			// change reported by MotionHelper.
			CardRotateHelper.SetCardForOrientation(MotionHelper.Orientation.Portrait, CardAndLabel, PageControls, RotateText, creditCardImage, this);

			MotionHelper.OrientationChanged += (MotionHelper.Orientation o) =>
			{
				CardRotateHelper.SetCardForOrientation(o, CardAndLabel, PageControls, RotateText, creditCardImage, this);
			};
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			MotionHelper.OnDisappearing();
		}

		void StackedReceipt_Tapped(Object sender, EventArgs e)
		{
			// Only taps from a Label carrying TappedEventArgs are handled; the parameter must be
			// the receipt's image bytes. Null or empty bytes leave the preview unchanged, and
			// errors are logged.
			var tgr = (sender is Label) ? e as TappedEventArgs : null;
			var file = tgr?.Parameter as byte[];

			if (file != null)
			{
				if (file.Length != 0)
				{
					try
					{
						receiptImage.Source = ImageSource.FromStream(() => new MemoryStream(file));
					}
					catch (Exception ex)
					{
						RequestHelper.LogData("Error", "Copilot", "ViewOrderDetails.OnReceiptTapped", ex.Message, ex.StackTrace);
					}
				}
			}
		}
	}

	/// <summary>
	/// Being observable, the collection lets the bound receipts list show added items.
	/// </summary>
	public class ReceiptList : System.Collections.ObjectModel.ObservableCollection<PReceipt>
    {
        public ReceiptList()
        { }

        public void AddList(List<PReceipt> receiptList)
        {
            // A null list adds nothing; otherwise items are added in order, each raising a change
            // notification.
            int count = receiptList != null ? receiptList.Count : 0;
            for (int i = 0; i < count; i++)
            {
                Add(receiptList[i]);
            }
        }

        public void AddReceipt(PReceipt receipt)
        {
            this.Add(receipt);
        }
    }

}
