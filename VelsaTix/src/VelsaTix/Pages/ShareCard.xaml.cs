/*
 * Sends a purchase's virtual card details to one destination, either an email address or a fax
 * number. Focusing one entry clears the other, so usually only one is filled. On confirm, the
 * filled entry is checked with a regex and then sent through RequestHelper.SendEmail or SendFax
 * with PurchaseLogID. Every outcome is reported with an alert.
 */
using System;
using VelsaTix.Controls;
using VelsaTix.Helpers;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelsaTix.Pages
{
    public partial class ShareCard : BaseContentPage
    {
        /// <summary>
        /// Identifies the purchase to send; it is set from the constructor argument.
        /// </summary>
        public string PurchaseLogID = "";

        public ShareCard(string purchaseLogId)
        {
            InitializeComponent();

            Title = "Share Virtual Card";
            PurchaseLogID = purchaseLogId;

            BindingContext = ConfigManager;
        }

        /// <summary>
        /// Clearing the other entry on focus keeps the two destinations exclusive.
        /// </summary>
        private void OnUserEmailEntryFocused(object sender, EventArgs e)
        {
            faxEntry.Text = "";
        }

        private void OnUserFaxEntryFocused(object sender, EventArgs e)
        {
            emailEntry.Text = "";
        }

        private async void OnConfirmButtonClicked(object sender, EventArgs e)
        {
            // Only three cases are handled: neither field filled, fax only, and email only; if
            // both are filled, no branch runs and nothing is sent.
            if(string.IsNullOrEmpty(faxEntry.Text) && string.IsNullOrEmpty(emailEntry.Text))
            {
                await DisplayAlert("", "Please Enter Email Address or Fax Number", "OK");
            }
            else if(!string.IsNullOrEmpty(faxEntry.Text) && string.IsNullOrEmpty(emailEntry.Text))
            {
                if(IsPhoneNumber(faxEntry.Text))
                {
                    // The send helper reports failure with false rather than throwing, and that
                    // result picks the alert text.
                    bool sent = await RequestHelper.SendFax(this, faxEntry.Text, PurchaseLogID);

                    if (sent)
                    {
                        await DisplayAlert("", "Fax has been sent.", "OK");
                    }
                    else
                    {
                        await DisplayAlert("", "Error sending Fax.", "OK");
                    }
                }
                else
                {
                    await DisplayAlert("", "Please Enter Valid Fax Number", "OK");
                }
            }
            else if(string.IsNullOrEmpty(faxEntry.Text) && !string.IsNullOrEmpty(emailEntry.Text))
            {
                
                Regex regex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");

                if (regex.Match(emailEntry.Text).Success)
                {
                    bool sent = await RequestHelper.SendEmail(this, emailEntry.Text, PurchaseLogID);

                    if(sent)
                    {
                        await DisplayAlert("", "Email has been sent.", "OK");
                    }
                    else
                    {
                        await DisplayAlert("", "Error sending Email.", "OK");
                    }
                }
                else
                {
                    await DisplayAlert("", "Please Enter Valid Email Address", "OK");
                }
            }
        }

        public static bool IsPhoneNumber(string number)
        {
            // Accepts exactly 11 digits that don't begin with 411, 911 or 0. For example,
            // "15551234567" passes, "01234567890" fails on its leading 0, and "4115551234" fails
            // both on its prefix and because it has only 10 digits.
            Regex regex = new Regex(@"^(?!411|911|0)\d{11}$");

            return regex.Match(number).Success;
        }
    }
}
