/*
 * Holds one record of strings, two ints and a DateTime in unchecked get and set properties.
 */
using System;

namespace CardReaderManageModel
{
    public  class PersonWageInfo
    {
        private string _PWID;

        public string PWID
        {
            get { return _PWID; }
            set { _PWID = value; }
        }
        private int _PerNo;

        public int PerNo
        {
            get { return _PerNo; }
            set { _PerNo = value; }
        }
        private int _PWState;

        public int PWState
        {
            get { return _PWState; }
            set { _PWState = value; }
        }
        /// <summary>
        /// PWDate is a DateTime, so it equals DateTime.MinValue until assigned. No range is
        /// checked.
        /// </summary>
        private DateTime _PWDate;

        public DateTime PWDate
        {
            get { return _PWDate; }
            set { _PWDate = value; }
        }
        private string _ACCode;

        public string ACCode
        {
            get { return _ACCode; }
            set { _ACCode = value; }
        }
    }
}
