// Stand-in for the player core (WMPLib.WMPCoreClass): it keeps the current media and the play
// state, and raises PlayStateChange when play, stop or close change that state. Nothing is
// decoded or sounded.
namespace WMPLib
{
    public class WMPCoreClass : WMPCore, IWMPControls
    {
        private class Media : IWMPMedia
        {
            public string sourceURL { get; set; }
        }

        private WMPPlayState state = WMPPlayState.wmppsUndefined;

        public event PlayStateChangeHandler PlayStateChange;

        public WMPPlayState playState { get { return state; } }

        public IWMPMedia currentMedia { get; set; }

        public IWMPControls controls { get { return this; } }

        public IWMPMedia newMedia(string bstrURL)
        {
            return new Media { sourceURL = bstrURL };
        }

        /// <summary>
        /// Starting the current media is always a change, even from playing: the player moves on
        /// to the new item.
        /// </summary>
        public void play()
        {
            if (currentMedia == null)
                return;

            state = WMPPlayState.wmppsPlaying;
            Raise();
        }

        public void stop()
        {
            SetState(WMPPlayState.wmppsStopped);
        }

        public void close()
        {
            currentMedia = null;
            SetState(WMPPlayState.wmppsStopped);
        }

        private void SetState(WMPPlayState newState)
        {
            if (state == newState)
                return;

            state = newState;
            Raise();
        }

        private void Raise()
        {
            if (PlayStateChange != null)
                PlayStateChange((int)state);
        }
    }
}
