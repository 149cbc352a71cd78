using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class AttachmentExtractSelected : Form
    {
        /// <summary>
        /// The header panel's mouse handlers use m_mouseDown to move the window while the left
        /// button is held.
        /// </summary>
        bool m_mouseDown;
        /// <summary>
        /// Point inside the header panel where the drag started. Each move offsets the window by
        /// the cursor's distance from it.
        /// </summary>
        Point m_lastLocation;
        /// <summary>
        /// Reset on every Extract and set from checkBoxOpenFolder.
        /// </summary>
        public static bool m_BoolFolderOpen;
        const string m_Title = "BelsaNor Outlook Attachment Extractor";

        public AttachmentExtractSelected()
        {
            InitializeComponent();

            // With no control box, the header panel's cross button and drag handlers take the
            // place of the system caption.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            m_mouseDown = false;
        }

        private void buttonCross_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        enum TaskBarLocation
        {
            TOP,
            BOTTOM,
            LEFT,
            RIGHT
        }

        TaskBarLocation GetTaskBarLocation()
        {
            TaskBarLocation taskBarLocation = TaskBarLocation.BOTTOM;
            if (Screen.PrimaryScreen.WorkingArea.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                if (Screen.PrimaryScreen.WorkingArea.Top > 0)
                {
                    taskBarLocation = TaskBarLocation.TOP;
                }
            }
            else if (Screen.PrimaryScreen.WorkingArea.Left > 0)
            {
                taskBarLocation = TaskBarLocation.LEFT;
            }
            else
            {
                taskBarLocation = TaskBarLocation.RIGHT;
            }
            return taskBarLocation;
        }

        /// <summary>
        /// Drags the form by the header. The move is skipped while the cursor is within 10 pixels
        /// of the taskbar side of the screen.
        /// </summary>
        private void panelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_mouseDown)
                {
                    TaskBarLocation taskBarLocation = GetTaskBarLocation();
                    if (taskBarLocation == TaskBarLocation.TOP)
                    {
                        int minY = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;

                        if ((Location.Y + e.Y) <= (minY + 10))
                        {
                            return;
                        }
                        Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                    else if (taskBarLocation == TaskBarLocation.BOTTOM)
                    {
                        int minY = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;

                        if ((Location.Y + e.Y) >= (Screen.PrimaryScreen.Bounds.Height - (minY + 10)))
                        {
                            return;
                        }
                        Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                    else if (taskBarLocation == TaskBarLocation.LEFT)
                    {
                        int minX = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;

                        if ((Location.X + e.X) <= (minX + 10))
                        {
                            return;
                        }
                        Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                    else
                    {
                        int minX = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;

                        if ((Location.X + e.X) >= (Screen.PrimaryScreen.Bounds.Width - (minX + 10)))
                        {
                            return;
                        }
                        Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void panelHeader_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                m_mouseDown = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_mouseDown = true;
                m_lastLocation = e.Location;
                if (this.Cursor == Cursors.SizeAll)
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After Cancel the textbox keeps its text.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            //To select the destination location
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                textBoxDestination.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void buttonExtract_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is static and persists between runs, so it is reset first.
                m_BoolFolderOpen = false;
                MigrationLevel.m_BoolStop = false;

                if (checkBoxOpenFolder.Checked)
                {
                    m_BoolFolderOpen = true;
                }

                // The selected-items run reads ExtractAttachments' filter fields, which keep the
                // values of the last run of that form. This form has no filter, so it clears them:
                // every named attachment is saved, those without an extension included.
                ExtractAttachments.m_BoolFilter = false;
                ExtractAttachments.m_BoolInclude = false;
                MigrationLevel.m_boolWithoutExtension = true;

                // The destination must be non-empty and must already exist. Both failures show the
                // same message and stop before the dialog.
                if (textBoxDestination.Text.Trim().Equals("") || !Directory.Exists(textBoxDestination.Text))
                {
                    MessageBox.Show(this, "Please choose a destination path to save the data.", m_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string current_date;
                current_date = DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");

                string folderName = "Extract_" + current_date;
                // Assigned before the MigrationLevel dialog opens, so the dialog sees the path for
                // this run. MigrationLevel creates the folder.
                MainFormCustom.m_MainPath = textBoxDestination.Text + "\\" + folderName;
                MainFormCustom.m_Chosen = "Attachment_Selected";

                MigrationLevel migrationlevel = new MigrationLevel();
                // ShowDialog is modal and returns only when MigrationLevel closes; this form then
                // closes too.
                migrationlevel.ShowDialog();
                this.Dispose();
            }
            catch (Exception ex)
            {
                MigrationLevel.WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, m_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
