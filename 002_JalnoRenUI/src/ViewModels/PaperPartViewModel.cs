/*
 * Presents one part of a paper to the UI as a bindable item. Most properties read and write
 * straight through to the wrapped PaperPartModel, so edits change that model in place. Each setter
 * raises PropertyChanged only for its own property name. Selection is the only state held in the
 * view model itself rather than in the model.
 */
namespace JalnoRen.UI.ViewModels
{
    #region using

    using System;
    using System.Windows.Media;

    using JalnoRen.Model;
    using JalnoRen.Db;

    #endregion

    public class PaperPartViewModel : ViewModelBase, IPaperItemViewModel
    {
        private PaperModel _paper;
        private PaperPartModel _part;
        private bool _selected;

        /// <summary>
        /// Neither argument is checked. A null part makes every model-backed getter and setter
        /// throw on first use.
        /// </summary>
        public PaperPartViewModel(PaperModel paper, PaperPartModel part)
        {
            this._paper = paper;
            this._part = part;
        }

        public Guid UID
        {
            get
            {
                return _part.UID;
            }
        }

        public bool IsSelected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                // Raised on every assignment, even when the value does not change.
                this.RaisePropertyChanged(() => IsSelected);
            }
        }

        public int OrderNo
        {
            get
            {
                return _part.OrderNo;
            }
            set
            {
                _part.OrderNo = value;
                this.RaisePropertyChanged(() => OrderNo);
            }
        }

        public string TypeString
        {
            get
            {
                // Recomputed from Type on each read. The Type setter raises a change only for
                // Type, so a binding to TypeString is not told to refresh when Type changes.
                return __QstnTypes.ToStr(this.Type);
            }
        }

        public QstnTypes Type
        {
            get
            {
                return _part.Type;
            }
            set
            {
                _part.Type = value;
                this.RaisePropertyChanged(() => Type);
            }
        }

        public string QstnTypeName
        {
            get
            {
                return _part.QstnTypeName;
            }
            set
            {
                _part.QstnTypeName = value;
                this.RaisePropertyChanged(() => QstnTypeName);
            }
        }


        public string Title
        {
            get
            {
                return _part.Title;
            }
            set
            {
                _part.Title = value;
                this.RaisePropertyChanged(() => Title);
            }
        }

        public string DisplayName
        {
            get
            {
                // Mirrors Title. Title's setter notifies only Title, so bindings to DisplayName do
                // not refresh on their own.
                return Title;
            }
        }

        public Brush DisplayColor
        {
            get
            {
                // Always black, and a new brush is created on each read.
                return new SolidColorBrush(Colors.Black);
            }
        }

        public int NumOfChoices
        {
            get
            {
                return _part.NumOfChoices;
            }
            set
            {
                _part.NumOfChoices = value;
                this.RaisePropertyChanged(() => NumOfChoices);
            }
        }

        public int NumOfBlanks
        {
            get
            {
                return _part.NumOfBlanks;
            }
            set
            {
                _part.NumOfBlanks = value;
                this.RaisePropertyChanged(() => NumOfBlanks);
            }
        }

        public int ScoreCorrect
        {
            get
            {
                return _part.ScoreCorrect;
            }
            set
            {
                // Written straight into the part model, so the change is visible to anything else
                // holding the same PaperPartModel.
                _part.ScoreCorrect = value;
                this.RaisePropertyChanged(() => ScoreCorrect);
            }
        }

        public int ScoreWrong
        {
            get
            {
                return _part.ScoreWrong;
            }
            set
            {
                _part.ScoreWrong = value;
                this.RaisePropertyChanged(() => ScoreWrong);
            }
        }

       
    }
}
