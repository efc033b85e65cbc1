/*
 * Holds one operation log entry: ID, content, user, time, the function it was performed in, and a
 * detail text. Every field is a string, including LogDate, so the time is stored in whatever text
 * form the writer chose and is neither parsed nor validated here. Unlike ToolsHelper's error log,
 * which writes to a file, this class only carries values and writes nothing itself.
 */
namespace CardReaderManageModel
{
    //操作日志记录类
    public class LogInfo
    {
         private string _LogID;
        private string _LogContent;
        private string _LogUser;
        private string _LogDate;
        private string _LogFunction;
        private string _LogDetail;

        /// <summary>
        /// 详细
        /// </summary>
        public string LogDetail
        {
            get { return _LogDetail; }
            set { _LogDetail = value; }
        }

        /// <summary>
        /// 日志标识
        /// </summary>
        public string LogID
        {
            get { return _LogID; }
            set { _LogID = value; }
        }

        /// <summary>
        /// 日志内容
        /// </summary>
        public string LogContent
        {
            get { return _LogContent; }
            set { _LogContent = value; }
        }

        /// <summary>
        /// 操作用户
        /// </summary>
        public string LogUser
        {
            get { return _LogUser; }
            set { _LogUser = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string LogDate
        {
            get { return _LogDate; }
            set { _LogDate = value; }
        }

        /// <summary>
        /// 操作模板
        /// </summary>
        public string LogFunction
        {
            get { return _LogFunction; }
            set { _LogFunction = value; }
        }
    }
}
