/*
 * Each test opens a one-slide deck on the shared UI thread and drives one setting of the
 * Miscellaneous, Protection or Navigation tab through focus, clicks and answered file dialogs.
 * They check both the window's state and the switches written into the command line. Background
 * audio toggles between Play and Stop and can loop; a PNG watermark is previewed and its position
 * survives saving and reopening settings; the calendar fills Display After; a keyboard map is
 * loaded, saved, reset and reloaded; an SWF watermark plays in the Flash control; a bad map is
 * refused. Counting Ui.Shown tells whether an error box appeared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using IxteNor.CodeBuilder;
using Xunit;

namespace Tests
{
    /// <summary>Miscellaneous, Protection and Navigation tabs: background audio, watermark, dates, keyboard map.</summary>
    [Collection("Builder")]
    public class MediaTabsTests
    {
        [Fact]
        public void BackgroundAudioPlaysStopsAndLoops()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(Pptx.Titled("One")))
                {
                    string audio = Path.Combine(Pptx.TempDir(), "Music.mp3");
                    // Sixteen zero bytes are enough for the file to exist.
                    File.WriteAllBytes(audio, new byte[16]);
                    Ui.Focus<TextBox>(form, "textBoxAudioFile").Text = audio;
                    Button play = Ui.Get<Button>(form, "buttonAudioPlayStop");
                    // Typing the path starts playback at once, so the button already offers Stop.
                    Assert.Equal("Stop", play.Text);
                    // Each click toggles between playing and stopped, and the button's label
                    // follows.
                    Ui.Click(form, "buttonAudioPlayStop_Click", "buttonAudioPlayStop");
                    Assert.Equal("Play", play.Text);
                    Ui.Click(form, "buttonAudioPlayStop_Click", "buttonAudioPlayStop");
                    Assert.Equal("Stop", play.Text);
                    Ui.Focus<CheckBox>(form, "checkBoxAudioLoop").Checked = true;
                    // Looping adds "-bal on" beside the "-ba" file switch.
                    Assert.Contains("-bal on", Ui.Code(form));
                    Assert.Contains("-ba " + audio, Ui.Code(form));
                    // Focused first, as a user's click would leave it.
                    Ui.Focus<Button>(form, "buttonAudioRemove");
                    Ui.Click(form, "buttonAudioRemove_Click", "buttonAudioRemove");
                    Assert.False(Ui.Get<CheckBox>(form, "checkBoxAudioLoop").Checked);
                    // With "-ba" gone, "-bal" is gone too, and the loop box is cleared.
                    Assert.DoesNotContain("-ba", Ui.Code(form));
                }
            });
        }
    
        [Fact]
        public void PngWatermarkIsPreviewedAtTheChosenPosition()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(Pptx.Titled("One")))
                {
                    string png = Path.Combine(Pptx.TempDir(), "Logo.png");
                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(40, 20))
                        bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    // Answer arms a timer that fills in the next file dialog, the one that ticking
                    // Add then opens.
                    Ui.Answer(form, "openFileDialogWatermark", png);
                    Ui.Focus<CheckBox>(form, "checkBoxWatermarkAdd").Checked = true;
                    // A PNG is loaded as a picture preview, and the Flash control stays hidden.
                    Assert.True(Ui.Get<bool>(form, "m_watermarkImageLoaded"));
                    Assert.False(Ui.Get<Control>(form, "axShockwaveFlashWatermark").Visible);
                    Ui.Focus<RadioButton>(form, "radioButtonWatermarkPosition4").Checked = true;
                    Ui.Get<TextBox>(form, "textBoxWatermarkOffsetX").Text = "12";
                    Assert.Contains("-wm " + png, Ui.Code(form));
                    // Position 4 is written as left-middle, followed by the X offset.
                    Assert.Contains("-wa left-middle -wx 12", Ui.Code(form));
                    // Settings are saved with position 4, moved to 9, then reopened: position 4
                    // comes back in both the radio buttons and the code.
                    form.SettingsFileName = Path.Combine(Pptx.TempDir(), "s.xml");
                    Ui.Call(form, "SaveSettings");
                    Ui.Focus<RadioButton>(form, "radioButtonWatermarkPosition9").Checked = true;
                    Ui.Call(form, "OpenSettings");
                    Assert.True(Ui.Get<RadioButton>(form, "radioButtonWatermarkPosition4").Checked);
                    Assert.Contains("-wa left-middle", Ui.Code(form));
                }
            });
        }
    
        [Fact]
        public void DatePickedInTheCalendarFillsDisplayAfter()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(Pptx.Titled("One")))
                {
                    Ui.Focus<CheckBox>(form, "checkBoxDisplayAfter").Checked = true;
                    Form popup = Ui.Get<Form>(form, "_calendarForm");
                    Assert.True(popup.Visible);
                    DateTime day = new DateTime(2031, 5, 17);
                    // The calendar's protected handler is called as picking a day would call it.
                    Ui.Call(Ui.Get<MonthCalendar>(popup, "m_monthCalendar"), "OnDateSelected", new DateRangeEventArgs(day, day));
                    Assert.False(popup.Visible);
                    Assert.Equal(day.ToShortDateString(), Ui.Get<TextBox>(form, "textBoxDisplayAfter").Text);
                    // The command line writes the day in a dotted year, month, day form, whatever
                    // the short date format the text box shows.
                    Assert.Contains("--start-time 2031.05.17", Ui.Code(form));
                    // The calendar button stays enabled after a pick.
                    Assert.True(Ui.Get<Button>(form, "buttonCalendarAfter").Enabled);
                }
            });
        }
    
        [Fact]
        public void KeyboardMapSavesResetsAndLoads()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(Pptx.Titled("One")))
                {
                    string dir = Pptx.TempDir(), custom = Path.Combine(dir, "custom.isk"), saved = Path.Combine(dir, "saved.isk");
                    // A map with one key, used to tell loaded settings from the defaults.
                    File.WriteAllText(custom, "<keyboard><key code=\"32\" action=\"nextSlide\"/></keyboard>");
                    ixteNor.KeyboardSettings keys = Ui.Get<ixteNor.Settings>(Ui.Get<object>(form, "IxteNorConverter"), "Settings").Navigation.Keyboard;
                    // The default XML, captured to compare after Reset.
                    string defaults = keys.SettingsXML;
                    int shown = Ui.Shown.Count;
                    Ui.Answer(form, "openFileDialogKeys", custom);
                    Ui.Click(form, "buttonKeysLoad_Click", "buttonKeysLoad");
                    Assert.Contains("-ksf " + custom, Ui.Code(form));
                    Ui.Answer(form, "saveFileDialogKeys", saved);
                    Ui.Click(form, "buttonKeysSave_Click", "buttonKeysSave");
                    // Save writes the loaded map, then Reset brings back the defaults and drops
                    // "-ksf".
                    Ui.Click(form, "buttonKeysReset_Click", "buttonKeysReset");
                    Assert.Equal(defaults, keys.SettingsXML);
                    Assert.DoesNotContain("-ksf", Ui.Code(form));
                    Ui.Answer(form, "openFileDialogKeys", saved);
                    Ui.Click(form, "buttonKeysLoad_Click", "buttonKeysLoad");
                    // Reloading the saved file brings key 32 back, so the save wrote the loaded
                    // map.
                    Assert.Contains("code=\"32\"", keys.SettingsXML);
                    // The whole sequence shows no message box.
                    Assert.Equal(shown, Ui.Shown.Count);
                }
            });
        }
    
        [Fact]
        public void SwfWatermarkPlaysInTheFlashControlUntilRemoved()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(Pptx.Titled("One")))
                {
                    string swf = Path.Combine(Pptx.TempDir(), "Mark.SWF");
                    // The file holds only the SWF signature and has an upper-case extension, yet
                    // is still taken as a movie.
                    File.WriteAllText(swf, "FWS");
                    Ui.Answer(form, "openFileDialogWatermark", swf);
                    Ui.Focus<CheckBox>(form, "checkBoxWatermarkAdd").Checked = true;
                    AxShockwaveFlashObjects.AxShockwaveFlash flash = Ui.Get<AxShockwaveFlashObjects.AxShockwaveFlash>(form, "axShockwaveFlashWatermark");
                    Assert.True(flash.Visible && flash.Playing);
                    Assert.Equal(swf, flash.Movie);
                    // An SWF watermark plays in the Flash control rather than loading as an image.
                    Assert.False(Ui.Get<bool>(form, "m_watermarkImageLoaded"));
                    Ui.Focus<Button>(form, "buttonWatermarkRemove");
                    Ui.Click(form, "buttonWatermarkRemove_Click", "buttonWatermarkRemove");
                    // Remove both hides and stops the Flash control and drops "-wm".
                    Assert.False(flash.Visible || flash.Playing);
                    Assert.DoesNotContain("-wm", Ui.Code(form));
                }
            });
        }

        [Fact]
        public void UnreadableKeyboardMapIsReportedAndNotUsed()
        {
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(Pptx.Titled("One")))
                {
                    string bad = Path.Combine(Pptx.TempDir(), "bad.isk");
                    File.WriteAllText(bad, "not a map");
                    int shown = Ui.Shown.Count;
                    Ui.Answer(form, "openFileDialogKeys", bad);
                    Ui.Click(form, "buttonKeysLoad_Click", "buttonKeysLoad");
                    // Exactly one message box reports the bad map, and no "-ksf" switch is
                    // written.
                    Assert.Equal(shown + 1, Ui.Shown.Count);
                    Assert.DoesNotContain("-ksf", Ui.Code(form));
                }
            });
        }
    }
}
