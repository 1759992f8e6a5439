/*
 * A WPF button that shows a rectangle template part, PART_Header, only while the pointer is over
 * it, and raises the base class's click when the left button is released. OnApplyTemplate looks up
 * the parts and collapses the header outside design mode. Mouse enter shows the header, and mouse
 * leave or loss of focus collapses it again. Every handler checks the header for null, so nothing
 * happens if the template has no such part or if events arrive before the template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Shapes;

namespace renledor.Coursewares.Controls
{
    public class CustomCheckBoxButton : CustomBaseButton
    {
        private Rectangle _contentHost = null;
        private Rectangle _header = null;

        public CustomCheckBoxButton():base()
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
            // Taking focus on press is what lets the LostFocus handler collapse the header later,
            // when focus moves elsewhere.
            this.Focus();
        }

        /// <summary>
        /// 当下拉过的时候点击console隐藏点击的时候弹出下拉，下拉隐藏function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomBorderButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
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
            if (_header != null)
                _header.Visibility = Visibility.Collapsed;
        }

        private void CustomImageButton_MouseLeave(object sender, MouseEventArgs e)
        {
            if (_header != null)
                _header.Visibility = Visibility.Collapsed;
        }

        private void CustomImageButton_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_header != null)
                _header.Visibility = Visibility.Visible;
        }

        static CustomCheckBoxButton()
        {
            // Overriding the default style key makes WPF look up a theme style keyed by this type
            // instead of the base button's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomCheckBoxButton), new FrameworkPropertyMetadata(typeof(CustomCheckBoxButton)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _contentHost = GetTemplateChild("PART_ContentHost") as Rectangle;
            _header = GetTemplateChild("PART_Header") as Rectangle;
           
            // In the designer the header is left visible, so the part can be seen and edited
            // there.
            if (_header != null && !DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                _header.Visibility = Visibility.Collapsed;
        }
    }
}
