/*
 * Checks the e-mail address extraction windows over a sample mailbox holding mails, a contact
 * folder and a calendar folder. Window builds a tree and sets its check state. It stores the
 * checked folders in MainFormCustom.m_List and the mode in m_Chosen before the window is created.
 * A button or menu handler is then run through Ui.Click. Results are read from the static
 * per-category lists on MigrationLevel, from the window's grid and from the xlsx and csv files
 * written under the destination. Selected-row extraction takes the grid's selection through
 * m_DGV_Selected instead.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BelsaNor.Tests
{
    [Collection("Windows")]
    public class EmailTests
    {
        static string Sample()
        {
            // The Plan mail has one address in each of From, To, CC, BCC and its body. Other adds
            // eve and fay, whose addresses the asserts expect at example.com. Gil is the contact
            // and Hal the calendar item's recipient.
            return Store.Write(Store.Dir(), "Mine.pst", "Mine",
                Store.Folder("Inbox", "IPF.Note",
                    "<item class=\"IPM.Note\" Subject=\"Plan\" SenderName=\"Ann\" SenderEmailAddress=\"ann@example.com\"><recipient type=\"To\" name=\"Bob\" address=\"bob@example.com\"/>"
                    + "<recipient type=\"CC\" name=\"Cara\" address=\"cara@example.com\"/><recipient type=\"BCC\" name=\"Dan\" address=\"dan@example.com\"/><body>ask help@example.com</body></item>"
                    + Store.Mail("Other", "eve", "fay")) +
                Store.Folder("Contacts", "IPF.Contact", "<item class=\"IPM.Contact\" DisplayName=\"Gil\" Email1Address=\"gil@example.com\"/>") +
                Store.Folder("Calendar", "IPF.Appointment", "<item class=\"IPM.Appointment\" Subject=\"Review\" Organizer=\"Ann\" SenderEmailAddress=\"ann@example.com\"><recipient type=\"To\" name=\"Hal\" address=\"hal@example.com\"/></item>"));
        }

        /// <summary>The e-mail window over the whole data file, checked (1) or partly checked (2), with every category ticked.</summary>
        static ExtractEmailAddresses Window(string file, string dest, MainFormCustom f, int state = 1)
        {
            // The file's node gets the three folders as children, so checking it (1) or partly
            // checking it (2) reaches all three.
            TreeNode root = Store.Node(file);
            foreach (string name in new[] { "Inbox", "Contacts", "Calendar" })
                root.Nodes.Add(Store.Node(file, name));
            return Window(root, root, dest, f, state);
        }

        /// <summary>The e-mail window with node, in root's tree, checked (1) or partly checked (2).</summary>
        static ExtractEmailAddresses Window(TreeNode root, TreeNode node, string dest, MainFormCustom f, int state)
        {
            Ui.Get<TriStateTreeView>(f, "treeView1").Nodes.Add(root);
            TriStateTreeView.SetState(node, state);
            // CheckedFolders runs on the form whose treeView1 now holds root; its list and the
            // "Email" mode in m_Chosen are statics set before the window is created.
            MainFormCustom.m_List = (List<TreeNode>)typeof(MainFormCustom).GetMethod("CheckedFolders", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
            MainFormCustom.m_Chosen = "Email";
            ExtractEmailAddresses x = new ExtractEmailAddresses();
            Ui.Get<TextBox>(x, "textBoxDestination").Text = dest;
            Ui.Get<CheckBox>(x, "checkBoxOpenFolder").Checked = false;
            // Ticking both boxes brings the Contacts and Calendar addresses into the results.
            Ui.Get<CheckBox>(x, "checkBoxContact").Checked = true;
            Ui.Get<CheckBox>(x, "checkBoxCalendar").Checked = true;
            return x;
        }

        [Fact]
        public void CheckedFoldersListTheirAddressesAndSaveThemAsXlsxCsvAndOutlookCsv()
        {
            string dest = Store.Dir();
            MainFormCustom f = Ui.Main();
            ExtractEmailAddresses x = Window(Sample(), dest, f);
            Ui.Click(x, "buttonExtract_Click");

            // Each category is its own static list filled by the click: From has ann and eve, To
            // has bob and fay, and CC, BCC and the body (EAMB) have one each.
            Assert.Equal(new[] { "ann@example.com", "eve@example.com" }, MigrationLevel.EAFrom);
            Assert.Equal(new[] { "bob@example.com", "fay@example.com" }, MigrationLevel.EATo);
            Assert.Equal(new[] { "cara@example.com" }, MigrationLevel.EACC);
            Assert.Equal(new[] { "dan@example.com" }, MigrationLevel.EABCC);
            Assert.Equal(new[] { "help@example.com" }, MigrationLevel.EAMB);
            Assert.Equal(new[] { "gil@example.com" }, MigrationLevel.EAContact);
            Assert.Contains("hal@example.com", MigrationLevel.EACalendar);
            // The grid lists every category: 2 + 2 + 1 + 1 + 1 + 1 = 8 from the mails and the
            // contact, plus however many addresses the calendar gives.
            Assert.Equal(8 + MigrationLevel.EACalendar.Count, Ui.Get<DataGridView>(x, "dataGridView1").Rows.Count);

            Ui.Click(x, "xLSXFormatxlsxToolStripMenuItem_Click");
            // An xlsx file is a zip archive, and the worksheet XML in sheet1.xml holds the
            // contact's address.
            string xlsx = Directory.GetFiles(dest, "Email_Addresses_*.xlsx").Single();
            using (ZipArchive zip = ZipFile.OpenRead(xlsx))
            using (StreamReader r = new StreamReader(zip.Entries.First(e => e.FullName.Contains("sheet1.xml")).Open()))
                Assert.Contains("gil@example.com", r.ReadToEnd());
            Ui.Click(x, "cSVFormtcsvToolStripMenuItem_Click");
            string[] csv = File.ReadAllLines(Directory.GetFiles(dest, "Email_Addresses_*.csv").Single());
            Assert.Contains(csv, l => l.Contains("dan@example.com"));
            // Both csv menus write Email_Addresses_*.csv, so the first file is deleted to leave
            // the Outlook one as the only match for Single.
            foreach (string c in Directory.GetFiles(dest, "*.csv"))
                File.Delete(c);
            Ui.Click(x, "outlookNativeCSVcsvToolStripMenuItem_Click");
            string[] outlook = File.ReadAllLines(Directory.GetFiles(dest, "Email_Addresses_*.csv").Single());
            // The Outlook layout puts the address in the sixth column, after five empty name
            // fields.
            Assert.StartsWith("Title,First Name,Middle Name,Last Name,Suffix,E-mail Address", outlook[0]);
            Assert.Contains(outlook, l => l.StartsWith(",,,,,bob@example.com,"));
            f.Dispose();
        }

        /// <summary>Checked folders go through the recursive walk, partly checked ones one by one; a
        /// destination ending in the separator the code splits on still gets the files.</summary>
        [Theory]
        [InlineData("toolStripMenuItem1_Click", "*.xlsx", 1, "")]
        [InlineData("toolStripMenuItem3_Click", "*.csv", 1, "\\")]
        [InlineData("toolStripMenuItem1_Click", "*.xlsx", 2, "\\")]
        [InlineData("toolStripMenuItem3_Click", "*.csv", 2, "\\")]
        public void FolderStructureModeWritesOneFilePerFolder(string handler, string pattern, int state, string end)
        {
            string dest = Store.Dir();
            MainFormCustom f = Ui.Main();
            ExtractEmailAddresses x = Window(Sample(), dest + end, f, state);
            Ui.Get<CheckBox>(x, "checkBoxOmitStructure").Checked = true;
            Ui.Click(x, handler);
            string run = Directory.GetDirectories(dest, "Extract_*").Single();
            // Each file's directory is taken relative to the run folder and sorted, so exactly one
            // file in each of the three folder directories matches.
            string[] folders = Directory.GetFiles(run, pattern, SearchOption.AllDirectories).Select(p => Path.GetDirectoryName(p).Substring(run.Length + 1)).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "Calendar", "Contacts", "Inbox" }.Select(n => Path.Combine("Mine.pst", n)), folders);
            f.Dispose();
        }

        /// <summary>Folder names so long that the folder's directory is made but its file path
        /// passes the system's limit: the failed save is reported.</summary>
        [Fact]
        public void AnOutlookCsvThatCannotBeSavedIsReported()
        {
            string dest = Store.Dir();
            // dest, "\Extract_<stamp>\Mine.pst" (37) and the folders make about 4075 of the
            // system's 4095; the file's name then passes it.
            List<string> names = new List<string>();
            // Worked example: with a 40-character dest, room starts at 3998. Nineteen
            // 200-character names take 19 × 201 = 3819, leaving 179 for a last name of 178, so
            // names plus separators fill 3998 and the folder path reaches 4075.
            for (int room = 4075 - dest.Length - 37; room > 1; room -= 201)
                names.Add(new string('f', System.Math.Min(200, room - 1)));
            // The names open nested folders, the Plan mail sits in the innermost one, and as many
            // closing tags follow.
            string file = Store.Write(Store.Dir(), "Mine.pst", "Mine", string.Concat(names.Select(n => "<folder name=\"" + n + "\" class=\"IPF.Note\">")) + Store.Mail("Plan", "ann", "bob") + string.Concat(names.Select(n => "</folder>")));
            MainFormCustom f = Ui.Main();
            // Store.Node builds a chain of nodes for the nested path; climbing Parent finds its
            // top node for the tree.
            TreeNode node = Store.Node(file, names.ToArray());
            TreeNode root = node;
            while (root.Parent != null)
                root = root.Parent;
            // Only the innermost folder is partly checked.
            ExtractEmailAddresses x = Window(root, node, dest, f, 2);
            Ui.Get<CheckBox>(x, "checkBoxOmitStructure").Checked = true;
            // Ui.Click returns the messages shown; a non-empty result and no csv anywhere show
            // that the failed save was reported and left no file.
            Assert.NotEqual("", Ui.Click(x, "toolStripMenuItem3_Click"));
            Assert.Empty(Directory.GetFiles(dest, "*.csv", SearchOption.AllDirectories));
            f.Dispose();
        }

        [Fact]
        public void SelectedRowsGiveOnlyTheirAddresses()
        {
            string file = Sample();
            MainFormCustom f = Ui.Open(file, "Inbox");
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            grid.ClearSelection();
            // Row 1 is Other, so From and To hold only eve and fay, and CC is empty.
            grid.Rows[1].Selected = true;
            MainFormCustom.m_DGV_Selected = grid.SelectedRows;
            MainFormCustom.m_Chosen = "Email_Selected";
            EmailAddressesSelected x = new EmailAddressesSelected();
            Ui.Get<TextBox>(x, "textBoxDestination").Text = Store.Dir();
            Ui.Get<CheckBox>(x, "checkBoxOpenFolder").Checked = false;
            Ui.Click(x, "buttonExtract_Click");
            Assert.Equal(new[] { "eve@example.com" }, MigrationLevel.EAFrom);
            Assert.Equal(new[] { "fay@example.com" }, MigrationLevel.EATo);
            Assert.Empty(MigrationLevel.EACC);
            // With the body's address among them, All lists every category again after another one.
            grid.Rows[0].Selected = true;
            // With row 0 added, both mails are selected, and extracting again gives seven
            // addresses: ann, eve, bob, fay, cara, dan and help.
            MainFormCustom.m_DGV_Selected = grid.SelectedRows;
            Ui.Click(x, "buttonExtract_Click");
            ComboBox list = Ui.Get<ComboBox>(x, "comboBoxList");
            // Switching to To and back to All shows that the grid and total are rebuilt from every
            // category, not left at one.
            list.SelectedItem = "To";
            list.SelectedItem = "All Email Address";
            Assert.Equal(7, Ui.Get<DataGridView>(x, "dataGridView1").Rows.Count);
            Assert.Equal("Total: 7", Ui.Get<Label>(x, "labelcount").Text);
            f.Dispose();
        }
    }
}
