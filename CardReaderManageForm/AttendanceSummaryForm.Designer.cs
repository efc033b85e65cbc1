namespace CardReaderManageForm
{
    partial class AttendanceSummaryForm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvAttendance = new System.Windows.Forms.DataGridView();
            this.pnlLoad = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rdbMinutes = new System.Windows.Forms.RadioButton();
            this.rdbHours = new System.Windows.Forms.RadioButton();
            this.rbutDays = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.GroupBox();
            this.cobPerson = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.GroupBox();
            this.cobDept = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ckbAnnualLeave = new System.Windows.Forms.CheckBox();
            this.ckbMaternityLeave = new System.Windows.Forms.CheckBox();
            this.ckbFuneralLeave = new System.Windows.Forms.CheckBox();
            this.ckbMarriageleave = new System.Windows.Forms.CheckBox();
            this.ckbInjuresLeave = new System.Windows.Forms.CheckBox();
            this.ckbSickLeave = new System.Windows.Forms.CheckBox();
            this.ckbAbsent = new System.Windows.Forms.CheckBox();
            this.ckbRetroactive = new System.Windows.Forms.CheckBox();
            this.ckbOverTime = new System.Windows.Forms.CheckBox();
            this.ckbTravel = new System.Windows.Forms.CheckBox();
            this.ckbLeave1 = new System.Windows.Forms.CheckBox();
            this.ckbVacation = new System.Windows.Forms.CheckBox();
            this.ckbLeave = new System.Windows.Forms.CheckBox();
            this.ckbLate = new System.Windows.Forms.CheckBox();
            this.ckbRealDay = new System.Windows.Forms.CheckBox();
            this.ckbShouldDay = new System.Windows.Forms.CheckBox();
            this.ckbDept = new System.Windows.Forms.CheckBox();
            this.ckbPerName = new System.Windows.Forms.CheckBox();
            this.ckbPerNo = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ckbIFView= new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbPerson = new System.Windows.Forms.RadioButton();
            this.rdbDept = new System.Windows.Forms.RadioButton();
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
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttendance)).BeginInit();
            this.pnlLoad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.label4.SuspendLayout();
            this.label3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gpDateTimeChange.SuspendLayout();
            this.gbWinDate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAttendance
            // 
            this.dgvAttendance.AllowUserToResizeRows = false;
            this.dgvAttendance.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAttendance.BackgroundColor = System.Drawing.Color.White;
            this.dgvAttendance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAttendance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAttendance.Location = new System.Drawing.Point(-2, 188);
            this.dgvAttendance.Name = "dgvAttendance";
            this.dgvAttendance.RowHeadersVisible = false;
            this.dgvAttendance.RowTemplate.Height = 20;
            this.dgvAttendance.Size = new System.Drawing.Size(1031, 292);
            this.dgvAttendance.TabIndex = 0;
            // 
            // pnlLoad
            // 
            this.pnlLoad.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pnlLoad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLoad.Controls.Add(this.label2);
            this.pnlLoad.Controls.Add(this.pictureBox1);
            this.pnlLoad.Location = new System.Drawing.Point(399, 241);
            this.pnlLoad.Name = "pnlLoad";
            this.pnlLoad.Size = new System.Drawing.Size(257, 77);
            this.pnlLoad.TabIndex = 4;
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
            // rdbMinutes
            // 
            this.rdbMinutes.AutoSize = true;
            this.rdbMinutes.Location = new System.Drawing.Point(248, 17);
            this.rdbMinutes.Name = "rdbMinutes";
            this.rdbMinutes.Size = new System.Drawing.Size(47, 16);
            this.rdbMinutes.TabIndex = 2;
            this.rdbMinutes.TabStop = true;
            this.rdbMinutes.Tag = "Minutes";
            this.rdbMinutes.Text = "分钟";
            this.rdbMinutes.UseVisualStyleBackColor = true;
            // 
            // rdbHours
            // 
            this.rdbHours.AutoSize = true;
            this.rdbHours.Location = new System.Drawing.Point(180, 17);
            this.rdbHours.Name = "rdbHours";
            this.rdbHours.Size = new System.Drawing.Size(47, 16);
            this.rdbHours.TabIndex = 1;
            this.rdbHours.TabStop = true;
            this.rdbHours.Tag = "Hours";
            this.rdbHours.Text = "小时";
            this.rdbHours.UseVisualStyleBackColor = true;
            // 
            // rbutDays
            // 
            this.rbutDays.AutoSize = true;
            this.rbutDays.Checked = true;
            this.rbutDays.Location = new System.Drawing.Point(100, 17);
            this.rbutDays.Name = "rbutDays";
            this.rbutDays.Size = new System.Drawing.Size(59, 16);
            this.rbutDays.TabIndex = 0;
            this.rbutDays.TabStop = true;
            this.rbutDays.Tag = "rbutDays";
            this.rbutDays.Text = "工作日";
            this.rbutDays.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.btnSearch);
            this.groupBox2.Controls.Add(this.btnExport);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1020, 177);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "Statistical";
            this.groupBox2.Text = "查詢";
            // 
            // label4
            // 
            this.label4.Controls.Add(this.cobPerson);
            this.label4.Location = new System.Drawing.Point(14, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(177, 40);
            this.label4.TabIndex = 32;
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
            this.label3.Location = new System.Drawing.Point(14, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(177, 40);
            this.label3.TabIndex = 31;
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
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ckbAnnualLeave);
            this.groupBox5.Controls.Add(this.ckbMaternityLeave);
            this.groupBox5.Controls.Add(this.ckbFuneralLeave);
            this.groupBox5.Controls.Add(this.ckbMarriageleave);
            this.groupBox5.Controls.Add(this.ckbInjuresLeave);
            this.groupBox5.Controls.Add(this.ckbSickLeave);
            this.groupBox5.Controls.Add(this.ckbAbsent);
            this.groupBox5.Controls.Add(this.ckbRetroactive);
            this.groupBox5.Controls.Add(this.ckbOverTime);
            this.groupBox5.Controls.Add(this.ckbTravel);
            this.groupBox5.Controls.Add(this.ckbLeave1);
            this.groupBox5.Controls.Add(this.ckbVacation);
            this.groupBox5.Controls.Add(this.ckbLeave);
            this.groupBox5.Controls.Add(this.ckbLate);
            this.groupBox5.Controls.Add(this.ckbRealDay);
            this.groupBox5.Controls.Add(this.ckbShouldDay);
            this.groupBox5.Controls.Add(this.ckbDept);
            this.groupBox5.Controls.Add(this.ckbPerName);
            this.groupBox5.Controls.Add(this.ckbPerNo);
            this.groupBox5.Location = new System.Drawing.Point(528, 14);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(477, 124);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.TabStop = false;
            this.groupBox5.Tag = "ReportView";
            this.groupBox5.Text = "报表显示";
            // 
            // ckbAnnualLeave
            // 
            this.ckbAnnualLeave.AutoSize = true;
            this.ckbAnnualLeave.Checked = true;
            this.ckbAnnualLeave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAnnualLeave.Location = new System.Drawing.Point(378, 71);
            this.ckbAnnualLeave.Name = "ckbAnnualLeave";
            this.ckbAnnualLeave.Size = new System.Drawing.Size(48, 16);
            this.ckbAnnualLeave.TabIndex = 18;
            this.ckbAnnualLeave.Tag = "AnnualLeave";
            this.ckbAnnualLeave.Text = "年休";
            this.ckbAnnualLeave.UseVisualStyleBackColor = true;
            this.ckbAnnualLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbMaternityLeave
            // 
            this.ckbMaternityLeave.AutoSize = true;
            this.ckbMaternityLeave.Checked = true;
            this.ckbMaternityLeave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbMaternityLeave.Location = new System.Drawing.Point(378, 47);
            this.ckbMaternityLeave.Name = "ckbMaternityLeave";
            this.ckbMaternityLeave.Size = new System.Drawing.Size(48, 16);
            this.ckbMaternityLeave.TabIndex = 17;
            this.ckbMaternityLeave.Tag = "MaternityLeave";
            this.ckbMaternityLeave.Text = "产假";
            this.ckbMaternityLeave.UseVisualStyleBackColor = true;
            this.ckbMaternityLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbFuneralLeave
            // 
            this.ckbFuneralLeave.AutoSize = true;
            this.ckbFuneralLeave.Checked = true;
            this.ckbFuneralLeave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbFuneralLeave.Location = new System.Drawing.Point(378, 23);
            this.ckbFuneralLeave.Name = "ckbFuneralLeave";
            this.ckbFuneralLeave.Size = new System.Drawing.Size(48, 16);
            this.ckbFuneralLeave.TabIndex = 16;
            this.ckbFuneralLeave.Tag = "FuneralLeave";
            this.ckbFuneralLeave.Text = "丧假";
            this.ckbFuneralLeave.UseVisualStyleBackColor = true;
            this.ckbFuneralLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbMarriageleave
            // 
            this.ckbMarriageleave.AutoSize = true;
            this.ckbMarriageleave.Checked = true;
            this.ckbMarriageleave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbMarriageleave.Location = new System.Drawing.Point(292, 95);
            this.ckbMarriageleave.Name = "ckbMarriageleave";
            this.ckbMarriageleave.Size = new System.Drawing.Size(48, 16);
            this.ckbMarriageleave.TabIndex = 15;
            this.ckbMarriageleave.Tag = "Marriageleave";
            this.ckbMarriageleave.Text = "婚假";
            this.ckbMarriageleave.UseVisualStyleBackColor = true;
            this.ckbMarriageleave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbInjuresLeave
            // 
            this.ckbInjuresLeave.AutoSize = true;
            this.ckbInjuresLeave.Checked = true;
            this.ckbInjuresLeave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbInjuresLeave.Location = new System.Drawing.Point(292, 71);
            this.ckbInjuresLeave.Name = "ckbInjuresLeave";
            this.ckbInjuresLeave.Size = new System.Drawing.Size(60, 16);
            this.ckbInjuresLeave.TabIndex = 14;
            this.ckbInjuresLeave.Tag = "InjuresLeave";
            this.ckbInjuresLeave.Text = "工伤假";
            this.ckbInjuresLeave.UseVisualStyleBackColor = true;
            this.ckbInjuresLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbSickLeave
            // 
            this.ckbSickLeave.AutoSize = true;
            this.ckbSickLeave.Checked = true;
            this.ckbSickLeave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbSickLeave.Location = new System.Drawing.Point(292, 47);
            this.ckbSickLeave.Name = "ckbSickLeave";
            this.ckbSickLeave.Size = new System.Drawing.Size(48, 16);
            this.ckbSickLeave.TabIndex = 13;
            this.ckbSickLeave.Tag = "SickLeave";
            this.ckbSickLeave.Text = "病假";
            this.ckbSickLeave.UseVisualStyleBackColor = true;
            this.ckbSickLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbAbsent
            // 
            this.ckbAbsent.AutoSize = true;
            this.ckbAbsent.Checked = true;
            this.ckbAbsent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAbsent.Location = new System.Drawing.Point(202, 47);
            this.ckbAbsent.Name = "ckbAbsent";
            this.ckbAbsent.Size = new System.Drawing.Size(48, 16);
            this.ckbAbsent.TabIndex = 12;
            this.ckbAbsent.Tag = "Absent";
            this.ckbAbsent.Text = "矿工";
            this.ckbAbsent.UseVisualStyleBackColor = true;
            this.ckbAbsent.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbRetroactive
            // 
            this.ckbRetroactive.AutoSize = true;
            this.ckbRetroactive.Checked = true;
            this.ckbRetroactive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRetroactive.Location = new System.Drawing.Point(106, 71);
            this.ckbRetroactive.Name = "ckbRetroactive";
            this.ckbRetroactive.Size = new System.Drawing.Size(48, 16);
            this.ckbRetroactive.TabIndex = 11;
            this.ckbRetroactive.Tag = "Reciro";
            this.ckbRetroactive.Text = "补签";
            this.ckbRetroactive.UseVisualStyleBackColor = true;
            this.ckbRetroactive.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbOverTime
            // 
            this.ckbOverTime.AutoSize = true;
            this.ckbOverTime.Checked = true;
            this.ckbOverTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbOverTime.Location = new System.Drawing.Point(10, 71);
            this.ckbOverTime.Name = "ckbOverTime";
            this.ckbOverTime.Size = new System.Drawing.Size(48, 16);
            this.ckbOverTime.TabIndex = 10;
            this.ckbOverTime.Tag = "OverTime";
            this.ckbOverTime.Text = "加班";
            this.ckbOverTime.UseVisualStyleBackColor = true;
            this.ckbOverTime.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbTravel
            // 
            this.ckbTravel.AutoSize = true;
            this.ckbTravel.Checked = true;
            this.ckbTravel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbTravel.Location = new System.Drawing.Point(202, 71);
            this.ckbTravel.Name = "ckbTravel";
            this.ckbTravel.Size = new System.Drawing.Size(48, 16);
            this.ckbTravel.TabIndex = 9;
            this.ckbTravel.Tag = "Travel";
            this.ckbTravel.Text = "出差";
            this.ckbTravel.UseVisualStyleBackColor = true;
            this.ckbTravel.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLeave1
            // 
            this.ckbLeave1.AutoSize = true;
            this.ckbLeave1.Checked = true;
            this.ckbLeave1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbLeave1.Location = new System.Drawing.Point(292, 23);
            this.ckbLeave1.Name = "ckbLeave1";
            this.ckbLeave1.Size = new System.Drawing.Size(48, 16);
            this.ckbLeave1.TabIndex = 8;
            this.ckbLeave1.Tag = "Leave1";
            this.ckbLeave1.Text = "请假";
            this.ckbLeave1.UseVisualStyleBackColor = true;
            this.ckbLeave1.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbVacation
            // 
            this.ckbVacation.AutoSize = true;
            this.ckbVacation.Checked = true;
            this.ckbVacation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbVacation.Location = new System.Drawing.Point(202, 95);
            this.ckbVacation.Name = "ckbVacation";
            this.ckbVacation.Size = new System.Drawing.Size(48, 16);
            this.ckbVacation.TabIndex = 7;
            this.ckbVacation.Tag = "VacationDay";
            this.ckbVacation.Text = "休假";
            this.ckbVacation.UseVisualStyleBackColor = true;
            this.ckbVacation.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLeave
            // 
            this.ckbLeave.AutoSize = true;
            this.ckbLeave.Checked = true;
            this.ckbLeave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbLeave.Location = new System.Drawing.Point(106, 47);
            this.ckbLeave.Name = "ckbLeave";
            this.ckbLeave.Size = new System.Drawing.Size(48, 16);
            this.ckbLeave.TabIndex = 6;
            this.ckbLeave.Tag = "Leave";
            this.ckbLeave.Text = "早退";
            this.ckbLeave.UseVisualStyleBackColor = true;
            this.ckbLeave.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbLate
            // 
            this.ckbLate.AutoSize = true;
            this.ckbLate.Checked = true;
            this.ckbLate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbLate.Location = new System.Drawing.Point(10, 47);
            this.ckbLate.Name = "ckbLate";
            this.ckbLate.Size = new System.Drawing.Size(48, 16);
            this.ckbLate.TabIndex = 5;
            this.ckbLate.Tag = "Late";
            this.ckbLate.Text = "迟到";
            this.ckbLate.UseVisualStyleBackColor = true;
            this.ckbLate.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbRealDay
            // 
            this.ckbRealDay.AutoSize = true;
            this.ckbRealDay.Checked = true;
            this.ckbRealDay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRealDay.Location = new System.Drawing.Point(106, 95);
            this.ckbRealDay.Name = "ckbRealDay";
            this.ckbRealDay.Size = new System.Drawing.Size(48, 16);
            this.ckbRealDay.TabIndex = 4;
            this.ckbRealDay.Tag = "RealDay";
            this.ckbRealDay.Text = "实到";
            this.ckbRealDay.UseVisualStyleBackColor = true;
            this.ckbRealDay.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbShouldDay
            // 
            this.ckbShouldDay.AutoSize = true;
            this.ckbShouldDay.Checked = true;
            this.ckbShouldDay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbShouldDay.Location = new System.Drawing.Point(10, 95);
            this.ckbShouldDay.Name = "ckbShouldDay";
            this.ckbShouldDay.Size = new System.Drawing.Size(48, 16);
            this.ckbShouldDay.TabIndex = 3;
            this.ckbShouldDay.Tag = "ShouldDay";
            this.ckbShouldDay.Text = "应到";
            this.ckbShouldDay.UseVisualStyleBackColor = true;
            this.ckbShouldDay.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // ckbDept
            // 
            this.ckbDept.AutoSize = true;
            this.ckbDept.Checked = true;
            this.ckbDept.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDept.Location = new System.Drawing.Point(202, 23);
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
            this.ckbPerName.Location = new System.Drawing.Point(106, 23);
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
            this.ckbPerNo.Location = new System.Drawing.Point(10, 23);
            this.ckbPerNo.Name = "ckbPerNo";
            this.ckbPerNo.Size = new System.Drawing.Size(48, 16);
            this.ckbPerNo.TabIndex = 0;
            this.ckbPerNo.Tag = "Number";
            this.ckbPerNo.Text = "编号";
            this.ckbPerNo.UseVisualStyleBackColor = true;
            this.ckbPerNo.CheckedChanged += new System.EventHandler(this.ckbPerNo_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ckbIFView);
            this.groupBox4.Controls.Add(this.rdbMinutes);
            this.groupBox4.Controls.Add(this.rdbHours);
            this.groupBox4.Controls.Add(this.rbutDays);
            this.groupBox4.Location = new System.Drawing.Point(203, 98);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(313, 40);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "StatisticUnit";
            this.groupBox4.Text = "统计单位";
            // 
            // ckbIFView
            // 
            this.ckbIFView.AutoSize = true;
            this.ckbIFView.Location = new System.Drawing.Point(7, 19);
            this.ckbIFView.Name = "ckbIFView";
            this.ckbIFView.Size = new System.Drawing.Size(72, 16);
            this.ckbIFView.TabIndex = 3;
            this.ckbIFView.Tag = "IFView";
            this.ckbIFView.Text = "是否显示";
            this.ckbIFView.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbPerson);
            this.groupBox3.Controls.Add(this.rdbDept);
            this.groupBox3.Location = new System.Drawing.Point(14, 98);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(177, 40);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "PersonStatisticalType";
            this.groupBox3.Text = "人员统计类型";
            // 
            // rdbPerson
            // 
            this.rdbPerson.AutoSize = true;
            this.rdbPerson.Checked = true;
            this.rdbPerson.Location = new System.Drawing.Point(92, 17);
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
            this.rdbDept.Location = new System.Drawing.Point(8, 17);
            this.rdbDept.Name = "rdbDept";
            this.rdbDept.Size = new System.Drawing.Size(47, 16);
            this.rdbDept.TabIndex = 0;
            this.rdbDept.TabStop = true;
            this.rdbDept.Tag = "Dept";
            this.rdbDept.Text = "部门";
            this.rdbDept.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gpDateTimeChange);
            this.groupBox1.Controls.Add(this.rdbChange);
            this.groupBox1.Controls.Add(this.rdbWin);
            this.groupBox1.Controls.Add(this.gbWinDate);
            this.groupBox1.Location = new System.Drawing.Point(203, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(313, 82);
            this.groupBox1.TabIndex = 26;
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
            this.rdbWin.CheckedChanged +=new System.EventHandler(this.rdbWin_CheckedChanged);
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
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(861, 145);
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
            this.btnExport.Location = new System.Drawing.Point(940, 145);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 13;
            this.btnExport.Tag = "ReportExport";
            this.btnExport.Text = "导出报表";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Location = new System.Drawing.Point(3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1026, 180);
            this.panel1.TabIndex = 34;
            // 
            // AttendanceSummaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1028, 483);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlLoad);
            this.Controls.Add(this.dgvAttendance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttendanceSummaryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AttendanceSummaryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttendance)).EndInit();
            this.pnlLoad.ResumeLayout(false);
            this.pnlLoad.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.label4.ResumeLayout(false);
            this.label3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpDateTimeChange.ResumeLayout(false);
            this.gbWinDate.ResumeLayout(false);
            this.gbWinDate.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
