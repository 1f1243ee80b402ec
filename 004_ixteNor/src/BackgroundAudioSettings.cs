/*
 * Gives managed code read-write access to a COM object's background audio: the source file and
 * whether it loops. Both properties are internal calls that the runtime forwards to the COM
 * object, and late-bound callers reach them through DispIds 1 and 2.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents background audio properties
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("3FBF477A-144D-45C2-B60E-A90963D8D483")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface BackgroundAudioSettings {
        
        /// <summary>
        /// The path crosses as a BSTR in both directions, and a null string is sent as a null BSTR;
        /// this interface does no path checks.
        /// </summary>
        [DispId(1)]
        string SourceFile {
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
        
        /// <summary>
        /// Marshaled as VARIANT_BOOL, so true crosses as -1 and false as 0.
        /// </summary>
        [DispId(2)]
        bool LoopAudio {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
    }
}
