/*
 * Describes one shift: string ID, name, colour, creator, creation date as a string, a default flag
 * and a type code. ServiceDateInfo carries the same SerID key for the shift's time segments. The
 * colour is a string, so its format is whatever the writer stored. IFDefault is a bool here, while
 * the default flag in LanguageInfo is an int.
 */
namespace CardReaderManageModel
{
     //班次信息类
    public class ServiceInfo
    {
        private string _SerID;
        private string _SerName;
        private string _SerColor;
        private string _CreatePer;
        private string _CreateDate;
        private bool _IFDefault;
        private int _SerType;

        /// <summary>
        /// 类型
        /// </summary>
        public int SerType
        {
            // Int code with no defined values in this class. Any integer is accepted.
            get { return _SerType; }
            set { _SerType = value; }
        }

        /// <summary>
        /// 是否默认
        /// </summary>
        public bool IFDefault
        {
            get { return _IFDefault; }
            set { _IFDefault = value; }
        }

        //定义创建日期标识
        public string CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        //定义创建人标识
        public string CreatePer
        {
            get { return _CreatePer; }
            set { _CreatePer = value; }
        }

        //定义班次颜色标识
        public string SerColor
        {
            get { return _SerColor; }
            set { _SerColor = value; }
        }

        //定义班次名称标识
        public string SerName
        {
            get { return _SerName; }
            set { _SerName = value; }
        }

        //定义班次标识
        public string SerID
        {
            get { return _SerID; }
            set { _SerID = value; }
        }
    }
}
