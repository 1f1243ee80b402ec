/*
 * Declares a read-only COM dual interface for a native object's video format, width, height and
 * frame rate, plus a two-value player-type enumeration.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("D026CDFC-3DAA-4B04-B8EF-6592032A382C")]
    public interface VideoParameters
    {
        /// <summary>
        /// These properties have getters only, so managed code can read these values through this
        /// interface but cannot assign them.
        /// </summary>
        [DispId(1)]
        FlashVideoFormat Format
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        int Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        float FrameRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
    }

    /// <summary>
    /// VPT_NONE is 0, so an unset field of this type reads as VPT_NONE.
    /// </summary>
    public enum VideoPlayerTypeEnum
    {
        VPT_NONE = 0,
        
        VPT_STANDARD_PLAYER = 1,
    }
}
