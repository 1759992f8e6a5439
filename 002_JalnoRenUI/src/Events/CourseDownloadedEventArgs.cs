/*
 * Event data reporting a course download's result: success flag, message and course UID, plus the
 * downloaded model when one is supplied.
 */
using System;
using JalnoRen.Model;

namespace JalnoRen.UI.Events
{
    public class CourseDownloadedEventArgs : EventArgs
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public Guid CourseUID { get; set; }
        public CourseModel Course { get; set; }
        /// <summary>
        /// Course defaults to null when the caller omits it.
        /// </summary>
        public CourseDownloadedEventArgs(bool success,Guid courseUID, string message, CourseModel course=null)
        {
            Message = message;
            Success = success;
            CourseUID = courseUID;
            Course = course;
        }
    }
}
