using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using JalnoRen.UI.Events;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// The main window's view model: its title and the open workspaces. The home page comes first
    /// and cannot be closed; any other workspace is removed when it asks to close.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        private string _title;
        private ObservableCollection<WorkspaceViewModel> _workspaces;

        /// <summary>
        /// debugKey is passed only by App's debug paths; nothing here acts on it.
        /// </summary>
        public MainWindowViewModel(string title, string debugKey)
        {
            _title = title;
            _workspaces = new ObservableCollection<WorkspaceViewModel>();
            _workspaces.CollectionChanged += OnWorkspacesChanged;
            _workspaces.Add(new HomeViewModel(this));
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
