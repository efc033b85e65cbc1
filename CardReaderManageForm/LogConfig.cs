/*
 * Each LogInfoSet call builds one LogInfo with a new GUID and the logged-in user's name, then
 * inserts it through LogManager; the class also exposes the assembly title and version.
 */
using System;
using System.Reflection;
using CardReaderManagerBLL;
using CardReaderManageModel;

namespace CardReaderManageForm
{
    /// <summary>
    /// 操作日志：以当前登录用户写入LogInfo
    /// </summary>
    public class LogConfig
    {
        public static string AssemblyTitle
        {
            // Reads the title attribute of the assembly that contains this class.
            get { return ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute))).Title; }
        }

        public static string AssemblyVersion
        {
            get { return AutoInfoSet.AssemblyVersion; }
        }

        public static int LogInfoSet(string logContent, string logDate, string logFunction, string logDetail)
        {
            LogInfo info = new LogInfo();
            info.LogID = Guid.NewGuid().ToString();
            info.LogContent = logContent;
            // LoginUser must already be set, so logging only works after login.
            info.LogUser = UserInfoConfig.LoginUser.UserName;
            info.LogDate = logDate;
            info.LogFunction = logFunction;
            info.LogDetail = logDetail;
            // Returns LogManager.Insert's result unchanged.
            return LogManager.Insert(info, DataConnection.sqlConn, DataConnection.oledbConn);
        }
    }
}
