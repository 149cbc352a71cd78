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
                // A missing organizer leaves both strings empty, so a non-empty From filter then
                // rejects the appointment.
                string strOrganizer = message.Organizer == null ? "" : (message.Organizer.DisplayName ?? "") + "\n" + (message.Organizer.EmailAddress ?? "");
                return FunToCheckFilterItemPST(strOrganizer, message.Subject, message.Body, message.Recipients, message.Recurrence != null,
                    message.Attachments, message.Properties, message.StartDate, message.EndDate);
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
        /// and the end-date filter uses DueDate. Exceptions are logged and shown, and the item
        /// counts as not matching.
        /// </summary>
        public bool FunToCheckFilterTaskItemPST(MessageInfo m)
        {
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
                // A missing owner becomes empty, so a non-empty From filter then rejects the task.
                string strOwner = message.Users == null ? "" : message.Users.Owner ?? "";
                return FunToCheckFilterItemPST(strOwner, message.Subject, message.Body, message.Recipients, message.Recurrence != null,
                    message.Attachments, message.Properties, message.StartDate, message.DueDate);
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                TopMostMessageBox.Show(ex.Message, "BelsaNor Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The rules that appointments and tasks share. Filters combine with AND: the first one
        /// that fails returns false, and with no filter enabled the result stays false.
        /// </summary>
        private static bool FunToCheckFilterItemPST(string strFrom, string strSubject, string strBody, System.Collections.Generic.List<MapiRecipient> recipients,
            bool isRecurring, MapiAttachmentCollection attachments, MapiPropertyCollection properties, DateTime start, DateTime end)
        {
            bool boolResult = false;
            if (ClassForValueStore.boolviewFilterFrom)
            {
                if (strFrom.IndexOf(ClassForValueStore.strviewFilterFrom, 0, StringComparison.OrdinalIgnoreCase) == -1)
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterSubject)
            {
                if (strSubject == null || strSubject.IndexOf(ClassForValueStore.strviewFilterSubject, 0, StringComparison.OrdinalIgnoreCase) == -1)
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterBody)
            {
                if (strBody == null || strBody.IndexOf(ClassForValueStore.strviewFilterBody, 0, StringComparison.OrdinalIgnoreCase) == -1)
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterReadUnread)
            {
                // boolviewFilterUnread set: at least one recipient; not set: none.
                if ((recipients != null && recipients.Count > 0) != ClassForValueStore.boolviewFilterUnread)
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterRecurrence)
            {
                if (isRecurring != ClassForValueStore.boolviewFilterRecurring)
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterAttachment)
            {
                if ((attachments != null && attachments.Count > 0) != ClassForValueStore.boolviewFilterHasAttachment)
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterDate)
            {
                if (!FunToCheckDateBounds(FunToReadCreationTime(properties), ClassForValueStore.boolviewFilterDateFrom, ClassForValueStore.boolviewFilterDateTo, ClassForValueStore.dtViewFilterFrom, ClassForValueStore.dtViewFilterTo))
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterSDate)
            {
                if (!FunToCheckDateBounds(start, ClassForValueStore.boolviewFilterSDateFrom, ClassForValueStore.boolviewFilterSDateTo, ClassForValueStore.dtViewFilterSDFrom, ClassForValueStore.dtViewFilterSDTo))
                    return false;
                boolResult = true;
            }
            if (ClassForValueStore.boolviewFilterEDate)
            {
                if (!FunToCheckDateBounds(end, ClassForValueStore.boolviewFilterEDateFrom, ClassForValueStore.boolviewFilterEDateTo, ClassForValueStore.dtViewFilterEDFrom, ClassForValueStore.dtViewFilterEDTo))
                    return false;
                boolResult = true;
            }
            return boolResult;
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
