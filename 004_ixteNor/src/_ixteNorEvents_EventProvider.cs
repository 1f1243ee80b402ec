namespace ixteNor
{
    /// <summary>
    /// This class serves the managed events by advising one sink helper per subscribed handler on a
    /// COM connection point. The connection point is looked up on the first subscription and
    /// released once the last subscription of any event is removed.
    /// </summary>
    internal sealed class _ixteNorEvents_EventProvider : _ixteNorEvents_Event, System.IDisposable
    {
        /// <summary>
        /// This is set once by the constructor and kept, so the connection point can be found again
        /// after it has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// The list holds one entry per add call. Each entry is a sink helper with one delegate and
        /// its Advise cookie. It is null before the first subscription and again after the last
        /// removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// This runs under the lock whenever m_ConnectionPoint is null. Creating a fresh list
        /// discards nothing, because the list is cleared together with the connection point.
        /// </summary>
        private void Init ()
        {
            // The source interface's GUID selects the connection point. The local copy is needed
            // because FindConnectionPoint takes the GUID by reference.
            System.Guid tmpGUID = typeof(_ixteNorEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint (
                ref tmpGUID, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList ();
        }

        /// <summary>
        /// Null means not connected. Add methods test this field and remove methods test the list,
        /// and the two become null together.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Every handler gets its own sink helper and Advise cookie. Adding the same delegate twice
        /// therefore creates two sinks, and the handler is raised twice per event.
        /// </summary>
        public void add_OnStartConversion (_ixteNorEvents_OnStartConversionEventHandler handler)
        {
            // The lock serialises every add and remove, so the lazy Init, the list updates and the
            // release step never interleave.
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                // If Advise throws, the helper is never stored, so the list holds only advised
                // sinks. The cookie goes straight into the helper, where remove reads it for
                // Unadvise.
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                // Only this event's delegate field is set. The other fields stay null, which is
                // how remove methods skip helpers that belong to other events.
                tmpSinkHelper.m_OnStartConversionDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// This removes one subscription: the first helper whose delegate equals handler. A handler
        /// that was never added, or a removal before any add, changes nothing.
        /// </summary>
        public void remove_OnStartConversion (_ixteNorEvents_OnStartConversionEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    // The count is taken before RemoveAt, so helperCount <= 1 below means the list
                    // has just become empty. For example, with one helper the count is 1; removing
                    // it empties the list and the connection point is released.
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null check skips helpers created for other events. Delegate Equals
                        // compares target and method, so a separately created delegate for the
                        // same method and target also matches.
                        if (tmpSinkHelper.m_OnStartConversionDelegate != null &&
                            tmpSinkHelper.m_OnStartConversionDelegate.Equals (handler))
                        {
                            // The loop breaks straight after this removal, so the shortened list
                            // is never indexed with the stale count.
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            // The count covers helpers of all events, so the connection point is
                            // released only when no event has any subscriber left.
                            if (helperCount <= 1) {
                                // IsComObject guards ReleaseComObject, which throws for objects
                                // that are not runtime callable wrappers.
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                // Clearing both fields returns the provider to its initial state,
                                // so the next add runs Init again.
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only one match is removed per call, matching one helper per add.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same pattern as add_OnStartConversion but fills only
        /// m_OnStartCollectingDataDelegate.
        /// </summary>
        public void add_OnStartCollectingData (_ixteNorEvents_OnStartCollectingDataEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnStartCollectingDataDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Only helpers whose m_OnStartCollectingDataDelegate is set can match. The shared count
        /// still decides the release.
        /// </summary>
        public void remove_OnStartCollectingData (_ixteNorEvents_OnStartCollectingDataEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnStartCollectingDataDelegate != null &&
                            tmpSinkHelper.m_OnStartCollectingDataDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call creates a new sink for OnStartProcessingData, even when an equal handler is
        /// already subscribed.
        /// </summary>
        public void add_OnStartProcessingData (_ixteNorEvents_OnStartProcessingDataEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnStartProcessingDataDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first equal OnStartProcessingData subscription. If other events still have
        /// sinks, the connection point stays open.
        /// </summary>
        public void remove_OnStartProcessingData (_ixteNorEvents_OnStartProcessingDataEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnStartProcessingDataDelegate != null &&
                            tmpSinkHelper.m_OnStartProcessingDataDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advise comes before the delegate is stored, and both happen under the lock.
        /// </summary>
        public void add_OnStartSwfWriting (_ixteNorEvents_OnStartSwfWritingEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnStartSwfWritingDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// A handler subscribed twice needs two remove calls, since each call removes one helper.
        /// </summary>
        public void remove_OnStartSwfWriting (_ixteNorEvents_OnStartSwfWritingEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnStartSwfWritingDelegate != null &&
                            tmpSinkHelper.m_OnStartSwfWritingDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This uses the same lazy connection as the other add methods. The first subscription to
        /// any event runs Init.
        /// </summary>
        public void add_OnSlideProgressChanged (_ixteNorEvents_OnSlideProgressChangedEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnSlideProgressChangedDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Removing the last helper of any event releases the connection point for all events.
        /// </summary>
        public void remove_OnSlideProgressChanged (_ixteNorEvents_OnSlideProgressChangedEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnSlideProgressChangedDelegate != null &&
                            tmpSinkHelper.m_OnSlideProgressChangedDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A separate sink is created for OnSlideItemProgressChanged, independent of
        /// OnSlideProgressChanged.
        /// </summary>
        public void add_OnSlideItemProgressChanged (_ixteNorEvents_OnSlideItemProgressChangedEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnSlideItemProgressChangedDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Only the OnSlideItemProgressChanged delegate field is compared, so
        /// OnSlideProgressChanged helpers are skipped.
        /// </summary>
        public void remove_OnSlideItemProgressChanged (_ixteNorEvents_OnSlideItemProgressChangedEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnSlideItemProgressChangedDelegate != null &&
                            tmpSinkHelper.m_OnSlideItemProgressChangedDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cookie returned by Advise is stored in the helper and used by the matching remove.
        /// </summary>
        public void add_OnStartProcessingVideo (_ixteNorEvents_OnStartProcessingVideoEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnStartProcessingVideoDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// When no helper holds an equal delegate, the loop ends without any change.
        /// </summary>
        public void remove_OnStartProcessingVideo (_ixteNorEvents_OnStartProcessingVideoEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnStartProcessingVideoDelegate != null &&
                            tmpSinkHelper.m_OnStartProcessingVideoDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each handler subscription costs one Advise call on the shared connection point.
        /// </summary>
        public void add_OnVideoProgressChanged (_ixteNorEvents_OnVideoProgressChangedEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnVideoProgressChangedDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Each matching removal calls Unadvise with the helper's own cookie, so other sinks stay
        /// advised.
        /// </summary>
        public void remove_OnVideoProgressChanged (_ixteNorEvents_OnVideoProgressChangedEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnVideoProgressChangedDelegate != null &&
                            tmpSinkHelper.m_OnVideoProgressChangedDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same add pattern, setting m_OnFinishProcessingVideoDelegate.
        /// </summary>
        public void add_OnFinishProcessingVideo (_ixteNorEvents_OnFinishProcessingVideoEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnFinishProcessingVideoDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Removal needs the list to exist. After the last removal both fields are null, so further
        /// calls do nothing.
        /// </summary>
        public void remove_OnFinishProcessingVideo (_ixteNorEvents_OnFinishProcessingVideoEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnFinishProcessingVideoDelegate != null &&
                            tmpSinkHelper.m_OnFinishProcessingVideoDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same add pattern, setting m_OnFinishCollectingDataDelegate.
        /// </summary>
        public void add_OnFinishCollectingData (_ixteNorEvents_OnFinishCollectingDataEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnFinishCollectingDataDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Only the first equal OnFinishCollectingData helper is removed.
        /// </summary>
        public void remove_OnFinishCollectingData (_ixteNorEvents_OnFinishCollectingDataEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnFinishCollectingDataDelegate != null &&
                            tmpSinkHelper.m_OnFinishCollectingDataDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same add pattern, setting m_OnFinishProcessingDataDelegate.
        /// </summary>
        public void add_OnFinishProcessingData (_ixteNorEvents_OnFinishProcessingDataEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnFinishProcessingDataDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// The connection point is released only when this removal empties the shared list.
        /// </summary>
        public void remove_OnFinishProcessingData (_ixteNorEvents_OnFinishProcessingDataEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnFinishProcessingDataDelegate != null &&
                            tmpSinkHelper.m_OnFinishProcessingDataDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same add pattern, setting m_OnFinishSwfWritingDelegate.
        /// </summary>
        public void add_OnFinishSwfWriting (_ixteNorEvents_OnFinishSwfWritingEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnFinishSwfWritingDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Only the first equal OnFinishSwfWriting helper is removed.
        /// </summary>
        public void remove_OnFinishSwfWriting (_ixteNorEvents_OnFinishSwfWritingEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnFinishSwfWritingDelegate != null &&
                            tmpSinkHelper.m_OnFinishSwfWritingDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same add pattern, setting m_OnFinishConversionDelegate.
        /// </summary>
        public void add_OnFinishConversion (_ixteNorEvents_OnFinishConversionEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnFinishConversionDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// The connection point is released only when this removal empties the shared list.
        /// </summary>
        public void remove_OnFinishConversion (_ixteNorEvents_OnFinishConversionEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnFinishConversionDelegate != null &&
                            tmpSinkHelper.m_OnFinishConversionDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same add pattern, setting m_OnIdleDelegate.
        /// </summary>
        public void add_OnIdle (_ixteNorEvents_OnIdleEventHandler handler)
        {
            lock (this) {
                if (m_ConnectionPoint == null)
                {
                    Init ();
                }
                _ixteNorEvents_SinkHelper tmpSinkHelper = new _ixteNorEvents_SinkHelper ();
                m_ConnectionPoint.Advise (tmpSinkHelper, out tmpSinkHelper.m_dwCookie);
                
                tmpSinkHelper.m_OnIdleDelegate = handler;
                
                m_aEventSinkHelpers.Add (tmpSinkHelper);
            }
        }
        /// <summary>
        /// Only the first equal OnIdle helper is removed, and the shared count decides the release.
        /// </summary>
        public void remove_OnIdle (_ixteNorEvents_OnIdleEventHandler handler)
        {
            lock (this) {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i) 
                    {
                        _ixteNorEvents_SinkHelper tmpSinkHelper = 
                            (_ixteNorEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnIdleDelegate != null &&
                            tmpSinkHelper.m_OnIdleDelegate.Equals (handler))
                        {
                            m_aEventSinkHelpers.RemoveAt (i);
                            m_ConnectionPoint.Unadvise (tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1) {
                                if (System.Runtime.InteropServices.Marshal.IsComObject (m_ConnectionPoint))
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject (m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when scope does not expose
        /// IConnectionPointContainer. No connection is made until the first handler is added.
        /// </summary>
        public _ixteNorEvents_EventProvider(object scope) 
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)scope;
        }

        public void Dispose() 
        { 
            // Finalize is looked up on object but invoked on this instance, so virtual dispatch
            // runs whatever finalizer the runtime type has.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null); 
            // Keeps the collector from running the finalizer a second time after Dispose has
            // already run it.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Explicit implementations forward to the public add_/remove_ methods, so subscribing
        /// through the interface and calling them directly share the same lock and list.
        /// </summary>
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
