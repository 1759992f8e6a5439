/*
 * Main window that picks its board from the mode argument. "practice" and "test" host a
 * CoursewareTestBoard that starts playing once loaded and shuts down the application when it
 * finishes; any other value hosts an ExamBoard. Both boards get the same subjects, read from
 * subjects.txt, before Initialize is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using JalnoRen.UI;
using renledor.Controls;
using renledor.Helper;
using renledorDB.Model;

namespace renledor
{
    /// <summary>
    /// 主窗口：承载考试板（ExamBoard）或练习／测验板（CoursewareTestBoard）
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow(string mode)
        {
            InitializeComponent();
            Title = Properties.Resources.AppTitle;

            // The subjects are read before either board is built, so a missing or malformed
            // subjects.txt throws here, in the constructor.
            IList<TestSubject> subjects = LoadTestSubjects();
            if (mode == "practice" || mode == "test")
            {
                CoursewareTestBoard board = new CoursewareTestBoard();
                board.TestSubjects = subjects;
                board.TestMode = mode == "test";
                board.AutoPlay = true;
                //练习／测验结束时退出程序
                board.TestFinished += delegate { Application.Current.Shutdown(); };
                Content = board;
                // Initialize runs after TestSubjects, TestMode, AutoPlay and Content are set.
                board.Initialize();
                // Playback waits for Loaded, so the board is in the visual tree before it starts.
                Loaded += delegate { board.PlayCourseware(PlayMode.Play); };
            }
            else
            {
                ExamBoard board = new ExamBoard();
                board.ParentWindow = this;
                board.TestSubjects = subjects;
                board.AutoPlay = true;
                Content = board;
                board.Initialize();
            }
        }

        /// <summary>
        /// 读取课件目录下的subjects.txt：每行一题，课件文件名、分数、要求以Tab分隔
        /// </summary>
        private static IList<TestSubject> LoadTestSubjects()
        {
            string file = Path.Combine(Path.Combine(FileHelper.AppDataPath, "Coursewares"), "subjects.txt");
            List<TestSubject> subjects = new List<TestSubject>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim() == "")
                {
                    continue;
                }
                // A line with fewer than three tab-separated fields throws when it is indexed, and
                // extra fields are ignored. For example, "a.dll\t2.5\tdo X" gives SourceFile
                // a.dll, Score 2.5 and Request "do X".
                string[] fields = line.Split('\t');
                TestSubject subject = new TestSubject();
                subject.SourceFile = fields[0];
                // The invariant culture makes "2.5" parse the same way whatever the machine's
                // locale.
                subject.Score = float.Parse(fields[1], CultureInfo.InvariantCulture);
                subject.Request = fields[2];
                subjects.Add(subject);
            }
            return subjects;
        }
    }
}
