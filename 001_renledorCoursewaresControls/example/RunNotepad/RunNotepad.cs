using System;
using System.AddIn;
using System.Windows;
using renledor.AddInViews;
using renledor.Coursewares.Controls;

namespace renledor.Coursewares
{
    /// <summary>
    /// 示例课件插件。renledor.exe 的 CoursewareHelper 按文件名 RunNotepad.kj 查找
    /// renledor.Coursewares.RunNotepad。
    /// </summary>
    [AddIn("RunNotepad")]
    public class RunNotepad : ICourseware
    {
        private float _score;
        private bool _isTestMode;
        private RunNotepadControl _control;

        public event EventHandler<TestFinishedEventArgs> TestFinished;

        public void Initialize(float score, bool isTestMode)
        {
            _score = score;
            _isTestMode = isTestMode;
        }

        public FrameworkElement GetCourseware()
        {
            if (_control == null)
            {
                _control = new RunNotepadControl(_isTestMode);
                _control.StepPanelManager.FinalStepFinished += StepPanelManager_FinalStepFinished;
            }
            return _control;
        }

        public void Unload()
        {
            // Nothing to release: CoursewareHelper shuts the add-in's AppDomain down after this call.
        }

        private void StepPanelManager_FinalStepFinished(object sender, EventArgs e)
        {
            if (TestFinished != null)
                TestFinished(this, new MyTestFinishedEventArgs(_score));
        }
    }
}
