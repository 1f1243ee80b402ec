/*
 * Forwards event calls from the component to delegates. Each interface method invokes its own
 * public delegate field with the same arguments, so code that wants an event assigns the matching
 * field. Fields start null from the internal constructor, and a call that arrives for an unset
 * field does nothing.
 */
namespace ixteNor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sink object that receives the component's event calls and forwards each one to the delegate
    /// stored for that event. ClassInterfaceType.None means COM callers see it only through the
    /// _ixteNorEvents interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ixteNorEvents_SinkHelper : _ixteNorEvents
    {
        /// <summary>
        /// There is one delegate field per event. They are public so the code that creates the sink
        /// can assign or clear handlers directly, and a field left null makes the matching event a
        /// no-op rather than an error.
        /// </summary>
        public _ixteNorEvents_OnStartConversionEventHandler m_OnStartConversionDelegate;
        public _ixteNorEvents_OnStartCollectingDataEventHandler m_OnStartCollectingDataDelegate;
        public _ixteNorEvents_OnStartProcessingDataEventHandler m_OnStartProcessingDataDelegate;
        public _ixteNorEvents_OnStartSwfWritingEventHandler m_OnStartSwfWritingDelegate;
        public _ixteNorEvents_OnSlideProgressChangedEventHandler m_OnSlideProgressChangedDelegate;
        public _ixteNorEvents_OnSlideItemProgressChangedEventHandler m_OnSlideItemProgressChangedDelegate;
        public _ixteNorEvents_OnStartProcessingVideoEventHandler m_OnStartProcessingVideoDelegate;
        public _ixteNorEvents_OnVideoProgressChangedEventHandler m_OnVideoProgressChangedDelegate;
        public _ixteNorEvents_OnFinishProcessingVideoEventHandler m_OnFinishProcessingVideoDelegate;
        public _ixteNorEvents_OnFinishCollectingDataEventHandler m_OnFinishCollectingDataDelegate;
        public _ixteNorEvents_OnFinishProcessingDataEventHandler m_OnFinishProcessingDataDelegate;
        public _ixteNorEvents_OnFinishSwfWritingEventHandler m_OnFinishSwfWritingDelegate;
        public _ixteNorEvents_OnFinishConversionEventHandler m_OnFinishConversionDelegate;
        public _ixteNorEvents_OnIdleEventHandler m_OnIdleDelegate;
        /// <summary>
        /// Starts at 0 from the constructor, and nothing in this class reads or changes it
        /// afterwards, so any other value comes from outside code.
        /// </summary>
        public int m_dwCookie;

        public void OnStartConversion(ConversionMode mode)
        {
            // The null-conditional call reads the field once, so a handler cleared between the
            // check and the call cannot cause a NullReferenceException; the mode value is passed
            // through unchanged.
            this.m_OnStartConversionDelegate?.Invoke(mode);
        }

        public void OnStartCollectingData()
        {
            this.m_OnStartCollectingDataDelegate?.Invoke();
        }

        public void OnStartProcessingData()
        {
            this.m_OnStartProcessingDataDelegate?.Invoke();
        }

        public void OnStartSwfWriting(string fileName)
        {
            this.m_OnStartSwfWritingDelegate?.Invoke(fileName);
        }

        public void OnSlideProgressChanged(int current, int total)
        {
            // Both counts go straight to the handler with no range check, so a handler that
            // divides current by total must guard against a total of 0 itself.
            this.m_OnSlideProgressChangedDelegate?.Invoke(current, total);
        }

        public void OnSlideItemProgressChanged(int current, int total)
        {
            this.m_OnSlideItemProgressChangedDelegate?.Invoke(current, total);
        }

        public void OnStartProcessingVideo()
        {
            this.m_OnStartProcessingVideoDelegate?.Invoke();
        }

        public void OnVideoProgressChanged(double progress)
        {
            // The progress value is forwarded as given; this method does not check or rescale it.
            this.m_OnVideoProgressChangedDelegate?.Invoke(progress);
        }

        public void OnFinishProcessingVideo()
        {
            this.m_OnFinishProcessingVideoDelegate?.Invoke();
        }

        public void OnFinishCollectingData()
        {
            this.m_OnFinishCollectingDataDelegate?.Invoke();
        }

        public void OnFinishProcessingData()
        {
            this.m_OnFinishProcessingDataDelegate?.Invoke();
        }

        public void OnFinishSwfWriting()
        {
            this.m_OnFinishSwfWritingDelegate?.Invoke();
        }

        public void OnFinishConversion()
        {
            this.m_OnFinishConversionDelegate?.Invoke();
        }

        public void OnIdle()
        {
            this.m_OnIdleDelegate?.Invoke();
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. The
        /// explicit null and 0 assignments match the fields' default values, which leaves every
        /// event unhandled until a delegate is assigned.
        /// </summary>
        internal _ixteNorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnStartConversionDelegate = null;
            this.m_OnStartCollectingDataDelegate = null;
            this.m_OnStartProcessingDataDelegate = null;
            this.m_OnStartSwfWritingDelegate = null;
            this.m_OnSlideProgressChangedDelegate = null;
            this.m_OnSlideItemProgressChangedDelegate = null;
            this.m_OnStartProcessingVideoDelegate = null;
            this.m_OnVideoProgressChangedDelegate = null;
            this.m_OnFinishProcessingVideoDelegate = null;
            this.m_OnFinishCollectingDataDelegate = null;
            this.m_OnFinishProcessingDataDelegate = null;
            this.m_OnFinishSwfWritingDelegate = null;
            this.m_OnFinishConversionDelegate = null;
            this.m_OnIdleDelegate = null;
        }
    }
}
