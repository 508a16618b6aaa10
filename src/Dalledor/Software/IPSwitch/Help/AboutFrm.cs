/*
 * Shows an about dialog whose name label is filled with the program name and version.
 */
using System.Windows.Forms;

namespace Dalledor.Software.IPSwitch.Help
{
    /// <summary>
    /// 关于IP转换器
    /// </summary>
    public partial class AboutFrm : Form
    {
        public AboutFrm()
        {
            InitializeComponent();
            lblName.Text = "IP转换器 " + IPUtility.IPSWITCH_VERSION;
        }
    }
}
