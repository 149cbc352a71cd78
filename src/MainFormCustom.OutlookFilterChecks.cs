/*
 * Decides whether one item passes the view filter held in the static fields of ClassForValueStore.
 * There is one predicate each for a Redemption mail, contact, appointment and task item. Each
 * predicate goes through the enabled filters in a fixed order and returns false at the first one
 * the item fails. It returns true only when at least one filter was enabled and every enabled one
 * passed, so with no filter enabled every item is rejected. Text filters are case-insensitive
 * substring tests, and date filters use exclusive bounds. The four predicates share a static error
 * flag, and the mail predicate also counts its calls.
 */
using Redemption;
using System;
using System.Windows.Forms;
namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {


        /// <summary>
        /// Counts calls to the mail check only; the contact, calendar and task checks leave it
        /// alone. It is incremented before the try block, so calls that end in an exception are
        /// counted too. It is static, so every MainFormCustom instance adds to the same total, and
        /// nothing here resets it.
        /// </summary>
        public static int m_MailCheckCount = 0;
        /// <summary>
        /// Holds the outcome of the most recent check only, because each of the four checks clears
        /// it on entry. It becomes true only in a check's outer catch, when the exception message
        /// contains "MEMORY" in any letter case. A false return with this flag still false means
        /// the item did not match or hit some other error.
        /// </summary>
        public static bool m_MemoryError = false;
        #region Outlook FilterMail Check
        /// <summary>
        /// Keeps a mail item only if it passes every enabled filter among sender, To, CC, BCC,
        /// subject, body, read state, attachments and creation date, tested in that order. Filters
        /// whose flag is off are skipped entirely, and later filters are not read once one fails.
        /// The result depends only on the item and the current ClassForValueStore values, apart
        /// from the side effects on the two static fields.
        /// </summary>
        public bool FunToCheckFilterMailItemOutlook(RDOMail m)
        {
            // The flag is static and shared by the four Outlook checks. Each of them clears it
            // first, so once a retry in the MainFormCustom.FilteredView.cs loops succeeds the loop ends.
            m_MemoryError = false;
            // The increment happens even when the method later rejects the item or throws, so the
            // count is of attempts, not of matches.
            m_MailCheckCount++;
            // Starts false and is only ever set to true. It therefore records whether any enabled
            // filter was reached and passed, and that is the value returned when no filter rejects
            // the item.
            bool BoolValue = false;
            try
            {
                RDOMail itmMail = m;
                // The sender filter passes when its text occurs in either the sender's address or
                // the sender's display name. For example, the filter "sales" matches a display
                // name "Sales Team" because a case-insensitive IndexOf finds it at position 0.
                if (ClassForValueStore.boolviewFilterFrom == true)
                {
                    // A missing display name becomes an empty string so that IndexOf can still run
                    // on it. An empty string matches only when the filter text itself is empty.
                    string strSenderName = "";
                    if (itmMail.SenderName != null)
                    {
                        strSenderName = itmMail.SenderName;
                    }
                    string strSender = "";
                    // For Exchange user and remote user entries, SenderEmailAddress is preferred,
                    // and Sender.SMTPAddress is read only when that is null. The test reads Sender
                    // first, so a null Sender falls through to the other branch instead of
                    // throwing here.
                    if (itmMail.Sender != null && (itmMail.Sender.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry || itmMail.Sender.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry))
                    {
                        var strExchSender = itmMail.SenderEmailAddress;
                        if (strExchSender == null)
                        {
                            strSender = itmMail.Sender.SMTPAddress;
                        }
                        else
                        {
                            strSender = strExchSender;
                        }
                    }
                    else
                    {
                        // This branch is also reached when Sender is null, which is why the
                        // fallback uses the null-conditional operator. If both SenderEmailAddress
                        // and Sender are null, strSender stays null and the item is rejected just
                        // below.
                        var strExchSender = itmMail.SenderEmailAddress;
                        if (strExchSender == null)
                        {
                            strSender = itmMail.Sender?.SMTPAddress;
                        }
                        else
                        {
                            strSender = strExchSender;
                        }
                    }
                    // A null sender address rejects the item outright, even if the display name
                    // alone would have matched the filter text.
                    if (strSender != null)
                    {
                        // An empty strviewFilterFrom matches any non-null address, because IndexOf
                        // with an empty search string returns 0. A null filter string would make
                        // IndexOf throw, and the outer catch then logs it, shows it and rejects
                        // the item.
                        if (strSender.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1 || strSenderName.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // Every recipient of a type whose filter is on must contain that filter's text, so
                // a single non-matching To recipient rejects the item even when another To
                // recipient matches. Recipients of other types, and of types whose filter is off,
                // are ignored. If no recipient of a filtered type exists, BoolValue is left as it
                // was, and the item passes only if some other enabled filter passes.
                if (ClassForValueStore.boolviewFilterTo == true || ClassForValueStore.boolviewFilterCC == true || ClassForValueStore.boolviewFilterBCC == true)
                {
                    foreach (RDORecipient r in itmMail.Recipients)
                    {
                        // A null recipient name becomes an empty string so the name test below can
                        // run without a null check.
                        string strReceiverName = "";
                        if (r.Name != null)
                        {
                            strReceiverName = r.Name;
                        }
                        string strRecipient = "";
                        // Errors while reading one recipient are caught per recipient. They are
                        // logged and then retried through the plain address in the catch below,
                        // instead of ending the whole check at the outer handler.
                        try
                        {
                            // Exchange user and remote user entries are matched on
                            // AddressEntry.Address. If AddressEntry is null, this line throws a
                            // NullReferenceException, and the catch below retries using the
                            // recipient's own Address property.
                            if (r.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry || r.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                            {
                                // An Exchange entry whose Address is null is skipped without
                                // affecting the result, so it neither passes nor rejects the item.
                                if (r.AddressEntry.Address != null)
                                {
                                    var strExchrecip = r.AddressEntry.Address;
                                    if (strExchrecip != null)
                                    {
                                        strRecipient = strExchrecip;

                                        if (strRecipient != null)
                                        {
                                            // Recipient type 1 is tested against the To filter,
                                            // type 2 against the CC filter and type 3 against the
                                            // BCC filter. Any other type value is ignored.
                                            if (r.Type == 1)
                                            {
                                                if (ClassForValueStore.boolviewFilterTo == true)
                                                {
                                                    strRecipient = strExchrecip;
                                                    if (strRecipient != null)
                                                    {
                                                        // Either the resolved address or the display name
                                                        // may contain the To text. For example, the filter
                                                        // "team" passes a recipient named "Design Team"
                                                        // whatever the address.
                                                        if (strRecipient.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                        {
                                                            BoolValue = true;
                                                        }
                                                        else
                                                        {
                                                            return false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (r.Type == 2)
                                            {
                                                // This is the CC counterpart of the To test above.
                                                // It uses strviewFilterCC and the same rule that
                                                // every CC recipient must match.
                                                if (ClassForValueStore.boolviewFilterCC == true)
                                                {
                                                    strRecipient = strExchrecip;
                                                    if (strRecipient != null)
                                                    {
                                                        if (strRecipient.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                        {
                                                            BoolValue = true;
                                                        }
                                                        else
                                                        {
                                                            return false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (r.Type == 3)
                                            {
                                                // This is the BCC counterpart and follows the same
                                                // rule with strviewFilterBCC.
                                                if (ClassForValueStore.boolviewFilterBCC == true)
                                                {
                                                    strRecipient = strExchrecip;
                                                    if (strRecipient != null)
                                                    {
                                                        if (strRecipient.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                        {
                                                            BoolValue = true;
                                                        }
                                                        else
                                                        {
                                                            return false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Non-Exchange recipients are matched on their own Address. A
                                // recipient whose Address is null is skipped entirely, so it
                                // cannot reject the item on this path.
                                if (r.Address != null)
                                {

                                    // The type dispatch mirrors the Exchange branch: 1 for To, 2
                                    // for CC and 3 for BCC, each tested only when its own flag is
                                    // on.
                                    if (r.Type == 1)
                                    {
                                        if (ClassForValueStore.boolviewFilterTo == true)
                                        {
                                            strRecipient = r.Address;
                                            if (strRecipient != null)
                                            {
                                                // The same substring rule applies as for Exchange
                                                // recipients, tested on the plain address or the
                                                // display name.
                                                if (strRecipient.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    BoolValue = true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                    else if (r.Type == 2)
                                    {
                                        if (ClassForValueStore.boolviewFilterCC == true)
                                        {
                                            strRecipient = r.Address;
                                            if (strRecipient != null)
                                            {
                                                // A CC recipient that fails here rejects the whole
                                                // item at once, and later recipients and filters are
                                                // not examined.
                                                if (strRecipient.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    BoolValue = true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                    else if (r.Type == 3)
                                    {
                                        if (ClassForValueStore.boolviewFilterBCC == true)
                                        {
                                            strRecipient = r.Address;
                                            if (strRecipient != null)
                                            {
                                                // A BCC recipient is matched with the same
                                                // address-or-name rule, using strviewFilterBCC.
                                                if (strRecipient.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    BoolValue = true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        catch (Exception errorr)
                        {
                            // Only logs the first failure for this recipient; no message is shown
                            // yet. Because this catch sits inside the outer try, an exception here
                            // never reaches the outer handler. A message containing "MEMORY"
                            // therefore does not set m_MemoryError.
                            WriteLog(DateTime.Now.ToString() + "___" + errorr.Message + "\n" + errorr.StackTrace + "\n______________________________________\n\n\n");
                            try
                            {
                                // The retry skips a recipient whose Address is an empty string,
                                // but a null Address passes this test. A null address then reaches
                                // the type branch and rejects the item when that type's filter is
                                // on, because strRecipient is null.
                                if (r.Address != "")
                                {

                                    // The retry repeats the non-Exchange matching, using the To,
                                    // CC and BCC flags and texts on the recipient's plain address.
                                    if (r.Type == 1)
                                    {
                                        if (ClassForValueStore.boolviewFilterTo == true)
                                        {
                                            strRecipient = r.Address;
                                            if (strRecipient != null)
                                            {
                                                if (strRecipient.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    BoolValue = true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                    else if (r.Type == 2)
                                    {
                                        if (ClassForValueStore.boolviewFilterCC == true)
                                        {
                                            strRecipient = r.Address;
                                            if (strRecipient != null)
                                            {
                                                if (strRecipient.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    BoolValue = true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                    else if (r.Type == 3)
                                    {
                                        if (ClassForValueStore.boolviewFilterBCC == true)
                                        {
                                            strRecipient = r.Address;
                                            if (strRecipient != null)
                                            {
                                                if (strRecipient.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || strReceiverName.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    BoolValue = true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ErrorSecond)
                            {
                                // A second failure on the same recipient is both logged and shown.
                                // The whole item is then rejected, so the remaining recipients and
                                // the subject, body, state, attachment and date filters are not
                                // evaluated.
                                WriteLog(DateTime.Now.ToString() + "___" + ErrorSecond.Message + "\n" + ErrorSecond.StackTrace + "\n______________________________________\n\n\n");
                                TopMostMessageBox.Show(ErrorSecond.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }
                }
                // A null subject fails the subject filter, even when the filter text is empty.
                if (ClassForValueStore.boolviewFilterSubject == true)
                {
                    if (itmMail.Subject != null)
                    {
                        // For example, the filter "invoice" passes a subject "RE: Invoice 42",
                        // because the comparison ignores case.
                        if (itmMail.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // A null body fails here even for an empty filter text. The contact check instead
                // treats a null body as empty.
                if (ClassForValueStore.boolviewFilterBody == true)
                {
                    if (itmMail.Body != null)
                    {
                        if (itmMail.Body.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // boolviewFilterUnread picks the direction. When it is true, only unread items
                // pass; when it is false, only read items pass.
                if (ClassForValueStore.boolviewFilterReadUnread == true)
                {
                    if (ClassForValueStore.boolviewFilterUnread == true)
                    {
                        if (itmMail.UnRead == true)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.UnRead == false)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // boolviewFilterHasAttachment picks the direction. A null Attachments collection
                // counts as having no attachments, so it passes the no-attachment test and fails
                // the has-attachment test.
                if (ClassForValueStore.boolviewFilterAttachment == true)
                {
                    if (ClassForValueStore.boolviewFilterHasAttachment == true)
                    {
                        if (itmMail.Attachments != null && itmMail.Attachments.Count > 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.Attachments == null || itmMail.Attachments.Count <= 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Tests CreationTime with exclusive bounds. When both date flags are set, the item
                // must fall strictly between From and To. When only To is set, it must be strictly
                // before To. In every other case, including when neither flag is set, it must be
                // strictly after From.
                if (ClassForValueStore.boolviewFilterDate == true)
                {
                    if (ClassForValueStore.boolviewFilterDateTo == true && ClassForValueStore.boolviewFilterDateFrom == true)
                    {
                        // For example, with dtViewFilterFrom at 09:00 and dtViewFilterTo at 17:00
                        // on the same day, an item created at exactly 09:00 or exactly 17:00
                        // fails, and one created at 09:01 passes.
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom && itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterDateTo == true)
                    {
                        if (itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Reaching this point means no enabled filter rejected the item. The result is
                // true only if at least one of them ran and passed.
                return BoolValue;
            }
            catch (System.Exception ErrorFir)
            {
                // Errors whose message contains "MEMORY" are neither logged nor shown. They only
                // set m_MemoryError, so the caller must read that flag to tell them apart from an
                // ordinary non-match.
                if (ErrorFir.Message.ToUpper().Contains("MEMORY"))
                {
                    m_MemoryError = true;
                    return false;
                }
                // The log entry holds the local time, the message and the stack trace, followed by
                // a separator line so that entries stay apart in the log.
                WriteLog(DateTime.Now.ToString() + "___" + ErrorFir.Message + "\n" + ErrorFir.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ErrorFir.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The item is rejected after an error is reported, so a failing item is never
                // reported as a match.
                return false;
            }
        }

        #endregion
        #region Outlook FilterContact Check
        /// <summary>
        /// Applies the same filter flags to a contact, but on contact fields. The sender filter
        /// reads FullName, To reads the three postal addresses, CC reads the three e-mail addresses
        /// and BCC reads thirteen telephone numbers. Subject, body, attachments and creation date
        /// follow. There is no read-state or recurrence test for contacts.
        /// </summary>
        public bool FunToCheckFilterContactItemOutlook(RDOContactItem m)
        {
            // m_MemoryError is cleared as in the mail check. This method does not count calls.
            m_MemoryError = false;
            bool BoolValue = false;
            try
            {
                RDOContactItem itmMail = m;
                // Unlike the mail check, which also tests an address, the sender filter tests only
                // the contact's full name.
                if (ClassForValueStore.boolviewFilterFrom == true)
                {
                    string strSenderName = "";
                    if (itmMail.FullName != null)
                    {
                        strSenderName = itmMail.FullName;
                    }
                    // An empty or missing full name rejects the contact before any matching, so
                    // even an empty filter text cannot pass it.
                    if (strSenderName != "")
                    {
                        if (strSenderName.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterTo == true)
                {
                    // Null addresses become empty strings so that all three IndexOf calls below
                    // can run safely.
                    string str1 = "";
                    if (itmMail.HomeAddress != null)
                    {
                        str1 = itmMail.HomeAddress;
                    }
                    string str2 = "";
                    if (itmMail.BusinessAddress != null)
                    {
                        str2 = itmMail.BusinessAddress;
                    }
                    string str3 = "";
                    if (itmMail.OtherAddress != null)
                    {
                        str3 = itmMail.OtherAddress;
                    }
                    // A contact with none of the three addresses fails the test.
                    if (str1 != "" || str2 != "" || str3 != "")
                    {
                        // One matching address out of the three is enough. For example, the filter
                        // "oslo" passes a contact whose only city line in BusinessAddress contains
                        // "Oslo".
                        if (str1.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1 || str2.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1 || str3.IndexOf(ClassForValueStore.strviewFilterTo, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterCC == true)
                {
                    // Missing e-mail addresses become empty strings, so an absent slot never
                    // matches a non-empty filter text.
                    string str1 = "";
                    if (itmMail.Email1Address != null)
                    {
                        str1 = itmMail.Email1Address;
                    }
                    string str2 = "";
                    if (itmMail.Email2Address != null)
                    {
                        str2 = itmMail.Email2Address;
                    }
                    string str3 = "";
                    if (itmMail.Email3Address != null)
                    {
                        str3 = itmMail.Email3Address;
                    }
                    // A contact with none of the three e-mail addresses fails the test.
                    if (str1 != "" || str2 != "" || str3 != "")
                    {
                        // A hit in any one of Email1, Email2 or Email3 passes the CC filter.
                        if (str1.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str2.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str3.IndexOf(ClassForValueStore.strviewFilterCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterBCC == true)
                {
                    string str1 = "";
                    // Each of the thirteen numbers is read separately, and a null number becomes
                    // an empty string so that the combined test below needs no null checks.
                    if (itmMail.PrimaryTelephoneNumber != null)
                    {
                        str1 = itmMail.PrimaryTelephoneNumber;
                    }
                    string str2 = "";
                    if (itmMail.MobileTelephoneNumber != null)
                    {
                        str2 = itmMail.MobileTelephoneNumber;
                    }
                    string str3 = "";
                    if (itmMail.BusinessTelephoneNumber != null)
                    {
                        str3 = itmMail.BusinessTelephoneNumber;
                    }
                    string str4 = "";
                    if (itmMail.HomeTelephoneNumber != null)
                    {
                        str4 = itmMail.HomeTelephoneNumber;
                    }
                    string str5 = "";
                    if (itmMail.Home2TelephoneNumber != null)
                    {
                        str5 = itmMail.Home2TelephoneNumber;
                    }
                    string str6 = "";
                    if (itmMail.CarTelephoneNumber != null)
                    {
                        str6 = itmMail.CarTelephoneNumber;
                    }
                    string str7 = "";
                    if (itmMail.CompanyMainTelephoneNumber != null)
                    {
                        str7 = itmMail.CompanyMainTelephoneNumber;
                    }
                    string str8 = "";
                    if (itmMail.CallbackTelephoneNumber != null)
                    {
                        str8 = itmMail.CallbackTelephoneNumber;
                    }
                    string str9 = "";
                    if (itmMail.AssistantTelephoneNumber != null)
                    {
                        str9 = itmMail.AssistantTelephoneNumber;
                    }
                    string str10 = "";
                    if (itmMail.Business2TelephoneNumber != null)
                    {
                        str10 = itmMail.Business2TelephoneNumber;
                    }
                    string str11 = "";
                    if (itmMail.RadioTelephoneNumber != null)
                    {
                        str11 = itmMail.RadioTelephoneNumber;
                    }
                    string str12 = "";
                    if (itmMail.OtherTelephoneNumber != null)
                    {
                        str12 = itmMail.OtherTelephoneNumber;
                    }
                    string str13 = "";
                    if (itmMail.TTYTDDTelephoneNumber != null)
                    {
                        str13 = itmMail.TTYTDDTelephoneNumber;
                    }

                    // Unlike the address filters, a contact without any number is not rejected
                    // first. A hit in any of the thirteen numbers passes, and an empty filter
                    // string matches every contact.
                    if (str1.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str2.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str3.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str5.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str6.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str7.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str8.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str9.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str10.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str11.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str12.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str13.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1 || str4.IndexOf(ClassForValueStore.strviewFilterBCC, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        BoolValue = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // As in the mail check, a null subject rejects the contact, even for an empty
                // filter text.
                if (ClassForValueStore.boolviewFilterSubject == true)
                {
                    if (itmMail.Subject != null)
                    {
                        if (itmMail.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterBody == true)
                {
                    // A null body becomes an empty string here. A contact without a body therefore
                    // passes an empty body filter but fails any non-empty one.
                    string strbody = "";
                    if (itmMail.Body != null)
                    {
                        strbody = itmMail.Body;
                    }
                    if (strbody.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        BoolValue = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // The attachment test works as in the mail check, with a null collection counting
                // as no attachments.
                if (ClassForValueStore.boolviewFilterAttachment == true)
                {
                    if (ClassForValueStore.boolviewFilterHasAttachment == true)
                    {
                        if (itmMail.Attachments != null && itmMail.Attachments.Count > 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.Attachments == null || itmMail.Attachments.Count <= 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Tests the contact's CreationTime with the same three-way choice and exclusive
                // bounds as the mail check. When neither bound flag is set, the From bound is
                // used.
                if (ClassForValueStore.boolviewFilterDate == true)
                {
                    if (ClassForValueStore.boolviewFilterDateTo == true && ClassForValueStore.boolviewFilterDateFrom == true)
                    {
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom && itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterDateTo == true)
                    {
                        if (itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Returns true only if at least one contact filter was enabled and none of them
                // rejected the contact.
                return BoolValue;
            }
            catch (System.Exception ErrorFir)
            {
                // This handles errors the same way as the mail check: "MEMORY" errors only set
                // m_MemoryError, and others are logged and shown.
                if (ErrorFir.Message.ToUpper().Contains("MEMORY"))
                {
                    m_MemoryError = true;
                    return false;
                }
                // Non-memory errors are logged with the same layout as the mail check and then
                // shown before the contact is rejected.
                WriteLog(DateTime.Now.ToString() + "___" + ErrorFir.Message + "\n" + ErrorFir.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ErrorFir.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        #endregion

        #region Outlook FilterCalendar Check
        /// <summary>
        /// Filters an appointment. The sender filter reads Organizer, the read-state filter reads
        /// the recipient count, and a recurrence filter follows. After those come the attachments,
        /// the creation date, and two more date filters: one on Start against the SD range and one
        /// on End against the ED range. A rejection returns at once, so later filters are not read.
        /// </summary>
        public bool FunToCheckFilterCalendarItemOutlook(RDOAppointmentItem m)
        {
            // Without this reset, a memory failure from the previous item would still read as set
            // after this call returned normally.
            m_MemoryError = false;
            bool BoolValue = false;
            try
            {
                RDOAppointmentItem itmMail = m;
                if (ClassForValueStore.boolviewFilterFrom == true)
                {
                    // A null organizer becomes an empty string. It passes only an empty filter
                    // text, since IndexOf of an empty search string returns 0.
                    string strSender = "";
                    if (itmMail.Organizer != null)
                    {
                        strSender = itmMail.Organizer;
                    }
                    // Only the organizer string is tested here; there is no separate address or
                    // display-name pair as in the mail check.
                    if (strSender.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        BoolValue = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterSubject == true)
                {
                    // A null subject rejects the appointment, even when the subject filter text is
                    // empty.
                    if (itmMail.Subject != null)
                    {
                        if (itmMail.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterBody == true)
                {
                    // A null body rejects the appointment, matching the mail check rather than the
                    // contact check.
                    if (itmMail.Body != null)
                    {
                        if (itmMail.Body.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // For appointments, the read-state flags test the recipient count. When
                // boolviewFilterUnread is true, only items with at least one recipient pass;
                // otherwise only items with none pass.
                if (ClassForValueStore.boolviewFilterReadUnread == true)
                {
                    if (ClassForValueStore.boolviewFilterUnread == true)
                    {
                        if (itmMail.Recipients.Count > 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.Recipients.Count <= 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // boolviewFilterRecurring chooses the direction. True keeps only recurring items
                // and false keeps only single ones.
                if (ClassForValueStore.boolviewFilterRecurrence == true)
                {
                    if (ClassForValueStore.boolviewFilterRecurring == true)
                    {
                        if (itmMail.IsRecurring == true)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.IsRecurring == false)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // The attachment test is the same as in the mail check, with a null collection
                // treated as empty.
                if (ClassForValueStore.boolviewFilterAttachment == true)
                {
                    if (ClassForValueStore.boolviewFilterHasAttachment == true)
                    {
                        if (itmMail.Attachments != null && itmMail.Attachments.Count > 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.Attachments == null || itmMail.Attachments.Count <= 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Tests the creation date with the same exclusive bounds and three-way choice as
                // the mail check.
                if (ClassForValueStore.boolviewFilterDate == true)
                {
                    if (ClassForValueStore.boolviewFilterDateTo == true && ClassForValueStore.boolviewFilterDateFrom == true)
                    {
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom && itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterDateTo == true)
                    {
                        if (itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // The start-date filter compares Start with dtViewFilterSDFrom and
                // dtViewFilterSDTo, using the same three-way choice as the creation date. If
                // neither bound flag is set, the From bound is used.
                if (ClassForValueStore.boolviewFilterSDate == true)
                {
                    if (ClassForValueStore.boolviewFilterSDateTo == true && ClassForValueStore.boolviewFilterSDateFrom == true)
                    {
                        // For example, with the SD range from 08:00 to 12:00, a meeting starting
                        // at exactly 08:00 fails and one starting at 08:30 passes.
                        if (itmMail.Start > ClassForValueStore.dtViewFilterSDFrom && itmMail.Start < ClassForValueStore.dtViewFilterSDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterSDateTo == true)
                    {
                        if (itmMail.Start < ClassForValueStore.dtViewFilterSDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.Start > ClassForValueStore.dtViewFilterSDFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // The end-date filter compares End with the ED range and follows the same rules.
                // An appointment must therefore satisfy the creation, start and end ranges at once
                // when all three are enabled.
                if (ClassForValueStore.boolviewFilterEDate == true)
                {
                    if (ClassForValueStore.boolviewFilterEDateTo == true && ClassForValueStore.boolviewFilterEDateFrom == true)
                    {
                        if (itmMail.End > ClassForValueStore.dtViewFilterEDFrom && itmMail.End < ClassForValueStore.dtViewFilterEDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterEDateTo == true)
                    {
                        if (itmMail.End < ClassForValueStore.dtViewFilterEDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.End > ClassForValueStore.dtViewFilterEDFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // True only if at least one appointment filter ran and every enabled one passed.
                return BoolValue;
            }
            catch (System.Exception ErrorFir)
            {
                // This handles errors the same way as the mail check: "MEMORY" errors only set
                // m_MemoryError, and others are logged and shown.
                if (ErrorFir.Message.ToUpper().Contains("MEMORY"))
                {
                    m_MemoryError = true;
                    return false;
                }
                // Other errors are logged with the same layout as in the other checks, shown, and
                // the appointment is rejected.
                WriteLog(DateTime.Now.ToString() + "___" + ErrorFir.Message + "\n" + ErrorFir.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ErrorFir.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        #endregion

        #region Outlook FilterTask Check
        /// <summary>
        /// Filters a task in the same order as the appointment check. The sender filter reads
        /// Owner, the start-date range is tested on StartDate and the end-date range on DueDate.
        /// The read-state, recurrence, attachment and creation-date tests work as they do for
        /// appointments.
        /// </summary>
        public bool FunToCheckFilterTaskItemOutlook(RDOTaskItem m)
        {
            // The flag is reset for the same reason as in the calendar check, so a stale value
            // from an earlier item cannot leak into this result.
            m_MemoryError = false;
            bool BoolValue = false;
            try
            {
                RDOTaskItem itmMail = m;
                if (ClassForValueStore.boolviewFilterFrom == true)
                {
                    // A null owner becomes an empty string and then passes only an empty filter
                    // text.
                    string strSender = "";
                    if (itmMail.Owner != null)
                    {
                        strSender = itmMail.Owner;
                    }
                    if (strSender.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        BoolValue = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterSubject == true)
                {
                    // A null subject rejects the task, even for an empty filter text.
                    if (itmMail.Subject != null)
                    {
                        if (itmMail.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (ClassForValueStore.boolviewFilterBody == true)
                {
                    // A null body rejects the task, as it does for mail and appointments.
                    if (itmMail.Body != null)
                    {
                        if (itmMail.Body.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // As for appointments, the read-state flags test the recipient count. Unread keeps
                // tasks with at least one recipient, and read keeps tasks with none.
                if (ClassForValueStore.boolviewFilterReadUnread == true)
                {
                    if (ClassForValueStore.boolviewFilterUnread == true)
                    {
                        if (itmMail.Recipients.Count > 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.Recipients.Count <= 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Recurrence is tested as in the calendar check, with boolviewFilterRecurring
                // choosing whether recurring or single tasks are kept.
                if (ClassForValueStore.boolviewFilterRecurrence == true)
                {
                    if (ClassForValueStore.boolviewFilterRecurring == true)
                    {
                        if (itmMail.IsRecurring == true)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.IsRecurring == false)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                if (ClassForValueStore.boolviewFilterAttachment == true)
                {
                    // A null Attachments collection counts as having no attachments.
                    if (ClassForValueStore.boolviewFilterHasAttachment == true)
                    {
                        if (itmMail.Attachments != null && itmMail.Attachments.Count > 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.Attachments == null || itmMail.Attachments.Count <= 0)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // The creation date uses the shared From and To bounds, exclusive at both ends,
                // and the From bound applies when neither flag is set.
                if (ClassForValueStore.boolviewFilterDate == true)
                {
                    if (ClassForValueStore.boolviewFilterDateTo == true && ClassForValueStore.boolviewFilterDateFrom == true)
                    {
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom && itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterDateTo == true)
                    {
                        if (itmMail.CreationTime < ClassForValueStore.dtViewFilterTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.CreationTime > ClassForValueStore.dtViewFilterFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // The start-date range is applied to StartDate using the SD bounds. For example, a
                // task starting exactly at dtViewFilterSDTo fails the To bound.
                if (ClassForValueStore.boolviewFilterSDate == true)
                {
                    if (ClassForValueStore.boolviewFilterSDateTo == true && ClassForValueStore.boolviewFilterSDateFrom == true)
                    {
                        if (itmMail.StartDate > ClassForValueStore.dtViewFilterSDFrom && itmMail.StartDate < ClassForValueStore.dtViewFilterSDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterSDateTo == true)
                    {
                        if (itmMail.StartDate < ClassForValueStore.dtViewFilterSDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.StartDate > ClassForValueStore.dtViewFilterSDFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // The end-date range is applied to DueDate using the ED bounds, with the same
                // three-way choice. It is the task counterpart of End in the calendar check.
                if (ClassForValueStore.boolviewFilterEDate == true)
                {
                    if (ClassForValueStore.boolviewFilterEDateTo == true && ClassForValueStore.boolviewFilterEDateFrom == true)
                    {
                        if (itmMail.DueDate > ClassForValueStore.dtViewFilterEDFrom && itmMail.DueDate < ClassForValueStore.dtViewFilterEDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClassForValueStore.boolviewFilterEDateTo == true)
                    {
                        if (itmMail.DueDate < ClassForValueStore.dtViewFilterEDTo)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (itmMail.DueDate > ClassForValueStore.dtViewFilterEDFrom)
                        {
                            BoolValue = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // True only if at least one task filter ran and none of them rejected the task.
                return BoolValue;
            }
            catch (System.Exception ErrorFir)
            {
                // This handles errors the same way as the other checks: "MEMORY" errors only set
                // m_MemoryError, and others are logged and shown.
                if (ErrorFir.Message.ToUpper().Contains("MEMORY"))
                {
                    m_MemoryError = true;
                    return false;
                }
                // Logged with the same layout as the other checks, then shown, after which the
                // task is rejected.
                WriteLog(DateTime.Now.ToString() + "___" + ErrorFir.Message + "\n" + ErrorFir.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ErrorFir.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        #endregion
    }
}
