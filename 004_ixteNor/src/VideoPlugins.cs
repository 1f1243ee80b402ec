/*
 * Declares a COM dual interface for attaching, reading and detaching two replaceable objects on a
 * native host, a VideoConverter and a VideoObjectProcessor. Each has a Has flag, a read-write
 * property and a Remove method.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("55E6AD1D-7219-4542-903B-BF39387D1846")]
    public interface VideoPlugins
    {
        /// <summary>
        /// Returned as a VARIANT_BOOL, so native -1 arrives as true and 0 as false.
        /// </summary>
        [DispId(1)]
        bool HasCustomVideoConverter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        VideoConverter CustomVideoConverter
        {
            // Interface marshalling passes the object as a COM interface pointer in both
            // directions.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Dual interfaces bind by declaration order, so moving this method shifts the vtable slot
        /// of every member below it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCustomVideoConverter();
        
        [DispId(4)]
        bool HasCustomVideoObjectProcessor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        VideoObjectProcessor CustomVideoObjectProcessor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCustomVideoObjectProcessor();
    }
}
