/*
 * Builds a preview of conversion code, either a command line or C# or VB.NET source, from the
 * settings held by a presentation converter. A caller chooses the output language, can record
 * baseline presentation values, and then calls Update with source, destination, process type and
 * options. Update stores those options and regenerates. Regeneration fills a shared dictionary of
 * conversion keys: each key gets a text value, an original typed value, an optional type name and
 * an IsDefault flag set by comparing the current converter against a default converter or other
 * baselines. The filled dictionary goes to CommandLineGenerator or NETSourceGenerator, the result
 * is stored in Code, and the CodeUpdated event fires.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

using ixteNor;
using IxteNor.CodeBuilder;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Text;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Holds one keys dictionary for its whole lifetime, so each regeneration rewrites key state in
    /// place instead of rebuilding it; keys an update method does not touch keep what earlier runs
    /// left.
    /// </summary>
    public class SourceGenerator
    {
        /// <summary>
        /// Raised synchronously at the end of every Update, after Code holds the new text; handlers
        /// read Code to show the result.
        /// </summary>
        public event EventHandler CodeUpdated;

        /// <summary>
        /// Chooses which generator GenerateCode calls; a value not handled by its switch leaves
        /// Code unchanged.
        /// </summary>
        LanguageEnum _language;

        /// <summary>
        /// Baseline converter, created on first use with fresh settings; its Settings are the
        /// reference most keys compare against to decide IsDefault.
        /// </summary>
        ixteNor.PresentationConverter _defaultConverter;
        /// <summary>
        /// Converter whose settings are being turned into code; the constructor sets it, and the
        /// getter creates a fresh one if null was passed.
        /// </summary>
        ixteNor.PresentationConverter _currentConverter;
        /// <summary>
        /// Baseline for presentation-level values (title, size, background audio), filled by
        /// SetDefaultPresentationSettings.
        /// </summary>
        PresentationSettings _defaultPresentationSettings;
        /// <summary>
        /// Baseline thumbnail options that the thumbnail format, quality and prefix keys compare
        /// against.
        /// </summary>
        ThumbnailParams _defaultThumbnailParams;

        /// <summary>
        /// Lazily created generators; the Keys dictionary is passed to them as the only carrier of
        /// option values.
        /// </summary>
        SourceGenerators.CommandLineGenerator _commandLineGenerator;
        NETSourceGenerator _netSourceGenerator;
        /// <summary>
        /// Map from every KeyName to its ConversionKey, filled once by FillAllKeysDictionary and
        /// then updated in place by the update methods.
        /// </summary>
        Dictionary<SourceGenerators.KeyName, SourceGenerators.ConversionKey> _keys;

        /// <summary>
        /// Options cached by Update so GenerateCode and the update methods can read them without
        /// parameters.
        /// </summary>
        string _source;
        string _dest;
        Mode _outputMode;
        ProcessType _processType;
        ThumbnailParams _thumbParams;
        string _skinName;
        string _pluginsList;
        string _range;
        bool _verbose;
        bool _eventHandling;

        /// <summary>
        /// Baseline for the flash_version key instead of the default converter; it stays 0 unless a
        /// caller sets it.
        /// </summary>
        int _minSwfVersion;

        /// <summary>
        /// Last generated code; null until the first Update completes.
        /// </summary>
        string _code;

        /// <summary>
        /// The keys dictionary must exist before FillAllKeysDictionary runs, because that method
        /// writes straight into it through the Keys property.
        /// </summary>
        public SourceGenerator(ixteNor.PresentationConverter converter)
        {
            CurrentConverter = converter;
            Keys = new Dictionary<SourceGenerators.KeyName, SourceGenerators.ConversionKey>();
            FillAllKeysDictionary();
        }

        #region Properties

        public LanguageEnum Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Lazily creates a PresentationConverterClass so comparisons always have a baseline;
        /// assigning null makes the next read create a new one.
        /// </summary>
        public ixteNor.PresentationConverter DefaultConverter
        {
            get
            {
                if (_defaultConverter == null)
                {
                    _defaultConverter = new ixteNor.PresentationConverterClass();
                }
                return _defaultConverter;
            }
            set { _defaultConverter = value; }
        }

        /// <summary>
        /// Same lazy pattern as DefaultConverter, so CurrentConverter is not null when read, even
        /// if null was passed to the constructor.
        /// </summary>
        public ixteNor.PresentationConverter CurrentConverter
        {
            get
            {
                if (_currentConverter == null)
                {
                    _currentConverter = new ixteNor.PresentationConverterClass();
                }
                return _currentConverter;
            }
            set { _currentConverter = value; }
        }

        /// <summary>
        /// Created empty on first read; unless SetDefaultPresentationSettings has run, the title,
        /// size and audio comparisons run against a fresh PresentationSettings.
        /// </summary>
        public PresentationSettings DefaultPresentationSettings
        {
            get
            {
                if (_defaultPresentationSettings == null)
                {
                    _defaultPresentationSettings = new PresentationSettings();
                }
                return _defaultPresentationSettings;
            }
            set { _defaultPresentationSettings = value; }
        }

        /// <summary>
        /// Lazily created so UpdateThumbnailsParameters always has extension, quality and prefix
        /// values to compare against.
        /// </summary>
        public ThumbnailParams DefaultThumbnailParams
        {
            get
            {
                if (_defaultThumbnailParams == null)
                {
                    _defaultThumbnailParams = new ThumbnailParams();
                }
                return _defaultThumbnailParams;
            }
            set { _defaultThumbnailParams = value; }
        }

        /// <summary>
        /// Shortcuts to the converters' settings objects; they read through DefaultConverter and
        /// CurrentConverter, so they trigger the same lazy creation.
        /// </summary>
        ixteNor.Settings DefaultSettings
        {
            get { return DefaultConverter.Settings; }
        }

        ixteNor.Settings CurrentSettings
        {
            get { return CurrentConverter.Settings; }
        }

        /// <summary>
        /// Lazily creates the command-line generator used when Language is CommandLine; a
        /// replacement can be injected through the setter.
        /// </summary>
        public SourceGenerators.CommandLineGenerator CommandLineGenerator
        {
            get
            {
                if (_commandLineGenerator == null)
                {
                    _commandLineGenerator = new SourceGenerators.CommandLineGenerator();
                }
                return _commandLineGenerator;
            }
            set { _commandLineGenerator = value; }
        }

        /// <summary>
        /// Lazily creates the .NET generator; its KeyboardSettingsFile also decides how the
        /// keys_file key is filled.
        /// </summary>
        public NETSourceGenerator NETSourceGenerator
        {
            get
            {
                if (_netSourceGenerator == null)
                {
                    _netSourceGenerator = new NETSourceGenerator();
                }
                return _netSourceGenerator;
            }
            set { _netSourceGenerator = value; }
        }

        /// <summary>
        /// Dictionary containing all conversion keys
        /// </summary>
        internal Dictionary<SourceGenerators.KeyName, SourceGenerators.ConversionKey> Keys
        {
            get { return _keys; }
            set { _keys = value; }
        }

        /// <summary>
        /// Stored as is; the flash_version key counts as default only when the current SwfVersion
        /// equals this number.
        /// </summary>
        public int MinSwfVersion
        {
            get { return this._minSwfVersion; }
            set { this._minSwfVersion = value; }
        }

        /// <summary>
        /// Read-only; only GenerateCode assigns the backing field.
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        #endregion //Properties

        #region Public methods

        /// <summary>
        /// Copies title, background audio source and loop flag, slide width and height and XML
        /// content file from a presentation into the baseline settings. It needs to run before
        /// Update for the presentation keys to report IsDefault against that presentation rather
        /// than against empty baselines. A presentation whose BackgroundAudio is null would throw
        /// here.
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

        #endregion //Public methods
        #region Private methods

        /// <summary>
        /// Entry point for regeneration: caches every option in fields, then runs
        /// StartGenerateCodeProcess, which rebuilds the keys, writes Code and raises CodeUpdated
        /// before returning. The range, plugins and skin strings must not be null, because the
        /// update methods call Length, Trim and compare them with "" without null checks.
        /// </summary>
        public void Update(string source, string dest, ProcessType processType, ThumbnailParams thumbParams, Mode mode, string skinName, 
                            string range, bool verbose, bool eventHandling, string plugins)
        {
            _source = source;
            _dest = dest;
            if (_dest.EndsWith(@"\"))
                _dest += @"\";
            _outputMode = mode;
            _processType = processType;
            _thumbParams = thumbParams;
            // The "none" skin marker survives only in Standalone mode; in any other mode it
            // becomes an empty string, so the skin key is later flagged default. For example,
            // Mode.Solid with NONE_SKIN_ID stores "".
            _skinName = (skinName == Constants.NONE_SKIN_ID && mode != Mode.Standalone) ? "" : skinName;
            _range = range;
            _pluginsList = plugins;
            _verbose = verbose;
            _eventHandling = eventHandling;

            // Runs synchronously on the caller's thread; when Update returns, Code is already
            // current.
            StartGenerateCodeProcess();
        }

        /// <summary>
        /// Fills every key used by a normal conversion. For each setting it first sets IsDefault by
        /// comparing the current value with its baseline, then calls SetValue to store the text
        /// form and the typed original. SetValue does not touch IsDefault, so the two steps can
        /// come in either order, as the keys_file block shows. Booleans become "on"/"off" strings
        /// and numbers go through DataHelpers.GetString.
        /// </summary>
        private void UpdateCommonParameters()
        {
            // The combined license key is default only when both name and number match the
            // baseline converter; changing either one marks it non-default.
            Keys[SourceGenerators.KeyName.license].IsDefault = (CurrentConverter.LicenseName == DefaultConverter.LicenseName && 
                    CurrentConverter.LicenseNumber == DefaultConverter.LicenseNumber);
            // Text is both parts quoted and separated by a space, for example a name Acme and
            // number 123 give "Acme" "123"; the original value is left empty.
            SetValue(SourceGenerators.KeyName.license, String.Format("\"{0}\" \"{1}\"", CurrentConverter.LicenseName, CurrentConverter.LicenseNumber), "");

            // Separate name and number keys carry no text value, only the originals, so .NET
            // output can assign each property on its own.
            Keys[SourceGenerators.KeyName.license_name].IsDefault = (CurrentConverter.LicenseName == DefaultConverter.LicenseName);
            SetValue(SourceGenerators.KeyName.license_name, "", CurrentConverter.LicenseName);
            Keys[SourceGenerators.KeyName.license_number].IsDefault = (CurrentConverter.LicenseNumber == DefaultConverter.LicenseNumber);
            SetValue(SourceGenerators.KeyName.license_number, "", CurrentConverter.LicenseNumber);
            
            // CpuLimit is compared to the baseline and stored both as text and as the raw value.
            Keys[SourceGenerators.KeyName.cpu].IsDefault = CurrentConverter.Settings.CpuLimit == DefaultConverter.Settings.CpuLimit;
            SetValue(SourceGenerators.KeyName.cpu, DataHelpers.GetString(CurrentConverter.Settings.CpuLimit), CurrentConverter.Settings.CpuLimit);
            Keys[SourceGenerators.KeyName.log].IsDefault = CurrentConverter.Settings.LogFile == DefaultConverter.Settings.LogFile;
            SetValue(SourceGenerators.KeyName.log, CurrentConverter.Settings.LogFile, CurrentConverter.Settings.LogFile);
            Keys[SourceGenerators.KeyName.temp].IsDefault = CurrentConverter.Settings.TemporaryFolder == DefaultConverter.Settings.TemporaryFolder;
            SetValue(SourceGenerators.KeyName.temp, CurrentConverter.Settings.TemporaryFolder, CurrentConverter.Settings.TemporaryFolder);
            Keys[SourceGenerators.KeyName.zip].IsDefault = CurrentConverter.Settings.ZipOutput == DefaultConverter.Settings.ZipOutput;
            SetValue(SourceGenerators.KeyName.zip, "", CurrentConverter.Settings.ZipOutput);
            Keys[SourceGenerators.KeyName.exe].IsDefault = CurrentConverter.Settings.GenerateExe == DefaultConverter.Settings.GenerateExe;
            SetValue(SourceGenerators.KeyName.exe, "", CurrentConverter.Settings.GenerateExe);

            // Skin
            Keys[SourceGenerators.KeyName.skin].Value = "";
            Keys[SourceGenerators.KeyName.skin].OriginalValue = "";
            // The skin is treated as default in Standalone mode, when the name is blank after
            // trimming, or when Solid mode still carries the none marker; Update has already
            // cleared that marker for every mode but Standalone.
            Keys[SourceGenerators.KeyName.skin].IsDefault = _outputMode == Mode.Standalone || _skinName.Trim() == "" ||
                    (_outputMode == Mode.Solid && _skinName == Constants.NONE_SKIN_ID);
            // The skin name is stored verbatim as both text and original.
            SetValue(SourceGenerators.KeyName.skin, _skinName, _skinName);

            Keys[SourceGenerators.KeyName.fullscreen].IsDefault = (CurrentConverter.Settings.Appearance.FullScreen == DefaultConverter.Settings.Appearance.FullScreen);
            SetValue(SourceGenerators.KeyName.fullscreen, "", CurrentConverter.Settings.Appearance.FullScreen);
            Keys[SourceGenerators.KeyName.printing].IsDefault = (CurrentConverter.Settings.Appearance.DisablePrinting == DefaultConverter.Settings.Appearance.DisablePrinting);
            // DisablePrinting is inverted for the text: true gives "off" and false gives "on",
            // while the original keeps the raw DisablePrinting flag. The menu key below follows
            // the same inversion.
            SetValue(SourceGenerators.KeyName.printing, CurrentConverter.Settings.Appearance.DisablePrinting ? "off" : "on", CurrentConverter.Settings.Appearance.DisablePrinting);
            Keys[SourceGenerators.KeyName.preloader].IsDefault = (CurrentConverter.Settings.Appearance.AddPreloader == DefaultConverter.Settings.Appearance.AddPreloader);
            SetValue(SourceGenerators.KeyName.preloader, CurrentConverter.Settings.Appearance.AddPreloader ? "on" : "off", CurrentConverter.Settings.Appearance.AddPreloader);
            // The preloader name matters only when a preloader is added; otherwise the key is
            // forced to default and its value is left as an earlier run set it.
            if (CurrentConverter.Settings.Appearance.AddPreloader)
            {
                Keys[SourceGenerators.KeyName.preloader_name].IsDefault = (CurrentConverter.Settings.Appearance.PreloaderId == DefaultConverter.Settings.Appearance.PreloaderId);
                SetValue(SourceGenerators.KeyName.preloader_name, DataHelpers.GetString(CurrentConverter.Settings.Appearance.PreloaderId), CurrentConverter.Settings.Appearance.PreloaderId);
            }
            else
            {
                Keys[SourceGenerators.KeyName.preloader_name].IsDefault = true;
            }
            Keys[SourceGenerators.KeyName.menu].IsDefault = (CurrentConverter.Settings.Appearance.DisableMenu == DefaultConverter.Settings.Appearance.DisableMenu);
            SetValue(SourceGenerators.KeyName.menu, CurrentConverter.Settings.Appearance.DisableMenu ? "off" : "on", CurrentConverter.Settings.Appearance.DisableMenu);
            // An empty range string means all slides, so the key is default; any text, even
            // spaces, makes it non-default.
            Keys[SourceGenerators.KeyName.range].IsDefault = (_range.Length == 0);
            SetValue(SourceGenerators.KeyName.range, _range, _range);
            Keys[SourceGenerators.KeyName.framerate].IsDefault = (CurrentConverter.Settings.Appearance.FrameRate == DefaultConverter.Settings.Appearance.FrameRate);
            SetValue(SourceGenerators.KeyName.framerate, DataHelpers.GetString(CurrentConverter.Settings.Appearance.FrameRate), CurrentConverter.Settings.Appearance.FrameRate);
            // BackgroundColor is compared as the raw integer before it is converted to text.
            Keys[SourceGenerators.KeyName.bgcolor].IsDefault = (CurrentConverter.Settings.Appearance.BackgroundColor == DefaultConverter.Settings.Appearance.BackgroundColor);
            
            // Produces "#RRGGBB" from the stored integer through HexFromColor, with no alpha; for
            // example 0x00336699 becomes "#996633".
            string hexVal = string.Format("#{0}", HexFromColor(CurrentConverter.Settings.Appearance.BackgroundColor, false));
            SetValue(SourceGenerators.KeyName.bgcolor, hexVal, CurrentConverter.Settings.Appearance.BackgroundColor);
            // Presentation keys are refreshed only while a presentation is open; otherwise title,
            // width, height, audio and xml keep whatever an earlier run set.
            if (CurrentConverter.PresentationOpened)
            {
                // preso title
                Keys[SourceGenerators.KeyName.title].IsDefault = (CurrentConverter.Presentation.Title == DefaultPresentationSettings.Title);
                SetValue(SourceGenerators.KeyName.title, DataHelpers.GetString(CurrentConverter.Presentation.Title), CurrentConverter.Presentation.Title);
                // width
                Keys[SourceGenerators.KeyName.width].IsDefault = (CurrentConverter.Presentation.SlideWidth == DefaultPresentationSettings.Width);
                SetValue(SourceGenerators.KeyName.width, DataHelpers.GetString(CurrentConverter.Presentation.SlideWidth), CurrentConverter.Presentation.SlideWidth);
                // height
                Keys[SourceGenerators.KeyName.height].IsDefault = (CurrentConverter.Presentation.SlideHeight == DefaultPresentationSettings.Height);
                SetValue(SourceGenerators.KeyName.height, DataHelpers.GetString(CurrentConverter.Presentation.SlideHeight), CurrentConverter.Presentation.SlideHeight);
                // bg audio path - this prop is null is default settings
                Keys[SourceGenerators.KeyName.background_audio].IsDefault = (
                    CurrentConverter.Presentation.BackgroundAudio.SourceFile == null || 
                    CurrentConverter.Presentation.BackgroundAudio.SourceFile == DefaultPresentationSettings.BackgroundAudioSource);
                // Besides an exact match with the baseline source, a null audio source also counts
                // as default; DataHelpers.GetString turns the possibly null path into text.
                SetValue(SourceGenerators.KeyName.background_audio, DataHelpers.GetString(CurrentConverter.Presentation.BackgroundAudio.SourceFile), CurrentConverter.Presentation.BackgroundAudio.SourceFile);
                // bg audio 
                Keys[SourceGenerators.KeyName.background_audio_loop].IsDefault = (CurrentConverter.Presentation.BackgroundAudio.LoopAudio == DefaultPresentationSettings.BackgroundAudioLoop);
                SetValue(SourceGenerators.KeyName.background_audio_loop, CurrentConverter.Presentation.BackgroundAudio.LoopAudio ? "on" : "off", CurrentConverter.Presentation.BackgroundAudio.LoopAudio);
                // file path
                Keys[SourceGenerators.KeyName.xml].IsDefault = (CurrentConverter.Presentation.XmlContentFile.Trim().Length == 0);
                // The xml key is default when the content file path is empty or only whitespace;
                // the path is stored untrimmed.
                SetValue(SourceGenerators.KeyName.xml, CurrentConverter.Presentation.XmlContentFile, CurrentConverter.Presentation.XmlContentFile);
            }

            // All three screen-size keys share one rule: default while image optimization for
            // screen resolution is off, whatever the width and height are.
            Keys[SourceGenerators.KeyName.screen_size].IsDefault = !CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution;
            // The combined text is the width and height, each in quotes, for example "1024" "768",
            // while the original value is the on/off flag rather than the sizes.
            SetValue(SourceGenerators.KeyName.screen_size, String.Format("\"{0}\" \"{1}\"", CurrentConverter.Settings.Appearance.ScreenWidth,
                                                CurrentConverter.Settings.Appearance.ScreenHeight), 
                                                CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution);


            // Width and height also get keys of their own with empty text and numeric originals,
            // so .NET code can assign them separately.
            Keys[SourceGenerators.KeyName.screen_size_width].IsDefault = !CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution;
            SetValue(SourceGenerators.KeyName.screen_size_width, "", CurrentConverter.Settings.Appearance.ScreenWidth);
            Keys[SourceGenerators.KeyName.screen_size_height].IsDefault = !CurrentConverter.Settings.Appearance.OptimizeImagesForScreenResolution;
            SetValue(SourceGenerators.KeyName.screen_size_height, "", CurrentConverter.Settings.Appearance.ScreenHeight);

            Keys[SourceGenerators.KeyName.image_smooth].IsDefault = CurrentConverter.Settings.Appearance.SmoothImages == DefaultConverter.Settings.Appearance.SmoothImages;
            SetValue(SourceGenerators.KeyName.image_smooth, CurrentConverter.Settings.Appearance.SmoothImages ? "on" : "off", CurrentConverter.Settings.Appearance.SmoothImages);
            // Compared with MinSwfVersion rather than the default converter, so a caller who never
            // sets MinSwfVersion compares against 0.
            Keys[SourceGenerators.KeyName.flash_version].IsDefault = CurrentConverter.Settings.SwfVersion == MinSwfVersion;
            SetValue(SourceGenerators.KeyName.flash_version, DataHelpers.GetString(CurrentConverter.Settings.SwfVersion), CurrentConverter.Settings.SwfVersion);
            Keys[SourceGenerators.KeyName.preserve_pres_info].IsDefault = CurrentConverter.Settings.PreserveCompletePresentationInfo == DefaultConverter.Settings.PreserveCompletePresentationInfo;
            SetValue(SourceGenerators.KeyName.preserve_pres_info, CurrentConverter.Settings.PreserveCompletePresentationInfo ? "on" : "off", CurrentConverter.Settings.PreserveCompletePresentationInfo);
            // 18.12.2014 Use raw values for audio bitrate & video bitrate parameters
            Keys[SourceGenerators.KeyName.audio_bitrate].IsDefault = CurrentConverter.Settings.Media.AudioBitrate == DefaultConverter.Settings.Media.AudioBitrate;
            // The special AB_ORIGINAL setting is written as the word "original"; every other
            // bitrate is written as its underlying integer. Both paths record "AudioBitrateEnum"
            // as the key's Type.
            if (CurrentConverter.Settings.Media.AudioBitrate == AudioBitrateEnum.AB_ORIGINAL)
            {
                SetValue(SourceGenerators.KeyName.audio_bitrate, "original", AudioBitrateEnum.AB_ORIGINAL, "AudioBitrateEnum");
            }
            else
            {
                SetValue(SourceGenerators.KeyName.audio_bitrate, GetEnumValue(CurrentConverter.Settings.Media.AudioBitrate), CurrentConverter.Settings.Media.AudioBitrate, "AudioBitrateEnum");
            }

            // Video bitrate always uses the enum's integer as text and records no type name.
            Keys[SourceGenerators.KeyName.video_bitrate].IsDefault = CurrentConverter.Settings.Media.VideoBitrate == DefaultConverter.Settings.Media.VideoBitrate;
            SetValue(SourceGenerators.KeyName.video_bitrate, GetEnumValue(CurrentConverter.Settings.Media.VideoBitrate), CurrentConverter.Settings.Media.VideoBitrate);

            // Kept in a local because the jpeg and gif keys below also use it in their default
            // rules.
            var isImgQEqualsDef = CurrentConverter.Settings.Media.ImageQuality == DefaultConverter.Settings.Media.ImageQuality;
            Keys[SourceGenerators.KeyName.image_quality].IsDefault = isImgQEqualsDef;
            SetValue(SourceGenerators.KeyName.image_quality, DataHelpers.GetString(CurrentConverter.Settings.Media.ImageQuality), CurrentConverter.Settings.Media.ImageQuality);

            // jpeg image quality mean general image quality, if it equals either image quality
            // or Fg defaults
            var isJpgQEqualsImgQ = CurrentConverter.Settings.Media.JpegImageQuality == CurrentConverter.Settings.Media.ImageQuality;
            // The jpeg quality is default if it equals the general image quality, or if the
            // general quality is at its default and the jpeg quality is at its default too. For
            // example, general 70 and jpeg 70 count as default even when the baseline jpeg quality
            // differs; general 70 and jpeg 50 do not.
            Keys[SourceGenerators.KeyName.jpeg_image_quality].IsDefault = isJpgQEqualsImgQ || (isImgQEqualsDef && CurrentConverter.Settings.Media.JpegImageQuality == DefaultConverter.Settings.Media.JpegImageQuality);
            SetValue(SourceGenerators.KeyName.jpeg_image_quality, DataHelpers.GetString(CurrentConverter.Settings.Media.JpegImageQuality), CurrentConverter.Settings.Media.JpegImageQuality);

            // Same rule as jpeg: the gif quality is default when it follows the general quality,
            // or when both are at their baseline values.
            var isGifQEqualsImgQ = CurrentConverter.Settings.Media.GifImageQuality == CurrentConverter.Settings.Media.ImageQuality;
            Keys[SourceGenerators.KeyName.gif_image_quality].IsDefault = isGifQEqualsImgQ || (isImgQEqualsDef && CurrentConverter.Settings.Media.GifImageQuality == DefaultConverter.Settings.Media.GifImageQuality);
            SetValue(SourceGenerators.KeyName.gif_image_quality, DataHelpers.GetString(CurrentConverter.Settings.Media.GifImageQuality), CurrentConverter.Settings.Media.GifImageQuality);

            Keys[SourceGenerators.KeyName.export_audio].IsDefault = CurrentConverter.Settings.Media.ExportAudio == DefaultConverter.Settings.Media.ExportAudio;
            SetValue(SourceGenerators.KeyName.export_audio, CurrentConverter.Settings.Media.ExportAudio ? "on" : "off", CurrentConverter.Settings.Media.ExportAudio);
            Keys[SourceGenerators.KeyName.export_video].IsDefault = CurrentConverter.Settings.Media.ExportVideo == DefaultConverter.Settings.Media.ExportVideo;
            SetValue(SourceGenerators.KeyName.export_video, CurrentConverter.Settings.Media.ExportVideo ? "on" : "off", CurrentConverter.Settings.Media.ExportVideo);
            Keys[SourceGenerators.KeyName.export_flash].IsDefault = CurrentConverter.Settings.Media.ExportEmbeddedFlash == DefaultConverter.Settings.Media.ExportEmbeddedFlash;
            SetValue(SourceGenerators.KeyName.export_flash, CurrentConverter.Settings.Media.ExportEmbeddedFlash ? "on" : "off", CurrentConverter.Settings.Media.ExportEmbeddedFlash);

            // Each store-externally key counts as default whenever the related export is off,
            // regardless of its own flag, and otherwise compares with the baseline. The text
            // follows the store flag.
            Keys[SourceGenerators.KeyName.external_audio].IsDefault = !CurrentConverter.Settings.Media.ExportAudio || CurrentConverter.Settings.Media.StoreAudioExternally == DefaultConverter.Settings.Media.StoreAudioExternally;
            SetValue(SourceGenerators.KeyName.external_audio, CurrentConverter.Settings.Media.StoreAudioExternally ? "on" : "off", CurrentConverter.Settings.Media.ExportAudio);
            Keys[SourceGenerators.KeyName.external_video].IsDefault = !CurrentConverter.Settings.Media.ExportVideo || CurrentConverter.Settings.Media.StoreVideoExternally == DefaultConverter.Settings.Media.StoreVideoExternally;
            SetValue(SourceGenerators.KeyName.external_video, CurrentConverter.Settings.Media.StoreVideoExternally ? "on" : "off", CurrentConverter.Settings.Media.ExportVideo);
            Keys[SourceGenerators.KeyName.external_flash].IsDefault = !CurrentConverter.Settings.Media.ExportEmbeddedFlash || CurrentConverter.Settings.Media.StoreFlashExternally == DefaultConverter.Settings.Media.StoreFlashExternally;
            SetValue(SourceGenerators.KeyName.external_flash, CurrentConverter.Settings.Media.StoreFlashExternally ? "on" : "off", CurrentConverter.Settings.Media.ExportEmbeddedFlash);

            // Default when rasterizing is off, or when it equals the baseline; so only turning it
            // on against a baseline of off makes it non-default.
            Keys[SourceGenerators.KeyName.rasterize_charts].IsDefault = !CurrentConverter.Settings.Media.RasterizeChartsAndGraphs || CurrentConverter.Settings.Media.RasterizeChartsAndGraphs == DefaultConverter.Settings.Media.RasterizeChartsAndGraphs;
            SetValue(SourceGenerators.KeyName.rasterize_charts, CurrentConverter.Settings.Media.RasterizeChartsAndGraphs ? "on" : "off", CurrentConverter.Settings.Media.RasterizeChartsAndGraphs);
            // IA-8088
            Keys[SourceGenerators.KeyName.smartart_processing].IsDefault = !CurrentConverter.Settings.Media.AdvancedSmartArtProcessing || CurrentConverter.Settings.Media.AdvancedSmartArtProcessing == DefaultConverter.Settings.Media.AdvancedSmartArtProcessing;
            // The SmartArt keys use the same pattern as chart rasterizing: off is always default,
            // and on is default only if the baseline is also on.
            SetValue(SourceGenerators.KeyName.smartart_processing, CurrentConverter.Settings.Media.AdvancedSmartArtProcessing ? "on" : "off", CurrentConverter.Settings.Media.AdvancedSmartArtProcessing);
            Keys[SourceGenerators.KeyName.save_smartarts_as_png].IsDefault = !CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG || CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG == DefaultConverter.Settings.Media.SaveSmartArtObjectsAsPNG;
            SetValue(SourceGenerators.KeyName.save_smartarts_as_png, CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG ? "on" : "off", CurrentConverter.Settings.Media.SaveSmartArtObjectsAsPNG);

            // The player type is written as "none" or "standard" by GetVideoPlayerTypeString, with
            // "VideoPlayerTypeEnum" recorded as its Type.
            Keys[SourceGenerators.KeyName.video_player].IsDefault = CurrentConverter.Settings.Media.VideoPlayerType == DefaultConverter.Settings.Media.VideoPlayerType;
            SetValue(SourceGenerators.KeyName.video_player, GetVideoPlayerTypeString(CurrentConverter.Settings.Media.VideoPlayerType), CurrentConverter.Settings.Media.VideoPlayerType, "VideoPlayerTypeEnum");

            Keys[SourceGenerators.KeyName.shape_animations].IsDefault = (CurrentConverter.Settings.Playback.EnableAnimationEffects == DefaultConverter.Settings.Playback.EnableAnimationEffects);
            SetValue(SourceGenerators.KeyName.shape_animations, CurrentConverter.Settings.Playback.EnableAnimationEffects ? "on" : "off", CurrentConverter.Settings.Playback.EnableAnimationEffects);
            Keys[SourceGenerators.KeyName.transition_effects].IsDefault = CurrentConverter.Settings.Playback.EnableTransitionEffects == DefaultConverter.Settings.Playback.EnableTransitionEffects;
            SetValue(SourceGenerators.KeyName.transition_effects, CurrentConverter.Settings.Playback.EnableTransitionEffects ? "on" : "off", CurrentConverter.Settings.Playback.EnableTransitionEffects);
            Keys[SourceGenerators.KeyName.loop_presentation].IsDefault = CurrentConverter.Settings.Playback.LoopPresentation == DefaultConverter.Settings.Playback.LoopPresentation;
            SetValue(SourceGenerators.KeyName.loop_presentation, CurrentConverter.Settings.Playback.LoopPresentation ? "on" : "off", CurrentConverter.Settings.Playback.LoopPresentation);
            Keys[SourceGenerators.KeyName.resume_presentation_playback].IsDefault = CurrentConverter.Settings.Playback.ResumePresentationPlayback == DefaultConverter.Settings.Playback.ResumePresentationPlayback;
            SetValue(SourceGenerators.KeyName.resume_presentation_playback, CurrentConverter.Settings.Playback.ResumePresentationPlayback ? "on" : "off", CurrentConverter.Settings.Playback.ResumePresentationPlayback);

            Keys[SourceGenerators.KeyName.enable_hyperlinks].IsDefault = CurrentConverter.Settings.Navigation.EnableHyperlinks == DefaultConverter.Settings.Navigation.EnableHyperlinks;
            SetValue(SourceGenerators.KeyName.enable_hyperlinks, CurrentConverter.Settings.Navigation.EnableHyperlinks ? "on" : "off", CurrentConverter.Settings.Navigation.EnableHyperlinks);
            // The hyperlink target is default when hyperlinks are disabled or when it matches the
            // baseline; the target string is stored as is.
            Keys[SourceGenerators.KeyName.hyperlinks_target].IsDefault = !CurrentConverter.Settings.Navigation.EnableHyperlinks || CurrentConverter.Settings.Navigation.HyperlinksTarget == DefaultConverter.Settings.Navigation.HyperlinksTarget;
            SetValue(SourceGenerators.KeyName.hyperlinks_target, CurrentConverter.Settings.Navigation.HyperlinksTarget, CurrentConverter.Settings.Navigation.HyperlinksTarget);
            Keys[SourceGenerators.KeyName.advance_on_click].IsDefault = CurrentConverter.Settings.Navigation.AdvanceOnMouseClick == DefaultConverter.Settings.Navigation.AdvanceOnMouseClick;
            SetValue(SourceGenerators.KeyName.advance_on_click, CurrentConverter.Settings.Navigation.AdvanceOnMouseClick ? "on" : "off", CurrentConverter.Settings.Navigation.AdvanceOnMouseClick);
            Keys[SourceGenerators.KeyName.click_advance_type].IsDefault = CurrentConverter.Settings.Navigation.AdvanceType == DefaultConverter.Settings.Navigation.AdvanceType;
            // The advance type is written as "slide" or "step", with the enum type name recorded
            // for the generators.
            SetValue(SourceGenerators.KeyName.click_advance_type, GetAdvanceTypeString(CurrentConverter.Settings.Navigation.AdvanceType), CurrentConverter.Settings.Navigation.AdvanceType, "MouseClickAdvanceType");
            Keys[SourceGenerators.KeyName.enable_keyboard_navigation].IsDefault = CurrentConverter.Settings.Navigation.KeyboardEnabled == DefaultConverter.Settings.Navigation.KeyboardEnabled;
            SetValue(SourceGenerators.KeyName.enable_keyboard_navigation, CurrentConverter.Settings.Navigation.KeyboardEnabled ? "on" : "off", CurrentConverter.Settings.Navigation.KeyboardEnabled);
            Keys[SourceGenerators.KeyName.auto_start].IsDefault = CurrentConverter.Settings.Playback.AutoStart == DefaultConverter.Settings.Playback.AutoStart;
            SetValue(SourceGenerators.KeyName.auto_start, CurrentConverter.Settings.Playback.AutoStart ? "on" : "off", CurrentConverter.Settings.Playback.AutoStart);
            Keys[SourceGenerators.KeyName.auto_step_advance].IsDefault = CurrentConverter.Settings.Playback.AutomaticStepAdvance == DefaultConverter.Settings.Playback.AutomaticStepAdvance;
            SetValue(SourceGenerators.KeyName.auto_step_advance, CurrentConverter.Settings.Playback.AutomaticStepAdvance ? "on" : "off", CurrentConverter.Settings.Playback.AutomaticStepAdvance);
            Keys[SourceGenerators.KeyName.step_advance_time].IsDefault = CurrentConverter.Settings.Playback.StepAdvanceTime == DefaultConverter.Settings.Playback.StepAdvanceTime;
            // Times are written with ToString in the current culture, and any comma is then
            // replaced by a dot, so a culture that shows 1,5 still gives "1.5". The minimal slide
            // duration below is formatted the same way.
            SetValue(SourceGenerators.KeyName.step_advance_time, CurrentConverter.Settings.Playback.StepAdvanceTime.ToString().Replace(",", "."), CurrentConverter.Settings.Playback.StepAdvanceTime);
            Keys[SourceGenerators.KeyName.slide_change_auto].IsDefault = CurrentConverter.Settings.Playback.ChangeSlidesAutomatically == DefaultConverter.Settings.Playback.ChangeSlidesAutomatically;
            SetValue(SourceGenerators.KeyName.slide_change_auto, CurrentConverter.Settings.Playback.ChangeSlidesAutomatically ? "on" : "off", CurrentConverter.Settings.Playback.ChangeSlidesAutomatically);
            Keys[SourceGenerators.KeyName.slide_use_min_time].IsDefault = CurrentConverter.Settings.Playback.UseMinimalSlideDuration == DefaultConverter.Settings.Playback.UseMinimalSlideDuration;
            SetValue(SourceGenerators.KeyName.slide_use_min_time, CurrentConverter.Settings.Playback.UseMinimalSlideDuration ? "on" : "off", CurrentConverter.Settings.Playback.UseMinimalSlideDuration);
            Keys[SourceGenerators.KeyName.slide_min_time].IsDefault = CurrentConverter.Settings.Playback.UseMinimalSlideDuration == DefaultConverter.Settings.Playback.UseMinimalSlideDuration;
            SetValue(SourceGenerators.KeyName.slide_min_time, CurrentConverter.Settings.Playback.MinimalSlideDuration.ToString().Replace(",", "."), CurrentConverter.Settings.Playback.MinimalSlideDuration);
            // Verbose and event handling carry no values; only IsDefault changes, based on the
            // flags passed to Update.
            Keys[SourceGenerators.KeyName.verbose].IsDefault = !_verbose;
            SetValue(SourceGenerators.KeyName.verbose, "", "");
            Keys[SourceGenerators.KeyName.event_handling].IsDefault = !_eventHandling;
            SetValue(SourceGenerators.KeyName.event_handling, "", "");
            // The plugins key is default only when the plugins string is exactly empty; its text
            // is the list passed to Update.
            Keys[SourceGenerators.KeyName.core_plugins].IsDefault = _pluginsList == "";
            SetValue(SourceGenerators.KeyName.core_plugins, _pluginsList, "");
            Keys[SourceGenerators.KeyName.export_slide_background].IsDefault = CurrentConverter.Settings.Appearance.ExportSlideBackground == DefaultConverter.Settings.Appearance.ExportSlideBackground;
            SetValue(SourceGenerators.KeyName.export_slide_background, CurrentConverter.Settings.Appearance.ExportSlideBackground ? "on" : "off", CurrentConverter.Settings.Appearance.ExportSlideBackground);
            // wm
            var isWmDisabled = !CurrentConverter.Settings.Protection.Watermark.Enabled;

            // The watermark switch key has no text; its original is the enabled flag.
            Keys[SourceGenerators.KeyName.wm_enabled].IsDefault = CurrentConverter.Settings.Protection.Watermark.Enabled == DefaultConverter.Settings.Protection.Watermark.Enabled;
            SetValue(SourceGenerators.KeyName.wm_enabled, "", CurrentConverter.Settings.Protection.Watermark.Enabled);
            // While the watermark is disabled, every watermark detail key (path, alignment,
            // offsets, transparency, url, target) is forced to default; once it is enabled, each
            // detail is compared with the baseline.
            Keys[SourceGenerators.KeyName.wm_path].IsDefault = isWmDisabled || CurrentConverter.Settings.Protection.Watermark.Path == DefaultConverter.Settings.Protection.Watermark.Path;
            SetValue(SourceGenerators.KeyName.wm_path, CurrentConverter.Settings.Protection.Watermark.Path, CurrentConverter.Settings.Protection.Watermark.Path);
            Keys[SourceGenerators.KeyName.wm_alignment].IsDefault = isWmDisabled || CurrentConverter.Settings.Protection.Watermark.Alignment == DefaultConverter.Settings.Protection.Watermark.Alignment;
            // Alignment is written as names such as "center-top" from GetWatermarkAlignmentString,
            // with its enum type recorded.
            SetValue(SourceGenerators.KeyName.wm_alignment, GetWatermarkAlignmentString(CurrentConverter.Settings.Protection.Watermark.Alignment), CurrentConverter.Settings.Protection.Watermark.Alignment, "WatermarkAlignment");
            Keys[SourceGenerators.KeyName.wm_offsetx].IsDefault = isWmDisabled || CurrentConverter.Settings.Protection.Watermark.OffsetX == DefaultConverter.Settings.Protection.Watermark.OffsetX;
            SetValue(SourceGenerators.KeyName.wm_offsetx, DataHelpers.GetString(CurrentConverter.Settings.Protection.Watermark.OffsetX), CurrentConverter.Settings.Protection.Watermark.OffsetX);
            Keys[SourceGenerators.KeyName.wm_offsety].IsDefault = isWmDisabled || CurrentConverter.Settings.Protection.Watermark.OffsetY == DefaultConverter.Settings.Protection.Watermark.OffsetY;
            SetValue(SourceGenerators.KeyName.wm_offsety, DataHelpers.GetString(CurrentConverter.Settings.Protection.Watermark.OffsetY), CurrentConverter.Settings.Protection.Watermark.OffsetY);
            Keys[SourceGenerators.KeyName.wm_transparency].IsDefault = isWmDisabled || CurrentConverter.Settings.Protection.Watermark.Transparency == DefaultConverter.Settings.Protection.Watermark.Transparency;
            // Transparency goes through DataHelpers.GetString and then has any comma replaced by a
            // dot, so the text uses a dot for the decimal mark.
            SetValue(SourceGenerators.KeyName.wm_transparency, DataHelpers.GetString(CurrentConverter.Settings.Protection.Watermark.Transparency).Replace(",", "."), CurrentConverter.Settings.Protection.Watermark.Transparency);
            Keys[SourceGenerators.KeyName.wm_url].IsDefault = isWmDisabled || CurrentConverter.Settings.Protection.Watermark.ClickURL == DefaultConverter.Settings.Protection.Watermark.ClickURL;
            SetValue(SourceGenerators.KeyName.wm_url, CurrentConverter.Settings.Protection.Watermark.ClickURL, CurrentConverter.Settings.Protection.Watermark.ClickURL);
            Keys[SourceGenerators.KeyName.wm_target].IsDefault = isWmDisabled || CurrentConverter.Settings.Protection.Watermark.Target == DefaultConverter.Settings.Protection.Watermark.Target;
            SetValue(SourceGenerators.KeyName.wm_target, CurrentConverter.Settings.Protection.Watermark.Target, CurrentConverter.Settings.Protection.Watermark.Target);
            // pass
            Keys[SourceGenerators.KeyName.pass].IsDefault = CurrentConverter.Settings.Protection.PasswordSettings.Password == DefaultConverter.Settings.Protection.PasswordSettings.Password;
            // The password and both domain keys below compare directly with the baseline strings
            // and store the current strings unchanged.
            SetValue(SourceGenerators.KeyName.pass, CurrentConverter.Settings.Protection.PasswordSettings.Password, CurrentConverter.Settings.Protection.PasswordSettings.Password);
            // domain
            Keys[SourceGenerators.KeyName.allowed_domain].IsDefault = CurrentConverter.Settings.Protection.AllowDomain == DefaultConverter.Settings.Protection.AllowDomain;
            SetValue(SourceGenerators.KeyName.allowed_domain, CurrentConverter.Settings.Protection.AllowDomain, CurrentConverter.Settings.Protection.AllowDomain);
            Keys[SourceGenerators.KeyName.restricted_domain].IsDefault = CurrentConverter.Settings.Protection.RestrictedDomain == DefaultConverter.Settings.Protection.RestrictedDomain;
            SetValue(SourceGenerators.KeyName.restricted_domain, CurrentConverter.Settings.Protection.RestrictedDomain, CurrentConverter.Settings.Protection.RestrictedDomain);
            // keys file
            string value;
            // When the .NET generator has no keyboard settings file, the keyboard XML is embedded
            // inline; otherwise the code refers to that file through a Load call.
            if (NETSourceGenerator.KeyboardSettingsFile == "")
            {
                value = CurrentConverter.Settings.Navigation.Keyboard.SettingsXML;
                // Carriage returns and line feeds are removed so the inline XML becomes a single
                // line, and it is stored as the original value with empty text.
                value = value.Replace("\r", "");
                value = value.Replace("\n", "");
                // PropertyName and SourceTarget are overwritten on each run because the key object
                // persists; each branch has to set both, or a value from the other branch would
                // remain.
                Keys[SourceGenerators.KeyName.keys_file].PropertyName = "Settings.Navigation.Keyboard.SettingsXML";
                Keys[SourceGenerators.KeyName.keys_file].SourceTarget = SourceGenerators.Source.NetSource;
                SetValue(SourceGenerators.KeyName.keys_file, "", value);
            }
            else
            {
                // File mode stores the file path as both text and original and routes the key to
                // the settings file.
                Keys[SourceGenerators.KeyName.keys_file].PropertyName = "Settings.Navigation.Keyboard.Load";
                Keys[SourceGenerators.KeyName.keys_file].SourceTarget = SourceGenerators.Source.NetSettingsFile;
                SetValue(SourceGenerators.KeyName.keys_file, NETSourceGenerator.KeyboardSettingsFile, NETSourceGenerator.KeyboardSettingsFile);
            }
            // The default decision is made after either branch and ignores the branch: disabled
            // keyboard navigation or XML equal to the baseline's marks the key default.
            Keys[SourceGenerators.KeyName.keys_file].IsDefault = !CurrentConverter.Settings.Navigation.KeyboardEnabled || 
                                CurrentConverter.Settings.Navigation.Keyboard.SettingsXML == DefaultConverter.Settings.Navigation.Keyboard.SettingsXML;

            // time restrictions
            Keys[SourceGenerators.KeyName.start_time].IsDefault = CurrentConverter.Settings.Protection.TimeRestrictions.StartDate == DefaultConverter.Settings.Protection.TimeRestrictions.StartDate;
            // Start and end dates are compared as stored values and written as zero-padded
            // year.month.day text through GetCmdLineDateString; a value that is not a DateTime
            // becomes an empty string.
            SetValue(SourceGenerators.KeyName.start_time, GetCmdLineDateString(CurrentConverter.Settings.Protection.TimeRestrictions.StartDate), CurrentConverter.Settings.Protection.TimeRestrictions.StartDate);
            Keys[SourceGenerators.KeyName.end_time].IsDefault = CurrentConverter.Settings.Protection.TimeRestrictions.EndDate == DefaultConverter.Settings.Protection.TimeRestrictions.EndDate;
            SetValue(SourceGenerators.KeyName.end_time, GetCmdLineDateString(CurrentConverter.Settings.Protection.TimeRestrictions.EndDate), CurrentConverter.Settings.Protection.TimeRestrictions.EndDate);
        }

        /// <summary>
        /// Maps the two advance types to "slide" and "step"; any other value gives an empty string.
        /// </summary>
        private string GetAdvanceTypeString(MouseClickAdvanceType mouseClickAdvanceType)
        {
            string value = "";
            if (mouseClickAdvanceType == MouseClickAdvanceType.MCAT_NEXT_SLIDE)
                value = "slide";
            else if (mouseClickAdvanceType == MouseClickAdvanceType.MCAT_NEXT_STEP)
                value = "step";
            return value;
        }

        /// <summary>
        /// Maps the two known player types to "none" and "standard"; any other enum value falls
        /// through the switch and returns an empty string.
        /// </summary>
        private string GetVideoPlayerTypeString(VideoPlayerTypeEnum videoPlayerType)
        {
            string value = "";
            switch (videoPlayerType)
            {
                case VideoPlayerTypeEnum.VPT_NONE:
                    {
                        value = "none";
                        break;
                    }
                case VideoPlayerTypeEnum.VPT_STANDARD_PLAYER:
                    {
                        value = "standard";
                        break;
                    }
            }
            return value;
        }

        /// <summary>
        /// Converts an enum or other value to its integer with DataHelpers.GetInt and then to text,
        /// so an enum member is written as its number rather than its name.
        /// </summary>
        private string GetEnumValue(object value)
        {
            return DataHelpers.GetString(DataHelpers.GetInt(value));
        }

        /// <summary>
        /// Fills only the thumbnail keys; the conversion keys are left as they were, and the whole
        /// dictionary still goes to the generator.
        /// </summary>
        private void UpdateThumbnailsParameters()
        {
            // Width and height are marked non-default on every run, so they always count as set
            // options.
            Keys[SourceGenerators.KeyName.thumb_width].IsDefault = false;
            SetValue(SourceGenerators.KeyName.thumb_width, DataHelpers.GetString(_thumbParams.Width), _thumbParams.Width);
            Keys[SourceGenerators.KeyName.thumb_height].IsDefault = false;
            SetValue(SourceGenerators.KeyName.thumb_height, DataHelpers.GetString(_thumbParams.Height), _thumbParams.Height);
            Keys[SourceGenerators.KeyName.thumb_format].IsDefault = (_thumbParams.Extension == DefaultThumbnailParams.Extension);
            SetValue(SourceGenerators.KeyName.thumb_format, _thumbParams.Extension, _thumbParams.Extension);
            // Quality is default for every format but JPG, and for JPG only when it matches the
            // baseline quality.
            Keys[SourceGenerators.KeyName.thumb_quality].IsDefault = _thumbParams.Extension != Constants.Extensions.JPG || _thumbParams.Quality == DefaultThumbnailParams.Quality;
            SetValue(SourceGenerators.KeyName.thumb_quality, DataHelpers.GetString(_thumbParams.Quality), _thumbParams.Quality);
            Keys[SourceGenerators.KeyName.thumb_prefix].IsDefault = (_thumbParams.Prefix == DefaultThumbnailParams.Prefix);
            SetValue(SourceGenerators.KeyName.thumb_prefix, _thumbParams.Prefix, _thumbParams.Prefix);
            // Thumbnails use the same range string as conversion but through their own key.
            Keys[SourceGenerators.KeyName.thumb_range].IsDefault = _range.Length == 0;
            SetValue(SourceGenerators.KeyName.thumb_range, _range, _range);
        }

        /// <summary>
        /// Scanning only updates the scan range key; empty text means default.
        /// </summary>
        private void UpdateScanParameters()
        {
            Keys[SourceGenerators.KeyName.scan_range].IsDefault = _range.Length == 0;
            SetValue(SourceGenerators.KeyName.scan_range, _range, _range);
        }

        /// <summary>
        /// Builds hex text from a color integer by swapping its lowest and third bytes, turning the
        /// stored byte order into red-green-blue order. Example: 0x00336699 gives 0x99 to the high
        /// byte, 0x66 to the middle byte and 0x33 to the low byte, which is 0x996633, written as
        /// "996633".
        /// </summary>
        private string HexFromColor(uint value, bool alpha)
        {
            // The result is built by adding shifted single bytes; each byte lands in its own slot,
            // so adding works the same as OR.
            uint result = 0;

            // Low byte moves to bits 16 to 23; the middle byte stays in place; the third byte
            // moves down to bits 0 to 7.
            result += (value & 0xFF) << 16;
            result += ((value >> 8) & 0xFF) << 8;
            result += ((value >> 16) & 0xFF);
            // Conversion.Hex from the VisualBasic library gives uppercase hex with no leading
            // zeros; without alpha the value is masked to 24 bits first.
            var hexVal = Conversion.Hex(alpha ? result : result & 0xFFFFFF);

            // Padding restores leading zeros: 0x0000FF gives "FF", which becomes "0000FF"; with
            // alpha the width is 8 instead of 6.
            return hexVal.PadLeft(!(alpha) ? 6 : 8, '0');
        }

        /// <summary>
        /// Overload for keys with no type name; it clears the key's Type to null.
        /// </summary>
        private void SetValue(SourceGenerators.KeyName keyName, string value, object originalValue)
        {
            SetValue(keyName, value, originalValue, null);
        }

        /// <summary>
        /// Writes text, original value and type name together; IsDefault is left to the caller,
        /// which sets it separately. Indexing a KeyName that FillAllKeysDictionary did not register
        /// throws KeyNotFoundException.
        /// </summary>
        private void SetValue(SourceGenerators.KeyName keyName, string value, object originalValue, string type)
        {
            Keys[keyName].Value = value;
            Keys[keyName].OriginalValue = originalValue;
            Keys[keyName].Type = type;
        }

        /// <summary>
        /// Sets IsDefault with ==, which for a class-constrained T is reference equality unless the
        /// static type overloads it, then stores strings directly and other values through
        /// DataHelpers.GetString.
        /// </summary>
        private void CompareParameterWithDefault<T>(SourceGenerators.KeyName keyName, T defValue, T curValue) where T : class
        {
            Keys[keyName].IsDefault = defValue == curValue;
            if (curValue is string)
                Keys[keyName].Value = curValue.ToString();
            else
                Keys[keyName].Value = DataHelpers.GetString(curValue);
        }

        /// <summary>
        /// Generation and notification happen back to back on the calling thread.
        /// </summary>
        private void StartGenerateCodeProcess()
        {
            GenerateCode();
            CodeUpdatedComplete(null);
        }

        delegate void TaskDelegate();

        /// <summary>
        /// Ignores its argument; it raises CodeUpdated only when at least one handler is attached.
        /// </summary>
        void CodeUpdatedComplete(IAsyncResult ar)
        {
            if (CodeUpdated != null)
                CodeUpdated(this, new EventArgs());
        }

        /// <summary>
        /// Refreshes the keys for the current process type, then passes the whole dictionary with
        /// the cached paths, process type and mode to the generator for the chosen language.
        /// </summary>
        void GenerateCode()
        {
            // Scan and thumbnails update only their own keys, and every other process type runs
            // the full conversion update.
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

            // Both .NET branches read the slide count from the current presentation, so they need
            // CurrentConverter.Presentation to be available; the command-line branch does not.
            switch (Language)
            {
                case LanguageEnum.CommandLine:
                    _code = CommandLineGenerator.Generate(Keys, _source, _dest, _processType, _outputMode);
                    break;
                case LanguageEnum.CSharp:
                    _code = NETSourceGenerator.GenerateCSharp(Keys, _source, _dest, _processType, _outputMode, CurrentConverter.Presentation.Slides.Count, _eventHandling, _pluginsList);
                    break;
                case LanguageEnum.VBNet:
                    _code = NETSourceGenerator.GenerateVBNet(Keys, _source, _dest, _processType, _outputMode, CurrentConverter.Presentation.Slides.Count, _eventHandling, _pluginsList);
                    break;
            }
        }

        /// <summary>
        /// Registers a ConversionKey for every KeyName the update methods use. The update methods
        /// index the dictionary directly, so a key missing here makes them throw. Each entry holds
        /// two short name strings, which are empty for several keys, a property path or
        /// placeholder, a Source target (CommandLine, NetSource, NetSettingsFile or None) and help
        /// text; thumbnail and scan entries also take a KeyOwner.
        /// </summary>
        void FillAllKeysDictionary()
        {
            // The combined license key targets the command line only, while the separate name and
            // number keys below target .NET source.
            Keys[SourceGenerators.KeyName.license] =
                       new SourceGenerators.ConversionKey("l", "license", "", SourceGenerators.Source.CommandLine, Lng.KeyHelp.REG_INFO);
            Keys[SourceGenerators.KeyName.license_name] =
                       new SourceGenerators.ConversionKey("", "", "LicenseName", SourceGenerators.Source.NetSource, Lng.KeyHelp.REG_INFO);
            Keys[SourceGenerators.KeyName.license_number] =
                        new SourceGenerators.ConversionKey("", "", "LicenseNumber", SourceGenerators.Source.NetSource, Lng.KeyHelp.REG_INFO);
            Keys[SourceGenerators.KeyName.cpu] =
                        new SourceGenerators.ConversionKey("", "cpu", "Settings.CpuLimit", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.MAX_CPU_USAGE);
            Keys[SourceGenerators.KeyName.log] =
                        new SourceGenerators.ConversionKey("", "log", "Settings.LogFile", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.temp] =
                        new SourceGenerators.ConversionKey("", "temp", "Settings.TemporaryFolder", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.TEMP_FOLDER);
            Keys[SourceGenerators.KeyName.zip] =
                        new SourceGenerators.ConversionKey("z", "zip", "Settings.ZipOutput", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.ZIP);
            Keys[SourceGenerators.KeyName.exe] =
                        new SourceGenerators.ConversionKey("", "exe", "Settings.GenerateExe", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.EXE);
            // Skin has an empty property path, so it appears only as a command-line key.
            Keys[SourceGenerators.KeyName.skin] =
                        new SourceGenerators.ConversionKey("", "skin", "", SourceGenerators.Source.CommandLine, "");
            Keys[SourceGenerators.KeyName.fullscreen] =
                        new SourceGenerators.ConversionKey("fs", "fullscreen", "Settings.Appearance.FullScreen", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.printing] =
                        new SourceGenerators.ConversionKey("p", "printing", "Settings.Appearance.DisablePrinting", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PRINT);
            Keys[SourceGenerators.KeyName.preloader] =
                        new SourceGenerators.ConversionKey("pl", "preloader", "Settings.Appearance.AddPreloader", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PRELOADER);
            Keys[SourceGenerators.KeyName.preloader_name] =
                        new SourceGenerators.ConversionKey("pn", "preloader-name", "Settings.Appearance.PreloaderId", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PRELOADER_NAME);
            Keys[SourceGenerators.KeyName.menu] =
                        new SourceGenerators.ConversionKey("m", "menu", "Settings.Appearance.DisableMenu", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.FLASH_MENU);
            Keys[SourceGenerators.KeyName.range] =
                        new SourceGenerators.ConversionKey("r", "range", "", SourceGenerators.Source.CommandLine, Lng.KeyHelp.SLIDE_INDICES);
            Keys[SourceGenerators.KeyName.framerate] =
                        new SourceGenerators.ConversionKey("f", "framerate", "Settings.Appearance.FrameRate", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.FPS);
            Keys[SourceGenerators.KeyName.bgcolor] =
                        new SourceGenerators.ConversionKey("b", "bgcolor", "Settings.Appearance.BackgroundColor", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.BG_COLOR);
            Keys[SourceGenerators.KeyName.title] =
                        new SourceGenerators.ConversionKey("", "", "Presentation.Title", SourceGenerators.Source.NetSource, Lng.KeyHelp.PRES_TITLE);
            Keys[SourceGenerators.KeyName.width] =
                        new SourceGenerators.ConversionKey("w", "width", "Presentation.SlideWidth", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WIDTH);
            Keys[SourceGenerators.KeyName.height] =
                        new SourceGenerators.ConversionKey("h", "height", "Presentation.SlideHeight", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PRES_HEIGHT);
            // Scale and settings_file are registered here but get no values from the update
            // methods, so they keep their initial state.
            Keys[SourceGenerators.KeyName.scale] =
                        new SourceGenerators.ConversionKey("s", "scale", "<percentage>", SourceGenerators.Source.CommandLine, Lng.KeyHelp.SCALE);
            Keys[SourceGenerators.KeyName.screen_size] =
                        new SourceGenerators.ConversionKey("ss", "screen-size", "Settings.Appearance.OptimizeImagesForScreenResolution", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.OPTIMIZE_IMGS);
            Keys[SourceGenerators.KeyName.screen_size_width] =
                        new SourceGenerators.ConversionKey("", "", "Settings.Appearance.ScreenWidth", SourceGenerators.Source.NetSource, Lng.KeyHelp.OPTIMIZE_IMGS);
            Keys[SourceGenerators.KeyName.screen_size_height] =
                        new SourceGenerators.ConversionKey("", "", "Settings.Appearance.ScreenHeight", SourceGenerators.Source.NetSource, Lng.KeyHelp.OPTIMIZE_IMGS);
            Keys[SourceGenerators.KeyName.image_smooth] =
                        new SourceGenerators.ConversionKey("is", "image_smooth", "Settings.Appearance.SmoothImages", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.IMG_SMOOTHING);
            Keys[SourceGenerators.KeyName.flash_version] =
                        new SourceGenerators.ConversionKey("fv", "flash-version", "Settings.SwfVersion", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.VERSION);
            Keys[SourceGenerators.KeyName.preserve_pres_info] =
                        new SourceGenerators.ConversionKey("i", "preserve-complete-info", "Settings.PreserveCompletePresentationInfo", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PRESERVE_COMPLETE_INFO);
            Keys[SourceGenerators.KeyName.audio_bitrate] =
                        new SourceGenerators.ConversionKey("ab", "audio-bitrate", "Settings.Media.AudioBitrate", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.video_bitrate] =
                        new SourceGenerators.ConversionKey("vb", "video-bitrate", "Settings.Media.VideoBitrate", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.image_quality] =
                        new SourceGenerators.ConversionKey("iq", "image-quality", "Settings.Media.ImageQuality", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.jpeg_image_quality] =
                        new SourceGenerators.ConversionKey("jiq", "jpeg-image-quality", "Settings.Media.JpegImageQuality", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.gif_image_quality] =
                        new SourceGenerators.ConversionKey("giq", "gif-image-quality", "Settings.Media.GifImageQuality", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.export_audio] =
                        new SourceGenerators.ConversionKey("ea", "export-audio", "Settings.Media.ExportAudio", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.export_video] =
                        new SourceGenerators.ConversionKey("ev", "export-video", "Settings.Media.ExportVideo", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.export_flash] =
                        new SourceGenerators.ConversionKey("ef", "export-flash", "Settings.Media.ExportEmbeddedFlash", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.external_audio] =
                        new SourceGenerators.ConversionKey("", "external-audio", "Settings.Media.StoreAudioExternally", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.external_video] =
                        new SourceGenerators.ConversionKey("", "external-video", "Settings.Media.StoreVideoExternally", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.external_flash] =
                        new SourceGenerators.ConversionKey("", "external-flash", "Settings.Media.StoreFlashExternally", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.rasterize_charts] =
                        new SourceGenerators.ConversionKey("rc", "rasterize-charts-and-graphs", "Settings.Media.RasterizeChartsAndGraphs", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.smartart_processing] =
                        new SourceGenerators.ConversionKey("", "advanced-smart-art-processing", "Settings.Media.AdvancedSmartArtProcessing", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.save_smartarts_as_png] =
                        new SourceGenerators.ConversionKey("", "save-smart-arts-as-png", "Settings.Media.SaveSmartArtObjectsAsPNG", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.video_player] =
                        new SourceGenerators.ConversionKey("vp", "video-player", "Settings.Media.VideoPlayerType", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.shape_animations] =
                        new SourceGenerators.ConversionKey("a", "shape-animations", "Settings.Playback.EnableAnimationEffects ", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.transition_effects] =
                        new SourceGenerators.ConversionKey("t", "transition-effects", "Settings.Playback.EnableTransitionEffects", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.loop_presentation] =
                        new SourceGenerators.ConversionKey("lp", "loop-presentation", "Settings.Playback.LoopPresentation", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.enable_hyperlinks] =
                        new SourceGenerators.ConversionKey("hl", "enable-hyperlinks", "Settings.Navigation.EnableHyperlinks", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.hyperlinks_target] =
                        new SourceGenerators.ConversionKey("ht", "hyperlinks-target", "Settings.Navigation.HyperlinksTarget", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.advance_on_click] =
                        new SourceGenerators.ConversionKey("c", "advance-on-click", "Settings.Navigation.AdvanceOnMouseClick", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.click_advance_type] =
                        new SourceGenerators.ConversionKey("ct", "click-advance-type", "Settings.Navigation.AdvanceType", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.enable_keyboard_navigation] =
                        new SourceGenerators.ConversionKey("k", "enable-keyboard-navigation", "Settings.Navigation.KeyboardEnabled", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.auto_start] =
                        new SourceGenerators.ConversionKey("", "auto-start", "Settings.Playback.AutoStart", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.auto_step_advance] =
                        new SourceGenerators.ConversionKey("sa", "auto-step-advance", "Settings.Playback.AutomaticStepAdvance", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.step_advance_time] =
                        new SourceGenerators.ConversionKey("st", "step-advance-time", "Settings.Playback.StepAdvanceTime", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.slide_change_auto] =
                        new SourceGenerators.ConversionKey("csa", "change-slides-automatically", "Settings.Playback.ChangeSlidesAutomatically", SourceGenerators.Source.NetSettingsFile, "");
            // Both minimal-duration keys share the same two name strings; they differ in property
            // path and in target, NetSource for the flag and NetSettingsFile for the duration.
            Keys[SourceGenerators.KeyName.slide_use_min_time] =
                        new SourceGenerators.ConversionKey("msd", "minimal-slide-duration", "Settings.Playback.UseMinimalSlideDuration", SourceGenerators.Source.NetSource, "");
            Keys[SourceGenerators.KeyName.slide_min_time] =
                        new SourceGenerators.ConversionKey("msd", "minimal-slide-duration", "Settings.Playback.MinimalSlideDuration", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.resume_presentation_playback] =
                        new SourceGenerators.ConversionKey("rp", "resume-presentation-playback", "Settings.Playback.ResumePresentationPlayback", SourceGenerators.Source.NetSettingsFile, "");
            // Targeted at Source.None, like event_handling, so these keys belong to neither
            // command line nor .NET settings through this target.
            Keys[SourceGenerators.KeyName.settings_file] =
                        new SourceGenerators.ConversionKey("sf", "settings-file", "<file path>", SourceGenerators.Source.None, Lng.KeyHelp.SETTINGS_FILE);
            Keys[SourceGenerators.KeyName.xml] =
                        new SourceGenerators.ConversionKey("x", "xml", "Presentation.XmlContentFile", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PRES_XML);
            Keys[SourceGenerators.KeyName.verbose] =
                        new SourceGenerators.ConversionKey("v", "verbose", "", SourceGenerators.Source.CommandLine, Lng.KeyHelp.VERBOSE);
            Keys[SourceGenerators.KeyName.event_handling] =
                        new SourceGenerators.ConversionKey("", "", "", SourceGenerators.Source.None, Lng.KeyHelp.EVENTS);
            Keys[SourceGenerators.KeyName.background_audio] =
                        new SourceGenerators.ConversionKey("ba", "background-audio", "Presentation.BackgroundAudio.SourceFile", SourceGenerators.Source.NetSettingsFile, "");
            Keys[SourceGenerators.KeyName.background_audio_loop] =
                        new SourceGenerators.ConversionKey("bal", "background-audio-loop", "Presentation.BackgroundAudio.LoopAudio", SourceGenerators.Source.NetSettingsFile, "");

            #region Thumbnails Keys
            // Thumbnail keys reuse names such as "w", "h", "f" and "r" that conversion keys also
            // use; the KeyOwner argument tells them apart.
            Keys[SourceGenerators.KeyName.thumb_width] =
                        new SourceGenerators.ConversionKey("w", "width", "<Width>", SourceGenerators.Source.CommandLine, "", SourceGenerators.KeyOwner.Thumbnails);
            Keys[SourceGenerators.KeyName.thumb_height] =
                        new SourceGenerators.ConversionKey("h", "height", "<Height>", SourceGenerators.Source.CommandLine, "", SourceGenerators.KeyOwner.Thumbnails);
            Keys[SourceGenerators.KeyName.thumb_format] =
                        new SourceGenerators.ConversionKey("f", "format", "<jpg/png/bmp/gif>", SourceGenerators.Source.CommandLine, "", SourceGenerators.KeyOwner.Thumbnails);
            Keys[SourceGenerators.KeyName.thumb_prefix] =
                        new SourceGenerators.ConversionKey("p", "prefix", "<thumbnail file name prefix>", SourceGenerators.Source.CommandLine, "", SourceGenerators.KeyOwner.Thumbnails);
            Keys[SourceGenerators.KeyName.thumb_quality] =
                        new SourceGenerators.ConversionKey("q", "quality", "<percentage>", SourceGenerators.Source.CommandLine, "", SourceGenerators.KeyOwner.Thumbnails);
            // The thumbnail and scan range keys are separate dictionary entries, each with its own
            // owner.
            Keys[SourceGenerators.KeyName.thumb_range] =
                        new SourceGenerators.ConversionKey("r", "range", "<slide indices>", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.SLIDE_INDICES, SourceGenerators.KeyOwner.Thumbnails);
            Keys[SourceGenerators.KeyName.scan_range] =
                        new SourceGenerators.ConversionKey("r", "range", "<slide indices>", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.SLIDE_INDICES, SourceGenerators.KeyOwner.Scan);
            #endregion

            Keys[SourceGenerators.KeyName.core_plugins] =
                        new SourceGenerators.ConversionKey("plug", "add-built-in-plugins", "<plugins>", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PLUGINS);
            
            //slides and others will be rendered on slides only (the slide background will be omitted)
            Keys[SourceGenerators.KeyName.export_slide_background] =
                        new SourceGenerators.ConversionKey("eb", "export-slide-background", "Settings.Appearance.ExportSlideBackground", SourceGenerators.Source.NetSettingsFile, "");

            Keys[SourceGenerators.KeyName.wm_enabled] = new SourceGenerators.ConversionKey("", "", "Settings.Protection.Watermark.Enabled", SourceGenerators.Source.NetSource, Lng.KeyHelp.WM);
            Keys[SourceGenerators.KeyName.wm_path] = new SourceGenerators.ConversionKey("wm", "watermark", "Settings.Protection.Watermark.Path", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WM_FILE);
            Keys[SourceGenerators.KeyName.wm_alignment] = new SourceGenerators.ConversionKey("wa", "watermark-alignment", "Settings.Protection.Watermark.Alignment", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WM_ALIGN);
            Keys[SourceGenerators.KeyName.wm_offsetx] = new SourceGenerators.ConversionKey("wx", "watermark-offset-x", "Settings.Protection.Watermark.OffsetX", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WM_OFFSET_X);
            Keys[SourceGenerators.KeyName.wm_offsety] = new SourceGenerators.ConversionKey("wy", "watermark-offset-y", "Settings.Protection.Watermark.OffsetY", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WM_OFFSET_Y);
            Keys[SourceGenerators.KeyName.wm_transparency] = new SourceGenerators.ConversionKey("wt", "watermark-transparency", "Settings.Protection.Watermark.Transparency", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WM_TRANSPARENCY);
            Keys[SourceGenerators.KeyName.wm_url] = new SourceGenerators.ConversionKey("wu", "watermark-url", "Settings.Protection.Watermark.ClickURL", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WM_URL);
            Keys[SourceGenerators.KeyName.wm_target] = new SourceGenerators.ConversionKey("wtg", "watermark-target", "Settings.Protection.Watermark.Target", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.WM_URL);
            Keys[SourceGenerators.KeyName.pass] = new SourceGenerators.ConversionKey("pass", "password", "Settings.Protection.PasswordSettings.Password", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.PASS);
            Keys[SourceGenerators.KeyName.allowed_domain] = new SourceGenerators.ConversionKey("ad", "allowed-domain", "Settings.Protection.AllowDomain", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.ALLOWED_DOMAIN);
            Keys[SourceGenerators.KeyName.restricted_domain] = new SourceGenerators.ConversionKey("rd", "restricted-domain", "Settings.Protection.RestrictedDomain", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.RESTRICTED_DOMAIN);
            // The property path and target given here are replaced on every conversion update by
            // the keys_file branch in UpdateCommonParameters.
            Keys[SourceGenerators.KeyName.keys_file] = new SourceGenerators.ConversionKey("ksf", "keyboard-settings-file", "Settings.Navigation.Keyboard.SettingsXML", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.KB_SETTINGS_FILE);
            Keys[SourceGenerators.KeyName.start_time] = new SourceGenerators.ConversionKey("", "start-time", "Settings.Protection.TimeRestrictions.StartDate", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.DATE_AFTER);
            Keys[SourceGenerators.KeyName.end_time] = new SourceGenerators.ConversionKey("", "end-time", "Settings.Protection.TimeRestrictions.EndDate", SourceGenerators.Source.NetSettingsFile, Lng.KeyHelp.DATE_UNTIL);
        }

        /// <summary>
        /// Maps each alignment to a lower-case "column-row" name; left-top and any value not listed
        /// fall to the default branch.
        /// </summary>
        private string GetWatermarkAlignmentString(WatermarkAlignment align)
        {
            switch (align)
            {
                case WatermarkAlignment.WA_CENTER_TOP: return "center-top";
                case WatermarkAlignment.WA_RIGHT_TOP: return "right-top";
                case WatermarkAlignment.WA_LEFT_MIDDLE: return "left-middle";
                case WatermarkAlignment.WA_CENTER_MIDDLE: return "center-middle";
                case WatermarkAlignment.WA_RIGHT_MIDDLE: return "right-middle";
                case WatermarkAlignment.WA_LEFT_BOTTOM: return "left-bottom";
                case WatermarkAlignment.WA_CENTER_BOTTOM: return "center-bottom";
                case WatermarkAlignment.WA_RIGHT_BOTTOM: return "right-bottom";
                default: return "left-top";
            }
        }

        #endregion //Private Methods

        #region get data

        /// <summary>
        /// Formats a boxed DateTime as year.month.day with a four-digit year and two-digit month
        /// and day, for example month 3 becomes "03". Null or any other type gives an empty string.
        /// </summary>
        private string GetCmdLineDateString(object date)
        {
            string result = "";
            DateTime dt = new DateTime();
            // The exact type test rejects null and any non-DateTime value before the cast, so the
            // cast cannot throw.
            if (date != null && date.GetType() == dt.GetType())
            {
                dt = (DateTime)date;
                result = dt.Year.ToString("d4") + "." + dt.Month.ToString("d2") + "." + dt.Day.ToString("d2");
            }
            return result;
        }
        #endregion get data
    }
}
