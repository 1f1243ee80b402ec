/*
 * Copies edits made in the main form's settings controls into the converter settings held by
 * IxteNorConverter, then refreshes the generated code, mostly through UpdateSourceCode. Nearly
 * every handler acts only while its control has focus. Values that code pushes into controls, such
 * as the height box filled from a typed width, therefore do not echo back into the settings or
 * start a loop of change events. Width, height and scale are tied together through the native
 * slide size and aspect ratio. Image and GIF compression modes are stored as zero or nonzero
 * quality values. Validating handlers check typed numbers against the same bounds the text
 * handlers apply.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ixteNor;

namespace IxteNor.CodeBuilder
{
    public partial class MainForm : Form
    {
        #region Event handlers

        /// <summary>
        /// Zip and EXE output change the build mode, so these two handlers call OnModeChanged
        /// rather than UpdateSourceCode.
        /// </summary>
        private void checkBoxGenerateZip_CheckedChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            // Only user edits are written back. When code sets Checked while filling the form, the
            // box has no focus and the settings are left as they are.
            if (control.Focused)
            {
                bool zipOutput = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.ZipOutput = zipOutput;
                OnModeChanged();
            }
    
        }

        private void checkBoxGenerateEXE_CheckedChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                bool generateExe = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.GenerateExe = generateExe;
                OnModeChanged();
		    }
	    }

        private void textBoxTitle_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Focused)
            {
                string title = (sender as TextBox).Text;
                // The title goes to the presentation of iSPresentationConverter, while slide width
                // and height go to IxteNorConverter.Presentation.
                IxteNorConverter.iSPresentationConverter.Presentation.Title = title;
                UpdateSourceCode();
            }
        }

        private void comboBoxFlashVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the version is only written for a
            // real item.
            if ((sender as Control).Focused && comboBoxFlashVersion.SelectedIndex >= 0)
            {
                // Combo items are taken as consecutive versions from minSwfVersion upward. With a
                // minimum of m, index 2 gives version m + 2, so the item order must match that
                // sequence.
                IxteNorConverter.iSPresentationConverter.Settings.SwfVersion = this.minSwfVersion + comboBoxFlashVersion.SelectedIndex;
                UpdateSourceCode();
            }
        }

        private void radioButtonExportAll_CheckedChanged(object sender, EventArgs e)
        {
            // This handler has no focus guard. It fires both when the radio gains its check and
            // when it loses it, and only the gaining case acts.
            bool isChecked = (sender as RadioButton).Checked;

            if (isChecked)
            {
                // The range text is cleared before Range is read and handed to the converter.
                // Clearing it raises the range box's TextChanged, but that box is not focused, so
                // it does not re-check the range radio.
                textBoxExportRange.Text = "";
                IxteNorConverter.Range = Range;
                UpdateSourceCode();
            }
        }

        private void radioButtonExportRange_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = (sender as RadioButton).Checked;

            if (isChecked)
            {
                // Moving focus to the range box lets the user type straight away, and it arms the
                // Focused guard of that box's TextChanged handler.
                textBoxExportRange.Focus();
            }
        }

        private void textBoxExportRange_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Focused)
            {
                // Typing a range selects the range radio. That unchecks the export-all radio,
                // whose handler then does nothing because its Checked is false.
                radioButtonExportRange.Checked = true;
                IxteNorConverter.Range = Range;
                UpdateSourceCode();
            }
        }

        private void textBoxWidth_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Focused)
            {
                // The scale is recomputed from the typed width against the native width, after the
                // height box has been filled to match.
                int newWidth = OnWidthChanged(sender, this.textBoxHeight);
                CalcScale(newWidth, IxteNorConverter.NativeWidth);
                UpdateSourceCode();
            }
        }

        /// <summary>
        /// Validates the typed width, stores it as the slide width and, when the aspect ratio is
        /// known, derives and stores the matching height. Returns the validated width, not the raw
        /// text value, so the scale is computed from what was actually stored.
        /// </summary>
        private int OnWidthChanged(object sender, TextBox targetHeightTextBox)
        {
            // The text is parsed by DataHelpers.GetInt and then passed through ValidateWidth
            // before anything is stored.
            int width = ValidateWidth(DataHelpers.GetInt((sender as TextBox).Text));

            IxteNorConverter.Presentation.SlideWidth = width;

            if (IxteNorConverter.AspectRatio > 0)
            {
                // The height is width divided by the ratio, truncated. For example, width 800 with
                // ratio 4/3 gives 600. A ratio of 0 or below means unknown, so the height is left
                // as it is. It is reckoned from the native sides, so a whole height stays whole.
                int verifiedHeight = ValidateHeight((int)(width * IxteNorConverter.NativeHeight / IxteNorConverter.NativeWidth));
                IxteNorConverter.Presentation.SlideHeight = verifiedHeight;
                // Writing the height box raises its TextChanged, but that box is not focused, so
                // the width is not recomputed from the height in return.
                targetHeightTextBox.Text = DataHelpers.GetString(verifiedHeight);
            }

            return width;
        }
        
        private void textBoxHeight_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Focused)
            {
                // Same steps as the width path, with height measured against the native height.
                int newHeight = OnHeightChanged(sender, this.textBoxWidth);
                CalcScale(newHeight, IxteNorConverter.NativeHeight);
                UpdateSourceCode();
            }
        }

        /// <summary>
        /// Mirror of OnWidthChanged. It stores the validated height and, for a known aspect ratio,
        /// fills the width box and the slide width.
        /// </summary>
        private int OnHeightChanged(object sender, TextBox target)
        {
            int height = ValidateHeight(DataHelpers.GetInt((sender as TextBox).Text));

            IxteNorConverter.Presentation.SlideHeight = height;

            if (IxteNorConverter.AspectRatio > 0)
            {
                // Unlike the width path, the width here comes from the aspect ratio and is rounded
                // through DataHelpers.RoundInt. Height 600 at ratio 4/3 gives 800, and height 601
                // gives about 801.33, which rounds to 801.
                int verifiedWidth  =
                    ValidateWidth(DataHelpers.RoundInt(height * IxteNorConverter.AspectRatio));
                IxteNorConverter.Presentation.SlideWidth = verifiedWidth;
                target.Text = DataHelpers.GetString(verifiedWidth);
            }

            return height;
        }

        private void textBoxScale_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Focused)
            {
                // The box holds a percentage of the native size.
                double scale = DataHelpers.GetDouble((sender as TextBox).Text);
                // Anything below 1 percent, including zero and negative values, is raised to 1
                // before the sides are computed.
                if (scale < 1) scale = 1;
                // Both sides are scaled and truncated separately. A native 1024 by 768 at 50 gives
                // 512 by 384, and at 75 a native width of 1023 gives 767.25, truncated to 767.
                int newWidth = ValidateWidth((int)(IxteNorConverter.NativeWidth * scale / 100));
                int newHeight = ValidateHeight((int)(IxteNorConverter.NativeHeight * scale / 100));
                IxteNorConverter.Presentation.SlideWidth = newWidth;
                IxteNorConverter.Presentation.SlideHeight = newHeight;
                // Filling the width and height boxes does not feed back into this handler or the
                // aspect logic, because neither box is focused. The scale text itself is left as
                // typed.
                textBoxWidth.Text =  DataHelpers.GetString(newWidth);
                textBoxHeight.Text = DataHelpers.GetString(newHeight);
                UpdateSourceCode();
            }
        }

        private void comboBoxPlayerSkin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                // The skin change is applied before the source code is regenerated.
                OnSkinChanged();
                UpdateSourceCode();
            }
        }

        #region Appearance

        /// <summary>
        /// Mouse handler on the background colour panel. It has no focus guard and acts on each
        /// mouse event it is wired to, opening the colour dialog.
        /// </summary>
        private void SelectBgColor(object sender, MouseEventArgs e)
        {
            AppearanceSettings appearance = IxteNorConverter.Settings.Appearance;

            // BackgroundColor packs red in the low byte, green in bits 8 to 15 and blue in bits 16
            // to 23. For example, 0x563412 unpacks to red 0x12, green 0x34 and blue 0x56, with
            // alpha forced to opaque.
            colorDialogBackground.Color = 
                System.Drawing.Color.FromArgb(255, 
                    (int)(appearance.BackgroundColor & 0xFF), 
                    (int)((appearance.BackgroundColor >> 8) & 0xFF),
                    (int)((appearance.BackgroundColor >> 16) & 0xFF));

            // Cancelling the dialog leaves the panel, the settings and the code untouched.
            if (colorDialogBackground.ShowDialog(this) == DialogResult.OK)
            {
                System.Drawing.Color controlColor = colorDialogBackground.Color;
                (sender as Panel).BackColor = controlColor;
                
                // Starting from zero drops any bits of the old value, including those above bit
                // 23, before the three channels are packed again in the same layout they were read
                // with. Red 0x12, green 0x34 and blue 0x56 give 0x563412.
                appearance.BackgroundColor = 0;
                appearance.BackgroundColor += controlColor.R;
                appearance.BackgroundColor += (uint)controlColor.G << 8;
                appearance.BackgroundColor += (uint)controlColor.B << 16;

                UpdateSourceCode();
            }
        }

        private void textBoxFrameRate_TextChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                int frameRate = DataHelpers.GetInt((sender as TextBox).Text);
                // The stored rate passes through ValidateNumber with bounds 1 and 100, the same
                // bounds the Validating handler checks. The box keeps the raw text until
                // validation.
                IxteNorConverter.Settings.Appearance.FrameRate = ValidateNumber(frameRate, 1, 100);
                UpdateSourceCode();

            }
        }

        private void textBoxFrameRate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string value = (sender as TextBox).Text;

            int min = 1;
            int max = 100;
            string mainTitle =  Lng.Messages.CAPTION_COLOR_SCHEME;
            string invalidMsg = Lng.Messages.ERR_INVALID_NUMERIC;
            string validMsg =
                string.Format(Lng.Messages.INTEGER_0_1, min.ToString(), max.ToString(), Lng.Messages.ERR_CLOSEST_VALUE);

            // Appearance controls are refreshed from the settings before the typed value is
            // judged.
            UpdateAppearanceSettings();

            // Setting Cancel keeps focus in the box while ValidateNumericTextBox reports the value
            // as out of line. Selecting all the text lets the user retype it at once.
            e.Cancel = ValidateNumericTextBox(value, min, max, mainTitle, invalidMsg, validMsg);
            (sender as TextBox).SelectAll();

        }

        private void checkBoxImageSmoothing_CheckedChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                bool imageSmoothing = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Appearance.SmoothImages = imageSmoothing;
                UpdateSourceCode();
            }
        }

        private void checkBoxFullscreenMode_CheckedChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                bool fullScreen = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Appearance.FullScreen = fullScreen;
                UpdateSourceCode();
            }
        }

        private void checkBoxScreenResOptimiz_CheckedChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                bool optimize = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Appearance.OptimizeImagesForScreenResolution = optimize;
                // The resolution combo is usable only while optimisation is on.
                comboBoxScreenResolution.Enabled = optimize;
                UpdateSourceCode();
            }
        }

        private void comboBoxScreenResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                // The selected index is used into two parallel arrays, so combo item i must match
                // ScreenResWidth[i] and ScreenResHeight[i].
                int idx = (sender as ComboBox).SelectedIndex;
                IxteNorConverter.Settings.Appearance.ScreenWidth = Constants.ScreenResWidth[idx];
                IxteNorConverter.Settings.Appearance.ScreenHeight = Constants.ScreenResHeight[idx];
                UpdateSourceCode();
            }
        }

        private void checkBoxDisableMenu_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                IxteNorConverter.Settings.Appearance.DisableMenu = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
        }

        private void checkBoxDisablePrinting_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                // If the settings object rejects the value by throwing, the checkbox is set back
                // to what the settings still hold, so the form and the settings agree.
                try
                {
                    IxteNorConverter.Settings.Appearance.DisablePrinting = (sender as CheckBox).Checked;
                }
                catch
                {
                    (sender as CheckBox).Checked = DataHelpers.GetBoolean(
                            IxteNorConverter.Settings.Appearance.DisablePrinting);
                }

                UpdateSourceCode();
            }
        }

        private void checkBoxAddPreloader_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                try
                {
                    // Same revert-on-failure pattern as the printing box.
                    IxteNorConverter.Settings.Appearance.AddPreloader = (sender as CheckBox).Checked;
                }
                catch
                {
                    (sender as CheckBox).Checked = IxteNorConverter.Settings.Appearance.AddPreloader;
                }
                // Reads the checkbox after any revert, so the preloader combo is enabled only when
                // the stored choice and the box agree on a preloader.
                comboBoxPreloader.Enabled = checkBoxAddPreloader.Checked;
                UpdateSourceCode();
            }
        }

        private void jsConnectorCb_CheckedChanged(object sender, EventArgs e)
        {            
			if ((sender as CheckBox).Focused)
            {                
                
                try                
                {
					if ((sender as CheckBox).Checked)
					{
						// Checking the box adds the built-in JavaScript connector plugin to the
						// player's core plugins.
						IxteNorConverter.Settings.Playback.Player.CorePlugins.AddBuiltInPlugin(BuiltInPluginType.JAVASCRIPT_CONNECTOR);
					}
					else
					{
						// Unchecking it finds the first plugin whose Name equals the string form
						// of the connector type and deletes it.
						foreach (CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
						{
							if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))
							{
								plugin.Delete();
								// Stopping right after Delete means the loop does not advance over
								// a collection the delete may have changed, and at most one
								// matching plugin is removed.
								break;
							}
						}
					}
                }
                catch
				{
					// After a failure, the checkbox is set from whether a connector plugin is
					// actually present, not from what the user clicked.
					bool state = false;
					foreach (CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)						
					{
						if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))
						{
							state = true;
							break;
						}
					}

					(sender as CheckBox).Checked = state;					
                }

                // The plugin list and the code are rebuilt whether or not the add or delete
                // succeeded.
                BuildPluginsList();
                UpdateSourceCode();
            }
        }

        /// <summary>
        /// Builds the comma-separated BuiltInPlugins string from the player's core plugins, in
        /// collection order.
        /// </summary>
        private void BuildPluginsList()
        {
            string plugins = "";

			foreach (CorePlugin plugin in IxteNorConverter.Settings.Playback.Player.CorePlugins)
			{
				string plugname = "";

				// Only the JavaScript connector has a mapped name. Any other plugin contributes an
				// empty entry.
				if (plugin.Name == DataHelpers.GetString(BuiltInPluginType.JAVASCRIPT_CONNECTOR))	
				{
					plugname = Constants.BuiltInPlugins.JS_PLUGIN;
				}
				// Each plugin adds a comma and its name. The connector followed by one other
				// plugin gives ",JS,", where JS stands for the mapped name.
				plugins = plugins + "," + plugname;
			}

            // With no plugins the string stays empty. Otherwise the leading comma is dropped, so
            // the example becomes "JS,".
            if (plugins != "")
            {
                plugins = plugins.Substring(1);
            }
            IxteNorConverter.BuiltInPlugins = plugins;
        }

        #region Presentation Information

        private void checkBoxExportSlideBgnd_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                try
                {
                    IxteNorConverter.Settings.Appearance.ExportSlideBackground = (sender as CheckBox).Checked;
                }
                catch
                {
                    (sender as CheckBox).Checked = 
                        IxteNorConverter.Settings.Appearance.ExportSlideBackground;
                }

                UpdateSourceCode();
            }
            
		}


		private void comboBoxPreloader_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((sender as Control).Focused)
			{
                // PreloaderId is read from the form, and the settings are written only for user
                // selections.
                IxteNorConverter.Settings.Appearance.PreloaderId = PreloaderId;
                UpdateSourceCode();
            }
		    // The preview refresh runs outside the focus guard, so a selection made by code also
		    // updates the picture.
		    updatePreloaderImage();
		}

	    private void updatePreloaderImage() {
	        // The preview is cleared only when no preloader id is set and the combo is not on its
	        // first item. With an empty id on the first item, the preview falls back to the
	        // preloader at position 1 of the SDK list. The image shown before is disposed once
	        // replaced.
	        var previousImage = preloaderPreviewBox.Image;
	        if (!(PreloaderId.Length == 0 && comboBoxPreloader.SelectedIndex != 0)) {
	            var preloaderId = PreloaderId.Length != 0
	                ? PreloaderId
	                : IxteNorConverter.iSPresentationConverter.Preloaders[1].Id;
	            // The preloader list is indexed both by position and by id.
	            var preloader = IxteNorConverter.iSPresentationConverter.Preloaders[preloaderId];
	            // The file is read whole and closed; the image keeps the memory stream it may
	            // still decode from.
	            var stream = new MemoryStream(File.ReadAllBytes(preloader.PreviewPath));
	            var bitmap = System.Drawing.Image.FromStream(stream);
	            this.preloaderPreviewBox.Image = bitmap;
	        } else { preloaderPreviewBox.Image = null; }
	        // The old image is disposed only after the new one is assigned, so the preview box
	        // never holds a disposed image.
	        if (previousImage != null) previousImage.Dispose();
	    }

	    #endregion

        #endregion

        #region Media Settings
        private void trackBarJpegQuality_Scroll(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                // The slider value is the quality itself, not an index.
                int imgQuality = DataHelpers.GetInt((sender as TrackBar).Value);

                // A quality of 0 marks a mode in which that field is not used, as the compression
                // radios set it. The slider therefore only updates the fields that are currently
                // nonzero. In smart mode ImageQuality stays 0 and only JpegImageQuality follows
                // the slider.
                if (IxteNorConverter.Settings.Media.ImageQuality > 0)
                    IxteNorConverter.Settings.Media.ImageQuality = imgQuality;

                if (IxteNorConverter.Settings.Media.JpegImageQuality > 0)
                    IxteNorConverter.Settings.Media.JpegImageQuality = imgQuality;
                
               // The label shows the stored JPEG quality, not the slider position.
               labelJpegQuality.Text = 
                   DataHelpers.GetString(IxteNorConverter.Settings.Media.JpegImageQuality);

                UpdateSourceCode();
            }
        }

        /// <summary>
        /// Compression modes are encoded in two fields. Lossless sets ImageQuality 0 and
        /// JpegImageQuality 0. Lossy sets both to the slider value. Smart sets ImageQuality 0 and
        /// JpegImageQuality to the slider value.
        /// </summary>
        private void radioButtonLosslessImageCompression_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Focused)
            {
                // When the user picks another radio, focus is on that one. The guard plus this
                // check keep the radio losing its check from acting.
                if ((sender as RadioButton).Checked)
                {
                    IxteNorConverter.Settings.Media.GifImageQuality = 
                        IxteNorConverter.Settings.Media.GifImageQuality;
                    IxteNorConverter.Settings.Media.ImageQuality = 0;
                    IxteNorConverter.Settings.Media.JpegImageQuality = 0;
                }
                // UpdateMediaSettings runs after the fields change, so dependent controls reflect
                // the new mode.
                UpdateMediaSettings();
                UpdateSourceCode();
            }
        }

        private void radioButtonLossyImageCompression_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Focused)
            {
                IxteNorConverter.Settings.Media.GifImageQuality = IxteNorConverter.Settings.Media.GifImageQuality;
                // Lossy mode takes the current JPEG slider value for both quality fields.
                IxteNorConverter.Settings.Media.JpegImageQuality = trackBarJpegQuality.Value;
                IxteNorConverter.Settings.Media.ImageQuality = trackBarJpegQuality.Value;
                UpdateMediaSettings();
                UpdateSourceCode();
            }
        }

        private void radioButtonSmartImageCompression_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Focused)
            {
                IxteNorConverter.Settings.Media.GifImageQuality = IxteNorConverter.Settings.Media.GifImageQuality;
                IxteNorConverter.Settings.Media.ImageQuality = 0;
                // Smart mode keeps ImageQuality at 0 and gives only JPEG the slider quality.
                IxteNorConverter.Settings.Media.JpegImageQuality = trackBarJpegQuality.Value;
                UpdateMediaSettings();
                UpdateSourceCode();
            }
        }

        private void trackBarGifQuality_Scroll(object sender, EventArgs e)
        {
            // This handler has no focus guard. The label follows the slider at all times, but the
            // stored quality changes only while GIF compression is lossy, that is, while
            // GifImageQuality is nonzero.
            int imgQuality = DataHelpers.GetInt((sender as TrackBar).Value);

            if (IxteNorConverter.Settings.Media.GifImageQuality > 0)
            {
                IxteNorConverter.Settings.Media.GifImageQuality = imgQuality;
                UpdateSourceCode();
            }

            labelGifQuality.Text = DataHelpers.GetString(trackBarGifQuality.Value);
        }

        private void radioButtonLossyGifCompression_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Focused)
            {
                // Lossy GIF mode takes the slider value, which makes GifImageQuality nonzero and
                // lets the GIF slider write it afterwards.
                IxteNorConverter.Settings.Media.GifImageQuality = trackBarGifQuality.Value;
                UpdateMediaSettings();
                UpdateSourceCode();
            }
        }

        private void radioButtonLosslessGifCompression_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Focused)
            {
                if ((sender as RadioButton).Checked)
                {
                    // Lossless GIF is stored as quality 0.
                    IxteNorConverter.Settings.Media.GifImageQuality = 0;
                }
                UpdateMediaSettings();
                UpdateSourceCode();
            }
        }

        private void trackBarAudioBitrate_Scroll(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                int idx = (sender as TrackBar).Value;
                // The slider value indexes Constants.AudioBitrates, and the entry is cast to the
                // bitrate enum.
                AudioBitrateEnum bitrate = (AudioBitrateEnum)Constants.AudioBitrates[idx];
                IxteNorConverter.Settings.Media.AudioBitrate = bitrate;
                UpdateAudioBitrateLabel();
                UpdateSourceCode();
            }
        }

        private void trackBaVideoBitrate_Scroll(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                int idx = (sender as TrackBar).Value;
				// The video slider likewise indexes Constants.VideoBitrates.
				IxteNorConverter.Settings.Media.VideoBitrate = Constants.VideoBitrates[idx];
                UpdateVideoBitrateLabel();
                UpdateSourceCode();
            }
        }

        private void checkBoxKeepOriginalAudioQuality_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                if ((sender as CheckBox).Checked)
                {
                    IxteNorConverter.Settings.Media.AudioBitrate = 0; // unchanged
                }
                else
                {
                    // Turning "keep original" off restores the bitrate from the audio slider's
                    // current index, so the earlier choice is not lost.
                    int idx = trackBarAudioBitrate.Value;
                    var bitrate = (AudioBitrateEnum)Constants.AudioBitrates[idx];
                    IxteNorConverter.Settings.Media.AudioBitrate = bitrate;
                }
                UpdateMediaSettings();
                UpdateSourceCode();
            }
        }

        private void checkBoxExportMovies_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool exportFlash = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.ExportEmbeddedFlash = exportFlash;
                // The separate-storage option only makes sense while the parent export is on, so
                // it is enabled with it. The same pattern applies to video and audio.
                checkBoxExportMoviesSeparate.Enabled = exportFlash;
                UpdateSourceCode();
            }
        }

        private void checkBoxExportVideo_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool exportVideo = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.ExportVideo = exportVideo;
                checkBoxExportVideoSeparate.Enabled = exportVideo;
                // The video player choice is also tied to video export.
                comboBoxVideoPlayer.Enabled = exportVideo;
                UpdateSourceCode();
            }
        }

        private void checkBoxExportAudio_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool exportAudio = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.ExportAudio = exportAudio;
                checkBoxExportAudioSeparate.Enabled = exportAudio;
                UpdateSourceCode();
            }
        }

        private void checkBoxExportVideoSeparate_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool externalizeVideo = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.StoreVideoExternally = externalizeVideo;
                UpdateSourceCode();
            }
        }

        private void checkBoxExportAudioSeparate_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool externalizeAudio = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.StoreAudioExternally = externalizeAudio;
                UpdateSourceCode();
            }
        }

        private void checkBoxExportMoviesSeparate_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool externalizeFlash = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.StoreFlashExternally = externalizeFlash;
                UpdateSourceCode();
            }
        }

        private void checkBoxRasterize_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool rasterize = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.RasterizeChartsAndGraphs = rasterize;
                UpdateSourceCode();
            }
        }

        private void checkBoxSmartArtProcessing_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool smartArtProcessing = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.AdvancedSmartArtProcessing = smartArtProcessing;
                UpdateSourceCode();
            }
        }

        private void checkBoxSaveRasterSmartArtsAsPng_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Focused)
            {
                bool saveRasterSmartArtsAsPng = (sender as CheckBox).Checked;
                IxteNorConverter.Settings.Media.SaveSmartArtObjectsAsPNG = saveRasterSmartArtsAsPng;
                UpdateSourceCode();
            }
        }

        #endregion

        #region Navigation settings
        private void checkBoxAdvanceMouseClick_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Navigation.AdvanceOnMouseClick = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
            // UpdateNavigationSettings runs on every change, focused or not, so dependent
            // navigation controls stay in step even when code sets the box.
            UpdateNavigationSettings();
        }

        private void radioButtonNextStep_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Navigation.AdvanceType = MouseClickAdvanceType.MCAT_NEXT_STEP;
                UpdateSourceCode();
            }
        }

        private void radioButtonNextSlide_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Navigation.AdvanceType = MouseClickAdvanceType.MCAT_NEXT_SLIDE;
                UpdateSourceCode();
            }
        }

        private void checkBoxEnableKeyboardNavigation_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Navigation.KeyboardEnabled = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
            UpdateNavigationSettings();
        }

        private void buttonKeysLoad_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialogKeys.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                try
                {
                    // The file name is handed to the source generator only after Load succeeds. A
                    // failed load shows an error and leaves the recorded file unchanged.
                    IxteNorConverter.Settings.Navigation.Keyboard.Load(openFileDialogKeys.FileName);
                    IxteNorConverter.CodeGenerator.NETSourceGenerator.KeyboardSettingsFile = 
                        openFileDialogKeys.FileName;
                    UpdateNavigationSettings();
                    UpdateSourceCode();
                }
                catch
                {
                    MessageBox.Show(Lng.Messages.ERR_LOADING_KB_SETTINGS);
                }
			}
		}

        private void buttonKeysSave_Click(object sender, EventArgs e)
        {
            // The try also covers the dialog, so any failure while saving shows the save error
            // message.
            try
            {
                DialogResult result = saveFileDialogKeys.ShowDialog(this);
                if (result == DialogResult.OK)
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
            // Resetting also clears the recorded keyboard file, so the generated code no longer
            // points to a loaded file.
            IxteNorConverter.Settings.Navigation.Keyboard.Reset();
            IxteNorConverter.CodeGenerator.NETSourceGenerator.KeyboardSettingsFile = "";
            UpdateNavigationSettings();
            UpdateSourceCode();
        }

        private void checkBoxAutoStep_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Playback.AutomaticStepAdvance = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
            UpdateNavigationSettings();
        }

        private void checkBoxAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Playback.AutoStart = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
            UpdateNavigationSettings();
        }

        private void textBoxAutoStepTime_TextChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                double time = DataHelpers.GetDouble((sender as TextBox).Text);
                // The time is kept between 0.1 and 99.9 seconds, then stored as float. The
                // Validating handler checks the same bounds.
                IxteNorConverter.Settings.Playback.StepAdvanceTime = (float)ValidateNumber(time, 0.1, 99.9);
                UpdateSourceCode();
            }
        }

        private void textBoxAutoStepTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string value = (sender as TextBox).Text;

            double min = 0.1;
            double max = 99.9;
            string mainTitle = Lng.Messages.CAPTION_NAVIGATION;
            string invalidMsg = Lng.Messages.ERR_INVALID_NUMERIC;
            string validMsg = 
                string.Format(Lng.Messages.FLOAT_0_1, min.ToString(),
                max.ToString(), Lng.Messages.ERR_CLOSEST_VALUE);

            // Navigation controls are refreshed before the typed value is judged. Cancel then
            // holds focus in the box while ValidateNumericTextBox reports the value.
            UpdateNavigationSettings();

            e.Cancel = ValidateNumericTextBox(value, min, max, mainTitle, invalidMsg, validMsg);
            (sender as TextBox).SelectAll();

        }

        private void checkBoxSlideChangeAuto_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Playback.ChangeSlidesAutomatically = 
                    (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
        }

        private void checkBoxSlideUseMinTime_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Playback.UseMinimalSlideDuration = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
            UpdateNavigationSettings();
        }

        private void textBoxSlideMinTime_TextChanged(object sender, EventArgs e)
        {
            Control control = (sender as Control);

            if (control.Focused)
            {
                double time = DataHelpers.GetDouble((sender as TextBox).Text);
                // Same pattern as the auto-step time, with an upper bound of 999.9 seconds.
                IxteNorConverter.Settings.Playback.MinimalSlideDuration = (float)ValidateNumber(time, 0.1, 999.9);
                UpdateSourceCode();
            }
        }

        private void textBoxSlideMinTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string value = (sender as TextBox).Text;

            double min = 0.1;
            double max = 999.9;
            string mainTitle = Lng.Messages.CAPTION_NAVIGATION;
            string invalidMsg = Lng.Messages.ERR_INVALID_NUMERIC;
            string validMsg = string.Format(Lng.Messages.FLOAT_0_1, min.ToString(), max.ToString(), Lng.Messages.ERR_CLOSEST_VALUE);

            // Uses the same bounds, 0.1 to 999.9, as the TextChanged handler.
            UpdateNavigationSettings();

            e.Cancel = ValidateNumericTextBox(value, min, max, mainTitle, invalidMsg, validMsg);
            (sender as TextBox).SelectAll();

        }

        private void comboBoxHyperlinksTargets_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                // Items 0, 1 and 2 map to the self, blank and parent targets. Any other index
                // leaves the target unchanged, but the code is still regenerated.
                switch ((sender as ComboBox).SelectedIndex)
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
                }

                UpdateSourceCode();
            }
        }

        private void comboBoxHyperlinksTargets_TextChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                // The combo's text is taken verbatim as the target, so a typed custom target is
                // stored as entered.
                IxteNorConverter.Settings.Navigation.HyperlinksTarget = (sender as ComboBox).Text;
                UpdateSourceCode();
            }
        }

        private void checkBoxEnableHyperlinks_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Navigation.EnableHyperlinks = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
            // As with the other navigation boxes, dependent controls are refreshed even for
            // changes made by code.
            UpdateNavigationSettings();
        }

        private void comboBoxHyperlinksTargets_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        #endregion

        #region Playback Settings
        
        private void checkBoxLoop_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                // Playback flags are copied straight into the Playback settings, with the usual
                // focus guard and no dependent controls to refresh.
                IxteNorConverter.Settings.Playback.LoopPresentation = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
        }

        private void checkBoxResumePlayback_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Playback.ResumePresentationPlayback = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
        }

        private void checkBoxEnableAnimation_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Playback.EnableAnimationEffects = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
        }

        private void checkBoxEnableTransition_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Playback.EnableTransitionEffects = (sender as CheckBox).Checked;
                UpdateSourceCode();
            }
        }
        #endregion

        #endregion
    }
}
