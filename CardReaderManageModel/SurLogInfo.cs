/*
 * Holds one record of strings, ints and a DateTime in plain get and set properties that do no
 * validation. Strings start as null, ints as zero and SUDate as DateTime.MinValue.
 */
using System;

namespace CardReaderManageModel
{
   public  class SurLogInfo
    {
        private string _SUID;

        public string SUID
        {
            get { return _SUID; }
            set { _SUID = value; }
        }
        private DateTime _SUDate;

        public DateTime SUDate
        {
            get { return _SUDate; }
            set { _SUDate = value; }
        }
        private string _SUContent;

        public string SUContent
        {
            get { return _SUContent; }
            set { _SUContent = value; }
        }
        private string _UserID;

        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        private string _UserName;

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private string _SUType;

        public string SUType
        {
            get { return _SUType; }
            set { _SUType = value; }
        }
        /// <summary>
        /// WUserID is an int here, while PersonInfo declares it as long, so copying from there
        /// needs an explicit cast.
        /// </summary>
        private int _WUserID;

        public int WUserID
        {
            get { return _WUserID; }
            set { _WUserID = value; }
        }
        /// <summary>
        /// CVerifyType is an int here, while PersonInfo declares it as byte. Assigning from the
        /// byte is implicit, but going back needs a cast and the value must lie in 0 to 255.
        /// </summary>
        private int _CVerifyType;

        public int CVerifyType
        {
            get { return _CVerifyType; }
            set { _CVerifyType = value; }
        }
        private string _DevName;

        public string DevName
        {
            get { return _DevName; }
            set { _DevName = value; }
        }
        private string _DevID;

        public string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }
        /// <summary>
        /// IFDoor is an int, not a bool, so any int value is accepted.
        /// </summary>
        private int _IFDoor;

        public int IFDoor
        {
            get { return _IFDoor; }
            set { _IFDoor = value; }
        }
    }
}
