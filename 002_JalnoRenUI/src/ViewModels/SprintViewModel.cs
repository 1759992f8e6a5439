/*
 * Holds the CourseStair for the current user and course. It republishes the stair's tried, grasped
 * and total question counts, plus "tried/total" and "grasped/total" strings, and refreshes all
 * five whenever the stair raises StairChanged. It registers itself as UIGlobal.CurrentViewModel,
 * so after an activation OnCourseChanged loads a fresh stair for UIGlobal.CurrentCourse. The
 * command builds a DoJalnoRenViewModel from the stair and the activation flag and shows it in a
 * modal window.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using JalnoRen.Model;
using JalnoRen.UI.Client;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Model;
using NLog;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// Shows practice progress for the current course and opens the jalnoren dialog.
    /// </summary>
    public class SprintViewModel : WorkspaceViewModel
    {
        #region private fields

        private CourseStair _courseStair;

        #endregion

        #region ctor

        public SprintViewModel()
        {
            UIGlobal.CurrentViewModel = this;
            // Init follows Load with the same course and user before the bindings read any count.
            _courseStair = CourseStair.Load(UIGlobal.UserName, UIGlobal.CurrentCourse.UID);
            _courseStair.Init(UIGlobal.CurrentCourse, UIGlobal.UserName);
            _courseStair.StairChanged += CourseStairOnStairChanged;
        }

        void CourseStairOnStairChanged(object sender, EventArgs e)
        {
            // All five are raised because the two titles are built from the three counts.
            RaisePropertyChanged(() => QstnTotal);
            RaisePropertyChanged(() => QstnTried);
            RaisePropertyChanged(() => QstnGrasped);
            RaisePropertyChanged(() => QstnTriedTitle);
            RaisePropertyChanged(() => QstnGraspedTitle);
        }

        #endregion ctor

        #region overrides
        
        public override void OnCourseChanged()
        {
            // The field is replaced, so the getters read the new stair; the raises below then push
            // its counts to the view.
            _courseStair = CourseStair.Load(UIGlobal.UserName, UIGlobal.CurrentCourse.UID);
            _courseStair.Init(UIGlobal.CurrentCourse, UIGlobal.UserName);
            _courseStair.StairChanged += CourseStairOnStairChanged;

            RaisePropertyChanged(() => QstnTotal);
            RaisePropertyChanged(() => QstnTried);
            RaisePropertyChanged(() => QstnGrasped);
            RaisePropertyChanged(() => QstnTriedTitle);
            RaisePropertyChanged(() => QstnGraspedTitle);
        }
        #endregion
        #region properties

        public int QstnTried
        {
            get { return _courseStair.QstnTried; }
        }

        public int QstnGrasped
        {
            get { return _courseStair.QstnGrasped; }
        }

        public int QstnTotal
        {
            get { return _courseStair.TotalQstn; }
        }

        public string QstnTriedTitle
        {
            // For example, 12 tried out of 50 questions gives "12/50".
            get { return string.Format("{0}/{1}", QstnTried, QstnTotal); }
        }

        public string QstnGraspedTitle
        {
            get { return string.Format("{0}/{1}", QstnGrasped, QstnTotal); }
        }

        #endregion properties

        #region commands

        ICommand _jalnoRenCommand;

        public ICommand JalnoRenCommand
        {
            get
            {
                if (_jalnoRenCommand == null) _jalnoRenCommand = new RelayCommand(p => _jalnoRen());
                return _jalnoRenCommand;
            }
        }

        private void _jalnoRen()
        {
            // UIGlobal.IsActived is read at the moment the command runs.
            DoJalnoRenViewModel viewModel = new DoJalnoRenViewModel(_courseStair, UIGlobal.IsActived);
            // No dialog opens when DoJalnoRenViewModel yields no stair.
            if (null == viewModel.Stair) return;

            // Modal and centred on the main window, so this call returns only after the dialog
            // closes.
            new JalnoRenWindow
                {
                    Owner = UIGlobal.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    DataContext = viewModel
                }.ShowDialog();
        }
        #endregion

    }
}
