/*
 * Routes the converter's stage, progress and idle notifications to the handlers of this partial
 * class, one handler per event.
 */
namespace IxteNor.CodeBuilder
{
    public partial class iSConverter
    {
        /// <summary>
        /// Attaches the is_On* handlers to the converter's events.
        /// </summary>
        private void SubscribeForEvents()
        {
            // The local only shortens the fourteen subscriptions that follow.
            ixteNor.PresentationConverter converter = iSPresentationConverter;
            // The start event passes an argument that is_OnStartConversion does not take, so a
            // lambda drops it. No reference to that lambda is kept, so unsubscribing it would need
            // the same delegate instance.
            converter.OnStartConversion += cm => is_OnStartConversion();
            converter.OnStartCollectingData += is_OnStartCollectingData;
            converter.OnStartProcessingData += is_OnStartProcessingData;
            converter.OnStartSwfWriting += is_OnStartSwfWriting;
            converter.OnSlideProgressChanged += is_OnSlideProgressChanged;
            converter.OnSlideItemProgressChanged += is_OnSlideItemProgressChanged;
            converter.OnStartProcessingVideo += is_OnStartProcessingVideo;
            converter.OnVideoProgressChanged += is_OnVideoProgressChanged;
            converter.OnFinishProcessingVideo += is_OnFinishProcessingVideo;
            converter.OnFinishCollectingData += is_OnFinishCollectingData;
            converter.OnFinishProcessingData += is_OnFinishProcessingData;
            converter.OnFinishSwfWriting += is_OnFinishSwfWriting;
            converter.OnFinishConversion += is_OnFinishConversion;
            converter.OnIdle += is_OnIdle;
        }
    }
}
