/*
 * A window that loads the program category data and, for a logged-in user, that user's favorite
 * program IDs from RegHelper, then binds both through a ProgramSelectionViewModel. If loading
 * throws, the message is shown and the window closes. Confirming raises ProgramSelected with the
 * selected IDs and then closes; an empty selection shows a notice and leaves the window open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JalnoRen.UI.Client;
using JalnoRen.UI.Events;
using JalnoRen.UI.ViewModels;
namespace JalnoRen.UI.Selection
{
    /// <summary>
    /// ProgramSelectionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ProgramSelectionWindow : Window
    {
        public ProgramSelectionWindow()
        {
            InitializeComponent();

            try
            {
                var pcmodel = UIHelper.LoadProgramCategory();
                // Stays empty when no user is logged in, so the view model starts with no
                // favorites.
                var favorites = new List<Guid>();
                if (UIGlobal.Logined)
                {

                    favorites = RegHelper.GetFavoritePrograms(UIGlobal.UserName).ToList();
                }
                var vm = new ProgramSelectionViewModel(pcmodel, favorites);
                this.DataContext = vm;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                this.Close();
            }
        }

        public event EventHandler<ProgramSelectedEventArgs> ProgramSelected;

        protected virtual void OnProgramSelected(ProgramSelectedEventArgs e)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot
            // invoke null.
            var handler = ProgramSelected;
            if (handler != null) handler(this, e);
        }

        private void BtnSelected_Click(object sender, RoutedEventArgs e)
        {
            var list = (this.DataContext as ProgramSelectionViewModel).GetSelectedProgramUIDs();
            if (list.Count == 0)
            {
                MessageBox.Show(Constants.NeedAtLeastOnFavorite);
                return;
            }
            else
            {
                // Raised before Close, so subscribers get the IDs while the window is still open.
                OnProgramSelected(new ProgramSelectedEventArgs(list));
                this.Close();
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
