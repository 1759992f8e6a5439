namespace renledor.Coursewares.Controls.StepPanels
{
    /// <summary>
    /// The corner of the highlighted area that the tips bubble is placed at.
    /// </summary>
    public enum TipsPosition
    {
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom
    }
}
