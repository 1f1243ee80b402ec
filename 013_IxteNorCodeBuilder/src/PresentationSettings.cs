namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Snapshot of the opened presentation's own settings, against which later values are judged
    /// as changed.
    /// </summary>
    public class PresentationSettings
    {
        public string Title { get; set; }
        public string BackgroundAudioSource { get; set; }
        public bool BackgroundAudioLoop { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string XmlContentFile { get; set; }
    }
}
