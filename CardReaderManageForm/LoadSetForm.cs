/*
 * Modal marquee progress dialog; IFTime starts or stops its animation.
 */
using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// 加载中（后台作业进行时模态显示）
    /// </summary>
    public partial class LoadSetForm : Form
    {
        public LoadSetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否显示进度动画
        /// </summary>
        public bool IFTime
        {
            // A speed of 30 animates the marquee; 0 freezes it.
            set { pgbLoad.MarqueeAnimationSpeed = value ? 30 : 0; }
        }
    }
}
