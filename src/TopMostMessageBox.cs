/*
 * Shows a message box owned by a hidden 1×1 form that is set topmost, so the box comes up above
 * other windows. The three-argument overload always uses an OK button. The owner form is disposed
 * once the box closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelsaNor
{
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string message, string title, MessageBoxIcon type)
        {
            return Show(message, title, MessageBoxButtons.OK, type);
        }

        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon type)
        {
            try
            {
                Form topmostForm = new Form();
                topmostForm.ShowInTaskbar = false;
                topmostForm.Size = new Size(1, 1);
                topmostForm.StartPosition = FormStartPosition.Manual;
                System.Drawing.Rectangle rect = SystemInformation.VirtualScreen;
                topmostForm.Location = new Point(rect.Bottom + 10, rect.Right + 10);
                topmostForm.Show();
                topmostForm.Focus();
                topmostForm.BringToFront();
                topmostForm.TopMost = true;
                System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(topmostForm, message, title, buttons, type);
                topmostForm.Dispose();
                return dr;           
            }
            catch(Exception ex)
            {
                // Any exception, including one raised while the box is being shown, is returned as
                // Cancel, the same result as a user's Cancel.
                return DialogResult.Cancel;                
            }
        }

    }
}
