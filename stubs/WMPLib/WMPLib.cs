// Stand-in for the Windows Media Player COM library (WMPLib), which is a host program component
// that is not rebuilt and does not exist under Mono. Only the members the code builder uses are
// here: setting URL (which starts playback, as the player's autoStart does by default), play()
// and stop() change the play state and raise PlayStateChange. Nothing is played.
namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsScanForward = 4,
        wmppsScanReverse = 5,
        wmppsBuffering = 6,
        wmppsWaiting = 7,
        wmppsMediaEnded = 8,
        wmppsTransitioning = 9,
        wmppsReady = 10,
        wmppsReconnecting = 11,
        wmppsLast = 12
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(int NewState);
    public delegate void _WMPOCXEvents_EndOfStreamEventHandler(int Result);

    public class WindowsMediaPlayerClass
    {
        private string url = "";

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event _WMPOCXEvents_EndOfStreamEventHandler EndOfStream;

        public WMPPlayState playState { get; private set; }

        /// <summary>Setting a new file starts "playing" it at once; an empty one leaves the player idle.</summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? "";
                SetState(url.Length == 0 ? WMPPlayState.wmppsUndefined : WMPPlayState.wmppsPlaying);
            }
        }

        public void play()
        {
            if (url.Length > 0)
                SetState(WMPPlayState.wmppsPlaying);
        }

        public void stop()
        {
            SetState(WMPPlayState.wmppsStopped);
        }

        private void SetState(WMPPlayState state)
        {
            if (playState == state)
                return;
            playState = state;
            PlayStateChange?.Invoke((int)state);
        }
    }
}
