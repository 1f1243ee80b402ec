/*
 * Builds the main window on the shared UI thread and checks its starting state and its licence
 * gate. The first test reads the settings the window starts with and checks that closing goes
 * through even after the converter has already been cleared. The second opens a one-slide deck
 * without showing the window: the command line is filled and the window's own flag allows Convert,
 * yet Convert and Execute stay disabled.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using IxteNor.CodeBuilder;
using Xunit;

namespace Tests
{
    [Collection("Builder")]
    public class CodeBuilderTests
    {
        [Fact]
        public void WindowStartsWithTheConverterSettings()
        {
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    ComboBox skins = Ui.Get<ComboBox>(form, "comboBoxPlayerSkin");
                    Assert.Equal(new[] { "None", "Plain", "Full" }, skins.Items.Cast<string>());
                    Assert.Equal("None", skins.Text);
                    Assert.Contains("6.0", form.Text);
                    // Three preloader choices are offered from the start.
                    Assert.Equal(3, Ui.Get<ComboBox>(form, "comboBoxPreloader").Items.Count);

                    // Closing clears the converter; once cleared before, closing still goes through.
                    Ui.Get<iSConverter>(form, "IxteNorConverter").Clear();
                    Ui.Call(form, "OnClosing", new CancelEventArgs());
                }
            });
        }

        [Fact]
        public void LicenceGateKeepsConvertAndExecuteDisabled()
        {
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    Ui.Call(form, "OpenPresentation", Pptx.Titled("One"));
                    // This flag is separate from the button's Enabled state, which the licence
                    // gate holds off.
                    Assert.True(Ui.Get<bool>(form, "_convertButtonEnabled"));
                    Assert.StartsWith("ixteNorSDK.exe", Ui.Get<RichTextBox>(form, "richTextBoxConsoleCode").Text);
                    Assert.False(Ui.Get<Button>(form, "buttonConvert").Enabled);
                    Assert.False(Ui.Get<Button>(form, "buttonExecute").Enabled);
                }
            });
        }
    }
}
