/*
 * Registers fingerprints for the person whose ID is given to the constructor, by either of two
 * routes. On the reader tab, btnRegiter_Click captures three images, merges them into one template
 * and writes it through DevicePublic.ModifyFP. On the device tab, btnStartRegiter_Click starts
 * remote enrolment on a chosen device, and btnEndRegister_Click later fetches the template it
 * produced. Both capture paths append a PerFingerInfo to perFingerList and raise fingerNo and
 * personInfo.FpCnt, but nothing reaches the database until btnSave_Click inserts the whole list
 * and closes the form. The Load handler must run first, because it fills personInfo and fingerNo,
 * which every handler reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CardReaderManageModel;
using CardReaderManagerBLL;

namespace CardReaderManageForm
{
    public unsafe partial class PersonRegisterFingerForm : Form
    {
        /// <summary>
        /// Fingerprints captured in this session that are not yet saved. Only btnSave_Click
        /// persists them, so closing through btnClose drops them.
        /// </summary>
        IList<PerFingerInfo> perFingerList = new List<PerFingerInfo>();
        /// <summary>
        /// Person ID from the constructor. It is read only in the Load handler, to fetch the person
        /// and the stored finger count.
        /// </summary>
        string _PerID;
        /// <summary>
        /// Null until PersonRegisterFingerForm_Load sets it. The handlers dereference it, so if
        /// loading failed their exceptions go to the catch blocks and are logged.
        /// </summary>
        PersonInfo personInfo;
        /// <summary>
        /// Highest finger number used so far. It starts at the stored count and goes up by one per
        /// capture, and each new record takes the incremented value. For example, with 2 stored
        /// fingers the next capture gets FPNo 3. Every capture handler refuses once it reaches 10.
        /// </summary>
        int fingerNo;

        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="PerID"></param>
        public PersonRegisterFingerForm(string PerID)
        {
            InitializeComponent();
            // Applies language texts to the controls built just above, so it has to follow
            // InitializeComponent.
            LanguageSet.SetFormLan(this);
            this._PerID = PerID;
        }

        /// <summary>
        /// 指纹登记（设备）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegiter_Click(object sender, EventArgs e)
        {
            try
            {
                lblSaveMessage.Text = string.Empty;
                lblMessage.Text = string.Empty;
                // Ten-finger limit, checked before the device is touched; the message box explains
                // the rule.
                if (fingerNo >= 10)
                {
                    MessageBox.Show(LanguageSet.GetLanName("RegiterRule"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                bool hasSucceed = true;
                // Disabled while capturing, because the Application.DoEvents calls below let the
                // UI process clicks mid-loop. The failure branches set it back to true.
                btnRegiter.Enabled = false;
                bool flag;
                //连接设备
                flag = DevicePublic.ConfigCommParameterUDisk(Convert.ToUInt32("FFFFFFFF", 16), Convert.ToUInt32("FFFFFFFF", 16));//连接设备
                if (flag)
                {
                    // Resets all three indicators to the not-yet-captured image before a new
                    // round.
                    picBoxOne.Image = CardReaderManageForm.Properties.Resources.FingerOne;
                    picBoxTwo.Image = CardReaderManageForm.Properties.Resources.FingerOne;
                    picBoxThree.Image = CardReaderManageForm.Properties.Resources.FingerOne;
                    // Three presses of the same finger. q also selects the device feature buffer
                    // (1, 2, 3) that CmdGenChar fills for each press.
                    for (uint q = 1; q <= 3; q++)
                    {
                        // Starts non-zero so the polling loop below runs at least once. The device
                        // sets it to 0 once an image has been captured.
                        ushort m_FingerPrintOKFor = 1;
                        lblMessage.Text = LanguageSet.GetLanName("PlaceFinger");
                        // Lets the label repaint, since the UI thread is blocked in the polling
                        // loop that follows.
                        Application.DoEvents();
                        // Polls the reader until it reports an image (result 0), with a 10-second
                        // timeout per call. A communication failure breaks out of this inner loop
                        // only.
                        while (m_FingerPrintOKFor != 0)
                        {
                            DevicePublic.SetTimeOutValue(10000);
                            flag = DevicePublic.CmdGetRedressImage(0, ref m_FingerPrintOKFor);//获取指纹命令
                            if (!flag)
                            {
                                lblMessage.Text = LanguageSet.GetLanName("CommunicateFailure");
                                btnRegiter.Enabled = true;
                                Application.DoEvents();
                                hasSucceed = false;
                                break;
                            }
                        }
                        // Turns the captured image into features in buffer q. The same variable
                        // receives the result code, where 0 means success.
                        flag = DevicePublic.CmdGenChar(q, ref m_FingerPrintOKFor);
                        if (flag)
                        {
                            if (m_FingerPrintOKFor == 0)
                            {
                                // Switches the q-th picture box to the captured image, giving the
                                // user per-press progress.
                                switch (q)
                                {
                                    case 1:
                                        picBoxOne.Image = CardReaderManageForm.Properties.Resources.FingerTwo;
                                        break;
                                    case 2:
                                        picBoxTwo.Image = CardReaderManageForm.Properties.Resources.FingerTwo;
                                        break;
                                    case 3:
                                        picBoxThree.Image = CardReaderManageForm.Properties.Resources.FingerTwo;
                                        break;
                                }
                            }
                            else
                            {
                                lblMessage.Text = LanguageSet.GetLanName("FingerRegisterFailure");
                                btnRegiter.Enabled = true;
                                Application.DoEvents();
                                hasSucceed = false;
                                // This break leaves the for loop, so no further presses are taken
                                // and hasSucceed stays false.
                                break;
                            }
                        }
                        // After the first and second presses, waits for the finger to be lifted:
                        // it polls while the result is still 0 and stops when the device reports
                        // non-zero. No lift is awaited after the third press.
                        if (q != 3)
                        {
                            lblMessage.Text = LanguageSet.GetLanName("PlaceExitFinger");
                            Application.DoEvents();
                            while (m_FingerPrintOKFor == 0)
                            {
                                DevicePublic.SetTimeOutValue(10000);
                                flag = DevicePublic.CmdGetRedressImage(0, ref m_FingerPrintOKFor);//获取指纹命令
                                if (!flag)
                                {
                                    lblMessage.Text = LanguageSet.GetLanName("CommunicateFailure");
                                    btnRegiter.Enabled = true;
                                    Application.DoEvents();
                                    hasSucceed = false;
                                    break;
                                }
                            }
                        }
                    }

                    if (hasSucceed)
                    {
                        ushort pRet1 = 0;
                        ushort m_TempID = 0;
                        // Merges the three feature buffers into one template. Both a false return
                        // and a non-zero pRet1 end the handler with a failure message.
                        flag = DevicePublic.CmdMergeChar(ref m_TempID, ref pRet1);
                        if (flag)
                        {
                            if (pRet1 != 0)
                            {
                                lblMessage.Text = LanguageSet.GetLanName("FingerRegisterFailure");
                                btnRegiter.Enabled = true;
                                Application.DoEvents();
                                return;
                            }
                        }
                        else
                        {
                            lblMessage.Text = LanguageSet.GetLanName("FingerRegisterFailure");
                            btnRegiter.Enabled = true;
                            Application.DoEvents();
                            return;
                        }

                        // 1024-byte buffer on the stack, released when the method returns. This is
                        // why the class is declared unsafe and why the bytes are copied out below.
                        byte* abDataRetBuf_get = stackalloc byte[1024];

                        DevicePublic.SetTimeOutValue(10000);
                        // Reads the merged template from buffer 1 into the stack buffer; pRet1 is
                        // reused as the result code.
                        flag = DevicePublic.CmdGetChar_xAlg(1, abDataRetBuf_get, ref pRet1);
                        if (flag)
                        {
                            if (pRet1 == 0)
                            {
                                // 1 when rdbtnYes is checked, otherwise 0. It is passed as
                                // ModifyFP's third argument.
                                byte sex = rdbtnYes.Checked ? (byte)1 : (byte)0; //性别

                                //数据保存
                                fingerNo += 1;

                                // WUserID is converted to uint for the device call, and the finger
                                // number is narrowed to ushort.
                                flag = DevicePublic.ModifyFP(Convert.ToUInt32(personInfo.WUserID), (ushort)fingerNo, sex, abDataRetBuf_get);
                                if (flag)
                                {
                                    // Copies the first 822 bytes of the 1024-byte stack buffer
                                    // into a managed array, so the data outlives this call. FPLen
                                    // is set to the same fixed 822.
                                    byte[] fingerChars = new byte[822];
                                    for (int i = 0; i < 822; i++)
                                    {
                                        fingerChars[i] = abDataRetBuf_get[i];
                                    }
                                    PerFingerInfo perFingerInfo = new PerFingerInfo();
                                    perFingerInfo.PerFiID = Guid.NewGuid().ToString();
                                    perFingerInfo.PerID = personInfo.PerID;
                                    perFingerInfo.WUserID = personInfo.WUserID;
                                    perFingerInfo.FPNo = fingerNo;
                                    perFingerInfo.FPLen = 822;
                                    perFingerInfo.FPdate = fingerChars;

                                    perFingerList.Add(perFingerInfo);
                                    // FpCnt travels with personInfo into
                                    // PerFingerInfoManager.Insert on save.
                                    personInfo.FpCnt += 1;

                                    btnRegiter.Enabled = true;
                                    lblMessage.Text = LanguageSet.GetLanName("FingerRegisterSuccess");
                                }
                                else
                                {
                                    lblMessage.Text = LanguageSet.GetLanName("FingerRegisterFailure");
                                    btnRegiter.Enabled = true;
                                    Application.DoEvents();
                                }
                            }
                            else
                            {
                                lblMessage.Text = LanguageSet.GetLanName("FingerRegisterFailure");
                                btnRegiter.Enabled = true;
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            lblMessage.Text = LanguageSet.GetLanName("FingerRegisterFailure");
                            btnRegiter.Enabled = true;
                            Application.DoEvents();
                            return;
                        }

                    }
                    else
                    {
                        // Reached when any press cleared hasSucceed. The label already shows the
                        // specific reason, and this box follows it.
                        MessageBox.Show(LanguageSet.GetLanName("ConnectionFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        btnRegiter.Enabled = true;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(LanguageSet.GetLanName("ConnectionFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btnRegiter.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the method signature and time, not shown to the user.
                ToolsHelper.ErorrLogSet(ex,
                    "PersonRegisterFingerForm.btnRegiter_Click(object,EventArgs)",
                    DateTime.Now, "登记指纹");
            }
        }

        /// <summary>
        /// 窗体加载，读取人员信息和设备列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PersonRegisterFingerForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The person and the current finger count are loaded first, because every button
                // handler depends on both.
                personInfo = CardReaderManagerBLL.PersonInfoManager.GetPersonInfoByID(_PerID, DataConnection.sqlConn, DataConnection.oledbConn);
                fingerNo = PerFingerInfoManager.GetPerFingerCount(_PerID, DataConnection.sqlConn, DataConnection.oledbConn);
                //登记设置初始化加载
                DataTable dtdevName = DeviceLinkManager.GetDevicName(DataConnection.sqlConn, DataConnection.oledbConn);//d读取设备名          
                int dataTableCount = dtdevName.Rows.Count;
                // Adds a placeholder row whose DevID is Guid.Empty and whose text is a prompt. It
                // is inserted at index 0, so StartRegister rejects SelectedIndex 0 and EndRegister
                // rejects the Guid.Empty value.
                DataRow newRow = dtdevName.NewRow();
                newRow["DevID"] = Guid.Empty.ToString();
                newRow["DevName"] = LanguageSet.GetLanName("ChangeDeviceList");
                dtdevName.Rows.InsertAt(newRow, 0);
                // DataSource is bound first and then the value and display columns are named.
                // SelectedValue therefore yields a DevID string.
                cobDevice.DataSource = dtdevName;
                cobDevice.ValueMember = "DevID";
                cobDevice.DisplayMember = "DevName";

                // The title shows the person's name followed by the translated suffix.
                this.Text = personInfo.CName + LanguageSet.GetLanName("FingerRegister");               
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "PersonRegisterFingerForm.PersonRegisterFingerForm_Load(object,EventArgs)",
                    DateTime.Now, "指纹登记窗体加载");
            }
        }

        /// <summary>
        /// 指纹保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                lblSaveMessage.Text = string.Empty;
                // With no captured fingers, the form stays open and shows a hint instead of
                // writing anything.
                if (perFingerList.Count > 0)
                {
                    // Inserts all pending records along with personInfo, whose FpCnt was raised
                    // once per capture.
                    if (PerFingerInfoManager.Insert(perFingerList, personInfo, DataConnection.sqlConn, DataConnection.oledbConn))
                    {
                        MessageBox.Show(LanguageSet.GetLanName("FingerSaveSuccess"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Log text ends with the translated label directly followed by the record
                        // count, for example "...FingerSet2" for two fingers. It also includes the
                        // selected tab's caption.
                        LogConfig.LogInfoSet(LanguageSet.GetLanName("PersonManage")
                                   + "|" + LanguageSet.GetLanName("FingerSet")
                                   + "|" + LanguageSet.GetLanName("DataOperationSec"),
                                   DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                   LanguageSet.GetLanName("PersonManage"),
                                   personInfo.WUserID
                                   + " " + personInfo.CName
                                   + " " + tbFinger.SelectedTab.Text
                                   + " " + LanguageSet.GetLanName("FingerSet")
                                   + perFingerList.Count);
                        // Yes tells the calling form that fingers were saved. The failure branch
                        // sets No, and both branches close at the end.
                        this.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        LogConfig.LogInfoSet(LanguageSet.GetLanName("PersonManage")
                                    + "|" + LanguageSet.GetLanName("FingerSet")
                                    + "|" + LanguageSet.GetLanName("OperateFailure"),
                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    LanguageSet.GetLanName("PersonManage"),
                                    personInfo.WUserID
                                    + " " + personInfo.CName
                                    + " " + tbFinger.SelectedTab.Text
                                    + " " + LanguageSet.GetLanName("FingerSet")
                                    + perFingerList.Count);
                        MessageBox.Show(LanguageSet.GetLanName("FingerSaveFailure"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.DialogResult = DialogResult.No;
                    }
                    this.Close();
                }
                else
                {
                    lblSaveMessage.Text = LanguageSet.GetLanName("NullFingerDate");
                    return;
                }

            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex,
                    "PersonRegisterFingerForm.btnSave_Click(object,EventArgs)",
                    DateTime.Now, "保存人员指纹信息");
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // No signals the caller that nothing was saved in this dialog, and any pending
            // captures are dropped.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// 开始登记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartRegiter_Click(object sender, EventArgs e)
        {
            try
            {
                lblDeviceMessage.Text = string.Empty;
                //判断指纹登记条件
                if (fingerNo >= 10)
                {
                    MessageBox.Show(LanguageSet.GetLanName("RegiterRule"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Index 0 is the placeholder row and -1 means nothing is selected; both are
                // refused.
                if (cobDevice.SelectedIndex <= 0)
                {
                    lblDeviceMessage.Text = LanguageSet.GetLanName("PlanceChangeDevice");
                    return;
                }
                // Connects to the device by its DevID. The later DeviceDeConnection call is on the
                // success path only.
                if (DeviceLinkOperation.DeviceLink(cobDevice.SelectedValue.ToString(), DataConnection.sqlConn, DataConnection.oledbConn))
                {
                    ushort PackLen = 0;
                    byte sex = rdbtnYes.Checked ? (byte)1 : (byte)0; //性别
                    // Asks the device to start enrolling this user; no record is added here. A
                    // WUserID above 65535 makes Convert.ToUInt16 throw, and the catch logs it.
                    if (!DevicePublic.remoteReg(Convert.ToUInt16(personInfo.WUserID), sex, ref PackLen))//远程登记备
                    {
                        lblDeviceMessage.Text = LanguageSet.GetLanName("CommunicateFailure");
                        return;
                    }
                    DeviceLinkOperation.DeviceDeConnection();
                }
                else
                {
                    lblDeviceMessage.Text = LanguageSet.GetLanName("DevLinkFailure");
                    return;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "PersonRegisterFingerForm.btnStartRegister_Click(object,EventArgs)",
                    DateTime.Now, "开始登记指纹");
            }
        }

        /// <summary>
        /// 结束登记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEndRegister_Click(object sender, EventArgs e)
        {
            try
            {
                lblDeviceMessage.Text = string.Empty;
                if (fingerNo >= 10)
                {
                    MessageBox.Show(LanguageSet.GetLanName("RegiterRule"), LanguageSet.GetLanName("Mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The Guid.Empty DevID identifies the placeholder row added in the Load handler.
                if (cobDevice.SelectedValue.ToString() == Guid.Empty.ToString())
                {
                    lblDeviceMessage.Text = LanguageSet.GetLanName("ChangeDevice");
                }
                else if (DeviceLinkOperation.DeviceLink(cobDevice.SelectedValue.ToString(), DataConnection.sqlConn, DataConnection.oledbConn))
                {
                    ushort PackLenRet = 0;
                    const int iLen = 1024;
                    // Stack buffer that receives the template; its size also bounds the length
                    // check below.
                    byte* intPtr = stackalloc byte[iLen];

                    ushort Ret = 0;

                    // Fetches the template enrolled after btnStartRegiter_Click. It returns the
                    // byte count in PackLenRet and a device status in Ret.
                    if (DevicePublic.GetRemoteREGFP((ushort)personInfo.WUserID, intPtr, ref PackLenRet, ref Ret))
                    {
                        // Accepts only status 0 and a length within the 1024-byte buffer, so the
                        // copy cannot read past it.
                        if (Ret == 0 && PackLenRet <= iLen)
                        {
                            byte[] abData = new byte[(int)PackLenRet];

                            // Copies exactly PackLenRet bytes, so the record length matches the
                            // data instead of the fixed 822 used by the reader path.
                            for (int i = 0; i < PackLenRet; i++)
                            {
                                abData[i] = *(intPtr + i);
                            }
                            //数据保存
                            fingerNo += 1;

                            PerFingerInfo perFingerInfo = new PerFingerInfo();
                            perFingerInfo.PerFiID = Guid.NewGuid().ToString();
                            perFingerInfo.PerID = personInfo.PerID;
                            perFingerInfo.WUserID = personInfo.WUserID;
                            perFingerInfo.FPNo = fingerNo;
                            perFingerInfo.FPLen = (int)PackLenRet;
                            perFingerInfo.FPdate = abData;

                            perFingerList.Add(perFingerInfo);
                            personInfo.FpCnt += 1;

                            lblDeviceMessage.Text = LanguageSet.GetLanName("GetFingerSuccess");
                        }
                        else
                        {
                            lblDeviceMessage.Text = LanguageSet.GetLanName("GetFingerFailure");
                            return;
                        }
                    }
                    else
                    {
                        lblDeviceMessage.Text = LanguageSet.GetLanName("GetFingerFailure");
                        return;
                    }
                    // Disconnects only after a successful fetch, because the failure branches
                    // return before reaching it.
                    DeviceLinkOperation.DeviceDeConnection();
                }
                else
                {
                    lblDeviceMessage.Text = LanguageSet.GetLanName("DevLinkFailure");
                    return;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "PersonRegisterFingerForm.btnEndRegister_Click(object,EventArgs)",
                    DateTime.Now, "获取登记指纹");
            }
        }
    }
}
