using System.Windows.Forms;

namespace Dalledor.Software.IPSwitch
{
    /// <summary>
    /// 带"不再提示"的询问框: 是 returns Yes, 否 returns No.
    /// </summary>
    public partial class ShowCheckedDialogFrm : Form
    {
        /// <param name="optionName">The option that the caller saves NoTip as.</param>
        /// <param name="tip">提示内容</param>
        public ShowCheckedDialogFrm(string optionName, string tip)
        {
            InitializeComponent();
            lblTip.Text = tip;
        }

        /// <summary>
        /// 不再提示
        /// </summary>
        public bool NoTip
        {
            get { return chkNoTip.Checked; }
        }
    }
}
