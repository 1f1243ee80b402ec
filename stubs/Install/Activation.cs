// Stand-in for the SDK's activation wizard, a licence service that is not rebuilt: it always
// refuses, says why and exits non-zero.
using System;

namespace velneza
{
    class Activation
    {
        static int Main(string[] args)
        {
            Console.Error.WriteLine("Activation refused: no licence service is available on this machine.");
            return 1;
        }
    }
}
