namespace CardReaderManageForm
{
    partial class GateAgEditForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.nudLGNo = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLGName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.gbAG = new System.Windows.Forms.GroupBox();
            this.clbAG = new System.Windows.Forms.CheckedListBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudLGNo)).BeginInit();
            this.gbAG.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Tag = "Number";
            this.label1.Text = "编号";
            // 
            // nudLGNo
            // 
            this.nudLGNo.Location = new System.Drawing.Point(110, 18);
            this.nudLGNo.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudLGNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLGNo.Name = "nudLGNo";
            this.nudLGNo.Size = new System.Drawing.Size(60, 21);
            this.nudLGNo.TabIndex = 1;
            this.nudLGNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Tag = "LGName";
            this.label2.Text = "组合名称";
            // 
            // txtLGName
            // 
            this.txtLGName.Location = new System.Drawing.Point(110, 48);
            this.txtLGName.MaxLength = 50;
            this.txtLGName.Name = "txtLGName";
            this.txtLGName.Size = new System.Drawing.Size(220, 21);
            this.txtLGName.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(336, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Tag = "Remark";
            this.label3.Text = "备    注";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(110, 78);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(220, 21);
            this.txtRemark.TabIndex = 6;
            // 
            // gbAG
            // 
            this.gbAG.Controls.Add(this.clbAG);
            this.gbAG.Location = new System.Drawing.Point(12, 110);
            this.gbAG.Name = "gbAG";
            this.gbAG.Size = new System.Drawing.Size(336, 160);
            this.gbAG.TabIndex = 7;
            this.gbAG.TabStop = false;
            this.gbAG.Tag = "AccessGroup";
            this.gbAG.Text = "门禁组";
            // 
            // clbAG
            // 
            this.clbAG.CheckOnClick = true;
            this.clbAG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbAG.FormattingEnabled = true;
            this.clbAG.Name = "clbAG";
            this.clbAG.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(12, 284);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::CardReaderManageForm.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(192, 278);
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
            this.btnCancel.Location = new System.Drawing.Point(273, 278);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GateAgEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(360, 312);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.gbAG);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLGName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudLGNo);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GateAgEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "LockGroup";
            this.Text = "开锁组合";
            this.Load += new System.EventHandler(this.GateAgEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudLGNo)).EndInit();
            this.gbAG.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudLGNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLGName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.GroupBox gbAG;
        private System.Windows.Forms.CheckedListBox clbAG;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
