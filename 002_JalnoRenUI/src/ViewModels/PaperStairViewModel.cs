/*
 * Holds a fixed title and a bindable list of stair view models, which starts empty.
 */
using System.Collections.ObjectModel;

namespace JalnoRen.UI.ViewModels
{
    public class PaperStairViewModel : WorkspaceViewModel
    {
        private string _title;
        private ObservableCollection<StairViewModel> _stairs;

        public PaperStairViewModel(string title)
        {
            _title = title;
            _stairs = new ObservableCollection<StairViewModel>();
        }

        public string Title
        {
            get
            {
                return _title;
            }
        }

        public ObservableCollection<StairViewModel> Stairs
        {
            get { return _stairs; }
            // Replacing the collection notifies bindings through Stairs; adding items notifies
            // through ObservableCollection itself.
            set
            {
                _stairs = value;
                RaisePropertyChanged(() => Stairs);
            }
        }
    }
}
