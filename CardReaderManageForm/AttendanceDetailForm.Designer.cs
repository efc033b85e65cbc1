using System.Windows.Forms;
namespace CardReaderManageForm
{
    public partial class AttendanceDetailForm : System.Windows.Forms.Form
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

        private System.Windows.Forms.Panel pnlLoad;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView dgvAbnormal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdbPerson;
        private System.Windows.Forms.RadioButton rdbDept;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox ckbsbent;
        private System.Windows.Forms.CheckBox ckbLeave1;
        private System.Windows.Forms.CheckBox ckbLeave;
        private System.Windows.Forms.CheckBox ckbLate;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox ckbDate;
        private System.Windows.Forms.CheckBox ckbLeaveTitle;
        private System.Windows.Forms.CheckBox ckbLateTitle;
        private System.Windows.Forms.CheckBox ckbSer;
        private System.Windows.Forms.CheckBox ckbDept;
        private System.Windows.Forms.CheckBox ckbPerName;
        private System.Windows.Forms.CheckBox ckbPerNo;
        private System.Windows.Forms.CheckBox ckbRetorc;
        private System.Windows.Forms.GroupBox label4;
        private System.Windows.Forms.ComboBox cobPerson;
        private System.Windows.Forms.GroupBox label3;
        private System.Windows.Forms.ComboBox cobDept;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gpDateTimeChange;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.RadioButton rdbChange;
        private System.Windows.Forms.RadioButton rdbWin;
        private System.Windows.Forms.GroupBox gbWinDate;
        private System.Windows.Forms.RadioButton rdbDay;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.RadioButton rdbMonth;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblOverTime;
        private System.Windows.Forms.Label lblLeave;
        private System.Windows.Forms.Label lblAbsent;
        private System.Windows.Forms.Label lblLate;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox ckbDetail;
        private System.Windows.Forms.CheckBox ckbOverTime;
        private System.Windows.Forms.CheckBox ckbDisplyLeave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        private System.Resources.ResourceManager rm;
        private System.Data.DataTable DetailTab;
        private int year;
        private int month;
        private int day;
        private int dateNum;

        private void InitializeComponent()
        {
            this.pnlLoad = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dgvAbnormal = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblOverTime = new System.Windows.Forms.Label();
            this.lblLeave = new System.Windows.Forms.Label();
            this.lblAbsent = new System.Windows.Forms.Label();
            this.lblLate = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gpDateTimeChange = new System.Windows.Forms.GroupBox();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.rdbChange = new System.Windows.Forms.RadioButton();
            this.rdbWin = new System.Windows.Forms.RadioButton();
            this.gbWinDate = new System.Windows.Forms.GroupBox();
            this.rdbDay = new System.Windows.Forms.RadioButton();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.rdbMonth = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.GroupBox();
            this.cobPerson = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.GroupBox();
            this.cobDept = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ckbRetorc = new System.Windows.Forms.CheckBox();
            this.ckbsbent = new System.Windows.Forms.CheckBox();
            this.ckbLeave1 = new System.Windows.Forms.CheckBox();
            this.ckbLeave = new System.Windows.Forms.CheckBox();
            this.ckbLate = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ckbOverTime = new System.Windows.Forms.CheckBox();
            this.ckbDisplyLeave = new System.Windows.Forms.CheckBox();
            this.ckbDetail = new System.Windows.Forms.CheckBox();
            this.ckbDate = new System.Windows.Forms.CheckBox();
            this.ckbLeaveTitle = new System.Windows.Forms.CheckBox();
            this.ckbLateTitle = new System.Windows.Forms.CheckBox();
            this.ckbSer = new System.Windows.Forms.CheckBox();
            this.ckbDept = new System.Windows.Forms.CheckBox();
            this.ckbPerName = new System.Windows.Forms.CheckBox();
            this.ckbPerNo = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbPerson = new System.Windows.Forms.RadioButton();
            this.rdbDept = new System.Windows.Forms.RadioButton();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlLoad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbnormal)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gpDateTimeChange.SuspendLayout();
            this.gbWinDate.SuspendLayout();
            this.label4.SuspendLayout();
            this.label3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLoad
            // 
            this.pnlLoad.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pnlLoad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLoad.Controls.Add(this.label2);
            this.pnlLoad.Controls.Add(this.pictureBox1);
            this.pnlLoad.Location = new System.Drawing.Point(391, 280);
            this.pnlLoad.Name = "pnlLoad";
            this.pnlLoad.Size = new System.Drawing.Size(257, 77);
            this.pnlLoad.TabIndex = 31;
            this.pnlLoad.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 1;
            this.label2.Tag = "ReprotLoading";
            this.label2.Text = "报表生成中......";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CardReaderManageForm.Properties.Resources.temp_08091512532821;
            this.pictureBox1.Location = new System.Drawing.Point(3, 33);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(249, 23);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // dgvAbnormal
            // 
            this.dgvAbnormal.AllowUserToResizeRows = false;
            this.dgvAbnormal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAbnormal.BackgroundColor = System.Drawing.Color.White;
            this.dgvAbnormal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAbnormal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAbnormal.Location = new System.Drawing.Point(1, 195);
            this.dgvAbnormal.Name = "dgvAbnormal";
            this.dgvAbnormal.RowHeadersVisible = false;
            this.dgvAbnormal.RowTemplate.Height = 20;
            this.dgvAbnormal.Size = new System.Drawing.Size(1081, 301);
            this.dgvAbnormal.TabIndex = 22;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblOverTime);
            this.groupBox2.Controls.Add(this.lblLeave);
            this.groupBox2.Controls.Add(this.lblAbsent);
            this.groupBox2.Controls.Add(this.lblLate);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.btnSearch);
            this.groupBox2.Controls.Add(this.btnExport);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1074, 172);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "Statistical";
            this.groupBox2.Text = "查詢";
            // 
            // lblOverTime
            // 
            this.lblOverTime.AutoSize = true;
            this.lblOverTime.Location = new System.Drawing.Point(984, 103);
            this.lblOverTime.Name = "lblOverTime";
            this.lblOverTime.Size = new System.Drawing.Size(29, 12);
            this.lblOverTime.TabIndex = 41;
            this.lblOverTime.Tag = "OverTime";
            this.lblOverTime.Text = "加班";
            // 
            // lblLeave
            // 
            this.lblLeave.AutoSize = true;
            this.lblLeave.Location = new System.Drawing.Point(984, 76);
            this.lblLeave.Name = "lblLeave";
            this.lblLeave.Size = new System.Drawing.Size(29, 12);
            this.lblLeave.TabIndex = 40;
            this.lblLeave.Tag = "Leave1";
            this.lblLeave.Text = "请假";
            // 
            // lblAbsent
            // 
            this.lblAbsent.AutoSize = true;
            this.lblAbsent.Location = new System.Drawing.Point(984, 49);
            this.lblAbsent.Name = "lblAbsent";
            this.lblAbsent.Size = new System.Drawing.Size(29, 12);
            this.lblAbsent.TabIndex = 39;
            this.lblAbsent.Tag = "Absent";
            this.lblAbsent.Text = "旷工";
            // 
            // lblLate
            // 
            this.lblLate.AutoSize = true;
            this.lblLate.Location = new System.Drawing.Point(984, 22);
            this.lblLate.Name = "lblLate";
            this.lblLate.Size = new System.Drawing.Size(59, 12);
            this.lblLate.TabIndex = 38;
            this.lblLate.Tag = "LateLeave";
            this.lblLate.Text = "迟到/早退";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Aqua;
            this.panel4.Location = new System.Drawing.Point(961, 103);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(12, 12);
            this.panel4.TabIndex = 37;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.SeaGreen;
            this.panel3.Location = new System.Drawing.Point(961, 76);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(12, 12);
            this.panel3.TabIndex = 37;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Yellow;
            this.panel2.Location = new System.Drawing.Point(961, 49);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(12, 12);
            this.panel2.TabIndex = 37;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Red;
            this.panel1.Location = new System.Drawing.Point(961, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(12, 12);
            this.panel1.TabIndex = 36;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gpDateTimeChange);
            this.groupBox1.Controls.Add(this.rdbChange);
            this.groupBox1.Controls.Add(this.rdbWin);
            this.groupBox1.Controls.Add(this.gbWinDate);
            this.groupBox1.Location = new System.Drawing.Point(237, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(313, 82);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "DateStatisticalType";
            this.groupBox1.Text = "日期统计类型";
            // 
            // gpDateTimeChange
            // 
            this.gpDateTimeChange.Controls.Add(this.dtpStart);
            this.gpDateTimeChange.Controls.Add(this.dtpEndDate);
            this.gpDateTimeChange.Location = new System.Drawing.Point(4, 36);
            this.gpDateTimeChange.Name = "gpDateTimeChange";
            this.gpDateTimeChange.Size = new System.Drawing.Size(307, 40);
            this.gpDateTimeChange.TabIndex = 33;
            this.gpDateTimeChange.TabStop = false;
            this.gpDateTimeChange.Visible = false;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(9, 13);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 1;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(178, 13);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(110, 21);
            this.dtpEndDate.TabIndex = 0;
            // 
            // rdbChange
            // 
            this.rdbChange.AutoSize = true;
            this.rdbChange.Location = new System.Drawing.Point(180, 21);
            this.rdbChange.Name = "rdbChange";
            this.rdbChange.Size = new System.Drawing.Size(71, 16);
            this.rdbChange.TabIndex = 36;
            this.rdbChange.Tag = "ChangeStatistic";
            this.rdbChange.Text = "选择统计";
            this.rdbChange.UseVisualStyleBackColor = true;
            this.rdbChange.CheckedChanged += new System.EventHandler(this.rdbWin_CheckedChanged);
            // 
            // rdbWin
            // 
            this.rdbWin.AutoSize = true;
            this.rdbWin.Checked = true;
            this.rdbWin.Location = new System.Drawing.Point(16, 21);
            this.rdbWin.Name = "rdbWin";
            this.rdbWin.Size = new System.Drawing.Size(71, 16);
            this.rdbWin.TabIndex = 35;
            this.rdbWin.TabStop = true;
            this.rdbWin.Tag = "DefaultStatistic";
            this.rdbWin.Text = "默认统计";
            this.rdbWin.UseVisualStyleBackColor = true;
            this.rdbWin.CheckedChanged += new System.EventHandler(this.rdbWin_CheckedChanged);
            // 
            // gbWinDate
            // 
            this.gbWinDate.Controls.Add(this.rdbDay);
            this.gbWinDate.Controls.Add(this.dtpDate);
            this.gbWinDate.Controls.Add(this.rdbMonth);
            this.gbWinDate.Location = new System.Drawing.Point(4, 38);
            this.gbWinDate.Name = "gbWinDate";
            this.gbWinDate.Size = new System.Drawing.Size(305, 40);
            this.gbWinDate.TabIndex = 34;
            this.gbWinDate.TabStop = false;
            // 
            // rdbDay
            // 
            this.rdbDay.AutoSize = true;
            this.rdbDay.Location = new System.Drawing.Point(228, 15);
            this.rdbDay.Name = "rdbDay";
            this.rdbDay.Size = new System.Drawing.Size(47, 16);
            this.rdbDay.TabIndex = 24;
            this.rdbDay.Tag = "Day";
            this.rdbDay.Text = "当日";
            this.rdbDay.UseVisualStyleBackColor = true;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "yyyy-MM-dd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(7, 13);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(110, 21);
            this.dtpDate.TabIndex = 11;
            // 
            // rdbMonth
            // 
            this.rdbMonth.AutoSize = true;
            this.rdbMonth.Checked = true;
            this.rdbMonth.Location = new System.Drawing.Point(149, 15);
            this.rdbMonth.Name = "rdbMonth";
            this.rdbMonth.Size = new System.Drawing.Size(47, 16);
            this.rdbMonth.TabIndex = 23;
            this.rdbMonth.TabStop = true;
            this.rdbMonth.Tag = "Month";
            this.rdbMonth.Text = "当月";
            this.rdbMonth.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Controls.Add(this.cobPerson);
            this.label4.Location = new System.Drawing.Point(36, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(185, 40);
            this.label4.TabIndex = 34;
            this.label4.TabStop = false;
            this.label4.Tag = "Person";
            this.label4.Text = "人员";
            // 
            // cobPerson
            // 
            this.cobPerson.FormattingEnabled = true;
            this.cobPerson.Location = new System.Drawing.Point(22, 14);
            this.cobPerson.Name = "cobPerson";
            this.cobPerson.Size = new System.Drawing.Size(149, 20);
            this.cobPerson.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.Controls.Add(this.cobDept);
            this.label3.Location = new System.Drawing.Point(36, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(185, 40);
            this.label3.TabIndex = 33;
            this.label3.TabStop = false;
            this.label3.Tag = "Dept";
            this.label3.Text = "部门";
            // 
            // cobDept
            // 
            this.cobDept.FormattingEnabled = true;
            this.cobDept.Location = new System.Drawing.Point(22, 15);
            this.cobDept.Name = "cobDept";
            this.cobDept.Size = new System.Drawing.Size(149, 20);
            this.cobDept.TabIndex = 15;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ckbRetorc);
            this.groupBox4.Controls.Add(this.ckbsbent);
            this.groupBox4.Controls.Add(this.ckbLeave1);
            this.groupBox4.Controls.Add(this.ckbLeave);
            this.groupBox4.Controls.Add(this.ckbLate);
            this.groupBox4.Location = new System.Drawing.Point(237, 102);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(450, 40);
            this.groupBox4.TabIndex = 30;
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "AttStatisticType";
            this.groupBox4.Text = "考勤统计类型";
            // 
            // ckbRetorc
            // 
            this.ckbRetorc.AutoSize = true;
            this.ckbRetorc.Location = new System.Drawing.Point(375, 17);
            this.ckbRetorc.Name = "ckbRetorc";
            this.ckbRetorc.Size = new System.Drawing.Size(48, 16);
            this.ckbRetorc.TabIndex = 4;
            this.ckbRetorc.Tag = "Reciro";
            this.ckbRetorc.Text = "补签";
            this.ckbRetorc.UseVisualStyleBackColor = true;
            this.ckbRetorc.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbsbent
            // 
            this.ckbsbent.AutoSize = true;
            this.ckbsbent.Location = new System.Drawing.Point(197, 17);
            this.ckbsbent.Name = "ckbsbent";
            this.ckbsbent.Size = new System.Drawing.Size(48, 16);
            this.ckbsbent.TabIndex = 3;
            this.ckbsbent.Tag = "Absent";
            this.ckbsbent.Text = "旷工";
            this.ckbsbent.UseVisualStyleBackColor = true;
            this.ckbsbent.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLeave1
            // 
            this.ckbLeave1.AutoSize = true;
            this.ckbLeave1.Location = new System.Drawing.Point(290, 17);
            this.ckbLeave1.Name = "ckbLeave1";
            this.ckbLeave1.Size = new System.Drawing.Size(48, 16);
            this.ckbLeave1.TabIndex = 2;
            this.ckbLeave1.Tag = "Leave1";
            this.ckbLeave1.Text = "请假";
            this.ckbLeave1.UseVisualStyleBackColor = true;
            this.ckbLeave1.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLeave
            // 
            this.ckbLeave.AutoSize = true;
            this.ckbLeave.Location = new System.Drawing.Point(99, 17);
            this.ckbLeave.Name = "ckbLeave";
            this.ckbLeave.Size = new System.Drawing.Size(48, 16);
            this.ckbLeave.TabIndex = 1;
            this.ckbLeave.Tag = "Leave";
            this.ckbLeave.Text = "早退";
            this.ckbLeave.UseVisualStyleBackColor = true;
            this.ckbLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLate
            // 
            this.ckbLate.AutoSize = true;
            this.ckbLate.Location = new System.Drawing.Point(7, 17);
            this.ckbLate.Name = "ckbLate";
            this.ckbLate.Size = new System.Drawing.Size(48, 16);
            this.ckbLate.TabIndex = 0;
            this.ckbLate.Tag = "Late";
            this.ckbLate.Text = "迟到";
            this.ckbLate.UseVisualStyleBackColor = true;
            this.ckbLate.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ckbOverTime);
            this.groupBox5.Controls.Add(this.ckbDisplyLeave);
            this.groupBox5.Controls.Add(this.ckbDetail);
            this.groupBox5.Controls.Add(this.ckbDate);
            this.groupBox5.Controls.Add(this.ckbLeaveTitle);
            this.groupBox5.Controls.Add(this.ckbLateTitle);
            this.groupBox5.Controls.Add(this.ckbSer);
            this.groupBox5.Controls.Add(this.ckbDept);
            this.groupBox5.Controls.Add(this.ckbPerName);
            this.groupBox5.Controls.Add(this.ckbPerNo);
            this.groupBox5.Location = new System.Drawing.Point(566, 14);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(373, 87);
            this.groupBox5.TabIndex = 31;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "报表显示";
            // 
            // ckbOverTime
            // 
            this.ckbOverTime.AutoSize = true;
            this.ckbOverTime.Checked = true;
            this.ckbOverTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbOverTime.Location = new System.Drawing.Point(298, 18);
            this.ckbOverTime.Name = "ckbOverTime";
            this.ckbOverTime.Size = new System.Drawing.Size(48, 16);
            this.ckbOverTime.TabIndex = 10;
            this.ckbOverTime.Tag = "Travel";
            this.ckbOverTime.Text = "出差";
            this.ckbOverTime.UseVisualStyleBackColor = true;
            this.ckbOverTime.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbDisplyLeave
            // 
            this.ckbDisplyLeave.AutoSize = true;
            this.ckbDisplyLeave.Checked = true;
            this.ckbDisplyLeave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDisplyLeave.Location = new System.Drawing.Point(202, 63);
            this.ckbDisplyLeave.Name = "ckbDisplyLeave";
            this.ckbDisplyLeave.Size = new System.Drawing.Size(48, 16);
            this.ckbDisplyLeave.TabIndex = 9;
            this.ckbDisplyLeave.Tag = "Leave1";
            this.ckbDisplyLeave.Text = "请假";
            this.ckbDisplyLeave.UseVisualStyleBackColor = true;
            this.ckbDisplyLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbDetail
            // 
            this.ckbDetail.AutoSize = true;
            this.ckbDetail.Checked = true;
            this.ckbDetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDetail.Location = new System.Drawing.Point(106, 64);
            this.ckbDetail.Name = "ckbDetail";
            this.ckbDetail.Size = new System.Drawing.Size(48, 16);
            this.ckbDetail.TabIndex = 8;
            this.ckbDetail.Tag = "Detail";
            this.ckbDetail.Text = "说明";
            this.ckbDetail.UseVisualStyleBackColor = true;
            this.ckbDetail.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbDate
            // 
            this.ckbDate.AutoSize = true;
            this.ckbDate.Checked = true;
            this.ckbDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDate.Location = new System.Drawing.Point(10, 64);
            this.ckbDate.Name = "ckbDate";
            this.ckbDate.Size = new System.Drawing.Size(48, 16);
            this.ckbDate.TabIndex = 7;
            this.ckbDate.Tag = "DateTime";
            this.ckbDate.Text = "日期";
            this.ckbDate.UseVisualStyleBackColor = true;
            this.ckbDate.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLeaveTitle
            // 
            this.ckbLeaveTitle.AutoSize = true;
            this.ckbLeaveTitle.Checked = true;
            this.ckbLeaveTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbLeaveTitle.Location = new System.Drawing.Point(202, 41);
            this.ckbLeaveTitle.Name = "ckbLeaveTitle";
            this.ckbLeaveTitle.Size = new System.Drawing.Size(48, 16);
            this.ckbLeaveTitle.TabIndex = 5;
            this.ckbLeaveTitle.Tag = "Leave";
            this.ckbLeaveTitle.Text = "早退";
            this.ckbLeaveTitle.UseVisualStyleBackColor = true;
            this.ckbLeaveTitle.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLateTitle
            // 
            this.ckbLateTitle.AutoSize = true;
            this.ckbLateTitle.Checked = true;
            this.ckbLateTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbLateTitle.Location = new System.Drawing.Point(106, 41);
            this.ckbLateTitle.Name = "ckbLateTitle";
            this.ckbLateTitle.Size = new System.Drawing.Size(48, 16);
            this.ckbLateTitle.TabIndex = 4;
            this.ckbLateTitle.Tag = "Late";
            this.ckbLateTitle.Text = "迟到";
            this.ckbLateTitle.UseVisualStyleBackColor = true;
            this.ckbLateTitle.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbSer
            // 
            this.ckbSer.AutoSize = true;
            this.ckbSer.Checked = true;
            this.ckbSer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbSer.Location = new System.Drawing.Point(10, 41);
            this.ckbSer.Name = "ckbSer";
            this.ckbSer.Size = new System.Drawing.Size(48, 16);
            this.ckbSer.TabIndex = 3;
            this.ckbSer.Tag = "Services";
            this.ckbSer.Text = "班次";
            this.ckbSer.UseVisualStyleBackColor = true;
            this.ckbSer.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbDept
            // 
            this.ckbDept.AutoSize = true;
            this.ckbDept.Checked = true;
            this.ckbDept.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDept.Location = new System.Drawing.Point(202, 18);
            this.ckbDept.Name = "ckbDept";
            this.ckbDept.Size = new System.Drawing.Size(48, 16);
            this.ckbDept.TabIndex = 2;
            this.ckbDept.Tag = "Dept";
            this.ckbDept.Text = "部门";
            this.ckbDept.UseVisualStyleBackColor = true;
            this.ckbDept.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbPerName
            // 
            this.ckbPerName.AutoSize = true;
            this.ckbPerName.Checked = true;
            this.ckbPerName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPerName.Location = new System.Drawing.Point(106, 18);
            this.ckbPerName.Name = "ckbPerName";
            this.ckbPerName.Size = new System.Drawing.Size(48, 16);
            this.ckbPerName.TabIndex = 1;
            this.ckbPerName.Tag = "Name";
            this.ckbPerName.Text = "姓名";
            this.ckbPerName.UseVisualStyleBackColor = true;
            this.ckbPerName.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbPerNo
            // 
            this.ckbPerNo.AutoSize = true;
            this.ckbPerNo.Checked = true;
            this.ckbPerNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPerNo.Location = new System.Drawing.Point(10, 18);
            this.ckbPerNo.Name = "ckbPerNo";
            this.ckbPerNo.Size = new System.Drawing.Size(48, 16);
            this.ckbPerNo.TabIndex = 0;
            this.ckbPerNo.Tag = "Number";
            this.ckbPerNo.Text = "编号";
            this.ckbPerNo.UseVisualStyleBackColor = true;
            this.ckbPerNo.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbPerson);
            this.groupBox3.Controls.Add(this.rdbDept);
            this.groupBox3.Location = new System.Drawing.Point(36, 102);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(185, 40);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "PersonStatisticalType";
            this.groupBox3.Text = "人员统计类型";
            // 
            // rdbPerson
            // 
            this.rdbPerson.AutoSize = true;
            this.rdbPerson.Checked = true;
            this.rdbPerson.Location = new System.Drawing.Point(110, 17);
            this.rdbPerson.Name = "rdbPerson";
            this.rdbPerson.Size = new System.Drawing.Size(47, 16);
            this.rdbPerson.TabIndex = 1;
            this.rdbPerson.TabStop = true;
            this.rdbPerson.Tag = "Person";
            this.rdbPerson.Text = "人员";
            this.rdbPerson.UseVisualStyleBackColor = true;
            // 
            // rdbDept
            // 
            this.rdbDept.AutoSize = true;
            this.rdbDept.Location = new System.Drawing.Point(15, 17);
            this.rdbDept.Name = "rdbDept";
            this.rdbDept.Size = new System.Drawing.Size(47, 16);
            this.rdbDept.TabIndex = 0;
            this.rdbDept.TabStop = true;
            this.rdbDept.Tag = "Dept";
            this.rdbDept.Text = "部门";
            this.rdbDept.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(718, 142);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Tag = "Statistical";
            this.btnSearch.Text = "统计";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(796, 142);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 13;
            this.btnExport.Tag = "ReportExport";
            this.btnExport.Text = "导出报表";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.AutoScroll = true;
            this.panel5.Controls.Add(this.groupBox2);
            this.panel5.Location = new System.Drawing.Point(2, 2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1080, 187);
            this.panel5.TabIndex = 33;
            // 
            // AttendanceDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1083, 499);
            this.ControlBox = false;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.pnlLoad);
            this.Controls.Add(this.dgvAbnormal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttendanceDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AttendanceDetailForm_Load);
            this.pnlLoad.ResumeLayout(false);
            this.pnlLoad.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbnormal)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpDateTimeChange.ResumeLayout(false);
            this.gbWinDate.ResumeLayout(false);
            this.gbWinDate.PerformLayout();
            this.label4.ResumeLayout(false);
            this.label3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
