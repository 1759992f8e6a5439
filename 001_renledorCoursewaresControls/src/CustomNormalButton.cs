/*
 * Provides an invisible click target: the constructor gives it a blue background, empty content
 * and zero opacity, and each left-button release calls the inherited OnClick.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace renledor.Coursewares.Controls
{
    public class CustomNormalButton : CustomBaseButton
    {
        public CustomNormalButton()
        {
            this.MouseLeftButtonUp += new MouseButtonEventHandler(CustomNormalButton_MouseLeftButtonUp);
            Background = new SolidColorBrush(Colors.Blue);
            Content = "";
            // In WPF an element with zero opacity is still hit-tested, so the button keeps
            // receiving mouse input.
            Opacity = 0;
        }

        private void CustomNormalButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnClick();
        }
    }
}
