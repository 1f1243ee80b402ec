/*
 * Builds a fixed 400 by 150 splash window with one bold label that fills it and shows the
 * application title above a loading notice.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Borderless window shown in the middle of the screen while the main form initializes.
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            Size = new Size(400, 150);

            string title = Lng.MAIN_FORM_TITLE;
            // A title such as "X for Y" shows as "X"; with no " for " after the first character,
            // the whole title is kept.
            int cut = title.IndexOf(" for ");
            Label label = new Label();
            label.Text = (cut > 0 ? title.Substring(0, cut) : title) + "\n\nLoading...";
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            label.Dock = DockStyle.Fill;
            label.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(label);
        }
    }
}
