/*
 * Loads stores through the OUTLOOK_PROFILE directory into the main window's tree and checks what
 * the window shows. One test pages a 150-mail folder, previews a row and filters a contact folder
 * through the settings dialog. Another checks the category column of a sticky note. A third checks
 * that an empty profile path yields an error and an empty tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelsaNor.Tests
{
    [Collection("Windows")]
    public class ProfileTests
    {
        [Fact]
        public void ProfileShowsEachStoreAndPagesAFolder()
        {
            string dir = Store.Dir();
            // 150 mails, P000 to P149, each with an attachment named f.txt.
            Store.Write(dir, "a.xml", "Mailbox A", Store.Folder("Inbox", "IPF.Note", Store.Mails(150, "P", "f.txt")));
            Store.Write(dir, "b.xml", "Archive B", Store.Folder("Contacts", "IPF.Contact", "<item class=\"IPM.Contact\" DisplayName=\"Bob\" Email1Address=\"bob@example.com\"/><item class=\"IPM.Contact\" DisplayName=\"Gil\"/>"));
            Environment.SetEnvironmentVariable("OUTLOOK_PROFILE", dir);
            MainFormCustom f = Ui.Main();
            f.ConfRedemption();

            TreeNodeCollection roots = Ui.Get<TriStateTreeView>(f, "treeView1").Nodes;
            // One root node for each store file, titled with the store's name rather than its file
            // name.
            Assert.Equal(new[] { "Mailbox A", "Archive B" }, roots.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("(Outlook) Archive B", roots[1].ToolTipText);
            TreeNode inbox = roots[0].FirstNode;
            MainFormCustom.m_TreeEventArgs = new TreeViewEventArgs(inbox);
            f.ShowFolderItems();
            Label count = Ui.Get<Label>(f, "labelCountShow");
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            // The first page holds 100 items.
            Assert.Equal("1 to 100 items of 150", count.Text);
            f.ForwardItems();
            // After one forward step the second page shows the remaining 50 items.
            Assert.Equal("101 to 150 items of 150", count.Text);
            // Column 3 holds the subject, and the page's first row is the 101st mail, P100.
            Assert.Equal("P100", grid.Rows[0].Cells[3].Value);
            // Row index 1 of the second page is P101, which the preview has to write out.
            MainFormCustom.m_CellEventArgs = new DataGridViewCellEventArgs(2, 1);
            f.PreviewItem();
            Assert.Contains("P101", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Preview.html")));

            MainFormCustom.m_TreeEventArgs = new TreeViewEventArgs(roots[1].FirstNode);
            f.ShowFolderItems();
            Assert.Equal("Bob", grid.Rows[0].Cells[2].Value);
            // The settings button opens a filter dialog, which the callback fills with From "bo"
            // and applies. "bo" matches Bob but not Gil.
            Ui.Answer(() => Ui.Click(f, "buttonSettingView_Click"), d => { Ui.Get<CheckBox>(d, "checkBoxFrom").Checked = true; Ui.Get<TextBox>(d, "textBoxFrom").Text = "bo"; Ui.Click(d, "buttonFilter_Click"); });
            // The filtered grid is filled through a worker's Invoke, so messages are pumped until
            // it shows one row.
            Ui.Wait(() => count.Text == "1 to 1 items of 1" && grid.Rows.Count == 1);
            Assert.Equal("Bob", grid.Rows[0].Cells[2].Value);
            f.Dispose();
        }

        [Theory]
        [InlineData("Work, Home", "Work")]
        [InlineData("", "None")]
        public void StickyNoteRowShowsItsFirstCategory(string categories, string shown)
        {
            string dir = Store.Dir();
            Store.Write(dir, "a.xml", "Mailbox A", Store.Folder("Notes", "IPF.StickyNote", "<item class=\"IPM.StickyNote\" Subject=\"Call Ann\" Categories=\"" + categories + "\"/>"));
            Environment.SetEnvironmentVariable("OUTLOOK_PROFILE", dir);
            MainFormCustom f = Ui.Main();
            f.ConfRedemption();
            MainFormCustom.m_TreeEventArgs = new TreeViewEventArgs(Ui.Get<TriStateTreeView>(f, "treeView1").Nodes[0].FirstNode);
            // An empty answer means no message box appeared while the folder loaded.
            Assert.Equal("", Ui.Answer(() => f.ShowFolderItems()));
            // Column 4 shows the first of the comma-separated categories; with none, it reads
            // "None".
            Assert.Equal(shown, Ui.Get<DataGridView>(f, "dataGridView1").Rows[0].Cells[4].Value);
            f.Dispose();
        }

        [Fact]
        public void WithoutAProfileTheErrorIsShownAndTheTreeStaysEmpty()
        {
            // An empty profile path is expected to bring up a message naming the variable.
            Environment.SetEnvironmentVariable("OUTLOOK_PROFILE", "");
            MainFormCustom f = Ui.Main();
            string shown = Ui.Answer(() => f.ConfRedemption());
            Assert.Contains("OUTLOOK_PROFILE", shown);
            Assert.Empty(Ui.Get<TriStateTreeView>(f, "treeView1").Nodes);
            f.Dispose();
        }
    }
}
