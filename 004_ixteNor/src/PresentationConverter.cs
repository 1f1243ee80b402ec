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

    internal sealed partial class _ixteNorEvents_EventProvider
    {
        event _ixteNorEvents_OnStartConversionEventHandler _ixteNorEvents_Event.OnStartConversion { add { add_OnStartConversion(value); } remove { remove_OnStartConversion(value); } }
        event _ixteNorEvents_OnStartCollectingDataEventHandler _ixteNorEvents_Event.OnStartCollectingData { add { add_OnStartCollectingData(value); } remove { remove_OnStartCollectingData(value); } }
        event _ixteNorEvents_OnStartProcessingDataEventHandler _ixteNorEvents_Event.OnStartProcessingData { add { add_OnStartProcessingData(value); } remove { remove_OnStartProcessingData(value); } }
        event _ixteNorEvents_OnStartSwfWritingEventHandler _ixteNorEvents_Event.OnStartSwfWriting { add { add_OnStartSwfWriting(value); } remove { remove_OnStartSwfWriting(value); } }
        event _ixteNorEvents_OnSlideProgressChangedEventHandler _ixteNorEvents_Event.OnSlideProgressChanged { add { add_OnSlideProgressChanged(value); } remove { remove_OnSlideProgressChanged(value); } }
        event _ixteNorEvents_OnSlideItemProgressChangedEventHandler _ixteNorEvents_Event.OnSlideItemProgressChanged { add { add_OnSlideItemProgressChanged(value); } remove { remove_OnSlideItemProgressChanged(value); } }
        event _ixteNorEvents_OnStartProcessingVideoEventHandler _ixteNorEvents_Event.OnStartProcessingVideo { add { add_OnStartProcessingVideo(value); } remove { remove_OnStartProcessingVideo(value); } }
        event _ixteNorEvents_OnVideoProgressChangedEventHandler _ixteNorEvents_Event.OnVideoProgressChanged { add { add_OnVideoProgressChanged(value); } remove { remove_OnVideoProgressChanged(value); } }
        event _ixteNorEvents_OnFinishProcessingVideoEventHandler _ixteNorEvents_Event.OnFinishProcessingVideo { add { add_OnFinishProcessingVideo(value); } remove { remove_OnFinishProcessingVideo(value); } }
        event _ixteNorEvents_OnFinishCollectingDataEventHandler _ixteNorEvents_Event.OnFinishCollectingData { add { add_OnFinishCollectingData(value); } remove { remove_OnFinishCollectingData(value); } }
        event _ixteNorEvents_OnFinishProcessingDataEventHandler _ixteNorEvents_Event.OnFinishProcessingData { add { add_OnFinishProcessingData(value); } remove { remove_OnFinishProcessingData(value); } }
        event _ixteNorEvents_OnFinishSwfWritingEventHandler _ixteNorEvents_Event.OnFinishSwfWriting { add { add_OnFinishSwfWriting(value); } remove { remove_OnFinishSwfWriting(value); } }
        event _ixteNorEvents_OnFinishConversionEventHandler _ixteNorEvents_Event.OnFinishConversion { add { add_OnFinishConversion(value); } remove { remove_OnFinishConversion(value); } }
        event _ixteNorEvents_OnIdleEventHandler _ixteNorEvents_Event.OnIdle { add { add_OnIdle(value); } remove { remove_OnIdle(value); } }
    }
}
