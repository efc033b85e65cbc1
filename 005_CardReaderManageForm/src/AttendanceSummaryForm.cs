using System.Data;
using System.Windows.Forms;

namespace CardReaderManageForm {
    /// <summary>
    /// 考勤汇总
    /// </summary>
    public partial class AttendanceSummaryForm : Form {
        /// <summary>
        /// The grid shows SummaryTab. The check boxes below choose which of its columns are
        /// visible.
        /// </summary>
        private DataGridView dgvAttendance;
        private Panel pnlLoad;
        private Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private RadioButton rdbMinutes;
        private RadioButton rdbHours;
        private RadioButton rbutDays;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private RadioButton rdbPerson;
        private RadioButton rdbDept;
        private DateTimePicker dtpDate;
        private GroupBox groupBox1;
        private RadioButton rdbDay;
        private RadioButton rdbMonth;
        private Button btnSearch;
        private ComboBox cobPerson;
        private Button btnExport;
        private ComboBox cobDept;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private CheckBox ckbVacation;
        private CheckBox ckbLeave;
        private CheckBox ckbLate;
        private CheckBox ckbRealDay;
        private CheckBox ckbShouldDay;
        private CheckBox ckbDept;
        private CheckBox ckbPerName;
        private CheckBox ckbPerNo;
        private CheckBox ckbRetroactive;
        private CheckBox ckbOverTime;
        private CheckBox ckbTravel;
        private CheckBox ckbLeave1;
        private CheckBox ckbAbsent;
        private CheckBox ckbIFView;
        private GroupBox label4;
        private GroupBox label3;
        /// <summary>
        /// gpDateTimeChange holds the range end picker and gbWinDate holds the start picker.
        /// rdbChange and rdbWin choose between them.
        /// </summary>
        private GroupBox gpDateTimeChange;
        private DateTimePicker dtpEndDate;
        private GroupBox gbWinDate;
        private DateTimePicker dtpStart;
        private RadioButton rdbChange;
        private RadioButton rdbWin;
        private CheckBox ckbAnnualLeave;
        private CheckBox ckbMaternityLeave;
        private CheckBox ckbFuneralLeave;
        private CheckBox ckbMarriageleave;
        private CheckBox ckbInjuresLeave;
        private CheckBox ckbSickLeave;
        private Panel panel1;

        /// <summary>
        /// 资源文件管理对象
        /// </summary>
        System.Resources.ResourceManager rm;
        /// <summary>
        /// 考勤汇总表
        /// </summary>
        DataTable SummaryTab;
        /// <summary>
        /// 当前用户ID
        /// </summary>
        private int WUserID;
        /// <summary>
        /// 部门编号
        /// </summary>
        string DeptID;
        /// <summary>
        /// 释放所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // Only managed resources are released here, and only when called from Dispose(); on
            // the finalizer path (disposing false) the components container is left alone. It
            // stays null until something is added to it, which is why it is checked first.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base Form call must run on every path, whichever way the branch above goes, so
            // that the window handle and the child controls are released.
            base.Dispose(disposing);
        }

    }
}
