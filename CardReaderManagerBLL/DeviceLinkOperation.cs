using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CardReaderManageModel;
using CardReaderManageDAL;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using System.Data.OleDb;
using System.IO;
using System.Collections;
using System.Windows.Forms;
namespace CardReaderManagerBLL
{
    /// <summary>
    /// This class handles device connection and transfer of users, fingerprints, access settings
    /// and logs. It reads and writes devices through DevicePublic, and it reads and writes the
    /// database through the service classes. Every device call works on the single connection set
    /// up by DeviceLink.
    /// </summary>
    public class DeviceLinkOperation
    {
        ///<summary>
        ///设备连接函数
        ///</summary>
        public static bool DeviceLink(DevicrLinkInfo deviclink)
        {
            uint DeviceID = Convert.ToUInt32(deviclink.DeviceAdd);
            uint password = Convert.ToUInt32(deviclink.PassWord);
            bool flag;
            bool FlagSingle = false;
            if (deviclink.LinkType == "RS485")
            {
                byte[] buf = new byte[50];
                Array.Clear(buf, 0, buf.Length);
                char[] arr = deviclink.DevCom.ToCharArray();
                int i;
                for (i = 0; i < arr.Length; i++)
                {
                    buf[i] = (byte)arr[i];
                }
                // Adds a zero terminator after the port name. The name must be at most 49
                // characters, or the write goes past the 50-byte buffer and throws.
                buf[i] = 0;
                flag = DevicePublic.ConfigCommParameterCom(buf, uint.Parse(deviclink.Baudrate.ToString()), byte.Parse(deviclink.DataBit.ToString()), deviclink.StopBit, deviclink.CheckMode, DeviceID, password);
                // The pause gives the port time to settle after configuration before the connect
                // command is sent.
                Thread.Sleep(200);
                if (flag)
                {
                    flag = DevicePublic.CmdDeviceConnect();

                    if (!flag)
                    {
                        DeviceCardReader.gDeviceConnect = false;
                        FlagSingle = false;

                    }
                    else
                    {
                        DeviceCardReader.gDeviceConnect = true;
                        FlagSingle = true;

                    }
                }
                else
                {
                    FlagSingle = false;

                }
            }
            else if (deviclink.LinkType == "TCP/IP")
            {

                byte[] buf = new byte[4];
                // Splits the dotted IPv4 address into its 4 octets.
                Tool.ChangeIpAddressToByte(deviclink.IPAddress, ref buf);
                flag = DevicePublic.ConfigCommParameterUdp(buf[0], buf[1], buf[2], buf[3], (ushort)deviclink.Rport, DeviceID, password);
                if (flag)
                {
                    flag = DevicePublic.CmdDeviceConnect();
                }

                if (!flag)
                {
                    DeviceCardReader.gDeviceConnect = false;
                    FlagSingle = false;

                }
                else
                {
                    DeviceCardReader.gDeviceConnect = true;
                    FlagSingle = true;

                }

            }
            else if (deviclink.LinkType == "USB")
            {
                flag = DevicePublic.ConfigCommParameterUDisk(DeviceID, password);
                Thread.Sleep(200);
                if (flag)
                {
                    flag = DevicePublic.CmdDeviceConnect();
                }

                if (!flag)
                {
                    DeviceCardReader.gDeviceConnect = false;
                    FlagSingle = false;
                }
                else
                {
                    DeviceCardReader.gDeviceConnect = true;
                    FlagSingle = true;
                }

            }

            // The global gDeviceConnect flag is left unchanged when serial configuration fails or
            // the link type is not recognised.
            return FlagSingle;
        }

        #region 设备连接
        public static bool DeviceLink(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            try
            {
                // Connection settings are loaded from the database by device ID. Any exception is
                // logged and reported as false.
                DevicrLinkInfo deviclink = DeviceLinkManager.GetDeviceLinkByID(devID, sqlconnection, oleconnection);
                uint password = uint.Parse(deviclink.DeviceAdd);
                uint DeviceID = uint.Parse(deviclink.PassWord);
                bool flag = false;
                bool FlagSingle = false;
                // This overload matches the serial link type "485/RS232", while the other overload
                // matches "RS485".
                if (deviclink.LinkType == "485/RS232")
                {
                    byte[] buf = new byte[50];
                    Array.Clear(buf, 0, buf.Length);
                    char[] arr = deviclink.DevCom.ToCharArray();
                    int i;
                    for (i = 0; i < arr.Length; i++)
                    {
                        buf[i] = (byte)arr[i];
                    }
                    buf[i] = 0;
                    flag = DevicePublic.ConfigCommParameterCom(buf, uint.Parse(deviclink.Baudrate.ToString()), deviclink.DataBit, deviclink.StopBit, deviclink.CheckMode, password, DeviceID);
                    Thread.Sleep(200);
                    if (flag)
                    {
                        flag = DevicePublic.CmdDeviceConnect();

                        if (!flag)
                        {
                            DeviceCardReader.gDeviceConnect = false;
                            FlagSingle = false;

                        }
                        else
                        {
                            DeviceCardReader.gDeviceConnect = true;
                            FlagSingle = true;

                        }
                    }
                    else
                    {
                        FlagSingle = false;

                    }
                }
                else if (deviclink.LinkType == "TCP/IP")
                {

                    byte[] buf = new byte[4];
                    Tool.ChangeIpAddressToByte(deviclink.IPAddress, ref buf);
                    flag = DevicePublic.ConfigCommParameterUdp(buf[0], buf[1], buf[2], buf[3], (ushort)deviclink.Rport, password, DeviceID);
                    if (flag)
                    {
                        flag = DevicePublic.CmdDeviceConnect();
                    }

                    if (!flag)
                    {
                        DeviceCardReader.gDeviceConnect = false;
                        FlagSingle = false;

                    }
                    else
                    {
                        DeviceCardReader.gDeviceConnect = true;
                        FlagSingle = true;

                    }
                }
                else if (deviclink.LinkType == "USB")
                {

                    flag = DevicePublic.ConfigCommParameterUDisk(password, DeviceID);
                    if (flag)
                    {
                        flag = DevicePublic.CmdDeviceConnect();
                    }

                    if (!flag)
                    {
                        DeviceCardReader.gDeviceConnect = false;
                        FlagSingle = false;

                    }
                    else
                    {
                        DeviceCardReader.gDeviceConnect = true;
                        FlagSingle = true;

                    }
                }
                return FlagSingle;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.DeviceLink(string,SqlConnection,OleDbConnection)", DateTime.Now, "设备连接");
                return false;
            }
        }
        #endregion

        #region 设备断开
        /// <summary>
        /// 设备断开函数
        /// </summary>
        /// <returns></returns>
        public static bool DeviceDeConnection()
        {
            return DevicePublic.CmdDeviceDeConnect();
        }
        #endregion

        #region 获取设备系统信息
        ///<summary>
        ///连接设备获取系统信息
        ///</summary>
        public static bool GetSystemInfo(string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // The stored record for this device is deleted before the device is read. If the read
            // fails, the device has no stored system info.
            System_InfoManager.DeleteSystemInfo(devID, sqlconnection, oleconnection);
            System_Info linkinfo = new System_Info();
            DevicePublic.SYSTEM_INFO_SET geT_SYS_INFO = new DevicePublic.SYSTEM_INFO_SET();
            geT_SYS_INFO.cDeviceName = new byte[28];
            geT_SYS_INFO.cSerialNumber = new byte[20];
            geT_SYS_INFO.cFireware = new byte[20];
            geT_SYS_INFO.cManufactory = new byte[20];
            geT_SYS_INFO.cManufactureDate = new byte[20];
            geT_SYS_INFO.cReserve = new byte[2];
            DevicePublic.COMM_PAR PAR = new DevicePublic.COMM_PAR();
            PAR.cMAC_Addr = new byte[6];
            ushort effectrow = 0;
            bool res = DevicePublic.GetSysInfo(ref geT_SYS_INFO, ref effectrow);
            if (res)
            {
                // Here, as in every device call in this class, a nonzero effect-row value means
                // the device refused the command, even when the call itself returned true.
                if (effectrow == 0)
                {
                    res = DevicePublic.CmdAC_GetComPar(ref PAR, ref effectrow);
                    linkinfo.CDID = System.Guid.NewGuid().ToString();
                    linkinfo.CDeviceName = Encoding.Default.GetString(geT_SYS_INFO.cDeviceName);
                    linkinfo.CBootMenuPic = geT_SYS_INFO.cBootMenuPic;
                    linkinfo.CFireware = Encoding.Default.GetString(geT_SYS_INFO.cFireware);
                    linkinfo.CManufactory = Encoding.Default.GetString(geT_SYS_INFO.cManufactory);
                    linkinfo.CManufactureDate = Encoding.Default.GetString(geT_SYS_INFO.cManufactureDate);
                    linkinfo.CMenuBackGround = geT_SYS_INFO.cMenuBackGround;
                    linkinfo.CSerialNumber = Encoding.Default.GetString(geT_SYS_INFO.cSerialNumber);
                    linkinfo.DevID = devID;
                    linkinfo.DWMaxFingerNum = Convert.ToInt32(geT_SYS_INFO.dwMaxFingerNum);
                    linkinfo.DWSerialaNumber = Convert.ToInt32(geT_SYS_INFO.dwSerialNumber);

                    // The MAC address is filled in only if the communication parameters were read.
                    // If that read fails, the method returns false even though the rest of the
                    // info was saved.
                    if (res)
                    {
                        linkinfo.MacAdd = Tool.MacToString(PAR.cMAC_Addr);
                    }
                    if (System_InfoService.InsertSystemInfo(linkinfo, sqlconnection, oleconnection) <= 0)
                    {
                        res = false;
                    }
                }
                else
                {
                    res = false;
                }
            }
            return res;
        }
        ///<summary>
        ///连接设备获取系统信息
        ///</summary>
        public static bool GetSystemInfo(string devID, ref System_Info linkinfo)
        {
            DevicePublic.SYSTEM_INFO_SET geT_SYS_INFO = new DevicePublic.SYSTEM_INFO_SET();
            geT_SYS_INFO.cDeviceName = new byte[28];
            geT_SYS_INFO.cSerialNumber = new byte[20];
            geT_SYS_INFO.cFireware = new byte[20];
            geT_SYS_INFO.cManufactory = new byte[20];
            geT_SYS_INFO.cManufactureDate = new byte[20];
            geT_SYS_INFO.cReserve = new byte[2];
            DevicePublic.COMM_PAR PAR = new DevicePublic.COMM_PAR();
            PAR.cMAC_Addr = new byte[6];
            ushort effectrow = 0;
            bool res = DevicePublic.GetSysInfo(ref geT_SYS_INFO, ref effectrow);
            if (res)
            {
                if (effectrow == 0)
                {
                    res = DevicePublic.CmdAC_GetComPar(ref PAR, ref effectrow);
                    linkinfo.CDID = System.Guid.NewGuid().ToString();
                    linkinfo.CDeviceName = Encoding.Default.GetString(geT_SYS_INFO.cDeviceName);
                    linkinfo.CBootMenuPic = geT_SYS_INFO.cBootMenuPic;
                    linkinfo.CFireware = Encoding.Default.GetString(geT_SYS_INFO.cFireware);
                    linkinfo.CManufactory = Encoding.Default.GetString(geT_SYS_INFO.cManufactory);
                    linkinfo.CManufactureDate = Encoding.Default.GetString(geT_SYS_INFO.cManufactureDate);
                    linkinfo.CMenuBackGround = geT_SYS_INFO.cMenuBackGround;
                    linkinfo.CSerialNumber = Encoding.Default.GetString(geT_SYS_INFO.cSerialNumber);
                    linkinfo.DevID = devID;
                    linkinfo.DWMaxFingerNum = Convert.ToInt32(geT_SYS_INFO.dwMaxFingerNum);
                    linkinfo.DWSerialaNumber = Convert.ToInt32(geT_SYS_INFO.dwSerialNumber);
                    // Only this overload copies the log count.
                    linkinfo.RecordNumber = Convert.ToInt32(geT_SYS_INFO.AttLogNum);
                    if (res)
                    {
                        linkinfo.MacAdd = Tool.MacToString(PAR.cMAC_Addr);
                    }
                }
                else
                {
                    res = false;
                }
            }
            return res;
        }
        #endregion

        #region 获取人员信息
        public static bool InsertGetPerson(IList<PersonInfo> person, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {

            return PersonInfoService.InsertParson(person, sqlconnection, oleconnection);
        }
        public static bool GetUserInfo(string devID, ref IList<PersonInfo> personlist, ref string message, ref IList<PerFingerInfo> finger, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            try
            {
                ushort wEffectrow = 0;
                // The device must first build its user index before GetNextUserID can walk it. A
                // failed attempt is retried once.
                bool result = DevicePublic.GetAllUserIndex(ref wEffectrow);
                if (result && wEffectrow == 0)
                {
                    // The failure report returned by GetPersonListNew is discarded here. true only
                    // means the index was built.
                    GetPersonListNew(ref personlist, devID, ref finger, sqlconnection, oleconnection);
                    return true;
                }
                else
                {
                    result = DevicePublic.GetAllUserIndex(ref wEffectrow);
                    if (result && wEffectrow == 0)
                    {
                        GetPersonListNew(ref personlist, devID, ref finger, sqlconnection, oleconnection);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.GetUserInfo(string,ref IList<PersonInfo>,ref string,ref IList<PerFingerInfo>,SqlConnection,OleDbConnection)", DateTime.Now, "获取人员信息");
                return false;
            }
        }
        ///<summary>
        ///获取人员信息
        ///</summary>
        public static string GetStringByBytes(byte[] getInfo)
        {
            string bytes = string.Empty;
            for (int i = 0; i < getInfo.Count(); i++)
            {
                if (getInfo[i] != 0)
                    bytes += Convert.ToString(getInfo[i]) + ",";
            }
            if (bytes.Count() > 0)
            {
                string[] arrPerName = bytes.Substring(0, bytes.Length - 1).Split(',');
                byte[] arrPerNameBotes = new byte[arrPerName.Count()];
                for (int i = 0; i < arrPerName.Count(); i++)
                {
                    arrPerNameBotes[i] = Convert.ToByte(arrPerName[i]);
                }
                bytes = Encoding.Default.GetString(arrPerNameBotes);
            }
            else
            {
                bytes = string.Empty;
            }
            return bytes;
        }
        ///<summary>
        ///添加人员信息
        ///</summary>
        public static unsafe void GetPerson(IList<PersonInfo> personlist, string devID, IList<PerFingerInfo> finger)
        {
            try
            {
                ushort wUserID = 0;
                // One template buffer for every user and finger, so the stack does not grow with them.
                byte* buf = stackalloc byte[1024];
                byte Exists = DevicePublic.GetNextUserID(ref wUserID);
                while (Exists == 1)
                {
                    if (wUserID != 0)
                    {
                        DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
                        USER_SDK_INFO.cName = new byte[17];
                        USER_SDK_INFO.cRemark = new byte[17];
                        USER_SDK_INFO.cGateTZ = new byte[3];
                        USER_SDK_INFO.cReserve = new byte[3];

                        ushort wEffectrow = 0;
                        bool boo = DevicePublic.GetUserInfoStru(wUserID, ref USER_SDK_INFO, ref wEffectrow);
                        if (boo)
                        {
                            if (wEffectrow == 0)
                            {
                                PersonInfo Person = new PersonInfo();
                                Person.PerID = System.Guid.NewGuid().ToString();
                                Person.WUserID = USER_SDK_INFO.wUserID;
                                Person.DevID = devID;
                                Person.CName = GetStringByBytes(USER_SDK_INFO.cName);
                                Person.Powers = Convert.ToByte(USER_SDK_INFO.Power);
                                Person.FpCnt = Convert.ToByte(USER_SDK_INFO.FpCnt);
                                Person.CRemark = GetStringByBytes(USER_SDK_INFO.cRemark);
                                // Device timestamps are seconds counted from 2000-01-01. For
                                // example, wRegTime 86400 becomes 2000-01-02 00:00.
                                DateTime datetimenow = new DateTime(2000, 1, 1);
                                Person.DwCardNum = Convert.ToString(USER_SDK_INFO.dwCardNum);
                                Person.DwPwd = Convert.ToInt32(USER_SDK_INFO.dwPws);
                                Person.WRegTime = datetimenow.AddSeconds(USER_SDK_INFO.wRegTime);
                                // A stop time of 0 means none is set on the device. The current
                                // local time is stored in its place.
                                if (USER_SDK_INFO.wStopTime != 0)
                                {
                                    Person.WStopTime = datetimenow.AddSeconds(USER_SDK_INFO.wStopTime);
                                }
                                else
                                {
                                    Person.WStopTime = DateTime.Now;
                                }
                                Person.DutySequence = USER_SDK_INFO.DutySequence;
                                Person.Depatment = USER_SDK_INFO.Department;
                                Person.CGateAg = USER_SDK_INFO.cGateAG;
                                Person.CGateTZ = USER_SDK_INFO.cGateTZ;
                                Person.CGateEnable = USER_SDK_INFO.cGateEnable;
                                Person.CardFlg = Convert.ToBoolean(USER_SDK_INFO.CardFlg);
                                Person.PwsFlg = Convert.ToBoolean(USER_SDK_INFO.PwsFlg);
                                Person.DuressFlg = Convert.ToBoolean(USER_SDK_INFO.DuressFlg);
                                Person.PerPhoto = new byte[0];
                                Person.DeptID = Guid.Empty.ToString();

                                personlist.Add(Person);
                                for (int i = 0; i < Person.FpCnt; i++)
                                {
                                    ushort len = 0;
                                    ushort wEffectrow1 = 0;
                                    bool isgetonefinger = DevicePublic.GetUserFP((ushort)Person.WUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                                    if (isgetonefinger && wEffectrow1 == 0)
                                    {
                                        PerFingerInfo per = new PerFingerInfo();
                                        per.PerFiID = System.Guid.NewGuid().ToString();
                                        per.PerID = Person.PerID;
                                        per.FPNo = i + 1;
                                        per.FPLen = (int)len;
                                        per.FPdate = GetFN(buf, len);
                                        finger.Add(per);
                                    }
                                }
                            }
                        }
                        else if (DevicePublic.GetUserInfoStru(wUserID, ref USER_SDK_INFO, ref wEffectrow) && wEffectrow == 0)
                        {
                            PersonInfo Person = new PersonInfo();
                            Person.PerID = System.Guid.NewGuid().ToString();
                            Person.WUserID = USER_SDK_INFO.wUserID;
                            Person.DevID = devID;
                            Person.CName = GetStringByBytes(USER_SDK_INFO.cName);
                            Person.Powers = Convert.ToByte(USER_SDK_INFO.Power);
                            Person.FpCnt = Convert.ToByte(USER_SDK_INFO.FpCnt);
                            Person.CRemark = GetStringByBytes(USER_SDK_INFO.cRemark);
                            DateTime datetimenow = new DateTime(2000, 1, 1);
                            Person.DwCardNum = Convert.ToString(USER_SDK_INFO.dwCardNum);
                            Person.DwPwd = Convert.ToInt32(USER_SDK_INFO.dwPws);
                            Person.WRegTime = datetimenow.AddSeconds(USER_SDK_INFO.wRegTime);
                            if (USER_SDK_INFO.wStopTime != 0)
                            {
                                Person.WStopTime = datetimenow.AddSeconds(USER_SDK_INFO.wStopTime);
                            }
                            else
                            {
                                Person.WStopTime = DateTime.Now;
                            }
                            Person.DutySequence = USER_SDK_INFO.DutySequence;
                            Person.Depatment = USER_SDK_INFO.Department;
                            Person.CGateAg = USER_SDK_INFO.cGateAG;
                            Person.CGateTZ = USER_SDK_INFO.cGateTZ;
                            Person.CGateEnable = USER_SDK_INFO.cGateEnable;
                            Person.CardFlg = Convert.ToBoolean(USER_SDK_INFO.CardFlg);
                            Person.PwsFlg = Convert.ToBoolean(USER_SDK_INFO.PwsFlg);
                            Person.DuressFlg = Convert.ToBoolean(USER_SDK_INFO.DuressFlg);
                            Person.PerPhoto = new byte[0];
                            Person.DeptID = Guid.Empty.ToString();
                            personlist.Add(Person);
                            for (int i = 0; i < Person.FpCnt; i++)
                            {
                                ushort len = 0;
                                ushort wEffectrow1 = 0;
                                bool isgetonefinger = DevicePublic.GetUserFP((ushort)Person.WUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                                if (isgetonefinger && wEffectrow1 == 0)
                                {
                                    PerFingerInfo per = new PerFingerInfo();
                                    per.PerFiID = System.Guid.NewGuid().ToString();
                                    per.PerID = Person.PerID;
                                    per.FPNo = i + 1;
                                    per.FPLen = (int)len;
                                    per.FPdate = GetFN(buf, len);
                                    finger.Add(per);
                                }
                            }
                        }

                        // Loops once for each user. It stops when GetNextUserID returns anything
                        // but 1, or returns user ID 0.
                        Exists = DevicePublic.GetNextUserID(ref wUserID);
                    }
                    else
                        return;
                }
            }
            catch (Exception)
            {
            }
        }
        #region 老方法
        /// <summary>
        ///添加人员信息
        /// </summary>
        public static unsafe void GetPersonList(ref IList<PersonInfo> personlist, string devID, ref IList<PerFingerInfo> finger)
        {
            try
            {
                ushort wUserID = 0;
                DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
                USER_SDK_INFO.cName = new byte[17];
                USER_SDK_INFO.cRemark = new byte[17];
                USER_SDK_INFO.cGateTZ = new byte[3];
                USER_SDK_INFO.cReserve = new byte[3];
                ushort wEffectrow = 0;
                byte* buf = stackalloc byte[1024];
                ushort len = 0;
                ushort wEffectrow1 = 0;
                // Walks the device's user list until GetNextUserID reports no more users or
                // returns ID 0.
                while (DevicePublic.GetNextUserID(ref wUserID) == 1 && wUserID != 0)
                {
                    bool boo = DevicePublic.GetUserInfoStru(wUserID, ref USER_SDK_INFO, ref wEffectrow);
                    if (boo)
                    {
                        if (wEffectrow == 0)
                        {
                            PersonInfo Person = new PersonInfo();
                            Person.PerID = System.Guid.NewGuid().ToString();
                            Person.WUserID = USER_SDK_INFO.wUserID;
                            Person.DevID = devID;
                            Person.CName = GetStringByBytes(USER_SDK_INFO.cName);
                            Person.Powers = Convert.ToByte(USER_SDK_INFO.Power);
                            Person.FpCnt = Convert.ToByte(USER_SDK_INFO.FpCnt);
                            Person.CRemark = GetStringByBytes(USER_SDK_INFO.cRemark);
                            DateTime datetimenow = new DateTime(2000, 1, 1);
                            Person.DwCardNum = USER_SDK_INFO.dwCardNum.ToString();
                            Person.DwPwd = Convert.ToInt32(USER_SDK_INFO.dwPws);
                            Person.WRegTime = datetimenow.AddSeconds(USER_SDK_INFO.wRegTime);
                            if (USER_SDK_INFO.wStopTime != 0)
                            {
                                Person.WStopTime = datetimenow.AddSeconds(USER_SDK_INFO.wStopTime);
                            }
                            else
                            {
                                Person.WStopTime = DateTime.Now;
                            }
                            Person.DutySequence = USER_SDK_INFO.DutySequence;
                            Person.Depatment = USER_SDK_INFO.Department;
                            Person.CGateAg = USER_SDK_INFO.cGateAG;
                            Person.CGateTZ = USER_SDK_INFO.cGateTZ;
                            Person.CGateEnable = USER_SDK_INFO.cGateEnable;
                            Person.CardFlg = Convert.ToBoolean(USER_SDK_INFO.CardFlg);
                            Person.PwsFlg = Convert.ToBoolean(USER_SDK_INFO.PwsFlg);
                            Person.DuressFlg = Convert.ToBoolean(USER_SDK_INFO.DuressFlg);
                            Person.PerPhoto = new byte[0];
                            Person.DeptID = Guid.Empty.ToString();
                            personlist.Add(Person);
                            for (int i = 0; i < Person.FpCnt; i++)
                            {
                                bool isgetonefinger = DevicePublic.GetUserFP((ushort)Person.WUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                                if (isgetonefinger && wEffectrow1 == 0)
                                {
                                    PerFingerInfo per = new PerFingerInfo();
                                    per.PerFiID = System.Guid.NewGuid().ToString();
                                    per.PerID = Person.PerID;
                                    per.WUserID = Person.WUserID;
                                    per.FPNo = i + 1;
                                    per.FPLen = (int)len;
                                    per.FPdate = GetFN(buf, len);
                                    finger.Add(per);
                                }
                            }
                        }
                    }
                    else if (DevicePublic.GetUserInfoStru(wUserID, ref USER_SDK_INFO, ref wEffectrow) && wEffectrow == 0)
                    {
                        PersonInfo Person = new PersonInfo();
                        Person.PerID = System.Guid.NewGuid().ToString();
                        Person.WUserID = USER_SDK_INFO.wUserID;
                        Person.DevID = devID;
                        Person.CName = GetStringByBytes(USER_SDK_INFO.cName);
                        Person.Powers = Convert.ToByte(USER_SDK_INFO.Power);
                        Person.FpCnt = Convert.ToByte(USER_SDK_INFO.FpCnt);
                        Person.CRemark = GetStringByBytes(USER_SDK_INFO.cRemark);
                        DateTime datetimenow = new DateTime(2000, 1, 1);
                        Person.DwCardNum = USER_SDK_INFO.dwCardNum.ToString();
                        Person.DwPwd = Convert.ToInt32(USER_SDK_INFO.dwPws);
                        Person.WRegTime = datetimenow.AddSeconds(USER_SDK_INFO.wRegTime);
                        if (USER_SDK_INFO.wStopTime != 0)
                        {
                            Person.WStopTime = datetimenow.AddSeconds(USER_SDK_INFO.wStopTime);
                        }
                        else
                        {
                            Person.WStopTime = DateTime.Now;
                        }
                        Person.DutySequence = USER_SDK_INFO.DutySequence;
                        Person.Depatment = USER_SDK_INFO.Department;
                        Person.CGateAg = USER_SDK_INFO.cGateAG;
                        Person.CGateTZ = USER_SDK_INFO.cGateTZ;
                        Person.CGateEnable = USER_SDK_INFO.cGateEnable;
                        Person.CardFlg = Convert.ToBoolean(USER_SDK_INFO.CardFlg);
                        Person.PwsFlg = Convert.ToBoolean(USER_SDK_INFO.PwsFlg);
                        Person.DuressFlg = Convert.ToBoolean(USER_SDK_INFO.DuressFlg);
                        Person.PerPhoto = new byte[0];
                        Person.DeptID = Guid.Empty.ToString();

                        personlist.Add(Person);
                        for (int i = 0; i < Person.FpCnt; i++)
                        {
                            bool isgetonefinger = DevicePublic.GetUserFP((ushort)Person.WUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                            if (isgetonefinger && wEffectrow1 == 0)
                            {
                                PerFingerInfo per = new PerFingerInfo();
                                per.PerFiID = System.Guid.NewGuid().ToString();
                                per.PerID = Person.PerID;
                                per.FPNo = i + 1;
                                per.FPLen = (int)len;
                                per.FPdate = GetFN(buf, len);
                                finger.Add(per);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.GetPersonList(ref IList<PersonInfo>,string,ref IList<PerFingerInfo>)", DateTime.Now, "获取人员信息");
            }
        }
        #endregion
        ///<summary>
        ///添加人员信息新的方法获取
        ///</summary>
        public static unsafe string GetPersonListNew(ref IList<PersonInfo> personlist, string devID, ref IList<PerFingerInfo> finger, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // All calls share this one temporary file under the program folder. The finally block
            // deletes it after every run, whether or not the run succeeded.
            string files = Application.StartupPath + "\\AllEnrollData.fps";
            string failUserID = string.Empty;

            try
            {
                // Users and fingerprints are streamed from the device into the file format. The
                // file is then read back by GetFilesDate to build the lists. The steps must run in
                // this order: begin, write each record, UDiskFileWrite, close, then read.
                DevicePublic.UDiskFileWriteBegin(files);
                ushort wUserID = 0;
                byte* buf = stackalloc byte[1024];
                ushort len = 0;
                ushort wEffectrow1 = 0;
                DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
                USER_SDK_INFO.cName = new byte[17];
                USER_SDK_INFO.cRemark = new byte[17];
                USER_SDK_INFO.cGateTZ = new byte[3];
                USER_SDK_INFO.cReserve = new byte[3];
                ushort wEffectrow = 0;
                while (DevicePublic.GetNextUserID(ref wUserID) == 1 && wUserID != 0)
                {

                    bool boo = DevicePublic.GetUserInfoStru(wUserID, ref USER_SDK_INFO, ref wEffectrow);
                    if (boo && wEffectrow == 0)
                    {
                        DevicePublic.UDiskUserWrite_Stru(ref USER_SDK_INFO);
                        for (int i = 0; i < USER_SDK_INFO.FpCnt; i++)
                        {
                            bool isgetonefinger = DevicePublic.GetUserFP(USER_SDK_INFO.wUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                            if (isgetonefinger && wEffectrow1 == 0)
                            {
                                DevicePublic.UDiskFPWrite(USER_SDK_INFO.wUserID, (ushort)i, GetFN(buf, len));
                            }
                            else
                            {
                                isgetonefinger = DevicePublic.GetUserFP(USER_SDK_INFO.wUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                                if (isgetonefinger && wEffectrow1 == 0)
                                {
                                    DevicePublic.UDiskFPWrite(USER_SDK_INFO.wUserID, (ushort)i, GetFN(buf, len));
                                }
                                else
                                {
                                    // Each failure is reported as "User 5|Finger 2" followed by
                                    // CRLF. The finger number here is 1-based, while the device
                                    // index i is 0-based.
                                    failUserID += "User " + USER_SDK_INFO.wUserID + "|Finger " + (i + 1) + "\r\n";
                                }
                            }

                        }
                    }
                    else
                    {
                        boo = DevicePublic.GetUserInfoStru(wUserID, ref USER_SDK_INFO, ref wEffectrow);
                        if (boo && wEffectrow == 0)
                        {
                            DevicePublic.UDiskUserWrite_Stru(ref USER_SDK_INFO);
                            for (int i = 0; i < USER_SDK_INFO.FpCnt; i++)
                            {

                                bool isgetonefinger = DevicePublic.GetUserFP(USER_SDK_INFO.wUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                                if (isgetonefinger && wEffectrow1 == 0)
                                {
                                    DevicePublic.UDiskFPWrite(USER_SDK_INFO.wUserID, (ushort)i, GetFN(buf, len));
                                }
                                else
                                {
                                    isgetonefinger = DevicePublic.GetUserFP(USER_SDK_INFO.wUserID, (ushort)i, buf, ref len, ref wEffectrow1);
                                    if (isgetonefinger && wEffectrow1 == 0)
                                    {
                                        DevicePublic.UDiskFPWrite(USER_SDK_INFO.wUserID, (ushort)i, GetFN(buf, len));
                                    }
                                    else
                                    {
                                        failUserID += "User " + USER_SDK_INFO.wUserID + "|Finger " + (i + 1) + "\r\n";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A user whose details could not be read even after a retry is listed
                            // without a finger number. None of that user's fingerprints are read.
                            failUserID += "User " + wUserID + "\r\n";
                        }
                    }
                }
                // Flushes the collected records to disk. The file must be closed before
                // GetFilesDate opens it for reading.
                DevicePublic.UDiskFileWrite();
                DevicePublic.UDiskFileClose(files);
                GetFilesDate(files, ref personlist, ref finger, devID, sqlconnection, oleconnection);
                // An empty string means every user and finger was copied. The catch block also
                // returns an empty string, so an exception looks the same as full success.
                return failUserID;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.GetPersonListNew(ref IList<PersonInfo>,string,ref IList<PerFingerInfo>,SqlConnection,OleDbConnection)", DateTime.Now, "获取人员信息");
                return string.Empty;
            }
            finally
            {
                File.Delete(files);
            }
        }
        #region U盘文件获取人员信息
        ///<summary>
        ///从文件中获取人员信息
        ///</summary>
        public static unsafe void GetFilesDate(string files, ref IList<PersonInfo> personList, ref IList<PerFingerInfo> fingerList, string devID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            try
            {
                if (DevicePublic.UDiskFileReadBegin(files))
                {
                    DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
                    USER_SDK_INFO.cName = new byte[17];
                    USER_SDK_INFO.cRemark = new byte[17];
                    USER_SDK_INFO.cGateTZ = new byte[3];
                    USER_SDK_INFO.cReserve = new byte[3];
                    DataTable userIDs = PersonInfoService.GetPersonWUserIDs(sqlconnection, oleconnection);
                    byte* buf = stackalloc byte[1024];
                    ushort len = 0;
                    uint userID = 0;
                    uint wuserID = 0;
                    while (DevicePublic.UDiskFileReadUser(ref USER_SDK_INFO))
                    {
                        
                        if (USER_SDK_INFO.wUserID > 0 && USER_SDK_INFO.wUserID <= 65535 && USER_SDK_INFO.cGateAG <= 10&& USER_SDK_INFO.cGateEnable <= 1)
                        {
                            // When a user ID appears more than once, only the first record is
                            // kept. A user already in the list from an earlier file is also kept
                            // as it was.
                            if (personList.Count(pe => pe.WUserID ==USER_SDK_INFO.wUserID) <= 0)
                            {
                                PersonInfo Person = new PersonInfo();
                                Person.WUserID = USER_SDK_INFO.wUserID;
                                Person.DevID = devID;
                                Person.CName = GetStringByBytes(USER_SDK_INFO.cName);
                                Person.Powers = Convert.ToByte(USER_SDK_INFO.Power);
                                // The count starts at zero here. It is rebuilt from the
                                // fingerprint records that follow in the same file.
                                Person.FpCnt = 0;
                                Person.FPCntDetal = 0;
                                Person.CRemark = GetStringByBytes(USER_SDK_INFO.cRemark);
                                DateTime datetimenow = new DateTime(2000, 1, 1);
                                Person.DwCardNum = USER_SDK_INFO.dwCardNum.ToString();
                                Person.CardFlg = Convert.ToBoolean(USER_SDK_INFO.CardFlg);
                                Person.DwPwd = Convert.ToInt32(USER_SDK_INFO.dwPws);
                                Person.WRegTime = datetimenow.AddSeconds(USER_SDK_INFO.wRegTime);
                                if (USER_SDK_INFO.wStopTime != 0)
                                {
                                    Person.WStopTime = datetimenow.AddSeconds(USER_SDK_INFO.wStopTime);
                                }
                                else
                                {
                                    Person.WStopTime = DateTime.Now;
                                }
                                Person.DutySequence = USER_SDK_INFO.DutySequence;
                                Person.Depatment = USER_SDK_INFO.Department;
                                Person.CGateAg = USER_SDK_INFO.cGateAG;
                                Person.CGateTZ = USER_SDK_INFO.cGateTZ;
                                Person.CGateEnable = USER_SDK_INFO.cGateEnable;
                                Person.PwsFlg = Convert.ToBoolean(USER_SDK_INFO.PwsFlg);
                                Person.DuressFlg = Convert.ToBoolean(USER_SDK_INFO.DuressFlg);
                                Person.PerPhoto = new byte[0];
                                // A user ID already in the database keeps its stored PerID and
                                // DeptID and is marked IFExist. A new ID gets a fresh PerID and an
                                // empty department.
                                if (userIDs.AsEnumerable().Count(wid => Convert.ToInt32(wid["WUserID"]) == USER_SDK_INFO.wUserID) <= 0)
                                {
                                    Person.IFExist = false;
                                    Person.PerID = System.Guid.NewGuid().ToString();
                                    Person.DeptID = Guid.Empty.ToString();
                                }
                                else
                                {
                                    Person.IFExist = true;
                                    Person.PerID = userIDs.AsEnumerable().Where(wid => Convert.ToInt32(wid["WUserID"]) == USER_SDK_INFO.wUserID).Select(wid => wid["PerID"].ToString()).First();
                                    Person.DeptID = userIDs.AsEnumerable().Where(wid => Convert.ToInt32(wid["WUserID"]) == USER_SDK_INFO.wUserID).Select(wid => wid["DeptID"].ToString()).First();
                                }
                                personList.Add(Person);
                            }
                        }
                    }

                    while (DevicePublic.UDiskFileReadUserFP(buf, ref len, ref wuserID, ref userID))
                    {

                        if (wuserID > 0 && wuserID <= 65535)
                        {
                            
                            // Single throws if the fingerprint's user was filtered out above, or
                            // appears twice in the list. That exception ends the whole read and
                            // skips the UDiskFileClose below.
                            PersonInfo per = personList.Single(pe => pe.WUserID == wuserID);
                            // At most 10 fingerprints are kept per person. Any further ones in the
                            // file are dropped.
                            if (per.FpCnt < 10)
                            {
                                per.FpCnt += 1;
                                PerFingerInfo finger = new PerFingerInfo();
                                finger.PerFiID = System.Guid.NewGuid().ToString();
                                finger.PerID = personList.Where(pe => pe.WUserID == wuserID).Select(pn => pn.PerID).First();
                                if (fingerList.Where(fp => fp.WUserID == wuserID).Count() >= 1)
                                {
                                    // Numbers fingers per user in the order they are read. The
                                    // first is 1, and each later one is the highest existing
                                    // number plus 1.
                                    finger.FPNo = fingerList.Where(fin => fin.WUserID == wuserID).Select(fin => fin.FPNo).Max() + 1;
                                }
                                else
                                {
                                    finger.FPNo = 1;
                                }
                                finger.FPLen = (int)len;
                                finger.WUserID = Convert.ToInt32(wuserID);
                                finger.FPdate = GetFN(buf, len);
                                fingerList.Add(finger);
                            }
                        }
                    }
                }
                DevicePublic.UDiskFileClose(files);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.GetFilesDate(string,ref IList<PersonInfo>,ref IList<PerFingerInfo>,string,SqlConnection,OleDbConnection)", DateTime.Now, "从文件中提取人员信息");
            }
        }
        #endregion
        #endregion

        #region 保存人员信息
        ///<summary>
        ///上传单个人员
        ///</summary>
        public static int SetPerson(PersonInfo personinfo)
        {
            DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
            USER_SDK_INFO.cName = new byte[17];
            USER_SDK_INFO.cRemark = new byte[17];
            USER_SDK_INFO.cGateTZ = new byte[3];
            USER_SDK_INFO.cReserve = new byte[3];
            ushort wEffectrow = 0;
            USER_SDK_INFO.Power = personinfo.Powers;
            USER_SDK_INFO.FpCnt = personinfo.FpCnt;
            ushort temp = 0;
            for (ushort i = 0; i < personinfo.FpCnt; i++)
            {
                // Builds a bitmask with one bit for each enrolled finger slot, starting at bit 0.
                // For example, FpCnt 3 gives 0b111 = 7. Only 16 bits fit, so slots beyond 15 are
                // lost.
                temp |= (ushort)(1 << i);
            }
            USER_SDK_INFO.FpCntDetal = temp;
            byte[] cName = System.Text.Encoding.Default.GetBytes(personinfo.CName);
            // The name is cut to the 17-byte device field. A multibyte character can be split at
            // the cut, and a 17-byte name leaves no terminating zero.
            int cNamelen = cName.Count() > 17 ? 17 : cName.Count();
            for (int i = 0; i < cNamelen; i++)
            {
                USER_SDK_INFO.cName[i] = cName[i];
            }
            byte[] cRemark = System.Text.Encoding.Default.GetBytes(personinfo.CRemark);
            int cRemarklen = cRemark.Count() > 17 ? 17 : cRemark.Count();
            for (int i = 0; i < cRemarklen; i++)
            {
                USER_SDK_INFO.cRemark[i] = cRemark[i];
            }
            {
                USER_SDK_INFO.CardFlg = Convert.ToByte(personinfo.CardFlg);
                // An empty card number is sent as 0. Any other text must parse as a uint, or the
                // call throws.
                USER_SDK_INFO.dwCardNum = personinfo.DwCardNum == string.Empty ? 0 : Convert.ToUInt32(personinfo.DwCardNum);
                USER_SDK_INFO.PwsFlg = Convert.ToByte(personinfo.PwsFlg);
                USER_SDK_INFO.dwPws = Convert.ToUInt32(personinfo.DwPwd);
            }
            {
                // Converts the registration time to the device's count of seconds, the reverse of
                // the decoding used on download.
                USER_SDK_INFO.wRegTime = Convert.ToUInt32(Tool.xDateSeconds(personinfo.WRegTime));

                USER_SDK_INFO.DutySequence = Convert.ToByte(personinfo.DutySequence);
                USER_SDK_INFO.Department = Convert.ToByte(personinfo.Depatment);
                USER_SDK_INFO.cGateAG = Convert.ToByte(personinfo.CGateAg);
                USER_SDK_INFO.cGateTZ = personinfo.CGateTZ;
                USER_SDK_INFO.cGateEnable = Convert.ToByte(personinfo.CGateEnable);
                USER_SDK_INFO.DuressFlg = Convert.ToByte(personinfo.DuressFlg);
                USER_SDK_INFO.wUserID = Convert.ToUInt16(personinfo.WUserID);
            }
            // Sends the record a second time if the first call fails. The result is 0 on success
            // and 1 in every other case.
            if (DevicePublic.SetUserInfoStru(Convert.ToUInt16(personinfo.WUserID), ref USER_SDK_INFO, ref wEffectrow))
            {
                if (wEffectrow == 0)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (DevicePublic.SetUserInfoStru(Convert.ToUInt16(personinfo.WUserID), ref USER_SDK_INFO, ref wEffectrow))
                {
                    if (wEffectrow == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
        }

        ///<summary>
        ///上传单个人员
        ///</summary>
        public static unsafe bool SetPersonUpdate(PersonInfo personinfo)
        {
            try
            {
                DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
                USER_SDK_INFO.cName = new byte[17];
                USER_SDK_INFO.cRemark = new byte[17];
                USER_SDK_INFO.cGateTZ = new byte[3];
                USER_SDK_INFO.cReserve = new byte[3];
                ushort wEffectrow = 0;
                USER_SDK_INFO.Power = personinfo.Powers;
                USER_SDK_INFO.FpCnt = personinfo.FpCnt;
                ushort temp = 0;
                for (ushort i = 0; i < personinfo.FpCnt; i++)
                {
                    temp |= (ushort)(1 << i);
                }
                USER_SDK_INFO.FpCntDetal = temp;
                byte[] cName = System.Text.Encoding.Default.GetBytes(personinfo.CName);
                int cNamelen = cName.Count() > 17 ? 17 : cName.Count();
                for (int i = 0; i < cNamelen; i++)
                {
                    USER_SDK_INFO.cName[i] = cName[i];
                }
                byte[] cRemark = System.Text.Encoding.Default.GetBytes(personinfo.CRemark);
                int cRemarklen = cRemark.Count() > 17 ? 17 : cRemark.Count();
                for (int i = 0; i < cRemarklen; i++)
                {
                    USER_SDK_INFO.cRemark[i] = cRemark[i];
                }
                {
                    USER_SDK_INFO.CardFlg = Convert.ToByte(personinfo.CardFlg);
                    USER_SDK_INFO.dwCardNum = personinfo.DwCardNum == string.Empty ? 0 : Convert.ToUInt32(personinfo.DwCardNum);
                    USER_SDK_INFO.PwsFlg = Convert.ToByte(personinfo.PwsFlg);
                    USER_SDK_INFO.dwPws = Convert.ToUInt32(personinfo.DwPwd);
                }
                {
                    USER_SDK_INFO.wRegTime = Convert.ToUInt32(Tool.xDateSeconds(personinfo.WRegTime));

                    USER_SDK_INFO.DutySequence = Convert.ToByte(personinfo.DutySequence);
                    USER_SDK_INFO.Department = Convert.ToByte(personinfo.Depatment);
                    USER_SDK_INFO.cGateAG = Convert.ToByte(personinfo.CGateAg);
                    USER_SDK_INFO.cGateTZ = personinfo.CGateTZ;
                    USER_SDK_INFO.cGateEnable = Convert.ToByte(personinfo.CGateEnable);
                    USER_SDK_INFO.DuressFlg = Convert.ToByte(personinfo.DuressFlg);
                    USER_SDK_INFO.wUserID = Convert.ToUInt16(personinfo.WUserID);
                }
                byte* buf = stackalloc byte[1];
                bool flag = DevicePublic.SetUserInfoStru(Convert.ToUInt16(personinfo.WUserID), ref USER_SDK_INFO, ref wEffectrow);
                if (flag && wEffectrow == 0)
                {
                    return true;
                }
                else
                {
                    // Reads the last communication status into a single byte. The upload is
                    // retried only when that byte is nonzero.
                    DevicePublic.CmdGetCommLastStatus(buf, ref wEffectrow);

                    if (*buf != 0)
                    {
                        flag = DevicePublic.SetUserInfoStru(Convert.ToUInt16(personinfo.WUserID), ref USER_SDK_INFO, ref wEffectrow);
                        if (flag && wEffectrow == 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetPersonUpdate(PersonInfo)", DateTime.Now, "上传人员");
                return false;
            }
        }
        /// <summary>
        /// 批量上传新方法
        /// </summary>
        /// <param name="perNo"></param>
        /// <param name="personinfo"></param>
        public static void SetPersonAll(int perNo, PersonInfo personinfo)
        {
            try
            {
                DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
                USER_SDK_INFO.cName = new byte[17];
                USER_SDK_INFO.cRemark = new byte[17];
                USER_SDK_INFO.cGateTZ = new byte[3];
                USER_SDK_INFO.cReserve = new byte[3];

                USER_SDK_INFO.Power = personinfo.Powers;
                USER_SDK_INFO.FpCnt = personinfo.FpCnt;
                ushort temp = 0;
                for (ushort i = 0; i < personinfo.FpCnt; i++)
                {
                    temp |= (ushort)(1 << i);
                }
                USER_SDK_INFO.FpCntDetal = temp;
                byte[] cName = System.Text.Encoding.Default.GetBytes(personinfo.CName);
                int cNamelen = cName.Count() > 17 ? 17 : cName.Count();
                for (int i = 0; i < cNamelen; i++)
                {
                    USER_SDK_INFO.cName[i] = cName[i];
                }
                byte[] cRemark = System.Text.Encoding.Default.GetBytes(personinfo.CRemark);
                int cRemarklen = cRemark.Count() > 17 ? 17 : cRemark.Count();
                for (int i = 0; i < cRemarklen; i++)
                {
                    USER_SDK_INFO.cRemark[i] = cRemark[i];
                }
                {
                    USER_SDK_INFO.CardFlg = Convert.ToByte(personinfo.CardFlg);
                    USER_SDK_INFO.dwCardNum = personinfo.DwCardNum == string.Empty ? 0 : Convert.ToUInt32(personinfo.DwCardNum);
                    USER_SDK_INFO.PwsFlg = Convert.ToByte(personinfo.PwsFlg);
                    USER_SDK_INFO.dwPws = Convert.ToUInt32(personinfo.DwPwd);
                }
                {
                    USER_SDK_INFO.wRegTime = Convert.ToUInt32(Tool.xDateSeconds(personinfo.WRegTime));

                    USER_SDK_INFO.DutySequence = Convert.ToByte(personinfo.DutySequence);
                    USER_SDK_INFO.Department = Convert.ToByte(personinfo.Depatment);
                    USER_SDK_INFO.cGateAG = Convert.ToByte(personinfo.CGateAg);
                    USER_SDK_INFO.cGateTZ = personinfo.CGateTZ;
                    USER_SDK_INFO.cGateEnable = Convert.ToByte(personinfo.CGateEnable);
                    USER_SDK_INFO.DuressFlg = Convert.ToByte(personinfo.DuressFlg);
                    USER_SDK_INFO.wUserID = Convert.ToUInt16(personinfo.WUserID);
                }
                // perNo is passed as the record position for this bulk call. It is separate from
                // the user ID stored in the record.
                DevicePublic.SetUserInfoStruACC_CPP(Convert.ToUInt16(perNo), ref USER_SDK_INFO);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetPersonAll(int,PersonInfo)", DateTime.Now, "批量上传");
            }

        }
        #endregion
        #region 系统设置部分方法
        ///<summary>
        ///检测是否有出入记录
        ///</summary>
        public static int GetIfUserRecord()
        {
            int Num = 0;
            DevicePublic.SYSTEM_INFO_SET SET_SYS_INFO = new DevicePublic.SYSTEM_INFO_SET();
            ushort effect = 0;
            if (DevicePublic.GetSysInfo(ref SET_SYS_INFO, ref effect))
            {
                if (effect == 0)
                {
                    Num = Convert.ToInt32(SET_SYS_INFO.AttLogNum);
                }
            }
            return Num;
        }
        #endregion

        #region 获取指纹数据
        ///<summary>
        ///获取单个人员所有指纹数据
        ///</summary>
        public static unsafe int GetPerFinger(int WuserID, string devID, string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            // Drops any existing connection and reconnects to this device before reading. It also
            // disconnects at the end on every path.
            DeviceDeConnection();
            int Num = 0;
            if (DeviceLink(devID, sqlconnection, oleconnection))
            {
                // Tries device finger indices 0 to 9 and stores each as FPNo i + 1. Returns the
                // number saved, or -1 if the connection failed.
                for (int i = 0; i < 10; i++)
                {
                    byte* buf = stackalloc byte[1024];
                    ushort len = 0;
                    ushort wEffectrow = 0;
                    bool isgetonefinger = DevicePublic.GetUserFP((ushort)WuserID, (ushort)i, buf, ref len, ref wEffectrow);
                    if (isgetonefinger && wEffectrow == 0)
                    {
                        PerFingerInfo finger = new PerFingerInfo();
                        finger.PerFiID = System.Guid.NewGuid().ToString();
                        finger.PerID = perID;
                        finger.FPNo = i + 1;
                        finger.FPLen = (int)len;
                        finger.FPdate = GetFN(buf, len);
                        if (PerFingerInfoService.InsertFinger(finger, sqlconnection, oleconnection) >= 1)
                        {
                            Num++;
                        }

                    }
                }
            }
            else
            {
                Num = -1;
            }
            DeviceDeConnection();
            return Num;
        }

        ///<summary>
        ///格式转换函数
        ///</summary>
        private static unsafe byte[] GetFN(byte* fndate, int fnLen)
        {
            byte[] tfn = new byte[fnLen];
            for (int i = 0; i < fnLen; i++)
            {
                tfn[i] = fndate[i];
            }
            return tfn;
        }
        private static bool PasswordEquals(byte[] b1, byte[] b2)
        {
            // Compares the two arrays by their hex text. Arrays of different length or content are
            // unequal, and two empty arrays are equal.
            string a = BitConverter.ToString(b1);
            string b = BitConverter.ToString(b2);
            return (a == b);
        }

        ///<summary>
        ///从设备获取指纹注册命令
        ///</summary>
        public static unsafe int GetRemPerFinger(ushort WuserID, string devID, string perID, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            int Num = 0;
            ushort len = 0;
            byte* buf = stackalloc byte[1024];
            ushort wEffectrow = 0;
            bool boo = DevicePublic.GetRemoteREGFP(WuserID, buf, ref len, ref wEffectrow);

            if (boo && wEffectrow == 0)
            {
                byte[] fmbs = GetFN(buf, len);
                bool aa = true;
                // This condition is always true, so the -1 branch never runs.
                if (aa)
                {
                    PerFingerInfo finger = new PerFingerInfo();
                    finger.PerFiID = System.Guid.NewGuid().ToString();
                    finger.PerID = perID;
                    // Gives the new finger the next number after those already stored for the
                    // person. For example, 2 stored fingers make this FPNo 3.
                    finger.FPNo = PerFingerInfoService.GetPerFingerCount(perID, sqlconnection, oleconnection) + 1;
                    finger.FPLen = (int)len;
                    finger.WUserID = WuserID;
                    finger.FPdate = fmbs;
                    if (PerFingerInfoService.InsertFinger(finger, sqlconnection, oleconnection) >= 1)
                    {
                        Num++;
                    }
                }
                else
                {
                    Num = -1;
                }
            }
            return Num;
        }

        ///<summary>
        ///保存单个人员的指纹数据
        ///</summary>
        public static unsafe int SetPerFinger(long wUserID, PerFingerInfo fingerinfo)
        {
            try
            {

                byte* buf1 = stackalloc byte[1];
                int effectrow = 0;
                ushort wEffectrow = 0;
                // FPNo is stored 1-based, and the device index is 0-based. For example, FPNo 1
                // uploads to slot 0.
                bool flag = DevicePublic.uploadFP((uint)wUserID, (ushort)(fingerinfo.FPNo - 1), fingerinfo.FPdate, ref wEffectrow);
                if (flag)
                {
                    effectrow = Convert.ToInt32(wEffectrow);
                }
                else
                {
                    DevicePublic.CmdGetCommLastStatus(buf1, ref wEffectrow);

                    // A zero status byte returns -1 at once; otherwise the upload is retried,
                    // and -1 means the retry also failed.
                    if (*buf1 != 0)
                    {
                        flag = DevicePublic.uploadFP((uint)wUserID, (ushort)(fingerinfo.FPNo - 1), fingerinfo.FPdate, ref wEffectrow);
                        if (flag)
                        {
                            effectrow = Convert.ToInt32(wEffectrow);
                        }
                        else
                        {
                            effectrow = -1;
                        }
                    }
                    else
                    {
                        effectrow = -1;
                    }
                }
                return effectrow;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetPerFinger(Int64,PerFingerInfo)", DateTime.Now, "上传指纹");
                return -1;
            }
        }
        ///<summary>
        ///保存单个人员的指纹数据
        ///</summary>
        public static unsafe int SetPerFingerAll(PerFingerInfo fingerinfo)
        {
            try
            {

                // Copies the template to the stack because uploadFP_ACC takes a pointer. The
                // buffer lives until the method returns.
                byte* fps = stackalloc byte[fingerinfo.FPdate.Count()];
                for (int i = 0; i < fingerinfo.FPdate.Count(); i++)
                {
                    fps[i] = Convert.ToByte(fingerinfo.FPdate[i]);
                }
                int effectrow = 0;
                ushort wEffectrow = 0;
                byte* buf1 = stackalloc byte[1];
                if (DevicePublic.uploadFP_ACC((uint)fingerinfo.WUserID, (ushort)(fingerinfo.FPNo - 1), fps, ref wEffectrow))
                {
                    effectrow = Convert.ToInt32(wEffectrow);
                }
                else
                {
                    DevicePublic.CmdGetCommLastStatus(buf1, ref wEffectrow);

                    if (*buf1 != 0)
                    {
                        if (DevicePublic.uploadFP_ACC((uint)fingerinfo.WUserID, (ushort)(fingerinfo.FPNo - 1), fps, ref wEffectrow))
                        {
                            effectrow = Convert.ToInt32(wEffectrow);
                        }
                        else
                        {
                            effectrow = -1;
                        }
                    }
                    else
                        effectrow = 0;
                }
                return effectrow;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperationn.SetPerFingerAll(PerFingerInfo)", DateTime.Now, "批量上传指纹");
                return -1;
            }
        }

        #endregion


        /// <summary>
        /// 系统设置部分
        /// </summary>
        #region 设备时间
        /// <summary>
        /// 同步设备时间
        /// </summary>
        public static bool SetNowDeviceTime()
        {
            try
            {
                // Takes the time to send from CmdGetUnixDateTime and writes it as the device
                // clock.
                UnixTime tm = new UnixTime();
                DevicePublic.CmdGetUnixDateTime(ref tm);

                ushort wEffectrow = 0;
                if (DevicePublic.CmdSetSystemTime(tm, ref wEffectrow))
                {
                    if (wEffectrow == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetNowDeviceTime()", DateTime.Now, "同步设备时间");
                return false;
            }
        }

        #endregion

        #region 门禁部分
        /// <summary>
        /// Returns the localized label for a gate setting type. An unknown type or language gives
        /// an empty string, so the generated name is only the number.
        /// </summary>
        private static string GetGateName(string gateType, string languagetype)
        {
            string strGateTZ = string.Empty;
            switch (gateType)
            {
                case "TZ":
                    switch (languagetype)
                    {
                        case "zh-CHS":
                            strGateTZ = "时间段";
                            break;
                        case "zh-CHT":
                            strGateTZ = "時間段";
                            break;
                        case "en":
                            strGateTZ = "Time";
                            break;
                        case "ko-KR":
                            strGateTZ = "시간";
                            break;
                    }
                    break;
                case "AG":
                    switch (languagetype)
                    {
                        case "zh-CHS":
                            strGateTZ = "门禁组";
                            break;
                        case "zh-CHT":
                            strGateTZ = "門禁組";
                            break;
                        case "en":
                            strGateTZ = "Access Group";
                            break;
                        case "ko-KR":
                            strGateTZ = "액세스 그룹";
                            break;
                    }
                    break;
                case "LG":
                    switch (languagetype)
                    {
                        case "zh-CHS":
                            strGateTZ = "开锁组合";
                            break;
                        case "zh-CHT":
                            strGateTZ = "開鎖組合";
                            break;
                        case "en":
                            strGateTZ = "Unlocking combinations";
                            break;
                        case "ko-KR":
                            strGateTZ = "조합을 잠금 해제";
                            break;
                    }
                    break;
            }
            return strGateTZ;
        }

        #region 获取门禁时间段
        ///<summary>
        ///获取门禁时间段
        ///</summary>
        public static bool GetGateTZ(string DevID, ref IList<RKEDateInfo> gateTzinfo, ref IList<RKEDateDetail> tzdetail, ref string message, string languageType)
        {
            int gatenum = 0;
            // Reads time zone slots 0 to 50, which is 51 slots. They are stored 1-based as RKENo.
            // A slot the device refuses is skipped, leaving a gap in the numbers.
            for (int i = 0; i <= 50; i++)
            {
                DevicePublic.GATE_TZ GateTZ = new DevicePublic.GATE_TZ();
                GateTZ.GateTZ = new DevicePublic.GATE_SEQUENCE[7];
                ushort wEffectrow = 0;
                bool boo = DevicePublic.CmdAC_GetGateTz(ref GateTZ, (ushort)i, 1, ref wEffectrow);
                if (boo)
                {
                    if (wEffectrow == 0)
                    {
                        RKEDateInfo tzinfo = new RKEDateInfo();
                        tzinfo.DevID = DevID;
                        tzinfo.RKEID = Guid.NewGuid().ToString();
                        tzinfo.RKEName = GetGateName("TZ", languageType) + (i + 1);
                        tzinfo.RKENo = i + 1;
                        tzinfo.Remark = string.Empty;
                        tzinfo.IfUp = true;
                        gateTzinfo.Add(tzinfo);
                        RKEDateDetail detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        // The device's seven daily entries run from Monday at index 0 to Sunday at
                        // index 6.
                        detailinfo.DateContent = "Monday";
                        detailinfo.StatTime = GateTZ.GateTZ[0].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[0].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Tuesday";
                        detailinfo.StatTime = GateTZ.GateTZ[1].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[1].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Wednesday";
                        detailinfo.StatTime = GateTZ.GateTZ[2].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[2].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Thursday";
                        detailinfo.StatTime = GateTZ.GateTZ[3].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[3].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Friday";
                        detailinfo.StatTime = GateTZ.GateTZ[4].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[4].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Saturday";
                        detailinfo.StatTime = GateTZ.GateTZ[5].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[5].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Sunday";
                        detailinfo.StatTime = GateTZ.GateTZ[6].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[6].EndTime;
                        tzdetail.Add(detailinfo);
                        gatenum++;
                    }
                }
                else
                {
                    boo = DevicePublic.CmdAC_GetGateTz(ref GateTZ, (ushort)i, 1, ref wEffectrow);
                    if (boo && wEffectrow == 0)
                    {
                        RKEDateInfo tzinfo = new RKEDateInfo();
                        tzinfo.DevID = DevID;
                        tzinfo.RKEID = Guid.NewGuid().ToString();
                        tzinfo.RKEName = GetGateName("TZ", languageType) + (i + 1);
                        tzinfo.RKENo = i + 1;
                        tzinfo.Remark = string.Empty;
                        tzinfo.IfUp = true;
                        gateTzinfo.Add(tzinfo);
                        RKEDateDetail detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Monday";
                        detailinfo.StatTime = GateTZ.GateTZ[0].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[0].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Tuesday";
                        detailinfo.StatTime = GateTZ.GateTZ[1].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[1].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Wednesday";
                        detailinfo.StatTime = GateTZ.GateTZ[2].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[2].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Thursday";
                        detailinfo.StatTime = GateTZ.GateTZ[3].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[3].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Friday";
                        detailinfo.StatTime = GateTZ.GateTZ[4].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[4].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Saturday";
                        detailinfo.StatTime = GateTZ.GateTZ[5].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[5].EndTime;
                        tzdetail.Add(detailinfo);
                        detailinfo = new RKEDateDetail();
                        detailinfo.RKEDelID = Guid.NewGuid().ToString();
                        detailinfo.RKEID = tzinfo.RKEID;
                        detailinfo.DateContent = "Sunday";
                        detailinfo.StatTime = GateTZ.GateTZ[6].StartTime;
                        detailinfo.EndTime = GateTZ.GateTZ[6].EndTime;
                        tzdetail.Add(detailinfo);
                        gatenum++;
                    }
                }
            }
            if (gatenum >= 1)
            {
                message = "获取成功" + gatenum + "门禁时间段记录";
                return true;
            }
            else
            {
                message = "获取门禁时间记录失败！";
            }
            // Returns true even when no zone was read. Only the message shows the failure.
            return true;
        }
        #endregion

        #region 保存门禁时间段
        ///<summary>
        ///保存门禁时间段
        ///</summary>
        public static bool SetGateTZ(RKEDateInfo gateTZInfo, IList<RKEDateDetail> detaList)
        {
            bool boo = false;
            DevicePublic.GATE_TZ Gate_TZ = new DevicePublic.GATE_TZ();
            Gate_TZ.GateTZ = new DevicePublic.GATE_SEQUENCE[7];
            // detaList must hold at least 7 entries in Monday-to-Sunday order. Fewer entries
            // throw, and this overload does not catch the exception.
            for (int i = 0; i <= 6; i++)
            {
                Gate_TZ.GateTZ[i].StartTime = (ushort)detaList[i].StatTime;
                Gate_TZ.GateTZ[i].EndTime = (ushort)detaList[i].EndTime;
            }
            ushort wEffectrow = 0;
            // RKENo is 1-based. An RKENo of 0 makes Convert.ToUInt16(-1) throw.
            bool flag = DevicePublic.CmdAC_SetGateTz(Gate_TZ, Convert.ToUInt16(gateTZInfo.RKENo - 1), ref wEffectrow);

            if (flag)
            {
                if (wEffectrow == 0)
                {
                    boo = true;
                }
                else
                {
                    boo = false;
                }
            }
            else
            {
                flag = DevicePublic.CmdAC_SetGateTz(Gate_TZ, Convert.ToUInt16(gateTZInfo.RKENo - 1), ref wEffectrow);
                if (flag)
                {
                    if (wEffectrow == 0)
                    {
                        boo = true;
                    }
                    else
                    {
                        boo = false;
                    }
                }
            }
            return boo;
        }
        public static bool SetGateTZ(RKEDateInfo gateTZInfo, DataTable detaList)
        {
            try
            {
                bool boo = false;
                DevicePublic.GATE_TZ Gate_TZ = new DevicePublic.GATE_TZ();
                Gate_TZ.GateTZ = new DevicePublic.GATE_SEQUENCE[7];
                int i = 0;
                // More than 7 rows overruns the 7-day array. The exception is caught and reported
                // as false.
                foreach (DataRow rowitem in detaList.Rows)
                {
                    Gate_TZ.GateTZ[i].StartTime = Convert.ToUInt16(rowitem["StartTime"]);
                    Gate_TZ.GateTZ[i].EndTime = Convert.ToUInt16(rowitem["EndTime"]);
                    i++;

                }
                ushort wEffectrow = 0;
                bool flag = DevicePublic.CmdAC_SetGateTz(Gate_TZ, Convert.ToUInt16(gateTZInfo.RKENo - 1), ref wEffectrow);

                if (flag && wEffectrow == 0)
                {
                    // The refresh follows every successful write, so the device applies the new
                    // setting.
                    DevicePublic.CmdRefresh(ref wEffectrow);
                    boo = true;
                }
                else
                {
                    flag = DevicePublic.CmdAC_SetGateTz(Gate_TZ, Convert.ToUInt16(gateTZInfo.RKENo - 1), ref wEffectrow);
                    if (flag && wEffectrow == 0)
                    {
                        DevicePublic.CmdRefresh(ref wEffectrow);
                        boo = true;
                    }
                    else
                    {
                        boo = false;
                    }
                }
                return boo;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetGateTZ(RKEDateInfo,DataTable)", DateTime.Now, "门禁时间段上传");
                return false;
            }
        }

        #endregion

        #region 获取门禁时间组

        ///<summary>
        ///获取门禁时间组
        ///</summary>
        public static bool GetGateAG(string DevID, ref IList<GateAGInfo> gateaginfo, ref string message, string languageType)
        {
            int num = 0;
            // Reads access group slots 0 to 10, which is 11 slots. Returns false only when none
            // could be read.
            for (int i = 0; i <= 10; i++)
            {
                DevicePublic.GATE_AG gate_Ag = new DevicePublic.GATE_AG();
                gate_Ag.GateAG = new byte[3];
                ushort wEffectrow = 0;
                bool boo = DevicePublic.CmdAC_GetGateAg(ref gate_Ag, (ushort)i, 1, ref wEffectrow);
                if (boo)
                {
                    if (wEffectrow == 0)
                    {
                        GateAGInfo tempinfo = new GateAGInfo();
                        tempinfo.AGID = System.Guid.NewGuid().ToString();
                        tempinfo.AGName = GetGateName("AG", languageType) + (i + 1);
                        tempinfo.AGNo = i + 1;
                        tempinfo.DevID = DevID;
                        tempinfo.GateAG = gate_Ag.GateAG;
                        tempinfo.Remark = string.Empty;
                        tempinfo.IfUp = true;
                        gateaginfo.Add(tempinfo);
                        num++;
                    }
                }
                else
                {
                    boo = DevicePublic.CmdAC_GetGateAg(ref gate_Ag, (ushort)i, 1, ref wEffectrow);
                    if (boo && wEffectrow == 0)
                    {
                        GateAGInfo tempinfo = new GateAGInfo();
                        tempinfo.AGID = System.Guid.NewGuid().ToString();
                        tempinfo.AGName = GetGateName("AG", languageType) + (i + 1);
                        tempinfo.AGNo = i + 1;
                        tempinfo.DevID = DevID;
                        tempinfo.GateAG = gate_Ag.GateAG;
                        tempinfo.Remark = string.Empty;
                        tempinfo.IfUp = true;
                        gateaginfo.Add(tempinfo);
                        num++;
                    }
                }
            }
            if (num >= 1)
            {
                message = "获取" + num + "条时间组数据！";
                return true;
            }
            return false;

        }
        #endregion

        #region 保存门禁时间组
        ///<summary>
        ///保存门禁时间组
        ///</summary>
        public static bool SetGateAG(GateAGInfo gateaginfo)
        {
            try
            {

                bool boo = false;
                DevicePublic.GATE_AG Gate_Ag = new DevicePublic.GATE_AG();
                Gate_Ag.GateAG = new byte[3];
                ushort wEffectrow = 0;
                // The local array is replaced by the caller's array, so whatever length the caller
                // supplies is what gets sent.
                Gate_Ag.GateAG = gateaginfo.GateAG;
                bool flag = DevicePublic.CmdAC_SetGateAg(Gate_Ag, Convert.ToUInt16(gateaginfo.AGNo - 1), ref wEffectrow);
                if (flag && wEffectrow == 0)
                {
                    DevicePublic.CmdRefresh(ref wEffectrow);
                    boo = true;
                }
                else
                {
                    flag = DevicePublic.CmdAC_SetGateAg(Gate_Ag, Convert.ToUInt16(gateaginfo.AGNo - 1), ref wEffectrow);
                    if (flag && wEffectrow == 0)
                    {
                        DevicePublic.CmdRefresh(ref wEffectrow);
                        boo = true;
                    }
                    else
                    {
                        boo = false;
                    }
                }
                return boo;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetGateAG(GateAGInfo)", DateTime.Now, "写入门禁时间组");
                return false;
            }
        }

        #endregion
        #region 获取门禁开锁组合
        ///<summary>
        ///获取门禁开锁组合
        ///</summary>
        public static bool GetGateLG(string DevID, ref IList<GateLGInfo> gatelginfo, ref string message, string languageType)
        {
            int num = 0;
            for (int i = 0; i < 5; i++)
            {
                // num counts the slots tried, not the slots read, so it always ends at 5 and the
                // method always returns true.
                num++;
                DevicePublic.GATE_LG gate_Lg = new DevicePublic.GATE_LG();
                gate_Lg.GateLG = new byte[5];
                gate_Lg.cReserve = new byte[3];
                ushort wEffectrow = 0;
                if (DevicePublic.CmdAC_GetGateLg(ref gate_Lg, Convert.ToUInt16(i), 1, ref wEffectrow))
                {
                    if (wEffectrow == 0)
                    {
                        GateLGInfo tempinfo = new GateLGInfo();
                        tempinfo.DevID = DevID;
                        tempinfo.GateLG = gate_Lg.GateLG;
                        tempinfo.LGID = Guid.NewGuid().ToString();
                        tempinfo.LGName = GetGateName("LG", languageType) + (i + 1);
                        tempinfo.LGNO = i + 1;
                        tempinfo.Remark = string.Empty;
                        tempinfo.IfUp = true;
                        gatelginfo.Add(tempinfo);
                    }
                }
                else if (DevicePublic.CmdAC_GetGateLg(ref gate_Lg, Convert.ToUInt16(i), 1, ref wEffectrow) && wEffectrow == 0)
                {
                    GateLGInfo tempinfo = new GateLGInfo();
                    tempinfo.DevID = DevID;
                    tempinfo.GateLG = gate_Lg.GateLG;
                    tempinfo.LGID = Guid.NewGuid().ToString();
                    tempinfo.LGName = GetGateName("LG", languageType) + (i + 1);
                    tempinfo.LGNO = i + 1;
                    tempinfo.Remark = string.Empty;
                    tempinfo.IfUp = true;
                    gatelginfo.Add(tempinfo);
                }
            }
            if (num >= 1)
            {
                message = "获取" + num + "条开锁组合数据！";
                return true;
            }
            return false;

        }

        #endregion

        #region 保存门禁开锁组合
        ///<summary>
        ///保存门禁开锁组合
        ///</summary>
        public static bool SetGateLG(GateLGInfo gatelgInfo)
        {
            bool boo = false;
            DevicePublic.GATE_LG Gate_Lg = new DevicePublic.GATE_LG();
            Gate_Lg.GateLG = new byte[5];
            Gate_Lg.cReserve = new byte[3];
            // The caller's array replaces the 5-byte one allocated above.
            Gate_Lg.GateLG = gatelgInfo.GateLG;
            ushort wEffectrow = 0;
            if (DevicePublic.CmdAC_SetGateLg(Gate_Lg, Convert.ToUInt16(gatelgInfo.LGNO - 1), ref wEffectrow))
            {
                if (wEffectrow == 0)
                {
                    DevicePublic.CmdRefresh(ref wEffectrow);
                    boo = true;
                }
                else
                {
                    boo = false;
                }
            }
            else
            {
                if (DevicePublic.CmdAC_SetGateLg(Gate_Lg, Convert.ToUInt16(gatelgInfo.LGNO - 1), ref wEffectrow))
                {
                    if (wEffectrow == 0)
                    {
                        DevicePublic.CmdRefresh(ref wEffectrow);
                        boo = true;
                    }
                    else
                    {
                        boo = false;
                    }
                }
            }
            return boo;
        }
        #endregion
        #region 清除历史纪录
        ///<summary>
        ///清除历史纪录
        ///</summary>
        public static bool ClearUserRecord()
        {
            try
            {
                bool boo = false;
                ushort effectrow = 0;
                // Clears all entry logs on the device. The command is retried once, and the device
                // is refreshed on success.
                bool flag = DevicePublic.clearAllLog(ref effectrow);
                if (flag && effectrow == 0)
                {
                    DevicePublic.CmdRefresh(ref effectrow);
                    boo = true;
                }
                else
                {
                    flag = DevicePublic.clearAllLog(ref effectrow);
                    if (flag && effectrow == 0)
                    {
                        DevicePublic.CmdRefresh(ref effectrow);
                        boo = true;
                    }
                    else
                    {
                        boo = false;
                    }
                }
                return boo;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.ClearUserRecord()", DateTime.Now, "清除出入记录");
                return false;
            }
        }
        #endregion


        #region 门禁面板命令
        #region 删除人员
        /// <summary>
        /// 删除人员
        /// </summary>
        public static int ClearPerson(ushort wUserID)
        {
            try
            {
                int num = 0;
                ushort effectrow = 0;
                bool flag = DevicePublic.delUserByID(wUserID, ref effectrow);
                if (flag)
                {
                    // Returns the device's effect-row value, or -1 when both attempts fail.
                    num = effectrow;
                }
                else
                {
                    flag = DevicePublic.delUserByID(wUserID, ref effectrow);
                    if (flag)
                    {
                        num = effectrow;
                    }
                    else
                    {
                        num = -1;
                    }
                }
                return num;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.ClearPerson(Uint16)", DateTime.Now, "删除设备人员");
                return -1;
            }
        }
        #endregion
        #region 启用门禁
        /// <summary>
        /// 启用门禁
        /// </summary>
        public static Boolean ENAccess()
        {
            ushort wEffectRow = 0;
            // Returns true only when the call succeeds and the device reports an effect row of 0.
            bool flag = DevicePublic.EnAccess(ref wEffectRow);
            if (flag)
            {
                if (wEffectRow == 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        #endregion
        #region 禁用门禁
        /// <summary>
        /// 禁用门禁
        /// </summary>
        public static Boolean DisEnAccess()
        {
            ushort wEffectRow = 0;
            bool flag = DevicePublic.disEnAccess(ref wEffectRow);
            if (flag)
            {
                if (wEffectRow == 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        #endregion

        #region 远程开门
        ///<summary>
        ///远程开门
        ///</summary>
        public static bool OpenDoor()
        {
            try
            {
                ushort effectRow = 0;
                bool flag = DevicePublic.openDoor(ref effectRow);
                if (flag && effectRow == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.OpenDoor()", DateTime.Now, "远程开门");
                return false;
            }
        }
        #endregion
        #endregion
        #endregion
        #region U盘文件获取人员信息
        ///<summary>
        ///从文件中获取人员信息
        ///</summary>
        public static unsafe void GetFilesDate(string[] files, ref IList<PersonInfo> personList, ref IList<PerFingerInfo> fingerList, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            try
            {
                for (int i = 0; i < files.Count(); i++)
                {
                    if (DevicePublic.UDiskFileReadBegin(files[i]))
                    {
                        DevicePublic.USER_SDK_INFO USER_SDK_INFO = new DevicePublic.USER_SDK_INFO();
                        USER_SDK_INFO.cName = new byte[17];
                        USER_SDK_INFO.cRemark = new byte[17];
                        USER_SDK_INFO.cGateTZ = new byte[3];
                        USER_SDK_INFO.cReserve = new byte[3];
                        DataTable userIDs = PersonInfoService.GetPersonWUserIDs(sqlconnection, oleconnection);
                        byte* buf = stackalloc byte[1024];
                        ushort len = 0;
                        uint userID = 0;
                        uint wuserID = 0;
                        while (DevicePublic.UDiskFileReadUser(ref USER_SDK_INFO))
                        {
                            if (USER_SDK_INFO.wUserID > 0 && USER_SDK_INFO.wUserID <= 65535 &&USER_SDK_INFO.cGateAG <= 10 && USER_SDK_INFO.cGateEnable <= 1)
                            {
                                if (personList.Count(pe => pe.WUserID == USER_SDK_INFO.wUserID) <= 0)
                                {
                                    PersonInfo Person = new PersonInfo();
                                    Person.PerID = System.Guid.NewGuid().ToString();
                                    Person.WUserID = USER_SDK_INFO.wUserID;
                                    Person.DevID = "";
                                    Person.CName = GetStringByBytes(USER_SDK_INFO.cName);
                                    Person.Powers = Convert.ToByte(USER_SDK_INFO.Power);
                                    Person.FpCnt = 0;
                                    Person.FPCntDetal = 0;
                                    Person.CRemark = GetStringByBytes(USER_SDK_INFO.cRemark);
                                    DateTime datetimenow = new DateTime(2000, 1, 1);
                                    Person.DwCardNum = USER_SDK_INFO.dwCardNum.ToString();
                                    Person.DwPwd = Convert.ToInt64(USER_SDK_INFO.dwPws);
                                    Person.WRegTime = datetimenow.AddSeconds(USER_SDK_INFO.wRegTime);
                                    if (USER_SDK_INFO.wStopTime != 0)
                                    {
                                        Person.WStopTime = datetimenow.AddSeconds(USER_SDK_INFO.wStopTime);
                                    }
                                    else
                                    {
                                        Person.WStopTime = DateTime.Now;
                                    }
                                    Person.DutySequence = USER_SDK_INFO.DutySequence;
                                    Person.Depatment = USER_SDK_INFO.Department;
                                    Person.CGateAg = USER_SDK_INFO.cGateAG;
                                    Person.CGateTZ = USER_SDK_INFO.cGateTZ;
                                    Person.CGateEnable = USER_SDK_INFO.cGateEnable;
                                    Person.CardFlg = Convert.ToBoolean(USER_SDK_INFO.CardFlg);
                                    Person.PwsFlg = Convert.ToBoolean(USER_SDK_INFO.PwsFlg);
                                    Person.DuressFlg = Convert.ToBoolean(USER_SDK_INFO.DuressFlg);
                                    Person.PerPhoto = new byte[0];
                                    if (userIDs.AsEnumerable().Count(wid => Convert.ToInt32(wid["WUserID"]) == USER_SDK_INFO.wUserID) <= 0)
                                    {
                                        Person.IFExist = false;
                                        Person.PerID = System.Guid.NewGuid().ToString();
                                        Person.DeptID = Guid.Empty.ToString();
                                    }
                                    else
                                    {
                                        Person.IFExist = true;
                                        Person.PerID = userIDs.AsEnumerable().Where(wid => Convert.ToInt32(wid["WUserID"]) == USER_SDK_INFO.wUserID).Select(wid => wid["PerID"].ToString()).First();
                                        Person.DeptID = userIDs.AsEnumerable().Where(wid => Convert.ToInt32(wid["WUserID"]) == USER_SDK_INFO.wUserID).Select(wid => wid["DeptID"].ToString()).First();
                                    }
                                    personList.Add(Person);
                                }
                            }
                        }
                        while (DevicePublic.UDiskFileReadUserFP(buf, ref len, ref wuserID, ref userID))
                        {
                            if (wuserID > 0 && wuserID <= 65535)
                            {                             
                                // This Single throws in the same cases as the single-file version.
                                // The exception stops every remaining file, and they are not
                                // closed.
                                PersonInfo per = personList.Single(pe => pe.WUserID == wuserID);
                                if (per.FpCnt < 10)
                                {
                                    per.FpCnt += 1;
                                    PerFingerInfo finger = new PerFingerInfo();
                                    finger.PerFiID = System.Guid.NewGuid().ToString();
                                    // This check is always true once the Single call above has
                                    // succeeded.
                                    if (personList.Count(pe => pe.WUserID == wuserID) >= 1)
                                    {
                                        finger.PerID = personList.Where(pe => pe.WUserID == wuserID).Select(pn => pn.PerID).First();
                                    }
                                    else
                                    {
                                        finger.PerID = Guid.Empty.ToString();
                                    }
                                    if (fingerList.Count(fp => fp.WUserID == wuserID) >= 1)
                                    {
                                        finger.FPNo = fingerList.Where(fin => fin.WUserID == wuserID).Select(fin => fin.FPNo).Max() + 1;
                                    }
                                    else
                                    {
                                        finger.FPNo = 1;
                                    }
                                    finger.FPLen = (int)len;
                                    finger.WUserID = Convert.ToInt32(wuserID);
                                    finger.FPdate = GetFN(buf, len);
                                    fingerList.Add(finger);
                                }
                            }
                        }
                    }
                    // Close runs even when ReadBegin failed for this file.
                    DevicePublic.UDiskFileClose(files[i]);
                }
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.GetFilesDate(string[],ref IList<PersonInfo>,ref IList<PerFingerInfo>,SqlConnection ,OleDbConnection)", DateTime.Now, "获取U盘文件人员信息");
            }
        }
        #endregion
        #region  U盘获取出入记录
        ///<summary>
        ///从U盘文件获取出入记录
        ///</summary>
        public static bool GetUserLog(string[] files, ref int userLogCount, SqlConnection sqlconnection, OleDbConnection oleconnection)
        {
            IList<UserLogInfo> userlog = new List<UserLogInfo>();
            try
            {
                DataTable dataTable = UserLogInfoService.GetUserLogInfo(sqlconnection, oleconnection);
                for (int i = 0; i < files.Count(); i++)
                {
                    if (DevicePublic.UDiskFileReadAttBegin(files[i]))
                    {
                        DevicePublic.LOG_INFOTemp log_Info = new DevicePublic.LOG_INFOTemp();
                        // The device address comes from the name of the folder that holds the log
                        // file. It is the 5 characters after the last "_" in that folder name. For
                        // example, a folder ending "_00012" gives 12, which is looked up as "12".
                        // If fewer than 5 characters follow the "_", or they are not digits, the
                        // call throws and the whole import returns false.
                        string fileName= files[i].Substring(0,files[i].LastIndexOf("\\"));
                        int addr = Convert.ToInt32(fileName.Substring(fileName.LastIndexOf("_") + 1, 5));
                        string clabip = addr.ToString();
                        string devid = DevicrLinkInfoService.GetDevIDByAdd(clabip, sqlconnection, oleconnection);
                        // A log folder whose address matches no configured device is still
                        // imported, filed under Guid.Empty.
                        if (string.IsNullOrEmpty(devid))
                        {
                            devid = Guid.Empty.ToString();
                        }

                        DateTime dt = DateTime.Now;
                        int nowyear = dt.Year;
                        while (DevicePublic.UDiskFileReadAtt(ref log_Info))
                        {
                            // The device stores the month as 0 to 11, so Month 11 is December.
                            // Records with an out-of-range field or a year later than the current
                            // one are skipped, not imported.
                            if (log_Info.Year <= nowyear && log_Info.wUserID > 0 && log_Info.wUserID <= 65535 &&
                        log_Info.Month <= 11 && log_Info.Day <= 31 && log_Info.Day > 0 && log_Info.Hour <= 23 &&
                        log_Info.Minute <= 59 && log_Info.Second <= 59)
                            {
                                ulong userID = (uint)log_Info.wUserID;
                                string LYear = (log_Info.Year).ToString();
                                // Converts the zero-based device month to a calendar month. For
                                // example, Month 0 becomes "1".
                                string LMonth = (log_Info.Month + 1).ToString();
                                // Skips a record when the database already holds one with the same
                                // user and the same timestamp to the second. Records in this batch
                                // are not checked against each other, so a duplicate across two
                                // files is added twice.
                                if (UserLogInfoService.GetUserLogExists((long)userID, LYear, LMonth, log_Info.Day.ToString(), log_Info.Hour.ToString(), log_Info.Minute.ToString(), log_Info.Second.ToString(), sqlconnection, oleconnection) <= 0)
                                {
                                    UserLogInfo userLogAdd = new UserLogInfo();
                                    userLogAdd.ULID = Guid.NewGuid().ToString();
                                    userLogAdd.WUserID = Convert.ToInt32(log_Info.wUserID);
                                    userLogAdd.LYeser = log_Info.Year.ToString();
                                    userLogAdd.LMonth = (log_Info.Month + 1).ToString();
                                    userLogAdd.LDay = log_Info.Day.ToString();
                                    userLogAdd.LHour = log_Info.Hour.ToString();
                                    userLogAdd.LMinute = log_Info.Minute.ToString();
                                    userLogAdd.LSecond = log_Info.Second.ToString();
                                    userLogAdd.DevID = devid;
                                    userlog.Add(userLogAdd);

                                }
                            }
                        }
                        DevicePublic.UDiskFileClose(files[i]);

                    }
                }
                dataTable.Clear();
                // This is the count of new records collected, taken before the insert. It is
                // reported even when the insert fails.
                userLogCount = userlog.Count;
                bool getUserLog = UserLogInfoService.InsertAllUserLog(userlog, sqlconnection, oleconnection);
                return getUserLog;
            }
            catch (Exception ex)
            {            
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.GetUserLog(string[],SqlConnection,OleDbConnection)", DateTime.Now, "获取U盘文件中出入记录");
                return false;
            }
            finally
            {
                userlog.Clear();
            }
        }
        #endregion
        #region 向U盘写入文件
        ///<summary>
        ///向U盘写入文件
        ///</summary>
        public static unsafe void SetFilesDate(string filePath, IList<PersonInfo> personList, IList<PerFingerInfo> fingerList)
        {
            try
            {
                // The write order is: begin, all users, then all fingerprints, UDiskFileWrite,
                // close. An exception part way through is logged, and the file is left unclosed.
                DevicePublic.UDiskFileWriteBegin(filePath);
                foreach (PersonInfo p in personList)
                {
                    DevicePublic.USER_SDK_INFO sdk_Info = new DevicePublic.USER_SDK_INFO();
                    sdk_Info.cName = new byte[17];
                    sdk_Info.cRemark = new byte[17];
                    sdk_Info.cGateTZ = new byte[3];
                    sdk_Info.cReserve = new byte[3];
                    sdk_Info.Power = Convert.ToByte(p.Powers);
                    sdk_Info.FpCnt = p.FpCnt;
                    // A person with no fingerprints is written with FpCntDetal 10, not the empty
                    // mask 0.
                    if (p.FpCnt == 0)
                    {
                        sdk_Info.FpCntDetal = 10;
                    }
                    else
                    {
                        ushort temp = 0;
                        for (ushort i = 0; i < p.FpCnt; i++)
                        {
                            temp |= (ushort)(1 << i);
                        }
                        sdk_Info.FpCntDetal = temp;
                    }
                    byte[] cName = System.Text.Encoding.Default.GetBytes(p.CName);
                    int cNamelen = cName.Count() > 17 ? 17 : cName.Count();
                    for (int i = 0; i < cNamelen; i++)
                    {
                        sdk_Info.cName[i] = cName[i];
                    }
                    byte[] cRemark = System.Text.Encoding.Default.GetBytes(p.CRemark);
                    int cRemarklen = cRemark.Count() > 17 ? 17 : cRemark.Count();
                    for (int i = 0; i < cRemarklen; i++)
                    {
                        sdk_Info.cRemark[i] = cRemark[i];
                    }
                    sdk_Info.CardFlg = Convert.ToByte(p.CardFlg);
                    sdk_Info.dwCardNum = Convert.ToUInt32(p.DwCardNum == string.Empty ? "0" : p.DwCardNum);
                    sdk_Info.PwsFlg = Convert.ToByte(p.PwsFlg);
                    sdk_Info.dwPws = Convert.ToUInt32(p.DwPwd);
                    sdk_Info.wRegTime = Convert.ToUInt32(Tool.xDateSeconds(p.WRegTime));

                    sdk_Info.DutySequence = Convert.ToByte(p.DutySequence);
                    sdk_Info.Department = Convert.ToByte(p.Depatment);
                    sdk_Info.cGateAG = Convert.ToByte(p.CGateAg);
                    sdk_Info.cGateTZ = p.CGateTZ;
                    sdk_Info.cGateEnable = Convert.ToByte(p.CGateEnable);
                    sdk_Info.DuressFlg = Convert.ToByte(p.DuressFlg);
                    sdk_Info.wUserID = Convert.ToUInt16(p.WUserID);
                    DevicePublic.UDiskUserWrite_Stru(ref sdk_Info);
                }
                foreach (PerFingerInfo fm in fingerList)
                {
                    // Converts the 1-based FPNo to the device's 0-based finger index.
                    DevicePublic.UDiskFPWrite((uint)fm.WUserID, (ushort)(fm.FPNo - 1), fm.FPdate);
                }
                DevicePublic.UDiskFileWrite();
                DevicePublic.UDiskFileClose(filePath);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetFilesDate(string,IList<PersonInfo>,IList<PerFingerInfo>)", DateTime.Now, "写入U盘文件");
            }
        }
        public static unsafe void SetFilesDate(string filePath, DataTable personList, IList<PerFingerInfo> fingerList)
        {
            try
            {
                DevicePublic.UDiskFileWriteBegin(filePath);
                foreach (DataRow p in personList.Rows)
                {
                    DevicePublic.USER_SDK_INFO sdk_Info = new DevicePublic.USER_SDK_INFO();
                    sdk_Info.cName = new byte[17];
                    sdk_Info.cRemark = new byte[17];
                    sdk_Info.cGateTZ = new byte[3];
                    sdk_Info.cReserve = new byte[3];
                    sdk_Info.Power = Convert.ToByte(p["Powers"]);
                    sdk_Info.FpCnt = Convert.ToByte(p["FpCnt"]);
                    if (Convert.ToByte(p["FpCnt"]) == 0)
                    {
                        sdk_Info.FpCntDetal = 10;
                    }
                    else
                    {
                        ushort temp = 0;
                        for (ushort i = 0; i < Convert.ToByte(p["FpCnt"]); i++)
                        {
                            temp |= (ushort)(1 << i);
                        }
                        sdk_Info.FpCntDetal = temp;
                    }
                    byte[] cName = System.Text.Encoding.Default.GetBytes(p["CName"].ToString());
                    int cNamelen = cName.Count() > 17 ? 17 : cName.Count();
                    for (int i = 0; i < cNamelen; i++)
                    {
                        sdk_Info.cName[i] = cName[i];
                    }
                    byte[] cRemark = System.Text.Encoding.Default.GetBytes(p["CRemark"].ToString());
                    int cRemarklen = cRemark.Count() > 17 ? 17 : cRemark.Count();
                    for (int i = 0; i < cRemarklen; i++)
                    {
                        sdk_Info.cRemark[i] = cRemark[i];
                    }
                    sdk_Info.CardFlg = Convert.ToByte(p["CardFlg"]);
                    // An empty DwCardNum cell is written as 0. Each cell is converted with
                    // Convert, so a DBNull value in any required column throws.
                    sdk_Info.dwCardNum = Convert.ToUInt32(p["DwCardNum"].ToString() == string.Empty ? "0" : p["DwCardNum"]);
                    sdk_Info.PwsFlg = Convert.ToByte(p["PwsFlg"]);
                    sdk_Info.dwPws = Convert.ToUInt32(p["DwPwd"]);
                    sdk_Info.wRegTime = Convert.ToUInt32(Tool.xDateSeconds(Convert.ToDateTime(p["WRegTime"])));

                    sdk_Info.DutySequence = Convert.ToByte(p["DutySequence"]);
                    sdk_Info.Department = Convert.ToByte(p["Depatment"]);
                    sdk_Info.cGateAG = Convert.ToByte(p["CGateAg"]);
                    // The cell must hold a byte array, or the cast throws.
                    sdk_Info.cGateTZ = (byte[])p["CGateTZ"];
                    sdk_Info.cGateEnable = Convert.ToByte(p["CGateEnable"]);
                    sdk_Info.DuressFlg = Convert.ToByte(p["DuressFlg"]);
                    sdk_Info.wUserID = Convert.ToUInt16(p["WUserID"]);
                    DevicePublic.UDiskUserWrite_Stru(ref sdk_Info);
                }
                foreach (PerFingerInfo fm in fingerList)
                {
                    DevicePublic.UDiskFPWrite((uint)fm.WUserID, (ushort)(fm.FPNo - 1), fm.FPdate);
                }
                DevicePublic.UDiskFileWrite();
                DevicePublic.UDiskFileClose(filePath);
            }
            catch (Exception ex)
            {
                ToolsHelper.ErorrLogSet(ex, "DeviceLinkOperation.SetFilesDate(string,DataTable,IList<PerFingerInfo>)", DateTime.Now, "写入U盘文件");
            }
        }
        #endregion
    }
}
