/*
 * Console entry point that opens the presentation named by the first argument and writes
 * standalone slides into the directory named by the second, with an optional file name prefix.
 */
using ixteNor;
using System;


namespace velneza
{
    class Converter
    {
        static void Main(string[] args)
        {
		if (args.Length < 2) {
		                System.Console.WriteLine("04_separate_flash_slides.exe <input Ppt> <output directory> [file name prefix]");
		                return;
		}
		
            PresentationConverter converter = new PresentationConverterClass();
            
            try{ 
                	converter.OpenPresentation( args[0] );
                	// Without a third argument the prefix is an empty string.
                	converter.GenerateStandaloneSlides(args[1], (args.Length > 2) ? args[2] : "");
                	converter.Presentation.Close();
            } catch (Exception){
                // Any exception is reported through the converter's LastErrorDescription, not the
                // exception's own message.
                Console.Out.WriteLine("Error: " + converter.LastErrorDescription);               
            }
        }
    }
}
