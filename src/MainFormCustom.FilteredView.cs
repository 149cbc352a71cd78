/*
 * Runs the user's filter over one folder and shows only the matching items in dataGridView1. Four
 * methods read a folder through the Redemption session in m_NS, found by m_ViewStoreID and
 * m_ViewFolder. The other four read a PST folder passed in as an Aspose.Email FolderInfo. Each
 * group has a mail, contact, calendar and task variant, and each variant hands items to its own
 * FunToCheckFilter predicate. Matches are collected first; then the grid is cleared, the paging
 * buttons are disabled, the count label is set, and each match goes to toAddOutlookMSG or
 * toAddPSTMSG. The Outlook variants retry an item after memory errors by logging off and on again
 * with m_ChosenProfile, and they log off when they finish or fail.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MainFormCustom
    {
        #region Public Methods

        /// <summary>
        /// Scans the Outlook view folder, keeps each item that FunToCheckFilterMailItemOutlook
        /// accepts, then rebuilds the grid from the matches. A per-item error does not stop the
        /// scan: the item is retried or reported, and the next index follows. Errors outside the
        /// per-item try end the whole run in the outer catch.
        /// </summary>
        public void FunToFilterMailItemOutlook()
        {
            try
            {
                // The folder is looked up by store ID and folder ID, so m_NS, m_ViewStoreID and
                // m_ViewFolder must be set before this call. A failed lookup, or a null m_NS,
                // lands in the outer catch.
                Redemption.RDOFolder myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                // The count is read once, so the loop visits the indexes as they stood at the
                // start. With an empty folder the loop is skipped, the grid is cleared and the
                // label reads "0 to 0 items of 0".
                int mailCount = myFolder.Items.Count;
                // Matches are held here and added to the grid only after the scan, so the grid is
                // not touched while items are being read.
                List<Redemption.RDOMail> listMail = new List<Redemption.RDOMail>();
                // Redemption item collections are indexed from 1, so the index runs from 1 up to
                // and including mailCount.
                for (int i = 1; i <= mailCount; i++)
                {
                    // The flag and the counter are reset for each item, so one failing item never
                    // uses up the retries of the next. The single counter memoryRetry is shared by
                    // the inner catch and the outer loop condition.
                    m_MemoryError = false;
                    int memoryRetry = 0;
                    // The outer loop repeats the same item only when m_MemoryError is true after
                    // the inner loop ends. This method itself only ever clears that flag.
                    do
                    {
                        #region Source Logon

                        // Runs only when the outer loop repeats an item. The session is closed and
                        // the thread blocks for 2000 ms. Logoff is called again if LoggedOn is
                        // still true, so the Logon below starts from a closed session.
                        if (m_MemoryError == true)
                        {
                            m_NS.Logoff();
                            System.Threading.Thread.Sleep(2000);
                            if (m_NS.LoggedOn == true)
                            {
                                m_NS.Logoff();
                            }
                            // This region sits outside the inner try, so a failure here ends the
                            // whole scan in the outer catch.
                            m_NS.Logon(m_ChosenProfile);
                            // The folder is fetched again from the new session, because the old
                            // reference came from the session that was just closed. The flag is
                            // cleared, so the item is read again only while its check keeps failing.
                            myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                            m_MemoryError = false;
                        }
                        #endregion Source Logon
                        // memoryCheck is set only by the catch below. While it is true, the inner
                        // loop reads item i again after a fresh logon.
                        bool memoryCheck = false;
                        do
                        {
                            // This try covers the relogon as well as the read and the check. A
                            // failed Logon here is handled like any per-item error: it is retried
                            // if its message mentions memory, and reported otherwise.
                            try
                            {
                                #region Memory Allocation Error

                                // This is a retry after a memory error. The session is restarted
                                // and the folder fetched again, then the same item i is read once
                                // more. An item is retried at most three times.
                                if (memoryCheck == true)
                                {
                                    m_NS.Logoff();
                                    System.Threading.Thread.Sleep(2000);
                                    if (m_NS.LoggedOn == true)
                                    {
                                        m_NS.Logoff();
                                    }
                                    m_NS.Logon(m_ChosenProfile);
                                    myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                                    // Cleared before the read, so the loop repeats only if this
                                    // attempt throws another memory error.
                                    memoryCheck = false;
                                }
                                #endregion Memory Allocation Error
                                // A throw from this read or from the check below goes to the
                                // catch. The index stays i, so a retry reads the same position.
                                Redemption.RDOMail myItem = myFolder.Items[i];
                                // A null item is skipped without a check or a message.
                                if (myItem != null)
                                {
                                    if (FunToCheckFilterMailItemOutlook(myItem))
                                    {
                                        listMail.Add(myItem);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // ToUpper makes the match case-insensitive. For example, "Out of
                                // memory" and "not enough MEMORY" both lead to a retry, until the
                                // item's retries are used up.
                                if (ex.Message.ToUpper().Contains("MEMORY") && memoryRetry++ < 3)
                                {
                                    // memoryRetry starts at 0, so memory errors one to three see
                                    // 0, 1 and 2, pass the test and set this flag. A fourth sees
                                    // 3, fails, and falls through to the message. The counter only
                                    // grows when the message mentions memory, because && stops
                                    // before it otherwise.
                                    memoryCheck = true;
                                }
                                else
                                {
                                    // Any other error, or a memory error after the last retry, is
                                    // shown once and the item is skipped.
                                    // memoryCheck stays false, so the loop moves on to the next
                                    // index.
                                    TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        } while (memoryCheck == true);
                    } while (m_MemoryError == true && memoryRetry++ < 3);
                }
                // Control.Invoke runs each update on the thread that owns the control and waits
                // for it, so these lines work when the scan runs on a worker thread. The grid is
                // emptied before the matches are added, so earlier rows never mix with filtered
                // ones.
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                // All three numbers are the match count, so 12 matches show "12 to 12 items of
                // 12".
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        // Matches are passed on in scan order. With no matches nothing is passed,
                        // and the grid stays empty after the clear.
                        toAddOutlookMSG(listMail[i]);
                    }
                }
                // The session is closed only after every match has been passed to toAddOutlookMSG,
                // so the items are handed over while their session is still logged on. On the
                // success path this is the only Logoff.
                m_NS.Logoff();
            }
            catch (Exception ex)
            {
                // The null test matters because the failure may come from m_NS being null. A
                // session that is already closed is left alone.
                if (m_NS != null && m_NS.LoggedOn)
                {
                    m_NS.Logoff();
                }
                // Each log entry holds the local time, the message and the stack trace, then a
                // separator line and blank lines before the next entry.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same scan, retry and display steps as the mail variant. It keeps only items that are
        /// RDOContactItem and pass FunToCheckFilterContactItemOutlook. Other item types in the
        /// folder are skipped without a message.
        /// </summary>
        public void FunToFilterContactItemOutlook()
        {
            try
            {
                Redemption.RDOFolder myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                int mailCount = myFolder.Items.Count;
                List<Redemption.RDOContactItem> listMail = new List<Redemption.RDOContactItem>();
                for (int i = 1; i <= mailCount; i++)
                {
                    m_MemoryError = false;
                    int memoryRetry = 0;
                    do
                    {
                        #region Source Logon

                        // Runs only on a repeat of the outer loop. A failure in this region ends
                        // the whole scan in the outer catch.
                        if (m_MemoryError == true)
                        {
                            m_NS.Logoff();
                            System.Threading.Thread.Sleep(2000);
                            if (m_NS.LoggedOn == true)
                            {
                                m_NS.Logoff();
                            }
                            m_NS.Logon(m_ChosenProfile);
                            myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                            m_MemoryError = false;
                        }
                        #endregion Source Logon
                        bool memoryCheck = false;
                        do
                        {
                            try
                            {
                                #region Memory Allocation Error

                                // Relogon for an item whose last attempt threw a memory error. It
                                // runs inside the try, so its own errors are sorted by the catch
                                // below.
                                if (memoryCheck == true)
                                {
                                    m_NS.Logoff();
                                    System.Threading.Thread.Sleep(2000);
                                    if (m_NS.LoggedOn == true)
                                    {
                                        m_NS.Logoff();
                                    }
                                    m_NS.Logon(m_ChosenProfile);
                                    myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                                    memoryCheck = false;
                                }
                                #endregion Memory Allocation Error
                                // The item is read as the base RDOMail type, and the type test
                                // below decides whether it is a contact.
                                Redemption.RDOMail myItem = myFolder.Items[i];
                                // The is test is false for null, so a missing item is skipped
                                // here, as with the mail variant's null check.
                                if (myItem is Redemption.RDOContactItem)
                                {
                                    if (FunToCheckFilterContactItemOutlook((Redemption.RDOContactItem)(myItem)))
                                    {
                                        listMail.Add((Redemption.RDOContactItem)(myItem));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The same case-insensitive memory test and shared counter as in
                                // the mail variant: three retries, then the message.
                                if (ex.Message.ToUpper().Contains("MEMORY") && memoryRetry++ < 3)
                                {
                                    memoryCheck = true;
                                }
                                else
                                {
                                    // The item is reported and skipped, and the scan moves on to
                                    // the next index.
                                    TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        } while (memoryCheck == true);
                    } while (m_MemoryError == true && memoryRetry++ < 3);
                }
                // Same display steps as the mail variant: the grid is cleared, paging is disabled
                // and the label shows the match count three times.
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        // Contacts go to the same toAddOutlookMSG as mail items.
                        toAddOutlookMSG(listMail[i]);
                    }
                }
                // The session is closed only after all matches have been passed on.
                m_NS.Logoff();
            }
            catch (Exception ex)
            {
                if (m_NS != null && m_NS.LoggedOn)
                {
                    m_NS.Logoff();
                }
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Calendar variant: it keeps RDOAppointmentItem items that
        /// FunToCheckFilterCalendarItemOutlook accepts. Scan, retry, display and logoff are as in
        /// the contact variant.
        /// </summary>
        public void FunToFilterCalendarItemOutlook()
        {
            try
            {
                Redemption.RDOFolder myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                int mailCount = myFolder.Items.Count;
                List<Redemption.RDOAppointmentItem> listMail = new List<Redemption.RDOAppointmentItem>();
                for (int i = 1; i <= mailCount; i++)
                {
                    m_MemoryError = false;
                    int memoryRetry = 0;
                    do
                    {
                        #region Source Logon

                        // Reached only on a repeat of the outer loop, outside the inner try.
                        if (m_MemoryError == true)
                        {
                            m_NS.Logoff();
                            System.Threading.Thread.Sleep(2000);
                            if (m_NS.LoggedOn == true)
                            {
                                m_NS.Logoff();
                            }
                            m_NS.Logon(m_ChosenProfile);
                            myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                            m_MemoryError = false;
                        }
                        #endregion Source Logon
                        bool memoryCheck = false;
                        do
                        {
                            try
                            {
                                #region Memory Allocation Error

                                // Relogon before reading item i again. memoryCheck is cleared so
                                // that only a new memory error repeats the read.
                                if (memoryCheck == true)
                                {
                                    m_NS.Logoff();
                                    System.Threading.Thread.Sleep(2000);
                                    if (m_NS.LoggedOn == true)
                                    {
                                        m_NS.Logoff();
                                    }
                                    m_NS.Logon(m_ChosenProfile);
                                    myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                                    memoryCheck = false;
                                }
                                #endregion Memory Allocation Error
                                Redemption.RDOMail myItem = myFolder.Items[i];
                                // Items that are not appointments, including null, fail this test
                                // and are skipped silently.
                                if (myItem is Redemption.RDOAppointmentItem)
                                {
                                    if (FunToCheckFilterCalendarItemOutlook((Redemption.RDOAppointmentItem)(myItem)))
                                    {
                                        listMail.Add((Redemption.RDOAppointmentItem)(myItem));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Three retries per item on errors whose message mentions memory,
                                // then the message.
                                if (ex.Message.ToUpper().Contains("MEMORY") && memoryRetry++ < 3)
                                {
                                    memoryCheck = true;
                                }
                                else
                                {
                                    TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        } while (memoryCheck == true);
                    } while (m_MemoryError == true && memoryRetry++ < 3);
                }
                // The grid is rebuilt only after the whole folder has been scanned.
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        toAddOutlookMSG(listMail[i]);
                    }
                }
                // Logoff follows the last toAddOutlookMSG call.
                m_NS.Logoff();
            }
            catch (Exception ex)
            {
                if (m_NS != null && m_NS.LoggedOn)
                {
                    m_NS.Logoff();
                }
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Task variant: it keeps RDOTaskItem items that FunToCheckFilterTaskItemOutlook accepts.
        /// Every other step matches the contact and calendar variants.
        /// </summary>
        public void FunToFilterTaskItemOutlook()
        {
            try
            {
                Redemption.RDOFolder myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                int mailCount = myFolder.Items.Count;
                List<Redemption.RDOTaskItem> listMail = new List<Redemption.RDOTaskItem>();
                for (int i = 1; i <= mailCount; i++)
                {
                    m_MemoryError = false;
                    int memoryRetry = 0;
                    do
                    {
                        #region Source Logon

                        // Runs only on a repeat of the outer loop; its errors end the scan in the
                        // outer catch.
                        if (m_MemoryError == true)
                        {
                            m_NS.Logoff();
                            System.Threading.Thread.Sleep(2000);
                            if (m_NS.LoggedOn == true)
                            {
                                m_NS.Logoff();
                            }
                            m_NS.Logon(m_ChosenProfile);
                            myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                            m_MemoryError = false;
                        }
                        #endregion Source Logon
                        bool memoryCheck = false;
                        do
                        {
                            try
                            {
                                #region Memory Allocation Error

                                // Relogon for a memory retry, inside the try, so a failed Logon is
                                // sorted like any other per-item error.
                                if (memoryCheck == true)
                                {
                                    m_NS.Logoff();
                                    System.Threading.Thread.Sleep(2000);
                                    if (m_NS.LoggedOn == true)
                                    {
                                        m_NS.Logoff();
                                    }
                                    m_NS.Logon(m_ChosenProfile);
                                    myFolder = m_NS.GetStoreFromID(m_ViewStoreID).GetFolderFromID(m_ViewFolder);
                                    memoryCheck = false;
                                }
                                #endregion Memory Allocation Error
                                Redemption.RDOMail myItem = myFolder.Items[i];
                                // Items of other types, and null, fail this test and are not
                                // counted.
                                if (myItem is Redemption.RDOTaskItem)
                                {
                                    if (FunToCheckFilterTaskItemOutlook((Redemption.RDOTaskItem)(myItem)))
                                    {
                                        listMail.Add((Redemption.RDOTaskItem)(myItem));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Three memory retries per item, then the message.
                                if (ex.Message.ToUpper().Contains("MEMORY") && memoryRetry++ < 3)
                                {
                                    memoryCheck = true;
                                }
                                else
                                {
                                    TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        } while (memoryCheck == true);
                    } while (m_MemoryError == true && memoryRetry++ < 3);
                }
                // The display update runs only after the scan, once per call.
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        toAddOutlookMSG(listMail[i]);
                    }
                }
                // The session is closed after every match has been passed to toAddOutlookMSG.
                m_NS.Logoff();
            }
            catch (Exception ex)
            {
                if (m_NS != null && m_NS.LoggedOn)
                {
                    m_NS.Logoff();
                }
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Filters one PST folder, keeping each entry that FunToCheckFilterContactItemPST accepts,
        /// then rebuilds the grid through toAddPSTMSG. It uses no session, no m_MemoryError and no
        /// retry, and it has no per-item try. The first exception ends the scan in the catch; if
        /// that happens before the grid is cleared, the grid keeps its earlier rows.
        /// </summary>
        public void FunToFilterContactItemPST(Aspose.Email.Storage.Pst.FolderInfo oM)
        {
            try
            {
                // The collection holds one MessageInfo per entry in the folder and is read once,
                // before the loop.
                var messageInfoCollection = oM.GetContents();
                List<Aspose.Email.Storage.Pst.MessageInfo> listMail = new List<Aspose.Email.Storage.Pst.MessageInfo>();
                // This collection is indexed from 0, unlike the Redemption items, so the loop runs
                // to Count - 1.
                for (int i = 0; i < messageInfoCollection.Count; i++)
                {
                    var message = messageInfoCollection[i];
                    // No type test is made here, unlike the Outlook variant, so every entry
                    // reaches the predicate.
                    if (FunToCheckFilterContactItemPST(message))
                    {
                        listMail.Add(message);
                    }
                }
                // Reached only when every entry was checked without an exception.
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        // An exception partway stops this loop, so later matches are not passed to
                        // toAddPSTMSG.
                        toAddPSTMSG(listMail[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // There is no session to close on this path, so the error is only logged and
                // shown.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Calendar PST variant: the same steps as the contact PST variant, with
        /// FunToCheckFilterCalendarItemPST as the predicate.
        /// </summary>
        public void FunToFilterCalendarItemPST(Aspose.Email.Storage.Pst.FolderInfo oM)
        {
            try
            {
                var messageInfoCollection = oM.GetContents();
                List<Aspose.Email.Storage.Pst.MessageInfo> listMail = new List<Aspose.Email.Storage.Pst.MessageInfo>();
                // A 0-based loop over every entry, whatever its type.
                for (int i = 0; i < messageInfoCollection.Count; i++)
                {
                    var message = messageInfoCollection[i];
                    if (FunToCheckFilterCalendarItemPST(message))
                    {
                        listMail.Add(message);
                    }
                }
                // The grid is cleared only once the whole folder has been checked.
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        // Matches are passed on in folder order.
                        toAddPSTMSG(listMail[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and shown only. Whatever the earlier toAddPSTMSG calls did stays in
                // place.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Task PST variant: the same steps as the other PST variants, with
        /// FunToCheckFilterTaskItemPST as the predicate.
        /// </summary>
        public void FunToFilterTaskItemPST(Aspose.Email.Storage.Pst.FolderInfo oM)
        {
            try
            {
                var messageInfoCollection = oM.GetContents();
                List<Aspose.Email.Storage.Pst.MessageInfo> listMail = new List<Aspose.Email.Storage.Pst.MessageInfo>();
                for (int i = 0; i < messageInfoCollection.Count; i++)
                {
                    var message = messageInfoCollection[i];
                    // Each entry is tested once; an exception here aborts the whole scan.
                    if (FunToCheckFilterTaskItemPST(message))
                    {
                        listMail.Add(message);
                    }
                }
                // The display update starts only after all entries are checked.
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        // Each match is passed on in folder order.
                        toAddPSTMSG(listMail[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mail PST variant: every entry reaches FunToCheckFilterMailItemPST, with no type or null
        /// test first, unlike the Outlook mail variant.
        /// </summary>
        public void FunToFilterMailItemPST(Aspose.Email.Storage.Pst.FolderInfo oM)
        {
            try
            {
                var messageInfoCollection = oM.GetContents();
                List<Aspose.Email.Storage.Pst.MessageInfo> listMail = new List<Aspose.Email.Storage.Pst.MessageInfo>();
                for (int i = 0; i < messageInfoCollection.Count; i++)
                {
                    var message = messageInfoCollection[i];
                    // An exception here skips all later entries and leaves the grid untouched.
                    if (FunToCheckFilterMailItemPST(message))
                    {
                        listMail.Add(message);
                    }
                }
                dataGridView1.Invoke(new Action(() => dataGridView1.Rows.Clear()));
                buttonForward.Invoke(new Action(() => buttonForward.Enabled = false));
                buttonBack.Invoke(new Action(() => buttonBack.Enabled = false));
                // For example, 3 matches show "3 to 3 items of 3".
                labelCountShow.Invoke(new Action(() => labelCountShow.Text = listMail.Count + " to " + listMail.Count
                   + " items of " + listMail.Count + ""));
                if (listMail.Count > 0)
                {
                    for (int i = 0; i < listMail.Count; i++)
                    {
                        toAddPSTMSG(listMail[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry has the same layout as in the other variants.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show((ex.Message), "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Public Methods
    }
}
