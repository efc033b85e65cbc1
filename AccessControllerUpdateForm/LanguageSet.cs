/*
 * Loads a language file from the Language folder under the startup path into a static table of
 * code/text pairs, and reads an optional FontStyle element into lanFont. SetFormLan then walks a
 * form's control tree: for each control, tree node, menu item and tab page with a Tag, it replaces
 * the Text with the translation found by GetLanName. LanguageInfoSet must run before SetFormLan or
 * GetLanName, because until then LanguageTab is null and every lookup returns an empty string.
 * SetLanguageFile records the chosen file name in Language.ini. Errors are appended to LogErr.ini
 * in the startup folder and, except in SetLanguageFile, swallowed.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Drawing;

namespace AccessControllerUpdateForm
{
    public class LanguageSet
    {
        /// <summary>
        /// 储存当前系统使用语言内容
        /// </summary>
        public static DataTable LanguageTab { get; set; }

        /// <summary>
        /// 储存当前系统使用的语言类型
        /// </summary>
        public static string LanguageType { get; set; }

        /// <summary>
        /// 字体样式
        /// </summary>
        public static Font lanFont { get; set; }

        /// <summary>
        /// 系统语言类型设置
        /// </summary>
        /// <param name="langguageFile">系统语言文件</param>
        public static void LanguageInfoSet(string langguageFile)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The file must sit in the Language subfolder of the startup folder. If the load
                // fails here, the error is logged and LanguageTab and LanguageType keep their
                // earlier values, because both are assigned after this line.
                doc.Load(Application.StartupPath + "\\Language\\" + langguageFile);
                XmlElement root = doc.DocumentElement;
                LanguageType = langguageFile;
                // A new table replaces the old one on every call, so switching language discards
                // all earlier rows rather than merging with them.
                LanguageTab = new DataTable();
                LanguageTab.Columns.Add("LanCod", Type.GetType("System.String"));//code
                LanguageTab.Columns.Add("LanContent", Type.GetType("System.String"));//内容
                // Each direct child of the root other than FontStyle is treated as a group, and
                // the group's own name is not stored. Each child element of the group becomes one
                // row, with the element name as the code and the inner text as the translation:
                // <Menu><Save>Save file</Save></Menu> adds ("Save", "Save file").
                foreach (XmlNode eon in root.ChildNodes)
                {
                    if (eon.Name == "FontStyle")
                    {
                        XmlNodeList usbList = root.GetElementsByTagName("FontStyle");
                        // FontStyle needs Font, Size, Bold and Italic children. If one is missing,
                        // SelectSingleNode returns null, and the exception ends the whole load in
                        // the catch, keeping only the rows read so far. Size is parsed with the
                        // current culture's number format.
                        string font = eon.SelectSingleNode("./Font").InnerText;//字体名称
                        float size = float.Parse(eon.SelectSingleNode("./Size").InnerText);//字体大小
                        FontStyle style;
                        // The flags map as follows: Bold and Italic both true gives Bold|Italic,
                        // Italic alone gives Italic, and every other combination gives Bold.
                        if (Convert.ToBoolean(eon.SelectSingleNode("./Bold").InnerText) && Convert.ToBoolean(eon.SelectSingleNode("./Italic").InnerText))
                        {
                            style = FontStyle.Bold | FontStyle.Italic;
                        }
                        else if (Convert.ToBoolean(eon.SelectSingleNode("./Italic").InnerText))
                        {
                            style = FontStyle.Italic;
                        }
                        else
                        {
                            style = FontStyle.Bold;
                        }
                        // lanFont is set only here, so a file without a FontStyle element leaves
                        // it at its previous value, which is null before any successful load.
                        lanFont = new Font(font, size, style);
                        // Skipping the generic branch keeps the font settings out of the
                        // translation rows.
                        continue;
                    }
                    foreach (XmlNode node in eon.ChildNodes)
                    {
                        DataRow dr = LanguageTab.NewRow();
                        dr["LanCod"] = node.Name;
                        dr["LanContent"] = node.InnerText;
                        LanguageTab.Rows.Add(dr);
                    }
                }
            }
            catch (Exception errors)
            {
                // The failure is logged and swallowed, so a caller can only tell a failed load by
                // the state of LanguageTab.
                LanguageSet.ErorrLogSet(errors, "LanguageSet.LanguageInfoSet(string)", DateTime.Now, "系统语言配置");
            }

        }

        /// <summary>
        /// 配置本地文件
        /// </summary>
        /// <param name="fileName"></param>
        public static void SetLanguageFile(string fileName)
        {
            try
            {
                string path = Application.StartupPath + "\\Language\\Language.ini";
                // The whole file is overwritten with a single line of the form
                // "#Language:<fileName>".
                string fileWrite = "#Language:" + fileName;
                File.WriteAllText(path, fileWrite);
            }
            catch (Exception errors)
            {
                LanguageSet.ErorrLogSet(errors, "LanugageSet.SetLanguageFile(string)", DateTime.Now, "本地语言配置");
                // Unlike the other methods in this class, this one rethrows after logging, so the
                // caller sees the failure.
                throw;
            }
        }

        /// <summary>
        /// 设置窗体语言
        /// </summary>
        /// <param name="fromName"></param>
        public static void SetFormLan(Form fromName)
        {
            try
            {
                // The form's Tag holds the code for its caption. A null Tag throws here; the error
                // is logged, and none of the form's controls are translated.
                fromName.Text = GetLanName(fromName.Tag.ToString());
                ResIsNull(fromName.Controls);
            }
            catch (Exception errors)
            {
                LanguageSet.ErorrLogSet(errors, "LanguageSet.SetFormLan(Form)", DateTime.Now, "系统语言配置");
            }
        }

        /// <summary>
        /// 将控件进行循环检测，直接语言翻译
        /// </summary>
        /// <param name="cons"></param>
        private static void ResIsNull(Control.ControlCollection cons)
        {
            try
            {
                // Each control is checked against TreeView, MenuStrip, ToolStrip and TabControl in
                // that order. These four types skip the generic Text/Tag step below. MenuStrip
                // derives from ToolStrip, so it has to be tested first.
                foreach (Control cc in cons)
                {
                    if (cc is TreeView)
                    {
                        foreach (TreeNode node in (cc as TreeView).Nodes)
                        {
                            if (node.Tag != null)
                            {
                                node.Text = GetLanName(node.Tag.ToString());
                            }
                            // The child nodes of every root node are walked, whether or not the
                            // root itself has a Tag.
                            LanguageNode(node);
                        }
                        continue;
                    }
                    if (cc is MenuStrip)
                    {
                        foreach (ToolStripMenuItem oc in (cc as MenuStrip).Items)
                        {
                            if (oc.Tag != null)
                            {
                                oc.Text = GetLanName(oc.Tag.ToString());
                            }
                            MenupBind(oc);
                        }
                        continue;
                    }
                    if (cc is ToolStrip)
                    {
                        foreach (ToolStripItem ts in (cc as ToolStrip).Items)
                        {
                            if (ts.Tag != null)
                            {
                                ts.Text = GetLanName(ts.Tag.ToString());
                            }

                            // Only drop-down buttons have their sub-items walked. Other items,
                            // such as plain buttons and labels, get only their own Text.
                            if (ts is ToolStripDropDownButton)
                            {
                                MenupToolStrip(ts);
                            }
                        }
                        continue;
                    }
                    if (cc is TabControl)
                    {
                        foreach (TabPage tp in (cc as TabControl).TabPages)
                        {
                            if (tp.Tag != null)
                            {
                                tp.Text = GetLanName(tp.Tag.ToString());
                            }
                            // Tab pages are walked with the same rules as the form's own controls.
                            ResIsNull(tp.Controls);
                        }
                        continue;
                    }
                    // A control whose text is exactly "*" or "-" is left alone: it is neither
                    // translated nor descended into.
                    if (cc.Text != "*" && cc.Text != "-")
                    {
                        if (cc.Tag != null)
                        {
                            // A Tag whose code is not in the table sets Text to an empty string,
                            // so every tagged control needs a row in the language file.
                            cc.Text = GetLanName(cc.Tag.ToString());
                        }
                        // Only Panel, GroupBox and SplitContainer are entered. Children of other
                        // containers are not translated here.
                        if (cc is Panel || cc is GroupBox || cc is SplitContainer)
                        {
                            // Recursion follows the same rules at any depth of nested panels,
                            // group boxes and split containers.
                            ResIsNull(cc.Controls);
                        }
                    }
                }
            }
            catch (Exception errors)
            {
                // Each recursive call has its own catch, so an exception ends only the rest of
                // this collection. The calling level goes on with its remaining controls.
                LanguageSet.ErorrLogSet(errors, "LanguageSet.ResIsNull(Control.ControlCollection)", DateTime.Now, "界面语言处理方法");
            }
        }

        /// <summary>
        /// 绑定树状节点名称
        /// </summary>
        /// <param name="tn"></param>
        private static void LanguageNode(TreeNode tn)
        {
            try
            {
                // The walk is depth-first, so every descendant is visited however deep the tree
                // is.
                foreach (TreeNode node in tn.Nodes)
                {
                    if (node.Tag != null)
                    {
                        node.Text = GetLanName(node.Tag.ToString());
                    }
                    LanguageNode(node);
                }
            }
            catch (Exception errors)
            {
                LanguageSet.ErorrLogSet(errors, "LanguageSet.LanguageNode(TreeNode)", DateTime.Now, "系统语言配置");
            }
        }

        /// <summary>
        /// For ToolStripMenuItem
        /// </summary>
        /// <param name="tm"></param>
        private static void MenupBind(ToolStripMenuItem tm)
        {
            try
            {
                // Only ToolStripMenuItem entries are translated. Any other item type, such as a
                // separator, is skipped.
                foreach (ToolStripItem item in tm.DropDownItems)
                {
                    ToolStripMenuItem toolItem = item as ToolStripMenuItem;
                    if (toolItem == null) continue;
                    if (toolItem.Tag != null)
                    {
                        toolItem.Text = GetLanName(toolItem.Tag.ToString());
                    }
                    // The recursion translates menus of any depth below this item.
                    MenupBind(toolItem);
                }
            }
            catch (Exception errors)
            {
                LanguageSet.ErorrLogSet(errors, "LanguageSet.MenupBind(ToolStripMenuItem)", DateTime.Now, "系统语言配置");
            }
        }

        /// <summary>
        /// ToolStripItem
        /// </summary>
        /// <param name="tm"></param>
        private static void MenupToolStrip(ToolStripItem tm)
        {
            try
            {
                // A non-separator item is treated as a ToolStripDropDownButton, and its drop-down
                // entries are walked. A separator only gets its own Text.
                if (!(tm is ToolStripSeparator))
                {
                    for (int itemIndex = 0; itemIndex < (tm as ToolStripDropDownButton).DropDownItems.Count; itemIndex++)
                    {
                        // Separators in the drop-down are skipped. Every other entry gets its
                        // Text, and its own sub-menus are then handled by MenupBind.
                        if (!((tm as ToolStripDropDownButton).DropDownItems[itemIndex] is ToolStripSeparator))
                        {
                            ToolStripItem toolItem = (tm as ToolStripDropDownButton).DropDownItems[itemIndex];
                            if (toolItem.Tag != null)
                            {
                                toolItem.Text = GetLanName(toolItem.Tag.ToString());
                            }
                            MenupBind(toolItem as ToolStripMenuItem);
                        }
                    }
                }
                else if (tm.Tag != null)
                {
                    tm.Text = GetLanName(tm.Tag.ToString());
                }
            }
            catch (Exception errors)
            {
                LanguageSet.ErorrLogSet(errors, "LanguageSet.MenupToolStrip(ToolStripItem)", DateTime.Now, "系统语言配置");
            }
        }

        /// <summary>
        /// 获取语言标签对应的翻译
        /// </summary>
        /// <param name="lanName">语言缩写代码</param>
        /// <returns></returns>
        public static string GetLanName(string lanName)
        {
            try
            {
                if (LanguageTab != null)
                {
                    // The lookup is an exact, case-sensitive match on LanCod. If codes are
                    // duplicated, the earliest row, which is the first in file order, wins. An
                    // unknown code or an unloaded table gives an empty string, never null.
                    if (LanguageTab.AsEnumerable().Where(lt => lt["LanCod"].ToString().Equals(lanName)).Select(lt => lt["LanContent"].ToString()).Count() >= 1)
                    {
                        return LanguageTab.AsEnumerable().Where(lt => lt["LanCod"].ToString().Equals(lanName)).Select(lt => lt["LanContent"].ToString()).First();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception errors)
            {
                LanguageSet.ErorrLogSet(errors, "LanguageSet.GetLanName(string)", DateTime.Now, "获取语言翻译内容");
                // A failed lookup also yields an empty string, so callers never receive null from
                // this method.
                return string.Empty;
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
            // The log file is opened in append mode and created if missing. Exceptions raised
            // while writing it are not caught here, so they escape the catch block that called
            // this method.
            using (StreamWriter sw = new StreamWriter(file, true))
            {
                // Each entry records the time, method name, exception type, message, stack trace
                // and task description, with separator lines before and after.
                string log = string.Format("出现应用程序未处理异常：{0}\r\n 异常位置：{1}\r\n异常类型：{2}\r\n异常消息：{3}\r\n异常信息：{4}\r\n执行内容:{5}\r\n",
              logDate.ToString(), methodName, errors.GetType().Name, errors.Message, errors.StackTrace, setContent
              );
                sw.WriteLine("=========================================================\r\n");
                sw.WriteLine(log);
                sw.WriteLine("=========================================================\r\n");
                sw.Close();
            }
        }
    }
}
