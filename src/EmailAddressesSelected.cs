/*
 * Lets the user pick item types and address fields, runs the extraction in the modal
 * MigrationLevel dialog, shows the collected addresses in a grid with a source filter, and saves
 * them as XLSX, CSV or a contact-import CSV. buttonExtract_Click clears the static MigrationLevel
 * flags, sets them from the check boxes, sets MainFormCustom.m_MainPath and opens the dialog; once
 * it closes, the form reads the static flags and EA* string lists back to build the combo box and
 * grid. comboBoxList_SelectedIndexChanged refills the grid from one list or from all of them. The
 * Save as menu items pass the destination text to one of two static writers, which rebuild a
 * workbook from the same static state, so a save reflects whatever the last extraction left there.
 * The header panel's mouse handlers drag the window while keeping it clear of the taskbar edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Aspose.Cells;
using System.Diagnostics;

namespace BelsaNor
{
    public partial class EmailAddressesSelected : Form
    {
        
        /// <summary>
        /// True between a MouseDown and the next MouseUp on the header panel; panelHeader_MouseMove
        /// moves the window only while this is set.
        /// </summary>
        bool m_mouseDown;
        /// <summary>
        /// Cursor position inside the header panel when the button went down; each move shifts the
        /// window by the cursor's offset from this point, so the grab point stays under the cursor.
        /// </summary>
        Point m_lastLocation;
        /// <summary>
        /// Set by buttonExtract_Click to whether the open-folder box was ticked at extraction time;
        /// being static, it is shared by every instance of this form and is reset to false at the
        /// start of each extraction.
        /// </summary>
        public static bool m_BoolFolderOpen;
        public EmailAddressesSelected()
        {
            // Builds the controls and wires their handlers; the lines below run afterwards, so
            // they override the designer's form settings.
            InitializeComponent();

            // Fixed border with no control box, so the window is closed through buttonCross and
            // moved through the header panel handlers.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            m_mouseDown = false;
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Disposing removes the window at once; the static MigrationLevel flags and lists are left
        /// as they are, so a later instance of this form still sees them.
        /// </summary>
        private void buttonCross_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        /// <summary>
        /// Screen edge the taskbar is docked to, as worked out by GetTaskBarLocation;
        /// panelHeader_MouseMove uses it to choose which edge to guard.
        /// </summary>
        enum TaskBarLocation
        {
            TOP,
            BOTTOM,
            LEFT,
            RIGHT
        }

        // Determine the location of the taskbar using Working Area and WindowBounds
        TaskBarLocation GetTaskBarLocation()
        {
            // Default result, also returned when the working area fills the whole screen, so a
            // screen with nothing reserved is handled as if the taskbar were at the bottom.
            TaskBarLocation taskBarLocation = TaskBarLocation.BOTTOM;
            // Equal widths mean nothing is reserved on the left or right, so the taskbar is top or
            // bottom; a working area whose top is above zero has space reserved above it. Example:
            // bounds 1920x1080 with working-area top 40 gives TOP.
            if (Screen.PrimaryScreen.WorkingArea.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                if (Screen.PrimaryScreen.WorkingArea.Top > 0)
                {
                    taskBarLocation = TaskBarLocation.TOP;
                }
            }
            else if (Screen.PrimaryScreen.WorkingArea.Left > 0)
            {
                // The widths differ, so the taskbar is on a side; a working area that starts to
                // the right of x = 0 means it sits on the left.
                taskBarLocation = TaskBarLocation.LEFT;
            }
            else
            {
                // The widths differ and the working area starts at x = 0, so the reserved strip is
                // on the right.
                taskBarLocation = TaskBarLocation.RIGHT;
            }
            return taskBarLocation;
        }

        /// <summary>
        /// Moves the window with the cursor while the header is held, but drops any move that would
        /// bring the cursor within 10 pixels of the taskbar strip. Only the taskbar edge is
        /// guarded; the other three screen edges are not limited here, and any exception during a
        /// move is swallowed.
        /// </summary>
        private void panelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // With no drag in progress, mouse movement over the header does nothing.
                if (m_mouseDown)
                {
                    TaskBarLocation taskBarLocation = GetTaskBarLocation();
                    if (taskBarLocation == TaskBarLocation.TOP)
                    {
                        // Thickness of a top taskbar: full height minus working height. Example:
                        // 1080 - 1040 = 40, so moves where window top plus cursor y is at or below
                        // 50 are skipped.
                        int minY = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;

                        if ((Location.Y + e.Y) <= (minY + 10))
                        {
                            return;
                        }
                        // New position is the old one plus how far the cursor moved from the grab
                        // point. Example: grabbed at (100,10) and now at (130,5) in panel
                        // coordinates, the window moves by (+30,-5).
                        Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                    else if (taskBarLocation == TaskBarLocation.BOTTOM)
                    {
                        // Bottom taskbar thickness; the limit is measured up from the bottom edge.
                        // Example: a 1080-pixel screen with 40 reserved stops moves once window
                        // top plus cursor y reaches 1080 - 50 = 1030.
                        int minY = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;

                        if ((Location.Y + e.Y) >= (Screen.PrimaryScreen.Bounds.Height - (minY + 10)))
                        {
                            return;
                        }
                        Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                    else if (taskBarLocation == TaskBarLocation.LEFT)
                    {
                        // Left taskbar width, used like the top case but on the x axis: moves with
                        // window left plus cursor x at or below width + 10 are skipped.
                        int minX = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;

                        if ((Location.X + e.X) <= (minX + 10))
                        {
                            return;
                        }
                        Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                    else
                    {
                        // Right taskbar: moves are dropped once window left plus cursor x reaches
                        // screen width minus taskbar width minus 10.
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

        /// <summary>
        /// Ends the drag, so further MouseMove events over the header no longer move the window.
        /// </summary>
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

        /// <summary>
        /// Starts a drag by recording the grab point that panelHeader_MouseMove measures every
        /// later offset from.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_mouseDown = true;
                m_lastLocation = e.Location;
                // Puts back the normal cursor if the form is showing the four-way move cursor when
                // the drag begins.
                if (Cursor == Cursors.SizeAll)
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Turns the check boxes into static MigrationLevel flags, runs the extraction in the modal
        /// MigrationLevel dialog, then fills the combo box and grid from the static lists it leaves
        /// behind. Nothing is extracted when no item type is checked or when the destination is
        /// empty or does not exist.
        /// </summary>
        private void buttonExtract_Click(object sender, EventArgs e)
        {
            // Every flag is cleared first so choices from an earlier run cannot carry over; only
            // the boxes checked now set them back to true.
            m_BoolFolderOpen = false;
            MigrationLevel.m_BoolContact = false;
            MigrationLevel.m_BoolCalendar = false;
            MigrationLevel.m_BoolTask = false;
            MigrationLevel.m_BoolTo = false;
            MigrationLevel.m_BoolCC = false;
            MigrationLevel.m_BoolBCC = false;
            MigrationLevel.m_BoolFrom = false;
            MigrationLevel.m_BoolBody = false;
            // This form clears m_BoolMH but never sets it true; the Message Header entry only
            // appears if the flag is true once the dialog has closed.
            MigrationLevel.m_BoolMH = false;
            MigrationLevel.m_BoolMail = false;
            MigrationLevel.m_BoolJournal = false;
            MigrationLevel.m_BoolStop = false;
            // Emptied now, so a run that stops at validation does not leave the previous run's
            // entries in the list.
            comboBoxList.Items.Clear();
            // Only the five bold item-type boxes count here; ticking From, To, CC, BCC or Message
            // Body alone, without Email Items, still fails this check.
            if (checkBoxEmail.Checked == false && checkBoxContact.Checked == false && checkBoxCalendar.Checked == false && checkBoxTask.Checked == false && checkBoxJournal.Checked == false)
            {
                MessageBox.Show(this, "Please check atleast one item type to Extract", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Field flags are set only under Email Items; when it is unchecked their boxes are
            // disabled by checkBoxEmail_CheckedChanged but may still be ticked, and they are
            // ignored here.
            if (checkBoxEmail.Checked)
            {
                if (checkBoxBCC.Checked)
                {
                    MigrationLevel.m_BoolBCC = true;
                }
                if (checkBoxCC.Checked)
                {
                    MigrationLevel.m_BoolCC = true;
                }
                if (checkBoxTo.Checked)
                {
                    MigrationLevel.m_BoolTo = true;
                }
                if (checkBoxFrom.Checked)
                {
                    MigrationLevel.m_BoolFrom = true;
                }
                if (checkBoxMB.Checked)
                {
                    MigrationLevel.m_BoolBody = true;
                }
            }
            // Item-type flags are set independently of the Email Items box.
            if (checkBoxJournal.Checked)
            {
                MigrationLevel.m_BoolJournal = true;
            }
            if (checkBoxContact.Checked)
            {
                MigrationLevel.m_BoolContact = true;
            }
            if (checkBoxCalendar.Checked)
            {
                MigrationLevel.m_BoolCalendar = true;
            }
            if (checkBoxTask.Checked)
            {
                MigrationLevel.m_BoolTask = true;
            }

            // Recorded before the destination is checked, so it is set even when this run stops at
            // the path check below.
            if (checkBoxOpenFolder.Checked)
            {
                m_BoolFolderOpen = true;
            }
            // An empty destination goes to the message in the final else branch; a non-empty one
            // must name an existing folder.
            if (!textBoxDestination.Text.Equals(""))
            {
                if (!Directory.Exists(textBoxDestination.Text))
                {
                    MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string current_date;
                // Day-month-year and hour-minute-second, joined into the run folder name below; hh
                // gives the hour on a 12-hour clock.
                current_date = DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");

                string folderName = "Extract_" + current_date;
                // Built with a plain backslash join and not created here; it is assigned before
                // the dialog opens, so the value is already in place while MigrationLevel runs.
                MainFormCustom.m_MainPath = textBoxDestination.Text + "\\" + folderName;

                // ShowDialog blocks until the dialog closes, so the reads of the static results
                // below see what it left behind; the instance is disposed straight after because
                // nothing uses it again.
                MigrationLevel migrationlevel = new MigrationLevel();
                migrationlevel.ShowDialog();
                migrationlevel.Dispose();

                // Item 0 is always the combined view; the other entries are added only for flags
                // still true after the dialog, in this fixed order.
                comboBoxList.Items.Add("All Email Address");
                if (MigrationLevel.m_BoolContact == true)
                {
                    comboBoxList.Items.Add("Contacts");
                }
                if (MigrationLevel.m_BoolBody == true)
                {
                    comboBoxList.Items.Add("Message Body");
                }
                if (MigrationLevel.m_BoolMH == true)
                {
                    comboBoxList.Items.Add("Message Header");
                }
                if (MigrationLevel.m_BoolFrom == true)
                {
                    comboBoxList.Items.Add("From");
                }
                if (MigrationLevel.m_BoolTo == true)
                {
                    comboBoxList.Items.Add("To");
                }
                if (MigrationLevel.m_BoolTask == true)
                {
                    comboBoxList.Items.Add("Tasks");
                }
                if (MigrationLevel.m_BoolCalendar == true)
                {
                    comboBoxList.Items.Add("Calendar");
                }
                if (MigrationLevel.m_BoolBCC == true)
                {
                    comboBoxList.Items.Add("BCC");
                }
                if (MigrationLevel.m_BoolCC == true)
                {
                    comboBoxList.Items.Add("CC");
                }
                if (MigrationLevel.m_BoolJournal == true)
                {
                    comboBoxList.Items.Add("Journal");
                }
                // Selecting index 0 in the freshly filled list raises SelectedIndexChanged, which
                // already fills the grid; the Rows.Clear below stops the second fill from doubling
                // the rows.
                comboBoxList.SelectedIndex = 0;
                // The result controls start disabled in the designer and are enabled only once an
                // extraction has run, which is also what makes Save as usable.
                labelAdFound.Enabled = true;
                comboBoxList.Enabled = true;
                dataGridView1.Enabled = true;
                buttonSave.Enabled = true;
                labelcount.Enabled = true;
                // Always "All Email Address" at this point, because index 0 was just selected.
                string type = comboBoxList.SelectedItem.ToString();
                // filling the grid data
                dataGridView1.Rows.Clear();
                // Same grid fill as comboBoxList_SelectedIndexChanged, repeated here; with the
                // selection just made only the first case matches.
                switch (type)
                {
                    case "All Email Address":
                        // The combined view appends the lists in the order From, To, CC, BCC,
                        // Contacts, Tasks, Calendar, Journal, Message Body; an address present in
                        // several lists gets a row for each.
                        foreach (string from in MigrationLevel.EAFrom)
                        {
                            dataGridView1.Rows.Add(from);
                        }
                        foreach (string to in MigrationLevel.EATo)
                        {
                            dataGridView1.Rows.Add(to);
                        }
                        foreach (string cc in MigrationLevel.EACC)
                        {
                            dataGridView1.Rows.Add(cc);
                        }
                        foreach (string bcc in MigrationLevel.EABCC)
                        {
                            dataGridView1.Rows.Add(bcc);
                        }
                        foreach (string contact in MigrationLevel.EAContact)
                        {
                            dataGridView1.Rows.Add(contact);
                        }
                        foreach (string task in MigrationLevel.EATask)
                        {
                            dataGridView1.Rows.Add(task);
                        }
                        foreach (string calendar in MigrationLevel.EACalendar)
                        {
                            dataGridView1.Rows.Add(calendar);
                        }
                        foreach (string journal in MigrationLevel.EAJournal)
                        {
                            dataGridView1.Rows.Add(journal);
                        }
                        foreach (string mb in MigrationLevel.EAMB)
                        {
                            dataGridView1.Rows.Add(mb);
                        }
                        // Total is the sum of the nine list counts added above, so it matches the
                        // rows shown. Example: 3 From, 2 To and 1 Contact address give "Total: 6".
                        labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count + MigrationLevel.EACalendar.Count + MigrationLevel.EATask.Count + MigrationLevel.EAJournal.Count + MigrationLevel.EABCC.Count + MigrationLevel.EACC.Count + MigrationLevel.EAFrom.Count + MigrationLevel.EATo.Count + MigrationLevel.EAMB.Count).ToString();
                        break;

                    case "Contacts":
                        foreach (string contact in MigrationLevel.EAContact)
                        {
                            dataGridView1.Rows.Add(contact);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EAContact.Count.ToString();
                        break;

                    case "Calendar":
                        foreach (string calendar in MigrationLevel.EACalendar)
                        {
                            dataGridView1.Rows.Add(calendar);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EACalendar.Count.ToString();
                        break;

                    case "Tasks":
                        foreach (string task in MigrationLevel.EATask)
                        {
                            dataGridView1.Rows.Add(task);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EATask.Count.ToString();
                        break;

                    case "To":
                        foreach (string to in MigrationLevel.EATo)
                        {
                            dataGridView1.Rows.Add(to);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EATo.Count.ToString();
                        break;

                    case "From":
                        foreach (string from in MigrationLevel.EAFrom)
                        {
                            dataGridView1.Rows.Add(from);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EAFrom.Count.ToString();
                        break;

                    case "CC":
                        foreach (string cc in MigrationLevel.EACC)
                        {
                            dataGridView1.Rows.Add(cc);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EACC.Count.ToString();
                        break;

                    case "BCC":
                        foreach (string bcc in MigrationLevel.EABCC)
                        {
                            dataGridView1.Rows.Add(bcc);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EABCC.Count.ToString();
                        break;

                    case "Message Header":
                        foreach (string header in MigrationLevel.EAMH)
                        {
                            dataGridView1.Rows.Add(header);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EAMH.Count.ToString();
                        break;

                    case "Message Body":
                        foreach (string body in MigrationLevel.EAMB)
                        {
                            dataGridView1.Rows.Add(body);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EAMB.Count.ToString();
                        break;

                    case "Journal":
                        foreach (string journal in MigrationLevel.EAJournal)
                        {
                            dataGridView1.Rows.Add(journal);
                        }
                        labelcount.Text = "Total: " + MigrationLevel.EAJournal.Count.ToString();
                        break;

                }
            }
            else
            {
                // Empty destination: nothing is extracted, though the flags set above keep the
                // choices just made.
                MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// The dialog result is not checked, so after Cancel the box receives the dialog's previous
        /// SelectedPath, which is empty before the first pick.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            //To select the destination location
            folderBrowserDialog1.ShowDialog();
            textBoxDestination.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Writes one worksheet where each selected source gets its own column, with its name in
        /// row 1 and its addresses from row 2 down, then saves it into folder; any type other than
        /// "csv" produces XLSX.
        /// </summary>
        private static void save_email_addresses(string folder, string type)
        {
            // Rebuilds the path with whitespace trimmed from each backslash-separated segment.
            // Example: "C:\ Data \Out " becomes "C:\Data\Out"; a path with no backslash comes back
            // trimmed as a whole.
            string[] parts = folder.Split('\\');
            string mainpath = null;
            foreach (string part in parts)
            {
                if (mainpath == null)
                {
                    mainpath = part.Trim();
                }
                else
                {
                    mainpath = mainpath + "\\" + part.Trim();
                }
            }

            // Sources follow the static flags from the last extraction in a fixed order, which
            // becomes the left-to-right column order; there are at most ten, so the columns stay
            // within A to J.
            List<string> sources = new List<string>();
            if (MigrationLevel.m_BoolFrom)
            {
                sources.Add("From");
            }
            if (MigrationLevel.m_BoolTo)
            {
                sources.Add("To");
            }
            if (MigrationLevel.m_BoolCC)
            {
                sources.Add("CC");
            }

            if (MigrationLevel.m_BoolBCC)
            {
                sources.Add("BCC");
            }

            if (MigrationLevel.m_BoolContact)
            {
                sources.Add("Contacts");
            }

            if (MigrationLevel.m_BoolCalendar)
            {
                sources.Add("Calendar");
            }

            if (MigrationLevel.m_BoolTask)
            {
                sources.Add("Tasks");
            }

            if (MigrationLevel.m_BoolJournal)
            {
                sources.Add("Journal");
            }
            if (MigrationLevel.m_BoolMH)
            {
                sources.Add("Message Header");
            }
            if (MigrationLevel.m_BoolBody)
            {
                sources.Add("Message Body");
            }

            // Single-letter column name, advanced by a char increment after each source.
            char column = 'A';
            Workbook workbook = new Workbook();
            Worksheet sheet1 = workbook.Worksheets[0];

            // Row counter; each case resets it to 2 so every column starts just under its header.
            int temp = 1;

            // Example with From and CC selected: "From" goes in A1 with its addresses from A2
            // down, "CC" in B1 with its addresses from B2 down.
            foreach (string source in sources)
            {
                switch (source)
                {
                    case "Contacts":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("Contacts");
                        foreach (string value in MigrationLevel.EAContact)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "Calendar":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("Calendar");
                        foreach (string value in MigrationLevel.EACalendar)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "Tasks":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("Tasks");
                        foreach (string value in MigrationLevel.EATask)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "Journal":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("Journal");
                        foreach (string value in MigrationLevel.EAJournal)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "To":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("To");
                        foreach (string value in MigrationLevel.EATo)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "From":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("From");
                        foreach (string value in MigrationLevel.EAFrom)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "CC":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("CC");
                        foreach (string value in MigrationLevel.EACC)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "BCC":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("BCC");
                        foreach (string value in MigrationLevel.EABCC)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "Message Header":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("Message Header");
                        foreach (string value in MigrationLevel.EAMH)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                    case "Message Body":
                        temp = 2;
                        sheet1.Cells[column + "1"].PutValue("Message Body");
                        foreach (string value in MigrationLevel.EAMB)
                        {
                            sheet1.Cells[column + temp.ToString()].PutValue(value);
                            temp++;
                        }
                        break;
                }
                // Advances after every source, even one whose list is empty, so an empty source
                // still leaves a column holding only its header.
                column++;
            }

            string current_date;

            // Exact, case-sensitive match: any other string, including "CSV", takes the XLSX
            // branch.
            if (type.Equals("csv"))
            {
                // 24-hour stamp, so the file name changes every second and earlier saves in the
                // folder keep their own names.
                current_date = DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
                string strsave = mainpath + "\\Email_Addresses_" + current_date + ".csv";
                // Paths over 259 characters get the Windows extended-length prefix \\?\ unless
                // they already contain it, so the save is not refused for length.
                if (strsave.Length > 259 && !(strsave.Contains("\\\\?\\")))
                {
                    strsave = @"\\?\" + strsave;
                }
                // Aspose.Cells writes the workbook in the format named by the second argument; the
                // side-by-side columns become the fields of each line.
                workbook.Save(strsave, Aspose.Cells.SaveFormat.Csv);
            }
            else
            {
                string stamp = DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");

                string xlsx_name = mainpath + "\\Email_Addresses_" + stamp + ".xlsx";
                // Same long-path rule as the CSV branch, applied to the .xlsx name.
                if (xlsx_name.Length > 259 && !(xlsx_name.Contains("\\\\?\\")))
                {
                    xlsx_name = @"\\?\" + xlsx_name;
                }
                workbook.Save(xlsx_name, Aspose.Cells.SaveFormat.Xlsx);
            }
        }
        /// <summary>
        /// Writes a CSV laid out for contact import: one fixed header row of 92 names, then one row
        /// per address, with the address in the E-mail Address and E-mail Display Name columns and
        /// fixed texts in a few others. Unlike save_email_addresses, all selected sources are
        /// stacked down the same columns rather than placed side by side.
        /// </summary>
        private static void save_email_addressescsv(string folder)
        {
            // Same per-segment trimming as in save_email_addresses.
            string[] parts = folder.Split('\\');
            string mainpath = null;
            foreach (string part in parts)
            {
                if (mainpath == null)
                {
                    mainpath = part.Trim();
                }
                else
                {
                    mainpath = mainpath + "\\" + part.Trim();
                }
            }

            string current_date;
            current_date = DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
            // File name and any long-path prefix are settled before a cell is written:
            // Email_Addresses_ plus a 24-hour timestamp and .csv, in the trimmed folder.
            string strsave = mainpath + "\\Email_Addresses_" + current_date + ".csv";
            if (strsave.Length > 259 && !(strsave.Contains("\\\\?\\")))
            {
                strsave = @"\\?\" + strsave;
            }
            // Same source order as the other writer; here it decides the order of the row blocks
            // rather than of columns.
            List<string> sources = new List<string>();
            if (MigrationLevel.m_BoolFrom)
            {
                sources.Add("From");
            }
            if (MigrationLevel.m_BoolTo)
            {
                sources.Add("To");
            }
            if (MigrationLevel.m_BoolCC)
            {
                sources.Add("CC");
            }

            if (MigrationLevel.m_BoolBCC)
            {
                sources.Add("BCC");
            }

            if (MigrationLevel.m_BoolContact)
            {
                sources.Add("Contacts");
            }

            if (MigrationLevel.m_BoolCalendar)
            {
                sources.Add("Calendar");
            }

            if (MigrationLevel.m_BoolTask)
            {
                sources.Add("Tasks");
            }

            if (MigrationLevel.m_BoolJournal)
            {
                sources.Add("Journal");
            }
            if (MigrationLevel.m_BoolMH)
            {
                sources.Add("Message Header");
            }
            if (MigrationLevel.m_BoolBody)
            {
                sources.Add("Message Body");
            }
            // Header texts in column order; each one's position fixes the letters used further
            // down, e.g. index 5, "E-mail Address", is column F.
            List<string> headers = new List<string>
            {
                "Title",
                "First Name",
                "Middle Name",
                "Last Name",
                "Suffix",
                "E-mail Address",
                "Company",
                "Department",
                "Job Title",
                "Business Street",
                "Business Street 2",
                "Business Street 3",
                "Business City",
                "Business State",
                "Business Postal Code",
                "Business Country/Region",
                "Home Street",
                "Home Street 2",
                "Home Street 3",
                "Home City",
                "Home State",
                "Home Postal Code",
                "Home Country/Region",
                "Other Street",
                "Other Street 2",
                "Other Street 3",
                "Other City",
                "Other State",
                "Other Postal Code",
                "Other Country/Region",
                "Assistant's Phone",
                "Business Fax",
                "Business Phone",
                "Business Phone 2",
                "Callback",
                "Car Phone",
                "Company Main Phone",
                "Home Fax",
                "Home Phone",
                "Home Phone 2",
                "ISDN",
                "Mobile Phone",
                "Other Fax",
                "Other Phone",
                "Pager",
                "Primary Phone",
                "Radio Phone",
                "TTY/TDD Phone",
                "Telex",
                "Account",
                "Anniversary",
                "Assistant's Name",
                "Billing Information",
                "Birthday",
                "Business Address PO Box",
                "Categories",
                "Children",
                "Directory Server",
                "E-mail Type",
                "E-mail Display Name",
                "E-mail 2 Address",
                "E-mail 2 Type",
                "E-mail 2 Display Name",
                "E-mail 3 Address",
                "E-mail 3 Type",
                "E-mail 3 Display Name",
                "Gender",
                "Government ID Number",
                "Hobby",
                "Home Address PO Box",
                "Initials",
                "Internet Free Busy",
                "Keywords",
                "Language",
                "Location",
                "Manager's Name",
                "Mileage",
                "Notes",
                "Office Location",
                "Organizational ID Number",
                "Other Address PO Box",
                "Priority",
                "Private",
                "Profession",
                "Referred By",
                "Sensitivity",
                "Spouse",
                "User 1",
                "User 2",
                "User 3",
                "User 4",
                "Web Page"
            };
            // Letter reused within each block of 26 headers; the block number picks the prefix
            // written before it.
            char column = 'A';
            Workbook workbook = new Workbook();
            Worksheet sheet1 = workbook.Worksheets[0];
            // Index of the current header, running 0 to 91.
            int temp = 0;
            foreach (string header in headers)
            {
                // Indices 0–25 go to A1..Z1, 26–51 to AA1..AZ1, 52–77 to BA1..BZ1, and 78 onward
                // to CA1 and up. Example: index 53, "Birthday", lands in BB1; index 91, "Web
                // Page", in CN1.
                if (temp < 26)
                {

                    sheet1.Cells[column.ToString() + "1"].PutValue(header);
                }
                if (temp > 25 && temp < 52)
                {

                    sheet1.Cells["A" + column.ToString() + "1"].PutValue(header);
                }
                if (temp > 51 && temp < 78)
                {

                    sheet1.Cells["B" + column.ToString() + "1"].PutValue(header);
                }
                if (temp > 77)
                {

                    sheet1.Cells["C" + column.ToString() + "1"].PutValue(header);
                }
                column++;
                temp++;
                // Each block boundary resets the letter so the new prefix starts again at A;
                // without it the letter would run past Z.
                if (temp == 26)
                {
                    column = 'A';
                }
                if (temp == 52)
                {
                    column = 'A';
                }
                if (temp == 78)
                {
                    column = 'A';
                }
            }
            // Data starts in row 2 and the counter is not reset per source, so sources follow one
            // another down the sheet. Example: 2 From and 3 CC addresses fill rows 2–3 and 4–6.
            temp = 2;
            foreach (string source in sources)
            {
                switch (source)
                {
                    // Every address row gets the same fields whatever its source: the address in F
                    // (E-mail Address) and BH (E-mail Display Name), "SMTP" in BG (E-mail Type),
                    // and fixed texts in AY (Anniversary), BB (Birthday), BO (Gender), CD
                    // (Priority), CE (Private) and CH (Sensitivity); all other columns stay empty.
                    case "Contacts":
                        foreach (string value in MigrationLevel.EAContact)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "Calendar":
                        foreach (string value in MigrationLevel.EACalendar)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "Tasks":
                        foreach (string value in MigrationLevel.EATask)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "Journal":
                        foreach (string value in MigrationLevel.EAJournal)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "To":
                        foreach (string value in MigrationLevel.EATo)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "From":
                        foreach (string value in MigrationLevel.EAFrom)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "CC":
                        foreach (string value in MigrationLevel.EACC)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "BCC":
                        foreach (string value in MigrationLevel.EABCC)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "Message Header":
                        foreach (string value in MigrationLevel.EAMH)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                    case "Message Body":
                        foreach (string value in MigrationLevel.EAMB)
                        {
                            sheet1.Cells["F" + temp.ToString()].PutValue(value);
                            sheet1.Cells["AY" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BB" + temp.ToString()].PutValue("0-0-00");
                            sheet1.Cells["BG" + temp.ToString()].PutValue("SMTP");
                            sheet1.Cells["BH" + temp.ToString()].PutValue(value);
                            sheet1.Cells["BO" + temp.ToString()].PutValue("Unspecified");
                            sheet1.Cells["CD" + temp.ToString()].PutValue("Normal");
                            sheet1.Cells["CE" + temp.ToString()].PutValue("FALSE");
                            sheet1.Cells["CH" + temp.ToString()].PutValue("Normal");
                            temp++;
                        }
                        break;
                }
                column++;
            }
            workbook.Save(strsave, Aspose.Cells.SaveFormat.Csv);
        }
        /// <summary>
        /// Opens the format menu at the cursor's screen position; the three menu items do the
        /// actual saving.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);

        }

        /// <summary>
        /// Enables the five address-field boxes only while Email Items is checked; their ticks
        /// survive being disabled, and buttonExtract_Click ignores them in that state.
        /// </summary>
        private void checkBoxEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEmail.Checked)
            {
                checkBoxFrom.Enabled = true;
                checkBoxTo.Enabled = true;
                checkBoxCC.Enabled = true;
                checkBoxBCC.Enabled = true;
                checkBoxMB.Enabled = true;
            }
            else
            {
                checkBoxFrom.Enabled = false;
                checkBoxTo.Enabled = false;
                checkBoxCC.Enabled = false;
                checkBoxBCC.Enabled = false;
                checkBoxMB.Enabled = false;

            }
        }

        /// <summary>
        /// Refills the grid from the static list matching the chosen entry and updates the total;
        /// runs on user selection and when buttonExtract_Click selects index 0.
        /// </summary>
        private void comboBoxList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries are the fixed names added in buttonExtract_Click; the case labels must match
            // those strings exactly, or the grid is left empty.
            string type = comboBoxList.SelectedItem.ToString();
            // filling the grid data
            dataGridView1.Rows.Clear();
            switch (type)
            {
                case "All Email Address":
                    foreach (string from in MigrationLevel.EAFrom)
                    {
                        dataGridView1.Rows.Add(from);
                    }
                    foreach (string to in MigrationLevel.EATo)
                    {
                        dataGridView1.Rows.Add(to);
                    }
                    foreach (string cc in MigrationLevel.EACC)
                    {
                        dataGridView1.Rows.Add(cc);
                    }
                    foreach (string bcc in MigrationLevel.EABCC)
                    {
                        dataGridView1.Rows.Add(bcc);
                    }
                    foreach (string contact in MigrationLevel.EAContact)
                    {
                        dataGridView1.Rows.Add(contact);
                    }
                    foreach (string task in MigrationLevel.EATask)
                    {
                        dataGridView1.Rows.Add(task);
                    }
                    foreach (string calendar in MigrationLevel.EACalendar)
                    {
                        dataGridView1.Rows.Add(calendar);
                    }
                    foreach (string journal in MigrationLevel.EAJournal)
                    {
                        dataGridView1.Rows.Add(journal);
                    }
                    foreach (string mb in MigrationLevel.EAMB)
                    {
                        dataGridView1.Rows.Add(mb);
                    }
                    // Same nine-list sum as in buttonExtract_Click, so the total matches the rows
                    // just added.
                    labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count + MigrationLevel.EACalendar.Count + MigrationLevel.EATask.Count + MigrationLevel.EAJournal.Count + MigrationLevel.EABCC.Count + MigrationLevel.EACC.Count + MigrationLevel.EAFrom.Count + MigrationLevel.EATo.Count + MigrationLevel.EAMB.Count).ToString();
                    break;

                case "Contacts":
                    foreach (string contact in MigrationLevel.EAContact)
                    {
                        dataGridView1.Rows.Add(contact);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EAContact.Count.ToString();
                    break;

                case "Calendar":
                    foreach (string calendar in MigrationLevel.EACalendar)
                    {
                        dataGridView1.Rows.Add(calendar);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EACalendar.Count.ToString();
                    break;

                case "Tasks":
                    foreach (string task in MigrationLevel.EATask)
                    {
                        dataGridView1.Rows.Add(task);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EATask.Count.ToString();
                    break;

                case "Journal":
                    foreach (string journal in MigrationLevel.EAJournal)
                    {
                        dataGridView1.Rows.Add(journal);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EAJournal.Count.ToString();
                    break;

                case "To":
                    foreach (string to in MigrationLevel.EATo)
                    {
                        dataGridView1.Rows.Add(to);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EATo.Count.ToString();
                    break;

                case "From":
                    foreach (string from in MigrationLevel.EAFrom)
                    {
                        dataGridView1.Rows.Add(from);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EAFrom.Count.ToString();
                    break;

                case "CC":
                    foreach (string cc in MigrationLevel.EACC)
                    {
                        dataGridView1.Rows.Add(cc);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EACC.Count.ToString();
                    break;

                case "BCC":
                    foreach (string bcc in MigrationLevel.EABCC)
                    {
                        dataGridView1.Rows.Add(bcc);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EABCC.Count.ToString();
                    break;

                case "Message Header":
                    foreach (string mh in MigrationLevel.EAMH)
                    {
                        dataGridView1.Rows.Add(mh);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EAMH.Count.ToString();
                    break;
                case "Message Body":
                    foreach (string mb in MigrationLevel.EAMB)
                    {
                        dataGridView1.Rows.Add(mb);
                    }
                    labelcount.Text = "Total: " + MigrationLevel.EAMB.Count.ToString();
                    break;
            }
        }

        private void EmailAddressesSelected_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves as XLSX straight into the folder typed in the destination box, not the Extract_
        /// run path; the success message appears only if the save returned without throwing.
        /// </summary>
        private void xLSXFormatxlsxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save_email_addresses(textBoxDestination.Text, "xlsx");
            MessageBox.Show(this, "Extracted email addresses saved successfully.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (checkBoxOpenFolder.Checked)
            {
                // Process.Start on a folder path opens it in the shell; the existence check covers
                // a path edited or removed since the save.
                if (Directory.Exists(textBoxDestination.Text)) { Process.Start(textBoxDestination.Text); } else { MessageBox.Show(this, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information); }
               
            }
        }

        /// <summary>
        /// CSV with one column per source, using the same save-then-open flow as the XLSX item.
        /// </summary>
        private void cSVFormtcsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save_email_addresses(textBoxDestination.Text, "csv");
            MessageBox.Show(this, "Extracted email addresses saved successfully.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (checkBoxOpenFolder.Checked)
            {
                if (Directory.Exists(textBoxDestination.Text)) { Process.Start(textBoxDestination.Text); } else { MessageBox.Show(this, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information); }
               
            }
        }

        /// <summary>
        /// Contact-import CSV with sources stacked as rows, then the same message and open-folder
        /// step as the other two items.
        /// </summary>
        private void outlookNativeCSVcsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save_email_addressescsv(textBoxDestination.Text);
            MessageBox.Show(this, "Extracted email addresses saved successfully.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (checkBoxOpenFolder.Checked)
            {
                if (Directory.Exists(textBoxDestination.Text)) { Process.Start(textBoxDestination.Text); } else { MessageBox.Show(this, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information); }

            }
        }
    }
}
