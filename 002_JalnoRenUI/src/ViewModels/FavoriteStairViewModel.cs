/*
 * Lists the favourite questions of a course, grouped by paper name, and keeps the list in step
 * with the shared CourseStair. The constructor and the StairChanged handler run the same rebuild:
 * filter stairs marked favourite, group them by PaperName, and wrap each group in a
 * PaperStairViewModel. Total and the display strings are derived from the grouped list on each
 * read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JalnoRen.Db;
using JalnoRen.UI.Model;
using JalnoRen.UI.Client;
using JalnoRen.Model;
namespace JalnoRen.UI.ViewModels
{
    public class FavoriteStairViewModel : WorkspaceViewModel
    {
        ObservableCollection<PaperStairViewModel> _papers;
        private CourseStair _courseStair;
        private List<string> _tags;

        public FavoriteStairViewModel(CourseStair courseStair)
        {

            _papers = new ObservableCollection<PaperStairViewModel>();
            _tags = new List<string>();

            _courseStair = courseStair;
            _courseStair.StairChanged += courseStair_StairChanged;

            // GroupBy keeps the order in which each paper name first appears, and each group keeps
            // the original order of its stairs.
            foreach (var group in courseStair.Stairs.Where(p => p.IsFavorite).GroupBy(p => p.PaperName))
            {
                var ps = new PaperStairViewModel(group.Key);
                foreach (Stair stair in group)
                {
                    ps.Stairs.Add(new StairViewModel(stair));
                }
                _papers.Add(ps);
            }
            RaisePropertyChanged(() => Total);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => DisplayQuestionNum);
        }

        void courseStair_StairChanged(object sender, EventArgs e)
        {
            // The same collection instance is cleared and refilled, so existing bindings to Papers
            // stay attached. Every favourite is re-wrapped in a new StairViewModel on each change.
            _papers.Clear();
            foreach (var group in _courseStair.Stairs.Where(p => p.IsFavorite).GroupBy(p => p.PaperName))
            {
                var ps = new PaperStairViewModel(group.Key);
                foreach (Stair stair in group)
                {
                    ps.Stairs.Add(new StairViewModel(stair));
                }
                _papers.Add(ps);
            }
            RaisePropertyChanged(() => Total);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => DisplayQuestionNum);
        }

        /// <summary>
        /// Replacing the collection through this setter is fine: later rebuilds refill whichever
        /// collection is current.
        /// </summary>
        public ObservableCollection<PaperStairViewModel> Papers { get { return _papers; } set { _papers = value; RaisePropertyChanged(() => Papers); } }
        /// <summary>
        /// Sums stair counts across groups. For example, two papers with 3 and 2 favourites give 5.
        /// An empty list gives 0.
        /// </summary>
        public int Total
        {
            get
            {
                int total = 0;
                foreach (var item in _papers)
                {
                    total += item.Stairs.Count;
                }
                return total;
            }
        }
        public string DisplayName
        {
            get { return Title; }
        }
        public string DisplayQuestionNum
        {
            // Wraps Total in full-width parentheses with a fixed suffix. For example, 5 gives
            // "（5题）".
            get { return string.Format("（{0}题）", Total); }
        }

        public string Title
        {
            get { return Constants.Title_FavoriteStair; }
        }
    }
}
