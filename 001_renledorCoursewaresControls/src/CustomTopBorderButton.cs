/*
 * A WPF button whose PART_Header border gains a top edge of TopBorderHeight while hovered, and
 * whose PART_ContentHost presenter opens and closes like a dropdown on each left click.
 * OnApplyTemplate caches both parts, collapses the content outside design mode and sets the header
 * child's opacity to its un-hovered value. The hover handlers swap the border thickness and, when
 * ShowMaskLayer is true, fade that child between 0.2 and 0. Losing focus collapses the content.
 * TopBorderHeight and ShowMaskLayer are plain properties read at each event, so a change takes
 * effect from the next hover or template application.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace renledor.Coursewares.Controls
{
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(ContentPresenter))]
    public class CustomTopBorderButton : CustomBaseButton
    {
        private ContentPresenter _contentHost = null;
        private Border _header = null;

        /// <summary>
        /// The default of 2 gives a 2-pixel top edge on hover; the int widens to double inside
        /// Thickness.
        /// </summary>
        private int _topBorderHeight = 2;
        public int TopBorderHeight { get { return _topBorderHeight; } set { _topBorderHeight = value; }}

        private bool _showMaskLayer = true;
        public bool ShowMaskLayer { get { return _showMaskLayer; } set { _showMaskLayer = value; } }

        public CustomTopBorderButton():base()
        {
            this.MouseEnter += new MouseEventHandler(CustomImageButton_MouseEnter);
            this.MouseLeave += new MouseEventHandler(CustomImageButton_MouseLeave);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonUp);
            this.LostFocus  += new RoutedEventHandler(CustomImageButton_LostFocus);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonDown);
        }

        /// <summary>
        /// 设置鼠标按下的时候获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomBorderButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Taking focus on press lets the LostFocus handler close the content once focus moves
            // elsewhere.
            this.Focus();
        }

        /// <summary>
        /// 当下拉过的时候点击console隐藏点击的时候弹出下拉，下拉隐藏function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomBorderButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The content is shown only when it has something to show and is currently collapsed;
            // in every other case it is collapsed. So a click with null Content leaves it closed,
            // and a Hidden presenter becomes Collapsed.
            if ( _contentHost !=null && _contentHost.Content != null && _contentHost.Visibility == Visibility.Collapsed)
                _contentHost.Visibility = Visibility.Visible;
            else if (_contentHost != null)
                _contentHost.Visibility = Visibility.Collapsed;
            //触发Click事件
            OnClick();
        }

        /// <summary>
        /// 失去焦点会隐藏添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomImageButton_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_contentHost != null)
                _contentHost.Visibility = Visibility.Collapsed;
        }

        private void CustomImageButton_MouseLeave(object sender, MouseEventArgs e)
        {
            if (_header != null)
            {
                _header.BorderThickness = new Thickness(0,0,0,0);
                if (_showMaskLayer)
                    _header.Child.Opacity = 0.2;
            }
        }

        private void CustomImageButton_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_header != null)
            {
                // With the default height of 2 this gives Thickness(0,2,0,0), a border on the top
                // edge only.
                _header.BorderThickness = new Thickness(0, TopBorderHeight, 0, 0);
                if (_showMaskLayer)
                    _header.Child.Opacity = 0;
            }
        }

        static CustomTopBorderButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomTopBorderButton), new FrameworkPropertyMetadata(typeof(CustomTopBorderButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _contentHost = GetTemplateChild("PART_ContentHost") as ContentPresenter;
            _header = GetTemplateChild("PART_Header") as Border;

            if (_contentHost != null && !DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                _contentHost.Visibility = Visibility.Collapsed;

            if (_header != null)
            {
                // This matches the un-hovered state: 0.2 with the mask, as mouse leave also sets,
                // and 0 without it, which the hover handlers then leave untouched.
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
