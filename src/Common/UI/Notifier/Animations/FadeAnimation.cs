/*
 * Fades a taskbar notifier in or out by stepping its opacity on each timer tick. Initialize places
 * the notifier at the bottom-right of the work area and splits the animation time into frames.
 * OnTimer then moves opacity by one step per call and returns false once it reaches the target.
 */
using System;
using System.Windows.Forms;

namespace Landevik.Common.UI.Notifier.Animations
{
    public class FadeAnimation : AAnimation
    {
        /// <summary>
        /// Starts at 0 and only ever rises, keeping the highest opacity the notifier has shown.
        /// </summary>
        private double FullOpacity;

        public override void Initialize(TaskbarNotifier notify, int TimeForAnimation)
        {
            //If we have reimplemented the setter
            if (notify.Opacity > FullOpacity)
            {
                FullOpacity = notify.Opacity;
            }

            if (TimeForAnimation > 10)
            {
                // With 500 ms and full opacity 1.0, min(50, 100) = 50 frames of 10 ms, each 2
                // percent. Integer division truncates, so OnTimer may run a different number of
                // frames than planned until the target is passed.
                int nbincrements = Math.Min(TimeForAnimation / 10, (int)(FullOpacity * 100));
                AnimationTimeByFrame = TimeForAnimation / nbincrements;
                AnimationIncrement = (int)(FullOpacity * 100) / nbincrements;
            }
            else
            {
                AnimationTimeByFrame = 10;
                AnimationIncrement = (int)(FullOpacity * 100);
            }

            // Only the fade-in starts transparent; the fade-out starts from the shown opacity.
            if (notify.State == TaskbarNotifier.TaskbarStates.appearing)
                notify.Opacity = 0;
            notify.SetBounds(notify.WorkArea.Right - notify.Background.Width,
                        notify.WorkArea.Bottom - notify.Background.Height,
                        notify.Background.Width,
                        notify.Background.Height);
        }

        public override bool OnTimer(TaskbarNotifier notify)
        {
            switch (notify.State)
            {
                case TaskbarNotifier.TaskbarStates.appearing:
                    if (notify.Opacity < FullOpacity)
                    {
                        notify.Opacity += (AnimationIncrement / 100.0);
                        return true;
                    }
                    // The last step may overshoot, so the value is pinned to the target on the
                    // tick that ends the animation.
                    notify.Opacity = FullOpacity;
                    break;
                case TaskbarNotifier.TaskbarStates.disappearing:
                    if (notify.Opacity > 0)
                    {
                        notify.Opacity -= (AnimationIncrement / 100.0);
                        return true;
                    }
                    notify.Opacity = 0;
                    break;
            }
            return false;
        }
    }
}
