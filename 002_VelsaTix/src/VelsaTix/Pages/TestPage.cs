using Xamarin.Forms;

namespace VelsaTix.Pages
{
  // The main menu's "Test" item: which service the app talks to.
  public class TestPage : BaseContentPage
  {
    public TestPage()
    {
      Title = "Test";
      Content = new StackLayout
      {
        Padding = 10,
        Children =
        {
          new Label { Text = (ConfigManager.IsTest ? "Test" : "Production") + " mode", TextColor = Color.FromHex(Config.ItemTextColor) },
          new Label { Text = ConfigManager.PilotServiceEndpoint, TextColor = Color.FromHex(Config.MessageTextColor) }
        }
      };
      BackgroundColor = Color.FromHex(Config.BackgroundColor);
    }
  }
}
