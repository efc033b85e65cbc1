/*
 * Argument types for the custom control events: MyPanelMouseEnter is a plain property bag filled
 * in by the raising control, and MyPanelMouseMoveEnter extends MouseEventArgs with the source
 * control's Name.
 */
using System;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// Properties a raiser does not set keep their defaults; for example, an enter event leaves
    /// IfSelected false, SelectContent null and IFCross zero.
    /// </summary>
    public class MyPanelMouseEnter : EventArgs
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Tag;
        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }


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
        private int _IFCross;
        public int IFCross
        {
            get { return _IFCross; }
            set { _IFCross = value; }
        }
    }
    public class MyPanelMouseMoveEnter : MouseEventArgs
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Passes the mouse data through unchanged to MouseEventArgs; the caller sets Name
        /// afterwards.
        /// </summary>
        public MyPanelMouseMoveEnter(MouseButtons but, int cliks, int x, int y, int delta)
            : base(but, cliks, x, y, delta)
        {
        }
    }
}
