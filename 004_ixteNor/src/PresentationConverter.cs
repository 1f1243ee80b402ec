/*
 * Declares the managed COM view of the converter. Three coclass interfaces share one interface
 * GUID, and each one joins the dispatch interface with the event interface. Their CoClass
 * attribute makes an expression such as new PresentationConverter2007() create the matching class
 * object. Events raised by the COM object reach managed handlers through the event interface,
 * whose attributes name the source interface and the provider type that connects handlers.
 */
namespace ixteNor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the converter: the dispatch interface plus its events.
    /// </summary>
    [ComImport]
    [Guid("CB921653-4F77-4780-9873-9FFE5C25295E")]
    [CoClass(typeof(PresentationConverterClass))]
    public interface PresentationConverter : _PresentationConverter, _ixteNorEvents_Event
    {
    }

    /// <summary>
    /// This has the same GUID as PresentationConverter, so all three views are the same COM
    /// interface; they differ only in which class object new creates.
    /// </summary>
    [ComImport]
    [Guid("CB921653-4F77-4780-9873-9FFE5C25295E")]
    [CoClass(typeof(PresentationConverter2003Class))]
    public interface PresentationConverter2003 : _PresentationConverter, _ixteNorEvents_Event
    {
    }

    [ComImport]
    [Guid("CB921653-4F77-4780-9873-9FFE5C25295E")]
    [CoClass(typeof(PresentationConverter2007Class))]
    public interface PresentationConverter2007 : _PresentationConverter, _ixteNorEvents_Event
    {
    }

    /// <summary>
    /// It derives only from IUnknown and declares no members of its own.
    /// </summary>
    [ComImport]
    [Guid("2C8A3D4E-63B1-4E0F-9B77-1B4D5E6F7A81")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface WrapperHelper
    {
    }

    /// <summary>
    /// Managed view of the _ixteNorEvents source interface; handlers attach through
    /// _ixteNorEvents_EventProvider.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ixteNorEvents), typeof(_ixteNorEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ixteNorEvents_Event
    {
        /// <summary>
        /// The ComEventInterface attribute makes the runtime send each handler added to or removed
        /// from these events to _ixteNorEvents_EventProvider.
        /// </summary>
        event _ixteNorEvents_OnStartConversionEventHandler OnStartConversion;
        event _ixteNorEvents_OnStartCollectingDataEventHandler OnStartCollectingData;
        event _ixteNorEvents_OnStartProcessingDataEventHandler OnStartProcessingData;
        event _ixteNorEvents_OnStartSwfWritingEventHandler OnStartSwfWriting;
        event _ixteNorEvents_OnSlideProgressChangedEventHandler OnSlideProgressChanged;
        event _ixteNorEvents_OnSlideItemProgressChangedEventHandler OnSlideItemProgressChanged;
        event _ixteNorEvents_OnStartProcessingVideoEventHandler OnStartProcessingVideo;
        event _ixteNorEvents_OnVideoProgressChangedEventHandler OnVideoProgressChanged;
        event _ixteNorEvents_OnFinishProcessingVideoEventHandler OnFinishProcessingVideo;
        event _ixteNorEvents_OnFinishCollectingDataEventHandler OnFinishCollectingData;
        event _ixteNorEvents_OnFinishProcessingDataEventHandler OnFinishProcessingData;
        event _ixteNorEvents_OnFinishSwfWritingEventHandler OnFinishSwfWriting;
        event _ixteNorEvents_OnFinishConversionEventHandler OnFinishConversion;
        event _ixteNorEvents_OnIdleEventHandler OnIdle;
    }
}
