namespace CardReaderManageForm
{
    partial class PersonRegisterFingerForm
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbFinger = new System.Windows.Forms.TabControl();
            this.tabDevice = new System.Windows.Forms.TabPage();
            this.lblDeviceMessage = new System.Windows.Forms.Label();
            this.btnEndRegister = new System.Windows.Forms.Button();
            this.btnStartRegiter = new System.Windows.Forms.Button();
            this.cobDevice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabFinger = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnRegiter = new System.Windows.Forms.Button();
            this.picBoxThree = new System.Windows.Forms.PictureBox();
            this.picBoxTwo = new System.Windows.Forms.PictureBox();
            this.picBoxOne = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbtnNo = new System.Windows.Forms.RadioButton();
            this.rdbtnYes = new System.Windows.Forms.RadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSaveMessage = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.tbFinger.SuspendLayout();
            this.tabDevice.SuspendLayout();
            this.tabFinger.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOne)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbFinger);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(7, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(361, 225);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "RegisterSetUp";
            this.groupBox1.Text = "登记设置";
            // 
            // tbFinger
            // 
            this.tbFinger.Controls.Add(this.tabDevice);
            this.tbFinger.Controls.Add(this.tabFinger);
            this.tbFinger.Location = new System.Drawing.Point(6, 59);
            this.tbFinger.Name = "tbFinger";
            this.tbFinger.SelectedIndex = 0;
            this.tbFinger.Size = new System.Drawing.Size(348, 160);
            this.tbFinger.TabIndex = 4;
            // 
            // tabDevice
            // 
            this.tabDevice.BackColor = System.Drawing.SystemColors.Control;
            this.tabDevice.Controls.Add(this.lblDeviceMessage);
            this.tabDevice.Controls.Add(this.btnEndRegister);
            this.tabDevice.Controls.Add(this.btnStartRegiter);
            this.tabDevice.Controls.Add(this.cobDevice);
            this.tabDevice.Controls.Add(this.label2);
            this.tabDevice.Location = new System.Drawing.Point(4, 22);
            this.tabDevice.Name = "tabDevice";
            this.tabDevice.Padding = new System.Windows.Forms.Padding(3);
            this.tabDevice.Size = new System.Drawing.Size(340, 134);
            this.tabDevice.TabIndex = 0;
            this.tabDevice.Tag = "DeviceRegister";
            this.tabDevice.Text = "设备登记";
            // 
            // lblDeviceMessage
            // 
            this.lblDeviceMessage.AutoSize = true;
            this.lblDeviceMessage.ForeColor = System.Drawing.Color.Red;
            this.lblDeviceMessage.Location = new System.Drawing.Point(82, 110);
            this.lblDeviceMessage.Name = "lblDeviceMessage";
            this.lblDeviceMessage.Size = new System.Drawing.Size(0, 12);
            this.lblDeviceMessage.TabIndex = 4;
            // 
            // btnEndRegister
            // 
            this.btnEndRegister.Location = new System.Drawing.Point(210, 68);
            this.btnEndRegister.Name = "btnEndRegister";
            this.btnEndRegister.Size = new System.Drawing.Size(92, 35);
            this.btnEndRegister.TabIndex = 3;
            this.btnEndRegister.Tag = "EndRegister";
            this.btnEndRegister.Text = "获取指纹";
            this.btnEndRegister.UseVisualStyleBackColor = true;
            this.btnEndRegister.Click += new System.EventHandler(this.btnEndRegister_Click);
            // 
            // btnStartRegiter
            // 
            this.btnStartRegiter.Location = new System.Drawing.Point(82, 68);
            this.btnStartRegiter.Name = "btnStartRegiter";
            this.btnStartRegiter.Size = new System.Drawing.Size(92, 35);
            this.btnStartRegiter.TabIndex = 2;
            this.btnStartRegiter.Tag = "StartRegiter";
            this.btnStartRegiter.Text = "开始登记";
            this.btnStartRegiter.UseVisualStyleBackColor = true;
            this.btnStartRegiter.Click += new System.EventHandler(this.btnStartRegiter_Click);
            // 
            // cobDevice
            // 
            this.cobDevice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cobDevice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cobDevice.Font = new System.Drawing.Font("新宋体", 11F);
            this.cobDevice.FormattingEnabled = true;
            this.cobDevice.Location = new System.Drawing.Point(82, 29);
            this.cobDevice.Name = "cobDevice";
            this.cobDevice.Size = new System.Drawing.Size(220, 23);
            this.cobDevice.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Tag = "SelectDevice";
            this.label2.Text = "选择设备：";
            // 
            // tabFinger
            // 
            this.tabFinger.BackColor = System.Drawing.SystemColors.Control;
            this.tabFinger.Controls.Add(this.groupBox3);
            this.tabFinger.Location = new System.Drawing.Point(4, 22);
            this.tabFinger.Name = "tabFinger";
            this.tabFinger.Padding = new System.Windows.Forms.Padding(3);
            this.tabFinger.Size = new System.Drawing.Size(340, 134);
            this.tabFinger.TabIndex = 1;
            this.tabFinger.Tag = "FinDevRegister";
            this.tabFinger.Text = "指纹仪登记";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblMessage);
            this.groupBox3.Controls.Add(this.btnRegiter);
            this.groupBox3.Controls.Add(this.picBoxThree);
            this.groupBox3.Controls.Add(this.picBoxTwo);
            this.groupBox3.Controls.Add(this.picBoxOne);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(312, 119);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(17, 18);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 4;
            // 
            // btnRegiter
            // 
            this.btnRegiter.Location = new System.Drawing.Point(239, 36);
            this.btnRegiter.Name = "btnRegiter";
            this.btnRegiter.Size = new System.Drawing.Size(67, 64);
            this.btnRegiter.TabIndex = 3;
            this.btnRegiter.Tag = "RegiterSet";
            this.btnRegiter.Text = "登记";
            this.btnRegiter.UseVisualStyleBackColor = true;
            this.btnRegiter.Click += new System.EventHandler(this.btnRegiter_Click);
            // 
            // picBoxThree
            // 
            this.picBoxThree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBoxThree.Image = global::CardReaderManageForm.Properties.Resources.FingerOne;
            this.picBoxThree.Location = new System.Drawing.Point(157, 36);
            this.picBoxThree.Name = "picBoxThree";
            this.picBoxThree.Size = new System.Drawing.Size(57, 64);
            this.picBoxThree.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxThree.TabIndex = 2;
            this.picBoxThree.TabStop = false;
            // 
            // picBoxTwo
            // 
            this.picBoxTwo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBoxTwo.Image = global::CardReaderManageForm.Properties.Resources.FingerOne;
            this.picBoxTwo.Location = new System.Drawing.Point(86, 36);
            this.picBoxTwo.Name = "picBoxTwo";
            this.picBoxTwo.Size = new System.Drawing.Size(57, 64);
            this.picBoxTwo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxTwo.TabIndex = 1;
            this.picBoxTwo.TabStop = false;
            // 
            // picBoxOne
            // 
            this.picBoxOne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBoxOne.Image = global::CardReaderManageForm.Properties.Resources.FingerOne;
            this.picBoxOne.Location = new System.Drawing.Point(15, 36);
            this.picBoxOne.Name = "picBoxOne";
            this.picBoxOne.Size = new System.Drawing.Size(57, 64);
            this.picBoxOne.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxOne.TabIndex = 0;
            this.picBoxOne.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.rdbtnNo);
            this.groupBox2.Controls.Add(this.rdbtnYes);
            this.groupBox2.Location = new System.Drawing.Point(6, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(348, 41);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Tag = "IFDuress";
            this.label1.Text = "是否胁迫：";
            // 
            // rdbtnNo
            // 
            this.rdbtnNo.AutoSize = true;
            this.rdbtnNo.Checked = true;
            this.rdbtnNo.Location = new System.Drawing.Point(219, 17);
            this.rdbtnNo.Name = "rdbtnNo";
            this.rdbtnNo.Size = new System.Drawing.Size(35, 16);
            this.rdbtnNo.TabIndex = 2;
            this.rdbtnNo.TabStop = true;
            this.rdbtnNo.Tag = "No";
            this.rdbtnNo.Text = "否";
            this.rdbtnNo.UseVisualStyleBackColor = true;
            // 
            // rdbtnYes
            // 
            this.rdbtnYes.AutoSize = true;
            this.rdbtnYes.Location = new System.Drawing.Point(131, 17);
            this.rdbtnYes.Name = "rdbtnYes";
            this.rdbtnYes.Size = new System.Drawing.Size(35, 16);
            this.rdbtnYes.TabIndex = 1;
            this.rdbtnYes.Tag = "Yes";
            this.rdbtnYes.Text = "是";
            this.rdbtnYes.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::CardReaderManageForm.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(212, 254);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 1;
            this.btnSave.Tag = "Save";
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::CardReaderManageForm.Properties.Resources.error2_16;
            this.btnClose.Location = new System.Drawing.Point(293, 254);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Tag = "Close";
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSaveMessage
            // 
            this.lblSaveMessage.AutoSize = true;
            this.lblSaveMessage.ForeColor = System.Drawing.Color.Red;
            this.lblSaveMessage.Location = new System.Drawing.Point(7, 238);
            this.lblSaveMessage.Name = "lblSaveMessage";
            this.lblSaveMessage.Size = new System.Drawing.Size(0, 12);
            this.lblSaveMessage.TabIndex = 3;
            // 
            // PersonRegisterFingerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 286);
            this.Controls.Add(this.lblSaveMessage);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PersonRegisterFingerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Person";
            this.Text = "人员指纹登记";
            this.Load += new System.EventHandler(this.PersonRegisterFingerForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.tbFinger.ResumeLayout(false);
            this.tabDevice.ResumeLayout(false);
            this.tabDevice.PerformLayout();
            this.tabFinger.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOne)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbtnNo;
        private System.Windows.Forms.RadioButton rdbtnYes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnRegiter;
        private System.Windows.Forms.PictureBox picBoxThree;
        private System.Windows.Forms.PictureBox picBoxTwo;
        private System.Windows.Forms.PictureBox picBoxOne;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblSaveMessage;
        private System.Windows.Forms.TabControl tbFinger;
        private System.Windows.Forms.TabPage tabDevice;
        private System.Windows.Forms.TabPage tabFinger;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnEndRegister;
        private System.Windows.Forms.Button btnStartRegiter;
        private System.Windows.Forms.ComboBox cobDevice;
        private System.Windows.Forms.Label lblDeviceMessage;
    }
}
