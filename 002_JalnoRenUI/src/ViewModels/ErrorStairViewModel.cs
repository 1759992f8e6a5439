/*
 * Builds a per-paper list of the stairs in a CourseStair that have at least one recorded error,
 * and rebuilds it whenever the CourseStair raises StairChanged. Total, DisplayQuestionNum and
 * DisplayName are computed from that list on each read. For that reason the constructor and the
 * handler both raise their change notifications after rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalnoRen.UI.Model;
using System.Collections.ObjectModel;
using System.ComponentModel;
using JalnoRen.UI.Client;

namespace JalnoRen.UI.ViewModels
{
    public class ErrorStairViewModel : WorkspaceViewModel
    {
        #region Fields

        private ObservableCollection<PaperStairViewModel> _papers;
        private CourseStair _courseStair;
        private List<string> _tags;

        #endregion

        public ErrorStairViewModel(CourseStair courseStair)
        {
            _papers = new ObservableCollection<PaperStairViewModel>();

            _courseStair = courseStair;
            // Subscribing keeps the list in step with later changes to the same CourseStair.
            _courseStair.StairChanged += courseStair_StairChanged;

            _tags = new List<string>();

            // Keeps stairs with TimesOfError above zero and groups them by PaperName, in order of
            // first appearance. For example, A(P1, 2 errors), B(P1, 0), C(P2, 1) and D(P1, 3) give
            // P1 with A and D, then P2 with C; Total is then 3 and DisplayQuestionNum is "（3题）".
            foreach (var g in from p in courseStair.Stairs
                              where p.TimesOfError > 0
                              group p by p.PaperName)
            {
                PaperStairViewModel paper = new PaperStairViewModel(g.Key);

                foreach (var i in g)
                {
                    paper.Stairs.Add(new StairViewModel(i));
                }

                _papers.Add(paper);
            }

            this.RaisePropertyChanged(() => Total);
            this.RaisePropertyChanged(() => DisplayName);
            this.RaisePropertyChanged(() => DisplayQuestionNum);
        }

        /// <summary>
        /// 切片专业后改动
        /// </summary>
        private void courseStair_StairChanged(object sender, EventArgs e)
        {
            // The same collection is cleared and refilled rather than replaced, so views bound to
            // Papers see the reset and the adds without a Papers change notification.
            _papers.Clear();

            foreach (var g in from p in _courseStair.Stairs
                              where p.TimesOfError > 0
                              group p by p.PaperName)
            {
                PaperStairViewModel paper = new PaperStairViewModel(g.Key);

                foreach (var i in g)
                {
                    paper.Stairs.Add(new StairViewModel(i));
                }

                _papers.Add(paper);
            }

            this.RaisePropertyChanged(() => Total);
            this.RaisePropertyChanged(() => DisplayName);
            this.RaisePropertyChanged(() => DisplayQuestionNum);
        }

        #region Project Properties

        public ObservableCollection<PaperStairViewModel> Papers
        {
            get { return _papers; }
            set
            {
                _papers = value;
                this.RaisePropertyChanged(() => Papers);
            }
        }

        public int Total
        {
            get
            {
                int total = 0;

                // Counts stairs across all papers; with no papers the result is 0.
                foreach (PaperStairViewModel q in _papers)
                {
                    total += q.Stairs.Count;
                }

                return total;
            }
        }

        public string DisplayName
        {
            get
            {
                return Title;
            }
        }

        public string DisplayQuestionNum
        {
            get
            {
                return string.Format("（{0}题）", Total);
            }
        }

        public string Title
        {
            get
            {
                return Constants.Title_ErrorStair;
            }
        }

        #endregion

    }
}
