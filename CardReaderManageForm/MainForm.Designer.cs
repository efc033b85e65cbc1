namespace CardReaderManageForm
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.tsmPersonMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDept = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRole = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmGateLg = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAttendanceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHoliday = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLeave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRetroactive = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSchedDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmReportSetUp = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPersonMenu,
            this.tsmAccessMenu,
            this.tsmAttendanceMenu});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(880, 24);
            this.menuMain.TabIndex = 0;
            // 
            // tsmPersonMenu
            // 
            this.tsmPersonMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDept,
            this.tsmPerson,
            this.tsmRole});
            this.tsmPersonMenu.Name = "tsmPersonMenu";
            this.tsmPersonMenu.Tag = "PersonMenu";
            this.tsmPersonMenu.Text = "PersonMenu";
            // 
            // tsmDept
            // 
            this.tsmDept.Name = "tsmDept";
            this.tsmDept.Tag = "DeptManage";
            this.tsmDept.Text = "DeptManage";
            this.tsmDept.Click += new System.EventHandler(this.tsmDept_Click);
            // 
            // tsmPerson
            // 
            this.tsmPerson.Name = "tsmPerson";
            this.tsmPerson.Tag = "Person";
            this.tsmPerson.Text = "Person";
            this.tsmPerson.Click += new System.EventHandler(this.tsmPerson_Click);
            // 
            // tsmRole
            // 
            this.tsmRole.Name = "tsmRole";
            this.tsmRole.Tag = "Manage";
            this.tsmRole.Text = "Manage";
            this.tsmRole.Click += new System.EventHandler(this.tsmRole_Click);
            // 
            // tsmAccessMenu
            // 
            this.tsmAccessMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmGateLg});
            this.tsmAccessMenu.Name = "tsmAccessMenu";
            this.tsmAccessMenu.Tag = "AccessMenu";
            this.tsmAccessMenu.Text = "AccessMenu";
            // 
            // tsmGateLg
            // 
            this.tsmGateLg.Name = "tsmGateLg";
            this.tsmGateLg.Tag = "GateManage";
            this.tsmGateLg.Text = "GateManage";
            this.tsmGateLg.Click += new System.EventHandler(this.tsmGateLg_Click);
            // 
            // tsmAttendanceMenu
            // 
            this.tsmAttendanceMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmHoliday,
            this.tsmLeave,
            this.tsmRetroactive,
            this.tsmSchedDelete,
            this.tsmReportSetUp});
            this.tsmAttendanceMenu.Name = "tsmAttendanceMenu";
            this.tsmAttendanceMenu.Tag = "AttendanceMenu";
            this.tsmAttendanceMenu.Text = "AttendanceMenu";
            // 
            // tsmHoliday
            // 
            this.tsmHoliday.Name = "tsmHoliday";
            this.tsmHoliday.Tag = "Holiday";
            this.tsmHoliday.Text = "Holiday";
            this.tsmHoliday.Click += new System.EventHandler(this.tsmHoliday_Click);
            // 
            // tsmLeave
            // 
            this.tsmLeave.Name = "tsmLeave";
            this.tsmLeave.Tag = "Leave";
            this.tsmLeave.Text = "Leave";
            this.tsmLeave.Click += new System.EventHandler(this.tsmLeave_Click);
            // 
            // tsmRetroactive
            // 
            this.tsmRetroactive.Name = "tsmRetroactive";
            this.tsmRetroactive.Tag = "Retroactive";
            this.tsmRetroactive.Text = "Retroactive";
            this.tsmRetroactive.Click += new System.EventHandler(this.tsmRetroactive_Click);
            // 
            // tsmSchedDelete
            // 
            this.tsmSchedDelete.Name = "tsmSchedDelete";
            this.tsmSchedDelete.Tag = "SchedDelete";
            this.tsmSchedDelete.Text = "SchedDelete";
            this.tsmSchedDelete.Click += new System.EventHandler(this.tsmSchedDelete_Click);
            // 
            // tsmReportSetUp
            // 
            this.tsmReportSetUp.Name = "tsmReportSetUp";
            this.tsmReportSetUp.Tag = "ReportSetUp";
            this.tsmReportSetUp.Text = "ReportSetUp";
            this.tsmReportSetUp.Click += new System.EventHandler(this.tsmReportSetUp_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(880, 446);
            this.pnlMain.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(880, 470);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "MainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripMenuItem tsmPersonMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmDept;
        private System.Windows.Forms.ToolStripMenuItem tsmPerson;
        private System.Windows.Forms.ToolStripMenuItem tsmRole;
        private System.Windows.Forms.ToolStripMenuItem tsmAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmGateLg;
        private System.Windows.Forms.ToolStripMenuItem tsmAttendanceMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmHoliday;
        private System.Windows.Forms.ToolStripMenuItem tsmLeave;
        private System.Windows.Forms.ToolStripMenuItem tsmRetroactive;
        private System.Windows.Forms.ToolStripMenuItem tsmSchedDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmReportSetUp;
    }
}
