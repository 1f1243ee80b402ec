/*
 * Creates a converter object, walks its Skins collection and prints each skin's name, id, alias
 * and Flash Player version, or only the error message if anything throws.
 */
using System;

namespace velneza
{
    class SkinList
    {
        static void Main(string[] args)
        {
            try {
                ixteNor.PresentationConverter presConvert = new ixteNor.PresentationConverterClass();
                foreach (ixteNor.Skin skin in presConvert.Skins) {
                    Console.WriteLine("Skin \tname: \"" + skin.Name + "\", id: \"" + skin.Id + 
                        "\"\n\talias: \"" + skin.Alias + "\", Flash Player Version: " + skin.SwfVersion);
                }
            }
            catch (Exception ex) {
                // Failures, including creating the converter, are reduced to their message and not
                // rethrown, so Main returns normally.
                Console.WriteLine(ex.Message);
            }
        }
    }
}
