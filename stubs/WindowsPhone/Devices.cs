// Stand-in for the phone's devices (Microsoft.Devices): the FM radio, whose signal strength is what
// the antenna gives (the host sets it), and the Music+Videos hub, which keeps what the app writes.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Devices
{
    public class MediaHistoryItem
    {
        public string Title { get; set; }
        public string Source { get; set; }
        public Stream ImageStream { get; set; }
    }

    public class MediaHistory
    {
        public static MediaHistory Instance { get; internal set; } = new MediaHistory();

        public MediaHistoryItem NowPlaying { get; set; }
        public List<MediaHistoryItem> RecentPlays { get; } = new List<MediaHistoryItem>();

        public void WriteRecentPlay(MediaHistoryItem item)
        {
            RecentPlays.Add(item);
        }
    }
}

namespace Microsoft.Devices.Radio
{
    public enum RadioPowerMode { On, Off }

    public enum RadioRegion { US, Japan, EU }

    public class FMRadio
    {
        public static FMRadio Instance { get; internal set; } = new FMRadio();

        public RadioPowerMode PowerMode { get; set; } = RadioPowerMode.Off;
        public RadioRegion CurrentRegion { get; set; } = RadioRegion.US;
        public double Frequency { get; set; } = 87.5;
        public double SignalStrength { get; set; }
    }
}
