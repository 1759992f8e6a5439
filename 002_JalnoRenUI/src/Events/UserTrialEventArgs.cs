/*
 * Event data with nothing beyond the EventArgs base.
 */
using System;

namespace JalnoRen.UI.Events
{
    public class UserTrialEventArgs:EventArgs
    {
    }
}
