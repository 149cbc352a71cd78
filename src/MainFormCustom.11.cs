using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using System;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        #region Filter Calendar and Task PST
        /// <summary>
        /// Applies the filters to an appointment of the opened data file, by the rules of
        /// FunToCheckFilterCalendarItemOutlook: From is matched on the organizer (name or
        /// address), the read/unread filter tests whether the appointment has recipients
        /// (boolviewFilterUnread set: at least one; not set: none), the recurrence filter tests
        /// whether a recurrence pattern exists, and the creation, start and end dates are each
        /// tested against their own bounds. Filters combine with AND, and with no filter enabled
        /// the result stays false. Exceptions are logged and shown, and the item counts as not
        /// matching.
        /// </summary>
        public bool FunToCheckFilterCalendarItemPST(MessageInfo m)
        {
            bool boolResult = false;
            try
            {
                // Only appointment classes are read; every other class returns false without being
                // extracted.
                if (!m.MessageClass.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                MapiCalendar message = m_PS.ExtractMessage(m).ToMapiMessageItem() as MapiCalendar;
                if (message == null)
                {
                    return false;
                }
                if (ClassForValueStore.boolviewFilterFrom)
                {
                    // A missing organizer leaves both strings empty, so a non-empty From filter
                    // then rejects the appointment.
                    string strOrganizerName = "";
                    string strOrganizerAddress = "";
                    if (message.Organizer != null)
                    {
                        if (message.Organizer.DisplayName != null)
                        {
                            strOrganizerName = message.Organizer.DisplayName;
                        }
                        if (message.Organizer.EmailAddress != null)
                        {
                            strOrganizerAddress = message.Organizer.EmailAddress;
                        }
                    }
                    if ((strOrganizerName.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                        || (strOrganizerAddress.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1))
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterSubject)
                {
                    if (message.Subject != null && message.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterBody)
                {
                    if (message.Body != null && message.Body.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterReadUnread)
                {
                    bool hasRecipients = message.Recipients != null && message.Recipients.Count > 0;
                    if (hasRecipients == ClassForValueStore.boolviewFilterUnread)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterReccurence)
                {
                    bool isRecurring = message.Recurrence != null;
                    if (isRecurring == ClassForValueStore.boolviewFilterRecursive)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterAttachment)
                {
                    bool hasAttachments = message.Attachments != null && message.Attachments.Count > 0;
                    if (hasAttachments == ClassForValueStore.boolviewFilterHasAttachment)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterDate)
                {
                    if (FunToCheckDateBounds(FunToReadCreationTime(message.Properties), ClassForValueStore.boolviewFilterDateFrom, ClassForValueStore.boolviewFilterDateTo, ClassForValueStore.dtViewFilterFrom, ClassForValueStore.dtViewFilterTo))
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterSDate)
                {
                    if (FunToCheckDateBounds(message.StartDate, ClassForValueStore.boolviewFilterSDateFrom, ClassForValueStore.boolviewFilterSDateTo, ClassForValueStore.dtViewFilterSDFrom, ClassForValueStore.dtViewFilterSDTo))
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterEDate)
                {
                    if (FunToCheckDateBounds(message.EndDate, ClassForValueStore.boolviewFilterEDateFrom, ClassForValueStore.boolviewFilterEDateTo, ClassForValueStore.dtViewFilterEDFrom, ClassForValueStore.dtViewFilterEDTo))
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                return boolResult;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Applies the filters to a task of the opened data file, by the rules of
        /// FunToCheckFilterTaskItemOutlook: From is matched on the owner, the read/unread filter
        /// tests the recipient count as for appointments, the start-date filter uses StartDate
        /// and the end-date filter uses DueDate. Filters combine with AND, and with no filter
        /// enabled the result stays false. Exceptions are logged and shown, and the item counts
        /// as not matching.
        /// </summary>
        public bool FunToCheckFilterTaskItemPST(MessageInfo m)
        {
            bool boolResult = false;
            try
            {
                if (!m.MessageClass.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                MapiTask message = m_PS.ExtractMessage(m).ToMapiMessageItem() as MapiTask;
                if (message == null)
                {
                    return false;
                }
                if (ClassForValueStore.boolviewFilterFrom)
                {
                    // A missing owner becomes empty, so a non-empty From filter then rejects the
                    // task.
                    string strOwner = "";
                    if (message.Users != null && message.Users.Owner != null)
                    {
                        strOwner = message.Users.Owner;
                    }
                    if (strOwner.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterSubject)
                {
                    if (message.Subject != null && message.Subject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterBody)
                {
                    if (message.Body != null && message.Body.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterReadUnread)
                {
                    bool hasRecipients = message.Recipients != null && message.Recipients.Count > 0;
                    if (hasRecipients == ClassForValueStore.boolviewFilterUnread)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterReccurence)
                {
                    bool isRecurring = message.Recurrence != null;
                    if (isRecurring == ClassForValueStore.boolviewFilterRecursive)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterAttachment)
                {
                    bool hasAttachments = message.Attachments != null && message.Attachments.Count > 0;
                    if (hasAttachments == ClassForValueStore.boolviewFilterHasAttachment)
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterDate)
                {
                    if (FunToCheckDateBounds(FunToReadCreationTime(message.Properties), ClassForValueStore.boolviewFilterDateFrom, ClassForValueStore.boolviewFilterDateTo, ClassForValueStore.dtViewFilterFrom, ClassForValueStore.dtViewFilterTo))
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterSDate)
                {
                    if (FunToCheckDateBounds(message.StartDate, ClassForValueStore.boolviewFilterSDateFrom, ClassForValueStore.boolviewFilterSDateTo, ClassForValueStore.dtViewFilterSDFrom, ClassForValueStore.dtViewFilterSDTo))
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                if (ClassForValueStore.boolviewFilterEDate)
                {
                    if (FunToCheckDateBounds(message.DueDate, ClassForValueStore.boolviewFilterEDateFrom, ClassForValueStore.boolviewFilterEDateTo, ClassForValueStore.dtViewFilterEDFrom, ClassForValueStore.dtViewFilterEDTo))
                    {
                        boolResult = true;
                    }
                    else
                    { return false; }
                }
                return boolResult;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The item's creation time, or null when the item has none (a null date passes no
        /// bound).
        /// </summary>
        private static DateTime? FunToReadCreationTime(MapiPropertyCollection properties)
        {
            MapiProperty prCreationTime = properties[MapiPropertyTag.PR_CREATION_TIME];
            if (prCreationTime == null)
            {
                return null;
            }
            return prCreationTime.GetDateTime();
        }

        /// <summary>
        /// The date rule of the Outlook checks: both bounds are exclusive; with both flags set the
        /// date must lie between From and To, with only To set it must be before To, and
        /// otherwise it must be after From.
        /// </summary>
        private static bool FunToCheckDateBounds(DateTime? date, bool boolFrom, bool boolTo, DateTime dtFrom, DateTime dtTo)
        {
            if (boolTo && boolFrom)
            {
                return date > dtFrom && date < dtTo;
            }
            if (boolTo)
            {
                return date < dtTo;
            }
            return date > dtFrom;
        }
        #endregion
    }
}
