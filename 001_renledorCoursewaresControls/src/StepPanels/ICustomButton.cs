using System;

namespace renledor.Coursewares.Controls.StepPanels
{
    /// <summary>
    /// A hot spot that StepPanel wires by its Next flags, or collects as a cancel button when
    /// CancelButton is set.
    /// </summary>
    public interface ICustomButton
    {
        event EventHandler Click;

        event EventHandler DoubleClick;

        event EventHandler MouseEntered;

        event EventHandler RightClick;

        event EventHandler<CancelEventArgs> Cancel;

        bool NextWhenClick { get; }

        bool NextWhenDoubleClick { get; }

        bool NextWhenMouseEntered { get; }

        bool NextWhenRightClick { get; }

        bool CancelButton { get; }

        int CancelStep { get; }
    }
}
