/*
 * A delegate type for methods that take no arguments and return nothing.
 */
namespace IxteNor.CodeBuilder
{
    public delegate void SimpleDelegate();
}
