/*
 * Groups the suggested stairs of one CourseStair by paper name into PaperStairViewModel entries,
 * each holding one StairViewModel per stair. It also exposes the total stair count and a label
 * built from it. The constructor builds the groups and subscribes to the course stair's
 * StairChanged event. On each change the handler clears Papers, rebuilds it the same way and
 * re-announces the derived properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalnoRen.UI.Model;
using System.Collections.ObjectModel;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// 备考阶梯的VM
    /// </summary>
    public class SuggestedStairViewModel : WorkspaceViewModel
    {
        public SuggestedStairViewModel(CourseStair courseStair)
        {
            _papers=new ObservableCollection<PaperStairViewModel>();
            _tags = new List<string>();
            this._courseStair=courseStair;
            // Any later StairChanged rebuilds Papers from scratch.
            this._courseStair.StairChanged += courseStair_StairChanged;
            //按试卷分组
            //添加每一个试卷
            var query = from p in this._courseStair.Stairs where p.IsSuggested==true group p by p.PaperName;
            foreach (var item in query)
            {
                PaperStairViewModel paperStairViewModel = new PaperStairViewModel(item.Key);
                //增加每一下题目
                foreach (var stair in item)
                {
                    paperStairViewModel.Stairs.Add(new StairViewModel(stair));
                }
                Papers.Add(paperStairViewModel);
            }

            this.RaisePropertyChanged(() => Total);
            this.RaisePropertyChanged(() => DisplayName);
            this.RaisePropertyChanged(() => DisplayQuestionNum);

        }

        private void courseStair_StairChanged(object sender, EventArgs e)
        {

            // Clears the existing collection instead of assigning a new one, so bound views keep
            // the same instance and the Papers setter is not used.
            this.Papers.Clear();
            var query = from p in this._courseStair.Stairs where p.IsSuggested==true group p by p.PaperName;
            foreach (var item in query)
            {
                PaperStairViewModel paperStairViewModel = new PaperStairViewModel(item.Key);
                //增加每一下题目
                foreach (var stair in item)
                {
                    paperStairViewModel.Stairs.Add(new StairViewModel(stair));
                }
                Papers.Add(paperStairViewModel);


            }

            // Total, DisplayName and DisplayQuestionNum are computed on read and have no setters,
            // so they are announced by hand after each rebuild.
            this.RaisePropertyChanged(() => Total);
            this.RaisePropertyChanged(() => DisplayName);
            this.RaisePropertyChanged(() => DisplayQuestionNum);

        }

        private ObservableCollection<PaperStairViewModel> _papers;
        public ObservableCollection<PaperStairViewModel> Papers
        {
            get { return _papers; }
            set { _papers = value; this.RaisePropertyChanged(() => Papers); }
        }

        public int Total
        {
            get
            {
                int count = 0;
                // Sums the stairs across all groups; with no suggested stairs the result is 0.
                foreach (PaperStairViewModel item in _papers)
                {
                    count += item.Stairs.Count;
                }
                return count;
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
                // Puts the total inside the format's full-width brackets; with 3 stairs the number
                // 3 appears between them.
                return string.Format("（{0}题）", Total);
            }
        }

        //获得或设置科目
        private CourseStair _courseStair;

        //获得或设置过滤器
        private List<string> _tags;

        public string Title
        {
            get { return Client.Constants.Title_SuggestedStair; }
        }
    }
}
