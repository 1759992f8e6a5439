namespace JalnoRen.UI.View
{
    using System.Windows;
    using CustomChromeLibrary;
    using JalnoRen.UI.ViewModels;

    /// <summary>
    /// Interaction logic for RegisterDialog.xaml
    /// </summary>
    public partial class RegisterDialog : CustomChromeWindow
    {
        /// <summary>
        /// Window content comes from RegisterDialog.xaml, its frame from CustomChromeWindow.
        /// </summary>
        public RegisterDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PasswordBoxes cannot be bound, so both passwords are handed to RegisterDialogViewModel.
        /// </summary>
        private void txbPassWord_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as RegisterDialogViewModel;
            if (model != null)
                model.PassWord = txbPassWord.Password;
        }

        private void txbPassWordConfirm_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as RegisterDialogViewModel;
            if (model != null)
                model.PassWordConfirm = txbPassWordConfirm.Password;
        }
    }
}
