/*
 * Declares a dual COM interface of playback options on an unmanaged object. These are boolean
 * flags, timings held as single-precision floats, and a read-only PlayerSettings child reached
 * through Player. Every accessor is an InternalCall stub dispatched by vtable slot in declaration
 * order, so reordering members or accessors would send calls to the wrong slot. DispIds are not
 * sequential in this order, and that matters only to late-bound callers.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("298E8803-1BDE-47D7-B66C-1CDA1F5EB359"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface PlaybackSettings
    {
        /// <summary>
        /// Both accessors carry TypeLibFuncFlags.FHidden, so this property is hidden in the type library
        /// and is still callable.
        /// </summary>
        [DispId(9)]
        bool AutomaticSlideAdvance { [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [param: In] [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(10)]
        bool AutomaticStepAdvance { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [param: In] [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(13)]
        bool AutoStart { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(14)]
        bool ChangeSlidesAutomatically { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [param: In] [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        bool EnableAnimationEffects { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        bool EnableTransitionEffects { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This value crosses as a 4-byte float. No range check happens on the managed side.
        /// </summary>
        [DispId(16)]
        float MinimalSlideDuration { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] set; }

        /// <summary>
        /// This property is getter-only. Each call yields a runtime callable wrapper for
        /// PlayerSettings, and that wrapper holds a COM reference until it is released or
        /// collected.
        /// </summary>
        [DispId(2)]
        PlayerSettings Player { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1)]
        bool LoopPresentation { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(17)]
        bool ResumePresentationPlayback { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] set; }

        /// <summary>
        /// Unlike the other properties, this one declares its setter before its getter. Keep that
        /// order, because accessor order fixes the vtable slots. Both accessors also carry FHidden.
        /// </summary>
        [DispId(12)]
        float SlideAdvanceTime { [param: In] [DispId(12), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] set; [DispId(12), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// StepAdvanceTime is visible in the type library, unlike SlideAdvanceTime. Both accessors
        /// marshal a 4-byte float.
        /// </summary>
        [DispId(11)]
        float StepAdvanceTime { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }

        [DispId(15)]
        bool UseMinimalSlideDuration { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] set; }
    }
}
