/*
 * Drives the conversion jobs through the window's real Convert click and checks what lands on
 * disk. Set imitates a user on any control, and Convert arms a timer that reads the progress
 * window's log and closes it once its job has stopped running. The timer is disposed as soon as
 * the click returns, so its ticks can only come while the click is still pumping messages with the
 * progress window up. The tests cover one SWF, one file per slide, thumbnails for a good and a
 * reversed range, and the scan dialog's list of linked videos.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxteNor.CodeBuilder;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs behind Convert, begun behind the licence check at buttonConvert_Click's body, with
    /// settings made through the window's own controls.
    /// </summary>
    [Collection("Builder")]
    public class ConvertTests
    {
        /// <summary>As a user does: brings up the control's tab, focuses it, then types or checks.</summary>
        static void Set(Form form, string control, string text = null)
        {
            // Focusing first matters: the window's handlers act on the focused control.
            Control c = Ui.Focus<Control>(form, control);
            // A radio button is chosen by checking it; any other control gets the text, or null
            // when none is passed.
            if (c is RadioButton)
                ((RadioButton)c).Checked = true;
            else
                c.Text = text;
        }

        /// <summary>Clicks Convert; returns the progress window's log, closing it once its job has ended.</summary>
        static string Convert(MainForm form)
        {
            string log = null;
            using (Timer closer = new Timer { Interval = 50 })
            {
                closer.Tick += (s, e) =>
                {
                    ProgressForm progress = Application.OpenForms.OfType<ProgressForm>().FirstOrDefault();
                    // Waiting for _running to turn false means the log is read only once it is
                    // complete.
                    if (progress != null && progress.Visible && !Ui.Get<bool>(progress, "_running"))
                    {
                        log = Ui.Get<TextBox>(progress, "_log").Text;
                        progress.Close();
                    }
                };
                closer.Start();
                Ui.Click(form, "buttonConvert_Click", "buttonConvert");
            }
            // Null if no finished progress window was seen during the click.
            return log;
        }

        [Fact]
        public void ConversionWritesTheSwfOrOneFilePerSlideAndLogsEachSlide()
        {
            string deck = Pptx.Titled("A", "B");
            string dir = Path.GetDirectoryName(deck);
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(deck))
                {
                    string log = Convert(form);
                    Assert.Contains("Processing slide 1 / 2", log);
                    Assert.Contains("Processing slide 2 / 2", log);
                    Assert.Contains("Conversion finished", log);
                    // The first three bytes must be "FWS", the uncompressed SWF signature, in
                    // deck.swf beside the deck.
                    Assert.Equal("FWS", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "deck.swf")), 0, 3));

                    // The second run writes one file per slide into a folder named after the deck.
                    Set(form, "radioButtonStandaloneSlides");
                    Convert(form);
                    Assert.Equal(new[] { "slide001.swf", "slide002.swf" },
                        Directory.GetFiles(Path.Combine(dir, "deck")).Select(Path.GetFileName).OrderBy(n => n));
                }
            });
        }

        /// <summary>
        /// Exports thumbnails of a new three-slide deck as 200-wide PNGs prefixed "t", for the
        /// given range, and returns the folder they go to, whether or not it was created.
        /// </summary>
        static string Thumbnails(string range)
        {
            string deck = Pptx.Titled("A", "B", "C");
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(deck))
                {
                    Set(form, "radioButtonThumbnails");
                    Set(form, "comboBoxThumbFileFormat", "PNG");
                    Set(form, "textBoxThumbPrefix", "t");
                    Set(form, "textBoxThumbWidth", "200");
                    Set(form, "radioButtonExportRange");
                    Set(form, "textBoxExportRange", range);
                    Convert(form);
                }
            });
            return Path.Combine(Path.GetDirectoryName(deck), "deck");
        }

        [Fact]
        public void ThumbnailsOfARangeAreImagesOfTheAskedSizeAndFormat()
        {
            // Range "2-3" gives the prefix plus each slide number: t2.png and t3.png.
            string folder = Thumbnails("2-3");
            Assert.Equal(new[] { "t2.png", "t3.png" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            using (Image image = Image.FromFile(Path.Combine(folder, "t3.png")))
            {
                // The height follows the slide shape: 200 wide gives 150 high, a 4:3 ratio.
                Assert.Equal(new Size(200, 150), image.Size);
                Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
            }
        }

        [Fact]
        public void ABadThumbnailRangeIsReportedAndWritesNothing()
        {
            // Cleared first so that only this test's message boxes are checked.
            Ui.Shown.Clear();
            // A descending range is refused: its message box is recorded as caption and text, and
            // the folder is never made.
            string folder = Thumbnails("3-2");
            Assert.Contains("Thumbnail generation: Error parsing range", Ui.Shown);
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void ScanListsLinkedMediaWithTheirStatus()
        {
            string dir = Pptx.TempDir();
            string video = Path.Combine(dir, "here.avi");
            File.WriteAllText(video, "");
            // One slide links two videos, each a path followed by four numbers: an existing file
            // by absolute path and a bare name that does not exist.
            string deck = Pptx.Write(new TestSlide { Title = "V", Videos = { new[] { video, "0", "0", "10", "10" }, new[] { "gone.avi", "0", "0", "10", "10" } } });
            List<string> rows = new List<string>();
            Ui.Shown.Clear();
            Ui.Run(() =>
            {
                using (MainForm form = Ui.Open(deck))
                using (Timer reader = new Timer { Interval = 50 })
                {
                    reader.Tick += (s, e) =>
                    {
                        // Copied to a list because closing a dialog changes OpenForms.
                        foreach (ExternalResourcesForm dialog in Application.OpenForms.OfType<ExternalResourcesForm>().ToList())
                        {
                            foreach (ListViewItem item in dialog.Controls.OfType<ListView>().Single().Items)
                                rows.Add(string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)));
                            dialog.Close();
                        }
                    };
                    reader.Start();
                    Set(form, "radioButtonScanPresentation");
                    // In scan mode Convert opens the linked-resources dialog rather than a
                    // conversion.
                    Ui.Click(form, "buttonConvert_Click", "buttonConvert");
                }
            });
            // Each row is kind, path and status: the existing file is reported by its absolute
            // path, the missing one as not found.
            Assert.Equal(new[] { "Video | " + video + " | Absolute Path", "Video | gone.avi | Not Found" }, rows);
        }
    }
}
