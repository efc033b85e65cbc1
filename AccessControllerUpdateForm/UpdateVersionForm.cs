/*
 * Runs a self-update inside a small dialog. On load it picks a language set and starts a
 * BackgroundWorker. Depending on the update type given to the constructor (1 or 2), the worker
 * reads an XML manifest from an update server, downloads each listed zip into UpdateTemp under the
 * startup folder and extracts it there. It then moves the extracted top-level files (and, for type
 * 1, the Language files) over those in the startup folder. The worker thread writes NowCount,
 * SumCount and MessageString, and a timer started with it copies them into the progress bars and
 * label on the UI thread. When the worker ends, UpdateResult decides between the Yes/No finish
 * panel and a failure message followed by exit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml;

namespace AccessControllerUpdateForm
{
    /// <summary>
    /// 系统更新版本界面
    /// </summary>
    public partial class UpdateVersionForm : Form
    {
        #region 参数

        /// <summary>
        /// 当前任务进度
        /// </summary>
        private int NowCount = 0;

        /// <summary>
        /// 总任务进度
        /// </summary>
        private int SumCount = 0;

        /// <summary>
        /// 更新是否成功
        /// </summary>
        private bool UpdateResult = false;

        /// <summary>
        /// 更新方式    1.执行版本更新，2.执行模块更新
        /// </summary>
        private int _UpdateType = 1;

        /// <summary>
        /// 消息提示
        /// </summary>
        private string MessageString = string.Empty;

        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="UpdateType">更新方式</param>
        public UpdateVersionForm(string UpdateType)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for null;
            // any value other than 1 or 2 makes DoWork do nothing, so UpdateResult stays false and
            // the completion handler reports failure.
            InitializeComponent();
            _UpdateType = Convert.ToInt32(UpdateType);
        }

        /// <summary>
        /// 载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateVersionForm_Load(object sender, EventArgs e)
        {
            // Language loading and worker start share one try, so if the language step throws, the
            // worker never starts and only a log entry is written while the form stays open with
            // empty progress.
            try
            {
                #region 加载语言包
                // The first line of Language.ini is read as "key:file" and only the text after the
                // first colon is kept as the language file name.
                string setPath = Application.StartupPath + "\\Language\\Language.ini";
                if (File.Exists(setPath))
                {
                    StreamReader sr = new StreamReader(setPath);
                    //与文件建立连接
                    string str = sr.ReadLine();
                    // If the file is empty, ReadLine returns null and IndexOf throws, which lands
                    // in the catch below; a line without a colon passes null on to
                    // LanguageInfoSet.
                    int tmpindex = str.IndexOf(":");
                    string tmp;
                    if (tmpindex != -1)
                    {
                        // Takes everything after the colon, e.g. "Lang:a.xml" gives index 4, start
                        // 5, length 10 - 5 = 5, so "a.xml".
                        tmp = str.Substring(tmpindex + 1, str.Length - (tmpindex + 1));
                    }
                    else
                    {
                        tmp = null;
                    }
                    sr.Close();
                    LanguageSet.LanguageInfoSet(tmp);
                }
                else
                {
                    //使用默认简体中文语言集
                    LanguageSet.LanguageInfoSet("Language_zh-CHS.xml");
                }
                // Runs after LanguageInfoSet in both branches, so a language set is chosen before
                // the form is handed over.
                LanguageSet.SetFormLan(this);
                #endregion
                //实例化更新对象
                BackgroundWorker updateWork = new BackgroundWorker();
                updateWork.WorkerReportsProgress = true;
                updateWork.WorkerSupportsCancellation = true;
                updateWork.DoWork += new DoWorkEventHandler(updateWork_DoWork);
                // DoWork runs on a pool thread and must not touch controls; RunWorkerCompleted
                // comes back on the UI thread that started the worker, which is why the completion
                // handler can change controls directly.
                updateWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(updateWork_RunWorkerCompleted);
                updateWork.RunWorkerAsync();
                // The timer ticks on the UI thread (designer interval 1 ms, in practice coarser)
                // and polls the shared fields, so progress shown lags the worker by at most a
                // tick.
                tmPgb.Start();
            }
            catch (Exception ex)
            {
                ErorrLogSet(ex, "UpdateVersionForm.UpdateVersionForm_Load(object,EventArgs)", DateTime.Now, "系统更新");
            }
        }

        /// <summary>
        /// 后台线程完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stopping the timer first keeps a late tick from overwriting the final bar values set
            // below.
            tmPgb.Stop();
            // DoWork catches every exception itself, so e.Error is not used here and this flag,
            // written only by the worker, is the only success signal.
            if (UpdateResult)
            {
                //更新成功
                pgbNow.Value = 3;
                // Both bars have Maximum 3 in the designer, so 3 fills them.
                pgbSum.Value = 3;
                lblMessage.Text = string.Empty;
                // pnlFinish occupies the same area as groupBox1; hiding one and showing the other
                // swaps the dialog from progress view to the restart prompt.
                groupBox1.Visible = false;
                pnlFinish.Visible = true;                
            }
            else
            {
                //更新失败
                MessageBox.Show(LanguageSet.GetLanName("UpdateFailure"), LanguageSet.GetLanName("UpdateMess"), MessageBoxButtons.OK, MessageBoxIcon.Question); 
                // On failure nothing is restarted; the application just ends after the message is
                // dismissed.
                Application.Exit();
            }

        }

        /// <summary>
        /// 后台线程工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateWork_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception in either branch ends in the outer catch as a failed update; files
            // already copied into the startup folder by then stay replaced.
            try
            {
                // Both types first ping the update host; if it does not answer, the update fails
                // without touching any files. Type 1 also installs Language files; type 2 installs
                // only top-level files.
                if (_UpdateType == 1)
                {
                    #region 门禁系统更新
                    //ping 地址
                    if (Tools.PingIpOrDomainName("www.update-host.example"))
                    {
                        //获取更新
                        XmlDocument xmlDocument = new XmlDocument();
                        // Load fetches the manifest synchronously on the worker thread; each File
                        // node must carry "name" and "Url" attributes, otherwise reading
                        // Attributes[...].Value throws and the update fails.
                        xmlDocument.Load("http://www.update-host.example/ZXPublishAccess/AccessAttendanceUpdate.xml");
                        //获取根节点
                        XmlElement xRoot = xmlDocument.DocumentElement;
                        //获取File节点集合
                        XmlNodeList FileNode = xmlDocument.SelectNodes("/AccessUpdate/UpdateFile/File");
                        //设置根目录总进度
                        SumCount = 1;
                        //遍历File节点下子节点
                        foreach (XmlNode node in FileNode)
                        {
                            //重置文件当前进度条
                            NowCount = 1;
                            //获取文件名称
                            string updateName = node.Attributes["name"].Value;
                            //获取文件地址
                            string updateUrl = node.Attributes["Url"].Value;

                            // Written on the worker thread and read by the timer on the UI thread;
                            // a string reference swap is atomic, so the label shows either the old
                            // or the new text.
                            MessageString = LanguageSet.GetLanName("DownloadFile") + updateName;
                            //定义下载到临时更新文件夹
                            string updatePath = Application.StartupPath + "\\UpdateTemp\\";
                            //文件存储地址
                            string filePath = GetPathInside(updatePath, updateName);
                            //创建请求
                            System.Net.WebRequest wRequest = System.Net.WebRequest.Create(updateUrl);
                            //发送请求
                            System.Net.WebResponse wResponse = wRequest.GetResponse();
                            //获取下载文件大小（字节）
                            long lenth = wResponse.ContentLength;
                            // The response stream is read directly into the buffer below.
                            System.IO.Stream sStream = wResponse.GetResponseStream();
                            System.IO.StreamReader sReader = new System.IO.StreamReader(sStream);
                            // The whole download is held in memory, sized from the Content-Length
                            // the server reports.
                            byte[] downBuffer = new byte[lenth];
                            int size = downBuffer.Length;
                            int localSize = 0;
                            // lenth is not changed inside the loop; the loop ends when Read
                            // returns 0. Example for a 10000-byte file read as 4096, 4096, 1808
                            // bytes: localSize goes 4096, 8192, 10000 and size 5904, 1808, 0, then
                            // Read with count 0 returns 0 and the loop breaks.
                            while (lenth > 0)
                            {
                                int sizeOnce = sStream.Read(downBuffer, localSize, size);
                                if (sizeOnce == 0)
                                    break;
                                else
                                {
                                    localSize += sizeOnce;
                                    size -= sizeOnce;
                                }
                            }
                            // Creates the target folder chain one segment at a time, skipping the
                            // last segment (the file name); e.g. "C:\App\UpdateTemp\a.zip" checks
                            // "C:\", "C:\App\", then "C:\App\UpdateTemp\".
                            if (!File.Exists(filePath))
                            {
                                string[] ss = filePath.Split(Path.DirectorySeparatorChar);
                                string filePathCreate = string.Empty;
                                for (int i = 0; i < ss.Length - 1; i++)
                                {
                                    filePathCreate += ss[i].Trim() + "\\";
                                    if (!Directory.Exists(filePathCreate))
                                    {
                                        Directory.CreateDirectory(filePathCreate);
                                    }
                                }
                            }
                            //存储到文件临时文件夹
                            FileStream fileDown = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                            //将内容写到FileStream流
                            fileDown.Write(downBuffer, 0, downBuffer.Length);
                            // fileDown must be closed before File.OpenRead reopens the same path
                            // for extraction, since that read request would otherwise conflict
                            // with the open write handle.
                            sStream.Close();
                            sReader.Close();
                            fileDown.Close();

                            //重置当前任务进度
                            NowCount = 2;
                            // Each manifest file moves NowCount through 1 (download), 2 (extract)
                            // and 3 (done), matching the bar Maximum of 3; SumCount does the same
                            // across download, copy and finish.
                            MessageString = LanguageSet.GetLanName("Decompress") + updateName;
                            //解压缩文件
                            try
                            {
                                // The Language folder is created up front so the later copy step
                                // finds it even when the zip holds no language files; it is
                                // removed again after its files are moved.
                                string languageCreate = Application.StartupPath + "\\UpdateTemp\\Language";
                                if (!Directory.Exists(languageCreate))
                                {
                                    Directory.CreateDirectory(languageCreate);
                                }

                                // Every entry name goes through GetPathInside, so a name that
                                // resolves outside UpdateTemp raises IOException, which the catch
                                // below logs and rethrows.
                                using (ZipInputStream s = new ZipInputStream(File.OpenRead(filePath)))
                                {
                                    ZipEntry theEntry;
                                    while ((theEntry = s.GetNextEntry()) != null)
                                    {
                                        string entryPath = GetPathInside(updatePath, theEntry.Name);
                                        // CreateDirectory does nothing for a folder that already
                                        // exists, so nested entries can share parent folders
                                        // freely.
                                        string directoryName = Path.GetDirectoryName(entryPath) + "\\";
                                        // An entry whose name ends with a separator is a folder
                                        // entry; GetFileName returns empty for it and no file is
                                        // written.
                                        string fileName = Path.GetFileName(theEntry.Name);
                                        if (directoryName.Length > 0)
                                        {
                                            Directory.CreateDirectory(directoryName);
                                        }
                                        if (fileName != String.Empty)
                                        {
                                            using (FileStream streamWriter = File.Create(entryPath))
                                            {
                                                // Copies the current entry in 2048-byte chunks;
                                                // ZipInputStream.Read returns 0 at the end of the
                                                // entry, e.g. a 5000-byte entry reads 2048, 2048,
                                                // 904, then 0.
                                                int size1 = 2048;
                                                byte[] data = new byte[2048];
                                                while (true)
                                                {
                                                    size1 = s.Read(data, 0, data.Length);
                                                    if (size1 > 0)
                                                    {
                                                        streamWriter.Write(data, 0, size1);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                                streamWriter.Close();
                                            }
                                        }
                                    }
                                    s.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rethrowing sends the exception on to the outer catch, so one
                                // extraction failure writes two log entries and still marks the
                                // update failed.
                                ErorrLogSet(ex, "UpdateVersionForm.updateWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "解压缩文件");
                                throw;
                            }
                            // The downloaded zip is deleted once extracted, leaving only its
                            // contents in UpdateTemp.
                            MessageString = string.Empty;
                            //删除门禁文件
                            File.Delete(filePath);
                            //重置当前任务进度
                            NowCount = 3;
                        }
                        //重置总任务进度
                        SumCount = 2;
                        GC.Collect();
                        //更新文件到根目录(先删除根目录下同名文件，然后copy)
                        string tmpPath = Application.StartupPath + "\\UpdateTemp";
                        // GetFiles is not recursive, so only files directly in UpdateTemp are
                        // installed. Delete-then-copy is used because File.Copy without the
                        // overwrite flag throws when the target exists; a target in use makes
                        // Delete throw, ending the update partway.
                        string[] exePath = System.IO.Directory.GetFiles(tmpPath);
                        foreach (string file in exePath)
                        {
                            string exeNmae = Path.GetFileName(file);
                            if (File.Exists(Application.StartupPath + "\\" + exeNmae))
                            {
                                File.Delete(Application.StartupPath + "\\" + exeNmae);
                            }
                            File.Copy(file, Application.StartupPath + "\\" + exeNmae);
                            File.Delete(file);
                        }
                        //更新文件到Language   
                        string languagePath = Application.StartupPath + "\\UpdateTemp\\Language";
                        // Moves files into the existing Language folder of the startup directory;
                        // File.Copy throws if that folder is absent.
                        if (System.IO.Directory.Exists(languagePath))
                        {
                            string[] languagePathFile = System.IO.Directory.GetFiles(languagePath);
                            foreach (string file in languagePathFile)
                            {
                                string fileNmae = Path.GetFileName(file);
                                if (File.Exists(Application.StartupPath + "\\Language\\" + fileNmae))
                                {
                                    File.Delete(Application.StartupPath + "\\Language\\" + fileNmae);
                                }
                                File.Copy(file, Application.StartupPath + "\\Language\\" + fileNmae);
                                File.Delete(file);
                            }
                            // Directory.Delete without the recursive flag throws if the folder
                            // still holds any subfolder, which would mark the whole update failed
                            // after all files were installed.
                            System.IO.Directory.Delete(languagePath);
                        }
                        //重置总任务进度
                        SumCount = 3;
                        //更新成功
                        UpdateResult = true;
                    }
                    else
                    {
                        //更新失败(网络链接不通)
                        UpdateResult = false;
                    }
                    #endregion
                }
                else if (_UpdateType == 2)
                {
                    #region 模块升级
                    //ping 地址
                    if (Tools.PingIpOrDomainName("www.update-host.example"))
                    {
                        //获取更新
                        XmlDocument xmlDocument = new XmlDocument();
                        // Type 2 reads a different manifest with the same
                        // /AccessUpdate/UpdateFile/File layout, and each file goes through the
                        // same download and size handling as type 1.
                        xmlDocument.Load("http://www.update-host.example/ModelPublish/ModelUpdate.xml");
                        //获取根节点
                        XmlElement xRoot = xmlDocument.DocumentElement;
                        //获取File节点集合
                        XmlNodeList FileNode = xmlDocument.SelectNodes("/AccessUpdate/UpdateFile/File");
                        //设置根目录总进度
                        SumCount = 1;
                        //遍历File节点下子节点
                        foreach (XmlNode node in FileNode)
                        {
                            //重置文件当前进度条
                            NowCount = 1;
                            //获取文件名称
                            string updateName = node.Attributes["name"].Value;
                            //获取文件地址
                            string updateUrl = node.Attributes["Url"].Value;

                            MessageString = LanguageSet.GetLanName("DownloadFile") + updateName;
                            //定义下载到临时更新文件夹
                            string updatePath = Application.StartupPath + "\\UpdateTemp\\";
                            //文件存储地址
                            string filePath = GetPathInside(updatePath, updateName);
                            //创建请求
                            System.Net.WebRequest wRequest = System.Net.WebRequest.Create(updateUrl);
                            //发送请求
                            System.Net.WebResponse wResponse = wRequest.GetResponse();
                            //获取下载文件大小（字节）
                            long lenth = wResponse.ContentLength;
                            System.IO.Stream sStream = wResponse.GetResponseStream();
                            System.IO.StreamReader sReader = new System.IO.StreamReader(sStream);
                            byte[] downBuffer = new byte[lenth];
                            int size = downBuffer.Length;
                            int localSize = 0;
                            while (lenth > 0)
                            {
                                int sizeOnce = sStream.Read(downBuffer, localSize, size);
                                if (sizeOnce == 0)
                                    break;
                                else
                                {
                                    localSize += sizeOnce;
                                    size -= sizeOnce;
                                }
                            }
                            if (!File.Exists(filePath))
                            {
                                string[] ss = filePath.Split(Path.DirectorySeparatorChar);
                                string filePathCreate = string.Empty;
                                for (int i = 0; i < ss.Length - 1; i++)
                                {
                                    filePathCreate += ss[i].Trim() + "\\";
                                    if (!Directory.Exists(filePathCreate))
                                    {
                                        Directory.CreateDirectory(filePathCreate);
                                    }
                                }
                            }
                            //存储到文件临时文件夹
                            FileStream fileDown = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                            //将内容写到FileStream流
                            fileDown.Write(downBuffer, 0, downBuffer.Length);
                            sStream.Close();
                            sReader.Close();
                            fileDown.Close();

                            //重置当前任务进度
                            NowCount = 2;
                            // Unlike type 1, extraction here has no inner catch, so a failure is
                            // logged once by the outer handler; Language entries are extracted but
                            // not installed.
                            MessageString = LanguageSet.GetLanName("Decompress") + updateName;
                            //解压缩文件

                            using (ZipInputStream s = new ZipInputStream(File.OpenRead(filePath)))
                            {
                                ZipEntry theEntry;
                                while ((theEntry = s.GetNextEntry()) != null)
                                {
                                    string entryPath = GetPathInside(updatePath, theEntry.Name);
                                    string directoryName = Path.GetDirectoryName(entryPath) + "\\";
                                    string fileName = Path.GetFileName(theEntry.Name);
                                    if (directoryName.Length > 0)
                                    {
                                        Directory.CreateDirectory(directoryName);
                                    }
                                    if (fileName != String.Empty)
                                    {
                                        using (FileStream streamWriter = File.Create(entryPath))
                                        {
                                            int size1 = 2048;
                                            byte[] data = new byte[2048];
                                            while (true)
                                            {
                                                size1 = s.Read(data, 0, data.Length);
                                                if (size1 > 0)
                                                {
                                                    streamWriter.Write(data, 0, size1);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            streamWriter.Close();
                                        }
                                    }
                                }
                                s.Close();
                            }
                            MessageString = string.Empty;
                            //删除门禁文件
                            File.Delete(filePath);
                            //重置当前任务进度
                            NowCount = 3;
                        }
                        //重置总任务进度
                        SumCount = 2;
                        GC.Collect();
                        // The worker thread sleeps 3 seconds before copying; the UI stays
                        // responsive because only the worker blocks and the timer keeps ticking.
                        System.Threading.Thread.Sleep(3000);
                        //更新文件到根目录(先删除根目录下同名文件，然后copy)
                        string tmpPath = Application.StartupPath + "\\UpdateTemp";
                        string[] exePath = System.IO.Directory.GetFiles(tmpPath);
                        // Same delete-then-copy install as type 1, limited to top-level files of
                        // UpdateTemp.
                        foreach (string file in exePath)
                        {
                            string exeNmae = Path.GetFileName(file);
                            if (File.Exists(Application.StartupPath + "\\" + exeNmae))
                            {
                                File.Delete(Application.StartupPath + "\\" + exeNmae);
                            }
                            File.Copy(file, Application.StartupPath + "\\" + exeNmae);
                            File.Delete(file);
                        }
                        //重置总任务进度
                        SumCount = 3;
                        //更新成功
                        UpdateResult = true;
                    }
                    else
                    {
                        //更新失败(网络链接不通)
                        UpdateResult = false;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any failure from download, extraction or copying ends here, so the completion
                // handler shows the failure message.
                ErorrLogSet(ex, "UpdateVersionForm.updateWork_DoWork(object,DoWorkEventArgs)", DateTime.Now, "系统更新");
                //更新失败
                UpdateResult = false;
            }
        }

        /// <summary>
        /// 进度条定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmPgb_Tick(object sender, EventArgs e)
        {
            // Setting Value outside 0..Maximum throws; the shared counts stay within 0..3, and
            // until the worker sets them both read 0.
            try
            {
                // Reads the int fields without a lock; int writes are atomic, so each tick sees a
                // whole value.
                pgbNow.Value = NowCount;
                pgbSum.Value = SumCount;

                lblMessage.Text = MessageString;
            }
            catch (Exception ex)
            {
                ErorrLogSet(ex, "UpdateVersionForm.tmPgb_Tick(object,EventArgs)", DateTime.Now, "进度条加载显示");
            }
        }

        /// <summary>
        /// 运行控制器管理系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the executable in the startup folder with the argument "121" and exits
                // only if the start succeeds; otherwise the error is logged and the dialog stays
                // open.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "ZSAccess.exe"), "121");
                Application.Exit();
            }
            catch (Exception ex)
            {
                ErorrLogSet(ex, "UpdateVersionForm.btnYes_Click(object,EventArgs)", DateTime.Now, "运行门禁考勤管理系统");
            }
        }

        /// <summary>
        /// 取消界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNo_Click(object sender, EventArgs e)
        {
            // Ends without starting anything; files already installed remain in place.
            Application.Exit();
        }

        /// <summary>
        /// 取得位于指定目录下的完整路径
        /// </summary>
        /// <param name="basePath">目录</param>
        /// <param name="relativePath">相对路径</param>
        /// <returns>完整路径</returns>
        private static string GetPathInside(string basePath, string relativePath)
        {
            // Appending a separator to the normalised base keeps the prefix check from accepting a
            // sibling such as "UpdateTempX". Example with base "C:\App\UpdateTemp\": "sub\a.dll"
            // gives "C:\App\UpdateTemp\sub\a.dll" and passes, while "..\a.dll" gives
            // "C:\App\a.dll" and throws. A rooted relativePath replaces the base in Path.Combine,
            // so it passes only if it points inside the base.
            string baseFull = Path.GetFullPath(basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(baseFull, relativePath));
            if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Path is outside the target folder: " + relativePath);
            }
            return fullPath;
        }

        /// <summary>
        /// 错误日志记录
        /// </summary>
        /// <param name="errors">错误信息</param>
        /// <param name="methodName">错误方法</param>
        /// <param name="logDate">错误时间</param>
        /// <param name="setContent">执行内容</param>
        private void ErorrLogSet(Exception errors, string methodName, DateTime logDate, string setContent)
        {
            // Appends to LogErr.ini in the startup folder, creating it if missing; an exception
            // while writing is not caught here and leaves through the calling catch block.
            string logPath = Application.StartupPath + "\\LogErr.ini";
            using (StreamWriter logSW = new StreamWriter(logPath, true))
            {
                // Each entry holds the time, method name, exception type, message, stack trace and
                // task label, framed by separator lines.
                string logString = string.Format("出现应用程序未处理异常：{0}\r\n 异常位置：{1}\r\n异常类型：{2}\r\n异常消息：{3}\r\n异常信息：{4}\r\n执行内容:{5}\r\n", logDate.ToString(), methodName, errors.GetType().Name, errors.Message, errors.StackTrace, setContent);
                logSW.WriteLine("=========================================================\r\n");
                logSW.WriteLine(logString);
                logSW.WriteLine("=========================================================\r\n");
                logSW.Close();
            }
        }
    }
}
