/*
 * Declares the managed view of a COM presentation converter: dual interfaces for presentation
 * info, presenters, protection and publish settings, plus two creatable classes whose methods are
 * reached by DispId. Caller code creates a converter class, passes a source to OpenPresentation,
 * and calls the Generate methods, CancelConversion, the close methods or the licence methods. Each
 * property accessor and method on the interfaces is its own COM call, with strings marshaled as
 * BSTR, sub-objects such as Presenter, Company, Image and Watermark as interface pointers, and
 * loosely typed arguments as VARIANT. PresentationScanFlag is the only plain managed type.
 */
namespace ixteNor
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The TypeLibType flags make the interface dispatchable, dual and nonextensible, so calls bind
    /// through the vtable in declaration order; reordering members breaks them. The same flags are
    /// used on every interface in this file.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("B112DD06-7A22-4332-9059-0C4CEE157095")]
    public interface PresentationInfo
    {
        /// <summary>
        /// There is only a getter, so the ExternalResources object comes from the COM side on each
        /// read and cannot be replaced through this interface.
        /// </summary>
        [DispId(1)]
        ExternalResources ExternalResources { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// The class GUID identifies the component to create, and ComSourceInterfaces exposes its
    /// _ixteNorEvents so that handlers can attach through _ixteNorEvents_Event. ClassInterface None
    /// means calls go only through the listed interfaces.
    /// </summary>
    [Guid("45A40810-CF30-4084-B446-2E4A74D792D3")]
    [ComSourceInterfaces(typeof(_ixteNorEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class PresentationConverterClass : _PresentationConverter, PresentationConverter, _ixteNorEvents_Event
    {
        /// <summary>
        /// TypeLibFuncFlags.FHidden marks the member as hidden in the type library. It stays
        /// callable by DispId.
        /// </summary>
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual partial void ClosePresentation();
        /// <summary>
        /// The DispIds here are not contiguous (3, 4, 8, 12, 14, 15, 19, 20, 21, 25, 26). A
        /// late-bound caller looks up a member by its number, so the gaps have no effect, but
        /// changing a number changes which COM member a call reaches.
        /// </summary>
        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual partial void ClosePowerPoint();
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so any
        /// VARIANT-compatible value can be passed; which kinds of source are accepted is decided by
        /// the COM object.
        /// </summary>
        [DispId(8)]
        public virtual partial void OpenPresentation([MarshalAs(UnmanagedType.Struct)] object source);
        /// <summary>
        /// A C# call that omits the argument passes true, so CancelConversion() is the same as
        /// CancelConversion(true).
        /// </summary>
        [DispId(12)]
        public virtual partial void CancelConversion([In] bool deleteGeneratedFiles = true);
        [DispId(14)]
        public virtual partial bool TestEnvironment();
        /// <summary>
        /// Every argument is optional. The folder, file and skin strings default to an empty string
        /// and the mode defaults to OM_SOLID. slideRange has no DefaultParameterValue, so an
        /// omitted range is left to the COM side to interpret. The parameter named OutputMode has
        /// the same name as its enum type, which C# resolves without conflict.
        /// </summary>
        [DispId(15)]
        public virtual partial void GenerateFlash([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string folderName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string fileName, [In, Optional, DefaultParameterValue(OutputMode.OM_SOLID)] OutputMode OutputMode, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string skinName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        /// <summary>
        /// DispId 19 is written in decimal here and as 0x13 in PresentationConverter2007Class; both
        /// are the same number, so the two classes expose this call identically.
        /// </summary>
        [DispId(19)]
        public virtual partial void GenerateSolidPresentation([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string filePath, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string skinName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        [DispId(20)]
        public virtual partial void GenerateStandaloneSlides([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string folderName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string filePrefix, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        /// <summary>
        /// DispId 21 equals the 0x15 used by the matching member of PresentationConverter2007Class.
        /// The three output methods share the empty-string defaults, and slideRange is again an
        /// optional VARIANT with no default.
        /// </summary>
        [DispId(21)]
        public virtual partial void GenerateCompoundPresentation([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string filePath, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string skinName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        /// <summary>
        /// 0x19 is 25 and 0x1a (next line) is 26, so the licence pair sits right after the numbers
        /// 19 to 21 used by the output methods.
        /// </summary>
        [DispId(0x19)]
        public virtual partial void ActivateLicense();
        [DispId(0x1a)]
        public virtual partial void DeactivateLicense();
    }

    /// <summary>
    /// In this interface each property contributes a getter slot and, where present, a setter slot.
    /// The slots follow the order in which members are declared, not their DispId order.
    /// </summary>
    [Guid("1E05A2C7-39A5-49D9-81C6-E3B4E29FCFB0")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [ComImport]
    public interface Presenter
    {
        /// <summary>
        /// Name, Title, WebSite, Email, BiographyText and Phone share one pattern: a BSTR getter
        /// and a BSTR setter under the same DispId, so one number covers both reading and writing.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string Title
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        string WebSite
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(4)]
        string Email
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        string BiographyText
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// HasPhoto has no setter. The interface's photo-changing calls are RemovePhoto and
        /// LoadPhoto.
        /// </summary>
        [DispId(6)]
        bool HasPhoto { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Photo returns an Image interface pointer from the COM object, and is read-only through
        /// this interface.
        /// </summary>
        [DispId(7)]
        Image Photo { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// HasCustomCompany can be written, while CustomCompany (DispId 9) only has a getter, so
        /// this flag is the writable side of the custom company pair.
        /// </summary>
        [DispId(8)]
        bool HasCustomCompany
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(9)]
        Company CustomCompany { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Delete takes no arguments; it acts on the presenter that the interface pointer refers
        /// to.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Delete();

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemovePhoto();

        /// <summary>
        /// The path is passed in as a BSTR, and the result comes back as an Image interface
        /// pointer.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Image LoadPhoto([In, MarshalAs(UnmanagedType.BStr)] string Path);

        /// <summary>
        /// Phone has DispId 13 but is declared after the methods with DispIds 10 to 12, so its
        /// getter and setter slots come after LoadPhoto in the vtable. New members must go after it
        /// to keep existing slots in place.
        /// </summary>
        [DispId(13)]
        string Phone
        {
            [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Deriving from IEnumerable lets C# foreach walk the collection through the DispId -4
    /// enumerator declared below.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("DD579ACD-3333-47CB-8C6A-C934B3453E05")]
    [ComImport]
    public interface Presenters : IEnumerable
    {
        /// <summary>
        /// DispId 0 marks this indexer as the default member, so a late-bound caller can index the
        /// collection without naming a member. The valid range of Index is decided by the COM
        /// object.
        /// </summary>
        [DispId(0)]
        Presenter this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is the standard number for a COM enumerator. The custom marshaler wraps the
        /// returned COM IEnumVARIANT as a .NET IEnumerator, and new hides the IEnumerable member so
        /// that this marshaled version is the one used. The restricted and hidden flags keep it out
        /// of ordinary type-library browsing.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(1)]
        Company Company { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The name is passed in as a BSTR, and the returned Presenter is an interface pointer that
        /// can be used directly to set the remaining fields.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presenter AddPresenter([In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// LoadFromPresentation and SaveToPresentation (DispIds 3 and 4) take no arguments; the
        /// data they move is determined by the COM object.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadFromPresentation();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveToPresentation();

        /// <summary>
        /// Count is read-only; together with the DispId 0 indexer it allows index-based loops as an
        /// alternative to foreach.
        /// </summary>
        [DispId(5)]
        int Count { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// The sub-settings objects (Watermark, PasswordSettings, TimeRestrictions) are only read here
    /// as interface pointers, while the two domain strings can be both read and written.
    /// </summary>
    [Guid("710EEF7E-8FAA-4CE2-9914-E5EC292BDD34")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface ProtectionSettings
    {
        [DispId(1)]
        Watermark Watermark { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(2)]
        PasswordSettings PasswordSettings { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(3)]
        string AllowDomain
        {
            // The order of attributes within a bracket, or across brackets, does not matter;
            // DispId, MethodImpl and MarshalAs apply the same way as on the other accessors.
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(4)]
        string RestrictedDomain
        {
            [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // [param: In] and [param: MarshalAs] in separate brackets combine on the same setter
            // value, so it is still passed in as a BSTR.
            [DispId(4)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        TimeRestrictions TimeRestrictions { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("54B12DB5-31ED-4212-AE83-4DABA09F5185")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface PublishSettings
    {
        /// <summary>
        /// Xml exposes the settings as one BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Xml
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Load and Save take a file name as a BSTR; reading or writing the file is done by the COM
        /// object.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Load([MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
        void Save([MarshalAs(UnmanagedType.BStr)] string fileName);
    }

    /// <summary>
    /// The values are explicit, so their order of declaration does not affect them. The enum has no
    /// Flags attribute, so a combined value such as 1 | 2 = 3 has no named member and ToString
    /// prints "3".
    /// </summary>
    public enum PresentationScanFlag
    {
        PSF_CHECK_EXTERNAL_RESOURCE_ABSOLUTE_PATH = 2,
        PSF_CHECK_EXTERNAL_RESOURCE_RELATIVE_PATH = 1,
        /// <summary>
        /// PSF_DEFAULT is 0, which is also the value of default(PresentationScanFlag).
        /// </summary>
        PSF_DEFAULT = 0
    }

    [ComSourceInterfaces(typeof(_ixteNorEvents)), Guid("14A69BDB-CC80-492D-AED1-729FB1874CC4"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class PresentationConverter2007Class : _PresentationConverter, PresentationConverter2007, _ixteNorEvents_Event, WrapperHelper
    {
        /// <summary>
        /// TypeLibFuncFlags.FHidden, the same hidden flag that PresentationConverterClass uses for
        /// ClosePresentation and ClosePowerPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ClosePresentation();
        
        /// <summary>
        /// extern with MethodCodeType.Runtime means there is no managed body; the runtime forwards
        /// each call to the COM object created from the class Guid when the class is instantiated
        /// with new. The DispIds and hidden flags match those of PresentationConverterClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ClosePowerPoint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
        public virtual extern void OpenPresentation([MarshalAs(UnmanagedType.Struct)] object source);

        /// <summary>
        /// As in the other class, a C# call that omits the argument passes true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)]
        public virtual extern void CancelConversion([In] bool deleteGeneratedFiles = true);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool TestEnvironment();

        /// <summary>
        /// Same optional arguments and defaults as GenerateFlash in PresentationConverterClass;
        /// only the order of attributes inside the brackets differs, and that order has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(15)]
        public virtual extern void GenerateFlash([In, MarshalAs(UnmanagedType.BStr), DefaultParameterValue(""), Optional] string folderName, [In, MarshalAs(UnmanagedType.BStr), DefaultParameterValue(""), Optional] string fileName, [Optional, In, DefaultParameterValue(OutputMode.OM_SOLID)] OutputMode OutputMode, [MarshalAs(UnmanagedType.BStr), Optional, In, DefaultParameterValue("")] string skinName, [MarshalAs(UnmanagedType.Struct), In, Optional] object slideRange);

        /// <summary>
        /// 0x13 is 19, the same DispId that PresentationConverterClass writes in decimal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void GenerateSolidPresentation([In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] string filePath, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string skinName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GenerateStandaloneSlides([Optional, DefaultParameterValue(""), In, MarshalAs(UnmanagedType.BStr)] string folderName, [In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] string filePrefix, [MarshalAs(UnmanagedType.Struct), In, Optional] object slideRange);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GenerateCompoundPresentation([MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue(""), In] string filePath, [In, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), Optional] string skinName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object slideRange);

        /// <summary>
        /// 0x19 and 0x1a are 25 and 26, the same numbers the other class uses for ActivateLicense
        /// and DeactivateLicense.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void ActivateLicense();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x1a)]
        public virtual extern void DeactivateLicense();
    }
}
