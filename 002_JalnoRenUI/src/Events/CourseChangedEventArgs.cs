/*
 * Carries a CourseModel to event handlers; the constructor sets it, but the property stays
 * publicly writable.
 */
using System;
using JalnoRen.Model;
using System.Windows;

namespace JalnoRen.UI.Events
{
    public class CourseChangedEventArgs : EventArgs
    {
        public CourseModel Course { get; set; }

        public CourseChangedEventArgs(CourseModel course)
        {
            this.Course = course;
        }

    }
}
