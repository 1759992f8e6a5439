/*
 * Holds application-wide state as static properties that any code can read or replace;
 * RedoWrongViewModel, for one, reads UserName and CurrentCourse and registers itself as
 * CurrentViewModel. Values are plain fields with no change notification or locking, so readers see
 * only the latest assignment.
 */
using System;
using JalnoRen.UI.ViewModels;

namespace JalnoRen.UI.Client
{
    public static class UIGlobal
    {
        /// <summary>
        /// Stays null until some code assigns it, so invoking it before then throws a
        /// NullReferenceException.
        /// </summary>
        public static Action<object> BeginToDoPaper;

        /// <summary>
        /// Every field here starts at its type default (null, false, zero or Guid.Empty) until some
        /// code assigns it.
        /// </summary>
        private static MainWindow _mainWindow;
        public static MainWindow MainWindow
        {
            get { return UIGlobal._mainWindow; }
            set { UIGlobal._mainWindow = value; }
        }

        private static string _userName;
        /// <summary>
        /// RedoWrongViewModel passes this, together with CurrentCourse.UID, to CourseStair.Load and
        /// Init, so it selects whose stair data is loaded.
        /// </summary>
        public static string UserName
        {
            get { return UIGlobal._userName; }
            set { UIGlobal._userName = value; }
        }

        private static bool _try;
        public static bool Try
        {
            get { return UIGlobal._try; }
            set { UIGlobal._try = value; }
        }

        private static bool _logined;
        public static bool Logined
        {
            get { return UIGlobal._logined; }
            set { UIGlobal._logined = value; }
        }

        private static int _triedStairs;
        public static int TriedStairs
        {
            get { return UIGlobal._triedStairs; }
            set { UIGlobal._triedStairs = value; }
        }

        private static string _userToken;
        public static string UserToken
        {
            get { return UIGlobal._userToken; }
            set { UIGlobal._userToken = value; }
        }

        private static bool _IsOnline;
        public static bool IsOnline
        {
            get { return UIGlobal._IsOnline; }
            set { UIGlobal._IsOnline = value; }
        }

        private static string _mCode;
        public static string MCode
        {
            get { return UIGlobal._mCode; }
            set { UIGlobal._mCode = value; }
        }

        private static bool _IsActived;
        public static bool IsActived
        {
            get { return UIGlobal._IsActived; }
            set { UIGlobal._IsActived = value; }
        }

        private static MainWindowViewModel _mainWindowViewModel;
        public static MainWindowViewModel MainWindowViewModel
        {
            get { return UIGlobal._mainWindowViewModel; }
            set { UIGlobal._mainWindowViewModel = value; }
        }

        private static Guid _LibraryUID;
        public static Guid LibraryUID
        {
            get { return UIGlobal._LibraryUID; }
            set { UIGlobal._LibraryUID = value; }
        }

        private static JalnoRen.Model.CourseModel _currentCourse;
        /// <summary>
        /// Must be set before a RedoWrongViewModel is constructed or told the course changed, since
        /// both read its UID.
        /// </summary>
        public static JalnoRen.Model.CourseModel CurrentCourse
        {
            get { return UIGlobal._currentCourse; }
            set { UIGlobal._currentCourse = value; }
        }

        private static WorkspaceViewModel _currentViewModel;
        /// <summary>
        /// 当前view model 或 当前操作的view model
        /// </summary>
        public static WorkspaceViewModel CurrentViewModel
        {
            get { return UIGlobal._currentViewModel; }
            set { UIGlobal._currentViewModel = value; }
        }

        private static string _mcode = null;

        private static System.Windows.Window _loginWindow;
        public static System.Windows.Window LoginWindow
        {
            get { return UIGlobal._loginWindow; }
            set { UIGlobal._loginWindow = value; }
        }

    }
}
