/*
 * Exposes a COM object's display and output options as read-write .NET properties; each getter and
 * setter is an internal call that the runtime forwards to the COM object rather than running
 * managed code. Each property is read or assigned on its own, and this interface has no commit
 * step, so every assignment is a separate COM call. No InterfaceType is given, so the interface is
 * treated as dual. Members therefore bind to vtable slots in declaration order and must stay in
 * the order the COM type defines.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID ties the interface to the COM interface of the same IID, so a cast
    /// from a COM object succeeds only if that object answers QueryInterface for this GUID. The
    /// flags mark the type as dispatchable, dual and non-extensible in the type library.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("81F4825A-BED0-4C24-AC5F-9C30C2BA7CA0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface AppearanceSettings {
        
        /// <summary>
        /// DispId 2 is the dispatch number that late-bound IDispatch callers use. The getter and
        /// setter repeat it so both accessors count as one property rather than two members.
        /// </summary>
        [DispId(2)]
        bool DisablePrinting {
            // VariantBool marshals as a COM VARIANT_BOOL, where true is -1 and false is 0, not as
            // a 4-byte Win32 BOOL; the same marshaling is used for every bool property here.
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // The setter is In-only: the value is sent to the COM object and nothing is copied
            // back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(3)]
        float FrameRate {
            // R4 passes a 32-bit float, so a value such as 29.97 is sent at single precision
            // rather than as a double.
            [return: MarshalAs(UnmanagedType.R4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.R4)]
            set;
        }
        
        /// <summary>
        /// ComAliasName only records that the COM type is stdole.OLE_COLOR; the value still
        /// marshals as a plain 32-bit unsigned integer. For an RGB colour the lowest byte is red,
        /// then green, then blue, so pure red is 0x000000FF and pure blue is 0x00FF0000.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [DispId(4)]
        uint BackgroundColor {
            [return: ComAliasName("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }
        
        [DispId(5)]
        bool FullScreen {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        /// <summary>
        /// I4 is a signed 32-bit integer, and this interface checks no range, so any int, including
        /// 0 or a negative, reaches the COM object unchanged.
        /// </summary>
        [DispId(6)]
        int ScreenHeight {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Same marshaling as ScreenHeight; the two are independent properties with their own
        /// DispIds, so each needs its own assignment.
        /// </summary>
        [DispId(7)]
        int ScreenWidth {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        [DispId(8)]
        bool OptimizeImagesForScreenResolution {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(9)]
        bool DisableMenu {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(10)]
        bool SmoothImages {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(11)]
        bool AddPreloader {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(12)]
        bool ExportSlideBackground {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        /// <summary>
        /// BStr marshals the string as a COM BSTR for the call; a null .NET string is passed as a
        /// null BSTR, and a returned BSTR is converted back to a managed string.
        /// </summary>
        [DispId(13)]
        string PreloaderId {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
