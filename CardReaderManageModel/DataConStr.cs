namespace CardReaderManageModel
{
    /// <summary>
    /// All three settings are static. Building an instance only overwrites them, so the last
    /// constructor call wins for every caller.
    /// </summary>
    public class DataConStr
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        public static string ConnString { get; set; }

        /// <summary>
        /// 数据库类型（sql，access）
        /// </summary>
        public static string LinkType { get; set; }

        /// <summary>
        /// access数据库对应的数据库文件路径
        /// </summary>
        public static string DataFile { get; set; }

        /// <summary>
        /// 数据库连接对象初始化方法
        /// </summary>
        /// <param name="connString"> </param>
        /// <param name="linktype"></param>
        /// <param name="dataFile"></param>
        public DataConStr(string connString,string linktype,string dataFile)
        {
            // No value is checked, so null or empty strings are stored as given.
            ConnString = connString;   //连接数据库字符串
            LinkType = linktype;       //数据库类型
            DataFile = dataFile;       //数据库文件路径
        }
    }
}
