namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Settings that shape how the Flash output looks. Every member is a COM property whose DispId
    /// must match the component's type library; renumbering a DispId sends calls to the wrong
    /// member even though the code still compiles.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("81F4825A-BED0-4C24-AC5F-9C30C2BA7CA0")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface AppearanceSettings {
        
        /// <summary>
        /// VariantBool marshaling maps true to -1 and false to 0 on the COM side; dropping the
        /// attribute would send a four-byte Win32 BOOL that the component may not read as intended.
        /// </summary>
        [DispId(2)]
        bool DisablePrinting {
            // The getter and the setter carry the same DispId, which is how late-bound callers
            // pair them into one property.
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
        
        /// <summary>
        /// R4 marshals a 32-bit float, so a frame rate given as double is rounded to float
        /// precision before the component sees it.
        /// </summary>
        [DispId(3)]
        float FrameRate {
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
        /// OLE_COLOR is an unsigned 32-bit value in COM, which is why this property is uint rather
        /// than int or a managed color type; converting a managed color needs an explicit
        /// translation.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [DispId(4)]
        uint BackgroundColor {
            // The alias on the getter and the setter keeps the OLE_COLOR meaning on both
            // directions of the call, so both sides read the same layout.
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
        
        /// <summary>
        /// Full screen and the explicit screen size are separate settings; the shown code does not
        /// tie them together, so a caller must set each one.
        /// </summary>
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
        /// Height and width are plain 32-bit signed integers; the interface itself does not reject
        /// zero or negative values.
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
        /// Set this together with ScreenHeight, since the two values form a single output size.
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
        
        /// <summary>
        /// A flag only; how the component scales images is not visible here.
        /// </summary>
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
        
        /// <summary>
        /// AddPreloader and PreloaderId are independent properties; setting the identifier does not
        /// by itself switch the preloader on.
        /// </summary>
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
        /// BStr marshaling copies the managed string into a COM-allocated string for each call; a
        /// null reference is passed as a null BSTR.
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
    
    /// <summary>
    /// Defines audio compression bitrate
    /// </summary>
    public enum AudioBitrateEnum {
        
        /// <summary>
        /// original audio quality (no compression)
        /// </summary>
        AB_ORIGINAL = 0,
        
        /// <summary>
        /// Members other than AB_ORIGINAL carry their bitrate as their numeric value, for example
        /// AB_128 equals 128. Code that reads the raw number therefore gets the rate directly, and
        /// zero means no compression.
        /// </summary>
        AB_8 = 8,
        
        AB_16 = 16,
        
        AB_24 = 24,
        
        AB_32 = 32,
        
        AB_40 = 40,
        
        AB_48 = 48,
        
        AB_56 = 56,
        
        AB_64 = 64,
        
        AB_80 = 80,
        
        AB_96 = 96,
        
        AB_112 = 112,
        
        AB_128 = 128,
        
        AB_160 = 160,
        
        AB_192 = 192,
        
        AB_224 = 224,
        
        AB_256 = 256,
        
        AB_320 = 320,
    }
    
    /// <summary>
    /// Represents background audio properties
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("3FBF477A-144D-45C2-B60E-A90963D8D483")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface BackgroundAudioSettings {
        
        /// <summary>
        /// Background audio played behind the whole presentation. The source is a path string, and
        /// nothing in this interface checks that the file exists.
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
        /// Looping applies to the one source file given above.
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
    
    /// <summary>
    /// Enumerates all built-in plugin types
    /// </summary>
    public enum BuiltInPluginType {
        
        /// <summary>
        /// JavaScript connector
        /// </summary>
        JAVASCRIPT_CONNECTOR = 0,
        
        /// <summary>
        /// ActionScript3 connector
        /// </summary>
        ACTIONSCRIPT3_CONNECTOR = 1,
    }
    
    /// <summary>
    /// Represents company (presentation author) information
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F561610E-273A-4300-A47A-4CA5BA231A1D")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface Company {

        /// <summary>
        /// Logo is read-only; replace it through LoadLogo and clear it through RemoveLogo, not by
        /// assigning a value.
        /// </summary>
        [DispId(1)]
        Image Logo {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Check HasLogo before reading Logo, because the interface does not say what Logo returns
        /// when no logo is loaded.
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
        /// Loads the image file at the given path and returns the resulting Image, so the caller
        /// gets the new logo without a second call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Image LoadLogo([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        void RemoveLogo();
    }

    /// <summary>
    /// Enumerates all possible presentation conversion modes
    /// </summary>
    public enum ConversionMode {
        
        /// <summary>
        /// Conversion mode: Flash presentation
        /// </summary>
        CM_FLASH_PRESENTATION = 0,
        
        /// <summary>
        /// Conversion mode: Flash slides
        /// </summary>
        CM_FLASH_SLIDES = 1,
        
        /// <summary>
        /// Conversion mode: Flash slides with player
        /// </summary>
        CM_FLASH_SLIDES_WITH_PLAYER = 2,
    }
    
    /// <summary>
    /// Represents common plugin properties
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("B1A83A2E-6E59-4625-8FF3-FC05A2E1056E")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface CorePlugin {
        
        /// <summary>
        /// Read-only name; a plugin is created through CorePlugins.AddBuiltInPlugin, not by setting
        /// a name.
        /// </summary>
        [DispId(1)]
        string Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Removes this plugin from its collection. Indexes that were read before the call may no
        /// longer point at the same items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Delete();
    }
    
    /// <summary>
    /// Represents a collection of core plugins
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("8B2CDD51-5C14-4813-981E-ADAC0CE3C868")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface CorePlugins : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId 0 marks this as the default member, so late-bound callers can index the
        /// collection directly. Whether the index starts at zero or one is set by the component,
        /// not by this declaration.
        /// </summary>
        [DispId(0)]
        CorePlugin this[[In()] int Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator slot. The custom marshaler turns the COM
        /// IEnumVARIANT into a .NET IEnumerator so foreach works. The value 65 marks the function
        /// as hidden and restricted in the type library.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFuncAttribute(((short)(65)))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(1)]
        int Count {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Adds a plugin chosen from the BuiltInPluginType list and returns the new entry, which is
        /// then part of the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CorePlugin AddBuiltInPlugin([In()] BuiltInPluginType plugin);
    }
    
    /// <summary>
    /// Represents external resource properties
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("B6E9BAD8-D7DD-41EA-978D-DE44DDA5A3B2")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ExternalResource {

        /// <summary>
        /// Every member here is read-only; an external resource describes what the presentation
        /// refers to and cannot be changed through this interface.
        /// </summary>
        [DispId(1)]
        ExternalResourceType Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        string Path {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// ERS_NOT_FOUND is zero, so an unset or default status reads as not found.
        /// </summary>
        [DispId(3)]
        ExternalResourceStatus Status {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    }
    
    /// <summary>
    /// Represents status of an external resource
    /// </summary>
    public enum ExternalResourceStatus {
        
        /// <summary>
        /// Resource not found
        /// </summary>
        ERS_NOT_FOUND = 0,
        
        /// <summary>
        /// Resource found by absolute path
        /// </summary>
        ERS_FOUND_BY_ABSOLUTE_PATH = 1,
        
        /// <summary>
        /// Resource found by relative path
        /// </summary>
        ERS_FOUND_BY_RELATIVE_PATH = 2,
    }
    
    /// <summary>
    /// Defines external resource type stored in presentation
    /// </summary>
    public enum ExternalResourceType {
        
        /// <summary>
        /// External video shape
        /// </summary>
        ERT_VIDEO_SHAPE = 0,
        
        /// <summary>
        /// External sound shape
        /// </summary>
        ERT_SOUND_SHAPE = 1,
        
        /// <summary>
        /// External Flash movie
        /// </summary>
        ERT_FLASH_MOVIE = 2,
    }
    
    /// <summary>
    /// Represents a collection of external resources
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("72B8C9D1-3AD1-4FA6-A000-E6BE62C6C7DA")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ExternalResources : System.Collections.IEnumerable {
        
        /// <summary>
        /// Indexed default member, the same pattern as CorePlugins.
        /// </summary>
        [DispId(0)]
        ExternalResource this[[In()] int Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Standard COM enumerator slot, marshaled to a .NET enumerator the same way as in
        /// CorePlugins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFuncAttribute(((short)(65)))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(1)]
        int Count {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
    }
    
    /// <summary>
    /// Defines video format used during insertion of external Flash video
    /// </summary>
    public enum FlashVideoFormat {
        
        /// <summary>
        /// Video format - Flash video container
        /// </summary>
        VIDEO_FORMAT_FLV = 0,
        
        /// <summary>
        /// Video format - Flash movie container
        /// </summary>
        VIDEO_FORMAT_SWF = 1,
    }
    
    /// <summary>
    /// An image held by the component, such as a company logo. Its width and height are read-only;
    /// to get a different size, export a copy.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("405C160C-ACDF-45BA-95E1-A955B237150B")]
    [TypeLibTypeAttribute(((short)(4288)))]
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
        /// Width, height and jpegQuality have no MarshalAs attribute and are passed as 32-bit
        /// integers. The jpegQuality value presumably matters only when the output is JPEG, and the
        /// shown code gives no valid range for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Export([MarshalAs(UnmanagedType.BStr)] string Path, int Width, int Height, int jpegQuality);
    }
    
    /// <summary>
    /// Defines graphics file formats used to export presentation elements into single-frame images
    /// </summary>
    public enum ImageFileType {
        
        /// <summary>
        /// Export type: Windows Metafile (WMF)
        /// </summary>
        IFT_WMF = 0,
        
        /// <summary>
        /// Export type: Portable Network Graphics (PNG)
        /// </summary>
        IFT_PNG = 1,
        
        /// <summary>
        /// Export type: JPEG image (JPG)
        /// </summary>
        IFT_JPG = 2,
        
        /// <summary>
        /// Export type: Bitmap image (BMP)
        /// </summary>
        IFT_BMP = 3,
    }
    
    /// <summary>
    /// Represents keyboard settings for a presentation
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("554BD7A6-4A03-4FB3-94C5-9A52C748A188")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface KeyboardSettings {

        /// <summary>
        /// The whole keyboard layout is exchanged as one XML string. Assigning it replaces the
        /// current settings, and its schema is defined by the component.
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

        /// <summary>
        /// Returns the keyboard settings to the component's defaults.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Reset();

        /// <summary>
        /// Reads settings from a file; Save writes the same form, so the two calls round-trip a
        /// configuration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Load([In()] [MarshalAs(UnmanagedType.BStr)] string fileName);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Save([In()] [MarshalAs(UnmanagedType.BStr)] string fileName);
    }
    
    /// <summary>
    /// Represents license information for a product
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("5C6E506D-8B7D-42BC-A1F1-FE70E90E30A4")]
    [InterfaceTypeAttribute(((short)(1)))]
    [TypeLibTypeAttribute(((short)(400)))]
    public interface LicenseInfo {
        
        /// <summary>
        /// InterfaceType 1 makes this a dual-less IUnknown-based interface, so its members are
        /// called through the vtable. Their order in this declaration must match the component
        /// exactly, and the DispIds are not used for dispatch.
        /// </summary>
        [DispId(1)]
        bool Trial {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Presumably meaningful only while Trial is true; the interface does not define its value
        /// for a full licence.
        /// </summary>
        [DispId(2)]
        int DaysLeft {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Re-reads licence state from the component, so Trial and DaysLeft can change after this
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reload();
        
        /// <summary>
        /// ActivatedComponents is not declared in this file, so it must be resolved from elsewhere
        /// in the namespace for this to compile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ComponentIsActivated([In()] ActivatedComponents component);
    }

    /// <summary>
    /// Represents media conversion settings
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("83C07581-88CB-4C81-A8BC-5FB0F83C44CD")]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface MediaSettings {

        /// <summary>
        /// ImageQuality, JpegImageQuality and GifImageQuality are separate integers. The interface
        /// enforces no range on any of them.
        /// </summary>
        [DispId(1)]
        int ImageQuality {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// No MarshalAs is needed because enums marshal as their underlying 32-bit integer. Values
        /// outside AudioBitrateEnum still pass through, and the component decides what to do with
        /// them.
        /// </summary>
        [DispId(2)]
        AudioBitrateEnum AudioBitrate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A plain integer whose unit is not stated here; unlike audio, no enum limits it to fixed
        /// steps.
        /// </summary>
        [DispId(3)]
        int VideoBitrate {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        [DispId(4)]
        bool ExportAudio {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(5)]
        bool ExportVideo {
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
        
        [DispId(6)]
        bool ExportEmbeddedFlash {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(7)]
        int JpegImageQuality {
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
        int GifImageQuality {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// The Store...Externally flags decide whether media is written as separate files or inside
        /// the output, which decides which files must be shipped with the result.
        /// </summary>
        [DispId(9)]
        bool StoreFlashExternally {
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
        bool StoreAudioExternally {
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
        bool StoreVideoExternally {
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
        bool RasterizeChartsAndGraphs {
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
        
        [DispId(13)]
        bool AdvancedSmartArtProcessing {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        /// <summary>
        /// Enum type declared outside this file; it is passed as a 32-bit integer.
        /// </summary>
        [DispId(14)]
        VideoPlayerTypeEnum VideoPlayerType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In()]
            set;
        }
        
        [DispId(15)]
        bool SaveSmartArtObjectsAsPNG {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
    }
    
    /// <summary>
    /// Defines how to advance to next slide (or next step) when an user clicks a mouse button
    /// </summary>
    public enum MouseClickAdvanceType {
        
        /// <summary>
        /// Advance behavior: next slide
        /// </summary>
        MCAT_NEXT_SLIDE = 0,
        
        /// <summary>
        /// Advance behavior: next step of the same slide
        /// </summary>
        MCAT_NEXT_STEP = 1,
    }
}
