namespace CardReaderManageForm
{
    partial class AttendanceReportForm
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

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabControl tcReport;
        private System.Windows.Forms.TabPage tpDetail;
        private System.Windows.Forms.TabPage tpSummary;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnSetUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnStatisticl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnPrint;
        private System.Windows.Forms.CheckBox ckbStaticDay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.DataGridView dgvDetail;
        private System.Windows.Forms.DataGridView dgvSummary;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dgvOverTime;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvLeave;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscobDept;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox tscobPerson;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox tscobOverTimeType;
        private System.Windows.Forms.ToolStripButton tsbtnClear;
        private System.Windows.Forms.ContextMenuStrip cmDisplyColumn;
        private System.Windows.Forms.ToolStripMenuItem tsmHideColumn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox ckbLate;
        private System.Windows.Forms.CheckBox ckbLeaveEarly;
        private System.Windows.Forms.CheckBox ckbAbsent;
        private System.Windows.Forms.CheckBox ckbLeave;
        private System.Windows.Forms.CheckBox ckbRetroactive;
        private System.Windows.Forms.CheckBox ckbOverTime;
        private System.Drawing.Color LateColor;
        private System.Drawing.Color LeaveEarlyColor;
        private System.Drawing.Color AbsentColor;
        private System.Drawing.Color NotLateColor;
        private System.Drawing.Color NotLeaveColor;
        private System.Drawing.Color LeaveColor;
        private System.Drawing.Color OverTimeColor;
        private System.Windows.Forms.Timer tmBind;
    }
}
