/*
 * Sets a new password for a pending change request, whose id and email come in through the
 * constructor and are sent along with a hash of the typed password. The button is disabled during
 * each attempt and re-enabled only when the local checks fail. Once the server answers, the page
 * reports the outcome and pops itself, whether or not the change succeeded.
 */
using System;
using VelsaTix.Controls;
using Xamarin.Forms;

namespace VelsaTix.Pages
{
    public partial class PasswordChange : BaseContentPage
    {
        private string requestId;
        private string email;

        public PasswordChange(string pRequestId, string pEmail)
        {
            InitializeComponent();
            this.Title = "Change Password";
            requestId = pRequestId;
            email = pEmail;
            this.BindingContext = this.ConfigManager;
        }

        async void OnResetClicked(object sender, EventArgs e)
        {
            resetButton.IsEnabled = false;
            messageLabel.Text = "";

            var password1 = (passwordEntry.Text ?? "").Trim();
            var password2 = (passwordEntry2.Text ?? "").Trim();

            // The match check runs first, so two empty fields pass it and are caught by the empty
            // check. Because both values are trimmed, a password made only of spaces counts as
            // empty.
            if (password1 != password2)
            {
                messageLabel.Text = "Passwords must match!";
                resetButton.IsEnabled = true;
                return;
            }
            else if (string.IsNullOrEmpty(password1))
            {
                messageLabel.Text = "Password can not be empty!";
                resetButton.IsEnabled = true;
                return;
            }
            var passwordHash = Helpers.StringUtil.hashString(password1);

            var resp = await Helpers.RequestHelper.PasswordChangeRequest(this, email, requestId, passwordHash);
            if (resp.Valid)
            {
                resetButton.Text = "Password Updated";
                await DisplayAlert("", "Password Updated", "OK");

                await Navigation.PopAsync();
            } else
            {
                if (string.IsNullOrEmpty(resp.Message))
                    await DisplayAlert("", "Password Updated Failed", "OK");
                else
                    await DisplayAlert("", "Password Updated Failed: " + resp.Message, "OK");

                await Navigation.PopAsync();
            }
        }
    }
}
