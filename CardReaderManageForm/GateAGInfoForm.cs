/*
 * Loads time zones and access groups through GateInfoManager into two read-only grids, and fills
 * the edit fields under each grid when a row is clicked. It writes those fields back through
 * insert, update or delete calls. _RKEID and _AGID choose between insert and update: when one is
 * empty, its fields hold a new record. After each save or delete, Bind reloads both tables and
 * rebuilds the three time-zone lists, then NewTZ or NewAG clears the fields and proposes a number
 * one above the highest in use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Time zones (RKEDateInfo with one RKEDateDetail per weekday) and access groups (GateAGInfo,
    /// whose 3-byte GateAG holds the numbers of up to 3 time zones, plus GateAg_TZ rows), listed,
    /// added, edited and deleted. A weekday's start and end are kept as hour * 100 + minute, so
    /// 08:30 is 830; the controller gets the same numbers.
    /// </summary>
    public partial class GateAGInfoForm : Form
    {
        /// <summary>
        /// Row i of dgvTZDetail is the day WeekDays[i]. These English names are also the
        /// DateContent values that are stored and read back, and the language keys for the row
        /// captions.
        /// </summary>
        private static readonly string[] WeekDays = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
        /// <summary>
        /// Empty while a new time zone is being entered; once set to a clicked row's RKEID, it
        /// turns Save into an update.
        /// </summary>
        private string _RKEID = string.Empty;
        /// <summary>
        /// Plays the same role as _RKEID for the access group fields.
        /// </summary>
        private string _AGID = string.Empty;
        /// <summary>
        /// These are the last loaded tables, replaced by each Bind; NextNo reads both, and the
        /// group number check in btnAGSave_Click reads agTable.
        /// </summary>
        private DataTable tzTable;
        private DataTable agTable;

        public GateAGInfoForm()
        {
            InitializeComponent();
            LanguageSet.SetFormLan(this);
        }

        private void GateAGInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The columns must exist before Bind sets the data sources, because CustomizeDgv
                // turns AutoGenerateColumns off.
                CustomizeDgv(dgvTZ, "RKENo", "RKEName");
                CustomizeDgv(dgvAG, "AGNo", "AGName");
                dgvTZDetail.Columns.Add("Day", LanguageSet.GetLanName("Week"));
                dgvTZDetail.Columns.Add("StartTime", LanguageSet.GetLanName("StartTime"));
                dgvTZDetail.Columns.Add("EndTime", LanguageSet.GetLanName("EndTime"));
                dgvTZDetail.Columns[0].ReadOnly = true;
                // Seven fixed rows are built once, one per weekday; NewTZ and the cell clicks only
                // change their time cells.
                foreach (string day in WeekDays)
                {
                    dgvTZDetail.Rows.Add(LanguageSet.GetLanName(day), string.Empty, string.Empty);
                }
                // Bind has to run before NewTZ and NewAG, because NextNo reads the loaded tables
                // and NewAG selects index 0 of the lists that Bind fills.
                Bind();
                NewTZ();
                NewAG();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAGInfoForm.GateAGInfoForm_Load(object,EventArgs)", DateTime.Now, "门禁组设置窗体加载");
            }
        }

        /// <summary>
        /// Adds number, name and Remark columns bound to the given field names; the number column
        /// sizes to its cells and the other two share the remaining width.
        /// </summary>
        private void CustomizeDgv(DataGridView dgv, string noColumn, string nameColumn)
        {
            dgv.AutoGenerateColumns = false;
            dgv.MultiSelect = true;
            string[] names = { noColumn, nameColumn, "Remark" };
            string[] headers = { "Number", "Name", "Remark" };
            for (int i = 0; i < names.Length; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = names[i];
                // The column name equals the field name, so the delete handlers can read cells
                // such as "RKENo" and "AGName" by that name.
                column.Name = names[i];
                column.HeaderText = LanguageSet.GetLanName(headers[i]);
                column.AutoSizeMode = i == 0 ? DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns.Add(column);
            }
        }

        /// <summary>
        /// Reloads both tables and rebinds the grids and the three time-zone lists, so any
        /// selection in them is lost.
        /// </summary>
        private void Bind()
        {
            tzTable = GateInfoManager.GetGateTZ(DataConnection.sqlConn, DataConnection.oledbConn);
            agTable = GateInfoManager.GetGateAG(DataConnection.sqlConn, DataConnection.oledbConn);
            dgvTZ.DataSource = tzTable;
            dgvAG.DataSource = agTable;
            // Each list gets its own copy, otherwise the three would share one current row.
            foreach (ComboBox cob in new[] { cobTZ1, cobTZ2, cobTZ3 })
            {
                // ToTable(false, ...) keeps every row, duplicates included, and only the three
                // listed columns.
                DataTable dt = tzTable.DefaultView.ToTable(false, "RKEID", "RKENo", "RKEName");
                DataRow dr = dt.NewRow();
                // This first row is the "please select" choice: an empty RKEID means no time zone,
                // which NewAG and btnAGSave_Click rely on.
                dr["RKEID"] = string.Empty;
                dr["RKENo"] = 0;
                dr["RKEName"] = LanguageSet.GetLanName("PleaseSelect");
                dt.Rows.InsertAt(dr, 0);
                cob.DataSource = dt;
                cob.ValueMember = "RKEID";
                cob.DisplayMember = "RKEName";
            }
        }

        /// <summary>
        /// Returns one more than the largest value in the column, capped at max: an empty table
        /// gives 1, numbers 2 and 5 give 6, and with nudAGNo's maximum of 10 a highest number of 10
        /// gives 10 again.
        /// </summary>
        private static int NextNo(DataTable dt, string column, decimal max)
        {
            int no = 0;
            foreach (DataRow row in dt.Rows)
            {
                no = Math.Max(no, Convert.ToInt32(row[column]));
            }
            return (int)Math.Min(no + 1, max);
        }

        /// <summary>
        /// Clamps a stored number into the control's range, because setting Value outside
        /// Minimum..Maximum throws; a stored 60 shown in nudTZNo becomes 51.
        /// </summary>
        private static decimal InRange(NumericUpDown nud, object value)
        {
            return Math.Max(nud.Minimum, Math.Min(Convert.ToDecimal(value), nud.Maximum));
        }

        /// <summary>
        /// Resets the time zone fields to a new record in which every weekday covers the whole day,
        /// 00:00 to 23:59.
        /// </summary>
        private void NewTZ()
        {
            _RKEID = string.Empty;
            nudTZNo.Value = NextNo(tzTable, "RKENo", nudTZNo.Maximum);
            txtTZName.Text = string.Empty;
            txtTZRemark.Text = string.Empty;
            foreach (DataGridViewRow row in dgvTZDetail.Rows)
            {
                row.Cells["StartTime"].Value = "00:00";
                row.Cells["EndTime"].Value = "23:59";
            }
        }

        private void NewAG()
        {
            _AGID = string.Empty;
            nudAGNo.Value = NextNo(agTable, "AGNo", nudAGNo.Maximum);
            txtAGName.Text = string.Empty;
            txtAGRemark.Text = string.Empty;
            // Index 0 is the placeholder row that Bind inserts.
            cobTZ1.SelectedIndex = cobTZ2.SelectedIndex = cobTZ3.SelectedIndex = 0;
        }

        private void dgvTZ_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header click gives RowIndex -1 and is ignored.
                if (e.RowIndex < 0)
                {
                    return;
                }
                // DataBoundItem is a DataRowView because the grid is bound to tzTable.
                DataRowView row = (DataRowView)dgvTZ.Rows[e.RowIndex].DataBoundItem;
                _RKEID = row["RKEID"].ToString();
                nudTZNo.Value = InRange(nudTZNo, row["RKENo"]);
                txtTZName.Text = row["RKEName"].ToString();
                txtTZRemark.Text = row["Remark"].ToString();
                // Detail rows are matched to grid rows by DateContent. A row whose name is not in
                // WeekDays is skipped, and weekdays with no detail row keep what the grid showed
                // before.
                foreach (DataRow detail in GateInfoManager.GetGateTZDetailByRKEID(_RKEID, DataConnection.sqlConn, DataConnection.oledbConn).Rows)
                {
                    int day = Array.IndexOf(WeekDays, detail["DateContent"].ToString());
                    if (day >= 0)
                    {
                        dgvTZDetail.Rows[day].Cells["StartTime"].Value = ToTimeText(Convert.ToInt32(detail["StartTime"]));
                        dgvTZDetail.Rows[day].Cells["EndTime"].Value = ToTimeText(Convert.ToInt32(detail["EndTime"]));
                    }
                }
                lblMessage.Text = string.Empty;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAGInfoForm.dgvTZ_CellClick(object,DataGridViewCellEventArgs)", DateTime.Now, "选择时间段");
            }
        }

        private static string ToTimeText(int value)
        {
            // Turns the stored hour * 100 + minute back into text: 830 gives "08:30" and 2359
            // gives "23:59".
            return (value / 100).ToString("00") + ":" + (value % 100).ToString("00");
        }

        private static int ToTimeValue(object text)
        {
            // The format H:mm takes one or two hour digits, so "8:30" and "08:30" both give 830.
            // "24:00", "8.30" or an empty cell throws FormatException, which btnTZSave_Click
            // catches.
            DateTime time = DateTime.ParseExact(Convert.ToString(text).Trim(), "H:mm", CultureInfo.InvariantCulture);
            return time.Hour * 100 + time.Minute;
        }

        private void btnTZNew_Click(object sender, EventArgs e)
        {
            NewTZ();
            lblMessage.Text = string.Empty;
        }

        private void btnTZSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a time cell that is still being edited so that its text is read below.
                dgvTZDetail.EndEdit();
                if (string.IsNullOrEmpty(txtTZName.Text.Trim()))
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                // An empty id means insert; a new time zone then carries an empty RKEID in info
                // and in each detail.
                bool isNew = string.IsNullOrEmpty(_RKEID);
                RKEDateInfo info = new RKEDateInfo();
                info.RKEID = _RKEID;
                info.RKEName = txtTZName.Text.Trim();
                info.RKENo = Convert.ToInt32(nudTZNo.Value);
                info.Remark = txtTZRemark.Text;
                info.DevID = string.Empty;
                IList<RKEDateDetail> details = new List<RKEDateDetail>();
                for (int i = 0; i < WeekDays.Length; i++)
                {
                    RKEDateDetail detail = new RKEDateDetail();
                    // Every detail gets a fresh id on each save, updates included.
                    detail.RKEDelID = Guid.NewGuid().ToString();
                    detail.RKEID = _RKEID;
                    detail.DateContent = WeekDays[i];
                    try
                    {
                        // The first bad time ends the save before anything is written, and the
                        // message does not name the day.
                        detail.StatTime = ToTimeValue(dgvTZDetail.Rows[i].Cells["StartTime"].Value);
                        detail.EndTime = ToTimeValue(dgvTZDetail.Rows[i].Cells["EndTime"].Value);
                    }
                    catch (FormatException)
                    {
                        lblMessage.Text = LanguageSet.GetLanName("TimeFormatError");
                        return;
                    }
                    details.Add(detail);
                }
                // A new time zone replaces any other with the same number (InsertTZ does that).
                bool saved = isNew ? GateInfoManager.InsertTZ(info, details, DataConnection.sqlConn, DataConnection.oledbConn)
                    : GateInfoManager.UpdateTZ(info, details, DataConnection.sqlConn, DataConnection.oledbConn);
                // The result is shown and logged with the number and name, such as "3 Day shift".
                ShowResult(saved, "TimeZone", isNew ? "Insert" : "Update", info.RKENo + " " + info.RKEName);
                Bind();
                // After a save the fields go back to a new record, not to the one just saved.
                NewTZ();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAGInfoForm.btnTZSave_Click(object,EventArgs)", DateTime.Now, "保存时间段");
            }
        }

        private void btnTZDel_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> ids = new List<string>();
                string names = string.Empty;
                // MultiSelect is on, so every selected time zone goes to a single DeleteTZ call,
                // identified by RKEID.
                foreach (DataGridViewRow row in dgvTZ.SelectedRows)
                {
                    ids.Add(((DataRowView)row.DataBoundItem)["RKEID"].ToString());
                    names += row.Cells["RKENo"].Value + " " + row.Cells["RKEName"].Value + "\r\n";
                }
                if (ids.Count == 0)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                bool deleted = GateInfoManager.DeleteTZ(ids.ToArray(), DataConnection.sqlConn, DataConnection.oledbConn);
                // The whole batch gets one result, and the list of names goes into the log entry.
                ShowResult(deleted, "TimeZone", "Delete", names);
                Bind();
                NewTZ();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAGInfoForm.btnTZDel_Click(object,EventArgs)", DateTime.Now, "删除时间段");
            }
        }

        private void dgvAG_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                DataRowView row = (DataRowView)dgvAG.Rows[e.RowIndex].DataBoundItem;
                _AGID = row["AGID"].ToString();
                nudAGNo.Value = InRange(nudAGNo, row["AGNo"]);
                txtAGName.Text = row["AGName"].ToString();
                txtAGRemark.Text = row["Remark"].ToString();
                ComboBox[] cobs = { cobTZ1, cobTZ2, cobTZ3 };
                // The group's time zone rows fill the three lists in the order returned, and rows
                // after the third are not shown. Lists past the last row fall back to the
                // placeholder through its empty RKEID.
                DataTable tz = GateInfoManager.GetGateAgTZByAgID(_AGID, DataConnection.sqlConn, DataConnection.oledbConn);
                for (int i = 0; i < cobs.Length; i++)
                {
                    cobs[i].SelectedValue = i < tz.Rows.Count ? tz.Rows[i]["RKEID"].ToString() : string.Empty;
                }
                lblMessage.Text = string.Empty;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAGInfoForm.dgvAG_CellClick(object,DataGridViewCellEventArgs)", DateTime.Now, "选择门禁组");
            }
        }

        private void btnAGNew_Click(object sender, EventArgs e)
        {
            NewAG();
            lblMessage.Text = string.Empty;
        }

        private void btnAGSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtAGName.Text.Trim()))
                {
                    lblMessage.Text = LanguageSet.GetLanName("NameNull");
                    return;
                }
                // Groups are deleted by number, so two groups must not share one.
                foreach (DataRow row in agTable.Rows)
                {
                    // Comparing against _AGID lets an edited group keep its own number; for a new
                    // group _AGID is empty, so any match stops the save.
                    if (Convert.ToInt32(row["AGNo"]) == nudAGNo.Value && row["AGID"].ToString() != _AGID)
                    {
                        lblMessage.Text = LanguageSet.GetLanName("NumberExists");
                        return;
                    }
                }
                bool isNew = string.IsNullOrEmpty(_AGID);
                GateAGInfo info = new GateAGInfo();
                // A new group's id is made here rather than by InsertAG, because the GateAg_TZ
                // rows built below need it.
                info.AGID = isNew ? Guid.NewGuid().ToString() : _AGID;
                info.AGName = txtAGName.Text.Trim();
                info.AGNo = Convert.ToInt32(nudAGNo.Value);
                info.Remark = txtAGRemark.Text;
                info.DevID = string.Empty;
                // Chosen time zone numbers are packed from the front and placeholders are skipped:
                // lists set to none, zone 5 and zone 7 give {5, 7, 0}. Unused bytes stay 0.
                info.GateAG = new byte[3];
                IList<GateAG_TZ> agTZ = new List<GateAG_TZ>();
                foreach (ComboBox cob in new[] { cobTZ1, cobTZ2, cobTZ3 })
                {
                    // SelectedItem is a row of that list's own table, or null when nothing is
                    // selected.
                    DataRowView tz = cob.SelectedItem as DataRowView;
                    if (tz == null || string.IsNullOrEmpty(tz["RKEID"].ToString()))
                    {
                        continue;
                    }
                    info.GateAG[agTZ.Count] = Convert.ToByte(tz["RKENo"]);
                    GateAG_TZ item = new GateAG_TZ();
                    item.AGTZID = Guid.NewGuid().ToString();
                    item.AGID = info.AGID;
                    item.TZID = tz["RKEID"].ToString();
                    agTZ.Add(item);
                }
                // At least one affected row counts as saved.
                bool saved = isNew ? GateInfoManager.InsertAG(info, DataConnection.sqlConn, DataConnection.oledbConn) >= 1
                    : GateInfoManager.UpdateAG(info, DataConnection.sqlConn, DataConnection.oledbConn) >= 1;
                if (saved)
                {
                    // Links are replaced, not merged: all old GateAg_TZ rows for this id are
                    // removed first, then the current choices are inserted. This happens only
                    // after the group row was written, and with no choices the group is left with
                    // no links.
                    GateInfoManager.DeleteAG_TZ(info.AGID, DataConnection.sqlConn, DataConnection.oledbConn);
                    if (agTZ.Count > 0)
                    {
                        // The final result then depends on the link insert; with no links it stays
                        // the result of the group write.
                        saved = GateInfoManager.InsertAG_TZ(agTZ, DataConnection.sqlConn, DataConnection.oledbConn) >= 1;
                    }
                }
                ShowResult(saved, "AccessGroup", isNew ? "Insert" : "Update", info.AGNo + " " + info.AGName);
                Bind();
                NewAG();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAGInfoForm.btnAGSave_Click(object,EventArgs)", DateTime.Now, "保存门禁组");
            }
        }

        private void btnAGDel_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> numbers = new List<string>();
                string names = string.Empty;
                foreach (DataGridViewRow row in dgvAG.SelectedRows)
                {
                    // Numbers are read from the visible cells as text and passed on as strings.
                    numbers.Add(row.Cells["AGNo"].Value.ToString());
                    names += row.Cells["AGNo"].Value + " " + row.Cells["AGName"].Value + "\r\n";
                }
                if (numbers.Count == 0)
                {
                    MessageBox.Show(LanguageSet.GetLanName("ChangeEditData"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                bool deleted = GateInfoManager.DeleteAG(numbers.ToArray(), DataConnection.sqlConn, DataConnection.oledbConn);
                ShowResult(deleted, "AccessGroup", "Delete", names);
                Bind();
                NewAG();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "GateAGInfoForm.btnAGDel_Click(object,EventArgs)", DateTime.Now, "删除门禁组");
            }
        }

        /// <summary>
        /// Tells the user how a save or delete went and writes the matching log entry.
        /// </summary>
        private void ShowResult(bool success, string function, string operate, string detail)
        {
            // The result key is also the third field of the log entry.
            string result = success ? "DataOperationSec" : "OperateFailure";
            lblMessage.Text = string.Empty;
            MessageBox.Show(LanguageSet.GetLanName(result), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The log entry joins the translated function, operation and result with "|", adds a
            // timestamp in yyyy-MM-dd HH:mm:ss form, and adds the detail text.
            LogConfig.LogInfoSet(LanguageSet.GetLanName(function) + "|" + LanguageSet.GetLanName(operate) + "|" + LanguageSet.GetLanName(result), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LanguageSet.GetLanName(function), detail);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
