using Xamarin.Forms;

namespace VelsaTix.Pages
{
  // Shows a receipt image over the whole page (opened by tapping the receipt in ViewOrderDetails).
  public class ReceiptView : BaseContentPage
  {
    public Image ReceiptImage { get; private set; }

    public ReceiptView(ImageSource source)
    {
      Title = "Receipt";
      ReceiptImage = new Image { Source = source, Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
      Content = new ScrollView { Content = ReceiptImage };
      BackgroundColor = Color.FromHex(Config.BackgroundColor);
    }
  }
}
