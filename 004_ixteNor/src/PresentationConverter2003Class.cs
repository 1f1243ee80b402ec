/*
 * Declares the creatable COM class that converts presentations. Creating it with new starts the
 * unmanaged coclass, and every method is an extern InternalCall forwarded to that object, so all
 * calls act on the same instance. ClassInterfaceType.None means no class interface is generated.
 * ComSourceInterfaces names _ixteNorEvents as the event source, and the implemented
 * _ixteNorEvents_Event interface exposes those events to managed code.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("08433C38-E5FB-4F22-9D21-C7CCDABCBDB4"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_ixteNorEvents)), ComImport]
    public partial class PresentationConverter2003Class : _PresentationConverter, PresentationConverter2003, _ixteNorEvents_Event, WrapperHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void ActivateLicense();
        /// <summary>
        /// A C# caller that omits the argument passes true. A failing HRESULT from any of these
        /// methods surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void CancelConversion([In] bool deleteGeneratedFiles = true);
        /// <summary>
        /// TypeLibFuncFlags.FHidden marks this member as hidden in the type library; it stays
        /// callable from managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(4)]
        public virtual extern void ClosePowerPoint();
        /// <summary>
        /// This method is also hidden in the type library. Its attributes differ from
        /// ClosePowerPoint's only in order, which has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ClosePresentation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void DeactivateLicense();
        /// <summary>
        /// An omitted string argument is sent as the value in its DefaultParameterValue. slideRange
        /// has no default, so C# passes Type.Missing, marshaled as a missing-parameter VARIANT.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateCompoundPresentation([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string filePath, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string skinName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        /// <summary>
        /// OutputMode defaults to OM_SOLID and crosses as its integer value, 0. The strings and
        /// slideRange default the same way as in GenerateCompoundPresentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void GenerateFlash([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string folderName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string fileName, [In, Optional, DefaultParameterValue(OutputMode.OM_SOLID)] OutputMode OutputMode, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string skinName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        /// <summary>
        /// Arguments and defaults match GenerateCompoundPresentation. Only the DispId, 0x13 (19),
        /// differs.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateSolidPresentation([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string filePath, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string skinName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateStandaloneSlides([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string folderName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string filePrefix, [In, Optional, MarshalAs(UnmanagedType.Struct)] object slideRange);
        /// <summary>
        /// source is marshaled as a VARIANT, so any marshalable value can be passed. The COM object
        /// decides which kinds it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void OpenPresentation([MarshalAs(UnmanagedType.Struct)] object source);
        /// <summary>
        /// The bool comes from the COM method's return value. A failure HRESULT raises an exception
        /// rather than returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern bool TestEnvironment();
    }
}
