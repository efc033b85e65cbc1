namespace CardReaderManageForm
{
    partial class RetroactiveEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dtpRTDate = new System.Windows.Forms.DateTimePicker();
            this.dtpRTTime = new System.Windows.Forms.DateTimePicker();
            this.gbService = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtnDate = new System.Windows.Forms.RadioButton();
            this.rbtnService = new System.Windows.Forms.RadioButton();
            this.flpnlDetail = new System.Windows.Forms.FlowLayoutPanel();
            this.dgvService = new System.Windows.Forms.DataGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rtxtReason = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.picClear = new System.Windows.Forms.PictureBox();
            this.lblSeek = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.dgvPerson = new System.Windows.Forms.DataGridView();
            this.ckbService = new System.Windows.Forms.CheckBox();
            this.groupBox3.SuspendLayout();
            this.gbService.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvService)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerson)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Image = global::CardReaderManageForm.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(438, 368);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 9;
            this.btnSave.Tag = "Save";
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::CardReaderManageForm.Properties.Resources.error2_16;
            this.btnCancel.Location = new System.Drawing.Point(519, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(8, 368);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 11;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dtpRTDate);
            this.groupBox3.Controls.Add(this.dtpRTTime);
            this.groupBox3.Location = new System.Drawing.Point(276, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(318, 46);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "RetroactiveDate";
            this.groupBox3.Text = "补签日期";
            // 
            // dtpRTDate
            // 
            this.dtpRTDate.CustomFormat = "yyyy-MM-dd dddd";
            this.dtpRTDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRTDate.Location = new System.Drawing.Point(73, 16);
            this.dtpRTDate.Name = "dtpRTDate";
            this.dtpRTDate.Size = new System.Drawing.Size(159, 21);
            this.dtpRTDate.TabIndex = 21;
            this.dtpRTDate.Value = new System.DateTime(2016, 8, 3, 0, 0, 0, 0);
            // 
            // dtpRTTime
            // 
            this.dtpRTTime.CustomFormat = "HH:mm";
            this.dtpRTTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRTTime.Location = new System.Drawing.Point(240, 16);
            this.dtpRTTime.Name = "dtpRTTime";
            this.dtpRTTime.ShowUpDown = true;
            this.dtpRTTime.Size = new System.Drawing.Size(64, 21);
            this.dtpRTTime.TabIndex = 23;
            this.dtpRTTime.Value = new System.DateTime(2016, 5, 11, 8, 0, 0, 0);
            // 
            // gbService
            // 
            this.gbService.Controls.Add(this.groupBox2);
            this.gbService.Controls.Add(this.flpnlDetail);
            this.gbService.Controls.Add(this.dgvService);
            this.gbService.Enabled = false;
            this.gbService.Location = new System.Drawing.Point(276, 137);
            this.gbService.Name = "gbService";
            this.gbService.Size = new System.Drawing.Size(318, 223);
            this.gbService.TabIndex = 31;
            this.gbService.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtnDate);
            this.groupBox2.Controls.Add(this.rbtnService);
            this.groupBox2.Location = new System.Drawing.Point(6, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(306, 33);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // rbtnDate
            // 
            this.rbtnDate.AutoSize = true;
            this.rbtnDate.Location = new System.Drawing.Point(188, 11);
            this.rbtnDate.Name = "rbtnDate";
            this.rbtnDate.Size = new System.Drawing.Size(47, 16);
            this.rbtnDate.TabIndex = 1;
            this.rbtnDate.Tag = "Time";
            this.rbtnDate.Text = "时间";
            this.rbtnDate.UseVisualStyleBackColor = true;
            this.rbtnDate.CheckedChanged += new System.EventHandler(this.rbtnDate_CheckedChanged);
            // 
            // rbtnService
            // 
            this.rbtnService.AutoSize = true;
            this.rbtnService.Checked = true;
            this.rbtnService.Location = new System.Drawing.Point(43, 11);
            this.rbtnService.Name = "rbtnService";
            this.rbtnService.Size = new System.Drawing.Size(47, 16);
            this.rbtnService.TabIndex = 0;
            this.rbtnService.TabStop = true;
            this.rbtnService.Tag = "Services";
            this.rbtnService.Text = "班次";
            this.rbtnService.UseVisualStyleBackColor = true;
            this.rbtnService.CheckedChanged += new System.EventHandler(this.rbtnService_CheckedChanged);
            // 
            // flpnlDetail
            // 
            this.flpnlDetail.BackColor = System.Drawing.SystemColors.Control;
            this.flpnlDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpnlDetail.Location = new System.Drawing.Point(194, 45);
            this.flpnlDetail.Name = "flpnlDetail";
            this.flpnlDetail.Size = new System.Drawing.Size(118, 171);
            this.flpnlDetail.TabIndex = 1;
            // 
            // dgvService
            // 
            this.dgvService.AllowUserToResizeRows = false;
            this.dgvService.BackgroundColor = System.Drawing.Color.White;
            this.dgvService.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvService.Location = new System.Drawing.Point(6, 45);
            this.dgvService.Name = "dgvService";
            this.dgvService.RowHeadersVisible = false;
            this.dgvService.RowTemplate.Height = 23;
            this.dgvService.Size = new System.Drawing.Size(182, 171);
            this.dgvService.TabIndex = 0;
            this.dgvService.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvService_CellMouseClick);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rtxtReason);
            this.groupBox5.Location = new System.Drawing.Point(276, 61);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(318, 69);
            this.groupBox5.TabIndex = 32;
            this.groupBox5.TabStop = false;
            this.groupBox5.Tag = "RetroactiveReason";
            this.groupBox5.Text = "原因";
            // 
            // rtxtReason
            // 
            this.rtxtReason.Location = new System.Drawing.Point(34, 20);
            this.rtxtReason.Multiline = true;
            this.rtxtReason.Name = "rtxtReason";
            this.rtxtReason.Size = new System.Drawing.Size(270, 42);
            this.rtxtReason.TabIndex = 18;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.picClear);
            this.groupBox4.Controls.Add(this.lblSeek);
            this.groupBox4.Controls.Add(this.txtFind);
            this.groupBox4.Controls.Add(this.dgvPerson);
            this.groupBox4.Location = new System.Drawing.Point(10, 9);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(260, 351);
            this.groupBox4.TabIndex = 30;
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "PersonInfo";
            this.groupBox4.Text = "人员选择";
            // 
            // picClear
            // 
            this.picClear.BackColor = System.Drawing.Color.White;
            this.picClear.Image = global::CardReaderManageForm.Properties.Resources.cancel_16;
            this.picClear.Location = new System.Drawing.Point(234, 17);
            this.picClear.Name = "picClear";
            this.picClear.Size = new System.Drawing.Size(16, 16);
            this.picClear.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClear.TabIndex = 46;
            this.picClear.TabStop = false;
            this.picClear.Click += new System.EventHandler(this.picClear_Click);
            // 
            // lblSeek
            // 
            this.lblSeek.AutoSize = true;
            this.lblSeek.BackColor = System.Drawing.Color.White;
            this.lblSeek.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblSeek.Location = new System.Drawing.Point(11, 19);
            this.lblSeek.Name = "lblSeek";
            this.lblSeek.Size = new System.Drawing.Size(47, 12);
            this.lblSeek.TabIndex = 45;
            this.lblSeek.Tag = "SearchDetail";
            this.lblSeek.Text = "查找...";
            // 
            // txtFind
            // 
            this.txtFind.Location = new System.Drawing.Point(6, 15);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(248, 21);
            this.txtFind.TabIndex = 44;
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // dgvPerson
            // 
            this.dgvPerson.AllowUserToResizeRows = false;
            this.dgvPerson.BackgroundColor = System.Drawing.Color.White;
            this.dgvPerson.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPerson.Location = new System.Drawing.Point(6, 38);
            this.dgvPerson.Name = "dgvPerson";
            this.dgvPerson.RowHeadersVisible = false;
            this.dgvPerson.Size = new System.Drawing.Size(248, 307);
            this.dgvPerson.TabIndex = 0;
            this.dgvPerson.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPerson_CellMouseClick);
            this.dgvPerson.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPerson_CellValueChanged);
            // 
            // ckbService
            // 
            this.ckbService.AutoSize = true;
            this.ckbService.Location = new System.Drawing.Point(287, 134);
            this.ckbService.Name = "ckbService";
            this.ckbService.Size = new System.Drawing.Size(96, 16);
            this.ckbService.TabIndex = 34;
            this.ckbService.Tag = "ServiceChangeRetroactive";
            this.ckbService.Text = "选择班次补签";
            this.ckbService.UseVisualStyleBackColor = true;
            this.ckbService.CheckedChanged += new System.EventHandler(this.ckbService_CheckedChanged);
            // 
            // RetroactiveEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(605, 400);
            this.Controls.Add(this.ckbService);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbService);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RetroactiveEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "RetroactiveRecord";
            this.Text = "补签记录";
            this.Load += new System.EventHandler(this.RetroactiveEditForm_Load);
            this.groupBox3.ResumeLayout(false);
            this.gbService.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvService)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerson)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DateTimePicker dtpRTDate;
        private System.Windows.Forms.DateTimePicker dtpRTTime;
        private System.Windows.Forms.GroupBox gbService;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtnDate;
        private System.Windows.Forms.RadioButton rbtnService;
        private System.Windows.Forms.FlowLayoutPanel flpnlDetail;
        private System.Windows.Forms.DataGridView dgvService;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox rtxtReason;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox picClear;
        private System.Windows.Forms.Label lblSeek;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.DataGridView dgvPerson;
        private System.Windows.Forms.CheckBox ckbService;
    }
}
