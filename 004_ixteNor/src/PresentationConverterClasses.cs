/*
 * Declares the members of the two older converter classes as extern virtual members marked
 * InternalCall. The runtime supplies their bodies, so each property read, assignment or event
 * subscription goes to the underlying COM object instead of running managed code. Both classes
 * carry the same twelve properties and fourteen events. The events match, one for one, those of
 * _ixteNorEvents_Event, so handlers written for that interface attach to either class. Only the
 * two license properties can be set, and every other property is read-only.
 */
namespace ixteNor
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The members of _PresentationConverter and _ixteNorEvents_Event that the two older coclasses
    /// also dispatch to their COM objects.
    /// </summary>
    public partial class PresentationConverter2003Class
    {
        /// <summary>
        /// These are read-only. Managed code can fetch the presentation and the collections from
        /// the converter but cannot assign others in their place.
        /// </summary>
        public virtual extern Presentation Presentation { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Settings Settings { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Skins Skins { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Preloaders Preloaders { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The getter has no managed body, so each read is a call into the COM object.
        /// </summary>
        public virtual extern string LastErrorDescription { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool PresentationOpened { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Version { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This is an int, unlike Version above, which is text.
        /// </summary>
        public virtual extern int PresentationVersionSupported { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Plugins Plugins { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This is one of only two settable properties, and LicenseNumber below is the other. The
        /// getter and the setter are both InternalCall, so an assigned value passes straight to the
        /// COM object.
        /// </summary>
        public virtual extern string LicenseName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string LicenseNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// This property is read-only, unlike the two license properties above it.
        /// </summary>
        public virtual extern bool Activated { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The events are extern too. Adding or removing a handler is done by the runtime, which
        /// joins the handler to the COM object's event source.
        /// </summary>
        public virtual extern event _ixteNorEvents_OnStartConversionEventHandler OnStartConversion;
        public virtual extern event _ixteNorEvents_OnStartCollectingDataEventHandler OnStartCollectingData;
        public virtual extern event _ixteNorEvents_OnStartProcessingDataEventHandler OnStartProcessingData;
        public virtual extern event _ixteNorEvents_OnStartSwfWritingEventHandler OnStartSwfWriting;
        public virtual extern event _ixteNorEvents_OnSlideProgressChangedEventHandler OnSlideProgressChanged;
        public virtual extern event _ixteNorEvents_OnSlideItemProgressChangedEventHandler OnSlideItemProgressChanged;
        public virtual extern event _ixteNorEvents_OnStartProcessingVideoEventHandler OnStartProcessingVideo;
        public virtual extern event _ixteNorEvents_OnVideoProgressChangedEventHandler OnVideoProgressChanged;
        public virtual extern event _ixteNorEvents_OnFinishProcessingVideoEventHandler OnFinishProcessingVideo;
        public virtual extern event _ixteNorEvents_OnFinishCollectingDataEventHandler OnFinishCollectingData;
        public virtual extern event _ixteNorEvents_OnFinishProcessingDataEventHandler OnFinishProcessingData;
        public virtual extern event _ixteNorEvents_OnFinishSwfWritingEventHandler OnFinishSwfWriting;
        public virtual extern event _ixteNorEvents_OnFinishConversionEventHandler OnFinishConversion;
        public virtual extern event _ixteNorEvents_OnIdleEventHandler OnIdle;
    }

    public partial class PresentationConverter2007Class
    {
        /// <summary>
        /// The member list is the same as in PresentationConverter2003Class, with the same
        /// signatures in the same order. Keep the two lists in step when either one changes.
        /// </summary>
        public virtual extern Presentation Presentation { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Settings Settings { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Skins Skins { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Preloaders Preloaders { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string LastErrorDescription { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool PresentationOpened { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Version { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int PresentationVersionSupported { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Plugins Plugins { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// As in the 2003 class, the license name and the license number are the only properties
        /// with a setter.
        /// </summary>
        public virtual extern string LicenseName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string LicenseNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern bool Activated { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These fourteen events follow the declarations of _ixteNorEvents_Event one for one and in
        /// the same order.
        /// </summary>
        public virtual extern event _ixteNorEvents_OnStartConversionEventHandler OnStartConversion;
        public virtual extern event _ixteNorEvents_OnStartCollectingDataEventHandler OnStartCollectingData;
        public virtual extern event _ixteNorEvents_OnStartProcessingDataEventHandler OnStartProcessingData;
        public virtual extern event _ixteNorEvents_OnStartSwfWritingEventHandler OnStartSwfWriting;
        public virtual extern event _ixteNorEvents_OnSlideProgressChangedEventHandler OnSlideProgressChanged;
        public virtual extern event _ixteNorEvents_OnSlideItemProgressChangedEventHandler OnSlideItemProgressChanged;
        public virtual extern event _ixteNorEvents_OnStartProcessingVideoEventHandler OnStartProcessingVideo;
        public virtual extern event _ixteNorEvents_OnVideoProgressChangedEventHandler OnVideoProgressChanged;
        public virtual extern event _ixteNorEvents_OnFinishProcessingVideoEventHandler OnFinishProcessingVideo;
        public virtual extern event _ixteNorEvents_OnFinishCollectingDataEventHandler OnFinishCollectingData;
        public virtual extern event _ixteNorEvents_OnFinishProcessingDataEventHandler OnFinishProcessingData;
        public virtual extern event _ixteNorEvents_OnFinishSwfWritingEventHandler OnFinishSwfWriting;
        public virtual extern event _ixteNorEvents_OnFinishConversionEventHandler OnFinishConversion;
        public virtual extern event _ixteNorEvents_OnIdleEventHandler OnIdle;
    }
}
