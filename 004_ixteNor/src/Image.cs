/*
 * Wraps a COM image, such as the one Company.Logo returns, that reports its width and height and
 * can be exported to a file.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("405C160C-ACDF-45BA-95E1-A955B237150B")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface Image {

        [DispId(1)]
        int Width {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        int Height {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Sends the path, the target width and height and jpegQuality to the COM object as given.
        /// Path has no In attribute, but a string passed by value still marshals one way, as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Export([MarshalAs(UnmanagedType.BStr)] string Path, int Width, int Height, int jpegQuality);
    }
}
