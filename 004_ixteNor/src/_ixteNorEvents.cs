/*
 * Declares a dispatch-only COM event interface with fourteen callbacks. They report the start and
 * finish of the whole conversion, data collection, data processing, video processing and SWF
 * writing. They also report per-slide, per-item and video progress and an idle notification. Each
 * callback has one delegate type with the same parameters. Because the interface is
 * InterfaceIsIDispatch, incoming calls arrive through IDispatch::Invoke and are matched by DispId,
 * not by declaration order.
 */
namespace ixteNor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [Guid("F796D0EA-CA21-4045-97B0-57C2EDEB1FB8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ixteNorEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStartConversion(ConversionMode cm);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStartCollectingData();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStartProcessingData();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStartSwfWriting([MarshalAs(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// Position and total arrive together, so a handler can form a fraction directly; for
        /// example, 3 and 12 give 0.25.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSlideProgressChanged(int slideIndex, int totalSlides);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSlideItemProgressChanged(int slideItemIndex, int totalSlideItems);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStartProcessingVideo();
        
        /// <summary>
        /// Video progress arrives as a single double rather than as an index and total pair.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnVideoProgressChanged(double progress);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinishProcessingVideo();
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinishCollectingData();
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinishProcessingData();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinishSwfWriting();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinishConversion();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnIdle();
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of any type library exported from this assembly.
    /// Each delegate has the parameters of the same-named callback, one delegate per callback.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnStartConversionEventHandler(ConversionMode cm);
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnStartCollectingDataEventHandler();
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnStartProcessingDataEventHandler();
    
    /// <summary>
    /// The BStr attribute matches the marshalling that OnStartSwfWriting declares for filePath.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnStartSwfWritingEventHandler([MarshalAs(UnmanagedType.BStr)] string filePath);
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnSlideProgressChangedEventHandler(int slideIndex, int totalSlides);
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnSlideItemProgressChangedEventHandler(int slideItemIndex, int totalSlideItems);
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnStartProcessingVideoEventHandler();
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnVideoProgressChangedEventHandler(double progress);
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnFinishProcessingVideoEventHandler();
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnFinishCollectingDataEventHandler();

    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnFinishProcessingDataEventHandler();
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnFinishSwfWritingEventHandler();
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnFinishConversionEventHandler();
    
    [ComVisible(false)]
    public delegate void _ixteNorEvents_OnIdleEventHandler();
}
