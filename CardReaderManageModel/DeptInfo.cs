/*
 * Describes a department by ID, name, remark and parent. DeptParent is a string naming the parent
 * department, so departments can form a tree, but nothing here checks that the parent exists or
 * that no cycle is formed.
 */
namespace CardReaderManageModel
{
     //定义部门类
    public class DeptInfo
    {
        private string _DeptID;
        private string _DeptName;
        private string _DeptParent;
        private string _DeptRemark;

        //部门备注
        public string DeptRemark
        {
            get { return _DeptRemark; }
            set { _DeptRemark = value; }
        }

        //部门上级
        public string DeptParent
        {
            get { return _DeptParent; }
            set { _DeptParent = value; }
        }

        //部门名称
        public string DeptName
        {
            get { return _DeptName; }
            set { _DeptName = value; }
        }

        //部门编号
        public string DeptID
        {
            get { return _DeptID; }
            set { _DeptID = value; }
        }
    }
}
