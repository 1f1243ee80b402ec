/*
 * Builds sample code that reproduces a presentation conversion, either as a command line or as C#
 * or VB.NET source, from the settings held by a PresentationConverter. Update stores the job
 * parameters in fields and regenerates synchronously. GenerateCode refreshes one group of
 * ConversionKey entries in the Keys dictionary, chosen by the process type, setting each key's
 * text value, raw value, optional type name and IsDefault flag. IsDefault comes from comparing the
 * current converter against a default converter, default presentation settings and default
 * thumbnail parameters. The Language property then picks CommandLineGenerator or
 * NETSourceGenerator to turn Keys into text, which is stored in Code before CodeUpdated fires.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ixteNor;
using IxteNor.CodeBuilder.SourceGenerators;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Holds the key table and the parameters of the last Update call, and produces the generated
    /// code text. An instance is not reset between updates, so keys outside the group refreshed by
    /// the current process type keep the values written by earlier calls.
    /// </summary>
    public class SourceGenerator

    {
        /// <summary>
        /// Raised synchronously at the end of every Update, after Code has been replaced. Handlers
        /// can read Code directly. Nothing is raised if no handler is attached.
        /// </summary>
        public event EventHandler CodeUpdated;
        /// <summary>
        /// Chooses the generator in GenerateCode. Only CommandLine, CSharp and VBNet are handled.
        /// For any other value the switch matches nothing, so Code keeps whatever the previous
        /// generation produced.
        /// </summary>
        public LanguageEnum Language { get; set; }

        private PresentationConverter _defaultConverter;
        /// <summary>
        /// Baseline that the current converter's settings are compared against to decide IsDefault.
        /// If it is never assigned, a fresh PresentationConverterClass is created on first read and
        /// its initial settings become the defaults. Assigning null makes the next read create a
        /// new one.
        /// </summary>
        public PresentationConverter DefaultConverter
        {
            get
            {
                return _defaultConverter ?? (_defaultConverter = new PresentationConverterClass());
            }
            set { _defaultConverter = value; }
        }
        private PresentationConverter _currentConverter;
        /// <summary>
        /// The converter whose settings and presentation are turned into code. The constructor
        /// assigns it. If it is null when read, a new PresentationConverterClass is created lazily,
        /// in the same way as DefaultConverter.
        /// </summary>
        public PresentationConverter CurrentConverter
        {
            get
            {
                return _currentConverter ?? (_currentConverter = new PresentationConverterClass());
            }
            set { _currentConverter = value; }
        }

        private PresentationSettings _defaultPresentationSettings;
        /// <summary>
        /// Baseline for the presentation-level keys: title, width, height and background audio. It
        /// stays a freshly constructed PresentationSettings until it is assigned or filled by
        /// SetDefaultPresentationSettings.
        /// </summary>
        public PresentationSettings DefaultPresentationSettings
        {
            get { return _defaultPresentationSettings ?? (_defaultPresentationSettings = new PresentationSettings()); }
            set { _defaultPresentationSettings = value; }
        }

        private ThumbnailParams _defaultThumbnailParams;
        /// <summary>
        /// Baseline for the thumbnail format, quality and prefix comparisons in
        /// UpdateThumbnailsParameters. It is created on first read if it has not been assigned.
        /// </summary>
        public ThumbnailParams DefaultThumbnailParams
        {
            get { return _defaultThumbnailParams ?? (_defaultThumbnailParams = new ThumbnailParams()); }
            set { _defaultThumbnailParams = value; }
        }
        private Settings DefaultSettings
        {
            get
            {
                return DefaultConverter.Settings;
            }
        }
        private Settings CurrentSettings
        {
            get
            {
                return CurrentConverter.Settings;
            }
        }

        private CommandLineGenerator _commandLineGenerator;
        /// <summary>
        /// Generator used when Language is CommandLine. It receives the whole Keys dictionary along
        /// with source, destination, process type and mode.
        /// </summary>
        public CommandLineGenerator CommandLineGenerator
        {
            get { return _commandLineGenerator ?? (_commandLineGenerator = new CommandLineGenerator()); }
            set { _commandLineGenerator = value; }
        }

        private NETSourceGenerator _netSourceGenerator;
        /// <summary>
        /// Generator used for CSharp and VBNet output. UpdateCommonParameters also reads its
        /// KeyboardSettingsFile to decide how the keyboard settings key is expressed.
        /// </summary>
        public NETSourceGenerator NETSourceGenerator
        {
            get { return _netSourceGenerator ?? (_netSourceGenerator = new NETSourceGenerator()); }
            set { _netSourceGenerator = value; }
        }

        /// <summary>
        /// Maps every KeyName to its ConversionKey. Every Update method writes through the
        /// dictionary indexer, so any KeyName used there must have been added in
        /// FillAllKeysDictionary, or a KeyNotFoundException is thrown.
        /// </summary>
        internal Dictionary<KeyName, ConversionKey> Keys { get; set; }

        /// <summary>
        /// Snapshot of the arguments of the last Update call. The Update*Parameters methods and
        /// GenerateCode read these fields, so they are only meaningful after Update has stored
        /// them.
        /// </summary>
        private string _source;
        private string _dest;
        private Mode _outputMode;
        private ProcessType _processType;
        private ThumbnailParams _thumbParams;
        private string _skinName;
        private string _pluginsList;
        private string _range;
        private bool _verbose;
        private bool _eventHandling;
        private string _code;

        /// <summary>
        /// Reference SWF version for the flash_version key. That key counts as default only when
        /// Settings.SwfVersion equals this value. The value stays 0 until a caller sets it.
        /// </summary>
        public int MinSwfVersion { get; set; }

        /// <summary>
        /// Read-only text produced by the last generation. It is null until the first Update.
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Stores the converter and builds the full key table once. Keys start with the values
        /// given by their ConversionKey constructors until the first Update overwrites the values
        /// for the chosen process type.
        /// </summary>
        public SourceGenerator(PresentationConverter converter)
        {
            CurrentConverter = converter;
            Keys = new Dictionary<KeyName, ConversionKey>();
            FillAllKeysDictionary();
        }

        /// <summary>
        /// Captures the given presentation's title, background audio source and loop flag, slide
        /// size and XML content file as the baseline for later comparisons. Only title, width,
        /// height, background audio and audio loop are compared against it in
        /// UpdateCommonParameters. The xml key is judged by whether its path is blank, not against
        /// this baseline.
        /// </summary>
        public void SetDefaultPresentationSettings(Presentation presentation)
        {
            DefaultPresentationSettings.Title = presentation.Title;
            DefaultPresentationSettings.BackgroundAudioSource = presentation.BackgroundAudio.SourceFile;
            DefaultPresentationSettings.BackgroundAudioLoop = presentation.BackgroundAudio.LoopAudio;
            DefaultPresentationSettings.Width = presentation.SlideWidth;
            DefaultPresentationSettings.Height = presentation.SlideHeight;
            DefaultPresentationSettings.XmlContentFile = presentation.XmlContentFile;
        }

        /// <summary>
        /// Entry point for regeneration. It copies every argument into the fields, normalises the
        /// skin name, and then runs generation and the CodeUpdated event before returning. dest
        /// must be non-null because EndsWith is called on it. range and skinName are also
        /// dereferenced later by Length and Trim, so they must be non-null as well.
        /// </summary>
        public void Update(string source, string dest, ProcessType processType, ThumbnailParams thumbParams, Mode mode, string skinName, string range, bool verbose, bool eventHandling, string plugins)
        {
            _source = source;
            _dest = dest;
            if (_dest.EndsWith("\\"))
            {
                _dest += "\\";
            }
            _outputMode = mode;
            _processType = processType;
            _thumbParams = thumbParams;
            // The NONE skin id is kept only in Solid mode. In every other mode it becomes an empty
            // string, which UpdateCommonParameters then treats as the default skin through its
            // Trim check.
            _skinName = (skinName == Constants.NONE_SKIN_ID && mode != Mode.Solid) ? "" : skinName;
            _range = range;
            _pluginsList = plugins;
            _verbose = verbose;
            _eventHandling = eventHandling;
            // Generation runs on the calling thread. Code and the key states are therefore already
            // updated when Update returns.
            StartGenerateCodeProcess();
        }

        /// <summary>
        /// Refreshes the keys used for a regular conversion. For each setting it first sets
        /// IsDefault by comparing CurrentConverter with DefaultConverter, or with the other
        /// baselines, and then stores the text form used in generated code together with the raw
        /// value. Some keys are default because of a parent switch, not because of their own value.
        /// Examples are the watermark details when the watermark is off, external media storage
        /// when that media is not exported, and the hyperlink target when hyperlinks are disabled.
        /// </summary>
        private void UpdateCommonParameters()
        {
            // The combined license key is default only when both the name and the number match the
            // default converter. The two separate keys below are judged one part each.
            Keys[KeyName.license].IsDefault = (CurrentConverter.LicenseName == DefaultConverter.LicenseName &&
                                                      CurrentConverter.LicenseNumber == DefaultConverter.LicenseNumber);
            // The text form quotes both parts, giving "Name" "Number". The raw value is set to an
            // empty string because the individual parts are carried by the license_name and
            // license_number keys.
            SetValue(KeyName.license, string.Format("\"{0}\" \"{1}\"", CurrentConverter.LicenseName, CurrentConverter.LicenseNumber), "");

            Keys[KeyName.license_name].IsDefault = (CurrentConverter.LicenseName == DefaultConverter.LicenseName);
            // Here the text value is empty, and the license name is passed only as the raw value.
            SetValue(KeyName.license_name, "", CurrentConverter.LicenseName);

            Keys[KeyName.license_number].IsDefault = (CurrentConverter.LicenseNumber == DefaultConverter.LicenseNumber);
            SetValue(KeyName.license_number, "", CurrentConverter.LicenseNumber);

            // GetString is applied to several numeric settings. The raw value is kept next to it,
            // so generators can use either the text or the typed value.
            Keys[KeyName.cpu].IsDefault = (CurrentConverter.Settings.CpuLimit == DefaultConverter.Settings.CpuLimit);
            SetValue(KeyName.cpu, CurrentConverter.Settings.CpuLimit.GetString(), CurrentConverter.Settings.CpuLimit);

            Keys[KeyName.log].IsDefault = (CurrentConverter.Settings.LogFile == DefaultConverter.Settings.LogFile);
            SetValue(KeyName.log, CurrentConverter.Settings.LogFile, CurrentConverter.Settings.LogFile);

            Keys[KeyName.temp].IsDefault = (CurrentConverter.Settings.TemporaryFolder == DefaultConverter.Settings.TemporaryFolder);
            SetValue(KeyName.temp, CurrentConverter.Settings.TemporaryFolder, CurrentConverter.Settings.TemporaryFolder);

            Keys[KeyName.zip].IsDefault = (CurrentConverter.Settings.ZipOutput == DefaultConverter.Settings.ZipOutput);
            SetValue(KeyName.zip, "", CurrentConverter.Settings.ZipOutput);

            Keys[KeyName.exe].IsDefault = (CurrentConverter.Settings.GenerateExe == DefaultConverter.Settings.GenerateExe);
            SetValue(KeyName.exe, "", CurrentConverter.Settings.GenerateExe);

            Keys[KeyName.skin].Value = "";
            Keys[KeyName.skin].OriginalValue = "";
            // The skin counts as default in Standalone mode, when the name is blank or whitespace,
            // or in Solid mode when it is the NONE skin id. After Update's normalisation, the NONE
            // id can only reach this point in Solid mode.
            Keys[KeyName.skin].IsDefault = (_outputMode == Mode.Standalone || _skinName.Trim() == "" || (_outputMode == Mode.Solid && _skinName == Constants.NONE_SKIN_ID));
            SetValue(KeyName.skin, _skinName, _skinName);

            Keys[KeyName.fullscreen].IsDefault = (CurrentConverter.Settings.Appearance.FullScreen == DefaultConverter.Settings.Appearance.FullScreen);
            SetValue(KeyName.fullscreen, "", CurrentConverter.Settings.Appearance.FullScreen);

            Keys[KeyName.printing].IsDefault = (CurrentConverter.Settings.Appearance.DisablePrinting == DefaultConverter.Settings.Appearance.DisablePrinting);
            SetValue(KeyName.printing, CurrentConverter.Settings.Appearance.DisablePrinting ? "off" : "on", CurrentConverter.Settings.Appearance.DisablePrinting);

            Keys[KeyName.preloader].IsDefault = (CurrentConverter.Settings.Appearance.AddPreloader == DefaultConverter.Settings.Appearance.AddPreloader);
            SetValue(KeyName.preloader, CurrentConverter.Settings.Appearance.AddPreloader ? "on" : "off", CurrentConverter.Settings.Appearance.AddPreloader);
            // The preloader name is only compared and rewritten while the preloader is enabled.
            if (CurrentConverter.Settings.Appearance.AddPreloader)
            {
                Keys[KeyName.preloader_name].IsDefault = (CurrentConverter.Settings.Appearance.PreloaderId == DefaultConverter.Settings.Appearance.PreloaderId);
                SetValue(KeyName.preloader_name, CurrentConverter.Settings.Appearance.PreloaderId.GetString(), CurrentConverter.Settings.Appearance.PreloaderId);
            }
            else
            {
                // With the preloader off, the name key is just marked default. Its Value and
                // OriginalValue keep whatever an earlier update or the constructor left there.
                Keys[KeyName.preloader_name].IsDefault = true;
            }

            Keys[KeyName.menu].IsDefault = (CurrentConverter.Settings.Appearance.DisableMenu == DefaultConverter.Settings.Appearance.DisableMenu);
            SetValue(KeyName.menu, CurrentConverter.Settings.Appearance.DisableMenu ? "off" : "on", CurrentConverter.Settings.Appearance.DisableMenu);

            // An empty range string means that no slide range was requested.
            Keys[KeyName.range].IsDefault = (_range.Length == 0);
            SetValue(KeyName.range, _range, _range);

            Keys[KeyName.framerate].IsDefault = (CurrentConverter.Settings.Appearance.FrameRate == DefaultConverter.Settings.Appearance.FrameRate);
            SetValue(KeyName.framerate, CurrentConverter.Settings.Appearance.FrameRate.GetString(), CurrentConverter.Settings.Appearance.FrameRate);

            Keys[KeyName.bgcolor].IsDefault = (CurrentConverter.Settings.Appearance.BackgroundColor == DefaultConverter.Settings.Appearance.BackgroundColor);
            // BackgroundColor is a uint. HexFromColor reorders its bytes and drops alpha, giving
            // six hex digits with a leading '#'. For example, 0x00112233 becomes "#332211".
            string formatted = string.Format("#{0}", HexFromColor(CurrentConverter.Settings.Appearance.BackgroundColor, false));
            SetValue(KeyName.bgcolor, formatted, CurrentConverter.Settings.Appearance.BackgroundColor);

            // The title, size, background audio and XML keys need an open presentation. When none
            // is open, these keys are left exactly as a previous update set them.
            if (CurrentConverter.PresentationOpened)
            {
                Keys[KeyName.title].IsDefault = (CurrentConverter.Presentation.Title == DefaultPresentationSettings.Title);
                SetValue(KeyName.title, CurrentConverter.Presentation.Title.GetString(), CurrentConverter.Presentation.Title);

                Keys[KeyName.width].IsDefault = (CurrentConverter.Presentation.SlideWidth == DefaultPresentationSettings.Width);
                SetValue(KeyName.width, CurrentConverter.Presentation.SlideWidth.GetString(), CurrentConverter.Presentation.SlideWidth);

                Keys[KeyName.height].IsDefault = (CurrentConverter.Presentation.SlideHeight == DefaultPresentationSettings.Height);
                SetValue(KeyName.height, CurrentConverter.Presentation.SlideHeight.GetString(), CurrentConverter.Presentation.SlideHeight);

                // A null audio source counts as default, just like a source equal to the captured
                // baseline.
                Keys[KeyName.background_audio].IsDefault = (CurrentConverter.Presentation.BackgroundAudio.SourceFile == null || CurrentConverter.Presentation.BackgroundAudio.SourceFile == DefaultPresentationSettings.BackgroundAudioSource);
                SetValue(KeyName.background_audio, CurrentConverter.Presentation.BackgroundAudio.SourceFile.GetString(), CurrentConverter.Presentation.BackgroundAudio.SourceFile);

                Keys[KeyName.background_audio_loop].IsDefault = (CurrentConverter.Presentation.BackgroundAudio.LoopAudio == DefaultPresentationSettings.BackgroundAudioLoop);
                SetValue(KeyName.background_audio_loop, CurrentConverter.Presentation.BackgroundAudio.LoopAudio ? "on" : "off", CurrentConverter.Presentation.BackgroundAudio.LoopAudio);

                // The XML content key is default whenever the path is empty or only whitespace,
                // whatever the baseline holds. Trim requires the path to be non-null.
                Keys[KeyName.xml].IsDefault = (CurrentConverter.Presentation.XmlContentFile.Trim().Length == 0);
                SetValue(KeyName.xml, CurrentConverter.Presentation.XmlContentFile, CurrentConverter.Presentation.XmlContentFile);
            }

            // The three screen-size keys share one rule: they are default whenever image
            // optimisation for screen resolution is off. Width and height are compared against
            // nothing else.
            Keys[KeyName.screen_size].IsDefault = !CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution;
            // The combined key carries both dimensions quoted, for example "1024" "768". Its raw
            // value is the on/off flag, not a size.
            SetValue(KeyName.screen_size, string.Format("\"{0}\" \"{1}\"", CurrentConverter.Settings.Appearance.ScreenWidth, CurrentConverter.Settings.Appearance.ScreenHeight), CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution);

            Keys[KeyName.screen_size_width].IsDefault = !CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution;
            SetValue(KeyName.screen_size_width, "", CurrentConverter.Settings.Appearance.ScreenWidth);

            Keys[KeyName.screen_size_height].IsDefault = !CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution;
            SetValue(KeyName.screen_size_height, "", CurrentConverter.Settings.Appearance.ScreenHeight);

            Keys[KeyName.image_smooth].IsDefault = (CurrentConverter.Settings.Appearance.SmoothImages == DefaultConverter.Settings.Appearance.SmoothImages);
            SetValue(KeyName.image_smooth, CurrentConverter.Settings.Appearance.SmoothImages ? "on" : "off", CurrentConverter.Settings.Appearance.SmoothImages);

            // Compared against MinSwfVersion rather than the default converter. While
            // MinSwfVersion is left at 0, any real SWF version is reported as non-default.
            Keys[KeyName.flash_version].IsDefault = (CurrentConverter.Settings.SwfVersion == MinSwfVersion);
            SetValue(KeyName.flash_version, CurrentConverter.Settings.SwfVersion.GetString(), CurrentConverter.Settings.SwfVersion);

            Keys[KeyName.preserve_pres_info].IsDefault = (CurrentConverter.Settings.PreserveCompletePresentationInfo == DefaultConverter.Settings.PreserveCompletePresentationInfo);
            SetValue(KeyName.preserve_pres_info, CurrentConverter.Settings.PreserveCompletePresentationInfo ? "on" : "off", CurrentConverter.Settings.PreserveCompletePresentationInfo);

            Keys[KeyName.audio_bitrate].IsDefault = (CurrentConverter.Settings.Media.AudioBitrate == DefaultConverter.Settings.Media.AudioBitrate);
            // A bitrate of 0 is written as the word "original", with AB_ORIGINAL as the raw value.
            // Both branches record "AudioBitrateEnum" as the key's type name.
            if (CurrentConverter.Settings.Media.AudioBitrate == 0) //original
            {
                SetValue(KeyName.audio_bitrate, "original", AudioBitrateEnum.AB_ORIGINAL, "AudioBitrateEnum");
            }
            else
            {
                // Non-zero bitrates are written as their integer form, through GetEnumValue.
                SetValue(KeyName.audio_bitrate, GetEnumValue(CurrentConverter.Settings.Media.AudioBitrate), CurrentConverter.Settings.Media.AudioBitrate, "AudioBitrateEnum");
            }

            Keys[KeyName.video_bitrate].IsDefault = (CurrentConverter.Settings.Media.VideoBitrate == DefaultConverter.Settings.Media.VideoBitrate);
            // Uses the three-argument SetValue, so this key's Type is reset to null on every
            // update.
            SetValue(KeyName.video_bitrate, GetEnumValue(CurrentConverter.Settings.Media.VideoBitrate), CurrentConverter.Settings.Media.VideoBitrate);

            // Kept in a local variable because the JPEG and GIF quality rules below depend on
            // whether the general image quality is default.
            var imageQualityIsDefault = (CurrentConverter.Settings.Media.ImageQuality == DefaultConverter.Settings.Media.ImageQuality);
            Keys[KeyName.image_quality].IsDefault = imageQualityIsDefault;
            SetValue(KeyName.image_quality, CurrentConverter.Settings.Media.ImageQuality.GetString(), CurrentConverter.Settings.Media.ImageQuality);

            var jpegQualityIsDefault = (CurrentConverter.Settings.Media.JpegImageQuality == CurrentConverter.Settings.Media.ImageQuality);
            // JPEG quality is default when it equals the general image quality. It is also default
            // when the general quality is default and the JPEG quality equals the default JPEG
            // quality. For example, general 70 with JPEG 70 is default, while general 70 with JPEG
            // 90 is not.
            Keys[KeyName.jpeg_image_quality].IsDefault = jpegQualityIsDefault || (imageQualityIsDefault && CurrentConverter.Settings.Media.JpegImageQuality == DefaultConverter.Settings.Media.JpegImageQuality);
            SetValue(KeyName.jpeg_image_quality, CurrentConverter.Settings.Media.JpegImageQuality.GetString(), CurrentConverter.Settings.Media.JpegImageQuality);

            var gifQualityIsDefault = (CurrentConverter.Settings.Media.GifImageQuality == CurrentConverter.Settings.Media.ImageQuality);
            // Same rule as the JPEG quality, applied to the GIF quality setting.
            Keys[KeyName.gif_image_quality].IsDefault = gifQualityIsDefault || (imageQualityIsDefault && CurrentConverter.Settings.Media.GifImageQuality == DefaultConverter.Settings.Media.GifImageQuality);
            SetValue(KeyName.gif_image_quality, CurrentConverter.Settings.Media.GifImageQuality.GetString(), CurrentConverter.Settings.Media.GifImageQuality);

            Keys[KeyName.export_audio].IsDefault = (CurrentConverter.Settings.Media.ExportAudio == DefaultConverter.Settings.Media.ExportAudio);
            SetValue(KeyName.export_audio, CurrentConverter.Settings.Media.ExportAudio ? "on" : "off", CurrentConverter.Settings.Media.ExportAudio);

            Keys[KeyName.export_video].IsDefault = (CurrentConverter.Settings.Media.ExportVideo == DefaultConverter.Settings.Media.ExportVideo);
            SetValue(KeyName.export_video, CurrentConverter.Settings.Media.ExportVideo ? "on" : "off", CurrentConverter.Settings.Media.ExportVideo);

            Keys[KeyName.export_flash].IsDefault = (CurrentConverter.Settings.Media.ExportEmbeddedFlash == DefaultConverter.Settings.Media.ExportEmbeddedFlash);
            SetValue(KeyName.export_flash, CurrentConverter.Settings.Media.ExportEmbeddedFlash ? "on" : "off", CurrentConverter.Settings.Media.ExportEmbeddedFlash);

            // Storing audio externally only matters while audio export is on. With export off,
            // this key is default whatever its own setting is.
            Keys[KeyName.external_audio].IsDefault = (!CurrentConverter.Settings.Media.ExportAudio || (CurrentConverter.Settings.Media.StoreAudioExternally == DefaultConverter.Settings.Media.StoreAudioExternally));
            SetValue(KeyName.external_audio, CurrentConverter.Settings.Media.StoreAudioExternally ? "on" : "off", CurrentConverter.Settings.Media.ExportAudio);

            Keys[KeyName.external_video].IsDefault = (!CurrentConverter.Settings.Media.ExportVideo || (CurrentConverter.Settings.Media.StoreVideoExternally == DefaultConverter.Settings.Media.StoreVideoExternally));
            SetValue(KeyName.external_video, CurrentConverter.Settings.Media.StoreVideoExternally ? "on" : "off", CurrentConverter.Settings.Media.ExportVideo);

            Keys[KeyName.external_flash].IsDefault = (!CurrentConverter.Settings.Media.ExportEmbeddedFlash || (CurrentConverter.Settings.Media.StoreFlashExternally == DefaultConverter.Settings.Media.StoreFlashExternally));
            SetValue(KeyName.external_flash, CurrentConverter.Settings.Media.StoreFlashExternally ? "on" : "off", CurrentConverter.Settings.Media.ExportEmbeddedFlash);

            Keys[KeyName.rasterize_charts].IsDefault = (!CurrentConverter.Settings.Media.RasterizeChartsAndGraphs || (CurrentConverter.Settings.Media.RasterizeChartsAndGraphs == DefaultConverter.Settings.Media.RasterizeChartsAndGraphs));
            SetValue(KeyName.rasterize_charts, CurrentConverter.Settings.Media.RasterizeChartsAndGraphs ? "on" : "off", CurrentConverter.Settings.Media.RasterizeChartsAndGraphs);

            Keys[KeyName.smartart_processing].IsDefault = (!CurrentConverter.Settings.Media.AdvancedSmartArtProcessing || (CurrentConverter.Settings.Media.AdvancedSmartArtProcessing == DefaultConverter.Settings.Media.AdvancedSmartArtProcessing));
            SetValue(KeyName.smartart_processing, CurrentConverter.Settings.Media.AdvancedSmartArtProcessing ? "on" : "off", CurrentConverter.Settings.Media.AdvancedSmartArtProcessing);

            Keys[KeyName.save_smartarts_as_png].IsDefault = (!CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG || (CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG == DefaultConverter.Settings.Media.SaveSmartArtObjectsAsPNG));
            SetValue(KeyName.save_smartarts_as_png, CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG ? "on" : "off", CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG);

            Keys[KeyName.video_player].IsDefault = (CurrentConverter.Settings.Media.VideoPlayerType == DefaultConverter.Settings.Media.VideoPlayerType);
            SetValue(KeyName.video_player, GetVideoPlayerTypeString(CurrentConverter.Settings.Media.VideoPlayerType), CurrentConverter.Settings.Media.VideoPlayerType, "VideoPlayerTypeEnum");

            //Playback
            Keys[KeyName.shape_animations].IsDefault = (CurrentConverter.Settings.Playback.EnableAnimationEffects == DefaultConverter.Settings.Playback.EnableAnimationEffects);
            SetValue(KeyName.shape_animations, CurrentConverter.Settings.Playback.EnableAnimationEffects ? "on" : "off", CurrentConverter.Settings.Playback.EnableAnimationEffects);

            Keys[KeyName.transition_effects].IsDefault = (CurrentConverter.Settings.Playback.EnableTransitionEffects == DefaultConverter.Settings.Playback.EnableTransitionEffects);
            SetValue(KeyName.transition_effects, CurrentConverter.Settings.Playback.EnableTransitionEffects ? "on" : "off", CurrentConverter.Settings.Playback.EnableTransitionEffects);

            Keys[KeyName.loop_presentation].IsDefault = (CurrentConverter.Settings.Playback.LoopPresentation == DefaultConverter.Settings.Playback.LoopPresentation);
            SetValue(KeyName.loop_presentation, CurrentConverter.Settings.Playback.LoopPresentation ? "on" : "off", CurrentConverter.Settings.Playback.LoopPresentation);

            Keys[KeyName.resume_presentation_playback].IsDefault = (CurrentConverter.Settings.Playback.ResumePresentationPlayback == DefaultConverter.Settings.Playback.ResumePresentationPlayback);
            SetValue(KeyName.resume_presentation_playback, CurrentConverter.Settings.Playback.ResumePresentationPlayback ? "on" : "off", CurrentConverter.Settings.Playback.ResumePresentationPlayback);

            //Navigation
            Keys[KeyName.enable_hyperlinks].IsDefault = (CurrentConverter.Settings.Navigation.EnableHyperlinks == DefaultConverter.Settings.Navigation.EnableHyperlinks);
            SetValue(KeyName.enable_hyperlinks, CurrentConverter.Settings.Navigation.EnableHyperlinks ? "on" : "off", CurrentConverter.Settings.Navigation.EnableHyperlinks);

            // The hyperlink target is default whenever hyperlinks are disabled. Otherwise it is
            // compared with the default converter's target.
            Keys[KeyName.hyperlinks_target].IsDefault = (!CurrentConverter.Settings.Navigation.EnableHyperlinks || (CurrentConverter.Settings.Navigation.HyperlinksTarget == DefaultConverter.Settings.Navigation.HyperlinksTarget));
            SetValue(KeyName.hyperlinks_target, CurrentConverter.Settings.Navigation.HyperlinksTarget, CurrentConverter.Settings.Navigation.HyperlinksTarget);

            Keys[KeyName.advance_on_click].IsDefault = (CurrentConverter.Settings.Navigation.AdvanceOnMouseClick == DefaultConverter.Settings.Navigation.AdvanceOnMouseClick);
            SetValue(KeyName.advance_on_click, CurrentConverter.Settings.Navigation.AdvanceOnMouseClick ? "on" : "off", CurrentConverter.Settings.Navigation.AdvanceOnMouseClick);

            Keys[KeyName.click_advance_type].IsDefault = (CurrentConverter.Settings.Navigation.AdvanceType == DefaultConverter.Settings.Navigation.AdvanceType);
            // Uses GetAdvanceTypeString, so advance types other than next-slide and next-step are
            // written as an empty string. The type name "MouseClickAdvanceType" is recorded on the
            // key.
            SetValue(KeyName.click_advance_type, GetAdvanceTypeString(CurrentConverter.Settings.Navigation.AdvanceType), CurrentConverter.Settings.Navigation.AdvanceType, "MouseClickAdvanceType");

            Keys[KeyName.enable_keyboard_navigation].IsDefault = (CurrentConverter.Settings.Navigation.KeyboardEnabled == DefaultConverter.Settings.Navigation.KeyboardEnabled);
            SetValue(KeyName.enable_keyboard_navigation, CurrentConverter.Settings.Navigation.KeyboardEnabled ? "on" : "off", CurrentConverter.Settings.Navigation.KeyboardEnabled);

            //Other

            Keys[KeyName.auto_start].IsDefault = (CurrentConverter.Settings.Playback.AutoStart == DefaultConverter.Settings.Playback.AutoStart);
            SetValue(KeyName.auto_start, CurrentConverter.Settings.Playback.AutoStart ? "on" : "off", CurrentConverter.Settings.Playback.AutoStart);

            Keys[KeyName.auto_step_advance].IsDefault = (CurrentConverter.Settings.Playback.AutomaticStepAdvance == DefaultConverter.Settings.Playback.AutomaticStepAdvance);
            SetValue(KeyName.auto_step_advance, CurrentConverter.Settings.Playback.AutomaticStepAdvance ? "on" : "off", CurrentConverter.Settings.Playback.AutomaticStepAdvance);

            Keys[KeyName.step_advance_time].IsDefault = (CurrentConverter.Settings.Playback.StepAdvanceTime == DefaultConverter.Settings.Playback.StepAdvanceTime);
            // ToString follows the current culture, so a comma decimal separator is swapped for a
            // dot. For example, "1,5" becomes "1.5" in the generated code.
            SetValue(KeyName.step_advance_time, CurrentConverter.Settings.Playback.StepAdvanceTime.ToString().Replace(",", "."), CurrentConverter.Settings.Playback.StepAdvanceTime);

            Keys[KeyName.slide_change_auto].IsDefault = (CurrentConverter.Settings.Playback.ChangeSlidesAutomatically == DefaultConverter.Settings.Playback.ChangeSlidesAutomatically);
            SetValue(KeyName.slide_change_auto, CurrentConverter.Settings.Playback.ChangeSlidesAutomatically ? "on" : "off", CurrentConverter.Settings.Playback.ChangeSlidesAutomatically);

            Keys[KeyName.slide_use_min_time].IsDefault = (CurrentConverter.Settings.Playback.UseMinimalSlideDuration == DefaultConverter.Settings.Playback.UseMinimalSlideDuration);
            SetValue(KeyName.slide_use_min_time, CurrentConverter.Settings.Playback.UseMinimalSlideDuration ? "on" : "off", CurrentConverter.Settings.Playback.UseMinimalSlideDuration);

            Keys[KeyName.slide_min_time].IsDefault = (CurrentConverter.Settings.Playback.UseMinimalSlideDuration == DefaultConverter.Settings.Playback.UseMinimalSlideDuration);
            SetValue(KeyName.slide_min_time, CurrentConverter.Settings.Playback.MinimalSlideDuration.ToString().Replace(",", "."), CurrentConverter.Settings.Playback.MinimalSlideDuration);

            // The verbose and event-handling keys carry empty values. Only their IsDefault flag,
            // taken from the Update arguments, says whether they are switched on.
            Keys[KeyName.verbose].IsDefault = !_verbose;
            SetValue(KeyName.verbose, "", "");

            Keys[KeyName.event_handling].IsDefault = !_eventHandling;
            SetValue(KeyName.event_handling, "", "");

            // The plugin list is passed through as text. Only an exactly empty string counts as
            // default.
            Keys[KeyName.core_plugins].IsDefault = (_pluginsList == "");
            SetValue(KeyName.core_plugins, _pluginsList, "");

            Keys[KeyName.export_slide_background].IsDefault = (CurrentConverter.Settings.Appearance.ExportSlideBackground == DefaultConverter.Settings.Appearance.ExportSlideBackground);
            SetValue(KeyName.export_slide_background, CurrentConverter.Settings.Appearance.ExportSlideBackground ? "on" : "off", CurrentConverter.Settings.Appearance.ExportSlideBackground);

            //Watermark
            var watermarkOff = !CurrentConverter.Settings.Protection.Watermark.Enabled;
            Keys[KeyName.wm_enabled].IsDefault = CurrentConverter.Settings.Protection.Watermark.Enabled == DefaultConverter.Settings.Protection.Watermark.Enabled;
            SetValue(KeyName.wm_enabled, "", CurrentConverter.Settings.Protection.Watermark.Enabled);

            // The path, URL and target are stored unchanged as both the text value and the raw
            // value.
            Keys[KeyName.wm_path].IsDefault = watermarkOff || CurrentConverter.Settings.Protection.Watermark.Path == DefaultConverter.Settings.Protection.Watermark.Path;
            SetValue(KeyName.wm_path, CurrentConverter.Settings.Protection.Watermark.Path, CurrentConverter.Settings.Protection.Watermark.Path);

            Keys[KeyName.wm_alignment].IsDefault = watermarkOff || CurrentConverter.Settings.Protection.Watermark.Alignment == DefaultConverter.Settings.Protection.Watermark.Alignment;
            // Alignment values outside the listed cases are written as "left-top". The type name
            // "WatermarkAlignment" is recorded on the key.
            SetValue(KeyName.wm_alignment, GetWatermarkAlignmentString(CurrentConverter.Settings.Protection.Watermark.Alignment), CurrentConverter.Settings.Protection.Watermark.Alignment, "WatermarkAlignment");

            Keys[KeyName.wm_offsetx].IsDefault = watermarkOff || CurrentConverter.Settings.Protection.Watermark.OffsetX == DefaultConverter.Settings.Protection.Watermark.OffsetX;
            SetValue(KeyName.wm_offsetx, CurrentConverter.Settings.Protection.Watermark.OffsetX.GetString(), CurrentConverter.Settings.Protection.Watermark.OffsetX);

            Keys[KeyName.wm_offsety].IsDefault = watermarkOff || CurrentConverter.Settings.Protection.Watermark.OffsetY == DefaultConverter.Settings.Protection.Watermark.OffsetY;
            SetValue(KeyName.wm_offsety, CurrentConverter.Settings.Protection.Watermark.OffsetY.GetString(), CurrentConverter.Settings.Protection.Watermark.OffsetY);

            Keys[KeyName.wm_transparency].IsDefault = watermarkOff || CurrentConverter.Settings.Protection.Watermark.Transparency == DefaultConverter.Settings.Protection.Watermark.Transparency;
            // Transparency gets the same comma-to-dot replacement as the other fractional values,
            // so the output does not depend on the culture.
            SetValue(KeyName.wm_transparency, CurrentConverter.Settings.Protection.Watermark.Transparency.GetString().Replace(",", "."), CurrentConverter.Settings.Protection.Watermark.Transparency);

            Keys[KeyName.wm_url].IsDefault = watermarkOff || CurrentConverter.Settings.Protection.Watermark.ClickURL == DefaultConverter.Settings.Protection.Watermark.ClickURL;
            SetValue(KeyName.wm_url, CurrentConverter.Settings.Protection.Watermark.ClickURL, CurrentConverter.Settings.Protection.Watermark.ClickURL);

            Keys[KeyName.wm_target].IsDefault = watermarkOff || CurrentConverter.Settings.Protection.Watermark.Target == DefaultConverter.Settings.Protection.Watermark.Target;
            SetValue(KeyName.wm_target, CurrentConverter.Settings.Protection.Watermark.Target, CurrentConverter.Settings.Protection.Watermark.Target);

            //Protection
            Keys[KeyName.pass].IsDefault = CurrentConverter.Settings.Protection.PasswordSettings.Password == DefaultConverter.Settings.Protection.PasswordSettings.Password;
            // The password and the domain restrictions are each compared directly with the default
            // converter. There is no parent switch for them.
            SetValue(KeyName.pass, CurrentConverter.Settings.Protection.PasswordSettings.Password, CurrentConverter.Settings.Protection.PasswordSettings.Password);

            Keys[KeyName.allowed_domain].IsDefault = CurrentConverter.Settings.Protection.AllowDomain == DefaultConverter.Settings.Protection.AllowDomain;
            SetValue(KeyName.allowed_domain, CurrentConverter.Settings.Protection.AllowDomain, CurrentConverter.Settings.Protection.AllowDomain);

            Keys[KeyName.restricted_domain].IsDefault = CurrentConverter.Settings.Protection.RestrictedDomain == DefaultConverter.Settings.Protection.RestrictedDomain;
            SetValue(KeyName.restricted_domain, CurrentConverter.Settings.Protection.RestrictedDomain, CurrentConverter.Settings.Protection.RestrictedDomain);

            // The form of the keyboard key depends on whether NETSourceGenerator has a keyboard
            // settings file. This key's PropertyName and SourceTarget are rewritten on every
            // update, overriding what FillAllKeysDictionary set.
            if (NETSourceGenerator.KeyboardSettingsFile == "")
            {
                string keyboardSettings = CurrentConverter.Settings.Navigation.Keyboard.SettingsXML;
                // Carriage returns and line feeds are removed so that the XML fits on one line as
                // an inline value.
                keyboardSettings = keyboardSettings.Replace("\r", "");
                keyboardSettings = keyboardSettings.Replace("\n", "");
                // Without a file, the XML text itself is the raw value and targets NetSource
                // through the SettingsXML property.
                Keys[KeyName.keys_file].PropertyName = "Settings.Navigation.Keyboard.SettingsXML";
                Keys[KeyName.keys_file].SourceTarget = Source.NetSource;
                SetValue(KeyName.keys_file, "", keyboardSettings);
            }
            else
            {
                // With a file, both the text value and the raw value are the file path, and the
                // key targets NetSettingsFile through the Load member.
                Keys[KeyName.keys_file].PropertyName = "Settings.Navigation.Keyboard.Load";
                Keys[KeyName.keys_file].SourceTarget = Source.NetSettingsFile;
                SetValue(KeyName.keys_file, NETSourceGenerator.KeyboardSettingsFile, NETSourceGenerator.KeyboardSettingsFile);
            }
            // IsDefault is set after either branch. Keyboard settings count as default when
            // keyboard navigation is off or when the XML equals the default converter's XML, even
            // if a settings file is named.
            Keys[KeyName.keys_file].IsDefault = (!CurrentConverter.Settings.Navigation.KeyboardEnabled || CurrentConverter.Settings.Navigation.Keyboard.SettingsXML == DefaultConverter.Settings.Navigation.Keyboard.SettingsXML);


            Keys[KeyName.start_time].IsDefault = CurrentConverter.Settings.Protection.TimeRestrictions.StartDate == DefaultConverter.Settings.Protection.TimeRestrictions.StartDate;
            // Both time restrictions are formatted by GetCmdLineDateString. A raw value that is
            // not a DateTime produces an empty string.
            SetValue(KeyName.start_time, GetCmdLineDateString(CurrentConverter.Settings.Protection.TimeRestrictions.StartDate), CurrentConverter.Settings.Protection.TimeRestrictions.StartDate);

            Keys[KeyName.end_time].IsDefault = CurrentConverter.Settings.Protection.TimeRestrictions.EndDate == DefaultConverter.Settings.Protection.TimeRestrictions.EndDate;
            SetValue(KeyName.end_time, GetCmdLineDateString(CurrentConverter.Settings.Protection.TimeRestrictions.EndDate), CurrentConverter.Settings.Protection.TimeRestrictions.EndDate);
        }

        /// <summary>
        /// Refreshes only the thumbnail keys. It relies on _thumbParams from Update being non-null,
        /// and on _range being non-null.
        /// </summary>
        private void UpdateThumbnailsParameters()
        {
            // Width and height are always marked non-default. Their values do not change that.
            Keys[KeyName.thumb_width].IsDefault = false;
            SetValue(KeyName.thumb_width, _thumbParams.Width.GetString(), _thumbParams.Width);

            Keys[KeyName.thumb_height].IsDefault = false;
            SetValue(KeyName.thumb_height, _thumbParams.Height.GetString(), _thumbParams.Height);

            Keys[KeyName.thumb_format].IsDefault = (_thumbParams.Extension == DefaultThumbnailParams.Extension);
            SetValue(KeyName.thumb_format, _thumbParams.Extension, _thumbParams.Extension);

            // Quality only counts when the format is JPG. For any other extension it is default.
            // For JPG it is default only when it equals the default quality.
            Keys[KeyName.thumb_quality].IsDefault = (_thumbParams.Extension != Constants.Extensions.JPG || _thumbParams.Quality == DefaultThumbnailParams.Quality);
            SetValue(KeyName.thumb_quality, _thumbParams.Quality.GetString(), _thumbParams.Quality);

            Keys[KeyName.thumb_prefix].IsDefault = (_thumbParams.Prefix == DefaultThumbnailParams.Prefix);
            SetValue(KeyName.thumb_prefix, _thumbParams.Prefix, _thumbParams.Prefix);

            // Shares the Update range with the scan and common range keys. Each process type
            // writes it into its own key.
            Keys[KeyName.thumb_range].IsDefault = (_range.Length == 0);
            SetValue(KeyName.thumb_range, _range, _range);
        }

        /// <summary>
        /// A scan job has only one key to refresh: the slide range, which is default when empty.
        /// </summary>
        private void UpdateScanParameters()
        {
            Keys[KeyName.scan_range].IsDefault = (_range.Length == 0);
            SetValue(KeyName.scan_range, _range, _range);
        }

        /// <summary>
        /// Maps the two known advance types to "slide" and "step". Any other value returns an empty
        /// string.
        /// </summary>
        private string GetAdvanceTypeString(MouseClickAdvanceType mouseClickAdvanceType)
        {
            string str = "";
            if (mouseClickAdvanceType == MouseClickAdvanceType.MCAT_NEXT_SLIDE)
            {
                str = "slide";
            }
            else if (mouseClickAdvanceType == MouseClickAdvanceType.MCAT_NEXT_STEP)
            {
                str = "step";
            }
            return str;
        }

        /// <summary>
        /// Maps the none and standard player types to "none" and "standard". Any other value
        /// returns an empty string.
        /// </summary>
        private string GetVideoPlayerTypeString(VideoPlayerTypeEnum videoPlayerType)
        {
            string str = "";
            switch (videoPlayerType)
            {
                case VideoPlayerTypeEnum.VPT_NONE:
                    str = "none";
                    break;
                case VideoPlayerTypeEnum.VPT_STANDARD_PLAYER:
                    str = "standard";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Converts an enum or number to its integer text through DataHelpers.GetInt and GetString.
        /// For example, a bitrate enum is written as its underlying number.
        /// </summary>
        private string GetEnumValue(object value)
        {
            return DataHelpers.GetInt(value).GetString();
        }

        /// <summary>
        /// Turns a color stored with its lowest byte first into RRGGBB-style text by swapping the
        /// lowest and third bytes. For example, 0x00112233 gives "332211". The top byte is never
        /// copied into intVal, so with alpha true the result starts with "00", as in "00332211".
        /// </summary>
        private string HexFromColor(uint value, bool alpha)
        {
            uint intVal = 0;
            // Moves byte 0 to byte 2, keeps byte 1 in place and moves byte 2 to byte 0. The
            // original byte 3 is dropped.
            intVal += (value & 0xFF) << 16;
            intVal += (value >> 8 & 0xFF) << 8;
            intVal += (value >> 16 & 0xFF);
            // Conversion.Hex returns uppercase digits without leading zeros. PadLeft then restores
            // a fixed width of 6, or 8 with alpha, so 0x0000FF becomes "0000FF".
            string hex = Microsoft.VisualBasic.Conversion.Hex(alpha ? intVal : intVal & 0xFFFFFF);
            return hex.PadLeft(alpha ? 8 : 6, '0');
        }

        /// <summary>
        /// The overload without a type name stores null in Type, which clears any type left by an
        /// earlier call for the same key.
        /// </summary>
        private void SetValue(KeyName keyName, string value, object originalValue)
        {
            SetValue(keyName, value, originalValue, null);
        }

        /// <summary>
        /// Writes the text value, the raw value and the type name onto the existing ConversionKey.
        /// It does not touch IsDefault, so callers set that flag separately, before or after this
        /// call.
        /// </summary>
        private void SetValue(KeyName keyName, string value, object originalValue, string type)
        {
            Keys[keyName].Value = value;
            Keys[keyName].OriginalValue = originalValue;
            Keys[keyName].Type = type;
        }

        /// <summary>
        /// Because T is constrained to class, == compares references, so IsDefault is true only
        /// when both arguments are the same object or both are null. Strings are stored unchanged
        /// as the value, and any other type is stored through GetString.
        /// </summary>
        private void CompareParameterWithDefault<T>(KeyName keyName, T defValue, T curValue) where T : class
        {
            Keys[keyName].IsDefault = defValue == curValue;
            if (curValue is string)
            {
                Keys[keyName].Value = curValue.ToString();
            }
            else
            {
                Keys[keyName].Value = curValue.GetString();
            }
        }

        /// <summary>
        /// Generation and notification run one after the other on the same thread. This means Code
        /// is always set before CodeUpdated fires.
        /// </summary>
        private void StartGenerateCodeProcess()
        {
            GenerateCode();
            CodeUpdatedComplete(null);
        }

        /// <summary>
        /// Raises CodeUpdated with empty event arguments. StartGenerateCodeProcess passes null as
        /// ar.
        /// </summary>
        private void CodeUpdatedComplete(System.IAsyncResult ar)
        {
            if (CodeUpdated != null)
            {
                CodeUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Picks which key group to refresh from _processType: Scan, Thumbnails, or common keys for
        /// every other type. It then hands the whole Keys dictionary to the generator chosen by
        /// Language. Keys from the other groups are still in the dictionary, with the values from
        /// their last refresh.
        /// </summary>
        private void GenerateCode()
        {
            if (_processType == ProcessType.Scan)
            {
                UpdateScanParameters();
            }
            else if (_processType == ProcessType.Thumbnails)
            {
                UpdateThumbnailsParameters();
            }
            else
            {
                UpdateCommonParameters();
            }
            // Each generator receives the same source, destination, process type and output mode.
            // Only the .NET generators also receive the slide count, the event-handling flag and
            // the plugin list.
            switch (Language)
            {
                case LanguageEnum.CommandLine:
                    _code = CommandLineGenerator.Generate(Keys, _source, _dest, _processType, _outputMode);
                    break;
                case LanguageEnum.CSharp:
                    // Reads CurrentConverter.Presentation.Slides.Count, so C# and VB.NET
                    // generation need a presentation with a Slides collection on the current
                    // converter, even for scan and thumbnail jobs.
                    _code = NETSourceGenerator.GenerateCSharp(Keys, _source, _dest, _processType, _outputMode, CurrentConverter.Presentation.Slides.Count, _eventHandling, _pluginsList);
                    break;
                case LanguageEnum.VBNet:
                    _code = NETSourceGenerator.GenerateVBNet(Keys, _source, _dest, _processType, _outputMode, CurrentConverter.Presentation.Slides.Count, _eventHandling, _pluginsList);
                    break;
            }
        }

        /// <summary>
        /// Registers every key once, in the constructor. Each ConversionKey gets two name strings
        /// (either may be empty), a property path or an angle-bracket placeholder, a Source target
        /// and a help text from Lng.KeyHelp, or an empty string. The thumbnail and scan keys add a
        /// KeyOwner argument. Every KeyName later written by an Update method must appear here.
        /// </summary>
        private void FillAllKeysDictionary()
        {
            // The combined license key has the target Source.CommandLine and an empty property
            // path. The separate name and number keys below have empty name strings and the target
            // NetSource.
            Keys[KeyName.license] = new ConversionKey("l", "license", "", Source.CommandLine, Lng.KeyHelp.REG_INFO);
            Keys[KeyName.license_name] = new ConversionKey("", "", "LicenseName", Source.NetSource, Lng.KeyHelp.REG_INFO);
            Keys[KeyName.license_number] = new ConversionKey("", "", "LicenseNumber", Source.NetSource, Lng.KeyHelp.REG_INFO);
            Keys[KeyName.cpu] = new ConversionKey("", "cpu", "Settings.CpuLimit", Source.NetSettingsFile, Lng.KeyHelp.MAX_CPU_USAGE);
            Keys[KeyName.log] = new ConversionKey("", "log", "Settings.LogFile", Source.NetSettingsFile, "");
            Keys[KeyName.temp] = new ConversionKey("", "temp", "Settings.TemporaryFolder", Source.NetSettingsFile, Lng.KeyHelp.TEMP_FOLDER);
            Keys[KeyName.zip] = new ConversionKey("z", "zip", "Settings.ZipOutput", Source.NetSettingsFile, Lng.KeyHelp.ZIP);
            Keys[KeyName.exe] = new ConversionKey("", "exe", "Settings.GenerateExe", Source.NetSettingsFile, Lng.KeyHelp.EXE);
            // Skin and range have empty property paths and target Source.CommandLine.
            Keys[KeyName.skin] = new ConversionKey("", "skin", "", Source.CommandLine, "");
            Keys[KeyName.fullscreen] = new ConversionKey("fs", "fullscreen", "Settings.Appearance.FullScreen", Source.NetSettingsFile, "");
            Keys[KeyName.printing] = new ConversionKey("p", "printing", "Settings.Appearance.DisablePrinting", Source.NetSettingsFile, Lng.KeyHelp.PRINT);
            Keys[KeyName.preloader] = new ConversionKey("pl", "preloader", "Settings.Appearance.AddPreloader", Source.NetSettingsFile, Lng.KeyHelp.PRELOADER);
            Keys[KeyName.preloader_name] = new ConversionKey("pn", "preloader-name", "Settings.Appearance.PreloaderId", Source.NetSettingsFile, Lng.KeyHelp.PRELOADER_NAME);
            Keys[KeyName.menu] = new ConversionKey("m", "menu", "Settings.Appearance.DisableMenu", Source.NetSettingsFile, Lng.KeyHelp.FLASH_MENU);
            Keys[KeyName.range] = new ConversionKey("r", "range", "", Source.CommandLine, Lng.KeyHelp.SLIDE_INDICES);
            Keys[KeyName.framerate] = new ConversionKey("f", "framerate", "Settings.Appearance.FrameRate", Source.NetSettingsFile, Lng.KeyHelp.FPS);
            Keys[KeyName.bgcolor] = new ConversionKey("b", "bgcolor", "Settings.Appearance.BackgroundColor", Source.NetSettingsFile, Lng.KeyHelp.BG_COLOR);
            Keys[KeyName.title] = new ConversionKey("", "", "Presentation.Title", Source.NetSource, Lng.KeyHelp.PRES_TITLE);
            Keys[KeyName.width] = new ConversionKey("w", "width", "Presentation.SlideWidth", Source.NetSettingsFile, Lng.KeyHelp.WIDTH);
            Keys[KeyName.height] = new ConversionKey("h", "height", "Presentation.SlideHeight", Source.NetSettingsFile, Lng.KeyHelp.PRES_HEIGHT);
            Keys[KeyName.scale] = new ConversionKey("s", "scale", "<percentage>", Source.CommandLine, Lng.KeyHelp.SCALE);
            Keys[KeyName.screen_size] = new ConversionKey("ss", "screen-size", "Settings.Appearance.OptimizeImagesForScreenResolution", Source.NetSettingsFile, Lng.KeyHelp.OPTIMIZE_IMGS);
            Keys[KeyName.screen_size_width] = new ConversionKey("", "", "Settings.Appearance.ScreenWidth", Source.NetSource, Lng.KeyHelp.OPTIMIZE_IMGS);
            Keys[KeyName.screen_size_height] = new ConversionKey("", "", "Settings.Appearance.ScreenHeight", Source.NetSource, Lng.KeyHelp.OPTIMIZE_IMGS);
            Keys[KeyName.image_smooth] = new ConversionKey("is", "image_smooth", "Settings.Appearance.SmoothImages", Source.NetSettingsFile, Lng.KeyHelp.IMG_SMOOTHING);
            Keys[KeyName.flash_version] = new ConversionKey("fv", "flash-version", "Settings.SwfVersion", Source.NetSettingsFile, Lng.KeyHelp.VERSION);
            Keys[KeyName.preserve_pres_info] = new ConversionKey("i", "preserve-complete-info", "Settings.PreserveCompletePresentationInfo", Source.NetSettingsFile, Lng.KeyHelp.PRESERVE_COMPLETE_INFO);
            Keys[KeyName.audio_bitrate] = new ConversionKey("ab", "audio-bitrate", "Settings.Media.AudioBitrate", Source.NetSettingsFile, "");
            Keys[KeyName.video_bitrate] = new ConversionKey("vb", "video-bitrate", "Settings.Media.VideoBitrate", Source.NetSettingsFile, "");
            Keys[KeyName.image_quality] = new ConversionKey("iq", "image-quality", "Settings.Media.ImageQuality", Source.NetSettingsFile, "");
            Keys[KeyName.jpeg_image_quality] = new ConversionKey("jiq", "jpeg-image-quality", "Settings.Media.JpegImageQuality", Source.NetSettingsFile, "");
            Keys[KeyName.gif_image_quality] = new ConversionKey("giq", "gif-image-quality", "Settings.Media.GifImageQuality", Source.NetSettingsFile, "");
            Keys[KeyName.export_audio] = new ConversionKey("ea", "export-audio", "Settings.Media.ExportAudio", Source.NetSettingsFile, "");
            Keys[KeyName.export_video] = new ConversionKey("ev", "export-video", "Settings.Media.ExportVideo", Source.NetSettingsFile, "");
            Keys[KeyName.export_flash] = new ConversionKey("ef", "export-flash", "Settings.Media.ExportEmbeddedFlash", Source.NetSettingsFile, "");
            Keys[KeyName.external_audio] = new ConversionKey("", "external-audio", "Settings.Media.StoreAudioExternally", Source.NetSettingsFile, "");
            Keys[KeyName.external_video] = new ConversionKey("", "external-video", "Settings.Media.StoreVideoExternally", Source.NetSettingsFile, "");
            Keys[KeyName.external_flash] = new ConversionKey("", "external-flash", "Settings.Media.StoreFlashExternally", Source.NetSettingsFile, "");
            Keys[KeyName.rasterize_charts] = new ConversionKey("rc", "rasterize-charts-and-graphs", "Settings.Media.RasterizeChartsAndGraphs", Source.NetSettingsFile, "");
            Keys[KeyName.smartart_processing] = new ConversionKey("", "advanced-smart-art-processing", "Settings.Media.AdvancedSmartArtProcessing", Source.NetSettingsFile, "");
            Keys[KeyName.save_smartarts_as_png] = new ConversionKey("", "save-smart-arts-as-png", "Settings.Media.SaveSmartArtObjectsAsPNG", Source.NetSettingsFile, "");
            Keys[KeyName.video_player] = new ConversionKey("vp", "video-player", "Settings.Media.VideoPlayerType", Source.NetSettingsFile, "");
            Keys[KeyName.shape_animations] = new ConversionKey("a", "shape-animations", "Settings.Playback.EnableAnimationEffects ", Source.NetSettingsFile, "");
            Keys[KeyName.transition_effects] = new ConversionKey("t", "transition-effects", "Settings.Playback.EnableTransitionEffects", Source.NetSettingsFile, "");
            Keys[KeyName.loop_presentation] = new ConversionKey("lp", "loop-presentation", "Settings.Playback.LoopPresentation", Source.NetSettingsFile, "");
            Keys[KeyName.enable_hyperlinks] = new ConversionKey("hl", "enable-hyperlinks", "Settings.Navigation.EnableHyperlinks", Source.NetSettingsFile, "");
            Keys[KeyName.hyperlinks_target] = new ConversionKey("ht", "hyperlinks-target", "Settings.Navigation.HyperlinksTarget", Source.NetSettingsFile, "");
            Keys[KeyName.advance_on_click] = new ConversionKey("c", "advance-on-click", "Settings.Navigation.AdvanceOnMouseClick", Source.NetSettingsFile, "");
            Keys[KeyName.click_advance_type] = new ConversionKey("ct", "click-advance-type", "Settings.Navigation.AdvanceType", Source.NetSettingsFile, "");
            Keys[KeyName.enable_keyboard_navigation] = new ConversionKey("k", "enable-keyboard-navigation", "Settings.Navigation.KeyboardEnabled", Source.NetSettingsFile, "");
            Keys[KeyName.auto_start] = new ConversionKey("", "auto-start", "Settings.Playback.AutoStart", Source.NetSettingsFile, "");
            Keys[KeyName.auto_step_advance] = new ConversionKey("sa", "auto-step-advance", "Settings.Playback.AutomaticStepAdvance", Source.NetSettingsFile, "");
            Keys[KeyName.step_advance_time] = new ConversionKey("st", "step-advance-time", "Settings.Playback.StepAdvanceTime", Source.NetSettingsFile, "");
            Keys[KeyName.slide_change_auto] = new ConversionKey("csa", "change-slides-automatically", "Settings.Playback.ChangeSlidesAutomatically", Source.NetSettingsFile, "");
            Keys[KeyName.slide_use_min_time] = new ConversionKey("msd", "minimal-slide-duration", "Settings.Playback.UseMinimalSlideDuration", Source.NetSource, "");
            Keys[KeyName.slide_min_time] = new ConversionKey("msd", "minimal-slide-duration", "Settings.Playback.MinimalSlideDuration", Source.NetSettingsFile, "");
            Keys[KeyName.resume_presentation_playback] = new ConversionKey("rp", "resume-presentation-playback", "Settings.Playback.ResumePresentationPlayback", Source.NetSettingsFile, "");
            // The settings file key and the event-handling key are registered with Source.None.
            Keys[KeyName.settings_file] = new ConversionKey("sf", "settings-file", "<file path>", Source.None, Lng.KeyHelp.SETTINGS_FILE);
            Keys[KeyName.xml] = new ConversionKey("x", "xml", "Presentation.XmlContentFile", Source.NetSettingsFile, Lng.KeyHelp.PRES_XML);
            Keys[KeyName.verbose] = new ConversionKey("v", "verbose", "", Source.CommandLine, Lng.KeyHelp.VERBOSE);
            Keys[KeyName.event_handling] = new ConversionKey("", "", "", Source.None, Lng.KeyHelp.EVENTS);
            Keys[KeyName.background_audio] = new ConversionKey("ba", "background-audio", "Presentation.BackgroundAudio.SourceFile", Source.NetSettingsFile, "");
            Keys[KeyName.background_audio_loop] = new ConversionKey("bal", "background-audio-loop", "Presentation.BackgroundAudio.LoopAudio", Source.NetSettingsFile, "");

            // The thumbnail keys reuse short names such as w, h, f and p, which the common keys
            // also use. They differ from the common keys through the KeyOwner.Thumbnails argument.
            Keys[KeyName.thumb_width] = new ConversionKey("w", "width", "<Width>", Source.CommandLine, "", KeyOwner.Thumbnails);
            Keys[KeyName.thumb_height] = new ConversionKey("h", "height", "<Height>", Source.CommandLine, "", KeyOwner.Thumbnails);
            Keys[KeyName.thumb_format] = new ConversionKey("f", "format", "<jpg/png/bmp/gif>", Source.CommandLine, "", KeyOwner.Thumbnails);
            Keys[KeyName.thumb_prefix] = new ConversionKey("p", "prefix", "<thumbnail file name prefix>", Source.CommandLine, "", KeyOwner.Thumbnails);
            Keys[KeyName.thumb_quality] = new ConversionKey("q", "quality", "<percentage>", Source.CommandLine, "", KeyOwner.Thumbnails);
            // Unlike the other thumbnail keys, the thumbnail and scan range keys target
            // NetSettingsFile.
            Keys[KeyName.thumb_range] = new ConversionKey("r", "range", "<slide indices>", Source.NetSettingsFile, Lng.KeyHelp.SLIDE_INDICES, KeyOwner.Thumbnails);
            Keys[KeyName.scan_range] = new ConversionKey("r", "range", "<slide indices>", Source.NetSettingsFile, Lng.KeyHelp.SLIDE_INDICES, KeyOwner.Scan);

            Keys[KeyName.core_plugins] = new ConversionKey("plug", "add-built-in-plugins", "<plugins>", Source.NetSettingsFile, Lng.KeyHelp.PLUGINS);

            Keys[KeyName.export_slide_background] = new ConversionKey("eb", "export-slide-background", "Settings.Appearance.ExportSlideBackground", Source.NetSettingsFile, "");

            //Watermark
            Keys[KeyName.wm_enabled] = new ConversionKey("", "", "Settings.Protection.Watermark.Enabled", Source.NetSource, Lng.KeyHelp.WM);
            Keys[KeyName.wm_path] = new ConversionKey("wm", "watermark", "Settings.Protection.Watermark.Path", Source.NetSettingsFile, Lng.KeyHelp.WM_FILE);
            Keys[KeyName.wm_alignment] = new ConversionKey("wa", "watermark-alignment", "Settings.Protection.Watermark.Alignment", Source.NetSettingsFile, Lng.KeyHelp.WM_ALIGN);
            Keys[KeyName.wm_offsetx] = new ConversionKey("wx", "watermark-offset-x", "Settings.Protection.Watermark.OffsetX", Source.NetSettingsFile, Lng.KeyHelp.WM_OFFSET_X);
            Keys[KeyName.wm_offsety] = new ConversionKey("wy", "watermark-offset-y", "Settings.Protection.Watermark.OffsetY", Source.NetSettingsFile, Lng.KeyHelp.WM_OFFSET_Y);
            Keys[KeyName.wm_transparency] = new ConversionKey("wt", "watermark-transparency", "Settings.Protection.Watermark.Transparency", Source.NetSettingsFile, Lng.KeyHelp.WM_TRANSPARENCY);
            Keys[KeyName.wm_url] = new ConversionKey("wu", "watermark-url", "Settings.Protection.Watermark.ClickURL", Source.NetSettingsFile, Lng.KeyHelp.WM_URL);
            Keys[KeyName.wm_target] = new ConversionKey("wtg", "watermark-target", "Settings.Protection.Watermark.Target", Source.NetSettingsFile, Lng.KeyHelp.WM_URL);

            //Protection
            Keys[KeyName.pass] = new ConversionKey("pass", "password", "Settings.Protection.PasswordSettings.Password", Source.NetSettingsFile, Lng.KeyHelp.PASS);
            Keys[KeyName.allowed_domain] = new ConversionKey("ad", "allowed-domain", "Settings.Protection.AllowDomain", Source.NetSettingsFile, Lng.KeyHelp.ALLOWED_DOMAIN);
            Keys[KeyName.restricted_domain] = new ConversionKey("rd", "restricted-domain", "Settings.Protection.RestrictedDomain", Source.NetSettingsFile, Lng.KeyHelp.RESTRICTED_DOMAIN);
            // Registered with the SettingsXML property path and the NetSettingsFile target.
            // UpdateCommonParameters replaces both on every common update, depending on
            // NETSourceGenerator.KeyboardSettingsFile.
            Keys[KeyName.keys_file] = new ConversionKey("ksf", "keyboard-settings-file", "Settings.Navigation.Keyboard.SettingsXML", Source.NetSettingsFile, Lng.KeyHelp.KB_SETTINGS_FILE);

            Keys[KeyName.start_time] = new ConversionKey("", "start-time", "Settings.Protection.TimeRestrictions.StartDate", Source.NetSettingsFile, Lng.KeyHelp.DATE_AFTER);
            Keys[KeyName.end_time] = new ConversionKey("", "end-time", "Settings.Protection.TimeRestrictions.EndDate", Source.NetSettingsFile, Lng.KeyHelp.DATE_UNTIL);
        }
        /// <summary>
        /// Converts an alignment to its hyphenated text, such as "right-bottom" for
        /// WA_RIGHT_BOTTOM.
        /// </summary>
        private string GetWatermarkAlignmentString(WatermarkAlignment align)
        {
            switch (align)
            {
                case WatermarkAlignment.WA_CENTER_TOP:
                    return "center-top";
                case WatermarkAlignment.WA_RIGHT_TOP:
                    return "right-top";
                case WatermarkAlignment.WA_LEFT_MIDDLE:
                    return "left-middle";
                case WatermarkAlignment.WA_CENTER_MIDDLE:
                    return "center-middle";
                case WatermarkAlignment.WA_RIGHT_MIDDLE:
                    return "right-middle";
                case WatermarkAlignment.WA_LEFT_BOTTOM:
                    return "left-bottom";
                case WatermarkAlignment.WA_CENTER_BOTTOM:
                    return "center-bottom";
                case WatermarkAlignment.WA_RIGHT_BOTTOM:
                    return "right-bottom";
                // Any value not listed above, including the left-top alignment itself, falls
                // through to "left-top".
                default:
                    return "left-top";
            }
        }
        /// <summary>
        /// Accepts any object, so it can take the time-restriction values as they are stored. Only
        /// a non-null DateTime is formatted. Anything else gives an empty string.
        /// </summary>
        private string GetCmdLineDateString(object date)
        {
            string str = "";
            DateTime dateValue = new DateTime();
            // The type check must match DateTime exactly. The new DateTime here only provides that
            // type for the comparison.
            if (date != null && date.GetType() == dateValue.GetType())
            {
                dateValue = (DateTime)date;
                // Formats the date as a four-digit year, two-digit month and two-digit day
                // separated by dots, with no time part. For example, year 7, month 3, day 9
                // becomes "0007.03.09".
                str = dateValue.Year.ToString("d4") + "." + dateValue.Month.ToString("d2") + "." + dateValue.Day.ToString("d2");
            }
            return str;
        }

        private delegate void TaskDelegate();
    }
}
