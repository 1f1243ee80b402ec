/*
 * Describes one Preloaders entry through three read-only BSTR properties fetched from the COM
 * object. The DispIds skip 3, which affects only late-bound calls. Early-bound calls follow the
 * getters' declaration order.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C670439F-F1E1-418E-A922-E796597B9149"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface Preloader
    {
        [DispId(2)]
        string Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(4)]
        string PreviewPath { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
