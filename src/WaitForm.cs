using System.Drawing;
using System.Windows.Forms;

namespace BelsaNor
{
    /// <summary>
    /// Small borderless window that asks the user to wait while the program registers its
    /// libraries; the number is the size of its text.
    /// </summary>
    public class WaitForm : Form
    {
        public WaitForm(int fontSize)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(300, 80);
            Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, fontSize) });
        }
    }
}
