/*
 * Base for items drawn in a taskbar notifier that react to the mouse. The parent passes mouse
 * moves, presses and clicks in, and each handler tests the hit area ComponentArea, which
 * CalculateMouseRectangle sizes from DisplayArea and the drawn size. Only objects with a non-empty
 * click action take part, and a click raises Click with the notifier and the action text.
 * SetInformationHandle refreshes the content through an IInformationUpdater and, when IsDynamic is
 * set, rebuilds the action from its template.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Landevik.Common.UI.Notifier.Objects {
    public abstract class ANotifierObject {
        public event NotifierOnClickEventHandler Click;

        public abstract bool Visible { get; }

        public string OnClickDynamicAction = "";
        public string OnClickStaticAction = "";

        public bool IsMouseOver = false;
        public bool IsDynamic = false;
        public bool IsMouseDown = false;

        /// <summary>
        /// In dynamic mode the value set here is also kept as a template in OnClickDynamicAction,
        /// so that SetInformationHandle can rebuild the action later.
        /// </summary>
        public string OnClickAction {
            get {
                return OnClickStaticAction;
            }
            set {
                if(IsDynamic)
                    OnClickDynamicAction = value;

                OnClickStaticAction = value;
            }
        }
        protected bool IsClickable {
            get {
                return this.OnClickAction.Length > 0;
            }
        }
        public Rectangle ComponentArea;
        public Rectangle DisplayArea;

        public abstract void DrawObject(Graphics grfx);
        public abstract System.Drawing.SizeF GetSize(Graphics grfx);

        protected abstract void UpdateInformation(IInformationUpdater handler);

        /// <summary>Should be called upon MouseMove-Event through parent.
        /// Event fires if MouseStatus changed.
        /// Object checks itself if it is clickable. Only Clickable Objects are propagated</summary>
        /// <date>Created on: 01.03.2008</date>
        public bool OnMouseMove(MouseEventArgs mea) {
            // An object that is not clickable never tracks hover, so it always reports no change.
            if(!this.IsClickable)
                return false;

            // Returns true only when the hover state flips, whether on entering or on leaving.
            bool returnvalue = false;
            if(this.ComponentArea.Contains(new Point(mea.X, mea.Y))) {
                if(!this.IsMouseOver) {
                    this.IsMouseOver = true;
                    returnvalue = true;
                }
            }
            else {
                if(this.IsMouseOver) {
                    returnvalue = true;
                }
                this.IsMouseOver = false;
            }

            return returnvalue;
        }

        public bool OnMouseDown(MouseEventArgs mea) {
            // A press counts only if the pointer is currently over the object.
            this.IsMouseDown = IsMouseOver;
            return IsMouseDown;
        }

        /// <summary>Should be called upon MouseClick-Event through parent.
        /// Event fires if clickable object is clicked on.
        /// Object checks itself if it is clickable. Only Clickable Objects are propagated</summary>
        /// <date>Created on: 01.03.2008</date>
        public bool OnClick(TaskbarNotifier task) {
            // The press state is cleared before the checks, so even an ignored click ends it.
            this.IsMouseDown = false;

            if(!this.IsClickable || !Visible)
                return false;

            if(Click != null)
                Click(task, this.OnClickAction);

            return true;
        }

        public void SetInformationHandle(IInformationUpdater handler) {
            try {
                // Exceptions from the handler or from the subclass are swallowed, which leaves the
                // previous values in place.
                if(this.IsDynamic)
                    this.OnClickStaticAction = handler.Update(this.OnClickDynamicAction);

                UpdateInformation(handler);
            }
            catch { }
        }

        public void CalculateMouseRectangle(Graphics grfx) {
            if(Visible) {
                SizeF size = GetSize(grfx);

                // Example: at (10,30) in a 200x20 display area, a drawn size of 80x14 gives a hit
                // area of (10,28,80,18) once it is grown by 2 pixels above and below.
                if(size.Height > DisplayArea.Height)
                    this.ComponentArea = new Rectangle(DisplayArea.Left, DisplayArea.Top, DisplayArea.Width, DisplayArea.Height);
                else
                    this.ComponentArea = new Rectangle(DisplayArea.Left, DisplayArea.Top, (int)size.Width, (int)size.Height);

                this.ComponentArea.Inflate(0, 2);
            }
        }
    }
}
