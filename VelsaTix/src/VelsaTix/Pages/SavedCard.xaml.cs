/*
 * Shows a stored card image and lets the user capture or pick a receipt photo that is queued for
 * later upload. The constructor collapses the card area and then calls getCardInfo. getCardInfo
 * decompresses ConfigManager.PersistOfflineCardImage, a base64 image, and shows the card at half
 * the page height if decoding succeeds. While the page is visible, MotionHelper reports
 * orientation changes, and CardRotateHelper re-lays out the card and controls for each one. The
 * receipt action prepares the Tesseract OCR engine and the media plugin, then passes the photo to
 * retrieveReceiptImage. That method records the photo's path in ConfigManager under a generated
 * key instead of uploading it.
 */
using System;
using System.Threading.Tasks;
using VelsaTix.Controls;
using VelsaTix.Helpers;
using Tesseract.Droid;
using Tesseract;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;




using Xamarin;
using Android.Runtime;
using Android.Views;


namespace VelsaTix.Pages
{
    public partial class SavedCard : BaseContentPage
    {
        /// <summary>
        /// Used both as action-sheet button text and as switch case labels, so the two must stay
        /// identical.
        /// </summary>
        private const string actionTakePhoto = "Take Photo";
        private const string actionChooseFromGallery = "Choose From Gallery";

        /// <summary>
        /// Created once per page with assets deployed once per app version; Init is only called the
        /// first time it is needed.
        /// </summary>
        Tesseract.Droid.TesseractApi tesseractApi;
        int customerID;

        public SavedCard()
        
        {
            InitializeComponent();

            tesseractApi = new TesseractApi(Xamarin.Forms.Forms.Context, AssetsDeployment.OncePerVersion);

            Title = "View Order";

            // Starts with the card area collapsed and hidden; getCardInfo expands it only when a
            // stored image exists.
            CardAndLabel.HeightRequest = 0;
            CardAndLabel.WidthRequest = 0;
            RotateTextWrapper.IsVisible = false;
            CardAndLabel.IsVisible = false;

            // The receipt button shows only for a signed-in user whose ReceiptUpload flag is set.
            UploadReceipt.IsVisible = App.User != null && App.User.ReceiptUpload;

            getCardInfo();

            BindingContext = ConfigManager;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Starts orientation tracking; OnDisappearing stops it with the matching MotionHelper
            // call.
            MotionHelper.OnAppearing();

            // Lays out for portrait first so the card has a layout before any orientation event
            // arrives.
            CardRotateHelper.SetCardForOrientation(MotionHelper.Orientation.Portrait,
                                                         CardAndLabel, PageControls, RotateText, creditCardImage, this);

            MotionHelper.OrientationChanged += (o) =>
            {
                CardRotateHelper.SetCardForOrientation(o,
                                                             CardAndLabel, PageControls, RotateText, creditCardImage, this);
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MotionHelper.OnDisappearing();
        }

        async void OnUploadReceipt_Clicked(System.Object sender, System.EventArgs e)
        {
            // build text recognition
            if (!tesseractApi.Initialized)
            {
                // Loads the English language data only if this instance is not yet initialised.
                await tesseractApi.Init("eng");
            }

            // whitelist characters to increase accuracy and decrease results for better readibility.
            tesseractApi.SetWhitelist("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.@/*:#()!- ");

            // The media plugin must be initialised before IsCameraAvailable or the photo calls are
            // used.
            await CrossMedia.Current.Initialize();

            var action = await DisplayActionSheet("Select as option:", "Cancel", null, actionTakePhoto, actionChooseFromGallery);

            // "Cancel" or a dismissed sheet (null) falls to the default case and does nothing.
            switch(action)
            {
                case actionTakePhoto:
                {
                        // If no camera is available, the case ends without any message.
                        if (CrossMedia.Current.IsCameraAvailable)
                        {
                            try
                            {
                                // Disables the button so a second capture can't start while this
                                // one is running.
                                UploadImageBtn.IsEnabled = false;

                                var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                                {
                                    Name = "uploadedreceipt.jpg",
                                    Directory = "Garletia"
                                });

                                await retrieveReceiptImage(file);
                            }
                            catch (OperationCanceledException)
                            {
                                await DisplayAlert("Error", "Operation Cancelled", "OK");
                            }

                            catch (System.Exception)
                            {
                                await DisplayAlert("Error", "Exception Occured", "OK");
                            }
                            finally
                            {
                                Loading.IsRunning = false;
                                Loading.IsVisible = false;
                                UploadImageBtn.IsEnabled = true;
                            }
                        }
                        break;
                }

                case actionChooseFromGallery:
                {
                        try
                        {
                            UploadImageBtn.IsEnabled = false;
                            var file = await CrossMedia.Current.PickPhotoAsync();
                            
                            await retrieveReceiptImage(file);
                        }
                        catch(TaskCanceledException)
                        {
                            await DisplayAlert("Error", "Task Cancelled", "OK");
                        }
                        catch (System.Exception)
                        {
                            await DisplayAlert("Error", "Exception Occured", "OK");
                        }
                        finally
                        {
                            Loading.IsRunning = false;
                            Loading.IsVisible = false;
                            UploadImageBtn.IsEnabled = true;
                        }
                    break;
                }
                default:
                {
                        break;
                }
            }
        }

        private async Task retrieveReceiptImage(MediaFile file)
        {
            // A null file means the user backed out of the camera or picker, so nothing is stored.
            if (file == null)
                return;
            
            ReceiptHelper.RotateImage(file);

            Loading.IsRunning = true;
            Loading.IsVisible = true;

            string RecentPhotoPath = file.Path;
            string FileExt = Path.GetExtension(RecentPhotoPath);
            // Builds a unique name from customerID, a GUID with its hyphens removed (32 hex
            // digits), and the original extension. For customerID 7 and a .jpg path this gives
            // "7_<32 hex digits>.jpg", and the key becomes "aws:7_<32 hex digits>.jpg".
            string RecentPhotoName = customerID + "_" + Guid.NewGuid().ToString().Replace("-", "") + FileExt;
            string RecentPhotoKey = "aws:" + RecentPhotoName;
            
            // Only the key and the local file path are saved here; the upload itself happens
            // elsewhere once the app is online.
            ConfigManager.AddOfflineImage(RecentPhotoKey, RecentPhotoPath);

            await DisplayAlert("Image Stored", "The image was successfully stored and will be uploaded once the applications comes online.", "OK");
        }

        private void getCardInfo()
        {
            Loading.IsRunning = true;
            Loading.IsVisible = true;

            // The stored value is a compressed base64 string; an empty setting leaves
            // decompressedImage null, and the card area stays collapsed.
            string decompressedImage = !string.IsNullOrEmpty(ConfigManager.PersistOfflineCardImage) ?
                                             Helpers.StringUtil.Decompress(ConfigManager.PersistOfflineCardImage) : null;

            try
            {
                if (decompressedImage != null)
                {
                        // The stream factory decodes the base64 again and builds a new
                        // MemoryStream each time the image source asks for one.
                        creditCardImage.Source = ImageSource.FromStream(() => { return new MemoryStream(Convert.FromBase64String(decompressedImage)); });
                   
                        // Sizes the image and its container to the full page width and half the
                        // page height of the main page.
                        creditCardImage.WidthRequest = Application.Current.MainPage.Width;
                        creditCardImage.HeightRequest = Application.Current.MainPage.Height * 0.5;
                        CardAndLabel.HeightRequest = Application.Current.MainPage.Height * 0.5;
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
                
                // If decoding or sizing throws, the card area is collapsed just as when no image
                // is stored.
                CardAndLabel.HeightRequest = 0;
                CardAndLabel.WidthRequest = 0;
                RotateTextWrapper.IsVisible = false;
                CardAndLabel.IsVisible = false;
            }               

            Loading.IsRunning = false;
            Loading.IsVisible = false;
        }
    }
}
