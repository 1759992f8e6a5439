/*
 * A WPF button drawn from its theme template that shows the template's "PART_Header" ellipse while
 * the pointer is over it and hides it again on mouse leave or loss of focus. A click is raised
 * through the base class's OnClick when the left button is released. OnApplyTemplate must run
 * before the hover handlers have anything to act on; until then _header is null and they do
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Windows.Input;

namespace renledor.Coursewares.Controls
{
    public class CustomRadioButton : CustomBaseButton
    {
        /// <summary>
        /// Template parts, filled in by OnApplyTemplate; each stays null if the template has no
        /// element of that name and type.
        /// </summary>
        private Rectangle _contentHost = null;
        private Ellipse _header = null;

        public CustomRadioButton()
        {
            this.MouseEnter += new MouseEventHandler(CustomImageButton_MouseEnter);
            this.MouseLeave += new MouseEventHandler(CustomImageButton_MouseLeave);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonUp);
            this.LostFocus += new RoutedEventHandler(CustomImageButton_LostFocus);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonDown);
        }

        void CustomBorderButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Taking focus on press is what lets the later LostFocus handler collapse the header.
            this.Focus();
        }

        private void CustomBorderButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnClick();
        }

        private void CustomImageButton_LostFocus(object sender, RoutedEventArgs e)
        {
            if(_header != null)
                _header.Visibility = Visibility.Collapsed;
        }

        private void CustomImageButton_MouseLeave(object sender, MouseEventArgs e)
        {
            if(_header != null)
                _header.Visibility = Visibility.Collapsed;
        }

        private void CustomImageButton_MouseEnter(object sender, MouseEventArgs e)
        {
            if(_header != null)
                _header.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Points the default style key at this type, so the theme style declared for
        /// CustomRadioButton is used rather than the base button's.
        /// </summary>
        static CustomRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(CustomRadioButton),
                new FrameworkPropertyMetadata(typeof(CustomRadioButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The "as" casts give null instead of throwing when a part is missing or of another
            // shape.
            _contentHost = GetTemplateChild("PART_ContentHost") as Rectangle;
            _header = GetTemplateChild("PART_Header") as Ellipse;

            // Hidden only at run time; in a designer the header stays as the template draws it.
            if (_header != null && !DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                _header.Visibility = Visibility.Collapsed;
        }
    }
}
