/*
 * Runs the start-up and sign-in for the card reader management program. On load it may download
 * helper files listed in XML feeds on the update server, first into UpdateTemp and then into the
 * startup folder. A background worker then checks the model library version while a modal
 * LoadSetForm is shown. Its completion handler either exits or goes on: it reads or creates
 * SeverConfiger.ini, connects to the database, offers any pending DataUpdate.XML schema update,
 * sets the language, fills the user list and restores a saved password hash. The fields
 * VersionName, IfPwdSet, ModelUpdateResult and IFVersion are written by one handler and read by a
 * later one, so the order of these steps matters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;

using CardReaderManagerBLL;
using CardReaderManageModel;

namespace CardReaderManageForm
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// The load-progress dialog. Load replaces this instance just before ShowDialog.
        /// RunWorkerCompleted is marshalled to the UI thread, so it can only run once ShowDialog
        /// starts pumping messages. By then this field holds the shown instance, and that is the
        /// one the handler closes.
        /// </summary>
        LoadSetForm loadSet = new LoadSetForm();
        /// <summary>
        /// Handed to UserInfoConfig at login together with _dbPath.
        /// </summary>
        private string _LinkType = string.Empty;

        /// <summary>
        /// The database file path, cut from the connection string in ModelWork_RunWorkerCompleted
        /// and passed to UserInfoConfig at login. Example: "...;Data Source=C:\App\VelneNex.mdb;"
        /// gives "C:\App\VelneNex.mdb".
        /// </summary>
        private string _dbPath = string.Empty;

        #region    //版本更新
        /// <summary>
        /// Set by ModelWork_DoWork. True lets the start-up go on; false makes the completion
        /// handler exit. If DoWork throws, the field keeps its earlier value, which starts as true,
        /// so start-up continues.
        /// </summary>
        bool ModelUpdateResult = true;
        /// <summary>
        /// Set to true by UpdateWork_DoWork when the server offers a newer application version, and
        /// read by UpdateWork_RunWorkerCompleted to decide whether to show the update prompt.
        /// </summary>
        bool IFVersion = false;
        /// <summary>
        /// Shared by several update checks. Each one overwrites it only when its feed has an
        /// UpdateVar element, so a value from an earlier feed can carry into a later comparison.
        /// The first block in Load uses its own local of the same name instead.
        /// </summary>
        string VersionName = string.Empty;
        /// <summary>
        /// Text of the UpdateContent element from the application update feed, shown in
        /// ControllerUpdateForm.
        /// </summary>
        string UpdateContent = string.Empty;
        #endregion

        /// <summary>
        /// True while txtPwd holds a saved MD5 hash read from the user's .ini file. Login then
        /// compares it as it stands instead of hashing it again. Any edit of txtPwd resets it to
        /// false.
        /// </summary>
        bool IfPwdSet = false;
        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ends the whole process at once with the current exit code; form closing events are not
        /// raised.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(System.Environment.ExitCode);
        }

        /// <summary>
        /// Runs in order: an optional helper-file update, an update of the updater, then the model
        /// check on a worker thread behind a modal dialog. ShowDialog blocks here until the
        /// worker's completion handler closes the dialog. The remaining start-up work is done in
        /// that handler.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The first update block runs only when the running assembly version equals this
                // fixed value exactly; for any other version it is skipped.
                Version aVersion = new Version("2.0.1.10");
                Version mVersion = new Version(AutoInfoSet.AssemblyVersion);
                if (aVersion == mVersion)//有更新程序需要暂时升级
                {
                    // This local shadows the VersionName field, so the value read in this block
                    // does not reach the other update checks.
                    string VersionName = string.Empty;
                    // Each update step pings the server first. If it cannot be reached, the step
                    // is skipped without a message.
                    if (Tools.PingIpOrDomainName("updates.example"))
                    {
                        XmlDocument doc = new XmlDocument();
                        // With a null resolver, no external DTDs or entities referenced by the
                        // feed are fetched.
                        doc.XmlResolver = null;
                        doc.Load("http://updates.example/PublishAccess/SharpZipLib.xml");
                        XmlElement root = doc.DocumentElement;
                        // Each File node carries a "name" attribute, of which only the file name
                        // part is used, and a "Url" attribute to download from.
                        XmlNodeList FileList = doc.SelectNodes("/AccessUpdate/UpdateFile/File");
                        // If the root holds several UpdateVar children, the last one wins.
                        foreach (XmlNode n in root.ChildNodes)
                        {
                            if (n.Name == "UpdateVar")
                            {
                                VersionName = n.InnerText;
                            }
                        }
                        if (!string.IsNullOrEmpty(VersionName))
                        {
                            // The server version is compared with the file version of the DLL in
                            // the startup folder. This code is outside the inner try, so an
                            // unparsable version or a missing file reaches Load's catch, which
                            // shows the error and closes the form.
                            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\ICSharpCode.SharpZipLib.dll");
                            Version myVersion = new Version(VersionName);
                            Version bigVersion = new Version(fileInfo.FileVersion);
                            if (myVersion > bigVersion)
                            {
                                try
                                {
                                    // Downloads every listed file into StartupPath\UpdateTemp
                                    // before any of them is moved. A failure part way through
                                    // leaves the files already downloaded in that folder.
                                    foreach (XmlNode n1 in FileList)
                                    {
                                        string FileName = n1.Attributes["name"].Value;
                                        string FileUrl = n1.Attributes["Url"].Value;
                                        string SaveFolder = Application.StartupPath + "\\UpdateTemp\\";
                                        string SaveFilePath = SaveFolder + Path.GetFileName(FileName);
                                        WebRequest myre = WebRequest.Create(FileUrl);
                                        WebResponse myrep = myre.GetResponse();
                                        long totalBytes = myrep.ContentLength;
                                        System.IO.Stream st = myrep.GetResponseStream();
                                        StreamReader sr = new System.IO.StreamReader(st);


                                        // The buffer is sized from the response's ContentLength.
                                        // An unknown length (-1) makes this allocation throw,
                                        // which the inner catch logs.
                                        byte[] by = new byte[totalBytes];

                                        int bl = by.Length;
                                        int start = 0;
                                        // Reads until the buffer is full or the stream ends.
                                        // Example: for 1000 bytes arriving as 400 and then 600,
                                        // start goes 0→400→1000 and bl goes 1000→600→0. The next
                                        // Read asks for 0 bytes, returns 0, and the loop breaks.
                                        // totalBytes never changes, so only the break ends the
                                        // loop.
                                        while (totalBytes > 0)
                                        {
                                            int n = st.Read(by, start, bl);
                                            if (n == 0)
                                            {
                                                break;
                                            }
                                            start = start + n;
                                            bl = bl - n;
                                        }
                                        if (!File.Exists(SaveFilePath))
                                        {
                                            // Creates each folder along the save path. The path is
                                            // split on '\' and the prefix is rebuilt one folder at
                                            // a time, leaving out the last piece, which is the
                                            // file name. Example: "C:\App\UpdateTemp\a.dll" checks
                                            // "C:\", then "C:\App\", then "C:\App\UpdateTemp\".
                                            string[] paths = SaveFilePath.Split(new char[] { '\\' });
                                            string CheakPath = string.Empty;
                                            for (int i = 0; i < paths.Length - 1; i++)
                                            {
                                                CheakPath += paths[i].Trim() + "\\";
                                                if (!Directory.Exists(CheakPath))
                                                    Directory.CreateDirectory(CheakPath);
                                            }
                                        }
                                        FileStream fs = new FileStream(SaveFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                        fs.Write(by, 0, by.Length);
                                        st.Close();
                                        sr.Close();
                                        fs.Close();
                                    }
                                    // After all downloads, every file in UpdateTemp is moved into
                                    // the startup folder. Any existing file of the same name is
                                    // deleted first, because File.Copy without overwrite throws
                                    // when the target exists.
                                    System.GC.Collect();
                                    string DirPath = Application.StartupPath + "\\UpdateTemp";
                                    foreach (string DirItem in Directory.GetFiles(DirPath))
                                    {
                                        string DirFileName = DirItem;
                                        string FName = Path.GetFileName(DirFileName);
                                        if (File.Exists(Application.StartupPath + "\\" + FName))
                                            File.Delete(Application.StartupPath + "\\" + FName);
                                        File.Copy(DirFileName, Application.StartupPath + "\\" + FName);
                                        File.Delete(DirFileName);
                                    }
                                }
                                catch (Exception e1)
                                {
                                    // A download or copy error is only logged. Load then goes on
                                    // with the next block.
                                    ToolsHelper.ErorrLogSet(e1, "UpdateVersionForm.UpdateVersionForm_Load(object,EventArgs)", System.DateTime.Now, "检测更新程序更新");
                                }
                            }
                        }
                    }

                    #region    //更新更新程序
                    // Second update block, inside the same version condition. Unlike the other
                    // blocks, it compares no versions: any non-empty UpdateVar causes every listed
                    // file to be downloaded and copied again.
                    try
                    {
                        if (Tools.PingIpOrDomainName("updates.example"))
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load("http://updates.example/PublishAccess/AccessUpdate.xml");
                            XmlElement root = doc.DocumentElement;
                            XmlNodeList FileList = doc.SelectNodes("/AccessUpdate/UpdateFile/File");
                            foreach (XmlNode n in root.ChildNodes)
                            {
                                if (n.Name == "UpdateVar")
                                {
                                    VersionName = n.InnerText;
                                }
                            }
                            if (!string.IsNullOrEmpty(VersionName))
                            {
                                try
                                {
                                    foreach (XmlNode n1 in FileList)
                                    {
                                        string FileName = n1.Attributes["name"].Value;
                                        string FileUrl = n1.Attributes["Url"].Value;
                                        string SaveFolder = Application.StartupPath + "\\UpdateTemp\\";
                                        string SaveFilePath = SaveFolder + Path.GetFileName(FileName);
                                        WebRequest myre = WebRequest.Create(FileUrl);
                                        WebResponse myrep = myre.GetResponse();
                                        long totalBytes = myrep.ContentLength;
                                        System.IO.Stream st = myrep.GetResponseStream();
                                        StreamReader sr = new System.IO.StreamReader(st);


                                        byte[] by = new byte[totalBytes];

                                        int bl = by.Length;
                                        int start = 0;
                                        while (totalBytes > 0)
                                        {
                                            int n = st.Read(by, start, bl);
                                            if (n == 0)
                                            {
                                                break;
                                            }
                                            start = start + n;
                                            bl = bl - n;
                                        }
                                        if (!File.Exists(SaveFilePath))
                                        {
                                            string[] paths = SaveFilePath.Split(new char[] { '\\' });
                                            string CheakPath = string.Empty;
                                            for (int i = 0; i < paths.Length - 1; i++)
                                            {
                                                CheakPath += paths[i].Trim() + "\\";
                                                if (!Directory.Exists(CheakPath))
                                                    Directory.CreateDirectory(CheakPath);
                                            }
                                        }
                                        FileStream fs = new FileStream(SaveFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                        fs.Write(by, 0, by.Length);
                                        st.Close();
                                        sr.Close();
                                        fs.Close();
                                    }
                                    System.GC.Collect();
                                    string DirPath = Application.StartupPath + "\\UpdateTemp";
                                    foreach (string DirItem in Directory.GetFiles(DirPath))
                                    {
                                        string DirFileName = DirItem;
                                        string FName = Path.GetFileName(DirFileName);
                                        if (File.Exists(Application.StartupPath + "\\" + FName))
                                            File.Delete(Application.StartupPath + "\\" + FName);
                                        File.Copy(DirFileName, Application.StartupPath + "\\" + FName);
                                        File.Delete(DirFileName);
                                    }
                                }
                                catch (Exception e1)
                                {
                                    // Errors in the download and copy loop are logged and the
                                    // block ends. Errors before it, such as ping or feed loading,
                                    // reach the catch below.
                                    ToolsHelper.ErorrLogSet(e1, "LoginForm.LoginForm_Load(object,EventArgs)", System.DateTime.Now, "检测更新程序更新");
                                }
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        ToolsHelper.ErorrLogSet(e1, "LoginForm.LoginForm_Load(object,EventArgs)", System.DateTime.Now, "更新更新程序");
                    }
                    #endregion
                }

                #region  //更新更新程序
                // Runs on every start, whatever the assembly version.
                try
                {
                    #region    //Close Excess Process
                    Process[] Pros = Process.GetProcesses();
                    foreach (Process Pro in Pros)
                    {
                        if (Pro.ProcessName.ToUpper() == "VelneNex.exe")
                        {
                            Pro.Kill();
                        }
                    }
                    #endregion
                    // Same feed as the previous block, but here files are replaced only when its
                    // UpdateVar is greater than the file version of AccessControllerUpdate.exe in
                    // the startup folder.
                    if (Tools.PingIpOrDomainName("updates.example"))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load("http://updates.example/PublishAccess/AccessUpdate.xml");
                        XmlElement root = doc.DocumentElement;
                        XmlNodeList FileList = doc.SelectNodes("/AccessUpdate/UpdateFile/File");
                        foreach (XmlNode n in root.ChildNodes)
                        {
                            if (n.Name == "UpdateVar")
                            {
                                VersionName = n.InnerText;
                            }
                        }
                        if (!string.IsNullOrEmpty(VersionName))
                        {
                            // Reading FileVersion needs the updater executable to exist. Otherwise
                            // the exception is logged by the outer catch of this block and Load
                            // continues.
                            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\AccessControllerUpdate.exe");
                            Version myVersion = new Version(VersionName);
                            Version bigVersion = new Version(fileInfo.FileVersion);
                            if (myVersion > bigVersion)
                            {
                                try
                                {
                                    foreach (XmlNode n1 in FileList)
                                    {
                                        string FileName = n1.Attributes["name"].Value;
                                        string FileUrl = n1.Attributes["Url"].Value;
                                        string SaveFolder = Application.StartupPath + "\\UpdateTemp\\";
                                        string SaveFilePath = SaveFolder + Path.GetFileName(FileName);
                                        WebRequest myre = WebRequest.Create(FileUrl);
                                        WebResponse myrep = myre.GetResponse();
                                        long totalBytes = myrep.ContentLength;
                                        System.IO.Stream st = myrep.GetResponseStream();
                                        StreamReader sr = new System.IO.StreamReader(st);


                                        byte[] by = new byte[totalBytes];

                                        int bl = by.Length;
                                        int start = 0;
                                        while (totalBytes > 0)
                                        {
                                            int n = st.Read(by, start, bl);
                                            if (n == 0)
                                            {
                                                break;
                                            }
                                            start = start + n;
                                            bl = bl - n;
                                        }
                                        if (!File.Exists(SaveFilePath))
                                        {
                                            string[] paths = SaveFilePath.Split(new char[] { '\\' });
                                            string CheakPath = string.Empty;
                                            for (int i = 0; i < paths.Length - 1; i++)
                                            {
                                                CheakPath += paths[i].Trim() + "\\";
                                                if (!Directory.Exists(CheakPath))
                                                    Directory.CreateDirectory(CheakPath);
                                            }
                                        }
                                        FileStream fs = new FileStream(SaveFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                        fs.Write(by, 0, by.Length);
                                        st.Close();
                                        sr.Close();
                                        fs.Close();
                                    }
                                    System.GC.Collect();
                                    string DirPath = Application.StartupPath + "\\UpdateTemp";
                                    foreach (string DirItem in Directory.GetFiles(DirPath))
                                    {
                                        string DirFileName = DirItem;
                                        string FName = Path.GetFileName(DirFileName);
                                        if (File.Exists(Application.StartupPath + "\\" + FName))
                                            File.Delete(Application.StartupPath + "\\" + FName);
                                        File.Copy(DirFileName, Application.StartupPath + "\\" + FName);
                                        File.Delete(DirFileName);
                                    }
                                }
                                catch (Exception e1)
                                {
                                    ToolsHelper.ErorrLogSet(e1, "LoginForm.LoginForm_Load(object,EventArgs)", System.DateTime.Now, "检测更新程序更新");
                                }
                            }
                        }
                    }
                }
                catch (Exception e1)
                {
                    ToolsHelper.ErorrLogSet(e1, "LoginForm.LoginForm_Load(object,EventArgs)", System.DateTime.Now, "更新更新程序");
                }
                #endregion

                #region 检查数据库更新
                // The model version check runs on a worker thread. Its completion handler
                // continues the start-up on the UI thread, so nothing after ShowDialog depends on
                // the database or language being set yet.
                BackgroundWorker Worker = new BackgroundWorker();
                Worker.WorkerReportsProgress = true;
                Worker.WorkerSupportsCancellation = true;
                Worker.DoWork += new DoWorkEventHandler(ModelWork_DoWork);
                Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ModelWork_RunWorkerCompleted);
                Worker.RunWorkerAsync();
                loadSet = new LoadSetForm();
                // The completion handler sets these back, to false and 0, before closing the
                // dialog.
                loadSet.IFTime = true;
                loadSet.Opacity = 100;
                loadSet.Text = LanguageSet.GetLanName("LoginForm");
                // Blocks until ModelWork_RunWorkerCompleted closes the dialog.
                loadSet.ShowDialog();
                #endregion
            }
            catch (Exception exp)
            {
                // An exception outside the inner try blocks, in any update step, ends here: it is
                // logged, shown, and the login form is closed.
                ToolsHelper.ErorrLogSet(exp, "LoginForm.LoginForm_Load(object,EventArgs)", System.DateTime.Now, "系统登录窗体加载");
                MessageBox.Show(exp.Message.ToString(), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }
        #region 模板更新

        /// <summary>
        /// Continues the start-up once the model check has finished. It closes the progress dialog,
        /// and exits if an update was launched. Otherwise it starts the application version check,
        /// sets up the database connection and any schema update, the language and the user list.
        /// Any exception is shown and the login form closes.
        /// </summary>
        private void ModelWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                loadSet.Opacity = 0;
                loadSet.IFTime = false;
                loadSet.Close();
                // False means ModelWork_DoWork has started the updater, so the program exits
                // instead of showing the login.
                if (ModelUpdateResult)
                {
                    // The application version check runs in the background. Its prompt can appear
                    // later, while the user is already on the login form.
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(this.UpdateWork_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.UpdateWork_RunWorkerCompleted);
                    worker.RunWorkerAsync();  //开始异步检查更新                     
                    string contstr = string.Empty;
                    string linktype = string.Empty; string dbpath = string.Empty;
                    // The config file has lines "#LinkConString:<connection string>" and
                    // "#LinkType:<type>". If it is missing, defaults for an Access file
                    // VelneNex.mdb in the current directory are written and used.
                    string SeverConfigerPath = System.Windows.Forms.Application.StartupPath + "\\SeverConfiger.ini";
                    if (!System.IO.File.Exists(SeverConfigerPath))
                    {
                        string Constr = "#LinkConString:Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + System.Environment.CurrentDirectory + "\\VelneNex.mdb;";
                        string LinkTypeStr = "#LinkType:access";
                        contstr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + System.Environment.CurrentDirectory + "\\VelneNex.mdb;";
                        linktype = "access";
                        dbpath = System.Environment.CurrentDirectory + "\\VelneNex.mdb;";
                        string[] msg = { Constr, LinkTypeStr };
                        System.IO.File.WriteAllLines(SeverConfigerPath, msg);
                    }
                    else
                    {
                        System.IO.StreamReader SR = new System.IO.StreamReader(SeverConfigerPath);
                        // Peek returns -1 at the end of the file, which ends the loop.
                        while (SR.Peek() > 0)
                        {
                            string Line = SR.ReadLine();
                            int LineLength = Line.Length;
                            // Splits at the first ':' only, so colons later in the value, such as
                            // in "C:\", are kept. Example: "#LinkType:access" gives Prefix
                            // "#LinkType:" and Suffix "access".
                            int SplitIndex = Line.IndexOf(":");
                            string Prefix, Suffix;
                            if (SplitIndex != -1)
                            {
                                Prefix = Line.Substring(0, SplitIndex + 1);
                                Suffix = Line.Substring(SplitIndex + 1, LineLength - (SplitIndex + 1));
                            }
                            else
                            {
                                Prefix = null;
                                Suffix = null;
                            }
                            // Lines with another prefix, or with no ':' at all (Prefix null), fall
                            // to default and are ignored. A repeated key keeps its last value.
                            switch (Prefix)
                            {
                                case "#LinkConString:":
                                    contstr = Suffix;
                                    break;
                                case "#LinkType:":
                                    linktype = Suffix;
                                    break;
                                default:
                                    break;
                            }
                        }
                        SR.Close();
                        SR.Dispose();
                        // Makes sure the string ends with ';', which the Data Source extraction
                        // below and the _dbPath trimming rely on. An empty connection string makes
                        // this Substring throw, which the catch turns into an error message and a
                        // closed form.
                        if (contstr.Substring(contstr.Length - 1, 1) != ";") contstr += ";";
                        if (linktype == "access")
                        {
                            // 12 is the length of "Data Source=". Example: "Provider=X;Data
                            // Source=D:\db.mdb;" gives temp "D:\db.mdb;", and dbpath becomes
                            // "D:\db.mdb".
                            string temp = contstr.Substring(contstr.IndexOf("Data Source=") + 12, contstr.Length - (contstr.IndexOf("Data Source=") + 12)); ;
                            dbpath = temp.Substring(0, temp.IndexOf(';'));
                        }
                    }
                    // Takes the text after the last '=' and then drops its final character, the
                    // ';' ensured above. This assumes the data source is the last key in the
                    // string.
                    this._dbPath = contstr.Substring(contstr.LastIndexOf('=') + 1, contstr.Length - (contstr.LastIndexOf('=') + 1));
                    this._dbPath = this._dbPath.Substring(0, this._dbPath.Length - 1);
                    DataConStr Cr = new DataConStr(contstr, linktype, dbpath);
                    // The database calls that follow use the static DataConStr.ConnString/LinkType
                    // and DataConnection.sqlConn/oledbConn, not these local instances.
                    DataConnection conn = new DataConnection(DataConStr.ConnString, DataConStr.LinkType);
                    LinkSeviceManage.Linkserver(DataConStr.ConnString, DataConStr.LinkType);
                    DataVerInfo DataVer = DataVerManager.GetDataVerInfo(DataConnection.sqlConn, DataConnection.oledbConn);
                    // No stored version information: any DataUpdate.XML found is offered with its
                    // FileVer number. The file is deleted only after the user answers Yes and the
                    // update has run, so a refusal offers it again on the next start.
                    if (DataVer == null)
                    {
                        string DataUpdater = System.Windows.Forms.Application.StartupPath + "\\DataUpdate.XML";
                        if (System.IO.File.Exists(DataUpdater))
                        {
                            XmlDocument updataxml = new XmlDocument();
                            updataxml.XmlResolver = null;
                            updataxml.Load(DataUpdater);
                            XmlElement root = updataxml.DocumentElement;
                            // FileVer must be the text of an integer. The first FileVer element
                            // found is used.
                            int verinfo = Convert.ToInt32(root.GetElementsByTagName("FileVer")[0].InnerText);
                            DataUpdateForm upform_ = new DataUpdateForm(DataUpdater, verinfo, true, false, verinfo);
                            if (upform_.ShowDialog() == DialogResult.Yes)
                            {
                                DataVerManager.Update(verinfo, CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                                System.IO.File.Delete(DataUpdater);
                            }
                        }
                    }
                    else
                    {
                        string DataUpdater = System.Windows.Forms.Application.StartupPath + "\\DataUpdate.XML";
                        if (System.IO.File.Exists(DataUpdater))
                        {
                            XmlDocument updataxml = new XmlDocument();
                            updataxml.XmlResolver = null;
                            updataxml.Load(DataUpdater);
                            XmlElement root = updataxml.DocumentElement;
                            int verinfo = Convert.ToInt32(root.GetElementsByTagName("FileVer")[0].InnerText);
                            // Only a file newer than the database is offered. Example: with
                            // VerContent 5, FileVer 7 shows the dialog, while FileVer 5 or lower
                            // deletes the file without asking.
                            if (verinfo > DataVer.VerContent)
                            {
                                DataUpdateForm upform_ = new DataUpdateForm(DataUpdater, verinfo, false, true, DataVer.VerContent);
                                if (upform_.ShowDialog() == DialogResult.Yes)
                                {
                                    DataVerManager.Update(verinfo, CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                                    System.IO.File.Delete(DataUpdater);
                                }
                            }
                            else
                            {
                                System.IO.File.Delete(DataUpdater);
                            }
                        }
                    }
                    // The language comes from the text after the first ':' on the first line of
                    // Language\Language.ini. If that file is missing, it comes from the database
                    // version record. It is null when the ini line has no ':' or there is no
                    // record.
                    string LanPath = System.Windows.Forms.Application.StartupPath + "\\Language\\Language.ini";
                    if (System.IO.File.Exists(LanPath))
                    {
                        System.IO.StreamReader SR = new System.IO.StreamReader(LanPath);
                        // An empty Language.ini makes ReadLine return null, and IndexOf then
                        // throws into the catch below.
                        string Line = SR.ReadLine();
                        int SplitIndex = Line.IndexOf(":");
                        string Suffix;
                        if (SplitIndex != -1)
                        {
                            Suffix = Line.Substring(SplitIndex + 1, Line.Length - (SplitIndex + 1));
                        }
                        else
                        {
                            Suffix = null;
                        }
                        SR.Close();
                        LanguageSet.LanguageInfoSet(Suffix);
                    }
                    else
                    {
                        LanguageSet.LanguageInfoSet(DataVer != null ? DataVer.Languages : null);
                    }
                    // The form's control texts are translated only after the language has been
                    // chosen above.
                    LanguageSet.SetFormLan(this);
                    cobUserName.DataSource = UserInfoManager.GetUserInfoName(CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                    cobUserName.ValueMember = "UserID";
                    cobUserName.DisplayMember = "UserName";
                    // An empty user list makes this throw, which closes the form through the
                    // catch.
                    cobUserName.SelectedIndex = 0;
                    // Each user's saved password hash is kept in "<UserID>.ini" in the startup
                    // folder, first line only. Assigning txtPwd.Text fires txtPwd_TextChanged,
                    // which clears IfPwdSet, so IfPwdSet must be set after the assignment.
                    string LoginInfo = System.Windows.Forms.Application.StartupPath + "\\" + cobUserName.SelectedValue.ToString() + ".ini";
                    string temppwd = string.Empty;
                    if (System.IO.File.Exists(LoginInfo))
                    {
                        this.ckbPwd.Checked = true;
                        System.IO.StreamReader SR = new System.IO.StreamReader(LoginInfo);
                        string pwdstr = SR.ReadLine();
                        if (!string.IsNullOrEmpty(pwdstr)) temppwd = pwdstr;
                        SR.Close();
                        SR.Dispose();
                        if (!string.IsNullOrEmpty(temppwd))
                            this.txtPwd.Text = temppwd;
                        IfPwdSet = true;
                    }
                }
                else
                {
                    // The updater was started by the worker, so the program ends here without
                    // showing the login.
                    System.GC.Collect();
                    System.Environment.Exit(System.Environment.ExitCode);
                }
            }
            catch (System.Exception Exp)
            {
                ToolsHelper.ErorrLogSet(Exp, "LoginForm.ModelWork_RunWorkerCompleted(object,RunWorkerCompletedEventArgs)", System.DateTime.Now, "登录界面加载");
                MessageBox.Show(Exp.Message.ToString(), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It compares UpdateVar in the model feed with the file version
        /// of CardReaderManageModel.dll. If the server is newer, it starts
        /// AccessControllerUpdate.exe with the argument "2" and sets ModelUpdateResult to false. An
        /// unreachable server or an empty version lets the start-up go on.
        /// </summary>
        private void ModelWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (Tools.PingIpOrDomainName("updates.example"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load("http://updates.example/ModelPublish/ModelUpdate.xml");
                    XmlElement root = doc.DocumentElement;
                    foreach (XmlNode n in root.ChildNodes)
                    {
                        if (n.Name == "UpdateVar")
                        {
                            VersionName = n.InnerText;
                        }
                    }
                    if (!string.IsNullOrEmpty(VersionName))
                    {
                        FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\CardReaderManageModel.dll");
                        Version myVersion = new Version(VersionName);
                        Version bigVersion = new Version(fileInfo.FileVersion);
                        if (myVersion > bigVersion)
                        {
                            Process.Start(Path.Combine(Application.StartupPath, "AccessControllerUpdate.exe"), "2");
                            ModelUpdateResult = false;
                        }
                        else
                        {
                            ModelUpdateResult = true;
                        }
                    }
                    else
                    {
                        ModelUpdateResult = true;
                    }
                }
                else
                {
                    ModelUpdateResult = true;
                }
            }
            catch (Exception e1)
            {
                // On error ModelUpdateResult is left unchanged, so start-up continues unless an
                // earlier run had set it false.
                ToolsHelper.ErorrLogSet(e1, "LoginForm.LoginForm_Load(object,EventArgs)", System.DateTime.Now, "更新Model");
            }
        }

        /// <summary>
        /// Runs on the UI thread after the application version check. If a newer version was found,
        /// the user is asked. Yes starts AccessControllerUpdate.exe with the argument "1" and
        /// exits; any other answer leaves the login form as it is.
        /// </summary>
        private void UpdateWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (this.IFVersion)
            {
                ControllerUpdateForm UpdateControllerForm = new ControllerUpdateForm(VersionName, UpdateContent);
                if (UpdateControllerForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    Process.Start(Path.Combine(Application.StartupPath, "AccessControllerUpdate.exe"), "1");
                    System.Environment.Exit(System.Environment.ExitCode);
                }
            }
        }

        /// <summary>
        /// Reads the application update feed on a worker thread. The last UpdateVar and
        /// UpdateContent children are kept. IFVersion becomes true only when UpdateVar is greater
        /// than the running assembly version. If the versions are equal or older, IFVersion keeps
        /// its current value.
        /// </summary>
        private void UpdateWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (Tools.PingIpOrDomainName("updates.example"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load("http://updates.example/PublishAccess/AccessAttendanceUpdate.xml");
                    XmlElement root = doc.DocumentElement;
                    foreach (XmlNode n in root.ChildNodes)
                    {
                        if (n.Name == "UpdateVar")
                        {
                            VersionName = n.InnerText;
                        }
                        if (n.Name == "UpdateContent")
                        {
                            UpdateContent = n.InnerText;
                        }
                    }
                    // If this feed has no UpdateVar, VersionName still holds the value left by the
                    // model check and is compared here.
                    if (!string.IsNullOrEmpty(VersionName))
                    {
                        Version myVersion = new Version(VersionName);
                        Version bigVersion = new Version(AutoInfoSet.AssemblyVersion);
                        if (myVersion > bigVersion)
                        {
                            IFVersion = true;
                        }
                    }
                    else
                    {
                        IFVersion = false;
                    }
                }
                else
                {
                    IFVersion = false;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "LoginForm.UpdateWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "系统自动升级");
                // Any failure, including a version string that cannot be parsed, means no update
                // prompt.
                IFVersion = false;
            }
        }
        #endregion
        /// <summary>
        /// Checks, in order: non-empty user name, non-empty trimmed password, user exists, password
        /// matches, account enabled. Each failed check writes its message to lblMessage and
        /// returns. On success it saves the hash if asked, writes a login log entry, hides this
        /// form and shows MainForm.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblMessage.ForeColor = Color.Red;
                this.lblMessage.Text = string.Empty;
                if (this.cobUserName.Text == string.Empty)
                {
                    this.lblMessage.Text = LanguageSet.GetLanName("UserNameNull");
                    return;
                }
                if (this.txtPwd.Text.Trim() == string.Empty)
                {
                    this.lblMessage.Text = LanguageSet.GetLanName("UserPwdNull");
                    return;
                }
                // A returned UserInfo whose UserName is null means no user has that name.
                CardReaderManageModel.UserInfo uinfo = UserInfoManager.VUserName(this.cobUserName.Text.Trim(), CardReaderManageModel.DataConnection.sqlConn, CardReaderManageModel.DataConnection.oledbConn);
                if (uinfo.UserName == null)
                {
                    this.picLoad.Visible = false;
                    this.lblMessage.Text = LanguageSet.GetLanName("UserNameNo");
                    return;
                }
                // When IfPwdSet is true the box holds the stored hash, so it is compared directly.
                // Otherwise the typed text is MD5-hashed with UTF-8. Both sides are trimmed before
                // comparing.
                string dbpwd = IfPwdSet ? this.txtPwd.Text.Trim() : Tools.GetMD5(this.txtPwd.Text.Trim(), Encoding.UTF8.WebName).Trim();
                if (dbpwd != uinfo.UserPwd.Trim())
                {
                    this.picLoad.Visible = false;
                    this.lblMessage.Text = LanguageSet.GetLanName("UserPwdErr");
                    return;
                }
                // A UserState of 0 refuses login even when the password is correct.
                if (uinfo.UserState == 0)
                {
                    this.picLoad.Visible = false;
                    this.lblMessage.Text = uinfo.UserName + LanguageSet.GetLanName("UserState");
                    return;
                }
                // The hash file is named by the selected item's UserID, while the lookup above
                // uses the typed name. cobUserName_TextChanged keeps the selection on the first
                // matching item.
                string LoginInfo = System.Windows.Forms.Application.StartupPath + "\\" + this.cobUserName.SelectedValue.ToString() + ".ini";
                this.picLoad.Visible = false;
                UserInfoConfig UI = new UserInfoConfig(uinfo, this._LinkType, this._dbPath);
                // The hash is written only when the password was typed in. A restored hash already
                // comes from this file, so nothing is written for it.
                if (ckbPwd.Checked)
                {
                    if (!IfPwdSet)
                    {
                        string dbpwd_ = Tools.GetMD5(this.txtPwd.Text.Trim(), Encoding.UTF8.WebName);
                        System.IO.File.WriteAllText(LoginInfo, dbpwd_);
                    }
                }
                string tem = LanguageSet.GetLanName("Users") + uinfo.UserName + LanguageSet.GetLanName("Login") + LogConfig.AssemblyTitle + "; " + LogConfig.AssemblyVersion;
                LogConfig.LogInfoSet( tem, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),LanguageSet.GetLanName("UserLogins"),string.Empty);
                // The login form is hidden, not closed, and MainForm is shown without blocking.
                this.Hide();
                MainForm imainForm = new MainForm();
                imainForm.Show();
            }
            catch (Exception exp)
            {
                // Errors are logged only; the user sees no message.
                ToolsHelper.ErorrLogSet(exp, "LoginForm.btnLogin_Click(object,EventArgs)", System.DateTime.Now, "用户登录");
            }
        }

        //检测是否为键盘的回车键，转移到btnLogin_Click
        private void btnLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // Wired to KeyDown of the user box, the password box, the checkbox and the login
            // button, so Enter in any of them runs the full login checks.
            if (e.KeyCode == Keys.Enter)
            {
                btnLogin_Click(sender, e);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(System.Environment.ExitCode);
        }

        /// <summary>
        /// Opens the help PDF from the startup folder with the program Windows has for that file
        /// type. If the file is missing, a localized message is shown instead.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            string helpfile = Application.StartupPath + "\\门禁管理系统使用说明.pdf";
            if (File.Exists(helpfile))
            {
                System.Diagnostics.Process.Start(helpfile);
            }
            else
            {
                MessageBox.Show(LanguageSet.GetLanName("HelpFileNo"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void txtPwd_TextChanged(object sender, EventArgs e)
        {
            // Any change, whether typed or assigned in code, marks the box as plain text, so the
            // next login hashes it. Code that restores a saved hash sets IfPwdSet afterwards for
            // this reason.
            this.IfPwdSet = false;
        }

        private void cobUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restores the saved hash for the newly selected user, or clears the password and the
            // checkbox when that user has no .ini file. Clearing the text also clears IfPwdSet
            // through txtPwd_TextChanged.
            string Name = System.Windows.Forms.Application.StartupPath + "\\" + this.cobUserName.SelectedValue.ToString() + ".ini";
            string temppwd = string.Empty;
            if (System.IO.File.Exists(Name))
            {
                this.ckbPwd.Checked = true;
                System.IO.StreamReader SR = new System.IO.StreamReader(Name);
                string pwdstr = SR.ReadLine();
                if (!string.IsNullOrEmpty(pwdstr)) temppwd = pwdstr;
                SR.Close();
                SR.Dispose();
                if (!string.IsNullOrEmpty(temppwd))
                {
                    this.txtPwd.Text = temppwd;
                }
                IfPwdSet = true;
            }
            else
            {
                this.txtPwd.Text = string.Empty;
                this.ckbPwd.Checked = false;
            }
        }

        private void ckbPwd_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking deletes the selected user's saved hash file, so the password is no longer
            // filled in for that user. Checking writes nothing here; the file is written at the
            // next successful login.
            string Name = System.Windows.Forms.Application.StartupPath + "\\" + this.cobUserName.SelectedValue.ToString() + ".ini";
            if (!this.ckbPwd.Checked)
            {
                if (System.IO.File.Exists(Name))
                {
                    System.IO.File.Delete(Name);
                    IfPwdSet = true;
                }
            }
        }

        private void cobUserName_TextChanged(object sender, EventArgs e)
        {
            // FindString returns the first item whose text starts with the typed text, ignoring
            // case, or -1. Example: typing "ad" with items "admin" and "guest" selects "admin",
            // which also runs cobUserName_SelectedIndexChanged. With no match the previous
            // selection stays.
            int index = this.cobUserName.FindString(this.cobUserName.Text);
            if (index >= 0) this.cobUserName.SelectedIndex = index;
        }


    }
}
