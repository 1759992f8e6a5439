using System;

namespace JalnoRen.Model
{
    /// <summary>
    /// A course as licensed in one program. UID is the licence id that activation grants;
    /// CourseUID names the course file.
    /// </summary>
    [Serializable]
    public class LTCourseModel
    {
        public Guid UID { get; set; }
        public Guid CourseUID { get; set; }
        public string Name { get; set; }
    }
}
