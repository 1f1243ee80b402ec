/*
 * Represents one plugin entry from a COM plugin collection: a read-only name and a Delete call
 * forwarded to the COM object.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents common plugin properties
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("B1A83A2E-6E59-4625-8FF3-FC05A2E1056E")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface CorePlugin {
        
        [DispId(1)]
        string Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so a failure shows up only as an exception from
        /// the COM call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Delete();
    }
}
