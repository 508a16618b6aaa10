/*
 * Small WinForms helpers: an application context that ends the program when a given form closes,
 * and a list-view item and a menu item that each carry the IPEntity they were built from.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace Dalledor.Software.IPSwitch
{
    /// <summary>
    /// 关闭主窗体时退出程序
    /// new HideOnStartupApplicationContext(app)
    /// </summary>
    class HideOnStartupApplicationContext : ApplicationContext
    {
        Form mainFormInternal;

        /// <summary>
        /// The form is kept but not assigned to MainForm, so running this context does not show it.
        /// Only the Closed handler ties the form to the program's lifetime.
        /// </summary>
        public HideOnStartupApplicationContext(Form mainForm)
        {
            this.mainFormInternal = mainForm;
            mainFormInternal.Closed += new EventHandler(mainFormInternal_Closed);
        }

        void mainFormInternal_Closed(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }

    #region []class IPListViewItem
    public class IPListViewItem : ListViewItem
    {
        private IPEntity _item;
        public IPListViewItem()
        {
        }

        /// <summary>
        /// The first column shows the title and the second the IP. A Started entry begins checked,
        /// in bold underline.
        /// </summary>
        public IPListViewItem(IPEntity item)
            : base(item.Title)
        {
            Checked = item.State == IPSwitchStates.Started;
            if (Checked)
            {
                MakeBold(true);
            }
            SubItems.Add(item.IP);
            _item = item;
        }

        /// <summary>
        /// Replaces Font with bold underlined text or plain regular text, keeping the current
        /// family and size.
        /// </summary>
        public void MakeBold(bool bold)
        {
            if (bold)
            {
                Font = new System.Drawing.Font(Font.FontFamily.Name, Font.Size, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            }
            else
            {
                Font = new System.Drawing.Font(Font.FontFamily.Name, Font.Size, System.Drawing.FontStyle.Regular);
            }
        }

        public IPEntity IPEntity
        {
            get { return _item; }
        }
    }
    #endregion

    #region []class IPListMenuItem
    /// <summary>
    /// Menu entry labelled with the title. It keeps its IPEntity so a click handler can read the
    /// chosen entry from the sender.
    /// </summary>
    public class IPListMenuItem : MenuItem
    {
        private IPEntity _item;
        public IPListMenuItem(IPEntity item, EventHandler onClick)
            : base(item.Title, onClick)
        {
            _item = item;
        }

        public IPEntity IPEntity
        {
            get { return _item; }
        }
    }

    #endregion
}
