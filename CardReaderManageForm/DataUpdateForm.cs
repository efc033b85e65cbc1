using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Offers and applies a database update from DataUpdate.XML beside the program. The file:
    /// <code>
    /// &lt;DataUpdate&gt;
    ///   &lt;FileVer&gt;3&lt;/FileVer&gt;                 the data version the file brings
    ///   &lt;Update&gt;                              one per statement, applied in DataVer order
    ///     &lt;DataVer&gt;3&lt;/DataVer&gt;               the version the statement belongs to
    ///     &lt;DataType&gt;1&lt;/DataType&gt;             1 = SQL Server, 2 = Access
    ///     &lt;DUContent&gt;alter table ...&lt;/DUContent&gt;
    ///     &lt;Remark&gt;what it changes&lt;/Remark&gt;
    ///   &lt;/Update&gt;
    /// &lt;/DataUpdate&gt;
    /// </code>
    /// Statements of the database type in use run when their DataVer is above the current version
    /// (all of them when the database has no version row yet) and at most FileVer; each applied one
    /// is recorded in DataUpdateInfo. Yes means applied; the caller then stores FileVer.
    /// </summary>
    public partial class DataUpdateForm : Form
    {
        private string _XmlPath;
        private int _FileVer;
        private bool _NoVersionRow;
        private bool _Upgrade;
        private int _CurrentVer;

        public DataUpdateForm(string xmlPath, int fileVer, bool noVersionRow, bool upgrade, int currentVer)
        {
            InitializeComponent();
            _XmlPath = xmlPath;
            _FileVer = fileVer;
            _NoVersionRow = noVersionRow;
            _Upgrade = upgrade;
            _CurrentVer = currentVer;
            // LoginForm offers the update before it loads the language file; until then the
            // Designer's own texts stay, and a failure is told in the form's own words.
            if (LanguageSet.LanguageTab != null)
            {
                LanguageSet.SetFormLan(this);
            }
        }

        private void DataUpdateForm_Load(object sender, EventArgs e)
        {
            try
            {
                lblVersion.Text += " " + (_Upgrade ? _CurrentVer + " -> " : string.Empty) + _FileVer;
                txtContent.Text = string.Join("\r\n", GetUpdates().Select(u => u.DataVer + "  " + u.Remark));
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DataUpdateForm.DataUpdateForm_Load(object,EventArgs)", DateTime.Now, "数据库更新窗体加载");
            }
        }

        /// <summary>
        /// The statements of the file that this database still needs, in version order.
        /// </summary>
        private IList<DataUpdateInfo> GetUpdates()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(_XmlPath);
            int dataType = DataConStr.LinkType == "access" ? 2 : 1;
            List<DataUpdateInfo> updates = new List<DataUpdateInfo>();
            foreach (XmlElement node in doc.DocumentElement.GetElementsByTagName("Update"))
            {
                DataUpdateInfo info = new DataUpdateInfo();
                info.DataVer = Convert.ToInt32(node["DataVer"].InnerText);
                info.DataType = Convert.ToInt32(node["DataType"].InnerText);
                info.DUContent = node["DUContent"].InnerText;
                info.Remark = node["Remark"] == null ? string.Empty : node["Remark"].InnerText;
                if (info.DataType == dataType && info.DataVer <= _FileVer && (_NoVersionRow || info.DataVer > _CurrentVer))
                {
                    updates.Add(info);
                }
            }
            return updates.OrderBy(u => u.DataVer).ToList();
        }

        /// <summary>
        /// Runs the needed statements in one transaction and records them. A failing statement
        /// leaves the database and its history as they were.
        /// </summary>
        private bool ApplyUpdate()
        {
            IList<DataUpdateInfo> updates = GetUpdates();
            if (!DataUpdateManager.DataUpdate(updates.Select(u => u.DUContent).ToArray(), DataConnection.sqlConn, DataConnection.oledbConn))
            {
                return false;
            }
            foreach (DataUpdateInfo info in updates)
            {
                info.DUDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return updates.Count == 0 || DataUpdateManager.Insert(updates, DataConnection.sqlConn, DataConnection.oledbConn);
        }

        /// <summary>
        /// The failure text: the language file's, or the form's own words while it is not loaded yet.
        /// </summary>
        private string FailureText
        {
            get { return LanguageSet.LanguageTab != null ? LanguageSet.GetLanName("OperateFailure") : "数据库更新失败"; }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                btnUpdate.Enabled = false;
                if (ApplyUpdate())
                {
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(FailureText, LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.No;
                }
                Close();
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DataUpdateForm.btnUpdate_Click(object,EventArgs)", DateTime.Now, "数据库更新");
                MessageBox.Show(FailureText, LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.No;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
