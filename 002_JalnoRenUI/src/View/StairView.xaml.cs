/*
 * Code-behind whose constructor only loads the XAML, which also supplies the control's base type.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// StairView.xaml 的交互逻辑
    /// </summary>
    public partial class StairView 
    {
        public StairView()
        {
            InitializeComponent();



        }



    }
}
