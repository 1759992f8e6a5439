/*
 * Code-behind for a custom-chrome dialog window. Its button handler copies the exam combo box text
 * into GlobalState.examName, and CloseDialog lets code that holds the view close it.
 */
namespace JalnoRen.UI.View
{
    using JalnoRen.UI.Client;
    using System.Windows;
    using System.Windows.Controls;
    using CustomChromeLibrary;

    public partial class SelectCourseView : CustomChromeWindow
    {
        public SelectCourseView()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Close raises the window's normal Closing and Closed events, and ends ShowDialog if the
        /// window was opened modally.
        /// </summary>
        public void CloseDialog()
        {
            this.Close();
        }

        /// <summary>
        /// Stores examComboBox's text in the static GlobalState.examName, visible process-wide.
        /// </summary>
        private void yellowbutton_Click(object sender, RoutedEventArgs e)
        {
            GlobalState.examName = examComboBox.Text;
        }
    }
}
