using System.Windows;
using System.Windows.Controls;
using JalnoRen.UI.ViewModels;


namespace JalnoRen.UI.View
{
    public partial class PopupView : Window
    {
        public PopupView()
        {
            InitializeComponent();

            PopupViewModel viewModel = new PopupViewModel();
            this.DataContext = viewModel;
        }


    }
}
