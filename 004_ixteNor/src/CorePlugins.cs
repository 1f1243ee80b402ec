namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents a collection of core plugins
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("8B2CDD51-5C14-4813-981E-ADAC0CE3C868")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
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
        /// IEnumVARIANT into a .NET IEnumerator so foreach works. The TypeLibFunc flags mark the
        /// function as hidden and restricted in the type library.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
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
}
