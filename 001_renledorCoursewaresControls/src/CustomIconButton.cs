/*
 * Turns an image button into a header that also carries a pop-up menu. The template's image part
 * is the header, and it is invisible at rest. Pressing it takes focus and shows it, a left release
 * clicks, and a right release places the content host at the pointer and shows it as a menu. A
 * left release on the control, or loss of focus, hides the menu again and makes the header
 * invisible. OnApplyTemplate must run before any of this, since it finds both parts and wires the
 * header's mouse handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace renledor.Coursewares.Controls
{
    // 改变构造函数为右击展开相应的菜单项列表 20110626
    // AlignWithBottom，Header 为 Canvas 时，仅适用于底部菜单

    [TemplatePart(Name = "PART_ContentHost", Type = typeof(ContentPresenter))]
    public class CustomIconButton : CustomBaseButton
    {
        // Using a DependencyProperty as the backing store for NormalImageSource.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty NormalImageSourceProperty =
            DependencyProperty.Register("NormalImageSource", typeof(ImageSource), typeof(CustomIconButton));

        /// <summary>
        /// Menu host found in the template; it is positioned through Canvas.Left/Top, so the
        /// template is expected to place it on a Canvas.
        /// </summary>
        private ContentPresenter _contentHost = null;

        /// <summary>
        /// Template image whose Opacity serves as the pressed/active cue: 0 at rest, 1 after a
        /// press.
        /// </summary>
        private Image _header = null;

        //设置菜单弹出位置对齐方式 20110629
        private bool _alignWithBottom = false;
        /// <summary>
        /// When true, the menu opens above the pointer so that its bottom edge sits at the click
        /// point.
        /// </summary>
        public bool AlignWithBottom
        {
            get { return _alignWithBottom; }
            set { _alignWithBottom = value; }
        }


        /// <summary>
        /// Points the default style key at this type, so the theme style that supplies PART_Header
        /// and PART_ContentHost gets applied.
        /// </summary>
        static CustomIconButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomIconButton), new FrameworkPropertyMetadata(typeof(CustomIconButton)));
        }

        public CustomIconButton()
            : base()
        {
            this.LostFocus += new RoutedEventHandler(CustomIconButton_LostFocus);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(CustomIconButton_MouseLeftButtonUp);
        }

        /// <summary>
        /// Any left-button release on the control closes an open menu and resets the header, so a
        /// left click dismisses the menu.
        /// </summary>
        void CustomIconButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_contentHost != null && _contentHost.Content != null)
            {
                if (_contentHost.Visibility == Visibility.Visible)
                {
                    _contentHost.Visibility = Visibility.Collapsed;
                    if (_header != null && _header.Opacity == 1)
                        _header.Opacity = 0;
                }
            }
        }

        private void _header_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // MouseUp comes for every button; only the left one clicks, the right one opens the menu.
            if (e.ChangedButton == MouseButton.Left)
                OnClick();
        }

        /// <summary>
        /// Taking focus here lets the LostFocus handler later close the menu and reset the header
        /// when focus moves elsewhere.
        /// </summary>
        private void _header_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.IsFocused)
                this.Focus();

            if (_header != null && _header.Opacity == 0)
                _header.Opacity = 1;
        }

        /// <summary>
        /// The pointer position is relative to the header. Example: a click at (30, 80) with
        /// AlignWithBottom and a menu Height of 50 gives Left 30 and Top 30. The Height is read
        /// from the Content cast to Panel.
        /// </summary>
        private void _header_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_contentHost != null && _contentHost.Content != null)
            {
                Point p = e.GetPosition(_header);

                this._contentHost.SetValue(Canvas.LeftProperty, p.X);
                if(AlignWithBottom)
                    this._contentHost.SetValue(Canvas.TopProperty, p.Y-((Panel)this._contentHost.Content).Height);
                else
                    this._contentHost.SetValue(Canvas.TopProperty, p.Y);

                _contentHost.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides everything whether or not a menu was open, so the control always returns to its
        /// at-rest look.
        /// </summary>
        private void CustomIconButton_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_contentHost != null)
                _contentHost.Visibility = System.Windows.Visibility.Collapsed;

            
            if (_header != null)
                _header.Opacity = 0;

        }


        public ImageSource NormalImageSource
        {
            get { return (ImageSource)GetValue(NormalImageSourceProperty); }
            set { SetValue(NormalImageSourceProperty, value); }
        }

        /// <summary>
        /// The template can be applied more than once, so each handler is removed before it is
        /// added; this stops a header that is reused from getting two subscriptions and firing
        /// twice.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _contentHost = GetTemplateChild("PART_ContentHost") as ContentPresenter;
            _header = GetTemplateChild("PART_Header") as Image;

            _header.MouseRightButtonUp -= new MouseButtonEventHandler(_header_MouseRightButtonUp);
            _header.MouseDown -= new MouseButtonEventHandler(_header_MouseDown);
            _header.MouseUp -= new MouseButtonEventHandler(_header_MouseUp);

            _header.MouseRightButtonUp += new MouseButtonEventHandler(_header_MouseRightButtonUp);
            _header.MouseDown += new MouseButtonEventHandler(_header_MouseDown);
            _header.MouseUp += new MouseButtonEventHandler(_header_MouseUp);
            
            // The menu starts collapsed and the header transparent, matching the state the
            // LostFocus handler restores.
            if (_contentHost != null)
            {
                _contentHost.Visibility = Visibility.Collapsed;
            }
            
            _header.Opacity = 0;
        }
    }
}
