namespace renledor.Coursewares.Controls
{
    /// <summary>
    /// The root control of a courseware. StepPanelManager reads IsTestMode from it.
    /// </summary>
    public interface ICoursewareControl
    {
        bool IsTestMode { get; }
    }
}
