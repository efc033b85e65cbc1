/*
 * Loads the attendance report settings into AttReportTab and shows one grid row per report item,
 * where only a localized name column is visible. ReportDR points at the row picked in the grid,
 * and each control event writes its value straight into that row, so edits to several rows pile up
 * in the in-memory table. Nothing reaches storage until the confirm button passes the whole table
 * to AttReportSetManager.Update; cancel just closes. Filling the controls from a row fires their
 * change handlers, which write the same values back into that row. Exceptions in handlers are
 * logged with ToolsHelper.ErorrLogSet and not shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CardReaderManagerBLL;
using CardReaderManageModel;
using CardReaderManageForm.Properties;

namespace CardReaderManageForm
{
    public partial class AttReportSetForm : Form
    {
        /// <summary>
        /// Builds the controls and then localizes the form.
        /// </summary>
        public AttReportSetForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls it sets already exist.
            LanguageSet.SetFormLan(this);
        }

        /// <summary>
        /// Holds every settings row loaded in Load; the grid binds to it, and btnDetermine_Click
        /// sends all of it, changed or not, to AttReportSetManager.Update.
        /// </summary>
        DataTable AttReportTab = new DataTable();
        /// <summary>
        /// The row that is being edited, set in Load and on each grid click; it stays null until
        /// Load gets that far, so a handler firing before then throws and logs.
        /// </summary>
        DataRow ReportDR;

        /// <summary>
        /// 材色改变事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void btnColor_Click(object sender, EventArgs e)
        {
            // The chosen colour is kept in the button's Tag and in the row's ARColor column as
            // "A,R,G,B" decimal bytes, the same form dgvReport_CellMouseClick splits apart.
            try
            {
                // If the dialog is cancelled, the button and the row keep their current colour.
                ColorDialog CD = new ColorDialog();
                CD.ShowHelp = false;
                if (CD.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                this.btnColor.BackColor = CD.Color;
                // For the designer default Color.Cyan this yields "255,0,255,255".
                this.btnColor.Tag = CD.Color.A.ToString() + "," + CD.Color.R.ToString() + "," + CD.Color.G.ToString() + "," + CD.Color.B.ToString();
                // Only the selected row changes here; the table is saved later by
                // btnDetermine_Click.
                ReportDR["ARColor"] = this.btnColor.Tag.ToString();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttreportSetFrom.btnColor_Click(object,EventArgs)", System.DateTime.Now, "颜色选择");
            }
        }

        /// <summary>
        /// 报表统计设置窗体加载事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void AttReportSetForm_Load(object sender, EventArgs e)
        {
            // Loads the table, binds the grid and fills the controls from its first row.
            try
            {
                this.AttReportTab = AttReportSetManager.GetAttReportSetInfo(DataConnection.sqlConn, DataConnection.oledbConn);

                // Binds and builds the columns before the next line, which reads the ARID cell of
                // grid row 0.
                CustomizeDgv(this.dgvReport,this.AttReportTab);

                // Builds a filter expression such as "ARID=5" and takes its first match. If the
                // table has no rows, indexing row 0 throws, the catch logs it and ReportDR stays
                // null.
                ReportDR = this.AttReportTab.Select("ARID=" + this.dgvReport.Rows[0].Cells["ARID"].Value)[0];
                // Sets the groups as for a row of ARType 1 without reading this row's ARType.
                gbColor.Enabled = false;
                gbRule.Enabled = true;
                // Maps ARUnit 1, 2 and 3 to work day, hour and minute; any other value leaves the
                // unit buttons as they are.
                switch (Convert.ToInt32(Convert.ToInt32(ReportDR["ARUnit"])))
                {
                    case 1:
                        this.rbtnWorkDay.Checked = true;
                        break;
                    case 2:
                        this.rbtnHour.Checked = true;
                        break;
                    case 3:
                        this.rbtnMinute.Checked = true;
                        break;
                    default:
                        break;
                }
                // Maps CountType 1, 2 and 3 to whole-enter, rounding and full-house, the same
                // codes rbtnFullHouse_CheckedChanged writes back.
                switch (Convert.ToInt32(Convert.ToInt32(ReportDR["CountType"])))
                {
                    case 1:
                        this.rbtnWholeEnter.Checked = true;
                        break;
                    case 2:
                        this.rbtnRounding.Checked = true;
                        break;
                    case 3:
                        this.rbtnFullHouse.Checked = true;
                        break;
                    default:
                        break;
                }
                // Checking this box also disables the unit and rounding groups through
                // ckbBoutAsStatistic_CheckedChanged.
                this.ckbBoutAsStatistic.Checked = Convert.ToBoolean(ReportDR["ARBout"]);
                this.ckbIFUnit.Checked = Convert.ToBoolean(ReportDR["IFUnit"]);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttReportSetFrom.AttReportSetForm_Load(object,EventArgs)", System.DateTime.Now, "报表统计窗体加载");
            }
        }

        /// <summary>
        /// 优化DataGridView
        /// </summary>
        /// <param name="dgv">DataGridView控件</param>
        private void CustomizeDgv(DataGridView dgv,DataTable dt)
        {
            //清除数据
            dgv.Columns.Clear();
            //不自动生成列
            dgv.AutoGenerateColumns = false;
            //禁止用户自动添加行
            dgv.AllowUserToAddRows = false;
            //禁止用户可手动删除行
            dgv.AllowUserToDeleteRows = false;

            // Together with full-row selection, this keeps one report item selected at a time.
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //结束编辑状态
            dgv.EndEdit();

            // With AutoGenerateColumns off, binding adds no columns of its own; only the columns
            // added below appear, each matched to a table column by DataPropertyName.
            dgv.DataSource = dt;
            //增加数据列
            DataGridViewTextBoxColumn dgvc1 = new DataGridViewTextBoxColumn();
            dgvc1.DataPropertyName = "ARID";
            dgvc1.Name = "ARID";
            dgv.Columns.Add(dgvc1);

            DataGridViewTextBoxColumn dgvc2 = new DataGridViewTextBoxColumn();
            dgvc2.DataPropertyName = "ARNo";
            dgvc2.Name = "ARNo";
            dgv.Columns.Add(dgvc2);

            DataGridViewTextBoxColumn dgvc3 = new DataGridViewTextBoxColumn();
            dgvc3.DataPropertyName = "ARType";
            dgvc3.Name = "ARType";
            dgv.Columns.Add(dgvc3);

            DataGridViewTextBoxColumn dgvc4 = new DataGridViewTextBoxColumn();
            dgvc4.DataPropertyName = "ARUnit";
            dgvc4.Name = "ARUnit";
            dgv.Columns.Add(dgvc4);

            DataGridViewTextBoxColumn dgvc5 = new DataGridViewTextBoxColumn();
            dgvc5.DataPropertyName = "CountType";
            dgvc5.Name = "CountType";
            dgv.Columns.Add(dgvc5);

            DataGridViewTextBoxColumn dgvc6 = new DataGridViewTextBoxColumn();
            dgvc6.DataPropertyName = "ARColor";
            dgvc6.Name = "ARColor";
            dgv.Columns.Add(dgvc6);

            DataGridViewTextBoxColumn dgvc7 = new DataGridViewTextBoxColumn();
            dgvc7.DataPropertyName = "ARBout";
            dgvc7.Name = "ARBout";
            dgv.Columns.Add(dgvc7);

            DataGridViewTextBoxColumn dgvc8 = new DataGridViewTextBoxColumn();
            dgvc8.DataPropertyName = "IFUnit";
            dgvc8.Name = "IFUnit";
            dgv.Columns.Add(dgvc8);

            // Has no DataPropertyName, so it is unbound: its text lives only in the grid cells and
            // never reaches AttReportTab or Update.
            DataGridViewTextBoxColumn dgvc9 = new DataGridViewTextBoxColumn();
            dgvc9.Name = "ARName";
            dgvc9.ReadOnly = true;
            dgv.Columns.Add(dgvc9);
            // Indexes 0 to 7 hide the eight bound columns in the order they were added, so
            // reordering the Add calls changes which columns are hidden.
            dgv.Columns[0].Visible = false;
            dgv.Columns[1].Visible = false;
            dgv.Columns[2].Visible = false;
            dgv.Columns[3].Visible = false;
            dgv.Columns[4].Visible = false;
            dgv.Columns[5].Visible = false;
            dgv.Columns[6].Visible = false;
            dgv.Columns[7].Visible = false;
            dgvc9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Fills each row's name from its ARNo, for example ARNo 3 looks up the language key
            // "Late"; an ARNo outside 1 to 9 leaves the name empty.
            foreach (DataGridViewRow dr in dgv.Rows)
            {
                switch (Convert.ToInt32(dr.Cells["ARNo"].Value))
                {
                    case 1:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("ShouldDay");
                        break;
                    case 2:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("RealDay");
                        break;
                    case 3:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("Late");
                        break;
                    case 4:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("LeaveEarly");
                        break;
                    case 5:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("Absent");
                        break;
                    case 6:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("Leave1");
                        break;
                    case 7:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("OverTime");
                        break;
                    case 8:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("NotLate");
                        break;
                    case 9:
                        dr.Cells["ARName"].Value = LanguageSet.GetLanName("NotLeave");
                        break;
                    default:
                        break;  
                }
            }
        }

        /// <summary>
        /// 报表选择改变事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void dgvReport_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Switches ReportDR to the clicked row and sets the controls from it according to
            // ARType.
            try
            {
                // RowIndex is -1 for a header click, which is skipped.
                if (e.RowIndex >= 0 && this.dgvReport.Rows.Count > 0)
                {
                    // Edits already written into the previous row stay in AttReportTab; only the
                    // reference moves.
                    this.ReportDR = this.AttReportTab.Select("ARID=" + dgvReport.Rows[e.RowIndex].Cells["ARID"].Value)[0];
                    // Type 1 shows only the rules, type 2 shows rules and colour, and type 3 shows
                    // only colour. Any other ARType changes no controls but still leaves ReportDR
                    // on the new row.
                    switch (Convert.ToInt32(ReportDR["ARType"]))
                    {
                        case 1:
                            this.gbColor.Enabled = false;
                            this.gbRule.Enabled = true;
                            switch (Convert.ToInt32(Convert.ToInt32(ReportDR["ARUnit"])))
                            {
                                case 1:
                                    this.rbtnWorkDay.Checked = true;
                                    break;
                                case 2:
                                    this.rbtnHour.Checked = true;
                                    break;
                                case 3:
                                    this.rbtnMinute.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                            switch (Convert.ToInt32(Convert.ToInt32(ReportDR["CountType"])))
                            {
                                case 1:
                                    this.rbtnWholeEnter.Checked = true;
                                    break;
                                case 2:
                                    this.rbtnRounding.Checked = true;
                                    break;
                                case 3:
                                    this.rbtnFullHouse.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                            this.ckbBoutAsStatistic.Checked = Convert.ToBoolean(ReportDR["ARBout"]);
                            this.ckbIFUnit.Checked = Convert.ToBoolean(ReportDR["IFUnit"]);
                            break;
                        // Repeats the type 1 setup with the colour group enabled, then loads the
                        // colour.
                        case 2:
                            this.gbRule.Enabled = true;
                            this.gbColor.Enabled = true;
                            switch (Convert.ToInt32(Convert.ToInt32(ReportDR["ARUnit"])))
                            {
                                case 1:
                                    this.rbtnWorkDay.Checked = true;
                                    break;
                                case 2:
                                    this.rbtnHour.Checked = true;
                                    break;
                                case 3:
                                    this.rbtnMinute.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                            switch (Convert.ToInt32(Convert.ToInt32(ReportDR["CountType"])))
                            {
                                case 1:
                                    this.rbtnWholeEnter.Checked = true;
                                    break;
                                case 2:
                                    this.rbtnRounding.Checked = true;
                                    break;
                                case 3:
                                    this.rbtnFullHouse.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                            this.ckbBoutAsStatistic.Checked = Convert.ToBoolean(ReportDR["ARBout"]);
                            this.ckbIFUnit.Checked = Convert.ToBoolean(ReportDR["IFUnit"]);
                            this.btnColor.Tag = ReportDR["ARColor"].ToString();
                            // Splits a string such as "255,0,255,255" into four parts, read in the
                            // order alpha, red, green, blue.
                            string[] str1 = ReportDR["ARColor"].ToString().Split(',');
                            this.btnColor.BackColor = Color.FromArgb(Convert.ToInt32(str1[0]),Convert.ToInt32(str1[1]),Convert.ToInt32(str1[2]),Convert.ToInt32(str1[3]));
                            break;
                        // The rule controls are disabled but not reset, so they keep the previous
                        // row's values; since they do not change, no handler writes them into this
                        // row.
                        case 3:
                            this.gbRule.Enabled = false;
                            this.gbColor.Enabled = true;
                            this.btnColor.Tag = ReportDR["ARColor"].ToString();
                            string[] str2 = ReportDR["ARColor"].ToString().Split(',');
                            this.btnColor.BackColor = Color.FromArgb(Convert.ToInt32(str2[0]), Convert.ToInt32(str2[1]), Convert.ToInt32(str2[2]), Convert.ToInt32(str2[3]));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttReportSetForm.dgvReport_CellMouseClick(object,DataGridViewCellMouseEventArgs)", System.DateTime.Now, "单击设置");
            }
        }

        /// <summary>
        /// 按次统计改变事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void ckbBoutAsStatistic_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the flag as 1 or 0 and disables the unit and rounding groups while it is
            // checked.
            try
            {
                // Only those two inner groups change; the checkbox itself stays usable, so the
                // flag can be cleared again.
                if (this.ckbBoutAsStatistic.Checked)
                {
                    this.gbCalculateStyle.Enabled = false;
                    this.gbUnit.Enabled = false;
                }
                else
                {
                    this.gbCalculateStyle.Enabled = true;
                    this.gbUnit.Enabled = true;
                }
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
                this.ReportDR["ARBout"] = Convert.ToInt32(this.ckbBoutAsStatistic.Checked);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttReportSetForm.ckbBoutAsStatistic_CheckedChanged(object,EventArgs)", System.DateTime.Now, "按次选择");
            }
        }

        /// <summary>
        /// 取消按钮单击事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Edits left in AttReportTab are discarded along with the form because nothing is
            // saved here.
            this.Close();
        }

        /// <summary>
        /// 统计单位选择改变事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void rbtnWorkDay_CheckedChanged(object sender, EventArgs e)
        {
            // All three unit buttons share this handler. Each call writes the code of whichever
            // button is checked at that moment, so after the last event of a switch the row
            // matches the buttons.
            try
            {
                if (this.rbtnWorkDay.Checked)
                {
                    ReportDR["ARUnit"] = 1;
                }
                else if(this.rbtnHour.Checked)
                {
                    ReportDR["ARUnit"] = 2;
                }
                else if (this.rbtnMinute.Checked)
                {
                    // If no unit button is checked, ARUnit is left unchanged.
                    ReportDR["ARUnit"] = 3;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttReportSetFrom.rbtnWorkDay_CheckedChanged(object,EventArgs)", System.DateTime.Now, "单位选择");
            }
        }

        /// <summary>
        /// 舍位方式选择改变事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void rbtnFullHouse_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the three rounding buttons. It writes 3 for full-house, 2 for rounding and
            // 1 for whole-enter, the codes Load and the grid click read back.
            try
            {
                if (this.rbtnFullHouse.Checked)
                {
                    ReportDR["CountType"] = 3;
                }
                else if (this.rbtnRounding.Checked)
                {
                    ReportDR["CountType"] = 2;
                }
                else if (this.rbtnWholeEnter.Checked)
                {
                    ReportDR["CountType"] = 1;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttReportSetFrom.rbtnFullHouse_CheckedChanged(object,EventArgs)", System.DateTime.Now, "舍位方式选择");
            }
        }

        /// <summary>
        /// 确定修改
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void btnDetermine_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends every row in one call, including rows edited before another item was
                // selected. The form stays open after either message.
                if (AttReportSetManager.Update(this.AttReportTab, DataConnection.sqlConn, DataConnection.oledbConn))
                {
                    MessageBox.Show(LanguageSet.GetLanName("DataOperationSec"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("OperateFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttReportSetFrom.btnDetermine_Click(object,EventArgs)", System.DateTime.Now, "确定修改");
            }
        }

        /// <summary>
        /// 是否显示单位改变事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void ckbIFUnit_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores the show-unit flag as 1 or 0 in the selected row.
                ReportDR["IFUnit"] = Convert.ToInt32(this.ckbIFUnit.Checked);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "AttReportSetForm.ckbIFUnit_CheckedChanged(object,EventArgs)", System.DateTime.Now, "是否显示单位");
            }
        }
    }
}
