/*
 * Provides a video object processing plugin that prints each video object's slide id, position,
 * size, animation step and delay time to the console. It then tells the converter to proceed with
 * that object.
 */
using System;

using ixteNor;

namespace velneza
{
    class VideoObjectProcessor : ixteNor.VideoObjectProcessor
    {
        /// <summary>
        /// All log lines pass through this one method, so changing where they go needs only this
        /// line.
        /// </summary>
        private void WriteMessage(String msg)
        {
            Console.WriteLine(msg);
        }

        public VideoObjectProcessingResult ProcessVideoObject(VideoObjectInfo videoObject)
        {
            WriteMessage("---Processing a new video object---");
            WriteMessage("Video object info:");
            WriteMessage("  SlideId: " + videoObject.SlideId);
            // Left and Top are printed as a pair separated by a semicolon, and Width and Height
            // below are printed as width x height.
            WriteMessage("  Position: " + videoObject.Left + "; " + videoObject.Top);
            WriteMessage("  Dimensions: " + videoObject.Width + " x " + videoObject.Height);
            WriteMessage("  AnimationStep: " + videoObject.AnimationStepIndex);
            WriteMessage("  Delay time: " + videoObject.DelayTime);

            // VOPR_PROCEED_WITH_THIS_OBJECT leaves the video object exactly as the converter found it.
            return VideoObjectProcessingResult.VOPR_PROCEED_WITH_THIS_OBJECT;
        }
    }
}
