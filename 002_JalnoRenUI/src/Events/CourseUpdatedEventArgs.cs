/*
 * Event data reporting a course update: a success flag, a message and the CourseModel involved,
 * all set through the constructor and still writable afterwards.
 */
using System;
using JalnoRen.Model;

namespace JalnoRen.UI.Events
{
    public class CourseUpdatedEventArgs : EventArgs
    {
        public CourseModel Course { get; set; }

        public bool Success { get; set; }

        public string Message { get; set; }

        public CourseUpdatedEventArgs(bool success, string message, CourseModel course)
        {
            this.Success = success;
            this.Message = message;
            this.Course = course;
        }
    }
}
