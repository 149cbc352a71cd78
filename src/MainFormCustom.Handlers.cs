/*
 * Wires the folder tree, grid, buttons and menus to their handlers, and handles adding, removing
 * and filtering data files. A file is opened with PersonalStorage, and its folders become tree
 * nodes whose Tag holds a FolderIdGetSet with path, id, root id and type, which later handlers
 * read back. Shared fields such as m_ViewType, m_ViewFile, m_ViewFolder and m_ViewRootID describe
 * the folder the grid shows. The filter dialogs answer through m_BoolFilter and m_ResetFilter, and
 * m_List, m_Chosen and m_DGV_Selected carry the current selection to the extraction dialogs.
 * funToInitiateTreeview has to run before any of this, since it creates treeView1 and subscribes
 * every handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        /// <summary>
        /// The form logs through MigrationLevel's writer, so both write to m_logFilePath.
        /// </summary>
        public static void WriteLog(string strLog)
        {
            MigrationLevel.WriteLog(strLog);
        }

        /// <summary>
        /// Creates the folder tree in its panel, with the three-state check boxes, and joins the
        /// window's events to the methods that do the work.
        /// </summary>
        private void funToInitiateTreeview()
        {
            treeView1 = new TriStateTreeView();
            treeView1.Dock = DockStyle.Fill;
            treeView1.ShowNodeToolTips = true;
            treeView1.HideSelection = false;
            panelTLeft.Controls.Add(treeView1);
            // Expanding, selecting, previewing and paging run on thread-pool tasks, so each
            // handler returns to the UI thread at once.
            treeView1.BeforeExpand += (s, e) => Task.Run(() => ExpandingNode(e.Node));
            // The event args are stored before the task starts, because ShowFolderItems takes no
            // argument and so can only learn the selection from m_TreeEventArgs.
            treeView1.AfterSelect += (s, e) => { m_TreeEventArgs = e; Task.Run(() => ShowFolderItems()); };
            // Only a right click records the node, and that is the node cmsRemove1_Click later
            // removes.
            treeView1.NodeMouseClick += (s, e) => { if (e.Button == MouseButtons.Right) m_ToremoveNode = e.Node; };
            dataGridView1.CellDoubleClick += (s, e) => { m_CellEventArgs = e; Task.Run(() => PreviewItem()); };
            buttonBack.Click += (s, e) => Task.Run(() => backItems());
            buttonForward.Click += (s, e) => Task.Run(() => ForwardItems());
            addFileToolStripMenuItemAddFile.Click += addFileToolStripMenuItemAddFile_Click;
            toolStripMenuItemConfigureOutlook.Click += (s, e) => Task.Run(() => ConfRedemption());
            // State 1 is set on each root node only.
            buttonSelectAll.Click += (s, e) => { foreach (TreeNode n in treeView1.Nodes) TriStateTreeView.SetState(n, 1); };
            buttonRemoveAll.Click += buttonRemoveAll_Click;
            cmsRemove1.Click += cmsRemove1_Click;
            // The checked folders are collected at click time, just before the modal dialog opens,
            // so the dialog works on the current checks.
            toolStripMenuItemAttachment.Click += (s, e) => { m_List = CheckedFolders(); new ExtractAttachments().ShowDialog(this); };
            emailAddressesToolStripMenuItem.Click += (s, e) => { m_List = CheckedFolders(); m_Chosen = "Email"; new ExtractEmailAddresses().ShowDialog(this); };
            extractAttachmentsToolStripMenuItem.Click += (s, e) => { m_DGV_Selected = dataGridView1.SelectedRows; new AttachmentExtractSelected().ShowDialog(this); };
            extractEmailAddressesToolStripMenuItem.Click += (s, e) => { m_DGV_Selected = dataGridView1.SelectedRows; m_Chosen = "Email_Selected"; new EmailAddressesSelected().ShowDialog(this); };
            buttonSettingView.Click += buttonSettingView_Click;
        }

        /// <summary>
        /// The checked and partly checked folders, a checked folder standing for all below it.
        /// </summary>
        private List<TreeNode> CheckedFolders()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            // The search starts from the root nodes.
            FindCheckedNodes(nodes, treeView1.Nodes);
            return nodes;
        }

        /// <summary>
        /// Opens the filter dialog for the viewed folder's type; Apply fills the grid with the
        /// matching items, Reset shows the folder whole again.
        /// </summary>
        private void buttonSettingView_Click(object sender, EventArgs e)
        {
            try
            {
                FolderInfo folder = null;
                string type;
                // For a data file the folder type is its ContainerClass. Otherwise it is the
                // DefaultMessageClass of the Outlook folder, read through the m_NS session.
                if (m_ViewType.Equals("ostpst"))
                {
                    m_PS = PersonalStorage.FromFile(m_ViewFile, false);
                    m_PS.TryToGetFolderById(m_ViewFolder, out folder);
                    type = folder.ContainerClass;
                }
                else
                {
                    // The session logs on with the chosen profile only when it is not already
                    // logged on.
                    if (!m_NS.LoggedOn)
                        m_NS.Logon(m_ChosenProfile);
                    type = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder).DefaultMessageClass;
                }
                // folder is set only on the data-file branch, so pst tells the two sources apart.
                // If the id is not found, folder stays null and reading ContainerClass throws,
                // which the catch logs and reports.
                bool pst = folder != null;
                // Types are matched by substring in this order: contact, appointment, task. For
                // example, "IPF.Contact" picks the contact filter, and any other type falls
                // through to the mail filter.
                if (type.Contains("Contact"))
                {
                    new FilterContactItem().ShowDialog(this);
                    // The filtering starts on a task only after the modal dialog has closed with
                    // Apply.
                    if (m_BoolFilter)
                        Task.Run(() => { if (pst) FunToFilterContactItemPST(folder); else FunToFilterContactItemOutlook(); });
                }
                else if (type.Contains("Appointment"))
                {
                    new FilterCalendarItem().ShowDialog(this);
                    if (m_BoolFilter)
                        Task.Run(() => { if (pst) FunToFilterCalendarItemPST(folder); else FunToFilterCalendarItemOutlook(); });
                }
                else if (type.Contains("Task"))
                {
                    new FilterTaskItem().ShowDialog(this);
                    if (m_BoolFilter)
                        Task.Run(() => { if (pst) FunToFilterTaskItemPST(folder); else FunToFilterTaskItemOutlook(); });
                }
                else
                {
                    new FilterMailItem().ShowDialog(this);
                    if (m_BoolFilter)
                        Task.Run(() => { if (pst) FunToFilterMailItemPST(folder); else FunToFilterMailItemOutlook(); });
                }
                if (m_ResetFilter)
                    Task.Run(() => ShowFolderItems());
                // Both flags are cleared, so the next dialog starts with neither set and a later
                // cancel does not repeat the last action.
                m_BoolFilter = false;
                m_ResetFilter = false;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a data file and adds it as a root with its folders, two levels deep, so that
        /// every folder with subfolders shows it; deeper levels load as they are expanded.
        /// </summary>
        private void addFileToolStripMenuItemAddFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            string file = openFileDialog1.FileName;
            try
            {
                // Each root's Tag is cast to FolderIdGetSet and its Path compared with the chosen
                // file, so the same file cannot be added twice.
                if (treeView1.Nodes.Cast<TreeNode>().Any(n => ((FolderIdGetSet)n.Tag).Path == file))
                {
                    TopMostMessageBox.Show("The file is already added:\n" + file, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The storage is closed when this block ends, so the nodes keep only ids and the
                // path in their tags.
                using (PersonalStorage ps = PersonalStorage.FromFile(file, false))
                {
                    FolderInfo root = ps.RootFolder;
                    TreeNode rootN = new TreeNode(Path.GetFileName(file));
                    rootN.ContextMenuStrip = cmsRemove;
                    rootN.StateImageIndex = 0;
                    rootN.ToolTipText = file;
                    // Type "ostpst" marks a file root, the value the filter handler tests. The
                    // root's own id doubles as RootID, which cmsRemove1_Click compares with
                    // m_ViewRootID.
                    rootN.Tag = new FolderIdGetSet { Name = rootN.Text, Id = root.EntryIdString, Path = file, StoreId = "", Type = "ostpst", RootID = root.EntryIdString };
                    // Child nodes are built from the root's subfolders, with the file path and
                    // root id passed down to them.
                    TreeNode[] nodes = FilledNodes(PSTFolderNodes(root.GetSubFolders(), file, root.EntryIdString));
                    rootN.Nodes.AddRange(nodes);
                    // Each child is filled with its own subfolders now, giving the second level.
                    foreach (TreeNode n in nodes)
                        toPSTAddSubFolder(n, ps);
                    // The root is added only after its subtree is built, so an exception above
                    // leaves no partial root in the tree.
                    treeView1.Nodes.Add(rootN);
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empties the grid and its labels and disables back, forward and filter, since no folder
        /// is on view any more.
        /// </summary>
        private void ClearView()
        {
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            labelViewedFolder.Text = "";
            labelCountShow.Text = "";
            buttonBack.Enabled = buttonForward.Enabled = buttonSettingView.Enabled = false;
        }

        /// <summary>
        /// Removes every root and then clears the view.
        /// </summary>
        private void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            treeView1.Nodes.Clear();
            ClearView();
        }

        /// <summary>
        /// Removes the root that the context menu was opened on; the grid is emptied when it
        /// showed a folder of that root.
        /// </summary>
        private void cmsRemove1_Click(object sender, EventArgs e)
        {
            if (m_ToremoveNode == null)
                return;
            // If the grid shows a folder that belongs to the root being removed, the view is
            // cleared.
            if (((FolderIdGetSet)m_ToremoveNode.Tag).RootID == m_ViewRootID)
                ClearView();
            treeView1.Nodes.Remove(m_ToremoveNode);
            // Reset to null, so a later click without a new right click does nothing.
            m_ToremoveNode = null;
        }
    }
}
