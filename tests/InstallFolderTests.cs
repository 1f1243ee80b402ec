/*
 * Checks that Execute runs the console converter from both the main and the AS2 window, through
 * one helper that takes a window factory, the AS2 one called inside Ui.InAs2Build. The helper
 * checks that start-up shows no message box and that publication is not allowed, then clicks
 * Execute and waits for the SWF after the UI thread has been released. The last test clicks
 * Activate and checks that the refusal leaves the window enabled, unlicensed and without a message
 * box.
 */
extern alias as2;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IxteNor.CodeBuilder;
using Xunit;
using As2Form = as2::IxteNor.CodeBuilder.MainForm;

namespace Tests
{
    /// <summary>The SDK install folder stand-in: the activation wizard and the console converter.</summary>
    [Collection("Builder")]
    public class InstallFolderTests
    {
        [Fact]
        public void ExecuteRunsTheConsoleConverterOnTheSolidCommandLine()
        {
            Execute(() => new MainForm());
        }

        [Fact]
        public void As2ExecuteRunsTheAs2ConsoleConverter()
        {
            Ui.InAs2Build(() => Execute(() => new As2Form()));
        }

        /// <summary>The wizard that runs at start refuses with no error box; Execute, begun behind the licence check, writes the SWF.</summary>
        static void Execute(Func<Form> create)
        {
            string deck = Pptx.Titled("One", "Two");
            string swf = Path.ChangeExtension(deck, ".swf");
            // The count before start-up, so that only new message boxes are noticed.
            int shown = Ui.Shown.Count;
            Ui.Run(() =>
            {
                using (Form form = create())
                {
                    Assert.Equal(shown, Ui.Shown.Count);
                    Assert.False((bool)Ui.Call(form, "PublicationAllowed"));
                    Ui.Call(form, "OpenPresentation", deck);
                    Assert.Contains("--solid", Ui.Code(form));
                    Ui.Click(form, "buttonExecute_Click", "buttonExecute");
                }
            });
            // The SWF appears after the click returns, so its file is polled every 200 ms for up
            // to 60 seconds.
            Stopwatch wait = Stopwatch.StartNew();
            while (!File.Exists(swf) && wait.Elapsed.TotalSeconds < 60)
                Thread.Sleep(200);
            // No message box may appear while the converter runs either.
            Assert.Equal(shown, Ui.Shown.Count);
            Assert.True(File.Exists(swf));
        }

        [Fact]
        public void RefusedActivationLeavesTheLicenceUnactivated()
        {
            Ui.Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    int shown = Ui.Shown.Count;
                    Ui.Click(form, "btnActivateLicense_Click", "btnActivateLicense");
                    Assert.Equal(shown, Ui.Shown.Count);
                    Assert.True(form.Enabled);
                    Assert.False((bool)Ui.Call(form, "PublicationAllowed"));
                }
            });
        }
    }
}
