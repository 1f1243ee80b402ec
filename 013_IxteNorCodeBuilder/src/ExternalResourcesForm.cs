/*
 * Builds a dialog in code that lists external resources as rows of type, path and status text,
 * with one button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using ixteNor;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Lists the external resources that a presentation scan found: type, path and how the path
    /// was found.
    /// </summary>
    public class ExternalResourcesForm : Form
    {
        public ExternalResourcesForm(ExternalResources resources)
        {
            Text = Lng.LABEL_SCAN;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // The size is in pixels. Minimize and maximize are turned off, but the default border
            // still lets the user resize the window.
            Size = new Size(600, 350);

            ListView list = new ListView();
            list.View = View.Details;
            list.FullRowSelect = true;
            list.Dock = DockStyle.Fill;
            list.Columns.Add("Type", 100);
            list.Columns.Add("Path", 340);
            list.Columns.Add("Status", 120);
            // A null collection leaves the list empty instead of failing.
            if (resources != null)
            {
                foreach (ExternalResource resource in resources)
                {
                    // The texts of each row follow the column order added above: type, path,
                    // status.
                    list.Items.Add(new ListViewItem(new[] { TypeText(resource.Type), resource.Path, StatusText(resource.Status) }));
                }
            }

            Button close = new Button();
            close.Text = "OK";
            close.DialogResult = DialogResult.OK;
            close.Dock = DockStyle.Bottom;
            // Enter and Esc both click the one button, and when the form is shown with ShowDialog
            // its DialogResult closes the dialog with OK either way.
            AcceptButton = close;
            CancelButton = close;

            // The list is added first, so it stays in front in z-order. Docking then places the
            // bottom button first, and the Fill list takes the space that is left.
            Controls.Add(list);
            Controls.Add(close);
        }

        private static string TypeText(ExternalResourceType type)
        {
            switch (type)
            {
                case ExternalResourceType.ERT_VIDEO_SHAPE:
                    return Lng.VIDEO;
                case ExternalResourceType.ERT_SOUND_SHAPE:
                    return Lng.SOUND;
                // Every type other than video or sound, including values that have no name, is
                // shown as Flash.
                default:
                    return Lng.FLASH;
            }
        }

        private static string StatusText(ExternalResourceStatus status)
        {
            switch (status)
            {
                case ExternalResourceStatus.ERS_FOUND_BY_ABSOLUTE_PATH:
                    return Lng.ABSOLUTE_PATH;
                case ExternalResourceStatus.ERS_FOUND_BY_RELATIVE_PATH:
                    return Lng.RELATIVE_PATH;
                // Any status other than the two found-by cases is shown as not found.
                default:
                    return Lng.NOT_FOUND_PATH;
            }
        }
    }
}
