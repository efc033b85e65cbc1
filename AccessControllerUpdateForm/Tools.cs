/*
 * Static helpers used across the program: an MD5 hex digest, writing bytes to a temp folder,
 * IP-address and number checks by regular expression, date arithmetic, and serialising an image to
 * bytes. The rest are listing COM ports, a recursive file search, formatting a card number, and a
 * ping test. GetWeekName depends on LanguageSet, so it returns translated day names only after a
 * language file has been loaded. Errors in GetFiles go to the same LogErr.ini file that
 * LanguageSet writes.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Media;
using ICSharpCode.SharpZipLib.Zip;
using System.Net.Sockets;
using System.Diagnostics;


namespace AccessControllerUpdateForm
{
    /// <summary>
    /// 方法工具类
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="string"></param>
        /// <returns></returns>
        public static string GetMD5(string sourceString, string codeName)
        {
            //创建md5待解密的文本集合
            MD5 md5Class = MD5.Create();
            //md5文本加密
            byte[] result = md5Class.ComputeHash(Encoding.GetEncoding(codeName).GetBytes(sourceString));
            //获取根据加密后Byte数组
            StringBuilder sb = new StringBuilder();
            // Each byte is written as two lowercase hex digits, so 0x0A gives "0a" and the result
            // is the standard 32-character digest.
            for (int i = 0; i < result.Length; i++)
            {
                sb.Append(result[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 将数据变为文件写入本地缓存地址
        /// </summary>
        /// <param name="bytes">文件</param>
        /// <param name="fileName">文件名</param>
        public static string writeFileToTemp(byte[] bytes, String fileName)
        {
            // This uses the process's current directory, which can differ from
            // Application.StartupPath, the folder used by the log and language files.
            string path = Environment.CurrentDirectory + "\\temp\\";
            if (!Directory.Exists(path))
            {//没有则创建文件夹
                Directory.CreateDirectory(path);
            }
            string path2 = path + fileName;
            byte[] imgbytes = bytes;
            // FileMode.Create overwrites any file of the same name. The full path is returned so
            // the caller can open the file.
            using (FileStream fs = new FileStream(path2, FileMode.Create))
            {
                BinaryWriter writer = new BinaryWriter(fs);
                writer.Write(imgbytes);
                writer.Close();
                fs.Close();
            }
            return path2;
        }

        /// <summary>
        /// IP地址合法性验证
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public static bool IPCheck(string IP)
        {
            string pattern = "^((0|(?:[1-9]\\d{0,1})|(?:1\\d{2})|(?:2[0-4]\\d)|(?:25[0-5]))\\.){3}((?:[1-9]\\d{0,1})|(?:1\\d{2})|(?:2[0-4]\\d)|(?:25[0-5]))$";
            return Regex.IsMatch(IP, pattern);
        }

        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNum(string str)
        {
            // The pattern is an optional leading minus, then digits, then an optional dot and
            // further digits. "-12.5" and "3." match; ".5", "+1" and "1e3" do not.
            Regex reg = new Regex(@"^[-]?\d+[.]?\d*$");
            return reg.IsMatch(str);
        }

        /// <summary>
        /// 计算两个时间之间相差的分钟数
        /// </summary>
        /// <returns></returns>
        public static int GetTimeNum(DateTime startTime, DateTime endTime)
        {
            // The span is start minus end, so the result is positive only when startTime is the
            // later time. Seconds are dropped.
            TimeSpan span = startTime - endTime;
            // Whole days, hours and minutes are all counted. A span of 1 day 2 h 30 min gives 1590.
            return (span.Days * 24 * 60) + (span.Hours * 60) + (startTime - endTime).Minutes;
        }

        /// <summary>
        /// 获取两个时间之间统计的相差的日期天数保留1位小数点
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static double GetDayNum(DateTime startTime, DateTime endTime)
        {
            double hour;
            double _minute;
            TimeSpan span = startTime - endTime;
            // Only the span's whole hours make up the fraction; minutes and seconds are ignored.
            // For example, 2 days 12 hours gives 12/24 = 0.5, formatted as "0.5" and added to 2,
            // for 2.5.
            hour = span.Hours;
            _minute = hour / Convert.ToDouble(24);
            return (startTime - endTime).Days + Convert.ToDouble(_minute.ToString("0.0"));
        }

        /// <summary>
        /// 根据星期标识获取星期的名称
        /// </summary>
        /// <param name="weekNo"></param>
        /// <returns></returns>
        public static string GetWeekName(int weekNo)
        {
            string weekName = string.Empty;
            // The numbers follow DayOfWeek: 0 is Sunday and 6 is Saturday, matching
            // GetWeeksOfDate. Any other number returns an empty string.
            switch (weekNo)
            {
                case 0:
                    weekName = LanguageSet.GetLanName("Sunday");
                    break;
                case 1:
                    weekName = LanguageSet.GetLanName("Monday");
                    break;
                case 2:
                    weekName = LanguageSet.GetLanName("Tuesday");
                    break;
                case 3:
                    weekName = LanguageSet.GetLanName("Wednesday");
                    break;
                case 4:
                    weekName = LanguageSet.GetLanName("Thursday");
                    break;
                case 5:
                    weekName = LanguageSet.GetLanName("Friday");
                    break;
                case 6:
                    weekName = LanguageSet.GetLanName("Saturday");
                    break;
            }
            return weekName;
        }

        /// <summary>
        /// 将Image转换成二进制
        /// </summary>
        /// <returns></returns>
        public static byte[] ImageToBytes(Image image)
        {
            // RawFormat is the format the image was loaded from. An image with no file format,
            // such as a Bitmap created in memory, falls through to the PNG branch.
            ImageFormat format = image.RawFormat;
            using (MemoryStream ms = new MemoryStream())
            {
                // These five raw formats are saved as they are. Any other format is saved as PNG.
                if (format.Equals(ImageFormat.Jpeg))
                {
                    image.Save(ms, ImageFormat.Jpeg);
                }
                else if (format.Equals(ImageFormat.Png))
                {
                    image.Save(ms, ImageFormat.Png);
                }
                else if (format.Equals(ImageFormat.Bmp))
                {
                    image.Save(ms, ImageFormat.Bmp);
                }
                else if (format.Equals(ImageFormat.Gif))
                {
                    image.Save(ms, ImageFormat.Gif);
                }
                else if (format.Equals(ImageFormat.Icon))
                {
                    image.Save(ms, ImageFormat.Icon);
                }
                else
                {
                    image.Save(ms, ImageFormat.Png);
                }
                // The buffer is sized to the whole stream, so the full encoded image is returned.
                byte[] buffer = new byte[ms.Length];
                //Image.Save()会改变MemoryStream的Position，需要重新Seek到Begin
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(buffer, 0, buffer.Length);

                return buffer;
            }
        }

        /// <summary>
        /// 获取本机COM口列表
        /// </summary>
        /// <returns></returns>
        public static string[] GetComList()
        {
           // Returns the names of the serial ports known to the machine, or an empty array when
           // there are none.
           return SerialPort.GetPortNames();
        }

        /// <summary>
        /// 根据年月日获取星期标识
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static int GetWeeksOfDate(int year, int month, int day)
        {
            // An invalid date makes the DateTime constructor throw, and nothing here catches it.
            DateTime time = new DateTime(year, month, day);
            return Convert.ToInt32(time.DayOfWeek);
        }

        /// <summary>
        /// 获取年月的总天数
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static int GetDaysOfMonth(int year, int month)
        {
            DateTime firstDate = new DateTime(year, month, 1);
            // The first of the next month minus one day is the month's last day: February in a
            // leap year gives 29, and April gives 30.
            int days = firstDate.AddMonths(1).AddDays(-1).Day;
            return days;
        }

        /// <summary>
        /// 获取年月日中每月的天数
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static int GetDaysOfMonth(int year, int month, int day)
        {
            DateTime firstDate = new DateTime(year, month, 1);
            // The start is the 1st of the month, so the result is the month's last day whatever
            // the given day is.
            int days = firstDate.AddMonths(1).AddDays(-1).Day;
            return days;
        }

        /// <summary>
        /// 获取文件目录
        /// </summary>
        /// <param name="directory">目录</param>
        /// <param name="pattern">文件后缀名称</param>
        /// <param name="result">结果</param>

        public static void GetFiles(DirectoryInfo directory, string pattern, ref string result)
        {
            try
            {
                // A missing directory or a blank pattern leaves result unchanged. A null pattern
                // throws, and the error is caught and logged below.
                if (directory.Exists && pattern.Trim() != string.Empty)
                {
                    // Get All Files
                    foreach (FileInfo file in directory.GetFiles(pattern))
                    {
                        // Each match is appended as its full path followed by ";", so a non-empty
                        // result ends with a semicolon.
                        string fileName = file.FullName.ToString() + ";";
                        result = result + fileName;
                    }
                    foreach (DirectoryInfo Subdir in directory.GetDirectories())
                    {
                        // Passing result by ref lets every sub-directory append to the same
                        // string. A folder's own files are listed before those of its subfolders.
                        GetFiles(Subdir, pattern, ref result);
                    }
                    
                }
            }
            catch (Exception errors)
            {
                // An error, such as access being denied, ends the walk of this folder only. Paths
                // already appended are kept, and the parent level carries on.
                Tools.ErorrLogSet(errors, "Tools.GetFiles(DirectoryInfo,string,ref string)", DateTime.Now, "文件目录获取");
            }
        }

        /// <summary>
        /// 记录系统错误日志
        /// </summary>
        /// <param name="errors">报错</param>
        /// <param name="methodName">报错方法名称</param>
        /// <param name="logDate">时间</param>
        /// <param name="setContent">作业内容</param>
        private static void ErorrLogSet(Exception errors, string methodName, DateTime logDate, string setContent)
        {
            string file = Application.StartupPath + "\\LogErr.ini";
            using (StreamWriter sw = new StreamWriter(file, true))
            {
                string log = string.Format("出现应用程序未处理异常：{0}\r\n 异常位置：{1}\r\n异常类型：{2}\r\n异常消息：{3}\r\n异常信息：{4}\r\n执行内容:{5}\r\n",
              logDate.ToString(), methodName, errors.GetType().Name, errors.Message, errors.StackTrace, setContent
              );
                sw.WriteLine("=========================================================\r\n");
                sw.WriteLine(log);
                sw.WriteLine("=========================================================\r\n");
                sw.Close();
            }
        }

        /// <summary>
        /// 获取MIFARE卡，伟格26位编码(ABCDEF)：
        /// 前8位卡号、位卡号AB，和总线号低4为要CD合并， 将这组值转化为10进制得到值ABCD（）
        ///后8位由总线号B，和卡号CDEF组成 将这组值化为10进制得到(B,CDEF）
        /// </summary>
        /// <returns></returns>
        public static string GetCardNo(long CardNo)
        {
            // X8 gives at least eight uppercase hex digits. The first two are dropped, the next
            // two form the first number and the last four form the second. For example, 0x00123456
            // becomes "00123456", "12" gives 18 and "3456" gives 13398.
            string hexCardNo = CardNo.ToString("X8");
            string _AB = hexCardNo.Substring(2, 6);//得到，去掉前2位的剩余部分
            string A = _AB.Substring(0, 2);//得到"AB"
            string B = _AB.Substring(2, 4);//得到"CDEF"

            string _A, _B;
            #region 转换
            _A = Convert.ToUInt32(A, 16).ToString();//转换为10进制FF->255
            _B = Convert.ToUInt32(B, 16).ToString();//转换为10进制FFFF->65535
            string _zero = string.Empty;
            // Both parts are zero-padded, the first to three digits and the second to five: 18
            // becomes "018", 5 becomes "005", and 1 becomes "00001". So the example above returns
            // "(018,13398)".
            if (_A.Length < 3)
            {
                for (int a = 0; a < (3 - _A.Length); a++)
                {
                    _zero = _zero + "0";
                }
                _A = _zero + _A;
            }
            if (_B.Length < 5)
            {
                string _Bzreo = string.Empty;
                for (int b = 0; b < (5 - _B.Length); b++)
                {
                    _Bzreo = _Bzreo + "0";
                }
                _B = _Bzreo + _B;
            }
            #endregion

            return "(" + _A + "," + _B + ")";//26键盘显示格式
        }

        /// <summary>
        /// 判断是否能ping通ip或者域名
        /// </summary>
        /// <param name="strIpOrDName"></param>
        /// <returns></returns>
        public static bool PingIpOrDomainName(string strIpOrDName)
        {
            try
            {
                Ping objPingSender = new Ping();
                PingOptions objPinOptions = new PingOptions();
                // A single echo is sent with an empty payload, DontFragment set and a 120 ms
                // timeout. Only a Success status returns true, and any exception, such as a name
                // that cannot be resolved, also returns false.
                objPinOptions.DontFragment = true;
                string data = "";
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                int intTimeout = 120;
                PingReply objPinReply = objPingSender.Send(strIpOrDName, intTimeout, buffer, objPinOptions);
                string strInfo = objPinReply.Status.ToString();

                if (strInfo == "Success")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
