// Stand-in for the player's type library (WMPLib): the interfaces of the player core that the
// plug-in calls, with only the members it uses.
namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3
    }

    public delegate void PlayStateChangeHandler(int NewState);

    public interface IWMPMedia
    {
        string sourceURL { get; }
    }

    public interface IWMPControls
    {
        void play();
        void stop();
    }

    public interface IWMPCore
    {
        void close();
    }

    public interface IWMPCore3 : IWMPCore
    {
        IWMPMedia newMedia(string bstrURL);
        IWMPMedia currentMedia { get; set; }
        IWMPControls controls { get; }
    }

    public interface WMPCore : IWMPCore3
    {
        WMPPlayState playState { get; }
        event PlayStateChangeHandler PlayStateChange;
    }
}
