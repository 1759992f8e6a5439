/*
 * Turns an empty button into a swipe target: when loaded with no content, it fills itself with a
 * vertical stack of invisible strips and raises its click only after the pointer has lit every
 * strip. Entering a strip lights it and records the pointer's Y; leaving a strip dims it again
 * only if the pointer has moved above that recorded Y. On left button release, if every strip is
 * lit, all are dimmed and OnClick is called.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Input;

namespace renledor.Coursewares.Controls
{
    public class CustomMouseOverButton : CustomBaseButton
    {
        public int ItemCount
        {
            get { return itemCount; }
            set { itemCount = value; }
        }
        private int itemCount = 4; // default value
        private bool isInDesignMode;

        private double previousY = 0d;

        private double _ItemHeight;

        public double ItemHeight
        {
            get { return _ItemHeight; }
            set { _ItemHeight = value; }
        }

        public CustomMouseOverButton()
        {
                ItemHeight = 13d;

            this.Loaded += new RoutedEventHandler(CustomMouseOverButton_Loaded);
           

            // Read once here, so every strip built later is either fully shown in the designer or
            // transparent at run time.
            isInDesignMode = DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }

        void CustomMouseOverButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Strips and the release handler are added only when Content is null or renders as an
            // empty string; a button with real content keeps it and never gets this swipe
            // behaviour.
            if (Content == null || string.IsNullOrEmpty(Content.ToString()))
            {
                double width = this.ActualWidth;
                // Height is reset and then grown by ItemHeight per strip, so with the defaults the
                // button ends 4 × 13 = 52 tall. Width is the ActualWidth at load time and is not
                // updated later.
                this.Height = 0d;
                Canvas c = new Canvas();
                c.HorizontalAlignment = HorizontalAlignment.Stretch;
                c.VerticalAlignment = VerticalAlignment.Stretch;
                for (int i = 0; i < itemCount; i++)
                {
                    Rectangle rect = new Rectangle();
                    rect.Fill = new SolidColorBrush( Colors.Blue);
                    // The opacity is left at 1 in the designer so the blue strips can be seen
                    // there.
                    if (!isInDesignMode)
                        rect.Opacity = 0;
                    rect.Width = width ;
                    rect.SetValue(Canvas.LeftProperty, 0d);
                    rect.SetValue(Canvas.TopProperty, i * ItemHeight);
                    rect.Height = ItemHeight;
                    rect.MouseEnter +=new MouseEventHandler(rect_MouseEnter);
                    rect.MouseLeave +=new MouseEventHandler(rect_MouseLeave);
                    this.Height += ItemHeight;
                    c.Children.Add(rect);
                }
                Content = c;
                this.MouseLeftButtonUp += new MouseButtonEventHandler(CustomMouseOverButton_MouseLeftButtonUp);
            }
        }

        void rect_MouseLeave(object sender, MouseEventArgs e)
        {
            // Y is in root coordinates. A smaller Y than at the last enter means the pointer left
            // upward, so a top-to-bottom swipe leaves the strips it crossed lit.
            if(e.GetPosition(null).Y < previousY)
                (sender as Rectangle).Opacity = 0d;
        }

        void rect_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Rectangle).Opacity = .25d;
            previousY = e.GetPosition(null).Y;
        }

        void CustomMouseOverButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int highlightedCount = 0;
            
            foreach (Rectangle rect in (Content as Canvas).Children)
            {
                // The exact comparison matches because .25 is the only nonzero opacity the enter
                // handler assigns.
                if (rect.Opacity == .25d)
                {
                    highlightedCount++;
                }
            }
            
            // A release counts only if all strips are lit. On a partial swipe they stay lit and
            // are cleared only by leaving them upward.
            if (highlightedCount == itemCount)
            {
                foreach (Rectangle rect in (Content as Canvas).Children)
                {
                    rect.Opacity = 0;
                }
                 OnClick();
            }
        }
    }
}
