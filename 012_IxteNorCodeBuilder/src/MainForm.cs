/*
 * Copies values between the shared IxteNorConverter object and the controls of the main window.
 * EnablePresentationSettings and DisablePresentationSettings switch the presentation-dependent
 * groups on or off. The first fills title, size, thumbnail size and slide count from the loaded
 * presentation. The second clears those controls, closes the presentation and empties the source
 * code panel. The Update methods load stored settings into the General, Appearance and Media
 * controls, and some steps depend on order: UpdateAppearanceSettings sets the preloader checkbox
 * before UpdatePreloaders reads it, and two places save a setting, change a control, then write
 * the setting back.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace IxteNor.CodeBuilder
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Checks if can enable convert button.
        /// </summary>
        bool _convertButtonEnabled = false;

        /// <summary>
        /// This form is to show while application initialization.
        /// </summary>
        SplashForm _splashForm = null;

        /// <summary>
        /// Converter of MS PowerPoint presentations to Flash.
        /// </summary>
        private iSConverter _fsConverter = null;

        /// <summary>
        /// This form is to be shown when conversion is performed.
        /// </summary>
        ProgressForm _progressForm = null;

        /// <summary>
        /// Instance of windows media player control.
        /// </summary>
        WMPLib.WindowsMediaPlayerClass _wmplayer = null;

        /// <summary>
        /// Name of stored user settings.
        /// </summary>
        string _settingsFileName = "";

        private bool _nonNumericEntered = false;
        private bool _soundPlaying = false;
        private bool _handleCreated = false;

        /// <summary>
        /// These hold the restriction start and end times as objects. null means no date has been
        /// chosen.
        /// </summary>
        private object _restrictionStartTime = null;
        private object _restrictionEndTime = null;
        FormWithCalendar _calendarForm = null;

        private IContainer components;
        private TabControl tabControlSourceGenearator;
        private TabPage Console;
        private TabPage CSharp;
        private OpenFileDialog openFileDialogPpt;
        private StatusStrip statusStripSettings;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripProgressBar toolStripProgressBarConversion;
        private ColorDialog colorDialogBackground;
        private Label label1;
        private TextBox textBoxFileName;
        private Button buttonBrowse;
        private TextBox textBoxOutput;
        private Button buttonConvert;
        private GroupBox groupBoxConversionFormat;
        private RadioButton radioButtonSolidFlash;
        private RadioButton radioButtonThumbnails;
        private RadioButton radioButtonScanPresentation;
        private GroupBox groupBox1;
        private RadioButton radioButtonStandaloneSlides;
        private RadioButton radioButtonCompoudSlides;
        private TabPage tabMiscrellaneous;
        private Button buttonXmlFileBrowse;
        private TextBox textBoxXmlFileName;
        private GroupBox groupBoxBackGroundAudio;
        private Button buttonAudioPlayStop;
        private CheckBox checkBoxAudioLoop;
        private Button buttonAudioRemove;
        private Button buttonAudioBrowse;
        private TextBox textBoxAudioFile;
        private Label label21;
        private Button buttonLogFileBrowse;
        private TextBox textBoxLogFileName;
        private Label label24;
        private TrackBar trackBarCpuLimit;
        private TabPage tabNavigation;
        private CheckBox checkBoxLoop;
        private CheckBox checkBoxEnableTransition;
        private CheckBox checkBoxEnableAnimation;
        private TextBox textBoxAutoStepTime;
        private CheckBox checkBoxAutoStep;
        private CheckBox checkBoxEnableKeyboardNavigation;
        private ComboBox comboBoxHyperlinksTargets;
        private Label labelHyperlinksTargets;
        private GroupBox groupBox13;
        private RadioButton radioButtonNextSlide;
        private RadioButton radioButtonNextStep;
        private CheckBox checkBoxAdvanveMouseClick;
        private TabPage tabMedia;
        private GroupBox groupBox12;
        private CheckBox checkBoxKeepOriginalAudioQuality;
        private TrackBar trackBarAudioBitrate;
        private GroupBox groupBox11;
        private CheckBox checkBoxExportAudio;
        private CheckBox checkBoxExportVideo;
        private CheckBox checkBoxExportMovies;
        private GroupBox groupBox10;
        private TrackBar trackBarVideoBitrate;
        private GroupBox groupBox9;
        private TrackBar trackBarGifQuality;
        private TrackBar trackBarJpegQuality;
        private Label label15;
        private Label label7;
        private TabPage tabAppearance;
        private GroupBox groupBox8;
        private CheckBox checkBoxScreenResOptimiz;
        private Label label14;
        private TextBox textBoxFrameRate;
        private Label label13;
        private Panel backGroundColor;
        private CheckBox checkBoxFullscreenMode;
        private CheckBox checkBoxImageSmoothing;
        private TabPage tabGeneral;
        private GroupBox groupBoxPresentation;
        private TextBox textBoxTitle;
        private Label label11;
        private GroupBox groupBoxExportSlides;
        private Label label12;
        private TextBox textBoxExportRange;
        private RadioButton radioButtonExportRange;
        private RadioButton radioButtonExportAll;
        private CheckBox checkBoxGenerateZip;
        private GroupBox groupBoxDimensions;
        private TextBox textBoxScale;
        private TextBox textBoxHeight;
        private TextBox textBoxWidth;
        private Label label10;
        private Label label9;
        private Label label8;
        private GroupBox groupBox2;
        private Label label4;
        private Label label3;
        private TabControl tabControl;
        private Button buttonBrowseOutput;
        private Label label30;
        private Label label29;
        private Label label28;
        private ComboBox comboBoxScreenResolution;
        private Label labelAudioBitrate;
        private Label labelVideoBitrate;
        private Label labelGifQuality;
        private Label labelJpegQuality;
        private Label labelCpuLimit;
        private GroupBox groupBox5;
        private RadioButton radioButtonLossyGifCompression;
        private RadioButton radioButtonLosslessGifCompression;
        private RadioButton radioButtonSmartImageCompression;
        private RadioButton radioButtonLossyImageCompression;
        private RadioButton radioButtonLosslessImageCompression;
        private Label label5;
        private GroupBox groupBox15;
        private Label labelAutoStepTime;
        private GroupBox groupBox16;
        private GroupBox groupBox17;
        private CheckBox checkBoxEnableHyperlinks;
        private OpenFileDialog openFileDialogAudio;
        private Label label22;
        private Label label19;
        private Label label31;
        private Label label20;
        private RichTextBox richTextBoxConsoleCode;
        private RichTextBox richTextBoxSharpCode;
        private TabPage VisualBasic;
        private RichTextBox richTextBoxVisualBasicCode;
        private CheckBox checkBoxDisableMenu;
        private ComboBox comboBoxFlashVersion;
        private Label label6;
        private GroupBox groupBox3;
        private ComboBox comboBoxPlayerSkin;
        private Label label16;
        private MenuStrip menuStripSettings;
        private SaveFileDialog saveFileDialogSwf;
        private SaveFileDialog saveFileDialogXml;
        private SaveFileDialog saveFileDialogLog;
        private ToolStripMenuItem toolStripMenuSettings;
        private OpenFileDialog openFileDialogSettings;
        private SaveFileDialog saveFileDialogSettings;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem sAveAsToolStripMenuItem;
        private Button buttonExecute;
        private CheckBox checkBoxVerbose;
        private CheckBox checkBoxDisablePrinting;
        private CheckBox checkBoxGenerateXml;
        private CheckBox checkBoxLogFile;
        private CheckBox checkBoxExportVideoSeparate;
        private CheckBox checkBoxExportMoviesSeparate;
        private CheckBox checkBoxExportAudioSeparate;
        private TabPage tabPageThumbnails;
        private Label label17;
        private ComboBox comboBoxThumbFileFormat;
        private GroupBox groupBoxThumbDimensions;
        private Label label27;
        private Label label32;
        private TextBox textBoxThumbHeight;
        private TextBox textBoxThumbWidth;
        private Label label34;
        private Label label35;
        private GroupBox groupBoxThumbFile;
        private Label label25;
        private TextBox textBoxThumbPrefix;
        private Label labelThumbQuality;
        private TrackBar trackBarThumbQuality;
        private Label label33;
        private Button buttonCopyCSharp;
        private CheckBox checkBoxEventsCSharp;
        private Button buttonCopyVBNet;
        private CheckBox checkBoxEventsVBNet;
        private ToolTip toolTipVerbose;
        private CheckBox checkBoxAddPreloader;
        private CheckBox checkBoxRasterize;
        private CheckBox checkBoxGenerateExe;
        private CheckBox checkBoxAutoStart;
        private TabPage tabPagePlugins;
        private CheckBox as3ConnectorCb;
        private CheckBox jsConnectorCb;
        private CheckBox checkBoxPreserveCompleteInfo;
        private Label labelSlideMinTime;
        private TextBox textBoxSlideMinTime;
        private CheckBox checkBoxSlideUseMinTime;
        private CheckBox checkBoxSlideChangeAuto;
        private CheckBox checkBoxExportSlideBgnd;
        private Button btnActivateLicense;
        private TabPage tabProtection;
        private GroupBox groupBoxWatermarkPosition;
        private RadioButton radioButtonWatermarkPosition9;
        private RadioButton radioButtonWatermarkPosition6;
        private RadioButton radioButtonWatermarkPosition3;
        private RadioButton radioButtonWatermarkPosition8;
        private RadioButton radioButtonWatermarkPosition5;
        private RadioButton radioButtonWatermarkPosition2;
        private RadioButton radioButtonWatermarkPosition7;
        private RadioButton radioButtonWatermarkPosition4;
        private RadioButton radioButtonWatermarkPosition1;
        private GroupBox groupBox6;
        private Label labelWatermarkTransparency;
        private TextBox textBoxWatermarkWebpage;
        private CheckBox checkBoxWatermarkOpenWebpage;
        private CheckBox checkBoxWatermarkAdd;
        private Button buttonWatermarkRemove;
        private Button buttonWatermarkBrowse;
        private Label labelWatermarkCurrentTransparency;
        private Label labelWatermarkTransparent;
        private Label labelWatermarkOpaque;
        private TrackBar trackBarWatermarkTransparency;
        private Label labelWatermarkTarget;
        private ComboBox comboBoxWatermarkTarget;
        private TextBox textBoxRestrictedDomain;
        private Label label2;
        private TextBox textBoxAllowedDomain;
        private Label label40;
        private GroupBox groupBox14;
        private GroupBox groupBox7;
        private CheckBox checkBoxUsePassword;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private OpenFileDialog openFileDialogWatermark;
        private TextBox textBoxWatermarkOffsetY;
        private Label labelWatermarkOffsetY;
        private Label labelWatermarkOffsetX;
        private TextBox textBoxWatermarkOffsetX;
        private Image m_watermarkImage;
        private Rectangle m_watermarkRect;
        private bool m_watermarkImageLoaded;
        private PictureBox pictureBoxWatermark;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlashWatermark;
        private CheckBox checkBoxAdvancedSmartArtProcessing;
        private GroupBox groupBox4;
        private Label label18;
        private GroupBox groupBox18;
        private Button buttonKeysReset;
        private Button buttonKeysSave;
        private Button buttonKeysLoad;
        private OpenFileDialog openFileDialogKeys;
        private SaveFileDialog saveFileDialogKeys;
        private ComboBox comboBoxPreloader;
        private Label videoPlayerLabel;
        private ComboBox comboBoxVideoPlayer;
        private PictureBox preloaderPreviewBox;
        private FolderBrowserDialog browseFolderDialog;
        private CheckBox checkBoxResumePlayback;
        private CheckBox checkBoxSaveRasterSmartArtsAsPng;
        private GroupBox groupBox19;
        private BitmapButton buttonCalendarUntil;
        private BitmapButton buttonCalendarAfter;
        private TextBox textBoxDisplayUntil;
        private TextBox textBoxDisplayAfter;
        private CheckBox checkBoxDisplayUntil;
        private CheckBox checkBoxDisplayAfter;
        private Label labelActivation;
        private Label labelSerial;
        private Label labelName;
        private Label labelComponents2;
        private Label labelComponents3;
        private Label labelComponents1;

        #region Properties and Methods

        /// <summary>
        /// Runs once a presentation is loaded into IxteNorConverter, turning on the output, size,
        /// export and presentation controls and filling them from it. Reads of the output name,
        /// title and slide count sit in empty catch blocks. A failed read leaves that text box with
        /// its previous text, or the slide count at 0, and the rest of the setup still runs.
        /// </summary>
        private void EnablePresentationSettings()
        {
            toolStripStatusLabel.Text = Lng.Messages.SETUP_AND_CONVERT;
            textBoxOutput.Enabled = true;
            try { textBoxOutput.Text = IxteNorConverter.OutputFileName; }
            catch { }
            buttonBrowseOutput.Enabled = true;
            // Passing true here and false in DisablePresentationSettings makes the convert button
            // follow whether a presentation is open.
            EnableConvertButtonIfAllowed(true);
            groupBoxDimensions.Enabled = true;
            groupBoxThumbDimensions.Enabled = true;
            groupBoxExportSlides.Enabled = true;
            groupBoxPresentation.Enabled = true;
            groupBoxBackGroundAudio.Enabled = true;
            checkBoxGenerateXml.Enabled = true;
            checkBoxLogFile.Enabled = true;

            try { textBoxTitle.Text = IxteNorConverter.Presentation.Title; }
            catch { }

            // Width and height start at the presentation's native size, and the scale starts at
            // 100 to match them.
            textBoxWidth.Text = DataHelpers.GetString(IxteNorConverter.NativeWidth);
            textBoxHeight.Text = DataHelpers.GetString(IxteNorConverter.NativeHeight);
            textBoxScale.Text = "100";
            // The thumbnail size is reset to the native slide size on every open. The boxes below
            // are filled from ThumbParams after the int casts, so they show the values actually
            // stored.
            IxteNorConverter.ThumbParams.Width = (int)IxteNorConverter.NativeWidth;
            IxteNorConverter.ThumbParams.Height = (int)IxteNorConverter.NativeHeight;
            textBoxThumbWidth.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Width);
            textBoxThumbHeight.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Height);

            int slideCount = 0;
            try { slideCount = IxteNorConverter.Presentation.Slides.Count; }
            catch { }

            // The count is shown after Lng.ALL on the export-all radio button. For 12 slides this
            // gives " (12 slides)", and for 1 it gives " (1 slide)". A count of 0, which is also
            // what a failed read leaves, takes the singular form " (0 slide)".
            string rangeText = " (" + DataHelpers.GetString(slideCount) + " slide";
            if (slideCount > 1)
                rangeText += "s)";
            else
                rangeText += ")";

            radioButtonExportAll.Text = Lng.ALL + rangeText;
        }


        /// <summary>
        /// Reverses EnablePresentationSettings when no presentation is open: it disables the same
        /// controls, blanks the title, size and scale boxes and resets the export-all label to
        /// plain Lng.ALL. It then closes the presentation in IxteNorConverter and, as its last
        /// step, clears the generated source code panel.
        /// </summary>
        private void DisablePresentationSettings()
        {
            toolStripStatusLabel.Text = Lng.Messages.BROWSE_PRESENTATION;
            textBoxOutput.Enabled = false;
            textBoxOutput.Text = "";
            buttonBrowseOutput.Enabled = false;
            EnableConvertButtonIfAllowed(false);
            groupBoxDimensions.Enabled = false;
            groupBoxThumbDimensions.Enabled = false;
            groupBoxExportSlides.Enabled = false;
            groupBoxPresentation.Enabled = false;
            groupBoxBackGroundAudio.Enabled = false;
            checkBoxGenerateXml.Enabled = false;
            checkBoxLogFile.Enabled = false;

            textBoxTitle.Text = "";
            textBoxWidth.Text = "";
            textBoxHeight.Text = "";
            textBoxScale.Text = "";

            radioButtonExportAll.Text = Lng.ALL;

            IxteNorConverter.ClosePresentation();

            ClearSourceCodePanel();
        }
                
        /// <summary>
        /// Fills the General tab from the converter's license data and the stored zip/exe settings.
        /// The converter is cast with `as` to both _PresentationConverter and LicenseInfo. `as`
        /// yields null for an object that doesn't implement the type, so the converter must
        /// implement both for these reads to succeed.
        /// </summary>
        private void UpdateGeneralSettings()
        {
            labelName.Text = (IxteNorConverter.iSPresentationConverter as ixteNor._PresentationConverter).LicenseName;
            labelSerial.Text = (IxteNorConverter.iSPresentationConverter as ixteNor._PresentationConverter).LicenseNumber;

            var licenseInfo = IxteNorConverter.iSPresentationConverter as ixteNor.LicenseInfo;
            bool trial = licenseInfo.Trial;
            // For a trial, DaysLeft above 0 puts the count into the {DAYS} slot of the trial
            // message, and 0 or less shows the expired message. In both cases the component lines
            // are hidden or emptied.
            if (trial)
            {
                var daysLeft = licenseInfo.DaysLeft;
                if (daysLeft > 0)
                    labelActivation.Text = Lng.Messages.LICENSE_TRIAL.Replace("{DAYS}", daysLeft.ToString());
                else
                    labelActivation.Text = Lng.Messages.LICENSE_TRIAL_EXPIRED;

                labelComponents1.Visible = false;
                labelComponents2.Text = "";
                labelComponents3.Text = "";
            }
            else
            {
                // Builds one line for the AS3 components and one for the AS2 components. When both
                // components of a pair are activated, their entries are joined by four spaces, for
                // example "• PPT to Flash SDK for AS3, Player SDK for AS3    • AS3 Player Pack".
                string flashSDKComponents = "";
                if (licenseInfo.ComponentIsActivated(ixteNor.ActivatedComponents.AC_AS3_CONVERSION))
                    flashSDKComponents = "• PPT to Flash SDK for AS3, Player SDK for AS3";
                if (licenseInfo.ComponentIsActivated(ixteNor.ActivatedComponents.AC_AS3_PLAYERS))
                {
                    if (flashSDKComponents.Length > 0)
                        flashSDKComponents += "    ";
                    flashSDKComponents += "• AS3 Player Pack";
                }

                var flashSDKComponents2 = "";
                if (licenseInfo.ComponentIsActivated(ixteNor.ActivatedComponents.AC_AS2_CONVERSION))
                    flashSDKComponents2 = "• PPT to Flash SDK for AS2, Player SDK for AS2";
                if (licenseInfo.ComponentIsActivated(ixteNor.ActivatedComponents.AC_AS2_PLAYERS))
                {
                    if (flashSDKComponents2.Length > 0)
                        flashSDKComponents2 += "    ";
                    flashSDKComponents2 += "• AS2 Player Pack";
                }

                // The license counts as activated when at least one of the four components is
                // active. Otherwise the not-activated message is shown and the components heading
                // is hidden.
                var isLicenseActivated = (flashSDKComponents.Length > 0 || flashSDKComponents2.Length > 0);

                if (isLicenseActivated)
                {
                    labelComponents1.Visible = true;
                    // An activated license shows its remaining days only when DaysLeft is above 0;
                    // otherwise the message without a day count is used.
                    var daysLeft = licenseInfo.DaysLeft;
                    if (daysLeft > 0)
                        labelActivation.Text = Lng.Messages.LICENSE_ACTIVATED_VALID.Replace("{DAYS}", daysLeft.ToString());
                    else
                        labelActivation.Text = Lng.Messages.LICENSE_ACTIVATED;

                }
                else
                {
                    labelActivation.Text = Lng.Messages.LICENSE_NOT_ACTIVATED;
                    labelComponents1.Visible = false;
                }
                // When there is no AS3 line, the AS2 line moves up into labelComponents2 and
                // labelComponents3 is emptied, so no blank line appears above it. For example,
                // with only AS2 conversion active, labelComponents2 shows the AS2 SDK line and
                // labelComponents3 is "".
                if (flashSDKComponents.Length > 0)
                {
                    labelComponents2.Text = flashSDKComponents;
                    labelComponents3.Text = flashSDKComponents2;
                }
                else
                {
                    labelComponents2.Text = flashSDKComponents2;
                    labelComponents3.Text = "";
                }
            }

            checkBoxGenerateZip.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.ZipOutput);
            checkBoxGenerateExe.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.GenerateExe);

            // The skin list is rebuilt first, and OnSkinChanged then runs against the new list.
            GenerateAvailableSkinsList();
            OnSkinChanged();
        } // UpdateGeneralSettings

        /// <summary>
        /// Loads the Appearance tab from IxteNorConverter.Settings.Appearance and finishes by
        /// rebuilding the preloader list.
        /// </summary>
        private void UpdateAppearanceSettings()
        {
            uint color = IxteNorConverter.Settings.Appearance.BackgroundColor;
            // The stored color keeps red in the low byte, green in the next and blue in the third,
            // with alpha forced to 255. For example, 0x00FF8000 gives R=0x00, G=0x80 and B=0xFF.
            backGroundColor.BackColor = Color.FromArgb(255, (int)color & 0xff, (int)(color >> 8) & 0xff, (int)(color >> 16) & 0xff);
            checkBoxScreenResOptimiz.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.OptimizeImagesForScreenResolution);
            // The resolution combo is enabled only while optimization is checked. It is set only
            // in that case, to the first index whose Constants.ScreenResWidth entry equals the
            // stored width. With no match, the previous selection stays.
            comboBoxScreenResolution.Enabled = checkBoxScreenResOptimiz.Checked;
            if (comboBoxScreenResolution.Enabled)
            {
                int screenWidth = DataHelpers.GetInt(IxteNorConverter.Settings.Appearance.ScreenWidth);
                for (int i = 0; i < Constants.ScreenResWidth.Length; ++i)
                    if (screenWidth == Constants.ScreenResWidth[i])
                    {
                        comboBoxScreenResolution.SelectedIndex = i;
                        break;
                    }
            }

            checkBoxImageSmoothing.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.SmoothImages);
            checkBoxFullscreenMode.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.FullScreen);
            textBoxFrameRate.Text = DataHelpers.GetString(IxteNorConverter.Settings.Appearance.FrameRate);
            checkBoxDisableMenu.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.DisableMenu);
            checkBoxDisablePrinting.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.DisablePrinting);
            checkBoxAddPreloader.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.AddPreloader);
            checkBoxExportSlideBgnd.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.ExportSlideBackground);
            // This must come after checkBoxAddPreloader is set above, because UpdatePreloaders
            // uses that checkbox to decide whether the preloader combo is enabled.
            UpdatePreloaders();
        }


        /// <summary>
        /// Rebuilds the preloader combo from the converter's Preloaders collection and selects the
        /// entry whose Id matches the stored PreloaderId. In every case it ends by calling
        /// updatePreloaderImage.
        /// </summary>
        private void UpdatePreloaders()
        {
            comboBoxPreloader.Items.Clear();


            var preloaders = IxteNorConverter.iSPresentationConverter.Preloaders;
            // With no preloaders, the combo stays empty and disabled, and the add-preloader
            // checkbox is forced off and disabled so it can't be turned on.
            if (preloaders.Count == 0)
            {
                comboBoxPreloader.Enabled = false;
                checkBoxAddPreloader.Checked = false;
                checkBoxAddPreloader.Enabled = false;
            }
            else
            {
                comboBoxPreloader.Items.Add(Constants.Strings.DEFAULT_PRELOADER);
                // The stored id is read before SelectedIndex is set to the default entry and
                // written back afterwards. This keeps the saved id whatever the combo's selection
                // change does to the setting, so the loop can still match it.
                var id = DataHelpers.GetString(IxteNorConverter.Settings.Appearance.PreloaderId);
                comboBoxPreloader.SelectedIndex = 0;
                IxteNorConverter.Settings.Appearance.PreloaderId = id;

                bool found = false;

                foreach (ixteNor.Preloader preloader in preloaders)
                {
                    comboBoxPreloader.Items.Add(preloader.Name);

                    // The default entry sits at combo index 0, so the preloader just added is item
                    // Items.Count - 1, and that is also its place in the collection, which counts
                    // from 1 (as Preloaders[1] in updatePreloaderImage does).
                    if (preloaders[comboBoxPreloader.Items.Count - 1].Id == DataHelpers.GetString(IxteNorConverter.Settings.Appearance.PreloaderId))
                    {
                        comboBoxPreloader.SelectedIndex = comboBoxPreloader.Items.Count - 1;
                        found = true;

                    }
                }

                // An id that matches no preloader is cleared to "", which leaves the default entry
                // at index 0 selected.
                if (found == false)
                    IxteNorConverter.Settings.Appearance.PreloaderId = "";

                // When preloaders exist, the combo is usable only while the add-preloader checkbox
                // is checked.
                comboBoxPreloader.Enabled = checkBoxAddPreloader.Checked;
            }
            updatePreloaderImage();
        }

        /// <summary>
        /// Loads the Media tab from IxteNorConverter.Settings.Media. The stored ImageQuality and
        /// JpegImageQuality pick the compression radio button, GifImageQuality picks the GIF mode,
        /// and AudioBitrate of 0 means keep the original quality. The bitrate sliders snap to their
        /// tables, and the export options come after them.
        /// </summary>
        private void UpdateMediaSettings()
        {
            // Picture compression
            if (IxteNorConverter.Settings.Media.ImageQuality == 0 && IxteNorConverter.Settings.Media.JpegImageQuality == 0)
            {
                radioButtonLosslessImageCompression.Checked = true;
                trackBarJpegQuality.Enabled = false;
                labelJpegQuality.Enabled = false;
            }
            else if (IxteNorConverter.Settings.Media.ImageQuality == 0 && IxteNorConverter.Settings.Media.JpegImageQuality > 0)
            {
                radioButtonSmartImageCompression.Checked = true;
                trackBarJpegQuality.Enabled = true;
                labelJpegQuality.Enabled = true;
                // TrackBar.Value throws ArgumentOutOfRangeException outside the slider's
                // Minimum..Maximum, so stored JPEG quality values must lie within that range.
                trackBarJpegQuality.Value = DataHelpers.GetInt(IxteNorConverter.Settings.Media.JpegImageQuality);
                labelJpegQuality.Text = DataHelpers.GetString(IxteNorConverter.Settings.Media.JpegImageQuality);
            }
            else if (IxteNorConverter.Settings.Media.ImageQuality > 0 && IxteNorConverter.Settings.Media.JpegImageQuality > 0)
            {
                radioButtonLossyImageCompression.Checked = true;
                trackBarJpegQuality.Enabled = true;
                labelJpegQuality.Enabled = true;
                trackBarJpegQuality.Value = DataHelpers.GetInt(IxteNorConverter.Settings.Media.JpegImageQuality);
                labelJpegQuality.Text = DataHelpers.GetString(IxteNorConverter.Settings.Media.JpegImageQuality);
            }

            // A GIF quality of 0 means lossless and disables the slider. Any other value selects
            // lossy, moves the slider to that value and shows it in the label.
            if (IxteNorConverter.Settings.Media.GifImageQuality == 0)
            {
                radioButtonLosslessGifCompression.Checked = true;
                trackBarGifQuality.Enabled = false;
                labelGifQuality.Enabled = false;
            }
            else
            {
                radioButtonLossyGifCompression.Checked = true;
                trackBarGifQuality.Enabled = true;
                labelGifQuality.Enabled = true;
                trackBarGifQuality.Value = DataHelpers.GetInt(IxteNorConverter.Settings.Media.GifImageQuality);
                labelGifQuality.Text = DataHelpers.GetString(trackBarGifQuality.Value);
            }

            // Audio export settings
            if (IxteNorConverter.Settings.Media.AudioBitrate == 0)
            {
                checkBoxKeepOriginalAudioQuality.Checked = true;
                trackBarAudioBitrate.Enabled = false;
                labelAudioBitrate.Enabled = false;
                
            }
            else
            {
                // The bitrate is saved before the keep-original checkbox is unchecked and written
                // back afterwards. This keeps the stored value whatever that checkbox's change
                // handler writes, so UpdateAudioBitrateLabel snaps to the saved rate.
                var audioBitrate = IxteNorConverter.Settings.Media.AudioBitrate;
                checkBoxKeepOriginalAudioQuality.Checked = false;
                IxteNorConverter.Settings.Media.AudioBitrate = audioBitrate;
                trackBarAudioBitrate.Enabled = true;
                labelAudioBitrate.Enabled = true;
                UpdateAudioBitrateLabel();
                
            }
            // The video slider is updated on every call, unlike the audio slider, which is updated
            // only when a bitrate is set.
            UpdateVideoBitrateLabel();



            checkBoxExportAudio.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.ExportAudio);
            checkBoxExportVideo.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.ExportVideo);
            checkBoxExportMovies.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.ExportEmbeddedFlash);

            // Each store-separately checkbox is usable only while its export checkbox is checked.
            // Its checked state is still loaded from settings when it is disabled.
            checkBoxExportAudioSeparate.Enabled = checkBoxExportAudio.Checked;
            checkBoxExportVideoSeparate.Enabled = checkBoxExportVideo.Checked;
            checkBoxExportMoviesSeparate.Enabled = checkBoxExportMovies.Checked;

            checkBoxExportAudioSeparate.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.StoreAudioExternally);
            checkBoxExportVideoSeparate.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.StoreVideoExternally);
            checkBoxExportMoviesSeparate.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.StoreFlashExternally);

            checkBoxRasterize.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.RasterizeChartsAndGraphs);

            checkBoxAdvancedSmartArtProcessing.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing);
            checkBoxSaveRasterSmartArtsAsPng.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.SaveSmartArtObjectsAsPNG);

            // The video player choice applies only while video export is checked.
            comboBoxVideoPlayer.Enabled = checkBoxExportVideo.Checked;

            var videoPlayerType = IxteNorConverter.Settings.Media.VideoPlayerType;
            // VPT_NONE maps to combo index 0 and VPT_STANDARD_PLAYER to index 1. Any other enum
            // value also falls back to index 0.
            int index = 0;
            switch (videoPlayerType)
            {
                case ixteNor.VideoPlayerTypeEnum.VPT_NONE:
                    index = 0;
                    break;
                case ixteNor.VideoPlayerTypeEnum.VPT_STANDARD_PLAYER:
                    index = 1;
                    break;
            }
            comboBoxVideoPlayer.SelectedIndex = index;
        }

        /// <summary>
        /// Moves the video bitrate slider to the first index in Constants.VideoBitrates whose entry
        /// is at least the stored bitrate, and shows that entry followed by Lng.LABEL_KBPS. For
        /// example, with entries 64, 128, 256 and a stored 100, the slider goes to index 1 and the
        /// label reads 128. A bitrate above every entry changes neither control.
        /// </summary>
        private void UpdateVideoBitrateLabel()
        {
            int bitrate = DataHelpers.GetInt(IxteNorConverter.Settings.Media.VideoBitrate);
            for (int i = 0; i < Constants.VideoBitrates.Length; ++i)
                if (Constants.VideoBitrates[i] >= bitrate)
                {
                    trackBarVideoBitrate.Value = i;
                    labelVideoBitrate.Text = String.Format("{0} {1}", Constants.VideoBitrates[i], Lng.LABEL_KBPS);
                    break;
                }
        }

        /// <summary>
        /// Works like UpdateVideoBitrateLabel but uses Constants.AudioBitrates and the audio
        /// slider. The slider index is the table index, so the slider's range must cover every
        /// index the loop can select.
        /// </summary>
        private void UpdateAudioBitrateLabel()
        {
            int bitrate = DataHelpers.GetInt(IxteNorConverter.Settings.Media.AudioBitrate);
            for (int i = 0; i < Constants.AudioBitrates.Length; ++i)
                if (Constants.AudioBitrates[i] >= bitrate)
                {
                    trackBarAudioBitrate.Value = i;
                    labelAudioBitrate.Text = String.Format("{0} {1}", Constants.AudioBitrates[i], Lng.LABEL_KBPS);
                    break;
                }
        }
        #endregion

    }
}
