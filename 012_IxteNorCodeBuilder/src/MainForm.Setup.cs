/*
 * Shows the converter's settings in the main window and writes the user's choices back to them.
 * The converter, the progress form, the media player and the settings file name are each created
 * on first use through their properties. The constructor shows a splash window, builds the
 * controls, subscribes to the converter's events, fills every tab through UpdateAllSettings and
 * then starts the activation wizard if publishing is not allowed. Most change handlers act only
 * when their control has focus, so values the code sets itself do not trigger them again.
 * Converter events update the status bar, the progress form and the source code view, which is
 * marshalled to the UI thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ixteNor;
using WMPLib;

namespace IxteNor.CodeBuilder
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Starts at the global minimum and is raised when a skin is selected. It keeps its value
        /// between calls, so with no skin selected the last skin's minimum remains the lower bound
        /// of the Flash version list.
        /// </summary>
        private int minSwfVersion = Constants.MIN_SWF_VERSION;

		/// <summary>
		/// Copies navigation and playback settings into the controls, and only reads the settings.
		/// Each dependent control's Enabled state follows the checkbox that controls it.
		/// </summary>
		private void UpdateNavigationSettings()
		{
			NavigationSettings navigation = IxteNorConverter.Settings.Navigation;
			PlaybackSettings playback = IxteNorConverter.Settings.Playback;
			checkBoxAdvanveMouseClick.Checked = DataHelpers.GetBoolean(navigation.AdvanceOnMouseClick);
			if (checkBoxAdvanveMouseClick.Checked)
			{
				radioButtonNextSlide.Enabled = true;
				radioButtonNextStep.Enabled = true;
			}
			else
			{
				radioButtonNextSlide.Enabled = false;
				radioButtonNextStep.Enabled = false;
			}
			// If AdvanceType is neither value, both radio buttons keep their current checked
			// state.
			if (navigation.AdvanceType == MouseClickAdvanceType.MCAT_NEXT_SLIDE)
			{
				radioButtonNextSlide.Checked = true;
			}
			else if (navigation.AdvanceType == MouseClickAdvanceType.MCAT_NEXT_STEP)
			{
				radioButtonNextStep.Checked = true;
			}
			bool enabled = DataHelpers.GetBoolean(navigation.KeyboardEnabled);
			checkBoxEnableKeyboardNavigation.Checked = enabled;
			buttonKeysLoad.Enabled = enabled;
			buttonKeysSave.Enabled = enabled;
			buttonKeysReset.Enabled = enabled;
			checkBoxEnableAnimation.Checked = DataHelpers.GetBoolean(playback.EnableAnimationEffects);
			checkBoxEnableTransition.Checked = DataHelpers.GetBoolean(playback.EnableTransitionEffects);
			checkBoxAutoStart.Checked = DataHelpers.GetBoolean(playback.AutoStart);
			checkBoxAutoStep.Checked = DataHelpers.GetBoolean(playback.AutomaticStepAdvance);
			if (checkBoxAutoStep.Checked)
			{
				textBoxAutoStepTime.Enabled = true;
				labelAutoStepTime.Enabled = true;
			}
			else
			{
				textBoxAutoStepTime.Enabled = false;
				labelAutoStepTime.Enabled = false;
			}
			// The F format gives fixed-point text with the culture's default number of decimals,
			// so 2.5 shows as "2.50" where that default is two.
			textBoxAutoStepTime.Text = string.Format("{0:F}", playback.StepAdvanceTime);
			checkBoxSlideChangeAuto.Checked = DataHelpers.GetBoolean(playback.ChangeSlidesAutomatically);
			checkBoxSlideUseMinTime.Checked = DataHelpers.GetBoolean(playback.UseMinimalSlideDuration);
			if (checkBoxSlideUseMinTime.Checked)
			{
				textBoxSlideMinTime.Enabled = true;
				labelSlideMinTime.Enabled = true;
			}
			else
			{
				textBoxSlideMinTime.Enabled = false;
				labelSlideMinTime.Enabled = false;
			}
			textBoxSlideMinTime.Text = string.Format("{0:F}", playback.MinimalSlideDuration);
			checkBoxLoop.Checked = DataHelpers.GetBoolean(playback.LoopPresentation);
			checkBoxResumePlayback.Checked = DataHelpers.GetBoolean(playback.ResumePresentationPlayback);
			checkBoxEnableHyperlinks.Checked = DataHelpers.GetBoolean(navigation.EnableHyperlinks);
			if (checkBoxEnableHyperlinks.Checked)
			{
				labelHyperlinksTargets.Enabled = true;
				comboBoxHyperlinksTargets.Enabled = true;
			}
			else
			{
				labelHyperlinksTargets.Enabled = false;
				comboBoxHyperlinksTargets.Enabled = false;
			}
			// An item matches when its text contains the stored target anywhere, and the first
			// such item wins. An empty target matches the first item, because every string
			// contains the empty string. With no match, the target becomes the combo's free text.
			string target = navigation.HyperlinksTarget;
			int i = 0;
			bool found = false;
			foreach (string item in comboBoxHyperlinksTargets.Items)
			{
				if (item.Contains(target))
				{
				    found = true;
					break;
				}
				i++;
			}
			if (found)
			{
				comboBoxHyperlinksTargets.SelectedIndex = i;
			}
			else
			{
				comboBoxHyperlinksTargets.Text = target;
			}
		}

		/// <summary>
		/// Assigning trackBarCpuLimit.Value throws if CpuLimit is outside the trackbar's
		/// Minimum..Maximum range.
		/// </summary>
		private void UpdateMiscellaneousSettings()
		{
			trackBarCpuLimit.Value = IxteNorConverter.Settings.CpuLimit;
			labelCpuLimit.Text = string.Format("{0} %", IxteNorConverter.Settings.CpuLimit);
			// With no presentation open, the audio text box keeps its earlier text, and the audio
			// controls below are judged on that text.
			if (IxteNorConverter.iSPresentationConverter.PresentationOpened)
			{
				textBoxAudioFile.Text = IxteNorConverter.Presentation.BackgroundAudio.SourceFile;
				checkBoxAudioLoop.Checked = DataHelpers.GetBoolean(IxteNorConverter.Presentation.BackgroundAudio.LoopAudio);
			}
			UpdateBackgroundAudioControls();
			// These two calls also store settings: they recompute the XML and log paths from the
			// current output location and the checkbox states.
			UpdateGenerateDescriptionXmlControls(checkBoxGenerateXml.Enabled && checkBoxGenerateXml.Checked);
			UpdateGenerateLogFileControls(checkBoxLogFile.Enabled && checkBoxLogFile.Checked);
			checkBoxPreserveCompleteInfo.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.PreserveCompletePresentationInfo);
		}

		/// <summary>
		/// When enabled, the path is the output's directory joined with a fixed file name, so
		/// "C:\out\show.swf" gives "C:\out" plus that name. When the output is itself a folder, the
		/// folder's parent is used. When disabled, an empty path is stored. The path is written to
		/// the presentation only while one is open.
		/// </summary>
		private void UpdateGenerateDescriptionXmlControls(bool enabled)
		{
			string path = "";
			if (enabled)
			{
				path = Path.Combine(Path.GetDirectoryName(IxteNorConverter.OutputFileName), Constants.Strings.XML_DESCRIPTION_FILE_NAME);
			}
			if (IxteNorConverter.iSPresentationConverter.PresentationOpened)
			{
				IxteNorConverter.iSPresentationConverter.Presentation.XmlContentFile = path;
			}
			textBoxXmlFileName.Text = path;
			textBoxXmlFileName.Enabled = enabled;
			buttonXmlFileBrowse.Enabled = enabled;
		}

		/// <summary>
		/// Works like the XML variant, but always writes the path, or an empty string, to
		/// Settings.LogFile whether or not a presentation is open.
		/// </summary>
		private void UpdateGenerateLogFileControls(bool enabled)
		{
			string path = "";
			if (enabled)
			{
				path = Path.Combine(Path.GetDirectoryName(IxteNorConverter.OutputFileName), Constants.Strings.LOG_FILE_NAME);
			}
			IxteNorConverter.Settings.LogFile = path;
			textBoxLogFileName.Text = path;
			textBoxLogFileName.Enabled = enabled;
			buttonLogFileBrowse.Enabled = enabled;
		}

		private void UpdateBackgroundAudioControls()
		{
			bool audioFileExists = File.Exists(textBoxAudioFile.Text);
			buttonAudioPlayStop.Enabled = audioFileExists;
			// The button reads Stop only while wmplayer_PlayStateChange has marked playback as
			// running and the file still exists.
			buttonAudioPlayStop.Text = _soundPlaying && audioFileExists ? Lng.LABEL_STOP : Lng.LABEL_PLAY;
			buttonAudioRemove.Enabled = audioFileExists;
			checkBoxAudioLoop.Enabled = audioFileExists;
		}

		private void UpdatePluginSettings()
		{
			// Both boxes are cleared first, so only plugins present in the list re-check them. A
			// plugin whose name matches neither built-in name is ignored.
			as3ConnectorCb.Checked = false;
			jsConnectorCb.Checked = false;
			foreach (CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
			{
				if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))
				{
					jsConnectorCb.Checked = true;
				}
			    else if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.ACTIONSCRIPT3_CONNECTOR))
				{
					as3ConnectorCb.Checked = true;
				}
			}
		}

		private void UpdateThumbnailSettings()
		{
			// The extension is matched case-insensitively. If no item matches, SelectedIndex stays
			// as it was.
			for (int i = 0; i < comboBoxThumbFileFormat.Items.Count; i++)
			{
				if (string.Compare(comboBoxThumbFileFormat.Items[i].ToString(), IxteNorConverter.ThumbParams.Extension, true) == 0)
				{
					comboBoxThumbFileFormat.SelectedIndex = i;
					break;
				}
			}
			// This test uses a case-sensitive ==, unlike the loop above. Both branches load the
			// quality value; only the Enabled state differs.
			if (IxteNorConverter.ThumbParams.Extension == Constants.Extensions.JPG)
			{
				trackBarThumbQuality.Enabled = true;
				labelThumbQuality.Enabled = true;
				trackBarThumbQuality.Value = DataHelpers.GetInt(IxteNorConverter.ThumbParams.Quality);
				labelThumbQuality.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Quality);
			}
			else
			{
				trackBarThumbQuality.Enabled = false;
				labelThumbQuality.Enabled = false;
				trackBarThumbQuality.Value = DataHelpers.GetInt(IxteNorConverter.ThumbParams.Quality);
				labelThumbQuality.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Quality);
			}
			textBoxThumbPrefix.Text = IxteNorConverter.ThumbParams.Prefix;
			textBoxThumbWidth.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Width);
			textBoxThumbHeight.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Height);
		}

		/// <summary>
		/// Rebuilds the skin list and tries to keep the selection. If nothing was selected, the
		/// skin whose Id equals the none-skin id is chosen. Otherwise the skin with the same
		/// display name is chosen. There is no break, so the last skin that matches wins.
		/// </summary>
		private void GenerateAvailableSkinsList()
		{
			int selectedIndex = comboBoxPlayerSkin.SelectedIndex;
			string text = (selectedIndex == -1) ? Constants.NONE_SKIN_ID : comboBoxPlayerSkin.Text;
			// Clearing the items resets SelectedIndex to -1. That is why the earlier selection is
			// saved above first.
			comboBoxPlayerSkin.Items.Clear();
			int i = 0;
			foreach (ixteNor.Skin skin in IxteNorConverter.iSPresentationConverter.Skins)
			{
				comboBoxPlayerSkin.Items.Add(skin.Name);
				string newSkin = (selectedIndex == -1) ? skin.Id : skin.Name;
				if (newSkin == text)
				{
					comboBoxPlayerSkin.SelectedIndex = i;
				}
				i++;
			}
		}

		/// <summary>
		/// The allowed Flash versions depend on the skin, so the version list is rebuilt right
		/// after the converter gets the new name.
		/// </summary>
		private void OnSkinChanged()
		{
			IxteNorConverter.SkinName = SkinName;
			UpdateTargetFlashVersion();
		}

		/// <summary>
		/// Because the skin list is cleared first, GenerateAvailableSkinsList sees no selection and
		/// picks the skin whose Id is the none-skin id.
		/// </summary>
		private void ResetSkinSettings()
		{
			comboBoxPlayerSkin.Items.Clear();
			comboBoxFlashVersion.Items.Clear();
			GenerateAvailableSkinsList();
			UpdateTargetFlashVersion();
		}

		/// <summary>
		/// For example, 9 gives "Version 9". UpdateTargetFlashVersion adds one such item for each
		/// version in the range.
		/// </summary>
		private string GetSwfVersionString(int i)
		{
			return string.Format("Version {0}", DataHelpers.GetString(i));
		}

		private void UpdateTargetFlashVersion()
		{
			// The skins collection is read here as 1-based, so the list index is shifted by one
			// and checked against 1..Count. With nothing selected, skinIndex is 0 and the previous
			// minSwfVersion is kept.
			int skinIndex = comboBoxPlayerSkin.SelectedIndex + 1;
			if (skinIndex > 0 && skinIndex <= IxteNorConverter.iSPresentationConverter.Skins.Count)
			{
				minSwfVersion = IxteNorConverter.iSPresentationConverter.Skins[skinIndex].SwfVersion;
				// The code generator receives the same minimum that bounds the version list below.
				IxteNorConverter.CodeGenerator.MinSwfVersion = minSwfVersion;
			}
			comboBoxFlashVersion.Items.Clear();
			int prevIndex = 0;
			int swfVersion = IxteNorConverter.Settings.SwfVersion;
			for (int i = minSwfVersion; i <= Constants.MAX_SWF_VERSION; i++)
			{
				if (i == swfVersion)
				{
					// The combo lists versions from minSwfVersion upward, so the item index is the
					// offset from the minimum. For example, with a minimum of 8 and a configured
					// version of 10, the index is 2. If the configured version is outside the
					// range, the first item stays selected; the setting follows the selected version.
					prevIndex = i - minSwfVersion;
				}
				string item = GetSwfVersionString(i);
				comboBoxFlashVersion.Items.Add(item);
			}
			comboBoxFlashVersion.SelectedIndex = prevIndex;
			IxteNorConverter.Settings.SwfVersion = minSwfVersion + prevIndex;
		}

		/// <summary>
		/// Fills the protection tab. If UpdateWatermark returns false, Watermark.Enabled is
		/// switched off in the settings themselves before the checkbox reads it.
		/// </summary>
		private void UpdateProtectionSettings()
		{
			if (!UpdateWatermark())
			{
				IxteNorConverter.Settings.Protection.Watermark.Enabled = false;
			}
			checkBoxWatermarkAdd.Checked = IxteNorConverter.Settings.Protection.Watermark.Enabled;
			if (!checkBoxWatermarkAdd.Checked)
			{
				axShockwaveFlashWatermark.Visible = false;
			}
			EnableWatermarkControls(IxteNorConverter.Settings.Protection.Watermark.Enabled);
			EnablePasswordControls(IxteNorConverter.Settings.Protection.PasswordSettings.Password != "");
			pictureBoxWatermark.Refresh();
			WatermarkAlignment alignment = IxteNorConverter.Settings.Protection.Watermark.Alignment;
			// The nine radio buttons are numbered row by row from the top-left. Any alignment not
			// listed in the cases selects position 1.
			switch (alignment)
			{
			case WatermarkAlignment.WA_CENTER_TOP:
				radioButtonWatermarkPosition2.Checked = true;
				break;
			case WatermarkAlignment.WA_RIGHT_TOP:
				radioButtonWatermarkPosition3.Checked = true;
				break;
			case WatermarkAlignment.WA_LEFT_MIDDLE:
				radioButtonWatermarkPosition4.Checked = true;
				break;
			case WatermarkAlignment.WA_CENTER_MIDDLE:
				radioButtonWatermarkPosition5.Checked = true;
				break;
			case WatermarkAlignment.WA_RIGHT_MIDDLE:
				radioButtonWatermarkPosition6.Checked = true;
				break;
			case WatermarkAlignment.WA_LEFT_BOTTOM:
				radioButtonWatermarkPosition7.Checked = true;
				break;
			case WatermarkAlignment.WA_CENTER_BOTTOM:
				radioButtonWatermarkPosition8.Checked = true;
				break;
			case WatermarkAlignment.WA_RIGHT_BOTTOM:
				radioButtonWatermarkPosition9.Checked = true;
				break;
			default:
				radioButtonWatermarkPosition1.Checked = true;
				break;
			}
			textBoxWatermarkOffsetX.Text = DataHelpers.GetString(IxteNorConverter.Settings.Protection.Watermark.OffsetX);
			textBoxWatermarkOffsetY.Text = DataHelpers.GetString(IxteNorConverter.Settings.Protection.Watermark.OffsetY);
			string clickURL = IxteNorConverter.Settings.Protection.Watermark.ClickURL;
			textBoxWatermarkWebpage.Text = clickURL;
			// The open-webpage box is ticked only when a URL is stored. Its controls stay enabled
			// only while the watermark is also being added.
			if (clickURL != "")
			{
				checkBoxWatermarkOpenWebpage.Checked = true;
				EnableWebPageControls(checkBoxWatermarkAdd.Checked);
			}
			else
			{
				checkBoxWatermarkOpenWebpage.Checked = false;
				EnableWebPageControls(false);
			}
			// Transparency is a fraction multiplied by 100, and the int cast drops the remainder,
			// so 0.355 becomes 35. It must land within the trackbar's range.
			trackBarWatermarkTransparency.Value = (int)(IxteNorConverter.Settings.Protection.Watermark.Transparency * 100f);
			UpdateWatermarkTransparencyLabel();
			string target = IxteNorConverter.Settings.Protection.Watermark.Target;
			int i = 0;
			bool found = false;
			foreach (string item in comboBoxWatermarkTarget.Items)
			{
				if (item.Contains(target))
				{
				    found = true;
					break;
				}
				i++;
			}
			if (found)
			{
				comboBoxWatermarkTarget.SelectedIndex = i;
			}
			else
			{
				comboBoxWatermarkTarget.Text = target;
			}
			// A password counts as set whenever the string is not empty. EnablePasswordControls
			// above uses the same test.
			bool usePassword = IxteNorConverter.Settings.Protection.PasswordSettings.Password != "";
			if (usePassword)
			{
				checkBoxUsePassword.Checked = true;
				textBoxPassword.Text = IxteNorConverter.Settings.Protection.PasswordSettings.Password;
			}
			else
			{
				checkBoxUsePassword.Checked = false;
				textBoxPassword.Text = "";
			}
			textBoxAllowedDomain.Text = IxteNorConverter.Settings.Protection.AllowDomain;
			textBoxRestrictedDomain.Text = IxteNorConverter.Settings.Protection.RestrictedDomain;
			// The null checks on the stored dates decide whether the controls are enabled. The
			// text shown comes from the _restrictionStartTime and _restrictionEndTime fields
			// instead.
			EnableDisplayAfterControls(IxteNorConverter.Settings.Protection.TimeRestrictions.StartDate != null);
			EnableDisplayUntilControls(IxteNorConverter.Settings.Protection.TimeRestrictions.EndDate != null);
			UpdateRestrictionTime();
		}

		private void UpdateWatermarkTransparencyLabel()
		{
			labelWatermarkCurrentTransparency.Text = string.Format("{0} %", (int)(IxteNorConverter.Settings.Protection.Watermark.Transparency * 100f));
		}

		private void UpdateRestrictionTime()
		{
			textBoxDisplayAfter.Text = DataHelpers.DateToString(_restrictionStartTime);
			textBoxDisplayUntil.Text = DataHelpers.DateToString(_restrictionEndTime);
		}

		/// <summary>
		/// The order matters. InitAs3Connector places its checkbox relative to jsConnectorCb, so it
		/// must follow InitializeComponent. Converter events are wired before the controls are
		/// filled. The splash window is hidden only after every tab has been filled.
		/// </summary>
		public MainForm()
		{
            ShowSplashWindow();
            InitializeComponent();
			InitAs3Connector();
			InitSoundPlayer();
			InitCalendar();
			InitConverter();
			PrepareInterfaceControls();
            DisablePresentationSettings();
			UpdateAllSettings();
            // Blocks the UI thread for one second so the splash window stays on screen.
            Thread.Sleep(TimeSpan.FromSeconds(1));
			HideSplashWindow();
			// PrepareInterfaceControls turned the convert button off. The flag is read back here
			// after all the settings updates have run.
			_convertButtonEnabled = buttonConvert.Enabled;
            // This runs after UpdateAllSettings, so at startup the first thumbnail format replaces
            // the one UpdateThumbnailSettings selected.
            comboBoxThumbFileFormat.SelectedIndex = 0;
            if(!PublicationAllowed())
                ShowActivationWizard();
		}

		/// <summary>
		/// The AS2 edition's plugins tab also offers the AS3 connector, below the JavaScript one.
		/// </summary>
		private void InitAs3Connector()
		{
			// The checkbox is created in code, not in the designer. It is placed 6 pixels below
			// the JavaScript connector checkbox on the plugins tab.
			as3ConnectorCb = new CheckBox();
			as3ConnectorCb.AutoSize = true;
			as3ConnectorCb.Location = new System.Drawing.Point(jsConnectorCb.Left, jsConnectorCb.Bottom + 6);
			as3ConnectorCb.Name = "as3ConnectorCb";
			as3ConnectorCb.TabIndex = 1;
			as3ConnectorCb.Text = "Integrate ActionScript 3 Connector";
			as3ConnectorCb.UseVisualStyleBackColor = true;
			as3ConnectorCb.CheckedChanged += as3ConnectorCb_CheckedChanged;
			tabPagePlugins.Controls.Add(as3ConnectorCb);
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			// CodeGenerator_CodeUpdated checks this flag and ignores updates until the form has
			// loaded, because Invoke needs a window handle.
			_handleCreated = true;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Clears the converter when the window closes.
			IxteNorConverter.Clear();
		}

		/// <summary>
		/// Created on first read. A later set replaces the instance, but the handlers from
		/// InitConverter stay attached to whichever instance existed when it ran.
		/// </summary>
		internal iSConverter IxteNorConverter
		{
			get
			{
				if (_fsConverter == null)
				{
					_fsConverter = new iSConverter();
				}
				return _fsConverter;
			}
			set
			{
				_fsConverter = value;
			}
		}

		/// <summary>
		/// Created on first read. Progress and message events that arrive before any conversion
		/// therefore create a form that is never shown. buttonConvert_Click replaces it for each
		/// run.
		/// </summary>
		public ProgressForm ProgressForm
		{
			get
			{
				if (_progressForm == null)
				{
					_progressForm = new ProgressForm();
				}
				return _progressForm;
			}
			set
			{
				_progressForm = value;
			}
		}

		/// <summary>
		/// Never returns null: a null field is turned into an empty string on read.
		/// </summary>
		public string SettingsFileName
		{
			get
			{
				if (_settingsFileName == null)
				{
					_settingsFileName = "";
				}
				return _settingsFileName;
			}
			set
			{
				_settingsFileName = value;
			}
		}

		/// <summary>
		/// The Windows Media Player COM object is created only when first used.
		/// </summary>
		public WindowsMediaPlayerClass Wmplayer
		{
			get
			{
				if (_wmplayer == null)
				{
					_wmplayer = new WindowsMediaPlayerClass();
				}
				return _wmplayer;
			}
			set
			{
				_wmplayer = value;
			}
		}

		private void HideSplashWindow()
		{
			_splashForm.Hide();
			Show();
		}

		/// <summary>
		/// The main form is hidden and DoEvents lets the splash window paint before the blocking
		/// setup in the constructor runs.
		/// </summary>
		private void ShowSplashWindow()
		{
			Hide();
			_splashForm = new SplashForm();
			_splashForm.Show();
			Application.DoEvents();
		}

		private void InitConverter()
		{
			// The converter's messages, slide progress, item progress and code updates are all
			// routed to handlers on this form.
			IxteNorConverter.FlashSpringEvent += fsConverter_FSMessage;
			IxteNorConverter.FlashSpringSlideProgress += IxteNorConverter_FlashSpringSlideProgress;
			IxteNorConverter.FlashSpringItemProgress += IxteNorConverter_FlashSpringItemProgress;
			IxteNorConverter.CodeGenerator.CodeUpdated += CodeGenerator_CodeUpdated;
		}

		/// <summary>
		/// The generator may raise this event off the UI thread. Invoke runs the update on the UI
		/// thread and waits until it finishes.
		/// </summary>
		private void CodeGenerator_CodeUpdated(object sender, EventArgs e)
		{
			if (!_handleCreated)
			{
				return;
			}
			SimpleDelegate codeGeneratorUpdatedDelegate = delegate {
				UpdateSourceCodePanel(sender);
			};
			Invoke(codeGeneratorUpdatedDelegate);
		}

		/// <summary>
		/// Only the text box of the selected tab gets the new code. Any other tab index is ignored.
		/// </summary>
		private void UpdateSourceCodePanel(object sender)
		{
			switch (tabControlSourceGenearator.SelectedIndex)
			{
			case 0:
				richTextBoxConsoleCode.Text = (sender as SourceGenerator).Code;
				break;
			case 1:
				richTextBoxSharpCode.Text = (sender as SourceGenerator).Code;
				break;
			case 2:
				richTextBoxVisualBasicCode.Text = (sender as SourceGenerator).Code;
				break;
			}
		}

		private void ClearSourceCodePanel()
		{
			richTextBoxConsoleCode.Text = "";
			richTextBoxSharpCode.Text = "";
			richTextBoxVisualBasicCode.Text = "";
		}

		private void IxteNorConverter_FlashSpringItemProgress(object sender, SingleEventArgs<double> e)
		{
			ProgressForm.UpdateItemProgress(e.Arg);
		}

		private void IxteNorConverter_FlashSpringSlideProgress(object sender, SingleEventArgs<double> e)
		{
			if (!toolStripProgressBarConversion.Visible)
			{
				toolStripProgressBarConversion.Visible = true;
			}
			// The event argument is a fraction of the run. With Maximum 100, 0.25 sets the bar to
			// 25. A value outside the bar's range throws, so the argument must stay between 0 and
			// 1.
			toolStripProgressBarConversion.ProgressBar.Value = (int)Math.Round(e.Arg * toolStripProgressBarConversion.ProgressBar.Maximum);
			ProgressForm.UpdateSlideProgress(e.Arg);
		}

		private void wmplayer_EndOfStream(int Result)
		{
		}

		/// <summary>
		/// Only the paused, ended and playing states change the flag. Other states leave it as it
		/// was, but the buttons are refreshed either way.
		/// </summary>
		private void wmplayer_PlayStateChange(int NewState)
		{
			switch ((WMPPlayState)NewState)
			{
			case WMPPlayState.wmppsPaused:
			case WMPPlayState.wmppsMediaEnded:
				_soundPlaying = false;
				break;
			case WMPPlayState.wmppsPlaying:
				_soundPlaying = true;
				break;
			}
			UpdateBackgroundAudioControls();
		}

		/// <summary>
		/// Refreshes each tab from the converter's current settings, one section at a time.
		/// </summary>
		private void UpdateAllSettings()
		{
			UpdateGeneralSettings();
			UpdateAppearanceSettings();
			UpdateMediaSettings();
			UpdateNavigationSettings();
			UpdateMiscellaneousSettings();
			UpdatePluginSettings();
			UpdateThumbnailSettings();
			UpdateProtectionSettings();
		}

		/// <summary>
		/// Sets the window title from placeholders. Builds the resolution list from two parallel
		/// arrays of widths and heights. Default index 2 needs at least three entries.
		/// </summary>
		private void PrepareInterfaceControls()
		{
			EnableConvertButtonIfAllowed(enable: false);
			string title = Lng.MAIN_FORM_TITLE;
			title = title.Replace("{AS_VERSION}", "2");
			title = title.Replace("{X64}", "");
		    title = title.Replace("{VERSION}", IxteNorConverter.iSPresentationConverter.Version);
		    Text = title;
			comboBoxScreenResolution.Items.Clear();
			for (int i = 0; i < Constants.ScreenResWidth.Length; i++)
			{
				string item = DataHelpers.GetString(Constants.ScreenResWidth[i]) + " x " + DataHelpers.GetString(Constants.ScreenResHeight[i]);
				comboBoxScreenResolution.Items.Add(item);
			}
			comboBoxScreenResolution.SelectedIndex = 2;
			// The bitrate trackbars select positions in the bitrate arrays, not bitrate values.
			trackBarAudioBitrate.Minimum = 0;
			trackBarAudioBitrate.Maximum = Constants.AudioBitrates.Length - 1;
			trackBarVideoBitrate.Minimum = 0;
			trackBarVideoBitrate.Maximum = Constants.VideoBitrates.Length - 1;
			SettingsFileName = "";
			saveFileDialogSettings.FileName = "";
			openFileDialogPpt.Filter = GetPresenattionFileFilter();
		}

		/// <summary>
		/// Builds a dialog filter of description and pattern pairs separated by "|". Converters
		/// that support 2007 or later also offer the newer Office formats and .odp. "All files"
		/// always comes last.
		/// </summary>
		private string GetPresenattionFileFilter()
		{
			bool supportsNew2007Formats = IxteNorConverter.iSPresentationConverter.PresentationVersionSupported >= 2007;
			StringBuilder filters = new StringBuilder();
			if (supportsNew2007Formats)
			{
				filters.Append(Lng.PRES_AND_SLIDESHOWS + " (*.ppt, *.pptx, *.pptm, *.pps, *.ppsx, *.odp)");
				filters.Append("|*.ppt;*.pptx;*.pptm;*.pps;*.ppsx;*.odp");
				filters.Append("|" + Lng.PRES + " (*.ppt, *.pptx, *.pptm, *.odp)");
				filters.Append("|*.ppt*;*.pptx;*.pptm;*.odp");
				filters.Append("|" + Lng.SLIDESHOWS + " (*.pps, *.ppsx)");
				filters.Append("|*.pps;*.ppsx");
			}
			else
			{
				filters.Append("" + Lng.PRES_AND_SLIDESHOWS + " (*.ppt, *.pps)");
				filters.Append("|*.ppt;*.pps");
				filters.Append("|" + Lng.PRES + " (*.ppt)");
				filters.Append("|*.ppt");
				filters.Append("|" + Lng.SLIDESHOWS + " (*.pps)");
				filters.Append("|*.pps");
			}
			filters.Append("|" + Lng.ALL_FILES);
			filters.Append("|*.*");
			return filters.ToString();
		}

		private void fsConverter_FSMessage(object sender, SingleEventArgs<string> e)
		{
			toolStripStatusLabel.Text = e.Arg;
			ProgressForm.LogAddLine(e.Arg);
		}

		private void textBoxFileName_TextChanged(object sender, EventArgs e)
		{
			// Only typing by the user opens files. When OpenPresentation sets this box in code,
			// the box is not focused, so the file is not opened twice. While typing, the file
			// opens as soon as the text names an existing file.
			if (!(sender as TextBox).Focused)
			{
				return;
			}
			if (File.Exists(textBoxFileName.Text))
			{
				OpenPresentation(textBoxFileName.Text);
			}
			else
			{
				DisablePresentationSettings();
			}
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			new StringBuilder(Application.StartupPath);
			if (openFileDialogPpt.ShowDialog(this) == DialogResult.OK)
			{
				OpenPresentation(openFileDialogPpt.FileName);
			}
		}

		private void OpenPresentation(string fileName)
		{
			// Sound is stopped and the settings are disabled first. They are turned on again only
			// if the presentation opens, followed by recomputing the output name and code.
			StopSound();
			DisablePresentationSettings();
			textBoxFileName.Text = fileName;
			IxteNorConverter.InputFileName = fileName;
			// Advanced SmartArt processing is turned off while the presentation opens and is
			// switched back on afterwards, whether or not OpenPresentation returns true.
			bool oldValue = IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing;
			if (oldValue)
			{
				IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = false;
			}
			if (IxteNorConverter.OpenPresentation())
			{
				if (oldValue)
				{
					IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = true;
				}
				EnablePresentationSettings();
				OnModeChanged();
			}
			else if (oldValue)
			{
				IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = true;
			}
		}

		private void buttonConvert_Click(object sender, EventArgs e)
		{
			StopSound();
			// OpenPresentation opened the file with advanced SmartArt off. It is reopened here so
			// the conversion uses the setting.
			if (IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing)
			{
				IxteNorConverter.OpenPresentation();
			}
			IxteNorConverter.InputFileName = textBoxFileName.Text;
			IxteNorConverter.OutputFileName = textBoxOutput.Text;
			// Scan mode only lists the presentation's external resources in a dialog. The other
			// modes run through the modal progress form.
			if (IxteNorConverter.ProcessType == ProcessType.Scan)
			{
				PresentationInfo presentationInfo = IxteNorConverter.Presentation.Scan(PresentationScanFlag.PSF_DEFAULT, IxteNorConverter.Range);
				ExternalResourcesForm externalResourcesForm = new ExternalResourcesForm(presentationInfo.ExternalResources);
				externalResourcesForm.ShowDialog(this);
			}
			else
			{
				// A fresh progress form is created for each run, the previous one is disposed, and
				// its events are subscribed on the new instance only.
				if (_progressForm != null)
					_progressForm.Dispose();
				ProgressForm = new ProgressForm();
				ProgressForm.SetConverter(IxteNorConverter);
				ProgressForm.OpenOutputFolder += ProgressForm_OpenOutputFolder;
				ProgressForm.CancelConversion += ProgressForm_CancelConversion;
				ProgressForm.FormClosed += ProgressForm_FormClosed;
				ProgressForm.StartPosition = FormStartPosition.CenterScreen;
				ProgressForm.ShowDialog(this);
			}
		}

		private void ProgressForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			toolStripProgressBarConversion.Visible = false;
		}

		private void ProgressForm_CancelConversion(object sender, EventArgs e)
		{
			IxteNorConverter.iSPresentationConverter.CancelConversion(true);
		}

		/// <summary>
		/// The output can be a folder or a file. The folder itself is opened, or else the file's
		/// parent directory. Nothing happens if neither exists.
		/// </summary>
		private void ProgressForm_OpenOutputFolder(object sender, EventArgs e)
		{
			string outputFileName = IxteNorConverter.OutputFileName;
			if (Directory.Exists(outputFileName))
			{
				Process.Start(outputFileName);
				return;
			}
			string directoryName = Path.GetDirectoryName(outputFileName);
			if (Directory.Exists(directoryName))
			{
				Process.Start(directoryName);
			}
		}

		private void UpdateConvertButton()
		{
			// The button is enabled only when the form wants it enabled and the license allows
			// publishing.
			buttonConvert.Enabled = _convertButtonEnabled && PublicationAllowed();
		}

		private void EnableConvertButtonIfAllowed(bool enable)
		{
			_convertButtonEnabled = enable;
			UpdateConvertButton();
		}

        /// <summary>
        /// The output name depends on mode, zip and similar choices, so it is recomputed and shown
        /// again. The verbose and event checkboxes apply only to conversion.
        /// </summary>
        private void OnModeChanged()
        {
            IxteNorConverter.UpdateOutputFileName();
            textBoxOutput.Text = IxteNorConverter.OutputFileName;
            UpdateSourceCode();
            if (IxteNorConverter.ProcessType == ProcessType.Conversion)
            {
                checkBoxVerbose.Enabled = true;
                checkBoxEventsCSharp.Enabled = true;
                checkBoxEventsVBNet.Enabled = true;
            }
            else
            {
                checkBoxVerbose.Enabled = false;
                checkBoxEventsCSharp.Enabled = false;
                checkBoxEventsVBNet.Enabled = false;
            }
        }

		private void radioButtonSolidFlash_CheckedChanged(object sender, EventArgs e)
		{
			// Clicking a radio button raises CheckedChanged on both the old and the new button.
			// Only the focused, newly checked one passes this test.
			if ((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Conversion);
				IxteNorConverter.Mode = Mode.Solid;
				OnModeChanged();
			}
		}

		private void radioButtonCompoud_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Conversion);
				IxteNorConverter.Mode = Mode.Compound;
				OnModeChanged();
			}
		}

		private void radioButtonStandaloneFlashSlides_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Conversion);
				IxteNorConverter.Mode = Mode.Standalone;
				OnModeChanged();
			}
		}

		private void radioButtonThumbnails_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Thumbnails);
				OnModeChanged();
			}
		}

		private void radioButtonScanPresentation_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Scan);
				OnModeChanged();
			}
		}

		private void buttonBrowseOutput_Click(object sender, EventArgs e)
		{
			// Standalone output and thumbnails go to a folder. Other modes pick a single .exe or
			// .swf file, depending on GenerateExe.
			if (IxteNorConverter.Mode != Mode.Standalone && IxteNorConverter.ProcessType != ProcessType.Thumbnails)
			{
				if (IxteNorConverter.Settings.GenerateExe)
				{
					saveFileDialogSwf.Filter = "Flash (*.exe)|*.exe";
				}
				else
				{
					saveFileDialogSwf.Filter = "Flash (*.swf)|*.swf";
				}
				saveFileDialogSwf.FileName = IxteNorConverter.OutputFileName;
				if (saveFileDialogSwf.ShowDialog(this) == DialogResult.OK)
				{
					textBoxOutput.Text = saveFileDialogSwf.FileName;
				}
			}
			else
			{
				browseFolderDialog.SelectedPath = IxteNorConverter.OutputFileName;
				if (browseFolderDialog.ShowDialog(this) == DialogResult.OK)
				{
					textBoxOutput.Text = browseFolderDialog.SelectedPath;
				}
			}
			// This runs even when a dialog is cancelled, and then it stores the unchanged text
			// again.
			IxteNorConverter.OutputFileName = textBoxOutput.Text;
			UpdateSourceCode();
		}

        /// <summary>
        /// Each keystroke updates the license name, then refreshes the general tab and the
        /// generated code.
        /// </summary>
        private void textBoxLicenseName_TextChanged(object sender, EventArgs e)
        {
            if (!(sender as Control).Focused)
            {
                return;
            }
            string text = (sender as TextBox).Text;
            IxteNorConverter.iSPresentationConverter.LicenseName = text;
            UpdateGeneralSettings();
            UpdateSourceCode();
        }

		private void textBoxLicenseNumber_TextChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			string text = (sender as TextBox).Text;
			IxteNorConverter.iSPresentationConverter.LicenseNumber = text;
			UpdateGeneralSettings();
			UpdateSourceCode();
		}

        /// <summary>
        /// Publishing is allowed for a trial with at least one day left, or for an activated copy.
        /// A trial with 0 days left needs activation.
        /// </summary>
        private bool PublicationAllowed()
        {
            LicenseInfo licenseInfo = IxteNorConverter.iSPresentationConverter as LicenseInfo;
            return (licenseInfo.Trial && licenseInfo.DaysLeft > 0) ||
                   IxteNorConverter.iSPresentationConverter.Activated;
        }

        /// <summary>
        /// The executable path is built by concatenation, so InstallPath must end with a separator.
        /// The form is disabled and the UI thread waits for the wizard to exit, then the license is
        /// reloaded.
        /// </summary>
        private void ShowActivationWizard()
        {
            try
            {
                string wizardPath = IxteNorConverter.InstallPath + "activation.exe";
                System.Diagnostics.Process wizardProc = new System.Diagnostics.Process();
                wizardProc.StartInfo.FileName = wizardPath;
                Enabled = false;
                wizardProc.Start();
                wizardProc.WaitForExit();
                (IxteNorConverter.iSPresentationConverter as LicenseInfo).Reload();
            }
            catch (Exception ex)
            {
                Messages.ShowError(ex.Message, Lng.Messages.LAUNCH_ACTIVATION_WIZARD_FAILED);
            }
            // This runs after the catch, so the form is enabled again even when launching the
            // wizard failed.
            Enabled = true;
            Form form = this;
            if (form != null)
            {
                form.Activate();
            }
            UpdateGeneralSettings();
            UpdateConvertButton();
            UpdateExecuteButton();
        }

        private void btnActivateLicense_Click(object sender, EventArgs e)
        {
            ShowActivationWizard();
        }

		/// <summary>
		/// Zipping changes the output name, so OnModeChanged recomputes the name and the code after
		/// a change made by the user.
		/// </summary>
		private void checkBoxGenerateZip_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as Control).Focused)
			{
				bool zipOutput = (sender as CheckBox).Checked;
				IxteNorConverter.Settings.ZipOutput = zipOutput;
				OnModeChanged();
			}
		}
	}
}
