// Stand-in for the fingerprint controller SDK (NETLH_E.dll and its C# wrapper DevicePublic), which
// can't be had here. A plain simulation in memory: one device per device address given to a
// ConfigCommParameter* call, created at its first CmdDeviceConnect with the password given then,
// and kept for the life of the process (users, fingerprint templates, gate time zones, access and
// lock groups, logs, clock, access flag, door openings, a pending remote enrolment). Commands
// need a connection: without one they return false. A command the device refuses returns true
// with a non-zero effect value. The desktop USB sensor (enrolment) needs only a configured link.
// U-disk files are in DevicePublic.UDisk.cs. Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CardReaderManagerBLL
{
    public static unsafe partial class DevicePublic
    {
        public struct USER_SDK_INFO
        {
            public ushort wUserID;
            public byte Power;
            public byte FpCnt;
            public ushort FpCntDetal;
            public byte[] cName;
            public byte[] cRemark;
            public byte CardFlg;
            public uint dwCardNum;
            public byte PwsFlg;
            public uint dwPws;
            public uint wRegTime;
            public uint wStopTime;
            public byte DutySequence;
            public byte Department;
            public byte cGateAG;
            public byte[] cGateTZ;
            public byte cGateEnable;
            public byte DuressFlg;
            public byte[] cReserve;
        }

        public struct SYSTEM_INFO_SET
        {
            public byte[] cDeviceName;
            public byte[] cSerialNumber;
            public byte[] cFireware;
            public byte[] cManufactory;
            public byte[] cManufactureDate;
            public byte[] cReserve;
            public byte cBootMenuPic;
            public byte cMenuBackGround;
            public uint dwMaxFingerNum;
            public uint dwSerialNumber;
            public uint AttLogNum;
        }

        public struct COMM_PAR
        {
            public byte[] cMAC_Addr;
        }

        public struct GATE_SEQUENCE
        {
            public ushort StartTime;
            public ushort EndTime;
        }

        public struct GATE_TZ
        {
            public GATE_SEQUENCE[] GateTZ;
        }

        public struct GATE_AG
        {
            public byte[] GateAG;
        }

        public struct GATE_LG
        {
            public byte[] GateLG;
            public byte[] cReserve;
        }

        public struct LOG_INFOTemp
        {
            public uint wUserID;
            public ushort Year;
            public byte Month;
            public byte Day;
            public byte Hour;
            public byte Minute;
            public byte Second;
        }

        /// <summary>Template size the desktop sensor produces; uploadFP_ACC gets no length.</summary>
        const int TemplateSize = 822;
        const int MaxTemplate = 1024;

        class Device
        {
            public uint Password;
            public DateTime Made = DateTime.Now;
            public SortedDictionary<ushort, USER_SDK_INFO> Users = new SortedDictionary<ushort, USER_SDK_INFO>();
            public Dictionary<ushort, SortedDictionary<ushort, byte[]>> Templates = new Dictionary<ushort, SortedDictionary<ushort, byte[]>>();
            public List<LOG_INFOTemp> Logs = new List<LOG_INFOTemp>();
            public GATE_SEQUENCE[][] Tz = Enumerable.Range(0, 51).Select(i => new GATE_SEQUENCE[7]).ToArray();
            public byte[][] Ag = Enumerable.Range(0, 11).Select(i => new byte[3]).ToArray();
            public byte[][] Lg = Enumerable.Range(0, 5).Select(i => new byte[5]).ToArray();
            public long ClockOffset;
            public bool AccessEnabled = true;
            public int DoorOpenings;
            public Dictionary<ushort, byte> PendingEnrol = new Dictionary<ushort, byte>();
            public ushort[] Index = new ushort[0];
            public int IndexPos;
        }

        static readonly Dictionary<uint, Device> devices = new Dictionary<uint, Device>();
        static readonly Random random = new Random();
        static bool configured;
        static uint configAddress, configPassword;
        static Device current;
        static byte lastStatus;

        static bool Config(uint address, uint password)
        {
            configured = true;
            configAddress = address;
            configPassword = password;
            current = null;
            return true;
        }

        public static bool ConfigCommParameterCom(byte[] comName, uint baudrate, byte dataBit, byte stopBit, byte checkMode, uint address, uint password)
        {
            return comName != null && comName.Length > 0 && comName[0] != 0 && Config(address, password);
        }

        public static bool ConfigCommParameterUdp(byte ip1, byte ip2, byte ip3, byte ip4, ushort port, uint address, uint password)
        {
            return Config(address, password);
        }

        public static bool ConfigCommParameterUDisk(uint address, uint password)
        {
            return Config(address, password);
        }

        public static bool CmdDeviceConnect()
        {
            if (!configured)
            {
                return false;
            }
            Device d;
            if (!devices.TryGetValue(configAddress, out d))
            {
                d = new Device { Password = configPassword };
                devices[configAddress] = d;
            }
            current = d.Password == configPassword ? d : null;
            lastStatus = (byte)(current == null ? 1 : 0);
            return current != null;
        }

        public static bool CmdDeviceDeConnect()
        {
            current = null;
            return true;
        }

        /// <summary>The connected device, or null (the command then fails) when there is none.</summary>
        static Device Dev()
        {
            lastStatus = (byte)(current == null ? 1 : 0);
            return current;
        }

        /// <summary>Ends a command: 0 when the device did it, 1 when it refused.</summary>
        static bool Done(bool ok, ref ushort effect)
        {
            effect = (ushort)(ok ? 0 : 1);
            lastStatus = (byte)effect;
            return true;
        }

        public static void CmdGetCommLastStatus(byte* status, ref ushort effect)
        {
            *status = lastStatus;
            effect = 0;
        }

        public static bool CmdRefresh(ref ushort effect)
        {
            return Dev() != null && Done(true, ref effect);
        }

        static byte[] Fit(byte[] source, int length)
        {
            byte[] result = new byte[length];
            if (source != null)
            {
                Array.Copy(source, result, Math.Min(length, source.Length));
            }
            return result;
        }

        static byte[] Text(string text, int length)
        {
            return Fit(Encoding.Default.GetBytes(text), length);
        }

        public static bool GetSysInfo(ref SYSTEM_INFO_SET info, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            info.cDeviceName = Text("Simulated reader " + configAddress, 28);
            info.cSerialNumber = Text("SIM" + configAddress.ToString("D8"), 20);
            info.cFireware = Text("stand-in 1.0", 20);
            info.cManufactory = Text("device stand-in", 20);
            info.cManufactureDate = Text(d.Made.ToString("yyyy-MM-dd"), 20);
            info.cReserve = new byte[2];
            info.dwMaxFingerNum = 3000;
            info.dwSerialNumber = configAddress;
            info.AttLogNum = (uint)d.Logs.Count;
            return Done(true, ref effect);
        }

        public static bool CmdAC_GetComPar(ref COMM_PAR par, ref ushort effect)
        {
            if (Dev() == null)
            {
                return false;
            }
            byte[] address = BitConverter.GetBytes(configAddress);
            par.cMAC_Addr = new byte[] { 0x02, 0x00, address[3], address[2], address[1], address[0] };
            return Done(true, ref effect);
        }

        public static void CmdGetUnixDateTime(ref UnixTime time)
        {
            TimeSpan now = DateTime.UtcNow - new DateTime(1970, 1, 1);
            time.uiSecond = (uint)now.TotalSeconds;
            time.uiMilliSecond = (uint)now.Milliseconds;
        }

        public static bool CmdSetSystemTime(UnixTime time, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            d.ClockOffset = time.uiSecond - (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            return Done(true, ref effect);
        }

        #region users and templates
        static USER_SDK_INFO CopyUser(USER_SDK_INFO user)
        {
            user.cName = Fit(user.cName, 17);
            user.cRemark = Fit(user.cRemark, 17);
            user.cGateTZ = Fit(user.cGateTZ, 3);
            user.cReserve = Fit(user.cReserve, 3);
            return user;
        }

        static SortedDictionary<ushort, byte[]> TemplatesOf(Device d, ushort userID)
        {
            SortedDictionary<ushort, byte[]> slots;
            if (!d.Templates.TryGetValue(userID, out slots))
            {
                slots = new SortedDictionary<ushort, byte[]>();
                d.Templates[userID] = slots;
            }
            return slots;
        }

        static bool StoreUser(Device d, ushort userID, USER_SDK_INFO user)
        {
            if (userID == 0)
            {
                return false;
            }
            user.wUserID = userID;
            d.Users[userID] = CopyUser(user);
            return true;
        }

        public static bool SetUserInfoStru(ushort userID, ref USER_SDK_INFO user, ref ushort effect)
        {
            Device d = Dev();
            return d != null && Done(StoreUser(d, userID, user), ref effect);
        }

        public static bool SetUserInfoStruACC_CPP(ushort recordNo, ref USER_SDK_INFO user)
        {
            Device d = Dev();
            return d != null && StoreUser(d, user.wUserID, user);
        }

        /// <summary>FpCnt and FpCntDetal always tell the templates stored.</summary>
        public static bool GetUserInfoStru(ushort userID, ref USER_SDK_INFO user, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            USER_SDK_INFO stored;
            if (!d.Users.TryGetValue(userID, out stored))
            {
                return Done(false, ref effect);
            }
            user = CopyUser(stored);
            SortedDictionary<ushort, byte[]> slots = TemplatesOf(d, userID);
            user.FpCnt = (byte)slots.Count;
            user.FpCntDetal = (ushort)slots.Keys.Sum(slot => 1 << slot);
            return Done(true, ref effect);
        }

        public static bool GetAllUserIndex(ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            d.Index = d.Users.Keys.ToArray();
            d.IndexPos = 0;
            return Done(true, ref effect);
        }

        /// <summary>1 and the next user ID of the index; 0 and ID 0 once it is walked.</summary>
        public static byte GetNextUserID(ref ushort userID)
        {
            Device d = Dev();
            userID = 0;
            if (d == null || d.IndexPos >= d.Index.Length)
            {
                return 0;
            }
            userID = d.Index[d.IndexPos++];
            return 1;
        }

        public static bool delUserByID(ushort userID, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            d.Templates.Remove(userID);
            return Done(d.Users.Remove(userID), ref effect);
        }

        /// <summary>The index is the template's place among the user's stored ones (slots kept compact).</summary>
        public static bool GetUserFP(ushort userID, ushort index, byte* buf, ref ushort len, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            SortedDictionary<ushort, byte[]> slots = TemplatesOf(d, userID);
            if (index >= slots.Count)
            {
                len = 0;
                return Done(false, ref effect);
            }
            byte[] template = slots.Values.ElementAt(index);
            for (int i = 0; i < template.Length; i++)
            {
                buf[i] = template[i];
            }
            len = (ushort)template.Length;
            return Done(true, ref effect);
        }

        static bool StoreTemplate(Device d, uint userID, ushort slot, byte[] template)
        {
            if (userID > ushort.MaxValue || !d.Users.ContainsKey((ushort)userID) || slot >= 10 || template == null || template.Length == 0 || template.Length > MaxTemplate)
            {
                return false;
            }
            TemplatesOf(d, (ushort)userID)[slot] = (byte[])template.Clone();
            return true;
        }

        public static bool uploadFP(uint userID, ushort slot, byte[] template, ref ushort effect)
        {
            Device d = Dev();
            return d != null && Done(StoreTemplate(d, userID, slot, template), ref effect);
        }

        public static bool uploadFP_ACC(uint userID, ushort slot, byte* template, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            byte[] copy = new byte[TemplateSize];
            for (int i = 0; i < TemplateSize; i++)
            {
                copy[i] = template[i];
            }
            return Done(StoreTemplate(d, userID, slot, copy), ref effect);
        }
        #endregion

        #region gate tables
        public static bool CmdAC_GetGateTz(ref GATE_TZ tz, ushort start, ushort count, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            if (count == 0 || start + count > d.Tz.Length)
            {
                return Done(false, ref effect);
            }
            tz.GateTZ = (GATE_SEQUENCE[])d.Tz[start].Clone();
            return Done(true, ref effect);
        }

        public static bool CmdAC_SetGateTz(GATE_TZ tz, ushort index, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            bool ok = index < d.Tz.Length && tz.GateTZ != null && tz.GateTZ.Length == 7;
            if (ok)
            {
                d.Tz[index] = (GATE_SEQUENCE[])tz.GateTZ.Clone();
            }
            return Done(ok, ref effect);
        }

        static bool GetRow(byte[][] table, ushort start, ushort count, out byte[] row)
        {
            row = count == 0 || start + count > table.Length ? null : (byte[])table[start].Clone();
            return row != null;
        }

        static bool SetRow(byte[][] table, ushort index, byte[] row)
        {
            if (index >= table.Length || row == null)
            {
                return false;
            }
            table[index] = Fit(row, table[index].Length);
            return true;
        }

        public static bool CmdAC_GetGateAg(ref GATE_AG ag, ushort start, ushort count, ref ushort effect)
        {
            Device d = Dev();
            return d != null && Done(GetRow(d.Ag, start, count, out ag.GateAG), ref effect);
        }

        public static bool CmdAC_SetGateAg(GATE_AG ag, ushort index, ref ushort effect)
        {
            Device d = Dev();
            return d != null && Done(SetRow(d.Ag, index, ag.GateAG), ref effect);
        }

        public static bool CmdAC_GetGateLg(ref GATE_LG lg, ushort start, ushort count, ref ushort effect)
        {
            Device d = Dev();
            lg.cReserve = new byte[3];
            return d != null && Done(GetRow(d.Lg, start, count, out lg.GateLG), ref effect);
        }

        public static bool CmdAC_SetGateLg(GATE_LG lg, ushort index, ref ushort effect)
        {
            Device d = Dev();
            return d != null && Done(SetRow(d.Lg, index, lg.GateLG), ref effect);
        }
        #endregion

        #region door and logs
        public static bool clearAllLog(ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            d.Logs.Clear();
            return Done(true, ref effect);
        }

        public static bool EnAccess(ref ushort effect)
        {
            Device d = Dev();
            return d != null && Done(d.AccessEnabled = true, ref effect);
        }

        public static bool disEnAccess(ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            d.AccessEnabled = false;
            return Done(true, ref effect);
        }

        /// <summary>A device whose access control is disabled refuses to open the door.</summary>
        public static bool openDoor(ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            if (d.AccessEnabled)
            {
                d.DoorOpenings++;
            }
            return Done(d.AccessEnabled, ref effect);
        }
        #endregion

        #region enrolment
        /// <summary>A captured template: random features with the user, finger and duress flag in its first bytes.</summary>
        static byte[] NewTemplate()
        {
            byte[] template = new byte[TemplateSize];
            random.NextBytes(template);
            return template;
        }

        static void Stamp(byte* template, uint userID, ushort fingerNo, byte duress)
        {
            *(uint*)template = userID;
            *(ushort*)(template + 4) = fingerNo;
            template[6] = duress;
        }

        /// <summary>The device captures a finger for this user; GetRemoteREGFP fetches it.</summary>
        public static bool remoteReg(ushort userID, byte duress, ref ushort packLen)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            d.PendingEnrol[userID] = duress;
            packLen = TemplateSize;
            return true;
        }

        public static bool GetRemoteREGFP(ushort userID, byte* buf, ref ushort len, ref ushort effect)
        {
            Device d = Dev();
            if (d == null)
            {
                return false;
            }
            byte duress;
            if (!d.PendingEnrol.TryGetValue(userID, out duress))
            {
                len = 0;
                return Done(false, ref effect);
            }
            d.PendingEnrol.Remove(userID);
            byte[] template = NewTemplate();
            fixed (byte* t = template)
            {
                Stamp(t, userID, 0, duress);
            }
            if (d.Users.ContainsKey(userID))
            {
                SortedDictionary<ushort, byte[]> slots = TemplatesOf(d, userID);
                ushort slot = 0;
                while (slots.ContainsKey(slot))
                {
                    slot++;
                }
                StoreTemplate(d, userID, slot, template);
            }
            for (int i = 0; i < template.Length; i++)
            {
                buf[i] = template[i];
            }
            len = TemplateSize;
            return Done(true, ref effect);
        }

        // The desktop sensor: the simulated finger is placed and lifted in turn at each image read.
        static bool fingerOn;
        static byte[] image;
        static readonly byte[][] chars = new byte[4][];
        static int timeOut;

        public static void SetTimeOutValue(int milliseconds)
        {
            timeOut = milliseconds;
        }

        public static bool CmdGetRedressImage(int bufferID, ref ushort result)
        {
            if (!configured)
            {
                return false;
            }
            fingerOn = !fingerOn;
            image = fingerOn ? NewTemplate() : null;
            result = (ushort)(fingerOn ? 0 : 1);
            return true;
        }

        public static bool CmdGenChar(uint bufferID, ref ushort result)
        {
            if (!configured || bufferID < 1 || bufferID > 3)
            {
                return false;
            }
            chars[bufferID] = image;
            result = (ushort)(image == null ? 1 : 0);
            return true;
        }

        /// <summary>Merges the three captures into buffer 1.</summary>
        public static bool CmdMergeChar(ref ushort templateID, ref ushort result)
        {
            if (!configured)
            {
                return false;
            }
            if (chars.Skip(1).Any(c => c == null))
            {
                result = 1;
                return true;
            }
            byte[] merged = new byte[TemplateSize];
            for (int i = 0; i < TemplateSize; i++)
            {
                merged[i] = (byte)((chars[1][i] + chars[2][i] + chars[3][i]) / 3);
            }
            chars[1] = merged;
            chars[2] = chars[3] = null;
            templateID = 1;
            result = 0;
            return true;
        }

        public static bool CmdGetChar_xAlg(int bufferID, byte* buf, ref ushort result)
        {
            if (!configured || bufferID < 1 || bufferID > 3)
            {
                return false;
            }
            byte[] template = chars[bufferID];
            result = (ushort)(template == null ? 1 : 0);
            for (int i = 0; template != null && i < template.Length; i++)
            {
                buf[i] = template[i];
            }
            return true;
        }

        /// <summary>Writes the user, finger number and duress flag into the template.</summary>
        public static bool ModifyFP(uint userID, ushort fingerNo, byte duress, byte* template)
        {
            Stamp(template, userID, fingerNo, duress);
            return true;
        }
        #endregion
    }
}
