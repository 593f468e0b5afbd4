using System.Linq;
using System.Security.Cryptography.X509Certificates;
using VelsaTix.Controls;
using VelsaTix.Helpers;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using Android.Widget;

namespace VelsaTix.Pages
{
    public partial class Settings : BaseContentPage
    {
        /// <summary>
        /// Passed the Android context and the app name; stored passwords are looked up by the
        /// user's email.
        /// </summary>
        FingerprintHelper fingerprintHelper = new FingerprintHelper(Xamarin.Forms.Forms.Context, App.AppName);

        public Settings()
        {
            InitializeComponent();

            Title = "Settings";

            string version = Xamarin.Forms.Forms.Context.PackageManager.GetPackageInfo(Xamarin.Forms.Forms.Context.PackageName, 0).VersionName;
            int versionCode = Xamarin.Forms.Forms.Context.PackageManager.GetPackageInfo(Xamarin.Forms.Forms.Context.PackageName, 0).VersionCode;

            // Combines the package's VersionName with its numeric VersionCode in parentheses, and
            // the next line adds the current year and ConfigManager.ApiVersion.
            string versionName = version + " (" + versionCode + ")";

            Version.Text = "Copyright © " + DateTime.Now.Year + " SelvoTix, Inc. All rights reserved. \nv" + versionName + " APIVersion: " + ConfigManager.ApiVersion;

            BindingContext = ConfigManager;
        }

        private async void OnSignOutClicked(object sender, System.EventArgs e)
        {
            if (await DisplayAlert("", "Are you sure you want to sign out?", "Yes", "No"))
            {
                LogoutUser();
            }
        }

        protected async override void OnAppearing()
        {
            // Passing false disallows alternative authentication such as a device PIN, so only
            // real fingerprint support counts as Available.
            var result = await CrossFingerprint.Current.GetAvailabilityAsync(false);
            if (result == FingerprintAvailability.Available)
            {
                ClearFingerPrintButton.IsVisible = true;

                // The button stays visible but disabled when nothing is stored for this email.
                if (fingerprintHelper.HasStoredPassword(App.User.Email))
                {
                    ClearFingerPrintButton.IsEnabled = true;
                }
                else
                {
                    ClearFingerPrintButton.IsEnabled = false;
                }
            }
            else
            {
                ClearFingerPrintButton.IsVisible = false;
            }
        }

        public async void LogoutUser()
        {
            // Marks the user as signed out before the navigation stack is rebuilt.
            App.IsUserLoggedIn = false;
            // Copies the stack with ToList because RemovePage changes NavigationStack while it is
            // being looped over.
            foreach (var p in Navigation.NavigationStack.ToList())
            {
                if (p != this)
                {
                    Navigation.RemovePage(p);
                }
            }

            // Puts the login page directly under this page, so the pop below reveals it and leaves
            // it as the only page.
            Navigation.InsertPageBefore(new LoginMenu("", true), this);

            await Navigation.PopAsync();
        }

        private void OnClearFingerprintTapped(object sender, System.EventArgs e)
        {
            // Deletes the password stored for this email and disables the button, since nothing is
            // left to clear.
            fingerprintHelper.DeleteStoredPassword(App.User.Email);
            ClearFingerPrintButton.IsEnabled = false;
            DisplayAlert("", "Stored Credentials have been cleared", "Ok");
        }
    }
}
