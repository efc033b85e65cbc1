/*
 * Holds one record that mixes string fields with four DateTime values, all in plain get and set
 * properties. Setters do not validate, compare or convert anything. Strings start as null, and
 * unset DateTime values equal DateTime.MinValue.
 */
using System;
namespace CardReaderManageModel
{
    public class HolidayInfo
    {
        private string _HDID;

        public string HDID
        {
            get { return _HDID; }
            set { _HDID = value; }
        }

        /// <summary>
        /// StartDate and EndDate are not compared, so an EndDate earlier than StartDate is stored
        /// as given.
        /// </summary>
        private DateTime _StartDate;

        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        private DateTime _EndDate;

        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        private string _Holiday;

        public string Holiday
        {
            get { return _Holiday; }
            set { _Holiday = value; }
        }

        /// <summary>
        /// CreateDate is a string, unlike the DateTime fields around it, so any text is accepted
        /// and no date format is enforced.
        /// </summary>
        private string _CreateDate;

        public string CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        private string _HDName;

        public string HDName
        {
            get { return _HDName; }
            set { _HDName = value; }
        }
        private string _SerID;

        public string SerID
        {
            get { return _SerID; }
            set { _SerID = value; }
        }

        /// <summary>
        /// WorkStartDate and WorkEndDate are separate from StartDate and EndDate, and no ordering
        /// between any of them is checked.
        /// </summary>
        private DateTime _WorkStartDate;

        public DateTime WorkStartDate
        {
            get { return _WorkStartDate; }
            set { _WorkStartDate = value; }
        }
        private DateTime _WorkEndDate;

        public DateTime WorkEndDate
        {
            get { return _WorkEndDate; }
            set { _WorkEndDate = value; }
        }

    }
}
