/*
 * Slides a taskbar notifier up from the bottom of the work area when it appears, and back down
 * when it disappears. Initialize splits the total time into frames and places the window at its
 * starting bounds. OnTimer then moves the window by one increment per call and returns true while
 * frames remain.
 */
using System;

namespace Landevik.Common.UI.Notifier.Animations
{
	public class UpDownAnimation : AAnimation
	{
		public override void Initialize(TaskbarNotifier notify, int TimeForAnimation)
		{
			if (TimeForAnimation > 10)
			{
				// Steps come no more often than every 10 ms, and there is at most one step per
				// pixel of height: 500 ms with a 100 px background gives 50 steps of 10 ms and 2
				// px each.
				int AnimationSteps = Math.Min(TimeForAnimation / 10, notify.Background.Height);
				AnimationTimeByFrame = TimeForAnimation / AnimationSteps;
				AnimationIncrement = notify.Background.Height / AnimationSteps;
			}
			else
			{
				// For 10 ms or less, the whole height moves in a single 10 ms frame.
				AnimationTimeByFrame = 10;
				AnimationIncrement = notify.Background.Height;
			}

			switch (notify.State)
			{
				case TaskbarNotifier.TaskbarStates.appearing:
					notify.SetBounds(notify.WorkArea.Right - notify.Background.Width - 17, notify.WorkArea.Bottom - 1, notify.Background.Width, 0);
					break;

				case TaskbarNotifier.TaskbarStates.disappearing:
					notify.SetBounds(notify.WorkArea.Right - notify.Background.Width - 17, notify.WorkArea.Bottom - notify.Background.Height - 1, notify.Background.Width, notify.Background.Height);
					break;
			}
		}

		public override bool OnTimer(TaskbarNotifier notify)
		{
			switch (notify.State)
			{
				case TaskbarNotifier.TaskbarStates.appearing:
					if (notify.Height < notify.Background.Height)
					{
						notify.SetBounds(notify.Left, notify.Top - AnimationIncrement, notify.Width, notify.Height + AnimationIncrement);
						return true;
					}
					break;
				case TaskbarNotifier.TaskbarStates.disappearing:
					if (notify.Top < notify.WorkArea.Bottom)
					{
						notify.SetBounds(notify.Left, notify.Top + AnimationIncrement, notify.Width, notify.Height - AnimationIncrement);
						return true;
					}
					break;
			}

			return false;
		}
	}
}
