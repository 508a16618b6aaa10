/*
 * A user control whose only child is a text box filling it.
 */
using System.Windows.Forms;

namespace Dalledor.Software.IPSwitch.Components
{
    /// <summary>
    /// 输入IP地址的控件
    /// </summary>
    public partial class IPInputCtrl : UserControl
    {
        public IPInputCtrl()
        {
            InitializeComponent();
        }
    }
}
