/*
 * Opens the input presentation with the converter, generates standalone slides into the output
 * directory, then closes the presentation; any exception prints the converter's last error text.
 */
using System;

namespace velneza
{
	class Converter
	{
		static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("04_separate_flash_slides.exe <input Ppt> <output directory> [file name prefix]");
				return;
			}

			ixteNor.PresentationConverter converter = new ixteNor.PresentationConverterClass();
			try
			{
                converter.OpenPresentation(args[0]);
				// The optional third argument is the file name prefix, and it becomes an empty
				// string when omitted.
				converter.GenerateStandaloneSlides(args[1], args.Length > 2 ? args[2] : "", "");
                converter.Presentation.Close();
			}
			catch (Exception)
			{
				Console.Out.WriteLine("Error: " + converter.LastErrorDescription);
			}
		}
	}
}
