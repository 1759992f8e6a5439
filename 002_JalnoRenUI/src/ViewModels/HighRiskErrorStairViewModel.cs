/*
 * Lists a course's high-frequency-error stairs grouped by paper name, with one paper view model
 * per group holding one view model per stair. The list is built in the constructor and rebuilt in
 * place whenever the course raises StairChanged. After each build the derived properties are
 * re-announced: Total sums the stair counts across papers and feeds both the question-count label
 * and the display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Client;
using System.Collections.ObjectModel;
using JalnoRen.UI.Model;

namespace JalnoRen.UI.ViewModels
{
    public class HighRiskErrorStairViewModel : WorkspaceViewModel
    {
        /// <summary>
        /// 试卷列表
        /// </summary>
        private ObservableCollection<PaperStairViewModel> _papers;
        /// <summary>
        /// 科目
        /// </summary>
        private CourseStair _courseStair;
        private List<string> _tags;

        public HighRiskErrorStairViewModel(CourseStair courseStair)
            : base()
        {
            _papers = new ObservableCollection<PaperStairViewModel>();
            _tags = new List<string>();
            _courseStair = courseStair;
            // The course keeps a reference to this view model through this handler for as long as
            // the subscription lasts.
            _courseStair.StairChanged += courseStair_StairChanged;

            // Only stairs flagged IsHighFrqError are kept; GroupBy keeps papers in order of first
            // appearance, so stairs on papers A, B, A give paper A with two stairs, then B with
            // one.
            foreach (var group in _courseStair.Stairs.Where(p => p.IsHighFrqError).GroupBy(p => p.PaperName))
            {
                var vm = new PaperStairViewModel(group.Key);
                foreach (var stair in group)
                {
                    vm.Stairs.Add(new StairViewModel(stair));
                }
                _papers.Add(vm);
            }
            RaisePropertyChanged(() => Total);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => DisplayQuestionNum);
        }

        private void courseStair_StairChanged(object sender, EventArgs e)
        {
            // Clearing the existing collection rather than assigning a new one keeps current
            // bindings to Papers valid; observers see a reset, then one add per paper.
            _papers.Clear();
            foreach (var group in _courseStair.Stairs.Where(p => p.IsHighFrqError).GroupBy(p => p.PaperName))
            {
                var vm = new PaperStairViewModel(group.Key);
                foreach (var stair in group)
                {
                    vm.Stairs.Add(new StairViewModel(stair));
                }
                _papers.Add(vm);
            }
            RaisePropertyChanged(() => Total);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => DisplayQuestionNum);
        }

        public ObservableCollection<PaperStairViewModel> Papers
        {
            get { return _papers; }
            set
            {
                _papers = value;
                RaisePropertyChanged(() => Papers);
            }
        }

        public int Total
        {
            get
            {
                // Computed on every read with no cached value, so a paper holding 2 stairs and
                // another holding 3 give 5.
                int total = 0;
                foreach (var p in _papers)
                {
                    total += p.Stairs.Count;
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
                // Wraps the count in full-width parentheses; a Total of 3 gives （3题）.
                return string.Format("（{0}题）", Total);
            }
        }

        public string Title
        {
            get { return Constants.Title_HighRiskErrorStair; }
        }
    }
}
