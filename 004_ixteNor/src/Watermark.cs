/*
 * Declares a COM dual interface for reading and writing a native object's watermark settings:
 * enablement, position, image path, transparency, click link, target and X/Y offsets, together
 * with the nine-value alignment enumeration. Each property's getter and setter share one DispId.
 * Late-bound callers pick between them by property-get or property-put invocation, while
 * early-bound calls use vtable slots in declaration order.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("D7506C34-3EDD-4519-920F-78574AC27B96")]
    public interface Watermark
    {
        [DispId(1)]
        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        WatermarkAlignment Alignment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Marshalled as a BSTR in both directions; a null managed string crosses as a null BSTR.
        /// </summary>
        [DispId(3)]
        string Path
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        float Transparency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            set;
        }
        
        [DispId(5)]
        string ClickURL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(6)]
        string Target
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Offsets are signed 32-bit integers, so negative values pass through unchanged.
        /// </summary>
        [DispId(7)]
        int OffsetX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In()]
            set;
        }

        [DispId(8)]
        int OffsetY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// The values number a 3x3 grid row by row, starting from 1. The formula is value = row * 3 +
    /// column + 1, with both row and column counted from 0 at top-left, so centre-middle is 1 * 3 +
    /// 1 + 1 = 5 and right-bottom is 2 * 3 + 2 + 1 = 9.
    /// </summary>
    public enum WatermarkAlignment
    {
        /// <summary>
        /// No member is 0, so a default-initialised WatermarkAlignment holds a value that matches
        /// no named position.
        /// </summary>
        WA_LEFT_TOP = 1,
        
        WA_CENTER_TOP = 2,
        
        WA_RIGHT_TOP = 3,
        
        WA_LEFT_MIDDLE = 4,
        
        WA_CENTER_MIDDLE = 5,
        
        WA_RIGHT_MIDDLE = 6,
        
        WA_LEFT_BOTTOM = 7,
        
        WA_CENTER_BOTTOM = 8,
        
        WA_RIGHT_BOTTOM = 9,
    }
}
