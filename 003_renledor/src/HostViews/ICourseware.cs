/*
 * Host view of a courseware. The host-side adapter implements it over the contract, so host code
 * works with plain WPF types.
 */
using System;
using System.Windows;

namespace renledor.HostViews
{
    /// <summary>
    /// 课件插件的宿主视图：宿主（CoursewareHelper及考试板）通过它使用课件
    /// </summary>
    public interface ICourseware
    {
        void Initialize(float score, bool isTestMode);

        event EventHandler<TestFinishedEventArgs> TestFinished;

        FrameworkElement GetCourseware();

        void Unload();
    }
}
