/*
 * Collects email addresses from the items the user selected in the main form and sorts them into
 * per-category lists. ExtractEmailSelected clears the shared lists, then walks the selected rows
 * either through the Outlook profile session or through the opened data file, moving the progress
 * bar and label as it goes. Each data-file item goes to GetEmailAndAddPST, which picks addresses
 * by message class and the m_Bool* switches and passes them to add_address_to_list, directly or
 * through AddRecipientAddressesPST and AddPropertyTextPST. A failing item is logged and shown by
 * ShowEmailSelectedError, and the loop moves on to the next row.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MigrationLevel : Form
    {
        /// <summary>
        /// Gathers the addresses of the rows in MainFormCustom.m_DGV_Selected into the EA* lists,
        /// by the ticked m_Bool* categories. Each row's Tag is the item's entry ID. For "outlook"
        /// the items are read through the profile session and GetEmailAndAddOutlook; otherwise
        /// m_ViewFile is opened and each item goes through GetEmailAndAddPST. Nothing is written
        /// to disk here: EmailAddressesSelected lists and saves the EA* lists once this form has
        /// closed. All control updates go through Invoke, so this is meant to run off the UI
        /// thread.
        /// </summary>
        private void ExtractEmailSelected()
        {
            // Failures outside the per-item and per-branch handlers end up here, for example in
            // clearing the lists or in an Invoke; the method then returns without setting the
            // completion text or "Done".
            try
            {
                // The lists are static, so an earlier run's addresses are cleared before this one.
                EAJournal.Clear();
                EABCC.Clear();
                EACalendar.Clear();
                EACC.Clear();
                EATask.Clear();
                EAContact.Clear();
                EATo.Clear();
                EAFrom.Clear();
                EAMH.Clear();
                EAMB.Clear();
                emailAddressesCounter.Clear();

                // With no selection grid iCount stays 0, so both branches are skipped and the
                // method goes straight to the completion text.
                int iCount = 0;
                if (MainFormCustom.m_DGV_Selected != null)
                    iCount = MainFormCustom.m_DGV_Selected.Count;

                labelMigratingFolder.Invoke((Action)(() => labelMigratingFolder.Text = "Extracting email addresses from selected items."));
                labelMigratingFolder.Invoke((Action)(() => toolTip1.SetToolTip(labelMigratingFolder, "Extracting email addresses from selected items.")));
                progressBar1.Invoke((Action)(() => progressBar1.Minimum = 0));
                progressBar1.Invoke((Action)(() => progressBar1.Value = 0));
                iProcessing = 0;
                // Maximum is the full row count even when the free cap applies. For example, with
                // 25 rows in the free edition the label reaches "item No.- 10 of 25", the bar
                // stands at 10 of 25, and the loop breaks when iFor is 11.
                progressBar1.Invoke((Action)(() => progressBar1.Maximum = iCount));
                // m_BoolStop is the stop flag set by button1_Click or by FormClosing. It is static, so
                // a stop from an earlier run is cleared here.
                m_BoolStop = false;
                // iFor is 1-based: it is the item number shown and the progress value, and it
                // counts failed items too.
                int iFor = 1;

                // The comparison is an ordinal, case-sensitive match. Any value other than
                // "outlook" reads the rows from the data file in m_ViewFile instead.
                if (iCount > 0 && MainFormCustom.m_ViewType == "outlook")
                {
                    try
                    {
                        // Any session that is already open is logged off first, so that Logon
                        // opens a fresh session on m_ChosenProfile.
                        if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                            MainFormCustom.m_NS.Logoff();
                        MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile);

                        // The store is looked up once, and each row's entry ID is then resolved
                        // within it. If the lookup fails, control jumps to the branch catch and no
                        // rows are read.
                        var objStore = MainFormCustom.m_NS.GetStoreFromID(MainFormCustom.m_ViewStoreID);

                        foreach (DataGridViewRow row in MainFormCustom.m_DGV_Selected)
                        {
                            // The free and expired editions read items 1 to 10 and stop at 11.
                            if (CForLaunchUp.m_bFreeVersion == true || CForLaunchUp.m_bExpiredVersion == true)
                            {
                                if (iFor > 10)
                                    break;
                            }
                            if (m_BoolStop)
                                break;
                            // Invoke runs the lambda on the UI thread and waits for it to finish,
                            // so the iFor it captures is the current item number.
                            progressBar1.Invoke((Action)(() => progressBar1.Value = iFor));
                            label1.Invoke((Action)(() => label1.Text = "Extracting item No.- " + iFor.ToString() + " of " + iCount.ToString()));
                            try
                            {
                                // The Tag is cast to string. A Tag of any other type throws here,
                                // and the per-item catch handles it.
                                var oMail = objStore.GetMessageFromID((string)row.Tag);
                                GetEmailAndAddOutlook(oMail);
                            }
                            catch (Exception ex)
                            {
                                // ShowEmailSelectedError waits until the user closes the message
                                // box, so every failed item pauses the loop before the next row is
                                // read.
                                ShowEmailSelectedError(ex);
                            }
                            iFor++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached when logon or the store lookup fails, or when something inside
                        // the loop throws outside the per-item try. The logoff below still runs
                        // after this.
                        ShowEmailSelectedError(ex);
                    }

                    // Logged off whether the loop completed, hit the cap or was stopped.
                    if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                        MainFormCustom.m_NS.Logoff();
                }
                else if (iCount > 0)
                {
                    // The variable is declared outside the try so that the dispose after the catch
                    // can reach it. It stays null if FromFile throws.
                    PersonalStorage oPST = null;
                    try
                    {
                        // Opened once, read-only, for all rows and disposed after the last one.
                        oPST = PersonalStorage.FromFile(MainFormCustom.m_ViewFile, false);
                        foreach (DataGridViewRow Item in MainFormCustom.m_DGV_Selected)
                        {
                            if (CForLaunchUp.m_bFreeVersion == true || CForLaunchUp.m_bExpiredVersion == true)
                            {
                                if (iFor > 10)
                                    break;
                            }
                            if (m_BoolStop)
                                break;
                            progressBar1.Invoke((Action)(() => progressBar1.Value = iFor));
                            label1.Invoke((Action)(() => label1.Text = "Extracting item No.- " + iFor.ToString() + " of " + iCount.ToString()));
                            try
                            {
                                // The row's Tag is used as the entry ID of the message inside the
                                // opened data file.
                                MapiMessage mapMsg = oPST.ExtractMessage((string)Item.Tag);
                                GetEmailAndAddPST(mapMsg);
                            }
                            catch (Exception ex)
                            {
                                ShowEmailSelectedError(ex);
                            }
                            iFor++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be opened ends this branch here, so none of its rows
                        // are read.
                        ShowEmailSelectedError(ex);
                    }
                    // The dispose runs after the catch, so the file is released whether the loop
                    // finished, broke early or threw.
                    if (oPST != null)
                        oPST.Dispose();
                }

                // m_BoolStop is read only after the loop ends, so a stop that arrives after the
                // last item still shows the terminated text.
                label1.Invoke((Action)(() => label1.Text = m_BoolStop ? "Data extraction terminated by the user." : "Extraction Completed."));
                button1.Invoke((Action)(() => button1.Text = "Done"));
                // With no rows Maximum is 0; it is raised to 1 so that the bar shows full.
                if (progressBar1.Maximum == 0)
                    progressBar1.Invoke((Action)(() => progressBar1.Maximum = 1));
                // The bar is filled even when the run was stopped or capped. For example, 10 of 25
                // jumps to 25 of 25.
                progressBar1.Invoke((Action)(() => progressBar1.Value = progressBar1.Maximum));
            }
            catch (Exception ex)
            {
                // This is the last handler, so the method never throws to its caller.
                ShowEmailSelectedError(ex);
            }
        }

        /// <summary>
        /// Reads one item of a data file and passes its addresses to add_address_to_list, by the
        /// same item classes, properties, categories and m_Bool* switches as RecursePSTEmails uses for
        /// each item of a folder.
        /// </summary>
        public void GetEmailAndAddPST(MapiMessage mapMsg)
        {
            // Errors not handled by the inner try blocks, such as a failed cast, reach the catch
            // at the end of this method.
            try
            {
                // A null class becomes empty, which matches no branch, so such an item adds
                // nothing.
                string strMessageType = mapMsg.MessageClass ?? "";
                // Contains is case-sensitive: "IPM.NOTE" is listed separately, while "ipm.note"
                // matches nothing. Contains also accepts derived classes such as "IPM.Note.SMIME".
                // Only the first matching branch runs.
                if (strMessageType.Contains("IPM.Note") || strMessageType.Contains("IPM.NOTE") || strMessageType.Contains("IPM.Post"))
                {
                    // If the conversion returns a different type, the cast throws and the outer
                    // catch handles it.
                    MapiMessage message = (MapiMessage)(mapMsg.ToMapiMessageItem());
                    // BCC is read both from the recipient table and from the display property, so
                    // the same address can reach add_address_to_list twice.
                    if (m_BoolBCC)
                    {
                        AddRecipientAddressesPST(message.Recipients, MapiRecipientType.MAPI_BCC, "BCC");
                        // The display property is one string, so several names separated by
                        // semicolons arrive as a single entry.
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_DISPLAY_BCC_W], "BCC");
                    }
                    if (m_BoolCC)
                    {
                        AddRecipientAddressesPST(message.Recipients, MapiRecipientType.MAPI_CC, "CC");
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_DISPLAY_CC_W], "CC");
                    }
                    if (m_BoolTo)
                    {
                        AddRecipientAddressesPST(message.Recipients, MapiRecipientType.MAPI_TO, "To");
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_DISPLAY_TO_W], "To");
                        // Besides the To recipients, the addresses the message was received by and
                        // received on behalf of are also filed under "To".
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS_W], "To");
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_RECEIVED_BY_EMAIL_ADDRESS_W], "To");
                    }
                    if (m_BoolFrom)
                    {
                        // From has no recipient-table source. It comes only from these three
                        // properties, and each one that is present is passed.
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS_W], "From");
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS_W], "From");
                        AddPropertyTextPST(message.Properties[MapiPropertyTag.PR_SENT_REPRESENTING_SMTP_ADDRESS_W], "From");
                    }
                    if (m_BoolBody)
                    {
                        string messageBody = message.Body;
                        if (messageBody != null && messageBody != "")
                        {
                            Regex emailRegex = new Regex(@"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b");
                            foreach (Match match in emailRegex.Matches(messageBody))
                            {
                                // Every match is passed, repeats included.
                                add_address_to_list(match.Value, "Message Body");
                            }
                        }
                    }
                }
                else if (strMessageType.Contains("IPM.Contact"))
                {
                    // When m_BoolContact is off, the contact is not converted at all.
                    if (m_BoolContact)
                    {
                        MapiContact mapiContact = (MapiContact)(mapMsg.ToMapiMessageItem());
                        // Each slot has its own try, so one unreadable slot does not stop the
                        // others.
                        try
                        {
                            // Only null is skipped, so an empty address string is still passed.
                            if (mapiContact.ElectronicAddresses.Email1.EmailAddress != null)
                                add_address_to_list(mapiContact.ElectronicAddresses.Email1.EmailAddress, "Contacts");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                        try
                        {
                            if (mapiContact.ElectronicAddresses.Email2.EmailAddress != null)
                                add_address_to_list(mapiContact.ElectronicAddresses.Email2.EmailAddress, "Contacts");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                        try
                        {
                            if (mapiContact.ElectronicAddresses.Email3.EmailAddress != null)
                                add_address_to_list(mapiContact.ElectronicAddresses.Email3.EmailAddress, "Contacts");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                    }
                }
                else if (strMessageType.Contains("IPM.DistList"))
                {
                    if (m_BoolContact)
                    {
                        // Distribution lists are gated by the same m_BoolContact switch and filed
                        // under the same "Contacts" category as contacts.
                        MapiDistributionList mapiContactList = (MapiDistributionList)(mapMsg.ToMapiMessageItem());
                        try
                        {
                            // One try covers the whole loop, so an exception on one member skips
                            // the members after it.
                            foreach (MapiDistributionListMember member in mapiContactList.Members)
                            {
                                if (member.EmailAddress != null)
                                    add_address_to_list(member.EmailAddress, "Contacts");
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                    }
                }
                else if (strMessageType.Contains("IPM.Task"))
                {
                    if (m_BoolTask)
                    {
                        // A null type takes every recipient type. Attendees from Users and the
                        // recipient table are both read, each in its own try.
                        MapiTask mapiTask = (MapiTask)(mapMsg.ToMapiMessageItem());
                        try
                        {
                            AddRecipientAddressesPST(mapiTask.Users.Attendees, null, "Tasks");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                        try
                        {
                            AddRecipientAddressesPST(mapiTask.Recipients, null, "Tasks");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                    }
                }
                else if (strMessageType.Contains("IPM.Appointment"))
                {
                    if (m_BoolCalendar)
                    {
                        // Addresses come from the organizer and two recipient sources, so the same
                        // address may be passed up to three times.
                        MapiCalendar mapiCalendar = (MapiCalendar)(mapMsg.ToMapiMessageItem());
                        try
                        {
                            if (mapiCalendar.Organizer != null && mapiCalendar.Organizer.EmailAddress != null)
                                add_address_to_list(mapiCalendar.Organizer.EmailAddress, "Calendar");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                        try
                        {
                            AddRecipientAddressesPST(mapiCalendar.Recipients, null, "Calendar");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                        try
                        {
                            AddRecipientAddressesPST(mapiCalendar.Attendees.AppointmentRecipients, null, "Calendar");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                    }
                }
                else if (strMessageType.Contains("IPM.Activity"))
                {
                    if (m_BoolJournal)
                    {
                        MapiJournal mapiJournal = (MapiJournal)(mapMsg.ToMapiMessageItem());
                        try
                        {
                            // For journal items only BCC-type recipients are taken.
                            AddRecipientAddressesPST(mapiJournal.Recipients, MapiRecipientType.MAPI_BCC, "Journal");
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in RecursePSTEmails, an item that cannot be read to its end is only logged.
                if (ex.Message == "Unable to read beyond the end of the stream.")
                {
                    // Both values default to empty, so the log line can be built even when the
                    // message or its fields are null.
                    string strSubject = "";
                    string strInternetMessageId = "";
                    if (mapMsg != null && mapMsg.InternetMessageId != null)
                        strInternetMessageId = mapMsg.InternetMessageId;
                    if (mapMsg != null && mapMsg.Subject != null)
                        strSubject = mapMsg.Subject;
                    // This case is only logged; no message box is shown.
                    WriteLog("Unable to access item with ID: " + strInternetMessageId + " and Subject as: " + strSubject);
                }
                else
                {
                    // Every other error is logged and shown to the user.
                    ShowEmailSelectedError(ex);
                }
            }
        }

        /// <summary>
        /// Passes the address of each recipient whose type is recipientType, or of every
        /// recipient when recipientType is null. Null addresses are skipped.
        /// </summary>
        private void AddRecipientAddressesPST(IEnumerable recipients, MapiRecipientType? recipientType, string category)
        {
            if (recipients == null)
                return;
            // foreach casts each element to MapiRecipient. An element of another type throws, and
            // the caller's try catches it.
            foreach (MapiRecipient recipient in recipients)
            {
                // With a type given, recipients of any other type are skipped, not passed.
                if (recipientType != null && !recipient.RecipientType.Equals(recipientType.Value))
                    continue;
                if (recipient.EmailAddress != null)
                    add_address_to_list(recipient.EmailAddress, category);
            }
        }

        /// <summary>
        /// Decodes a text property as the other readers do (UTF-16, NULs removed) and
        /// passes the whole text as one entry. A missing property adds nothing.
        /// </summary>
        private void AddPropertyTextPST(MapiProperty prop, string category)
        {
            if (prop != null)
            {
                string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                add_address_to_list(emailaddress, category);
            }
        }

        /// <summary>
        /// Logs the error and shows it on the UI thread above this form.
        /// </summary>
        private void ShowEmailSelectedError(Exception ex)
        {
            // The log entry is always written; the message box appears only when objTop is set.
            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
            // Invoke runs the box on objTop's thread and blocks the calling thread until the user
            // closes it.
            if (objTop != null)
                objTop.Invoke((Action)(() => TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error)));
        }
    }
}
