/*
 * Pulls email addresses out of one Redemption item and passes each to add_address_to_list with a
 * tag naming where it was found, such as From, CC, Contacts or Message Body. GetEmailAndAddOutlook
 * reads the item's MessageClass by dynamic binding, upper-cases it, and runs a fixed chain of
 * Contains tests; the first name in the chain found anywhere in the class picks the branch. Each
 * branch runs only when its m_Bool flag is on, and it reads the sender, the recipients, the
 * contact address slots or the body text. Per-recipient failures are logged with WriteLog and
 * retried on SMTPAddress alone. Any other failure ends the item in the single outer catch.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Redemption;
using Aspose.Email.Mapi;
using Aspose.Cells;
using Aspose.Email;
using Aspose.Words;

namespace BelsaNor
{
    public partial class MigrationLevel:Form
    {

        /// <summary>
        /// Takes the item as object so that one entry point can accept any Redemption item type,
        /// and each branch casts it with as once the class name is known. Nothing is returned. The
        /// result is the series of add_address_to_list calls. For mail the order is From, To, CC,
        /// BCC, then Message Body, and every other branch uses one fixed tag. A null item, or an
        /// object with no MessageClass member, throws at the first dynamic read and ends in the
        /// outer catch on its general logging path.
        /// </summary>
        public void GetEmailAndAddOutlook(object item)

        {
            // Everything below shares this one try. An exception that no inner try catches stops
            // the whole item at that point. Addresses already passed to add_address_to_list stay
            // passed, and the remaining sections for the item are skipped. The outer catch then
            // decides between the short log line and the full log plus dialog.
            try
            {

                // Both the class text and the literal go through ToUpper, so the test ignores
                // case. Contains matches the name anywhere in the class, so a class that has
                // IPM.Note followed by more dotted parts still takes this branch. This is the
                // first test in the chain, so any class containing IPM.NOTE never reaches the
                // later tests. If MessageClass is null, ToUpper throws and the outer catch takes
                // over.
                if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.note".ToUpper()))
                {
                    // The class test does not prove the object's runtime type. If item is not an
                    // RDOMail, as yields null. The Sender read inside the try below is then
                    // swallowed, and the SenderEmailAddress read in the fallback throws into the
                    // outer catch.
                    RDOMail email = item as RDOMail;
                    // m_BoolFrom gates only the sender. The To, CC, BCC and body sections below
                    // each test their own flag, so any mix of them can be on. With every flag off,
                    // this branch reads nothing beyond MessageClass.
                    if (m_BoolFrom)
                    {
                        // The three flags are local, so they start false for every item.
                        // hasAddressEntry records that Sender was read and was not null.
                        // useris_ex and useris_smtp record which kind of address entry the sender
                        // is. A read that throws leaves its flag false, and the sender then falls
                        // through to SenderEmailAddress.
                        bool hasAddressEntry = false;
                        bool useris_ex = false;
                        bool useris_smtp = false;

                        #region email_from
                        // This try also covers reading Sender itself. If that read throws,
                        // hasAddressEntry stays false and the code below falls back to
                        // SenderEmailAddress instead of giving up on the From address.
                        try
                        {
                            // A null Sender leaves all three flags false, which also routes the
                            // sender to SenderEmailAddress.
                            if (email.Sender != null)
                            {
                                // This is set before either type check, so a sender whose
                                // AddressEntryUserType read throws still counts as having an entry
                                // but has neither type flag. The combined test below is then false
                                // and the fallback is used.
                                hasAddressEntry = true;

                                // Each type check has its own try, so a throw in this one does not
                                // stop the remote-user check from running. AddressEntryUserType is
                                // read afresh in each check.
                                try
                                {

                                    // Only an Exchange user entry sets useris_ex.
                                    if (email.Sender.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                    {
                                        useris_ex = true;
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // This check runs whether the Exchange check above set useris_ex,
                                // left it false, or threw.
                                try
                                {
                                    // Remote-user entries also count as a classified sender and
                                    // take the same Sender.Address path as Exchange user entries.
                                    if (email.Sender.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                    {
                                        useris_smtp = true;
                                    }
                                }
                                catch (Exception)
                                {
                                }

                            }
                        }

                        catch (Exception)
                        {

                        }

                        // Worked cases. An Exchange user sender gives hasAddressEntry true and
                        // useris_ex true, so Sender.Address is used. A remote-user sender sets
                        // useris_smtp and takes the same path. A sender entry of any other user
                        // type leaves both type flags false and goes to SenderEmailAddress.
                        if (hasAddressEntry && (useris_smtp || useris_ex))
                        {

                            // Sender is read again here, outside every inner try. A throw at this
                            // point goes straight to the outer catch and skips the To, CC, BCC and
                            // body sections for this item.
                            string ln = email.Sender.Address;

                            // A null Address adds no From entry at all. This path does not then
                            // try SenderEmailAddress; that read belongs only to the else branch.
                            if (ln != null)
                            {
                                string emailToTest = ln;

                                if (emailToTest != null)
                                {
                                    // Both sender paths pass the same From tag, so a later reader
                                    // of the list cannot tell which property supplied the address.
                                    this.add_address_to_list(emailToTest, "From");

                                }
                            }
                        }
                        else
                        {
                            // Reached when Sender was null or unreadable, or when its user type
                            // matched neither tested value. A null SenderEmailAddress adds
                            // nothing. An empty string is not null, so it is passed on unchanged.
                            string senderemail = email.SenderEmailAddress;
                            if (senderemail != null)
                            {
                                this.add_address_to_list(senderemail, "From");

                            }
                        }
                        #endregion


                    }

                    #region email_to
                    // The To, CC and BCC sections each walk the whole Recipients collection and
                    // keep only one Type value. A message with n recipients is therefore
                    // enumerated up to three times, and each recipient is tagged by the section
                    // whose Type it carries.
                    if (m_BoolTo)
                    {

                        // Recipients is read and enumerated outside the per-recipient try. A
                        // failure there goes to the outer catch and skips CC, BCC and body for
                        // this item.
                        foreach (RDORecipient recipient in email.Recipients)
                        {

                            // Only recipients whose Type is 1 are handled here, tagged To. Type is
                            // read outside the per-recipient try, so a throw while reading it ends
                            // the item in the outer catch rather than the recipient's catch.
                            if (recipient.Type == 1)
                            {
                                // This try wraps classification and adding for one recipient. A
                                // failure is logged, SMTPAddress is tried once more in the catch,
                                // and the foreach goes on to the next recipient.
                                try
                                {
                                    // The same classification is used as for the sender.
                                    // hasAddressEntry means AddressEntry was non-null, and each
                                    // user-type flag is set only by a read that did not throw.
                                    bool hasAddressEntry = false;
                                    bool useris_ex = false;
                                    bool useris_smtp = false;

                                    // If reading AddressEntry throws, this catch leaves
                                    // hasAddressEntry false, and the else branch below still tries
                                    // SMTPAddress for this recipient.
                                    try
                                    {

                                        if (recipient.AddressEntry != null)
                                        {

                                            hasAddressEntry = true;

                                            try
                                            {

                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                {
                                                    useris_ex = true;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }

                                            try
                                            {
                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                {
                                                    useris_smtp = true;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }


                                        }
                                    }

                                    catch (Exception)
                                    {

                                    }

                                    // Both branches add recipient.SMTPAddress under the same tag.
                                    // The classification decides which branch runs but not which
                                    // value is added. A recipient whose SMTPAddress is null adds
                                    // nothing on either branch.
                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                    {

                                        string ln = recipient.SMTPAddress;

                                        if (ln != null)
                                        {
                                            string emailToTest = ln;

                                            if (emailToTest != null)
                                            {
                                                this.add_address_to_list(emailToTest, "To");

                                            }
                                        }
                                    }
                                    else if (recipient.SMTPAddress != null)
                                    {
                                        // A throw from either SMTPAddress read on this line or the
                                        // one above reaches the catch below, which reads
                                        // SMTPAddress once more before giving up on the recipient.
                                        add_address_to_list(recipient.SMTPAddress, "To");
                                    }

                                }
                                catch (System.Exception mess)
                                {
                                    // Each log entry is the current time, three underscores, the
                                    // exception message, a newline, the stack trace, a newline, a
                                    // rule of underscores and three newlines. The rule and the
                                    // trailing blank lines separate entries in the log.
                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                    // The retry only reads SMTPAddress and adds it under the same
                                    // tag. If the first throw came from add_address_to_list
                                    // itself, this calls it again with the same address.
                                    try
                                    {
                                        if (recipient.SMTPAddress != null)
                                        {
                                            add_address_to_list(recipient.SMTPAddress, "To");
                                        }
                                    }
                                    catch (System.Exception mess1)
                                    {

                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                        // objTop is needed as the owner and invoking control of
                                        // the dialog. When it is null, a second failure for this
                                        // recipient is only logged and the loop continues
                                        // silently.
                                        if (objTop != null)
                                        {
                                            // Control.Invoke runs the lambda on the thread that
                                            // owns objTop and waits for it to finish. Because
                                            // MessageBox.Show is modal, this loop stays blocked
                                            // until the user closes the box, and then moves on to
                                            // the next recipient. The box is owned by objTop and
                                            // uses the fixed caption that every dialog in this
                                            // method shares.
                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                        }
                                    }
                                }

                            }

                        }
                    }
                    #endregion

                    #region email_CC
                    // This section has the same shape as the To section but keeps Type 2 and uses
                    // the CC tag. Enumeration starts again from the first recipient.
                    if (m_BoolCC)
                    {
                        foreach (RDORecipient recipient in email.Recipients)
                        {

                            // Worked case: recipients with Types 1, 2 and 2, all with non-null
                            // SMTPAddress, give one To call in the loop above and two CC calls
                            // here. Type is again read outside the per-recipient try.
                            if (recipient.Type == 2)
                            {
                                // A failure for one CC recipient is contained here, logged and
                                // retried, and does not stop the remaining CC recipients or the
                                // BCC pass.
                                try
                                {
                                    bool hasAddressEntry = false;
                                    bool useris_ex = false;
                                    bool useris_smtp = false;

                                    try
                                    {

                                        // A non-null AddressEntry is the only way hasAddressEntry
                                        // becomes true. An entry whose user type is neither tested
                                        // value still goes to the else branch and its SMTPAddress.
                                        if (recipient.AddressEntry != null)
                                        {
                                            hasAddressEntry = true;

                                            try
                                            {

                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                {
                                                    useris_ex = true;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }

                                            try
                                            {
                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                {
                                                    useris_smtp = true;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }

                                        }
                                    }

                                    catch (Exception)
                                    {

                                    }

                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                    {

                                        string ln = recipient.SMTPAddress;

                                        if (ln != null)
                                        {
                                            string emailToTest = ln;

                                            if (emailToTest != null)
                                            {
                                                this.add_address_to_list(emailToTest, "CC");

                                            }
                                        }
                                    }
                                    else if (recipient.SMTPAddress != null)
                                    {
                                        // Recipients with no address entry, or with an untested
                                        // user type, are added through this branch whenever
                                        // SMTPAddress is non-null.
                                        add_address_to_list(recipient.SMTPAddress, "CC");
                                    }


                                }
                                catch (System.Exception mess)
                                {
                                    // The first failure is logged in the same timestamped layout
                                    // as the other recipient catches, so entries from every
                                    // section read alike.
                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                    try
                                    {
                                        if (recipient.SMTPAddress != null)
                                        {
                                            add_address_to_list(recipient.SMTPAddress, "CC");
                                        }

                                    }
                                    catch (System.Exception mess1)
                                    {

                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                        if (objTop != null)
                                        {
                                            // The dialog runs on objTop's thread through Invoke,
                                            // which waits. The CC loop, and then the BCC pass, do
                                            // not continue until it is dismissed.
                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                        }
                                    }

                                }
                            }
                        }
                    }
                    #endregion

                    #region email_BCC
                    // This is the last recipient pass. Type 3 recipients are tagged BCC, and if no
                    // recipient has Type 3 this loop adds nothing.
                    if (m_BoolBCC)
                    {
                        foreach (RDORecipient recipient in email.Recipients)
                        {

                            // As in the To and CC loops, reading Type here sits outside the
                            // per-recipient try. A throw skips the rest of BCC and the body
                            // section through the outer catch.
                            if (recipient.Type == 3)
                            {
                                // Failures are isolated per recipient here, so only the
                                // enumeration and the Type read can abandon the rest of the item.
                                try
                                {
                                    bool hasAddressEntry = false;
                                    bool useris_ex = false;
                                    bool useris_smtp = false;

                                    try
                                    {

                                        if (recipient.AddressEntry != null)
                                        {

                                            hasAddressEntry = true;

                                            try
                                            {

                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                {
                                                    useris_ex = true;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }

                                            try
                                            {
                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                {
                                                    useris_smtp = true;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }

                                        }
                                    }

                                    catch (Exception)
                                    {

                                    }

                                    // The same two-branch test as the other sections. Both
                                    // outcomes add SMTPAddress under BCC, so the branch chosen
                                    // does not change the value passed.
                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                    {

                                        string ln = recipient.SMTPAddress;

                                        if (ln != null)
                                        {
                                            string emailToTest = ln;

                                            if (emailToTest != null)
                                            {
                                                this.add_address_to_list(emailToTest, "BCC");

                                            }
                                        }
                                    }
                                    else if (recipient.SMTPAddress != null)
                                    {
                                        add_address_to_list(recipient.SMTPAddress, "BCC");
                                    }

                                }
                                catch (System.Exception mess)
                                {
                                    // The first failure is logged before the one retry, so even a
                                    // recipient that is added on retry leaves a log entry.
                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                    try
                                    {
                                        if (recipient.SMTPAddress != null)
                                        {
                                            add_address_to_list(recipient.SMTPAddress, "BCC");
                                        }
                                    }
                                    catch (System.Exception mess1)
                                    {

                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                        if (objTop != null)
                                        {
                                            // A second failure for a BCC recipient shows the modal
                                            // dialog through objTop and waits. After it closes,
                                            // the loop continues with the next recipient and then
                                            // the body section.
                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                        }
                                    }

                                }
                            }
                        }
                    }

                    #endregion

                    #region email body
                    // Body scanning does not depend on the recipient flags and runs last, after
                    // every From, To, CC and BCC call for this item.
                    if (m_BoolBody)
                    {

                        // Only the Body property is scanned. Sender and recipient properties are
                        // not searched again here, so an address seen there and in the text is
                        // passed once from each place.
                        string emailBodyTest = email.Body;
                        // Null and empty bodies are skipped and no regex runs for them. rx is used
                        // only for its pattern text, which ToString returns, and the static
                        // Regex.Matches call runs that pattern over the body.
                        if (emailBodyTest != null && emailBodyTest != "")
                        {
                            // Create a Regex  
                            Regex rx = new Regex(@"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b");

                            // Find matches.
                            MatchCollection matches = Regex.Matches(emailBodyTest, rx.ToString());

                            // Report on each match.
                            foreach (Match match in matches)
                            {
                                add_address_to_list(match.Value, "Message Body");
                            }

                        }
                    }
                    #endregion
                }                                               // email ends
                else
                {
                    // Reached only when the class lacks IPM.NOTE. The same upper-cased Contains
                    // test on IPM.POST selects post items.
                    if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.post".ToUpper()))
                    {
                        #region posts

                        // Posts have no recipient sections; only the sender and the body are read.
                        // The sender comes straight from SenderEmailAddress, with none of the
                        // Sender and address-entry classification used for mail.
                        if (m_BoolFrom)
                        {

                            // item is cast again at each use. If it is not an RDOPostItem, the
                            // cast yields null and this read throws into the outer catch, which
                            // also skips the body section.
                            string senderemail = (item as RDOPostItem).SenderEmailAddress;
                            if (senderemail != null)
                            {
                                this.add_address_to_list(senderemail, "From");

                            }

                        }

                        // Post bodies use the same pattern and the Message Body tag as mail
                        // bodies. The pattern text appears in the mail branch, here and in the
                        // fallback branch, and all three are matched the same way.
                        if (m_BoolBody)
                        {
                            string emailBodyTest = (item as RDOPostItem).Body;
                            // An empty or null post body adds nothing. Any non-empty body is
                            // scanned even if m_BoolFrom found no sender.
                            if (emailBodyTest != null && emailBodyTest != "")
                            {
                                // Create a Regex  
                                Regex rx = new Regex(@"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b");

                                // Find matches.
                                MatchCollection matches = Regex.Matches(emailBodyTest, rx.ToString());

                                // Report on each match.
                                foreach (Match match in matches)
                                {
                                    // Matches are passed in text order, each occurrence
                                    // separately, as in the mail body section.
                                    add_address_to_list(match.Value, "Message Body");
                                }

                            }
                        }

                        #endregion
                    }
                    else
                    {
                        // Contacts are tested after posts and before distribution lists. Neither
                        // IPM.CONTACT nor IPM.DISTLIST contains the other, so the order of these
                        // two tests does not change which one is chosen.
                        if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.contact".ToUpper()))
                        {
                            #region contacts
                            // m_BoolContact gates both contact items and distribution lists, and
                            // both use the Contacts tag.
                            if (m_BoolContact)
                            {
                                // If the object is not an RDOContactItem, contact is null and the
                                // first address read throws into the outer catch.
                                RDOContactItem contact = item as RDOContactItem;

                                // Each of the three address slots is checked and added on its own.
                                // A contact with only Email1Address and Email3Address set produces
                                // two calls. Only null is filtered, so an empty string is passed
                                // as it is.
                                string senderemail = contact.Email1Address;
                                if (senderemail != null)
                                {
                                    this.add_address_to_list(senderemail, "Contacts");

                                }

                                string senderemail2 = contact.Email2Address;
                                if (senderemail2 != null)
                                {
                                    this.add_address_to_list(senderemail2, "Contacts");

                                }

                                // Only the three address slots are read from a contact. No sender,
                                // body or other field of the contact is searched.
                                string senderemail3 = contact.Email3Address;
                                if (senderemail3 != null)
                                {
                                    this.add_address_to_list(senderemail3, "Contacts");

                                }
                            }
                            #endregion

                        }
                        else
                        {
                            // Distribution lists are chosen by the same upper-cased Contains test
                            // on IPM.DISTLIST.
                            if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.distlist".ToUpper()))
                            {
                                #region distlist
                                if (m_BoolContact)
                                {
                                    // If the object is not an RDODistListItem, the cast yields
                                    // null and the Recipients read below throws into the outer
                                    // catch.
                                    RDODistListItem distList = item as RDODistListItem;

                                    // Together with the Count check, this makes a list with no
                                    // member collection, or an empty one, add nothing.
                                    if (distList.Recipients != null)
                                    {
                                        if (distList.Recipients.Count > 0)
                                        {
                                            // Indexes run from 1 to Count inclusive, so a list of
                                            // three members reads Recipients[1], [2] and [3].
                                            // Count is read again each time the loop condition is
                                            // tested.
                                            for (int i = 1; i <= distList.Recipients.Count; i++)
                                            {
                                                // recipient is fetched before the per-recipient try. A
                                                // failure reading Recipients[i] therefore goes to
                                                // the outer catch and ends the rest of the list.
                                                RDORecipient recipient = distList.Recipients[i];
                                                // Unlike the mail recipient loops, every member is
                                                // handled here with no Type filter.
                                                try
                                                {
                                                    bool hasAddressEntry = false;
                                                    bool useris_ex = false;
                                                    bool useris_smtp = false;

                                                    try
                                                    {

                                                        if (recipient.AddressEntry != null)
                                                        {
                                                            hasAddressEntry = true;

                                                            try
                                                            {

                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                {
                                                                    useris_ex = true;
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }

                                                            try
                                                            {
                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                {
                                                                    useris_smtp = true;
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }

                                                        }
                                                    }

                                                    catch (Exception)
                                                    {

                                                    }

                                                    // Members are tagged Contacts, the same tag as a
                                                    // contact's own address slots, so the tag alone does
                                                    // not tell a list member from a contact address.
                                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                                    {

                                                        string ln = recipient.SMTPAddress;

                                                        if (ln != null)
                                                        {
                                                            string emailToTest = ln;

                                                            if (emailToTest != null)
                                                            {
                                                                this.add_address_to_list(emailToTest, "Contacts");

                                                            }
                                                        }
                                                    }
                                                    else if (recipient.SMTPAddress != null)
                                                    {
                                                        add_address_to_list(recipient.SMTPAddress, "Contacts");
                                                    }

                                                }
                                                catch (System.Exception mess)
                                                {
                                                    // A failure for one member is logged and retried
                                                    // here, and the for loop continues with the next
                                                    // index.
                                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                    try
                                                    {
                                                        if (recipient.SMTPAddress != null)
                                                        {
                                                            add_address_to_list(recipient.SMTPAddress, "Contacts");
                                                        }
                                                    }
                                                    catch (System.Exception mess1)
                                                    {

                                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                        if (objTop != null)
                                                        {
                                                            // A second failure for a member shows the modal
                                                            // dialog through objTop and waits before the next
                                                            // index is read.
                                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion

                            }
                            else
                            {
                                // IPM.APPOINTMENT is tested before the meeting class. Appointment
                                // and meeting items both feed the Calendar tag under
                                // m_BoolCalendar.
                                if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.appointment".ToUpper()))              // appointment
                                {
                                    #region appointment
                                    if (m_BoolCalendar)
                                    {
                                        // If the object is not an RDOAppointmentItem, the cast
                                        // yields null, and enumerating Recipients below throws
                                        // into the outer catch.
                                        RDOAppointmentItem appointmentItem = item as RDOAppointmentItem;


                                        // Every recipient is taken with no Type filter, and each
                                        // is tagged Calendar. No sender or body text is read for
                                        // appointments.
                                        foreach (RDORecipient recipient in appointmentItem.Recipients)
                                        {
                                            // The per-recipient try here gives the same
                                            // containment as in the mail sections: one bad
                                            // recipient is logged and retried without ending the
                                            // loop.
                                            try
                                            {
                                                bool hasAddressEntry = false;
                                                bool useris_ex = false;
                                                bool useris_smtp = false;

                                                try
                                                {

                                                    if (recipient.AddressEntry != null)
                                                    {

                                                        hasAddressEntry = true;

                                                        try
                                                        {

                                                            if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                            {
                                                                useris_ex = true;
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        try
                                                        {
                                                            if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                            {
                                                                useris_smtp = true;
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                    }
                                                }

                                                catch (Exception)
                                                {

                                                }

                                                // A recipient that has an entry of a tested user
                                                // type and a null SMTPAddress adds nothing, just as
                                                // one in the else branch with a null SMTPAddress
                                                // does.
                                                if (hasAddressEntry && (useris_smtp || useris_ex))
                                                {

                                                    string ln = recipient.SMTPAddress;

                                                    if (ln != null)
                                                    {
                                                        string emailToTest = ln;

                                                        if (emailToTest != null)
                                                        {
                                                            this.add_address_to_list(emailToTest, "Calendar");

                                                        }
                                                    }
                                                }
                                                else if (recipient.SMTPAddress != null)
                                                {
                                                    add_address_to_list(recipient.SMTPAddress, "Calendar");
                                                }

                                            }
                                            catch (System.Exception mess)
                                            {
                                                // A first failure is logged, then SMTPAddress is
                                                // tried once more for this recipient.
                                                WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                try
                                                {
                                                    if (recipient.SMTPAddress != null)
                                                    {
                                                        add_address_to_list(recipient.SMTPAddress, "Calendar");
                                                    }
                                                }
                                                catch (System.Exception mess1)
                                                {

                                                    WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                    if (objTop != null)
                                                    {
                                                        // A second failure shows the modal dialog on
                                                        // objTop's thread, and the foreach resumes only
                                                        // after it is closed.
                                                        objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                    }
                                                }

                                            }
                                        }
                                    }
                                    #endregion

                                }
                                else
                                {
                                    // This is checked after appointments. Contains means any class
                                    // that has IPM.MEETING in it lands here. It is handled exactly
                                    // like an appointment but through an RDOMeetingItem cast.
                                    if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.meeting".ToUpper()))       // meeting
                                    {
                                        #region meeting
                                        if (m_BoolCalendar)
                                        {
                                            // A null cast result makes the foreach below throw
                                            // into the outer catch, so no Calendar entries are
                                            // added for such an item.
                                            RDOMeetingItem meetingItem = item as RDOMeetingItem;


                                            // Meeting recipients go through the same
                                            // classification, add and retry as appointment
                                            // recipients, with no Type filter, and all are tagged
                                            // Calendar.
                                            foreach (RDORecipient recipient in meetingItem.Recipients)
                                            {
                                                try
                                                {
                                                    bool hasAddressEntry = false;
                                                    bool useris_ex = false;
                                                    bool useris_smtp = false;

                                                    try
                                                    {

                                                        if (recipient.AddressEntry != null)
                                                        {

                                                            hasAddressEntry = true;

                                                            try
                                                            {

                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                {
                                                                    useris_ex = true;
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }

                                                            try
                                                            {
                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                {
                                                                    useris_smtp = true;
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }

                                                        }
                                                    }

                                                    catch (Exception)
                                                    {

                                                    }

                                                    // Whichever branch runs, the value passed is
                                                    // SMTPAddress under Calendar.
                                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                                    {

                                                        string ln = recipient.SMTPAddress;

                                                        if (ln != null)
                                                        {
                                                            string emailToTest = ln;

                                                            if (emailToTest != null)
                                                            {
                                                                this.add_address_to_list(emailToTest, "Calendar");

                                                            }
                                                        }
                                                    }
                                                    else if (recipient.SMTPAddress != null)
                                                    {
                                                        add_address_to_list(recipient.SMTPAddress, "Calendar");
                                                    }

                                                }
                                                catch (System.Exception mess)
                                                {
                                                    // The first failure for a meeting recipient is
                                                    // logged, then retried on SMTPAddress.
                                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                    try
                                                    {
                                                        if (recipient.SMTPAddress != null)
                                                        {
                                                            add_address_to_list(recipient.SMTPAddress, "Calendar");
                                                        }
                                                    }
                                                    catch (System.Exception mess1)
                                                    {

                                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                        if (objTop != null)
                                                        {
                                                            // The modal dialog blocks the foreach through Invoke
                                                            // until the user closes it.
                                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                        #endregion

                                    }
                                    else
                                    {
                                        // This test must stay ahead of the IPM.TASK test.
                                        // "IPM.TASKREQUEST" contains "IPM.TASK", so if the order
                                        // were swapped every task request would take the plain
                                        // task branch instead of this one.
                                        if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.TaskRequest".ToUpper()))     // task request
                                        {
                                            // m_BoolTask gates both task requests and tasks, and
                                            // both use the Tasks tag.
                                            if (m_BoolTask)
                                            {
                                                // If the object is not an RDOTaskRequestItem, the
                                                // cast yields null and the Recipients enumeration
                                                // throws into the outer catch.
                                                RDOTaskRequestItem taskRequestItem = item as RDOTaskRequestItem;

                                                // Every recipient is taken with no Type filter. The
                                                // task request's body and sender are not read.
                                                foreach (RDORecipient recipient in taskRequestItem.Recipients)
                                                {
                                                    try
                                                    {
                                                        bool hasAddressEntry = false;
                                                        bool useris_ex = false;
                                                        bool useris_smtp = false;

                                                        try
                                                        {

                                                            if (recipient.AddressEntry != null)
                                                            {

                                                                hasAddressEntry = true;

                                                                try
                                                                {

                                                                    if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                    {
                                                                        useris_ex = true;
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }

                                                                try
                                                                {
                                                                    if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                    {
                                                                        useris_smtp = true;
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }

                                                            }
                                                        }

                                                        catch (Exception)
                                                        {

                                                        }

                                                        // Both outcomes pass SMTPAddress under Tasks when it
                                                        // is non-null.
                                                        if (hasAddressEntry && (useris_smtp || useris_ex))
                                                        {

                                                            string ln = recipient.SMTPAddress;

                                                            if (ln != null)
                                                            {
                                                                string emailToTest = ln;

                                                                if (emailToTest != null)
                                                                {
                                                                    this.add_address_to_list(emailToTest, "Tasks");

                                                                }
                                                            }
                                                        }
                                                        else if (recipient.SMTPAddress != null)
                                                        {
                                                            add_address_to_list(recipient.SMTPAddress, "Tasks");
                                                        }

                                                    }
                                                    catch (System.Exception mess)
                                                    {
                                                        // The first failure is logged, and SMTPAddress is
                                                        // then tried once more.
                                                        WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                        try
                                                        {
                                                            if (recipient.SMTPAddress != null)
                                                            {
                                                                add_address_to_list(recipient.SMTPAddress, "Tasks");
                                                            }
                                                        }
                                                        catch (System.Exception mess1)
                                                        {

                                                            WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                            if (objTop != null)
                                                            {
                                                                // The second failure's dialog blocks this loop until
                                                                // the user dismisses it.
                                                                objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                            }
                                                        }

                                                    }
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // Given the test above, this branch sees only classes
                                            // that contain IPM.TASK but not IPM.TASKREQUEST.
                                            if ((item as dynamic).MessageClass.ToUpper().Contains("IPM.task".ToUpper()))     // task
                                            {
                                                if (m_BoolTask)
                                                {
                                                    // A cast to null makes the foreach on the next line
                                                    // throw into the outer catch.
                                                    RDOTaskItem taskItem = item as RDOTaskItem;
                                                    // Task recipients are handled like task request
                                                    // recipients: no Type filter, and the Tasks tag.
                                                    foreach (RDORecipient recipient in taskItem.Recipients)
                                                    {
                                                        try
                                                        {
                                                            bool hasAddressEntry = false;
                                                            bool useris_ex = false;
                                                            bool useris_smtp = false;

                                                            try
                                                            {

                                                                if (recipient.AddressEntry != null)
                                                                {

                                                                    hasAddressEntry = true;

                                                                    try
                                                                    {

                                                                        if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                        {
                                                                            useris_ex = true;
                                                                        }
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                    }

                                                                    try
                                                                    {
                                                                        if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                        {
                                                                            useris_smtp = true;
                                                                        }
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                    }

                                                                }
                                                            }

                                                            catch (Exception)
                                                            {

                                                            }

                                                            // The value passed is SMTPAddress on both branches;
                                                            // the classification only decides which null test
                                                            // guards the call.
                                                            if (hasAddressEntry && (useris_smtp || useris_ex))
                                                            {

                                                                string ln = recipient.SMTPAddress;

                                                                if (ln != null)
                                                                {
                                                                    string emailToTest = ln;

                                                                    if (emailToTest != null)
                                                                    {
                                                                        this.add_address_to_list(emailToTest, "Tasks");

                                                                    }
                                                                }
                                                            }
                                                            else if (recipient.SMTPAddress != null)
                                                            {
                                                                add_address_to_list(recipient.SMTPAddress, "Tasks");
                                                            }

                                                        }
                                                        catch (System.Exception mess)
                                                        {
                                                            // The first failure for a task recipient is logged
                                                            // before the single retry.
                                                            WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                            try
                                                            {
                                                                if (recipient.SMTPAddress != null)
                                                                {
                                                                    add_address_to_list(recipient.SMTPAddress, "Tasks");
                                                                }
                                                            }
                                                            catch (System.Exception mess1)
                                                            {

                                                                WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                                if (objTop != null)
                                                                {
                                                                    // The dialog waits on objTop's thread, so the task
                                                                    // loop is paused until it closes.
                                                                    objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                                }
                                                            }

                                                        }
                                                    }
                                                }
                                            }

                                            else
                                            {
                                                #region last
                                                // Catch-all for every class that matched none of the
                                                // tests above. If the object is an RDOMail, it is
                                                // read exactly like the IPM.NOTE branch, with the
                                                // same flags, order and tags. Otherwise the item
                                                // adds nothing.
                                                RDOMail email = item as RDOMail;
                                                // Unlike the IPM.NOTE branch, this null check stops
                                                // an object of another type quietly, with no log
                                                // entry and no dialog.
                                                if (email != null)
                                                {
                                                    // m_BoolFrom gates the sender here as it does in the
                                                    // IPM.NOTE branch.
                                                    if (m_BoolFrom)
                                                    {
                                                        bool hasAddressEntry = false;
                                                        bool useris_ex = false;
                                                        bool useris_smtp = false;

                                                        #region email_from
                                                        try
                                                        {
                                                            // Only this Sender read and the type reads below are
                                                            // covered by the surrounding try. The later
                                                            // Sender.Address read is not.
                                                            if (email.Sender != null)
                                                            {
                                                                hasAddressEntry = true;

                                                                try
                                                                {

                                                                    // Only an Exchange user entry sets useris_ex here,
                                                                    // as above.
                                                                    if (email.Sender.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                    {
                                                                        useris_ex = true;
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }

                                                                try
                                                                {
                                                                    if (email.Sender.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                    {
                                                                        useris_smtp = true;
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }

                                                            }
                                                        }

                                                        catch (Exception)
                                                        {

                                                        }

                                                        // Exchange-user and remote-user senders use
                                                        // Sender.Address. Every other sender uses
                                                        // SenderEmailAddress, including a null one, an
                                                        // unreadable one, or one whose type read threw.
                                                        if (hasAddressEntry && (useris_smtp || useris_ex))
                                                        {

                                                            // A throw here, outside the inner tries, goes to the
                                                            // outer catch and skips every later section of this
                                                            // item.
                                                            string ln = email.Sender.Address;

                                                            if (ln != null)
                                                            {
                                                                string emailToTest = ln;

                                                                if (emailToTest != null)
                                                                {

                                                                    this.add_address_to_list(emailToTest, "From");

                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A null SenderEmailAddress adds no From entry. An
                                                            // empty one is passed on unchanged.
                                                            string senderemail = email.SenderEmailAddress;
                                                            if (senderemail != null)
                                                            {
                                                                this.add_address_to_list(senderemail, "From");

                                                            }
                                                        }
                                                        #endregion


                                                    }

                                                    #region email_to
                                                    // As in the IPM.NOTE branch, To, CC and BCC each
                                                    // enumerate the full Recipients collection and
                                                    // filter on one Type value.
                                                    if (m_BoolTo)
                                                    {

                                                        // Enumeration happens outside the per-recipient try,
                                                        // so a failing collection ends the item in the outer
                                                        // catch.
                                                        foreach (RDORecipient recipient in email.Recipients)
                                                        {

                                                            // Type 1 recipients are tagged To. Type is read
                                                            // outside the per-recipient try, so a throw here
                                                            // ends the item rather than one recipient.
                                                            if (recipient.Type == 1)
                                                            {
                                                                // One recipient's failure is contained here and
                                                                // retried, and the loop continues with the next
                                                                // recipient.
                                                                try
                                                                {
                                                                    bool hasAddressEntry = false;
                                                                    bool useris_ex = false;
                                                                    bool useris_smtp = false;

                                                                    try
                                                                    {

                                                                        if (recipient.AddressEntry != null)
                                                                        {

                                                                            hasAddressEntry = true;

                                                                            try
                                                                            {

                                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                                {
                                                                                    useris_ex = true;
                                                                                }
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }

                                                                            try
                                                                            {
                                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                                {
                                                                                    useris_smtp = true;
                                                                                }
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }


                                                                        }
                                                                    }

                                                                    catch (Exception)
                                                                    {

                                                                    }

                                                                    // Both outcomes pass SMTPAddress under To. A null
                                                                    // SMTPAddress adds nothing on either.
                                                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                                                    {

                                                                        string ln = recipient.SMTPAddress;

                                                                        if (ln != null)
                                                                        {
                                                                            string emailToTest = ln;

                                                                            if (emailToTest != null)
                                                                            {
                                                                                this.add_address_to_list(emailToTest, "To");

                                                                            }
                                                                        }
                                                                    }
                                                                    else if (recipient.SMTPAddress != null)
                                                                    {
                                                                        add_address_to_list(recipient.SMTPAddress, "To");
                                                                    }

                                                                }
                                                                catch (System.Exception mess)
                                                                {
                                                                    // The first failure is logged with the usual
                                                                    // timestamped layout before the single retry.
                                                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                                    try
                                                                    {
                                                                        if (recipient.SMTPAddress != null)
                                                                        {
                                                                            add_address_to_list(recipient.SMTPAddress, "To");
                                                                        }
                                                                    }
                                                                    catch (System.Exception mess1)
                                                                    {

                                                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                                        if (objTop != null)
                                                                        {
                                                                            // The modal dialog runs through Invoke and blocks
                                                                            // this loop until it is dismissed.
                                                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                                        }
                                                                    }
                                                                }

                                                            }

                                                        }
                                                    }
                                                    #endregion

                                                    #region email_CC
                                                    // The CC pass restarts enumeration and keeps only
                                                    // Type 2 recipients.
                                                    if (m_BoolCC)
                                                    {
                                                        foreach (RDORecipient recipient in email.Recipients)
                                                        {

                                                            // Type is read outside the per-recipient try, as in
                                                            // the To pass.
                                                            if (recipient.Type == 2)
                                                            {
                                                                try
                                                                {
                                                                    bool hasAddressEntry = false;
                                                                    bool useris_ex = false;
                                                                    bool useris_smtp = false;

                                                                    try
                                                                    {

                                                                        if (recipient.AddressEntry != null)
                                                                        {
                                                                            hasAddressEntry = true;

                                                                            try
                                                                            {

                                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                                {
                                                                                    useris_ex = true;
                                                                                }
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }

                                                                            try
                                                                            {
                                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                                {
                                                                                    useris_smtp = true;
                                                                                }
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }

                                                                        }
                                                                    }

                                                                    catch (Exception)
                                                                    {

                                                                    }

                                                                    // The SMTPAddress under CC is passed on both
                                                                    // branches, guarded only by its null test.
                                                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                                                    {

                                                                        string ln = recipient.SMTPAddress;

                                                                        if (ln != null)
                                                                        {
                                                                            string emailToTest = ln;

                                                                            if (emailToTest != null)
                                                                            {
                                                                                this.add_address_to_list(emailToTest, "CC");

                                                                            }
                                                                        }
                                                                    }
                                                                    else if (recipient.SMTPAddress != null)
                                                                    {
                                                                        add_address_to_list(recipient.SMTPAddress, "CC");
                                                                    }


                                                                }
                                                                catch (System.Exception mess)
                                                                {
                                                                    // The first failure is logged, then SMTPAddress is
                                                                    // tried once more.
                                                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                                    try
                                                                    {
                                                                        if (recipient.SMTPAddress != null)
                                                                        {
                                                                            add_address_to_list(recipient.SMTPAddress, "CC");
                                                                        }

                                                                    }
                                                                    catch (System.Exception mess1)
                                                                    {

                                                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                                        if (objTop != null)
                                                                        {
                                                                            // A second failure's dialog pauses the CC loop until
                                                                            // it is closed.
                                                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                                        }
                                                                    }

                                                                }
                                                            }
                                                        }
                                                    }
                                                    #endregion

                                                    #region email_BCC
                                                    // The BCC pass keeps only Type 3 recipients. If none
                                                    // have that Type, nothing is added.
                                                    if (m_BoolBCC)
                                                    {
                                                        foreach (RDORecipient recipient in email.Recipients)
                                                        {

                                                            // A throw while reading Type here skips the body
                                                            // section through the outer catch.
                                                            if (recipient.Type == 3)
                                                            {
                                                                try
                                                                {
                                                                    bool hasAddressEntry = false;
                                                                    bool useris_ex = false;
                                                                    bool useris_smtp = false;

                                                                    try
                                                                    {

                                                                        if (recipient.AddressEntry != null)
                                                                        {

                                                                            hasAddressEntry = true;

                                                                            try
                                                                            {

                                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeUserAddressEntry)
                                                                                {
                                                                                    useris_ex = true;
                                                                                }
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }

                                                                            try
                                                                            {
                                                                                if (recipient.AddressEntry.AddressEntryUserType == rdoAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                                                                {
                                                                                    useris_smtp = true;
                                                                                }
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }

                                                                        }
                                                                    }

                                                                    catch (Exception)
                                                                    {

                                                                    }

                                                                    // The same two-branch test as above. Both outcomes
                                                                    // pass SMTPAddress under BCC.
                                                                    if (hasAddressEntry && (useris_smtp || useris_ex))
                                                                    {

                                                                        string ln = recipient.SMTPAddress;

                                                                        if (ln != null)
                                                                        {
                                                                            string emailToTest = ln;

                                                                            if (emailToTest != null)
                                                                            {
                                                                                this.add_address_to_list(emailToTest, "BCC");

                                                                            }
                                                                        }
                                                                    }
                                                                    else if (recipient.SMTPAddress != null)
                                                                    {
                                                                        add_address_to_list(recipient.SMTPAddress, "BCC");
                                                                    }

                                                                }
                                                                catch (System.Exception mess)
                                                                {
                                                                    // The first failure is logged before the single
                                                                    // retry for this recipient.
                                                                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");
                                                                    try
                                                                    {
                                                                        if (recipient.SMTPAddress != null)
                                                                        {
                                                                            add_address_to_list(recipient.SMTPAddress, "BCC");
                                                                        }
                                                                    }
                                                                    catch (System.Exception mess1)
                                                                    {

                                                                        WriteLog((DateTime.Now) + "___" + mess1.Message + "\n" + mess1.StackTrace + "\n______________________________________\n\n\n");
                                                                        if (objTop != null)
                                                                        {
                                                                            // The dialog blocks the BCC loop, and then the body
                                                                            // section, until the user closes it.
                                                                            objTop.Invoke((Action)(() => { MessageBox.Show(objTop, mess1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                                        }
                                                                    }

                                                                }
                                                            }
                                                        }
                                                    }

                                                    #endregion

                                                    #region email body
                                                    // The body is scanned last, after all sender and
                                                    // recipient calls for this item, exactly as in the
                                                    // IPM.NOTE branch.
                                                    if (m_BoolBody)
                                                    {

                                                        string emailBodyTest = email.Body;
                                                        // A null or empty body adds nothing. Otherwise the
                                                        // pattern is run through the static Regex.Matches
                                                        // with rx's pattern text.
                                                        if (emailBodyTest != null && emailBodyTest != "")
                                                        {
                                                            // Create a Regex  
                                                            Regex rx = new Regex(@"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b");

                                                            // Find matches.
                                                            MatchCollection matches = Regex.Matches(emailBodyTest, rx.ToString());

                                                            // Report on each match.
                                                            foreach (Match match in matches)
                                                            {
                                                                // Every match is passed in text order, and
                                                                // duplicates are passed each time they occur.
                                                                add_address_to_list(match.Value, "Message Body");
                                                            }

                                                        }
                                                    }
                                                    #endregion
                                                }                                               // email ends
                                                #endregion
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception mess)
            {
                // This is an exact, case-sensitive comparison of the whole message text. Only that
                // one message takes the quiet path, which logs the item's identity without a
                // dialog. Any other message, including the same failure worded differently, falls
                // to the else branch.
                if (mess.Message == "Unable to read beyond the end of the stream.")
                {
                    // Both start empty, so a null property leaves its place blank. Worked case:
                    // EntryId null and Subject "Hello" log "Unable to access item with ID:  and
                    // Subject as: Hello".
                    String item_sub = "";
                    String item_entry_id = "";

                    // EntryId and Subject are each read twice through dynamic binding, once to
                    // test and once to assign, with no try of their own. A throw here leaves the
                    // method from inside this catch.
                    if ((item as dynamic).EntryId != null)
                    {
                        item_entry_id = (item as dynamic).EntryId;
                    }

                    if ((item as dynamic).Subject != null)
                    {
                        item_sub = (item as dynamic).Subject;
                    }

                    // Unlike every other WriteLog call in this method, this line has no timestamp,
                    // stack trace or separator rule.
                    WriteLog("Unable to access item with ID: " + item_entry_id + " and Subject as: " + item_sub);

                }
                else
                {
                    // Any other failure is logged in the usual layout: time, message, stack trace
                    // and separator.
                    WriteLog((DateTime.Now) + "___" + mess.Message + "\n" + mess.StackTrace + "\n______________________________________\n\n\n");

                    // This call neither checks objTop nor goes through Invoke. It passes the
                    // message and the fixed caption to TopMostMessageBox.Show directly on whatever
                    // thread called this method.
                    TopMostMessageBox.Show(mess.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }

        }


    }
}
