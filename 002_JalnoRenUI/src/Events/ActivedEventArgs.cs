/*
 * Carries the outcome of activating a course to event handlers: whether it succeeded, which course
 * UID it concerned, and a message.
 */
using System;

namespace JalnoRen.UI.Events
{
    public class ActivedEventArgs : EventArgs
    {
        public Guid CourseUID { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }

        public ActivedEventArgs(bool success, Guid courseUID, string message)
        {
            this.Success = success;
            this.CourseUID = courseUID;
            this.Message = message;
        }
    }
}
