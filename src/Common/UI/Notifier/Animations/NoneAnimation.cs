/*
 * Shows or hides the taskbar notifier at once. Initialize sets the frame time and increment to
 * zero and puts the window straight at its final bounds: full size at the work area's bottom-right
 * corner when appearing, zero height when disappearing.
 */
namespace Landevik.Common.UI.Notifier.Animations
{
	public class NoneAnimation : AAnimation
	{
		public override void Initialize(TaskbarNotifier notify, int TimeForAnimation)
		{
			AnimationTimeByFrame = 0;
			AnimationIncrement = 0;

			switch (notify.State)
			{
				case TaskbarNotifier.TaskbarStates.appearing:
					notify.SetBounds(notify.WorkArea.Right - notify.Background.Width, notify.WorkArea.Bottom - notify.Background.Height, notify.Background.Width, notify.Background.Height);
					break;
				case TaskbarNotifier.TaskbarStates.disappearing:
					notify.SetBounds(notify.WorkArea.Right - notify.Background.Width - 17, notify.WorkArea.Bottom - 1, notify.Background.Width, 0);
					break;
			}
		}

		public override bool OnTimer(TaskbarNotifier notify)
		{
			// No frames are left to run, because Initialize already set the final bounds.
			return false;
		}

	}
}
