/*
 * Drives the attachment-extraction windows against small mailbox files built by Store, then checks
 * which files land on disk. Extract builds the main window's tree and its check state, and stores
 * the checked folders in the static MainFormCustom.m_List through the private CheckedFolders
 * method. It then fills in the options window and presses Extract. Files reads back the single
 * Extract_* run folder as sorted relative paths. The selected-rows case passes the grid's
 * selection through MainFormCustom.m_DGV_Selected instead. Tests in one xUnit collection do not
 * run in parallel, so these statics and the shown field are not overwritten mid-case.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BelsaNor.Tests
{
    [Collection("Windows")]
    public class AttachmentTests
    {
        static string[] Files(string dest)
        {
            // Single throws unless exactly one Extract_* folder exists, so every extraction, even
            // one that writes no files, must create its run folder once.
            string run = Directory.GetDirectories(dest, "Extract_*").Single();
            // Paths are made relative to the run folder, given forward slashes and sorted
            // ordinally, so uppercase sorts before lowercase and "(" before ".":
            // "Inbox/Projects/budget.txt" precedes "Inbox/notes.txt", and "plan(1).pdf" precedes
            // "plan.pdf".
            return Directory.GetFiles(run, "*", SearchOption.AllDirectories).Select(p => p.Substring(run.Length + 1).Replace('\\', '/')).OrderBy(p => p, System.StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Holds what the last Extract's click returned; an empty string means no message was
        /// shown.
        /// </summary>
        static string shown;

        /// <summary>Checks (1) or partly checks (2) the folder in the main window's tree, takes the
        /// checked folders as the menu does, and presses Extract on the options window, whose
        /// destination ends in end; shown holds the messages it showed.</summary>
        static string[] Extract(string file, string folder, bool skipEmpty = false, string filter = null, bool include = true, int state = 1, string end = "")
        {
            MainFormCustom f = Ui.Main();
            TreeNode node = Store.Node(file, folder);
            // The folder node's parent, not the node itself, goes into treeView1, so the node must
            // already hang under a parent.
            Ui.Get<TriStateTreeView>(f, "treeView1").Nodes.Add(node.Parent);
            TriStateTreeView.SetState(node, state);
            // Reflection reaches the private CheckedFolders, and its list is stored in the static
            // m_List before the options window is created.
            MainFormCustom.m_List = (List<TreeNode>)typeof(MainFormCustom).GetMethod("CheckedFolders", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
            string dest = Store.Dir();
            ExtractAttachments x = new ExtractAttachments();
            // end lets a case add a trailing "\\" to the destination.
            Ui.Get<TextBox>(x, "textBoxDestination").Text = dest + end;
            Ui.Get<CheckBox>(x, "checkBoxOpenFolder").Checked = false;
            Ui.Get<CheckBox>(x, "checkBoxSkipFolder").Checked = skipEmpty;
            // The filter box is ticked only when an extension list is given, so a null filter
            // leaves every attachment in.
            Ui.Get<CheckBox>(x, "checkBoxFilter").Checked = filter != null;
            Ui.Get<TextBox>(x, "textBoxExtensions").Text = filter ?? "";
            Ui.Get<RadioButton>(x, include ? "radioButtonInclude" : "radioButtonExclude").Checked = true;
            shown = Ui.Click(x, "buttonExtract_Click");
            f.Dispose();
            return Files(dest);
        }

        static string Sample(string dir)
        {
            // Inbox holds One (plan.pdf, notes.txt) and Two (plan.pdf), plus a Projects subfolder
            // with Three (budget.txt) and an Empty subfolder: four attachments, two sharing a
            // name.
            return Store.Write(dir, "Mine.pst", "Mine", Store.Folder("Inbox", "IPF.Note",
                Store.Mail("One", "ann", "bob", "", "plan.pdf,notes.txt") + Store.Mail("Two", "bob", "ann", "", "plan.pdf") +
                Store.Folder("Projects", "IPF.Note", Store.Mail("Three", "cara", "ann", "", "budget.txt")) +
                Store.Folder("Empty", "IPF.Note", "")));
        }

        /// <summary>Also under a destination ending in the separator the code splits on, as a
        /// drive root does.</summary>
        [Theory]
        [InlineData("")]
        [InlineData("\\")]
        public void CheckedFoldersGiveTheirAttachmentsInTheMailboxLayout(string end)
        {
            // The second plan.pdf is saved as plan(1).pdf, so all four attachments survive, and
            // the list is the same with or without the trailing separator.
            string[] files = Extract(Sample(Store.Dir()), "Inbox", skipEmpty: true, end: end);
            Assert.Equal(new[] { "Mine.pst/Inbox/Projects/budget.txt", "Mine.pst/Inbox/notes.txt", "Mine.pst/Inbox/plan(1).pdf", "Mine.pst/Inbox/plan.pdf" }, files);
        }

        [Theory]
        [InlineData(true, new[] { "Mine.pst/Inbox/plan(1).pdf", "Mine.pst/Inbox/plan.pdf" })]
        [InlineData(false, new[] { "Mine.pst/Inbox/Projects/budget.txt", "Mine.pst/Inbox/notes.txt" })]
        public void TheExtensionFilterIncludesOrExcludes(bool include, string[] expected)
        {
            // With include, ".pdf" keeps both plan files; with exclude it keeps the other two,
            // including the one in the Projects subfolder.
            string[] files = Extract(Sample(Store.Dir()), "Inbox", skipEmpty: true, filter: ".pdf", include: include);
            Assert.Equal(expected, files);
        }

        /// <summary>Two attachments of one long name, in a folder whose path on disk
        /// (dest\Extract_stamp\Mine.pst\folder) is folderPath characters long; "*" is the name
        /// without its extension.</summary>
        [Theory]
        [InlineData(150, "Quarterly repo(Sorted)(1).txt", "Quarterly repo(Sorted).txt")]
        [InlineData(240, "FolderToSaveLongLengthAttachmentName/*(1).txt", "FolderToSaveLongLengthAttachmentName/*.txt")]
        public void LongPathsKeepEveryAttachmentAndItsExtension(int folderPath, string first, string second)
        {
            // The attachment name is 17 + 179 = 196 characters before ".txt".
            string name = "Quarterly report " + new string('x', 179);
            // Worked example: with folderPath 150 and a 40-character dest, the folder name is 150
            // - 38 - 40 = 72 'f's.
            string folder = new string('f', folderPath - 38 - Store.Dir().Length);
            string file = Store.Write(Store.Dir(), "Mine.pst", "Mine", Store.Folder(folder, "IPF.Note", Store.Mail("One", "a", "b", "", name + ".txt," + name + ".txt")));
            // Only the part below the folder is compared, so the long folder name drops out of the
            // expected strings.
            string[] files = Extract(file, folder).Select(p => p.Substring(("Mine.pst/" + folder + "/").Length)).ToArray();
            // At 150 both names are cut to one short stem that still ends in .txt, the first told
            // apart by (1); at 240 both keep their full names inside the
            // FolderToSaveLongLengthAttachmentName subfolder.
            Assert.Equal(new[] { first.Replace("*", name), second.Replace("*", name) }, files);
        }

        [Fact]
        public void APartlyCheckedEmptyFolderGivesNoError()
        {
            // State 2 partly checks the folder; the run folder must still be made (or Files
            // throws) and no message shown.
            Assert.Empty(Extract(Store.Write(Store.Dir(), "Mine.pst", "Mine", Store.Folder("Empty", "IPF.Note", "")), "Empty", state: 2));
            Assert.Equal("", shown);
        }

        [Fact]
        public void TheTrialTakesTenItemsOfAFolder()
        {
            string file = Store.Write(Store.Dir(), "Many.pst", "Many", Store.Folder("Bulk", "IPF.Note", string.Concat(Enumerable.Range(0, 15).Select(i => Store.Mail("M" + i, "a", "b", "", "f" + i + ".txt")))));
            // Fifteen mails with one attachment each yield only ten files.
            Assert.Equal(10, Extract(file, "Bulk").Length);
        }

        [Fact]
        public void SelectedRowsGiveOnlyTheirAttachments()
        {
            string file = Sample(Store.Dir());
            MainFormCustom f = Ui.Open(file, "Inbox");
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            grid.ClearSelection();
            // Row 1 is the second mail, Two, whose only attachment is plan.pdf; only file names
            // are compared, so the folder layout plays no part.
            grid.Rows[1].Selected = true;
            // The selection reaches the window through the static m_DGV_Selected, set before the
            // window is created.
            MainFormCustom.m_DGV_Selected = grid.SelectedRows;
            string dest = Store.Dir();
            AttachmentExtractSelected x = new AttachmentExtractSelected();
            Ui.Get<TextBox>(x, "textBoxDestination").Text = dest;
            Ui.Get<CheckBox>(x, "checkBoxOpenFolder").Checked = false;
            Ui.Click(x, "buttonExtract_Click");
            Assert.Equal(new[] { "plan.pdf" }, Files(dest).Select(Path.GetFileName));
            f.Dispose();
        }
    }
}
