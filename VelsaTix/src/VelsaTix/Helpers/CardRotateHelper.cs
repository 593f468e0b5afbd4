using Xamarin.Forms;

namespace VelsaTix.Helpers
{
    public class CardRotateHelper
    {
        /// <summary>
        /// Only the landscape and Portrait values change the layout. Any other value leaves it as
        /// it is.
        /// </summary>
        public static void SetCardForOrientation(MotionHelper.Orientation orientation, StackLayout cardAndLabel, StackLayout pageControls, Label rotateText, Image creditCardImage, Page page)
        {
            // Set the rotation based on the orientation
            if (orientation == MotionHelper.Orientation.LandscapeLeft || orientation == MotionHelper.Orientation.LandscapeRight)
            {
                // Move card to middle of page
                cardAndLabel.Padding = new Thickness(0, Application.Current.MainPage.Height * 0.15, 0, 100);
                
                // If landscape left set 90 rotation else 270 for right
                cardAndLabel.Rotation = orientation == MotionHelper.Orientation.LandscapeLeft ? 90 : 270;
                // Width and height are swapped because the stack turns a quarter. On a 400 by 800
                // page, HeightRequest is 400 and WidthRequest is 800.
                cardAndLabel.HeightRequest = Application.Current.MainPage.Width;
                cardAndLabel.WidthRequest = Application.Current.MainPage.Height;

                // Hide page controlls
                pageControls.IsVisible = false;

                // Display instructions to go back to portrait.
                rotateText.Text = "Rotate screen to return";
                creditCardImage.Scale = 1.2;
            }
            else if (orientation == MotionHelper.Orientation.Portrait)
            {
                // Update the card default settings.
                cardAndLabel.Padding = 0;
                cardAndLabel.Rotation = 0;
                // Half the page height, for example 400 on an 800-high page.
                cardAndLabel.HeightRequest = Application.Current.MainPage.Height * 0.5;
                cardAndLabel.WidthRequest = Application.Current.MainPage.Width;

                // Display controls on page
                pageControls.IsVisible = true;

                // Bring back the rotatetext for normal portrait mode
                rotateText.Text = "Rotate screen to zoom in";
                creditCardImage.Scale = 0.9;
            }
        }
    }
}
