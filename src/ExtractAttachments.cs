using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace BelsaNor
{
    public partial class ExtractAttachments : Form
    {
        #region Variables
        public static Boolean m_BoolFolderOpen;        // To check if open folder box is on
        public static Boolean m_BoolEmptyFolder;       // To check if skip empty folders box is on
        public static Boolean m_BoolFilter;            // To check if the extension filter is on
        public static Boolean m_BoolInclude;           // Filter mode: true includes, false excludes the listed extensions
        // Extensions with the leading dot (".pdf"), in the form MigrationLevel.GetExtension
        // returns them. MigrationLevel compares them ignoring case.
        public static List<string> m_ExtFilter = new List<string>();
        private bool m_mouseDown;
        private Point m_lastLocation;
        private enum TaskBarLocation { TOP, BOTTOM, LEFT, RIGHT };
        private const string m_Title = "BelsaNor Outlook Attachment Extractor";

        #endregion Variables

        #region Constructor

        public ExtractAttachments()
        {
            InitializeComponent();

            // With ControlBox off and no caption text, no title bar is drawn: panelHeader carries
            // the drag handlers and buttonCross closes the form.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            m_mouseDown = false;
        }
        #endregion Constructor

        #region Events

        // To close the form
        private void buttonCross_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Infers where the taskbar sits on the primary screen from how its working area differs
        /// from its full bounds. With no reduction at all the result stays BOTTOM.
        /// </summary>
        private TaskBarLocation GetTaskBarLocation()
        {
            TaskBarLocation TaskBarPos = TaskBarLocation.BOTTOM;

            if (Screen.PrimaryScreen.WorkingArea.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                if (Screen.PrimaryScreen.WorkingArea.Top > 0)
                {
                    TaskBarPos = TaskBarLocation.TOP;
                }
            }
            else
            {
                if (Screen.PrimaryScreen.WorkingArea.Left > 0)
                {
                    TaskBarPos = TaskBarLocation.LEFT;
                }
                else
                {
                    TaskBarPos = TaskBarLocation.RIGHT;
                }
            }
            return TaskBarPos;
        }

        /// <summary>
        /// Moves the form with the mouse while the header is held, keeping the grab point under
        /// the cursor. The form moves only while the cursor stays more than 10 pixels clear of
        /// the taskbar side of the screen.
        /// </summary>
        private void panelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_mouseDown)
                {
                    TaskBarLocation tb = GetTaskBarLocation();
                    if (tb == TaskBarLocation.TOP)
                    {
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                        if ((this.Location.Y + e.Y) > (decreaseDesktopSize + 10))
                            Location = new Point((Location.X - m_lastLocation.X) + e.X, (Location.Y - m_lastLocation.Y) + e.Y);
                    }
                    else if (tb == TaskBarLocation.BOTTOM)
                    {
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                        if ((this.Location.Y + e.Y) < (Screen.PrimaryScreen.Bounds.Height - (decreaseDesktopSize + 10)))
                            Location = new Point((Location.X - m_lastLocation.X) + e.X, (Location.Y - m_lastLocation.Y) + e.Y);
                    }
                    else if (tb == TaskBarLocation.LEFT)
                    {
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;
                        if ((this.Location.X + e.X) > (decreaseDesktopSize + 10))
                            Location = new Point((Location.X - m_lastLocation.X) + e.X, (Location.Y - m_lastLocation.Y) + e.Y);
                    }
                    else if (tb == TaskBarLocation.RIGHT)
                    {
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;
                        if ((this.Location.X + e.X) < (Screen.PrimaryScreen.Bounds.Width - (decreaseDesktopSize + 10)))
                            Location = new Point((Location.X - m_lastLocation.X) + e.X, (Location.Y - m_lastLocation.Y) + e.Y);
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void panelHeader_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                m_mouseDown = false;
            }
            catch (Exception ex)
            { MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Records the grab point used by panelHeader_MouseMove. Only while m_mouseDown is true
        /// does a mouse move drag the form.
        /// </summary>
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

        // To choose the destination folder
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // After Cancel the box keeps its text.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                textBoxDestination.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        // The include/exclude choice and the extension list count only while the filter is on.
        private void checkBoxFilter_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonInclude.Enabled = checkBoxFilter.Checked;
            radioButtonExclude.Enabled = checkBoxFilter.Checked;
            labelExtensions.Enabled = checkBoxFilter.Checked;
            textBoxExtensions.Enabled = checkBoxFilter.Checked;
        }

        /// <summary>
        /// Turns the typed list into extensions with a leading dot. Entries are separated by
        /// commas, semicolons or spaces; "pdf", ".pdf" and "*.pdf" all give ".pdf". Duplicates
        /// (ignoring case) are dropped.
        /// </summary>
        private static List<string> ParseExtensions(string text)
        {
            List<string> list = new List<string>();
            foreach (string part in text.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string ext = part.Trim().TrimStart('*');
                if (ext.Equals("") || ext.Equals("."))
                    continue;
                if (!ext.StartsWith("."))
                    ext = "." + ext;
                if (!list.Contains(ext, StringComparer.CurrentCultureIgnoreCase))
                    list.Add(ext);
            }
            return list;
        }

        // To extract attachments from the checked folders
        private void buttonExtract_Click(object sender, EventArgs e)
        {
            try
            {
                // These fields are static and outlive a run, so each one is cleared before it is
                // set from the current boxes.
                m_BoolFolderOpen = false;
                m_BoolEmptyFolder = false;
                m_BoolFilter = false;
                m_BoolInclude = false;
                m_ExtFilter = new List<string>();
                MigrationLevel.m_BoolStop = false;

                if (MainFormCustom.m_List == null || MainFormCustom.m_List.Count == 0)
                {
                    MessageBox.Show(this, "Please check atleast one folder to extract attachments from.", m_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (checkBoxFilter.Checked)
                {
                    List<string> extensions = ParseExtensions(textBoxExtensions.Text);
                    if (extensions.Count == 0)
                    {
                        MessageBox.Show(this, "Please enter atleast one file extension to filter, for example .pdf, .docx", m_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    m_BoolFilter = true;
                    m_BoolInclude = radioButtonInclude.Checked;
                    m_ExtFilter = extensions;
                }
                // An attachment without an extension can match no listed extension. It is wanted
                // when nothing is filtered or when listed extensions are excluded, and not when
                // only listed extensions are included.
                MigrationLevel.m_boolWithoutExtension = !(m_BoolFilter && m_BoolInclude);

                if (checkBoxOpenFolder.Checked)
                {
                    m_BoolFolderOpen = true;
                }
                if (checkBoxSkipFolder.Checked)
                {
                    m_BoolEmptyFolder = true;
                }

                // An empty destination and one that isn't an existing folder get the same message.
                if (textBoxDestination.Text.Trim().Equals("") || !Directory.Exists(textBoxDestination.Text))
                {
                    MessageBox.Show(this, "Please choose a destination path to save the data.", m_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                var date = DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");
                var path = "Extract_" + date;
                // The run writes into a new Extract_<stamp> subfolder of the destination.
                MainFormCustom.m_MainPath = textBoxDestination.Text + @"\" + path;
                MainFormCustom.m_Chosen = "Attachment";

                MigrationLevel ml = new MigrationLevel();
                // ShowDialog blocks until MigrationLevel closes; this form then closes too.
                ml.ShowDialog();
                Dispose();
            }
            catch (Exception ex)
            {
                MigrationLevel.WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, m_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Events
    }
}
