/*
 * Base for notifier animations: two public timing fields, with setup and per-tick stepping left to
 * subclasses.
 */
namespace Landevik.Common.UI.Notifier.Animations
{
    public abstract class AAnimation
    {
        public int AnimationTimeByFrame;
        public int AnimationIncrement;

        public abstract void Initialize(TaskbarNotifier notify, int TimeForAnimation);

        public abstract bool OnTimer(TaskbarNotifier notify);

    }
}
