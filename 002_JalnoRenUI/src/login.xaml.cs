/*
 * Code-behind for the login window: it registers itself in UIGlobal.LoginWindow on creation, opens
 * a user guide on a button click, and copies each password change into the LoginViewModel.
 */
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

using CustomChromeLibrary;
using JalnoRen.UI.Model;
using JalnoRen.UI.Client;

namespace JalnoRen.UI
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : CustomChromeWindow
    {
        public Login()
        {
            InitializeComponent();
            UIGlobal.LoginWindow = this;
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // Each click opens a new, modeless guide window centred on the screen.
            var guideWin = new UserGuideWindow();
            guideWin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            guideWin.Show();
        }

        /// <summary>
        /// A PasswordBox cannot be bound, so its password is handed to LoginViewModel.Password.
        /// </summary>
        private void txbPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as JalnoRen.UI.ViewModels.LoginViewModel;
            // If the DataContext is not a LoginViewModel, the change is dropped.
            if (model != null)
                model.Password = txbPassword.Password;
        }
    }
}
