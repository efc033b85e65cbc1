/*
 * Label subclasses that take over the standard mouse notifications and re-raise them as custom
 * events whose arguments name the source control. MyLabel reports enter, leave, click,
 * double-click, button-down and move, while StickLabel reports only enter, leave and click. Every
 * override builds a fresh argument object from the label's own properties. It then invokes the
 * matching event with a new plain object as sender, so handlers must tell labels apart by the Name
 * and Tag strings in the arguments, not by the sender.
 */
using System;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// Click arguments also carry IfSelected, and double-click arguments carry SelectContent; the
    /// label never changes either value itself, so both reflect whatever outside code assigned.
    /// </summary>
    public class MyLabel : Label
    {
        private string _SelectContent;
        public string SelectContent
        {
            get { return _SelectContent; }
            set { _SelectContent = value; }
        }


        /// <summary>
        /// Read only by OnClick; a click does not flip it, so its value changes only when outside
        /// code assigns it.
        /// </summary>
        private Boolean _IfSelected;
        public Boolean IfSelected
        {
            get { return _IfSelected; }
            set { _IfSelected = value; }
        }


        
        public event MyPanelEventHander OnMyLabelMouseEnter;

        
        public event MyPanelEventHander OnMyLabelClick;
      
        public event MyPanelEventHander OnMyLabelMouseLeave;

     
        public event MyPanelEventHander OnMyLabelDoubleClick;

     
        /// <summary>
        /// Backing delegate for the mouse-down event with hand-written accessors; OnMouseDown
        /// invokes this field because an event with explicit accessors cannot be invoked by its own
        /// name.
        /// </summary>
        private MyPanelMouseMoveHander _OnMyLabeMouseDown;
        public event MyPanelMouseMoveHander OnMyLabeMouseDown
        {
            // Subscribes without a lock: combine the last seen list with the new handler and
            // publish it only if the field still holds that list. Example: the field holds A, this
            // thread builds A+B, and CompareExchange returns A, which equals oldValue, so the loop
            // ends. Had another thread stored A+C meanwhile, the call returns A+C, nothing is
            // written, and the next pass builds A+C+B.
            add
            {
                MyPanelMouseMoveHander handler = _OnMyLabeMouseDown;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyLabeMouseDown, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            // Same retry loop with Delegate.Remove; removing a handler that is not in the list
            // leaves it unchanged, and removing the last one stores null, which OnMouseDown checks
            // before invoking.
            remove
            {
                MyPanelMouseMoveHander handler = _OnMyLabeMouseDown;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyLabeMouseDown, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }


        /// <summary>
        /// Mouse-move counterpart of the mouse-down event, with the same compare-and-swap
        /// accessors.
        /// </summary>
        private MyPanelMouseMoveHander _OnMyLabeMouseMove;
        public event MyPanelMouseMoveHander OnMyLabeMouseMove
        {
            add
            {
                MyPanelMouseMoveHander handler = _OnMyLabeMouseMove;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyLabeMouseMove, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelMouseMoveHander handler = _OnMyLabeMouseMove;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyLabeMouseMove, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }



        /// <summary>
        /// base.OnMouseEnter is not called, so the standard MouseEnter event does not fire and
        /// subscribers hear only through OnMyLabelMouseEnter. Tag.ToString() runs before the
        /// subscriber check, so Tag has to be assigned or every enter throws, listeners or not.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            object o = new object();

            if (OnMyLabelMouseEnter != null)
            {
                OnMyLabelMouseEnter(o, bpme);
            }
        }

        /// <summary>
        /// Click arguments add IfSelected as outside code last set it; with no base call, the
        /// standard Click event is not raised.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();
            bpme.IfSelected = this.IfSelected;

            object o = new object();

            if (OnMyLabelClick != null)
            {
                OnMyLabelClick(o, bpme);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();


            object o = new object();

            if (OnMyLabelMouseLeave != null)
            {
                OnMyLabelMouseLeave(o, bpme);
            }
        }

        /// <summary>
        /// Double-click arguments carry SelectContent but leave IfSelected at false, whatever the
        /// label's own flag holds.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();
            bpme.SelectContent = SelectContent;

            object o = new object();

            if (OnMyLabelDoubleClick != null)
            {
                OnMyLabelDoubleClick(o, bpme);
            }
        }

        /// <summary>
        /// Mouse-down arguments copy button, click count, position and wheel delta; no Tag is read
        /// here, so this path works on an untagged label. Example: a left press at (12, 5) reaches
        /// subscribers as Button Left, X 12, Y 5, with Name set to the label's Name.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            MyPanelMouseMoveEnter bpme = new MyPanelMouseMoveEnter(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            bpme.Name = this.Name;

            object o = new object();

            if (_OnMyLabeMouseDown != null)
            {
                _OnMyLabeMouseDown(o, bpme);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            MyPanelMouseMoveEnter bpme = new MyPanelMouseMoveEnter(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            bpme.Name = this.Name;

            object o = new object();

            if (_OnMyLabeMouseMove != null)
            {
                _OnMyLabeMouseMove(o, bpme);
            }
        }
    }

    /// <summary>
    /// Reduced label with only enter, leave and click events; SelectContent is stored but sent in
    /// none of them, and click arguments leave IfSelected false.
    /// </summary>
    public class StickLabel : Label
    {
        private string _SelectContent;
        public string SelectContent
        {
            get { return _SelectContent; }
            set { _SelectContent = value; }
        }

        public event MyPanelEventHander OnMyLabelMouseEnter;


        public event MyPanelEventHander OnMyLabelClick;

        public event MyPanelEventHander OnMyLabelMouseLeave;

      


        /// <summary>
        /// As in MyLabel, the base handler is skipped and Tag must be set before ToString is called
        /// on it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            object o = new object();

            if (OnMyLabelMouseEnter != null)
            {
                OnMyLabelMouseEnter(o, bpme);
            }
        }





        protected override void OnClick(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            object o = new object();

            if (OnMyLabelClick != null)
            {
                OnMyLabelClick(o, bpme);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();


            object o = new object();

            if (OnMyLabelMouseLeave != null)
            {
                OnMyLabelMouseLeave(o, bpme);
            }
        }



       
    }
}
