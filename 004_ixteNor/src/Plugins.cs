/*
 * A dual COM interface whose only member is a getter that returns the VideoPlugins interface
 * wrapper from the unmanaged object.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("B8054808-FA4A-475A-9223-51E1C3A8D35D"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface Plugins
    {
        [DispId(1)]
        VideoPlugins VideoPlugins { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
