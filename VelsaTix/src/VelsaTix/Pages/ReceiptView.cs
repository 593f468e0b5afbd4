using Xamarin.Forms;

namespace VelsaTix.Pages
{
  // Shows a receipt image over the whole page (opened by tapping the receipt in ViewOrderDetails).
  public class ReceiptView : BaseContentPage
  {
    public ReceiptView(ImageSource source)
    {
      Title = "Receipt";
      // The ScrollView lets receipts taller than the screen be scrolled, and AspectFit shows the
      // whole image without distortion.
      Content = new ScrollView { Content = new Image { Source = source, Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand } };
      BackgroundColor = Color.FromHex(Config.BackgroundColor);
    }
  }
}
