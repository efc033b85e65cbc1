/*
 * CheckBox that lets the base handler raise the standard CheckedChanged event first, then
 * re-raises the change as OnMyCheckedChanged, with the box's Name and new Checked state in
 * IfSelected.
 */
using System;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    public class MyCheckBox : CheckBox
    {

        public event MyPanelEventHander OnMyCheckedChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.IfSelected = this.Checked;

            object o = new object();

            if (OnMyCheckedChanged != null)
            {
                OnMyCheckedChanged(o, bpme);
            }
        }


    }

}
