/*
 * Wraps a COM object that holds author details: a website string and an optional logo image.
 * LoadLogo sets the logo and RemoveLogo clears it. Logo and HasLogo are read-only, so through this
 * interface the logo changes only through those two methods.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents company (presentation author) information
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F561610E-273A-4300-A47A-4CA5BA231A1D")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface Company {

        /// <summary>
        /// Read-only; it returns a COM interface pointer wrapped as Image, whose Width, Height and
        /// Export then apply to this logo.
        /// </summary>
        [DispId(1)]
        Image Logo {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// A read-only flag marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(2)]
        bool HasLogo {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        string WebSite {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Takes a file path as a BSTR and returns the loaded image as an Image interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Image LoadLogo([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// Takes no arguments and returns nothing; a failure HRESULT from COM reaches the caller as
        /// an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        void RemoveLogo();
    }
}
