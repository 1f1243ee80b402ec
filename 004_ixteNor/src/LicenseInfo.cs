/*
 * Reports the state of a product licence through COM: whether it is a trial and how many days are
 * left. Reload takes no arguments, and ComponentIsActivated gives a per-component answer keyed by
 * ActivatedComponents.
 */
namespace ixteNor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents license information for a product
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("5C6E506D-8B7D-42BC-A1F1-FE70E90E30A4")]
    [InterfaceTypeAttribute(((short)(1)))]
    [TypeLibTypeAttribute(((short)(400)))]
    public interface LicenseInfo {
        
        /// <summary>
        /// InterfaceType 1 makes the interface IUnknown-based, so calls go through vtable slots in
        /// declaration order. Reordering Trial, DaysLeft, Reload and ComponentIsActivated would
        /// call the wrong COM methods.
        /// </summary>
        [DispId(1)]
        bool Trial {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        int DaysLeft {
            [return: MarshalAs(UnmanagedType.I4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reload();
        
        /// <summary>
        /// The enum argument crosses as its int value, 0 to 3, and a VARIANT_BOOL result of -1
        /// becomes true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ComponentIsActivated([In()] ActivatedComponents component);
    }
}
