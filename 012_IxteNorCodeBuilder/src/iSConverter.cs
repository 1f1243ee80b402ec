/*
 * Wraps a presentation converter object so a caller can open a presentation, pick a mode and
 * process type, and produce SWF or EXE output or per-slide thumbnail images, receiving status text
 * and progress fractions through events. Every method shares one converter, created lazily by the
 * iSPresentationConverter property; Clear drops it so the next access creates a new one. Opening a
 * presentation records the slide size and derives a default output path, and setting Mode or
 * ProcessType derives that path again. Status handlers raise FlashSpringEvent and pump the Windows
 * message queue so a form stays responsive during long synchronous calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using IxteNor.CodeBuilder.SourceGenerators;

namespace IxteNor.CodeBuilder
{
    public partial class iSConverter
    {
        ////////////////////////////////////////////////////////
        #region Members
        ////////////////////////////////////////////////////////
        private ixteNor.PresentationConverter _iSConverter = null;
        /// <summary>
        /// Created in the constructor and never replaced afterwards; the converter's own settings
        /// are reached through the Settings property instead.
        /// </summary>
        private iSSettings _settings;
        /// <summary>
        /// Built only after the converter has been created, because its constructor receives that
        /// converter.
        /// </summary>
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

        /// <summary>
        /// Filled from the slide size when a presentation opens; the NativeWidth and NativeHeight
        /// getters clamp it to at least 1.
        /// </summary>
        private double _nativeWidth;
        private double _nativeHeight;

        private int _imageQuality;
        private int _jpegImageQuality;
        private int _gifImageQuality;

        /// <summary>
        /// A null value means the registry has not been read yet; after one lookup it holds the
        /// folder or an empty string.
        /// </summary>
        private string _installPath;
        #endregion

        ////////////////////////////////////////////////////////
        #region Events
        ////////////////////////////////////////////////////////
        public event EventHandler ConversionError;
        /// <summary>
        /// Carries status text, such as a stage name, a slide counter or the converter's last error
        /// description.
        /// </summary>
        public event EventHandler<SingleEventArgs<string>> FlashSpringEvent;
        /// <summary>
        /// Carries overall progress as a fraction from 0 to 1, so 3 of 4 slides arrives as 0.75.
        /// </summary>
        public event EventHandler<SingleEventArgs<double>> FlashSpringSlideProgress;
        public event EventHandler<SingleEventArgs<double>> FlashSpringItemProgress;
        #endregion

        ////////////////////////////////////////////////////////
        #region Construction\Destruction
        ////////////////////////////////////////////////////////
        public iSConverter()
        {
            _settings = new iSSettings();
            this.InputFileName = "";
            this.OutputFileName = "";
            // Setting Mode and ProcessType here calls UpdateOutputFileName, but the input name is
            // still empty, so the check there short-circuits before the converter property would
            // create the converter outside the try block.
            this.Mode = Mode.Solid;
            this.ProcessType = ProcessType.Conversion;
            try
            {
                this.InitializeISpring();
                this.SubscribeForEvents();
                _codeGenerator = new SourceGenerator(this.iSPresentationConverter);
            }
            catch (Exception)
            {
                // A null converter means creation itself failed, so the application shows an error
                // and exits with code -1; if the converter exists, only its last error text is
                // reported and the instance stays usable.
                if (_iSConverter == null)
                {
                    Messages.ShowError(Lng.Messages.SDK_IS_NON_INSTALLED, Lng.Messages.CANT_FIND_SDK);
                    Environment.Exit(-1);
                }
                else
                {
                    this.iSpringEventRecieved(_iSConverter.LastErrorDescription);
                }
            }
        }
        private void InitializeISpring()
        {
            // Reading the property forces the lazy creation inside the constructor's try block, so
            // a failure is caught there rather than at the first real use.
            ixteNor._PresentationConverter converter = this.iSPresentationConverter;
        }
        #endregion

        //////////////////////////////////////////////////////////
        #region Methods
        //////////////////////////////////////////////////////////
        public bool OpenPresentation()
        {
            bool result = false;
            try
            {
                // A failure here lands in the catch, which reports the converter's last error both
                // as a status event and in a message box, and the method returns false.
                iSPresentationConverter.OpenPresentation(InputFileName);
                // The generator is seeded from the newly opened presentation before the slide size
                // and output name are derived.
                CodeGenerator.SetDefaultPresentationSettings(iSPresentationConverter.Presentation);
                OnOpenPresentation();
                UpdateOutputFileName();
                result = true;
            }
            catch (Exception)
            {
                this.iSpringEventRecieved(_iSConverter.LastErrorDescription);
                Messages.ShowError(_iSConverter.LastErrorDescription, Lng.Messages.CANT_OPEN_PRESENTATION);
            }
            return result;
        }
        public void ClosePresentation()
        {
            try
            {
                if (_iSConverter != null && _iSConverter.PresentationOpened)
                {
                    _iSConverter.Presentation.Close();
                }
            }
            catch (Exception)
            {
                this.iSpringEventRecieved(_iSConverter.LastErrorDescription);
            }
        }
        public void Process()
        {
            if (OutputFileName.Length == 0)
            {
                // Falls back to the full input name plus an extension, so "talk.pptx" becomes
                // "talk.pptx.swf", or "talk.pptx.exe" when the converter settings ask for an
                // executable.
                OutputFileName = string.Format("{0}.{1}", InputFileName, Settings.GenerateExe ? Constants.Extensions.EXE : Constants.Extensions.SWF);
            }
            try
            {
                // Opens the input on demand, so Process also works when OpenPresentation was never
                // called.
                if (!iSPresentationConverter.PresentationOpened)
                {
                    iSPresentationConverter.OpenPresentation(InputFileName);
                }
                if (iSPresentationConverter.PresentationOpened)
                {
                    switch (this.ProcessType)
                    {
                        case ProcessType.Conversion:
                            {
                                switch (this.Mode)
                                {
                                    case Mode.Compound:
                                        iSPresentationConverter.GenerateCompoundPresentation(OutputFileName, SkinName, Range);
                                        break;
                                    case Mode.Solid:
                                        iSPresentationConverter.GenerateSolidPresentation(OutputFileName, SkinName, Range);
                                        break;
                                    case Mode.Standalone:
                                        iSPresentationConverter.GenerateStandaloneSlides(OutputFileName, Constants.Strings.SLIDE, Range);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case ProcessType.Thumbnails:
                            {
                                GenerateThumbnails();
                            }
                            break;
                        // Scan does no work here; any process type other than Conversion or
                        // Thumbnails falls through silently.
                        case ProcessType.Scan:
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // The error event is raised before the status text, so ConversionError handlers
                // run first and the status event then delivers the converter's last error
                // description.
                RaiseConversionError();
                iSpringEventRecieved(_iSConverter.LastErrorDescription);
            }
        }
        private void GenerateThumbnails()
        {
            // An empty range means every slide; otherwise the range text is parsed against the
            // current slide count.
            if (this.Range != "")
            {
                // Cleared first so slide numbers from an earlier parse are not mixed into this
                // one.
                this.SlidesRange.Reset();
                bool parserRes = this.SlidesRange.ParseRange(this.Range, iSPresentationConverter.Presentation.Slides.Count);
                if (parserRes)
                {
                    if (this.SlidesRange.SlideNumbers.Count > 0)
                    {
                        SaveThumbnails(this.SlidesRange.SlideNumbers);
                        iSpringEventRecieved(Lng.Status.CONVERSION_FINISHED);
                    }
                    else
                    {
                        // A range that parses but selects no slides is treated the same as a parse
                        // failure: error event plus message box.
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
                iSpringEventRecieved(Lng.Status.CONVERSION_FINISHED);
            }
        }
        private void SaveAllThumbnails()
        {
            int totalCount = iSPresentationConverter.Presentation.Slides.Count;
            // Slides are addressed from 1 up to and including the slide count, so a 4-slide
            // presentation saves slides 1, 2, 3 and 4.
            for(int i = 1; i <= totalCount;i++)
            {
                this.SaveThumbnail(i, totalCount);
                OnSlideProgress(i, totalCount);
            }
        }
        private void SaveThumbnails(List<int> range)
        {
            for (int i = 0; i < range.Count; i++)
            {
                int index = range[i];
                // Numbers outside 1 to the slide count are skipped without any message, and no
                // progress is reported for them.
                if (index > 0 && index <= iSPresentationConverter.Presentation.Slides.Count)
                {
                    // The status text shows the slide number over the slide count, e.g. "5 / 9".
                    this.SaveThumbnail(index, iSPresentationConverter.Presentation.Slides.Count);
                    // Progress counts positions in the list, not slide numbers: for the list 2, 7,
                    // 9, saving slide 7 reports 2 of 3, about 0.67.
                    OnSlideProgress(i + 1, range.Count);
                }
            }

        }
        /// <summary>
        /// Saves one slide image into the folder held by OutputFileName; Process does not check
        /// that the folder exists.
        /// </summary>
        private void SaveThumbnail(int itemIndex, int count)
        {
            iSpringEventRecieved(Lng.Status.PROCESSING_SLIDE + " " + itemIndex + " / " + count);

            // Item progress is reset to 0 before the save and set to 1 after it, so each thumbnail
            // counts as a single item.
            OnItemProgress(0, 1);

            string slideIndex = itemIndex.ToString();          
            // With prefix "thumb", slide 5 and extension "png" the file is named "thumb5.png"; the
            // index is not zero-padded.
            string fileName = string.Format(@"{0}{1}.{2}", ThumbParams.Prefix, slideIndex, ThumbParams.Extension);
            string filePath = Path.Combine(OutputFileName, fileName);

            iSPresentationConverter.Presentation.Slides[itemIndex].SaveImage(filePath, ThumbParams.Width, ThumbParams.Height, ThumbParams.Quality);

            OnItemProgress(1, 1);
        }
        public void RaiseConversionError()
        {
            if (ConversionError != null)
            {
                ConversionError(this, new System.EventArgs());
            }
        }
        public void LoadDefaultSettings()
        {
            // Builds the settings folder under the user's local application data and creates it
            // when it does not exist yet.
            string dataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            dataPath += Constants.Strings.LOCAL_APP_PATH;
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            string settingsPath = string.Format(@"{0}{1}", dataPath, Constants.Strings.TEMP_SETTINGS_FILE_NAME);
        }
        public void Clear()
        {
            ClosePresentation();
            // Dropping the reference after closing makes the next use of iSPresentationConverter
            // create a new converter.
            _iSConverter = null;
        }
        internal void UpdateSourceCode()
        {
            // Hands the current option values to the source generator; it has to be called again
            // after any of them changes.
            this.CodeGenerator.Update(this.InputFileName, this.OutputFileName, this.ProcessType, this.ThumbParams, this.Mode, this.SkinName, this.Range, this.Verbose, this.EventHandling, this.BuiltInPlugins);
        }
        #endregion
        
        ////////////////////////////////////////////////////////
        #region Properties
        ////////////////////////////////////////////////////////
        public string InputFileName
        {
            get
            {
                // Like the other string properties here, a null value is replaced by an empty
                // string on read, so callers can use Length without a null check.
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
                // An empty preloader identifier gives an empty preview path, so no preloader
                // lookup happens.
                string preloaderID = this.iSPresentationConverter.Settings.Appearance.PreloaderId;
                if (preloaderID.Length > 0)
                {
                    ixteNor.Preloader pl = this.iSPresentationConverter.Preloaders[preloaderID];
                    return pl.PreviewPath;
                }
                return "";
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
                // Any output name set earlier is replaced with one derived for the new mode.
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
            get
            {
                return _codeGenerator;
            }
        }
        public ixteNor.Settings Settings
        {
            get
            {
                return this.iSPresentationConverter.Settings;
            }
        }
        public ixteNor.Presentation Presentation
        {
            get
            {
                try
                {
                    // Any exception while fetching the presentation, for example when none is
                    // open, yields null instead of being passed on.
                    return this.iSPresentationConverter.Presentation;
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
                if (_iSConverter == null)
                {
                    _iSConverter = new ixteNor.PresentationConverterClass();
                }
                return _iSConverter;
            }
        }
        public double AspectRatio
        {
            // Both sides are clamped to at least 1, so this never divides by zero; a 720 by 540
            // slide gives 1.333, and an unset size gives 1.
            get { return this.NativeWidth / this.NativeHeight; }
        }
        public double NativeWidth
        {
            get
            {
                // Values below 1, including the default 0 before a presentation opens, read as 1.
                if (_nativeWidth < 1) return 1;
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
                if (_nativeHeight < 1) return 1;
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
            get
            {
                return this._imageQuality;
            }
            set
            {
                this._imageQuality = value;
            }
        }
        public int JpegImageQuality
        {
            get
            {
                return this._jpegImageQuality;
            }
            set
            {
                this._jpegImageQuality = value;
            }
        }
        public int GifImageQuality
        {
            get
            {
                return this._gifImageQuality;
            }
            set {
                this._gifImageQuality = value;
            }
        }
        public string InstallPath
        {       
            get
            {
                if (_installPath == null)
                {
                    // Read only on first access; a missing key caches an empty string, so the
                    // registry is not queried again for this instance.
                    RegistryKey iSpringKey = Registry.LocalMachine.OpenSubKey(Constants.Strings.REGISTER_PATH, false);
                    if (iSpringKey != null)
                    {
                        _installPath = DataHelpers.GetString(iSpringKey.GetValue(Constants.Strings.REGISTER_INSTALLFOLDER_KEY));
                        iSpringKey.Close();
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

        ////////////////////////////////////////////////////////
        #region Events handling
        ////////////////////////////////////////////////////////
        private void iSpringEventRecieved(string eventName)
        {
            if (FlashSpringEvent != null)
            {
                // Every status message pumps the message queue after the event, which keeps the UI
                // repainting while the converter runs on the same thread.
                FlashSpringEvent(this, new SingleEventArgs<string>(eventName));
            }
            ProcessEvents();
        }
        private void OnOpenPresentation()
        {
            this.NativeWidth = iSPresentationConverter.Presentation.SlideWidth;
            this.NativeHeight = iSPresentationConverter.Presentation.SlideHeight;
            UpdateOutputFileName();
        }
        public void UpdateOutputFileName()
        {
            // Cleared first, so an output name stays empty when there is no input file, no open
            // presentation, or the process type is Scan.
            this.OutputFileName = "";
            if (this.InputFileName.Length > 0 && iSPresentationConverter.PresentationOpened)
            {
                try
                {
                    if (this.ProcessType == ProcessType.Conversion)
                    {
                        switch (this.Mode)
                        {
                            case Mode.Compound:
                            case Mode.Solid:
                                string ext = Settings.GenerateExe ? Constants.Extensions.EXE : Constants.Extensions.SWF;
                                // Compound and solid output sits next to the input with the
                                // extension swapped: a "talk.pptx" input in a docs folder gives
                                // "talk.swf", or "talk.exe" when GenerateExe is set.
                                this.OutputFileName = Path.ChangeExtension(this.InputFileName, ext);
                                break;
                            case Mode.Standalone:
                                // Standalone output is a folder path named after the input without
                                // its extension, in the input's own folder; thumbnails use the
                                // same rule below.
                                this.OutputFileName = Path.Combine(Path.GetDirectoryName(this.InputFileName), Path.GetFileNameWithoutExtension(this.InputFileName));
                                break;
                            default:
                                break;
                        }
                    }
                    else if (this.ProcessType == ProcessType.Thumbnails)
                    {
                        this.OutputFileName = Path.Combine(Path.GetDirectoryName(this.InputFileName), Path.GetFileNameWithoutExtension(this.InputFileName));
                    }
                }
                catch
                {
                    // A path exception leaves the output name empty instead of passing the
                    // exception to the caller.
                    this.OutputFileName = "";
                }
            }
        }
        private void FlashSpring_OnStartConversion(ixteNor.ConversionMode cm)
        {
        }
        private void OnSlideProgress(int slideIndex, int totalSlides)
        {
            ProcessEvents();
            // Marks the current slide's item progress as complete before reporting overall slide
            // progress.
            OnItemProgress(100, 100);
            if (this.FlashSpringSlideProgress != null)
            {
                double progress = 0;
                // A total of zero reports 0 instead of dividing by zero.
                if (totalSlides > 0)
                {
                    progress = (double)slideIndex / totalSlides;
                }
                this.FlashSpringSlideProgress(this, new SingleEventArgs<double>(progress));
            }
        }        
        private void OnItemProgress(int slideItemIndex, int totalSlideItems)
        {
            if (this.FlashSpringItemProgress != null)
            {
                double progress = 0;
                if (totalSlideItems > 0)
                {
                    progress = (double)slideItemIndex / totalSlideItems;
                }
                this.FlashSpringItemProgress(this, new SingleEventArgs<double>(progress));
            }
        }       

        private void ProcessEvents()
        {
            Application.DoEvents();
        }
        private void is_OnIdle()
        {
            ProcessEvents();
        }
        private void is_OnFinishProcessingVideo()
        {
            iSpringEventRecieved(Lng.Status.VIDEO_PROCESSING_FINISHED);
        }
        private void is_OnVideoProgressChanged(double progress)
        {
            // The fraction is scaled to a percent and truncated, so 0.456 is shown as "45%".
            iSpringEventRecieved(Lng.Status.VIDEO_PROCESSING_PROGRESS + " " + ((int)(progress * 100)) + "%");
        }
        private void is_OnStartProcessingVideo()
        {
            iSpringEventRecieved(Lng.Status.VIDEO_PROCESSING_STARTED);
        }
        private void is_OnSlideProgressChanged(int slideIndex, int totalSlides)
        {
            // The displayed counter adds 1 to the index from the converter, while the progress
            // fraction uses the index as received, so index 0 of 10 shows "1 / 10" with progress
            // 0.
            iSpringEventRecieved(Lng.Status.PROCESSING_SLIDE + " " + (slideIndex + 1) + " / " + totalSlides);
            OnSlideProgress(slideIndex, totalSlides);
        }
        private void is_OnSlideItemProgressChanged(int slideItemIndex, int totalSlideItems)
        {
            iSpringEventRecieved(Lng.Status.PROCESSING_SLIDE_ITEM + " " + (slideItemIndex + 1) + " / " + totalSlideItems);
            OnItemProgress(slideItemIndex, totalSlideItems);
        }
        private void is_OnFinishSwfWriting()
        {
            iSpringEventRecieved(Lng.Status.SWF_WRITING_FINISHED);
        }
        private void is_OnStartSwfWriting(string filePath)
        {
            iSpringEventRecieved(Lng.Status.SWF_WRITING_STARTED);
        }
        private void is_OnFinishCollectingData()
        {
            iSpringEventRecieved(Lng.Status.DATA_COLLECTING_FINISHED);
        }
        private void is_OnStartCollectingData()
        {
            iSpringEventRecieved(Lng.Status.DATA_COLLECTING_STARTED);
        }
        private void is_OnStartProcessingData()
        {
            iSpringEventRecieved(Lng.Status.DATA_PROCESSING_STARTED);
        }
        private void is_OnFinishProcessingData()
        {
            iSpringEventRecieved(Lng.Status.DATA_PROCESSING_FINISHED);
        }
        private void is_OnFinishConversion()
        {
            // 100 of 100 gives a fraction of 1, so the progress bar ends full at the finish of the
            // conversion.
            OnSlideProgress(100,100);
            iSpringEventRecieved(Lng.Status.CONVERSION_FINISHED);
        }
        private void is_OnStartConversion()
        {
            iSpringEventRecieved(Lng.Status.CONVERSION_STARTED);
        }
        #endregion
    }
}
