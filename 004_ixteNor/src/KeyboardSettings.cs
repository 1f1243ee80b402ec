/*
 * Handles keyboard settings held by a COM object as one XML string. SettingsXML reads or replaces
 * the string whole, Load and Save each take a file name, and Reset takes no arguments. Each member
 * is a separate COM call forwarded by the runtime.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents keyboard settings for a presentation
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("554BD7A6-4A03-4FB3-94C5-9A52C748A188")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface KeyboardSettings {

        /// <summary>
        /// Assigning replaces the whole XML text in one call; this interface has no per-key access.
        /// </summary>
        [DispId(1)]
        string SettingsXML {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Reset();

        /// <summary>
        /// fileName crosses as a BSTR. A failure HRESULT from the COM side is thrown to the caller
        /// as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Load([In()] [MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Same marshaling and failure behaviour as Load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Save([In()] [MarshalAs(UnmanagedType.BStr)] string fileName);
    }
}
