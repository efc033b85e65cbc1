/*
 * Static helpers for MD5 hashing, writing temp files, checking input, date arithmetic, converting
 * between images and bytes, formatting card numbers, ping checks and role-based limits on the UI.
 * Most methods stand alone and keep no state. GetWeekName and GetWeeksOfDate share the numbering 0
 * for Sunday through 6 for Saturday. The permission part has two entry points. Permission reads
 * one row for the current role and this form, then disables tagged controls through
 * ControlPermission. TopPermission reads a list of denied tags and hides or removes matching
 * controls, menu items and tree nodes through ResIsNull and its recursive helpers. Both use
 * UserInfoConfig.RoleID and the connections held in DataConnection.
 */
using CardReaderManagerBLL;
using CardReaderManageModel;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
namespace CardReaderManageForm
{
    public static class Tools
    {
        /// <summary>
        /// 得到MD5加密字符串
        /// </summary>
        /// <param name="sourceString">明文</param>
        /// <param name="codeName">编码(ANSI,Unicode,ASCII)</param>
        /// <returns>密文</returns>
        public static string GetMD5(string sourceString, string codeName)
        {
            // The digest is always 16 bytes. codeName is resolved by Encoding.GetEncoding, so an
            // unknown encoding name throws before any hashing.
            var md5 = MD5.Create();
            byte[] hashVal = md5.ComputeHash(Encoding.GetEncoding(codeName).GetBytes(sourceString));
            var sb = new StringBuilder();
            for (int i = 0; i < hashVal.Length; i++)
            {
                // Each byte is written as lowercase hex without zero padding: 0xFF gives "ff" but
                // 0x0A gives "a", so the result can be shorter than 32 characters.
                sb.Append(hashVal[i].ToString("x"));
            }
            return sb.ToString();
        }
        #region 写文件到临时文件夹返回文件路径
        //写文件到临时文件夹返回文件路径
        public static string writeFileToTemp(Byte[] bytes, string fileName)
        {
            // The folder sits under the process's current directory, not the executable's folder,
            // and is created on first use.
            string filePath = System.Environment.CurrentDirectory + "\\temp\\";
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            string filefullName = filePath + fileName;
            byte[] b = bytes;
            // FileMode.Create overwrites an existing file of the same name, so two writes under
            // one name keep only the last bytes.
            FileStream fs = new FileStream(filefullName, FileMode.Create);
            BinaryWriter w = new BinaryWriter(fs);
            w.Write(b);
            w.Close();
            fs.Close();
            // The file is written and closed before the path is returned, so a caller can open it
            // at once.
            return filefullName;
        }
        #endregion

        //判断一个字符串是否为合法IP
        public  static bool IPCheck(string IP)
        {
            string temp = "^((0|(?:[1-9]\\d{0,1})|(?:1\\d{2})|(?:2[0-4]\\d)|(?:25[0-5]))\\.){3}((?:[1-9]\\d{0,1})|(?:1\\d{2})|(?:2[0-4]\\d)|(?:25[0-5]))$";
            return Regex.IsMatch(IP, temp);
        }

        #region 是否是数字
        /// <summary>
        /// 检测文本框的值是否是数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNum(string str)
        {
            // Accepts an optional leading minus, at least one digit, then an optional dot and
            // digits. "-12.5" and "12." match; ".5", "+3" and "1e3" do not. A null str makes
            // IsMatch throw.
            Regex re = new Regex(@"^[-]?\d+[.]?\d*$");
            return re.IsMatch(str);
        }
        #endregion        

        #region 考勤设置 得到所用的分钟数
        //得到所用的分钟数
        public static int GetTimeNum(DateTime startTime, DateTime endTime)
        {
            // Only the Hours and Minutes parts of startTime - endTime are used, so whole days are
            // dropped. Start 10:30 and end 08:15 give 2*60+15 = 135, and a 26-hour gap gives 120.
            // If startTime is earlier, both parts are negative: 08:00 minus 09:30 gives -90.
            return ((startTime - endTime).Hours * 60 + (startTime - endTime).Minutes);

        }

        #endregion

        #region 考勤设置 得到所用的天数
        //得到所用的天数
        public static double GetDayNum(DateTime startTime, DateTime endTime)
        {
            // Minutes and seconds are ignored; only whole hours feed the fraction of a day.
            double hour = ((startTime - endTime).Hours);
            double d = hour / 24;
            // The hour fraction is rounded to one decimal by formatting and parsing back. 1 day 5
            // hours gives 5/24 = 0.208, then "0.2", then 1.2; 2 days 12 hours gives 2.5. Both
            // steps use the current culture, so the round trip stays consistent.
            return (startTime - endTime).Days + Convert.ToDouble(d.ToString("0.0"));

        }

        #endregion

        #region 得到周几的名称
        public static string GetWeekName(int weekNo)
        {
            string name = string.Empty;
            // Numbers follow DayOfWeek, the values GetWeeksOfDate returns. Any value outside 0-6
            // leaves the empty string. Names come localized through LanguageSet.GetLanName.
            switch (weekNo)
            {
                case 0:
                    name = CardReaderManageForm.LanguageSet.GetLanName("Sunday");
                    break;
                case 1:
                    name = CardReaderManageForm.LanguageSet.GetLanName("Monday");
                    break;
                case 2:
                    name = CardReaderManageForm.LanguageSet.GetLanName("Tuesday");
                    break;
                case 3:
                    name = CardReaderManageForm.LanguageSet.GetLanName("Wednesday");
                    break;
                case 4:
                    name = CardReaderManageForm.LanguageSet.GetLanName("Thursday");
                    break;
                case 5:
                    name = CardReaderManageForm.LanguageSet.GetLanName("Friday");
                    break;
                case 6:
                    name = CardReaderManageForm.LanguageSet.GetLanName("Saturday");
                    break;
            }
            return name;

        }
        #endregion

        #region Image转Byte[]
        /// <summary>
        /// Image转Byte[]
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static Byte[] ImageToBytes(Image image)
        {
            // RawFormat is compared by Equals. A Bitmap created in memory, not loaded from data,
            // reports MemoryBmp and so falls to the PNG branch.
            System.Drawing.Imaging.ImageFormat format = image.RawFormat;
            using (MemoryStream ms = new MemoryStream())
            {
                // JPEG, PNG, BMP, GIF and icon sources are written as they are. Any other RawFormat
                // is saved as PNG.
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
                // The buffer is sized from the stream length after saving, so it holds exactly the
                // encoded image.
                byte[] buffer = new byte[ms.Length];
                //Image.Save()会改变MemoryStream的Position，需要重新Seek到Begin
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(buffer, 0, buffer.Length);
                return buffer;
            }
        }
        #endregion

        #region Byte[]转Image
        /// <summary>
        /// Byte[]转Image
        /// </summary> 
        public static Image BytesToImage(byte[] buffer)
        {
            try
            {
                // The stream is not disposed. Image.FromStream needs its stream open for the
                // image's lifetime, so closing it here could break later drawing or saving.
                MemoryStream ms = new MemoryStream(buffer);
                Image image = System.Drawing.Image.FromStream(ms);
                return image;
            }
            catch (Exception)
            {
                // Any failure, such as a null or empty buffer or bytes that are not an image,
                // returns the nullUser resource image instead of throwing.
                return Properties.Resources.nullUser;
            }
        }
        #endregion

        #region 得到窗口的串口
        /// <summary>
        /// 得到窗口的串口
        /// </summary>
        /// <returns></returns>
        public static string[] GetComList()
        {
            // Returns the serial port names the system reports, or an empty array when there are
            // none.
            return System.IO.Ports.SerialPort.GetPortNames();
        }
        #endregion

        #region 某一天是星期几
        /// <summary>
        /// 得到某一天是星期几
        /// </summary>
        /// <returns></returns>
        public static int GetWeeksOfDate(int year,int month,int day)
        {
            // Invalid combinations, such as month 13 or day 31 in a 30-day month, throw
            // ArgumentOutOfRangeException.
            DateTime dt = new DateTime(year,month,day);
            DayOfWeek weekNum = dt.DayOfWeek;
            // The DayOfWeek value converts to 0 for Sunday through 6 for Saturday, the numbering
            // GetWeekName expects.
            int s = Convert.ToInt32(weekNum);
            return s;
        }

        #endregion

        #region 某一年某一月总共有多少天
        /// <summary>
        /// 得到某一年某一月总共有多少天
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static int GetDaysOfMonth(int year, int month)
        {
            DateTime dt = new DateTime(year,month,1);
            // Going from the 1st to the 1st of the next month and back one day lands on the last
            // day. Month 2 of a leap year gives 29; month 12 rolls into the next year's January
            // and back to 31.
            return dt.AddMonths(1).AddDays(-1).Day;
        }
        #endregion

        #region 某一年某一月某一日所在月的总共有多少天
        /// <summary>
        /// 得到某一年某一月总共有多少天
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static int GetDaysOfMonth(int year, int month, int day)
        {
            DateTime dt = new DateTime(year, month, day);
            // AddDays(1 - dt.Day) first moves back to the 1st; day 17 moves back 16 days. Then the
            // same next-month-minus-one-day step applies, so day only has to form a valid date.
            return dt.AddDays(1 - dt.Day).AddMonths(1).AddDays(-1).Day;
        }
        #endregion

        #region 所有固件文件
        public static void GetFiles(DirectoryInfo directory, string pattern, ref string result)
        {
            try
            {
                if (directory.Exists || pattern.Trim() != string.Empty)
                {
                    // Files of the current folder are added before its subfolders are visited, so
                    // a parent's paths always come before its children's.
                    FileInfo[] filesCurrent = directory.GetFiles(pattern);
                    foreach (FileInfo file in filesCurrent)
                    {
                        // Every path is followed by ";", so a non-empty result ends with ";".
                        result += file.FullName.ToString() + ";";
                    }
                    DirectoryInfo[] dirs = directory.GetDirectories();

                    foreach (DirectoryInfo subDir in dirs)
                    {
                        // Each recursive call has its own try. An error in one subfolder is logged
                        // there, and the remaining sibling folders are still listed.
                        GetFiles(subDir, pattern, ref result);
                    }
                }
            }
            catch(Exception e)
            {
                // Errors are logged, not rethrown, so result keeps every path appended before the
                // failure.
                ToolsHelper.ErorrLogSet(e, "Tools.GetFiles(DirectoryInfo,string,ref string)", DateTime.Now, "文件目录获取");
            }

        }
        #endregion

        #region 返回卡号
        /// <summary>
        /// 在卡号为long型数据得到
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public static string GetCardNo(Int64 CardNo)
        {
            // X8 gives at least eight uppercase hex digits. The slice below takes characters 2-7,
            // which for values up to 0xFFFFFFFF are the low three bytes. Larger or negative values
            // give a longer string, and the slice still counts from its left end.
            string cardtoHex = CardNo.ToString("X8");


            string HID = cardtoHex.Substring(2, 6);
            string HID_1 = HID.Substring(0, 2);
            // Example: 0x00AB1234 gives "00AB1234", then "AB1234", split into "AB" and "1234".
            string HID_2 = HID.Substring(2, 4);

            // Continuing the example, AB is 171 and 1234 is 4660.
            string HID_1to10 = (Convert.ToUInt32(HID_1, 16)).ToString();
            string HID_2to10 = (Convert.ToUInt32(HID_2, 16)).ToString();
            // Padding to 3 and 5 digits fits the largest values, FF = 255 and FFFF = 65535, so no
            // digits are ever cut.
            if (HID_1to10.Length < 3)
            {
                string temp = string.Empty;
                for (int i = 0; i < 3 - HID_1to10.Length; i++)
                {
                    temp += "0";
                }
                HID_1to10 = temp + HID_1to10;
            }
            if (HID_2to10.Length < 5)
            {
                string temp = string.Empty;
                for (int i = 0; i < 5 - HID_2to10.Length; i++)
                {
                    temp += "0";
                }
                HID_2to10 = temp + HID_2to10;
            }
            // The example returns "(171,04660)".
            return "(" + HID_1to10 + "," + HID_2to10 + ")";
        }
        #endregion           

        #region 判断网络是否畅通
        /// <summary>
        /// 判断网络是否畅通
        /// </summary>
        /// <param name="strIpOrDName"></param>
        /// <returns></returns>
        public static bool PingIpOrDomainName(string strIpOrDName)
        {
            try
            {
                Ping objPingSender = new Ping();
                PingOptions objPinOptions = new PingOptions();
                objPinOptions.DontFragment = true;
                string data = "";
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                // The timeout is 120 ms and the payload is empty, so a reachable but slow host can
                // time out and give false.
                int intTimeout = 120;
                PingReply objPinReply = objPingSender.Send(strIpOrDName, intTimeout, buffer, objPinOptions);
                string strInfo = objPinReply.Status.ToString();
                // Only IPStatus.Success counts. Any other status, and any exception such as an
                // unresolvable host name, gives false.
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


        #endregion

        #region AU权限绑定
        /// <summary>
        /// AU权限绑定
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static void Permission(System.Windows.Forms.Form form)
        {
            // form.Tag is the permission key for this form, so a null Tag throws here.
            var dt = RoleInfoManager.GetRoleAutByRoleIDAndAutTag(UserInfoConfig.RoleID, form.Tag.ToString(), DataConnection.sqlConn, DataConnection.oledbConn);
            if (dt.Rows.Count > 0)//控制权限
            {
                // Only the first row is read. With no rows the form is left as designed.
                var SeeRes = Convert.ToBoolean(dt.Rows[0]["SeeRes"]);
                var ControlRes = Convert.ToBoolean(dt.Rows[0]["ControlRes"]);
                // Controls are only ever disabled, never re-enabled, so a later call with broader
                // rights does not restore them.
                ControlPermission(form.Controls, SeeRes, ControlRes);

            }
        }
        #endregion
        public static void TopPermission(System.Windows.Forms.Form form)
        {
            // Each returned row's AuTag names an element to hide or remove. An empty table leaves
            // the form unchanged.
            var dt = RoleInfoManager.GetAuTagByRoleID(UserInfoConfig.RoleID, DataConnection.sqlConn, DataConnection.oledbConn);
            ResIsNull(dt, form.Controls);
        }
        #region 查询权限
        /// <summary>
        /// Disables every tagged control or tool-strip item whose tag is not Clear, Search, Export,
        /// Print or Cancel, but only when the role may see and may not control. A control with a
        /// qualifying tag is disabled and not descended into; untagged or exempt controls are
        /// searched recursively.
        /// </summary>
        private static void ControlPermission(System.Windows.Forms.Control.ControlCollection cons, bool SeeRes, bool ControlRes)
        {
            foreach (System.Windows.Forms.Control item in cons)
            {

                // MenuStrip and StatusStrip also derive from ToolStrip and take this branch. Only
                // top-level items are checked, not their drop-downs, and the strip's own Tag is
                // skipped by continue.
                if (item is ToolStrip)
                {
                    foreach (var tsitem in ((ToolStrip)item).Items)
                    {
                        //如果权限的标识存在,并不为空
                        if (((ToolStripItem)tsitem).Tag != null && !string.IsNullOrEmpty(((ToolStripItem)tsitem).Tag.ToString()) && ((ToolStripItem)tsitem).Tag.ToString() != "Clear" && ((ToolStripItem)tsitem).Tag.ToString() != "Search" && ((ToolStripItem)tsitem).Tag.ToString() != "Export" && ((ToolStripItem)tsitem).Tag.ToString() != "Print" && ((ToolStripItem)tsitem).Tag.ToString() != "Cancel")
                        {

                            if (SeeRes && !ControlRes) ((ToolStripItem)tsitem).Enabled = false;
                        }
                    }
                    continue;
                }
                //如果权限的标识存在,并不为空
                if (item.Tag != null && !string.IsNullOrEmpty(item.Tag.ToString()) && item.Tag.ToString() != "Clear" && item.Tag.ToString() != "Search" && item.Tag.ToString() != "Export" && item.Tag.ToString() != "Print" && item.Tag.ToString() != "Cancel")
                {

                    if (SeeRes && !ControlRes) item.Enabled = false;


                }
                else
                {
                    ControlPermission(item.Controls, SeeRes, ControlRes);
                }

            }
        }
        #endregion

        #region 权限判断
        /// <summary>
        /// 权限判断
        /// </summary>
        /// <param name="cons"></param>
        /// <param name="dt"></param>
        private static void ResIsNull(DataTable dt, System.Windows.Forms.Control.ControlCollection cons)
        {
            // Each control is compared with every denied tag. Hiding a matching control also hides
            // all its children.
            foreach (Control item in cons)
            {
                // TreeView, MenuStrip and ToolStrip each have a branch ending in continue, so
                // their own Tag is never compared and their child controls are not walked.
                if (item is TreeView)
                {
                    // Nodes are copied into an ArrayList first, so Remove can run without
                    // disturbing the iteration.
                    foreach (var tnitem in new System.Collections.ArrayList(((TreeView)item).Nodes))
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            //如果是某一节点级全部节点都没权限节点删除
                            if ((((TreeNode)tnitem).Tag == null ? string.Empty : ((TreeNode)tnitem).Tag.ToString()) == row["AuTag"].ToString()) ((TreeNode)tnitem).Remove(); else removNode(((TreeNode)tnitem), row["AuTag"].ToString());
                        }
                    }
                    continue;
                }
                // This test must stay before the ToolStrip test. A MenuStrip is also a ToolStrip
                // and would otherwise take the ToolStrip path.
                if (item is MenuStrip)
                {
                    // Each top-level item is cast to ToolStripMenuItem, so the strip is expected
                    // to hold only menu items at its top level.
                    foreach (var tnitem in ((MenuStrip)item).Items)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            //如果没权限的节点不显示
                            if ((((ToolStripMenuItem)tnitem).Tag == null ? string.Empty : ((ToolStripMenuItem)tnitem).Tag.ToString()) == row["AuTag"].ToString()) ((ToolStripMenuItem)tnitem).Visible = false; else MenupBind(((ToolStripMenuItem)tnitem), row["AuTag"].ToString());
                        }

                    }
                    continue;
                }
                if (item is ToolStrip)
                {
                    // Non-matching items go to MenupBinds, which searches the drop-down lists of
                    // drop-down buttons.
                    foreach (var tnitem in ((ToolStrip)item).Items)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            //如果没权限的节点不显示
                            if ((((ToolStripItem)tnitem).Tag == null ? string.Empty : ((ToolStripItem)tnitem).Tag.ToString()) == row["AuTag"].ToString()) ((ToolStripItem)tnitem).Visible = false; else MenupBinds(((ToolStripItem)tnitem), row["AuTag"].ToString());
                        }

                    }
                    continue;
                }
                // For each row that does not match this control, its children are walked again, so
                // children are visited once per non-matching row.
                foreach (DataRow row in dt.Rows)
                {
                    //如果没权限的节点不显示
                    if ((item.Tag == null ? string.Empty : item.Tag.ToString()) == row["AuTag"].ToString()) item.Visible = false;

                    else ResIsNull(dt, item.Controls);
                }
            }
        }
        /// <summary>
        /// treeView Node递归
        /// </summary>
        /// <param name="tn"></param>
        private static void removNode(TreeNode tn, string autag)
        {
            // The child list is copied so matching nodes can be removed during the loop. A removed
            // node takes its whole subtree with it; only non-matching nodes are searched further.
            foreach (var tnitem in new System.Collections.ArrayList(tn.Nodes))
            {
                if (((TreeNode)tnitem) != null)
                {
                    if ((((TreeNode)tnitem).Tag == null ? string.Empty : ((TreeNode)tnitem).Tag.ToString()) == autag) ((TreeNode)tnitem).Remove(); else removNode((TreeNode)tnitem, autag);
                }
            }
        }
        /// <summary>
        /// 菜单循环
        /// </summary>
        /// <param name="tm"></param>
        private static void MenupBind(ToolStripMenuItem tm, string autag)
        {

            // Drop-down entries that are not ToolStripMenuItem, such as separators, are skipped.
            foreach (var dditem in tm.DropDownItems)
            {
                // Hiding a matching item hides its whole submenu; only non-matching items are
                // descended into.
                if (!(dditem is ToolStripMenuItem)) continue;
                //如果没权限的节点不显示
                if ((((ToolStripMenuItem)dditem).Tag == null ? string.Empty : ((ToolStripMenuItem)dditem).Tag.ToString()) == autag) ((ToolStripMenuItem)dditem).Visible = false; else MenupBind(((ToolStripMenuItem)dditem), autag);
            }

        }
        private static void MenupBinds(ToolStripItem tm, string autag)
        {
            try
            {
                // Non-separator items are cast to ToolStripDropDownButton. Any other type, such as
                // a ToolStripButton or ToolStripSplitButton, makes the cast throw, and the empty
                // catch leaves that item unchanged.
                if (!(tm is ToolStripSeparator))
                {
                    foreach (var dditem in ((ToolStripDropDownButton)tm).DropDownItems)
                    {
                        if (!(dditem is ToolStripMenuItem)) continue;
                        //如果没权限的节点不显示
                        if ((((ToolStripMenuItem)dditem).Tag == null ? string.Empty : ((ToolStripMenuItem)dditem).Tag.ToString()) == autag) ((ToolStripMenuItem)dditem).Visible = false; else MenupBind(((ToolStripMenuItem)dditem), autag);
                    }
                }
                else
                {
                    // A separator has no drop-down, so only its own Tag is compared. The caller
                    // has already compared the Tag of non-separator items.
                    if ((tm.Tag == null ? string.Empty : tm.Tag.ToString()) == autag)
                    {
                        tm.Visible = false;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

    }
}
