using System;
using Landevik.Common.Data;

namespace Landevik.WMP.Alarm.Actions
{
    /// <summary>
    /// PlayAction force the windows media player to switch
    /// to specified media. Nothing happens when the media
    /// property equals empty string.
    /// </summary>
    public class PlayAction : AAction
    {
        private String media;

        public override void SetProperties(SerializableXMLDictionary<String, Object> props)
        {
            // A missing key gives an empty path, which Start treats as nothing to play.
            media = props.Get("action_media", "");
        }

        public override void Start()
        {
            // SetProperties must run before Start; until then media is null.
            if (media.Length == 0)
                return;
            // Setting currentMedia replaces the current item, and play() then starts it whether
            // the player was paused or stopped.
            WMPLib.IWMPMedia item = Landevik.WMP.AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.newMedia(media);
            Landevik.WMP.AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.currentMedia = item;
            Landevik.WMP.AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.controls.play();
        }
    }
}
