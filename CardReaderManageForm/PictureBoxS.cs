/*
 * PictureBox subclasses that replace the standard mouse notifications with custom events whose
 * arguments carry the control's Name and, for non-pointer events, its Tag text. MyPictureBox
 * reports enter, leave, click, double-click, button-down and move; StickPictureBox reports only
 * enter, leave and click and keeps the base behaviour for the rest. Each event is stored in a
 * private delegate field whose add and remove accessors update it with a compare-and-swap retry
 * loop, so concurrent subscriptions cannot overwrite one another. The overrides build a fresh
 * argument object, test that field for null and invoke it with a new plain object as sender.
 */
using System;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// Image control whose double-click arguments include SelectContent; none of its events sends
    /// an IfSelected value.
    /// </summary>
    public class MyPictureBox : PictureBox
    {
        /// <summary>
        /// Set by outside code and copied only into double-click arguments.
        /// </summary>
        private string _SelectContent;
        public string SelectContent
        {
            get { return _SelectContent; }
            set { _SelectContent = value; }
        }
        /// <summary>
        /// Holds the combined subscriber list and is null while nobody is subscribed; the raise
        /// methods invoke this field directly because an event with explicit accessors cannot be
        /// invoked by name.
        /// </summary>
        private MyPanelEventHander _OnMyPictureBoxMouseEnter;
        public event MyPanelEventHander OnMyPictureBoxMouseEnter
        {
             // Subscribes without a lock: build a new list from the last seen one and publish it
             // only if the field still holds that list, retrying otherwise.
             add
            {
                // Initial snapshot; later passes reuse the value CompareExchange returned instead
                // of rereading the field.
                MyPanelEventHander handler = _OnMyPictureBoxMouseEnter;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    // Delegates are immutable, so Combine returns a new list and leaves oldValue
                    // intact for the comparison; combining with a null field simply yields value.
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Combine(oldValue, value);
                    // CompareExchange stores newValue only when the field still equals oldValue,
                    // and it returns what the field held. Example: the field is A and newValue is
                    // A+B; the call returns A, so the loop ends. Had another thread stored A+C, it
                    // would return A+C, nothing would be written, and the next pass would build
                    // A+C+B.
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseEnter, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            // Unsubscribes with the same retry loop; Remove returns the list unchanged if value is
            // absent, and returns null once the final handler goes, leaving the event with no
            // subscribers.
            remove
            {
                // Same snapshot-and-retry pattern as add; only the delegate operation differs.
                MyPanelEventHander handler = _OnMyPictureBoxMouseEnter;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    // If value was subscribed twice, one removal drops only its last occurrence,
                    // so one copy still fires.
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseEnter, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }

     
        /// <summary>
        /// Leave event with the same lock-free accessors as the enter event.
        /// </summary>
        private MyPanelEventHander _OnMyPictureBoxMouseLeave;
        public event MyPanelEventHander OnMyPictureBoxMouseLeave
        {
             add
            {
                MyPanelEventHander handler = _OnMyPictureBoxMouseLeave;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseLeave, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelEventHander handler = _OnMyPictureBoxMouseLeave;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseLeave, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }

       
   

      
        /// <summary>
        /// Click event; its arguments carry only Name and Tag, unlike MyLabel's click, which adds
        /// IfSelected.
        /// </summary>
        private MyPanelEventHander _OnMyPictureBoxClick;
        public event MyPanelEventHander OnMyPictureBoxClick
        {
            add
            {
                MyPanelEventHander handler = _OnMyPictureBoxClick;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxClick, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelEventHander handler = _OnMyPictureBoxClick;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxClick, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }

        /// <summary>
        /// Subscribers use the public name OnMyPictureDoubleClick, which differs from the backing
        /// field name _OnMyPictureBoxDoubleClick.
        /// </summary>
        private MyPanelEventHander _OnMyPictureBoxDoubleClick;
        public event MyPanelEventHander OnMyPictureDoubleClick
        {
            add
            {
                MyPanelEventHander handler = _OnMyPictureBoxDoubleClick;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxDoubleClick, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelEventHander handler = _OnMyPictureBoxDoubleClick;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxDoubleClick, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }
        /// <summary>
        /// Button-down event typed with MyPanelMouseMoveHander, so its handlers receive
        /// MyPanelMouseMoveEnter arguments with position and button data.
        /// </summary>
        private MyPanelMouseMoveHander _OnMyPictureBoxMouseDown;
        public event MyPanelMouseMoveHander OnMyPictureBoxMouseDown
        {
            add
            {
                MyPanelMouseMoveHander handler = _OnMyPictureBoxMouseDown;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyPictureBoxMouseDown, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelMouseMoveHander handler = _OnMyPictureBoxMouseDown;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyPictureBoxMouseDown, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }


        /// <summary>
        /// Pointer-move event, with the same handler type and accessors as button-down.
        /// </summary>
        private MyPanelMouseMoveHander _OnMyPictureBoxMouseMove;
        public event MyPanelMouseMoveHander OnMyPictureBoxMouseMove
        {
            add
            {
                MyPanelMouseMoveHander handler = _OnMyPictureBoxMouseMove;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyPictureBoxMouseMove, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelMouseMoveHander handler = _OnMyPictureBoxMouseMove;
                MyPanelMouseMoveHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelMouseMoveHander newValue = (MyPanelMouseMoveHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelMouseMoveHander>(ref _OnMyPictureBoxMouseMove, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }


        /// <summary>
        /// base.OnMouseEnter is not called, so the standard MouseEnter event is not raised. The Tag
        /// is converted to text before the subscriber check, so a Tag must be assigned or entering
        /// the control throws even with no handlers.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            // A fresh object is the sender, so handlers identify the picture box only through
            // bpme.Name and bpme.Tag.
            object o = new object();

            // Skips invocation when the field is null, as it is until the first subscription and
            // after the last removal.
            if (_OnMyPictureBoxMouseEnter != null)
            {
                _OnMyPictureBoxMouseEnter(o, bpme);
            }
        }

        /// <summary>
        /// Leave mirrors enter: same arguments, same Tag requirement, base handler skipped.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();


            object o = new object();

            if (_OnMyPictureBoxMouseLeave != null)
            {
                _OnMyPictureBoxMouseLeave(o, bpme);
            }
        }

        /// <summary>
        /// The standard Click event is not raised; subscribers get Name and Tag only.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            object o = new object();

            if (_OnMyPictureBoxClick != null)
            {
                _OnMyPictureBoxClick(o, bpme);
            }
        }

        /// <summary>
        /// Adds SelectContent to the arguments so a double-click handler can read the text set from
        /// outside; IfSelected stays false.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();
            bpme.SelectContent = SelectContent;

            object o = new object();

            if (_OnMyPictureBoxDoubleClick != null)
            {
                _OnMyPictureBoxDoubleClick(o, bpme);
            }
        }

        /// <summary>
        /// Copies button, click count, X, Y and wheel delta into the custom argument type and names
        /// it; no Tag is read, so this path does not need one. Example: a right press at (40, 8)
        /// arrives as Button Right, X 40, Y 8.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            MyPanelMouseMoveEnter bpme = new MyPanelMouseMoveEnter(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            bpme.Name = this.Name;

            object o = new object();

            if (_OnMyPictureBoxMouseDown != null)
            {
                _OnMyPictureBoxMouseDown(o, bpme);
            }
        }

        /// <summary>
        /// Runs on every pointer move with the same argument construction as mouse-down; the base
        /// handler, and with it the standard MouseMove event, is skipped.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            MyPanelMouseMoveEnter bpme = new MyPanelMouseMoveEnter(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            bpme.Name = this.Name;


            object o = new object();

            if (_OnMyPictureBoxMouseMove != null)
            {
                _OnMyPictureBoxMouseMove(o, bpme);
            }
        }
    }

    /// <summary>
    /// Reduced picture box with only enter, leave and click events. Double-click, button-down and
    /// move are not overridden, so they keep the standard PictureBox behaviour and events, and
    /// SelectContent is sent in no event.
    /// </summary>
    public class StickPictureBox : PictureBox
    {
        private string _SelectContent;
        public string SelectContent
        {
            get { return _SelectContent; }
            set { _SelectContent = value; }
        }
        /// <summary>
        /// Uses the same compare-and-swap subscription scheme as MyPictureBox, repeated for each of
        /// the three events.
        /// </summary>
        private MyPanelEventHander _OnMyPictureBoxMouseEnter;
        public event MyPanelEventHander OnMyPictureBoxMouseEnter
        {
            add
            {
                MyPanelEventHander handler = _OnMyPictureBoxMouseEnter;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseEnter, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelEventHander handler = _OnMyPictureBoxMouseEnter;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseEnter, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }

        private MyPanelEventHander _OnMyPictureBoxMouseLeave;
        public event MyPanelEventHander OnMyPictureBoxMouseLeave
        {
            add
            {
                MyPanelEventHander handler = _OnMyPictureBoxMouseLeave;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseLeave, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelEventHander handler = _OnMyPictureBoxMouseLeave;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxMouseLeave, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }

    

        /// <summary>
        /// Click event, raised by OnClick after a null check on this field.
        /// </summary>
        private MyPanelEventHander _OnMyPictureBoxClick;
        public event MyPanelEventHander OnMyPictureBoxClick
        {
            add
            {
                MyPanelEventHander handler = _OnMyPictureBoxClick;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxClick, newValue, oldValue);
                }
                while (handler != oldValue);
            }

            remove
            {
                MyPanelEventHander handler = _OnMyPictureBoxClick;
                MyPanelEventHander oldValue;
                do
                {
                    oldValue = handler;
                    MyPanelEventHander newValue = (MyPanelEventHander)Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange<MyPanelEventHander>(ref _OnMyPictureBoxClick, newValue, oldValue);
                }
                while (handler != oldValue);
            }
        }

  

        /// <summary>
        /// Same Tag requirement and skipped base handler as MyPictureBox.OnMouseEnter.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            object o = new object();

            if (_OnMyPictureBoxMouseEnter != null)
            {
                _OnMyPictureBoxMouseEnter(o, bpme);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();


            object o = new object();

            if (_OnMyPictureBoxMouseLeave != null)
            {
                _OnMyPictureBoxMouseLeave(o, bpme);
            }
        }

        /// <summary>
        /// Click arguments hold only Name and Tag.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {

            MyPanelMouseEnter bpme = new MyPanelMouseEnter();
            bpme.Name = this.Name;
            bpme.Tag = this.Tag.ToString();

            object o = new object();

            if (_OnMyPictureBoxClick != null)
            {
                _OnMyPictureBoxClick(o, bpme);
            }
        }

       
    }
}
