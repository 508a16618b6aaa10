/*
 * Edits two options: the tray setting lives in Network and is written by Save, while autorun is
 * read and written through IPUtility directly.
 */
using System;
using System.Windows.Forms;

namespace Dalledor.Software.IPSwitch
{
    /// <summary>
    /// 选项: 最小化到系统托盘 and 开机自动运行; OK saves both.
    /// </summary>
    public partial class OptionFrm : Form
    {
        private Network _network;

        public OptionFrm(Network network)
        {
            InitializeComponent();
            _network = network;
            chkMinNotify.Checked = network.MinNotify;
            chkAutoRun.Checked = IPUtility.Instance.GetWinRunningValue();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _network.MinNotify = chkMinNotify.Checked;
            // Save writes the whole profile list as well, not only the options.
            _network.Save();
            IPUtility.Instance.SettingWinRunning(chkAutoRun.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
