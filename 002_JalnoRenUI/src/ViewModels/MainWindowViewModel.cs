using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using JalnoRen.UI.Client;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Events;
using JalnoRen.UI.Selection;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// The main window's view model: its title and the open workspaces. The home page comes first
    /// and cannot be closed; any other workspace is removed when it asks to close. Papers
    /// (UIGlobal.BeginToDoPaper) and activation (the home page's AcctiveEvent) open here as
    /// workspaces.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        private string _title;
        private ObservableCollection<WorkspaceViewModel> _workspaces;
        private ICommand _selectFavoriteProgramsCommand;

        /// <summary>
        /// debugKey is passed only by App's debug paths; nothing here acts on it.
        /// </summary>
        public MainWindowViewModel(string title, string debugKey)
        {
            _title = title;
            _workspaces = new ObservableCollection<WorkspaceViewModel>();
            _workspaces.CollectionChanged += OnWorkspacesChanged;
            HomeViewModel home = new HomeViewModel(this);
            home.AcctiveEvent = OpenActivation;
            _workspaces.Add(home);
            UIGlobal.BeginToDoPaper = OpenPaper;
        }

        public string Title
        {
            get { return _title; }
        }

        public ObservableCollection<WorkspaceViewModel> Workspaces
        {
            get { return _workspaces; }
        }

        public event EventHandler<ProgramSelectedEventArgs> FavoriteProgramChanged;

        protected virtual void OnFavoriteProgramChanged(ProgramSelectedEventArgs e)
        {
            EventHandler<ProgramSelectedEventArgs> handler = FavoriteProgramChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 重新选择感兴趣的考试：the chosen programs are stored as the user's favourites and
        /// FavoriteProgramChanged reloads the home page's list.
        /// </summary>
        public ICommand SelectFavoriteProgramsCommand
        {
            get
            {
                if (_selectFavoriteProgramsCommand == null)
                    _selectFavoriteProgramsCommand = new RelayCommand(p => SelectFavoritePrograms());
                return _selectFavoriteProgramsCommand;
            }
        }

        private void SelectFavoritePrograms()
        {
            ProgramSelectionWindow window = new ProgramSelectionWindow();
            window.Owner = UIGlobal.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.ProgramSelected += (sender, e) =>
            {
                RegHelper.SetFavoriteProgram(e.SelectedPrograms.ToArray(), UIGlobal.UserName);
                OnFavoriteProgramChanged(e);
            };
            window.ShowDialog();
        }

        /// <summary>
        /// Target of UIGlobal.BeginToDoPaper: opens the paper as a workspace. Anything that is not
        /// a paper answers OpenPaperError_InvlidPaper; a paper without questions, as a trial
        /// course's papers can be, answers Paper_NoQuestion instead of opening empty.
        /// </summary>
        private void OpenPaper(object parameter)
        {
            PaperViewModel paper = parameter as PaperViewModel;
            if (paper == null)
            {
                MessageBox.Show(Constants.OpenPaperError_InvlidPaper);
                return;
            }
            if (!paper.PaperItems.OfType<QstnViewModel>().Any())
            {
                MessageBox.Show(Constants.Paper_NoQuestion);
                return;
            }
            if (!_workspaces.Contains(paper))
                _workspaces.Add(paper);
            SetActiveWorkspace(paper);
        }

        /// <summary>
        /// Target of the home page's AcctiveEvent: opens the activation workspace, or shows the one
        /// already open.
        /// </summary>
        private void OpenActivation()
        {
            ActivationViewModel activation = _workspaces.OfType<ActivationViewModel>().FirstOrDefault();
            if (activation == null)
            {
                activation = new ActivationViewModel(this);
                _workspaces.Add(activation);
            }
            SetActiveWorkspace(activation);
        }

        /// <summary>
        /// The main window's tabs follow the current item of the collection's default view.
        /// </summary>
        private void SetActiveWorkspace(WorkspaceViewModel workspace)
        {
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(_workspaces);
            if (collectionView != null)
                collectionView.MoveCurrentTo(workspace);
        }

        /// <summary>
        /// Closes every workspace but the ones that cannot be closed (the home page).
        /// </summary>
        public void CloseOtherWorkSpaces()
        {
            for (int i = _workspaces.Count - 1; i >= 0; i--)
            {
                if (_workspaces[i].IsCanBeClose)
                    _workspaces.RemoveAt(i);
            }
        }

        private void OnWorkspacesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (WorkspaceViewModel workspace in e.NewItems)
                    workspace.RequestClose += OnWorkspaceRequestClose;

            if (e.OldItems != null)
                foreach (WorkspaceViewModel workspace in e.OldItems)
                    workspace.RequestClose -= OnWorkspaceRequestClose;
        }

        private void OnWorkspaceRequestClose(object sender, EventArgs e)
        {
            WorkspaceViewModel workspace = (WorkspaceViewModel)sender;
            if (workspace.IsCanBeClose)
                _workspaces.Remove(workspace);
        }
    }
}
