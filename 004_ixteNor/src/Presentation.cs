/*
 * Declares a dual COM interface for a presentation held by an unmanaged object. It covers size,
 * title and content-file properties, child interfaces for slides, presenters and background audio,
 * and a default-presenter slot. It also has a Scan that returns a PresentationInfo, and Close.
 * Every member is an InternalCall stub bound by vtable position, so declaration order, not DispId
 * order, must match the COM interface.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D775EFEE-9F94-4313-97F2-E659A2839EE9"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface Presentation
    {
        [DispId(9)]
        int SlideHeight { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(8)]
        int SlideWidth { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This property is getter-only. It returns a wrapper for BackgroundAudioSettings that
        /// holds its own COM reference.
        /// </summary>
        [DispId(5)]
        BackgroundAudioSettings BackgroundAudio { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Close is a method declared among properties. Moving it would shift every later vtable
        /// slot.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        /// <summary>
        /// The setter marshals the given Presenter as an interface pointer, and the getter returns
        /// one. This slot, HasDefaultPresenter and RemoveDefaultPresenter use DispIds 12 to 14.
        /// </summary>
        [DispId(13)]
        Presenter DefaultPresenter { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(12)]
        bool HasDefaultPresenter { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        /// <summary>
        /// Hidden by TypeLibFuncFlags.FHidden, like Width; prefer SlideHeight.
        /// </summary>
        [DispId(2)]
        int Height { [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2), TypeLibFunc(TypeLibFuncFlags.FHidden)] set; }

        /// <summary>
        /// 0xb is 11. Hex and decimal DispIds are mixed in this interface, which has no effect on
        /// binding.
        /// </summary>
        [DispId(0xb)]
        Presenters Presenters { [DispId(0xb), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveDefaultPresenter();
        /// <summary>
        /// scanMode is passed as its enum's integer value. If a C# caller omits slideRange, C#
        /// sends Type.Missing, which reaches COM as a missing-parameter VARIANT.
        /// </summary>
        [DispId(0xf), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PresentationInfo Scan(PresentationScanFlag scanMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        [DispId(7)]
        string Title { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The value crosses as a BSTR in both directions. No path checking happens on the managed
        /// side.
        /// </summary>
        [DispId(6)]
        string XmlContentFile { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The result comes back as a plain IDispatch, so this declaration gives it no typed
        /// members. Call it through dynamic or reflection.
        /// </summary>
        [DispId(4)]
        object Object { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(3)]
        Slides Slides { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Both accessors carry FHidden, so type-library browsers hide this property. Managed code
        /// can still read and write it.
        /// </summary>
        [DispId(1)]
        int Width { [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
