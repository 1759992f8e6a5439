/*
 * Static state shared by every caller: Init fills Courses from the program category and its
 * compressed course files, and InitUserRes fills Allowed, so both must run before the lookups and
 * permission checks below. DownloadResIfNot starts a CourseDownloader whose callback swaps the
 * fresh course into Courses and raises CourseChanged, while UpdateCourse swaps a course in
 * directly. Permission checks compare an MD5 hash of user name, code and resource UID against
 * Allowed.
 */
using JalnoRen.Model;
using JalnoRen.UI.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalnoRen.UI.Client
{
    public static class ResMgr
    {
        public static bool InitSuccess = false;
        public static bool InitFinished = false;
        /// <summary>
        /// Null until Init runs; GetCourse, DownloadResIfNot, UpdateCourse and the download
        /// callbacks all read it, so calling them earlier throws.
        /// </summary>
        private static List<CourseModel> _courses;

        public static List<CourseModel> Courses
        {
            get { return ResMgr._courses; }
            set { ResMgr._courses = value; }
        }
        
        /// <summary>
        /// 可访问资源
        /// </summary>
        private static List<string> _allowed;

        /// <summary>
        /// Holds hashes produced by UIHelper.GetMD5Hash, not plain UIDs; null until InitUserRes
        /// assigns the list returned by RegHelper.
        /// </summary>
        public static List<string> Allowed
        {
            get { return ResMgr._allowed; }
            set { ResMgr._allowed = value; }
        }
        private static string _errormessage;

        public static string ErrorMessage
        {
            get { return ResMgr._errormessage; }
            set { ResMgr._errormessage = value; }
        }


        public static void InitUserRes()
        {
            //获取该用户可以看的课程idlist
            Allowed = RegHelper.GetAllowableResources(UIGlobal.UserName);
        }

        public static void Init()
        {
            //从program category模型中获取所有的courseUids

            //加载course到内存
            ProgramCategoryModel root = UIHelper.LoadProgramCategory();

            Courses = new List<CourseModel>();
            ErrorMessage = "";
            // Each UID is loaded from its own file; a null result is recorded in ErrorMessage and
            // skipped, so Courses can end up shorter than courseUIDs.
            List<Guid> courseUIDs = root.GetCourseUIDs();
            foreach (var courseUID in courseUIDs)
            {
                CourseModel course = FileHelper.LoadAndDecompress<CourseModel>(FileHelper.GetCourseFileName(courseUID));
                if (course == null)
                {
                    ErrorMessage = Constants.CannotLoadPartOfCourse;
                }
                else
                    Courses.Add(course);
            }
            // A course file that fails to load does not stop the start: InitSuccess is still set,
            // and ErrorMessage keeps CannotLoadPartOfCourse so callers can tell.
            InitFinished = true;
            InitSuccess = true;

        }

        private static void downloader_CourseDownloaded(object sender, CourseDownloadedEventArgs e)
        {
            if (e.Course == null)
            {
                throw new Exception(Constants.CourseFileMissing);
            }
            Courses.Add(e.Course);

            OnCourseChanged(new CourseChangedEventArgs(e.Course));
        }

        /// <summary>
        /// Throws CourseFileMissing instead of returning null when no loaded course has the UID.
        /// </summary>
        public static CourseModel GetCourse(Guid guid)
        {
            CourseModel course = Courses.FirstOrDefault(p => p.UID == guid);
            if (course == null)
                throw new Exception(Constants.CourseFileMissing);
            return course;
        }

        /// <summary>
        /// 判断用户是否有权限访问某资源
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="mCode"></param>
        /// <param name="uid">资源uid</param>
        /// <returns></returns>
        public static bool IsResAllowed(string userName, string mCode, Guid uid)
        {
            // The key is the plain concatenation of the three strings, e.g. user "u1", code "c"
            // and a Guid give "u1c" followed by the Guid's 36-character hyphenated form, and that
            // exact hash must already be in Allowed.
            string md5Code = UIHelper.GetMD5Hash(userName + mCode + uid.ToString());
            if (Allowed.Contains(md5Code))
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Records the grant in memory, so IsResAllowed sees it at once, and also through
        /// RegHelper.SetUserRes; the in-memory add does not check for duplicates.
        /// </summary>
        public static void SetResAllowed(string userName, string mCode, Guid uid)
        {
            Allowed.Add(UIHelper.GetMD5Hash(userName + mCode + uid.ToString()));
            RegHelper.SetUserRes(uid, userName, mCode);
        }

        public static void DownloadResIfNot(Guid guid)
        {
            CourseModel course = Courses.FirstOrDefault(p => p.UID == guid);
            // A missing course and one whose Downloaded flag is false both start a download;
            // otherwise nothing happens and no event is raised.
            if (course == null || !course.Downloaded)
            {
                CourseDownloader downloader = new CourseDownloader(guid, null, false, false);
                downloader.CourseDownloaded += downloader_CourseDownloaded1;
                downloader.StartDownload();
            }

        }

        public static event EventHandler<CourseChangedEventArgs> CourseChanged;

        private static void OnCourseChanged(CourseChangedEventArgs e)
        {
            EventHandler<CourseChangedEventArgs> handler = CourseChanged;
            if (handler != null)
                handler(null, e);
        }

        private static void downloader_CourseDownloaded1(object sender, CourseDownloadedEventArgs e)
        {
            if (e.Course == null)
            {
                throw new Exception(Constants.CourseFileMissing);
            }
            // Matching uses e.CourseUID, and the replacement is appended, so a refreshed course
            // moves to the end of Courses.
            CourseModel course = Courses.FirstOrDefault(p => p.UID == e.CourseUID);
            if (course == null)
                Courses.Add(e.Course);
            else
            {
                Courses.Remove(course);
                Courses.Add(e.Course);
            }
            OnCourseChanged(new CourseChangedEventArgs(e.Course));
        }


        public static void UpdateCourse(CourseModel course)
        {
            CourseModel old = Courses.FirstOrDefault(p => p.UID == course.UID);
            if (old == null)
                throw new Exception(Constants.UnkownCourseUpdated);
            Courses.Remove(old);
            Courses.Add(course);
            if (UIGlobal.CurrentCourse == old)
                UIGlobal.CurrentCourse = course;
        }


        public static Guid GetLTCourseUID(Guid programUID, Guid courseUID)
        {
            ProgramCategoryModel root = UIHelper.LoadProgramCategory();
            // Searches only the first child category, reloading the category on each call; First
            // throws InvalidOperationException when no LT course has the given course UID.
            ProgramModel program = root.Children[0].GetProgram(programUID);
            LTCourseModel ltcourse = program.Courses.First(e => e.CourseUID == courseUID);
            return ltcourse.UID;
        }
    }
}
