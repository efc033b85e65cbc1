/*
 * Loads the device list into a grid with an unbound tick column and lets the user tick rows one at
 * a time or all at once. On confirm it gathers the ticked rows into the two public strings and
 * closes with Yes. Cancel closes with No and leaves both strings as they were.
 */
using System;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Lets the user tick the controllers an upload goes to. After a Yes close, _DevIDString holds
    /// the ticked DevIDs as "id1,id2," and _DevNameString their names, one per line.
    /// </summary>
    public partial class DeviceChangeForm : Form
    {
        public string _DevIDString = string.Empty;
        public string _DevNameString = string.Empty;

        public DeviceChangeForm()
        {
            InitializeComponent();
            LanguageSet.SetFormLan(this);
        }

        private void DeviceChangeForm_Load(object sender, EventArgs e)
        {
            try
            {
                dgvDevice.AutoGenerateColumns = false;
                // AutoGenerateColumns is off, so the grid shows only the three columns added
                // below; DevID and DevName take their values from the bound rows through
                // DataPropertyName.
                dgvDevice.DataSource = DeviceLinkManager.GetDevicName(DataConnection.sqlConn, DataConnection.oledbConn);
                DataGridViewCheckBoxColumn ckbColumn = new DataGridViewCheckBoxColumn();
                ckbColumn.Name = "Change";
                ckbColumn.HeaderText = string.Empty;
                ckbColumn.Width = 20;
                // The tick column has no DataPropertyName, so its value lives only in the grid and
                // starts as null, which Convert.ToBoolean in btnDetermine_Click reads as false.
                dgvDevice.Columns.Add(ckbColumn);
                DataGridViewTextBoxColumn devID = new DataGridViewTextBoxColumn();
                devID.DataPropertyName = "DevID";
                devID.Name = "DevID";
                devID.Visible = false;
                dgvDevice.Columns.Add(devID);
                DataGridViewTextBoxColumn devName = new DataGridViewTextBoxColumn();
                devName.DataPropertyName = "DevName";
                devName.Name = "DevName";
                devName.HeaderText = LanguageSet.GetLanName("DevName");
                devName.ReadOnly = true;
                devName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvDevice.Columns.Add(devName);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceChangeForm.DeviceChangeForm_Load(object,EventArgs)", DateTime.Now, "选择设备窗体加载");
            }
        }

        private void ckbAll_CheckedChanged(object sender, EventArgs e)
        {
            // Ends any pending cell edit first, so every row takes the new value, the row being
            // edited included.
            dgvDevice.EndEdit();
            foreach (DataGridViewRow row in dgvDevice.Rows)
            {
                row.Cells["Change"].Value = ckbAll.Checked;
            }
        }

        private void btnDetermine_Click(object sender, EventArgs e)
        {
            // Commits the tick just clicked; without this, the last checkbox changed may still
            // read its old value.
            dgvDevice.EndEdit();
            _DevIDString = string.Empty;
            _DevNameString = string.Empty;
            foreach (DataGridViewRow row in dgvDevice.Rows)
            {
                if (Convert.ToBoolean(row.Cells["Change"].Value))
                {
                    // With DevIDs 3 and 7 ticked this builds "3,7,", and the trailing comma is
                    // kept; the names end with a line break each.
                    _DevIDString += row.Cells["DevID"].Value + ",";
                    _DevNameString += row.Cells["DevName"].Value + "\r\n";
                }
            }
            // When nothing is ticked, the message is shown and the form stays open with no dialog
            // result set.
            if (string.IsNullOrEmpty(_DevIDString))
            {
                lblMessage.Text = LanguageSet.GetLanName("ChangeDevice");
                return;
            }
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
