namespace CardReaderManageForm
{
    partial class AttReportSetForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbColor = new System.Windows.Forms.GroupBox();
            this.btnColor = new System.Windows.Forms.Button();
            this.gbRule = new System.Windows.Forms.GroupBox();
            this.ckbBoutAsStatistic = new System.Windows.Forms.CheckBox();
            this.gbCalculateStyle = new System.Windows.Forms.GroupBox();
            this.rbtnRounding = new System.Windows.Forms.RadioButton();
            this.rbtnFullHouse = new System.Windows.Forms.RadioButton();
            this.rbtnWholeEnter = new System.Windows.Forms.RadioButton();
            this.gbUnit = new System.Windows.Forms.GroupBox();
            this.rbtnMinute = new System.Windows.Forms.RadioButton();
            this.rbtnHour = new System.Windows.Forms.RadioButton();
            this.rbtnWorkDay = new System.Windows.Forms.RadioButton();
            this.dgvReport = new System.Windows.Forms.DataGridView();
            this.btnDetermine = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ckbIFUnit = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.gbColor.SuspendLayout();
            this.gbRule.SuspendLayout();
            this.gbCalculateStyle.SuspendLayout();
            this.gbUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gbColor);
            this.groupBox1.Controls.Add(this.gbRule);
            this.groupBox1.Controls.Add(this.dgvReport);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(396, 257);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // gbColor
            // 
            this.gbColor.Controls.Add(this.btnColor);
            this.gbColor.Location = new System.Drawing.Point(142, 202);
            this.gbColor.Name = "gbColor";
            this.gbColor.Size = new System.Drawing.Size(248, 49);
            this.gbColor.TabIndex = 2;
            this.gbColor.TabStop = false;
            this.gbColor.Tag = "ReportColor";
            this.gbColor.Text = "报表中显示颜色";
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.Cyan;
            this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor.Location = new System.Drawing.Point(66, 20);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(109, 21);
            this.btnColor.TabIndex = 27;
            this.btnColor.Tag = "255,0,255,255";
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // gbRule
            // 
            this.gbRule.Controls.Add(this.ckbBoutAsStatistic);
            this.gbRule.Controls.Add(this.gbCalculateStyle);
            this.gbRule.Controls.Add(this.gbUnit);
            this.gbRule.Location = new System.Drawing.Point(142, 14);
            this.gbRule.Name = "gbRule";
            this.gbRule.Size = new System.Drawing.Size(248, 182);
            this.gbRule.TabIndex = 1;
            this.gbRule.TabStop = false;
            this.gbRule.Tag = "StatisticRule";
            this.gbRule.Text = "统计规则";
            // 
            // ckbBoutAsStatistic
            // 
            this.ckbBoutAsStatistic.AutoSize = true;
            this.ckbBoutAsStatistic.Location = new System.Drawing.Point(6, 155);
            this.ckbBoutAsStatistic.Name = "ckbBoutAsStatistic";
            this.ckbBoutAsStatistic.Size = new System.Drawing.Size(72, 16);
            this.ckbBoutAsStatistic.TabIndex = 2;
            this.ckbBoutAsStatistic.Tag = "BoutAsStatistic";
            this.ckbBoutAsStatistic.Text = "按次统计";
            this.ckbBoutAsStatistic.UseVisualStyleBackColor = true;
            this.ckbBoutAsStatistic.CheckedChanged += new System.EventHandler(this.ckbBoutAsStatistic_CheckedChanged);
            // 
            // gbCalculateStyle
            // 
            this.gbCalculateStyle.Controls.Add(this.rbtnRounding);
            this.gbCalculateStyle.Controls.Add(this.rbtnFullHouse);
            this.gbCalculateStyle.Controls.Add(this.rbtnWholeEnter);
            this.gbCalculateStyle.Location = new System.Drawing.Point(127, 20);
            this.gbCalculateStyle.Name = "gbCalculateStyle";
            this.gbCalculateStyle.Size = new System.Drawing.Size(115, 118);
            this.gbCalculateStyle.TabIndex = 1;
            this.gbCalculateStyle.TabStop = false;
            this.gbCalculateStyle.Tag = "CalculateStyle";
            this.gbCalculateStyle.Text = "舍位方式";
            // 
            // rbtnRounding
            // 
            this.rbtnRounding.AutoSize = true;
            this.rbtnRounding.Location = new System.Drawing.Point(6, 68);
            this.rbtnRounding.Name = "rbtnRounding";
            this.rbtnRounding.Size = new System.Drawing.Size(71, 16);
            this.rbtnRounding.TabIndex = 2;
            this.rbtnRounding.TabStop = true;
            this.rbtnRounding.Tag = "Rounding";
            this.rbtnRounding.Text = "四舍五入";
            this.rbtnRounding.UseVisualStyleBackColor = true;
            this.rbtnRounding.CheckedChanged += new System.EventHandler(this.rbtnFullHouse_CheckedChanged);
            // 
            // rbtnFullHouse
            // 
            this.rbtnFullHouse.AutoSize = true;
            this.rbtnFullHouse.Location = new System.Drawing.Point(6, 22);
            this.rbtnFullHouse.Name = "rbtnFullHouse";
            this.rbtnFullHouse.Size = new System.Drawing.Size(47, 16);
            this.rbtnFullHouse.TabIndex = 0;
            this.rbtnFullHouse.TabStop = true;
            this.rbtnFullHouse.Tag = "FullHouse";
            this.rbtnFullHouse.Text = "全舍";
            this.rbtnFullHouse.UseVisualStyleBackColor = true;
            this.rbtnFullHouse.CheckedChanged += new System.EventHandler(this.rbtnFullHouse_CheckedChanged);
            // 
            // rbtnWholeEnter
            // 
            this.rbtnWholeEnter.AutoSize = true;
            this.rbtnWholeEnter.Location = new System.Drawing.Point(6, 45);
            this.rbtnWholeEnter.Name = "rbtnWholeEnter";
            this.rbtnWholeEnter.Size = new System.Drawing.Size(47, 16);
            this.rbtnWholeEnter.TabIndex = 1;
            this.rbtnWholeEnter.TabStop = true;
            this.rbtnWholeEnter.Tag = "WholeEnter";
            this.rbtnWholeEnter.Text = "全入";
            this.rbtnWholeEnter.UseVisualStyleBackColor = true;
            this.rbtnWholeEnter.CheckedChanged += new System.EventHandler(this.rbtnFullHouse_CheckedChanged);
            // 
            // gbUnit
            // 
            this.gbUnit.Controls.Add(this.ckbIFUnit);
            this.gbUnit.Controls.Add(this.rbtnMinute);
            this.gbUnit.Controls.Add(this.rbtnHour);
            this.gbUnit.Controls.Add(this.rbtnWorkDay);
            this.gbUnit.Location = new System.Drawing.Point(6, 20);
            this.gbUnit.Name = "gbUnit";
            this.gbUnit.Size = new System.Drawing.Size(115, 118);
            this.gbUnit.TabIndex = 0;
            this.gbUnit.TabStop = false;
            this.gbUnit.Tag = "StatisticUnit";
            this.gbUnit.Text = "统计单位";
            // 
            // rbtnMinute
            // 
            this.rbtnMinute.AutoSize = true;
            this.rbtnMinute.Location = new System.Drawing.Point(10, 68);
            this.rbtnMinute.Name = "rbtnMinute";
            this.rbtnMinute.Size = new System.Drawing.Size(47, 16);
            this.rbtnMinute.TabIndex = 2;
            this.rbtnMinute.TabStop = true;
            this.rbtnMinute.Tag = "Minutes";
            this.rbtnMinute.Text = "分钟";
            this.rbtnMinute.UseVisualStyleBackColor = true;
            this.rbtnMinute.CheckedChanged += new System.EventHandler(this.rbtnWorkDay_CheckedChanged);
            // 
            // rbtnHour
            // 
            this.rbtnHour.AutoSize = true;
            this.rbtnHour.Location = new System.Drawing.Point(10, 45);
            this.rbtnHour.Name = "rbtnHour";
            this.rbtnHour.Size = new System.Drawing.Size(47, 16);
            this.rbtnHour.TabIndex = 1;
            this.rbtnHour.TabStop = true;
            this.rbtnHour.Tag = "Hour";
            this.rbtnHour.Text = "小时";
            this.rbtnHour.UseVisualStyleBackColor = true;
            this.rbtnHour.CheckedChanged += new System.EventHandler(this.rbtnWorkDay_CheckedChanged);
            // 
            // rbtnWorkDay
            // 
            this.rbtnWorkDay.AutoSize = true;
            this.rbtnWorkDay.Location = new System.Drawing.Point(10, 22);
            this.rbtnWorkDay.Name = "rbtnWorkDay";
            this.rbtnWorkDay.Size = new System.Drawing.Size(59, 16);
            this.rbtnWorkDay.TabIndex = 0;
            this.rbtnWorkDay.TabStop = true;
            this.rbtnWorkDay.Tag = "WorkDay";
            this.rbtnWorkDay.Text = "工作日";
            this.rbtnWorkDay.UseVisualStyleBackColor = true;
            this.rbtnWorkDay.CheckedChanged += new System.EventHandler(this.rbtnWorkDay_CheckedChanged);
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToResizeRows = false;
            this.dgvReport.BackgroundColor = System.Drawing.Color.White;
            this.dgvReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReport.ColumnHeadersVisible = false;
            this.dgvReport.Location = new System.Drawing.Point(6, 14);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.RowHeadersVisible = false;
            this.dgvReport.RowTemplate.Height = 23;
            this.dgvReport.Size = new System.Drawing.Size(130, 237);
            this.dgvReport.TabIndex = 0;
            this.dgvReport.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReport_CellMouseClick);
            // 
            // btnDetermine
            // 
            this.btnDetermine.Image = global::CardReaderManageForm.Properties.Resources.correct_16;
            this.btnDetermine.Location = new System.Drawing.Point(248, 263);
            this.btnDetermine.Name = "btnDetermine";
            this.btnDetermine.Size = new System.Drawing.Size(75, 25);
            this.btnDetermine.TabIndex = 1;
            this.btnDetermine.Tag = "Determine";
            this.btnDetermine.Text = "确定";
            this.btnDetermine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDetermine.UseVisualStyleBackColor = true;
            this.btnDetermine.Click += new System.EventHandler(this.btnDetermine_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::CardReaderManageForm.Properties.Resources.error2_16;
            this.btnCancel.Location = new System.Drawing.Point(329, 263);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ckbIFUnit
            // 
            this.ckbIFUnit.AutoSize = true;
            this.ckbIFUnit.Location = new System.Drawing.Point(8, 96);
            this.ckbIFUnit.Name = "ckbIFUnit";
            this.ckbIFUnit.Size = new System.Drawing.Size(72, 16);
            this.ckbIFUnit.TabIndex = 3;
            this.ckbIFUnit.Tag = "IFView";
            this.ckbIFUnit.Text = "是否显示";
            this.ckbIFUnit.UseVisualStyleBackColor = true;
            this.ckbIFUnit.CheckedChanged += new System.EventHandler(this.ckbIFUnit_CheckedChanged);
            // 
            // AttReportSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 295);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDetermine);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AttReportSetForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "ReportSetUp";
            this.Text = "报表统计设置";
            this.Load += new System.EventHandler(this.AttReportSetForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.gbColor.ResumeLayout(false);
            this.gbRule.ResumeLayout(false);
            this.gbRule.PerformLayout();
            this.gbCalculateStyle.ResumeLayout(false);
            this.gbCalculateStyle.PerformLayout();
            this.gbUnit.ResumeLayout(false);
            this.gbUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvReport;
        private System.Windows.Forms.GroupBox gbRule;
        private System.Windows.Forms.CheckBox ckbBoutAsStatistic;
        private System.Windows.Forms.GroupBox gbCalculateStyle;
        private System.Windows.Forms.RadioButton rbtnRounding;
        private System.Windows.Forms.RadioButton rbtnWholeEnter;
        private System.Windows.Forms.RadioButton rbtnFullHouse;
        private System.Windows.Forms.GroupBox gbUnit;
        private System.Windows.Forms.RadioButton rbtnMinute;
        private System.Windows.Forms.RadioButton rbtnHour;
        private System.Windows.Forms.RadioButton rbtnWorkDay;
        private System.Windows.Forms.GroupBox gbColor;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.Button btnDetermine;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox ckbIFUnit;
    }
}
