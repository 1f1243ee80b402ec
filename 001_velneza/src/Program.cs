/*
 * Reads an input presentation path and an output path from the command line, attaches this
 * program's custom video converter and video object processor to the converter's video plugins,
 * then opens the presentation and writes the output. Any exception is reported through the
 * converter's last error message.
 */
using System;
using ixteNor;
using System.IO;

namespace velneza
{
    class Program
    {
        static void Main(string[] args)
        {
            // Both paths are required; with fewer arguments only the usage line is printed and
            // nothing is converted.
            if (args.Length < 2) 
            {
                Console.Out.WriteLine("07_video.exe <input Ppt> <output SWF>");
                return;
            }
            
            // FullName turns a relative output path into an absolute one, based on the current
            // directory.
            FileInfo outputFileInfo = new FileInfo(args[1]);

            ixteNor.PresentationConverter converter = new PresentationConverter();
            
            ixteNor.VideoPlugins plugins = converter.Plugins.VideoPlugins;
            // Both plugins are set before OpenPresentation, so they are already attached when the
            // presentation is opened and the output is written.
            plugins.CustomVideoConverter = new VideoConverter();
            plugins.CustomVideoObjectProcessor = new VideoObjectProcessor();
            try
            {
                converter.OpenPresentation(args[0]);
                converter.GenerateSolidPresentation(outputFileInfo.FullName, "", "");

                converter.Presentation.Close();
            } 
            catch (Exception)
            {
                // The exception object is discarded and only LastErrorDescription is shown; on
                // this path Presentation.Close is not called.
                Console.Out.WriteLine("Error: " + converter.LastErrorDescription);
            }
        }
    }
}
