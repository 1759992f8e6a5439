/*
 * Event arguments carrying one integer step, set by the constructor and writable by handlers
 * through CancelStep.
 */
using System;

namespace renledor.Coursewares.Controls.StepPanels
{
    public class CancelEventArgs : EventArgs
    {
        private int _cancelStep; 

        public int CancelStep
        {
            get { return _cancelStep; }
            set { _cancelStep = value; }
        }

        public  CancelEventArgs(int cancelStep)
	    {
            _cancelStep = cancelStep;
	    }

    }
}
