namespace Dalledor.Software.IPSwitch
{
    partial class EditIPFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.chkAutoIP = new System.Windows.Forms.CheckBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.lblMask = new System.Windows.Forms.Label();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.lblGateway = new System.Windows.Forms.Label();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.chkAutoDNS = new System.Windows.Forms.CheckBox();
            this.lblDNS1 = new System.Windows.Forms.Label();
            this.txtDNS1 = new System.Windows.Forms.TextBox();
            this.lblDNS2 = new System.Windows.Forms.Label();
            this.txtDNS2 = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(60, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "名称:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(90, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(190, 21);
            this.txtTitle.TabIndex = 1;
            // 
            // chkAutoIP
            // 
            this.chkAutoIP.AutoSize = true;
            this.chkAutoIP.Location = new System.Drawing.Point(12, 44);
            this.chkAutoIP.Name = "chkAutoIP";
            this.chkAutoIP.Size = new System.Drawing.Size(120, 16);
            this.chkAutoIP.TabIndex = 2;
            this.chkAutoIP.Text = "自动获得IP地址";
            this.chkAutoIP.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(12, 71);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(60, 12);
            this.lblIP.TabIndex = 3;
            this.lblIP.Text = "IP地址:";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(90, 68);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(190, 21);
            this.txtIP.TabIndex = 4;
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(12, 98);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(60, 12);
            this.lblMask.TabIndex = 5;
            this.lblMask.Text = "子网掩码:";
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point(90, 95);
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size(190, 21);
            this.txtMask.TabIndex = 6;
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Location = new System.Drawing.Point(12, 125);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(60, 12);
            this.lblGateway.TabIndex = 7;
            this.lblGateway.Text = "默认网关:";
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(90, 122);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(190, 21);
            this.txtGateway.TabIndex = 8;
            // 
            // chkAutoDNS
            // 
            this.chkAutoDNS.AutoSize = true;
            this.chkAutoDNS.Location = new System.Drawing.Point(12, 154);
            this.chkAutoDNS.Name = "chkAutoDNS";
            this.chkAutoDNS.Size = new System.Drawing.Size(162, 16);
            this.chkAutoDNS.TabIndex = 9;
            this.chkAutoDNS.Text = "自动获得DNS服务器地址";
            this.chkAutoDNS.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // lblDNS1
            // 
            this.lblDNS1.AutoSize = true;
            this.lblDNS1.Location = new System.Drawing.Point(12, 181);
            this.lblDNS1.Name = "lblDNS1";
            this.lblDNS1.Size = new System.Drawing.Size(60, 12);
            this.lblDNS1.TabIndex = 10;
            this.lblDNS1.Text = "首选DNS:";
            // 
            // txtDNS1
            // 
            this.txtDNS1.Location = new System.Drawing.Point(90, 178);
            this.txtDNS1.Name = "txtDNS1";
            this.txtDNS1.Size = new System.Drawing.Size(190, 21);
            this.txtDNS1.TabIndex = 11;
            // 
            // lblDNS2
            // 
            this.lblDNS2.AutoSize = true;
            this.lblDNS2.Location = new System.Drawing.Point(12, 208);
            this.lblDNS2.Name = "lblDNS2";
            this.lblDNS2.Size = new System.Drawing.Size(60, 12);
            this.lblDNS2.TabIndex = 12;
            this.lblDNS2.Text = "备用DNS:";
            // 
            // txtDNS2
            // 
            this.txtDNS2.Location = new System.Drawing.Point(90, 205);
            this.txtDNS2.Name = "txtDNS2";
            this.txtDNS2.Size = new System.Drawing.Size(190, 21);
            this.txtDNS2.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Location = new System.Drawing.Point(124, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(205, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            // 
            // EditIPFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 275);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IP设置";
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtDNS2);
            this.Controls.Add(this.lblDNS2);
            this.Controls.Add(this.txtDNS1);
            this.Controls.Add(this.lblDNS1);
            this.Controls.Add(this.chkAutoDNS);
            this.Controls.Add(this.txtGateway);
            this.Controls.Add(this.lblGateway);
            this.Controls.Add(this.txtMask);
            this.Controls.Add(this.lblMask);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.chkAutoIP);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblTitle);
            this.Name = "EditIPFrm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.CheckBox chkAutoIP;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label lblMask;
        private System.Windows.Forms.TextBox txtMask;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.CheckBox chkAutoDNS;
        private System.Windows.Forms.Label lblDNS1;
        private System.Windows.Forms.TextBox txtDNS1;
        private System.Windows.Forms.Label lblDNS2;
        private System.Windows.Forms.TextBox txtDNS2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
