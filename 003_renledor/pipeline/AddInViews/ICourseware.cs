/*
 * What a courseware add-in implements, so the pipeline can initialize it, show its UI, report its
 * score and unload it.
 */
using System;
using System.AddIn.Pipeline;
using System.Windows;

namespace renledor.AddInViews
{
    /// <summary>
    /// 课件插件的插件端视图：课件实现它，宿主通过管道调用它
    /// </summary>
    [AddInBase]
    public interface ICourseware
    {
        void Initialize(float score, bool isTestMode);

        event EventHandler<TestFinishedEventArgs> TestFinished;

        FrameworkElement GetCourseware();

        void Unload();
    }
}
