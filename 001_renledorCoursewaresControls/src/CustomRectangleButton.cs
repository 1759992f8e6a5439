/*
 * A button that tints its header to 0.3 opacity on hover. A click calls OnClick and then toggles
 * the content presenter. Content can open on a click only after a mouse press on this control has
 * set gotfocus, and losing focus collapses the content and clears the flag. ShowContent performs
 * the same toggle from code without checking the flag. OnApplyTemplate must capture PART_Header
 * before any hover occurs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Media.Animation;

namespace renledor.Coursewares.Controls
{
[TemplatePart(Name = "PART_ContentHost", Type = typeof(ContentPresenter))]
public class CustomRectangleButton : CustomBaseButton
{
    private ContentPresenter _contentHost = null;
    private Border _header = null;
    /// <summary>
    /// Set on mouse press and cleared on LostFocus. It gates only the opening of content on mouse
    /// release.
    /// </summary>
    private bool gotfocus = false;

    public CustomRectangleButton()
    {
        this.MouseEnter += new System.Windows.Input.MouseEventHandler(CustomImageButton_MouseEnter);
        this.MouseLeave += new System.Windows.Input.MouseEventHandler(CustomImageButton_MouseLeave);
        this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(CustomRectangleButton_MouseLeftButtonDown);
        this.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(CustomRectangleButton_MouseLeftButtonUp);
        this.LostFocus += new System.Windows.RoutedEventHandler(CustomImageButton_LostFocus);
        this.Background = new SolidColorBrush(Colors.Blue);
    }

    /// <summary>
    /// Collapsed with Content and gotfocus set becomes visible. Visible becomes collapsed.
    /// Collapsed with null Content stays collapsed.
    /// </summary>
    void CustomRectangleButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        OnClick();
        if (_contentHost != null && _contentHost.Content != null
            && _contentHost.Visibility == System.Windows.Visibility.Collapsed)
        {
            if (gotfocus)
                _contentHost.Visibility = System.Windows.Visibility.Visible;
        }
        else if (_contentHost != null)
        {
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Focus is taken before the flag is set, so the LostFocus handler can later clear the flag.
    /// </summary>
    private void CustomRectangleButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        this.Focus();
        gotfocus = true;
    }

    /// <summary>
    /// Closes the content and requires a fresh press before the next click can open it.
    /// </summary>
    void CustomImageButton_LostFocus(object sender, RoutedEventArgs e)
    {
        if (_contentHost != null)
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
        gotfocus = false;
    }

    void CustomImageButton_MouseLeave(object sender, MouseEventArgs e)
    {
        _header.Opacity = 0;
    }

    void CustomImageButton_MouseEnter(object sender, MouseEventArgs e)
    {
        _header.Opacity = 0.3;
    }

    static CustomRectangleButton()
    {
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomRectangleButton),
        new FrameworkPropertyMetadata(typeof(CustomRectangleButton)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        _contentHost = GetTemplateChild("PART_ContentHost") as ContentPresenter;
        _header = GetTemplateChild("PART_Header") as Border;
        // In the designer the content is left visible.
        if (_contentHost != null && !DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
        _header.Opacity = 0;
    }

    /// <summary>
    /// Focusing first means a later focus loss will collapse content opened here. gotfocus is not
    /// set by this method.
    /// </summary>
    public void ShowContent()
    {
        this.Focus();
        if (_contentHost != null && _contentHost.Content != null
            && _contentHost.Visibility == System.Windows.Visibility.Collapsed)
            _contentHost.Visibility = System.Windows.Visibility.Visible;
        else if (_contentHost != null)
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
    }
}
}
