/*
 * Declares a dual COM interface whose members read and write navigation settings held by an
 * unmanaged object. Every accessor is an InternalCall stub, so each read or write goes straight to
 * that object and nothing is stored on the managed side. Early-bound calls use vtable slots in
 * declaration order, so members and accessors must keep their order. DispIds serve only late-bound
 * callers.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E11F1BF4-325D-4FF4-9C2B-D5004922E627"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), ComImport]
    public interface NavigationSettings
    {
        [DispId(3)]
        MouseClickAdvanceType AdvanceType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [param: In] [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1)]
        bool AdvanceOnMouseClick { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(4)]
        bool EnableHyperlinks { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        [DispId(5)]
        string HyperlinksTarget { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        /// <summary>
        /// This property has no setter; change the returned KeyboardSettings wrapper through its
        /// own members.
        /// </summary>
        [DispId(6)]
        KeyboardSettings Keyboard { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2)]
        bool KeyboardEnabled { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
    }
}
