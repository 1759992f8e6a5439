/*
 * Builds a workspace view of the questions peeked at in one course. The constructor and the
 * StairChanged handler both filter the course's stairs to those with IsPeeked set, group them by
 * PaperName, and wrap each group as a PaperStairViewModel holding one StairViewModel per stair.
 * The handler clears and refills the same collection instead of replacing it, so bindings to
 * Papers keep working. Total, DisplayName and DisplayQuestionNum are computed on each read, so
 * both build paths raise their change notifications explicitly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace JalnoRen.UI.ViewModels
{
    public class PeekedStairViewModel:WorkspaceViewModel
    {
        private ObservableCollection<PaperStairViewModel> _papers;
        private Model.CourseStair _courseStair;

        private List<string> _tags;

        public PeekedStairViewModel( Model.CourseStair courseStair)
        {
            _papers = new ObservableCollection<PaperStairViewModel>();
            _tags = new List<string>();
            _courseStair = courseStair;
            // Subscribed before the first build, so any later change to the stairs triggers a full
            // rebuild in courseStair_StairChanged.
            _courseStair.StairChanged += courseStair_StairChanged;

            // GroupBy keeps groups in the order each PaperName first appears, and keeps stairs in
            // source order within a group; for example, peeked stairs A1, B1, A2 give paper A (A1,
            // A2) and then paper B (B1).
            foreach(var g in courseStair.Stairs.Where(p=>p.IsPeeked).GroupBy(p=>p.PaperName))
            {
           
                var p = new PaperStairViewModel(g.Key);
                foreach (var stair in g)
                {

                    p.Stairs.Add(new StairViewModel(stair));
                }
                _papers.Add(p);
            }
            RaisePropertyChanged(() => Total);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => DisplayQuestionNum);
        }

        void courseStair_StairChanged(object sender, EventArgs e)
        {
            _papers.Clear();

            foreach (var g in _courseStair.Stairs.Where(p => p.IsPeeked).GroupBy(p => p.PaperName))
            {
                    var p = new PaperStairViewModel(g.Key);
                    foreach (var stair in g)
                    {

                        p.Stairs.Add(new StairViewModel(stair));
                    }
                    _papers.Add(p);
            }
            RaisePropertyChanged(() => Total);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => DisplayQuestionNum);
        }

        public ObservableCollection<PaperStairViewModel> Papers
        {
            get
            {
                return _papers;
            }
            set
            {
                _papers = value;
                RaisePropertyChanged(() => Papers);
            }
        }

        /// <summary>
        /// Sums every paper's Stairs count on each read; papers with 2 and 3 peeked stairs give 5,
        /// and no papers give 0.
        /// </summary>
        public int Total
        {
            get
            {
                int n = 0;
                foreach (var p in _papers)
                {
                    n += p.Stairs.Count;
                }

                return n;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.Title;
            }
        }

        public string DisplayQuestionNum
        {
            get
            {
                // With Total 5 this gives （5题）, using full-width parentheses.
                return string.Format("（{0}题）", Total);
            }
        }

        public string Title
        {
            get
            {
                return Client.Constants.Title_PeekedStair;
            }
        }

       
    }
}
