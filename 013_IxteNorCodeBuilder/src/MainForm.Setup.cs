/*
 * Loads the converter's settings into the main window's controls and wires that window to the
 * converter. The constructor shows a splash window, initialises controls and converter events,
 * then calls UpdateAllSettings, which runs each Update*Settings method in turn to copy values from
 * IxteNorConverter.Settings, ThumbParams and the open presentation into check boxes, text boxes
 * and combos. Event handlers then push user edits back into the converter and refresh the
 * generated source code. The _handleCreated, _soundPlaying and _convertButtonEnabled fields carry
 * state between handlers, and PublicationAllowed gates the Convert button.
 */
#pragma warning disable 1591

using System;
using System.Linq;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using ixteNor;

namespace IxteNor.CodeBuilder
{
	public partial class MainForm: Form
	{
		#region UpdateNavigationSettings
		/// <summary>
		/// Copies navigation and playback settings into their controls. Each dependent control
		/// (radio buttons, time boxes, hyperlink target) is enabled only when its parent check box
		/// is checked, so the form opens in the same enabled state a user click would produce.
		/// </summary>
		void UpdateNavigationSettings()
		{
			NavigationSettings navigation = IxteNorConverter.Settings.Navigation;
			PlaybackSettings playback = IxteNorConverter.Settings.Playback;

			checkBoxAdvanveMouseClick.Checked = DataHelpers.GetBoolean(navigation.AdvanceOnMouseClick);
			if(checkBoxAdvanveMouseClick.Checked)
			{
				radioButtonNextSlide.Enabled = true;
				radioButtonNextStep.Enabled = true;
			}
			else
			{
				radioButtonNextSlide.Enabled = false;
				radioButtonNextStep.Enabled = false;
			}
			// If AdvanceType matches neither value, both radio buttons keep whatever state they
			// already had.
			if(navigation.AdvanceType == MouseClickAdvanceType.MCAT_NEXT_SLIDE)
			{
				radioButtonNextSlide.Checked = true;
			}
			else if(navigation.AdvanceType == MouseClickAdvanceType.MCAT_NEXT_STEP)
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
			if(checkBoxAutoStep.Checked)
			{
				textBoxAutoStepTime.Enabled = true;
				labelAutoStepTime.Enabled = true;
			}
			else
			{
				textBoxAutoStepTime.Enabled = false;
				labelAutoStepTime.Enabled = false;
			}
			// The "F" format writes two decimals by default, so a step time of 3 shows as "3.00".
			textBoxAutoStepTime.Text = string.Format("{0:F}", playback.StepAdvanceTime);

			checkBoxSlideChangeAuto.Checked = DataHelpers.GetBoolean(playback.ChangeSlidesAutomatically);
			checkBoxSlideUseMinTime.Checked = DataHelpers.GetBoolean(playback.UseMinimalSlideDuration);
			if(checkBoxSlideUseMinTime.Checked)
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
			if(checkBoxEnableHyperlinks.Checked)
			{
				labelHyperlinksTargets.Enabled = true;
				comboBoxHyperlinksTargets.Enabled = true;
			}
			else
			{
				labelHyperlinksTargets.Enabled = false;
				comboBoxHyperlinksTargets.Enabled = false;
			}

			// The first combo item whose text contains the stored target wins. An empty stored
			// target therefore selects item 0, because every string contains the empty string.
			// With no match, the raw value is put in the combo's text instead.
			string val = navigation.HyperlinksTarget;
			int i = 0;
			bool found = false;
			foreach(string s in comboBoxHyperlinksTargets.Items)
			{
				if(s.Contains(val))
				{
					found = true;
					break;
				}
				i++;
			}
			if(found)
			{
				comboBoxHyperlinksTargets.SelectedIndex = i;
			}
			else
			{
				comboBoxHyperlinksTargets.Text = val;
			}
		}
		#endregion

		#region UpdateMiscellaneousSettings
		/// <summary>
		/// The audio file and its loop flag are read only while a presentation is open; otherwise
		/// the text box keeps its previous value and the audio buttons follow whether that file
		/// exists.
		/// </summary>
		void UpdateMiscellaneousSettings()
		{
			trackBarCpuLimit.Value = IxteNorConverter.Settings.CpuLimit;
			labelCpuLimit.Text = string.Format("{0} %", IxteNorConverter.Settings.CpuLimit);

			if(IxteNorConverter.iSPresentationConverter.PresentationOpened)
			{
				textBoxAudioFile.Text = IxteNorConverter.Presentation.BackgroundAudio.SourceFile;
				checkBoxAudioLoop.Checked = DataHelpers.GetBoolean(IxteNorConverter.Presentation.BackgroundAudio.LoopAudio);
			}
			UpdateBackgroundAudioControls();

			// Passing false clears the stored XML and log paths, so a disabled or unchecked box
			// also empties the converter's setting.
			UpdateGenerateDescriptionXmlControls(checkBoxGenerateXml.Enabled && checkBoxGenerateXml.Checked);
			UpdateGenerateLogFileControls(checkBoxLogFile.Enabled && checkBoxLogFile.Checked);

			checkBoxPreserveCompleteInfo.Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.PreserveCompletePresentationInfo);
		}
		#endregion

		#region UpdateGenerateDescriptionXmlControls
		/// <summary>
		/// Builds the description XML path next to the output: the output file's directory joined
		/// with the fixed XML file name. When disabled, the path is empty, and that empty path is
		/// written to the open presentation too, which clears it.
		/// </summary>
		void UpdateGenerateDescriptionXmlControls(bool enabled)
		{
			string path = "";
			if(enabled)
			{
				path = Path.Combine(Path.GetDirectoryName(IxteNorConverter.OutputFileName), Constants.Strings.XML_DESCRIPTION_FILE_NAME);
			}

			if(IxteNorConverter.iSPresentationConverter.PresentationOpened)
			{
				IxteNorConverter.iSPresentationConverter.Presentation.XmlContentFile = path;
			}

			textBoxXmlFileName.Text = path;
			textBoxXmlFileName.Enabled = enabled;
			buttonXmlFileBrowse.Enabled = enabled;
		}
		#endregion

		#region UpdateGenerateLogFileControls
		/// <summary>
		/// Same pattern as the XML path, but the result goes into Settings.LogFile, which is
		/// written whether or not a presentation is open.
		/// </summary>
		void UpdateGenerateLogFileControls(bool enabled)
		{
			string logPathFile = "";
			if(enabled)
			{
				logPathFile = Path.Combine(Path.GetDirectoryName(IxteNorConverter.OutputFileName), Constants.Strings.LOG_FILE_NAME);
			}

			IxteNorConverter.Settings.LogFile = logPathFile;

			textBoxLogFileName.Text = logPathFile;
			textBoxLogFileName.Enabled = enabled;
			buttonLogFileBrowse.Enabled = enabled;
		}
		#endregion

		#region UpdateBackgroundAudioControls
		/// <summary>
		/// Every audio control depends on the path in the text box pointing to an existing file.
		/// The button reads Stop only when a sound is playing and the file still exists, so
		/// deleting the file resets the label to Play.
		/// </summary>
		void UpdateBackgroundAudioControls()
		{
			bool audeoFileExist = File.Exists(textBoxAudioFile.Text);

			buttonAudioPlayStop.Enabled = audeoFileExist;
			buttonAudioPlayStop.Text = (_soundPlaying && audeoFileExist) ? Lng.LABEL_STOP : Lng.LABEL_PLAY;

			buttonAudioRemove.Enabled = audeoFileExist;

			checkBoxAudioLoop.Enabled = audeoFileExist;
		}
		#endregion

		#region UpdatePluginSettings
		/// <summary>
		/// The check box is cleared first and then set if any core plugin's name equals the string
		/// form of the built-in connector type, so it shows only what the player list currently
		/// holds.
		/// </summary>
		void UpdatePluginSettings()
		{
			jsConnectorCb.Checked = false;
			foreach(CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
			{
				if(plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))
				{
					jsConnectorCb.Checked = true;
				}
			}
		}
		#endregion

		#region UpdateThumbnailSettings
		/// <summary>
		/// The format combo is matched case-insensitively against the stored extension; with no
		/// match, the selection is left unchanged.
		/// </summary>
		void UpdateThumbnailSettings()
		{
			for(int i = 0; i < comboBoxThumbFileFormat.Items.Count; i++)
			{
				if(string.Compare(comboBoxThumbFileFormat.Items[i].ToString(), IxteNorConverter.ThumbParams.Extension, true) == 0)
				{
					comboBoxThumbFileFormat.SelectedIndex = i;
					break;
				}
			}

			// This test is case-sensitive. Both branches load the same quality value; only the
			// enabled state differs, so the stored quality survives switching formats.
			if(IxteNorConverter.ThumbParams.Extension == Constants.Extensions.JPG)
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
		#endregion

		#region Skins
		/// <summary>
		/// Rebuilds the skin combo while trying to keep the current choice. The selected index and
		/// text are read before Clear, because clearing resets the selection.
		/// </summary>
		void GenerateAvailableSkinsList()
		{
			int skinIndex = comboBoxPlayerSkin.SelectedIndex;
			// With no selection, the match is made by skin Id against the "none" skin id;
			// otherwise by display name.
			string skin = skinIndex == -1 ? Constants.NONE_SKIN_ID : comboBoxPlayerSkin.Text;
			comboBoxPlayerSkin.Items.Clear();

			int i = 0;
			string newSkin;
			foreach(Skin availableSkin in IxteNorConverter.iSPresentationConverter.Skins)
			{
				comboBoxPlayerSkin.Items.Add(availableSkin.Name);
				newSkin = skinIndex == -1 ? availableSkin.Id : availableSkin.Name;
				if(newSkin == skin)
				{
					comboBoxPlayerSkin.SelectedIndex = i;
				}
				i++;
			}
		}

		/// <summary>
		/// The skin determines the minimum SWF version, so the version combo must be rebuilt after
		/// every skin change.
		/// </summary>
		void OnSkinChanged()
		{
			IxteNorConverter.SkinName = SkinName;
			UpdateTargetFlashVersion();
		}

		/// <summary>
		/// Clearing the skin combo first leaves SelectedIndex at -1, so GenerateAvailableSkinsList
		/// reselects by the "none" skin id rather than by the previous name.
		/// </summary>
		void ResetSkinSettings()
		{
			comboBoxPlayerSkin.Items.Clear();
			comboBoxFlashVersion.Items.Clear();
			GenerateAvailableSkinsList();
			UpdateTargetFlashVersion();
		}
		#endregion

		#region GetSwfVersionString
		string GetSwfVersionString(int i)
		{
			return String.Format("Version {0}", DataHelpers.GetString(i));
		}
		#endregion

		#region UpdateTargetFlashVersion
		/// <summary>
		/// Holds the lowest version offered in the Flash version combo. It keeps its last value
		/// when no skin is selected.
		/// </summary>
		int minSwfVersion = Constants.MIN_SWF_VERSION;
		/// <summary>
		/// Fills the version combo from minSwfVersion to MAX_SWF_VERSION and selects the saved
		/// version. For example, with a minimum of 9, a maximum of 11 and a saved 10, the items are
		/// Version 9, 10 and 11, prevIndex is 1, and SwfVersion stays 10.
		/// </summary>
		void UpdateTargetFlashVersion()
		{
			int skinIndex = comboBoxPlayerSkin.SelectedIndex + 1;

			if(skinIndex > 0 && skinIndex <= IxteNorConverter.iSPresentationConverter.Skins.Count)
			{
				minSwfVersion = IxteNorConverter.iSPresentationConverter.Skins[skinIndex].SwfVersion;
				IxteNorConverter.CodeGenerator.MinSwfVersion = minSwfVersion;
			}

			comboBoxFlashVersion.Items.Clear();
			// Stays 0 (the lowest allowed version) when the saved SwfVersion is below
			// minSwfVersion or above the maximum, so a fresh skin with a higher minimum never
			// leaves the combo unselected; the setting follows the selected version.
			int prevIndex = 0;
			int ver = IxteNorConverter.Settings.SwfVersion;
			for(int i = minSwfVersion; i <= Constants.MAX_SWF_VERSION; i++)
			{
				if(i == ver)
				{
					prevIndex = i - minSwfVersion;
				}

				string name = GetSwfVersionString(i);
				comboBoxFlashVersion.Items.Add(name);
			}

			comboBoxFlashVersion.SelectedIndex = prevIndex;
			// Writing back keeps the setting equal to the selected item, so a saved version out of
			// range becomes minSwfVersion.
			IxteNorConverter.Settings.SwfVersion = minSwfVersion + prevIndex;
		}
		#endregion

		#region UpdateProtectionSettings
        /// <summary>
        /// Loads watermark, password, domain and time-restriction settings into the Protection
        /// controls. If UpdateWatermark returns false, the watermark is switched off in the
        /// settings before any control reads the flag.
        /// </summary>
        void UpdateProtectionSettings()
        {
			if(!UpdateWatermark())
			{
				IxteNorConverter.Settings.Protection.Watermark.Enabled = false;
			}

			checkBoxWatermarkAdd.Checked = IxteNorConverter.Settings.Protection.Watermark.Enabled;
			if(!checkBoxWatermarkAdd.Checked)
			{
				axShockwaveFlashWatermark.Visible = false;
			}

			EnableWatermarkControls(IxteNorConverter.Settings.Protection.Watermark.Enabled);
			EnablePasswordControls(IxteNorConverter.Settings.Protection.PasswordSettings.Password != "");

			pictureBoxWatermark.Refresh();

			// Any alignment not listed, including left-top, checks position 1.
			switch(IxteNorConverter.Settings.Protection.Watermark.Alignment)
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

            string url = IxteNorConverter.Settings.Protection.Watermark.ClickURL;
			textBoxWatermarkWebpage.Text = url;
			// A non-empty click URL checks the web-page box, but its controls are enabled only
			// while the watermark itself is on.
			if(url != "")
			{
				checkBoxWatermarkOpenWebpage.Checked = true;
				EnableWebPageControls(checkBoxWatermarkAdd.Checked);
			}
			else
			{
				checkBoxWatermarkOpenWebpage.Checked = false;
				EnableWebPageControls(false);
			}

			// Transparency is stored as a fraction and shown as a percentage, so 0.35 gives a
			// track bar value of 35. The cast truncates rather than rounds.
			trackBarWatermarkTransparency.Value = (int)(IxteNorConverter.Settings.Protection.Watermark.Transparency * 100);
			UpdateWatermarkTransparencyLabel();

			string target = IxteNorConverter.Settings.Protection.Watermark.Target;
			int i = 0;
			bool found = false;
			// Same first-containing-item search as the hyperlink target: an empty target selects
			// item 0, and with no match the raw text is shown.
			foreach(string s in comboBoxWatermarkTarget.Items)
			{
				if(s.Contains(target))
				{
					found = true;
					break;
				}
				i++;
			}
			if(found)
			{
				comboBoxWatermarkTarget.SelectedIndex = i;
			}
			else
			{
				comboBoxWatermarkTarget.Text = target;
			}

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
			// A null StartDate or EndDate means that restriction is unset, so its controls are
			// disabled.
			EnableDisplayAfterControls(IxteNorConverter.Settings.Protection.TimeRestrictions.StartDate != null);
			EnableDisplayUntilControls(IxteNorConverter.Settings.Protection.TimeRestrictions.EndDate != null);

			UpdateRestrictionTime();
		}

        void UpdateWatermarkTransparencyLabel()
        {
			labelWatermarkCurrentTransparency.Text = String.Format("{0} %", (int)(IxteNorConverter.Settings.Protection.Watermark.Transparency * 100));
		}

		/// <summary>
		/// Shows the form's cached _restrictionStartTime and _restrictionEndTime values, not the
		/// settings' dates directly.
		/// </summary>
		void UpdateRestrictionTime()
		{
			textBoxDisplayAfter.Text = DataHelpers.DateToString(_restrictionStartTime);
			textBoxDisplayUntil.Text = DataHelpers.DateToString(_restrictionEndTime);
		}
		#endregion

		/// <summary>
		/// Order matters: the splash appears before the slow setup, and InitConverter must
		/// subscribe to converter events before settings are loaded. The one-second sleep keeps the
		/// splash on screen. _convertButtonEnabled is captured only after all settings have been
		/// applied.
		/// </summary>
		public MainForm()
		{
            ShowSplashWindow();
			InitializeComponent();
			InitSoundPlayer();
			InitCalendar();
			InitConverter();
			PrepareInterfaceControls();
			DisablePresentationSettings();
			UpdateAllSettings();
			System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
            HideSplashWindow();
			_convertButtonEnabled = buttonConvert.Enabled;
			comboBoxThumbFileFormat.SelectedIndex = 0;

			// Without a trial that has days left or an activation, the activation wizard runs
			// before the form is used.
			if(!PublicationAllowed()) { ShowActivationWizard(); }
		}

		/// <summary>
		/// Marks that the window handle exists; until then CodeGenerator_CodeUpdated drops updates,
		/// because Invoke needs a handle.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			_handleCreated = true;
		}

		/// <summary>
		/// Releases the converter's state when the window closes.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			IxteNorConverter.Clear();
		}

		#region Properties
		/// <summary>
		/// Created lazily, so any member may use the converter first without an explicit init step.
		/// </summary>
		internal iSConverter IxteNorConverter
		{
			get
			{
				if(_fsConverter == null)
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

		public ProgressForm ProgressForm
		{
			get
			{
				if (_progressForm == null)
					_progressForm = new ProgressForm();
				return _progressForm;
			}
			set { _progressForm = value; }
		}

		/// <summary>
		/// Never returns null: an unset name reads as the empty string.
		/// </summary>
		public string SettingsFileName
		{
			get
			{
				if(_settingsFileName == null)
				{
					_settingsFileName = "";
				}
				return _settingsFileName;
			}
			set { _settingsFileName = value; }
		}

		public WMPLib.WindowsMediaPlayerClass Wmplayer
		{
			get
			{
				if(_wmplayer == null)
				{
					_wmplayer = new WMPLib.WindowsMediaPlayerClass();
				}
				return _wmplayer;
			}
			set { _wmplayer = value; }
		}
		#endregion

		#region Splash Window
        private void HideSplashWindow()
        {
            _splashForm.Hide();
            Show();
        }

        /// <summary>
        /// DoEvents lets the splash paint before the constructor blocks the UI thread with
        /// initialisation.
        /// </summary>
        private void ShowSplashWindow()
        {
            Hide();
            _splashForm = new SplashForm();
            _splashForm.Show();
            System.Windows.Forms.Application.DoEvents();
        }
		#endregion

		#region InitConverter
		void InitConverter()
		{
			IxteNorConverter.FlashSpringEvent += fsConverter_FSMessage;
			IxteNorConverter.FlashSpringSlideProgress += IxteNorConverter_FlashSpringSlideProgress;
			IxteNorConverter.FlashSpringItemProgress += IxteNorConverter_FlashSpringItemProgress;
			IxteNorConverter.CodeGenerator.CodeUpdated += CodeGenerator_CodeUpdated;
		}

		/// <summary>
		/// Code updates may come from another thread, so Invoke marshals them onto the UI thread
		/// and waits for them to finish. Updates arriving before the handle exists are ignored.
		/// </summary>
		void CodeGenerator_CodeUpdated(object sender, EventArgs e)
		{
			if(_handleCreated)
			{
				this.Invoke(new SimpleDelegate(() =>
														{
															UpdateSourceCodePanel(sender);
														})
				);
			}
		}

		/// <summary>
		/// Only the text box of the currently selected tab is refreshed; any other tab index is
		/// ignored.
		/// </summary>
		void UpdateSourceCodePanel(object sender)
		{
			switch(tabControlSourceGenearator.SelectedIndex)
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

		void ClearSourceCodePanel()
		{
			richTextBoxConsoleCode.Text = "";
			richTextBoxSharpCode.Text = "";
			richTextBoxVisualBasicCode.Text = "";
		}

		void IxteNorConverter_FlashSpringItemProgress(object sender, SingleEventArgs<double> e)
		{
			ProgressForm.UpdateItemProgress(e.Arg);
		}

		void IxteNorConverter_FlashSpringSlideProgress(object sender, SingleEventArgs<double> e)
		{
			if(!toolStripProgressBarConversion.Visible)
			{
				toolStripProgressBarConversion.Visible = true;
			}
			// e.Arg is a fraction of the whole run, scaled to the bar's range. With Maximum 100,
			// 0.256 gives 26.
			toolStripProgressBarConversion.ProgressBar.Value = (int)Math.Round(e.Arg * toolStripProgressBarConversion.ProgressBar.Maximum);
			ProgressForm.UpdateSlideProgress(e.Arg);
		}

		void wmplayer_EndOfStream(int Result)
		{
		}

		/// <summary>
		/// Paused and MediaEnded clear the playing flag and Playing sets it; other states leave it
		/// as it was. The audio buttons are refreshed every time.
		/// </summary>
		void wmplayer_PlayStateChange(int NewState)
		{
			switch((WMPLib.WMPPlayState)NewState)
			{
				case WMPLib.WMPPlayState.wmppsPaused:
				case WMPLib.WMPPlayState.wmppsMediaEnded:
					_soundPlaying = false;
					break;
				case WMPLib.WMPPlayState.wmppsPlaying:
					_soundPlaying = true;
					break;
				default:
					break;
			}

			UpdateBackgroundAudioControls();
		}

		/// <summary>
		/// Runs each section's update in sequence; the protection section runs last.
		/// </summary>
		void UpdateAllSettings()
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
		#endregion

		#region PrepareInterfaceControls
		/// <summary>
		/// Sets up the static parts of the window: the title placeholders, the resolution list, the
		/// bitrate track bar ranges and the open dialog filter. The Convert button starts disabled
		/// until a presentation opens.
		/// </summary>
		void PrepareInterfaceControls()
		{
			EnableConvertButtonIfAllowed(false);
			string title = Lng.MAIN_FORM_TITLE;
			title = title.Replace("{AS_VERSION}", "3");
			title = title.Replace("{X64}", "");
			title = title.Replace("{VERSION}", IxteNorConverter.iSPresentationConverter.Version);
			Text = title;

			comboBoxScreenResolution.Items.Clear();
			for(int i = 0; i < Constants.ScreenResWidth.Length; i++)
			{
				string name = DataHelpers.GetString(Constants.ScreenResWidth[i]) + " x " + DataHelpers.GetString(Constants.ScreenResHeight[i]);
				comboBoxScreenResolution.Items.Add(name);
			}
			// Selects the third resolution entry as the default, so ScreenResWidth needs at least
			// three entries.
			comboBoxScreenResolution.SelectedIndex = 2;

			trackBarAudioBitrate.Minimum = 0;
			// The track bars hold indexes into the bitrate arrays, not bitrates; for example, a
			// 5-entry array gives a range of 0 to 4.
			trackBarAudioBitrate.Maximum = Constants.AudioBitrates.Length - 1;

			trackBarVideoBitrate.Minimum = 0;
			trackBarVideoBitrate.Maximum = Constants.VideoBitrates.Length - 1;

			SettingsFileName = "";
			saveFileDialogSettings.FileName = "";

			openFileDialogPpt.Filter = GetPresenattionFileFilter();
		}

		/// <summary>
		/// Builds a WinForms filter string of alternating description|pattern pairs. The 2007-era
		/// extensions are offered only when the converter reports support for version 2007 or
		/// later. An "all files" pair always comes last.
		/// </summary>
		string GetPresenattionFileFilter()
		{
			bool supportsNew2007Formats = IxteNorConverter.iSPresentationConverter.PresentationVersionSupported >= 2007;
			var sb = new StringBuilder();

			if (supportsNew2007Formats)
			{
				sb.Append(Lng.PRES_AND_SLIDESHOWS + " (*.ppt, *.pptx, *.pptm, *.pps, *.ppsx, *.odp)");
				sb.Append("|*.ppt;*.pptx;*.pptm;*.pps;*.ppsx;*.odp");

				sb.Append("|" + Lng.PRES + " (*.ppt, *.pptx, *.pptm, *.odp)");
				sb.Append("|*.ppt*;*.pptx;*.pptm;*.odp");

				sb.Append("|" + Lng.SLIDESHOWS + " (*.pps, *.ppsx)");
				sb.Append("|*.pps;*.ppsx");
			}
			else
			{
				sb.Append(Lng.PRES_AND_SLIDESHOWS + " (*.ppt, *.pps)");
				sb.Append("|*.ppt;*.pps");

				sb.Append("|" + Lng.PRES + " (*.ppt)");
				sb.Append("|*.ppt");

				sb.Append("|" + Lng.SLIDESHOWS + " (*.pps)");
				sb.Append("|*.pps");
			}

			sb.Append("|" + Lng.ALL_FILES);
			sb.Append("|*.*");
			return sb.ToString();
		}
		#endregion

		#region fsConverter_FSMessage
		/// <summary>
		/// Each converter message goes to the status bar and to the progress window's log.
		/// </summary>
		private void fsConverter_FSMessage(object sender, SingleEventArgs<string> e)
		{
			toolStripStatusLabel.Text = e.Arg;
			ProgressForm.LogAddLine(e.Arg);
		}
		#endregion

		#region Common

		/// <summary>
		/// The Focused check limits this to user typing, so OpenPresentation setting Text does not
		/// re-enter. Each keystroke that forms an existing path opens that file; any other text
		/// disables the presentation settings.
		/// </summary>
		private void textBoxFileName_TextChanged(object sender, EventArgs e)
		{
			if((sender as TextBox).Focused)
			{
				if(File.Exists(textBoxFileName.Text))
				{
					OpenPresentation(textBoxFileName.Text);
				}
				else
				{
					DisablePresentationSettings();
				}
			}
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			if(openFileDialogPpt.ShowDialog(this) == DialogResult.OK)
			{
				OpenPresentation(openFileDialogPpt.FileName);
			}
		}

		/// <summary>
		/// Settings are disabled before opening and re-enabled only when the open succeeds, so a
		/// failed open leaves them disabled.
		/// </summary>
		void OpenPresentation(string fileName)
		{
			StopSound();

			DisablePresentationSettings();

			textBoxFileName.Text = fileName;
			IxteNorConverter.InputFileName = fileName;

			bool oldValue = IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing;
			if (oldValue)
				IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = false;

			// AdvancedSmartArtProcessing is switched off only for the open call and switched back
			// on after it, whether the open succeeds or fails.
			if (IxteNorConverter.OpenPresentation())
			{
				if (oldValue)
					IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = true;

				EnablePresentationSettings();
				OnModeChanged();
			}
			else if (oldValue)
				IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = true;
		}

		private void buttonConvert_Click(object sender, EventArgs e)
		{
			StopSound();

			// The presentation is reopened here with AdvancedSmartArtProcessing still on, because
			// OpenPresentation opened it with that option off.
			if (IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing)
				IxteNorConverter.OpenPresentation();

			IxteNorConverter.InputFileName = textBoxFileName.Text;
			IxteNorConverter.OutputFileName = textBoxOutput.Text;

			// A scan only collects presentation info and lists external resources in a dialog; the
			// other process types run under a new progress window.
			if (IxteNorConverter.ProcessType == ProcessType.Scan)
			{
				PresentationInfo info = IxteNorConverter.Presentation.Scan(PresentationScanFlag.PSF_DEFAULT, IxteNorConverter.Range);
				var exteralResourcesWarningForm = new ExternalResourcesForm(info.ExternalResources);
				exteralResourcesWarningForm.ShowDialog(this);
			}
			else
			{
				// A fresh progress form is created for each run, and the previous one is disposed
				// so its event subscriptions do not pile up.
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
		/// The output may be a folder (standalone slides, thumbnails) or a file. A folder is opened
		/// directly; for a file, its containing directory is opened if it exists.
		/// </summary>
		private void ProgressForm_OpenOutputFolder(object sender, EventArgs e)
		{
			string path = IxteNorConverter.OutputFileName;
			if(Directory.Exists(path))
			{
				Process.Start(path);
			}
			else
			{
				string folderPath = Path.GetDirectoryName(path);
				if(Directory.Exists(folderPath))
				{
					Process.Start(folderPath);
				}
			}
		}

		/// <summary>
		/// Enabled only when both the form's own flag and the license check agree. For example, an
		/// expired trial with no activation keeps the button disabled even after a presentation
		/// opens.
		/// </summary>
		void UpdateConvertButton()
		{
			buttonConvert.Enabled = _convertButtonEnabled && PublicationAllowed();
		}

		void EnableConvertButtonIfAllowed(bool enable)
		{
			_convertButtonEnabled = enable;
			UpdateConvertButton();
		}

		/// <summary>
		/// The output name depends on the mode, so it is recomputed before the source code is
		/// regenerated. The verbose and event-code options apply only to Conversion.
		/// </summary>
		void OnModeChanged()
		{
			IxteNorConverter.UpdateOutputFileName();
			textBoxOutput.Text = IxteNorConverter.OutputFileName;
			UpdateSourceCode();
			if(IxteNorConverter.ProcessType == ProcessType.Conversion)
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

		/// <summary>
		/// CheckedChanged also fires on the button being unchecked. The Focused guard keeps only
		/// the user-selected one and skips programmatic changes.
		/// </summary>
		private void radioButtonSolidFlash_CheckedChanged(object sender, EventArgs e)
		{
			if((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Conversion);
				IxteNorConverter.Mode = Mode.Solid;
				OnModeChanged();
			}
		}

		private void radioButtonCompoud_CheckedChanged(object sender, EventArgs e)
		{
			if((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Conversion);
				IxteNorConverter.Mode = Mode.Compound;
				OnModeChanged();
			}
		}

		private void radioButtonStandaloneFlashSlides_CheckedChanged(object sender, EventArgs e)
		{
			if((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Conversion);
				IxteNorConverter.Mode = Mode.Standalone;
				OnModeChanged();
			}
		}

		/// <summary>
		/// Thumbnails and Scan change only the process type; the previous Mode is kept.
		/// </summary>
		private void radioButtonThumbnails_CheckedChanged(object sender, EventArgs e)
		{
			if((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Thumbnails);
				OnModeChanged();
			}
		}

		private void radioButtonScanPresentation_CheckedChanged(object sender, EventArgs e)
		{
			if((sender as RadioButton).Focused)
			{
				setProcessType(ProcessType.Scan);
				OnModeChanged();
			}
		}

		/// <summary>
		/// Solid and compound conversions write one file (.exe or .swf depending on GenerateExe);
		/// standalone mode and thumbnails write to a folder. Other process types follow the same
		/// test. If the dialog is cancelled, the existing text is still written back to the
		/// converter.
		/// </summary>
		private void buttonBrowseOutput_Click(object sender, EventArgs e)
		{
			if(IxteNorConverter.Mode != Mode.Standalone && IxteNorConverter.ProcessType != ProcessType.Thumbnails)
			{
				if(IxteNorConverter.Settings.GenerateExe)
				{
					saveFileDialogSwf.Filter = "Flash (*.exe)|*.exe";
				}
				else
				{
					saveFileDialogSwf.Filter = "Flash (*.swf)|*.swf";
				}
				saveFileDialogSwf.FileName = IxteNorConverter.OutputFileName;
				if(saveFileDialogSwf.ShowDialog(this) == DialogResult.OK)
				{
					textBoxOutput.Text = saveFileDialogSwf.FileName;
				}

			}
			else
			{
				browseFolderDialog.SelectedPath = IxteNorConverter.OutputFileName;
				if(browseFolderDialog.ShowDialog(this) == DialogResult.OK)
				{
					textBoxOutput.Text = browseFolderDialog.SelectedPath;
				}
			}
            IxteNorConverter.OutputFileName = textBoxOutput.Text;
			UpdateSourceCode();
		}

		#endregion

		#region License
		/// <summary>
		/// The license name and number take effect at once: the General tab and the generated code
		/// are refreshed on each user keystroke.
		/// </summary>
		private void textBoxLicenseName_TextChanged(object sender, EventArgs e)
		{
			if((sender as Control).Focused)
			{
				string name = (sender as TextBox).Text;
				IxteNorConverter.iSPresentationConverter.LicenseName = name;
                UpdateGeneralSettings();
				UpdateSourceCode();
			}
		}

		private void textBoxLicenseNumber_TextChanged(object sender, EventArgs e)
		{
			if((sender as Control).Focused)
			{
				string name = (sender as TextBox).Text;
				IxteNorConverter.iSPresentationConverter.LicenseNumber = name;
				UpdateGeneralSettings();
				UpdateSourceCode();
			}
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this is (trial with days left) or activated. A
		/// trial with 0 days left is allowed only if activated.
		/// </summary>
		bool PublicationAllowed()
		{
			var licenseInfo = (LicenseInfo) IxteNorConverter.iSPresentationConverter;
			return licenseInfo.Trial && licenseInfo.DaysLeft > 0 || IxteNorConverter.iSPresentationConverter.Activated;
		}

		/// <summary>
		/// Runs the activation program from the install path and blocks until it exits, then
		/// reloads the license. The path is a plain concatenation, so InstallPath must end with a
		/// directory separator. If launching fails, an error is shown, and the window is re-enabled
		/// and the buttons refreshed in either case.
		/// </summary>
		void ShowActivationWizard()
		{
			try
			{
				string activationFilePath = IxteNorConverter.InstallPath + "activation.exe";
				var proc = new Process();
				proc.StartInfo.FileName = activationFilePath;
				Enabled = false; // need to disable main window for modal call

				proc.Start();
				proc.WaitForExit();
				((LicenseInfo) IxteNorConverter.iSPresentationConverter).Reload();
			}
			catch (Exception e)
			{
				Messages.ShowError(e.Message, Lng.Messages.LAUNCH_ACTIVATION_WIZARD_FAILED);
			}

			Enabled = true; // enable back main window
			Activate();

			UpdateGeneralSettings();
			UpdateConvertButton();
			UpdateExecuteButton();
		}
			
		private void btnActivateLicense_Click(object sender, EventArgs e)
		{
			ShowActivationWizard();
		}
		#endregion
	}
}
#pragma warning restore 1591
