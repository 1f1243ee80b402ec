/*
 * Declares managed views of COM dual interfaces for settings, skins, slides, time restrictions and
 * video handling, plus the enums those interfaces pass as integers. No interface here has a
 * managed implementation. Each one is bound to a COM object by its GUID. Early-bound calls go
 * through the vtable in declaration order, and late-bound callers use the DispIds. Objects are
 * reached by navigation: Settings returns sub-setting objects, Skin returns its SkinSettings, and
 * Skins and Slides are indexable, enumerable collections of Skin and Slide. Strings cross as BSTRs
 * and object-typed values as VARIANTs.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// The GUID must match the COM interface exactly, or the cast that queries for it fails.
    /// Because the interface is dual and called through its vtable, members and accessors must stay
    /// in this order, and none may be inserted or removed.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("C001D57A-F475-4AAF-8F09-F576466E1778")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Settings
    {
        /// <summary>
        /// The path is marshalled as a BSTR, so the COM side receives a length-prefixed wide
        /// string.
        /// </summary>
        [DispId(1)]
        void Load(
            [MarshalAs(UnmanagedType.BStr)] string source);

        [DispId(2)]
        void Save(
            [MarshalAs(UnmanagedType.BStr)] string destination);

        /// <summary>
        /// Marshalled as an interface pointer, so the caller gets a wrapper over the COM object
        /// that Settings hands out, not a managed copy.
        /// </summary>
        [DispId(3)]
        AppearanceSettings Appearance
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        MediaSettings Media
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5)]
        PlaybackSettings Playback
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        int CpuLimit
        {
            get;
            set;
        }

        /// <summary>
        /// LogFile, TemporaryFolder, AllowDomain and RestrictedDomain marshal both directions as
        /// BSTRs, and their setters pass the value in only.
        /// </summary>
        [DispId(8)]
        string LogFile
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10)]
        string TemporaryFolder
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The setter is marked In only, so the value is passed by value to COM and never copied
        /// back.
        /// </summary>
        [DispId(11)]
        int SwfVersion
        {
            get;
            [param: In]
            set;
        }

        [DispId(12)]
        string AllowDomain
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(13)]
        bool ZipOutput
        {
            get;
            set;
        }

        [DispId(14)]
        NavigationSettings Navigation
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(15)]
        string RestrictedDomain
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// FHidden only hides these accessors from type-library browsers. Managed code can still
        /// read and write the property.
        /// </summary>
        [DispId(16)]
        bool DisablePrinting
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }

        [DispId(17)]
        bool GenerateExe
        {
            get;
            [param: In]
            set;
        }

        [DispId(18)]
        bool PreserveCompletePresentationInfo
        {
            get;
            [param: In]
            set;
        }

        [DispId(19)]
        ProtectionSettings Protection
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId 20 follows 19. DispIds set late-bound identity only, while vtable position comes
        /// from declaration order, so this method must stay last.
        /// </summary>
        [DispId(20)]
        void Reset();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("25C9ECFD-A2C0-4EC7-8E7E-047D856ACE32")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Skin
    {
        /// <summary>
        /// A read-only interface pointer, so a skin's settings are changed through the returned
        /// SkinSettings object, not by assigning a new one.
        /// </summary>
        [DispId(1)]
        SkinSettings Settings
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        PublishSettings PublishSettings
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(4)]
        string Alias
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string Id
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// This is read-only on Skin, unlike the writable SwfVersion on Settings.
        /// </summary>
        [DispId(6)]
        int SwfVersion
        {
            get;
        }
    }

    [ComImport]
    [Guid("B34530D6-9601-4E19-B0AE-7509FEC893DA")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SkinSettings
    {
        /// <summary>
        /// Xml can be read and written as one BSTR, which is an alternative to Load and Save with a
        /// file path.
        /// </summary>
        [DispId(1)]
        string Xml
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        void Load(
            [MarshalAs(UnmanagedType.BStr)] string source);

        [DispId(3)]
        void Save(
            [MarshalAs(UnmanagedType.BStr)] string destination);
    }

    /// <summary>
    /// Inheriting IEnumerable lets foreach run over the collection. The GetEnumerator redeclared
    /// below supplies the COM-backed enumerator.
    /// </summary>
    [ComImport]
    [Guid("829B85B9-16FE-438F-9574-C737D3681DBF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Skins : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers. The index is marshalled
        /// as a VARIANT, so the caller may pass any value the COM side accepts as a key.
        /// </summary>
        [DispId(0)]
        Skin this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the returned COM
        /// enumerator in a .NET IEnumerator. The member is restricted and hidden so it shows up
        /// only through enumeration.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(
            UnmanagedType.CustomMarshaler, 
            MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        new IEnumerator GetEnumerator();

        [DispId(1)]
        int Count
        {
            get;
        }

        /// <summary>
        /// The parameter keeps its capitalised name Path. Late-bound callers that use named
        /// arguments must match it.
        /// </summary>
        [DispId(2)]
        void Load(
            [MarshalAs(UnmanagedType.BStr)] string Path);
    }

    [ComImport]
    [Guid("3331D3E6-4E2C-4E3B-B379-79670A41190E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Slide
    {
        [DispId(1)]
        int Index
        {
            get;
        }

        [DispId(2)]
        string Title
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The default for quality is a C# optional value, applied at the call site. A call such as
        /// SaveImage(f, 800, 600) sends quality 75.
        /// </summary>
        [DispId(3)]
        void SaveImage(
            [MarshalAs(UnmanagedType.BStr)] string destinationFile,
            int Width,
            int Height,
            // optional
            int quality = 75);

        [DispId(4)]
        string Notes
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        string BackgroundAudioFile
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string Text
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        int Id
        {
            get;
        }

        [DispId(8)]
        bool Hidden
        {
            get;
        }

        [DispId(9)]
        bool HasPresenter
        {
            get;
        }

        /// <summary>
        /// The setter passes an interface pointer in. RemovePresenter is a separate method, so
        /// clearing is done there.
        /// </summary>
        [DispId(10)]
        Presenter Presenter
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(11)]
        void RemovePresenter();
    }

    [ComImport]
    [Guid("0B83EF70-9CC3-4894-A70C-D414B62C6917")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Slides : IEnumerable
    {
        /// <summary>
        /// As in SaveImage, omitting the last argument sends 75. Format is an ImageFileType enum
        /// and crosses as its integer value.
        /// </summary>
        [DispId(2)]
        void SaveThumbnails(
            [MarshalAs(UnmanagedType.BStr)] string destinationFolder,
            [MarshalAs(UnmanagedType.BStr)] string filePrefix,
            ImageFileType Format,
            int Width,
            int Height,
            // optional
            int quality = 75);

        /// <summary>
        /// Unlike the Skins indexer, this one takes a plain int, so only numeric indexes can be
        /// passed.
        /// </summary>
        [DispId(0)]
        Slide this[[In] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The same enumerator bridge as in Skins. Here the attributes are simply listed in a
        /// different order, which does not change the marshalling.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(
            UnmanagedType.CustomMarshaler, 
            MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(1)]
        int Count
        {
            get;
        }
    }

    /// <summary>
    /// The attribute order differs from the other interfaces, but attribute order has no effect,
    /// and binding still depends only on the GUID.
    /// </summary>
    [ComImport]
    [Guid("D2B6C757-25C1-46D9-B087-89480A3FC039")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)] 
    public interface TimeRestrictions
    {
        /// <summary>
        /// Typed as object because the value crosses as a VARIANT. The managed type seen depends on
        /// what the COM side stores, so callers should check it before casting.
        /// </summary>
        [DispId(1)]
        object StartDate
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(2)]
        object EndDate
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// The members have no explicit values, so they are 0, 1 and 2 in order. COM sees only these
    /// integers, so reordering or inserting members changes their meaning on the other side.
    /// </summary>
    public enum VideoConversionResult
    {
        VCR_SUCCESS,
        VCR_USE_DEFAULT_CONVERTER,
        VCR_SKIP_VIDEO
    }

    /// <summary>
    /// This interface is the other direction of the exchange: an implementation takes source and
    /// destination paths and parameters, and returns one VideoConversionResult.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("58B2E8D2-2ED4-41D4-8AB1-F9A762AC77D3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface VideoConverter
    {
        /// <summary>
        /// All three arguments are marked In, so nothing written to them inside the implementation
        /// is copied back.
        /// </summary>
        [DispId(1)]
        VideoConversionResult ConvertVideo([In, MarshalAs(UnmanagedType.BStr)] string sourceFilePath, [In, MarshalAs(UnmanagedType.BStr)] string destinationFilePath, [MarshalAs(UnmanagedType.Interface), In] VideoParameters VideoParameters);
    }

    /// <summary>
    /// A read-only description of one video object: its path, source and destination slide indexes,
    /// its placement and how it plays.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("6F2DC10E-1363-47D6-8FE2-7F85CC8F3795")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface VideoObjectInfo
    {
        [DispId(1)]
        string Path
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        int SourceSlideIndex
        {
            get;
        }

        [DispId(3)]
        int DestinationSlideIndex
        {
            get;
        }

        [DispId(4)]
        int SlideId
        {
            get;
        }

        [DispId(5)]
        VideoObjectType Type
        {
            get;
        }

        /// <summary>
        /// Left, Top, Width and Height are single-precision floats, unlike the int sizes in
        /// SaveImage.
        /// </summary>
        [DispId(6)]
        float Left
        {
            get;
        }

        [DispId(7)]
        float Top
        {
            get;
        }

        [DispId(8)]
        float Width
        {
            get;
        }

        [DispId(9)]
        float Height
        {
            get;
        }

        [DispId(10)]
        VideoObjectPlaybackMode PlaybackMode
        {
            get;
        }

        [DispId(11)]
        int AnimationStepIndex
        {
            get;
        }

        [DispId(12)]
        float DelayTime
        {
            get;
        }

        [DispId(13)]
        int Id
        {
            get;
        }
    }

    /// <summary>
    /// Implicit values 0 and 1. As with every enum here, the integer is what crosses COM.
    /// </summary>
    public enum VideoObjectPlaybackMode
    {
        VOPM_AUTOMATIC,
        VOPM_MANUAL
    }

    /// <summary>
    /// Implicit values 0 and 1, so returning the default value of this enum means
    /// VOPR_PROCEED_WITH_THIS_OBJECT.
    /// </summary>
    public enum VideoObjectProcessingResult
    {
        VOPR_PROCEED_WITH_THIS_OBJECT,
        VOPR_SKIP_THIS_OBJECT
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("51339991-C06E-4C05-93D2-D1502BB88D3B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface VideoObjectProcessor
    {
        /// <summary>
        /// Called once for each VideoObjectInfo it is given, and returns whether that object is
        /// processed or skipped.
        /// </summary>
        [DispId(1)]
        VideoObjectProcessingResult ProcessVideoObject([In, MarshalAs(UnmanagedType.Interface)] VideoObjectInfo videoObject);
    }

    /// <summary>
    /// Implicit values 0 and 1. VideoObjectInfo.Type reports one of these.
    /// </summary>
    public enum VideoObjectType
    {
        VOT_SLIDE_VIDEO,
        VOT_PRESENTER_VIDEO
    }
}
