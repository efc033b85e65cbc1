namespace CardReaderManageForm
{
    /// <summary>
    /// 考勤用到的枚举
    /// </summary>
    public class EnumDefine
    {
        /// <summary>
        /// 排班类型（PersonSchedInfo.PSType）
        /// </summary>
        public enum EnumScheduleType
        {
            /// <summary>固定班次</summary>
            NormalScheled = 0
        }
    }
}
