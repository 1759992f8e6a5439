/*
 * Runs one timed exam session as a window over an ExamBoard, which owns the question list, the
 * current index and the viewed and marked index sets. A one-minute DispatcherTimer starts whenever
 * the window becomes visible and counts minutes up to the limit. When the limit is reached, or the
 * candidate confirms, the exam is handed in through TerminateExam. The window can only be closed
 * through CloseWindow, because every other close request is cancelled. Navigation buttons forward
 * to ExamBoard.PlayCourseware and keep GlobalState.questionNo, a 1-based number held as a string,
 * in step for StartAECApp.
 */
namespace renledor.Controls.Forms {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading;
    using System.Windows.Input;
    using System.Diagnostics;
    using JalnoRen.UI;
    using JalnoRen.UI.Client;
    using System.IO;
    using renledor.Helper;
    using renledorDB.Model;
    /// <summary>
    /// 考试操作面板
    /// </summary>
    public partial class ExamControlPanel : Window {
        const int ExamTime = 50; //考试限时，单位分钟
        DispatcherTimer timer = new DispatcherTimer();
        NumFormat numChanger = new NumFormat();
        /// <summary>
        /// Only timer_Tick increments it, and only while it is below ExamTime, so it stays in the
        /// range 0 to 50 and is never reset here.
        /// </summary>
        int timeCount; //计时，1分钟触发一次Timer的Tick事件，timeCount加1

        /// <summary>
        /// 设置/获取显示的考题
        /// </summary>
        public renledorDB.Model.TestSubject TestSubject {
            // The title is built from ExamBoard.SelectedIndex, not from the assigned value, so the
            // board's index should already point at the new question when this is set; for
            // example, index 2 gives the number string "3" to NumToChn.
            get { return _testSubject; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }

                // Assigning an equal subject returns before the title and request text are
                // touched.
                if (_testSubject != null && _testSubject.Equals(value)) {
                    return;
                }

                _testSubject = value;
                Title = string.Format("第{0}题", numChanger.NumToChn((ExamBoard.SelectedIndex + 1).ToString()));

                txtRequest.Text = value.Request;
            }
        }
        private TestSubject _testSubject;

        /// <summary>
        /// 考试板
        /// </summary>
        public ExamBoard ExamBoard { get; set; }

        bool mustClose;//强制关闭标志

        /// <summary>
        /// The timer is only configured here and starts later in Window_IsVisibleChanged.
        /// </summary>
        public ExamControlPanel(ExamBoard board) {
            InitializeComponent();
            this.ExamBoard = board;

            //考试计时器
            timer.Interval = new TimeSpan(0, 1, 0);
            timer.Tick += new EventHandler(timer_Tick);

            mustClose = false;
        }

        /// <summary>
        /// 计时器Tick方法（每分钟触发一次），控制考试时间进程条和考试放题等操作
        /// </summary>
        void timer_Tick(object sender, EventArgs e) {
            // Until the limit is reached, each tick adds one minute; the tick that reaches it
            // goes to TerminateExam(true).
            if (timeCount < ExamTime) {//未到考试时间，进程条显示进度
                timeCount++;
                progressBar1.Value = timeCount;
                txtRemindTime.Text = string.Format("剩余{0}分钟", ExamTime - timeCount);
                // Processes the pending Windows messages so the new progress value and
                // remaining-time text are drawn within this tick.
                System.Windows.Forms.Application.DoEvents();
            }
            if (timeCount >= ExamTime) {//定时考试已到指定时间，考试结束
                TerminateExam(true);
            }
        }

        /// <summary>
        /// 第一步：弹输入法热键菜单
        /// </summary>
        private void btnInput_Click(object sender, RoutedEventArgs e) {

            // A new menu is built on each click, with one item per installed input language. The
            // item's Tag carries the InputLanguage object that item_Click later applies.
            var menu = new ContextMenu();
            //获取电脑中安装的所有输入法，添加到菜单中
            System.Windows.Forms.InputLanguageCollection lang = System.Windows.Forms.InputLanguage.InstalledInputLanguages;
            foreach (System.Windows.Forms.InputLanguage l in lang) {
                MenuItem item = new MenuItem();
                item.Header = l.LayoutName;
                item.Tag = l;
                item.Click += new RoutedEventHandler(item_Click);
                menu.Items.Add(item);
            }
            menu.PlacementTarget = this;
            menu.IsOpen = true;
        }

        /// <summary>
        /// 第二步：切换到所选的输入法
        /// </summary>
        void item_Click(object sender, RoutedEventArgs e) {
            if (e.Source is MenuItem) {
                MenuItem item = e.Source as MenuItem;
                //改变输入法
                System.Windows.Forms.InputLanguage.CurrentInputLanguage = item.Tag as System.Windows.Forms.InputLanguage;
            }
        }

        /// <summary>
        /// 第三步：操作完成后请点击返回
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e) {
            studentInfoPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 启动考生成绩查看程序
        /// </summary>
        private void btnStudentInfo_Click(object sender, RoutedEventArgs e) {
            if (!StartAECApp()) {
                System.Windows.MessageBox.Show("未能启动考生成绩查看程序。", Properties.Resources.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 启动考生成绩查看程序
        /// </summary>
        public static bool StartAECApp() {
            try {
                var p = new Process();
                // The candidates are tried in a fixed order: Program Files, then a per-question
                // executable under the application data folder, then Program Files (x86). The
                // first file found wins.
                string aceFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Constants.ACEAppFolder);
                string acePath = Path.Combine(aceFolderPath, Constants.ACEAppExe);
                string aceFolderPathX86 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), Constants.ACEAppFolder);
                string acePathX86 = Path.Combine(aceFolderPathX86, Constants.ACEAppExe);
                var userFolderPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "wesiedu\\91考试通\\sp"), GlobalState.exerciseMode + "\\");
                // With questionNo "3", the second candidate is the file "3.exe" in the
                // exerciseMode subfolder under sp.
                var userExePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "wesiedu\\91考试通\\sp"), GlobalState.exerciseMode + "\\" + GlobalState.questionNo + ".exe");
                string exepath = "";
                string folderpath = "";
                if (File.Exists(acePath)) {
                    exepath = acePath;
                    folderpath = aceFolderPath;
                }
                else if (File.Exists(userExePath)) {
                    exepath = userExePath;
                    folderpath = userFolderPath;
                }
                else if (File.Exists(acePathX86)) {
                    exepath = acePathX86;
                    folderpath = aceFolderPathX86;
                }
                // If none of the three files exists, FileName stays empty and Process.Start
                // throws. The catch turns that into false, and btnStudentInfo_Click then shows the
                // error box.
                p.StartInfo.FileName = exepath;
                p.StartInfo.WorkingDirectory = folderpath;
                p.Start();
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// 显示题目选择器
        /// </summary>
        private void btnSelect_Click(object sender, RoutedEventArgs e) {
            int itemCount = ExamBoard.TestSubjects.Count;

            //功能：对列表项进行特殊分类显示（如：把已看过的题目用绿色标识，做为标识的题目用红色标识)
            for (int i = 0; i < itemCount; i++) {
                // The labels in wrapPanel map one-to-one, by position, to question indexes. Marked
                // questions are shown red even when they have also been viewed.
                TextBlock label = wrapPanel.Children[i] as TextBlock;
                label.IsEnabled = true;

                if (ExamBoard.MarkedSubjectIndex.Contains(i)) {
                    label.Background = new SolidColorBrush(Colors.Red);
                }
                else if (ExamBoard.ViewedSubjectIndex.Contains(i)) {
                    label.Background = new SolidColorBrush(Colors.Green);
                }
                else {
                    label.Background = new SolidColorBrush(Colors.DarkGray);
                }
            }

            //功能：把不在考试的范围内的项置灰，不让用户点击
            for (int i = itemCount; i <= 14; i++) {
                TextBlock label = wrapPanel.Children[i] as TextBlock;
                label.Background = new SolidColorBrush(Colors.DarkGray);
                label.IsEnabled = false;
            }

            selectorPanel.Visibility = Visibility.Visible;
            btnSelectorBack.Focus();
        }

        /// <summary>
        /// 隐藏题目选择器
        /// </summary>
        private void btnSelectorBack_Click(object sender, RoutedEventArgs e) {
            selectorPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 选择题目
        /// </summary>
        private void txtScore_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            var label = e.Source as TextBlock;
            if (!label.IsEnabled) {
                return;
            }

            // Everything after the label name's first eight characters is parsed as the 1-based
            // question number. A name ending in "3" selects index 2 and sets questionNo to "3".
            int index = int.Parse(label.Name.Substring(8));
            //重新指定当前题目
            ExamBoard.SelectedIndex = index - 1;
            //重放当前题目
            ExamBoard.PlayCourseware(PlayMode.Play);

            //隐藏当前题目选择器
            selectorPanel.Visibility = Visibility.Hidden;
            GlobalState.questionNo = index.ToString();
        }


        /// <summary>
        /// 获取帮助
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e) {
            OperateInfo help = new OperateInfo();
            help.Owner = this;
            help.ShowDialog();
        }

        /// <summary>
        /// 窗口关闭时，可能是强制关闭，可能是非强制关闭
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Any close attempt other than one from CloseWindow is cancelled. The flag is reset
            // after use, so each forced close needs its own CloseWindow call.
            if (!mustClose) {
                //非强制关闭，取消关闭
                e.Cancel = true;
            }
            else {
                //强制关闭
                mustClose = false;
                //面板关闭后计时器不再计时，以免考试结束后再次交卷
                timer.Stop();
            }
        }

        /// <summary>
        /// 强制关闭窗口
        /// </summary>
        public void CloseWindow() {
            mustClose = true;
            Close();
        }
        /// <summary>
        /// 交卷
        /// </summary>
        private void btnTerminateExam_Click(object sender, RoutedEventArgs e) {
            // When the time is already up, no confirmation is asked here; TerminateExam(false)
            // then returns at its time-limit check.
            if (timeCount < ExamTime
                && System.Windows.MessageBox.Show("考试时间未到，您确定要交卷吗？", "结束考试", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) {
                return;
            }

            TerminateExam(false);
        }

        /// <summary>
        /// 交卷
        /// </summary>
        /// <param name="timeEnd">为true表示本次是时间到自动交卷,false表示手动交卷</param>
        public void TerminateExam(bool timeEnd) {
            // On the automatic path, the unviewed and marked question check is skipped, so the
            // exam is handed in after the notice box without a choice.
            if (timeEnd) {
                //提示框打开期间计时器不再触发交卷
                timer.Stop();
                System.Windows.MessageBox.Show("考试时间到！单击“确定”按钮交卷。", "结束考试", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (ExamBoard.ViewedSubjectIndex.Count < ExamBoard.TestSubjects.Count //未浏览全部的题目
                || ExamBoard.MarkedSubjectIndex.Count > 0) {//有标识的题目
                if (System.Windows.MessageBox.Show("您还有题目未浏览或状态为标识，您确定要交卷吗？", "结束考试", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) {
                    return;
                }
            }

            // A hand-in question left open past the limit: the tick has already handed in.
            if (!timeEnd && timeCount >= ExamTime) {
                return;
            }

            //计时器无须再计时，需要先停掉
            timer.Stop();

            // The hand-in itself is delegated to the board; this panel only stops its timer first.
            ExamBoard.TerminateExam();
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            //窗口显示了
            if (IsVisible) {
                timer.Start();
                // The remaining time is recomputed from timeCount, so it shows 50 on first display
                // and 38 after 12 ticks.
                txtRemindTime.Text = string.Format("剩余{0}分钟", ExamTime - timeCount);
            }
        }

        private void btnPrevious_Click(object sender, RoutedEventArgs e) {
            // The board moves back before the number is adjusted. For example, "3" becomes "2",
            // while "1" stays "1".
            ExamBoard.PlayCourseware(PlayMode.Previous);

            // GlobalState.questionNo holds the 1-based question number as a string and is kept from dropping
            // below 1. Convert.ToInt32 returns 0 for a null string.
            int questionNumber = Convert.ToInt32(GlobalState.questionNo);
            if (questionNumber > 1) {
                questionNumber--;
            }
            GlobalState.questionNo = questionNumber.ToString();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e) {
            // The check reads SelectedIndex before PlayCourseware(PlayMode.Next) runs, so it
            // compares the position being left. With 10 questions, index 8 moves the number up and
            // index 9 does not.
            int questionNumber = Convert.ToInt32(GlobalState.questionNo);
            
            // At the last question Next does not move, so the number stays.
            if (ExamBoard.SelectedIndex < ExamBoard.TestSubjects.Count - 1) {
                questionNumber++;
            }
            GlobalState.questionNo = questionNumber.ToString();
            ExamBoard.PlayCourseware(PlayMode.Next);
        }

        private void btnReDo_Click(object sender, RoutedEventArgs e) {
            // Replays the current question without changing the index or questionNo.
            ExamBoard.PlayCourseware(PlayMode.Play);
        }

        private void btnMarkIt_Click(object sender, RoutedEventArgs e) {
            // A question is added at most once, and nothing here removes a mark. Marked questions
            // turn red in the selector and trigger the hand-in confirmation in TerminateExam.
            if (!ExamBoard.MarkedSubjectIndex.Contains(ExamBoard.SelectedIndex)) {
                ExamBoard.MarkedSubjectIndex.Add(ExamBoard.SelectedIndex);
            }
        }
    }
}
