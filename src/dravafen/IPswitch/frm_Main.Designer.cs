namespace dravafen.IPswitch
{
    partial class frm_Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mi_0_Quit = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_1_About = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_expCurConfig = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_FileName = new System.Windows.Forms.TextBox();
            this.lbx_ExistIPConfig = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_DelCurConfig = new System.Windows.Forms.Button();
            this.btn_impCurConfig = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cms_About = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_Quit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_0_Quit,
            this.mi_1_About});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mi_0_Quit
            // 
            this.mi_0_Quit.Name = "mi_0_Quit";
            resources.ApplyResources(this.mi_0_Quit, "mi_0_Quit");
            this.mi_0_Quit.Click += new System.EventHandler(this.mi_0_Quit_Click);
            // 
            // mi_1_About
            // 
            this.mi_1_About.Name = "mi_1_About";
            resources.ApplyResources(this.mi_1_About, "mi_1_About");
            this.mi_1_About.Click += new System.EventHandler(this.mi_1_About_Click);
            // 
            // btn_expCurConfig
            // 
            resources.ApplyResources(this.btn_expCurConfig, "btn_expCurConfig");
            this.btn_expCurConfig.Name = "btn_expCurConfig";
            this.btn_expCurConfig.UseVisualStyleBackColor = true;
            this.btn_expCurConfig.Click += new System.EventHandler(this.btn_expCurConfig_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txt_FileName
            // 
            resources.ApplyResources(this.txt_FileName, "txt_FileName");
            this.txt_FileName.Name = "txt_FileName";
            this.txt_FileName.TextChanged += new System.EventHandler(this.txt_FileName_TextChanged);
            // 
            // lbx_ExistIPConfig
            // 
            this.lbx_ExistIPConfig.FormattingEnabled = true;
            resources.ApplyResources(this.lbx_ExistIPConfig, "lbx_ExistIPConfig");
            this.lbx_ExistIPConfig.Name = "lbx_ExistIPConfig";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_DelCurConfig);
            this.groupBox1.Controls.Add(this.lbx_ExistIPConfig);
            this.groupBox1.Controls.Add(this.btn_impCurConfig);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btn_DelCurConfig
            // 
            resources.ApplyResources(this.btn_DelCurConfig, "btn_DelCurConfig");
            this.btn_DelCurConfig.Name = "btn_DelCurConfig";
            this.btn_DelCurConfig.UseVisualStyleBackColor = true;
            this.btn_DelCurConfig.Click += new System.EventHandler(this.btn_DelCurConfig_Click);
            // 
            // btn_impCurConfig
            // 
            resources.ApplyResources(this.btn_impCurConfig, "btn_impCurConfig");
            this.btn_impCurConfig.Name = "btn_impCurConfig";
            this.btn_impCurConfig.UseVisualStyleBackColor = true;
            this.btn_impCurConfig.Click += new System.EventHandler(this.btn_impCurConfig_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btn_expCurConfig);
            this.groupBox2.Controls.Add(this.txt_FileName);
            this.groupBox2.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Name = "label2";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.ContextMenuStrip = this.cms;
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_About,
            this.cms_Quit});
            this.cms.Name = "contextMenuStrip1";
            resources.ApplyResources(this.cms, "cms");
            // 
            // cms_About
            // 
            this.cms_About.Name = "cms_About";
            resources.ApplyResources(this.cms_About, "cms_About");
            this.cms_About.Click += new System.EventHandler(this.cms_About_Click);
            // 
            // cms_Quit
            // 
            this.cms_Quit.Name = "cms_Quit";
            resources.ApplyResources(this.cms_Quit, "cms_Quit");
            this.cms_Quit.Click += new System.EventHandler(this.cms_Quit_Click);
            // 
            // frm_Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_Main";
            this.ShowInTaskbar = false;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mi_0_Quit;
        private System.Windows.Forms.ToolStripMenuItem mi_1_About;
        private System.Windows.Forms.Button btn_expCurConfig;
        private System.Windows.Forms.TextBox txt_FileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_impCurConfig;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lbx_ExistIPConfig;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn_DelCurConfig;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip cms;
        private System.Windows.Forms.ToolStripMenuItem cms_Quit;
        private System.Windows.Forms.ToolStripMenuItem cms_About;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;

    }
}
