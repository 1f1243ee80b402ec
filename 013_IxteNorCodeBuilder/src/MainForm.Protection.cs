/*
 * Handles the protection part of the main form: a password, a watermark image or Flash movie, and
 * optional display-after and display-until dates. Most handlers copy a control's value into
 * IxteNorConverter.Settings.Protection and then call UpdateSourceCode so the generated code
 * follows the edit. Handlers guarded by a Focused check act only on user input, so control values
 * set from code, as in ReadRestrictionTimeFromSettings, leave settings alone. Date editing runs
 * from a checkbox to the shared _calendarForm popup, whose DateSelected and OnClose events come
 * back here with the calling button as sender. UpdateWatermark loads the watermark and fits it
 * into m_watermarkRect, which OnDrawWatermark then paints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

/// <summary>
/// SDK Code Builder application namespace.
/// </summary>
namespace IxteNor.CodeBuilder
{
	/// <summary>
	/// The main SDK Code Builder application form.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region Protection Fields

        /// <summary>
        /// Only changes whether the password label and box can be used; the stored password is set
        /// by the checkbox and text handlers.
        /// </summary>
        private void EnablePasswordControls(bool enable)
        {
            labelPassword.Enabled = enable;
            textBoxPassword.Enabled = enable;
        }

        /// <summary>
        /// The track bar value is read as a percentage, so a value of 40 stores a transparency of
        /// 0.4f.
        /// </summary>
        private void trackBarWatermarkTransparency_Scroll(object sender, System.EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                int trackBarValue = DataHelpers.GetInt((sender as TrackBar).Value);
                IxteNorConverter.Settings.Protection.Watermark.Transparency = trackBarValue / 100.0f;
                UpdateWatermarkTransparencyLabel();
                UpdateSourceCode();
            }
        }

        /// <summary>
        /// Only enables or disables the web page controls; it leaves ClickURL as it is and does not
        /// regenerate the source.
        /// </summary>
        private void checkBoxWatermarkOpenWebpage_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                bool enable = (sender as CheckBox).Checked;
                EnableWebPageControls(enable);
            }
        }

        /// <summary>
        /// No focus check here, so text set from code also updates ClickURL and regenerates the
        /// source.
        /// </summary>
        private void textBoxWatermarkWebpage_TextChanged(object sender, System.EventArgs e)
        {
            IxteNorConverter.Settings.Protection.Watermark.ClickURL = textBoxWatermarkWebpage.Text;
            UpdateSourceCode();
        }

        private void textBoxWatermarkOffsetX_TextChanged(object sender, System.EventArgs e)
        {
            // The offset text is turned into an integer by DataHelpers.GetInt before it is stored.
            IxteNorConverter.Settings.Protection.Watermark.OffsetX = DataHelpers.GetInt((sender as Control).Text);
            UpdateSourceCode();
		}

        private void textBoxWatermarkOffsetY_TextChanged(object sender, System.EventArgs e)
        {
            IxteNorConverter.Settings.Protection.Watermark.OffsetY = DataHelpers.GetInt((sender as Control).Text);
            UpdateSourceCode();
        }

        /// <summary>
        /// True for any non-empty path; unlike UpdateWatermark, it does not check that the file
        /// exists.
        /// </summary>
        private bool WatermarkPathValid()
        {
            return (IxteNorConverter.Settings.Protection.Watermark.Path != "");
        }

        /// <summary>
        /// Checking copies the box's current text into the settings, and unchecking stores an empty
        /// password. The text stays in the box, so checking again restores it.
        /// </summary>
        private void checkBoxUsePassword_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                bool enable = (sender as CheckBox).Checked;
                EnablePasswordControls(enable);
                if (enable)
                {
                    IxteNorConverter.Settings.Protection.PasswordSettings.Password = textBoxPassword.Text;
                }
                else
                {
                    IxteNorConverter.Settings.Protection.PasswordSettings.Password = "";
                }
                UpdateSourceCode();
            }
        }

        /// <summary>
        /// Runs on every text change with no focus check, so each keystroke rewrites the password
        /// and regenerates the source.
        /// </summary>
        private void textBoxPassword_TextChanged(object sender, System.EventArgs e)
        {
            IxteNorConverter.Settings.Protection.PasswordSettings.Password = textBoxPassword.Text;
            UpdateSourceCode();
        }

       
        /// <summary>
        /// List positions 0, 1 and 2 map to the self, blank and parent link targets. Any other
        /// index, such as -1, leaves Target unchanged but still regenerates the source.
        /// </summary>
        private void comboBoxWatermarkTarget_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                switch ((sender as ComboBox).SelectedIndex)
                {
                    case 0:
                        IxteNorConverter.Settings.Protection.Watermark.Target = Constants.Strings.LINK_TARGET_SELF;
                        break;
                    case 1:
                        IxteNorConverter.Settings.Protection.Watermark.Target = Constants.Strings.LINK_TARGET_BLANK;
                        break;
                    case 2:
                        IxteNorConverter.Settings.Protection.Watermark.Target = Constants.Strings.LINK_TARGET_PARENT;
                        break;
                }

                UpdateSourceCode();
            }
        }

        #endregion

        /// <summary>
        /// A null date means that side has no restriction. The checkbox handlers act only when
        /// focused, so setting Checked here does not write back to settings.
        /// </summary>
        private void ReadRestrictionTimeFromSettings()
        {
            _restrictionStartTime = IxteNorConverter.Settings.Protection.TimeRestrictions.StartDate;
            _restrictionEndTime = IxteNorConverter.Settings.Protection.TimeRestrictions.EndDate;
            checkBoxDisplayAfter.Checked = (_restrictionStartTime != null);
            checkBoxDisplayUntil.Checked = (_restrictionEndTime != null);
        }

        private void EnableDisplayAfterControls(bool enable)
        {
            textBoxDisplayAfter.Enabled = enable;
            buttonCalendarAfter.Enabled = enable;
        }

        private void EnableDisplayUntilControls(bool enable)
        {
            textBoxDisplayUntil.Enabled = enable;
            buttonCalendarUntil.Enabled = enable;
        }

        /// <summary>
        /// Unchecking stores null in the settings but keeps _restrictionStartTime, so checking
        /// again restores the last chosen date. With no remembered date, the calendar button is
        /// disabled and the calendar opens at once; calendarForm_OnClose re-enables the button and
        /// unchecks the box if no date was picked.
        /// </summary>
        private void checkBoxDisplayAfter_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                bool enable = (sender as CheckBox).Checked;
                EnableDisplayAfterControls(enable);
                object value = enable ? _restrictionStartTime : null;
                IxteNorConverter.Settings.Protection.TimeRestrictions.StartDate = value;
                UpdateSourceCode();

                if (enable && _restrictionStartTime == null)
                {
                    buttonCalendarAfter.Enabled = false;
                    buttonCalendarAfter_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Same flow as the display-after checkbox, using _restrictionEndTime and EndDate.
        /// </summary>
        private void checkBoxDisplayUntil_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                bool enable = (sender as CheckBox).Checked;
                EnableDisplayUntilControls(enable);
                object value = enable ? _restrictionEndTime : null;
                IxteNorConverter.Settings.Protection.TimeRestrictions.EndDate = value;
                UpdateSourceCode();

                if (enable && _restrictionEndTime == null)
                {
                    buttonCalendarUntil.Enabled = false;
                    buttonCalendarUntil_Click(this, new EventArgs());
                }
            }
        }

        private void buttonCalendarAfter_Click(object sender, System.EventArgs e)
        {
            // The popup opens 15 pixels right of and 20 pixels below the cursor. The button passed
            // to Show is later compared with sender in calendarForm_DateSelected and
            // calendarForm_OnClose to tell which date is being edited.
            Point location = Cursor.Position + new Size(15, 20);
            _calendarForm.Show(location, buttonCalendarAfter);
        }

        private void buttonCalendarUntil_Click(object sender, System.EventArgs e)
        {
            Point location = Cursor.Position + new Size(15, 20);
            _calendarForm.Show(location, buttonCalendarUntil);
        }

        /// <summary>
        /// Must run before either calendar button handler, since both call Show on _calendarForm.
        /// </summary>
        private void InitCalendar()
        {
            _calendarForm = new FormWithCalendar();
            _calendarForm.DateSelected += new FormWithCalendar.DateRangeEventHandler(calendarForm_DateSelected);
            _calendarForm.OnClose += new System.EventHandler(calendarForm_OnClose);
        }

        /// <summary>
        /// The start date takes the range's Start and the end date takes its End. Each is stored
        /// both in the field and in the settings, then the display and the source are refreshed.
        /// </summary>
        private void calendarForm_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (buttonCalendarAfter.Equals(sender))
            {
                _restrictionStartTime = e.Start;
                IxteNorConverter.Settings.Protection.TimeRestrictions.StartDate = _restrictionStartTime;
            }
            else if (buttonCalendarUntil.Equals(sender))
            {
                _restrictionEndTime = e.End;
                IxteNorConverter.Settings.Protection.TimeRestrictions.EndDate = _restrictionEndTime;
            }

            UpdateRestrictionTime();
            UpdateSourceCode();
        }

        /// <summary>
        /// Re-enables the button that was disabled when the checkbox opened the calendar. If the
        /// popup closed with no date picked, the box is unchecked from code, which its
        /// focus-guarded handler ignores, so the settings keep their null date.
        /// </summary>
        private void calendarForm_OnClose(object sender, System.EventArgs e)
        {
            if (buttonCalendarAfter.Equals(sender))
            {
                buttonCalendarAfter.Enabled = true;
                if (_restrictionStartTime == null)
                {
                    checkBoxDisplayAfter.Checked = false;
                    EnableDisplayAfterControls(false);
                }
            }
            else if (buttonCalendarUntil.Equals(sender))
            {
                buttonCalendarUntil.Enabled = true;
                if (_restrictionEndTime == null)
                {
                    checkBoxDisplayUntil.Checked = false;
                    EnableDisplayUntilControls(false);
                }
            }
        }
        #region Watermark utilities

        /// <summary>
        /// Returns false and clears Enabled and Path when the path is empty or the file is missing.
        /// A .swf path goes to the Flash control and marks no image as loaded; any other file is
        /// loaded as an image and fitted into m_watermarkRect. If loading the image throws, it
        /// returns false and keeps the previous image and rectangle.
        /// </summary>
        private bool UpdateWatermark()
        {
            string watermarkPath = IxteNorConverter.Settings.Protection.Watermark.Path;
            if (watermarkPath == "" || !File.Exists(watermarkPath))
            {
                IxteNorConverter.Settings.Protection.Watermark.Enabled = false;
                IxteNorConverter.Settings.Protection.Watermark.Path = "";
                m_watermarkImageLoaded = false;
                return false;
            }

            // The extension test ignores case; the file is loaded by its path as written.
            bool isSwf = watermarkPath.ToLower().EndsWith(".swf");

            // The Flash branch does not change pictureBoxWatermark's visibility.
            if (isSwf)
            {
                m_watermarkImageLoaded = false;
                axShockwaveFlashWatermark.Visible = true;
                axShockwaveFlashWatermark.Menu = false;
                axShockwaveFlashWatermark.LoadMovie(0, watermarkPath);
            }
            else
            {
                try
                {
                    pictureBoxWatermark.Visible = true;
                    axShockwaveFlashWatermark.Visible = false;

                    // The image loaded before is disposed, so its file is no longer held.
                    Image watermarkImage = Image.FromFile(watermarkPath);
                    if (m_watermarkImage != null)
                        m_watermarkImage.Dispose();
                    m_watermarkImage = watermarkImage;

                    // recalc scaled image and wrapping bounding rect
                    Size boundSize = pictureBoxWatermark.Size;
                    Size imageSize = m_watermarkImage.Size;
                    Size scaledImageSize = EncloseSizeNoExpand(imageSize, boundSize);

                    // The scaled image is centred in the box; for a 200x100 box and a 400x100
                    // image the scale is 2, giving 200x50 at X 0, Y 25, stored as width 199 and
                    // height 49. The minus one keeps the border from DrawRectangle, which covers
                    // width plus one pixels, inside the box.
                    m_watermarkRect.X = (boundSize.Width - scaledImageSize.Width) / 2;
                    m_watermarkRect.Y = (boundSize.Height - scaledImageSize.Height) / 2;
                    m_watermarkRect.Width = scaledImageSize.Width - 1;
                    m_watermarkRect.Height = scaledImageSize.Height - 1;

                    m_watermarkImageLoaded = true;

                    pictureBoxWatermark.Refresh();
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the larger of the two ratios so both dimensions fit, and rounds by adding 0.5. For
        /// example, 300x600 in 150x150 gives ratios 2 and 4, so it divides by 4 to get 75x150.
        /// Sizes already inside the bounds come back unchanged, so images are never enlarged.
        /// </summary>
        private Size EncloseSizeNoExpand(Size source, Size bounds)
        {
            Size enclosedSize = new Size();

            // calc the minimum ratio between bounds and source dimmentions 
            double wRatio = (double)source.Width / bounds.Width;
            double hRatio = (double)source.Height / bounds.Height;
            double ratio = Math.Max(wRatio, hRatio);
            if (ratio > 1)
            {
                // scale the source to enclose in the bounds
                enclosedSize.Width = (int)(source.Width / ratio + 0.5);
                enclosedSize.Height = (int)(source.Height / ratio + 0.5);
            }
            else
            {
                enclosedSize = source;
            }

            return enclosedSize;
        }

        /// <summary>
        /// Paints the preview on a white background, with a gray border around m_watermarkRect in
        /// every case.
        /// </summary>
        private void OnDrawWatermark(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            Pen grayPen = new Pen(Color.Gray);

            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // clear whole area
            graphics.FillRectangle(whiteBrush,
                    0, 0, pictureBoxWatermark.Width, pictureBoxWatermark.Height);

            // With the watermark enabled and an image loaded, the image is stretched into the
            // fitted rectangle.
            if (checkBoxWatermarkAdd.Checked && m_watermarkImageLoaded)
            {
                // draw a stretched image to the fitted rect
                graphics.DrawImage(m_watermarkImage,
                   m_watermarkRect.X, m_watermarkRect.Y, m_watermarkRect.Width, m_watermarkRect.Height);
                // draw rect border
                graphics.DrawRectangle(grayPen,
                    m_watermarkRect.X, m_watermarkRect.Y, m_watermarkRect.Width, m_watermarkRect.Height);
            }
            else
            {
                // With no image, the rectangle is reset to the whole box less one pixel, so the
                // checkerboard fills the preview.
                if (!m_watermarkImageLoaded)
                {
                    m_watermarkRect.X = m_watermarkRect.Y = 0;
                    m_watermarkRect.Width = pictureBoxWatermark.Width - 1;
                    m_watermarkRect.Height = pictureBoxWatermark.Height - 1;
                }
                
                // make usual transparent effect
                // create a new 32bpp argb bitmap
                int x = m_watermarkRect.Width;
                int y = m_watermarkRect.Height;
                // The image, or nothing, is drawn into a 32bpp ARGB bitmap so its pixel bytes can
                // be edited directly.
                Bitmap alphaBitmap = new Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics alphaBitmapGraphics = Graphics.FromImage(alphaBitmap);
                alphaBitmapGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                // draw backgorund rect with image or clear all if no one
                Rectangle newRect = new Rectangle(0, 0, x, y);
                if (m_watermarkImageLoaded)
                {
                    alphaBitmapGraphics.DrawImage(m_watermarkImage, newRect);
                }

                // extract bitmap bits
                // lock bitmap memory
                BitmapData alphaBitmapBits = alphaBitmap.LockBits(newRect
                    , ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                // array for the bitmap content
                IntPtr pointer = alphaBitmapBits.Scan0;
                // Four bytes per pixel, in blue, green, red, alpha order in memory for this
                // format.
                int size = alphaBitmap.Width * alphaBitmap.Height * 4;
                Byte[] bitsData = new byte[size];
                // read for 32-bpp image data (ignore stride)
                Marshal.Copy(pointer, bitsData, 0, size);

                // set a checkboard effect by graying every other pixel
                int yy, xx, offset;
                for (yy = 0; yy < y; yy++)
                {
                    for (xx = 0; xx < x; xx++)
                    {
                        // For a width of 10, pixel (3, 2) starts at (2 * 10 + 3) * 4 = 92.
                        offset = (yy * x + xx) * 4;
                        // Pixels whose x plus y is even, such as (0,0) and (1,1), turn gray while
                        // their neighbours keep the image. Gray pixels get full alpha only when no
                        // image is loaded; otherwise they keep the alpha drawn from the image.
                        if ((xx + yy) % 2 == 0)
                        {
                            bitsData[offset] = 200;
                            bitsData[offset + 1] = 200;
                            bitsData[offset + 2] = 200;
                            if (!m_watermarkImageLoaded)
                                bitsData[offset + 3] = 255;
                        }
                    }
                }

                // write our checkboard bytes back 
                Marshal.Copy(bitsData, 0, pointer, size);

                // release bitmap
                alphaBitmap.UnlockBits(alphaBitmapBits);

                // draw the bitmap to the surface
                graphics.DrawImage(alphaBitmap, m_watermarkRect.X, m_watermarkRect.Y, m_watermarkRect.Width, m_watermarkRect.Height);
                // draw rect border
                graphics.DrawRectangle(grayPen, m_watermarkRect.X, m_watermarkRect.Y, m_watermarkRect.Width, m_watermarkRect.Height);
                // The temporary graphics and bitmap are created on every paint and disposed here,
                // along with the brush and pen below.
                alphaBitmapGraphics.Dispose();
                alphaBitmap.Dispose();
            }
            whiteBrush.Dispose();
            grayPen.Dispose();
        }

        /// <summary>
        /// When the watermark is enabled and a path is set, the watermark file itself is opened
        /// through Process.Start.
        /// </summary>
        private void watermark_Click(object sender, System.EventArgs e)
        {
            if (checkBoxWatermarkAdd.Checked && IxteNorConverter.Settings.Protection.Watermark.Path != "")
            {
                Process.Start(IxteNorConverter.Settings.Protection.Watermark.Path);
            }
        }

        /// <summary>
        /// Stores whatever text is in the combo box as the target, so typed values beyond the three
        /// list entries reach the settings.
        /// </summary>
        private void comboBoxWatermarkTarget_TextChanged(object sender, System.EventArgs e)
        {
            if ((sender as Control).Focused)
            {
                IxteNorConverter.Settings.Protection.Watermark.Target = (sender as ComboBox).Text;
                UpdateSourceCode();
            }
        }

        #endregion        

        /// <summary>
        /// Repaints the tab control after each resize.
        /// </summary>
        private void MainForm_Resize(object sender, System.EventArgs e)
        {
            tabControlSourceGenearator.Refresh();
        }

        /// <summary>
        /// Releases the designer's components only when disposing is true, then lets the base form
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
