/*
 * Asks the server to send a password-reset email to the entered address, which is pre-filled from
 * the stored user name. On success it puts a LoginMenu directly beneath itself and pops, so the
 * user lands on the login page.
 */
using System;
using Xamarin.Forms;

namespace VelsaTix.Pages
{
    public partial class PasswordReset : BaseContentPage
    {
        public PasswordReset()
        {
            InitializeComponent();
            this.Title = "Forgot Password";
            usernameEntry.Text = this.ConfigManager.UserName;
            this.BindingContext = this.ConfigManager;
        }

        async void OnResetClicked(object sender, EventArgs e)
        {
            resetButton.IsEnabled = false;
            var email = (usernameEntry.Text ?? "").Trim();

            if (string.IsNullOrEmpty(email))
            {
                await DisplayAlert("", "Enter Email.", "OK");
                resetButton.IsEnabled = true;
                return;
            }

            var result = await Helpers.RequestHelper.PasswordResetRequest(this, email);
            if (!result.Valid)
            {
                await DisplayAlert("", result.Message, "OK");
                // The button is re-enabled only on failure; on success it stays disabled while the
                // page leaves.
                resetButton.IsEnabled = true;
                return;
            }
            await DisplayAlert("", "Email sent. Check your inbox.", "OK");
            // The insert happens while this page is still on the stack, so the pop that follows
            // reveals the login page.
            this.Navigation.InsertPageBefore(new LoginMenu(null, false), this);
            await Navigation.PopAsync();
        }
    }
}
