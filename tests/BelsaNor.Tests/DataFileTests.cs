/*
 * Exercises the main window's data-file view: loading a mailbox's folder tree, listing a folder's
 * items a hundred per page with forward and back paging, and writing an HTML preview of the chosen
 * item. The tree is either built by hand from a PersonalStorage or opened with Ui.Open. Folder and
 * cell choices are handed over through the static m_TreeEventArgs and m_CellEventArgs before the
 * matching method runs. Each preview is read back from Preview.html beside the executable.
 */
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace BelsaNor.Tests
{
    [Collection("Windows")]
    public class DataFileTests
    {
        /// <summary>Previews are written to the program's folder, whatever the working directory.</summary>
        static readonly string Preview = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html");

        [Fact]
        public void DataFileShowsItsTreePagesItsItemsAndPreviewsThem()
        {
            string dir = Store.Dir();
            string file = Store.Write(dir, "Mine.pst", "Mine",
                Store.Folder("Inbox", "IPF.Note", Store.Folder("Projects", "IPF.Note", Store.Folder("2024", "IPF.Note", ""))) +
                Store.Folder("Bulk", "IPF.Note", Store.Mails(250, "Mail ")));
            MainFormCustom f = Ui.Main();
            string cwd = Directory.GetCurrentDirectory();
            // Moving the working directory into the data folder and deleting any old preview make
            // the later reads show the preview is written next to the executable, not into the
            // current directory.
            Directory.SetCurrentDirectory(dir);
            File.Delete(Preview);

            // Add File: the first-level folders, each with its subfolders loaded.
            TreeNode[] nodes;
            using (PersonalStorage ps = PersonalStorage.FromFile(file, false))
            {
                // PSTFolderNodes gives only first-level folders; toPSTAddSubFolder then loads each
                // one's direct subfolders while the storage is still open, which is why Projects
                // is present at once.
                nodes = f.FilledNodes(f.PSTFolderNodes(ps.RootFolder.GetSubFolders(), file, ps.RootFolder.EntryIdString));
                foreach (TreeNode n in nodes)
                    f.toPSTAddSubFolder(n, ps);
            }
            Assert.Equal(new[] { "Inbox", "Bulk" }, new[] { nodes[0].Text, nodes[1].Text });
            Assert.Equal("Projects", nodes[0].FirstNode.Text);
            TreeNode root = new TreeNode("Mine.pst");
            root.Nodes.AddRange(nodes);
            Ui.Get<TriStateTreeView>(f, "treeView1").Nodes.Add(root);
            // The third level, 2024, is checked only after ExpandingNode runs on Inbox.
            f.ExpandingNode(nodes[0]);
            Assert.Equal("2024", nodes[0].FirstNode.FirstNode.Text);

            // Opening a folder, then paging through it.
            MainFormCustom.m_TreeEventArgs = new TreeViewEventArgs(nodes[1]);
            // ShowFolderItems takes the folder from the static m_TreeEventArgs, set just before
            // it.
            f.ShowFolderItems();
            Label count = Ui.Get<Label>(f, "labelCountShow");
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            // 250 items make pages 1–100, 101–200 and 201–250; Cells[3] holds the subject,
            // numbered from Mail 000, and opening the folder already previews that first item.
            Assert.Equal("1 to 100 items of 250", count.Text);
            Assert.Equal("Mail 000", grid.Rows[0].Cells[3].Value);
            Assert.Contains("Mail 000", File.ReadAllText(Preview));
            f.ForwardItems();
            f.ForwardItems();
            // Two forwards reach the last page of 50 rows, where Forward is disabled; one back
            // returns to the middle page, which starts at Mail 100.
            Assert.Equal("201 to 250 items of 250", count.Text);
            Assert.Equal(50, grid.Rows.Count);
            Assert.False(Ui.Get<Button>(f, "buttonForward").Enabled);
            f.backItems();
            Assert.Equal("101 to 200 items of 250", count.Text);
            Assert.Equal("Mail 100", grid.Rows[0].Cells[3].Value);

            // A row's preview.
            MainFormCustom.m_CellEventArgs = new DataGridViewCellEventArgs(2, 1);
            // Row 1 of the middle page is Mail 101, which PreviewItem writes out.
            f.PreviewItem();
            Assert.Contains("Mail 101", File.ReadAllText(Preview));
            // Deleted so the next read sees only what previewEmail writes.
            File.Delete(Preview);
            // Each row's Tag holds the entry ID that ExtractMessage takes; that mail's recipient,
            // r101, appears in the To header line.
            using (PersonalStorage ps = PersonalStorage.FromFile(file, false))
                f.previewEmail(ps.ExtractMessage((string)grid.Rows[1].Tag));
            Assert.Contains("To:</span><span class='headerLineText'>r101<", File.ReadAllText(Preview));
            // The working directory is restored for later cases.
            Directory.SetCurrentDirectory(cwd);
            f.Dispose();
        }

        [Theory]
        [InlineData(100, "1 to 100 items of 100", false)]
        [InlineData(101, "1 to 100 items of 101", true)]
        public void ForwardIsOfferedOnlyWhenAnotherPageExists(int items, string label, bool forward)
        {
            // 100 items fill exactly one page, so Forward stays off; 101 leave one item for a
            // second page and turn it on.
            string file = Store.Write(Store.Dir(), "Mine.pst", "Mine", Store.Folder("Bulk", "IPF.Note", Store.Mails(items, "Mail ")));
            MainFormCustom f = Ui.Open(file, "Bulk");
            Assert.Equal(label, Ui.Get<Label>(f, "labelCountShow").Text);
            Assert.Equal(forward, Ui.Get<Button>(f, "buttonForward").Enabled);
            f.Dispose();
        }

        [Theory]
        [InlineData("IPF.Appointment", "<item class=\"IPM.Appointment\" Subject=\"Review\" Organizer=\"Ann\" Start=\"2024-03-05T14:00:00\" End=\"2024-03-05T15:00:00\"/>")]
        [InlineData("IPF.Task", "<item class=\"IPM.Task\" Subject=\"Review\" Owner=\"Ann\" StartDate=\"2024-03-06T00:00:00\" DueDate=\"2024-03-08T00:00:00\"/>")]
        public void OpeningAFolderPreviewsItsFirstItem(string cls, string item)
        {
            File.Delete(Preview);
            // Opening an appointment or task folder alone writes its first item, subject Review,
            // to the preview.
            MainFormCustom f = Ui.Open(Store.Write(Store.Dir(), "Mine.pst", "Mine", Store.Folder("Box", cls, item)), "Box");
            Assert.Contains("Review", File.ReadAllText(Preview));
            f.Dispose();
        }
    }
}
