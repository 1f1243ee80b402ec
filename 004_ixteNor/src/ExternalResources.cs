/*
 * Exposes a COM collection of ExternalResource items that can be reached by index, through Count
 * or with foreach. Unlike CorePlugins it declares no Add method, so this interface cannot add
 * entries.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents a collection of external resources
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("72B8C9D1-3AD1-4FA6-A000-E6BE62C6C7DA")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface ExternalResources : System.Collections.IEnumerable {
        
        /// <summary>
        /// Index is a plain int. The valid range, and whether counting starts at 0 or 1, is up to
        /// the COM object, since nothing here checks it.
        /// </summary>
        [DispId(0)]
        ExternalResource this[[In()] int Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Uses the same enumerator slot and custom marshaling as CorePlugins.GetEnumerator, so
        /// foreach yields ExternalResource items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Read-only; the size the COM object reports, as a 32-bit int.
        /// </summary>
        [DispId(1)]
        int Count {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
    }
}
