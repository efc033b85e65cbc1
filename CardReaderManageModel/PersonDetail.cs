/*
 * Holds one record of personal fields in mutable get and set properties, each backed by a private
 * field and doing no checks. Most values, including dates, are kept as strings. PerSex and
 * Marriage are ints, as are two day counts. Nothing is parsed, derived or cross-checked, so any
 * consistency between fields is left to the caller.
 */
namespace CardReaderManageModel
{
    public class PersonDetail
    {
        private string _PerID;

        public string PerID
        {
            get { return _PerID; }
            set { _PerID = value; }
        }
       /// <summary>
       /// PerSex is an int with no range check, so any int, zero included, is accepted.
       /// </summary>
       private int _PerSex;

       public int PerSex
       {
           get { return _PerSex; }
           set { _PerSex = value; }
       }
       private string _Nation;

       public string Nation
       {
           get { return _Nation; }
           set { _Nation = value; }
       }
       private string _JobTitle;

       public string JobTitle
       {
           get { return _JobTitle; }
           set { _JobTitle = value; }
       }
       private string _Religion;

       public string Religion
       {
           get { return _Religion; }
           set { _Religion = value; }
       }
       private string _TechnicalLevel;

       public string TechnicalLevel
       {
           get { return _TechnicalLevel; }
           set { _TechnicalLevel = value; }
       }
       private string _Hometown;

       public string Hometown
       {
           get { return _Hometown; }
           set { _Hometown = value; }
       }
       /// <summary>
       /// Birthday is a string, so no date format is enforced and an invalid date is stored as
       /// given.
       /// </summary>
       private string _Birthday;

       public string Birthday
       {
           get { return _Birthday; }
           set { _Birthday = value; }
       }
       private string _IDCard;

       public string IDCard
       {
           get { return _IDCard; }
           set { _IDCard = value; }
       }
       /// <summary>
       /// Marriage is an int with no allowed set of values, and it starts at zero.
       /// </summary>
       private int _Marriage;

       public int Marriage
       {
           get { return _Marriage; }
           set { _Marriage = value; }
       }
       private string _SocialSecurity;

       public string SocialSecurity
       {
           get { return _SocialSecurity; }
           set { _SocialSecurity = value; }
       }
       /// <summary>
       /// The backing field name is all lowercase while the property is Politicalstatus. Both refer
       /// to the same value.
       /// </summary>
       private string _politicalstatus;

       public string Politicalstatus
       {
           get { return _politicalstatus; }
           set { _politicalstatus = value; }
       }
       /// <summary>
       /// EntryTime is a string like the other time fields, so it is never parsed or validated.
       /// </summary>
       private string _EntryTime;

       public string EntryTime
       {
           get { return _EntryTime; }
           set { _EntryTime = value; }
       }
       private string _Educational;

       public string Educational
       {
           get { return _Educational; }
           set { _Educational = value; }
       }
       private string _PerTel;

       public string PerTel
       {
           get { return _PerTel; }
           set { _PerTel = value; }
       }
       private string _PerEmail;

       public string PerEmail
       {
           get { return _PerEmail; }
           set { _PerEmail = value; }
       }
       private string _PerPhone;

       public string PerPhone
       {
           get { return _PerPhone; }
           set { _PerPhone = value; }
       }
       private string _PerAddress;

       public string PerAddress
       {
           get { return _PerAddress; }
           set { _PerAddress = value; }
       }
       private string _HomePhone;

       public string HomePhone
       {
           get { return _HomePhone; }
           set { _HomePhone = value; }
       }
       private string _EnglishName;

       public string EnglishName
       {
           get { return _EnglishName; }
           set { _EnglishName = value; }
       }
       /// <summary>
       /// TumoverTime is a free-form string. It is separate from TumoverDay, and neither is derived
       /// from the other.
       /// </summary>
       private string _TumoverTime;

       public string TumoverTime
       {
           get { return _TumoverTime; }
           set { _TumoverTime = value; }
       }
       private string _Remark;

       public string Remark
       {
           get { return _Remark; }
           set { _Remark = value; }
       }
       /// <summary>
       /// TumoverDay and EntryDay are ints stored independently. They are not computed from
       /// TumoverTime or EntryTime, so callers must keep them consistent.
       /// </summary>
       private int _TumoverDay;

       public int TumoverDay
       {
           get { return _TumoverDay; }
           set { _TumoverDay = value; }
       }
       private int _EntryDay;

       public int EntryDay
       {
           get { return _EntryDay; }
           set { _EntryDay = value; }
       }
    }
}
