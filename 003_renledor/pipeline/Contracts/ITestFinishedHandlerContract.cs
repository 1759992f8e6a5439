/*
 * Callback contract the add-in uses to pass a finished courseware's score to the host.
 */
using System.AddIn.Contract;

namespace renledor.Contracts
{
    /// <summary>
    /// 课件完成事件的契约：插件端通过它把成绩交给宿主
    /// </summary>
    public interface ITestFinishedHandlerContract : IContract
    {
        void Handle(float score);
    }
}
