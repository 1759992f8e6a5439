using System.Windows.Controls;
using renledor.Coursewares.Controls;

namespace renledor.Coursewares
{
    /// <summary>
    /// 示例课件的根控件：两个步骤（点击“运行”，输入 notepad）由 StepPanelManager 依次播放，
    /// 最后一步完成后显示 FinalStepPanel。
    /// </summary>
    public partial class RunNotepadControl : UserControl, ICoursewareControl
    {
        private bool _isTestMode;
        private StepPanelManager _stepPanelManager = new StepPanelManager();

        public RunNotepadControl(bool isTestMode)
        {
            _isTestMode = isTestMode;
            InitializeComponent();

            // CoursewareControl is set before FinalStepPanel, which copies IsTestMode from it.
            _stepPanelManager.CoursewareControl = this;
            _stepPanelManager.StepPanels.Add(step1);
            _stepPanelManager.StepPanels.Add(step2);
            _stepPanelManager.FinalStepPanel = finalStep;
            _stepPanelManager.Initialize();

            // 练习模式下显示第一步的提示
            if (!isTestMode)
                step1.TipsHelper.Show();
        }

        public bool IsTestMode
        {
            get { return _isTestMode; }
        }

        public StepPanelManager StepPanelManager
        {
            get { return _stepPanelManager; }
        }
    }
}
