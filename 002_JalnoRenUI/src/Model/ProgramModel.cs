using System;
using System.Collections.Generic;

namespace JalnoRen.Model
{
    /// <summary>
    /// An exam program and the licensable courses it holds.
    /// </summary>
    [Serializable]
    public class ProgramModel
    {
        public Guid UID { get; set; }
        public string Name { get; set; }
        public List<LTCourseModel> Courses { get; set; }
    }
}
