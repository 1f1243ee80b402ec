/*
 * Declares the main COM dual interface of a native presentation converter. It lets callers open a
 * presentation source, generate Flash, solid, compound or standalone-slide output, cancel a
 * running conversion, test the environment and activate or deactivate a license. It also gives
 * read-only access to child objects such as Presentation, Settings, Skins, Preloaders and Plugins.
 * Most methods return void, and the interface exposes PresentationOpened, Activated and
 * LastErrorDescription for reading state. Each call crosses into the native object through the
 * runtime wrapper rather than running a managed body.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("CB921653-4F77-4780-9873-9FFE5C25295E")]
    public interface _PresentationConverter
    {
        /// <summary>
        /// FHidden hides this method and the next one from type-library browsers, but both stay
        /// callable from managed code.
        /// </summary>
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClosePresentation();
        
        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClosePowerPoint();
        
        /// <summary>
        /// The source crosses as a VARIANT, so this signature accepts any object the runtime can
        /// wrap in one.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenPresentation([MarshalAs(UnmanagedType.Struct)] object source);
        
        /// <summary>
        /// A C# caller that omits the argument passes true.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CancelConversion([In()] bool deleteGeneratedFiles = true);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool TestEnvironment();
        
        /// <summary>
        /// Omitted string arguments become empty BSTRs and OutputMode becomes OM_SOLID. slideRange
        /// has no default, so leaving it out passes Type.Missing, which COM receives as a VARIANT
        /// flagged as a missing argument; the next three Generate methods behave the same way.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateFlash([In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string folderName, [In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string fileName, [In()] [Optional()] [DefaultParameterValue(OutputMode.OM_SOLID)] OutputMode OutputMode, [In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string skinName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object slideRange);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateSolidPresentation([In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string filePath, [In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string skinName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object slideRange);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateStandaloneSlides([In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string folderName, [In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string filePrefix, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object slideRange);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateCompoundPresentation([In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string filePath, [In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string skinName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object slideRange);
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateLicense();
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeactivateLicense();

        /// <summary>
        /// Properties follow every method here even though their DispIds interleave with the
        /// methods' (1, 2, 5, 6, 7, 9 and so on). Early binding uses declaration order and late
        /// binding uses DispIds, so reordering breaks the first and renumbering breaks the second.
        /// </summary>
        [DispId(1)]
        Presentation Presentation { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2)]
        Settings Settings { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        Skins Skins { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(6)]
        Preloaders Preloaders { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        string LastErrorDescription { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(9)]
        bool PresentationOpened { get; }

        [DispId(10)]
        string Version { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(11)]
        int PresentationVersionSupported { get; }

        [DispId(13)]
        Plugins Plugins { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Only the license name and number are writable on this interface.
        /// </summary>
        [DispId(16)]
        string LicenseName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(17)]
        string LicenseNumber { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(18)]
        bool Activated { get; }
    }
}
