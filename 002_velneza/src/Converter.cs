/*
 * Converts a presentation file into one SWF file through the ixteNor converter, and prints the
 * converter's last error if any step throws.
 */
using System;
using System.IO;
using ixteNor;

namespace velneza {
    class Converter {
        static void Main(string[] args) {
            if (args.Length < 2) {
                Console.Out.WriteLine("01_simple.exe <input Ppt> <output SWF>");
                return;
            }

            // FullName turns a relative output path into an absolute one before it reaches the
            // converter.
            FileInfo swfFile = new FileInfo(args[1]);

            PresentationConverter converter = new PresentationConverterClass();

            try {
                converter.OpenPresentation(args[0]);
                converter.GenerateSolidPresentation(swfFile.FullName, "", "");
                converter.Presentation.Close();
            } catch (Exception) {
                Console.Out.WriteLine("Error: " + converter.LastErrorDescription);
            }
        }
    }
}
