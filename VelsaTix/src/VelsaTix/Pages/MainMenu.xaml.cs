/*
 * Main menu page that shows the signed-in user's name, email and picture above a list of entries
 * chosen by connectivity, offline permission and user flags. The list is rebuilt each time the
 * page appears, and when online the user's release count is fetched first and shown as a badge.
 * Tapping an entry compares its display name with the MENUITEM constants and pushes the matching
 * page; card generation first fetches holder accounts and may ask the user to pick one.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;


using static VelsaTix.Helpers.RequestHelper;
using VelsaTix.Models;
using ImageCircle.Forms.Plugin.Abstractions;
using System.Linq;

namespace VelsaTix.Pages
{
    public partial class MainMenu : BaseContentPage
    {
        /// <summary>
        /// The display names also act as keys in MainMenuView_ItemTapped, so changing a constant
        /// changes both the shown text and what the tap handler matches.
        /// </summary>
        public const string MENUITEM_GENERATECARD = "Generate Card";
        public const string MENUITEM_SAVEDCARD = "Saved Card";
        public const string MENUITEM_RELEASES = "Reservations";
        public const string MENUITEM_ORDERHISTORY = "Order History";
        public const string MENUITEM_SETTINGS = "Settings";
        public const string MENUITEM_TEST = "Test";

        public MainMenu(PUser user)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetBackButtonTitle(this, "");

            // A one-item collection used here only to fill the header labels and image from the
            // user.
            var userItems = new ObservableCollection<UserDetailItem>();
            userItems.Add(new UserDetailItem()
            {
                ImageSource = user.Image,
                Name = user.Name,
                Email = user.Email
            });

            UserName.Text = userItems[0].Name;
            UserEmail.Text = userItems[0].Email;

            UserImage.Source = userItems[0].ImageSource;

            // subscribe item tap event (for icon buttons)
            MainMenuView.SeparatorColor = Color.Transparent;
            MainMenuView.RowHeight = 50;
            // Entries come from UpdateView, which runs on every appearance.
            MainMenuView.ItemTapped += MainMenuView_ItemTapped;

            // OnPlatform gives a top padding of 20 on iOS and 0 on Android and elsewhere.
            Padding = new Thickness(10, Device.OnPlatform(20, 0, 0), 10, 5);
            BindingContext = ConfigManager;
        }

        async void MainMenuView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // MenuItem here resolves to the class declared in this namespace, which takes
            // precedence over the one imported from Xamarin.Forms.
            string menuItem = ((MenuItem)e.Item).DisplayName;
            if (menuItem == MENUITEM_GENERATECARD)
            {
                navigateToCardGeneration();

            } else if (menuItem == MENUITEM_SAVEDCARD)
            {
                await Navigation.PushAsync(new SavedCard());
            }
            else if (menuItem == MENUITEM_RELEASES)
            {
                await Navigation.PushAsync(new Releases());
            }
            else if (menuItem == MENUITEM_ORDERHISTORY)
            {
                await Navigation.PushAsync(new ViewOrders());
            }
            else if (menuItem == MENUITEM_SETTINGS)
            {
                await Navigation.PushAsync(new Settings());
            }
            else if (menuItem == MENUITEM_TEST)
            {
                await Navigation.PushAsync(new TestPage());
            }
        }

        /// <summary>
        /// The release count is fetched only when online and stays 0 otherwise.
        /// </summary>
        async void UpdateView()
        {
            var releaseCount = 0;
            if (ConfigManager.Online)
            {
                PResultCount response = await GetReleaseCount(this, App.User.Key);
                releaseCount = response.Count;
            }

            bool isCountVisible = false;
            double showHeight = 0;
            double showWidth = 0;

            if (releaseCount > 0)
            {
                isCountVisible = true;
            }

            // Badge sizes: 1 gives 19x15, 2 to 9 give 19x17, 10 or more give 24x24; with 0 the
            // size stays 0x0 and the badge is hidden.
            if (releaseCount == 1)
            {
                showHeight = 19;
                showWidth = 15;
            }
            else if (releaseCount >= 2 && releaseCount < 10)
            {
                showHeight = 19;
                showWidth = 17;
            }
            else if (releaseCount >= 10)
            {
                showHeight = 24;
                showWidth = 24;
            }

            bool IsAndroid = true;
            bool IsiOS = false;

            // Define our menu items
            var items = new ObservableCollection<MenuItem>();

            // is network is offline use MENUITEM_SAVEDCARD
            if(ConfigManager.Offline && ConfigManager.OfflineAllowed)
            {
                // Saved Card is offered only when offline with offline permission, and reuses the
                // release badge sizes.
                items.Add(new MenuItem()
                {
                    ImageSource = Device.OnPlatform("RecentTransactions.PNG", "RecentTransactions.PNG", ""),
                    DisplayName = MENUITEM_SAVEDCARD,
                    Height = showHeight,
                    Width = showWidth,
                    IsAndroid = IsAndroid,
                    IsiOS = IsiOS
                });
            }

            // Card generation needs a connection and the user's NonReleaseCard flag.
            if (App.User.NonReleaseCard && ConfigManager.Online)
                items.Add(new MenuItem() { ImageSource = Device.OnPlatform("generateCard.PNG", "generateCard.PNG", ""), DisplayName = MENUITEM_GENERATECARD, IconText = "", ShowIcon = false });

            //has to be online to access
            if (ConfigManager.Online)
            {
                items.Add(new MenuItem()
                {
                    ImageSource = Device.OnPlatform("MyReleases.PNG", "MyReleases.PNG", ""),
                    DisplayName = MENUITEM_RELEASES,
                    IconText = releaseCount.ToString(),
                    ShowIcon = isCountVisible,
                    Height = showHeight,
                    Width = showWidth,
                    IsAndroid = IsAndroid,
                    IsiOS = IsiOS
                });

                // Order history is hidden for test users.
                if (!ConfigManager.IsTestUser)
                {
                    items.Add(new MenuItem()
                    {
                        ImageSource = Device.OnPlatform("RecentTransactions.PNG", "RecentTransactions.PNG", ""),
                        DisplayName = MENUITEM_ORDERHISTORY,
                        IconText = "",
                        ShowIcon = false
                    });
                }
            }

            // Settings is added in every case, so the list is never empty.
            items.Add(new MenuItem()
            {
                ImageSource = Device.OnPlatform("Settings.PNG", "Settings.PNG", ""),
                DisplayName = MENUITEM_SETTINGS,
                IconText = "",
                ShowIcon = false
            });


            MainMenuView.ItemsSource = items;
        }         

        /// <summary>
        /// Fetches the holder's accounts. With several, an action sheet lists their names, and
        /// Cancel or an empty answer selects nothing; with one it is used directly; with none, or
        /// an invalid response, an alert is shown.
        /// </summary>
        async void navigateToCardGeneration()
        {
            PResultAccounts response = await GetHolderAccounts(this, App.User.HolderKey, App.User.Key);

            if (response.Valid)
            {
                PHolderAccount selectedAccount = null;
                if (response.Accounts.Count > 1)
                {
                    // choose an account
                    var action = await DisplayActionSheet("Choose an account", "Cancel", null, response.Accounts.Select(x => x.Name).ToArray());
                    if (!string.IsNullOrEmpty(action) && !action.Equals("Cancel"))
                    {
                        // Single requires exactly one account with the chosen name.
                        selectedAccount = response.Accounts.Single(x => x.Name.Equals(action));
                    }
                }
                else if (response.Accounts.Count == 1)
                {
                    selectedAccount = response.Accounts[0];
                }
                else {
                    await DisplayAlert(null, "No accounts found", "OK");
                }

                // go to generation
                if (selectedAccount != null)
                {
                    await Navigation.PushAsync(new GenerateCard(selectedAccount));
                }
            }
            else
            {
                await DisplayAlert(null, "No accounts found", "OK");
            }

            // Clearing the selection lets the same row be tapped again.
            MainMenuView.SelectedItem = null;
        }

        protected override void OnAppearing ()
		{
			base.OnAppearing ();

			// Resets selection and re-enables the list before the entries are rebuilt.
			MainMenuView.SelectedItem = null;
			MainMenuView.IsEnabled = true;	// ListView gets disabled

            // Async void and not awaited, so the previous entries stay until the release count
            // returns.
            UpdateView();
		}       
	}

    // THIS HERE IS YOUR LIST VIEW ITEMS
    public class MenuItem
    {
        public string DisplayName { get; set; }
        public string ImageSource { get; set; }
        public bool ShowIcon {  get; set; }
        public string IconText { get; set; }
        /// <summary>
        /// Badge size set by UpdateView from the release count.
        /// </summary>
        public double Height { get; set; }
        public double Width { get; set; }
        public bool IsAndroid { get; set; }
        public bool IsiOS{ get; set; }
    }

    /// <summary>
    /// Holds the header values copied from the user in the MainMenu constructor.
    /// </summary>
    public class UserDetailItem
    {
        public string Name { get; set; }
        public string Email { get; set; }

        public string ImageSource { get; set; }
    }

}
