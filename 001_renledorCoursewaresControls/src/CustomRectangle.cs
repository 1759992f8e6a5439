/*
 * A rectangular area, blue with an arrow cursor by default. On hover it tints its header to 0.3
 * opacity, shows its content presenter and raises ContentOpenning. On leave it clears the tint and
 * hides the content. Clicks only call OnClick. Through IDepencyArea, outside code can drive the
 * same hover logic and hit-test points. The template parts are captured in OnApplyTemplate, and
 * the hover handlers rely on PART_Header being present.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using renledor.Coursewares.Controls.StepPanels;

namespace renledor.Coursewares.Controls
{
[TemplatePart(Name = "PART_ContentHost", Type = typeof(ContentPresenter))]
public class CustomRectangle : CustomBaseButton, IDepencyArea
{
    private ContentPresenter _contentHost = null;
    private Border _header = null;

    /// <summary>
    /// 是否可以显示其中所包含的其它内容
    /// </summary>
    private bool _canDisplayContent = true;
    /// <summary>
    /// When false, mouse enter changes nothing and raises no event, but mouse leave still hides the
    /// content.
    /// </summary>
    public bool CanDisplayContent
    {
        get { return _canDisplayContent; }
        set { _canDisplayContent = value; }
    }

    public CustomRectangle()
    {
        try
        {
            this.MouseEnter += new System.Windows.Input.MouseEventHandler(CustomRectangle_MouseEnter);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(CustomRectangle_MouseLeave);
            this.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(CustomRectangle_MouseLeftButtonUp);
            this.Cursor = Cursors.Arrow;
            this.Background = new SolidColorBrush(Colors.Blue);
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Any exception from OnClick or its subscribers is discarded here.
    /// </summary>
    private void CustomRectangle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        try
        {
            OnClick();
        }
        catch (Exception)
        {
            
        }
    }

    void CustomRectangle_MouseLeave(object sender, MouseEventArgs e)
    {
        _header.Opacity = 0;
        if (_contentHost != null)
            _contentHost.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// The content is made visible before ContentOpenning is raised, so subscribers already see it
    /// shown.
    /// </summary>
    void CustomRectangle_MouseEnter(object sender, MouseEventArgs e)
    {
        if (_canDisplayContent)
        {
            _header.Opacity = 0.3;
            if (_contentHost != null)
                _contentHost.Visibility = Visibility.Visible;
            OnContentOpenning();
        }
    }

    /// <summary>
    /// Raised only from the enter path, and only while CanDisplayContent is true.
    /// </summary>
    public event EventHandler ContentOpenning;
    protected void OnContentOpenning()
    {
        if (ContentOpenning != null)
            ContentOpenning(this, new EventArgs());
    }

    static CustomRectangle()
    {
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomRectangle),
        new FrameworkPropertyMetadata(typeof(CustomRectangle)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        _contentHost = GetTemplateChild("PART_ContentHost") as ContentPresenter;
        _header = GetTemplateChild("PART_Header") as Border;
        if (_contentHost != null && !DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            _contentHost.Visibility = System.Windows.Visibility.Collapsed;
        _header.Opacity = 0;
    }

    #region IDepencyArea
    /// <summary>
    /// Passes null event args; the handlers never read them.
    /// </summary>
    public void OnMouseEnter()
    {
        CustomRectangle_MouseEnter(this,null);
    }

    public void OnMouseLeave()
    {
        CustomRectangle_MouseLeave(this, null);
    }

    /// <summary>
    /// True only between an allowed enter and the next leave, while the content is shown.
    /// </summary>
    public bool TargetAreaIsValid()
    {
        if (_contentHost != null && _contentHost.Visibility == System.Windows.Visibility.Visible)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Visible content counts as a hit for any point. Otherwise the point is tested against the
    /// Canvas position plus Width and Height, with inclusive edges. For Left 10, Top 20, Width 100
    /// and Height 50, the point (110,70) is inside and (111,70) is outside. A NaN Width or Height
    /// makes every comparison false.
    /// </summary>
    public bool IsInArea(Point currentPoint)
    {
        if (_contentHost != null && _contentHost.Visibility == System.Windows.Visibility.Visible)
            return true;

        // Canvas.Left is NaN when it was never set, so it is treated as 0.
        double minX = (double)this.GetValue(Canvas.LeftProperty);
        if (Double.IsNaN(minX))
            minX = 0;
        double minY = (double)this.GetValue(Canvas.TopProperty);
        if (Double.IsNaN(minY))
            minY = 0;
        if (currentPoint.X >= minX && currentPoint.X <= minX + this.Width &&
            currentPoint.Y >= minY && currentPoint.Y <= minY + this.Height)
        {
            return true;
        }
        return false;
    } 
    #endregion
}
}
