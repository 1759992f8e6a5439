using System.Windows;

namespace renledor.Coursewares.Controls.StepPanels
{
    /// <summary>
    /// An area whose hover state can be driven from code and whose bounds can be tested.
    /// </summary>
    public interface IDepencyArea
    {
        void OnMouseEnter();

        void OnMouseLeave();

        bool TargetAreaIsValid();

        bool IsInArea(Point currentPoint);
    }
}
