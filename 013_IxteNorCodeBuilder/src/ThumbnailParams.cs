namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Size, format and naming of slide thumbnails. The defaults are what the generated code
    /// leaves out: JPG at quality 75 with no file name prefix.
    /// </summary>
    public class ThumbnailParams
    {
        public ThumbnailParams()
        {
            Width = 720;
            Height = 540;
            Quality = 75;
            Extension = Constants.Extensions.JPG;
            Prefix = "";
        }

        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>JPG quality, 1 to 100.</summary>
        public int Quality { get; set; }
        /// <summary>Lower-case file extension without the dot, e.g. "png".</summary>
        public string Extension { get; set; }
        public string Prefix { get; set; }
    }
}
