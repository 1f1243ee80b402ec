/*
 * Wraps a COM collection of Preloader items with a count, an indexed lookup, enumeration and a
 * Load call that takes a path. It inherits IEnumerable so that foreach works on it.
 */
namespace ixteNor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), ComImport, Guid("E35D2C06-D517-4DD4-9610-45736451FF87")]
    public interface Preloaders : IEnumerable
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this the default member. The index travels as a VARIANT, so the COM
        /// object decides which value types it accepts.
        /// </summary>
        [DispId(0)]
        Preloader this[[MarshalAs(UnmanagedType.Struct), In] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum id. EnumeratorToEnumVariantMarshaler wraps the
        /// returned IEnumVARIANT as the IEnumerator that foreach consumes.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Load([MarshalAs(UnmanagedType.BStr)] string Path);
    }
}
