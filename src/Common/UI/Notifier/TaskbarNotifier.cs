using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Landevik.Common.UI.Notifier.Animations;
using Landevik.Common.UI.Notifier.Objects;

namespace Landevik.Common.UI.Notifier
{
    /// <summary>
    /// A borderless pop-up at the lower right of the work area that appears, stays and hides with
    /// an animation, draws its background and objects, and passes clicks to its objects.
    /// </summary>
    public class TaskbarNotifier : Form
    {
        public enum TaskbarStates
        {
            hidden,
            appearing,
            visible,
            disappearing
        }

        private TaskbarStates state = TaskbarStates.hidden;
        private Timer timer = new Timer();
        private AAnimation animation;
        private int timeToStay;
        private int timeToHide;

        public TaskbarStates State
        {
            get { return state; }
        }

        /// <summary>
        /// The image shown behind the objects; its size is the notifier's.
        /// </summary>
        public Image Background;

        public List<ANotifierObject> Objects = new List<ANotifierObject>();

        public Rectangle WorkArea
        {
            get { return Screen.GetWorkingArea(this); }
        }

        public TaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            timer.Tick += new EventHandler(OnTimer);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Shows the notifier: appearing, visible for timeToStay ms, then disappearing back to
        /// hidden. Times are in milliseconds.
        /// </summary>
        public void Show(AAnimation _animation, int timeToShow, int _timeToStay, int _timeToHide)
        {
            animation = _animation;
            timeToStay = _timeToStay;
            timeToHide = _timeToHide;

            StartState(TaskbarStates.appearing, timeToShow);
            Show();
        }

        /// <summary>
        /// Enters a state; the animation is initialized once the state is set, with that phase's
        /// time.
        /// </summary>
        private void StartState(TaskbarStates newState, int time)
        {
            timer.Stop();
            state = newState;

            switch (state)
            {
                case TaskbarStates.hidden:
                    Hide();
                    return;
                case TaskbarStates.visible:
                    timer.Interval = Math.Max(1, time);
                    break;
                default:
                    animation.Initialize(this, time);
                    timer.Interval = Math.Max(1, animation.AnimationTimeByFrame);
                    break;
            }

            timer.Start();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            switch (state)
            {
                case TaskbarStates.appearing:
                    if (!animation.OnTimer(this))
                        StartState(TaskbarStates.visible, timeToStay);
                    break;
                case TaskbarStates.visible:
                    StartState(TaskbarStates.disappearing, timeToHide);
                    break;
                case TaskbarStates.disappearing:
                    if (!animation.OnTimer(this))
                        StartState(TaskbarStates.hidden, 0);
                    break;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Background == null)
            {
                base.OnPaintBackground(e);
                return;
            }

            e.Graphics.DrawImage(Background, 0, 0, Background.Width, Background.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            foreach (ANotifierObject o in Objects)
            {
                o.CalculateMouseRectangle(e.Graphics);
                if (o.Visible)
                    o.DrawObject(e.Graphics);
            }
        }

        /// <summary>
        /// Repaints only when an object's hover state changed.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            bool changed = false;
            foreach (ANotifierObject o in Objects)
                changed |= o.OnMouseMove(e);

            if (changed)
                Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            foreach (ANotifierObject o in Objects)
                o.OnMouseDown(e);
        }

        /// <summary>
        /// The click goes to the objects the press started on.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            foreach (ANotifierObject o in Objects)
                if (o.IsMouseDown)
                    o.OnClick(this);
        }
    }
}
