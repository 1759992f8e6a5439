/*
 * Wraps a CaseModel for binding as one item of a paper. Reads and writes pass through to the model
 * and raise change notifications. The view model also listens for items being added to or deleted
 * from the owning paper and re-raises DisplayName each time.
 */
using System.Windows.Media;
using JalnoRen.Model;
namespace JalnoRen.UI.ViewModels
{
    public class CaseViewModel : ViewModelBase, IPaperItemViewModel
    {
        private PaperModel _paper;
        private CaseModel _case;
        private bool _selected;

        public CaseViewModel(PaperModel paper, CaseModel caseModel)
        {
            _paper = paper;
            this._case = caseModel;
            // These handlers keep the view model referenced from the paper for as long as the
            // paper raises these events.
            _paper.ItemAdded += _paper_ItemAdded;
            _paper.ItemDeleted += _paper_ItemDeleted;
        }

        void _paper_ItemDeleted(object sender, PaperItemDeletedEventArgs e)
        {
            RaisePropertyChanged(() => DisplayName);
        }

        void _paper_ItemAdded(object sender, PaperItemAddedEventArgs e)
        {
            RaisePropertyChanged(() => DisplayName);
        }

        public System.Guid UID { get { return _case.UID; } }
        /// <summary>
        /// Four leading spaces indent the case name under its paper in lists that show DisplayName.
        /// </summary>
        public string DisplayName { get { return "    " + _case.DisplayName; } }
        /// <summary>
        /// Built from CaseOrder. For example, a CaseOrder of 2 gives the fixed prefix followed by
        /// "2".
        /// </summary>
        public string CaseTitle { get { return "案例" + this.CaseOrder.ToString(); } }
        public string RtfContent
        {
            get { return _case.RtfContent; }
            set { _case.RtfContent = value; RaisePropertyChanged(() => RtfContent); }
        }
        public Brush DisplayColor
        {
            // A new black brush is created on each read, so the colour never changes.
            get { return new SolidColorBrush(Colors.Black); }
        }
        /// <summary>
        /// Selection is kept only in this view model, not in the CaseModel.
        /// </summary>
        public bool IsSelected { get { return _selected; } set { _selected = value; RaisePropertyChanged(() => IsSelected); } }
        public int OrderNo
        {
            get
            {
                return _case.OrderNo;
            }
            set
            {
                _case.OrderNo = value;
                RaisePropertyChanged(() => OrderNo);
            }
        }
        public int CaseOrder
        {
            get
            {
                return _case.CaseOrder;
            }
            set
            {
                _case.CaseOrder = value;
                RaisePropertyChanged(() => CaseOrder);
            }
        }

    }
}
