/*
 * A dual COM interface with one getter-only member, which returns the CorePlugins interface as a
 * marshaled interface pointer.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("06A7D775-4305-4A30-83D5-ABC2AB7829C4"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface PlayerSettings
    {
        [DispId(1)]
        CorePlugins CorePlugins { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
