/*
 * Describes one external file that a presentation refers to: its kind, its path and whether it was
 * found. All three properties are read-only COM calls, so this interface can inspect the values
 * but not change them.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents external resource properties
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("B6E9BAD8-D7DD-41EA-978D-DE44DDA5A3B2")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface ExternalResource {

        [DispId(1)]
        ExternalResourceType Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        string Path {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// 0 means not found, 1 found by absolute path and 2 found by relative path. Without
        /// MarshalAs, the enum crosses as its underlying int.
        /// </summary>
        [DispId(3)]
        ExternalResourceStatus Status {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    }
}
