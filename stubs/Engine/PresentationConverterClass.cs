// Stand-in for the converter engine, the host program behind the ixteNor coclass: it is not
// rebuilt. It reads a .pptx (Office Open XML) and writes plain outputs (a minimal SWF per output,
// blank images for thumbnails); nothing is rendered. It never reports a licence.
namespace ixteNor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public partial class PresentationConverterClass : IConnectionPointContainer, LicenseInfo
    {
        private readonly EngineSettings settings = new EngineSettings();
        private readonly EnginePlugins plugins = new EnginePlugins();
        private readonly EventConnectionPoint connectionPoint;
        private _ixteNorEvents_EventProvider eventProvider;
        private Deck deck;
        private string lastError = "";
        private bool cancelRequested;
        private bool deleteOnCancel;

        public PresentationConverterClass()
        {
            connectionPoint = new EventConnectionPoint(this);
        }

        public virtual Presentation Presentation { get { return Opened(); } }
        public virtual Settings Settings { get { return settings; } }
        public virtual Skins Skins { get { return new EngineSkins(); } }
        public virtual Preloaders Preloaders { get { return new EnginePreloaders(); } }
        public virtual Plugins Plugins { get { return plugins; } }
        public virtual string LastErrorDescription { get { return lastError; } }
        public virtual bool PresentationOpened { get { return deck != null; } }
        public virtual string Version { get { return "6.0"; } }
        public virtual int PresentationVersionSupported { get { return 2007; } }
        public virtual string LicenseName { get; set; } = "";
        public virtual string LicenseNumber { get; set; } = "";
        public virtual bool Activated { get { return false; } }

        // LicenseInfo: this stand-in holds no licence and grants no trial.
        public virtual bool Trial { get { return false; } }
        public virtual int DaysLeft { get { return 0; } }
        public virtual void Reload() { }
        public virtual bool ComponentIsActivated(ActivatedComponents component) { return false; }

        public virtual partial void ActivateLicense()
        {
            Fail("The licence cannot be activated: no licence service is available.");
        }

        public virtual partial void DeactivateLicense()
        {
            Fail("No licence is activated.");
        }

        public virtual partial bool TestEnvironment()
        {
            return true;
        }

        public virtual partial void OpenPresentation(object source)
        {
            string path = source as string;
            try
            {
                deck = Deck.Open(path, this);
            }
            catch (Exception e)
            {
                deck = null;
                Fail(string.Format("Cannot open presentation '{0}': {1}", path, e.Message));
            }
        }

        public virtual partial void ClosePresentation()
        {
            deck = null;
        }

        public virtual partial void ClosePowerPoint()
        {
            deck = null;
        }

        public virtual partial void CancelConversion(bool deleteGeneratedFiles)
        {
            cancelRequested = true;
            deleteOnCancel = deleteGeneratedFiles;
        }

        public virtual partial void GenerateFlash(string folderName, string fileName, OutputMode OutputMode, string skinName, object slideRange)
        {
            if (OutputMode == OutputMode.OM_SEPARATE)
                GenerateStandaloneSlides(folderName, fileName, slideRange);
            else
                GenerateSolidPresentation(Path.Combine(folderName, fileName), skinName, slideRange);
        }

        public virtual partial void GenerateSolidPresentation(string filePath, string skinName, object slideRange)
        {
            Convert(ConversionMode.CM_FLASH_PRESENTATION, slideRange, slides => new[] { new Output(filePath, slides) });
        }

        public virtual partial void GenerateCompoundPresentation(string filePath, string skinName, object slideRange)
        {
            Convert(ConversionMode.CM_FLASH_SLIDES_WITH_PLAYER, slideRange, slides => new[] { new Output(filePath, slides) });
        }

        public virtual partial void GenerateStandaloneSlides(string folderName, string filePrefix, object slideRange)
        {
            Convert(ConversionMode.CM_FLASH_SLIDES, slideRange, slides =>
            {
                Directory.CreateDirectory(folderName);
                return slides.ConvertAll(s => new Output(Path.Combine(folderName, string.Format("{0}{1:000}.swf", filePrefix, s.Index)), new List<DeckSlide> { s }));
            });
        }

        private class Output
        {
            public readonly string Path;
            public readonly List<DeckSlide> Slides;
            public Output(string path, List<DeckSlide> slides) { Path = path; Slides = slides; }
        }

        /// <summary>
        /// One conversion: collects the slides in range, runs the video plugins over their
        /// videos, writes each output, and raises the events of every stage on the way.
        /// </summary>
        private void Convert(ConversionMode mode, object slideRange, Func<List<DeckSlide>, IList<Output>> outputs)
        {
            Deck current = Opened();
            List<DeckSlide> slides = current.Select(slideRange);
            if (slides == null)
                Fail("Invalid slide range: " + slideRange);
            cancelRequested = false;
            List<string> written = new List<string>();
            try
            {
                Raise(s => s.OnStartConversion(mode));
                Raise(s => s.OnStartCollectingData());
                for (int i = 0; i < slides.Count; i++)
                {
                    Raise(s => s.OnSlideProgressChanged(i, slides.Count));
                    int items = slides[i].ItemCount;
                    for (int j = 0; j < items; j++)
                        Raise(s => s.OnSlideItemProgressChanged(j, items));
                    CheckCancel(written);
                }
                Raise(s => s.OnFinishCollectingData());
                Raise(s => s.OnStartProcessingData());
                foreach (DeckSlide slide in slides)
                    foreach (DeckVideo video in slide.Videos)
                        ProcessVideo(slide, video);
                Raise(s => s.OnFinishProcessingData());
                foreach (Output output in outputs(slides))
                {
                    CheckCancel(written);
                    Raise(s => s.OnStartSwfWriting(output.Path));
                    Swf.Write(output.Path, settings.SwfVersion, current.SlideWidth, current.SlideHeight,
                        settings.Appearance.FrameRate, output.Slides.Count);
                    written.Add(output.Path);
                    Raise(s => s.OnFinishSwfWriting());
                }
                Raise(s => s.OnFinishConversion());
            }
            catch (COMException)
            {
                throw;
            }
            catch (Exception e)
            {
                Fail("Conversion failed: " + e.Message);
            }
        }

        private void ProcessVideo(DeckSlide slide, DeckVideo video)
        {
            VideoObjectInfo info = new EngineVideoObject(slide, video);
            VideoPlugins videoPlugins = plugins.VideoPlugins;
            if (videoPlugins.HasCustomVideoObjectProcessor &&
                videoPlugins.CustomVideoObjectProcessor.ProcessVideoObject(info) == VideoObjectProcessingResult.VOPR_SKIP_THIS_OBJECT)
                return;
            Raise(s => s.OnStartProcessingVideo());
            Raise(s => s.OnVideoProgressChanged(0.0));
            string destination = Path.Combine(Path.GetTempPath(), string.Format("video_{0}_{1}.flv", slide.Id, video.Id));
            VideoConversionResult result = VideoConversionResult.VCR_USE_DEFAULT_CONVERTER;
            if (videoPlugins.HasCustomVideoConverter)
                result = videoPlugins.CustomVideoConverter.ConvertVideo(video.Path, destination,
                    new EngineVideoParameters(video, settings.Appearance.FrameRate));
            if (result == VideoConversionResult.VCR_USE_DEFAULT_CONVERTER && File.Exists(video.Path))
                File.Copy(video.Path, destination, true);
            Raise(s => s.OnVideoProgressChanged(1.0));
            Raise(s => s.OnFinishProcessingVideo());
        }

        private void CheckCancel(List<string> written)
        {
            if (!cancelRequested)
                return;
            cancelRequested = false;
            if (deleteOnCancel)
                written.ForEach(File.Delete);
            Fail("The conversion was cancelled.");
        }

        internal Deck Opened()
        {
            if (deck == null)
                Fail("No presentation is opened.");
            return deck;
        }

        internal void Fail(string description)
        {
            lastError = description;
            throw new COMException(description);
        }

        private void Raise(Action<_ixteNorEvents> call)
        {
            foreach (_ixteNorEvents sink in connectionPoint.Sinks)
                call(sink);
        }

        private _ixteNorEvents_EventProvider Events
        {
            get { return eventProvider ?? (eventProvider = new _ixteNorEvents_EventProvider(this)); }
        }

        public virtual void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_ixteNorEvents).GUID)
                throw new COMException("No connection point for this interface.", unchecked((int)0x80040200));
            ppCP = connectionPoint;
        }

        public virtual void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            // This stub always throws NotSupportedException, while
            // IConnectionPointContainer.EnumConnectionPoints hands back an enumerator of the
            // container's connection points. A client therefore reaches the one connection point
            // only through FindConnectionPoint with the _ixteNorEvents interface ID.
            throw new NotSupportedException();
        }

        public virtual event _ixteNorEvents_OnStartConversionEventHandler OnStartConversion { add { Events.add_OnStartConversion(value); } remove { Events.remove_OnStartConversion(value); } }
        public virtual event _ixteNorEvents_OnStartCollectingDataEventHandler OnStartCollectingData { add { Events.add_OnStartCollectingData(value); } remove { Events.remove_OnStartCollectingData(value); } }
        public virtual event _ixteNorEvents_OnStartProcessingDataEventHandler OnStartProcessingData { add { Events.add_OnStartProcessingData(value); } remove { Events.remove_OnStartProcessingData(value); } }
        public virtual event _ixteNorEvents_OnStartSwfWritingEventHandler OnStartSwfWriting { add { Events.add_OnStartSwfWriting(value); } remove { Events.remove_OnStartSwfWriting(value); } }
        public virtual event _ixteNorEvents_OnSlideProgressChangedEventHandler OnSlideProgressChanged { add { Events.add_OnSlideProgressChanged(value); } remove { Events.remove_OnSlideProgressChanged(value); } }
        public virtual event _ixteNorEvents_OnSlideItemProgressChangedEventHandler OnSlideItemProgressChanged { add { Events.add_OnSlideItemProgressChanged(value); } remove { Events.remove_OnSlideItemProgressChanged(value); } }
        public virtual event _ixteNorEvents_OnStartProcessingVideoEventHandler OnStartProcessingVideo { add { Events.add_OnStartProcessingVideo(value); } remove { Events.remove_OnStartProcessingVideo(value); } }
        public virtual event _ixteNorEvents_OnVideoProgressChangedEventHandler OnVideoProgressChanged { add { Events.add_OnVideoProgressChanged(value); } remove { Events.remove_OnVideoProgressChanged(value); } }
        public virtual event _ixteNorEvents_OnFinishProcessingVideoEventHandler OnFinishProcessingVideo { add { Events.add_OnFinishProcessingVideo(value); } remove { Events.remove_OnFinishProcessingVideo(value); } }
        public virtual event _ixteNorEvents_OnFinishCollectingDataEventHandler OnFinishCollectingData { add { Events.add_OnFinishCollectingData(value); } remove { Events.remove_OnFinishCollectingData(value); } }
        public virtual event _ixteNorEvents_OnFinishProcessingDataEventHandler OnFinishProcessingData { add { Events.add_OnFinishProcessingData(value); } remove { Events.remove_OnFinishProcessingData(value); } }
        public virtual event _ixteNorEvents_OnFinishSwfWritingEventHandler OnFinishSwfWriting { add { Events.add_OnFinishSwfWriting(value); } remove { Events.remove_OnFinishSwfWriting(value); } }
        public virtual event _ixteNorEvents_OnFinishConversionEventHandler OnFinishConversion { add { Events.add_OnFinishConversion(value); } remove { Events.remove_OnFinishConversion(value); } }
        public virtual event _ixteNorEvents_OnIdleEventHandler OnIdle { add { Events.add_OnIdle(value); } remove { Events.remove_OnIdle(value); } }
    }

    /// <summary>
    /// The converter's one connection point: Advise keeps each sink under a cookie until Unadvise.
    /// </summary>
    internal class EventConnectionPoint : IConnectionPoint
    {
        private readonly IConnectionPointContainer container;
        private readonly SortedDictionary<int, _ixteNorEvents> sinks = new SortedDictionary<int, _ixteNorEvents>();
        private int nextCookie = 1;

        public EventConnectionPoint(IConnectionPointContainer container)
        {
            this.container = container;
        }

        public List<_ixteNorEvents> Sinks { get { return new List<_ixteNorEvents>(sinks.Values); } }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            // The cookie is taken before the cast. A sink that does not implement _ixteNorEvents
            // therefore makes this line throw InvalidCastException and still uses up a cookie. The
            // IConnectionPoint contract reports CONNECT_E_CANNOTCONNECT for such a sink instead.
            sinks.Add(pdwCookie, (_ixteNorEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // In this stub an unknown or already removed cookie is ignored silently.
            // IConnectionPoint.Unadvise reports CONNECT_E_NOCONNECTION for it.
            sinks.Remove(dwCookie);
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_ixteNorEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = container;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            // This always throws NotSupportedException, while IConnectionPoint.EnumConnections
            // returns an enumerator of the advised connections. Inside the engine the sinks are
            // read through Sinks instead.
            throw new NotSupportedException();
        }
    }
}
