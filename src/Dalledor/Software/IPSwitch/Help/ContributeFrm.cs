/*
 * A fixed dialog showing a static message; its one button closes it.
 */
using System.Windows.Forms;

namespace Dalledor.Software.IPSwitch.Help
{
    /// <summary>
    /// 捐助IP转换器
    /// </summary>
    public partial class ContributeFrm : Form
    {
        public ContributeFrm()
        {
            InitializeComponent();
        }
    }
}
