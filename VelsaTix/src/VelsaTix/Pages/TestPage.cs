namespace VelsaTix.Pages
{
  // The main menu's "Test" item (nothing adds it).
  public class TestPage : BaseContentPage
  {
    public TestPage()
    {
      // Sets only a title; the page has no content.
      Title = "Test";
    }
  }
}
