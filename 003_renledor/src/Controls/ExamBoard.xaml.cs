/*
 * Runs an exam over TestSubjects inside courseContainer, with a separate ExamControlPanel window
 * and lists that record viewed, marked and finished question indices. Initialize resets the lists
 * and panels, hooks the parent window's Closing event and the static CoursewareHelper events, and
 * starts a one-second timer. The timer's tick reads a saved question number from a text file under
 * the application data folder, opens the control panel and plays that question. Each finished
 * question is added to FinishSubjectIndex. When all questions are finished, or on Stop,
 * TerminateExam unloads the courseware, unsubscribes, closes the panel and adds the finished
 * questions' scores to TotalScore for the end panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.AddIn.Pipeline;
using renledor.Controls.Forms;
using renledor.HostViews;
using renledor.Helper;
using renledor.Forms;
using renledorDB.Model;
using renledorDB;

namespace renledor.Controls
{
    /// <summary>
    /// ExamBoard.xaml 的交互逻辑
    /// </summary>
    public partial class ExamBoard : UserControl
    {
        /// <summary>
        /// Created once in the constructor and shown only while a courseware loads.
        /// </summary>
        ProgressWindow progressWindow = null;
        /// <summary>
        /// Created in Initialize with this board as its argument, shown by the timer tick and
        /// closed by TerminateExam. PlayCourseware sets its TestSubject, so PlayCourseware must not
        /// run before Initialize.
        /// </summary>
        ExamControlPanel controlPanel = null;
        /// <summary>
        /// Holds the loaded courseware, or null after TerminateCurrentCourseware.
        /// </summary>
        ICourseware courseware = null;
        /// <summary>
        /// 存储已经做过的题目索引
        /// </summary>
        public List<int> ViewedSubjectIndex { get; set; }
        /// <summary>
        /// 存储标记的题目索引
        /// </summary>
        public List<int> MarkedSubjectIndex { get; set; }
        /// <summary>
        /// 存储已经完成的题目索引
        /// </summary>
        public List<int> FinishSubjectIndex { get; set; }

        /// <summary>
        /// Must be set before Initialize, which subscribes to its Closing event. The timer tick
        /// shows the control panel and plays only when it is set.
        /// </summary>
        public Window ParentWindow { get; set; }
        /// <summary>
        /// 考试用课程
        /// </summary>
        public IList<TestSubject> TestSubjects { get; set; }
        /// <summary>
        /// 当前播放的课件的索引
        /// </summary>
        public int SelectedIndex { get; set; }
        /// <summary>
        /// 考试总成绩
        /// </summary>
        public float TotalScore { get; set; }
        /// <summary>
        /// 连续播放
        /// </summary>
        public bool AutoPlay { get; set; }


        /// <summary>
        /// 考试结束事件
        /// </summary>
        public event EventHandler ExamFinished = null;

        /// <summary>
        /// 触发完成课件测试事件
        /// </summary>
        protected void OnExamFinished()
        {
        }

        /// <summary>
        /// A DispatcherTimer ticks on the UI thread. Here it works as a one-shot one-second delay
        /// after each Initialize.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        

        #region Constructors 构造函数
        public ExamBoard()
        {
            InitializeComponent();
            progressWindow = new ProgressWindow();
            // The three lists are created once and only cleared afterwards, so any reference taken
            // from these properties stays the same list.
            ViewedSubjectIndex = new List<int>();
            MarkedSubjectIndex = new List<int>();
            FinishSubjectIndex = new List<int>();
            timer.Interval = new TimeSpan(0, 0, 1);
            // The Tick handler is attached once, here in the constructor, so repeated Initialize
            // calls do not stack it.
            timer.Tick += new EventHandler(timer_Tick);
            
        }

        /// <summary>
        /// This runs once per Initialize, one second after the timer starts, and stops itself. The
        /// file holds a 1-based question number; for example "4" resumes at SelectedIndex 3. A missing
        /// file, empty text or 0 keeps the index Initialize set, the first question.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // The nested Combine calls build a path of the form ApplicationData folder, then a
            // fixed subfolder, then txt.txt.
            string path = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dravero\\91考试通"), "txt.txt");
            string read = "";
            if (System.IO.File.Exists(path))
            {
                // The whole file is read as one string. Convert.ToInt32 accepts leading and
                // trailing whitespace, so a trailing newline such as "4\r\n" still parses as 4.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(path, System.Text.Encoding.GetEncoding("GB2312")))
                {
                    read = sr.ReadToEnd();  
                }
            }
            // Because the timer stops before the parse, it does not tick again even if
            // Convert.ToInt32 throws on non-numeric text.
            timer.Stop();
            int questionNumber = 0;

            if (read != "")
                questionNumber = Convert.ToInt32(read);

            // Zero and negative values keep index 0. A number past the end is not checked here;
            // for example, 12 with 10 questions gives index 11, which PlayCourseware in Play mode
            // resets to 0.
            if (questionNumber > 0)
                SelectedIndex = questionNumber - 1;

            // The resumed number is stored as text in GlobalState.questionNo, and each auto-advance in
            // OnCoursewareHelperTestFinished increments it.
            JalnoRen.UI.Client.GlobalState.questionNo = questionNumber.ToString();

            // Initialize hid this panel, so the exam becomes visible only after the one-second
            // delay.
            this.examPanel.Visibility = Visibility.Visible;
            if (this.ParentWindow != null)
            {
                // Setting Owner keeps the control panel above the parent window and minimises it
                // together with that window.
                this.ParentWindow.Focus();
                controlPanel.Owner = this.ParentWindow;
                controlPanel.Show();
                // Play mode loads SelectedIndex as it is, or index 0 when it is out of range.
                PlayCourseware(PlayMode.Play);
            }
            
        }
        #endregion

        #region 通用函数与方法
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Removing before adding keeps exactly one Closing handler across repeated Initialize
            // calls; removing a handler that is not attached does nothing.
            this.ParentWindow.Closing -= new System.ComponentModel.CancelEventHandler(ParentWindow_Closing);
            this.ParentWindow.Closing += new System.ComponentModel.CancelEventHandler(ParentWindow_Closing);
            controlPanel = null; //未弄明白清除控制板参数的办法，采用进入时重新创建的办法。
            controlPanel = new ExamControlPanel(this);

            //侦听课件完成事件
            CoursewareHelper.TestFinished += new EventHandler<TestFinishedEventArgs>(CoursewareHelper_TestFinished);
            // Unlike Closing, these subscriptions are not removed first, so every Initialize
            // without a TerminateExam in between adds another handler.
            CoursewareHelper.ExceptionOccured += new EventHandler<Helper.ExceptionEventArgs>(CoursewareHelper_ExceptionOccured);


            // Clears the three lists from any earlier exam, so the counts start from zero.
            ViewedSubjectIndex.Clear();
            MarkedSubjectIndex.Clear();
            FinishSubjectIndex.Clear();
            // Hides the exam, end and score panels until the timer tick shows the exam.
            this.examPanel.Visibility = Visibility.Hidden;
            this.endPanel.Visibility = Visibility.Hidden;
            this.TotalScore = 0;
            this.scorePanel.Visibility = Visibility.Hidden;

            //查看原来测试一半，退出，之后又重新考试的题目，然后跳到后面的题做


            SelectedIndex = 0;
            // Nothing plays yet; timer_Tick does the first load one second later.
            timer.Start();

        }

        /// <summary>
        /// 处理CoursewareHelper_ExceptionOccured事件
        /// </summary>
        /// <param name="sender">事件发送方的对象</param>
        /// <param name="e">事件参数</param>
        private void CoursewareHelper_ExceptionOccured(object sender, Helper.ExceptionEventArgs e)
        {
            // Queues the handling on the UI thread and returns without waiting.
            Dispatcher.BeginInvoke(new EventHandler<Helper.ExceptionEventArgs>(OnCoursewareHelperExceptionOccured), sender, e);
        }
        /// <summary>
        /// 处理CoursewareHelper_TestFinished事件
        /// </summary>
        /// <param name="sender">事件发送方的对象</param>
        /// <param name="e">事件参数</param>
        private void CoursewareHelper_TestFinished(object sender, TestFinishedEventArgs e)
        {
            // The queued handler reads SelectedIndex on the UI thread, so it sees the index of the
            // question that just finished.
            Dispatcher.BeginInvoke(new EventHandler<TestFinishedEventArgs>(OnCoursewareHelperTestFinished), sender, e);
        }
        /// <summary>
        /// 处理答题发生错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCoursewareHelperExceptionOccured(object sender, Helper.ExceptionEventArgs e)
        {
            // Shows the message only; the exam state stays as it was.
            MessageBox.Show(e.Exception.Message, Properties.Resources.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Closing the parent window shuts down the whole application, not just this board.
        /// </summary>
        private void ParentWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //退出程序
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 处理CoursewareHelper_TestFinished事件
        /// </summary>
        /// <param name="sender">事件发送方的对象</param>
        /// <param name="e">事件参数</param>
        private void OnCoursewareHelperTestFinished(object sender, TestFinishedEventArgs e)
        {
            // With a null or empty list, finish reports are ignored.
            if (TestSubjects != null && TestSubjects.Count > 0)
            {
                //存储已经做过的题目
                if (!FinishSubjectIndex.Contains(SelectedIndex))
                {
                    // Duplicates are skipped, so Count equals the number of distinct finished
                    // questions and can be compared with TestSubjects.Count.
                    FinishSubjectIndex.Add(SelectedIndex);
                }
                // PlayCourseware set this flag to false when the question was opened.
                this.TestSubjects[SelectedIndex].IsExamPassing = true;
                //如果已经完成全部答题
                if (FinishSubjectIndex.Count == TestSubjects.Count)
                {
                    // Example: with 10 questions, the tenth distinct finish shows this message and
                    // ends the exam. Auto-advance does not run in that case.
                    MessageBox.Show("恭喜您做完了全部考题！单击“确定”结束考试！", "考试完成", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    TerminateExam();
                }
                else
                {
                    //如果是连续播放
                    if (this.AutoPlay)
                    {
                        //播放下一题
                        int index = SelectedIndex;
                        // With tips off, finishing the last question in order reloads nothing and
                        // leaves SelectedIndex unchanged.
                        this.PlayCourseware(PlayMode.Next,false);
                        int questionNumber = 0;
                        // An empty value is written back as "0" without incrementing. Otherwise
                        // the stored number grows by one when the index moved; at the last
                        // question it stays.
                        if (JalnoRen.UI.Client.GlobalState.questionNo != "")
                        {
                            // The stored text comes from timer_Tick or from an earlier pass
                            // through here.
                            questionNumber = Convert.ToInt32(JalnoRen.UI.Client.GlobalState.questionNo);
                            if (SelectedIndex != index)
                            {
                                questionNumber++;
                            }
                        }
                        JalnoRen.UI.Client.GlobalState.questionNo = questionNumber.ToString();
                    }
                }

            }
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 退出程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Closes the whole application, not only the exam.
            Application.Current.Shutdown();

        }
        /// <summary>
        /// 退出考试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExitExam_Click(object sender, RoutedEventArgs e)
        {
            // Ends the exam by shutting down the application, like btnExit_Click.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 查看得分
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewScore_Click(object sender, RoutedEventArgs e)
        {
            if (this.TestSubjects != null && this.TestSubjects.Count > 0)
            {
                // One coloured cell in wrapPanel per question index; wrapPanel must have at least
                // as many TextBlock children as there are questions.
                int n = this.TestSubjects.Count;

                int i = 0;
                for (; i < n; i++)
                {
                    //未练习的题目显示灰色
                    if (!ViewedSubjectIndex.Contains(i))
                    {
                        (wrapPanel.Children[i] as TextBlock).Background = new SolidColorBrush(Colors.DarkGray);
                    }
                    //已经练习的显示绿色和红色
                    else
                    {
                        // PlayCourseware sets IsExamPassing to false before it records an index as
                        // viewed, so each index it added here has a value.
                        if (TestSubjects[i].IsExamPassing.Value)
                        {
                            (wrapPanel.Children[i] as TextBlock).Background = new SolidColorBrush(Colors.Green);
                        }
                        else
                        {
                            (wrapPanel.Children[i] as TextBlock).Background = new SolidColorBrush(Colors.Red);
                        }
                    }

                }
                //如果题目数量小于15，将剩余的几个TextBlock的显示成灰色
                i = n;
                // Cells from index n up to 14 are greyed, 15 cells in total; for example, n = 12
                // greys cells 12 to 14, and n of 15 or more skips this loop.
                for (; i <= 14; i++)
                {
                    (wrapPanel.Children[i] as TextBlock).Background = new SolidColorBrush(Colors.DarkGray);
                }

                // TotalScore receives scores only in TerminateExam, so before the exam ends this
                // shows the 0 set by Initialize.
                this.txtScore.Text = TotalScore.ToString();
                this.scorePanel.Visibility = Visibility.Visible;

            }
        }
        #endregion


        #region 播放控制


        /// <summary>
        /// 播放指定的课件
        /// </summary>
        /// <param name="mode">播放方法</param>
        public void PlayCourseware(PlayMode mode)
        {
            // The public overload shows the start and end messages; only auto-advance passes
            // false.
            this.PlayCourseware(mode,true);
        }

        /// <summary>
        /// 播放指定的课件
        /// </summary>
        /// <param name="mode">播放方法</param>
        /// <param name="showTips">是否显示提示消息</param>
        private void PlayCourseware(PlayMode mode,bool showTips)
        {
            
            // A null or empty list goes straight to TerminateExam.
            if (TestSubjects != null && TestSubjects.Count > 0)
            {
                //播放模式检查
                switch (mode)
                {
                    case PlayMode.Next:
                        // Example with 5 questions: Next from index 3 loads index 4. From index 4
                        // the method returns before loading, so the current courseware keeps
                        // running.
                        if (SelectedIndex < TestSubjects.Count - 1)
                        {
                            SelectedIndex++;
                        }
                        else
                        {
                            if (showTips)
                            {
                                MessageBox.Show(Properties.Resources.Errors_EOF, Properties.Resources.AppTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            return;
                        }
                        break;
                    case PlayMode.Previous:
                        // At index 0 the method returns without reloading.
                        if (SelectedIndex > 0)
                        {
                            SelectedIndex--;
                        }
                        else
                        {
                            if (showTips)
                            {
                                MessageBox.Show(Properties.Resources.Errors_BOF, Properties.Resources.AppTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            return;
                        }
                        break;
                    case PlayMode.Stop:
                        // Stop ends the exam and returns before any load.
                        TerminateExam();
                        return;
                    case PlayMode.Play:
                        // An in-range index is replayed; for example, index 9 with 5 questions
                        // becomes 0.
                        if (SelectedIndex < 0 || SelectedIndex > TestSubjects.Count - 1)
                        {
                            SelectedIndex = 0;
                        }
                        break;
                    default:
                        break;
                } 

                try
                {
                    // The progress window is hidden in the finally block, whether or not the load
                    // succeeds.
                    progressWindow.Show();
                    progressWindow.Process();
                    //设置为未完成题目
                    TestSubjects[SelectedIndex].IsExamPassing = false;
                    //显示当前播放的课件
                    this.controlPanel.TestSubject = TestSubjects[SelectedIndex];
                    //添加到已练习的题目
                    if (!ViewedSubjectIndex.Contains(SelectedIndex))
                    {
                        // Viewed indices are only added and are cleared by Initialize;
                        // btnViewScore_Click uses them to choose between grey and red or green.
                        ViewedSubjectIndex.Add(SelectedIndex);
                    }

                    //从标记题目中去掉当前播放的课件
                    if (this.MarkedSubjectIndex.Contains(SelectedIndex))
                    {
                        // Opening a question removes any mark on it.
                        MarkedSubjectIndex.Remove(SelectedIndex);
                    }

                    //从已完成题目中去掉当前播放的课件
                    if (FinishSubjectIndex.Contains(SelectedIndex))
                    {
                        // Reopening a finished question makes it unfinished again, matching the
                        // IsExamPassing reset above, so it counts toward the score only if it is
                        // finished again.
                        FinishSubjectIndex.Remove(SelectedIndex);
                    }

                    //终止当前正在进行的课件，之后加载课件
                    TerminateCurrentCourseware();
                    //加载课件
                    courseware = CoursewareHelper.GetCoursewareEx(TestSubjects[SelectedIndex].SourceFile, TestSubjects[SelectedIndex].Score,true);
                    // The third argument is always true here, whereas CoursewareTestBoard passes
                    // its TestMode.
                    if (courseware != null)
                    {
                        this.courseContainer.Children.Add(courseware.GetCourseware());
                    }

                }
                finally
                {
                    // There is no catch block, so a load exception reaches the caller after the
                    // progress window is hidden.
                    progressWindow.HideWindow();
                }
            }
            else
            {
                //终止放课件
                this.TerminateExam();
            }
        }

        /// <summary>
        /// 终止当前正在进行的课件
        /// </summary>
        private void TerminateCurrentCourseware()
        {
            //清空课件容器
            courseContainer.Children.Clear();

            //释放课件
            CoursewareHelper.UnloadCourseware(courseware);
            // Drops the reference so that it is not kept after unloading.
            courseware = null;
        }

        /// <summary>
        /// 终止考试操作
        /// </summary>
        public void TerminateExam()
        {
            //终止当前正在进行的课件
            TerminateCurrentCourseware();
            // A new delegate removes each handler from Initialize because delegate equality
            // compares the target and the method.
            CoursewareHelper.TestFinished -= new EventHandler<TestFinishedEventArgs>(CoursewareHelper_TestFinished);
            // After this, CoursewareHelper finishes no longer reach this board until Initialize
            // subscribes again.
            CoursewareHelper.ExceptionOccured -= new EventHandler<Helper.ExceptionEventArgs>(CoursewareHelper_ExceptionOccured);
            

            //关闭Control窗口
            if (controlPanel != null)
            {
                // controlPanel is null only if Initialize never ran.
                controlPanel.CloseWindow();
            }


            //父窗口取得焦点
            ParentWindow.Focus();

            //显示成绩
            foreach (int fIndex in FinishSubjectIndex)    //添加已完成项目分数
            {
                // Only finished questions score. For example, finished scores of 10, 10 and 5 add
                // 25 to TotalScore.
                TotalScore += TestSubjects[fIndex].Score;
            }
            this.examPanel.Visibility = Visibility.Hidden;
            // The end panel replaces the exam panel; the score panel stays hidden until
            // btnViewScore_Click shows it.
            this.endPanel.Visibility = Visibility.Visible;

        }
        #endregion
    }
}
