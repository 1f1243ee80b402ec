/*
 * Wraps one presentation converter object and drives it from a Windows Forms program.
 * OpenPresentation records the slide size and a default output path. Process then saves
 * thumbnails, does nothing for a scan, or generates compound, solid or standalone output according
 * to Mode. The converter is created lazily and shared by every method, and Clear drops it. Status
 * text and progress fractions go out through three events, and every status message pumps the
 * message queue. Setting Mode or ProcessType recomputes OutputFileName, so a custom output path
 * has to be assigned after them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IxteNor.CodeBuilder
{
    public partial class iSConverter
    {
        #region Fields

        private ixteNor.PresentationConverter _iSConverter;
        private iSSettings _settings;
        private SourceGenerator _codeGenerator;

        private string _inputFileName;
        private string _outputFileName;
        private List<PlayerSkin> _playersSkins;

        private Mode _mode;
        private ProcessType _processType;
        private string _skinName;
        private string _builtInPlugins;
        private string _range;
        private bool _verbose;
        private bool _eventHandling;

        private ThumbnailParams _thumbParams;
        private SlidesRange _slidesRange;

        private double _nativeWidth;
        private double _nativeHeight;
        private int _imageQuality;
        private int _jpegImageQuality;
        private int _gifImageQuality;

        private string _installPath;

        #endregion

        #region Constructors

        /// <summary>
        /// The Mode and ProcessType setters run UpdateOutputFileName here. With an empty
        /// InputFileName that method stops before it touches the converter, so the converter is
        /// first created inside the try below.
        /// </summary>
        public iSConverter()
        {
            _settings = new iSSettings();

            InputFileName = "";
            OutputFileName = "";
            Mode = Mode.Solid;
            ProcessType = ProcessType.Conversion;

            try
            {
                InitializeIxteNor();
                SubscribeForEvents();
                _codeGenerator = new SourceGenerator(iSPresentationConverter);
            }
            catch (Exception)
            {
                // A null converter means that creating it failed. That case ends the process with
                // exit code -1. Any later failure is only reported as a status event, and
                // CodeGenerator then stays null.
                if (_iSConverter == null)
                {
                    Messages.ShowError(Lng.Messages.SDK_IS_NON_INSTALLED, Lng.Messages.CANT_FIND_SDK);
                    System.Environment.Exit(-1);
                }
                else
                {
                    ixteNorEventRecieved(_iSConverter.LastErrorDescription);
                }
            }
        }

        /// <summary>
        /// Reading the property forces the lazy construction, so a creation failure is thrown
        /// inside the constructor's try block.
        /// </summary>
        private void InitializeIxteNor()
        {
            ixteNor.PresentationConverter converter = iSPresentationConverter;
        }

        public event EventHandler ConversionError;

        #endregion

        #region Methods

        // Public Methods

        public bool OpenPresentation()
        {
            // Stays false unless all of these succeed: opening the file, applying the default
            // settings to the code generator, and recording the slide size. An exception is both
            // sent as a status event and shown in an error box.
            bool result = false;
            try
            {
                iSPresentationConverter.OpenPresentation(InputFileName);
                CodeGenerator.SetDefaultPresentationSettings(iSPresentationConverter.Presentation);
                OnOpenPresentation();
                UpdateOutputFileName();
                result = true;
            }
            catch (Exception)
            {
                ixteNorEventRecieved(_iSConverter.LastErrorDescription);
                Messages.ShowError(_iSConverter.LastErrorDescription, Lng.Messages.CANT_OPEN_PRESENTATION);
            }

            return result;
        }

        public void ClosePresentation()
        {
            try
            {
                // Uses the field, not the property, so closing never creates a converter. Close is
                // called only when a presentation is actually open.
                if (_iSConverter != null && _iSConverter.PresentationOpened)
                {
                    _iSConverter.Presentation.Close();
                }
            }
            catch (Exception)
            {
                ixteNorEventRecieved(_iSConverter.LastErrorDescription);
            }
        }

        public void Process()
        {
            // This fallback appends the extension instead of replacing it. The input "talk.pptx"
            // becomes "talk.pptx.swf", or "talk.pptx.exe" when GenerateExe is set.
            if (OutputFileName.Length == 0)
            {
                OutputFileName = string.Format("{0}.{1}", InputFileName, Settings.GenerateExe ? Constants.Extensions.EXE : Constants.Extensions.SWF);
            }

            try
            {
                // Opens the file if the caller skipped OpenPresentation. On that path the slide
                // size and the code generator defaults are not recorded.
                if (!iSPresentationConverter.PresentationOpened)
                {
                    iSPresentationConverter.OpenPresentation(InputFileName);
                }

                if (iSPresentationConverter.PresentationOpened)
                {

                    // ProcessType is checked first. Mode is consulted only when ProcessType is
                    // neither Thumbnails nor Scan, and a Scan just leaves the presentation open.
                    if (ProcessType == ProcessType.Thumbnails)
                    {
                        GenerateThumbnails();
                    }
                    else if (ProcessType == ProcessType.Scan)
                    {
                        //no work here
                    }
                    else if (Mode == Mode.Compound)
                    {
                        iSPresentationConverter.GenerateCompoundPresentation(OutputFileName, SkinName, Range);
                    } else if (Mode == Mode.Solid)
                    {
                        iSPresentationConverter.GenerateSolidPresentation(OutputFileName, SkinName, Range);
                    } else if (Mode == Mode.Standalone)
                    {
                        iSPresentationConverter.GenerateStandaloneSlides(OutputFileName, Constants.Strings.SLIDE, Range);
                    }
                }
            }
            catch (Exception)
            {
                // ConversionError fires before the status event that carries the converter's last
                // error text.
                RaiseConversionError();
                ixteNorEventRecieved(_iSConverter.LastErrorDescription);
            }
        }

        private void GenerateThumbnails()
        {
            // An empty Range means every slide. Otherwise the range text is parsed against the
            // current slide count.
            if (Range != "")
            {
                SlidesRange.Reset();

                if (SlidesRange.ParseRange(Range, iSPresentationConverter.Presentation.Slides.Count))
                {
                    if (SlidesRange.SlideNumbers.Count > 0)
                    {
                        SaveThumbnails(SlidesRange.SlideNumbers);
                        ixteNorEventRecieved(Lng.Status.CONVERSION_FINISHED);
                    }
                    else
                    {
                        // A range that parses but yields no slide numbers is handled like one that
                        // fails to parse: ConversionError is raised and a message box is shown.
                        RaiseConversionError();
                        MessageBox.Show(Lng.Messages.ERR_PARSING_RANGE, Lng.Messages.THUMB_GENERATION);
                    }
                }
                else
                {
                    RaiseConversionError();
                    MessageBox.Show(Lng.Messages.ERR_PARSING_RANGE, Lng.Messages.THUMB_GENERATION);
                }
            }
            else
            {
                SaveAllThumbnails();
                ixteNorEventRecieved(Lng.Status.CONVERSION_FINISHED);
            }
        }

        private void SaveAllThumbnails()
        {
            int slidesCount = iSPresentationConverter.Presentation.Slides.Count;

            // Slide numbers are 1-based here and run from 1 through the slide count.
            for (int i = 1; i <= slidesCount; i++)
            {
                SaveThumbnail(i, slidesCount);
                OnSlideProgress(i, slidesCount);
            }
        }

        private void SaveThumbnails(List<int> range)
        {
            for (int i = 0; i < range.Count; i++)
            {
                int itemIndex = range[i];

                // Numbers outside 1 to count are skipped silently, and progress uses the position
                // in the list. With five slides, the range 2, 9, 4 saves two images and reports
                // 1/3 and then 3/3.
                if (itemIndex > 0 && itemIndex <= iSPresentationConverter.Presentation.Slides.Count)
                {
                    SaveThumbnail(itemIndex, iSPresentationConverter.Presentation.Slides.Count);
                    OnSlideProgress(i + 1, range.Count);
                }
            }
        }

        private void SaveThumbnail(int itemIndex, int count)
        {
            ixteNorEventRecieved(Lng.Status.PROCESSING_SLIDE + " " + itemIndex + " / " + count);
            // Item progress is reported as 0 before the single image is saved and as 1 after it.
            OnItemProgress(0, 1);

            string itemIndexStr = itemIndex.ToString();
            // The file name joins prefix, slide number and extension with no padding. Prefix
            // "thumb", slide 7 and "png" give "thumb7.png", placed inside the OutputFileName
            // folder.
            string imageName = ThumbParams.Prefix + itemIndexStr + "." + ThumbParams.Extension;
            string path = Path.Combine(OutputFileName, imageName);


            iSPresentationConverter.Presentation.Slides[itemIndex].SaveImage(path, ThumbParams.Width, ThumbParams.Height, ThumbParams.Quality);
            OnItemProgress(1, 1);
        }

        public void RaiseConversionError()
        {
            // Raised only when at least one handler is attached.
            if (ConversionError != null)
            {
                ConversionError(this, new EventArgs());
            }
        }

        public void LoadDefaultSettings()
        {
            // Makes sure the per-user folder under local application data exists. CreateDirectory
            // also creates any missing parent folders.
            string destinationPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            destinationPath += Constants.Strings.LOCAL_APP_PATH;

            if (!Directory.Exists(destinationPath))
            {
                Directory.CreateDirectory(destinationPath);
            }

            string filePath = string.Format("{0}{1}", destinationPath, Constants.Strings.TEMP_SETTINGS_FILE_NAME);
        }

        public void Clear()
        {
            // After this, the next read of iSPresentationConverter constructs a new converter.
            ClosePresentation();
            _iSConverter = null;
        }

        internal void UpdateSourceCode()
        {
            // Hands the current options to the code generator in one call. CodeGenerator is null
            // when the constructor's try block failed.
            CodeGenerator.Update(InputFileName, OutputFileName, ProcessType, ThumbParams, Mode, SkinName, Range, Verbose, EventHandling, BuiltInPlugins);
        }

        // Public Events

        public event EventHandler<SingleEventArgs<string>> FlashSpringEvent;

        /// <summary>
        /// Carries slideIndex divided by the total slide count, or 0 when the total is 0.
        /// FlashSpringItemProgress does the same for the items within a slide.
        /// </summary>
        public event EventHandler<SingleEventArgs<double>> FlashSpringSlideProgress;

        public event EventHandler<SingleEventArgs<double>> FlashSpringItemProgress;

        #endregion

        #region Properties

        public string InputFileName
        {
            get 
            {
                // Each string property turns a null into an empty string on read, so callers can
                // test Length without a null check.
                if (_inputFileName == null)
                {
                    _inputFileName = "";
                }
                return _inputFileName; 
            }
            set
            {
                _inputFileName = value;
            }
        }

        public string OutputFileName
        {
            get
            {
                if (_outputFileName == null)
                {
                    _outputFileName = "";
                }
                return _outputFileName; 
            }
            set
            {
                _outputFileName = value;
            }
        }

        public string SkinName
        {
            get
            {
                if (_skinName == null)
                {
                    _skinName = "";
                }
                return _skinName;
            }
            set
            {
                _skinName = value;
            }
        }

        public string Range
        {
            get
            {
                if (_range == null)
                {
                    _range = "";
                }
                return _range;
            }
            set
            {
                _range = value;
            }
        }

        public string BuiltInPlugins
        {
            get
            {
                if (_builtInPlugins == null)
                {
                    _builtInPlugins = "";
                }
                return _builtInPlugins;
            }
            set
            {
                _builtInPlugins = value;
            }
        }

        public string PreviewPath
        {
            get
            {
                // An empty preloader id returns an empty path and skips the lookup.
                string id = Settings.Appearance.PreloaderId;
                if (id.Length != 0)
                {
                    return iSPresentationConverter.Preloaders[id].PreviewPath;
                }
                else
                {
                    return "";
                }
            }
        }


        public Mode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                // Changing the mode clears OutputFileName, and derives a new one when a
                // presentation is open, which discards any path set earlier.
                _mode = value;
                UpdateOutputFileName();
            }
        }

        public ProcessType ProcessType
        {
            get
            {
                return _processType;
            }
            set
            {
                // Has the same effect on OutputFileName as setting Mode.
                _processType = value;
                UpdateOutputFileName();
            }
        }

        public ThumbnailParams ThumbParams
        {
            get
            {
                if (_thumbParams == null)
                {
                    _thumbParams = new ThumbnailParams();
                }
                return _thumbParams;
            }
            set
            {
                _thumbParams = value;
            }
        }

        public SlidesRange SlidesRange
        {
            get
            {
                if (_slidesRange == null)
                {
                    _slidesRange = new SlidesRange();
                }
                return _slidesRange;
            }
            set
            {
                _slidesRange = value;
            }
        }

        public bool Verbose
        {
            get
            {
                return _verbose;
            }
            set
            {
                _verbose = value;
            }
        }

        public bool EventHandling
        {
            get
            {
                return _eventHandling;
            }
            set
            {
                _eventHandling = value;
            }
        }


        public SourceGenerator CodeGenerator
        {
            get { return _codeGenerator; }
        }

        public ixteNor.Settings Settings 
        { 
            get 
            {
                return iSPresentationConverter.Settings; 
            } 
        }

        public ixteNor.Presentation Presentation
        {
            get 
            {
                try
                {
                    // Any exception while reading the presentation comes back as null.
                    return iSPresentationConverter.Presentation;
                }
                catch
                {
                    return null;
                }
            }
        }

        public ixteNor.PresentationConverter iSPresentationConverter 
        {
            get
            {
                // Created on first use and reused until Clear sets the field back to null.
                if (_iSConverter == null)
                {
                    _iSConverter = new ixteNor.PresentationConverterClass();
                }
                return _iSConverter;
            }
        }

        public double AspectRatio 
        {
            get 
            {
                // Both sides read as at least 1, so this never divides by zero. Before a
                // presentation is opened the ratio is 1, and a 720 by 540 slide gives 1.333.
                return NativeWidth / NativeHeight; 
            } 
        }

        public double NativeWidth  
        {
            get
            {
                // A value below 1 reads as 1, but the stored value is kept unchanged.
                if (_nativeWidth < 1)
                {
                    return 1;
                }
                return _nativeWidth;
            }
            set
            {
                _nativeWidth = value;
            }
        }

        public double NativeHeight
        {
            get
            {
                if (_nativeHeight < 1)
                {
                    return 1;
                }
                return _nativeHeight;
            }
            set
            {
                _nativeHeight = value;
            }
        }

        public List<PlayerSkin> PlayersSkins
        {
            get
            {
                if (_playersSkins == null)
                {
                    _playersSkins = new List<PlayerSkin>();
                }
                return _playersSkins;
            }
            set
            {
                _playersSkins = value;
            }
        }

        public int ImageQuality
        {
            get { return _imageQuality; }
            set 
            {
                _imageQuality = value; 
            }
        }

        public int JpegImageQuality
        {
            get
            {
                return _jpegImageQuality;
            }
            set
            {
                _jpegImageQuality = value;
            }
        }

        public int GifImageQuality
        {
            get
            {
                return _gifImageQuality;
            }
            set
            {
                _gifImageQuality = value;
            }
        }

        public string InstallPath 
        {
            get 
            {
                // Read from the local-machine registry once and cached. When the key is absent,
                // the empty result is cached as well, so the registry is not read again.
                if (_installPath == null)
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.Strings.REGISTER_PATH, false);
                    if (key != null)
                    {
                        _installPath = DataHelpers.GetString(key.GetValue(Constants.Strings.REGISTER_INSTALLFOLDER_KEY));
                        key.Close();
                    }
                    else
                    {
                        _installPath = "";
                    }
                }
                return _installPath; 
            }
        }
        #endregion

        #region Event Handlers

        // Private Methods

        private void ixteNorEventRecieved(string eventName)
        {
            // Every status message also runs Application.DoEvents, so pending window messages are
            // handled between steps of the synchronous work.
            if (FlashSpringEvent != null)
            {
                FlashSpringEvent(this, new SingleEventArgs<string>(eventName));
            }
            ProcessEvents();
        }

        private void OnOpenPresentation()
        {
            // These slide dimensions feed NativeWidth, NativeHeight and AspectRatio.
            NativeWidth = iSPresentationConverter.Presentation.SlideWidth;
            NativeHeight = iSPresentationConverter.Presentation.SlideHeight;
            UpdateOutputFileName();
        }

        public void UpdateOutputFileName()
        {
            // Starts empty, and stays empty when no input is set, nothing is open, or the process
            // type is Scan.
            OutputFileName = "";
            if (InputFileName.Length > 0 && iSPresentationConverter.PresentationOpened)
            {
                try
                {
                    if (ProcessType == ProcessType.Conversion)
                    {
                        if (Mode == Mode.Compound || Mode == Mode.Solid)
                        {
                            // The single-file modes swap the extension: C:\d\talk.pptx becomes
                            // C:\d\talk.swf, or C:\d\talk.exe with GenerateExe.
                            string extension = Settings.GenerateExe ? Constants.Extensions.EXE : Constants.Extensions.SWF;
                            OutputFileName = Path.ChangeExtension(InputFileName, extension);
                        }
                        else if (Mode == Mode.Standalone)
                        {
                            // Standalone output uses a folder path named after the input file, for
                            // example C:\d\talk. Thumbnails below use the same path.
                            OutputFileName = Path.Combine(Path.GetDirectoryName(InputFileName), Path.GetFileNameWithoutExtension(InputFileName));
                        }
                    }
                    else if (ProcessType == ProcessType.Thumbnails)
                    {
                        OutputFileName = Path.Combine(Path.GetDirectoryName(InputFileName), Path.GetFileNameWithoutExtension(InputFileName));
                    }
                } catch
                {
                    // Path errors leave the name empty. This includes GetDirectoryName returning
                    // null for a root path, which makes Path.Combine throw.
                    OutputFileName = "";
                }
            }
        }

        private void FlashSpring_OnStartConversion(ixteNor.ConversionMode cm)
        {
        }

        private void OnSlideProgress(int slideIndex, int totalSlides)
        {
            // Pumps messages, marks the current slide's items complete, and then reports
            // slideIndex over totalSlides. A zero total gives 0.
            ProcessEvents();
            OnItemProgress(100, 100);
            if (FlashSpringSlideProgress != null)
            {
                double resultProgress = 0;
                if (totalSlides > 0)
                {
                    resultProgress = (double)slideIndex / totalSlides;
                }
                FlashSpringSlideProgress(this, new SingleEventArgs<double>(resultProgress));
            }
        }

        private void OnItemProgress(int slideItemIndex, int totalSlideItems)
        {
            if (FlashSpringItemProgress != null)
            {
                double resultProgress = 0;
                if (totalSlideItems > 0)
                {
                    resultProgress = (double)slideItemIndex / totalSlideItems;
                }
                FlashSpringItemProgress(this, new SingleEventArgs<double>(resultProgress));
            }
        }

        private void ProcessEvents()
        {
            Application.DoEvents();
        }

        // Event Handlers

        private void is_OnIdle()
        {
            // Pumps pending window messages while the converter is idle.
            ProcessEvents();
        }

        private void is_OnFinishProcessingVideo()
        {
            ixteNorEventRecieved(Lng.Status.VIDEO_PROCESSING_FINISHED);
        }

        private void is_OnVideoProgressChanged(double progress)
        {
            // Progress is a fraction that is scaled and truncated to a percent, so 0.437 displays
            // as 43%.
            ixteNorEventRecieved(Lng.Status.VIDEO_PROCESSING_PROGRESS + " " + (int)(progress * 100) + "%");
        }

        private void is_OnStartProcessingVideo()
        {
            ixteNorEventRecieved(Lng.Status.VIDEO_PROCESSING_STARTED);
        }

        private void is_OnSlideProgressChanged(int slideIndex, int totalSlides)
        {
            // The text shows slideIndex + 1, but the fraction uses the raw index. Index 0 of 10
            // prints "1 / 10" yet reports 0.0.
            ixteNorEventRecieved(Lng.Status.PROCESSING_SLIDE + " " + (slideIndex + 1) + " / " + totalSlides);
            OnSlideProgress(slideIndex, totalSlides);
        }

        private void is_OnSlideItemProgressChanged(int slideItemIndex, int totalSlideItems)
        {
            // The item text is shifted by one for display, while the fraction uses the raw index.
            ixteNorEventRecieved(Lng.Status.PROCESSING_SLIDE_ITEM + " " + (slideItemIndex + 1) + " / " + totalSlideItems);
            OnItemProgress(slideItemIndex, totalSlideItems);
        }

        private void is_OnFinishSwfWriting()
        {
            ixteNorEventRecieved(Lng.Status.SWF_WRITING_FINISHED);
        }

        private void is_OnStartSwfWriting(string filePath)
        {
            ixteNorEventRecieved(Lng.Status.SWF_WRITING_STARTED);
        }

        private void is_OnFinishCollectingData()
        {
            ixteNorEventRecieved(Lng.Status.DATA_COLLECTING_FINISHED);
        }

        private void is_OnStartCollectingData()
        {
            ixteNorEventRecieved(Lng.Status.DATA_COLLECTING_STARTED);
        }

        private void is_OnStartProcessingData()
        {
            ixteNorEventRecieved(Lng.Status.DATA_PROCESSING_STARTED);
        }

        private void is_OnFinishProcessingData()
        {
            ixteNorEventRecieved(Lng.Status.DATA_PROCESSING_FINISHED);
        }

        private void is_OnFinishConversion()
        {
            // Passing 100 of 100 reports a full 1.0 slide fraction before the finished status.
            OnSlideProgress(100, 100);
            ixteNorEventRecieved(Lng.Status.CONVERSION_FINISHED);
        }

        private void is_OnStartConversion()
        {
            ixteNorEventRecieved(Lng.Status.CONVERSION_STARTED);
        }

        #endregion
    }
}
