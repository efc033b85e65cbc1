/*
 * Records one database upgrade step: an integer ID, the database version it belongs to, the
 * upgrade content and a remark, a database type code, and the upgrade date. The date is kept as a
 * string rather than a DateTime, so its format is whatever the writer used, and ordering by it
 * compares text, not time.
 */
namespace CardReaderManageModel
{
    //数据库升级信息
     public class DataUpdateInfo
    {
        private int _DUID;
        private int _DataVer;
        private string _DUContent;
        private string _Remark;
        /// <summary>
        /// Integer type code. How codes map to database kinds is not defined in this class.
        /// </summary>
        private int _DataType;
        private string _DUDate;

        /// <summary>
        /// 数据升级信息标识
        /// </summary>
        public int DUID
        {
            get{return _DUID;}
            set{_DUID = value;}
        }

        /// <summary>
        /// 数据库版本
        /// </summary>
        public int DataVer
        {
            get{return _DataVer;}
            set{_DataVer = value;}
        }

         /// <summary>
         /// 升级信息
        /// </summary>
        public string DUContent
        {
            get{return _DUContent;}
            set{_DUContent = value;}
        }

        /// <summary>
        /// 升级信息备注
        /// </summary>
        public string Remark
        {
            get{return _Remark;}
            set{_Remark = value;}
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public int DataType
        {
            get{return _DataType;}
             set{_DataType=value;}
        }

         /// <summary>
         /// 升级日期
        /// </summary>
        public string DUDate
        {
            get{return _DUDate;}
            set{_DUDate=value;}
        }

    }
}
