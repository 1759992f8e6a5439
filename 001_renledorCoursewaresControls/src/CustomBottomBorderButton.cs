/*
 * A button with a header strip and a hideable content area. On hover it draws a bottom border of
 * BottomBorderHeight under the header and clears a dim mask on the header's child. A click toggles
 * the content area and then calls OnClick. OnApplyTemplate must run first to capture the
 * PART_ContentHost and PART_Header parts; until then the handlers find null fields and change
 * nothing. Pressing the mouse focuses the button, so a later loss of focus collapses any opened
 * content.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace renledor.Coursewares.Controls
{
[TemplatePart(Name = "PART_ContentHost", Type = typeof(ContentPresenter))]
public class CustomBottomBorderButton : CustomBaseButton
{
    /// <summary>
    /// Presenter from PART_ContentHost. Its Visibility is the open or closed state that clicks
    /// toggle and LostFocus resets.
    /// </summary>
    private ContentPresenter _contentHost = null;
    /// <summary>
    /// Border from PART_Header. Hover changes its bottom thickness and the opacity of its Child.
    /// </summary>
    private Border _header = null;
    /// <summary>
    /// 底部边框高度，默认为1
    /// </summary>
    private int _bottomBorderHeight = 1;
    /// <summary>
    /// Read only in the MouseEnter handler, so a new value takes effect at the next mouse enter.
    /// </summary>
    public int BottomBorderHeight 
    {
        get { return _bottomBorderHeight; }
        set { _bottomBorderHeight = value; }
    }

    /// <summary>
    /// 是否展示蒙版层
    /// </summary>
    private bool _showMaskLayer = true;
    /// <summary>
    /// Read in OnApplyTemplate and on each hover. Setting it later does not reset the opacity
    /// already applied.
    /// </summary>
    public bool ShowMaskLayer
    {
        get { return _showMaskLayer; }
        set { _showMaskLayer = value; }
    }

    public CustomBottomBorderButton()
    {
        this.MouseEnter += new System.Windows.Input.MouseEventHandler(CustomImageButton_MouseEnter);
        this.MouseLeave += new System.Windows.Input.MouseEventHandler(CustomImageButton_MouseLeave);
        this.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonUp);
        this.LostFocus += new System.Windows.RoutedEventHandler(CustomImageButton_LostFocus);
        this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(CustomBorderButton_MouseLeftButtonDown);
    }

    /// <summary>
    /// Focusing on press is what makes the LostFocus handler fire later and close the content.
    /// </summary>
    void CustomBorderButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        this.Focus();
    }

    /// <summary>
    /// Opens only when collapsed and Content is non-null; every other case collapses. For example,
    /// visible becomes collapsed, while collapsed with null Content stays collapsed. OnClick runs
    /// after the change.
    /// </summary>
    void CustomBorderButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        if (_contentHost != null && _contentHost.Content != null
            && _contentHost.Visibility == System.Windows.Visibility.Collapsed)
            _contentHost.Visibility = System.Windows.Visibility.Visible;
        else if (_contentHost != null)
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
        OnClick();
    }

    /// <summary>
    /// Clicking elsewhere takes focus away and hides the content.
    /// </summary>
    void CustomImageButton_LostFocus(object sender, RoutedEventArgs e)
    {
        if (_contentHost != null)
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
    }

    /// <summary>
    /// Removes the border and puts the 0.2 mask back when masking is on.
    /// </summary>
    void CustomImageButton_MouseLeave(object sender, MouseEventArgs e)
    {
        if (_header != null)
        {
            _header.BorderThickness = new Thickness(0, 0, 0, 0);
            if (_showMaskLayer)
                _header.Child.Opacity = 0.2;
        }
    }

    /// <summary>
    /// With BottomBorderHeight 3 the border becomes Thickness(0,0,0,3).
    /// </summary>
    void CustomImageButton_MouseEnter(object sender, MouseEventArgs e)
    {
        if (_header != null)
        {
            _header.BorderThickness = new Thickness(0, 0, 0, BottomBorderHeight);
            if (_showMaskLayer)
                _header.Child.Opacity = 0;
        }
    }

    static CustomBottomBorderButton()
    {
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomBottomBorderButton),
        new FrameworkPropertyMetadata(typeof(CustomBottomBorderButton)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        _contentHost = GetTemplateChild("PART_ContentHost") as ContentPresenter;
        _header = GetTemplateChild("PART_Header") as Border;
        // In the designer the content is left visible so it can be edited.
        if (_contentHost != null && !DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
        if (_header != null)
        {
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
