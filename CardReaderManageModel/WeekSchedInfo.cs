/*
 * Holds one record of string identifiers, an int and a DateTime in unchecked get and set
 * properties.
 */
using System;

namespace CardReaderManageModel
{
   public  class WeekSchedInfo
    {
        private string _WSID;

        public string WSID
        {
            get { return _WSID; }
            set { _WSID = value; }
        }
        private string _PSID;

        public string PSID
        {
            get { return _PSID; }
            set { _PSID = value; }
        }
        /// <summary>
        /// WeekNo is a plain int with no range check, so any value, zero included, is stored.
        /// </summary>
        private int _WeekNo;

        public int WeekNo
        {
            get { return _WeekNo; }
            set { _WeekNo = value; }
        }
        private string _SerID;

        public string SerID
        {
            get { return _SerID; }
            set { _SerID = value; }
        }
        /// <summary>
        /// PSDate equals DateTime.MinValue until assigned, and it is not checked against WeekNo.
        /// </summary>
        private DateTime _PSDate;

        public DateTime PSDate
        {
            get { return _PSDate; }
            set { _PSDate = value; }
        }
    }
}
