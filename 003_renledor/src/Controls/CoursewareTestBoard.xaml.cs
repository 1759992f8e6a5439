/*
 * Runs a list of TestSubject questions one at a time inside gridTestContainer, in either practice
 * or test mode, and raises TestFinished when the run ends. Initialize must be called first: it
 * resets TotalScore, shows or hides imgInfo according to TestMode, and subscribes to the static
 * CoursewareHelper events. PlayCourseware moves SelectedIndex, marks the question as opened,
 * unloads the previous courseware and loads the new one through CoursewareHelper.GetCoursewareEx.
 * When CoursewareHelper reports a finished question, the handler switches to the UI thread, marks
 * the question passed for the current mode and, with AutoPlay, advances without messages.
 * TerminateTesting unloads the courseware, unsubscribes and raises TestFinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.AddIn.Pipeline;
using renledor.HostViews;
using renledor.Forms;
using renledor.Helper;
using renledorDB.Model;

namespace renledor.Controls
{
    /// <summary>
    /// CoursewareTestBoard.xaml 的交互逻辑
    /// </summary>
    public partial class CoursewareTestBoard : UserControl
    {
        /// <summary>
        /// Created once in the constructor and reused for every load; PlayCourseware shows it
        /// before loading and hides it in a finally block.
        /// </summary>
        ProgressWindow progressWindow = null;
        /// <summary>
        /// Holds the courseware that is currently loaded. Each PlayCourseware replaces it, and
        /// TerminateCurrentCourseware sets it back to null.
        /// </summary>
        ICourseware courseware = null;
        public event EventHandler TestFinished;

        /// <summary>
        /// 触发完成课件测试事件
        /// </summary>
        /// <param name="sender">事件发送方对象</param>
        /// <param name="e">事件参数</param>
        protected void OnTestFinished(object sender, EventArgs e)
        {
            // With no subscribers the event field is null, and invoking it would throw a
            // NullReferenceException.
            if (TestFinished != null)
            {
                this.TestFinished(sender, e);
            }
        }

       
        #region 依赖属性、属性访问器

        /// <summary>
        /// 课件列表
        /// </summary>
        public static readonly DependencyProperty TestSubjectsProperty 
            = DependencyProperty.Register("TestSubjects", typeof(IList<TestSubject>), typeof(CoursewareTestBoard));

        /// <summary>
        /// 当前播放的课件的索引
        /// </summary>
        public int SelectedIndex
        {
            // This is a plain property, so changing it redraws nothing. PlayCourseware corrects an
            // out-of-range value only in Play mode; Next and Previous expect it to be in range
            // already.
            get;
            set;
        }

        /// <summary>
        /// 考试总成绩
        /// </summary>
        public float TotalScore
        {
            get;
            set;
        }

        /// <summary>
        /// 连续播放
        /// </summary>
        public bool AutoPlay
        {
            // When true, a finished question moves on to the next one, and no end-of-list message
            // is shown at the last question.
            get;
            set;
        }

        /// <summary>
        /// 测验模式
        /// </summary>
        public bool TestMode
        {
            // Chooses whether IsTestPassing or IsPracticePassing is set, hides imgInfo when true,
            // and is passed to GetCoursewareEx for every load.
            get;
            set;
        }

        /// <summary>
        /// 课件列表
        /// </summary>
        public IList<TestSubject> TestSubjects
        {
            get
            {
                // The list is backed by TestSubjectsProperty so it can be bound. The cast gives
                // null while nothing has been set, and the null checks elsewhere handle that case.
                return (IList<TestSubject>)GetValue(TestSubjectsProperty);
            }
            set
            {
                SetValue(TestSubjectsProperty, value);
            }
        }
        #endregion

        #region Constructors 构造函数
        public CoursewareTestBoard()
        {
            InitializeComponent();
            progressWindow = new ProgressWindow();
        }
        #endregion

        #region 通用函数与方法
        /// <summary>
        /// Must run before PlayCourseware so that the finish handler is attached. Calling it twice
        /// without TerminateTesting in between adds each handler twice, and one finish would then
        /// be handled twice.
        /// </summary>
        public void Initialize()
        {
            TotalScore = 0;
            if (this.TestMode)
            {
                imgInfo.Visibility = Visibility.Hidden;
            }
            else
            {
                imgInfo.Visibility = Visibility.Visible;
            }
            // These are static events, so CoursewareHelper keeps a reference to this control until
            // TerminateTesting removes both handlers.
            CoursewareHelper.TestFinished += new EventHandler<TestFinishedEventArgs>(CoursewareHelper_TestFinished);
            CoursewareHelper.ExceptionOccured += new EventHandler<Helper.ExceptionEventArgs>(CoursewareHelper_ExceptionOccured);
            
        }

        /// <summary>
        /// 处理CoursewareHelper_ExceptionOccured事件
        /// </summary>
        /// <param name="sender">事件发送方的对象</param>
        /// <param name="e">事件参数</param>
        private void CoursewareHelper_ExceptionOccured(object sender, Helper.ExceptionEventArgs e)
        {
            // Queues the handling on this control's Dispatcher, so the message box runs on the UI
            // thread no matter which thread raised the event. BeginInvoke returns without waiting.
            Dispatcher.BeginInvoke(new EventHandler<Helper.ExceptionEventArgs>(OnCoursewareHelperExceptionOccured), sender, e);
        }
        /// <summary>
        /// 处理CoursewareHelper_TestFinished事件
        /// </summary>
        /// <param name="sender">事件发送方的对象</param>
        /// <param name="e">事件参数</param>
        private void CoursewareHelper_TestFinished(object sender, TestFinishedEventArgs e)
        {
            // Same marshalling as above, so the handler can safely touch TestSubjects and the grid
            // controls.
            Dispatcher.BeginInvoke(new EventHandler<TestFinishedEventArgs>(OnCoursewareHelperTestFinished), sender, e);
        }
        /// <summary>
        /// 处理答题发生错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCoursewareHelperExceptionOccured(object sender, Helper.ExceptionEventArgs e)
        {
            // Only reports the error. The current courseware stays loaded and SelectedIndex does
            // not change.
            MessageBox.Show(e.Exception.Message, Properties.Resources.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// 处理CoursewareHelper_TestFinished事件
        /// </summary>
        /// <param name="sender">事件发送方的对象</param>
        /// <param name="e">事件参数</param>
        private void OnCoursewareHelperTestFinished(object sender, TestFinishedEventArgs e)
        {
            // This runs before any auto-advance, so SelectedIndex still points at the question
            // that just finished.
            if (TestSubjects != null && TestSubjects.Count > 0)
            {
                //答卷练习模式下不计题目成绩
                if (this.TestMode)
                {
                    // PlayCourseware set this flag to false when the question was opened; it
                    // becomes true here.
                    this.TestSubjects[SelectedIndex].IsTestPassing = true;
                }
                else
                {
                    // In practice mode only the practice flag changes, so the test result of the
                    // same question is left as it was.
                    this.TestSubjects[SelectedIndex].IsPracticePassing = true;
                }
                //如果是连续播放
                if (this.AutoPlay)
                {
                    //播放下一题
                    this.PlayCourseware(PlayMode.Next,false);
                }
            }
        }
        #endregion


        /// <summary>
        /// 结束考试  显示成绩页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, RoutedEventArgs e)
        {
            // Ends the run at once, even when some questions were never opened.
            this.TerminateTesting();

        }

        #region 播放控制

        /// <summary>
        /// 下一题》》
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Uses the public overload, so at the last question the Errors_EOF message appears and
            // nothing reloads.
            this.PlayCourseware(Helper.PlayMode.Next);
        }

        /// <summary>
        /// 上一题《《
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            this.PlayCourseware(Helper.PlayMode.Previous);
        }

        /// <summary>
        /// 播放指定的课件
        /// </summary>
        /// <param name="mode">播放方法</param>
        public void PlayCourseware(Helper.PlayMode mode)
        {
            // The public overload always shows tips. Only the auto-advance after a finished
            // question passes false.
            this.PlayCourseware(mode, true);
        }

        /// <summary>
        /// 播放指定的课件
        /// </summary>
        /// <param name="mode">播放方法</param>
        /// <param name="showTips">是否显示提示消息</param>
        private void PlayCourseware(Helper.PlayMode mode,bool showTips)
        {
            // A null or empty list ends the run immediately, so a board opened with no questions
            // raises TestFinished straight away.
            if (TestSubjects != null && TestSubjects.Count > 0)
            {
                //播放模式检查
                switch (mode)
                {
                    case PlayMode.Next:
                        // Example with 5 subjects: Next from index 3 loads index 4. From index 4
                        // the method returns before loading, so the running courseware is left
                        // untouched.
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
                        // At index 0 the method returns before loading, in the same way as Next
                        // does at the end.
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
                        // Ends the run and returns before any load is attempted.
                        TerminateTesting();
                        return;
                    case PlayMode.Play:
                        // An in-range index is kept, so Play reloads the current question. An
                        // out-of-range index is reset; for example, index 7 with 5 subjects
                        // becomes 0.
                        if (SelectedIndex < 0 || SelectedIndex > TestSubjects.Count - 1)
                        {
                            SelectedIndex = 0;
                        }
                        break;
                    default:
                        // Any other mode loads the current index without moving it.
                        break;
                } 

                try
                {
                    progressWindow.Show();
                    progressWindow.Process();

                    //显示题号及要求 
                    this.gridTestBoard.DataContext = TestSubjects[SelectedIndex];
                    if (this.TestMode)
                    {
                        // Null means the question was never opened. Setting it to false marks it
                        // as opened but not passed, while an earlier true is kept, so revisiting a
                        // question does not clear its pass.
                        if (!TestSubjects[SelectedIndex].IsTestPassing.HasValue)
                        {
                            TestSubjects[SelectedIndex].IsTestPassing = false;
                        }
                    }
                    else
                    {
                        if (!TestSubjects[SelectedIndex].IsPracticePassing.HasValue)
                        {
                            TestSubjects[SelectedIndex].IsPracticePassing = false;
                        }
                    }

                    // The display is 1-based. For example, index 2 of 10 questions shows as
                    // question 3 of 10.
                    txtTitle.Text = string.Format("第{0}题/共{1}道题", SelectedIndex + 1, TestSubjects.Count);

                    //终止当前正在进行的课件，之后加载课件
                    TerminateCurrentCourseware();
                    //加载课件
                    courseware = CoursewareHelper.GetCoursewareEx(TestSubjects[SelectedIndex].SourceFile, TestSubjects[SelectedIndex].Score, TestMode);
                    // When GetCoursewareEx returns null, the container stays empty because
                    // TerminateCurrentCourseware has already cleared it.
                    if (courseware != null)
                    {
                        this.gridTestContainer.Children.Add(courseware.GetCourseware());
                    }

                }
                catch (Exception exp)
                {
                    // Load errors appear as a warning, but SelectedIndex and the title have
                    // already moved to the new question.
                    MessageBox.Show("运行课件时发生异常:\r\n" + "错误信息:" + exp.Message, "发生异常", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                finally
                {
                    // Runs on both success and failure, so the progress window never stays open.
                    progressWindow.HideWindow();
                }
            }
            else
            {
                // Reached only when the list is null or empty.
                this.TerminateTesting();
            }
        }

        /// <summary>
        /// 终止当前正在进行的课件
        /// </summary>
        private void TerminateCurrentCourseware()
        {
            //清空课件容器
            gridTestContainer.Children.Clear();

            //释放课件
            CoursewareHelper.UnloadCourseware(courseware);
            // Drops the reference after unloading, so the next TerminateCurrentCourseware passes
            // null rather than the unloaded instance.
            courseware = null;

        }

        /// <summary>
        /// 终止放课件操作
        /// </summary>
        private void TerminateTesting()
        {
            //终止当前正在进行的课件
            TerminateCurrentCourseware();
            // Pairs with the subscriptions in Initialize. After this, finishes reported by
            // CoursewareHelper no longer reach this control until Initialize runs again.
            CoursewareHelper.TestFinished -= new EventHandler<TestFinishedEventArgs>(CoursewareHelper_TestFinished);
            CoursewareHelper.ExceptionOccured -= new EventHandler<Helper.ExceptionEventArgs>(CoursewareHelper_ExceptionOccured);
            //触发完成课件测试事件
            OnTestFinished(this, new EventArgs());
        }

        #endregion
    }
}
