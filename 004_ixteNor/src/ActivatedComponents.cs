/*
 * Names the components that LicenseInfo.ComponentIsActivated can check, numbered 0 to 3.
 */
namespace ixteNor
{
    public enum ActivatedComponents
    {
        AC_AS3_CONVERSION = 0,
        AC_AS2_CONVERSION = 1,
        AC_AS3_PLAYERS = 2,
        AC_AS2_PLAYERS = 3,
    }
}
