namespace JalnoRen.UI.View
{
    using CustomChromeLibrary;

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
    }
}
