/*
 * Edits one IP profile in place: the constructor copies its fields into the controls, the two
 * check boxes disable the boxes they cover, and OK validates, writes trimmed values back into the
 * same object, adds it to the network's list if that object is not yet there, and saves. An
 * automatic address or DNS is stored as the AUTO marker in IP or DNS1.
 */
using System;
using System.Windows.Forms;

namespace Dalledor.Software.IPSwitch
{
    /// <summary>
    /// 新增或修改一个IP配置. OK adds a new profile to the network's list or changes the given one,
    /// then saves.
    /// </summary>
    public partial class EditIPFrm : Form
    {
        /// <summary>
        /// The marker that IPUtility and IPAdapterController read as automatic.
        /// </summary>
        private const string AUTO = "自动获取";

        private IPEntity _ip;
        private Network _network;

        public EditIPFrm(IPEntity ip, Network network)
        {
            InitializeComponent();
            _ip = ip;
            _network = network;

            txtTitle.Text = ip.Title;
            // Only an exact AUTO value counts as automatic; the marker itself is never shown, so
            // the box is left empty.
            chkAutoIP.Checked = ip.IP == AUTO;
            txtIP.Text = chkAutoIP.Checked ? string.Empty : ip.IP;
            txtMask.Text = ip.Mask;
            txtGateway.Text = ip.Gateway;
            chkAutoDNS.Checked = ip.DNS1 == AUTO;
            txtDNS1.Text = chkAutoDNS.Checked ? string.Empty : ip.DNS1;
            txtDNS2.Text = ip.DNS2;
            // Setting Checked raises CheckedChanged only when the value changes, so the enabled
            // states are applied here for the unchanged case.
            chkAuto_CheckedChanged(null, null);
        }

        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            txtIP.Enabled = txtMask.Enabled = txtGateway.Enabled = !chkAutoIP.Checked;
            txtDNS1.Enabled = txtDNS2.Enabled = !chkAutoDNS.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string error = check();
            if (error != null)
            {
                MessageBox.Show(error, "IP转换器", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _ip.Title = txtTitle.Text.Trim();
            _ip.IP = chkAutoIP.Checked ? AUTO : txtIP.Text.Trim();
            // With automatic IP the previous mask and gateway are kept, not cleared.
            if (!chkAutoIP.Checked)
            {
                _ip.Mask = txtMask.Text.Trim();
                _ip.Gateway = txtGateway.Text.Trim();
            }
            _ip.DNS1 = chkAutoDNS.Checked ? AUTO : txtDNS1.Text.Trim();
            _ip.DNS2 = chkAutoDNS.Checked ? string.Empty : txtDNS2.Text.Trim();
            // Matched by reference, not title, so a renamed profile is updated rather than added
            // twice.
            if (!_network.IPList.Exists(delegate(IPEntity ip) { return ReferenceEquals(ip, _ip); }))
            {
                _network.IPList.Add(_ip);
            }
            // Save compares titles with those last saved, so a rename deletes the old section and
            // adds a new one.
            _network.Save();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns what is wrong, or null. Titles name the INI sections, so they must be unique.
        /// </summary>
        private string check()
        {
            string title = txtTitle.Text.Trim();
            if (title == string.Empty)
            {
                return "请输入名称";
            }
            // Comparing by reference lets an edited profile keep its own title without failing the
            // duplicate check.
            if (_network.IPList.Exists(delegate(IPEntity ip) { return !ReferenceEquals(ip, _ip) && ip.Title == title; }))
            {
                return "此名称的IP设置已经存在，请重新设置。";
            }
            if (!chkAutoIP.Checked)
            {
                if (!IPUtility.IsIPAddress(txtIP.Text.Trim()))
                    return "IP地址不正确";
                if (!IPUtility.IsIPAddress(txtMask.Text.Trim()))
                    return "子网掩码不正确";
                // Gateway and DNS2 may be blank, but a non-blank value must parse.
                if (txtGateway.Text.Trim() != string.Empty && !IPUtility.IsIPAddress(txtGateway.Text.Trim()))
                    return "默认网关不正确";
            }
            if (!chkAutoDNS.Checked)
            {
                if (!IPUtility.IsIPAddress(txtDNS1.Text.Trim()))
                    return "首选DNS不正确";
                if (txtDNS2.Text.Trim() != string.Empty && !IPUtility.IsIPAddress(txtDNS2.Text.Trim()))
                    return "备用DNS不正确";
            }
            return null;
        }
    }
}
