// Stand-in for the fingerprint controller SDK's U-disk (USB stick) file calls, which can't be
// had here. They need no device connection. The stand-in's own plain text format, one record a
// line, fields separated by blanks; empty lines and lines starting with # are skipped:
//   USER <wUserID> <Power> <FpCnt> <FpCntDetal> <CardFlg> <dwCardNum> <PwsFlg> <dwPws> <wRegTime>
//        <wStopTime> <DutySequence> <Department> <cGateAG> <cGateTZ> <cGateEnable> <DuressFlg>
//        <cName> <cRemark>        (byte fields cGateTZ, cName, cRemark in hex, "-" when empty)
//   FP   <wUserID> <slot 0-9> <template in hex>
//   LOG  <wUserID> <yyyy-M-d> <H:m:s>      an attendance record, calendar month 1-12, e.g.
//   LOG  1 2024-05-06 08:30:00
// Attendance log files hold LOG lines and can be written by hand; a LOG line that is not of
// this form is skipped. The device address of a log file is taken by the program from the name
// of the folder that holds it (five digits after its last "_", e.g. AttLog_00001).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CardReaderManagerBLL
{
    public static unsafe partial class DevicePublic
    {
        static string writePath;
        static List<string> writeLines;
        static string[][] readRecords = new string[0][];
        static int readUser, readFP, readAtt;

        static string Hex(byte[] bytes, bool trim)
        {
            int length = bytes == null ? 0 : bytes.Length;
            while (trim && length > 0 && bytes[length - 1] == 0)
            {
                length--;
            }
            return length == 0 ? "-" : BitConverter.ToString(bytes, 0, length).Replace("-", "");
        }

        static byte[] Bytes(string hex)
        {
            return hex == "-" ? new byte[0] : Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        public static bool UDiskFileWriteBegin(string path)
        {
            writePath = path;
            writeLines = new List<string>();
            return true;
        }

        public static bool UDiskUserWrite_Stru(ref USER_SDK_INFO u)
        {
            writeLines.Add(string.Join(" ", "USER", u.wUserID, u.Power, u.FpCnt, u.FpCntDetal, u.CardFlg, u.dwCardNum, u.PwsFlg, u.dwPws,
                u.wRegTime, u.wStopTime, u.DutySequence, u.Department, u.cGateAG, Hex(u.cGateTZ, false), u.cGateEnable, u.DuressFlg,
                Hex(u.cName, true), Hex(u.cRemark, true)));
            return true;
        }

        public static bool UDiskFPWrite(uint userID, ushort slot, byte[] template)
        {
            writeLines.Add(string.Join(" ", "FP", userID, slot, Hex(template, false)));
            return true;
        }

        public static bool UDiskFileWrite()
        {
            File.WriteAllLines(writePath, writeLines);
            return true;
        }

        public static bool UDiskFileClose(string path)
        {
            writeLines = null;
            readRecords = new string[0][];
            return true;
        }

        public static bool UDiskFileReadBegin(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            readRecords = File.ReadAllLines(path).Select(line => line.Trim()).Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            readUser = readFP = readAtt = 0;
            return true;
        }

        public static bool UDiskFileReadAttBegin(string path)
        {
            return UDiskFileReadBegin(path);
        }

        /// <summary>The next record of this kind with this many fields, from position pos on.</summary>
        static string[] Next(string kind, int fields, ref int pos)
        {
            while (pos < readRecords.Length)
            {
                string[] record = readRecords[pos++];
                if (record[0] == kind && record.Length == fields)
                {
                    return record;
                }
            }
            return null;
        }

        public static bool UDiskFileReadUser(ref USER_SDK_INFO u)
        {
            string[] r = Next("USER", 19, ref readUser);
            if (r == null)
            {
                return false;
            }
            u.wUserID = ushort.Parse(r[1]);
            u.Power = byte.Parse(r[2]);
            u.FpCnt = byte.Parse(r[3]);
            u.FpCntDetal = ushort.Parse(r[4]);
            u.CardFlg = byte.Parse(r[5]);
            u.dwCardNum = uint.Parse(r[6]);
            u.PwsFlg = byte.Parse(r[7]);
            u.dwPws = uint.Parse(r[8]);
            u.wRegTime = uint.Parse(r[9]);
            u.wStopTime = uint.Parse(r[10]);
            u.DutySequence = byte.Parse(r[11]);
            u.Department = byte.Parse(r[12]);
            u.cGateAG = byte.Parse(r[13]);
            u.cGateTZ = Fit(Bytes(r[14]), 3);
            u.cGateEnable = byte.Parse(r[15]);
            u.DuressFlg = byte.Parse(r[16]);
            u.cName = Fit(Bytes(r[17]), 17);
            u.cRemark = Fit(Bytes(r[18]), 17);
            u.cReserve = new byte[3];
            return true;
        }

        public static bool UDiskFileReadUserFP(byte* buf, ref ushort len, ref uint userID, ref uint slot)
        {
            string[] r = Next("FP", 4, ref readFP);
            if (r == null)
            {
                return false;
            }
            byte[] template = Fit(Bytes(r[3]), Math.Min(r[3].Length / 2, MaxTemplate));
            for (int i = 0; i < template.Length; i++)
            {
                buf[i] = template[i];
            }
            len = (ushort)template.Length;
            userID = uint.Parse(r[1]);
            slot = uint.Parse(r[2]);
            return true;
        }

        public static bool UDiskFileReadAtt(ref LOG_INFOTemp log)
        {
            string[] r;
            while ((r = Next("LOG", 4, ref readAtt)) != null)
            {
                string[] date = r[2].Split('-'), time = r[3].Split(':');
                ushort year;
                byte month, day, hour, minute, second;
                if (date.Length == 3 && time.Length == 3 && uint.TryParse(r[1], out log.wUserID) && ushort.TryParse(date[0], out year)
                    && byte.TryParse(date[1], out month) && month > 0 && byte.TryParse(date[2], out day)
                    && byte.TryParse(time[0], out hour) && byte.TryParse(time[1], out minute) && byte.TryParse(time[2], out second))
                {
                    log.Year = year;
                    log.Month = (byte)(month - 1);
                    log.Day = day;
                    log.Hour = hour;
                    log.Minute = minute;
                    log.Second = second;
                    return true;
                }
            }
            return false;
        }
    }
}
