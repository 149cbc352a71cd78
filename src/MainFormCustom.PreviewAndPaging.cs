/*
 * Shows one selected grid item as a web page, and pages the item grid back or forward by 100
 * items. The source is either a mailbox opened through an Outlook profile with Redemption (view
 * type "outlook") or a mailbox file read with Aspose.Email (view type "ostpst"). All three methods
 * read shared form state: m_ViewType picks the source, m_ChosenProfile, m_ViewStoreID, m_ViewFile
 * and m_ViewFolder locate it, and each grid row's Tag holds an item ID. The paging methods keep
 * m_ViewInitial, m_ViewLast and m_LastAddition in step, so the grid shows items m_ViewInitial+1 to
 * m_ViewLast. Each method opens its session or file, does its work and closes it again, and every
 * UI change goes through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using Redemption;
using Aspose.Email.Mapi;
using Aspose.Email;
using Aspose.Email.Storage.Pst;


namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        #region Private Methods and Operators

        /// <summary>
        /// Shows the grid row behind the cell event held in m_CellEventArgs as a web page. Outlook items
        /// are saved to Preview.html through Redemption, and mailbox-file items through
        /// Aspose.Email. Every failure is logged and shown in a message box rather than thrown.
        /// </summary>
        public void PreviewItem()
        {
            // This outer try also catches failures before either source is touched, such as a bad
            // cast of m_CellEventArgs or a row index that no longer exists.
            try
            {
                // Both Preview.html and Preview_files are placed in the executable's folder rather
                // than the working directory, so the browser's file URI below always points at the
                // file just written.
                string ProgramFolder = Path.GetDirectoryName(Application.ExecutablePath);

                // m_CellEventArgs must hold a DataGridViewCellEventArgs, or this cast throws and the
                // outer catch reports it.
                DataGridViewCellEventArgs e = (DataGridViewCellEventArgs)m_CellEventArgs;

                // A RowIndex of -1 is the column header row, which has no item behind it, so there
                // is nothing to preview.
                if (e.RowIndex == -1)
                {
                    return;
                }

                // The Rows indexer throws if the index is past the current rows, for example when
                // the grid was cleared by paging after the cell event was stored; the outer catch
                // reports that.
                DataGridViewRow m_Row = dataGridView1.Rows[e.RowIndex];

                if (m_Row != null)
                {
                    // -----------------------------------------------------------
                    // For .ost and Outlook Mailbox

                    if (m_ViewType.Equals("outlook"))
                    {
                        try
                        {
                            // Logging off first means the Logon below always opens a fresh session
                            // on m_ChosenProfile, whatever state the session was left in.
                            if (m_NS.LoggedOn)
                            {
                                m_NS.Logoff();
                            }
                            // Type.Missing leaves Logon's optional arguments at their defaults, so
                            // only the profile name is passed.
                            m_NS.Logon(m_ChosenProfile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);



                            // -----------------------------------------------------------
                            string ItemEntryID = (string)m_Row.Tag;

                            // The row's Tag is cast to string and used as the entry ID inside the
                            // store named by m_ViewStoreID. A Tag that is not a string throws
                            // here, and so does an ID that the store cannot find; the catch below
                            // handles both and logs off.
                            Redemption.RDOMail RDOMessage = m_NS.GetStoreFromID(m_ViewStoreID, Type.Missing).GetMessageFromID(ItemEntryID, Type.Missing);

                            // The fixed names mean each preview overwrites the last one, so the
                            // old page and its resource folder are removed first.
                            string m_strFilepath = Path.Combine(ProgramFolder, "Preview.html");
                            string m_strDirectorypath = Path.Combine(ProgramFolder, "Preview_files");
                            // Deleting the old file first makes sure the browser never shows a
                            // stale page when SaveAs below fails partway.
                            if (System.IO.File.Exists(m_strFilepath))
                            {
                                System.IO.File.Delete(m_strFilepath);
                            }
                            // Preview_files holds the resources written with the last page. Only
                            // its top-level files are removed, one by one.
                            if (System.IO.Directory.Exists(m_strDirectorypath))
                            {
                                string[] filepath = System.IO.Directory.GetFiles(m_strDirectorypath);
                                foreach (string FilePath in filepath)
                                {
                                    System.IO.File.SetAttributes(FilePath, System.IO.FileAttributes.Normal);      // Normalize the file attributes.
                                    System.IO.File.Delete(FilePath);
                                }
                                // Directory.Delete without the recursive flag only removes an
                                // empty folder. The loop above deletes files but not subfolders,
                                // so a subfolder here makes this call throw, and the preview is
                                // abandoned through the catch.
                                System.IO.Directory.Delete(m_strDirectorypath);
                            }


                            // Message classes are matched by upper-cased substring. A derived
                            // class such as IPM.Note.SMIME therefore lands in the IPM.Note branch,
                            // and the first test that matches wins, so the order of these tests
                            // matters.
                            if (RDOMessage.MessageClass.ToUpper().Contains("IPM.Note".ToUpper()))
                            {
                                // In every branch SaveAs with olHTML writes the item as an HTML
                                // page at m_strFilepath. The typed branches below first cast the
                                // mail to the matching Redemption item interface, and a cast the
                                // object does not support throws into the catch.
                                RDOMessage.SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                // Invoke runs each delegate on the thread that owns the browser
                                // control and waits for it. This is why the method can run off the
                                // UI thread. The URL is set before Refresh and Show, so the new
                                // file is what gets reloaded.
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.Post".ToUpper()))
                            {
                                ((RDOPostItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });


                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.Contact".ToUpper()))
                            {
                                ((RDOContactItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });

                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.distlist".ToUpper()))
                            {
                                ((RDODistListItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });

                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.document".ToUpper()))
                            {
                                ((RDODocumentItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.Appointment".ToUpper()))
                            {
                                ((RDOAppointmentItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.Meeting".ToUpper()))
                            {
                                ((RDOMeetingItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.Stickynote".ToUpper()))
                            {
                                ((RDONoteItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.TaskRequest".ToUpper()))
                            {
                                ((RDOTaskRequestItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                // This branch must stay ahead of the IPM.Task test below.
                                // IPM.TASKREQUEST also contains IPM.TASK, so swapping the two
                                // tests would send task requests to the plain task branch and its
                                // RDOTaskItem cast.
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.Task".ToUpper()))
                            {
                                ((RDOTaskItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.report".ToUpper()))
                            {
                                ((RDOReportItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else if (RDOMessage.MessageClass.ToUpper().Contains("IPM.journal".ToUpper()) || RDOMessage.MessageClass.ToUpper().Contains("IPM.activity".ToUpper()))
                            {
                                ((RDOJournalItem)RDOMessage).SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                // Journal and activity classes both go through the same
                                // RDOJournalItem cast.
                                wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                wB.Invoke((Action)delegate { wB.Refresh(); });
                                wB.Invoke((Action)delegate { wB.Show(); });
                            }
                            else
                            {
                                // Any class not matched above, including ones that merely contain
                                // none of the tested names, is saved through the base RDOMail
                                // interface without a cast.
                                RDOMail otherItem = RDOMessage;
                                if ((otherItem != null))
                                {
                                    RDOMessage.SaveAs(m_strFilepath, rdoSaveAsType.olHTML);
                                    wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                                    wB.Invoke((Action)delegate { wB.Refresh(); });
                                    wB.Invoke((Action)delegate { wB.Show(); });
                                }
                            }
                            // The session is closed on success as well, so the next call's Logon
                            // starts from a logged-off state.
                            m_NS.Logoff();
                        }
                        catch (Exception ex)
                        {
                            // The LoggedOn check keeps Logoff from being called on a session that
                            // never opened, for example when Logon itself failed.
                            if ((m_NS != null) && (m_NS.LoggedOn))
                            {
                                m_NS.Logoff();
                            }
                            MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            TopMostMessageBox.Show(ex.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The return ends the method here, so a failed Outlook preview leaves
                            // nothing further to run.
                            return;
                        }


                    }


                    // -----------------------------------------------------------
                    // For .pst

                    else
                    {
                        // This branch runs for every view type other than "outlook", not only for
                        // "ostpst".
                        try
                        {
                            // The preview sits in the executable's folder, where the browser
                            // below loads Preview.html from, whatever the working directory.
                            if (System.IO.File.Exists(Path.Combine(ProgramFolder, "Preview.html")))
                            {
                                // Unlike the Outlook path, only Preview.html is removed here, and
                                // Preview_files is left in place.
                                System.IO.File.Delete(Path.Combine(ProgramFolder, "Preview.html"));
                            }


                            // Load Outlook PST file

                            m_PS = PersonalStorage.FromFile(m_ViewFile, false);

                            // For mailbox files the Tag is an entry ID string that the storage
                            // opened from m_ViewFile can resolve.
                            string TagID = (string)m_Row.Tag;

                            // The file is opened again on each preview and closed after it, so
                            // m_PS does not stay open between calls.
                            Aspose.Email.Mapi.MapiMessage EmailMessage = m_PS.ExtractMessage(TagID);
                            EmailMessage.SubStorages.ToString();  // it will load the attachments also

                            // These tests use exact, case-sensitive equality, unlike the Outlook
                            // path. A class with a suffix, such as IPM.Contact.Custom, falls
                            // through to the generic HTML save in the last branch.
                            if (EmailMessage.MessageClass == "IPM.Contact")
                            {
                                previewContact(EmailMessage);
                            }
                            else if (EmailMessage.MessageClass == "IPM.Task")
                            {
                                previewTask(EmailMessage);
                            }
                            else if (EmailMessage.MessageClass == "IPM.Appointment")
                            {
                                previewCalendar(EmailMessage);
                            }
                            else if (EmailMessage.MessageClass == "IPM.Activity")
                            {
                                previewJournal(EmailMessage);
                            }
                            else if (EmailMessage.MessageClass == "IPM.DistList")
                            {
                                previewDistList(EmailMessage);
                            }
                            else
                            {
                                // Preview the mail in browser

                                HtmlSaveOptions m_hop = new HtmlSaveOptions();
                                // The page is saved as HTML with the header block written and
                                // calendar event details rendered. SaveToFile writes the message's
                                // resources out as separate files rather than embedding them in
                                // the page.
                                m_hop.MailMessageSaveType = MailMessageSaveType.HtmlFormat;
                                m_hop.HtmlFormatOptions = HtmlFormatOptions.WriteHeader
                                                          | HtmlFormatOptions.RenderCalendarEvent;
                                m_hop.ResourceRenderingMode = ResourceRenderingMode.SaveToFile;
                                EmailMessage.Save(Path.Combine(ProgramFolder, "Preview.html"), m_hop);
                            }

                            // Whichever branch ran, the browser is pointed at Preview.html in the
                            // program folder next.
                            string m_strFilepath = Path.Combine(ProgramFolder, "Preview.html");

                            wB.Invoke((Action)delegate { wB.Url = new Uri("file:///" + m_strFilepath); });
                            wB.Invoke((Action)delegate { wB.Refresh(); });
                            wB.Invoke((Action)delegate { wB.Show(); });
                            // Disposing releases the file, and setting m_PS to null lets the catch
                            // below tell whether it still needs closing.
                            m_PS.Dispose();
                            m_PS = null;
                        }
                        catch (Exception ee)
                        {
                            MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ee.Message + "\n" + ee.StackTrace + "\n______________________________________\n\n\n");
                            // m_PS is disposed only if it was opened. A failure in FromFile leaves
                            // it null and skips this step.
                            if (m_PS != null)
                            {
                                m_PS.Dispose();
                                m_PS = null;
                            }
                            TopMostMessageBox.Show(ee.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception Ew)
            {
                // Failures outside the two source branches, such as the cell cast or row lookup,
                // are logged and shown here instead of being thrown to the caller.
                MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + Ew.Message + "\n" + Ew.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(Ew.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Steps the grid back one page. It recomputes the paging fields, relabels the range and
        /// refills the rows from the current folder. After it runs, the grid always holds a full
        /// page of 100, starting at item 1 or at a later multiple of 100 plus one.
        /// </summary>
        public void backItems()
        {
            try
            {
                // An empty view type means no folder is loaded. The method then does nothing, and
                // the grid is not cleared.
                if (m_ViewType.Equals(""))
                {

                }
                else
                {
                    // The grid is emptied before the new page is loaded, because the rows are
                    // appended one by one below.
                    dataGridView1.Invoke((Action)delegate { dataGridView1.Rows.Clear(); });

                    if (m_ViewType.Equals("outlook"))
                    {
                        try
                        {
                            if (m_NS.LoggedOn)
                            {
                                m_NS.Logoff();
                            }
                            m_NS.Logon(m_ChosenProfile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                            Redemption.RDOFolder RFolder = m_NS.GetStoreFromID(m_ViewStoreID, Type.Missing).GetFolderFromID(m_ViewFolder, Type.Missing);
                            // iCount is used only in the label text. The page bounds come from the
                            // paging fields, not from the folder size.
                            int iCount = RFolder.Items.Count;

                            // This test is true whenever m_ViewInitial is below 200, and the grid
                            // then goes to the first page. Showing 101–200: 100−100=0<100, so
                            // initial becomes 0 and last 200−100=100. Showing 201–250 of 250, with
                            // addition 50: 200−100=100 is not <100, so the else branch gives
                            // initial 100 and last 250−50=200.
                            if ((m_ViewInitial - 100) < 100)
                            {

                                buttonBack.Invoke((Action)delegate { buttonBack.Enabled = false; });
                                buttonForward.Invoke((Action)delegate { buttonForward.Enabled = true; });

                                m_ViewInitial = 0;
                                // m_LastAddition is the size of the page being left, which can be
                                // under 100 on a last page. Subtracting it gives the end of the
                                // previous page.
                                m_ViewLast = m_ViewLast - m_LastAddition;
                                // The page moved back to is always a full one, so the next back
                                // step subtracts 100.
                                m_LastAddition = 100;
                                labelCountShow.Invoke((Action)delegate { labelCountShow.Text = "1 to " + m_ViewLast.ToString() + " items of " + iCount.ToString(); });
                            }
                            else
                            {
                                // The back button is not changed on this path, since an earlier
                                // page still exists.
                                buttonForward.Invoke((Action)delegate { buttonForward.Enabled = true; });

                                m_ViewInitial = m_ViewInitial - 100;
                                m_ViewLast = m_ViewLast - m_LastAddition;
                                m_LastAddition = 100;
                                // The label reads the paging fields after they were updated above,
                                // so it shows the new range.
                                labelCountShow.Invoke((Action)delegate { labelCountShow.Text = (m_ViewInitial + 1).ToString() + " to " + m_ViewLast.ToString() + " items of " + iCount.ToString(); });
                            }

                            Redemption.RDOItems RColl = RFolder.Items;

                            // Redemption's Items collection is indexed from 1, so positions
                            // m_ViewInitial+1 to m_ViewLast are exactly the items the label names.
                            for (int i = m_ViewInitial + 1; i <= m_ViewLast; i++)
                            {

                                // The same item is retried, at most three times, while its error
                                // message mentions memory. Any other failure is logged and the item
                                // is skipped, so one bad item does not stop the page.
                                bool run;
                                int tries = 0;
                                do
                                {
                                    // The item is fetched again on each attempt, so a retry does
                                    // not reuse an object whose load failed.
                                    Redemption.RDOMail Email = RColl[i];
                                    run = false;
                                    try
                                    {
                                        toAddOutlookMSG(Email);
                                    }
                                    catch (Exception ex2)
                                    {
                                        MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ex2.Message + "\n" + ex2.StackTrace + "\n______________________________________\n\n\n");
                                        // Because of short-circuiting, tries only counts memory
                                        // errors. Its values 0, 1 and 2 pass the test, so an item
                                        // gets at most four attempts in all.
                                        if (ex2.Message.ToUpper().Contains("MEMORY") && tries++ < 3)
                                        {
                                            run = true;
                                        }
                                    }
                                }
                                while (run);

                            }
                            // The session is closed after the page is filled, so each paging call
                            // opens its own session.
                            m_NS.Logoff();
                        }
                        catch (Exception ex)
                        {
                            if ((m_NS != null) && (m_NS.LoggedOn))
                            {
                                m_NS.Logoff();
                            }
                            MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            TopMostMessageBox.Show(ex.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // This is a separate test, not an else-if. An "outlook" view has already
                    // returned or finished above and does not equal "ostpst".
                    if (m_ViewType.Equals("ostpst"))
                    {
                        try
                        {
                            // Load Outlook PST file
                            m_PS = PersonalStorage.FromFile(m_ViewFile, false);
                            FolderInfo folderInfo = null;
                            // The folder is looked up by its ID in the freshly opened file and
                            // comes back through the out argument.
                            m_PS.TryToGetFolderById(m_ViewFolder, out folderInfo);
                            // For an empty folder no row is added and the paging fields and
                            // buttons stay as they were.
                            if (folderInfo.ContentCount > 0)
                            {
                                var iCount = folderInfo.ContentCount;
                                // The paging steps are the same as in the Outlook branch, so both
                                // sources show the same item ranges.
                                if ((m_ViewInitial - 100) < 100)
                                {

                                    buttonBack.Invoke((Action)delegate { buttonBack.Enabled = false; });
                                    buttonForward.Invoke((Action)delegate { buttonForward.Enabled = true; });

                                    m_ViewInitial = 0;
                                    m_ViewLast = m_ViewLast - m_LastAddition;
                                    m_LastAddition = 100;
                                    labelCountShow.Invoke((Action)delegate { labelCountShow.Text = "1 to " + m_ViewLast.ToString() + " items of " + iCount; });
                                }
                                else
                                {
                                    buttonForward.Invoke((Action)delegate { buttonForward.Enabled = true; });

                                    m_ViewInitial = m_ViewInitial - 100;
                                    m_ViewLast = m_ViewLast - m_LastAddition;
                                    m_LastAddition = 100;
                                    labelCountShow.Invoke((Action)delegate { labelCountShow.Text = (m_ViewInitial + 1).ToString() + " to " + m_ViewLast.ToString() + " items of " + iCount; });
                                }
                                // GetContents takes a zero-based start index and a count. Start
                                // m_ViewInitial is therefore the same item as the one-based
                                // m_ViewInitial+1 used for Outlook, and after a back step the page
                                // always holds 100 items.
                                List<MessageInfo> lMessageInfo = (List<MessageInfo>)folderInfo.GetContents(m_ViewInitial, 100);

                                foreach (MessageInfo mInfo in lMessageInfo)
                                {
                                    toAddPSTMSG(mInfo);
                                }
                            }
                            // The file is closed after the page loads, matching the open-per-call
                            // pattern of the Outlook session.
                            m_PS.Dispose();
                            m_PS = null;
                        }
                        catch (Exception ex2)
                        {
                            MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ex2.Message + "\n" + ex2.StackTrace + "\n______________________________________\n\n\n");
                            if (m_PS != null)
                            {
                                m_PS.Dispose();
                                m_PS = null;
                            }
                            TopMostMessageBox.Show(ex2.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception Ew)
            {
                // This catch shows the message without writing it to the log.
                TopMostMessageBox.Show(Ew.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Steps the grid forward one page, or to a shorter last page. It returns early when the
        /// current page already ends at the folder's last item.
        /// </summary>
        public void ForwardItems()
        {
            try
            {
                // With no view loaded, the method does nothing and the grid keeps its rows.
                if (m_ViewType.Equals(""))
                {

                }
                else
                {
                    // The grid is cleared before it is known whether a next page exists, so it is
                    // also cleared when the method returns early below.
                    dataGridView1.Invoke((Action)delegate { dataGridView1.Rows.Clear(); });

                    // -----------------------------------------------------------
                    // For Outlook Mailbox

                    if (m_ViewType.Equals("outlook"))
                    {
                        try
                        {
                            if (m_NS.LoggedOn)
                            {
                                m_NS.Logoff();
                            }
                            m_NS.Logon(m_ChosenProfile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                            Redemption.RDOFolder RFolder = m_NS.GetStoreFromID(m_ViewStoreID, Type.Missing).GetFolderFromID(m_ViewFolder, Type.Missing);
                            // The folder is counted again on each call, so items added or removed
                            // since the last page change the bounds.
                            int iCount = RFolder.Items.Count;


                            // A next page exists only when the folder holds more items than the
                            // current page ends at.
                            if (iCount > m_ViewLast)
                            {
                                buttonBack.Invoke((Action)delegate { buttonBack.Enabled = true; });
                                // Showing 101–200 of 250: 200+100=300 ≥ 250, so this is the last
                                // page, labelled 201 to 250, with addition 250−200=50. Showing
                                // 1–100 of 350: 200 < 350, so the else branch shows 101 to 200
                                // with addition 100.
                                if ((m_ViewLast + 100) >= iCount)
                                {
                                    buttonForward.Invoke((Action)delegate { buttonForward.Enabled = false; });
                                    // Invoke runs the delegate at once and waits, so the label
                                    // reads m_ViewLast before the lines below change it. The label
                                    // must stay ahead of these updates, since the text is built
                                    // from the old end of the page.
                                    labelCountShow.Invoke((Action)delegate { labelCountShow.Text = (m_ViewLast + 1).ToString() + " to " + iCount.ToString() + " items of " + iCount.ToString(); });

                                    // Recording the short page size lets backItems subtract
                                    // exactly this many to find the end of the page before it.
                                    m_LastAddition = iCount - m_ViewLast;
                                    m_ViewInitial = m_ViewLast;
                                    m_ViewLast = iCount;
                                }
                                else
                                {
                                    buttonForward.Invoke((Action)delegate { buttonForward.Enabled = true; });
                                    labelCountShow.Invoke((Action)delegate { labelCountShow.Text = (m_ViewLast + 1).ToString() + " to " + (m_ViewLast + 100).ToString() + " items of " + iCount.ToString(); });

                                    m_LastAddition = 100;
                                    m_ViewInitial = m_ViewLast;
                                    m_ViewLast = m_ViewLast + 100;
                                }
                            }
                            else
                            {
                                // At the end of the folder the session is closed before returning,
                                // so no Logon is left open.
                                m_NS.Logoff();
                                return;
                            }
                            Redemption.RDOItems RColl = RFolder.Items;

                            // The loop fills positions m_ViewInitial+1 to m_ViewLast of the
                            // one-based collection, matching the label set above.
                            for (int i = m_ViewInitial + 1; i <= m_ViewLast; i++)
                            {

                                // Each item is retried, at most three times, while its error
                                // message mentions memory. Other errors are logged and the item is
                                // skipped.
                                bool run;
                                int tries = 0;
                                do
                                {
                                    Redemption.RDOMail Email = RColl[i];
                                    run = false;
                                    try
                                    {
                                        toAddOutlookMSG(Email);
                                    }
                                    catch (Exception ex2)
                                    {
                                        MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ex2.Message + "\n" + ex2.StackTrace + "\n______________________________________\n\n\n");
                                        // Only errors whose message mentions memory are retried,
                                        // and a retry is allowed while tries is 0, 1 or 2.
                                        if (ex2.Message.ToUpper().Contains("MEMORY") && tries++ < 3)
                                        {
                                            run = true;
                                        }
                                    }
                                }
                                while (run);

                            }
                            // The session is closed on success, in line with the catch below.
                            m_NS.Logoff();

                        }
                        catch (Exception ex)
                        {
                            if ((m_NS != null) && (m_NS.LoggedOn))
                            {
                                m_NS.Logoff();
                            }
                            MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            TopMostMessageBox.Show(ex.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }


                    }


                    // -----------------------------------------------------------
                    // For .pst 

                    if (m_ViewType.Equals("ostpst"))
                    {
                        try
                        {
                            // Load Outlook PST file
                            m_PS = PersonalStorage.FromFile(m_ViewFile, false);
                            FolderInfo folderInfo = null;
                            m_PS.TryToGetFolderById(m_ViewFolder, out folderInfo);

                            // An empty folder gives a count of 0, which is never above m_ViewLast,
                            // so it takes the early return below.
                            var iCount = folderInfo.ContentCount;
                            if (iCount > m_ViewLast)
                            {
                                buttonBack.Invoke((Action)delegate { buttonBack.Enabled = true; });
                                if ((m_ViewLast + 100) >= iCount)
                                {
                                    buttonForward.Invoke((Action)delegate { buttonForward.Enabled = false; });
                                    labelCountShow.Invoke((Action)delegate { labelCountShow.Text = (m_ViewLast + 1).ToString() + " to " + iCount.ToString() + " items of " + iCount.ToString(); });

                                    m_LastAddition = iCount - m_ViewLast;
                                    m_ViewInitial = m_ViewLast;
                                    m_ViewLast = iCount;
                                }
                                else
                                {
                                    buttonForward.Invoke((Action)delegate { buttonForward.Enabled = true; });
                                    labelCountShow.Invoke((Action)delegate { labelCountShow.Text = (m_ViewLast + 1).ToString() + " to " + (m_ViewLast + 100).ToString() + " items of " + iCount.ToString(); });

                                    m_LastAddition = 100;
                                    m_ViewInitial = m_ViewLast;
                                    m_ViewLast = m_ViewLast + 100;
                                }
                            }
                            else
                            {
                                m_PS.Dispose();
                                m_PS = null;
                                return;
                            }
                            // The request starts at the zero-based index of the first new item and
                            // always asks for 100 items, even on a shorter last page.
                            List<MessageInfo> lMessageInfo = (List<MessageInfo>)folderInfo.GetContents(m_ViewInitial, 100);

                            foreach (MessageInfo mInfo in lMessageInfo)
                            {
                                toAddPSTMSG(mInfo);
                            }
                            // The file is released after the rows are added, and m_PS is cleared
                            // so the catch does not dispose it twice.
                            m_PS.Dispose();
                            m_PS = null;
                        }
                        catch (Exception ex2)
                        {
                            MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + ex2.Message + "\n" + ex2.StackTrace + "\n______________________________________\n\n\n");
                            if (m_PS != null)
                            {
                                m_PS.Dispose();
                                m_PS = null;
                            }
                            TopMostMessageBox.Show(ex2.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception Ew)
            {
                // Any failure not handled inside a branch is logged and shown, so paging never
                // throws to its caller.
                MainFormCustom.WriteLog(DateTime.Now.ToString() + "___" + Ew.Message + "\n" + Ew.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(Ew.Message, "Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
