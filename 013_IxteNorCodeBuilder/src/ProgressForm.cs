/*
 * A dialog that runs one conversion on the UI thread when it is first shown and reports on it. The
 * converter is handed over through SetConverter before the form is shown. Progress values and log
 * lines come in through UpdateSlideProgress, UpdateItemProgress and LogAddLine. While the job
 * runs, the button and any attempt to close raise CancelConversion instead of closing. Afterwards
 * the button reads Close and the folder button raises OpenOutputFolder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Runs the converter's job once shown, showing its events as two progress bars (slides and
    /// items of the current slide) and log lines. Cancel asks for the conversion to stop through
    /// CancelConversion; once the job ends the button closes the window and the output folder can
    /// be opened.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly ProgressBar _slideProgress = new ProgressBar();
        private readonly ProgressBar _itemProgress = new ProgressBar();
        private readonly TextBox _log = new TextBox();
        private readonly Button _openFolder = new Button();
        private readonly Button _cancel = new Button();
        /// <summary>
        /// This is null until SetConverter is called. If it is still null when the form is shown,
        /// nothing runs and the form stays idle.
        /// </summary>
        private iSConverter _converter;
        /// <summary>
        /// This is true only while Process runs inside OnShown, and it decides whether Cancel stops
        /// the job or closes the window.
        /// </summary>
        private bool _running;

        public event EventHandler OpenOutputFolder;
        public event EventHandler CancelConversion;

        public ProgressForm()
        {
            Text = Lng.LABEL_CONVERT;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 300);

            _slideProgress.SetBounds(10, 10, 440, 20);
            _itemProgress.SetBounds(10, 36, 440, 14);
            _log.SetBounds(10, 58, 440, 196);
            _log.Multiline = true;
            _log.ReadOnly = true;
            _log.ScrollBars = ScrollBars.Vertical;

            _openFolder.SetBounds(10, 264, 150, 26);
            _openFolder.Text = "Open output folder";
            _openFolder.Enabled = false;
            // The event is raised only if something has subscribed. The button stays disabled
            // until the job has ended.
            _openFolder.Click += (s, e) => { if (OpenOutputFolder != null) OpenOutputFolder(this, EventArgs.Empty); };

            _cancel.SetBounds(350, 264, 100, 26);
            _cancel.Text = "Cancel";
            _cancel.Click += cancel_Click;

            Controls.AddRange(new Control[] { _slideProgress, _itemProgress, _log, _openFolder, _cancel });
        }

        public void SetConverter(iSConverter converter)
        {
            _converter = converter;
        }

        public void UpdateSlideProgress(double progress)
        {
            SetProgress(_slideProgress, progress);
        }

        public void UpdateItemProgress(double progress)
        {
            SetProgress(_itemProgress, progress);
        }

        public void LogAddLine(string line)
        {
            _log.AppendText(line + Environment.NewLine);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_converter == null)
                return;

            _running = true;
            try
            {
                // Process runs synchronously, so OnShown does not return until the conversion ends
                // or throws. An exception still passes through finally and leaves the form in its
                // finished state.
                _converter.Process();
            }
            finally
            {
                _running = false;
                _cancel.Text = "Close";
                _openFolder.Enabled = true;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The job runs inside OnShown, so the window stays until it has stopped.
            if (_running)
            {
                // Closing is refused while the job runs, and the close request is turned into a
                // cancel request instead.
                e.Cancel = true;
                RaiseCancelConversion();
            }
            base.OnFormClosing(e);
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            if (_running)
                RaiseCancelConversion();
            else
                Close();
        }

        private void RaiseCancelConversion()
        {
            // Disabling the button keeps a second click from raising the event again during the
            // same run.
            _cancel.Enabled = false;
            if (CancelConversion != null)
                CancelConversion(this, EventArgs.Empty);
        }

        private static void SetProgress(ProgressBar bar, double progress)
        {
            // The progress is a fraction of the bar. With Maximum 100, 0.374 gives 37 and 0.125
            // gives 12, because Math.Round rounds halves to even.
            int value = (int)Math.Round(progress * bar.Maximum);
            // Clamping keeps fractions out of range, such as 1.2 (120) or -0.1 (-10), from making
            // the Value setter throw. They show as a full bar or an empty one.
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
        }
    }
}
