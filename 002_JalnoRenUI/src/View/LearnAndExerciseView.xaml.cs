using System.Windows;
using System.Windows.Controls;
using JalnoRen.UI.ViewModels;
using System.Reactive.Linq;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// LearnAndExerciseView.xaml 的交互逻辑
    /// </summary>
    public partial class LearnAndExerciseView : UserControl
    {
        public LearnAndExerciseView()
        {
            // Builds the page buttons and the ContentView host, which shows the view model's
            // CurrentView (empty until a page is chosen).
            InitializeComponent();
        }
    }
}
