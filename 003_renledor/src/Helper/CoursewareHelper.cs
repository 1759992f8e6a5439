/*
 * Loads courseware add-ins through the System.AddIn pipeline from the app data folder, and unloads
 * them. The static constructor rebuilds the add-in store once, before either method runs.
 * GetCoursewareEx resolves the file, falling back to a default courseware file. It then builds an
 * add-in name, activates the first matching token in full trust, initializes it and forwards its
 * TestFinished to the static event. Failures are never thrown to the caller: they are raised
 * through ExceptionOccured, and GetCoursewareEx then returns null.
 */
using System;
using System.IO;
using System.AddIn.Hosting;
using renledor.HostViews;
using JalnoRen.UI;

namespace renledor.Helper
{
    class CoursewareHelper
    {
        //AddInStore Cache最大数目
        const int MaxAddInCache = 5;

        const int extentLength = 3;
        /// <summary>
        /// Shared static state, overwritten on every call that reaches the name-building step.
        /// </summary>
        static string CoursewaresNamespace = "";
        static string appPath = JalnoRen.UI.FileHelper.AppDataPath;
        static string coursewarePath = Path.Combine(appPath, "Coursewares");

        #region 课件通用事件

        public static event EventHandler<TestFinishedEventArgs> TestFinished;
        public static event EventHandler<ExceptionEventArgs> ExceptionOccured;

        protected static void OnTestFinished(object sender, TestFinishedEventArgs e)
        {
            if (TestFinished != null)
            {
                TestFinished(sender, e);
            }
        }


        protected static void OnExceptionOccured(Exception ex)
        {
            if (ExceptionOccured != null)
            {
                // Sender is always null here, so handlers identify the error only through the
                // event args.
                ExceptionOccured(null, new ExceptionEventArgs(ex));
            }
        }
        #endregion

        #region 静态构造 init
        static CoursewareHelper()
        {
            // Updates the pipeline store under appPath so FindAddIn below can see newly added
            // add-ins.
            AddInStore.Rebuild(appPath);

        }
        #endregion
        /// <summary>
        /// 创建课件
        /// </summary>
        /// <param name="fileName">课件文件名</param>
        /// <returns></returns>
        public static ICourseware GetCoursewareEx(string fileName, float score, bool isTestMode)
        {

            try
            {
                // A null or empty fileName yields the folder path plus a backslash, which is not a
                // file, so the default courseware is tried.
                string fileFullName = coursewarePath + @"\" + fileName;
                bool UsedDefaultCourseware = false;
                if (!File.Exists(fileFullName))
                {
                    fileFullName = Path.Combine(coursewarePath, "galsatra.TIKU.kj");
                    UsedDefaultCourseware = true;
                    if (!File.Exists(fileFullName))
                    {
                        // Caught below, reported through ExceptionOccured, and the method returns
                        // null.
                        throw new FileNotFoundException("未找到该课件!");
                    }
                }
                // With an empty name the default file may exist yet nothing is activated, so null
                // is returned without any event.
                if (!string.IsNullOrEmpty(fileName))
                {
                    if (!UsedDefaultCourseware)
                    {
                        CoursewaresNamespace = "renledor.Coursewares.";
                    }
                    else
                    {
                        // The add-in name still uses the requested fileName, not the default
                        // file's name.
                        CoursewaresNamespace = "galsatra.TIKU.";
                    }
                    string addInName = CoursewaresNamespace +
                        fileName.Split('.')[0];
                    // The add-in name is the namespace plus the part of fileName before its first
                    // dot, e.g. "Exam.kj" gives "renledor.Coursewares.Exam".
                    var tokens = AddInStore.FindAddIn(typeof(ICourseware), appPath, fileFullName, addInName);

                    //check 
                    if (tokens.Count > 0)
                    {
                        // Only the first match is used when several add-ins share the name.
                        var courseware = tokens[0].Activate<ICourseware>(AddInSecurityLevel.FullTrust);
                        courseware.Initialize(score, isTestMode);
                        // Forwards the add-in's results with the courseware as sender.
                        courseware.TestFinished += OnTestFinished;
                        return courseware;
                    }
                }
            }
            catch (Exception ex)
            {
                //错误信息传递到调用窗口，以信息传递动态输出。
                OnExceptionOccured(ex);
            }
            return null;
        }

        public static void UnloadCourseware(ICourseware courseware)
        {
            try
            {
                if (courseware != null)
                {
                    // The controller is looked up first, then the add-in's own Unload runs before
                    // Shutdown ends it.
                    var controller = AddInController.GetAddInController(courseware);
                    courseware.Unload();
                    controller.Shutdown();
                    courseware = null;
                }
            }
            catch (Exception ex)
            {
                OnExceptionOccured(ex);
            }
        }
    }
}
