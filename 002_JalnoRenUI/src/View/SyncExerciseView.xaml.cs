/*
 * Writes this view's mode label to the shared GlobalState.exerciseMode each time the control is
 * constructed, before its XAML is loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// SyncExerciseView.xaml 的交互逻辑
    /// </summary>
    public partial class SyncExerciseView : System.Windows.Controls.UserControl
    {
        public SyncExerciseView()
        {
            JalnoRen.UI.Client.GlobalState.exerciseMode = "同步练习";
            InitializeComponent();
        }

    }
}
