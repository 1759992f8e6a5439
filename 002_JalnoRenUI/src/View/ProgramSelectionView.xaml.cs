using System.Windows;
using System.Windows.Controls;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// ProgramSelectionView.xaml 的交互逻辑
    /// </summary>
    public partial class ProgramSelectionView 
    {
        /// <summary>
        /// The base class comes from the XAML root, a UserControl showing the program tree of its
        /// ProgramSelectionViewModel, each program with a box to tick.
        /// </summary>
        public ProgramSelectionView()
        {
            InitializeComponent();
        }
    }
}
