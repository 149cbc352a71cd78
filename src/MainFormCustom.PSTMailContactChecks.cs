/*
 * Decides which PST mail and contact items pass the view filter held in the static
 * ClassForValueStore settings, and runs a PST query that applies the same settings to a folder.
 * FunToCheckFilterMailItemPST and FunToCheckFilterContactItemPST extract one item and test each
 * enabled filter in a fixed order. They return false at the first filter that fails, so every
 * enabled filter must match. FunToQueryMailItemPST builds its query with
 * FunToBuildMailItemQueryPST, clears the grid and paging controls through Invoke, then hands each
 * hit to toAddPSTMSG. An exception is written to the log and shown in a top-most message box, and
 * the method then returns false or the partly built query.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        #region Filter
        /// <summary>
        /// Returns true only when three things hold: the item is a note or post, at least one
        /// filter is enabled, and every enabled filter matches. With no filter enabled, boolResult
        /// stays false and the item is rejected. Text filters are case-insensitive substring
        /// matches, so an empty filter text matches any value that is present. Example: only
        /// Subject enabled, text "inv", subject "Invoice 7" gives IndexOf 0, so the result is true.
        /// </summary>
        public bool FunToCheckFilterMailItemPST(MessageInfo m)
        {
            // Each filter that passes sets this to true, and a failing filter returns false
            // directly, so reaching the end with true means something was checked and nothing
            // failed.
            bool boolResult = false;
            try
            {
                // Equals is case-sensitive, which is why two spellings of the note class are
                // listed; any other casing or a suffixed class falls through to the false at the
                // end. The single | evaluates all three comparisons, and a null MessageClass
                // throws into the catch.
                if (m.MessageClass.Equals("IPM.Note") | m.MessageClass.Equals("IPM.NOTE") | m.MessageClass.Equals("IPM.Post"))
                {
                    // The full message is extracted only after the class check, so items of other
                    // classes are rejected without being loaded.
                    MapiMessage message = (MapiMessage)m_PS.ExtractMessage(m).ToMapiMessageItem();
                    // From matches if the filter text occurs in any one of four sender fields: the
                    // display name, the sender address and the two sent-representing address
                    // properties read below.
                    if (ClassForValueStore.boolviewFilterFrom)
                    {
                        // Each field starts empty, so an absent property never throws in IndexOf
                        // and matches only an empty filter text.
                        string strSenderName = "";
                        string strSenderEmailAddress = "";
                        string strSentRepresenting = "";
                        string strSentRepresentingEmail = "";

                        if (message.SenderName != null)
                        {
                            strSenderName = message.SenderName;
                        }
                        // The three sender properties are read as raw bytes rather than as
                        // strings. The _W properties hold UTF-16 text, so the bytes are decoded
                        // as UTF-16 and any NUL terminator is removed.
                        MapiProperty prSenderEmailAddress = message.Properties[MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS_W];
                        if (prSenderEmailAddress != null)
                        {
                            // Data.Length is the full byte count, so every byte is decoded;
                            // Replace then strips NUL characters wherever they occur in the text,
                            // not only at the end.
                            strSenderEmailAddress = Encoding.Unicode.GetString(prSenderEmailAddress.Data, 0, prSenderEmailAddress.Data.Length).Replace("\0", "");
                        }
                        // This reads the sent-representing email address property and the next
                        // block reads the sent-representing SMTP address; the variable names do
                        // not follow the tags they read.
                        MapiProperty PR_SENT_REPRESENTING_NAME = message.Properties[MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS_W];
                        if (PR_SENT_REPRESENTING_NAME != null)
                        {
                            strSentRepresenting = Encoding.Unicode.GetString(PR_SENT_REPRESENTING_NAME.Data, 0, PR_SENT_REPRESENTING_NAME.Data.Length).Replace("\0", "");
                        }
                        MapiProperty PR_SENT_REPRESENTING_EMAIL_ADDRESS_W = message.Properties[MapiPropertyTag.PR_SENT_REPRESENTING_SMTP_ADDRESS_W];
                        if (PR_SENT_REPRESENTING_EMAIL_ADDRESS_W != null)
                        {
                            strSentRepresentingEmail = Encoding.Unicode.GetString(PR_SENT_REPRESENTING_EMAIL_ADDRESS_W.Data, 0, PR_SENT_REPRESENTING_EMAIL_ADDRESS_W.Data.Length).Replace("\0", "");
                        }

                        // One of the four fields containing the text is enough; if none does, the
                        // item is rejected and no later filter is evaluated.
                        if ((strSenderName.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                            || (strSenderEmailAddress.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                            || (strSentRepresenting.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                            || (strSentRepresentingEmail.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1))
                        {
                            boolResult = true;
                        }
                        else
                        { return false; }
                    }
                    // To is tested only against recipients of type MAPI_TO, and the flag is set if
                    // any one of them matches by address or display name. A message with no
                    // recipients at all skips this block, so it is neither accepted nor rejected
                    // here. If To is the only enabled filter, such a message still returns false
                    // because boolResult stays false.
                    if (ClassForValueStore.boolviewFilterTo)
                    {
                        if (message.Recipients.Count > 0)
                        {
                            bool isGood = false;
                            foreach (MapiRecipient recipient in message.Recipients)
                            {
                                if (recipient.RecipientType.Equals(MapiRecipientType.MAPI_TO))
                                {
                                    // A null address or display name becomes empty so IndexOf can
                                    // run; a recipient with neither set matches only an empty
                                    // filter text.
                                    string strRecipientEmail = recipient.EmailAddress ?? "";
                                    string strRecipientName = recipient.DisplayName ?? "";
                                    if ((strRecipientEmail.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1) || (strRecipientName.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1))
                                    {
                                        isGood = true;
                                    }
                                }
                            }
                            // Reaching the else means the message has recipients but none of the
                            // MAPI_TO ones matched. A message whose recipients are all CC or BCC
                            // has no MAPI_TO entry and is rejected here.
                            if (isGood)
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                    }
                    // Same pattern as the To filter, limited to MAPI_CC recipients and the CC
                    // filter text. A message that has recipients but no CC entry is rejected,
                    // while one with no recipients passes over this block.
                    if (ClassForValueStore.boolviewFilterCC)
                    {
                        if (message.Recipients.Count > 0)
                        {
                            bool isGood = false;
                            foreach (MapiRecipient recipient in message.Recipients)
                            {
                                if (recipient.RecipientType.Equals(MapiRecipientType.MAPI_CC))
                                {
                                    string strRecipientEmail = recipient.EmailAddress ?? "";
                                    string strRecipientName = recipient.DisplayName ?? "";
                                    if ((strRecipientEmail.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1) || (strRecipientName.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1))
                                    {
                                        isGood = true;
                                    }
                                }
                            }
                            if (isGood)
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                    }
                    // Same pattern again for MAPI_BCC recipients and the BCC filter text, with the
                    // same treatment of empty recipient lists.
                    if (ClassForValueStore.boolviewFilterBCC)
                    {
                        if (message.Recipients.Count > 0)
                        {
                            bool isGood = false;
                            foreach (MapiRecipient recipient in message.Recipients)
                            {
                                if (recipient.RecipientType.Equals(MapiRecipientType.MAPI_BCC))
                                {
                                    string strRecipientEmail = recipient.EmailAddress ?? "";
                                    string strRecipientName = recipient.DisplayName ?? "";
                                    if ((strRecipientEmail.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1) || (strRecipientName.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1))
                                    {
                                        isGood = true;
                                    }
                                }
                            }
                            if (isGood)
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                    }
                    // A null subject is rejected outright, even for an empty filter text that
                    // would otherwise match anything.
                    if (ClassForValueStore.boolviewFilterSubject)
                    {
                        if (message.Subject != null)
                        {
                            if (message.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        { return false; }
                    }
                    // The body filter behaves like the subject filter: a null body rejects,
                    // otherwise a case-insensitive substring search runs over the plain body text.
                    if (ClassForValueStore.boolviewFilterBody)
                    {
                        if (message.Body != null)
                        {
                            if (message.Body.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        { return false; }
                    }
                    // boolviewFilterReadUnread turns the read-state filter on, and
                    // boolviewFilterUnread then chooses the state. When it is true, only messages
                    // without MSGFLAG_READ pass; when it is false, only messages with the flag
                    // pass.
                    if (ClassForValueStore.boolviewFilterReadUnread)
                    {
                        if (ClassForValueStore.boolviewFilterUnread)
                        {
                            if (!message.Flags.HasFlag(MapiMessageFlags.MSGFLAG_READ))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        {
                            if (message.Flags.HasFlag(MapiMessageFlags.MSGFLAG_READ))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                    }
                    // Attachment presence comes from the MSGFLAG_HASATTACH message flag rather
                    // than from counting attachments; boolviewFilterHasAttachment chooses whether
                    // the flag must be set or clear.
                    if (ClassForValueStore.boolviewFilterAttachment)
                    {
                        if (ClassForValueStore.boolviewFilterHasAttachment)
                        {
                            if (message.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        {
                            if (!message.Flags.HasFlag(MapiMessageFlags.MSGFLAG_HASATTACH))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                    }
                    // The date filter compares the PR_CREATION_TIME property. If the message lacks
                    // it, this whole block is skipped, and the item is neither accepted nor
                    // rejected by date.
                    if (ClassForValueStore.boolviewFilterDate)
                    {
                        MapiProperty mpCreationDate = message.Properties[MapiPropertyTag.PR_CREATION_TIME];
                        if (mpCreationDate != null)
                        {
                            // GetDateTime returns a nullable value; a lifted comparison with null
                            // yields false, so a null date fails every branch below.
                            DateTime? creationDate = mpCreationDate.GetDateTime();

                            // Both bounds are exclusive: a message created exactly at
                            // dtViewFilterFrom or at dtViewFilterTo is rejected. The final else
                            // runs whenever DateTo is off, so it applies the From bound even if
                            // boolviewFilterDateFrom is also false.
                            if (ClassForValueStore.boolviewFilterDateTo && ClassForValueStore.boolviewFilterDateFrom)
                            {
                                if ((creationDate > ClassForValueStore.dtViewFilterFrom) && ((creationDate < ClassForValueStore.dtViewFilterTo)))
                                {
                                    boolResult = true;
                                }
                                else
                                { return false; }
                            }
                            else if (ClassForValueStore.boolviewFilterDateTo)
                            {
                                if ((creationDate < ClassForValueStore.dtViewFilterTo))
                                {
                                    boolResult = true;
                                }
                                else
                                { return false; }
                            }
                            else
                            {
                                if ((creationDate > ClassForValueStore.dtViewFilterFrom))
                                {
                                    boolResult = true;
                                }
                                else
                                { return false; }
                            }
                        }
                    }
                    // Reached only when no enabled filter failed; it is true if at least one
                    // filter ran and passed.
                    return boolResult;
                }
                // Items of any other message class never match.
                return false;
            }
            catch (Exception ex)
            {
                // Any failure is logged with a separator block and shown to the user, and the item
                // is then treated as not matching. Failures include an extraction error or a null
                // filter text, since IndexOf throws on a null search string.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "Fabrikam Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Applies the filter as a PST query against folder oM instead of testing items one by one,
        /// then refills the grid with the results.
        /// </summary>
        public void FunToQueryMailItemPST(FolderInfo oM)
        {
            try
            {
                // The builder is filled from the same static settings that the check methods read,
                // so changing a setting affects both paths.
                PersonalStorageQueryBuilder psyBuilder = FunToBuildMailItemQueryPST();
                // GetContents with the query returns only the items that meet its conditions; the
                // FunToCheckFilter methods are not called here.
                MessageInfoCollection msgColl = oM.GetContents(psyBuilder.GetQuery());
                // Every control change goes through Invoke, which runs the delegate on the
                // control's UI thread and waits for it to finish. This lets the method be called
                // from a worker thread.
                dataGridView1.Invoke(new Action(() =>
                {
                    dataGridView1.Rows.Clear();
                }));

                // The paging buttons are disabled and the loop below adds every result, so the
                // grid holds the whole result set.
                buttonForward.Invoke(new Action(() =>
                {
                    buttonForward.Enabled = false;
                }));
                buttonBack.Invoke(new Action(() =>
                {
                    buttonBack.Enabled = false;
                }));
                labelCountShow.Invoke(new Action(() =>
                {
                    // The same count fills all three slots; for 25 hits the label reads "25 to 25
                    // items of 25", and for none it reads "0 to 0 items of 0".
                    labelCountShow.Text = msgColl.Count.ToString() + " to " + msgColl.Count.ToString() + " items of " + msgColl.Count.ToString();
                }));
                // With zero hits the grid stays cleared and nothing is added.
                if (msgColl.Count > 0)
                {
                    foreach (MessageInfo message in msgColl)
                    {
                        // Each hit is passed on as a MessageInfo; no extra filtering is applied
                        // because the query already carries the conditions.
                        toAddPSTMSG(message);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                // Same logging and message box as the check methods; rows cleared before the
                // failure stay cleared.
                TopMostMessageBox.Show(ex.Message, "Fabrikam Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Turns each enabled filter into a condition on one PersonalStorageQueryBuilder, mirroring
        /// the mail check method field by field. The true argument of Contains requests
        /// case-insensitive matching, like the OrdinalIgnoreCase checks. The builder is returned
        /// even after an exception, holding whatever conditions were added before it.
        /// </summary>
        public PersonalStorageQueryBuilder FunToBuildMailItemQueryPST()
        {
            PersonalStorageQueryBuilder builder1 = new PersonalStorageQueryBuilder();
            try
            {
                if (ClassForValueStore.boolviewFilterFrom)
                {
                    builder1.From.Contains(ClassForValueStore.strviewFilterFrom, true);
                }
                if (ClassForValueStore.boolviewFilterTo)
                {
                    builder1.To.Contains(ClassForValueStore.strviewFilterTo, true);
                }
                if (ClassForValueStore.boolviewFilterCC)
                {
                    builder1.Cc.Contains(ClassForValueStore.strviewFilterCC, true);
                }
                if (ClassForValueStore.boolviewFilterBCC)
                {
                    builder1.Bcc.Contains(ClassForValueStore.strviewFilterBCC, true);
                }
                if (ClassForValueStore.boolviewFilterSubject)
                {
                    builder1.Subject.Contains(ClassForValueStore.strviewFilterSubject, true);
                }
                if (ClassForValueStore.boolviewFilterBody)
                {
                    builder1.Body.Contains(ClassForValueStore.strviewFilterBody, true);
                }
                // HasNoFlags with MSGFLAG_READ selects unread items and HasFlags selects read
                // ones, the same choice the check method makes.
                if (ClassForValueStore.boolviewFilterReadUnread)
                {
                    if (ClassForValueStore.boolviewFilterUnread)
                    {
                        builder1.HasNoFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    else
                    {
                        builder1.HasFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                }
                // Attachment presence is again expressed through MSGFLAG_HASATTACH, matching the
                // flag test in the mail check.
                if (ClassForValueStore.boolviewFilterAttachment)
                {
                    if (ClassForValueStore.boolviewFilterHasAttachment)
                    {
                        builder1.HasFlags(MapiMessageFlags.MSGFLAG_HASATTACH);
                    }
                    else
                    {
                        builder1.HasNoFlags(MapiMessageFlags.MSGFLAG_HASATTACH);
                    }
                }
                // The query bounds SentDate, whereas FunToCheckFilterMailItemPST compares
                // PR_CREATION_TIME, so the two paths test different timestamps. As in the check
                // method, the last branch applies the From bound whenever DateTo is off.
                if (ClassForValueStore.boolviewFilterDate)
                {
                    if (ClassForValueStore.boolviewFilterDateTo && ClassForValueStore.boolviewFilterDateFrom)
                    {
                        // Both calls constrain the same field, giving a window between the two
                        // bounds.
                        builder1.SentDate.Before(ClassForValueStore.dtViewFilterTo);
                        builder1.SentDate.Greater(ClassForValueStore.dtViewFilterFrom);
                    }
                    else if (ClassForValueStore.boolviewFilterDateTo)
                    {
                        builder1.SentDate.Before(ClassForValueStore.dtViewFilterTo);
                    }
                    else
                    {
                        builder1.SentDate.Greater(ClassForValueStore.dtViewFilterFrom);
                    }
                }
                return builder1;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "Fabrikam Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The partly filled builder is returned so the caller still gets a query object to
                // run.
                return builder1;
            }
        }
        /// <summary>
        /// Applies the same settings to contact items, reusing the mail filter fields for contact
        /// data. From matches the display name, To the postal addresses, CC the three email
        /// addresses and BCC the phone numbers. As with mail, every enabled filter must match and
        /// at least one must be enabled for a true result. Contacts have no read or unread test, so
        /// boolviewFilterReadUnread is ignored here.
        /// </summary>
        public bool FunToCheckFilterContactItemPST(MessageInfo m)
        {
            bool boolResult = false;
            try
            {
                // Only the exact class IPM.Contact is accepted. The extracted item is cast to
                // MapiContact, so this class check must come before the cast.
                if (m.MessageClass.Equals("IPM.Contact"))
                {
                    MapiContact message = (MapiContact)m_PS.ExtractMessage(m).ToMapiMessageItem();
                    if (ClassForValueStore.boolviewFilterFrom)
                    {
                        string strSenderName = "";

                        if ((message.NameInfo != null) && (message.NameInfo.DisplayName != null))
                        {
                            strSenderName = message.NameInfo.DisplayName;
                        }

                        // An empty or missing display name is rejected outright, even when the
                        // filter text is empty and would otherwise match anything.
                        if (strSenderName != "")
                        {
                            if (strSenderName.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        { return false; }
                    }
                    // Matches if the To text occurs in the home, work or other address line. A
                    // contact with no PhysicalAddresses is rejected, while a missing individual
                    // address just counts as empty.
                    if (ClassForValueStore.boolviewFilterTo)
                    {
                        if ((message.PhysicalAddresses != null))
                        {
                            string strHomeAddressOneLine = "";
                            // Each address is taken only when both the address object and its
                            // Address text exist; otherwise it stays empty and can match only an
                            // empty filter text.
                            if ((message.PhysicalAddresses.HomeAddress != null) && (message.PhysicalAddresses.HomeAddress.Address != null))
                            {
                                strHomeAddressOneLine = message.PhysicalAddresses.HomeAddress.Address;
                            }
                            string strWorkAddressOneLine = "";
                            if ((message.PhysicalAddresses.WorkAddress != null) && (message.PhysicalAddresses.WorkAddress.Address != null))
                            {
                                strWorkAddressOneLine = message.PhysicalAddresses.WorkAddress.Address;
                            }
                            string strOtherAddressOneLine = "";
                            if ((message.PhysicalAddresses.OtherAddress != null) && (message.PhysicalAddresses.OtherAddress.Address != null))
                            {
                                strOtherAddressOneLine = message.PhysicalAddresses.OtherAddress.Address;
                            }

                            if ((strHomeAddressOneLine.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (strWorkAddressOneLine.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (strOtherAddressOneLine.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                )
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        { return false; }
                    }
                    // Searches the three email address slots for the CC text; a contact without
                    // ElectronicAddresses is rejected.
                    if (ClassForValueStore.boolviewFilterCC)
                    {
                        if ((message.ElectronicAddresses != null))
                        {
                            string strElectronicAddresses1 = "";
                            if ((message.ElectronicAddresses != null))
                            {
                                if ((message.ElectronicAddresses.Email1.EmailAddress != null))
                                {
                                    strElectronicAddresses1 = message.ElectronicAddresses.Email1.EmailAddress;
                                }
                                string strElectronicAddresses2 = "";
                                if ((message.ElectronicAddresses.Email2.EmailAddress != null))
                                {
                                    strElectronicAddresses2 = message.ElectronicAddresses.Email2.EmailAddress;
                                }
                                string strElectronicAddresses3 = "";
                                if ((message.ElectronicAddresses.Email3.EmailAddress != null))
                                {
                                    strElectronicAddresses3 = message.ElectronicAddresses.Email3.EmailAddress;
                                }
                                // One of the three addresses containing the text is enough; with
                                // all three empty, only an empty filter text passes.
                                if ((strElectronicAddresses1.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (strElectronicAddresses2.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (strElectronicAddresses3.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1))
                                {
                                    boolResult = true;
                                }
                                else
                                { return false; }
                            }
                            else
                            { return false; }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Searches thirteen telephone fields for the BCC text, and a hit in any single
                    // field passes the filter. Example: filter text "12" and a mobile number
                    // "0123" give IndexOf 1, so the contact passes.
                    if (ClassForValueStore.boolviewFilterBCC)
                    {
                        if ((message.Telephones != null))
                        {
                            // Each number defaults to empty, so an unset field neither throws nor
                            // matches a non-empty filter.
                            string AssistantTelephoneNumber = "";
                            if ((message.Telephones.AssistantTelephoneNumber != null))
                            {
                                AssistantTelephoneNumber = message.Telephones.AssistantTelephoneNumber;
                            }
                            string BusinessTelephoneNumber = "";
                            if ((message.Telephones.BusinessTelephoneNumber != null))
                            {
                                BusinessTelephoneNumber = message.Telephones.BusinessTelephoneNumber;
                            }
                            string Business2TelephoneNumber = "";
                            if ((message.Telephones.Business2TelephoneNumber != null))
                            {
                                Business2TelephoneNumber = message.Telephones.Business2TelephoneNumber;
                            }
                            string CallbackTelephoneNumber = "";
                            if ((message.Telephones.CallbackTelephoneNumber != null))
                            {
                                CallbackTelephoneNumber = message.Telephones.CallbackTelephoneNumber;
                            }
                            string CarTelephoneNumber = "";
                            if ((message.Telephones.CarTelephoneNumber != null))
                            {
                                CarTelephoneNumber = message.Telephones.CarTelephoneNumber;
                            }
                            string CompanyMainTelephoneNumber = "";
                            if ((message.Telephones.CompanyMainTelephoneNumber != null))
                            {
                                CompanyMainTelephoneNumber = message.Telephones.CompanyMainTelephoneNumber;
                            }
                            string Home2TelephoneNumber = "";
                            if ((message.Telephones.Home2TelephoneNumber != null))
                            {
                                Home2TelephoneNumber = message.Telephones.Home2TelephoneNumber;
                            }
                            string HomeTelephoneNumber = "";
                            if ((message.Telephones.HomeTelephoneNumber != null))
                            {
                                HomeTelephoneNumber = message.Telephones.HomeTelephoneNumber;
                            }
                            string MobileTelephoneNumber = "";
                            if ((message.Telephones.MobileTelephoneNumber != null))
                            {
                                MobileTelephoneNumber = message.Telephones.MobileTelephoneNumber;
                            }
                            string OtherTelephoneNumber = "";
                            if ((message.Telephones.OtherTelephoneNumber != null))
                            {
                                OtherTelephoneNumber = message.Telephones.OtherTelephoneNumber;
                            }
                            string PrimaryTelephoneNumber = "";
                            if ((message.Telephones.PrimaryTelephoneNumber != null))
                            {
                                PrimaryTelephoneNumber = message.Telephones.PrimaryTelephoneNumber;
                            }
                            string RadioTelephoneNumber = "";
                            if ((message.Telephones.RadioTelephoneNumber != null))
                            {
                                RadioTelephoneNumber = message.Telephones.RadioTelephoneNumber;
                            }
                            string TtyTddPhoneNumber = "";
                            if ((message.Telephones.TtyTddPhoneNumber != null))
                            {
                                TtyTddPhoneNumber = message.Telephones.TtyTddPhoneNumber;
                            }

                            // The || chain stops at the first field that contains the text, so the
                            // order of the fields does not change the result.
                            if ((AssistantTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (BusinessTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (Business2TelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (CarTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (CompanyMainTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (Home2TelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (HomeTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (MobileTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (OtherTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (PrimaryTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (RadioTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (TtyTddPhoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                || (CallbackTelephoneNumber.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                )
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        { return false; }
                    }
                    // Same rule as the mail subject filter: a null subject is rejected even for an
                    // empty filter text.
                    if (ClassForValueStore.boolviewFilterSubject)
                    {
                        if (message.Subject != null)
                        {
                            if (message.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        { return false; }
                    }
                    // Unlike the mail check, a null body is treated as empty, so an empty filter
                    // text lets a contact without a body pass while any other text rejects it.
                    if (ClassForValueStore.boolviewFilterBody)
                    {
                        string strBody = "";
                        if (message.Body != null)
                        {
                            strBody = message.Body;
                        }
                        if (strBody.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            boolResult = true;
                        }
                        else
                        { return false; }
                    }
                    // Contacts use the attachment count instead of a message flag, and a null
                    // collection counts as having no attachments.
                    if (ClassForValueStore.boolviewFilterAttachment)
                    {
                        if (ClassForValueStore.boolviewFilterHasAttachment)
                        {
                            if ((message.Attachments != null) && (message.Attachments.Count > 0))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        {
                            if ((message.Attachments == null) || (message.Attachments.Count <= 0))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                    }
                    // Same exclusive bounds and branch choice as the mail date filter; a null date
                    // compares false and fails every branch.
                    if (ClassForValueStore.boolviewFilterDate)
                    {
                        DateTime? creationDate = message.Properties[MapiPropertyTag.PR_CREATION_TIME].GetDateTime();

                        if (ClassForValueStore.boolviewFilterDateTo && ClassForValueStore.boolviewFilterDateFrom)
                        {
                            if ((creationDate > ClassForValueStore.dtViewFilterFrom) && ((creationDate < ClassForValueStore.dtViewFilterTo)))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else if (ClassForValueStore.boolviewFilterDateTo)
                        {
                            if ((creationDate < ClassForValueStore.dtViewFilterTo))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                        else
                        {
                            if ((creationDate > ClassForValueStore.dtViewFilterFrom))
                            {
                                boolResult = true;
                            }
                            else
                            { return false; }
                        }
                    }
                    // True only if no enabled filter failed and at least one passed.
                    return boolResult;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Same error handling as the mail check: log the failure, show the top-most
                // message box and treat the contact as not matching.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "Fabrikam Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
    }
}
