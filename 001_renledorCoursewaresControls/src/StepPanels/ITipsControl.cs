using System.Windows;

namespace renledor.Coursewares.Controls.StepPanels
{
    /// <summary>
    /// The tips of a step: StepPanel collapses it on load, the help button shows it.
    /// </summary>
    public interface ITipsControl
    {
        Visibility Visibility { get; set; }

        void Show();

        void Hide();
    }
}
