/*
 * Contract that crosses the host/add-in boundary for one courseware. Its UI travels as an
 * INativeHandleContract, and scores come back through a handler contract.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace renledor.Contracts
{
    /// <summary>
    /// 课件插件的契约：宿主与课件之间跨越边界的部分，界面以INativeHandleContract传递
    /// </summary>
    [AddInContract]
    public interface ICoursewareContract : IContract
    {
        void Initialize(float score, bool isTestMode);

        void AddTestFinishedHandler(ITestFinishedHandlerContract handler);

        INativeHandleContract GetCourseware();

        void Unload();
    }
}
