using System;
using ixteNor;

namespace velneza
{
    class SkinList
    {
        static void Main(string[] args)
        {
            try
            {
                // ixteNor is the namespace of the interop library, ixteNor.dll
                PresentationConverter converter = new PresentationConverterClass();
                // Enumerates the converter's Skins collection and prints a two-line entry for each
                // skin: its name and id, then the Flash Player version it targets.
                foreach (Skin skin in converter.Skins) {
                    Console.WriteLine("Skin \tname: \"" + skin.Name + 
                    "\", id: \"" + skin.Id + 
                    "\"\nFlash Player Version: " + skin.SwfVersion);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including creating the interop converter, prints only the exception
                // message, and Main then returns normally.
                System.Console.WriteLine(ex.Message);
            }
        }
    }
}
