using iSpringAS3SDK;

namespace velneza
{
    class VideoConverter : iSpringAS3SDK.VideoConverter
    {
        /// <summary>
        /// Nothing is written to destinationFilePath; each video is reported as converted as it
        /// stands.
        /// </summary>
        public iSpringAS3SDK.VideoConversionResult ConvertVideo(string sourceFilePath, string destinationFilePath, iSpringAS3SDK.VideoParameters VideoParameters)
        {
            return iSpringAS3SDK.VideoConversionResult.Success;
        }
    }
}
