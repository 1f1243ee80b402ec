/*
 * Exposes one read-write string through a dual COM interface. The value crosses as a BSTR that the
 * marshaler copies in each direction, and nothing is cached in managed code.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), ComImport, Guid("86185356-EC5B-4C44-8AB5-3D55D2EB56AB")]
    public interface PasswordSettings
    {
        [DispId(1)]
        string Password { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
    }
}
