/*
 * A dialog that adds or edits one holiday record: a named date-and-time range with a remark, plus
 * a must-work date range tied to a shift picked from a list. The constructor stores the record id.
 * Load fills the shift list and, when an id was given, reads the record through HolidayInfoManager
 * into the controls. Save inserts when no id was given and updates otherwise, while
 * save-and-continue inserts and leaves the form open for the next entry. Each holiday boundary is
 * built from two pickers, one for the day and one for hour and minute, joined as text and parsed
 * back.
 */
using System;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    public class HolidayEditForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtHDName;
        private Label label2;
        private TextBox txtRemark;
        private Label label3;
        private DateTimePicker dtpStartTime;
        private DateTimePicker dtpEndTime;
        private Button btnSave;
        private Button btnCancel;
        private Label label5;
        private Label lblMessage;
        private Label label4;
        private DateTimePicker dtpEndDate;
        private Label label6;
        private DateTimePicker dtpWorkDateS;
        private DateTimePicker dtpWorkDateE;
        private GroupBox groupBox1;
        private ComboBox cobService;
        private Label label7;
        private Label label8;
        private GroupBox groupBox2;
        private DateTimePicker dtpStartDate;
        private Button butSaveAndAdd;

        /// <summary>
        /// Null or empty means add mode; otherwise it is the id of the record to edit. It decides
        /// both whether Load fetches a record and whether saving inserts or updates.
        /// </summary>
        private string _HDID;
        /// <summary>
        /// Set only by Load in edit mode. UpdateInfo overwrites the edited fields on this same
        /// object and writes it back, so fields it does not set, such as HDID and CreateDate, keep
        /// their loaded values.
        /// </summary>
        private HolidayInfo holidayinfo;

        /// <summary>
        /// Only stores the id; nothing is read from the database until the Load event.
        /// </summary>
        public HolidayEditForm(string hdID)
        {
            InitializeComponent();
            _HDID = hdID;
            //设置文本
            LanguageSet.SetFormLan(this);
        }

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
            this.label1 = new Label();
            this.txtHDName = new TextBox();
            this.label2 = new Label();
            this.txtRemark = new TextBox();
            this.label3 = new Label();
            this.dtpStartTime = new DateTimePicker();
            this.dtpEndTime = new DateTimePicker();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.label5 = new Label();
            this.lblMessage = new Label();
            this.label4 = new Label();
            this.dtpEndDate = new DateTimePicker();
            this.label6 = new Label();
            this.dtpWorkDateS = new DateTimePicker();
            this.dtpWorkDateE = new DateTimePicker();
            this.groupBox1 = new GroupBox();
            this.label8 = new Label();
            this.cobService = new ComboBox();
            this.label7 = new Label();
            this.groupBox2 = new GroupBox();
            this.dtpStartDate = new DateTimePicker();
            this.butSaveAndAdd = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Tag = "Name";
            this.label1.Text = "名    称";
            // 
            // txtHDName
            // 
            this.txtHDName.Location = new System.Drawing.Point(124, 18);
            this.txtHDName.Name = "txtHDName";
            this.txtHDName.Size = new System.Drawing.Size(215, 21);
            this.txtHDName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Tag = "Remark";
            this.label2.Text = "备    注";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(124, 45);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(215, 21);
            this.txtRemark.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Tag = "HolidayTime";
            this.label3.Text = "假日时间";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "yyyy-MM-dd dddd";
            this.dtpStartTime.Format = DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(124, 72);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(150, 21);
            this.dtpStartTime.TabIndex = 5;
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "yyyy-MM-dd dddd";
            this.dtpEndTime.Format = DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(400, 72);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(150, 21);
            this.dtpEndTime.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Image = CardReaderManageForm.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(479, 218);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 8;
            this.btnSave.Tag = "Save";
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = CardReaderManageForm.Properties.Resources.error2_16;
            this.btnCancel.Location = new System.Drawing.Point(560, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(345, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "*";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(10, 218);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(355, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "----";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "HH:mm";
            this.dtpEndDate.Format = DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(556, 72);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.ShowUpDown = true;
            this.dtpEndDate.Size = new System.Drawing.Size(60, 21);
            this.dtpEndDate.TabIndex = 14;
            this.dtpEndDate.Value = new DateTime(2014, 9, 2, 23, 59, 0, 0);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 15;
            this.label6.Tag = "Time";
            this.label6.Text = "时间";
            // 
            // dtpWorkDateS
            // 
            this.dtpWorkDateS.CustomFormat = "yyyy-MM-dd dddd";
            this.dtpWorkDateS.Format = DateTimePickerFormat.Custom;
            this.dtpWorkDateS.Location = new System.Drawing.Point(124, 28);
            this.dtpWorkDateS.Name = "dtpWorkDateS";
            this.dtpWorkDateS.Size = new System.Drawing.Size(150, 21);
            this.dtpWorkDateS.TabIndex = 16;
            // 
            // dtpWorkDateE
            // 
            this.dtpWorkDateE.CustomFormat = "yyyy-MM-dd dddd";
            this.dtpWorkDateE.Format = DateTimePickerFormat.Custom;
            this.dtpWorkDateE.Location = new System.Drawing.Point(329, 28);
            this.dtpWorkDateE.Name = "dtpWorkDateE";
            this.dtpWorkDateE.Size = new System.Drawing.Size(150, 21);
            this.dtpWorkDateE.TabIndex = 18;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cobService);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.dtpWorkDateS);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.dtpWorkDateE);
            this.groupBox1.Location = new System.Drawing.Point(12, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(623, 90);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "MustWorkDay";
            this.groupBox1.Text = "必须上班日";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(287, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 22;
            this.label8.Text = "----";
            // 
            // cobService
            // 
            this.cobService.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cobService.FormattingEnabled = true;
            this.cobService.Location = new System.Drawing.Point(124, 56);
            this.cobService.Name = "cobService";
            this.cobService.Size = new System.Drawing.Size(355, 20);
            this.cobService.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 20;
            this.label7.Tag = "Shift";
            this.label7.Text = "班次";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtHDName);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dtpEndDate);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtRemark);
            this.groupBox2.Controls.Add(this.dtpStartDate);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.dtpStartTime);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.dtpEndTime);
            this.groupBox2.Location = new System.Drawing.Point(12, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(623, 100);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "Holidays";
            this.groupBox2.Text = "节假日";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "HH:mm";
            this.dtpStartDate.Format = DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(279, 72);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.ShowUpDown = true;
            this.dtpStartDate.Size = new System.Drawing.Size(60, 21);
            this.dtpStartDate.TabIndex = 12;
            this.dtpStartDate.Value = new DateTime(2014, 9, 2, 0, 0, 0, 0);
            // 
            // butSaveAndAdd
            // 
            this.butSaveAndAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butSaveAndAdd.AutoSize = true;
            this.butSaveAndAdd.Image = CardReaderManageForm.Properties.Resources.save;
            this.butSaveAndAdd.Location = new System.Drawing.Point(353, 218);
            this.butSaveAndAdd.Name = "butSaveAndAdd";
            this.butSaveAndAdd.Size = new System.Drawing.Size(120, 25);
            this.butSaveAndAdd.TabIndex = 80;
            this.butSaveAndAdd.Tag = "SaveAndAdd";
            this.butSaveAndAdd.Text = "保存并继续";
            this.butSaveAndAdd.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.butSaveAndAdd.UseVisualStyleBackColor = true;
            this.butSaveAndAdd.Click += new EventHandler(this.butSaveAndAdd_Click);
            // 
            // HolidayEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(646, 251);
            this.Controls.Add(this.butSaveAndAdd);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HolidayEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Tag = "HolidayEditForm";
            this.Text = "节假日编辑";
            this.Load += new EventHandler(this.HolidayEditForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HolidayEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                //加載班次
                System.Data.DataTable dt = ServiceInfoManager.GetServiceInfo(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                // A placeholder row with Guid.Empty as its id is put at index 0, so the list opens
                // on a "please select" entry. Saving without choosing a shift stores that empty
                // Guid string as SerID.
                System.Data.DataRow dr = dt.NewRow();
                dr["SerID"] = Guid.Empty.ToString();
                dr["SerName"] = LanguageSet.GetLanName("PleaseSelect");
                dt.Rows.InsertAt(dr, 0);
                this.cobService.DataSource = dt;
                this.cobService.ValueMember = "SerID";
                this.cobService.DisplayMember = "SerName";
                if (!string.IsNullOrEmpty(_HDID))
                {
                    holidayinfo = HolidayInfoManager.GetHolidayByID(_HDID, DataConnection.sqlConn, DataConnection.oledbConn);
                    this.txtHDName.Text = holidayinfo.HDName;
                    this.txtRemark.Text = holidayinfo.Remark;
                    // The day picker and the time picker both receive the full DateTime. Each one
                    // shows only its own part, "yyyy-MM-dd dddd" or "HH:mm", so UpdateInfo can
                    // recombine them.
                    this.dtpStartTime.Value = holidayinfo.StartDate;
                    this.dtpEndTime.Value = holidayinfo.EndDate;
                    this.dtpStartDate.Value = holidayinfo.StartDate;
                    this.dtpEndDate.Value = holidayinfo.EndDate;
                    this.cobService.SelectedValue = holidayinfo.SerID;
                    this.dtpWorkDateS.Value = holidayinfo.WorkStartDate;
                    this.dtpWorkDateE.Value = holidayinfo.WorkEndDate;
                    // Save-and-continue only makes sense when adding, so it is hidden in edit
                    // mode.
                    this.butSaveAndAdd.Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                // Failures here are only logged. The dialog still opens, possibly with an empty
                // shift list or unfilled fields.
                ToolsHelper.ErorrLogSet(ex, "HolidayEditForm.HolidayEditForm_Load(object,EventArgs)", DateTime.Now, "节假日编辑窗体加载");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only names count as empty. The message goes to lblMessage and nothing
                // is saved.
                if (string.IsNullOrEmpty(this.txtHDName.Text.Trim()))
                {
                    this.lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                if (string.IsNullOrEmpty(_HDID))
                {
                    // If InsertInfo throws, Close is skipped and the catch below logs the error
                    // again, so the dialog stays open. This path sets no DialogResult before
                    // closing, unlike UpdateInfo.
                    this.InsertInfo();
                    this.Close();
                }
                else
                {
                    // UpdateInfo sets DialogResult and closes the form itself.
                    this.UpdateInfo();
                }
            }
            catch (System.Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "HolidayEditForm.btnSave_Click(object,EventArgs)", DateTime.Now, "保存设置");
            }
        }

        private void UpdateInfo()
        {
            try
            {
                this.holidayinfo.HDName = this.txtHDName.Text.Trim();
                // This is an inclusive day count taken from the whole days of the picker
                // difference. For example, start 2014-10-01 00:00 and end 2014-10-07 23:59 differ
                // by 6 days 23:59, so Days is 6 and the stored value is "7". If the end picker's
                // time of day is earlier than the start's, Days truncates one day lower.
                this.holidayinfo.Holiday = (Convert.ToInt32((this.dtpEndTime.Value - this.dtpStartTime.Value).Days) + 1).ToString();
                // The day text and the "HH:mm" text are joined and parsed under the current
                // culture. For example, "2014/10/1" plus "08:30" becomes 2014-10-01 08:30.
                this.holidayinfo.StartDate = Convert.ToDateTime(this.dtpStartTime.Value.ToShortDateString() + " " + this.dtpStartDate.Value.ToString("HH:mm"));
                this.holidayinfo.EndDate = Convert.ToDateTime(this.dtpEndTime.Value.ToShortDateString() + " " + this.dtpEndDate.Value.ToString("HH:mm"));
                this.holidayinfo.Remark = this.txtRemark.Text;
                // Only the date is kept, so the must-work bounds are stored at midnight.
                this.holidayinfo.WorkStartDate = Convert.ToDateTime(this.dtpWorkDateS.Value.ToShortDateString());
                this.holidayinfo.WorkEndDate = Convert.ToDateTime(this.dtpWorkDateE.Value.ToShortDateString());
                this.holidayinfo.SerID =this.cobService.SelectedValue.ToString();
                // Any count of one or more affected rows counts as success.
                if (HolidayInfoManager.Update(this.holidayinfo, DataConnection.sqlConn, DataConnection.oledbConn) >= 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("HolidayEditSuc"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Update") + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), this.holidayinfo.HDName);
                    // DialogResult is Yes only after a successful update, so the caller can tell
                    // whether anything changed.
                    this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("HolidayEditFaliur"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Update") + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), this.holidayinfo.HDName);
                    this.DialogResult = DialogResult.No;
                }
                this.Close();
            }
            catch (System.Exception ex)
            {
                // On an exception the form is not closed and DialogResult is left unchanged.
                ToolsHelper.ErorrLogSet(ex, "HolidayEditForm.UupdateInfo()", DateTime.Now, "修改假日信息");
            }
        }

        private void InsertInfo()
        {
            try
            {
                HolidayInfo info = new HolidayInfo();
                info.HDID = Guid.NewGuid().ToString();
                info.HDName = this.txtHDName.Text.Trim();
                info.Holiday = (Convert.ToInt32((this.dtpEndTime.Value - this.dtpStartTime.Value).Days) + 1).ToString();
                // The start time uses the culture's short time pattern here instead of "HH:mm".
                // Both forms are parsed back by Convert.ToDateTime under the same culture.
                info.StartDate = Convert.ToDateTime(this.dtpStartTime.Value.ToShortDateString() + " " + this.dtpStartDate.Value.ToShortTimeString());
                info.EndDate = Convert.ToDateTime(this.dtpEndTime.Value.ToShortDateString() + " " + this.dtpEndDate.Value.ToString("HH:mm"));
                info.Remark = this.txtRemark.Text;
                // CreateDate is stored as today's short-date string, not as a DateTime.
                info.CreateDate = DateTime.Now.ToShortDateString();
                info.WorkStartDate = Convert.ToDateTime(this.dtpWorkDateS.Value.ToShortDateString());
                info.WorkEndDate = Convert.ToDateTime(this.dtpWorkDateE.Value.ToShortDateString());
                info.SerID = this.cobService.SelectedValue.ToString();
                if (HolidayInfoManager.Insert(info, DataConnection.sqlConn, DataConnection.oledbConn) >= 1)
                {
                    MessageBox.Show(LanguageSet.GetLanName("HolidayAddSuc"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Insert") + "|" + LanguageSet.GetLanName("DataOperationSec"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), info.HDName);
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("HolidayAddFaliur"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LogConfig.LogInfoSet(LanguageSet.GetLanName("Holiday") + "|" + LanguageSet.GetLanName("Insert") + "|" + LanguageSet.GetLanName("OperateFailure"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName("Holiday"), info.HDName);
                }
            }
            catch (System.Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "HolidayEditForm.InsertInfo()", DateTime.Now, "添加节假日信息");
                MessageBox.Show(LanguageSet.GetLanName("HolidayAddFaliur"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The exception is rethrown after the message so that btnSave_Click skips Close
                // and butSaveAndAdd_Click skips clearing the fields. Each of those then logs the
                // error a second time.
                throw;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel always reports No, the same result as a failed update.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void butSaveAndAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txtHDName.Text.Trim()))
                {
                    this.lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                // InsertInfo shows its own message. The fields below are cleared even if the
                // insert reports failure, but kept if it throws. The dates and times are kept so the next
                // entry can reuse them.
                this.InsertInfo();
                this.txtHDName.Text = string.Empty;
                this.txtRemark.Text = string.Empty;
                // Index 0 is the placeholder row that Load inserts.
                this.cobService.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                // The error is only logged, and the typed values stay in place for another
                // attempt.
                ToolsHelper.ErorrLogSet(ex, "HolidayEditForm.butSaveAndAdd_Click(object,EventArgs)", DateTime.Now, "保存并继续");
            }
        }
    }
}
