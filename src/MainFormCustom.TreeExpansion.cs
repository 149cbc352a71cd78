/*
 * Lazily fills a folder tree one level ahead: when a node is expanded, its first child gets its
 * own subfolders, and so do each of that child's later siblings. Each node's Tag holds a
 * FolderIdGetSet whose Type chooses the source: "outlook" folders are read through a Redemption
 * session logged on to m_ChosenProfile, and "ostpst" folders are read from the file at Path with
 * Aspose's PersonalStorage. The new child nodes take their parent's RootID. The session or the
 * storage stays open until every sibling has been filled, and is closed afterwards. Tree changes
 * are made through treeView1.Invoke.
 */
using System;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Redemption;

namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {


        public void ExpandingNode(TreeNode tRoot)
        {
            // Each expansion waits 200 ms before any folder is read.
            System.Threading.Thread.Sleep(200);
            try
            {
                TreeNode frstNode = tRoot.FirstNode;
                if (frstNode != null)
                {
                    // A Tag that is not a FolderIdGetSet throws here, and the outer catch only
                    // shows the message.
                    FolderIdGetSet _ids = (FolderIdGetSet)frstNode.Tag;
                    // A first child that already has children counts as loaded, so the node is not
                    // read again.
                    if (frstNode.FirstNode == null && _ids.Type.Equals("outlook"))
                    {
                        // Any open session is closed first, so the logon below always uses
                        // m_ChosenProfile.
                        if (m_NS.LoggedOn)
                            m_NS.Logoff();
                        m_NS.Logon(m_ChosenProfile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                        RDOStore m_Store = m_NS.GetStoreFromID(_ids.StoreId, Type.Missing);
                        RDOFolder m_Folder = m_Store.GetFolderFromID(_ids.Id, Type.Missing);
                        RDOFolders subFolders = m_Folder.Folders;
                        int subFoldercount = subFolders.Count;
                        TreeNode[] _treeNodeArr = new TreeNode[subFoldercount];
                        // The Redemption folder collection is indexed from 1, so i runs from 1 to
                        // Count and fills slots i-1; a Count of 3 reads items 1, 2 and 3 into
                        // slots 0, 1 and 2.
                        for (int i = 1; i <= subFoldercount; i++)
                        {
                            try
                            {
                                RDOFolder itFolder = subFolders[i];
                                TreeNode _itChild = new TreeNode(itFolder.Name);
                                FolderIdGetSet _ids2 = new FolderIdGetSet();
                                _ids2.Name = itFolder.Name;
                                _ids2.Id = itFolder.EntryID;
                                _ids2.Path = itFolder.Name;
                                _ids2.StoreId = itFolder.StoreID;
                                _ids2.Type = "outlook";
                                _ids2.RootID = _ids.RootID;
                                _itChild.Tag = _ids2;
                                // If one folder fails, its slot stays null and the others are
                                // still added. The array may therefore hold gaps when it reaches
                                // FilledNodes.
                                _treeNodeArr[i - 1] = _itChild;
                            }
                            catch (Exception generalEx)
                            {
                                // A failing folder is logged and shown in its own message box, and
                                // the loop then moves on to the next folder.
                                WriteLog(DateTime.Now.ToString() + "___" + generalEx.Message + "\n" + generalEx.StackTrace + "\n______________________________________\n\n\n");
                                TopMostMessageBox.Show(generalEx.Message, "Northwind Outlook Attachment Extractor",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        TreeNode[] trGroup = FilledNodes(_treeNodeArr);
                        // The new nodes are added on the thread that owns treeView1.
                        treeView1.Invoke(new Action(() =>
                        {
                            frstNode.Nodes.AddRange(trGroup);
                        }));

                        //Adding child nodes to the following sibling nodes
                        if (frstNode.NextNode != null)
                        {
                            TreeNode it = frstNode;
                            // Each later sibling is filled while the session from the logon above
                            // is still open, and the logoff below comes only after the last
                            // sibling.
                            while (it.NextNode != null)
                            {
                                it = it.NextNode;
                                toAddSubFolder(it);
                            }
                        }
                        m_NS.Logoff();
                    }
                    if (frstNode.FirstNode == null && _ids.Type.Equals("ostpst"))
                    {
                        //Opening PST file
                        if (tRoot.Parent != null)
                        {
                            try
                            {
                                m_PS = PersonalStorage.FromFile(_ids.Path, false);
                                FolderInfo folderinfo2 = null;
                                // The returned flag is not checked. If the id is not found,
                                // folderinfo2 stays null, and GetSubFolders throws into the catch
                                // below.
                                m_PS.TryToGetFolderById(_ids.Id, out folderinfo2);
                                FolderInfoCollection foldercol = folderinfo2.GetSubFolders();
                                TreeNode[] _treeNodeArr = new TreeNode[foldercol.Count];
                                int setCounter = 0;
                                // When there are no subfolders, no nodes are added, but the
                                // siblings below are still filled.
                                if (foldercol.Count > 0)
                                {
                                    foreach (FolderInfo fldrIt in foldercol)
                                    {
                                        try
                                        {
                                            TreeNode _itChild = new TreeNode(fldrIt.DisplayName);
                                            FolderIdGetSet _ids2 = new FolderIdGetSet();
                                            _ids2.Name = fldrIt.DisplayName;
                                            _ids2.Id = fldrIt.EntryIdString;
                                            // Children keep the same file path, so a later
                                            // expansion reopens the same PST file.
                                            _ids2.Path = _ids.Path;
                                            // The StoreId is left empty because PST folders are
                                            // found by file path and entry id, not by store.
                                            _ids2.StoreId = "";
                                            _ids2.Type = "ostpst";
                                            _ids2.RootID = _ids.RootID;
                                            _itChild.Tag = _ids2;
                                            _treeNodeArr[setCounter] = _itChild;
                                            setCounter++;
                                        }
                                        catch (Exception generalEx)
                                        {
                                            WriteLog(DateTime.Now.ToString() + "___" + generalEx.Message + "\n" + generalEx.StackTrace + "\n______________________________________\n\n\n");
                                            // The counter also moves on after a failure, so the
                                            // slot stays null and later folders keep their
                                            // positions, as in the Outlook branch.
                                            setCounter++;
                                            TopMostMessageBox.Show(generalEx.Message, "Northwind Outlook Attachment Extractor",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    TreeNode[] trGroup = FilledNodes(_treeNodeArr);
                                    treeView1.Invoke(new Action(() =>
                                    {
                                        frstNode.Nodes.AddRange(trGroup);
                                    }));
                                }
                                //Adding child nodes to the following sibling nodes

                                if (frstNode.NextNode != null)
                                {
                                    TreeNode it = frstNode;
                                    while (it.NextNode != null)
                                    {
                                        it = it.NextNode;
                                        // Every sibling is read from the same open m_PS, so it
                                        // must not be disposed until the loop ends.
                                        toPSTAddSubFolder(it, m_PS);
                                    }
                                }
                                m_PS.Dispose();
                                m_PS = null;
                            }
                            catch (Exception generalEx)
                            {
                                WriteLog(DateTime.Now.ToString() + "___" + generalEx.Message + "\n" + generalEx.StackTrace + "\n______________________________________\n\n\n");
                                // m_PS can still be null here if opening the file threw.
                                if (m_PS != null)
                                {
                                    m_PS.Dispose();
                                    m_PS = null;
                                }
                                TopMostMessageBox.Show(generalEx.Message, "Northwind Outlook Attachment Extractor",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    // The node is expanded whatever its type, even when nothing new was loaded.
                    treeView1.Invoke(new Action(() =>
                    {
                        tRoot.Expand();
                    }));
                }
            }
            catch (Exception generalEx)
            {
                // Any open session is logged off so it does not outlive the failure. Unlike the
                // inner handlers, this one writes nothing to the log.
                if (m_NS != null && m_NS.LoggedOn)
                    m_NS.Logoff();
                TopMostMessageBox.Show(generalEx.Message, "Northwind Outlook Attachment Extractor",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
