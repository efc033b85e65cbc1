using System.Windows.Forms;
using System.Drawing;

namespace CardReaderManageForm
{
    partial class SchedDeleteForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbDate = new System.Windows.Forms.GroupBox();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbPerson = new System.Windows.Forms.GroupBox();
            this.picClear = new System.Windows.Forms.PictureBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtPersonSearch = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.dgvPerson = new System.Windows.Forms.DataGridView();
            this.btnDetermine = new System.Windows.Forms.Button();
            this.ckbDate = new System.Windows.Forms.CheckBox();
            this.ckbPerson = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbDate.SuspendLayout();
            this.gbPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClear)).BeginInit();
            this.SuspendLayout();
            // 
            // gbDate
            // 
            this.gbDate.Controls.Add(this.dtpEndDate);
            this.gbDate.Controls.Add(this.dtpStartDate);
            this.gbDate.Controls.Add(this.label1);
            this.gbDate.Controls.Add(this.label2);
            this.gbDate.Enabled = false;
            this.gbDate.Location = new System.Drawing.Point(6, 4);
            this.gbDate.Name = "gbDate";
            this.gbDate.Size = new System.Drawing.Size(290, 73);
            this.gbDate.TabIndex = 0;
            this.gbDate.TabStop = false;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "yyyy-MM-dd dddd";
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(119, 45);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(163, 21);
            this.dtpEndDate.TabIndex = 7;
            this.dtpEndDate.Value = new System.DateTime(2016, 7, 25, 0, 0, 0, 0);
            this.dtpEndDate.ValueChanged += new System.EventHandler(this.dtpEndDate_ValueChanged);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "yyyy-MM-dd dddd";
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(119, 19);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(163, 21);
            this.dtpStartDate.TabIndex = 6;
            this.dtpStartDate.Value = new System.DateTime(2016, 7, 25, 0, 0, 0, 0);
            this.dtpStartDate.ValueChanged += new System.EventHandler(this.dtpStartDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 4;
            this.label1.Tag = "StartDate";
            this.label1.Text = "开始日期";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Tag = "EndDate";
            this.label2.Text = "截止日期";
            // 
            // gbPerson
            // 
            this.gbPerson.Controls.Add(this.picClear);
            this.gbPerson.Controls.Add(this.lblSearch);
            this.gbPerson.Controls.Add(this.txtPersonSearch);
            this.gbPerson.Controls.Add(this.lblMessage);
            this.gbPerson.Controls.Add(this.dgvPerson);
            this.gbPerson.Enabled = false;
            this.gbPerson.Location = new System.Drawing.Point(6, 79);
            this.gbPerson.Name = "gbPerson";
            this.gbPerson.Size = new System.Drawing.Size(290, 248);
            this.gbPerson.TabIndex = 1;
            this.gbPerson.TabStop = false;
            // 
            // picClear
            // 
            this.picClear.BackColor = System.Drawing.Color.Transparent;
            this.picClear.Image = global::CardReaderManageForm.Properties.Resources.cancel_16;
            this.picClear.Location = new System.Drawing.Point(262, 22);
            this.picClear.Name = "picClear";
            this.picClear.Size = new System.Drawing.Size(16, 16);
            this.picClear.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClear.TabIndex = 46;
            this.picClear.TabStop = false;
            this.picClear.Click += new System.EventHandler(this.picClear_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.BackColor = System.Drawing.Color.White;
            this.lblSearch.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblSearch.Location = new System.Drawing.Point(12, 25);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(197, 12);
            this.lblSearch.TabIndex = 45;
            this.lblSearch.Tag = "SearchDetail";
            this.lblSearch.Text = "查询(人员编号/人员名称/部门名称)";
            // 
            // txtPersonSearch
            // 
            this.txtPersonSearch.Location = new System.Drawing.Point(8, 20);
            this.txtPersonSearch.Name = "txtPersonSearch";
            this.txtPersonSearch.Size = new System.Drawing.Size(274, 21);
            this.txtPersonSearch.TabIndex = 44;
            this.txtPersonSearch.TextChanged += new System.EventHandler(this.txtPersonSearch_TextChanged);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(8, 230);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 43;
            // 
            // dgvPerson
            // 
            this.dgvPerson.AllowUserToResizeRows = false;
            this.dgvPerson.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvPerson.BackgroundColor = System.Drawing.Color.White;
            this.dgvPerson.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPerson.Location = new System.Drawing.Point(8, 44);
            this.dgvPerson.Name = "dgvPerson";
            this.dgvPerson.RowHeadersVisible = false;
            this.dgvPerson.RowTemplate.Height = 20;
            this.dgvPerson.Size = new System.Drawing.Size(274, 182);
            this.dgvPerson.TabIndex = 42;
            this.dgvPerson.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPerson_CellMouseClick);
            this.dgvPerson.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPerson_CellValueChanged);
            // 
            // btnDetermine
            // 
            this.btnDetermine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetermine.Image = global::CardReaderManageForm.Properties.Resources.correct_16;
            this.btnDetermine.Location = new System.Drawing.Point(140, 333);
            this.btnDetermine.Name = "btnDetermine";
            this.btnDetermine.Size = new System.Drawing.Size(75, 25);
            this.btnDetermine.TabIndex = 43;
            this.btnDetermine.Tag = "Determine";
            this.btnDetermine.Text = "确定";
            this.btnDetermine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDetermine.UseVisualStyleBackColor = true;
            this.btnDetermine.Click += new System.EventHandler(this.btnDetermine_Click);
            // 
            // ckbDate
            // 
            this.ckbDate.AutoSize = true;
            this.ckbDate.Location = new System.Drawing.Point(15, 3);
            this.ckbDate.Name = "ckbDate";
            this.ckbDate.Size = new System.Drawing.Size(48, 16);
            this.ckbDate.TabIndex = 45;
            this.ckbDate.Text = "日期";
            this.ckbDate.UseVisualStyleBackColor = true;
            this.ckbDate.CheckedChanged += new System.EventHandler(this.ckbDate_CheckedChanged);
            // 
            // ckbPerson
            // 
            this.ckbPerson.AutoSize = true;
            this.ckbPerson.Location = new System.Drawing.Point(15, 79);
            this.ckbPerson.Name = "ckbPerson";
            this.ckbPerson.Size = new System.Drawing.Size(48, 16);
            this.ckbPerson.TabIndex = 46;
            this.ckbPerson.Text = "人员";
            this.ckbPerson.UseVisualStyleBackColor = true;
            this.ckbPerson.CheckedChanged += new System.EventHandler(this.ckbPerson_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = global::CardReaderManageForm.Properties.Resources.error2_16;
            this.btnClose.Location = new System.Drawing.Point(221, 333);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 44;
            this.btnClose.Tag = "Close";
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SchedDeleteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 364);
            this.Controls.Add(this.ckbPerson);
            this.Controls.Add(this.ckbDate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDetermine);
            this.Controls.Add(this.gbPerson);
            this.Controls.Add(this.gbDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SchedDeleteForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SchedDelete";
            this.Text = "删除排班";
            this.Load += new System.EventHandler(this.SchedDeleteForm_Load);
            this.gbDate.ResumeLayout(false);
            this.gbDate.PerformLayout();
            this.gbPerson.ResumeLayout(false);
            this.gbPerson.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GroupBox gbDate;
        private GroupBox gbPerson;
        private DataGridView dgvPerson;
        private Button btnDetermine;
        private Button btnClose;
        private DateTimePicker dtpEndDate;
        private DateTimePicker dtpStartDate;
        private Label label1;
        private Label label2;
        private CheckBox ckbDate;
        private CheckBox ckbPerson;
        private Label lblMessage;
        private PictureBox picClear;
        private Label lblSearch;
        private TextBox txtPersonSearch;
    }
}
