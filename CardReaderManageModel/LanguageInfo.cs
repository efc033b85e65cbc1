/*
 * Describes one available user-interface language: string ID, display name, file name, a sequence
 * number, a type code and a default flag. Every value passes through unchanged, so nothing here
 * ensures that only one language is marked as default. IFDefault is an int flag here, whereas
 * ServiceInfo.IFDefault is a bool.
 */
namespace CardReaderManageModel
{
    //语言信息
     public class LanguageInfo
    {
        private string _LanID;
        private string _LanName;
        private string _LanFileName;
        /// <summary>
        /// Sequence position. Sorting languages by it is left to the code that reads it.
        /// </summary>
        private int _LanSeq;
        private int _LanType;
        private int _IFDefault;
        /// <summary>
        /// 是否默认
        /// </summary>
        public int IFDefault
        {
            get{return _IFDefault;}
            set{_IFDefault=value;}
        }

        /// <summary>
        /// 语言类型
        /// </summary>
        public int LanType
        {
            get{return _LanType;}
            set{_LanType=value;}
        }

         /// <summary>
         /// 语言序列
        /// </summary>
        public int LanSeq
        {
            get{return _LanSeq;}
            set{_LanSeq=value;}
        }
         /// <summary>
         /// 语言标识
        /// </summary>
        public string LanID
        {
            get{return _LanID;}
             set{_LanID=value;}
        }

         /// <summary>
         /// 语言名称
        /// </summary>
        public string LanName
        {
            get{return _LanName;}
             set{_LanName=value;}
        }

         /// <summary>
         /// 语言文件名
        /// </summary>
        public string LanFileName
        {
            get{return _LanFileName;}
            set{_LanFileName=value;}
         }

    }
}
