/*
 * Fills the form's item grid for the folder node picked in the tree, then previews the first
 * listed item in the embedded browser wB. A node is either a mailbox file, read with
 * Aspose.Email's PersonalStorage, or a profile store, reached through the Redemption session held
 * in m_NS. In both cases the folder's class picks a five-column layout and at most the first 100
 * items are listed. The paging fields m_ViewInitial, m_ViewLast and m_LastAddition and the Back
 * and Forward buttons are set for that first page. The preview step reopens the same source from
 * fields saved during listing, writes Preview.html beside the executable and points wB at it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Redemption;
using Aspose.Email.Mapi;

namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        /// <summary>
        /// Before the call, m_TreeEventArgs must hold the activated node's event arguments. For
        /// profile folders, m_ChosenProfile and m_NS must also be ready. The method runs in three
        /// phases whose order matters: reset the shared UI state, list the folder, then preview the
        /// first grid row. The listing phase records the source in m_ViewType, m_ViewFile or
        /// m_ViewStoreID, and the preview phase reads those fields rather than the tree node. A new
        /// kind of folder source must set its fields before the preview runs.
        /// </summary>
        public void ShowFolderItems()
        {
            // Any failure that no inner handler catches lands in the outer catch at the bottom.
            // That handler releases an open mailbox file, writes a log entry and usually shows the
            // exception text. Nothing is rethrown, so a caller never receives an exception from
            // this method, and the grid may be left partly built when a step fails midway.
            try
            {
                // Resets the shared filter status on ClassForValueStore as the very first step, so
                // the value is reset on every folder change, even when a later step throws.
                ClassForValueStore.M_FilterStatus = "New";
                // Each control change in this method goes through Invoke, which runs the lambda on
                // the thread that created the control and blocks until it finishes. This lets the
                // method run on a worker thread, and because each call waits, the UI changes
                // happen in the order written. Here the settings-view button image is set to entry
                // 7 of imageList1 on every folder change.
                buttonSettingView.Invoke(new Action(() => this.buttonSettingView.Image = imageList1.Images[7]));
                // Directory of the running executable. Preview.html and its Preview_files resource
                // folder are created and deleted here, so the preview location does not depend on
                // the process's current directory.
                String ProgramFolder = Path.GetDirectoryName(Application.ExecutablePath);
                // Clearing every column first means each branch below starts from an empty grid
                // and adds exactly its own five columns. As a result, index 1 in the later
                // NullValue calls refers to the second image column of the newly added layout.
                dataGridView1.Invoke(new Action(() => dataGridView1.Columns.Clear()));
                // m_TreeEventArgs must hold the TreeViewEventArgs of the node that was activated. Any
                // other object throws here and ends up in the outer catch.
                TreeViewEventArgs m = (TreeViewEventArgs)m_TreeEventArgs;
                // The node is kept in m_ViewNode so the form still knows which node is on view
                // after this method returns. FullPath joins the text of the node and all its
                // ancestors with the tree's PathSeparator. With the default separator, a node
                // "Inbox" under "Mailbox" reads "Mailbox\Inbox".
                TreeNode clickedNode = m.Node;
                m_ViewNode = m.Node;
                string strPathToAdd = clickedNode.FullPath;
                labelViewedFolder.Invoke(new Action(() => labelViewedFolder.Text = strPathToAdd));
                // The tooltip repeats the full path on the label, so the path can still be read in
                // full when the label cannot fit it.
                labelViewedFolder.Invoke(new Action(() => this.toolTip1.SetToolTip(this.labelViewedFolder, clickedNode.FullPath)));
                // The node's Tag must be a FolderIdGetSet. Any other object makes the cast throw
                // InvalidCastException, and a null Tag passes the cast but fails on data.Type; the
                // outer catch handles both. Only the exact, case-sensitive Type "ostpst" takes the
                // mailbox-file path. Every other value, including "OSTPST", takes the
                // profile-store path.
                FolderIdGetSet data = (FolderIdGetSet)clickedNode.Tag;
                if (data.Type.Equals("ostpst"))
                {
                    // Releases a storage handle still held in m_PS before m_PS is overwritten by
                    // the file opened below, so an earlier handle is not left open behind the new
                    // one.
                    if (m_PS != null)
                    {
                        m_PS.Dispose();
                    }
                    else
                    {
                        m_PS = null;
                    }
                    // m_ViewType records which back end is on view. The preview step further down
                    // compares it with "outlook" to choose between reopening the file and logging
                    // on to the profile again.
                    m_ViewType = "ostpst";
                    dataGridView1.Invoke(new Action(() => dataGridView1.Columns.Clear()));

                    // Opens the mailbox file named by the node. The handle in m_PS is used only
                    // for the listing below and is disposed at the end of this branch. Because the
                    // preview reopens the file from m_ViewFile, the file is not held open while
                    // the user looks at the grid.
                    m_PS = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(data.Path, false);

                    // These fields identify the folder on view once this method has returned.
                    // m_ViewFile is read again by the preview step to reopen the same file, and
                    // the folder id and root id are stored alongside it.
                    m_ViewFile = data.Path;
                    m_ViewFolder = data.Id;
                    m_ViewRootID = data.RootID;

                    Aspose.Email.Storage.Pst.FolderInfo FInfo = null;
                    // Looks the folder up by the id stored in the node. The folder's
                    // ContainerClass, not the node's text, decides the grid layout. Comparisons
                    // are exact and case-sensitive, which is why both spellings such as "IPF.Note"
                    // and "IPF.NOTE" are listed. An empty class string is treated as a mail
                    // folder.
                    m_PS.TryToGetFolderById(data.Id, out FInfo);
                    string type = FInfo.ContainerClass;
                    if (type == "IPF.Note" || type == "IPF.Imap" || type == "IPF.NOTE" || type == "")
                    {
                        // Every layout built in this method has the same shape. It has two
                        // 24-pixel image columns the user cannot resize, followed by three text
                        // columns in Fill mode that share the remaining width. Only the three
                        // header texts differ between branches; mail folders show From, Subject
                        // and Creation Date.
                        DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                        coll1.HeaderText = "";
                        coll1.Resizable = DataGridViewTriState.False;
                        coll1.FillWeight = 13.82308f;
                        coll1.Width = 24;
                        DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                        coll2.HeaderText = "";
                        coll2.Resizable = DataGridViewTriState.False;
                        coll2.FillWeight = 13.82308f;
                        coll2.Width = 24;
                        DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                        col3.HeaderText = "From";
                        DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                        col4.HeaderText = "Subject";
                        DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                        col5.HeaderText = "Creation Date";
                        col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        // The five columns are added in one AddRange call on the UI thread. The
                        // array order sets the display order, so the two image columns come first
                        // and index 1 is coll2.
                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                        // By default a DataGridViewImageColumn draws an error image in any cell
                        // whose value is null. Setting NullValue to null on the second image
                        // column makes such cells draw nothing. The first image column keeps the
                        // default behaviour.
                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        if (FInfo.ContentCount > 0)
                        {
                            // GetContents(0, 100) returns at most the first 100 entries, starting
                            // at index 0. ContentCount is the folder's full total, and it drives
                            // the paging label. For a folder with 250 items, searches holds 100
                            // entries and Count is 250.
                            Aspose.Email.Storage.Pst.MessageInfoCollection searches = FInfo.GetContents(0, 100);
                            int Count = FInfo.ContentCount;

                            // Sets the first-page window. With 250 items, Back is off, Forward is
                            // on, the label reads "1 to 100 items of 250", m_ViewInitial is 0, and
                            // m_ViewLast and m_LastAddition are 100. With 42 items, both buttons
                            // are off, the label reads "1 to 42 items of 42", and m_ViewLast and
                            // m_LastAddition are 42. A folder of exactly 100 items takes the
                            // second case, so Forward stays off.
                            if (Count > 100)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = 100;
                                m_LastAddition = 100;
                            }
                            else if (Count > 0)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = Count;
                                m_LastAddition = Count;
                            }
                            else
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                                m_ViewInitial = 0;
                                m_ViewLast = 0;
                            }


                            // Each entry of the first page goes to toAddPSTMSG in the order
                            // GetContents returned it. This happens while m_PS is still open,
                            // before the handle is disposed at the end of the branch.
                            foreach (Aspose.Email.Storage.Pst.MessageInfo msg in searches)
                            {
                                toAddPSTMSG(msg);
                            }

                        }
                        else
                        {
                            // A folder with no items still gets its five columns, but no entries
                            // are fetched. The label shows "0 to 0 items of 0" and both paging
                            // buttons are disabled.
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }
                    }
                    else if (type == "IPF.Contact" || type == "IPF.CONTACT")
                    {
                        // Contact folders use the same paging and listing steps as mail folders,
                        // with headers FULL NAME, JOB TITLE and COMPANY. Only "IPF.Contact" and
                        // "IPF.CONTACT" match, because the comparison is case-sensitive.
                        DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                        coll1.HeaderText = "";
                        coll1.Resizable = DataGridViewTriState.False;
                        coll1.FillWeight = 13.82308f;
                        coll1.Width = 24;
                        DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                        coll2.HeaderText = "";
                        coll2.Resizable = DataGridViewTriState.False;
                        coll2.FillWeight = 13.82308f;
                        coll2.Width = 24;
                        DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                        col3.HeaderText = "FULL NAME";
                        DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                        col4.HeaderText = "JOB TITLE";
                        DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                        col5.HeaderText = "COMPANY";
                        col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        if (FInfo.ContentCount > 0)
                        {
                            Aspose.Email.Storage.Pst.MessageInfoCollection searches = FInfo.GetContents(0, 100);
                            int Count = FInfo.ContentCount;

                            if (Count > 100)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = 100;
                                m_LastAddition = 100;
                            }
                            else if (Count > 0)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = Count;
                                m_LastAddition = Count;
                            }
                            else
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                                m_ViewInitial = 0;
                                m_ViewLast = 0;
                            }

                            foreach (Aspose.Email.Storage.Pst.MessageInfo msg in searches)
                            {
                                toAddPSTMSG(msg);
                            }

                        }
                        else
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }
                    }
                    else if (type == "IPF.Appointment" || type == "IPF.APPOINTMENT")
                    {

                        // Calendar folders list Organizer, Subject and Creation Date. Apart from
                        // the headers, the steps match the mail branch, including the 100-entry
                        // first page and the three paging cases.
                        DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                        coll1.HeaderText = "";
                        coll1.Resizable = DataGridViewTriState.False;
                        coll1.FillWeight = 13.82308f;
                        coll1.Width = 24;
                        DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                        coll2.HeaderText = "";
                        coll2.Resizable = DataGridViewTriState.False;
                        coll2.FillWeight = 13.82308f;
                        coll2.Width = 24;
                        DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                        col3.HeaderText = "Organizer";
                        DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                        col4.HeaderText = "Subject";
                        DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                        col5.HeaderText = "Creation Date";
                        col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        if (FInfo.ContentCount > 0)
                        {
                            Aspose.Email.Storage.Pst.MessageInfoCollection searches = FInfo.GetContents(0, 100);
                            int Count = FInfo.ContentCount;

                            if (Count > 100)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = 100;
                                m_LastAddition = 100;
                            }
                            else if (Count > 0)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = Count;
                                m_LastAddition = Count;
                            }
                            else
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                                m_ViewInitial = 0;
                                m_ViewLast = 0;
                            }

                            foreach (Aspose.Email.Storage.Pst.MessageInfo msg in searches)
                            {
                                toAddPSTMSG(msg);
                            }

                        }
                        else
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }
                    }
                    else if (type == "IPF.Task" || type == "IPF.TASK")
                    {

                        // Task folders list Subject, StartDate and Creation Date. Fetching, paging
                        // and listing follow the mail branch unchanged.
                        DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                        coll1.HeaderText = "";
                        coll1.Resizable = DataGridViewTriState.False;
                        coll1.FillWeight = 13.82308f;
                        coll1.Width = 24;
                        DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                        coll2.HeaderText = "";
                        coll2.Resizable = DataGridViewTriState.False;
                        coll2.FillWeight = 13.82308f;
                        coll2.Width = 24;
                        DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                        col3.HeaderText = "Subject";
                        DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                        col4.HeaderText = "StartDate";
                        DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                        col5.HeaderText = "Creation Date";
                        col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        if (FInfo.ContentCount > 0)
                        {
                            Aspose.Email.Storage.Pst.MessageInfoCollection searches = FInfo.GetContents(0, 100);
                            int Count = FInfo.ContentCount;

                            if (Count > 100)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = 100;
                                m_LastAddition = 100;
                            }
                            else if (Count > 0)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = Count;
                                m_LastAddition = Count;
                            }
                            else
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                                m_ViewInitial = 0;
                                m_ViewLast = 0;
                            }

                            foreach (Aspose.Email.Storage.Pst.MessageInfo msg in searches)
                            {
                                toAddPSTMSG(msg);
                            }

                        }
                        else
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }
                    }
                    else if (type == "IPF.Journal")
                    {

                        // Journal folders reuse the mail headers From, Subject and Creation Date.
                        // Only the exact class "IPF.Journal" reaches this branch.
                        DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                        coll1.HeaderText = "";
                        coll1.Resizable = DataGridViewTriState.False;
                        coll1.FillWeight = 13.82308f;
                        coll1.Width = 24;
                        DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                        coll2.HeaderText = "";
                        coll2.Resizable = DataGridViewTriState.False;
                        coll2.FillWeight = 13.82308f;
                        coll2.Width = 24;
                        DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                        col3.HeaderText = "From";
                        DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                        col4.HeaderText = "Subject";
                        DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                        col5.HeaderText = "Creation Date";
                        col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        if (FInfo.ContentCount > 0)
                        {
                            Aspose.Email.Storage.Pst.MessageInfoCollection searches = FInfo.GetContents(0, 100);
                            int Count = FInfo.ContentCount;

                            if (Count > 100)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = 100;
                                m_LastAddition = 100;
                            }
                            else if (Count > 0)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = Count;
                                m_LastAddition = Count;
                            }
                            else
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                                m_ViewInitial = 0;
                                m_ViewLast = 0;
                            }

                            foreach (Aspose.Email.Storage.Pst.MessageInfo msg in searches)
                            {
                                toAddPSTMSG(msg);
                            }

                        }
                        else
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }
                    }
                    else if (type == "IPF.StickyNote")
                    {

                        // Note folders put Subject first, then Creation Date and Category. The
                        // second image column is built with an object initializer, which sets the
                        // same four properties as the separate assignments used in the other
                        // branches.
                        DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                        coll1.HeaderText = "";
                        coll1.Resizable = DataGridViewTriState.False;
                        coll1.FillWeight = 13.82308f;
                        coll1.Width = 24;
                        DataGridViewImageColumn coll2 = new DataGridViewImageColumn()
                        {
                            HeaderText = "",
                            Resizable = DataGridViewTriState.False,
                            FillWeight = 13.82308F,
                            Width = 24
                        };
                        DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                        col3.HeaderText = "Subject";
                        DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                        col4.HeaderText = "Creation Date";
                        DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                        col5.HeaderText = "Category";
                        col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        if (FInfo.ContentCount > 0)
                        {
                            Aspose.Email.Storage.Pst.MessageInfoCollection searches = FInfo.GetContents(0, 100);
                            int Count = FInfo.ContentCount;

                            if (Count > 100)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = 100;
                                m_LastAddition = 100;
                            }
                            else if (Count > 0)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = Count;
                                m_LastAddition = Count;
                            }
                            else
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                                m_ViewInitial = 0;
                                m_ViewLast = 0;
                            }

                            foreach (Aspose.Email.Storage.Pst.MessageInfo msg in searches)
                            {
                                toAddPSTMSG(msg);
                            }

                        }
                        else
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }
                    }
                    else if (type == "IPF.Note.OutlookHomepage")
                    {

                        // The class tested here does not equal "IPF.Note", so it misses the first
                        // branch under exact comparison and gets the mail layout and listing of
                        // its own.
                        DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                        coll1.HeaderText = "";
                        coll1.Resizable = DataGridViewTriState.False;
                        coll1.FillWeight = 13.82308f;
                        coll1.Width = 24;
                        DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                        coll2.HeaderText = "";
                        coll2.Resizable = DataGridViewTriState.False;
                        coll2.FillWeight = 13.82308f;
                        coll2.Width = 24;
                        DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                        col3.HeaderText = "From";
                        DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                        col4.HeaderText = "Subject";
                        DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                        col5.HeaderText = "Creation Date";
                        col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                        dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        if (FInfo.ContentCount > 0)
                        {
                            Aspose.Email.Storage.Pst.MessageInfoCollection searches = FInfo.GetContents(0, 100);
                            int Count = FInfo.ContentCount;

                            if (Count > 100)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = 100;
                                m_LastAddition = 100;
                            }
                            else if (Count > 0)
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                                m_ViewInitial = 0;
                                m_ViewLast = Count;
                                m_LastAddition = Count;
                            }
                            else
                            {
                                buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                                buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                                labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                                m_ViewInitial = 0;
                                m_ViewLast = 0;
                            }

                            foreach (Aspose.Email.Storage.Pst.MessageInfo msg in searches)
                            {
                                toAddPSTMSG(msg);
                            }

                        }
                        else
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }
                    }

                    // Closing the storage straight after listing keeps the file free between
                    // calls; the preview below opens it again from m_ViewFile. A container class
                    // that matches none of the branches above reaches this point with no columns
                    // added. In that case the paging buttons and label keep the state they had
                    // before.
                    m_PS.Dispose();
                    m_PS = null;
                }
                else
                {
                    // m_ViewType is set before any session work, so the preview step takes the
                    // profile-store path even when the listing below throws.
                    m_ViewType = "outlook";
                    try
                    {
                        // Logs off any earlier logon first, so each listing starts with a fresh
                        // logon to m_ChosenProfile. The Missing.Value arguments leave the
                        // remaining optional logon parameters unset.
                        if (m_NS.LoggedOn)
                        {
                            m_NS.Logoff();
                        }
                        m_NS.Logon(m_ChosenProfile, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                        // The folder, root and store ids are saved in fields. The preview step
                        // uses m_ViewStoreID to reach the same store after this listing has logged
                        // off.
                        m_ViewFolder = data.Id;
                        m_ViewRootID = data.RootID;
                        m_ViewStoreID = data.StoreId;

                        // Resolves the store from its id, then the folder inside that store. If
                        // either lookup throws, the catch of this branch logs off and writes a log
                        // entry, but shows no message box.
                        Redemption.RDOFolder opt1 = m_NS.GetStoreFromID(data.StoreId).GetFolderFromID(data.Id);
                        // The folder's DefaultMessageClass picks the layout, using exact and
                        // case-sensitive comparisons. Unlike the file branch, only the columns are
                        // chosen per class here; counting, paging and listing follow once, after
                        // the chain. Any class not named in a test falls to the final else and
                        // gets the mail layout. For example, "IPM.Document" shows From, Subject
                        // and Creation Date.
                        string type = opt1.DefaultMessageClass;
                        if (type == "IPM.Note" || type == "IPM.Imap" || type == "IPM.NOTE" || type == "IPM.Post")
                        {
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "From";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Creation Date";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        else if (type == "IPM.Contact")
                        {
                            // Contact items get FULL NAME, JOB TITLE and COMPANY headers, the same
                            // as contact folders in mailbox files.
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "FULL NAME";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "JOB TITLE";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "COMPANY";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        else if (type == "IPM.Appointment")
                        {
                            // Appointment folders show Organizer, Subject and Creation Date.
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "Organizer";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Creation Date";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        else if (type == "IPM.Task")
                        {
                            // Task folders here label the second text column "Start Date", while
                            // the mailbox-file branch labels it "StartDate".
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Start Date";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Creation Date";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        else if (type == "IPM.Activity")
                        {
                            // Activity folders show Item Type, Subject and Creation Date.
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "Item Type";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Creation Date";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        else if (type == "IPM.journal")
                        {
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "From";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Creation Date";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        else if (type == "IPM.StickyNote")
                        {
                            // Note folders show Subject, Creation Date and Category, in that
                            // order.
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Creation Date";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Category";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));

                        }
                        else if (type == "IPM.Configuration")
                        {
                            // Configuration folders share the note layout of Subject, Creation
                            // Date and Category.
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Creation Date";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Category";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        else
                        {
                            // Fallback for every other class; it builds the same five columns as
                            // the mail layout.
                            DataGridViewImageColumn coll1 = new DataGridViewImageColumn();
                            coll1.HeaderText = "";
                            coll1.Resizable = DataGridViewTriState.False;
                            coll1.FillWeight = 13.82308f;
                            coll1.Width = 24;
                            DataGridViewImageColumn coll2 = new DataGridViewImageColumn();
                            coll2.HeaderText = "";
                            coll2.Resizable = DataGridViewTriState.False;
                            coll2.FillWeight = 13.82308f;
                            coll2.Width = 24;
                            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                            col3.HeaderText = "From";
                            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                            col4.HeaderText = "Subject";
                            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                            col5.HeaderText = "Creation Date";
                            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                         coll1,coll2,col3, col4, col5})));

                            dataGridView1.Invoke(new Action(() => dataGridView1.Columns[1].DefaultCellStyle.NullValue = null));
                        }
                        // Items.Count is the folder's full item total and feeds the label and
                        // paging fields. The loop below still stops after 100 items.
                        int Count = opt1.Items.Count;

                        // These are the same three paging cases used for mailbox files.
                        // m_ViewInitial and m_ViewLast give the shown window, and Forward is
                        // enabled only when the folder holds more than 100 items. For 100 items,
                        // the label reads "1 to 100 items of 100" with Forward disabled.
                        if (Count > 100)
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = true));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to 100 items of " + Count.ToString()));
                            m_ViewInitial = 0;
                            m_ViewLast = 100;
                            m_LastAddition = 100;
                        }
                        else if (Count > 0)
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "1 to " + Count.ToString() + " items of " + Count.ToString()));
                            m_ViewInitial = 0;
                            m_ViewLast = Count;
                            m_LastAddition = Count;
                        }
                        else
                        {
                            buttonBack.Invoke(new Action(() => this.buttonBack.Enabled = false));
                            buttonForward.Invoke(new Action(() => this.buttonForward.Enabled = false));
                            labelCountShow.Invoke(new Action(() => this.labelCountShow.Text = "0 to 0 items of 0"));
                            m_ViewInitial = 0;
                            m_ViewLast = 0;
                        }

                        // Walks the folder's items in collection order and hands each one to
                        // toAddOutlookMSG. count1 is raised before the call, so with 250 items the
                        // loop handles items 1 to 100 and breaks as count1 reaches 100. The first
                        // item that throws ends the loop. It is logged, and a message box asks the
                        // user to grant access, so the later items of the page are not listed.
                        if (Count > 0)
                        {
                            RDOItems item = opt1.Items;
                            int count1 = 0;
                            foreach (object oit in item)
                            {
                                count1++;
                                try
                                {
                                    toAddOutlookMSG(oit);
                                }
                                catch (Exception ex)
                                {
                                    // Every log entry in this method has the same shape. It is the
                                    // local time, three underscores, the exception message, a
                                    // newline, the stack trace and an underscore separator line,
                                    // followed by blank lines.
                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n" + "______________________________________" + "\n\n\n");
                                    TopMostMessageBox.Show("Please Allow permission for outlook accesss.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                }
                                if (count1 >= 100)
                                {
                                    break;
                                }
                            }
                        }

                        // Logs off once the page is listed. The preview step logs on again with
                        // the same profile rather than reusing this logon.
                        m_NS.Logoff();
                    }
                    catch (Exception exc)
                    {
                        // On a failure in this branch, the session is logged off if it is still
                        // logged on, and the error is written only to the log. No message box
                        // appears here, unlike the preview handlers further down.
                        if (m_NS != null && m_NS.LoggedOn)
                        {
                            m_NS.Logoff();
                        }
                        WriteLog(DateTime.Now.ToString() + "___" + exc.Message + "\n" + exc.StackTrace + "\n" + "______________________________________" + "\n\n\n");
                    }
                }
                // The preview runs only when the grid holds at least one row; otherwise the else
                // branch shows a blank page. The row count is read directly from the grid, not
                // through Invoke.
                if (dataGridView1.Rows.Count > 0)
                {
                    // The settings-view button is enabled only while the grid has rows. The empty
                    // case below disables it again.
                    buttonSettingView.Invoke(new Action(() => this.buttonSettingView.Enabled = true));
                    // The first row's Tag must hold the item's entry id as a string. Both back
                    // ends cast it with (string) and use it to fetch the message again from its
                    // source.
                    DataGridViewRow row = dataGridView1.Rows[0];
                    if (row != null)
                    {
                        if (m_ViewType.Equals("outlook"))
                        {
                            try
                            {

                                // The listing step logged off, so the session logs on again with
                                // m_ChosenProfile before the stored ids can be resolved.
                                if (m_NS.LoggedOn)
                                {
                                    m_NS.Logoff();
                                }
                                m_NS.Logon(m_ChosenProfile, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                                // Fetches the first row's item from the store saved in
                                // m_ViewStoreID, which is the store of the folder just listed.
                                RDOMail rm = m_NS.GetStoreFromID(m_ViewStoreID).GetMessageFromID((string)row.Tag);

                                // Old preview output is removed before a new page is written.
                                // Files in Preview_files get Normal attributes before deletion, so
                                // read-only files can be removed. Directory.Delete without the
                                // recursive flag needs an empty folder, so a leftover subfolder
                                // makes it throw into the catch of this step.
                                string myFile = Path.Combine(ProgramFolder, "Preview.html");
                                string flpath = Path.Combine(ProgramFolder, "Preview_files");
                                if (File.Exists(myFile))
                                {
                                    File.Delete(myFile);
                                }
                                if (Directory.Exists(flpath))
                                {
                                    foreach (string fl in Directory.GetFiles(flpath))
                                    {
                                        File.SetAttributes(fl, FileAttributes.Normal);
                                        File.Delete(fl);
                                    }
                                    Directory.Delete(flpath);
                                }

                                // Message classes are matched as case-insensitive substrings by
                                // upper-casing both sides, and the first match wins. The order
                                // matters: "IPM.TaskRequest" is tested before "IPM.task" because
                                // "IPM.TASKREQUEST.ACCEPT" also contains "IPM.TASK". Because
                                // "IPM.Note" is tested first, a class such as
                                // "REPORT.IPM.NOTE.NDR" takes this branch instead of the report
                                // branch.
                                if (rm.MessageClass.ToUpper().Contains("IPM.Note".ToUpper()))
                                {
                                    rm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.post".ToUpper()))
                                {
                                    // The as casts in these branches give null when the item does
                                    // not implement the expected interface. The following SaveAs
                                    // then throws, and the catch of this step logs the error and
                                    // shows it.
                                    var itm = rm as RDOPostItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.contact".ToUpper()))
                                {
                                    var itm = rm as RDOContactItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.distlist".ToUpper()))
                                {
                                    var itm = rm as RDODistListItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.document".ToUpper()))
                                {
                                    var itm = rm as RDODocumentItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.appointment".ToUpper()))
                                {
                                    var itm = rm as RDOAppointmentItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.meeting".ToUpper()))
                                {
                                    var itm = rm as RDOMeetingItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.stickynote".ToUpper()))
                                {
                                    var itm = rm as RDONoteItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.TaskRequest".ToUpper()))
                                {
                                    var itm = rm as RDOTaskRequestItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.task".ToUpper()))
                                {
                                    var itm = rm as RDOTaskItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.report".ToUpper()))
                                {
                                    var itm = rm as RDOReportItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else if (rm.MessageClass.ToUpper().Contains("IPM.journal".ToUpper()) || rm.MessageClass.ToUpper().Contains("IPM.activity".ToUpper()))
                                {
                                    // Both the "IPM.journal" and "IPM.activity" substrings are
                                    // saved through the journal item interface.
                                    var itm = rm as RDOJournalItem;
                                    itm.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                    wB.Invoke(new System.Action(() => wB.Refresh()));
                                    wB.Invoke(new System.Action(() => wB.Show()));
                                }
                                else
                                {
                                    // Any other class is saved through the plain RDOMail
                                    // interface. When that cast gives null, no page is written and
                                    // wB is not navigated.
                                    RDOMail rm2 = rm as RDOMail;
                                    if (rm2 != null)
                                    {
                                        rm2.SaveAs(myFile, (int)rdoSaveAsType.olHTML);
                                        wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                        wB.Invoke(new System.Action(() => wB.Refresh()));
                                        wB.Invoke(new System.Action(() => wB.Show()));
                                    }
                                }
                                // Logs off after the preview so the session is not left logged on
                                // between folder views.
                                m_NS.Logoff();
                            }
                            catch (Exception exc)
                            {
                                // Unlike the listing handler, a failed preview logs off if needed,
                                // logs the error and also shows the exception text to the user.
                                if (m_NS != null && m_NS.LoggedOn)
                                {
                                    m_NS.Logoff();
                                }
                                WriteLog(DateTime.Now.ToString() + "___" + exc.Message + "\n" + exc.StackTrace + "\n" + "______________________________________" + "\n\n\n");
                                TopMostMessageBox.Show(exc.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }
                        }
                        else
                        {
                            try
                            {
                                // The preview sits in the executable's folder, where the browser
                                // loads it from further down, whatever the working directory.
                                if (File.Exists(Path.Combine(ProgramFolder, "Preview.html")))
                                {
                                    File.Delete(Path.Combine(ProgramFolder, "Preview.html"));
                                }
                                // Reopens the mailbox file that the listing closed, using the path
                                // saved in m_ViewFile. It then extracts the first row's message
                                // using the entry id held in the row's Tag.
                                m_PS = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(m_ViewFile, false);
                                MapiMessage ms = m_PS.ExtractMessage((string)row.Tag);
                                // Message classes are compared exactly and case-sensitively here.
                                // Contacts, tasks, appointments, "IPM.Activity" and distribution
                                // lists go to their own preview helpers. Everything else,
                                // including "IPM.Note" and subclasses such as "IPM.Note.SMIME", is
                                // converted and saved as HTML below.
                                if (ms.MessageClass == "IPM.Contact")
                                {
                                    previewContact(ms);
                                }
                                else if (ms.MessageClass == "IPM.Task")
                                {
                                    previewTask(ms);
                                }
                                else if (ms.MessageClass == "IPM.Appointment")
                                {
                                    previewCalendar(ms);
                                }
                                else if (ms.MessageClass == "IPM.Activity")
                                {
                                    previewJournal(ms);
                                }
                                else if (ms.MessageClass == "IPM.DistList")
                                {
                                    previewDistList(ms);
                                }
                                else
                                {
                                    // Converts the MAPI message to a MailMessage with default
                                    // conversion options. It then saves it as HTML with the
                                    // WriteHeader and DisplayAsOutlook flags set. SaveToFile
                                    // writes linked resources to separate files rather than
                                    // embedding them in the page.
                                    Aspose.Email.Mapi.MailConversionOptions options = new Aspose.Email.Mapi.MailConversionOptions();
                                    Aspose.Email.MailMessage msgg = ms.ToMailMessage(options);
                                    Aspose.Email.HtmlSaveOptions opts = new Aspose.Email.HtmlSaveOptions();
                                    opts.MailMessageSaveType = Aspose.Email.MailMessageSaveType.HtmlFormat;
                                    opts.HtmlFormatOptions = Aspose.Email.HtmlFormatOptions.WriteHeader | Aspose.Email.HtmlFormatOptions.DisplayAsOutlook;
                                    opts.ResourceRenderingMode = Aspose.Email.ResourceRenderingMode.SaveToFile;
                                    // The page is written to the executable's folder, as the preview
                                    // helpers above write it, so the path built below points at
                                    // fresh content.
                                    msgg.Save(Path.Combine(ProgramFolder, "Preview.html"), opts);
                                }
                                // Whichever path ran, the browser is pointed at the same
                                // Preview.html, and then the storage handle is released.
                                string myFile = Path.Combine(ProgramFolder, "Preview.html");

                                wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                                wB.Invoke(new System.Action(() => wB.Refresh()));
                                wB.Invoke(new System.Action(() => wB.Show()));
                                m_PS.Dispose();
                                m_PS = null;
                            }
                            catch (Exception exe)
                            {
                                // A failed file preview is logged, the storage is closed if it was
                                // opened, and the exception text is shown to the user.
                                WriteLog(DateTime.Now.ToString() + "___" + exe.Message + "\n" + exe.StackTrace + "\n" + "______________________________________" + "\n\n\n");
                                if (m_PS != null)
                                {
                                    m_PS.Dispose();
                                    m_PS = null;
                                }
                                TopMostMessageBox.Show(exe.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }



                    }
                }
                else
                {
                    // With no rows, the settings-view button is disabled and the browser gets a
                    // minimal empty HTML document, so the preview of the previous folder's item is
                    // no longer shown.
                    buttonSettingView.Invoke(new Action(() => this.buttonSettingView.Enabled = false));
                    // The old page is deleted first, so the existence check that follows finds no
                    // file and a fresh empty page is written.
                    if (File.Exists(Path.Combine(ProgramFolder, "Preview.html")))
                    {
                        File.Delete(Path.Combine(ProgramFolder, "Preview.html"));
                    }
                    string path = Path.Combine(ProgramFolder, "Preview.html");
                    if (!File.Exists(path))
                    {
                        // The page is written to the executable's folder, like the mailbox-file
                        // preview, and loaded from there.
                        StreamWriter sr = new StreamWriter(path);
                        // The smallest complete page: a doctype and empty html and body elements,
                        // written as a single line.
                        string st = "<!DOCTYPE html><html><body></body></html>";
                        sr.WriteLine(st);
                        sr.Close();
                    }
                    string myFile = Path.Combine(ProgramFolder, "Preview.html");

                    wB.Invoke(new System.Action(() => wB.Url = new System.Uri("file:///" + myFile)));
                    wB.Invoke(new System.Action(() => wB.Refresh()));
                    wB.Invoke(new System.Action(() => wB.Show()));
                }
            }
            catch (Exception exb)
            {
                // The outer handler closes any storage handle an exception left open, logs the
                // error, and shows it to the user. The exception is not shown when its message is
                // exactly "Unable to read beyond the end of the stream."; that one is only logged.
                // The test compares message text, not exception type, so any exception carrying
                // that exact wording stays silent.
                if (m_PS != null)
                {
                    m_PS.Dispose();
                    m_PS = null;
                }
                WriteLog(DateTime.Now.ToString() + "___" + exb.Message + "\n" + exb.StackTrace + "\n" + "______________________________________" + "\n\n\n");
                if (exb.Message != "Unable to read beyond the end of the stream.")
                {
                    TopMostMessageBox.Show(exb.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
