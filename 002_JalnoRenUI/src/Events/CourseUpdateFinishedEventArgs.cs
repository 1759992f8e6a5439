using System;

namespace JalnoRen.UI.Events
{
    /// <summary>
    /// Raised once a course update run ends: whether any course needed updating, and a message.
    /// </summary>
    public class CourseUpdateFinishedEventArgs : EventArgs
    {
        public bool Updated { get; set; }

        public string Message { get; set; }

        public CourseUpdateFinishedEventArgs(bool updated, string message)
        {
            this.Updated = updated;
            this.Message = message;
        }
    }
}
