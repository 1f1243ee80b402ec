/*
 * Event handlers and helpers for the main form connect its controls to the shared IxteNorConverter
 * object: most handlers copy a control's value into the converter's settings, presentation or
 * thumbnail parameters, then call UpdateSourceCode to regenerate the displayed code. Many handlers
 * act only when the sender has focus, so values that other code writes into controls while loading
 * or resetting settings are not written back and do not trigger regeneration. Background audio
 * shares the _soundPlaying flag between StopSound, PlaySound and the audio buttons, and numeric
 * input is checked in two stages: KeyDown sets _nonNumericEntered and KeyPress reads it. Settings
 * files are opened, saved and reset here, and a final button launches the converter executable
 * with the generated command line.
 */
using System;
using System.Windows.Forms;

namespace IxteNor.CodeBuilder
{
	public partial class MainForm : Form
	{
		// Shows CPU limit value when it is changed by trackbar 
		private void trackBarCpuLimit_Scroll(object sender, EventArgs e)
		{
			// changed only by user
			if ((sender as Control).Focused)
			{
				// The trackbar value is stored as the CPU limit, and the label is then built from
				// the stored value, so a value of 50 is shown as "50 %".
				IxteNorConverter.Settings.CpuLimit = (sender as TrackBar).Value;
				labelCpuLimit.Text = String.Format("{0} %", IxteNorConverter.Settings.CpuLimit);
				UpdateSourceCode();
			}
		}

		// Browse the audio file to play background music
		private void buttonAudioBrowse_Click(object sender, EventArgs e)
		{
			// The existing file check below also drops a name that vanished between the dialog
			// closing and this handler running.
			if (openFileDialogAudio.ShowDialog(this) == DialogResult.OK)
			{
				if (System.IO.File.Exists(openFileDialogAudio.FileName))
				{
					textBoxAudioFile.Text = openFileDialogAudio.FileName;

					try
					{
						// Playback is counted as running as soon as the URL is assigned; a failure
						// of the player object is caught and reported, leaving the flag and
						// buttons unchanged.
						Wmplayer.URL = textBoxAudioFile.Text;
						buttonAudioPlayStop.Text = Lng.LABEL_STOP;
						_soundPlaying = true;
						buttonAudioPlayStop.Enabled = true;
						buttonAudioRemove.Enabled = true;
						// The file name reaches the presentation model only after the player
						// accepted it, so a failed player call leaves the model's audio source
						// untouched.
						IxteNorConverter.Presentation.BackgroundAudio.SourceFile = textBoxAudioFile.Text;
						UpdateSourceCode();
					}
					catch (Exception)
					{
						Messages.ShowError(Lng.Messages.WMP_IS_NOT_INSTALLED, Lng.Messages.ERR_PLAY_AUDIO);
					}
				}
			}
		}

		// stop playing the background audio when the group is disabled
		private void groupBoxBackGroundAudio_EnabledChanged(object sender, EventArgs e)
		{
			if (!groupBoxBackGroundAudio.Enabled)
			{
				// Cleared here without focus, so textBoxAudioFile_TextChanged does nothing and the
				// presentation's audio source is not changed by this handler.
				textBoxAudioFile.Text = "";
				checkBoxAudioLoop.Checked = false;
				StopSound();
				UpdateBackgroundAudioControls();
			}
		}

		// when text is changed by user
		private void textBoxAudioFile_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (tb.Focused)
			{
				// Runs on each keystroke: the model follows the text only while it names an
				// existing file, and any other text clears the source and stops playback.
				if (System.IO.File.Exists(tb.Text))
				{
					try
					{
						Wmplayer.URL = textBoxAudioFile.Text;
					}
					catch (Exception)
					{
						Messages.ShowError(Lng.Messages.WMP_IS_NOT_INSTALLED, Lng.Messages.ERR_PLAY_AUDIO);
					}

					IxteNorConverter.Presentation.BackgroundAudio.SourceFile = textBoxAudioFile.Text;
				}
				else
				{
					IxteNorConverter.Presentation.BackgroundAudio.SourceFile = "";
					StopSound();
				}

				UpdateBackgroundAudioControls();
				UpdateSourceCode();
			}
		}

		// stop background audio
		void StopSound()
		{
			// Both StopSound and PlaySound check the flag first, so repeated calls do nothing, and
			// the flag changes only when the player call did not throw.
			if (_soundPlaying)
			{
				try
				{
					Wmplayer.stop();
					_soundPlaying = false;
				}
				catch (Exception)
				{
					Messages.ShowError(Lng.Messages.WMP_IS_NOT_INSTALLED, Lng.Messages.ERR_PLAY_AUDIO);
				}
			}
		}

		// play background audio
		void PlaySound()
		{
			if (!_soundPlaying)
			{
				try
				{
					Wmplayer.play();
					_soundPlaying = true;
				}
				catch (Exception)
				{
					Messages.ShowError(Lng.Messages.WMP_IS_NOT_INSTALLED, Lng.Messages.ERR_PLAY_AUDIO);
				}

			}
		}

		// play or stop background audio
		private void buttonAudioPlayStop_Click(object sender, EventArgs e)
		{
			// The flag decides the direction; after the toggle the controls are refreshed to show
			// the new state.
			if (!_soundPlaying)
				PlaySound();
			else
				StopSound();
			UpdateBackgroundAudioControls();
		}

		// changed by user
		private void checkBoxAudioLoop_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chb = sender as CheckBox;
			if (chb.Focused)
			{
				// Only a user click is stored, so ticking the box from loaded settings does not
				// write the same value back.
				IxteNorConverter.Presentation.BackgroundAudio.LoopAudio = chb.Checked;
				UpdateSourceCode();
			}
		}

		// remove background audio
		private void buttonAudioRemove_Click(object sender, EventArgs e)
		{
			// Stops first while _soundPlaying still reflects playback. The text and checkbox are
			// cleared without focus, so their handlers skip, which is why the model fields are
			// cleared explicitly below.
			StopSound();
			textBoxAudioFile.Text = "";
			checkBoxAudioLoop.Checked = false;
			IxteNorConverter.Presentation.BackgroundAudio.SourceFile = "";
			IxteNorConverter.Presentation.BackgroundAudio.LoopAudio = false;
			UpdateBackgroundAudioControls();
			UpdateSourceCode();
		}

		// Browse log file
		private void buttonLogFileBrowse_Click(object sender, EventArgs e)
		{
			// Seeds the dialog with the current name so it opens on that file; on Cancel nothing
			// changes.
			saveFileDialogLog.FileName = textBoxLogFileName.Text;

			if (saveFileDialogLog.ShowDialog(this) == DialogResult.OK)
			{
				textBoxLogFileName.Text = saveFileDialogLog.FileName;
				IxteNorConverter.Settings.LogFile = textBoxLogFileName.Text;
				UpdateSourceCode();
			}
		}
		// Browse xml file
		private void buttonXmlFileBrowse_Click(object sender, EventArgs e)
		{
			saveFileDialogXml.FileName = textBoxXmlFileName.Text;

			if (saveFileDialogXml.ShowDialog(this) == DialogResult.OK)
			{
				textBoxXmlFileName.Text = saveFileDialogXml.FileName;
				IxteNorConverter.Presentation.XmlContentFile = textBoxXmlFileName.Text;
				UpdateSourceCode();
			}
		}

		private void textBoxLogFile_TextChanged(object sender, EventArgs e)
		{
			// Stores the log file name only while the user edits the box and a presentation object
			// exists.
			if ((sender as Control).Focused && IxteNorConverter.Presentation != null)
			{
				IxteNorConverter.Settings.LogFile = (sender as TextBox).Text;
				UpdateSourceCode();
			}
		}

		private void textBoxXmlFileName_TextChanged(object sender, EventArgs e)
		{
			// Has no focus check, so text set by code also updates the XML file name and
			// regenerates the code.
			if (IxteNorConverter.Presentation != null)
			{
				IxteNorConverter.Presentation.XmlContentFile = (sender as TextBox).Text;
				UpdateSourceCode();
			}
		}

		private void checkBoxGenerateXml_EnabledChanged(object sender, EventArgs e)
		{
			CheckBox chb = sender as CheckBox;
			// Dependent controls are on only when the checkbox is both enabled and checked;
			// disabling a checked box turns them off.
			UpdateGenerateDescriptionXmlControls(chb.Enabled && chb.Checked);
		}

		private void checkBoxGenerateXml_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chb = sender as CheckBox;
			bool toggle = chb.Enabled && chb.Checked;
			UpdateGenerateDescriptionXmlControls(toggle);

			// exec method only when checkbox is changed by user
			if (chb.Focused)
				UpdateSourceCode();
		}

		private void checkBoxLogFile_EnabledChanged(object sender, EventArgs e)
		{
			CheckBox chb = sender as CheckBox;
			UpdateGenerateLogFileControls(chb.Enabled && chb.Checked);
		}

		private void checkBoxLogFile_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chb = sender as CheckBox;
			// The dependent controls follow every change, but regeneration happens only for a user
			// click.
			bool toggle = chb.Enabled && chb.Checked;
			UpdateGenerateLogFileControls(toggle);

			// exec method only when checkbox is changed by user
			if (chb.Focused)
				UpdateSourceCode();
		}

		private void checkBoxPreserveCompleteInfo_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as Control).Focused)
			{
				bool check_value = (sender as CheckBox).Checked;
				IxteNorConverter.Settings.PreserveCompletePresentationInfo = check_value;
				UpdateSourceCode();
			}
		}
		
		// validate using min and max
		private int ValidateNumber(int value, int minValue, int maxValue)
		{
			// An empty range (max below min) collapses to min, so every input returns min;
			// ValidateNumber(0, 1, 10) gives 1, (20, 1, 10) gives 10 and (5, 1, 10) gives 5.
			if (maxValue < minValue)
				maxValue = minValue;

			if (value < minValue)
			{
				value = minValue;
			}
			else if (value > maxValue)
			{
				value = maxValue;
			}

			return value;
		}

		// validate using min and max
		private double ValidateNumber(double value, double minValue, double maxValue)
		{
			// Same clamping for doubles; a NaN value fails both comparisons and is returned
			// unchanged.
			if (maxValue < minValue)
				maxValue = minValue;

			if (value < minValue)
			{
				value = minValue;
			}
			else if (value > maxValue)
			{
				value = maxValue;
			}

			return value;
		}

		private int ValidateWidth(int width)
		{
			int new_width = 1;

			// For wide or square pictures width may reach MAX_SIZE; for tall ones it is capped at
			// MAX_SIZE times the ratio, so a ratio of 0.75 caps width at three quarters of
			// MAX_SIZE, truncated. A ratio of 0 gives a cap of 0, which ValidateNumber lifts to 1.
			if (IxteNorConverter.AspectRatio >= 1)
			{
				new_width = ValidateNumber(width, 1, Constants.MAX_SIZE);
			}
			else
			{
				new_width = ValidateNumber(width, 1, (int)(Constants.MAX_SIZE * IxteNorConverter.AspectRatio));
			}

			return new_width;
		}

		private int ValidateHeight(int height)
		{
			int new_height = 1;

			// Mirror of ValidateWidth: only a ratio above 1 lowers the height cap, to MAX_SIZE
			// divided by the ratio; at exactly 1 both sides may reach MAX_SIZE.
			if (IxteNorConverter.AspectRatio > 1)
			{
				new_height = ValidateNumber(height, 1, (int)(Constants.MAX_SIZE / IxteNorConverter.AspectRatio));
			}
			else
			{
				new_height = ValidateNumber(height, 1, Constants.MAX_SIZE);
			}

			return new_height;
		}

		private void CalcScale(double newValue, double originalValue)
		{
			// Scale is a percentage of the original, floored at 1; a new width of 480 against an
			// original 640 gives 75.
			double new_scale = 100.0 * newValue / originalValue;
			if (new_scale < 1.0)
				new_scale = 1.0;
			textBoxScale.Text = DataHelpers.GetString(DataHelpers.RoundInt(new_scale));
		}

		/// <summary>
		/// On leaving the box its text is replaced by the stored slide width, so an unusable entry
		/// falls back to the model value; any error is ignored and the text stays.
		/// </summary>
		private void textBoxWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				(sender as TextBox).Text = DataHelpers.GetString(IxteNorConverter.Presentation.SlideWidth);
			}
			catch
			{
			}
		}

		private void textBoxHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				(sender as TextBox).Text = DataHelpers.GetString(IxteNorConverter.Presentation.SlideHeight);
			}
			catch
			{
			}
		}

		private void textBoxScale_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The scale box is rebuilt from the current slide width against the native width
				// instead of from what the user typed.
				CalcScale(IxteNorConverter.Presentation.SlideWidth, IxteNorConverter.NativeWidth);
			}
			catch
			{
			}
		}

		private void textBoxes_KeyPress(object sender, KeyPressEventArgs e)
		{
			// KeyDown runs before KeyPress for the same key, so this reads the verdict for the key
			// just pressed and swallows its character. Keys such as arrows set the flag but raise
			// no KeyPress, so they still move the caret.
			if (_nonNumericEntered)
				e.Handled = true;
		}

		private void textBoxes_KeyDown(object sender, KeyEventArgs e)
		{
			// Allowed keys are the digit rows, the numeric keypad digits, Delete and Backspace;
			// every other key code marks the input as non-numeric.
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
				(e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
				e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back
				)
			{
				_nonNumericEntered = false;
			}
			else
			{
				_nonNumericEntered = true;
			}
		}

		private void textBoxesNegatives_KeyDown(object sender, KeyEventArgs e)
		{
			// Same as textBoxes_KeyDown with the main-keyboard minus key added, for boxes that
			// accept negative values.
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
				(e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
				(e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.OemMinus))
			{
				_nonNumericEntered = false;
			}
			else
			{
				_nonNumericEntered = true;
			}
		}


		bool ValidateNumericTextBox(string value, int min, int max, string caption, string invalid_numeric_text, string invalid_range_text)
		{
			bool invalid = false;
			int num = 0;

			// Returns true when the value is invalid. Both bounds are inclusive: with min 1 and
			// max 100, 100 passes and 101 reports only the range text.
			if (DataHelpers.ParseInt(value, out num))
			{
				bool outOfRange = false;
				if (num < min)
				{
					outOfRange = true;
				}
				else if (num > max)
				{
					outOfRange = true;
				}
				if (outOfRange)
				{
					invalid = true;
					ShowMessage(invalid_range_text, caption);
				}
			}
			else
			{
				invalid = true;

				// Text that does not parse reports the numeric error and the range text together.
				ShowMessage(invalid_numeric_text + " " + invalid_range_text, caption);
			}

			return invalid;
		}

		bool ValidateNumericTextBox(string value, double min, double max, string caption, string invalid_numeric_text, string invalid_range_text)
		{
			bool invalid = false;
			double num = 0;

			// Double version of the check above with the same inclusive bounds and true meaning
			// invalid.
			if (DataHelpers.ParseDouble(value, out num))
			{
				bool outOfRange = false;
				if (num < min)
				{
					outOfRange = true;
				}
				else if (num > max)
				{
					outOfRange = true;
				}
				if (outOfRange)
				{
					invalid = true;
					ShowMessage(invalid_range_text, caption);
				}
			}
			else
			{
				invalid = true;

				ShowMessage(invalid_numeric_text + invalid_range_text, caption);
			}

			return invalid;
		}

		private void ShowMessage(string text, string caption)
		{
			// Messages go to the status bar as "caption: text" and do not interrupt the user.
			toolStripStatusLabel.Text = string.Format("{0}: {1}", caption, text);
		}

		private void MainForm_HandleCreated(object sender, EventArgs e)
		{
			// Records that the window handle now exists so other code can tell whether
			// handle-dependent calls are possible.
			_handleCreated = true;
		}

		void UpdateSourceCode()
		{
			// Handlers may call this at any time; without an opened presentation it does nothing.
			if (IxteNorConverter.iSPresentationConverter.PresentationOpened)
				IxteNorConverter.UpdateSourceCode();
		}

		// Changes Verbose Mode
		private void checkBoxVerbose_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as CheckBox).Focused)
			{
				IxteNorConverter.Verbose = (sender as CheckBox).Checked;
				UpdateSourceCode();
			}
		}

		private void textBoxOutput_TextChanged(object sender, EventArgs e)
		{
			if ((sender as TextBox).Focused)
			{
				// Only user typing is stored as the output file name; text set by code is left to
				// whatever set it.
				IxteNorConverter.OutputFileName = textBoxOutput.Text;
				UpdateSourceCode();
			}
		}

		private void resetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OnResetSettings();
		}

		private void OnResetSettings()
		{
			ResetSettings();
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The UI refresh and regeneration run after the dialog whatever its outcome, so
			// controls always match the current settings.
			OnOpenSettings();
			UpdateAllSettings();
			UpdateSourceCode();
		}

		void OnOpenSettings()
		{
			// Seeds the dialog with the last settings file when one is known.
			if (SettingsFileName != "")
				openFileDialogSettings.FileName = SettingsFileName;
			if (openFileDialogSettings.ShowDialog(this) == DialogResult.OK)
			{
				// A file that does not load is not kept, so a later Save does not overwrite it.
				string previous = SettingsFileName;
				SettingsFileName = openFileDialogSettings.FileName;
				// OpenSettings reads SettingsFileName, so the new name must be assigned before the
				// call.
				if (!OpenSettings())
					SettingsFileName = previous;
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With a known file name Save writes at once; without one it goes through the Save As
			// dialog.
			if (SettingsFileName != "")
				SaveSettings();
			else
				OnSaveSettings();
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OnSaveSettings();
		}

		void ResetSettings()
		{
			// The choices that survive a reset are captured first, because the converter is
			// replaced by a fresh instance below.
			LanguageEnum cl = IxteNorConverter.CodeGenerator.Language;
			Mode cm = IxteNorConverter.Mode;
			ProcessType pt = IxteNorConverter.ProcessType;

			string filepath = IxteNorConverter.InputFileName;

			// Order matters: the new converter is initialised and the controls rebuilt before the
			// captured values are written back into it.
			IxteNorConverter = new iSConverter();
			InitConverter();
			PrepareInterfaceControls();
			ResetSkinSettings();
			DisablePresentationSettings();

			// restore previous settings
			IxteNorConverter.CodeGenerator.Language = cl;
			IxteNorConverter.ProcessType = pt;
			IxteNorConverter.Mode = cm;
			IxteNorConverter.InputFileName = filepath;

			// reopen file
			if (System.IO.File.Exists(IxteNorConverter.InputFileName))
			{
				// OpenPresentation runs only after InputFileName is restored, and only if the file
				// still exists on disk.
				OpenPresentation(IxteNorConverter.InputFileName);
			}

			// Cleared after reopening the presentation.
			IxteNorConverter.CodeGenerator.NETSourceGenerator.KeyboardSettingsFile = "";

			// reread min session time
			ReadRestrictionTimeFromSettings();

			// update all ui elements
			UpdateAllSettings();
		}


		bool OpenSettings()
		{
			try
			{
				// Load reads the file into the converter's settings; the steps after it rebuild
				// the plugin list, restriction time, code and controls from those settings.
				IxteNorConverter.Settings.Load(SettingsFileName);
				BuildPluginsList();
				ReadRestrictionTimeFromSettings();
				UpdateSourceCode();
				UpdateAllSettings();

				IxteNorConverter.CodeGenerator.NETSourceGenerator.KeyboardSettingsFile = "";
				return true;
			}
			catch
			{
				// Any exception from loading or refreshing is reported with the file name and
				// turned into false, which OnOpenSettings uses to restore the previous name.
				Messages.ShowError(SettingsFileName, Lng.Messages.CANT_LOAD_SETTINGS);
				return false;
			}
		}

		void OnSaveSettings()
		{
			if (SettingsFileName != "")
				saveFileDialogSettings.FileName = SettingsFileName;

			if (saveFileDialogSettings.ShowDialog(this) == DialogResult.OK)
			{
				// The chosen name is kept before writing, so a later plain Save goes to the same
				// file.
				SettingsFileName = saveFileDialogSettings.FileName;
				SaveSettings();
			}
		}

		void SaveSettings()
		{
			try
			{
				IxteNorConverter.Settings.Save(SettingsFileName);
			}
			catch
			{
				// A failed save is shown to the user and not rethrown, and the settings stay in
				// memory.
				Messages.ShowError(SettingsFileName, Lng.Messages.CANT_SAVE_SETTINGS);
			}
		}

		// try to execute the converter exe file
		private void buttonExecute_Click(object sender, EventArgs e)
		{
			// Background audio is stopped before the external process is launched.
			StopSound();

			// Builds the executable path as install folder, then subfolder, then file name.
			string install_path = System.IO.Path.Combine(IxteNorConverter.InstallPath, Constants.Strings.IXTENOR_SUBFOLDER);
			install_path = System.IO.Path.Combine(install_path, Constants.Strings.IXTENOR_FILE_NAME);

			// Assumes the generated command line begins with the executable file name and keeps
			// only what follows it as the argument string.
			string args = IxteNorConverter.CodeGenerator.Code.Substring(Constants.Strings.IXTENOR_FILE_NAME.Length);

			System.Diagnostics.ProcessStartInfo pi = new System.Diagnostics.ProcessStartInfo(install_path, args);

			try
			{
				// A start failure, such as a missing executable, shows a message box instead of
				// throwing.
				System.Diagnostics.Process.Start(pi);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Lng.Messages.ERR_FAILED_EXECUTE_CMD_LINE, Lng.Messages.TEST_FAILED);
			}
		}

		void UpdateExecuteButton()
		{
			// Only spaces are trimmed, so text made only of line breaks still enables the button;
			// PublicationAllowed must also return true.
			buttonExecute.Enabled = (
				richTextBoxConsoleCode.Text.Trim(new char[] { ' ' }).Length > 0 &&
				PublicationAllowed()
				);
		}

		private void richTextBoxConsoleCode_TextChanged(object sender, EventArgs e)
		{
			UpdateExecuteButton();
		}

		private void textBoxThumbWidth_TextChanged(object sender, EventArgs e)
		{
			if ((sender as TextBox).Focused)
			{
				// The height box is updated by code and has no focus, so its own handler does not
				// run and the two boxes do not update each other in a loop.
				OnWidthThumbChanged(sender, textBoxThumbHeight);

				UpdateSourceCode();
			}
		}

		int OnWidthThumbChanged(object sender, TextBox targetHeightTextBox)
		{
			int new_width = ValidateWidth(DataHelpers.GetInt((sender as TextBox).Text));
			IxteNorConverter.ThumbParams.Width = new_width;

			if (IxteNorConverter.AspectRatio > 0)
			{
				// Height follows width through the aspect ratio and is truncated by the cast; 320
				// wide at ratio 1.333 gives 240. Guarded by a ratio above 0 so no division by zero
				// happens. It is reckoned from the native sides, so a whole height stays whole.
				int new_height = ValidateHeight((int)(new_width * IxteNorConverter.NativeHeight / IxteNorConverter.NativeWidth));
				IxteNorConverter.ThumbParams.Height = new_height;
				targetHeightTextBox.Text = DataHelpers.GetString(new_height);
			}

			return new_width;
		}

		private void textBoxThumbHeight_TextChanged(object sender, EventArgs e)
		{
			if ((sender as TextBox).Focused)
			{
				OnHeightThumbChanged(sender, textBoxThumbWidth);
				UpdateSourceCode();
			}
		}

		int OnHeightThumbChanged(object sender, TextBox target)
		{
			int new_height = ValidateHeight(DataHelpers.GetInt((sender as TextBox).Text));
			IxteNorConverter.ThumbParams.Height = new_height;

			if (IxteNorConverter.AspectRatio > 0)
			{
				// Width follows height through the aspect ratio, rounded, then clamped; 240 high
				// at ratio 1.333 gives 319.92, rounded to 320.
				int newWidth = ValidateWidth(DataHelpers.RoundInt(new_height * IxteNorConverter.AspectRatio));
				IxteNorConverter.ThumbParams.Width = newWidth;
				target.Text = DataHelpers.GetString(newWidth);
			}

			return new_height;
		}

		private void textBoxThumbWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				(sender as TextBox).Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Width);
			}
			catch
			{
			}
		}

		private void textBoxThumbHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				(sender as TextBox).Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Height);
			}
			catch
			{
			}
		}

		private void comboBoxThumbFileFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((sender as ComboBox).Focused)
			{
				int selectedIndex = (sender as ComboBox).SelectedIndex;
				// The extension stored is the lower-cased text of the selected item.
				IxteNorConverter.ThumbParams.Extension = (sender as ComboBox).Items[selectedIndex].ToString().ToLower();
				UpdateThumbnailSettings();
				UpdateSourceCode();
			}
		}

		private void comboBoxVideoPlayer_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((sender as ComboBox).Focused)
			{
				// Regeneration runs even when the index matches neither case.
				switch ((sender as ComboBox).SelectedIndex)
				{
					// Index order must match the combo items: 0 none, 1 standard player; other
					// indexes leave the setting unchanged.
					case 0:
						IxteNorConverter.Settings.Media.VideoPlayerType = ixteNor.VideoPlayerTypeEnum.VPT_NONE;
						break;
					case 1:
						IxteNorConverter.Settings.Media.VideoPlayerType = ixteNor.VideoPlayerTypeEnum.VPT_STANDARD_PLAYER;
						break;
				}

				UpdateSourceCode();
			}
		}

		private void textBoxThumbPrefix_TextChanged(object sender, EventArgs e)
		{
			if ((sender as TextBox).Focused)
			{
				IxteNorConverter.ThumbParams.Prefix = (sender as TextBox).Text;
				UpdateSourceCode();
			}
		}

		// Shows quality value when it is changed by trackbar 
		private void trackBarThumbQuality_Scroll(object sender, EventArgs e)
		{
			// changed only by user
			if ((sender as TrackBar).Focused)
			{
				// The label is filled from the stored quality rather than the raw trackbar value.
				int newValue = DataHelpers.GetInt((sender as TrackBar).Value);
				IxteNorConverter.ThumbParams.Quality = newValue;
				labelThumbQuality.Text = DataHelpers.GetString(IxteNorConverter.ThumbParams.Quality);
				UpdateSourceCode();
			}
		}

		// change source code language
		private void tabControlSourceGenearator_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((sender as TabControl).Focused)
			{
				// Tab order sets the language: 0 command line, 1 C#, 2 VB.NET; any other tab
				// leaves the language unchanged.
				switch ((sender as TabControl).SelectedIndex)
				{
					case 0:
						IxteNorConverter.CodeGenerator.Language = LanguageEnum.CommandLine;
						break;
					case 1:
						IxteNorConverter.CodeGenerator.Language = LanguageEnum.CSharp;
						break;
					case 2:
						IxteNorConverter.CodeGenerator.Language = LanguageEnum.VBNet;
						break;
				}

				UpdateSourceCode();
			}
		}

		// copy code to the clipboard
		private void buttonCopyCSharp_Click(object sender, EventArgs e)
		{
			// Up to three attempts: an ExternalException, raised when the clipboard cannot be
			// opened, moves to the next attempt, and after the third failure the copy is dropped
			// silently. The true argument keeps the data on the clipboard after the program exits.
			for (int n = 0; n < 3; n++)
			{
				try
				{
					Clipboard.SetDataObject(richTextBoxSharpCode.Text, true);
				}
				catch (System.Runtime.InteropServices.ExternalException)
				{
					continue;
				}
				break;
			}
		}

		// copy code to the clipboard
		private void buttonCopyVBNet_Click(object sender, EventArgs e)
		{
			// Same three-attempt copy as the C# button, for the VB.NET text.
			for (int n = 0; n < 3; n++)
			{
				try
				{
					Clipboard.SetDataObject(richTextBoxVisualBasicCode.Text, true);
				}
				catch (System.Runtime.InteropServices.ExternalException)
				{
					continue;
				}
				break;
			}
		}

		private void checkBoxEventsCSharp_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as CheckBox).Focused)
			{
				// Mirrors the C# box into the VB.NET box; that box has no focus, so its handler
				// skips and no loop arises.
				checkBoxEventsVBNet.Checked = (sender as CheckBox).Checked;
				IxteNorConverter.EventHandling = (sender as CheckBox).Checked;
				UpdateSourceCode();
			}
		}

		private void checkBoxEventsVBNet_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as CheckBox).Focused)
			{
				// Mirror of the C# handler so both tabs always show the same event setting.
				checkBoxEventsCSharp.Checked = (sender as CheckBox).Checked;
				IxteNorConverter.EventHandling = (sender as CheckBox).Checked;
				UpdateSourceCode();
			}
		}

		private void richTextBoxSharpCode_TextChanged(object sender, EventArgs e)
		{
			// Copy is enabled only when the text holds more than spaces.
			if ((sender as RichTextBox).Text.Trim(new char[] { ' ' }).Length > 0)
			{
				buttonCopyCSharp.Enabled = true;
			}
			else
			{
				buttonCopyCSharp.Enabled = false;
			}
		}

		private void richTextBoxVisualBasicCode_TextChanged(object sender, EventArgs e)
		{
			if ((sender as RichTextBox).Text.Trim(new char[] { ' ' }).Length > 0)
			{
				buttonCopyVBNet.Enabled = true;
			}
			else
			{
				buttonCopyVBNet.Enabled = false;
			}
		}

		void setProcessType(ProcessType processType)
		{
			IxteNorConverter.ProcessType = processType;

			// Only Scan gets the scan label; every other process type shows the convert label.
			if (processType == ProcessType.Scan)
			{
				// change button staff
				buttonConvert.Text = Lng.LABEL_SCAN;
			}
			else
			{
				// change button staff
				buttonConvert.Text = Lng.LABEL_CONVERT;
			}
		}

		/// <summary>
		/// Returns an empty string when the control does not exist, as during construction.
		/// </summary>
		string Source { get { return textBoxFileName != null ? textBoxFileName.Text : ""; } }

		string Destination { get { return textBoxOutput != null ? textBoxOutput.Text : ""; } }

		string SkinName
		{
			get
			{
				// The selected combo index is shifted by one before the skin lookup; no selection
				// (-1) gives 0, which fails the range check and yields an empty id.
				int index = comboBoxPlayerSkin.SelectedIndex + 1;
				if (index > 0 && index <= IxteNorConverter.iSPresentationConverter.Skins.Count)
				{
					return IxteNorConverter.iSPresentationConverter.Skins[index].Id;
				}
				return "";
			}
		}

		string Range { get { return textBoxExportRange != null ? textBoxExportRange.Text : ""; } }

		string PreloaderId
		{
			get
			{
				ixteNor.Preloaders pl = IxteNorConverter.iSPresentationConverter.Preloaders;
				int index = comboBoxPreloader.SelectedIndex;
				// Index 0 and no selection both give an empty id; only indexes 1 to the preloader
				// count are looked up.
				if (index > 0 && index <= pl.Count)
				{
					return pl[index].Id;
				}
				return "";
			}
		}

		private void checkBoxAddWatermark_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as Control).Focused)
			{
				bool state = (sender as CheckBox).Checked;

				// Ticking the box without a usable watermark path opens the browse dialog; if that
				// is cancelled the box is unticked and the watermark stays disabled.
				if (state && !WatermarkPathValid() && !BrowseWatermark())
				{
					checkBoxWatermarkAdd.Checked = false;
					state = false;
				}

				if (state)
				{
					axShockwaveFlashWatermark.Play();
				}
				else
				{
					axShockwaveFlashWatermark.Stop();
				}

				// The final state is stored after the preview has been started or stopped, and the
				// dependent controls are refreshed from it.
				IxteNorConverter.Settings.Protection.Watermark.Enabled = state;
				UpdateProtectionSettings();
				tabControl.Focus();
				UpdateSourceCode();
				pictureBoxWatermark.Refresh();
			}
		}

		private void textBoxAllowedDomain_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;

			if (tb.Focused)
			{
				string value = tb.Text;
				// An empty box is stored as two double-quote characters, not as an empty string.
				if (value.Length == 0)
					value = "\"\"";
				IxteNorConverter.Settings.Protection.AllowDomain = value;

				UpdateSourceCode();
			}
		}

		private void textBoxRestrictedDomain_TextChanged(object sender, EventArgs e)
		{
			// Has no focus check, so text set by code is stored too and regenerates the code.
			IxteNorConverter.Settings.Protection.RestrictedDomain = (sender as TextBox).Text;
			UpdateSourceCode();
		}

		// watermark image browse button
		private void buttonWatermarkBrowse_Click(object sender, EventArgs e)
		{
			BrowseWatermark();
		}

		bool BrowseWatermark()
		{
			// Picking a file also enables the watermark; returns true only then, and Cancel leaves
			// all settings as they were.
			if (openFileDialogWatermark.ShowDialog(this) == DialogResult.OK)
			{
				IxteNorConverter.Settings.Protection.Watermark.Enabled = true;
				IxteNorConverter.Settings.Protection.Watermark.Path = openFileDialogWatermark.FileName;
				UpdateWatermark();
				UpdateSourceCode();
				return true;
			}

			return false;
		}

		// position
		private void radioButtonPosition1_CheckedChanged(object sender, EventArgs e)
		{
			// Runs on each change of this button's Checked state, unchecking included, and stores
			// its own fixed alignment.
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_LEFT_TOP;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition2_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_CENTER_TOP;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition3_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_RIGHT_TOP;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition4_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_LEFT_MIDDLE;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition5_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_CENTER_MIDDLE;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition6_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_RIGHT_MIDDLE;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition7_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_LEFT_BOTTOM;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition8_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_CENTER_BOTTOM;
			UpdateSourceCode();
		}

		// position
		private void radioButtonPosition9_CheckedChanged(object sender, EventArgs e)
		{
			IxteNorConverter.Settings.Protection.Watermark.Alignment = ixteNor.WatermarkAlignment.WA_RIGHT_BOTTOM;
			UpdateSourceCode();
		}

		private void buttonWatermarkRemove_Click(object sender, EventArgs e)
		{
			// Both the enabled flag and the path are cleared, so WatermarkPathValid fails and a
			// later tick of the checkbox asks for a file again.
			IxteNorConverter.Settings.Protection.Watermark.Enabled = false;
			IxteNorConverter.Settings.Protection.Watermark.Path = "";

			// for proper preview reloading
			m_watermarkImageLoaded = false;

			// The Flash preview is stopped and hidden and the picture preview shown in its place.
			axShockwaveFlashWatermark.Stop();
			axShockwaveFlashWatermark.Visible = false;

			pictureBoxWatermark.Visible = true;
			pictureBoxWatermark.Refresh();

			UpdateProtectionSettings();
			UpdateSourceCode();
		}

		void EnableWatermarkControls(bool enable)
		{
			// Switches every watermark option control together, including the position group,
			// offsets, web page link and transparency.
			groupBoxWatermarkPosition.Enabled = enable;
			radioButtonWatermarkPosition1.Enabled = enable;
			radioButtonWatermarkPosition2.Enabled = enable;
			radioButtonWatermarkPosition3.Enabled = enable;
			radioButtonWatermarkPosition4.Enabled = enable;
			radioButtonWatermarkPosition5.Enabled = enable;
			radioButtonWatermarkPosition6.Enabled = enable;
			radioButtonWatermarkPosition7.Enabled = enable;
			radioButtonWatermarkPosition8.Enabled = enable;
			radioButtonWatermarkPosition9.Enabled = enable;
			labelWatermarkOffsetX.Enabled = enable;
			labelWatermarkOffsetY.Enabled = enable;
			textBoxWatermarkOffsetX.Enabled = enable;
			textBoxWatermarkOffsetY.Enabled = enable;
			buttonWatermarkBrowse.Enabled = enable;
			buttonWatermarkRemove.Enabled = enable;
			checkBoxWatermarkOpenWebpage.Enabled = enable;
			textBoxWatermarkWebpage.Enabled = enable;
			labelWatermarkTarget.Enabled = enable;
			comboBoxWatermarkTarget.Enabled = enable;
			labelWatermarkTransparency.Enabled = enable;
			labelWatermarkOpaque.Enabled = enable;
			labelWatermarkCurrentTransparency.Enabled = enable;
			labelWatermarkTransparent.Enabled = enable;
			trackBarWatermarkTransparency.Enabled = enable;
		}

		void EnableWebPageControls(bool enable)
		{
			// Switches only the link controls, so the web page fields can follow their own
			// checkbox within an enabled watermark group.
			textBoxWatermarkWebpage.Enabled = enable;
			comboBoxWatermarkTarget.Enabled = enable;
			labelWatermarkTarget.Enabled = enable;
		}
	}
}
