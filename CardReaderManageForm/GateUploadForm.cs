/*
 * Runs the upload on a BackgroundWorker started once the dialog is shown, connecting to each
 * device in turn and writing every item to it. Each outcome becomes a text line and a percentage,
 * sent through ReportProgress to the UI thread, where they are appended to the list and the
 * progress bar. Close is enabled only when the worker completes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    /// <summary>
    /// Uploads the chosen items to each chosen controller and lists one result line per item.
    /// devIDs is "id1,id2," (from DeviceChangeForm); items is "ID:Name," per item. Kind 3 is lock
    /// groups, the only kind a caller sends; each is written to its slot (LGNO) and then marked as
    /// uploaded.
    /// </summary>
    public partial class GateUploadForm : Form
    {
        /// <summary>
        /// Comma-separated device IDs, split in DoWork.
        /// </summary>
        private string _DevIDs;
        private string _Items;
        /// <summary>
        /// Selects what each item is uploaded as; any value other than 3 uploads nothing and
        /// reports failure.
        /// </summary>
        private int _Kind;

        public GateUploadForm(string devIDs, string items, int kind)
        {
            InitializeComponent();
            _DevIDs = devIDs;
            _Items = items;
            _Kind = kind;
            LanguageSet.SetFormLan(this);
        }

        /// <summary>
        /// Starting from Shown lets the dialog appear before the work begins; the progress and
        /// completed events come back on the UI thread.
        /// </summary>
        private void GateUploadForm_Shown(object sender, EventArgs e)
        {
            BackgroundWorker work = new BackgroundWorker();
            work.WorkerReportsProgress = true;
            work.DoWork += new DoWorkEventHandler(UploadWork_DoWork);
            work.ProgressChanged += new ProgressChangedEventHandler(UploadWork_ProgressChanged);
            work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UploadWork_RunWorkerCompleted);
            work.RunWorkerAsync();
        }

        private void UploadWork_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker work = (BackgroundWorker)sender;
            // RemoveEmptyEntries drops the empty piece after a trailing comma: "a,b," gives two
            // IDs.
            string[] devIDs = _DevIDs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] items = _Items.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Counts items handled across all devices. With 2 devices and 3 items, the first
            // device ends at 3 * 100 / 6 = 50%.
            int done = 0;
            foreach (string devID in devIDs)
            {
                string devName = DeviceLinkManager.GetDeviceNameByID(devID, DataConnection.sqlConn, DataConnection.oledbConn);
                try
                {
                    if (!DeviceLinkOperation.DeviceLink(devID, DataConnection.sqlConn, DataConnection.oledbConn))
                    {
                        // A device that cannot be linked counts all of its items as done but gets
                        // one result line.
                        done += items.Length;
                        work.ReportProgress(done * 100 / (devIDs.Length * items.Length), devName + "  " + LanguageSet.GetLanName("LinkFailure"));
                        continue;
                    }
                    foreach (string item in items)
                    {
                        // The ID is the part before the first colon and the display name is the
                        // last part; an item without a colon uses itself for both.
                        string[] idName = item.Split(':');
                        bool result = false;
                        if (_Kind == 3)
                        {
                            GateLGInfo info = GateInfoManager.GetGateLGByID(idName[0], DataConnection.sqlConn, DataConnection.oledbConn);
                            result = DeviceLinkOperation.SetGateLG(info);
                            if (result)
                            {
                                // Only a successful write marks the lock group as uploaded.
                                GateInfoManager.UpdateLgIfUp(true, info.LGID, DataConnection.sqlConn, DataConnection.oledbConn);
                            }
                        }
                        done++;
                        work.ReportProgress(done * 100 / (devIDs.Length * items.Length), devName + "  " + idName[idName.Length - 1] + "  " + LanguageSet.GetLanName(result ? "UploadSuccess" : "UploadFailure"));
                    }
                }
                catch (Exception ex)
                {
                    ToolsHelper.ErorrLogSet(ex, "GateUploadForm.UploadWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "上传到设备");
                    // One failure line for the device; its remaining items are not counted, and
                    // the completed handler fills the bar.
                    work.ReportProgress(done * 100 / (devIDs.Length * items.Length), devName + "  " + LanguageSet.GetLanName("UploadFailure"));
                }
                finally
                {
                    // Disconnects after each device, whether it linked, failed or threw.
                    DeviceLinkOperation.DeviceDeConnection();
                }
            }
        }

        private void UploadWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lstResult.Items.Add(e.UserState);
            // Keeps the value within the bar's 0..100 range, since a larger value would throw.
            pgbUpload.Value = Math.Min(e.ProgressPercentage, 100);
        }

        private void UploadWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Forces a full bar even when failures left the count short.
            pgbUpload.Value = 100;
            btnClose.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
