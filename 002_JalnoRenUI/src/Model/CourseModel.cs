using System;
using System.Collections.Generic;

namespace JalnoRen.Model
{
    /// <summary>
    /// One course, as a .crs file holds it: its papers and the version the server compares.
    /// </summary>
    [Serializable]
    public class CourseModel
    {
        public Guid UID { get; set; }
        public string Name { get; set; }
        public Guid VersionUID { get; set; }
        public bool Downloaded { get; set; }
        public List<PaperModel> Papers { get; set; }
    }
}
