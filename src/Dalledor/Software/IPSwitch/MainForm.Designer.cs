namespace Dalledor.Software.IPSwitch
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnChange = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.notify = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextNotify = new System.Windows.Forms.ContextMenu();
            this.listIP = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.menu_Main = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menu_NewIP = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menu_Exit = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mi_Imports = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menu_Options = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.miContribute = new System.Windows.Forms.MenuItem();
            this.mi_feedback = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mi_upgradelog = new System.Windows.Forms.MenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_Msg = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_CurrentIP = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tsNetworkType = new System.Windows.Forms.ToolTip(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnPClose = new System.Windows.Forms.Button();
            this.btnPChange = new System.Windows.Forms.Button();
            this.btnPSave = new System.Windows.Forms.Button();
            this.btnPDel = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ipInputCtrl1 = new Dalledor.Software.IPSwitch.Components.IPInputCtrl();
            this.listProxy = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChange
            // 
            this.btnChange.Enabled = false;
            this.btnChange.Location = new System.Drawing.Point(251, 9);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(63, 23);
            this.btnChange.TabIndex = 2;
            this.btnChange.Text = "转换(&W)";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(252, 62);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(63, 23);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // notify
            // 
            this.notify.ContextMenu = this.contextNotify;
            this.notify.Icon = ((System.Drawing.Icon)(resources.GetObject("notify.Icon")));
            this.notify.Text = "IP转换器";
            this.notify.Visible = true;
            this.notify.DoubleClick += new System.EventHandler(this.notify_DoubleClick);
            // 
            // contextNotify
            // 
            this.contextNotify.Popup += new System.EventHandler(this.contextNotify_Popup);
            // 
            // listIP
            // 
            this.listIP.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listIP.FullRowSelect = true;
            this.listIP.HideSelection = false;
            this.listIP.Location = new System.Drawing.Point(5, 26);
            this.listIP.MultiSelect = false;
            this.listIP.Name = "listIP";
            this.listIP.Size = new System.Drawing.Size(240, 207);
            this.listIP.TabIndex = 4;
            this.listIP.UseCompatibleStateImageBehavior = false;
            this.listIP.View = System.Windows.Forms.View.Details;
            this.listIP.SelectedIndexChanged += new System.EventHandler(this.listIP_SelectedIndexChanged);
            this.listIP.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listIP_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "IP";
            this.columnHeader2.Width = 100;
            // 
            // menu_Main
            // 
            this.menu_Main.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem3,
            this.menuItem5});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menu_NewIP,
            this.menuItem2,
            this.menu_Exit});
            this.menuItem1.Text = "文件(&F)";
            // 
            // menu_NewIP
            // 
            this.menu_NewIP.Index = 0;
            this.menu_NewIP.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.menu_NewIP.Text = "新增IP(&N)...";
            this.menu_NewIP.Click += new System.EventHandler(this.menu_NewIP_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // menu_Exit
            // 
            this.menu_Exit.Index = 2;
            this.menu_Exit.Text = "退出(&X)";
            this.menu_Exit.Click += new System.EventHandler(this.menu_Exit_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mi_Imports,
            this.menuItem4,
            this.menu_Options});
            this.menuItem3.Text = "工具(&T)";
            // 
            // mi_Imports
            // 
            this.mi_Imports.Index = 0;
            this.mi_Imports.Text = "1.0版IP配置导入(&I)...";
            this.mi_Imports.Visible = false;
            this.mi_Imports.Click += new System.EventHandler(this.mi_Imports_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "-";
            // 
            // menu_Options
            // 
            this.menu_Options.Index = 2;
            this.menu_Options.Text = "选项(&O)";
            this.menu_Options.Click += new System.EventHandler(this.menu_Options_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miContribute,
            this.mi_feedback,
            this.menuItem7,
            this.menuItem6,
            this.mi_upgradelog});
            this.menuItem5.Text = "帮助(&H)";
            // 
            // miContribute
            // 
            this.miContribute.Index = 0;
            this.miContribute.Text = "捐助IP转换器(&C)...";
            this.miContribute.Click += new System.EventHandler(this.miContribute_Click);
            // 
            // mi_feedback
            // 
            this.mi_feedback.Index = 1;
            this.mi_feedback.Text = "问题反馈(&Q)";
            this.mi_feedback.Click += new System.EventHandler(this.mi_feedback_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 2;
            this.menuItem7.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 3;
            this.menuItem6.Text = "关于IP转换器(&A)...";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // mi_upgradelog
            // 
            this.mi_upgradelog.Index = 4;
            this.mi_upgradelog.Text = "更新日志";
            this.mi_upgradelog.Click += new System.EventHandler(this.mi_upgradelog_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl_Msg,
            this.tssl_CurrentIP});
            this.statusStrip1.Location = new System.Drawing.Point(0, 283);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(344, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssl_Msg
            // 
            this.tssl_Msg.AutoSize = false;
            this.tssl_Msg.Name = "tssl_Msg";
            this.tssl_Msg.Size = new System.Drawing.Size(120, 17);
            this.tssl_Msg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tssl_CurrentIP
            // 
            this.tssl_CurrentIP.Name = "tssl_CurrentIP";
            this.tssl_CurrentIP.Size = new System.Drawing.Size(0, 17);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(252, 35);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(63, 23);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.Text = "修改(&E)";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(5, 6);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(240, 21);
            this.cmbType.TabIndex = 7;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // tabMain
            // 
            this.tabMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Controls.Add(this.tabPage2);
            this.tabMain.Location = new System.Drawing.Point(3, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(329, 280);
            this.tabMain.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cmbType);
            this.tabPage1.Controls.Add(this.btnChange);
            this.tabPage1.Controls.Add(this.btnUpdate);
            this.tabPage1.Controls.Add(this.btnDel);
            this.tabPage1.Controls.Add(this.listIP);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(321, 254);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "IP列表";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tsNetworkType
            // 
            this.tsNetworkType.AutomaticDelay = 1000;
            this.tsNetworkType.AutoPopDelay = 10000;
            this.tsNetworkType.InitialDelay = 1000;
            this.tsNetworkType.IsBalloon = true;
            this.tsNetworkType.ReshowDelay = 800;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnPClose);
            this.tabPage2.Controls.Add(this.btnPChange);
            this.tabPage2.Controls.Add(this.btnPSave);
            this.tabPage2.Controls.Add(this.btnPDel);
            this.tabPage2.Controls.Add(this.textBox1);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.ipInputCtrl1);
            this.tabPage2.Controls.Add(this.listProxy);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(321, 254);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "代理服务器列表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnPClose
            // 
            this.btnPClose.Enabled = false;
            this.btnPClose.Location = new System.Drawing.Point(251, 35);
            this.btnPClose.Name = "btnPClose";
            this.btnPClose.Size = new System.Drawing.Size(63, 21);
            this.btnPClose.TabIndex = 13;
            this.btnPClose.Text = "关闭代理";
            this.btnPClose.Click += new System.EventHandler(this.btnPClose_Click);
            // 
            // btnPChange
            // 
            this.btnPChange.Enabled = false;
            this.btnPChange.Location = new System.Drawing.Point(251, 9);
            this.btnPChange.Name = "btnPChange";
            this.btnPChange.Size = new System.Drawing.Size(63, 21);
            this.btnPChange.TabIndex = 10;
            this.btnPChange.Text = "启用代理";
            this.btnPChange.Click += new System.EventHandler(this.btnPChange_Click);
            // 
            // btnPSave
            // 
            this.btnPSave.Location = new System.Drawing.Point(251, 62);
            this.btnPSave.Name = "btnPSave";
            this.btnPSave.Size = new System.Drawing.Size(63, 22);
            this.btnPSave.TabIndex = 12;
            this.btnPSave.Text = "保存";
            this.btnPSave.UseVisualStyleBackColor = true;
            this.btnPSave.Click += new System.EventHandler(this.btnPSave_Click);
            // 
            // btnPDel
            // 
            this.btnPDel.Location = new System.Drawing.Point(251, 89);
            this.btnPDel.Name = "btnPDel";
            this.btnPDel.Size = new System.Drawing.Size(63, 22);
            this.btnPDel.TabIndex = 11;
            this.btnPDel.Text = "删除";
            this.btnPDel.Click += new System.EventHandler(this.btnPDel_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(208, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(37, 20);
            this.textBox1.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(165, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "端口号";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "代理IP";
            // 
            // ipInputCtrl1
            // 
            this.ipInputCtrl1.Location = new System.Drawing.Point(46, 3);
            this.ipInputCtrl1.Name = "ipInputCtrl1";
            this.ipInputCtrl1.Size = new System.Drawing.Size(118, 23);
            this.ipInputCtrl1.TabIndex = 6;
            // 
            // listProxy
            // 
            this.listProxy.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listProxy.FullRowSelect = true;
            this.listProxy.HideSelection = false;
            this.listProxy.Location = new System.Drawing.Point(5, 26);
            this.listProxy.MultiSelect = false;
            this.listProxy.Name = "listProxy";
            this.listProxy.Size = new System.Drawing.Size(240, 207);
            this.listProxy.TabIndex = 5;
            this.listProxy.UseCompatibleStateImageBehavior = false;
            this.listProxy.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "IP";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "端口号";
            this.columnHeader4.Width = 100;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(344, 305);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.menu_Main;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IP转换器2.0";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Closed += new System.EventHandler(this.MainForm_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.NotifyIcon notify;
        private System.Windows.Forms.ContextMenu contextNotify;
        private System.Windows.Forms.ListView listIP;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.MainMenu menu_Main;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menu_Exit;
        private System.Windows.Forms.MenuItem menu_NewIP;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menu_Options;

        private System.Windows.Forms.ToolStripStatusLabel tssl_Msg;
        private System.Windows.Forms.ToolStripStatusLabel tssl_CurrentIP;

        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.MenuItem mi_feedback;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolTip tsNetworkType;
        private System.Windows.Forms.MenuItem miContribute;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem mi_upgradelog;
        private System.Windows.Forms.MenuItem mi_Imports;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listProxy;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private Dalledor.Software.IPSwitch.Components.IPInputCtrl ipInputCtrl1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPChange;
        private System.Windows.Forms.Button btnPSave;
        private System.Windows.Forms.Button btnPDel;
        private System.Windows.Forms.Button btnPClose;
    }
}
