/*
 * Two values, 0 and 1; GenerateFlash defaults to OM_SOLID.
 */
namespace ixteNor
{
    public enum OutputMode
    {
        OM_SOLID,
        OM_SEPARATE
    }
}
