/*
 * Runs the main window as a borderless form that handles its own dragging through the header
 * panel, its own edge hit-testing in WndProc, and a confirmation before closing. At construction
 * it sets up the frame, shows a license label, and registers two COM libraries from a dependency
 * folder through elevated regsvr32 runs. Folder trees come from two sources: a Redemption
 * RDOSession over a chosen profile (tag type "outlook") and an Aspose PersonalStorage (tag type
 * "ostpst"), with a FolderIdGetSet in every node's Tag. One level below each root is built up
 * front; sub-folders are loaded when a childless node is passed to the matching loader, and nodes
 * reach treeView1 through Invoke. Helper walks then collect nodes by their Checked state or state
 * image index.
 */
using Aspose.Email.Storage.Pst;
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;
using BelsaNor;

namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        #region Variables
        /// <summary>
        /// Window message that asks which part of the window lies under the cursor; WndProc answers
        /// it itself instead of leaving it to the base class.
        /// </summary>
        private const int WM_NCHITTEST = 0x84;
        /// <summary>
        /// Hit-test code that WndProc returns for the bottom-right corner zone; the other zones use
        /// literal codes.
        /// </summary>
        private const int HTBOTTOMRIGHT = 17;
        /// <summary>
        /// Set by MouseDown and cleared by MouseUp; MouseMove moves the window only while it is
        /// true.
        /// </summary>
        private bool m_mouseDown;
        /// <summary>
        /// Cursor position inside the header control at MouseDown, kept as the grab point so the
        /// window follows the cursor without jumping.
        /// </summary>
        private Point m_lastLocation;
        /// <summary>
        /// Disposed by the close handler when it is not null; toPSTAddSubFolder works on the
        /// storage passed to it rather than on this field.
        /// </summary>
        private PersonalStorage m_PS;
        private int m_ViewInitial;
        private int m_ViewLast;
        private int m_LastAddition;
        bool m_instanceBool;
        public static object m_CellEventArgs;
        public static object m_TreeEventArgs;
        /// <summary>
        /// Tree of stores and folders; nodes carry a FolderIdGetSet in Tag and use StateImageIndex
        /// values 0, 1 and 2, which the search helpers read.
        /// </summary>
        private TriStateTreeView treeView1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Button buttonCross;
        private System.Windows.Forms.Button buttonMinimize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel MainPane;
        private System.Windows.Forms.Panel SubMainPane;
        private System.Windows.Forms.Panel panelMainLower;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelViewedFolder;
        private System.Windows.Forms.Label labelCountShow;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.Panel panelMainBack;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelPanelExtra;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSeparateItems;
        private System.Windows.Forms.ToolStripMenuItem extractAttachmentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extractEmailAddressesToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip cmsRemove;
        private System.Windows.Forms.ToolStripMenuItem cmsRemove1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem addFileToolStripMenuItemAddFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfigureOutlook;
        private System.Windows.Forms.ToolStripMenuItem sToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAttachment;
        private System.Windows.Forms.ToolStripMenuItem emailAddressesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonRemoveAll;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Panel panelTreeview;
        private System.Windows.Forms.Panel panelTLeft;
        private System.Windows.Forms.SplitContainer splitContainerButtonHalf;
        private System.Windows.Forms.WebBrowser wB;
        public System.Windows.Forms.Button buttonSettingView;
        private System.Windows.Forms.Button buttonMaximize;
        #endregion

        #region taskbar height location holding
        /// <summary>
        /// Side of the primary screen that GetTaskBarLocation infers from the gap between the
        /// screen bounds and its working area.
        /// </summary>
        public enum TaskBarLocation
        {
            TOP,
            BOTTOM,
            LEFT,
            RIGHT
        }

        /// <summary>
        /// Infers the taskbar side from the primary screen only. If the working area is as wide as
        /// the screen, the bar is at the top when the working area starts below y = 0, otherwise at
        /// the bottom. If the widths differ, a working area that starts right of x = 0 means left,
        /// anything else means right. Example: bounds 1920 wide with the working area at x = 60 and
        /// 1860 wide gives LEFT. With no visible bar the widths match and Top is 0, so BOTTOM is
        /// returned.
        /// </summary>
        private TaskBarLocation GetTaskBarLocation()
        {
            TaskBarLocation location = TaskBarLocation.BOTTOM;
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top > 0)
                {
                    location = TaskBarLocation.TOP;
                }
            }
            else
            {
                if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left > 0)
                {
                    location = TaskBarLocation.LEFT;
                }
                else
                {
                    location = TaskBarLocation.RIGHT;
                }
            }
            return location;
        }
        #endregion

        #region Minimize Main Form
        /// <summary>
        /// Minimises without changing any other state; exceptions are dropped.
        /// </summary>
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch (Exception) { }
        }
        #endregion

        #region Maximize Main Form
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            try
            {
                // The button glyph is the only record of the state: any text other than the
                // restore glyph leads to maximising, and each branch writes the glyph that the
                // next click tests.
                if (buttonMaximize.Text != "🗗")
                {
                    this.WindowState = FormWindowState.Maximized;
                    buttonMaximize.Text = "🗗";
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    buttonMaximize.Text = "🗖";
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region Close Main Form
        /// <summary>
        /// Teardown runs only after a Yes answer; No leaves the form and the storage untouched.
        /// </summary>
        private void buttonCross_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Do you want to close the window?", "Kernel Outlook Attachment Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The storage is released before the dependency folders are removed and the
                    // form is disposed.
                    if (m_PS != null)
                        m_PS.Dispose();
                    // The folder names are relative, so they resolve against the process's current
                    // directory; Delete(true) then removes each folder together with anything
                    // still inside it.
                    if (Directory.Exists("x64Dependency"))
                    {
                        DirectoryInfo di = new DirectoryInfo("x64Dependency");
                        foreach (FileInfo file in di.GetFiles())
                        {
                            file.Delete();
                        }
                        di.Delete(true);
                    }
                    if (Directory.Exists("x86Dependency"))
                    {
                        DirectoryInfo di = new DirectoryInfo("x86Dependency");
                        foreach (FileInfo file in di.GetFiles())
                        {
                            file.Delete();
                        }
                        di.Delete(true);
                    }
                    this.Dispose();
                }
            }
            catch (Exception ex)
            {
                // A dependency library still loaded by the program cannot be deleted; the window
                // closes all the same.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                this.Dispose();
            }
        }
        #endregion

        #region Mouse events for Moving and Resizing
        /// <summary>
        /// Moves the window by the distance the cursor has travelled since MouseDown: new X =
        /// Location.X - grab.X + e.X, and the same for Y. Example: grabbed at (50, 10) with the
        /// cursor now at (70, 15), the window shifts by (20, 5). Each branch moves only while
        /// Location plus e stays more than 10 pixels clear of the taskbar edge; otherwise that
        /// event is ignored and the window stays put.
        /// </summary>
        private void panelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
				if (m_mouseDown)
				{
					TaskBarLocation location = GetTaskBarLocation();
					if (location == TaskBarLocation.TOP)
					{
						// Bar thickness from the height difference: 1080 bounds and a 1040 working
						// area give 40, so a move needs Location.Y + e.Y above 50.
						int taskHeight = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;

						if (this.Location.Y + e.Y > taskHeight + 10)
						{
							this.Location = new System.Drawing.Point(this.Location.X - m_lastLocation.X + e.X, this.Location.Y - m_lastLocation.Y + e.Y);
						}
					}
					else if (location == TaskBarLocation.BOTTOM)
					{
						int taskHeight = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;

						// Same margin from the bottom: with a 40-pixel bar, Location.Y + e.Y must
						// stay under 1080 - 50 = 1030.
						if (this.Location.Y + e.Y < (Screen.PrimaryScreen.Bounds.Height - (taskHeight + 10)))
						{
							this.Location = new System.Drawing.Point(this.Location.X - m_lastLocation.X + e.X, this.Location.Y - m_lastLocation.Y + e.Y);
						}
					}
					else if (location == TaskBarLocation.LEFT)
					{
						// Named taskHeight but measured horizontally, as the width taken by a bar
						// on the side.
						int taskHeight = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;

						if (this.Location.X + e.X > taskHeight + 10)
						{
							this.Location = new System.Drawing.Point(this.Location.X - m_lastLocation.X + e.X, this.Location.Y - m_lastLocation.Y + e.Y);
						}
					}
					else
					{
						int taskHeight = Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width;

						// Mirror of the left case: with a 1920-wide screen and a 60-pixel bar,
						// Location.X + e.X must stay under 1850.
						if (this.Location.X + e.X < (Screen.PrimaryScreen.Bounds.Width - (taskHeight + 10)))
						{
							this.Location = new System.Drawing.Point(this.Location.X - m_lastLocation.X + e.X, this.Location.Y - m_lastLocation.Y + e.Y);
						}
					}
				}
			}
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
            }
        }

        /// <summary>
        /// Ends a drag; a move event after this leaves the window where it is.
        /// </summary>
        private void panelHeader_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                m_mouseDown = false;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a drag by storing the grab point in the coordinates of the control that raised
        /// the event, which MouseMove compares against its own e.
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
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
            }
        }
        #endregion

        #region Referesh Background call
        /// <summary>
        /// Custom hit-testing for a borderless window. The cursor, converted to client coordinates,
        /// is classified against a band FrameSize pixels wide along each edge. Corners are tested
        /// before edges, so a point in two bands, such as (0, 0), gets the corner code. Anything
        /// inside the band gets code 2. All other messages go straight to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Band width in pixels, equal to the 1-pixel Padding set in the constructor. With an
            // 800-wide window, X from 799 upward counts as the right edge.
            int FrameSize = 1;
            if (m.Msg == WM_NCHITTEST)
            {
                // The base handler runs first for its default processing; every branch below then
                // overwrites its result.
                base.WndProc(ref m);

                Point cursor = this.PointToClient(Cursor.Position);

                if (cursor.X <= FrameSize && cursor.Y <= FrameSize)
                {
                    m.Result = (IntPtr)13;
                }
                else if (cursor.X >= (this.Width - FrameSize) && cursor.Y <= FrameSize)
                {
                    m.Result = (IntPtr)14;
                }
                else if (cursor.X <= FrameSize && cursor.Y >= (this.Height - FrameSize))
                {
                    m.Result = (IntPtr)16;
                }
                else if (cursor.X >= (this.Width - FrameSize) && cursor.Y >= (this.Height - FrameSize))
                {
                    m.Result = (IntPtr)HTBOTTOMRIGHT;
                }
                else if (cursor.X <= FrameSize)
                {
                    m.Result = (IntPtr)10;
                }
                else if (cursor.X >= (this.Width - FrameSize))
                {
                    m.Result = (IntPtr)11;
                }
                else if (cursor.Y <= FrameSize)
                {
                    m.Result = (IntPtr)12;
                }
                else if (cursor.Y >= (this.Height - FrameSize))
                {
                    m.Result = (IntPtr)15;
                }
                else
                {
                    m.Result = (IntPtr)2;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        #region Register Dependency
        /// <summary>
        /// Registers two COM libraries with regsvr32 when a dependency folder sits beside the
        /// executable. The x86 folder wins when both exist, because the second test is an else-if.
        /// Each library runs through cmd with the runas verb, so every run can raise an elevation
        /// prompt; the verb takes effect only because UseShellExecute is true. The runs are
        /// sequential, and WaitForExit holds the caller (the constructor) until each one finishes.
        /// </summary>
        public void funToRegisterDependency()
        {
            WaitForm WF = null;
            try
            {
                string exepath = Application.StartupPath;
                if (Directory.Exists(exepath + "\\x86Dependency") || Directory.Exists(exepath + "\\x64Dependency"))
                {
                    // The wait form is shown only when a dependency folder exists, and it is
                    // disposed after both registrations, or when one fails.
                    WF = new WaitForm(12);
                    WF.Show();
                    if (Directory.Exists(exepath + "\\x86Dependency"))
                    {
                        exepath += "\\x86Dependency";
                        // Rebuilds the path segment by segment and wraps any segment that contains
                        // a space in quotes. For example, C:\Program Files\App gives C:\"Program
                        // Files"\App. REGSVR32 is given the plain path instead, quoted once below.
                        string[] folderArray = exepath.Split('\\');
                        string word = "";
                        foreach (var folderItem in folderArray)
                        {
                            if (folderItem.Contains(' '))
                            {
                                if (word.Equals(""))
                                {
                                    word = "\"" + folderItem + "\"";
                                }
                                else
                                {
                                    word += "\\" + "\"" + folderItem + "\"";
                                }
                            }
                            else
                            {
                                if (word.Equals(""))
                                {
                                    word = folderItem;
                                }
                                else
                                {
                                    word += "\\" + folderItem;
                                }
                            }
                        }

                        foreach (var dllItem in new string[] { "ProfMan.dll", "Redemption.dll" })
                        {
                            // Example: with exepath C:\Program Files\App\x86Dependency this gives
                            // "C:\Program Files\App\x86Dependency\ProfMan.dll" as one quoted
                            // argument, so the space survives cmd parsing.
                            var processName = "\"" + exepath + "\\" + dllItem + "\"";

                            ProcessStartInfo pcsInfo = new ProcessStartInfo();
                            Process process = new Process();
                            // /s keeps regsvr32 from showing its own result dialogs, and the
                            // hidden window style hides the console, so only the elevation prompt
                            // can appear.
                            string fullCommand = @"REGSVR32 /s " + processName;
                            pcsInfo.UseShellExecute = true;
                            // cmd.exe is taken from the system folder and given /c, so the shell
                            // exits once regsvr32 returns and WaitForExit can end.
                            pcsInfo.FileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "cmd.exe");
                            pcsInfo.Verb = "runas";
                            pcsInfo.Arguments = "/c " + fullCommand;
                            pcsInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            process.StartInfo = pcsInfo;
                            process.Start();
                            // WaitForExit keeps the two registrations in order; the exit code is
                            // not read.
                            process.WaitForExit();
                        }
                    }
                    else if (Directory.Exists(exepath + "\\x64Dependency"))
                    {
                        // Same steps for the 64-bit folder name and its two library files.
                        exepath += "\\x64Dependency";
                        string[] folderArray = exepath.Split('\\');
                        string word = "";
                        foreach (var folderItem in folderArray)
                        {
                            if (folderItem.Contains(' '))
                            {
                                if (word.Equals(""))
                                {
                                    word = "\"" + folderItem + "\"";
                                }
                                else
                                {
                                    word += "\\" + "\"" + folderItem + "\"";
                                }
                            }
                            else
                            {
                                if (word.Equals(""))
                                {
                                    word = folderItem;
                                }
                                else
                                {
                                    word += "\\" + folderItem;
                                }
                            }
                        }

                        foreach (var dllItem in new string[] { "ProfMan64.dll", "Redemption64.dll" })
                        {
                            var processName = "\"" + exepath + "\\" + dllItem + "\"";

                            ProcessStartInfo pcsInfo = new ProcessStartInfo();
                            Process process = new Process();
                            string fullCommand = @"C:\Windows\SysWOW64\REGSVR32 /s " + processName;
                            pcsInfo.UseShellExecute = true;
                            pcsInfo.FileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "cmd.exe");
                            pcsInfo.Verb = "runas";
                            pcsInfo.Arguments = "/c " + fullCommand;
                            pcsInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            process.StartInfo = pcsInfo;
                            process.Start();
                            process.WaitForExit();
                        }
                    }
                    // Reached only after both runs; a throw skips this line, so the catch disposes
                    // the wait form as well.
                    WF.Dispose();
                }
            }
            catch (Exception ex)
            {
                // WF is still null if the failure came before the wait form was created. A
                // declined elevation prompt makes Process.Start throw and also ends up here.
                if (WF != null)
                    WF.Dispose();
                MessageBox.Show(this, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Generate Node(TreeNode for TreeView)
        /// <summary>
        /// Compacts an array by dropping null slots while keeping their order: [A, null, B] becomes
        /// [A, B], and an empty or all-null input gives an empty array. A null input makes the
        /// foreach throw, which is logged and answered with null, so a caller that hands the result
        /// to AddRange then fails in turn.
        /// </summary>
        public TreeNode[] FilledNodes(TreeNode[] trNodes)
        {
            try
            {
                int count = 0;
                List<TreeNode> trAdd = new List<TreeNode>();
                foreach (TreeNode trNode in trNodes)
                {
                    if (trNode != null)
                    {
                        trAdd.Add(trNode);
                        count++;
                    }
                }
                trNodes = trAdd.ToArray();
                return trNodes;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return trNodes = null;
            }
        }
        /// <summary>
        /// Builds one unchecked node per folder of a PST/OST collection. Each node is tagged with
        /// its entry id, its file path and the type "ostpst". A folder that throws leaves a null
        /// slot, so the result must go through FilledNodes.
        /// </summary>
        public TreeNode[] PSTFolderNodes(FolderInfoCollection fc, string str, string RootID)
        {
            // The array is sized from the list count so every folder keeps its own slot, filled or
            // left null.
            try
            {
                List<FolderInfo> lstfc = (List<FolderInfo>)fc;
                TreeNode[] trNodeCollec = new TreeNode[lstfc.Count];
                int nCount = 0;
                foreach (FolderInfo item in lstfc)
                {
                    try
                    {
                        TreeNode tr = new TreeNode(item.DisplayName);
                        tr.StateImageIndex = 0;
                        FolderIdGetSet objFGS = new FolderIdGetSet();
                        objFGS.Name = item.DisplayName;
                        objFGS.Id = item.EntryIdString;
                        objFGS.Path = str;
                        objFGS.StoreId = "";
                        objFGS.Type = "ostpst";
                        objFGS.RootID = RootID;
                        tr.Tag = objFGS;
                        trNodeCollec[nCount] = tr;
                        nCount++;
                    }
                    catch (Exception ex)
                    {
                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        // The index still advances on failure, leaving that slot null for
                        // FilledNodes to drop and keeping later folders in their positions.
                        nCount++;
                        TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                return trNodeCollec;
            }
            catch (Exception ec)
            {
                // An outer failure returns null without writing to the log; FilledNodes turns a
                // null input into null as well.
                TopMostMessageBox.Show(ec.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        /// <summary>
        /// Loads one level of sub-folders for a node tagged "outlook", reopening the folder through
        /// m_NS by its entry id. The collection is read from index 1 to Count, while slots use
        /// count - 1. The finished group goes onto the node through Invoke, which runs the addition
        /// on the UI thread and blocks until it is done, so this method can be called from a worker
        /// thread.
        /// </summary>
        public void toAddSubFolder(TreeNode tNode)
        {
            try
            {
                TreeNode nxtNode = tNode;
                FolderIdGetSet obj = (FolderIdGetSet)nxtNode.Tag;
                // A different tag type, or a node that already has children, leaves the tree
                // unchanged, so a repeat call after a successful load adds nothing. If every
                // sub-folder failed, the node stays childless and a later call tries again.
                if (nxtNode.FirstNode == null && obj.Type.Equals("outlook"))
                {
                    RDOFolders SubFolder = m_NS.GetFolderFromID(obj.Id).Folders;
                    TreeNode[] node = new TreeNode[SubFolder.Count];
                    int count = 1;
                    while (count <= SubFolder.Count)
                    {
                        RDOFolder RF = null;
                        try
                        {
                            RF = SubFolder[count];
                            // While the name read back equals that exception text, the same index
                            // is read again before the node is built.
                            while (RF.Name == "Exception has been thrown by the target of an invocation.")
                            {
                                RF = SubFolder[count];
                            }
                            TreeNode trNode = new TreeNode(RF.Name);
                            FolderIdGetSet objFGS = new FolderIdGetSet();
                            objFGS.Name = RF.Name;
                            objFGS.Id = RF.EntryID;
                            objFGS.Path = RF.Name;
                            objFGS.StoreId = RF.StoreID;
                            objFGS.Type = "outlook";
                            objFGS.RootID = obj.RootID;
                            trNode.Tag = objFGS;
                            node[count - 1] = trNode;
                            count++;
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            // Advancing on failure moves on to the next folder and leaves a null
                            // slot for FilledNodes to drop.
                            count++;
                            TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    TreeNode[] trGroup = FilledNodes(node);
                    treeView1.Invoke(new Action(() => { nxtNode.Nodes.AddRange(trGroup); }));
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Storage counterpart of toAddSubFolder for nodes tagged "ostpst". It looks the folder up
        /// by entry id in the PersonalStorage it is given and builds one node per sub-folder,
        /// indexing from 0. Child tags inherit the parent's Path and RootID, unlike the "outlook"
        /// loader, where Path is the folder's own name. Additions reach the tree through Invoke.
        /// </summary>
        public void toPSTAddSubFolder(TreeNode tNode, PersonalStorage personalStorage)
        {
            try
            {
                TreeNode nxtNode = tNode;
                FolderIdGetSet obj = (FolderIdGetSet)nxtNode.Tag;
                if (nxtNode.FirstNode == null && obj.Type.Equals("ostpst"))
                {
                    try
                    {
                        FolderInfo fdInfo = null;
                        // The bool result is not checked; if the lookup leaves fdInfo null,
                        // GetSubFolders throws and the inner catch reports it.
                        personalStorage.TryToGetFolderById(obj.Id, out fdInfo);
                        List<FolderInfo> subFolderInfos = (List<FolderInfo>)fdInfo.GetSubFolders();
                        TreeNode[] node = new TreeNode[subFolderInfos.Count];
                        int count = 0;
                        foreach (FolderInfo sfdInfo in subFolderInfos)
                        {
                            try
                            {
                                TreeNode trNode = new TreeNode(sfdInfo.DisplayName);
                                FolderIdGetSet objFGS = new FolderIdGetSet();
                                objFGS.Name = sfdInfo.DisplayName;
                                objFGS.Id = sfdInfo.EntryIdString;
                                objFGS.Path = obj.Path;
                                objFGS.StoreId = "";
                                objFGS.Type = "ostpst";
                                objFGS.RootID = obj.RootID;
                                trNode.Tag = objFGS;
                                node[count] = trNode;
                                count++;
                            }
                            catch (Exception ex)
                            {
                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                count++;
                                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        TreeNode[] trGroup = FilledNodes(node);
                        treeView1.Invoke(new Action(() => { nxtNode.Nodes.AddRange(trGroup); }));
                    }
                    catch (Exception ex)
                    {
                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog(DateTime.Now.ToString() + "___" + e.Message + "\n" + e.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(e.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds nodes for one level of folders under a store root. count is zero-based for the
        /// array slot and count + 1 for the collection index, and an empty collection returns an
        /// empty array. The message "The operation failed." stops the loop after a generic notice
        /// and leaves the remaining slots null; any other failure skips just that folder.
        /// </summary>
        public TreeNode[] OutlookFolderNodes(RDOFolders Subroot, string RootID)
        {
            try
            {
                RDOFolders trSubroot = Subroot;
                TreeNode[] node = new TreeNode[trSubroot.Count];
                int count = 0;
                if (node.Length != 0)
                {
                    while (count < trSubroot.Count)
                    {
                        try
                        {
                            RDOFolder rf = (RDOFolder)trSubroot[count + 1];
                            TreeNode trNode = new TreeNode(rf.Name);
                            trNode.StateImageIndex = 0;
                            FolderIdGetSet objFGS = new FolderIdGetSet();
                            objFGS.Name = rf.Name;
                            objFGS.Id = rf.EntryID;
                            objFGS.Path = rf.Name;
                            objFGS.StoreId = rf.StoreID;
                            objFGS.Type = "outlook";
                            objFGS.RootID = RootID;
                            trNode.Tag = objFGS;
                            node[count] = trNode;
                            count++;
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            if (ex.Message == "The operation failed.")
                            {
                                TopMostMessageBox.Show("Unable to load Folder content.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                            else
                            {
                                count++;
                                TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                return node;
            }
            catch (Exception e)
            {
                WriteLog(DateTime.Now.ToString() + "___" + e.Message + "\n" + e.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(e.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        #endregion

        #region Class for TreeView Checkbox
        /// <summary>
        /// Depth-first search for any descendant whose state image index is 1 or 2; the node passed
        /// in is not tested itself. The answer goes into the shared m_CheckUncheck flag rather than
        /// a return value, so the caller must clear the flag first. Once it is set, every level of
        /// the recursion breaks out of its loop.
        /// </summary>
        public void findSubCheckedNode(TreeNode trNode)
        {
            try
            {
                foreach (TreeNode tnode in trNode.Nodes)
                {
                    if (!m_CheckUncheck)
                    {
                        if (tnode.StateImageIndex == 1 || tnode.StateImageIndex == 2)
                        {
                            m_CheckUncheck = true;
                        }
                        else
                        {
                            findSubCheckedNode(tnode);
                        }
                    }
                    else { break; }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Adds each given node that is marked itself or has a marked descendant. Example: a root
        /// at index 0 whose grandchild is at index 1 is added, while a root with no marked node
        /// anywhere below is not.
        /// </summary>
        private void FindCheckedRootNodes(List<TreeNode> checked_nodes, List<TreeNode> nodes)
        {
            // Any exception ends the walk quietly, keeping the nodes added so far.
            try
            {
                foreach (TreeNode node in nodes)
                {
                    bool boolChecker = false;
                    if (node.StateImageIndex == 1 || node.StateImageIndex == 2)
                    {
                        boolChecker = true;
                    }
                    else
                    {
                        // The flag is reset before each search so one root's result cannot carry
                        // over into the next.
                        m_CheckUncheck = false;
                        findSubCheckedNode(node);
                        if (m_CheckUncheck)
                        {
                            boolChecker = true;
                        }
                    }
                    if (boolChecker)
                    {
                        checked_nodes.Add(node);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Adds only the level-0 nodes of the collection, without recursing; for treeView1.Nodes
        /// that is every node passed in.
        /// </summary>
        private void FindRootNodes(List<TreeNode> checked_nodes, TreeNodeCollection nodes)
        {
            try
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Level == 0)
                    {
                        checked_nodes.Add(node);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Collects nodes whose Checked property is true, descending into every node except those
        /// with state image index 1, so the children of such a node are never gathered. Checked and
        /// StateImageIndex are read as two separate values here.
        /// </summary>
        private void FindCheckedNodes(List<TreeNode> checked_nodes, TreeNodeCollection nodes)
        {
            try
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        checked_nodes.Add(node);
                    }
                    if (node.StateImageIndex != 1)
                    {
                        FindCheckedNodes(checked_nodes, node.Nodes);
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region Profile Selection Pop-up
        /// <summary>
        /// Imported so ChooseProfile can bring another process's main window to the front; it is
        /// declared void, so no result is checked.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        /// <summary>
        /// Blocks its caller in a loop while m_boolForFrontNotification stays true: every 1.5
        /// seconds it brings forward the main window of each process found by the given name. Only
        /// other code clearing that flag ends the loop, so a call on the UI thread would freeze the
        /// form. An exception ends the loop silently.
        /// </summary>
        public void ChooseProfile()
        {
            try
            {
                while (m_boolForFrontNotification)
                {
                    System.Threading.Thread.Sleep(1500);

                    Process[] WmpProc = Process.GetProcessesByName("OUTLOOK");
                    foreach (Process proc in WmpProc)
                    {
                        SwitchToThisWindow(proc.MainWindowHandle, true);
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region Redemption.dll Config
        /// <summary>
        /// Opens an RDOSession on m_ChosenProfile and adds one root node per store, tagged
        /// "outlook" with the entry id of the store's IPM root as both Id and RootID. Each root
        /// gets the cmsRemove menu and, when it has folders, its first level through
        /// OutlookFolderNodes and FilledNodes; deeper levels wait for toAddSubFolder. Roots go onto
        /// treeView1 through Invoke one store at a time, so a store that throws is skipped while
        /// the others still appear.
        /// </summary>
        public void ConfRedemption()
        {
            try
            {
                m_NS = new Redemption.RDOSession();
                m_NS.Logon(m_ChosenProfile);
                RDOStores rdoStores = m_NS.Stores;
                Redemption.RDOFolder rfcontrol = null;
                foreach (RDOStore s in rdoStores)
                {
                    try
                    {
                        Redemption.RDOFolder f = s.IPMRootFolder;
                        TreeNode rootN = new TreeNode(s.Name);
                        rootN.ContextMenuStrip = cmsRemove;
                        rootN.StateImageIndex = 0;
                        rootN.ToolTipText = "(Outlook) " + f.Store.Name;
                        FolderIdGetSet objFGS = new FolderIdGetSet();
                        objFGS.Name = s.Name;
                        objFGS.Id = f.EntryID;
                        objFGS.Path = s.Name;
                        objFGS.StoreId = f.StoreID;
                        objFGS.Type = "outlook";
                        objFGS.RootID = f.EntryID;
                        rootN.Tag = objFGS;
                        Redemption.RDOFolders folders = f.Folders;
                        if (folders.Count > 0)
                        {
                            // If OutlookFolderNodes fails it returns null, FilledNodes passes the
                            // null on, and AddRange throws into this store's catch, so that
                            // store's root is not added.
                            TreeNode[] nodes = FilledNodes(OutlookFolderNodes(folders, f.EntryID));
                            rootN.Nodes.AddRange(nodes);
                        }
                        treeView1.Invoke(new Action(() => { treeView1.Nodes.Add(rootN); }));
                    }
                    catch (Exception ex)
                    {
                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        // The access text is used only for these two messages and only when
                        // rfcontrol holds a name; every other failure shows its raw message.
                        if ((ex.Message.Equals("The attempted operation failed.  An object could not be found.") || ex.Message.Equals("The operation failed.  The messaging interfaces have returned an unknown error. If the problem persists, restart RDO")) && rfcontrol != null && rfcontrol.Name != null)
                        {
                            TopMostMessageBox.Show("We don't have access on :\n" + rfcontrol.Name, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                // Logoff runs only when the session reports it is logged on; a failed Logon jumps
                // straight to the outer catch.
                if (m_NS != null)
                {
                    if (m_NS.LoggedOn == true)
                    {
                        m_NS.Logoff();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Constructor of Mainform
        /// <summary>
        /// Builds the controls, makes the form borderless with 1-pixel padding and a black back
        /// colour, then sets up the tree and a filter status of "New". The label text comes from
        /// two flags: an expired license takes precedence over the free flag, and either one also
        /// shows toolStripMenuItem7. Registration runs last, inside the constructor, so any wait
        /// form and elevation prompts appear before the window is first shown.
        /// </summary>
        public MainFormCustom()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            this.Padding = new Padding(1);
            this.BackColor = Color.Black;
            funToInitiateTreeview();
            ClassForValueStore.M_FilterStatus = "New";
            if (CForLaunchUp.m_bFreeVersion || CForLaunchUp.m_bExpiredVersion == true)
            {
                if (CForLaunchUp.m_bExpiredVersion == true)
                {
                    label8.Visible = true;
                    toolStripMenuItem7.Visible = true;
                    label8.Text = "(License Expired)";
                }
                else
                {
                    label8.Visible = true;
                    toolStripMenuItem7.Visible = true;
                    label8.Text = "(Trial Version)";
                }
            }
            else
            {
                label8.Visible = false;
            }
            funToRegisterDependency();
        }
        /// <summary>
        /// readonly fixes only the list instance; entries can still be added and removed.
        /// </summary>
        readonly List<FolderIdGetSet> m_FGetSet = new List<FolderIdGetSet>();
        #endregion
    }
}
