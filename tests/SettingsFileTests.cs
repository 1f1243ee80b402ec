/*
 * Checks the main form's settings-file commands end to end. One test changes five settings, then
 * checks that the generated command picks them up, that saving, resetting and reopening brings the
 * same command back, and that the file becomes the current settings file. Another feeds files that
 * are not valid settings and expects an error with no change to the form. The last expects an
 * error when saving into a folder that does not exist.
 */
using System.IO;
using System.Windows.Forms;
using IxteNor.CodeBuilder;
using ixteNor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel with each other.
    /// </summary>
    [Collection("Builder")]
    public class SettingsFileTests
    {
        static Settings SettingsOf(MainForm form)
        {
            return Ui.Get<iSConverter>(form, "IxteNorConverter").Settings;
        }

        [Fact]
        public void SaveAsResetOpenBringsBackTheSettings()
        {
            string file = Path.Combine(Pptx.TempDir(), "settings.xml");
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    Ui.Call(form, "OpenPresentation", Pptx.Titled("One"));
                    // Compound mode is set before the baseline command is captured, and that
                    // command must start with the compound switch.
                    Ui.Get<iSConverter>(form, "IxteNorConverter").Mode = Mode.Compound;
                    Ui.Call(form, "UpdateSourceCode");
                    string plain = Ui.Code(form);
                    Settings settings = SettingsOf(form);
                    settings.Appearance.FrameRate = 25;
                    settings.Media.RasterizeChartsAndGraphs = true;
                    settings.Playback.LoopPresentation = true;
                    settings.Protection.PasswordSettings.Password = "secret";
                    settings.CpuLimit = 50;
                    // The form's controls and command are refreshed from the changed settings
                    // before the command is read again.
                    Ui.Call(form, "UpdateAllSettings");
                    Ui.Call(form, "UpdateSourceCode");
                    string changed = Ui.Code(form);
                    Assert.StartsWith("ixteNorSDK.exe --compound", plain);
                    // Each changed setting adds its own flag, in this order: CPU limit, frame
                    // rate, rasterized charts, loop, password.
                    Assert.EndsWith("--cpu 50 -f 25 -rc on -lp on -pass secret", changed);

                    Ui.Answer(form, "saveFileDialogSettings", file);
                    Ui.Click(form, "saveAsToolStripMenuItem_Click");
                    // The password is saved as plain element text.
                    Assert.Contains("<Password>secret</Password>", File.ReadAllText(file));

                    // Reset must restore the defaults: frame rate 30, both boxes unchecked, an
                    // empty password, CPU limit 100 and the baseline command.
                    Ui.Click(form, "resetToolStripMenuItem_Click");
                    Assert.Equal("30", Ui.Get<TextBox>(form, "textBoxFrameRate").Text);
                    Assert.False(Ui.Get<CheckBox>(form, "checkBoxRasterize").Checked);
                    Assert.False(Ui.Get<CheckBox>(form, "checkBoxLoop").Checked);
                    Assert.Equal("", Ui.Get<TextBox>(form, "textBoxPassword").Text);
                    Assert.Equal(100, Ui.Get<TrackBar>(form, "trackBarCpuLimit").Value);
                    Assert.Equal(plain, Ui.Code(form));

                    // Opening the saved file must bring back every changed value and the changed
                    // command, and make the file the current settings file.
                    Ui.Answer(form, "openFileDialogSettings", file);
                    Ui.Click(form, "openToolStripMenuItem_Click");
                    Assert.Equal("25", Ui.Get<TextBox>(form, "textBoxFrameRate").Text);
                    Assert.True(Ui.Get<CheckBox>(form, "checkBoxRasterize").Checked);
                    Assert.True(Ui.Get<CheckBox>(form, "checkBoxLoop").Checked);
                    Assert.Equal("secret", Ui.Get<TextBox>(form, "textBoxPassword").Text);
                    Assert.Equal(50, Ui.Get<TrackBar>(form, "trackBarCpuLimit").Value);
                    Assert.Equal(changed, Ui.Code(form));
                    Assert.Equal(file, form.SettingsFileName);
                }
            });
        }

        [Fact]
        public void OpeningAFileThatIsNotSettingsChangesNothing()
        {
            string dir = Pptx.TempDir();
            string notes = Path.Combine(dir, "notes.xml"), bad = Path.Combine(dir, "bad.xml");
            File.WriteAllText(notes, "just notes");
            // This file is well-formed but has a non-numeric SwfVersion; its valid CpuLimit of 50
            // must not be applied either, so a bad file is rejected as a whole.
            File.WriteAllText(bad, "<Settings><CpuLimit>50</CpuLimit><SwfVersion>lots</SwfVersion></Settings>");
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    Ui.Call(form, "OpenPresentation", Pptx.Titled("One"));
                    SettingsOf(form).Protection.PasswordSettings.Password = "secret";
                    Ui.Call(form, "UpdateAllSettings");
                    Ui.Call(form, "UpdateSourceCode");
                    string before = Ui.Code(form);
                    foreach (string file in new[] { notes, bad })
                    {
                        Ui.Shown.Clear();
                        Ui.Answer(form, "openFileDialogSettings", file);
                        Ui.Click(form, "openToolStripMenuItem_Click");
                        // Each failed open shows exactly one message naming the file and leaves
                        // the password, CPU limit, command and empty settings file name untouched.
                        Assert.Equal(new[] { "Can't load settings file.: " + file }, Ui.Shown);
                        Assert.Equal("secret", Ui.Get<TextBox>(form, "textBoxPassword").Text);
                        Assert.Equal(100, Ui.Get<TrackBar>(form, "trackBarCpuLimit").Value);
                        Assert.Equal(before, Ui.Code(form));
                        Assert.Equal("", form.SettingsFileName);
                    }
                    // The rejected file is left as it was.
                    Assert.Equal("just notes", File.ReadAllText(notes));
                }
            });
        }

        [Fact]
        public void FailedSaveSaysSo()
        {
            // The missing subfolder is never created, so saving into it fails.
            string file = Path.Combine(Pptx.TempDir(), "missing", "settings.xml");
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    Ui.Shown.Clear();
                    form.SettingsFileName = file;
                    Ui.Click(form, "saveToolStripMenuItem_Click");
                    Assert.Equal(new[] { "Can't save settings file.: " + file }, Ui.Shown);
                }
            });
        }
    }
}
