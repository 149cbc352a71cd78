/*
 * Lets the user choose which Outlook item types and email fields to take addresses from, then
 * shows MigrationLevel modally and reads the address lists it keeps in static fields (EAFrom,
 * EATo, EACC and the rest). Every extract path follows the same order: it clears the static flags
 * on MigrationLevel and on this class, copies the check boxes into them, and publishes an Extract_
 * folder path through MainFormCustom.m_MainPath before showing the dialog. In list mode the lists
 * then fill a combo box and a grid, and Save as writes them to a timestamped .xlsx, a plain CSV or
 * a CSV with Outlook contact column headers in the destination folder. Ticking the omit-structure
 * box turns the main button into a format menu, which stores MigrationLevel.m_SaveFormat before
 * running the same steps. The header panel also serves as a drag handle that stops short of the
 * taskbar.
 */
using System;
using System.IO;
using System.Linq;
using Aspose.Email;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Aspose.Cells;

namespace BelsaNor
{
    public partial class ExtractEmailAddresses : Form
    {
        #region Variables
        /// <summary>
        /// Copied from checkBoxOpenFolder by every extract handler and read by the three save
        /// handlers, which open the destination folder only when it is true. Because it is static
        /// and set only at extraction time, the value from the last extraction applies to every
        /// later save, even if the box has been toggled since.
        /// </summary>
        public static Boolean m_BoolFolderOpen;        // To check if open folder box is on
        /// <summary>
        /// Set from checkBoxOmitStructure by each extract handler before MigrationLevel is shown;
        /// once the dialog returns, a true value skips filling the combo box and the grid, so
        /// nothing is listed for that run.
        /// </summary>
        public static Boolean m_BoolOmitStructure;     // To check if omit structure box is on
        /// <summary>
        /// Set from checkBoxSkipFolder, whose Checked value is read whether or not the box is
        /// enabled, so a tick left on the disabled box still sets this flag.
        /// </summary>
        public static Boolean m_BoolEmptyFolder;       // To check if omit empty folder box is on
        /// <summary>
        /// True between a MouseDown and a MouseUp on the header panel; MouseMove moves the form
        /// only while it is set.
        /// </summary>
        private bool m_mouseDown;
        /// <summary>
        /// Point where the mouse was pressed, in the header panel's own coordinates. It is not
        /// updated while dragging, so the same spot of the header stays under the cursor for the
        /// whole drag.
        /// </summary>
        private Point m_lastLocation;
        /// <summary>
        /// Edge of the primary screen that holds the taskbar, as worked out by GetTaskBarLocation
        /// from the gap between the screen's bounds and its working area.
        /// </summary>
        private enum TaskBarLocation { TOP, BOTTOM, LEFT, RIGHT };

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Builds the designer controls first and then fixes the window style, so these settings
        /// win over whatever InitializeComponent left: the form gets a fixed border and no caption
        /// buttons, and closing from the header goes through buttonCross.
        /// </summary>
        public ExtractEmailAddresses()
        {
            InitializeComponent();

            // The designer sets no border style, which leaves the default sizable border;
            // FixedSingle stops the window from being resized by dragging its edges.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // InitializeComponent sets this too; with it false there is no system close, minimize
            // or maximize button in the caption.
            ControlBox = false;
            m_mouseDown = false;

        }
        #endregion Constructor

        #region Events

        // To minimize the form 
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        // To close the form
        private void buttonCross_Click(object sender, EventArgs e)
        {
            // Disposing the form destroys its window and its controls, and the designer's Dispose
            // override also disposes the components container, so the form leaves the screen and
            // cannot be shown again.
            Dispose();
        }

        /// <summary>
        /// Works out the taskbar edge by comparing the primary screen's working area with its full
        /// bounds. A full-width working area means the reserved strip is horizontal: TOP if the
        /// area starts below y = 0, otherwise BOTTOM. A narrower area means a vertical strip: LEFT
        /// if the area starts right of x = 0, otherwise RIGHT. On a 1920x1080 screen with a
        /// 40-pixel bar at the top, WorkingArea is (0, 40, 1920, 1040), so the widths match and Top
        /// is 40, giving TOP.
        /// </summary>
        private TaskBarLocation GetTaskBarLocation()
        {
            // BOTTOM is the fallback: a working area equal to the full bounds, as when no strip is
            // reserved, passes the width test, fails the Top test and ends here as BOTTOM.
            TaskBarLocation TaskBarPos = TaskBarLocation.BOTTOM;

            // Equal widths mean nothing is taken from the sides, so any reserved strip must lie
            // above or below the working area.
            if (Screen.PrimaryScreen.WorkingArea.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                if (Screen.PrimaryScreen.WorkingArea.Top > 0)
                {
                    TaskBarPos = TaskBarLocation.TOP;
                }
            }
            else
            {
                // A bar on the left pushes the working area's left edge to the right; a 60-pixel
                // bar gives Left = 60.
                if (Screen.PrimaryScreen.WorkingArea.Left > 0)
                {
                    TaskBarPos = TaskBarLocation.LEFT;
                }
                else
                {
                    // Any narrower working area whose left edge is still at 0 is taken to have the
                    // bar on the right.
                    TaskBarPos = TaskBarLocation.RIGHT;
                }
            }
            return TaskBarPos;
        }

        /// <summary>
        /// Moves the form by the cursor's displacement from the grab point: new X = Location.X -
        /// m_lastLocation.X + e.X, and the same for Y. With the form at (100, 200), a grab at (50,
        /// 10) and the mouse now at (70, 15) in header coordinates, the form moves to (120, 205).
        /// Each branch first compares a rough screen position of the cursor, the form location plus
        /// e, with the taskbar's inner edge, and skips the move once the cursor comes within 10
        /// pixels of that edge or goes past it.
        /// </summary>
        private void panelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            // Any exception during a move is discarded without a message, and the form stays where
            // it was for that mouse event.
            try
            {

                // Mouse moves without a press are ignored, so hovering over the header never moves
                // the window.
                if (m_mouseDown)
                {
                    // The taskbar edge is looked up again on every move event rather than once per
                    // drag.
                    TaskBarLocation tb = GetTaskBarLocation();
                    if (tb == TaskBarLocation.TOP)
                    {
                        // For a top or bottom bar this difference is the bar's height, e.g. 1080 -
                        // 1040 = 40.
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                        // With a 40-pixel top bar the form follows only while Location.Y + e.Y is
                        // above 50. When the test fails nothing is changed, and because
                        // m_lastLocation is left alone the drag picks up from the same grab point
                        // once the cursor comes back into range.
                        if ((this.Location.Y + e.Y) > (decreaseDesktopSize + 10))
                            Location = new Point((Location.X - m_lastLocation.X) + e.X, (Location.Y - m_lastLocation.Y) + e.Y);
                    }
                    else if (tb == TaskBarLocation.BOTTOM)
                    {
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                        // On a 1080-pixel screen with a 40-pixel bottom bar the cursor must stay
                        // above 1080 - 50 = 1030 for the form to follow.
                        if ((this.Location.Y + e.Y) < (Screen.PrimaryScreen.Bounds.Height - (decreaseDesktopSize + 10)))
                            Location = new Point(Location.X - m_lastLocation.X + e.X, Location.Y - m_lastLocation.Y + e.Y);
                    }
                    else if (tb == TaskBarLocation.LEFT)
                    {
                        // For a left or right bar the width difference is the bar's width, e.g.
                        // 1920 - 1860 = 60.
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;
                        // With a 60-pixel left bar the form follows only while Location.X + e.X is
                        // above 70.
                        if ((this.Location.X + e.X > (decreaseDesktopSize + 10)))
                            Location = new Point((Location.X - m_lastLocation.X) + e.X, (Location.Y - m_lastLocation.Y) + e.Y);
                    }
                    else if (tb == TaskBarLocation.RIGHT)
                    {
                        int decreaseDesktopSize = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;
                        // On a 1920-pixel screen with a 60-pixel right bar the cursor must stay
                        // left of 1920 - 70 = 1850.
                        if ((this.Location.X + e.X) < (Screen.PrimaryScreen.Bounds.Width - (decreaseDesktopSize + 10)))
                            Location = new Point((Location.X - m_lastLocation.X) + e.X, (Location.Y - m_lastLocation.Y) + e.Y);
                    }
                }
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Ends the drag; later moves over the header are ignored until the next MouseDown sets the
        /// flag again.
        /// </summary>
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
        /// Records the grab point used by panelHeader_MouseMove. m_mouseDown stays true until
        /// panelHeader_MouseUp clears it, and only while it is true does a mouse move drag the
        /// form.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_mouseDown = true;
                // e.Location is relative to panelHeader, so it is the offset of the grab point
                // inside the header; MouseMove subtracts it so that this point stays under the
                // cursor.
                m_lastLocation = e.Location;

                // Puts back the default arrow if the cursor was showing the four-way move shape
                // when the drag began.
                if (this.Cursor == Cursors.SizeAll)
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception)
            {
            }

        }

        // To save an extracted email addresses in the form of excel file in xlsx format
        private static void save_email_addresses(String folder, String type)
        {
            // Writes the selected address lists to one worksheet, one column per source, and saves
            // it in the given folder as .csv when type is "csv" and as .xlsx for any other value.
            // The folder is rebuilt first from its backslash-separated parts with each part
            // trimmed, so " C:\ Out " becomes "C:\Out". The file name carries a timestamp, so each
            // save makes a new file rather than overwriting an earlier one unless both fall in the
            // same second.
            string[] parts = folder.Split('\\');
            // Starts as null so that the first part is taken as it is, with no separator in front
            // of it.
            string mainpath = null;
            foreach (string part in parts)
            {
                if (mainpath == null)
                {
                    mainpath = part.Trim();
                }
                else
                {
                    mainpath = mainpath + @"\" + part.Trim();
                }
            }
            // The order of these checks fixes the column order: From, To, CC, BCC, Contacts,
            // Calendar, Tasks, Journal, Message Header, Message Body. The flags are static and
            // were last set by an extract handler, so the check boxes' current ticks are not
            // consulted here.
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
            // Cells are addressed by strings such as "A1", so the column is kept as a char and
            // moved one letter forward for each source.
            Char column = 'A';
            // A new Aspose.Cells workbook comes with one default worksheet; only Worksheets[0] is
            // filled, so both the .csv and the .xlsx hold a single sheet.
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            int n = 1;
            // Each selected source gets its own column, taking the next letter in sources order. Its
            // name goes in row 1 and its addresses go from row 2 down, because n restarts at 2 for
            // every column. If only From, CC and Contacts are selected, they fill A, B and C. Only
            // single letters are produced, which covers the ten possible sources.
            foreach (var item in sources)
            {
                // Each branch writes its source name in row 1 of the current column and one
                // address per row beneath it; an empty list leaves only the header. With 3
                // Contacts addresses in column C, cells C2 to C4 are filled.
                if (item == "Contacts")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("Contacts");
                    foreach (string s in MigrationLevel.EAContact)
                    {
                        // The empty string forces string concatenation: char plus int alone would
                        // add numerically, so 'A' + 2 would give 67 instead of "A2".
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "Calendar")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("Calendar");
                    foreach (string s in MigrationLevel.EACalendar)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "Tasks")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("Tasks");
                    foreach (string s in MigrationLevel.EATask)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "Journal")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("Journal");
                    foreach (string s in MigrationLevel.EAJournal)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "To")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("To");
                    foreach (string s in MigrationLevel.EATo)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "From")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("From");
                    foreach (string s in MigrationLevel.EAFrom)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "CC")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("CC");
                    foreach (string s in MigrationLevel.EACC)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "BCC")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("BCC");
                    foreach (string s in MigrationLevel.EABCC)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "Message Header")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("Message Header");
                    foreach (string s in MigrationLevel.EAMH)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                if (item == "Message Body")
                {
                    n = 2;
                    sheet.Cells[column + "1"].PutValue("Message Body");
                    foreach (string s in MigrationLevel.EAMB)
                    {
                        sheet.Cells[column + "" + n].PutValue(s);
                        n++;
                    }
                }
                // The letter advances once per sources entry, outside the if blocks, and each entry
                // matches exactly one block, so every selected source takes exactly one column.
                column++;
            }
            // A csv save writes the same sheet as text and returns here, so the .xlsx code below
            // runs only for other type values.
            if (type == "csv")
            {
                // The stamp is day-month-year, then hours, minutes and seconds, 19 characters in
                // all. Hours use the 24-hour clock. Two saves to the same folder within the same
                // second get the same name.
                var stamp = DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
                // The file goes straight into the cleaned destination folder, not into the
                // Extract_ subfolder that the extract handlers publish.
                var csvPath = mainpath + @"\Email_Addresses_" + stamp + ".csv";

                // The fixed tail is 40 characters: 17 for the separator and Email_Addresses_, 19
                // for the stamp and 4 for .csv. A folder name of 220 characters or more therefore
                // takes the path past 259 and it gets the prefix.
                if (csvPath.Length > 259)
                {
                    // The prefix is added only once; a folder already given in extended-length
                    // form keeps its own prefix.
                    if (!csvPath.Contains(@"\\?\"))
                    {
                        // \\?\ is the Windows extended-length path prefix, which lets file APIs
                        // accept paths longer than the 260-character MAX_PATH limit.
                        csvPath = "\\\\?\\" + csvPath;
                    }
                }

                // Saving as Csv writes the worksheet's cell grid as comma-separated text, one line
                // per row, so the header row and each row of addresses keep their column
                // positions.
                workbook.Save(csvPath, SaveFormat.Csv);
                return;
            }
            // The .xlsx branch uses the same 24-hour stamp and naming as the csv branch; only the
            // extension differs.
            var date = DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
            var path = mainpath + @"\Email_Addresses_" + date + ".xlsx";

            // The tail here is 41 characters because .xlsx is one character longer, so a folder
            // name of 219 characters or more triggers the prefix.
            if (path.Length > 259)
            {
                if (!path.Contains(@"\\?\"))
                {
                    path = "\\\\?\\" + path;
                }
            }

            workbook.Save(path, SaveFormat.Xlsx);
        }
        //csv file 
        private static void save_email_addressescsv(String folder)
        {
            // Writes every selected address to a single CSV whose first row holds the contact
            // column headers listed below. Each address becomes one row, with the address in
            // column F, the same text again in BH, and the same fixed values in seven other
            // columns. The folder is cleaned and the timestamped path built the same way as in
            // save_email_addresses, but the sheet layout is entirely different.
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
                    mainpath = mainpath + @"\" + part.Trim();
                }
            }
            // The file stamp uses the 24-hour clock, as in save_email_addresses, so it does not
            // match the 12-hour stamp used for the Extract_ folder name.
            var date = DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
            var path = mainpath + @"\Email_Addresses_" + date + ".csv";

            // The path is built before the sheet here, with the same 40-character tail as the
            // other csv save, so a folder name of 220 characters or more gets the extended-length
            // prefix.
            if (path.Length > 259)
            {
                if (!path.Contains(@"\\?\"))
                {
                    path = "\\\\?\\" + path;
                }
            }

            // Same flags and order as in save_email_addresses, but here the order decides which
            // rows each source gets rather than which column.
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

            /*Outlook native format*/
            {
                // Header row in the order it is written to row 1. There are 92 names, indexes 0 to
                // 91, which span columns A to CN. The data loop below writes to fixed letters, so
                // inserting or removing a name here shifts every later header away from the values
                // written under it.
                List<string> list_col = new List<string>();
                list_col.Add("Title");
                list_col.Add("First Name");
                list_col.Add("Middle Name");
                list_col.Add("Last Name");
                list_col.Add("Suffix");
                // Index 5, so this header lands in column F, where every address is written.
                list_col.Add("E-mail Address");
                list_col.Add("Company");
                list_col.Add("Department");
                list_col.Add("Job Title");
                list_col.Add("Business Street");
                list_col.Add("Business Street 2");
                list_col.Add("Business Street 3");
                list_col.Add("Business City");
                list_col.Add("Business State");
                list_col.Add("Business Postal Code");
                list_col.Add("Business Country/Region");
                list_col.Add("Home Street");
                list_col.Add("Home Street 2");
                list_col.Add("Home Street 3");
                list_col.Add("Home City");
                list_col.Add("Home State");
                list_col.Add("Home Postal Code");
                list_col.Add("Home Country/Region");
                list_col.Add("Other Street");
                list_col.Add("Other Street 2");
                list_col.Add("Other Street 3");
                list_col.Add("Other City");
                list_col.Add("Other State");
                list_col.Add("Other Postal Code");
                list_col.Add("Other Country/Region");
                list_col.Add("Assistant's Phone");
                list_col.Add("Business Fax");
                list_col.Add("Business Phone");
                list_col.Add("Business Phone 2");
                list_col.Add("Callback");
                list_col.Add("Car Phone");
                list_col.Add("Company Main Phone");
                list_col.Add("Home Fax");
                list_col.Add("Home Phone");
                list_col.Add("Home Phone 2");
                list_col.Add("ISDN");
                list_col.Add("Mobile Phone");
                list_col.Add("Other Fax");
                list_col.Add("Other Phone");
                list_col.Add("Pager");
                list_col.Add("Primary Phone");
                list_col.Add("Radio Phone");
                list_col.Add("TTY/TDD Phone");
                list_col.Add("Telex");
                list_col.Add("Account");
                list_col.Add("Anniversary");
                list_col.Add("Assistant's Name");
                list_col.Add("Billing Information");
                // Index 53, giving B + 'B' = BB, the column that gets the fixed Birthday value.
                list_col.Add("Birthday");
                list_col.Add("Business Address PO Box");
                list_col.Add("Categories");
                list_col.Add("Children");
                list_col.Add("Directory Server");
                // Index 58, column BG, which is filled with SMTP for every row.
                list_col.Add("E-mail Type");
                // Index 59, column BH, which gets a second copy of each address.
                list_col.Add("E-mail Display Name");
                list_col.Add("E-mail 2 Address");
                list_col.Add("E-mail 2 Type");
                list_col.Add("E-mail 2 Display Name");
                list_col.Add("E-mail 3 Address");
                list_col.Add("E-mail 3 Type");
                list_col.Add("E-mail 3 Display Name");
                // Index 66, column BO.
                list_col.Add("Gender");
                list_col.Add("Government ID Number");
                list_col.Add("Hobby");
                list_col.Add("Home Address PO Box");
                list_col.Add("Initials");
                list_col.Add("Internet Free Busy");
                list_col.Add("Keywords");
                list_col.Add("Language");
                list_col.Add("Location");
                list_col.Add("Manager's Name");
                list_col.Add("Mileage");
                list_col.Add("Notes");
                list_col.Add("Office Location");
                list_col.Add("Organizational ID Number");
                list_col.Add("Other Address PO Box");
                // Index 81, giving C + 'D' = CD.
                list_col.Add("Priority");
                // Index 82, column CE.
                list_col.Add("Private");
                list_col.Add("Profession");
                list_col.Add("Referred By");
                // Index 85, column CH.
                list_col.Add("Sensitivity");
                list_col.Add("Spouse");
                list_col.Add("User 1");
                list_col.Add("User 2");
                list_col.Add("User 3");
                list_col.Add("User 4");
                list_col.Add("Web Page");

                // After the first 26 headers, column serves as the second letter of the column
                // name.
                Char column = 'A';
                Workbook workbook = new Workbook();
                Worksheet sheet = workbook.Worksheets[0];
                // count is the header's index; it picks the letter prefix and marks the points
                // where the letter must go back to A.
                var count = 0;
                foreach (var item in list_col)
                {
                    // Indexes 0 to 25 take single letters A to Z.
                    if (count < 26)
                    {
                        sheet.Cells[column + "1"].PutValue(item);
                    }
                    if (count > 25 && count < 52)
                    {
                        // The second letter here is the index minus 26, because column went
                        // back to 'A' when count reached 26. For example, index 50, "Anniversary",
                        // gives "A" + 'Y' = AY.
                        sheet.Cells["A" + column + "1"].PutValue(item);
                    }
                    // Indexes 52 to 77 get a B prefix; index 59, E-mail Display Name, gives B +
                    // 'H' = BH.
                    if (count > 51 && count<78)
                    {
                        sheet.Cells["B" + column + "1"].PutValue(item);
                    }
                    // Every index from 78 up gets a C prefix; the last header, Web Page at index
                    // 91, gives C + 'N' = CN. A list longer than 104 names would push the second
                    // letter past Z.
                    if (count > 77)
                    {
                        sheet.Cells["C" + column + "1"].PutValue(item);
                    }
                    // The letter moves on before the resets below, so on reaching 26, 52 and 78 it
                    // is pulled back from '[', the character after 'Z', to 'A'.
                    column++;
                    count++;
                    if (count == 26)
                    {
                        column = 'A';
                    }
                    if (count == 52)
                    {
                        column = 'A';
                    }
                    if (count == 78)
                    {
                        column = 'A';
                    }
                }

                // Unlike the spreadsheet export, n starts at 2 once and is never reset, so each
                // selected source is appended below the previous one in a single contact list.
                // With 3 From addresses and 2 CC addresses, From fills rows 2 to 4 and CC fills
                // rows 5 and 6. Row 1 holds the headers, and the sources list sets the order.
                var n = 2;
                foreach (var item in sources)
                {
                    // Each address gets one row: F and BH hold the address, and seven other
                    // columns get the same fixed values for every row. Nothing removes duplicates,
                    // so an address found in both From and To is written twice.
                    if (item == "Contacts")
                    {
                        foreach (string s in MigrationLevel.EAContact)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "Calendar")
                    {
                        foreach (string s in MigrationLevel.EACalendar)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "Tasks")
                    {
                        foreach (string s in MigrationLevel.EATask)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "Journal")
                    {
                        foreach (string s in MigrationLevel.EAJournal)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "To")
                    {
                        foreach (string s in MigrationLevel.EATo)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    // From is first in the sources list, so when it is selected its addresses take
                    // the rows right after the header, even though this branch is tested sixth.
                    if (item == "From")
                    {
                        foreach (string s in MigrationLevel.EAFrom)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "CC")
                    {
                        foreach (string s in MigrationLevel.EACC)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "BCC")
                    {
                        foreach (string s in MigrationLevel.EABCC)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "Message Header")
                    {
                        foreach (string s in MigrationLevel.EAMH)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    if (item == "Message Body")
                    {
                        foreach (string s in MigrationLevel.EAMB)
                        {
                            sheet.Cells["F" + n].PutValue(s);
                            sheet.Cells["AY" + n].PutValue("0-0-00");       //Anniversary
                            sheet.Cells["BB" + n].PutValue("0-0-00");       //Birthday
                            sheet.Cells["BG" + n].PutValue("SMTP");         //EmailType
                            sheet.Cells["BH" + n].PutValue(s);              //EmailDisplayName
                            sheet.Cells["BO" + n].PutValue("Unspecified");  //Gender
                            sheet.Cells["CD" + n].PutValue("Normal");       //Priority
                            sheet.Cells["CE" + n].PutValue("FALSE");        //Private
                            sheet.Cells["CH" + n].PutValue("Normal");       //Sensitivity
                            n++;
                        }
                    }
                    column++;
                }
                // Only a CSV is written. The path was fixed before the sheet was built, so its
                // stamp marks the start of the save.
                workbook.Save(path, SaveFormat.Csv);
            }
        }
        // To choose the destination folder
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked: cancelling still copies SelectedPath, which keeps
            // the folder chosen last, or stays empty if none was chosen.
            folderBrowserDialog1.ShowDialog();
            textBoxDestination.Text = folderBrowserDialog1.SelectedPath;
        }

        // To extract email addresses
        private void buttonExtract_Click(object sender, EventArgs e)
        {
            // Two modes share this button. While checkBoxOmitStructure is ticked its text is the
            // Extract as literal, and a click only opens the format menu, whose items run the
            // extraction. Otherwise a click extracts and lists the results here. The comparison is
            // exact, leading spaces included.
            if (buttonExtract.Text == "      Extract as")
            {
                // Opens the format menu at the cursor; its items are toolStripMenuItem1, 2 and 3,
                // for .xlsx, .csv and the Outlook-column CSV.
                contextMenuStrip2.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
            else
            {
                // Every flag is cleared first so nothing carries over from a previous run; each
                // one is set again below only if its box is ticked.
                m_BoolFolderOpen = false;
                m_BoolOmitStructure = false;
                m_BoolEmptyFolder = false;
                MigrationLevel.m_BoolContact = false;
                MigrationLevel.m_BoolCalendar = false;
                MigrationLevel.m_BoolTask = false;
                MigrationLevel.m_BoolTo = false;
                MigrationLevel.m_BoolCC = false;
                MigrationLevel.m_BoolBCC = false;
                MigrationLevel.m_BoolFrom = false;
                MigrationLevel.m_BoolBody = false;
                MigrationLevel.m_BoolMH = false;
                MigrationLevel.m_BoolMail = false;
                MigrationLevel.m_BoolJournal = false;
                MigrationLevel.m_BoolStop = false;

                // The combo box is emptied before validation, so a run rejected below still loses
                // the previous listing's entries, while the grid keeps its old rows until the next
                // fill.
                comboBoxList.Items.Clear();

                /*Criteria Check*/
                if (!checkBoxEmail.Checked && !checkBoxContact.Checked && !checkBoxCalendar.Checked && !checkBoxTask.Checked && !checkBoxJournal.Checked)
                {
                    // Only the five item-type boxes count here; ticking Email Items with none of
                    // From, To, CC, BCC or Message Body passes this check but sets no email flag.
                    MessageBox.Show(this, "Please check atleast one item type to Extract", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The field boxes count only under Email Items, which matches
                // checkBoxEmail_CheckedChanged disabling them when it is cleared; a tick left on a
                // disabled field box is ignored.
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
                // The open-folder, omit-structure and skip-empty choices go into this form's
                // static fields, where the save handlers and the code after the dialog read them.
                if (checkBoxOpenFolder.Checked)
                {
                    m_BoolFolderOpen = true;
                }
                if (checkBoxOmitStructure.Checked)
                {
                    m_BoolOmitStructure = true;
                }
                // checkBoxSkipFolder keeps its tick while disabled, and only Checked is read, so
                // an earlier tick still sets m_BoolEmptyFolder after omit-structure has been
                // cleared.
                if (checkBoxSkipFolder.Checked)
                {
                    m_BoolEmptyFolder = true;
                }
                // An empty destination falls through to the else branch at the end; a non-empty
                // one must name an existing folder, or the run stops here with the same message.
                if (!textBoxDestination.Text.Equals(""))
                {
                    if (!Directory.Exists(textBoxDestination.Text))
                    {
                        MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // hh is the 12-hour clock with no AM/PM marker, so a run at 13:05:09 gets
                    // 01-05-09 in the time part. This differs from the 24-hour stamps the save
                    // methods use for file names.
                    var date = DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");
                    var path = "Extract_" + date;
                    // The run's output path, the destination plus Extract_ and the stamp, is
                    // published through MainFormCustom.m_MainPath before the dialog opens; this
                    // form does not create that folder itself.
                    MainFormCustom.m_MainPath = textBoxDestination.Text + @"\" + path;

                    // ShowDialog blocks until the dialog closes, and the dialog is disposed right
                    // after, so the flags and address lists read below are whatever MigrationLevel
                    // left in its static fields.
                    MigrationLevel ml = new MigrationLevel();
                    ml.ShowDialog();
                    ml.Dispose();

                    // With omit-structure set, nothing is listed and the results controls stay
                    // disabled.
                    if (!m_BoolOmitStructure)
                    {

                        // The combined entry always comes first, so the list is never empty and
                        // index 0 below always selects it.
                        comboBoxList.Items.Add("All Email Address");
                        // Entries follow a different order from the save methods' columns:
                        // Contacts, Message Body, Message Header, From, To, Tasks, Calendar, BCC,
                        // CC, Journal. The flags are read after the dialog has returned.
                        if (MigrationLevel.m_BoolContact)
                        {
                            comboBoxList.Items.Add("Contacts");
                        }
                        if (MigrationLevel.m_BoolBody)
                        {
                            comboBoxList.Items.Add("Message Body");
                        }
                        if (MigrationLevel.m_BoolMH)
                        {
                            comboBoxList.Items.Add("Message Header");
                        }
                        if (MigrationLevel.m_BoolFrom)
                        {
                            comboBoxList.Items.Add("From");
                        }
                        if (MigrationLevel.m_BoolTo)
                        {
                            comboBoxList.Items.Add("To");
                        }
                        if (MigrationLevel.m_BoolTask)
                        {
                            comboBoxList.Items.Add("Tasks");
                        }
                        if (MigrationLevel.m_BoolCalendar)
                        {
                            comboBoxList.Items.Add("Calendar");
                        }
                        if (MigrationLevel.m_BoolBCC)
                        {
                            comboBoxList.Items.Add("BCC");
                        }
                        if (MigrationLevel.m_BoolCC)
                        {
                            comboBoxList.Items.Add("CC");
                        }
                        if (MigrationLevel.m_BoolJournal)
                        {
                            comboBoxList.Items.Add("Journal");
                        }
                        // Changing the index from -1 raises SelectedIndexChanged, so
                        // comboBoxList_SelectedIndexChanged fills the grid here as well; the
                        // switch below then clears the grid and refills it with the same rows.
                        comboBoxList.SelectedIndex = 0;
                        labelAdFound.Enabled = true;
                        comboBoxList.Enabled = true;
                        dataGridView1.Enabled = true;
                        buttonSave.Enabled = true;
                        // Only this handler turns the count label on; the format-menu handlers
                        // leave its enabled state as they found it.
                        labelcount.Enabled = true;
                        // str is always All Email Address at this point, because that entry is at
                        // index 0.
                        string str = comboBoxList.SelectedItem.ToString();
                        // Clearing first keeps rows from an earlier listing out of this one.
                        dataGridView1.Rows.Clear();
                        switch (str)
                        {
                            // Nine lists are shown in the order From, To, CC, BCC, Contacts,
                            // Tasks, Calendar, Journal, Message Body; Message Header addresses are
                            // neither shown nor counted under this entry. With 3 From, 2 To and 1
                            // Contacts address the grid gets 6 rows and the label reads Total: 6.
                            // An address found in several lists appears once for each list.
                            case "All Email Address":
                                foreach (string s in MigrationLevel.EAFrom)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EATo)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EACC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EABCC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EAContact)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EATask)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EACalendar)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EAJournal)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                foreach (string s in MigrationLevel.EAMB)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                // The sum uses the same nine lists as the rows just added, so the
                                // label matches the grid's row count.
                                labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count + MigrationLevel.EACalendar.Count + MigrationLevel.EATask.Count + MigrationLevel.EAJournal.Count + MigrationLevel.EABCC.Count + MigrationLevel.EACC.Count + MigrationLevel.EAFrom.Count + MigrationLevel.EATo.Count + MigrationLevel.EAMB.Count);
                                break;
                            // Each single-source entry shows one list and sets the label to that
                            // list's Count.
                            case "Contacts":
                                foreach (string s in MigrationLevel.EAContact)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count);
                                break;
                            case "Calendar":
                                foreach (string s in MigrationLevel.EACalendar)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACalendar.Count);
                                break;
                            case "Tasks":
                                foreach (string s in MigrationLevel.EATask)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATask.Count);
                                break;
                            case "To":
                                foreach (string s in MigrationLevel.EATo)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATo.Count);
                                break;
                            case "From":
                                foreach (string s in MigrationLevel.EAFrom)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAFrom.Count);
                                break;
                            case "CC":
                                foreach (string s in MigrationLevel.EACC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACC.Count);
                                break;
                            case "BCC":
                                foreach (string s in MigrationLevel.EABCC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EABCC.Count);
                                break;
                            case "Message Header":
                                foreach (string s in MigrationLevel.EAMH)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMH.Count);
                                break;
                            case "Message Body":
                                foreach (string s in MigrationLevel.EAMB)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMB.Count);
                                break;
                            case "Journal":
                                foreach (string s in MigrationLevel.EAJournal)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAJournal.Count);
                                break;
                        }
                    }
                }
                else
                {
                    // Reached when the destination box is empty. The flags set above are not
                    // cleared, so they stay in force until the next run.
                    MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        // To save extracted email addresses
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Shows the format menu at the cursor. Its three items call the save methods, which
            // read the static flags and lists from the last extraction rather than the grid.
            contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
        }

        // To check omit structure checkbox if checked enable skip empty folders label and skip empty folder checkbox 
        // Else disable them
        private void checkBoxOmitStructure_CheckedChanged(object sender, EventArgs e)
        {
            // Checking switches the form into extract-only mode: the results controls are disabled
            // and the main button gets the text that buttonExtract_Click tests for. Unchecking
            // restores the List text and disables skip-empty, but leaves the results controls
            // disabled until a later listing turns them on.
            if (checkBoxOmitStructure.Checked)
            {
                labelSkipFolder.Enabled = true;
                checkBoxSkipFolder.Enabled = true;
                labelAdFound.Enabled = false;
                comboBoxList.Enabled = false;
                dataGridView1.Enabled = false;
                buttonSave.Enabled = false;
                labelcount.Enabled = false;
                // Must stay identical to the literal compared in buttonExtract_Click, six leading
                // spaces included, or a click would take the direct extraction path instead of
                // opening the format menu.
                buttonExtract.Text = "      Extract as";
            }
            else
            {
                labelSkipFolder.Enabled = false;
                checkBoxSkipFolder.Enabled = false;
                // Six leading spaces, one fewer than the designer's starting text;
                // buttonExtract_Click treats any text other than the Extract as literal the same
                // way.
                buttonExtract.Text = "      List";
            }
        }

        /// <summary>
        /// The field boxes are usable only while Email Items is ticked. The extract handlers also
        /// read them only in that case, so their ticks survive being disabled and count again once
        /// Email Items is ticked again.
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
        /// Refills the grid for the chosen entry. All Email Address shows nine lists one after
        /// another, every list except Message Header, and any other entry shows only its own list;
        /// the count label is set to the number of rows added. It runs when the user picks an
        /// entry, and also when the extract handlers set SelectedIndex to 0.
        /// </summary>
        private void comboBoxList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries are the plain strings added by the extract handlers, so their text selects
            // the case below; text with no matching case would leave the grid empty and the count
            // unchanged.
            string str = comboBoxList.SelectedItem.ToString();
            dataGridView1.Rows.Clear();
            switch (str)
            {
                case "All Email Address":
                    foreach (string s in MigrationLevel.EAFrom)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EATo)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EACC)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EABCC)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EAContact)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EATask)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EACalendar)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EAJournal)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    foreach (string s in MigrationLevel.EAMB)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    // Sum of nine Count values, leaving out Message Header as the rows above do.
                    labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count + MigrationLevel.EACalendar.Count + MigrationLevel.EATask.Count + MigrationLevel.EAJournal.Count + MigrationLevel.EABCC.Count + MigrationLevel.EACC.Count + MigrationLevel.EAFrom.Count + MigrationLevel.EATo.Count + MigrationLevel.EAMB.Count);
                    break;
                case "Contacts":
                    foreach (string s in MigrationLevel.EAContact)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count);
                    break;
                case "Calendar":
                    foreach (string s in MigrationLevel.EACalendar)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EACalendar.Count);
                    break;
                case "Tasks":
                    foreach (string s in MigrationLevel.EATask)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EATask.Count);
                    break;
                case "To":
                    foreach (string s in MigrationLevel.EATo)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EATo.Count);
                    break;
                case "From":
                    foreach (string s in MigrationLevel.EAFrom)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EAFrom.Count);
                    break;
                case "CC":
                    foreach (string s in MigrationLevel.EACC)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EACC.Count);
                    break;
                case "BCC":
                    foreach (string s in MigrationLevel.EABCC)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EABCC.Count);
                    break;
                case "Message Header":
                    foreach (string s in MigrationLevel.EAMH)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EAMH.Count);
                    break;
                case "Message Body":
                    foreach (string s in MigrationLevel.EAMB)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EAMB.Count);
                    break;
                case "Journal":
                    foreach (string s in MigrationLevel.EAJournal)
                    {
                        dataGridView1.Rows.Add(s);
                    }
                    labelcount.Text = "Total: " + (MigrationLevel.EAJournal.Count);
                    break;
            }
        }
        #endregion Events

        private void checkBoxTask_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the last extraction's lists as a timestamped .xlsx directly in the destination
        /// folder, reports success, and opens the folder if the open-folder flag was set when that
        /// extraction ran. Any exception, including a failed save, is shown in a message box in
        /// place of the success message, and the folder is not opened.
        /// </summary>
        private void xLSXFormatxlsxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the text box's current value, so editing the destination after extracting
                // changes where the file goes.
                save_email_addresses(textBoxDestination.Text, "xlsx");
                MessageBox.Show(this, "Extracted email addresses saved successfully.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (m_BoolFolderOpen)
                {
                    if (Directory.Exists(textBoxDestination.Text))
                    {
                        // Process.Start on a folder path hands it to the Windows shell, which
                        // opens it in a file window.
                        System.Diagnostics.Process.Start(textBoxDestination.Text);
                    }
                    else
                    {
                        // Reached only when the destination folder is not found after the save
                        // returned; the message replaces opening the folder.
                        MessageBox.Show(this, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same steps as the .xlsx handler, but passes "csv", so save_email_addresses writes the
        /// one-sheet CSV and returns early.
        /// </summary>
        private void cSVFormtcsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                save_email_addresses(textBoxDestination.Text, "csv");
                MessageBox.Show(this, "Extracted email addresses saved successfully.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (m_BoolFolderOpen)
                {
                    if (Directory.Exists(textBoxDestination.Text))
                    {
                        System.Diagnostics.Process.Start(textBoxDestination.Text);
                    }
                    else
                    {
                        MessageBox.Show(this, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void ExtractEmailAddresses_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Extract-as path for .xlsx. It stores the format in MigrationLevel.m_SaveFormat, then
        /// repeats buttonExtract_Click's flag reset, validation, output-path setup and modal
        /// dialog, all inside a try that turns any exception into a message box. Its listing block
        /// has no All Email Address entry and leaves the count label's enabled state alone.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                m_BoolFolderOpen = false;
                m_BoolOmitStructure = false;
                m_BoolEmptyFolder = false;
                MigrationLevel.m_BoolContact = false;
                // The format is stored before MigrationLevel is shown. buttonExtract_Click never
                // touches this field, so it keeps the last menu choice after a List run.
                MigrationLevel.m_SaveFormat = "xlsx";
                MigrationLevel.m_BoolCalendar = false;
                MigrationLevel.m_BoolTask = false;
                MigrationLevel.m_BoolTo = false;
                MigrationLevel.m_BoolCC = false;
                MigrationLevel.m_BoolBCC = false;
                MigrationLevel.m_BoolFrom = false;
                MigrationLevel.m_BoolBody = false;
                MigrationLevel.m_BoolMH = false;
                MigrationLevel.m_BoolMail = false;
                MigrationLevel.m_BoolJournal = false;
                MigrationLevel.m_BoolStop = false;

                comboBoxList.Items.Clear();

                /*Criteria Check*/
                if (!checkBoxEmail.Checked && !checkBoxContact.Checked && !checkBoxCalendar.Checked && !checkBoxTask.Checked && !checkBoxJournal.Checked)
                {
                    MessageBox.Show(this, "Please check atleast one item type to Extract", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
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
                if (checkBoxOpenFolder.Checked)
                {
                    m_BoolFolderOpen = true;
                }
                if (checkBoxOmitStructure.Checked)
                {
                    m_BoolOmitStructure = true;
                }
                if (checkBoxSkipFolder.Checked)
                {
                    m_BoolEmptyFolder = true;
                }
                // An empty or missing destination ends the run with a message before the dialog is
                // shown, as on the List path.
                if (!textBoxDestination.Text.Equals(""))
                {
                    if (!Directory.Exists(textBoxDestination.Text))
                    {
                        MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The folder name is computed before the dialog opens, so it marks when the
                    // run started.
                    var date = DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");
                    var path = "Extract_" + date;
                    MainFormCustom.m_MainPath = textBoxDestination.Text + @"\" + path;

                    MigrationLevel ml = new MigrationLevel();
                    ml.ShowDialog();
                    ml.Dispose();

                    // When omit-structure is set, the run ends after the dialog with nothing
                    // listed.
                    if (!m_BoolOmitStructure)
                    {
                        // No combined entry is added here, so if every flag is false after the
                        // dialog the list stays empty, and setting SelectedIndex to 0 below throws
                        // ArgumentOutOfRangeException, which the catch shows as a message. Ticking
                        // Email Items with none of its fields, and no other item type, leads to
                        // that case.
                        if (MigrationLevel.m_BoolContact)
                        {
                            comboBoxList.Items.Add("Contacts");
                        }
                        if (MigrationLevel.m_BoolBody)
                        {
                            comboBoxList.Items.Add("Message Body");
                        }
                        if (MigrationLevel.m_BoolMH)
                        {
                            comboBoxList.Items.Add("Message Header");
                        }
                        if (MigrationLevel.m_BoolFrom)
                        {
                            comboBoxList.Items.Add("From");
                        }
                        if (MigrationLevel.m_BoolTo)
                        {
                            comboBoxList.Items.Add("To");
                        }
                        if (MigrationLevel.m_BoolTask)
                        {
                            comboBoxList.Items.Add("Tasks");
                        }
                        if (MigrationLevel.m_BoolCalendar)
                        {
                            comboBoxList.Items.Add("Calendar");
                        }
                        if (MigrationLevel.m_BoolBCC)
                        {
                            comboBoxList.Items.Add("BCC");
                        }
                        if (MigrationLevel.m_BoolCC)
                        {
                            comboBoxList.Items.Add("CC");
                        }
                        if (MigrationLevel.m_BoolJournal)
                        {
                            comboBoxList.Items.Add("Journal");
                        }
                        // The first entry added above becomes the selection, e.g. Contacts when
                        // contacts were chosen, otherwise the next flag in the list order.
                        comboBoxList.SelectedIndex = 0;
                        labelAdFound.Enabled = true;
                        comboBoxList.Enabled = true;
                        dataGridView1.Enabled = true;
                        buttonSave.Enabled = true;
                        string str = comboBoxList.SelectedItem.ToString();
                        dataGridView1.Rows.Clear();
                        // No All Email Address case here, since this handler never adds that
                        // entry.
                        switch (str)
                        {
                            case "Contacts":
                                foreach (string s in MigrationLevel.EAContact)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count);
                                break;
                            case "Calendar":
                                foreach (string s in MigrationLevel.EACalendar)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACalendar.Count);
                                break;
                            case "Tasks":
                                foreach (string s in MigrationLevel.EATask)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATask.Count);
                                break;
                            case "To":
                                foreach (string s in MigrationLevel.EATo)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATo.Count);
                                break;
                            case "From":
                                foreach (string s in MigrationLevel.EAFrom)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAFrom.Count);
                                break;
                            case "CC":
                                foreach (string s in MigrationLevel.EACC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACC.Count);
                                break;
                            case "BCC":
                                foreach (string s in MigrationLevel.EABCC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EABCC.Count);
                                break;
                            case "Message Header":
                                foreach (string s in MigrationLevel.EAMH)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMH.Count);
                                break;
                            case "Message Body":
                                foreach (string s in MigrationLevel.EAMB)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMB.Count);
                                break;
                            case "Journal":
                                foreach (string s in MigrationLevel.EAJournal)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAJournal.Count);
                                break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Extract-as path for .csv; identical to toolStripMenuItem1_Click except that it stores
        /// "csv" in MigrationLevel.m_SaveFormat.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                m_BoolFolderOpen = false;
                m_BoolOmitStructure = false;
                m_BoolEmptyFolder = false;
                MigrationLevel.m_BoolContact = false;
                MigrationLevel.m_SaveFormat = "csv";
                MigrationLevel.m_BoolCalendar = false;
                MigrationLevel.m_BoolTask = false;
                MigrationLevel.m_BoolTo = false;
                MigrationLevel.m_BoolCC = false;
                MigrationLevel.m_BoolBCC = false;
                MigrationLevel.m_BoolFrom = false;
                MigrationLevel.m_BoolBody = false;
                MigrationLevel.m_BoolMH = false;
                MigrationLevel.m_BoolMail = false;
                MigrationLevel.m_BoolJournal = false;
                MigrationLevel.m_BoolStop = false;

                comboBoxList.Items.Clear();

                /*Criteria Check*/
                if (!checkBoxEmail.Checked && !checkBoxContact.Checked && !checkBoxCalendar.Checked && !checkBoxTask.Checked && !checkBoxJournal.Checked)
                {
                    MessageBox.Show(this, "Please check atleast one item type to Extract", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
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
                if (checkBoxOpenFolder.Checked)
                {
                    m_BoolFolderOpen = true;
                }
                if (checkBoxOmitStructure.Checked)
                {
                    m_BoolOmitStructure = true;
                }
                if (checkBoxSkipFolder.Checked)
                {
                    m_BoolEmptyFolder = true;
                }
                if (!textBoxDestination.Text.Equals(""))
                {
                    if (!Directory.Exists(textBoxDestination.Text))
                    {
                        MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Same 12-hour stamp as the other extract handlers; the folder name is only
                    // published through MainFormCustom.m_MainPath and not created here.
                    var date = DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");
                    var path = "Extract_" + date;
                    MainFormCustom.m_MainPath = textBoxDestination.Text + @"\" + path;

                    // The dialog is disposed as soon as ShowDialog returns; only the static fields
                    // it left behind are read afterwards.
                    MigrationLevel ml = new MigrationLevel();
                    ml.ShowDialog();
                    ml.Dispose();

                    if (!m_BoolOmitStructure)
                    {
                        if (MigrationLevel.m_BoolContact)
                        {
                            comboBoxList.Items.Add("Contacts");
                        }
                        if (MigrationLevel.m_BoolBody)
                        {
                            comboBoxList.Items.Add("Message Body");
                        }
                        if (MigrationLevel.m_BoolMH)
                        {
                            comboBoxList.Items.Add("Message Header");
                        }
                        if (MigrationLevel.m_BoolFrom)
                        {
                            comboBoxList.Items.Add("From");
                        }
                        if (MigrationLevel.m_BoolTo)
                        {
                            comboBoxList.Items.Add("To");
                        }
                        if (MigrationLevel.m_BoolTask)
                        {
                            comboBoxList.Items.Add("Tasks");
                        }
                        if (MigrationLevel.m_BoolCalendar)
                        {
                            comboBoxList.Items.Add("Calendar");
                        }
                        if (MigrationLevel.m_BoolBCC)
                        {
                            comboBoxList.Items.Add("BCC");
                        }
                        if (MigrationLevel.m_BoolCC)
                        {
                            comboBoxList.Items.Add("CC");
                        }
                        if (MigrationLevel.m_BoolJournal)
                        {
                            comboBoxList.Items.Add("Journal");
                        }
                        // Setting index 0 raises comboBoxList_SelectedIndexChanged, which fills
                        // the grid once before the switch below clears it and fills it again.
                        comboBoxList.SelectedIndex = 0;
                        labelAdFound.Enabled = true;
                        comboBoxList.Enabled = true;
                        dataGridView1.Enabled = true;
                        buttonSave.Enabled = true;
                        string str = comboBoxList.SelectedItem.ToString();
                        dataGridView1.Rows.Clear();
                        switch (str)
                        {

                            case "Contacts":
                                foreach (string s in MigrationLevel.EAContact)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count);
                                break;
                            case "Calendar":
                                foreach (string s in MigrationLevel.EACalendar)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACalendar.Count);
                                break;
                            case "Tasks":
                                foreach (string s in MigrationLevel.EATask)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATask.Count);
                                break;
                            case "To":
                                foreach (string s in MigrationLevel.EATo)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATo.Count);
                                break;
                            case "From":
                                foreach (string s in MigrationLevel.EAFrom)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAFrom.Count);
                                break;
                            case "CC":
                                foreach (string s in MigrationLevel.EACC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACC.Count);
                                break;
                            case "BCC":
                                foreach (string s in MigrationLevel.EABCC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EABCC.Count);
                                break;
                            case "Message Header":
                                foreach (string s in MigrationLevel.EAMH)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMH.Count);
                                break;
                            case "Message Body":
                                foreach (string s in MigrationLevel.EAMB)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMB.Count);
                                break;
                            case "Journal":
                                foreach (string s in MigrationLevel.EAJournal)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAJournal.Count);
                                break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Extract-as path for the CSV with Outlook contact columns; stores "outlook" in
        /// MigrationLevel.m_SaveFormat and otherwise follows toolStripMenuItem1_Click step for
        /// step.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                m_BoolFolderOpen = false;
                m_BoolOmitStructure = false;
                m_BoolEmptyFolder = false;
                MigrationLevel.m_BoolContact = false;
                MigrationLevel.m_SaveFormat = "outlook";
                MigrationLevel.m_BoolCalendar = false;
                MigrationLevel.m_BoolTask = false;
                MigrationLevel.m_BoolTo = false;
                MigrationLevel.m_BoolCC = false;
                MigrationLevel.m_BoolBCC = false;
                MigrationLevel.m_BoolFrom = false;
                MigrationLevel.m_BoolBody = false;
                MigrationLevel.m_BoolMH = false;
                MigrationLevel.m_BoolMail = false;
                MigrationLevel.m_BoolJournal = false;
                MigrationLevel.m_BoolStop = false;

                comboBoxList.Items.Clear();

                /*Criteria Check*/
                if (!checkBoxEmail.Checked && !checkBoxContact.Checked && !checkBoxCalendar.Checked && !checkBoxTask.Checked && !checkBoxJournal.Checked)
                {
                    MessageBox.Show(this, "Please check atleast one item type to Extract", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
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
                if (checkBoxOpenFolder.Checked)
                {
                    m_BoolFolderOpen = true;
                }
                if (checkBoxOmitStructure.Checked)
                {
                    m_BoolOmitStructure = true;
                }
                if (checkBoxSkipFolder.Checked)
                {
                    m_BoolEmptyFolder = true;
                }
                if (!textBoxDestination.Text.Equals(""))
                {
                    if (!Directory.Exists(textBoxDestination.Text))
                    {
                        MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    var date = DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");
                    var path = "Extract_" + date;
                    MainFormCustom.m_MainPath = textBoxDestination.Text + @"\" + path;

                    MigrationLevel ml = new MigrationLevel();
                    ml.ShowDialog();
                    ml.Dispose();

                    if (!m_BoolOmitStructure)
                    {
                        if (MigrationLevel.m_BoolContact)
                        {
                            comboBoxList.Items.Add("Contacts");
                        }
                        if (MigrationLevel.m_BoolBody)
                        {
                            comboBoxList.Items.Add("Message Body");
                        }
                        if (MigrationLevel.m_BoolMH)
                        {
                            comboBoxList.Items.Add("Message Header");
                        }
                        if (MigrationLevel.m_BoolFrom)
                        {
                            comboBoxList.Items.Add("From");
                        }
                        if (MigrationLevel.m_BoolTo)
                        {
                            comboBoxList.Items.Add("To");
                        }
                        if (MigrationLevel.m_BoolTask)
                        {
                            comboBoxList.Items.Add("Tasks");
                        }
                        if (MigrationLevel.m_BoolCalendar)
                        {
                            comboBoxList.Items.Add("Calendar");
                        }
                        if (MigrationLevel.m_BoolBCC)
                        {
                            comboBoxList.Items.Add("BCC");
                        }
                        if (MigrationLevel.m_BoolCC)
                        {
                            comboBoxList.Items.Add("CC");
                        }
                        if (MigrationLevel.m_BoolJournal)
                        {
                            comboBoxList.Items.Add("Journal");
                        }
                        // With no entries, as when no flag is set after the dialog, this
                        // assignment throws and the catch below reports it; otherwise the first
                        // entry is selected and the grid filled.
                        comboBoxList.SelectedIndex = 0;
                        labelAdFound.Enabled = true;
                        comboBoxList.Enabled = true;
                        dataGridView1.Enabled = true;
                        buttonSave.Enabled = true;
                        string str = comboBoxList.SelectedItem.ToString();
                        dataGridView1.Rows.Clear();
                        switch (str)
                        {

                            case "Contacts":
                                foreach (string s in MigrationLevel.EAContact)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAContact.Count);
                                break;
                            case "Calendar":
                                foreach (string s in MigrationLevel.EACalendar)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACalendar.Count);
                                break;
                            case "Tasks":
                                foreach (string s in MigrationLevel.EATask)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATask.Count);
                                break;
                            case "To":
                                foreach (string s in MigrationLevel.EATo)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EATo.Count);
                                break;
                            case "From":
                                foreach (string s in MigrationLevel.EAFrom)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAFrom.Count);
                                break;
                            case "CC":
                                foreach (string s in MigrationLevel.EACC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EACC.Count);
                                break;
                            case "BCC":
                                foreach (string s in MigrationLevel.EABCC)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EABCC.Count);
                                break;
                            case "Message Header":
                                foreach (string s in MigrationLevel.EAMH)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMH.Count);
                                break;
                            case "Message Body":
                                foreach (string s in MigrationLevel.EAMB)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAMB.Count);
                                break;
                            case "Journal":
                                foreach (string s in MigrationLevel.EAJournal)
                                {
                                    dataGridView1.Rows.Add(s);
                                }
                                labelcount.Text = "Total: " + (MigrationLevel.EAJournal.Count);
                                break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please choose a destination path to save the data.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Saves the last extraction's lists in the contact-column CSV through
        /// save_email_addressescsv, then reports success and opens the folder in the same way as
        /// the other two save handlers. Its catch differs: it passes a timestamped entry with the
        /// message and stack trace to MigrationLevel.WriteLog and shows the message through
        /// TopMostMessageBox with an error icon.
        /// </summary>
        private void outlookNativeCSVcsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the current destination text, so the file lands in whatever folder the box
                // names now, not in the Extract_ folder of the run.
                save_email_addressescsv(textBoxDestination.Text);
                MessageBox.Show(this, "Extracted email addresses saved successfully.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (m_BoolFolderOpen)
                {
                    if (Directory.Exists(textBoxDestination.Text))
                    {
                        System.Diagnostics.Process.Start(textBoxDestination.Text);
                    }
                    else
                    {
                        MessageBox.Show(this, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                // The entry is the current time, three underscores, the message, a newline, the
                // stack trace, then a line of underscores and blank lines that set it apart from
                // the next entry.
                MigrationLevel.WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
    }
}
