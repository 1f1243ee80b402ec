// Stand-in for the SDK's console converter, a host program that is not rebuilt: it reads the
// command line the code builder writes (<--solid|--compound|--standalone> "in" "out" keys) and
// converts through the ixteNor engine. Of the keys it applies --skin and -r (range); the others
// are ignored.
using System;
using System.IO;
using ixteNor;

namespace velneza
{
    class Converter
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Out.WriteLine(Path.GetFileName(typeof(Converter).Assembly.Location) + " <--solid|--compound|--standalone> <input Ppt> <output> [--skin name] [-r range]");
                return 1;
            }

            string skin = "", range = "";
            for (int i = 3; i + 1 < args.Length; i++)
            {
                if (args[i] == "--skin")
                    skin = args[++i];
                else if (args[i] == "-r")
                    range = args[++i];
            }

            PresentationConverter converter = new PresentationConverterClass();
            try
            {
                converter.OpenPresentation(args[1]);
                string output = Path.GetFullPath(args[2]);
                if (args[0] == "--solid")
                    converter.GenerateSolidPresentation(output, skin, range);
                else if (args[0] == "--compound")
                    converter.GenerateCompoundPresentation(output, skin, range);
                else if (args[0] == "--standalone")
                    converter.GenerateStandaloneSlides(output, "slide", range);
                else
                {
                    Console.Out.WriteLine("Not converted: " + args[0] + " is not a conversion this stand-in runs.");
                    return 1;
                }
                converter.Presentation.Close();
            }
            catch (Exception)
            {
                Console.Out.WriteLine("Error: " + converter.LastErrorDescription);
                return 1;
            }
            return 0;
        }
    }
}
