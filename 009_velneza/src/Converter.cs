/*
 * Command-line tool that converts the presentation named by the first argument into the SWF path
 * named by the second, using ixteNor.PresentationConverter. Main subscribes a static handler to
 * every converter event before opening the presentation, so each stage reports to the console as
 * it happens. The stages are conversion, data collecting, data processing, SWF writing, video
 * processing, and slide and slide-item progress. The handlers share no state and only format the
 * values the converter passes them. Failures in opening, generating or closing are caught and
 * reported using the converter's LastErrorDescription.
 */
using System;

namespace velneza
{
    /// <summary>
    /// This sample shows you how to handle conversion events
    /// </summary>
    class Converter
    {
        static void Main(String[] args)
        {
            // Both paths are required; with fewer than two arguments only the usage line is
            // printed and no converter is created.
            if (args.Length < 2)
            {
                PrintMessage("009_velneza.exe <input Ppt> <output SWF>");
                return;
            }

            // Events are wired before OpenPresentation so that anything raised while opening or
            // converting reaches a handler.
            ixteNor.PresentationConverter converter = new ixteNor.PresentationConverter();
            converter.OnStartConversion += new ixteNor._ixteNorEvents_OnStartConversionEventHandler(fs_OnStartConversion);
            converter.OnFinishConversion += new ixteNor._ixteNorEvents_OnFinishConversionEventHandler(fs_OnFinishConversion);
            converter.OnStartCollectingData += new ixteNor._ixteNorEvents_OnStartCollectingDataEventHandler(fs_OnStartCollectingData);
            converter.OnFinishCollectingData += new ixteNor._ixteNorEvents_OnFinishCollectingDataEventHandler(fs_OnFinishCollectingData);
            converter.OnStartProcessingData += new ixteNor._ixteNorEvents_OnStartProcessingDataEventHandler(fs_OnStartProcessingData);
            converter.OnFinishProcessingData += new ixteNor._ixteNorEvents_OnFinishProcessingDataEventHandler(fs_OnFinishProcessingData);
            converter.OnStartSwfWriting += new ixteNor._ixteNorEvents_OnStartSwfWritingEventHandler(fs_OnStartSwfWriting);
            converter.OnFinishSwfWriting += new ixteNor._ixteNorEvents_OnFinishSwfWritingEventHandler(fs_OnFinishSwfWriting);
            converter.OnSlideItemProgressChanged += new ixteNor._ixteNorEvents_OnSlideItemProgressChangedEventHandler(fs_OnSlideItemProgressChanged);
            converter.OnSlideProgressChanged += new ixteNor._ixteNorEvents_OnSlideProgressChangedEventHandler(fs_OnSlideProgressChanged);
            converter.OnStartProcessingVideo += new ixteNor._ixteNorEvents_OnStartProcessingVideoEventHandler(fs_OnStartProcessingVideo);
            converter.OnVideoProgressChanged += new ixteNor._ixteNorEvents_OnVideoProgressChangedEventHandler(fs_OnVideoProgressChanged);
            converter.OnFinishProcessingVideo += new ixteNor._ixteNorEvents_OnFinishProcessingVideoEventHandler(fs_OnFinishProcessingVideo);
            converter.OnIdle += new ixteNor._ixteNorEvents_OnIdleEventHandler(fs_OnIdle);
            try
            {
                converter.OpenPresentation(args[0]);
                // FileInfo.FullName turns a relative output argument into an absolute path against
                // the current working directory; the two empty strings are passed through
                // unchanged.
                converter.GenerateSolidPresentation(new System.IO.FileInfo(args[1]).FullName, "", "");
                // Close is reached only when generation returns normally; an exception jumps
                // straight to the catch.
                converter.Presentation.Close();
            }
            catch (Exception)
            {
                // The caught exception is discarded, and the message text comes from the
                // converter's LastErrorDescription instead.
                PrintMessage("Error: " + converter.LastErrorDescription);
            }
        }

        /// <summary>
        /// Every handler prints through this one method, so changing it changes where all progress
        /// output goes.
        /// </summary>
        private static void PrintMessage(String message)
        {
            Console.WriteLine(message);
        }

        private static void fs_OnIdle()
        {
            // Do nothing
        }

        private static void fs_OnFinishProcessingVideo()
        {
            PrintMessage("Video processing finished");
        }

        private static void fs_OnVideoProgressChanged(Double progress)
        {
            // The progress value is treated as a fraction, scaled by 100 and truncated by the int
            // cast, so 0.257 prints as 25%.
            PrintMessage("Video processing progress " + (int)(progress * 100) + "%");
        }

        private static void fs_OnStartProcessingVideo()
        {
            PrintMessage("Video processing started");
        }

        private static void fs_OnSlideProgressChanged(Int32 slideIndex, Int32 totalSlides)
        {
            // The index is shown one-based while the total is printed as given, so index 0 of 10
            // prints "Processing slide 1 / 10".
            PrintMessage("Processing slide " + (slideIndex + 1) + " / " + totalSlides);
        }

        private static void fs_OnSlideItemProgressChanged(Int32 slideItemIndex, Int32 totalSlideItems)
        {
            // The same one-based display as slide progress is used, and the two-space indent nests
            // item lines under their slide line.
            PrintMessage("  Processing slide item " + (slideItemIndex + 1) + " / " + totalSlideItems);
        }

        private static void fs_OnFinishSwfWriting()
        {
            PrintMessage("SWF file writing finished");
        }

        private static void fs_OnStartSwfWriting(String filePath)
        {
            PrintMessage("SWF file writing started");
        }

        private static void fs_OnFinishCollectingData()
        {
            PrintMessage("Data collecting finished");
        }

        private static void fs_OnStartCollectingData()
        {
            PrintMessage("Data collecting started");
        }

        private static void fs_OnStartProcessingData()
        {
            PrintMessage("Data processing started");
        }

        private static void fs_OnFinishProcessingData()
        {
            PrintMessage("Data processing finished");
        }

        private static void fs_OnFinishConversion()
        {
            PrintMessage("Conversion finished");
        }

        private static void fs_OnStartConversion(ixteNor.ConversionMode cm)
        {
            PrintMessage("Conversion started");
        }
    }
}
