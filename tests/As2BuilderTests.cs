/*
 * Runs the AS2 build of the code builder window inside the domain that Ui.InAs2Build sets up, with
 * each test body queued to a UI thread by Ui.Run. The first test checks the window's title and
 * version list, turns on the ActionScript 3 connector and follows it into the command-line and C#
 * panes, then walks every player skin. The second test checks that ticking Display After opens the
 * calendar popup. The extern alias reaches the AS2 assembly, whose MainForm has the same full name
 * as the main build's.
 */
extern alias as2;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using As2Form = as2::IxteNor.CodeBuilder.MainForm;

namespace Tests
{
    /// <summary>The AS2 window, run from its own build folder.</summary>
    [Collection("Builder")]
    public class As2BuilderTests
    {
        [Fact]
        public void As2WindowGeneratesCodeWithTheAs3Connector()
        {
            // InAs2Build must wrap Run, so that the window is built with the AS2 domain's
            // assemblies loaded.
            Ui.InAs2Build(() => Ui.Run(() =>
            {
                using (As2Form form = new As2Form())
                {
                    Assert.Contains("AS2", form.Text);
                    Assert.Equal(new[] { "Version 8", "Version 9", "Version 10" }, Ui.Get<ComboBox>(form, "comboBoxFlashVersion").Items.Cast<string>());
                    Ui.Call(form, "OpenPresentation", Pptx.Titled("One"));
                    form.Show();
                    Ui.Focus<CheckBox>(form, "as3ConnectorCb").Checked = true;
                    // The connector appears on the command line as a trailing "-plug as3" switch.
                    Assert.EndsWith("-plug as3", Ui.Code(form).Trim());
                    Ui.Get<TabControl>(form, "tabControlSourceGenearator").SelectedIndex = 1;
                    Assert.Contains("AddBuiltInPlugin(BuiltInPluginType.ACTIONSCRIPT3_CONNECTOR)", Ui.Get<RichTextBox>(form, "richTextBoxSharpCode").Text);

                    ComboBox skins = Ui.Focus<ComboBox>(form, "comboBoxPlayerSkin");
                    Assert.Equal("None", skins.Text);
                    // Each skin is selected in turn, from last to first, and none may move the
                    // converter's SWF version outside 8 to 10.
                    for (int i = skins.Items.Count - 1; i >= 0; i--)
                    {
                        skins.SelectedIndex = i;
                        Assert.InRange(Ui.Get<ixteNor.Settings>(Ui.Get<object>(form, "IxteNorConverter"), "Settings").SwfVersion, 8, 10);
                    }

                    // Closing clears the converter; once cleared before, closing still goes through.
                    Ui.Call(Ui.Get<object>(form, "IxteNorConverter"), "Clear");
                    Ui.Call(form, "OnClosing", new CancelEventArgs());
                }
            }));
        }

        [Fact]
        public void As2DisplayAfterOpensTheCalendarWithNoDateInTheCode()
        {
            Ui.InAs2Build(() => Ui.Run(() =>
            {
                using (As2Form form = new As2Form())
                {
                    form.Show();
                    Ui.Call(form, "OpenPresentation", Pptx.Titled("One"));
                    Ui.Focus<CheckBox>(form, "checkBoxDisplayAfter").Checked = true;
                    Assert.True(Ui.Get<Form>(form, "_calendarForm").Visible);
                    // Opening the calendar alone puts no start time into the command line.
                    Assert.DoesNotContain("--start-time", Ui.Code(form));
                }
            }));
        }
    }
}
