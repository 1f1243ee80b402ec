/*
 * Converts the presentation named by the first argument into the output file named by the second,
 * reporting the converter's last error if any step throws.
 */
using System;
using System.IO;
using ixteNor;

namespace velneza
{
	 class Converter
	{
		 static void Main(string[] args)
			{
				if(args.Length < 2 ) {
					Console.Out.WriteLine("01_simple.exe <input Ppt> <output SWF>");
					return;
				}
				// FullName turns a relative output path into an absolute one.
				FileInfo outFileInfo = new FileInfo(args[1]);
				PresentationConverter presentationConverter = new PresentationConverterClass();
				try
				{
					presentationConverter.OpenPresentation(args[0]);
 
					presentationConverter.GenerateSolidPresentation(outFileInfo.FullName, "", "");
					presentationConverter.Presentation.Close();
				}
				catch (Exception)
				{
					Console.Out.WriteLine("Error: " + presentationConverter.LastErrorDescription);
					return;
				}

			}
	}
}
