using System;

namespace IxteNor.CodeBuilder
{
    public partial class MainForm
    {
        /// <summary>
        /// Creates the media player that plays the background audio preview and wires its events.
        /// </summary>
        void InitSoundPlayer()
        {
            try
            {
                Wmplayer.PlayStateChange += wmplayer_PlayStateChange;
                Wmplayer.EndOfStream += wmplayer_EndOfStream;
            }
            catch (Exception)
            {
                Messages.ShowError(Lng.Messages.WMP_DLL_NOT_FOUND, Lng.Messages.WMP_IS_NOT_INSTALLED);
            }
        }
    }
}
