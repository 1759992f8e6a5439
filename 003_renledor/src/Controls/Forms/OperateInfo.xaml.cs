/*
 * Code-behind of the operating-instructions dialog; it only loads its XAML.
 */
namespace renledor.Controls.Forms {
    using System.Windows;
    /// <summary>
    /// 操作说明对话框
    /// </summary>
    public partial class OperateInfo : Window {
        public OperateInfo() {
            InitializeComponent();
        }
    }
}
