/*
 * Handlers for the main form's settings controls. A handler reads its control, writes the value
 * into IxteNorConverter's settings or presentation, and then usually calls UpdateSourceCode so the
 * generated code follows the change. Most handlers act only when their own control has focus,
 * which lets code set other controls without setting off their handlers. Width, height and scale
 * boxes are kept in step through the native size and the aspect ratio. Some handlers also enable
 * dependent controls, rebuild the built-in plugin id list or refresh the preloader preview.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.XPath;
using System.IO;
using ixteNor;

 namespace IxteNor.CodeBuilder
{	
	public partial class MainForm : Form {

		private void checkBoxGenerateEXE_CheckedChanged(object sender, EventArgs e)
		{	
			// Returning unless the sender has focus means only user edits reach the settings. When
			// code sets a control, as OnWidthChanged does for the height box, the event it raises
			// is ignored and cannot loop back.
			if (!((Control)sender).Focused) return;
			
			bool checkedValue = ((CheckBox)sender).Checked;

			IxteNorConverter.Settings.GenerateExe = checkedValue;
		
			// The EXE switch calls OnModeChanged rather than calling UpdateSourceCode directly.
			OnModeChanged();
		}

		private void textBoxTitle_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			string val = ((TextBox)sender).Text;
			
			// The title is stored on the presentation held by iSPresentationConverter, not in the
			// converter's Settings.
			IxteNorConverter.iSPresentationConverter.Presentation.Title = val;

			UpdateSourceCode();
		}
		
		private void comboBoxFlashVersion_SelectedIndexChanged(object sender, EventArgs e)
		{	
			// SelectedIndex is -1 while nothing is chosen, and returning then keeps a negative
			// offset out of SwfVersion.
			if (!((Control)sender).Focused || comboBoxFlashVersion.SelectedIndex < 0) return;

			// Combo positions map onto consecutive versions starting at minSwfVersion: index 0
			// gives minSwfVersion and index 3 gives minSwfVersion + 3.
			IxteNorConverter.iSPresentationConverter.Settings.SwfVersion = minSwfVersion + comboBoxFlashVersion.SelectedIndex;
			
			UpdateSourceCode();
		}
		/// <summary>
		/// This handler has no focus guard and runs on both check and uncheck. Only the check path
		/// does any work.
		/// </summary>
		private void radioButtonExportAll_CheckedChanged(object sender, EventArgs e)
		{	
			bool checkedValue = ((RadioButton)sender).Checked;
			
			if (checkedValue)
			{
				// Clearing the range text raises textBoxExportRange_TextChanged, which returns at
				// once unless the range box has focus, so the export-range radio is not checked
				// again.
				textBoxExportRange.Text = "";
				// Range is read after the text is cleared, so the converter receives whatever
				// Range yields for an empty range box.
				IxteNorConverter.Range = Range;

			    UpdateSourceCode();
			}
		}
		
		private void radioButtonExportRange_CheckedChanged(object sender, EventArgs e)
		{	
			bool checkedValue = ((RadioButton)sender).Checked;

			// Focus moves to the range box so the user can type straight away. The range itself is
			// applied only when that text changes.
			if (checkedValue)
				textBoxExportRange.Focus();	
		}

		private void textBoxExportRange_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;
			
			// Typing a range checks the export-range radio. That radio's handler then focuses this
			// box, which already has focus.
			radioButtonExportRange.Checked = true;

			// Range is read again on every keystroke, so the converter follows partly typed text
			// as well.
			IxteNorConverter.Range = Range;

            UpdateSourceCode();
		}

		private void textBoxWidth_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			// OnWidthChanged stores the width and, when the ratio is locked, the matching height.
			// The clamped width it returns then goes to CalcScale together with NativeWidth.
			int val = OnWidthChanged(sender, textBoxHeight);
			
			CalcScale(val, IxteNorConverter.NativeWidth);

			UpdateSourceCode();
		}

		private int OnWidthChanged(object sender, TextBox targetHeightTextBox)
		{	
			// The text is parsed by DataHelpers.GetInt and passed through ValidateWidth before it
			// reaches the presentation.
			int w = ValidateWidth(DataHelpers.GetInt(((TextBox)sender).Text));
			
			IxteNorConverter.Presentation.SlideWidth = w;
		
			// An AspectRatio of zero or less means the sides are not linked, and only the width
			// changes.
			if (IxteNorConverter.AspectRatio > 0)
			{
				// The height is truncated, not rounded. With a width of 1000 and a ratio of 1.5,
				// 666.67 becomes 666. It is reckoned from the native sides, so a whole height
				// comes out whole and is not cut one short.
				int h = ValidateHeight((int)(w * IxteNorConverter.NativeHeight / IxteNorConverter.NativeWidth));

				IxteNorConverter.Presentation.SlideHeight = h;

				// Writing the height box raises its TextChanged event, which the focus guard
				// ignores, so this does not recurse into OnHeightChanged.
				targetHeightTextBox.Text = DataHelpers.GetString(h);
			}

			return w;
		}

		private void textBoxHeight_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			// This mirrors the width path: the height is stored, the width follows when the ratio
			// is locked, and the height goes to CalcScale with NativeHeight.
			int val = OnHeightChanged(sender, textBoxWidth);

			CalcScale(val, IxteNorConverter.NativeHeight);

			UpdateSourceCode();
		}

		private int OnHeightChanged(object sender, TextBox target)
		{	
			int h = ValidateHeight(DataHelpers.GetInt(((TextBox)sender).Text));
			
			IxteNorConverter.Presentation.SlideHeight = h;

			if (IxteNorConverter.AspectRatio > 0)
			{
				// The width comes from AspectRatio through RoundInt, not from the native sides
				// with a truncating cast as in OnWidthChanged. A height of 600 with a ratio of 1.5
				// gives 900.
				int w = ValidateWidth(DataHelpers.RoundInt(h * IxteNorConverter.AspectRatio));

				IxteNorConverter.Presentation.SlideWidth = w;

				target.Text = DataHelpers.GetString(w);
			}

			return h;
		}

		private void textBoxScale_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			double val = DataHelpers.GetDouble(((TextBox)sender).Text);
			
			// Scale is a percentage. Anything below 1, zero and negatives included, is raised to 1
			// percent.
			if (val < 1) val = 1;

			// Both sides come from the native size and are truncated. At 50 percent a native 720
			// by 540 becomes 360 by 270; at 33.3 percent, 720 gives 239.76, stored as 239.
			int w = ValidateWidth((int)(IxteNorConverter.NativeWidth * val / 100));
			int h = ValidateHeight((int)(IxteNorConverter.NativeHeight * val / 100));

			IxteNorConverter.Presentation.SlideWidth = w;
			IxteNorConverter.Presentation.SlideHeight = h;

			// Both boxes are written while unfocused, so their TextChanged handlers return and
			// neither one recomputes the other through the aspect ratio.
			textBoxWidth.Text = DataHelpers.GetString(w);
			textBoxHeight.Text = DataHelpers.GetString(h);

			UpdateSourceCode();
		}

		private void comboBoxPlayerSkin_SelectedIndexChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;
			
			OnSkinChanged();

			UpdateSourceCode();
		}		

		/// <summary>
		/// Runs on a mouse event of a panel. The panel's BackColor then shows the colour that was
		/// picked.
		/// </summary>
		private void SelectBgColor(object sender, MouseEventArgs e)
		{	
			AppearanceSettings apSettings = IxteNorConverter.Settings.Appearance;
			
			// BackgroundColor keeps red in the low byte, green in the next byte and blue in the
			// third. 0x00336699 opens the dialog on red 0x99, green 0x66 and blue 0x33, fully
			// opaque.
			colorDialogBackground.Color = Color.FromArgb(255 , (int)(apSettings.BackgroundColor & 0xff), (int)((apSettings.BackgroundColor >> 8) & 0xff), (int)((apSettings.BackgroundColor >> 16) & 0xff));

			if (colorDialogBackground.ShowDialog(this) == DialogResult.OK)
			{
				Color col = colorDialogBackground.Color;

				((Panel)sender).BackColor = col;

				// The value is zeroed first because the next three lines add to it. Red 0x10,
				// green 0x20 and blue 0x30 give 0x302010; alpha is not stored.
				apSettings.BackgroundColor = 0;

				apSettings.BackgroundColor = apSettings.BackgroundColor + col.R;
				apSettings.BackgroundColor = apSettings.BackgroundColor + ((uint)col.G << 8);
				apSettings.BackgroundColor = apSettings.BackgroundColor + ((uint)col.B << 16);

				UpdateSourceCode();
			}
		}

		private void textBoxFrameRate_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			var val = DataHelpers.GetInt(((TextBox)sender).Text);

			// The frame rate is held within 1 to 100 through ValidateNumber, the same bounds the
			// Validating handler reports.
			IxteNorConverter.Settings.Appearance.FrameRate = ValidateNumber(val, 1, 100);
			
			UpdateSourceCode();
		}

		/// <summary>
		/// Runs when the box is about to lose focus. Setting e.Cancel to true keeps focus in the
		/// box, and the text is then selected so the user can type over it.
		/// </summary>
		private void textBoxFrameRate_Validating(object sender, CancelEventArgs e)
		{	
			string tb_text = ((TextBox)sender).Text;

			int min = 1;
			int max = 100;

			string caption = Lng.Messages.CAPTION_COLOR_SCHEME;
			string err_text = Lng.Messages.ERR_INVALID_NUMERIC;
			// The range message passed to ValidateNumericTextBox is built from the same min and
			// max that it checks against.
			string range_text = string.Format(Lng.Messages.INTEGER_0_1, min.ToString(), max.ToString(), Lng.Messages.ERR_CLOSEST_VALUE);
			
			// UpdateAppearanceSettings runs before the check, whatever ValidateNumericTextBox then
			// returns.
			UpdateAppearanceSettings();
			
			e.Cancel = ValidateNumericTextBox(tb_text, min, max, caption, err_text, range_text);
			
			((TextBox)sender).SelectAll();
		}

		private void checkBoxImageSmoothing_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			IxteNorConverter.Settings.Appearance.SmoothImages = checkedValue;
			
			UpdateSourceCode();
		}

		private void checkBoxFullscreenMode_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			IxteNorConverter.Settings.Appearance.FullScreen = checkedValue;

			UpdateSourceCode();
		}

		private void checkBoxScreenResOptimiz_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;
			
			bool checkedValue = ((CheckBox)sender).Checked;

			IxteNorConverter.Settings.Appearance.OptimizeImagesForScreenResolution = checkedValue;
			// The resolution list can be used only while the optimisation box is checked.
			comboBoxScreenResolution.Enabled = checkedValue;
			
			UpdateSourceCode();
		}

		private void comboBoxScreenResolution_SelectedIndexChanged(object sender, EventArgs e)
		{	
			if (!((ComboBox)sender).Focused) return;
			
			int index = ((ComboBox)sender).SelectedIndex;
			
			// ScreenResWidth and ScreenResHeight are parallel tables read at the same combo index,
			// so one combo entry gives one width and height pair.
			IxteNorConverter.Settings.Appearance.ScreenWidth = Constants.ScreenResWidth[index];
			IxteNorConverter.Settings.Appearance.ScreenHeight = Constants.ScreenResHeight[index];

			UpdateSourceCode();
		}

		private void checkBoxDisableMenu_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			IxteNorConverter.Settings.Appearance.DisableMenu = ((CheckBox)sender).Checked;
			
			UpdateSourceCode();
		}

		private void checkBoxDisablePrinting_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			// If the setter throws, the checkbox is reset from the stored value, so the control
			// shows what the settings hold.
			try
			{
				IxteNorConverter.Settings.Appearance.DisablePrinting = ((CheckBox)sender).Checked;
			}
			catch
			{
				((CheckBox)sender).Checked = DataHelpers.GetBoolean(IxteNorConverter.Settings.Appearance.DisablePrinting);
			}

			// The code is regenerated whether the assignment succeeded or was rolled back.
			UpdateSourceCode();
		}

		private void checkBoxAddPreloader_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			try
			{
				IxteNorConverter.Settings.Appearance.AddPreloader = ((CheckBox)sender).Checked;
			}
			catch
			{
				((CheckBox)sender).Checked = IxteNorConverter.Settings.Appearance.AddPreloader;
			}

			// The checkbox is read after any rollback, so the preloader list is enabled exactly
			// when the stored AddPreloader is set.
			comboBoxPreloader.Enabled = checkBoxAddPreloader.Checked;

			UpdateSourceCode();
		}

		private void jsConnectorCb_CheckedChanged(object sender, EventArgs e)
		{	
			if(!((CheckBox)sender).Focused) return;

			try
			{
				// Checking adds the built-in JavaScript connector. Unchecking deletes the first
				// plugin whose Name equals the string form of that connector type.
				if (((CheckBox)sender).Checked)
					IxteNorConverter.Settings.Playback.Player.CorePlugins.AddBuiltInPlugin(BuiltInPluginType.JAVASCRIPT_CONNECTOR);
				else
					foreach (ixteNor.CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
						if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))
						{
							plugin.Delete();
							// The loop ends right after the first match is deleted, so any later
							// plugin with the same name stays.
							break;
						}
			}
			catch
			{
				// On failure the checkbox is set to whether a connector plugin is present, so it
				// matches the plugin collection.
				bool hasJsPlugin = false;
				foreach (ixteNor.CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
					if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))
					{
						hasJsPlugin = true;
						break;
					}

				((CheckBox)sender).Checked = hasJsPlugin;
			}

			// The id list is rebuilt on every path, after success or failure alike.
			BuildPluginsList();

            UpdateSourceCode();
		}

		/// <summary>
		/// Works like jsConnectorCb_CheckedChanged, but for the ACTIONSCRIPT3_CONNECTOR plugin
		/// type.
		/// </summary>
		private void as3ConnectorCb_CheckedChanged(object sender, EventArgs e)
		{	
			if(!((CheckBox)sender).Focused) return;

			try
			{
				if (((CheckBox)sender).Checked)
					IxteNorConverter.Settings.Playback.Player.CorePlugins.AddBuiltInPlugin(BuiltInPluginType.ACTIONSCRIPT3_CONNECTOR);
				else
					foreach (ixteNor.CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
						if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.ACTIONSCRIPT3_CONNECTOR))
						{
							plugin.Delete();
							break;
						}
			}
			catch
			{
				bool hasAs3Plugin = false;
				foreach (ixteNor.CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
					if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.ACTIONSCRIPT3_CONNECTOR))
					{
						hasAs3Plugin = true;
						break;
					}

				((CheckBox)sender).Checked = hasAs3Plugin;
			}

			BuildPluginsList();

			UpdateSourceCode();
		}

		/// <summary>
		/// Turns the plugin collection into a comma-separated id list in collection order and
		/// stores it in IxteNorConverter.BuiltInPlugins.
		/// </summary>
		private void BuildPluginsList()
		{
			string pluginsStr = "";

			foreach (ixteNor.CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
			{
				string id = "";

				if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))
					id = Constants.BuiltInPlugins.JS_PLUGIN;
				
				else if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.ACTIONSCRIPT3_CONNECTOR))
					id = Constants.BuiltInPlugins.AS3_PLUGIN;

				// Each plugin adds a comma and its id. Plugins other than the two connectors add
				// an empty id and so leave an empty field. A JS connector followed by an AS3
				// connector gives a leading comma, then JS_PLUGIN, a comma and AS3_PLUGIN.
				pluginsStr += "," + id;
			}

			// The leading comma is dropped. An empty collection leaves an empty string.
			if (pluginsStr != "")
				pluginsStr = pluginsStr.Substring(1);

			IxteNorConverter.BuiltInPlugins = pluginsStr;
		}

		private void checkBoxExportSlideBgnd_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			try
			{
				IxteNorConverter.Settings.Appearance.ExportSlideBackground = ((CheckBox)sender).Checked;
			}
			catch
			{
				((CheckBox)sender).Checked = IxteNorConverter.Settings.Appearance.ExportSlideBackground;
			}

			UpdateSourceCode();
		}

		private void comboBoxPreloader_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The stored id changes only on a user pick, but the preview is refreshed on every
			// selection change.
			if (((Control)sender).Focused)
			{
				IxteNorConverter.Settings.Appearance.PreloaderId = PreloaderId;
				UpdateSourceCode();
			}

			updatePreloaderImage();
		}
		
		private void updatePreloaderImage()
		{
			// An empty PreloaderId with the first item selected shows the preview of
			// Preloaders[1]. Other items with an empty id clear the preview. The image shown
			// before is disposed once replaced.
			System.Drawing.Image previousImage = preloaderPreviewBox.Image;
			if (PreloaderId.Length > 0 || comboBoxPreloader.SelectedIndex == 0)
			{
				string selectedPreloaderId = PreloaderId.Length > 0 ? PreloaderId : IxteNorConverter.iSPresentationConverter.Preloaders[1].Id;
				Preloader preloader = IxteNorConverter.iSPresentationConverter.Preloaders[selectedPreloaderId];

				// The file is read whole and closed; the image keeps the memory stream it may
				// still decode from.
				Stream previewStream = new MemoryStream(File.ReadAllBytes(preloader.PreviewPath));
				System.Drawing.Image previewImage = System.Drawing.Image.FromStream(previewStream);
				preloaderPreviewBox.Image = previewImage;
			}
			else
				preloaderPreviewBox.Image = null;
			// The old image is disposed only after the picture box holds its replacement or null,
			// so the box never shows a disposed image.
			if (previousImage != null)
				previousImage.Dispose();
		}

		/// <summary>
		/// The audio bitrate comes from the keep-original box or, when that is clear, from the
		/// track bar, and the code is then regenerated. No image setting is touched here.
		/// </summary>
		private void OnOffImageCompressionAndUpdate()
		{
			if(checkBoxKeepOriginalAudioQuality.Checked)
				IxteNorConverter.Settings.Media.AudioBitrate = AudioBitrateEnum.AB_ORIGINAL;
			else
			{
				int trackVal = trackBarAudioBitrate.Value;
				// Constants.AudioBitrates turns a track bar position into the stored enum value,
				// so every track position needs an entry in that table.
				var audioBitrate = (AudioBitrateEnum)Constants.AudioBitrates[trackVal];

				IxteNorConverter.Settings.Media.AudioBitrate = audioBitrate;
			}

			UpdateSourceCode();
		}
		private void trackBarJpegQuality_Scroll(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			var value = DataHelpers.GetInt(((TrackBar)sender).Value);

			// Each quality changes only while it is above zero, and zero marks a quality the
			// chosen mode has turned off. Lossless sets both to 0, smart sets only ImageQuality to
			// 0, and lossy keeps both above zero.
			if (IxteNorConverter.Settings.Media.ImageQuality > 0)
				IxteNorConverter.Settings.Media.ImageQuality = value;

			if (IxteNorConverter.Settings.Media.JpegImageQuality > 0)
				IxteNorConverter.Settings.Media.JpegImageQuality = value;

			// The label shows the stored JPEG quality, so under lossless it reads 0 rather than
			// the track position.
			labelJpegQuality.Text = DataHelpers.GetString(IxteNorConverter.Settings.Media.JpegImageQuality);

			UpdateSourceCode();
		}

		private void radioButtonLosslessImageCompression_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((RadioButton)sender).Focused) return;

			if (((RadioButton)sender).Checked)
			{
				IxteNorConverter.Settings.Media.GifImageQuality = IxteNorConverter.Settings.Media.GifImageQuality;
				// Lossless stores 0 in both image qualities, which also stops
				// trackBarJpegQuality_Scroll from changing them.
				IxteNorConverter.Settings.Media.ImageQuality = 0;
				IxteNorConverter.Settings.Media.JpegImageQuality = 0;
			}

			UpdateMediaSettings();

			UpdateSourceCode();
		}

		private void radioButtonLossyImageCompression_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((RadioButton)sender).Focused) return;

			IxteNorConverter.Settings.Media.GifImageQuality = IxteNorConverter.Settings.Media.GifImageQuality;
			// Lossy takes the current track position for both qualities and so lifts them from 0.
			IxteNorConverter.Settings.Media.JpegImageQuality = trackBarJpegQuality.Value;
			IxteNorConverter.Settings.Media.ImageQuality = trackBarJpegQuality.Value;
			
			UpdateMediaSettings();

			UpdateSourceCode();	
		}

		private void radioButtonSmartImageCompression_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((RadioButton)sender).Focused) return;

			IxteNorConverter.Settings.Media.GifImageQuality = IxteNorConverter.Settings.Media.GifImageQuality;
			// Smart keeps ImageQuality at 0 while the JPEG quality follows the track bar.
			IxteNorConverter.Settings.Media.ImageQuality = 0;
			IxteNorConverter.Settings.Media.JpegImageQuality = trackBarJpegQuality.Value;
			
			UpdateMediaSettings();

			UpdateSourceCode();	
		}

		/// <summary>
		/// This handler has no focus guard. The stored GIF quality changes only while it is above
		/// zero, but the label always follows the track bar.
		/// </summary>
		private void trackBarGifQuality_Scroll(object sender, EventArgs e)
		{	
			var value = DataHelpers.GetInt(((TrackBar)sender).Value);

			if (IxteNorConverter.Settings.Media.GifImageQuality > 0)
			{
				IxteNorConverter.Settings.Media.GifImageQuality = value;
                UpdateSourceCode();				
			}
			
			labelGifQuality.Text = DataHelpers.GetString(trackBarGifQuality.Value);
		}

		private void radioButtonLossyGifCompression_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((RadioButton)sender).Focused) return;
			
			// Lossy GIF takes the track position, a value above zero that lets
			// trackBarGifQuality_Scroll change it later.
			IxteNorConverter.Settings.Media.GifImageQuality = trackBarGifQuality.Value;
			
			UpdateMediaSettings();

			UpdateSourceCode();		
		}

		private void radioButtonLosslessGifCompression_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((RadioButton)sender).Focused) return;

			// Zero is the lossless marker that trackBarGifQuality_Scroll checks before it stores a
			// value.
			if (((RadioButton)sender).Checked)
				IxteNorConverter.Settings.Media.GifImageQuality = 0;

			UpdateMediaSettings();

            UpdateSourceCode();
		}

		private void trackBarAudioBitrate_Scroll(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			var trackVal = ((TrackBar)sender).Value;
			// The track position is mapped through Constants.AudioBitrates, as in
			// OnOffImageCompressionAndUpdate.
			var audioBitrate = (AudioBitrateEnum)Constants.AudioBitrates[trackVal];

			IxteNorConverter.Settings.Media.AudioBitrate = audioBitrate;

			UpdateAudioBitrateLabel();

            UpdateSourceCode();
		}

		private void trackBaVideoBitrate_Scroll(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			var trackVal = ((TrackBar)sender).Value;

			// VideoBitrates is indexed by track position, and its value is stored without the enum
			// cast used for audio.
			IxteNorConverter.Settings.Media.VideoBitrate = Constants.VideoBitrates[trackVal];
			
			UpdateVideoBitrateLabel();

			UpdateSourceCode();
		}

		/// <summary>
		/// Same bitrate choice as OnOffImageCompressionAndUpdate, with UpdateMediaSettings run
		/// before the code is regenerated.
		/// </summary>
		private void checkBoxKeepOriginalAudioQuality_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			if (((CheckBox)sender).Checked)
				IxteNorConverter.Settings.Media.AudioBitrate = AudioBitrateEnum.AB_ORIGINAL;
			else
			{
				var trackVal = trackBarAudioBitrate.Value;
				var audioBitrate = (AudioBitrateEnum)Constants.AudioBitrates[trackVal];

				IxteNorConverter.Settings.Media.AudioBitrate = audioBitrate;
			}

			UpdateMediaSettings();

			UpdateSourceCode();		
		}

		private void checkBoxExportMovies_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;
			
			 IxteNorConverter.Settings.Media.ExportEmbeddedFlash = checkedValue;
			// The separate-file option can be used only while embedded Flash export is on. Its own
			// stored value stays as it was.
			checkBoxExportMoviesSeparate.Enabled = checkedValue;

			UpdateSourceCode();
		}

		private void checkBoxExportVideo_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			 IxteNorConverter.Settings.Media.ExportVideo = checkedValue;
			// Turning video export off also disables both the separate-storage box and the video
			// player choice.
			checkBoxExportVideoSeparate.Enabled = checkedValue;
			comboBoxVideoPlayer.Enabled = checkedValue;

			UpdateSourceCode();
		}

		private void checkBoxExportAudio_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			 IxteNorConverter.Settings.Media.ExportAudio = checkedValue;
			checkBoxExportAudioSeparate.Enabled = checkedValue;

			UpdateSourceCode();
		}

		private void checkBoxExportVideoSeparate_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			 IxteNorConverter.Settings.Media.StoreVideoExternally = checkedValue;

			UpdateSourceCode();
		}
		private void checkBoxExportAudioSeparate_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			 IxteNorConverter.Settings.Media.StoreAudioExternally = checkedValue;

			UpdateSourceCode();
		}
		private void checkBoxExportMoviesSeparate_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			 IxteNorConverter.Settings.Media.StoreFlashExternally = checkedValue;

			UpdateSourceCode();
		}

		private void checkBoxRasterize_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;

			bool checkedValue = ((CheckBox)sender).Checked;

			IxteNorConverter.Settings.Media.RasterizeChartsAndGraphs = checkedValue;
			
			UpdateSourceCode();
		}

		private void checkBoxSmartArtProcessing_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;
			
			bool checkedValue = ((CheckBox)sender).Checked;

			 IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = checkedValue;

            UpdateSourceCode();
		}

		private void checkBoxSaveRasterSmartArtsAsPng_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((CheckBox)sender).Focused) return;
			
			bool checkedValue = ((CheckBox)sender).Checked;

			 IxteNorConverter.Settings.Media.SaveSmartArtObjectsAsPNG = checkedValue;
			
			UpdateSourceCode();
		}

		private void checkBoxAdvanceMouseClick_CheckedChanged(object sender, EventArgs e)
		{	
			// The setting changes only on a user click, but UpdateNavigationSettings runs on every
			// change, including changes made in code.
			if (((CheckBox)sender).Focused)
			{
				IxteNorConverter.Settings.Navigation.AdvanceOnMouseClick = ((CheckBox)sender).Checked;

				UpdateSourceCode();
			}

			UpdateNavigationSettings();
		}

		private void radioButtonNextStep_CheckedChanged(object sender, EventArgs e)
		{	
			if(((RadioButton)sender).Focused)
			{	
				IxteNorConverter.Settings.Navigation.AdvanceType = MouseClickAdvanceType.MCAT_NEXT_STEP;

				UpdateSourceCode();
			}
		}

		private void radioButtonNextSlide_CheckedChanged(object sender, EventArgs e)
		{	
			if (((RadioButton)sender).Focused)
			{
				IxteNorConverter.Settings.Navigation.AdvanceType = MouseClickAdvanceType.MCAT_NEXT_SLIDE;

				UpdateSourceCode();
			}
		
		}

		private void checkBoxEnableKeyboardNavigation_CheckedChanged(object sender, EventArgs e)
		{	
			if (((Control)sender).Focused)
			{
				IxteNorConverter.Settings.Navigation.KeyboardEnabled = ((CheckBox)sender).Checked;

				UpdateSourceCode();
			}

			UpdateNavigationSettings();
		}

		private void buttonKeysLoad_Click(object sender, EventArgs e)
		{
			if (openFileDialogKeys.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					IxteNorConverter.Settings.Navigation.Keyboard.Load(openFileDialogKeys.FileName);
					// After a successful load the file name is recorded in
					// NETSourceGenerator.KeyboardSettingsFile before the code is regenerated.
					IxteNorConverter.CodeGenerator.NETSourceGenerator.KeyboardSettingsFile = openFileDialogKeys.FileName;
					UpdateNavigationSettings();
					UpdateSourceCode();
				}
				catch
				{
					// Any exception from loading or refreshing ends here with one message. The
					// file name is recorded only if Load returns.
					MessageBox.Show(Lng.Messages.ERR_LOADING_KB_SETTINGS);
				}
			}
		}

		private void buttonKeysSave_Click(object sender, EventArgs e)
		{
			try
			{	
				// The dialog is inside the try, so a failure while showing it gives the same
				// save-error message.
				if (saveFileDialogKeys.ShowDialog(this) == DialogResult.OK)
				{
					IxteNorConverter.Settings.Navigation.Keyboard.Save(saveFileDialogKeys.FileName);
				}
			
			}
			catch
			{
				MessageBox.Show(Lng.Messages.ERR_SAVING_KB_SETTINGS);
			}
		}

		private void buttonKeysReset_Click(object sender, EventArgs e)
		{	
			IxteNorConverter.Settings.Navigation.Keyboard.Reset();
			// Reset also clears the recorded file name, so the generator no longer holds a loaded
			// keyboard file.
			IxteNorConverter.CodeGenerator.NETSourceGenerator.KeyboardSettingsFile = "";
			UpdateNavigationSettings();
			UpdateSourceCode();
		}

		private void checkBoxAutoStep_CheckedChanged(object sender, EventArgs e)
		{	
			if (((Control)sender).Focused)
			{
				IxteNorConverter.Settings.Playback.AutomaticStepAdvance = ((CheckBox)sender).Checked;

				UpdateSourceCode();
			}

			UpdateNavigationSettings();
		}

		private void checkBoxAutoStart_CheckedChanged(object sender, EventArgs e)
		{	
			if (((Control)sender).Focused)
			{
				IxteNorConverter.Settings.Playback.AutoStart = ((CheckBox)sender).Checked;

				UpdateSourceCode();
			}

			UpdateNavigationSettings();
		}

		private void textBoxAutoStepTime_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			double val = DataHelpers.GetDouble(((TextBox)sender).Text);

			// The step time is held within 0.1 to 99.9 by ValidateNumber and narrowed to float for
			// storage.
			IxteNorConverter.Settings.Playback.StepAdvanceTime = (float)ValidateNumber(val, 0.1, 99.9);

			UpdateSourceCode();
		}

		private void textBoxAutoStepTime_Validating(object sender, CancelEventArgs e)
		{
			string tb_text = ((TextBox)sender).Text;

			double min = 0.1;
			double max = 99.9;

			string caption = Lng.Messages.CAPTION_NAVIGATION;
			string err_text = Lng.Messages.ERR_INVALID_NUMERIC;
			string range_text = string.Format(Lng.Messages.FLOAT_0_1, min.ToString(), max.ToString(), Lng.Messages.ERR_CLOSEST_VALUE);
			
			UpdateNavigationSettings();
			
			// As with the frame rate, a true result keeps focus here and the text is selected for
			// retyping.
			e.Cancel = ValidateNumericTextBox(tb_text, min, max, caption, err_text, range_text);

			((TextBox)sender).SelectAll();
		}

		/// <summary>
		/// Unlike the neighbouring checkboxes, this one does not call UpdateNavigationSettings.
		/// </summary>
		private void checkBoxSlideChangeAuto_CheckedChanged(object sender, EventArgs e)
		{	
			if (((Control)sender).Focused)
			{
				IxteNorConverter.Settings.Playback.ChangeSlidesAutomatically = ((CheckBox)sender).Checked;
				UpdateSourceCode();
			}
		}

		private void checkBoxSlideUseMinTime_CheckedChanged(object sender, EventArgs e)
		{	
			if (((Control)sender).Focused)
			{
				IxteNorConverter.Settings.Playback.UseMinimalSlideDuration = ((CheckBox)sender).Checked;

				UpdateSourceCode();
			}

			UpdateNavigationSettings();

		}

		private void textBoxSlideMinTime_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			var val = DataHelpers.GetDouble(((TextBox)sender).Text);

			// The minimal duration is held within 0.1 to 999.9, the same bounds
			// textBoxSlideMinTime_Validating reports.
			IxteNorConverter.Settings.Playback.MinimalSlideDuration = (float)ValidateNumber(val, 0.1, 999.9);

			UpdateSourceCode();
		}

		private void textBoxSlideMinTime_Validating(object sender, CancelEventArgs e)
		{
			string tb_text = ((TextBox)sender).Text;

			double min = 0.1;
			double max = 999.9;

			string caption = Lng.Messages.CAPTION_NAVIGATION;
			string err_text = Lng.Messages.ERR_INVALID_NUMERIC;
			string range_text = string.Format(Lng.Messages.FLOAT_0_1, min.ToString(), max.ToString(), Lng.Messages.ERR_CLOSEST_VALUE);
			
			UpdateNavigationSettings();
			
			e.Cancel = ValidateNumericTextBox(tb_text, min, max, caption, err_text, range_text);

			((TextBox)sender).SelectAll();
		}

		private void comboBoxHyperlinksTargets_SelectedIndexChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			// Positions 0, 1 and 2 pick the self, blank and parent targets. Any other index leaves
			// the target as it was, yet the code is still regenerated.
			switch (((ComboBox)sender).SelectedIndex)
			{
				case 0:
					IxteNorConverter.Settings.Navigation.HyperlinksTarget = Constants.Strings.LINK_TARGET_SELF;
					break;
				case 1:
					IxteNorConverter.Settings.Navigation.HyperlinksTarget = Constants.Strings.LINK_TARGET_BLANK;
					break;
				case 2:
					IxteNorConverter.Settings.Navigation.HyperlinksTarget = Constants.Strings.LINK_TARGET_PARENT;
					break;
				default:
					break;
			}

			UpdateSourceCode();
		}

		private void comboBoxHyperlinksTargets_TextChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			// Typed text is stored as the target without change, so the combo also accepts a
			// target that is not in its list.
			IxteNorConverter.Settings.Navigation.HyperlinksTarget = ((ComboBox)sender).Text;
			
			UpdateSourceCode();
		}

		private void checkBoxEnableHyperlinks_CheckedChanged(object sender, EventArgs e)
		{	
			if (((Control)sender).Focused)
			{
				IxteNorConverter.Settings.Navigation.EnableHyperlinks = ((CheckBox)sender).Checked;

				UpdateSourceCode();
			}

			UpdateNavigationSettings();
		}

		private void comboBoxHyperlinksTargets_Validating(object sender, CancelEventArgs e)
		{

		}

		/// <summary>
		/// The remaining handlers each copy one playback checkbox into Settings.Playback and
		/// regenerate the code, guarded by focus like the rest.
		/// </summary>
		private void checkBoxLoop_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			IxteNorConverter.Settings.Playback.LoopPresentation = ((CheckBox)sender).Checked;

			UpdateSourceCode();
		}

		private void checkBoxResumePlayback_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			IxteNorConverter.Settings.Playback.ResumePresentationPlayback = ((CheckBox)sender).Checked;

			UpdateSourceCode();
		}

		private void checkBoxEnableAnimation_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			IxteNorConverter.Settings.Playback.EnableAnimationEffects = ((CheckBox)sender).Checked;

			UpdateSourceCode();
		}

		private void checkBoxEnableTransition_CheckedChanged(object sender, EventArgs e)
		{	
			if (!((Control)sender).Focused) return;

			IxteNorConverter.Settings.Playback.EnableTransitionEffects = ((CheckBox)sender).Checked;

			UpdateSourceCode();
		}
	}
}
