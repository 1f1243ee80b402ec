/*
 * Shows an error message box with the given text and caption and an OK button.
 */
using System.Windows.Forms;

namespace IxteNor.CodeBuilder
{
    public static class Messages
    {
        public static void ShowError(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
