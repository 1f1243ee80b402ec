/*
 * Provides a video conversion plugin whose ConvertVideo reports success for every video without
 * reading the source or writing the destination.
 */
using ixteNor;

namespace velneza
{
    class VideoConverter : ixteNor.VideoConverter
    {
        public ixteNor.VideoConversionResult ConvertVideo(string sourceFilePath, string destinationFilePath, ixteNor.VideoParameters VideoParameters)
        {
            return ixteNor.VideoConversionResult.VCR_SUCCESS;
        }
    }
}
