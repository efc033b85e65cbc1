/*
 * Holds one record as mutable get and set properties with private backing fields and no
 * validation. It mixes strings, a long identifier and password, byte-sized codes, bool flags, two
 * DateTime values and two byte arrays. Unset strings and arrays are null, numbers are zero, bools
 * are false and DateTime values are DateTime.MinValue. No property derives its value from another.
 */
using System;

namespace CardReaderManageModel
{
    public  class PersonInfo
    {
        private string _PerID;

        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
        }
        /// <summary>
        /// WUserID is a long here. PerGateAGInfo, SurLogInfo and UserLogInfo declare it as int, so
        /// values moved to them need an explicit cast and must fit in an int.
        /// </summary>
        private long _WUserID;

        public long WUserID
        {
            get { return _WUserID; }
            set { _WUserID = value; }
        }
        /// <summary>
        /// Powers and the other byte properties below hold only 0 to 255, and any value in that
        /// range is accepted unchecked.
        /// </summary>
        private byte _Powers;

        public byte Powers
        {
            get { return _Powers; }
            set { _Powers = value; }
        }
        private byte _FpCnt;

        public byte FpCnt
        {
            get { return _FpCnt; }
            set { _FpCnt = value; }
        }
        /// <summary>
        /// FPCntDetal is an int kept separately from the byte FpCnt. Neither is computed from the
        /// other.
        /// </summary>
        private int _FPCntDetal;

        public int FPCntDetal
        {
            get { return _FPCntDetal; }
            set { _FPCntDetal = value; }
        }
        /// <summary>
        /// PwsFlg and CardFlg are independent bools that start as false, and no rule ties them to
        /// DwPwd or DwCardNum.
        /// </summary>
        private bool _PwsFlg;

        public bool PwsFlg
        {
            get { return _PwsFlg; }
            set { _PwsFlg = value; }
        }
        private bool _CardFlg;

        public bool CardFlg
        {
            get { return _CardFlg; }
            set { _CardFlg = value; }
        }
        private string _CName;

        public string CName
        {
            get { return _CName; }
            set { _CName = value; }
        }
        private string _CRemark;

        public string CRemark
        {
            get { return _CRemark; }
            set { _CRemark = value; }
        }
        /// <summary>
        /// DwCardNum is a string while DwPwd is a long, so the card number keeps any text as given
        /// and the password holds only a numeric value.
        /// </summary>
        private string _DwCardNum;

        public string DwCardNum
        {
            get { return _DwCardNum; }
            set { _DwCardNum = value; }
        }
        private long _DwPwd;

        public long DwPwd
        {
            get { return _DwPwd; }
            set { _DwPwd = value; }
        }
        /// <summary>
        /// WRegTime and WStopTime are not compared, so a stop time earlier than the registration
        /// time is stored as given.
        /// </summary>
        private DateTime _WRegTime;

        public DateTime WRegTime
        {
            get { return _WRegTime; }
            set { _WRegTime = value; }
        }
        private DateTime _WStopTime;

        public DateTime WStopTime
        {
            get { return _WStopTime; }
            set { _WStopTime = value; }
        }
        private byte _DutySequence;

        public byte DutySequence
        {
            get { return _DutySequence; }
            set { _DutySequence = value; }
        }
        private byte _Depatment;

        public byte Depatment
        {
            get { return _Depatment; }
            set { _Depatment = value; }
        }
        private byte _CGateAg;

        public byte CGateAg
        {
            get { return _CGateAg; }
            set { _CGateAg = value; }
        }
        /// <summary>
        /// CGateTZ returns the same array instance that was assigned, with no length enforced, so
        /// outside changes to that array show here.
        /// </summary>
        private byte[] _CGateTZ;

        public byte[] CGateTZ
        {
            get { return _CGateTZ; }
            set { _CGateTZ = value; }
        }
        private byte _CVerifyType;

        public byte CVerifyType
        {
            get { return _CVerifyType; }
            set { _CVerifyType = value; }
        }
        private byte _CAccessComb;

        public byte CAccessComb
        {
            get { return _CAccessComb; }
            set { _CAccessComb = value; }
        }
        private byte _CGateEnable;

        public byte CGateEnable
        {
            get { return _CGateEnable; }
            set { _CGateEnable = value; }
        }
        private string _DevID;

        public string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }
        private bool _DuressFlg;

        public bool DuressFlg
        {
            get { return _DuressFlg; }
            set { _DuressFlg = value; }
        }

        /// <summary>
        /// PerPhoto also shares the assigned array rather than copying it, and stays null until
        /// set.
        /// </summary>
        private byte[] _PerPhoto;

        public byte[] PerPhoto
        {
            get { return _PerPhoto; }
            set { _PerPhoto = value; }
        }

        private string _DeptID;

        public string DeptID
        {
            get { return _DeptID; }
            set { _DeptID = value; }
        }

        /// <summary>
        /// IFExist is a plain flag that starts as false. Nothing here sets it from other fields.
        /// </summary>
        private bool _IFExist;

        public bool IFExist
        {
            get { return _IFExist; }
            set { _IFExist = value; }
        }
    }
}
