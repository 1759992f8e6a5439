using System;
using System.Collections.Generic;
using System.Linq;
using JalnoRen.Model;

namespace JalnoRen.UI.Model
{
    /// <summary>
    /// One user's progress in one course: a Stair for each question of its papers, stored per user
    /// at FileHelper.GetStairFileName.
    /// </summary>
    [Serializable]
    public class CourseStair
    {
        private static readonly Random _random = new Random();
        private static readonly Dictionary<string, CourseStair> _loaded = new Dictionary<string, CourseStair>();
        private List<Stair> _stairs = new List<Stair>();

        public Guid CourseUID { get; private set; }
        public string CourseName { get; private set; }

        public List<Stair> Stairs
        {
            get { return _stairs; }
        }

        public int TotalQstn
        {
            get { return _stairs.Count; }
        }

        public int QstnTried
        {
            get { return _stairs.Count(s => s.IsTried); }
        }

        public int QstnGrasped
        {
            get { return _stairs.Count(s => s.IsGrasped); }
        }

        /// <summary>
        /// Raised when a stair of this course is answered, marked favourite or peeked.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler StairChanged;

        internal void OnStairChanged()
        {
            EventHandler handler = StairChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The stored progress, or a new one when the user has none yet; read once, so every caller
        /// for the same user and course shares one instance.
        /// </summary>
        public static CourseStair Load(string userName, Guid courseUID)
        {
            string key = userName + "|" + courseUID;
            if (!_loaded.ContainsKey(key))
                _loaded[key] = FileHelper.Load<CourseStair>(FileHelper.GetStairFileName(userName, courseUID)) ?? new CourseStair();
            return _loaded[key];
        }

        public void Save(string userName)
        {
            FileHelper.Save(this, FileHelper.GetStairFileName(userName, CourseUID));
        }

        /// <summary>
        /// Adds a stair for every question of the course that has none yet; kept stairs keep their
        /// records.
        /// </summary>
        public void Init(CourseModel course, string userName)
        {
            CourseUID = course.UID;
            CourseName = course.Name;
            foreach (var paper in course.Papers)
            {
                foreach (var qstn in paper.ListItems.OfType<QstnModel>())
                {
                    if (!_stairs.Any(s => s.Qstn.UID == qstn.UID))
                        _stairs.Add(new Stair(qstn, paper.Title));
                }
            }
            foreach (var stair in _stairs)
                stair.Owner = this;
        }

        /// <summary>
        /// A random stair not yet grasped; null once every one is.
        /// </summary>
        public Stair RandomGetStair()
        {
            List<Stair> left = _stairs.Where(s => !s.IsGrasped).ToList();
            if (left.Count == 0)
                return null;
            return left[_random.Next(left.Count)];
        }
    }
}
