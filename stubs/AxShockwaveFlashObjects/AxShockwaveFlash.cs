// Stand-in for the Flash player ActiveX control (AxShockwaveFlashObjects.AxShockwaveFlash), a
// host program component that is not rebuilt and does not exist under Mono. It is a plain
// control with the members the code builder and its Designer use; it remembers the loaded movie
// and whether it is playing. Nothing is rendered.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        /// <summary>The saved control state from the form's resources; null when there is none.</summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>Whether the right-click player menu is shown.</summary>
        public bool Menu { get; set; } = true;

        public string Movie { get; private set; } = "";

        public bool Playing { get; private set; }

        public void LoadMovie(int layer, string url)
        {
            Movie = url ?? "";
            Playing = Movie.Length > 0;
        }

        public void Play()
        {
            Playing = Movie.Length > 0;
        }

        public void Stop()
        {
            Playing = false;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
