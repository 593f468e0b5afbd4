/*
 * Login page that checks a user name and password either against the server or, when the site is
 * offline and offline use is permitted, against the account persisted in the shared ConfigManager.
 * The login button hashes the typed password and passes it to DoLogin, which locks the inputs, may
 * recheck connectivity, and then calls AreCredentialsCorrect or compares the values with the
 * stored ones. A successful online login persists the user, credentials and offline card data,
 * queues upload of saved offline receipts, and replaces this page in the navigation stack. A
 * fingerprint path reuses a hashed password stored per user name, and each appearance also runs a
 * version check that can open an update URL and close the app.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Xamarin.Forms;

using static VelsaTix.Helpers.RequestHelper;
using static VelsaTix.Helpers.StringUtil;
using VelsaTix.Models;
using VelsaTix.Helpers;

using Plugin.Fingerprint.Abstractions;
using Plugin.Fingerprint;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace VelsaTix.Pages
{
    public partial class LoginMenu : BaseContentPage
    {
        // parameters
        protected bool fingerLoginAvail = false;
        /// <summary>
        /// Keeps hashed passwords keyed by user name, so the fingerprint icon and prompt only make
        /// sense once a user name is known.
        /// </summary>
        FingerprintHelper fingerprintHelper = new FingerprintHelper(Forms.Context, App.AppName);
        /// <summary>
        /// Toggled by the fingerprint icon when no password is stored for the name; the next
        /// successful button login then stores its hashed password.
        /// </summary>
        bool requestPasswordToBeStored = false;
        /// <summary>
        /// When set, a successful online login opens ReleaseInfo for this id instead of MainMenu
        /// and skips device registration.
        /// </summary>
        string releaseID;
        /// <summary>
        /// Cleared at the end of every DoLogin call, even one rejected for an empty field, so the
        /// connectivity recheck in DoLogin starts with the second attempt.
        /// </summary>
        bool firstLogin = true;

        public LoginMenu (string id = null, bool checkAvailable = false)
		{
            InitializeComponent ();

            releaseID = id;

            NavigationPage.SetHasNavigationBar(this, false);

            // forget password label
            forgotPassword.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => { OnPasswordResetClicked(); })
            });
            // login with fingerprint 
            loginFinger.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => { OnFingerClicked(); })
            });

            // check app availability if checkAvailable is true
            if (checkAvailable && ConfigManager.Offline)
            {
                // Runs on the thread pool so the availability request, which passes a 2500 limit,
                // does not hold up page construction.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    checkAppAvailability();
                });
            }

            // XAML bindings on this page read their values from ConfigManager.
            BindingContext = ConfigManager;
        }

        /// <summary>
        /// Sets Offline from the availability result and calls CheckAccount in both branches, so
        /// account state is refreshed whichever way the check goes.
        /// </summary>
        void checkAppAvailability()
        {
            if (SiteAvailableSync(this, 2500))
            {
                ConfigManager.Offline = false;
                ConfigManager.CheckAccount();
            }
            else
            {
                ConfigManager.Offline = true;
                ConfigManager.CheckAccount();
            }
        }

        protected async override void OnAppearing()
        {
            // Prefills the entry with the last persisted user name so the stored fingerprint
            // password can be looked up below.
            usernameEntry.Text = ConfigManager.PersistUserName;

            // Async void and not awaited, so the version check runs alongside the fingerprint
            // check that follows.
            CheckAppCurrent();

            if (await CrossFingerprint.Current.GetAvailabilityAsync() == FingerprintAvailability.Available)
            {
                fingerLoginAvail = true;
                loginFinger.IsVisible = true;
                fingerprintHelper.OnAppearing();
            }
            else
            {
                loginFinger.IsVisible = false;
            }

            // login with finger if stored password exist
            if(string.IsNullOrEmpty(usernameEntry.Text))
            {
                // With no user name there is no key for a stored password, so the icon is hidden
                // even when the sensor is available; OnUserNameEntryUnfocused shows it again once
                // a name is typed.
                loginFinger.IsVisible = false;
                return;
            }
            string username = usernameEntry.Text.Trim();
            if (fingerprintHelper.HasStoredPassword(username))
            {
                // Prompts for the fingerprint automatically on each appearance when a password is
                // already stored for the trimmed name.
                DoFingerprintAuth(username);
            }
        }

        void ExitApp()
        {
            // Casts the forms context to an Android activity; FinishAffinity closes it and the
            // activities below it in the same task.
            var activity = (Android.App.Activity)Forms.Context;
            activity.FinishAffinity();
        }

        void LogoImageTapped(object sender, EventArgs e)
        {
            ConfigManager.ToggleMode();
            ConfigManager.PersistIsTest = !ConfigManager.PersistIsTest;
        }

        /// <summary>
        /// ForceUpgrade shows a one-button alert, then always opens the update URL and exits;
        /// RecommendUpgrade does so only on Yes. An invalid result does nothing.
        /// </summary>
        async void CheckAppCurrent()
        {
            PResultVersion resultVersion = await APIVersionCheck(this);
            if (resultVersion.Valid) {
                if (resultVersion.ForceUpgrade)
                {
                    await DisplayAlert("Update Required", "A required My Copilot update is now available", "Install Update");
                    // OnPlatform picks the iOS URL on iOS, the Android URL on Android, and an
                    // empty string elsewhere.
                    Device.OpenUri(new Uri(Device.OnPlatform(ConfigManager.IOSUpdateUrl, ConfigManager.AndroidUpdateUrl, "")));
                    ExitApp();
                }
                else if (resultVersion.RecommendUpgrade)
                {
                    if(await DisplayAlert("Update Available", "A newer version My Copilot is available, Would you like to update now?", "Yes", "No"))
                    {
                        Device.OpenUri(new Uri(Device.OnPlatform(ConfigManager.IOSUpdateUrl, ConfigManager.AndroidUpdateUrl, "")));
                        ExitApp();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only after a successful online check or a matching offline account; a
        /// missing user name or password just sets the message and returns false.
        /// </summary>
        async Task<bool> DoLogin(string userName, string password)
        {
            // go to login

            bool success = false;

            // check fields
            if (string.IsNullOrEmpty(userName))
            {
                messageLabel.Text = "username is required";
            }
            else if (string.IsNullOrEmpty(password))
            {
                messageLabel.Text = "password is required";
            }
            else
            {
                // no-error
                messageLabel.Text = "";
                loginButton.IsEnabled = false;
                usernameEntry.IsEnabled = false;
                passwordEntry.IsEnabled = false;

                // check connectivity
                if (!firstLogin && ConfigManager.Offline)
                {
                    await Task.Run(() =>
                    {
                        checkAppAvailability();
                    });
                }

                if (ConfigManager.Online)
                {
                    success = await AreCredentialsCorrect(userName, password);
                }
                else
                {
                    // offline things continue here
                    if (ConfigManager.OfflineAllowed)
                    {
                        // Refreshes the account before the persisted user name, password and user
                        // are read below.
                        ConfigManager.CheckAccount();
                    }

                    // Offline login needs offline permission and a non-empty cached card image;
                    // otherwise the offline alert is shown.
                    if (ConfigManager.OfflineAllowed && ConfigManager.PersistOfflineCardImage != null && ConfigManager.PersistOfflineCardImage.Length > 0)
                    { 
                        var currUser = ConfigManager.PersistUserName;
                        var currPass = ConfigManager.PersistPassword;
                        var currPersistUser = ConfigManager.PersistUser;

                        // The user name compares case-insensitively through ToLower (stored "Ann"
                        // matches typed "ann"), while the password must equal exactly the value
                        // AreCredentialsCorrect persisted from the same kind of argument; a user
                        // key of null or "0" blocks offline login.
                        if (!string.IsNullOrEmpty(currUser) && !string.IsNullOrEmpty(userName) &&
                            !string.IsNullOrEmpty(currPass) && currPersistUser != null &&
                            currPersistUser.Key != null && currPersistUser.Key != "0" && userName.ToLower() == currUser.ToLower() &&
                            password == currPass)
                        {
                            success = true;
                            App.IsUserLoggedIn = true;
                            App.User = ConfigManager.PersistUser;
                            // Starts the auth manager in offline mode because no server auth data
                            // exists on this path.
                            App.authManager.InitOffline();

                            // Inserting MainMenu beneath this page and then popping replaces the
                            // login page, so Back does not return to it.
                            Navigation.InsertPageBefore(new MainMenu(App.User), this);
                            await Navigation.PopAsync();
                        }
                        else
                        {
                            messageLabel.Text = "Login failed.";
                            passwordEntry.Text = "";                          
                        }
                    } else
                    {
                        await DisplayAlert("Error", "Site is currently offline. Please try again later.", "OK");
                    }
                }
                // Inputs are re-enabled after both the online and offline branches.
                loginButton.IsEnabled = true;
                usernameEntry.IsEnabled = true;
                passwordEntry.IsEnabled = true;
            }
            firstLogin = false;
            return success;
        }


        /// <summary>
        /// Sends the login request; on success builds a new PUser from the response, sets the
        /// app-wide login state and persists the account before navigating.
        /// </summary>
        async Task<bool> AreCredentialsCorrect(string username, string password)
        {
            PResultLogin responseLogin = await Login(this, username, password);
            if (responseLogin.Valid)
            {
                var user = new PUser()
                {
                    Name = responseLogin.User.Name,
                    Email = responseLogin.User.Email,
                    Key = responseLogin.User.Key,
                    Image = responseLogin.User.Image,
                    HolderKey = responseLogin.User.HolderKey,
                    NonReleaseCard = responseLogin.User.NonReleaseCard,
                    AuthLimit = responseLogin.User.AuthLimit,
                    ForceLimitAmount = responseLogin.User.ForceLimitAmount,
                    ReceiptUpload = responseLogin.User.ReceiptUpload,
                    HideEmailFax = responseLogin.User.HideEmailFax,
                    DefaultLimitAmount = responseLogin.User.DefaultLimitAmount,

                    OfflineCard = responseLogin.User.OfflineCard,
                    OfflineRelease = responseLogin.User.OfflineRelease
                };

                App.IsUserLoggedIn = true;
                App.User = user;
                App.authManager.Init(responseLogin.Auth);

                ConfigManager.PersistUser = user;
                ConfigManager.PersistUserName = username;
                // The password persisted here is what the caller passed, so the offline comparison
                // in DoLogin later checks against the same form.
                ConfigManager.PersistPassword = password;

                // Offline permission follows the server's OfflineCard flag on every online login.
                ConfigManager.OfflineAllowed = responseLogin.User.OfflineCard;

                if (ConfigManager.PersistOfflineImages != null && ConfigManager.PersistOfflineImages.Count > 0)
                {
                    // Queued on the thread pool and not awaited, so navigation below proceeds
                    // while receipts upload.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        uploadOfflineReceipts();
                    });
                }

                // Card data is cleared when offline use is not allowed or no card was sent; with a
                // card, "replace" stores the new init, key, image and order key, "keep" leaves the
                // stored values alone, and any other action clears them.
                if (ConfigManager.OfflineAllowed)
                {
                    ConfigManager.PersistAllowOffline = true;
                    if(responseLogin.Card == null)
                    {
                        ConfigManager.PersistOfflineCardImage = "";
                        ConfigManager.PersistOfflineCardKey = "";
                        ConfigManager.PersistEncInit = "";
                        ConfigManager.PersistEncKey = "";
                    } else
                    {
                        String action = responseLogin.Card != null ? responseLogin.Card.Action : "remove";
                        if (action == "replace")
                        {
                            // replace
                            ConfigManager.PersistEncInit = responseLogin.Card.Init;
                            ConfigManager.PersistEncKey = responseLogin.Card.Key;
                            ConfigManager.PersistOfflineCardImage = responseLogin.Card.Image;
                            ConfigManager.PersistOfflineCardKey = responseLogin.Card.OrderKey;
                        }
                        else if (action == "keep")
                        {
                            // keep
                        }
                        else
                        { // remove
                            ConfigManager.PersistOfflineCardImage = "";
                            ConfigManager.PersistOfflineCardKey = "";
                            ConfigManager.PersistEncInit = "";
                            ConfigManager.PersistEncKey = "";
                        }
                    }

                } else
                {
                    ConfigManager.PersistOfflineCardImage = "";
                    ConfigManager.PersistOfflineCardKey = "";
                    ConfigManager.PersistEncInit = "";
                    ConfigManager.PersistEncKey = "";
                }

                // Written once after every persisted field above is set.
                ConfigManager.StoreAccount();

                if (string.IsNullOrEmpty(releaseID))
                {
                    // add notification
                    LogData("Note", "Copilot", "LoginMenu.Xaml.AreCredentialsCorrect", "Call to register device.", "");
                    // Device registration only happens on a normal login, not one opened from a
                    // release id.
                    DependencyService.Get<IRegisterNotifications>().RegisterDevice();

                    Navigation.InsertPageBefore(new MainMenu(user), this);
                }
                else
                {
                    // auto open release info page if it was triggered by push notification
                    Navigation.InsertPageBefore(new ReleaseInfo(releaseID), this);
                }
                // Pops this page, leaving the page inserted beneath it on top.
                await Navigation.PopAsync();
                return true;
            }
            else
            {
                messageLabel.Text = "Login failed: " + responseLogin.Message;
                passwordEntry.Text = "";

                // Failed logins wipe the persisted credentials, so an offline login with the old
                // ones fails afterwards.
                ConfigManager.PersistUser = null;
                ConfigManager.PersistUserName = "";
                ConfigManager.PersistPassword = "";
                ConfigManager.StoreAccount();

                return false;
            }
        }

        /// <summary>
        /// The count is read once, then each entry with a card key and an existing file is uploaded
        /// to S3 and, for a usable card key, reported with UpdateReceipt, whose result sets
        /// Uploaded. Any exception is logged and skips the StoreAccount call, so removals made so
        /// far are not persisted.
        /// </summary>
        async void uploadOfflineReceipts()
        {
            // We go possible 2 iterations causeing image duplicates.
            // lets make sure that's not going to happen.
            int count = ConfigManager.PersistOfflineImages != null ? ConfigManager.PersistOfflineImages.Count : 0;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CiOfflineReceipt image = ConfigManager.PersistOfflineImages[i];
                    if (image != null && image.CardKey != null && System.IO.File.Exists(image.Path))
                    {
                        CiAmazonResponse responseS3 = await AmazonS3Helper.UploadFile(image.Name, image.Path);
                        if (responseS3.Valid)
                        {
                            var cardKey = image.CardKey;

                            //-2 is a test number and it needs to be uploaded anyways if it exists
                            if (cardKey != null && cardKey != "" && cardKey != "0" )
                            {
                                PResultBase response = await UpdateReceipt(this, cardKey, image.MobileId, image.Name, System.IO.Path.GetExtension(image.Path));
                                image.Uploaded = response.Valid;
                            }
                        }
                    }
                }

                // remove all uploaaded images
                for (int i = count - 1; i >= 0; i--)
                {
                    CiOfflineReceipt image = ConfigManager.PersistOfflineImages[i];
                    if (image.Uploaded) {
                        ConfigManager.PersistOfflineImages.Remove(image);
                    }
                    else if (!System.IO.File.Exists(image.Path))
                    {
                        // Remove images that can't be found.
                        ConfigManager.PersistOfflineImages.Remove(image);
                    }
                }

                ConfigManager.StoreAccount();

            } catch (Exception ex)
            {
                LogData("Error", "Copilot", "LoginMenu.xaml.cs.uploadOfflineReceipts", "Error uploading receipt images.", ex.Message);
            }

        }

        async void DoFingerprintAuth(string username)
        {
            try
            {
                var conf = new AuthenticationRequestConfiguration("Sign-in with fingerprint") {FallbackTitle=""};

                // Shows the fingerprint prompt; only after it succeeds is the stored password
                // read.
                FingerprintAuthenticationResult result = await CrossFingerprint.Current.AuthenticateAsync(conf);
                if (result.Authenticated)
                {
                    // The stored value is the hash saved by OnLoginButtonClicked, passed unchanged
                    // to DoLogin, the same form the button path sends.
                    var hashedPassword = fingerprintHelper.GetStoredPassword(username);
                    await DoLogin(username, hashedPassword);
                } else
                {
                    // Failures show the plugin's error text, and exceptions show their own
                    // message.
                    messageLabel.Text = result.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                messageLabel.Text = ex.Message;
            }
        }

        // Handlers

        async void OnPasswordResetClicked()
        {
            await Navigation.PushAsync(new PasswordReset());
        }

        async void OnFingerClicked()
        {
            // Disabled while the tap is handled, then enabled again at the end.
            loginFinger.IsEnabled = false;

            string username = usernameEntry.Text.Trim();
            if (fingerprintHelper.HasStoredPassword(username))
            {
                // Not awaited, so the icon is re-enabled as soon as the prompt starts.
                DoFingerprintAuth(username);
            }
            else
            {
                // With no stored password a tap only flips the request flag and swaps the icon and
                // message; two taps return to the original state.
                requestPasswordToBeStored = !requestPasswordToBeStored;
                if (requestPasswordToBeStored)
                {
                    loginFinger.Source = "icon_fingerprint_checked.png";
                    messageLabel.Text = "fingerprint login will be enabled";
                } else
                {
                    loginFinger.Source = "icon_fingerprint.png";
                    messageLabel.Text = "fingerprint login will NOT be enabled";
                }
            }

            loginFinger.IsEnabled = true;
        }

        async void OnLoginButtonClicked(object sender, EventArgs e)
        {
            string username = usernameEntry.Text;
            // Trims only a non-empty name; an empty one reaches DoLogin, which reports it.
            if (!string.IsNullOrEmpty(username)) username = username.Trim();
            var password = passwordEntry.Text;

            // check fields
            if (string.IsNullOrEmpty(password))
            {
                messageLabel.Text = "password is required";
            } else
            {
                // The password is hashed before login, so both the server and the offline
                // comparison receive the hash.
                string hashedPassword = hashString(passwordEntry.Text);

                // The hash is stored for fingerprint use only when login succeeded and the user
                // asked for it.
                if (await DoLogin(username, hashedPassword) && requestPasswordToBeStored)
                {
                    fingerprintHelper.StorePassword(username, hashedPassword);
                }
            }
        }

        void OnUserNameEntryUnfocused(object sender, EventArgs e)
        {
            var u = usernameEntry.Text;
            // Copies the name into ConfigManager and then resets the mode with SetMode.
            ConfigManager.UserName = u;
            // switch back to default if user name has changed.
            ConfigManager.SetMode(ConfigManager.IsTest);

            // Shows the icon only when the sensor is available and a name is entered, matching the
            // check in OnAppearing.
            if (fingerLoginAvail && !string.IsNullOrEmpty(u))
            {
                loginFinger.IsVisible = true;
            }
            else
            {
                loginFinger.IsVisible = false;
            }
        }
    }


}
