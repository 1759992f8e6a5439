using System;
using System.Collections.Generic;
using System.Linq;

namespace JalnoRen.Model
{
    /// <summary>
    /// A node of the program tree that root.pkg holds. Every lookup searches this node and all of
    /// its descendants.
    /// </summary>
    [Serializable]
    public class ProgramCategoryModel
    {
        public string Name { get; set; }
        public List<ProgramCategoryModel> Children { get; set; }
        public List<ProgramModel> Programs { get; set; }

        private IEnumerable<ProgramModel> AllPrograms()
        {
            return Programs.Concat(Children.SelectMany(c => c.AllPrograms()));
        }

        /// <summary>
        /// Each course once, however many programs hold it.
        /// </summary>
        public List<Guid> GetCourseUIDs()
        {
            return AllPrograms().SelectMany(p => p.Courses).Select(c => c.CourseUID).Distinct().ToList();
        }

        /// <summary>
        /// Null when no program has that UID.
        /// </summary>
        public ProgramModel GetProgram(Guid programUID)
        {
            return AllPrograms().FirstOrDefault(p => p.UID == programUID);
        }

        /// <summary>
        /// By the licence id (LTCourseModel.UID), as activation answers it; null when none has it.
        /// </summary>
        public LTCourseModel GetCourseByUID(Guid ltCourseUID)
        {
            return AllPrograms().SelectMany(p => p.Courses).FirstOrDefault(c => c.UID == ltCourseUID);
        }

        /// <summary>
        /// Name of the program that holds the licence id; null when none does.
        /// </summary>
        public string GetCourseProgramNameByCourseUID(Guid ltCourseUID)
        {
            ProgramModel program = AllPrograms().FirstOrDefault(p => p.Courses.Any(c => c.UID == ltCourseUID));
            return program == null ? null : program.Name;
        }
    }
}
