/*
 * Panel that swallows the standard enter, leave and click notifications and re-raises them as
 * custom events with a MyPanelMouseEnter argument built from its Name and Tag text; click
 * arguments also carry the IfSelected flag and SelectContent string set from outside.
 */
using System;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    public class StickPanel : Panel
    {
        /// <summary>
        /// The panel changes neither IfSelected nor SelectContent; OnClick reports whatever outside
        /// code last assigned.
        /// </summary>
        private Boolean _IfSelected;
        public Boolean IfSelected
        {
            get { return _IfSelected; }
            set { _IfSelected = value; }
        }
        private string _SelectContent;
        public string SelectContent
        {
            get { return _SelectContent; }
            set { _SelectContent = value; }
        }
        
        public event MyPanelEventHander OnMyPanelMouseEnter;
       
        public event MyPanelEventHander OnMyPanelClick;
        
        public event MyPanelEventHander OnMyPanelMouseLeave;

        /// <summary>
        /// No base call, so the standard MouseEnter event does not fire; Tag must be set, because
        /// Tag.ToString() runs before the subscriber check.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            object o = new object();

            if (OnMyPanelMouseEnter != null)
            {
                OnMyPanelMouseEnter(o, bpme);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();


            object o = new object();

            if (OnMyPanelMouseLeave != null)
            {
                OnMyPanelMouseLeave(o, bpme);
            }
        }

        /// <summary>
        /// Only click sends the selection fields; enter and leave arguments keep IfSelected false
        /// and SelectContent null.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();
            bpme.IfSelected = this.IfSelected;
            bpme.SelectContent = this.SelectContent;

            object o = new object();

            if (OnMyPanelClick != null)
            {
                OnMyPanelClick(o, bpme);
            }
        }


    }

}
