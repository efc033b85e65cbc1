namespace CardReaderManageForm
{
    public partial class AttendanceDetailForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel pnlLoad;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView dgvAbnormal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdbPerson;
        private System.Windows.Forms.RadioButton rdbDept;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox ckbsbent;
        private System.Windows.Forms.CheckBox ckbLeave1;
        private System.Windows.Forms.CheckBox ckbLeave;
        private System.Windows.Forms.CheckBox ckbLate;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox ckbDate;
        private System.Windows.Forms.CheckBox ckbLeaveTitle;
        private System.Windows.Forms.CheckBox ckbLateTitle;
        private System.Windows.Forms.CheckBox ckbSer;
        private System.Windows.Forms.CheckBox ckbDept;
        private System.Windows.Forms.CheckBox ckbPerName;
        private System.Windows.Forms.CheckBox ckbPerNo;
        private System.Windows.Forms.CheckBox ckbRetorc;
        private System.Windows.Forms.GroupBox label4;
        private System.Windows.Forms.ComboBox cobPerson;
        private System.Windows.Forms.GroupBox label3;
        private System.Windows.Forms.ComboBox cobDept;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gpDateTimeChange;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.RadioButton rdbChange;
        private System.Windows.Forms.RadioButton rdbWin;
        private System.Windows.Forms.GroupBox gbWinDate;
        private System.Windows.Forms.RadioButton rdbDay;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.RadioButton rdbMonth;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblOverTime;
        private System.Windows.Forms.Label lblLeave;
        private System.Windows.Forms.Label lblAbsent;
        private System.Windows.Forms.Label lblLate;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox ckbDetail;
        private System.Windows.Forms.CheckBox ckbOverTime;
        private System.Windows.Forms.CheckBox ckbDisplyLeave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        private System.Resources.ResourceManager rm;
        private System.Data.DataTable DetailTab;
        private int year;
        private int month;
        private int day;
        private int dateNum;
    }
}
