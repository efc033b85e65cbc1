/*
 * Describes one application user: string ID and login name, password, role ID, creation and
 * last-login times, a state code, a level and a remark. UserPwd is a plain string property that
 * nothing here transforms, so it holds exactly what callers assign. LoginDate and CreateDate are
 * DateTime values and default to DateTime.MinValue when never set.
 */
using System;

namespace CardReaderManageModel
{
    //定义用户类
    public class UserInfo
    {
        private string _UserID;
        private string _UserName;
        private string _UserPwd;
        private string _RoleID;
        private DateTime _CreateDate;
        private DateTime _LoginDate;
        /// <summary>
        /// Int state code with no values defined in this class. Any integer is stored.
        /// </summary>
        private int _UserState;
        private string _Remark;
        private int _UserLevel;

        //定义备注
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        //定义用户状态
        public int UserState
        {
            get { return _UserState; }
            set { _UserState = value; }
        }

        //定义条件登录日期
        public DateTime LoginDate
        {
            get { return _LoginDate; }
            set { _LoginDate = value; }
        }

        //定义创建日期
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        //定义角色标识
        public string RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }

        //定义登录密码
        public string UserPwd
        {
            get { return _UserPwd; }
            set { _UserPwd = value; }
        }

        //定义登录名称
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        //定义用户编号
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// Int with no description, and its scale is not defined here, just as with RoleLevel.
        /// </summary>
        public int UserLevel
        {
            get { return _UserLevel; }
            set { _UserLevel = value; }
        }
    }
}
