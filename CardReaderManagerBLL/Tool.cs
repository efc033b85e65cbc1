/*
 * Static helpers that cover several unrelated tasks. They include a UnixTime struct and three
 * entry points into the native NETLH_E.dll, and the conversion of dotted IP strings and byte
 * arrays to and from text. They also pack a holiday flag plus seven weekday flags into one byte,
 * decode GB2312 text, and count seconds from the start of year 2000. ByteGetWeek and ByteSetWeek
 * share the weekday masks and are inverses over eight-element arrays. The helpers are independent,
 * so no call order applies.
 */
using System.Runtime.InteropServices;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// Passed to native code with two 32-bit unsigned fields, a seconds count then a milliseconds
    /// count, in declaration order, since C# structs default to sequential layout.
    /// </summary>
    public struct UnixTime
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint uiSecond;
        [MarshalAs(UnmanagedType.U4)]
        public uint uiMilliSecond;
    }

    public class Tool
    {

        /// <summary>
        /// Bit 0 is the holiday flag and bits 1 to 7 are Monday to Sunday, so index i of a week
        /// array matches bit i.
        /// </summary>
        public const byte HOLIDAY_MASK = 1;
        public const byte MONDAY_MASK = 2;
        public const byte TUESDAY_MASK = 4;
        public const byte WEDNESDAY_MASK = 8;
        public const byte THURSDAY_MASK = 16;
        public const byte FRIDAY_MASK = 32;
        public const byte SATURDAY_MASK = 64;
        public const byte SUNDAY_MASK = 128;

        /// <summary>
        /// The struct is filled on the native side through the out parameter; the bool result comes
        /// from the DLL.
        /// </summary>
        [DllImport("NETLH_E.dll")]
        public static extern bool CmdGetUnixDateTime(out UnixTime _UnixTime);

        [DllImport("NETLH_E.dll")]
        public static extern bool CmdGetUnixTime32(ref uint _Time);

        /// <summary>
        /// The array is passed to native code as a buffer that the caller allocates beforehand.
        /// </summary>
        [DllImport("NETLH_E.dll")]
        public static extern void GetComList(byte[] _ComList);

        //IP地址转换为相应的数组
        static public bool ChangeIpAddressToByte(string _StrIpAddress, ref byte[] _IpAddress)
        {
            string strIpNumber;
            uint uiIpNumber;
            char ch = '.';
            int iDotNumber = 0;
            char[] chArrStrIpAddress = _StrIpAddress.ToCharArray();

            //check validation
            if (_StrIpAddress.IndexOf("..") >= 0) // have two continual "."
            {
                return false;
            }

            // Counts every '.' so that exactly three separators, and therefore four parts, can be
            // required.
            for (int i = 0; i < _StrIpAddress.Length; i++)
            {
                if (ch.Equals(chArrStrIpAddress[i]))
                {
                    iDotNumber++;
                }
            }

            if (iDotNumber != 3)
            {
                return false;
            }

            strIpNumber = _StrIpAddress.Substring(0, _StrIpAddress.IndexOf('.'));
            uiIpNumber = System.Convert.ToUInt32(strIpNumber);
            if (uiIpNumber > 255)
            {
                return false;
            }
            _IpAddress[0] = (byte)uiIpNumber;
            // Drops the parsed octet and its dot, so the next IndexOf finds the following
            // separator.
            _StrIpAddress = _StrIpAddress.Substring(_StrIpAddress.IndexOf('.') + 1);

            strIpNumber = _StrIpAddress.Substring(0, _StrIpAddress.IndexOf('.'));
            uiIpNumber = System.Convert.ToUInt32(strIpNumber);
            if (uiIpNumber > 255)
            {
                return false;
            }
            _IpAddress[1] = (byte)uiIpNumber;
            _StrIpAddress = _StrIpAddress.Substring(_StrIpAddress.IndexOf('.') + 1);

            strIpNumber = _StrIpAddress.Substring(0, _StrIpAddress.IndexOf('.'));
            uiIpNumber = System.Convert.ToUInt32(strIpNumber);
            if (uiIpNumber > 255)
            {
                return false;
            }
            _IpAddress[2] = (byte)uiIpNumber;
            _StrIpAddress = _StrIpAddress.Substring(_StrIpAddress.IndexOf('.') + 1);

            // last string return the IP last number
            if (_StrIpAddress.Length == 0)
            {
                // A trailing dot leaves nothing after the third separator. This is the only empty
                // octet that returns false rather than throwing.
                return false;
            }
            uiIpNumber = System.Convert.ToUInt32(_StrIpAddress);
            if (uiIpNumber > 255)
            {
                return false;
            }
            _IpAddress[3] = (byte)uiIpNumber;

            return true;
        }

        //byte转换为String
        static public void ByteArrayToHexString(byte[] _ByteArray, uint _ArrayLenth, out string _sPtr)
        {
            // Appending to null concatenates as an empty string, so a zero length yields just
            // "\r\n".
            _sPtr = null;
            // Each byte adds two uppercase hex digits and a space; for example, {0x0A, 0xFF} with
            // length 2 gives "0A FF \r\n". A length beyond the array's size throws
            // IndexOutOfRangeException.
            for (uint i = 0; i < _ArrayLenth; i++)
            {
                _sPtr += string.Format("{0:X2} ", _ByteArray[i]);
            }
            _sPtr += "\r\n";
        }

        //byte或输入按位解析出来，分别保存在byte数组的相应位置
        public static void ByteGetWeek(byte _ByteWeek, byte[] _ArrayWeek)
        {
            //Week
            if ((_ByteWeek & Tool.HOLIDAY_MASK) == Tool.HOLIDAY_MASK)
                _ArrayWeek[0] = 1;
            else
                _ArrayWeek[0] = 0;
            // Each bit is tested on its own and written as 1 or 0, so _ArrayWeek needs at least
            // eight elements. For example, 0x03 gives [1,1,0,0,0,0,0,0]: the holiday flag and
            // Monday.
            if ((_ByteWeek & Tool.MONDAY_MASK) == Tool.MONDAY_MASK)
                _ArrayWeek[1] = 1;
            else
                _ArrayWeek[1] = 0;
            if ((_ByteWeek & Tool.TUESDAY_MASK) == Tool.TUESDAY_MASK)
                _ArrayWeek[2] = 1;
            else
                _ArrayWeek[2] = 0;
            if ((_ByteWeek & Tool.WEDNESDAY_MASK) == Tool.WEDNESDAY_MASK)
                _ArrayWeek[3] = 1;
            else
                _ArrayWeek[3] = 0;
            if ((_ByteWeek & Tool.THURSDAY_MASK) == Tool.THURSDAY_MASK)
                _ArrayWeek[4] = 1;
            else
                _ArrayWeek[4] = 0;
            if ((_ByteWeek & Tool.FRIDAY_MASK) == Tool.FRIDAY_MASK)
                _ArrayWeek[5] = 1;
            else
                _ArrayWeek[5] = 0;
            if ((_ByteWeek & Tool.SATURDAY_MASK) == Tool.SATURDAY_MASK)
                _ArrayWeek[6] = 1;
            else
                _ArrayWeek[6] = 0;
            if ((_ByteWeek & Tool.SUNDAY_MASK) == Tool.SUNDAY_MASK)
                _ArrayWeek[7] = 1;
            else
                _ArrayWeek[7] = 0;
        }

        //将byte数组每个位组合为一个byte
        public static void ByteSetWeek(ref byte _ByteWeek, byte[] _ArrayWeek)
        {
            // Walks bits 0 to 7 with a shifting mask, reversing ByteGetWeek. Only elements equal
            // to exactly 1 set a bit, so a value such as 2 counts as unset. After the last shift
            // the mask overflows the byte and becomes 0, which has no effect because the loop has
            // ended.
            byte mask = 0x01;
            _ByteWeek = 0;
            for (int i = 0; i < 8; i++)
            {
                if (_ArrayWeek[i] == 1)
                    _ByteWeek = (byte)(_ByteWeek | mask);
                mask <<= 1;
            }
        }

        /// <summary>
        /// 字符集编码转换
        /// </summary>
        public static string Gb2312_To_UniCode(byte[] ArrayGb2312)
        {
            // The GB2312 bytes are re-encoded as UTF-8 bytes and then decoded, which gives the
            // same string as decoding them directly as GB2312.
            System.Text.Encoding gb2312 = System.Text.Encoding.GetEncoding("gb2312");
            System.Text.Encoding uniCode = System.Text.Encoding.UTF8;
            return uniCode.GetString(System.Text.Encoding.Convert(gb2312, uniCode, ArrayGb2312));
        }

        /// <summary>
        /// 将某个日期转换为秒数
        /// </summary>
        public static string xDateSeconds(System.DateTime xdatenow)
        {
            // Counts whole seconds from midnight at the start of startYear to the given value and
            // returns them as a decimal string, ignoring milliseconds and the DateTime's Kind. For
            // example, midnight on the first of March of the non-leap year after startYear works
            // out as follows. The 59 days before March give 5,097,600 s, and the one leap year
            // startYear adds 366 days, or 31,622,400 s, for a total of 36,720,000.
            long seconds = 0;
            long secondsPerMinute = 60;
            long secondsPerHour = 3600;
            long secondsPerDay = 86400;
            long startYear = 2000;
            long[] daysBeforeMonth = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334 };
            long[] daysInYear = { 365, 366 };
            long leapYears = 0;

            seconds = seconds + xdatenow.Second;
            seconds = seconds + secondsPerMinute * xdatenow.Minute;
            seconds = seconds + secondsPerHour * xdatenow.Hour;
            seconds = seconds + (xdatenow.Day - 1) * secondsPerDay;
            if (System.DateTime.IsLeapYear(xdatenow.Year) && xdatenow.Month > 2)
            {
                // In a leap year, months after February start one day later than the table shows,
                // because the table assumes a 28-day February.
                seconds = seconds + (daysBeforeMonth[xdatenow.Month - 1] + 1) * secondsPerDay;
            }
            else
            {
                seconds = seconds + daysBeforeMonth[xdatenow.Month - 1] * secondsPerDay;
            }
            long years = xdatenow.Year - startYear;
            // Counts leap years from 2000 up to the year before the given one. Years before 2000
            // make years negative, so the loop is skipped and the result comes out negative.
            for (int i = 0; i < years; i++)
            {
                if (System.DateTime.IsLeapYear((int)(startYear + i)))
                {
                    leapYears++;
                }
            }
            // Whole years are added at 365 days each, plus one extra day for each leap year
            // counted above.
            seconds = seconds + ((years - leapYears) * daysInYear[0] + leapYears * daysInYear[1]) * secondsPerDay;
            return seconds.ToString();
        }

        //将混杂IP地址转换用“:”分割的字符串进行显示
        public static string MacToString(byte[] comm_par)
        {
            // Each byte is written in lowercase hex without zero padding and joined by ':'; for
            // example, {0x00, 0x1A, 0x2B} gives "0:1a:2b". An empty array gives an empty string.
            string macAddress = string.Empty;

            for (int i = 0; i <= comm_par.Length - 1; i++)
            {
                if (i == 0)
                {
                    macAddress += System.Convert.ToString(comm_par[i], 16);
                }
                else
                {
                    macAddress = macAddress + ":" + System.Convert.ToString(comm_par[i], 16);
                }
            }

            return macAddress;
        }
    }
}
