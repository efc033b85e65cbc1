namespace CardReaderManageForm
{
    partial class GateAGInfoForm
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
            this.gbTZ = new System.Windows.Forms.GroupBox();
            this.dgvTZ = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.nudTZNo = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTZName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTZRemark = new System.Windows.Forms.TextBox();
            this.dgvTZDetail = new System.Windows.Forms.DataGridView();
            this.btnTZNew = new System.Windows.Forms.Button();
            this.btnTZSave = new System.Windows.Forms.Button();
            this.btnTZDel = new System.Windows.Forms.Button();
            this.gbAG = new System.Windows.Forms.GroupBox();
            this.dgvAG = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.nudAGNo = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAGName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAGRemark = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cobTZ1 = new System.Windows.Forms.ComboBox();
            this.cobTZ2 = new System.Windows.Forms.ComboBox();
            this.cobTZ3 = new System.Windows.Forms.ComboBox();
            this.btnAGNew = new System.Windows.Forms.Button();
            this.btnAGSave = new System.Windows.Forms.Button();
            this.btnAGDel = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTZNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTZDetail)).BeginInit();
            this.gbAG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAGNo)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTZ
            // 
            this.gbTZ.Controls.Add(this.dgvTZ);
            this.gbTZ.Controls.Add(this.label1);
            this.gbTZ.Controls.Add(this.nudTZNo);
            this.gbTZ.Controls.Add(this.label2);
            this.gbTZ.Controls.Add(this.txtTZName);
            this.gbTZ.Controls.Add(this.label3);
            this.gbTZ.Controls.Add(this.txtTZRemark);
            this.gbTZ.Controls.Add(this.dgvTZDetail);
            this.gbTZ.Controls.Add(this.btnTZNew);
            this.gbTZ.Controls.Add(this.btnTZSave);
            this.gbTZ.Controls.Add(this.btnTZDel);
            this.gbTZ.Location = new System.Drawing.Point(12, 8);
            this.gbTZ.Name = "gbTZ";
            this.gbTZ.Size = new System.Drawing.Size(380, 500);
            this.gbTZ.TabIndex = 0;
            this.gbTZ.TabStop = false;
            this.gbTZ.Tag = "TimeZone";
            this.gbTZ.Text = "时间段";
            // 
            // dgvTZ
            // 
            this.dgvTZ.AllowUserToAddRows = false;
            this.dgvTZ.AllowUserToDeleteRows = false;
            this.dgvTZ.BackgroundColor = System.Drawing.Color.White;
            this.dgvTZ.Location = new System.Drawing.Point(10, 20);
            this.dgvTZ.Name = "dgvTZ";
            this.dgvTZ.ReadOnly = true;
            this.dgvTZ.RowHeadersVisible = false;
            this.dgvTZ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTZ.Size = new System.Drawing.Size(360, 150);
            this.dgvTZ.TabIndex = 0;
            this.dgvTZ.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTZ_CellClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Tag = "Number";
            this.label1.Text = "编号";
            // 
            // nudTZNo
            // 
            this.nudTZNo.Location = new System.Drawing.Point(90, 180);
            this.nudTZNo.Maximum = new decimal(new int[] { 51, 0, 0, 0 });
            this.nudTZNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTZNo.Name = "nudTZNo";
            this.nudTZNo.Size = new System.Drawing.Size(60, 21);
            this.nudTZNo.TabIndex = 2;
            this.nudTZNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 212);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Tag = "Name";
            this.label2.Text = "名称";
            // 
            // txtTZName
            // 
            this.txtTZName.Location = new System.Drawing.Point(90, 208);
            this.txtTZName.MaxLength = 50;
            this.txtTZName.Name = "txtTZName";
            this.txtTZName.Size = new System.Drawing.Size(280, 21);
            this.txtTZName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 240);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Tag = "Remark";
            this.label3.Text = "备注";
            // 
            // txtTZRemark
            // 
            this.txtTZRemark.Location = new System.Drawing.Point(90, 236);
            this.txtTZRemark.Name = "txtTZRemark";
            this.txtTZRemark.Size = new System.Drawing.Size(280, 21);
            this.txtTZRemark.TabIndex = 6;
            // 
            // dgvTZDetail
            // 
            this.dgvTZDetail.AllowUserToAddRows = false;
            this.dgvTZDetail.AllowUserToDeleteRows = false;
            this.dgvTZDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvTZDetail.Location = new System.Drawing.Point(10, 264);
            this.dgvTZDetail.Name = "dgvTZDetail";
            this.dgvTZDetail.RowHeadersVisible = false;
            this.dgvTZDetail.Size = new System.Drawing.Size(360, 190);
            this.dgvTZDetail.TabIndex = 7;
            // 
            // btnTZNew
            // 
            this.btnTZNew.Location = new System.Drawing.Point(133, 464);
            this.btnTZNew.Name = "btnTZNew";
            this.btnTZNew.Size = new System.Drawing.Size(75, 25);
            this.btnTZNew.TabIndex = 8;
            this.btnTZNew.Tag = "Add";
            this.btnTZNew.Text = "添加";
            this.btnTZNew.UseVisualStyleBackColor = true;
            this.btnTZNew.Click += new System.EventHandler(this.btnTZNew_Click);
            // 
            // btnTZSave
            // 
            this.btnTZSave.Location = new System.Drawing.Point(214, 464);
            this.btnTZSave.Name = "btnTZSave";
            this.btnTZSave.Size = new System.Drawing.Size(75, 25);
            this.btnTZSave.TabIndex = 9;
            this.btnTZSave.Tag = "Save";
            this.btnTZSave.Text = "保存";
            this.btnTZSave.UseVisualStyleBackColor = true;
            this.btnTZSave.Click += new System.EventHandler(this.btnTZSave_Click);
            // 
            // btnTZDel
            // 
            this.btnTZDel.Location = new System.Drawing.Point(295, 464);
            this.btnTZDel.Name = "btnTZDel";
            this.btnTZDel.Size = new System.Drawing.Size(75, 25);
            this.btnTZDel.TabIndex = 10;
            this.btnTZDel.Tag = "Delete";
            this.btnTZDel.Text = "删除";
            this.btnTZDel.UseVisualStyleBackColor = true;
            this.btnTZDel.Click += new System.EventHandler(this.btnTZDel_Click);
            // 
            // gbAG
            // 
            this.gbAG.Controls.Add(this.dgvAG);
            this.gbAG.Controls.Add(this.label4);
            this.gbAG.Controls.Add(this.nudAGNo);
            this.gbAG.Controls.Add(this.label5);
            this.gbAG.Controls.Add(this.txtAGName);
            this.gbAG.Controls.Add(this.label6);
            this.gbAG.Controls.Add(this.txtAGRemark);
            this.gbAG.Controls.Add(this.label7);
            this.gbAG.Controls.Add(this.cobTZ1);
            this.gbAG.Controls.Add(this.cobTZ2);
            this.gbAG.Controls.Add(this.cobTZ3);
            this.gbAG.Controls.Add(this.btnAGNew);
            this.gbAG.Controls.Add(this.btnAGSave);
            this.gbAG.Controls.Add(this.btnAGDel);
            this.gbAG.Location = new System.Drawing.Point(402, 8);
            this.gbAG.Name = "gbAG";
            this.gbAG.Size = new System.Drawing.Size(380, 500);
            this.gbAG.TabIndex = 1;
            this.gbAG.TabStop = false;
            this.gbAG.Tag = "AccessGroup";
            this.gbAG.Text = "门禁组";
            // 
            // dgvAG
            // 
            this.dgvAG.AllowUserToAddRows = false;
            this.dgvAG.AllowUserToDeleteRows = false;
            this.dgvAG.BackgroundColor = System.Drawing.Color.White;
            this.dgvAG.Location = new System.Drawing.Point(10, 20);
            this.dgvAG.Name = "dgvAG";
            this.dgvAG.ReadOnly = true;
            this.dgvAG.RowHeadersVisible = false;
            this.dgvAG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAG.Size = new System.Drawing.Size(360, 150);
            this.dgvAG.TabIndex = 0;
            this.dgvAG.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAG_CellClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 1;
            this.label4.Tag = "Number";
            this.label4.Text = "编号";
            // 
            // nudAGNo
            // 
            this.nudAGNo.Location = new System.Drawing.Point(90, 180);
            this.nudAGNo.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudAGNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudAGNo.Name = "nudAGNo";
            this.nudAGNo.Size = new System.Drawing.Size(60, 21);
            this.nudAGNo.TabIndex = 2;
            this.nudAGNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 212);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 3;
            this.label5.Tag = "Name";
            this.label5.Text = "名称";
            // 
            // txtAGName
            // 
            this.txtAGName.Location = new System.Drawing.Point(90, 208);
            this.txtAGName.MaxLength = 50;
            this.txtAGName.Name = "txtAGName";
            this.txtAGName.Size = new System.Drawing.Size(280, 21);
            this.txtAGName.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 240);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 5;
            this.label6.Tag = "Remark";
            this.label6.Text = "备注";
            // 
            // txtAGRemark
            // 
            this.txtAGRemark.Location = new System.Drawing.Point(90, 236);
            this.txtAGRemark.Name = "txtAGRemark";
            this.txtAGRemark.Size = new System.Drawing.Size(280, 21);
            this.txtAGRemark.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 268);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 7;
            this.label7.Tag = "TimeZone";
            this.label7.Text = "时间段";
            // 
            // cobTZ1
            // 
            this.cobTZ1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobTZ1.Location = new System.Drawing.Point(90, 264);
            this.cobTZ1.Name = "cobTZ1";
            this.cobTZ1.Size = new System.Drawing.Size(280, 20);
            this.cobTZ1.TabIndex = 8;
            // 
            // cobTZ2
            // 
            this.cobTZ2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobTZ2.Location = new System.Drawing.Point(90, 292);
            this.cobTZ2.Name = "cobTZ2";
            this.cobTZ2.Size = new System.Drawing.Size(280, 20);
            this.cobTZ2.TabIndex = 9;
            // 
            // cobTZ3
            // 
            this.cobTZ3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobTZ3.Location = new System.Drawing.Point(90, 320);
            this.cobTZ3.Name = "cobTZ3";
            this.cobTZ3.Size = new System.Drawing.Size(280, 20);
            this.cobTZ3.TabIndex = 10;
            // 
            // btnAGNew
            // 
            this.btnAGNew.Location = new System.Drawing.Point(133, 464);
            this.btnAGNew.Name = "btnAGNew";
            this.btnAGNew.Size = new System.Drawing.Size(75, 25);
            this.btnAGNew.TabIndex = 11;
            this.btnAGNew.Tag = "Add";
            this.btnAGNew.Text = "添加";
            this.btnAGNew.UseVisualStyleBackColor = true;
            this.btnAGNew.Click += new System.EventHandler(this.btnAGNew_Click);
            // 
            // btnAGSave
            // 
            this.btnAGSave.Location = new System.Drawing.Point(214, 464);
            this.btnAGSave.Name = "btnAGSave";
            this.btnAGSave.Size = new System.Drawing.Size(75, 25);
            this.btnAGSave.TabIndex = 12;
            this.btnAGSave.Tag = "Save";
            this.btnAGSave.Text = "保存";
            this.btnAGSave.UseVisualStyleBackColor = true;
            this.btnAGSave.Click += new System.EventHandler(this.btnAGSave_Click);
            // 
            // btnAGDel
            // 
            this.btnAGDel.Location = new System.Drawing.Point(295, 464);
            this.btnAGDel.Name = "btnAGDel";
            this.btnAGDel.Size = new System.Drawing.Size(75, 25);
            this.btnAGDel.TabIndex = 13;
            this.btnAGDel.Tag = "Delete";
            this.btnAGDel.Text = "删除";
            this.btnAGDel.UseVisualStyleBackColor = true;
            this.btnAGDel.Click += new System.EventHandler(this.btnAGDel_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(12, 522);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Image = global::CardReaderManageForm.Properties.Resources.error2_16;
            this.btnClose.Location = new System.Drawing.Point(707, 516);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Tag = "Close";
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // GateAGInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(794, 550);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.gbAG);
            this.Controls.Add(this.gbTZ);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GateAGInfoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "AccessGroupSet";
            this.Text = "门禁组设置";
            this.Load += new System.EventHandler(this.GateAGInfoForm_Load);
            this.gbTZ.ResumeLayout(false);
            this.gbTZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTZNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTZDetail)).EndInit();
            this.gbAG.ResumeLayout(false);
            this.gbAG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAGNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbTZ;
        private System.Windows.Forms.DataGridView dgvTZ;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudTZNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTZName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTZRemark;
        private System.Windows.Forms.DataGridView dgvTZDetail;
        private System.Windows.Forms.Button btnTZNew;
        private System.Windows.Forms.Button btnTZSave;
        private System.Windows.Forms.Button btnTZDel;
        private System.Windows.Forms.GroupBox gbAG;
        private System.Windows.Forms.DataGridView dgvAG;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudAGNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAGName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtAGRemark;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cobTZ1;
        private System.Windows.Forms.ComboBox cobTZ2;
        private System.Windows.Forms.ComboBox cobTZ3;
        private System.Windows.Forms.Button btnAGNew;
        private System.Windows.Forms.Button btnAGSave;
        private System.Windows.Forms.Button btnAGDel;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnClose;
    }
}
