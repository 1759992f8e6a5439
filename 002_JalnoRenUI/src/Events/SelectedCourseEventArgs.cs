/*
 * Carries an exam library UID and a course UID, set by the constructor and still writable
 * afterwards.
 */
using System;

namespace JalnoRen.UI.Events
{
    public class SelectedCourseEventArgs : EventArgs
    {
        public Guid ExamLibraryUID { get; set; }
        public Guid CourseUID { get; set; }

        public SelectedCourseEventArgs(Guid libUID, Guid courseUID)
        {
            ExamLibraryUID = libUID;
            CourseUID = courseUID;
        }
    }
}
