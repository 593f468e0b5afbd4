/*
 * Builds the app's root navigation stack and initializes the data grid and the Amazon S3 helper.
 * The main menu is shown when a user is already marked as logged in, and the login menu otherwise.
 * The auth and session managers, the login flag, the user and a copy of the root page are all
 * static fields shared across the app. App links are routed by host to a password change page or a
 * release page, and the navigation stack may be rebuilt before that page is pushed. Config
 * supplies fixed hex color strings.
 */
using System;
using VelsaTix.Data;
using VelsaTix.Helpers;
using VelsaTix.Models;
using VelsaTix.Pages;
using VelsaTix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.DataGrid;

namespace VelsaTix
{
  public class App : Application
  {
    public static string AppName = "MyCopilot";
    public static AuthManager authManager;
    public static SessionManager sessionManager;
    public static bool IsUserLoggedIn { get; set; }
    public static PUser User { get; set; }
    public static Page mainPage;

    public App()
    {
      DataGridComponent.Init();

      // The flag is static, so it holds whatever was set before this constructor ran, and it is
      // false on a fresh start.
      if (IsUserLoggedIn)
      {
        MainPage = new NavigationPage(new MainMenu(User))
        {
          BarBackgroundColor = Color.Black,
          BarTextColor = Color.White,
        };
      }
      else
      {
        MainPage = new NavigationPage(new LoginMenu())
        {
          BarBackgroundColor = Color.FromRgba(50, 50, 50, 230),
          BarTextColor = Color.White,
        };

        // The managers are created only in this branch, which is why OnResume checks authManager
        // for null before refreshing.
        authManager = new AuthManager();
        sessionManager = new SessionManager();
      }

      // Kept in step with MainPage here and again after each app link replaces the root.
      mainPage = MainPage;

      //Init amazon client
      AmazonS3Helper.Init();
    }

    protected override void OnStart()
    {
    }

    protected override void OnSleep()
    {
    }

    protected override void OnResume()
    {
      //See if we need to refresh the auth
      if (authManager != null)
      {
        if (IsUserLoggedIn)
        {
          authManager.RefreshAuth();
        }
      }
    }

    protected override void OnAppLinkRequestReceived(Uri uri)
    {
      AppLinkRequestReceived(uri);
      base.OnAppLinkRequestReceived(uri);
    }

    public void AppLinkRequestReceived(Uri uri)
    {
      //Determine which link was clicked
      var host = uri.Host;
      // A password reset link needs both id and email in its query. If either is missing nothing
      // changes, and the return skips the release check.
      if (host == "passwordreset")
      {
        var pars = StringUtil.ParseQueryString(uri.Query);
        if (pars.ContainsKey("id") && pars.ContainsKey("email"))
        {
          // A new login stack replaces the current root, so going back from the password change
          // page lands on the login menu. The push is not awaited.
          MainPage = new NavigationPage(new LoginMenu())
          {
            BarBackgroundColor = Color.Black,
            BarTextColor = Color.White,
          };
          _ = MainPage.Navigation.PushAsync(new PasswordChange(pars["id"], pars["email"]));
          mainPage = MainPage;
        }
        return;
      }
      else if (host.Equals("release"))
      {
        var pars = StringUtil.ParseQueryString(uri.Query);
        if (pars.ContainsKey("id"))
        {
          // Logged-in users get the release page pushed over their current stack. Otherwise the
          // root becomes the login menu with the release page on top of it.
          if (App.IsUserLoggedIn)
          {
            _ = MainPage.Navigation.PushAsync(new ReleaseInfo(pars["id"]));
          }
          else
          {
            MainPage = new NavigationPage(new LoginMenu())
            {
              BarBackgroundColor = Color.Black,
              BarTextColor = Color.White,
            };
            _ = MainPage.Navigation.PushAsync(new ReleaseInfo(pars["id"]));
          }
          mainPage = MainPage;
        }
      }
    }
  }

  public class Config
  {
    public static string BackgroundColor { get { return "#110e13"; } }
    public static string BackgroundColorAlternate { get { return "#202836"; } }

    public static string ButtonBackgroundColor { get { return "#282932"; } }
    public static string ButtonTextColor { get { return "#f8f8f8"; } }

    public static string EntryTextColor { get { return "#f8f8f8"; } }
    public static string EntryBackgroundColor { get { return "#282932"; } }

    public static string EmailTextColor { get { return "#676b73"; } }

    public static string EnvironmentTextColor { get { return "#ff7777"; } }
    public static string ErrorMessageTextColor { get { return "#f80000"; } }

    public static string HeaderBackgroundColor { get { return "#202836"; } }

    public static string ItemSeparatorColor { get { return "#808080"; } }
    public static string ItemTextColor { get { return "#efefef"; } }

    public static string MessageTextColor { get { return "#a0a0a0"; } }

    public static string IconTextColor { get { return "#f8f8f8"; } }

    public static string UserEmailTextColor { get { return "#4f555f"; } }

    public static string RotateTextColor { get { return "#c8c8c8"; } }
  }
}
