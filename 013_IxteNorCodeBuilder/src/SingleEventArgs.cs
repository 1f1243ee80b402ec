using System;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Event data carrying one value, such as a status text or a progress fraction.
    /// </summary>
    public class SingleEventArgs<T> : EventArgs
    {
        public SingleEventArgs(T arg)
        {
            Arg = arg;
        }

        public T Arg { get; private set; }
    }
}
