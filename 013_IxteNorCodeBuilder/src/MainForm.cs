/*
 * Part of the main window class: it copies values from the shared IxteNorConverter state into the
 * form's controls and switches groups of controls on or off. EnablePresentationSettings and
 * DisablePresentationSettings are a pair for an opened or closed presentation. The first fills the
 * output name, title, native size, thumbnail size and slide count. The second clears those fields,
 * closes the presentation and empties the generated source panel. The Update*Settings methods each
 * read one settings section (license and general, appearance, media) and set checkboxes, combos,
 * trackbars and labels to match, with helpers for the preloader combo and the bitrate labels. Data
 * flows mostly from converter to controls; the thumbnail size and the preloader id are written
 * back into the converter's settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using ixteNor;

namespace IxteNor.CodeBuilder
{
  public partial class MainForm : Form
  {
    #region Fields

    private bool _convertButtonEnabled;
    private SplashForm _splashForm;
    private iSConverter _fsConverter;
    private ProgressForm _progressForm;
    private WMPLib.WindowsMediaPlayerClass _wmplayer;
    private string _settingsFileName;
    private bool _nonNumericEntered;
    private bool _soundPlaying;
    private bool _handleCreated;
    private object _restrictionStartTime;
    private object _restrictionEndTime;
    private FormWithCalendar _calendarForm;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl tabControlSourceGenearator;
    private System.Windows.Forms.TabPage Console;
    private System.Windows.Forms.TabPage CSharp;
    private System.Windows.Forms.OpenFileDialog openFileDialogPpt;
    private System.Windows.Forms.StatusStrip statusStripSettings;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
    private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarConversion;
    private System.Windows.Forms.ColorDialog colorDialogBackground;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBoxFileName;
    private System.Windows.Forms.Button buttonBrowse;
    private System.Windows.Forms.TextBox textBoxOutput;
    private System.Windows.Forms.Button buttonConvert;
    private System.Windows.Forms.GroupBox groupBoxConversionFormat;
    private System.Windows.Forms.RadioButton radioButtonSolidFlash;
    private System.Windows.Forms.RadioButton radioButtonThumbnails;
    private System.Windows.Forms.RadioButton radioButtonScanPresentation;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radioButtonStandaloneSlides;
    private System.Windows.Forms.RadioButton radioButtonCompoudSlides;
    private System.Windows.Forms.TabPage tabMiscrellaneous;
    private System.Windows.Forms.Button buttonXmlFileBrowse;
    private System.Windows.Forms.TextBox textBoxXmlFileName;
    private System.Windows.Forms.GroupBox groupBoxBackGroundAudio;
    private System.Windows.Forms.Button buttonAudioPlayStop;
    private System.Windows.Forms.CheckBox checkBoxAudioLoop;
    private System.Windows.Forms.Button buttonAudioRemove;
    private System.Windows.Forms.Button buttonAudioBrowse;
    private System.Windows.Forms.TextBox textBoxAudioFile;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Button buttonLogFileBrowse;
    private System.Windows.Forms.TextBox textBoxLogFileName;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.TrackBar trackBarCpuLimit;
    private System.Windows.Forms.TabPage tabNavigation;
    private System.Windows.Forms.CheckBox checkBoxLoop;
    private System.Windows.Forms.CheckBox checkBoxEnableTransition;
    private System.Windows.Forms.CheckBox checkBoxEnableAnimation;
    private System.Windows.Forms.TextBox textBoxAutoStepTime;
    private System.Windows.Forms.CheckBox checkBoxAutoStep;
    private System.Windows.Forms.CheckBox checkBoxEnableKeyboardNavigation;
    private System.Windows.Forms.ComboBox comboBoxHyperlinksTargets;
    private System.Windows.Forms.Label labelHyperlinksTargets;
    private System.Windows.Forms.GroupBox groupBox13;
    private System.Windows.Forms.RadioButton radioButtonNextSlide;
    private System.Windows.Forms.RadioButton radioButtonNextStep;
    private System.Windows.Forms.CheckBox checkBoxAdvanveMouseClick;
    private System.Windows.Forms.TabPage tabMedia;
    private System.Windows.Forms.GroupBox groupBox12;
    private System.Windows.Forms.CheckBox checkBoxKeepOriginalAudioQuality;
    private System.Windows.Forms.TrackBar trackBarAudioBitrate;
    private System.Windows.Forms.GroupBox groupBox11;
    private System.Windows.Forms.CheckBox checkBoxExportAudio;
    private System.Windows.Forms.CheckBox checkBoxExportVideo;
    private System.Windows.Forms.CheckBox checkBoxExportMovies;
    private System.Windows.Forms.GroupBox groupBox10;
    private System.Windows.Forms.TrackBar trackBarVideoBitrate;
    private System.Windows.Forms.GroupBox groupBox9;
    private System.Windows.Forms.TrackBar trackBarGifQuality;
    private System.Windows.Forms.TrackBar trackBarJpegQuality;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TabPage tabAppearance;
    private System.Windows.Forms.GroupBox groupBox8;
    private System.Windows.Forms.CheckBox checkBoxScreenResOptimiz;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TextBox textBoxFrameRate;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Panel backGroundColor;
    private System.Windows.Forms.CheckBox checkBoxFullscreenMode;
    private System.Windows.Forms.CheckBox checkBoxImageSmoothing;
    private System.Windows.Forms.TabPage tabGeneral;
    private System.Windows.Forms.GroupBox groupBoxPresentation;
    private System.Windows.Forms.TextBox textBoxTitle;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.GroupBox groupBoxExportSlides;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox textBoxExportRange;
    private System.Windows.Forms.RadioButton radioButtonExportRange;
    private System.Windows.Forms.RadioButton radioButtonExportAll;
    private System.Windows.Forms.CheckBox checkBoxGenerateZip;
    private System.Windows.Forms.GroupBox groupBoxDimensions;
    private System.Windows.Forms.TextBox textBoxScale;
    private System.Windows.Forms.TextBox textBoxHeight;
    private System.Windows.Forms.TextBox textBoxWidth;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.Button buttonBrowseOutput;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.ComboBox comboBoxScreenResolution;
    private System.Windows.Forms.Label labelAudioBitrate;
    private System.Windows.Forms.Label labelVideoBitrate;
    private System.Windows.Forms.Label labelGifQuality;
    private System.Windows.Forms.Label labelJpegQuality;
    private System.Windows.Forms.Label labelCpuLimit;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.RadioButton radioButtonLossyGifCompression;
    private System.Windows.Forms.RadioButton radioButtonLosslessGifCompression;
    private System.Windows.Forms.RadioButton radioButtonSmartImageCompression;
    private System.Windows.Forms.RadioButton radioButtonLossyImageCompression;
    private System.Windows.Forms.RadioButton radioButtonLosslessImageCompression;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.GroupBox groupBox15;
    private System.Windows.Forms.Label labelAutoStepTime;
    private System.Windows.Forms.GroupBox groupBox16;
    private System.Windows.Forms.GroupBox groupBox17;
    private System.Windows.Forms.CheckBox checkBoxEnableHyperlinks;
    private System.Windows.Forms.OpenFileDialog openFileDialogAudio;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.RichTextBox richTextBoxConsoleCode;
    private System.Windows.Forms.RichTextBox richTextBoxSharpCode;
    private System.Windows.Forms.TabPage VisualBasic;
    private System.Windows.Forms.RichTextBox richTextBoxVisualBasicCode;
    private System.Windows.Forms.CheckBox checkBoxDisableMenu;
    private System.Windows.Forms.ComboBox comboBoxFlashVersion;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.ComboBox comboBoxPlayerSkin;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.MenuStrip menuStripSettings;
    private System.Windows.Forms.SaveFileDialog saveFileDialogSwf;
    private System.Windows.Forms.SaveFileDialog saveFileDialogXml;
    private System.Windows.Forms.SaveFileDialog saveFileDialogLog;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuSettings;
    private System.Windows.Forms.OpenFileDialog openFileDialogSettings;
    private System.Windows.Forms.SaveFileDialog saveFileDialogSettings;
    private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sAveAsToolStripMenuItem;
    private System.Windows.Forms.Button buttonExecute;
    private System.Windows.Forms.CheckBox checkBoxVerbose;
    private System.Windows.Forms.CheckBox checkBoxDisablePrinting;
    private System.Windows.Forms.CheckBox checkBoxGenerateXml;
    private System.Windows.Forms.CheckBox checkBoxLogFile;
    private System.Windows.Forms.CheckBox checkBoxExportVideoSeparate;
    private System.Windows.Forms.CheckBox checkBoxExportMoviesSeparate;
    private System.Windows.Forms.CheckBox checkBoxExportAudioSeparate;
    private System.Windows.Forms.TabPage tabPageThumbnails;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.ComboBox comboBoxThumbFileFormat;
    private System.Windows.Forms.GroupBox groupBoxThumbDimensions;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.TextBox textBoxThumbHeight;
    private System.Windows.Forms.TextBox textBoxThumbWidth;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.GroupBox groupBoxThumbFile;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.TextBox textBoxThumbPrefix;
    private System.Windows.Forms.Label labelThumbQuality;
    private System.Windows.Forms.TrackBar trackBarThumbQuality;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.Button buttonCopyCSharp;
    private System.Windows.Forms.CheckBox checkBoxEventsCSharp;
    private System.Windows.Forms.Button buttonCopyVBNet;
    private System.Windows.Forms.CheckBox checkBoxEventsVBNet;
    private System.Windows.Forms.ToolTip toolTipVerbose;
    private System.Windows.Forms.CheckBox checkBoxAddPreloader;
    private System.Windows.Forms.CheckBox checkBoxRasterize;
    private System.Windows.Forms.CheckBox checkBoxGenerateExe;
    private System.Windows.Forms.CheckBox checkBoxAutoStart;
    private System.Windows.Forms.TabPage tabPagePlugins;
    private System.Windows.Forms.CheckBox jsConnectorCb;
    private System.Windows.Forms.CheckBox checkBoxPreserveCompleteInfo;
    private System.Windows.Forms.Label labelSlideMinTime;
    private System.Windows.Forms.TextBox textBoxSlideMinTime;
    private System.Windows.Forms.CheckBox checkBoxSlideUseMinTime;
    private System.Windows.Forms.CheckBox checkBoxSlideChangeAuto;
    private System.Windows.Forms.CheckBox checkBoxExportSlideBgnd;
    private System.Windows.Forms.Button btnActivateLicense;
    private System.Windows.Forms.TabPage tabProtection;
    private System.Windows.Forms.GroupBox groupBoxWatermarkPosition;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition9;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition6;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition3;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition8;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition5;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition2;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition7;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition4;
    private System.Windows.Forms.RadioButton radioButtonWatermarkPosition1;
    private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.Label labelWatermarkTransparency;
    private System.Windows.Forms.TextBox textBoxWatermarkWebpage;
    private System.Windows.Forms.CheckBox checkBoxWatermarkOpenWebpage;
    private System.Windows.Forms.CheckBox checkBoxWatermarkAdd;
    private System.Windows.Forms.Button buttonWatermarkRemove;
    private System.Windows.Forms.Button buttonWatermarkBrowse;
    private System.Windows.Forms.Label labelWatermarkCurrentTransparency;
    private System.Windows.Forms.Label labelWatermarkTransparent;
    private System.Windows.Forms.Label labelWatermarkOpaque;
    private System.Windows.Forms.TrackBar trackBarWatermarkTransparency;
    private System.Windows.Forms.Label labelWatermarkTarget;
    private System.Windows.Forms.ComboBox comboBoxWatermarkTarget;
    private System.Windows.Forms.TextBox textBoxRestrictedDomain;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxAllowedDomain;
    private System.Windows.Forms.Label label40;
    private System.Windows.Forms.GroupBox groupBox14;
    private System.Windows.Forms.GroupBox groupBox7;
    private System.Windows.Forms.CheckBox checkBoxUsePassword;
    private System.Windows.Forms.Label labelPassword;
    private System.Windows.Forms.TextBox textBoxPassword;
    private System.Windows.Forms.OpenFileDialog openFileDialogWatermark;
    private System.Windows.Forms.TextBox textBoxWatermarkOffsetY;
    private System.Windows.Forms.Label labelWatermarkOffsetY;
    private System.Windows.Forms.Label labelWatermarkOffsetX;
    private System.Windows.Forms.TextBox textBoxWatermarkOffsetX;
    private System.Drawing.Image m_watermarkImage;
    private System.Drawing.Rectangle m_watermarkRect;
    private bool m_watermarkImageLoaded;
    private System.Windows.Forms.PictureBox pictureBoxWatermark;
    private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlashWatermark;
    private System.Windows.Forms.CheckBox checkBoxAdvancedSmartArtProcessing;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.GroupBox groupBox18;
    private System.Windows.Forms.Button buttonKeysReset;
    private System.Windows.Forms.Button buttonKeysSave;
    private System.Windows.Forms.Button buttonKeysLoad;
    private System.Windows.Forms.OpenFileDialog openFileDialogKeys;
    private System.Windows.Forms.SaveFileDialog saveFileDialogKeys;
    private System.Windows.Forms.ComboBox comboBoxPreloader;
    private System.Windows.Forms.Label videoPlayerLabel;
    private System.Windows.Forms.ComboBox comboBoxVideoPlayer;
    private System.Windows.Forms.PictureBox preloaderPreviewBox;
    private System.Windows.Forms.FolderBrowserDialog browseFolderDialog;
    private System.Windows.Forms.CheckBox checkBoxResumePlayback;
    private System.Windows.Forms.CheckBox checkBoxSaveRasterSmartArtsAsPng;
    private System.Windows.Forms.GroupBox groupBox19;
    private BitmapButton buttonCalendarUntil;
    private BitmapButton buttonCalendarAfter;
    private System.Windows.Forms.TextBox textBoxDisplayUntil;
    private System.Windows.Forms.TextBox textBoxDisplayAfter;
    private System.Windows.Forms.CheckBox checkBoxDisplayUntil;
    private System.Windows.Forms.CheckBox checkBoxDisplayAfter;
    private System.Windows.Forms.Label labelActivation;
    private System.Windows.Forms.Label labelSerial;
    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.Label labelComponents2;
    private System.Windows.Forms.Label labelComponents3;
    private System.Windows.Forms.Label labelComponents1;

    #endregion

    #region Methods

	  /// <summary>
	  /// Enables the presentation settings.
	  /// </summary>
    private void EnablePresentationSettings()
    {
      // The status text and every Enabled flag set here are set back by
      // DisablePresentationSettings, so a new control added to one method usually belongs in the
      // other too.
      toolStripStatusLabel.Text = Lng.Messages.SETUP_AND_CONVERT;
      textBoxOutput.Enabled = true;

      try
      {
        // Any exception while reading the output name is swallowed, so the textbox keeps whatever
        // text it had and enabling carries on.
        textBoxOutput.Text = IxteNorConverter.OutputFileName;
      }
      catch
      {
      }

      buttonBrowseOutput.Enabled = true;
      // The button goes through EnableConvertButtonIfAllowed instead of setting
      // buttonConvert.Enabled directly; the disable path calls the same method with false.
      EnableConvertButtonIfAllowed(true);

      groupBoxDimensions.Enabled = true;
      groupBoxThumbDimensions.Enabled = true;
      groupBoxExportSlides.Enabled = true;
      groupBoxPresentation.Enabled = true;
      groupBoxBackGroundAudio.Enabled = true;
      checkBoxGenerateXml.Enabled = true;
      checkBoxLogFile.Enabled = true;
      try
      {
        // The title read is guarded like the output name; if it throws, textBoxTitle keeps its
        // previous text, which is empty after DisablePresentationSettings.
        textBoxTitle.Text = IxteNorConverter.Presentation.Title;
      }
      catch
      {
      }

      // Width and height start at the presentation's native size and the scale box is reset to 100
      // on every enable.
      textBoxWidth.Text = DataHelpers.GetString(IxteNorConverter.NativeWidth);
      textBoxHeight.Text = DataHelpers.GetString(IxteNorConverter.NativeHeight);
      textBoxScale.Text = "100";
      // The thumbnail parameters are overwritten with the native size each time a presentation is
      // enabled, replacing any earlier thumbnail size. The int cast drops any fractional part.
      IxteNorConverter.ThumbParams.Width = (int)IxteNorConverter.NativeWidth;
      IxteNorConverter.ThumbParams.Height = (int)IxteNorConverter.NativeHeight;
      textBoxThumbWidth.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Width);
      textBoxThumbHeight.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Height);
      // Starts at 0 so that a failed read of the slide collection still yields a usable count for
      // the label below.
      int l_SlideCount = 0;

      try
      {
        l_SlideCount = IxteNorConverter.Presentation.Slides.Count;
      }
      catch
      {
      }

      // Trace of the suffix: 12 slides gives " (12 slides)", 1 gives " (1 slide)", and 0 or a
      // failed read gives " (0 slide)", because only counts above 1 take the plural ending.
      String l_CountString = " (" + DataHelpers.GetString(l_SlideCount) + " slide";
      if (l_SlideCount > 1)
      {
        l_CountString += "s)";
      }
      else
      {
        l_CountString += ")";
      }

      // The localized "all" text gets the count suffix here. DisablePresentationSettings later
      // restores the bare Lng.ALL text.
      radioButtonExportAll.Text = Lng.ALL + l_CountString;
    }

	  /// <summary>
	  /// Disables the presentation settings.
	  /// </summary>
    private void DisablePresentationSettings()
    {
      // Mirrors EnablePresentationSettings: the same controls are disabled and the text fields are
      // emptied. textBoxThumbWidth and textBoxThumbHeight are left as they are.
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

      // The presentation is closed only after the controls have been disabled and cleared. The
      // source code panel is emptied last.
      IxteNorConverter.ClosePresentation();
      ClearSourceCodePanel();
    }

	  /// <summary>
	  /// Updates the general settings.
	  /// </summary>
    private void UpdateGeneralSettings()
    {
      // The license name and number come from casting the converter object to
      // _PresentationConverter. The next cast views the same object as LicenseInfo for the trial
      // and component checks.
      labelName.Text = ((ixteNor._PresentationConverter)IxteNorConverter.iSPresentationConverter).LicenseName;
      labelSerial.Text = ((ixteNor._PresentationConverter)IxteNorConverter.iSPresentationConverter).LicenseNumber;
      
      LicenseInfo convInfo = (LicenseInfo)IxteNorConverter.iSPresentationConverter;

      // A trial license shows either the days left, substituted into the {DAYS} placeholder (5
      // days left gives "5"), or the expired message when DaysLeft is 0 or less. Component details
      // are hidden or emptied in both trial cases.
      if (convInfo.Trial)
      {
        var l_trialDaysLeft = convInfo.DaysLeft;

        if (l_trialDaysLeft > 0)
        {
          labelActivation.Text = Lng.Messages.LICENSE_TRIAL.Replace("{DAYS}", l_trialDaysLeft.ToString());
        }
        else
        {
          labelActivation.Text = Lng.Messages.LICENSE_TRIAL_EXPIRED;
        }
        labelComponents1.Visible = false;
        labelComponents2.Text = "";
        labelComponents3.Text = "";
      }
      else
      {
        // Each of the two strings holds at most two bullet items: the conversion item first, then
        // the player pack item. When both are active they are joined by four spaces; when only the
        // player pack is active it stands alone.
        var l_flashAs3Components = "";
        if (convInfo.ComponentIsActivated(ActivatedComponents.AC_AS3_CONVERSION))
        {
          l_flashAs3Components = "• PPT to Flash SDK for AS3, Player SDK for AS3";

        }
        if (convInfo.ComponentIsActivated(ActivatedComponents.AC_AS3_PLAYERS))
        {
          if (l_flashAs3Components.Length > 0) l_flashAs3Components += "    ";
          l_flashAs3Components += "• AS3 Player Pack";

        }
        var l_flashAs2Components = "";
        if (convInfo.ComponentIsActivated(ActivatedComponents.AC_AS2_CONVERSION))
        {
          l_flashAs2Components = "• PPT to Flash SDK for AS2, Player SDK for AS2";
        }
        if (convInfo.ComponentIsActivated(ActivatedComponents.AC_AS2_PLAYERS))
        {
          if (l_flashAs2Components.Length > 0) l_flashAs2Components += "    ";
          l_flashAs2Components += "• AS2 Player Pack";

        }
        // Despite its name, this is true when at least one of the four components is active, not
        // only when all of them are.
        var l_allActivated = (l_flashAs3Components.Length > 0) || (l_flashAs2Components.Length > 0);
        if (l_allActivated)
        {
          labelComponents1.Visible = true;
          // An activated license shows the days-left message when DaysLeft is positive. Otherwise
          // it shows the plain activated message with no count.
          var l_daysLeft = convInfo.DaysLeft;
          if (l_daysLeft > 0)
          {
            labelActivation.Text = Lng.Messages.LICENSE_ACTIVATED_VALID.Replace("{DAYS}", l_daysLeft.ToString());
          }
          else
          {
            labelActivation.Text = Lng.Messages.LICENSE_ACTIVATED;
          }
        }
        else
        {
          labelActivation.Text = Lng.Messages.LICENSE_NOT_ACTIVATED;
          labelComponents1.Visible = false;
        }

        // The AS3 line goes in labelComponents2 and the AS2 line in labelComponents3. When no AS3
        // component is active, the AS2 line moves up to labelComponents2 and labelComponents3 is
        // cleared, so the first line is never blank while the second has text.
        if (l_flashAs3Components.Length > 0)
        {
          labelComponents2.Text = l_flashAs3Components;
          labelComponents3.Text = l_flashAs2Components;
        }
        else
        {
          labelComponents2.Text = l_flashAs2Components;
          labelComponents3.Text = "";
        }
      }

      // These two checkboxes are loaded from the converter settings on every update, both for
      // trial and for activated licenses.
      checkBoxGenerateZip.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.ZipOutput);
	    checkBoxGenerateExe.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.GenerateExe);

			// The skin list is rebuilt first, so OnSkinChanged runs against the freshly generated
			// list.
			GenerateAvailableSkinsList();
			OnSkinChanged();
    }

	  /// <summary>
	  /// Updates the appearance settings.
	  /// </summary>
    private void UpdateAppearanceSettings()
    {
      // The stored color keeps red in the lowest byte, green in the next byte and blue in the
      // third. The top byte is ignored and alpha is forced to 255. Example: 0x00FF8000 gives red
      // 0x00, green 0x80 and blue 0xFF.
      UInt32 l_color = IxteNorConverter.Settings.Appearance.BackgroundColor;
      Color l_clr = Color.FromArgb(255, (int)(l_color & 255), (int)((l_color >> 8) & 255), (int)((l_color >> 16) & 255));
      backGroundColor.BackColor = l_clr;

	    checkBoxScreenResOptimiz.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.OptimizeImagesForScreenResolution);
      // The resolution combo can be used only when screen-resolution optimisation is checked, and
      // its selection is loaded only in that case.
      comboBoxScreenResolution.Enabled = checkBoxScreenResOptimiz.Checked;
      if (comboBoxScreenResolution.Enabled)
      {
        // Only the stored width is matched, and the match index in Constants.ScreenResWidth is
        // used directly as the combo index, so the combo items must follow the same order as that
        // array. If no width matches, SelectedIndex keeps its previous value.
        var l_Width = DataHelpers.GetInt(IxteNorConverter.Settings.Appearance.ScreenWidth);
        for (int i = 0; i < Constants.ScreenResWidth.Length; i++)
        {
          if (l_Width == Constants.ScreenResWidth[i])
          {
            comboBoxScreenResolution.SelectedIndex = i;
            break;
          }
        }
      }

      checkBoxImageSmoothing.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.SmoothImages);
	    checkBoxFullscreenMode.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.FullScreen);
      textBoxFrameRate.Text = DataHelpers.GetString(IxteNorConverter.Settings.Appearance.FrameRate);
      checkBoxDisableMenu.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.DisableMenu);
	    checkBoxDisablePrinting.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.DisablePrinting);
      checkBoxAddPreloader.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.AddPreloader);
      checkBoxExportSlideBgnd.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.ExportSlideBackground);

      // This runs after checkBoxAddPreloader has been loaded from settings, because
      // UpdatePreloaders uses that checkbox to enable the preloader combo and may force it off.
      UpdatePreloaders();
    }

    /// <summary>
    /// Rebuilds the preloader combo from the converter's preloader collection, with the default
    /// preloader entry at index 0 and the collection's names after it. It selects the entry whose
    /// Id equals the saved PreloaderId and keeps the setting consistent with the selection. It then
    /// refreshes the preview image through updatePreloaderImage.
    /// </summary>
    private void UpdatePreloaders()
    {
      comboBoxPreloader.Items.Clear();
      ixteNor.Preloaders l_Preloaders = IxteNorConverter.iSPresentationConverter.Preloaders;

      // With no preloaders, the combo and the add-preloader checkbox are disabled and the checkbox
      // is unchecked. This overrides the value UpdateAppearanceSettings loaded just before.
      if (l_Preloaders.Count == 0)
      {
        comboBoxPreloader.Enabled = false;
        checkBoxAddPreloader.Checked = false;
        checkBoxAddPreloader.Enabled = false;
      }
      else
      {
        comboBoxPreloader.Items.Add(Constants.Strings.DEFAULT_PRELOADER);
        // The saved id is read before index 0 is selected and written back right after. Whatever
        // selecting the default entry changes in the settings, the id that was loaded is kept for
        // the matching loop.
        var l_PreloaderName = DataHelpers.GetString(IxteNorConverter.Settings.Appearance.PreloaderId);

        comboBoxPreloader.SelectedIndex = 0;
        IxteNorConverter.Settings.Appearance.PreloaderId = l_PreloaderName; // preserve
        var l_Found = false;
        foreach (ixteNor.Preloader l_Preloader in l_Preloaders)
        {
          comboBoxPreloader.Items.Add(l_Preloader.Name);
          // After each Add, Items.Count - 1 is the index of the item just added. That same number
          // indexes l_Preloaders: after the first preloader, Items.Count is 2 and the lookup uses
          // l_Preloaders[1]. The loop does not break, so if several entries match, the last one
          // stays selected.
          if (l_Preloaders[comboBoxPreloader.Items.Count - 1].Id == DataHelpers.GetString(IxteNorConverter.Settings.Appearance.PreloaderId))
          {
            comboBoxPreloader.SelectedIndex = comboBoxPreloader.Items.Count - 1;
            l_Found = true;
          }
        }

        // A saved id that matched no entry is cleared, while the combo stays on the default entry
        // at index 0.
        if (!l_Found)
          IxteNorConverter.Settings.Appearance.PreloaderId = "";

        // Even with preloaders available, the combo is usable only while the add-preloader
        // checkbox is checked.
        comboBoxPreloader.Enabled = checkBoxAddPreloader.Checked;
      }

      updatePreloaderImage();
    }
    
    /// <summary>
	  /// Updates the media settings.
	  /// </summary>
    private void UpdateMediaSettings()
    {
      // The radio button comes from the pair (ImageQuality, JpegImageQuality): (0, 0) selects
      // lossless, (0, >0) selects smart and (>0, >0) selects lossy. Any other pair, such as a
      // positive ImageQuality with a zero JPEG quality, matches no branch and leaves the radios,
      // trackbar and label as they were.
      if (IxteNorConverter.Settings.Media.ImageQuality == 0 && IxteNorConverter.Settings.Media.JpegImageQuality == 0)
      {
        radioButtonLosslessImageCompression.Checked	= true;
        trackBarJpegQuality.Enabled = false;
        labelJpegQuality.Enabled = false;
      }
      else if (IxteNorConverter.Settings.Media.ImageQuality == 0  && IxteNorConverter.Settings.Media.JpegImageQuality > 0)
			{
        radioButtonSmartImageCompression.Checked = true;
        trackBarJpegQuality.Enabled = true;
        labelJpegQuality.Enabled = true;

        // TrackBar.Value throws ArgumentOutOfRangeException for a value outside the trackbar's
        // Minimum to Maximum range, so a stored JPEG quality must lie within that range.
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

      // A GIF quality of 0 means lossless and disables the trackbar. Any other value, negative
      // values included, selects lossy and loads the trackbar.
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
        // The label text is taken from the trackbar after assignment. For any in-range value it is
        // the same number as the stored GIF quality.
        labelGifQuality.Text = DataHelpers.GetString(trackBarGifQuality.Value);
      }

      // AB_ORIGINAL disables the bitrate trackbar. Any other value is shown as the nearest table
      // step at or above it.
      if (IxteNorConverter.Settings.Media.AudioBitrate == AudioBitrateEnum.AB_ORIGINAL)
      {
        checkBoxKeepOriginalAudioQuality.Checked = true;
        trackBarAudioBitrate.Enabled = false;
        labelAudioBitrate.Enabled = false;
      }
      else
      {
        var bitrate = IxteNorConverter.Settings.Media.AudioBitrate;
        checkBoxKeepOriginalAudioQuality.Checked = false;
        IxteNorConverter.Settings.Media.AudioBitrate = bitrate; // assign back to restore bitrate value lost when ckeckBox is checked
        trackBarAudioBitrate.Enabled = true;
        labelAudioBitrate.Enabled = true;
        // The label is refreshed after the bitrate has been written back, so
        // UpdateAudioBitrateLabel reads the restored value rather than whatever remained after the
        // checkbox change.
        UpdateAudioBitrateLabel();
      }

      // The video bitrate label and trackbar are refreshed unconditionally. Nothing in this method
      // changes whether the video bitrate trackbar is enabled.
      UpdateVideoBitrateLabel();
      checkBoxExportAudio.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.ExportAudio);
		  checkBoxExportVideo.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.ExportVideo);
      checkBoxExportMovies.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.ExportEmbeddedFlash);
      // Each "store separately" checkbox is enabled only when its export checkbox is checked. Its
      // checked state is still loaded from settings, so a disabled checkbox can show as checked.
      checkBoxExportAudioSeparate.Enabled = checkBoxExportAudio.Checked;
      checkBoxExportVideoSeparate.Enabled = checkBoxExportVideo.Checked;
      checkBoxExportMoviesSeparate.Enabled = checkBoxExportMovies.Checked;
      checkBoxExportAudioSeparate.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.StoreAudioExternally);
      checkBoxExportVideoSeparate.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.StoreVideoExternally);
      checkBoxExportMoviesSeparate.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.StoreFlashExternally);
      checkBoxRasterize.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.RasterizeChartsAndGraphs);
      checkBoxAdvancedSmartArtProcessing.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing);
      checkBoxSaveRasterSmartArtsAsPng.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Media.SaveSmartArtObjectsAsPNG);
      // The video player combo follows the export-video checkbox, so it can be used only when
      // video export is on.
      comboBoxVideoPlayer.Enabled = checkBoxExportVideo.Checked;
      // Any player type other than VPT_STANDARD_PLAYER, including unknown values, falls back to index 0, no
      // player.
      switch (IxteNorConverter.Settings.Media.VideoPlayerType)
      {
        case VideoPlayerTypeEnum.VPT_NONE:
          comboBoxVideoPlayer.SelectedIndex = 0;
          break;
        case VideoPlayerTypeEnum.VPT_STANDARD_PLAYER:
          comboBoxVideoPlayer.SelectedIndex = 1;
          break;
        default:
          comboBoxVideoPlayer.SelectedIndex = 0;
          break;
      }
    }

	  /// <summary>
	  /// Updates the video bitrate label.
	  /// </summary>
    private void UpdateVideoBitrateLabel() 
    {
      // Picks the first entry in Constants.VideoBitrates that is at or above the stored bitrate,
      // and sets the trackbar to that entry's index and the label to its value. Example with a
      // table of 64, 128, 256: a stored 100 selects index 1 and shows "128" with the kbps text. If
      // the stored value is above every entry, the loop ends without a match and the trackbar and
      // label keep their previous state.
      var l_VideoBitrate = DataHelpers.GetInt(IxteNorConverter.Settings.Media.VideoBitrate);
      for (int i = 0; i < Constants.VideoBitrates.Length; i++)
      {
        if (Constants.VideoBitrates[i] >= l_VideoBitrate)
        {
          trackBarVideoBitrate.Value = i;
          labelVideoBitrate.Text = String.Format("{0} {1}", 
            Constants.VideoBitrates[i],
            Lng.LABEL_KBPS);
          break;
        }
      }
    }

	  /// <summary>
	  /// Updates the audio bitrate label.
	  /// </summary>
    private void UpdateAudioBitrateLabel()
    {
      // Works like UpdateVideoBitrateLabel, but compares the numeric value of the AudioBitrate
      // enum against Constants.AudioBitrates. It is called only when the bitrate is not
      // AB_ORIGINAL. The index is written to the trackbar, so the trackbar's range must cover
      // every table index.
      var l_AudioBitrate = DataHelpers.GetInt(IxteNorConverter.Settings.Media.AudioBitrate);
      for (int i = 0; i < Constants.AudioBitrates.Length; i++)
      {
        if (Constants.AudioBitrates[i] >= l_AudioBitrate)
        {
          trackBarAudioBitrate.Value = i;
          labelAudioBitrate.Text = String.Format("{0} {1}", 
            Constants.AudioBitrates[i],
            Lng.LABEL_KBPS);
          break;
        }
      }
    }
    #endregion
  }
}
