/*
 * Shows a button whose template header gains a border and drops a translucent mask while the
 * pointer is over it, and whose template content host is shown or hidden by clicks.
 * OnApplyTemplate looks up PART_ContentHost and PART_Header, collapses the content host, applies
 * the border colour and sets the header child's starting opacity. The mouse and focus handlers
 * then share those parts and the gotfocus flag. A left press focuses the button and sets the flag,
 * the release toggles the content host and calls OnClick, and losing focus collapses the host and
 * clears the flag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace renledor.Coursewares.Controls
{
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(ContentPresenter))]
    public class CustomBorderButton : CustomBaseButton
    {
        /// <summary>
        /// A plain CLR property that is read only in OnApplyTemplate, so changing it after the
        /// template is applied leaves the header's brush as it was.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        public bool ShowMaskLayer
        {
            get
            {
                return _showMaskLayer;
            }
            set
            {
                _showMaskLayer = value;
            }
        }

        /// <summary>
        /// The four widths are read on each mouse enter, so a change shows the next time the
        /// pointer enters. The defaults of 1, 1, 2, 2 make the right and bottom edges thicker.
        /// </summary>
        public double LeftBorder
        {
            get
            {
                return _leftBorder;
            }
            set
            {
                _leftBorder = value;
            }
        }

        public double TopBorder
        {
            get
            {
                return _topBorder;
            }
            set
            {
                _topBorder = value;
            }
        }

        public double RightBorder
        {
            get
            {
                return _rightBorder;
            }
            set
            {
                _rightBorder = value;
            }
        }

        public double BottomBorder
        {
            get
            {
                return _bottomBorder;
            }
            set
            {
                _bottomBorder = value;
            }
        }

        private ContentPresenter _contentHost = null;

        private Border _header = null;

        private Color _borderColor = Colors.White;

        private bool _showMaskLayer = true;

        private double _leftBorder = 1;

        private double _topBorder = 1;

        private double _rightBorder = 2;

        private double _bottomBorder = 2;

        /// <summary>
        /// Set only by a left press on this button and cleared on focus loss. A release therefore
        /// shows the content host only if the press also happened here since focus was last lost.
        /// </summary>
        private bool gotfocus = false;

        public CustomBorderButton()
        {
            this.MouseEnter += new MouseEventHandler(CustomImageButton_MouseEnter);
            this.MouseLeave += new MouseEventHandler(CustomImageButton_MouseLeave);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonUp);
            this.LostFocus += new RoutedEventHandler(CustomImageButton_LostFocus);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonDown);
        }

        void CustomBorderButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
            gotfocus = true;
        }

        private void CustomBorderButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The host is shown only when it has content, is collapsed and the flag is set. In
            // every other case, such as a visible or empty host, it is collapsed, and OnClick runs
            // either way.
            if (_contentHost != null && _contentHost.Content != null && _contentHost.Visibility == Visibility.Collapsed)
            {
                if (gotfocus)
                    _contentHost.Visibility = Visibility.Visible;
            }
            else if (_contentHost != null) _contentHost.Visibility = Visibility.Collapsed;
            OnClick();
        }

        void CustomImageButton_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_contentHost != null) _contentHost.Visibility = Visibility.Collapsed;
            gotfocus = false;
        }

        void CustomImageButton_MouseLeave(object sender, MouseEventArgs e)
        {
            if (_header != null)
            {
                _header.BorderThickness = new Thickness(0, 0, 0, 0);
                if (_showMaskLayer) _header.Child.Opacity = 0.2;  
            }
        }

        void CustomImageButton_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_header != null)
            {
                _header.BorderThickness = new Thickness(LeftBorder, TopBorder, RightBorder, BottomBorder);
                if (_showMaskLayer) _header.Child.Opacity = 0;  
            }
            
        }

        static CustomBorderButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomBorderButton), new FrameworkPropertyMetadata(typeof(CustomBorderButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _contentHost = GetTemplateChild("PART_ContentHost") as ContentPresenter;
            _header = GetTemplateChild("PART_Header") as Border;

            // In design mode the content host keeps its template visibility. At run time it starts
            // collapsed until a click shows it.
            if (_contentHost != null && !DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                _contentHost.Visibility = Visibility.Collapsed;

            if (_header != null)
            {
                // White is the default, so a white BorderColor leaves the template's own brush in
                // place.
                if (BorderColor != Colors.White)
                    _header.BorderBrush = new SolidColorBrush(BorderColor);

                // The starting opacity matches the mouse-leave state: 0.2 with the mask layer, 0
                // without.
                if (_showMaskLayer)
                {
                    _header.Child.Opacity = 0.2;   
                }
                else
                {
                    _header.Child.Opacity = 0;
                }
                
            }
        }
    }
}
