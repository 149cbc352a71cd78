/*
 * Holds process-wide filter settings as public static fields: flags marking which criteria are
 * switched on, text values to match, and date bounds. Nothing here applies a filter. Every reader
 * and writer shares one copy, so a value set in one place is seen everywhere for the rest of the
 * process.
 */
using System;

namespace BelsaNor
{
    /// <summary>
    /// All members are static, so any instance created from this class carries no state of its own.
    /// </summary>
    class ClassForValueStore
    {
        /// <summary>
        /// Every flag starts false, so no criterion is on until some code sets it.
        /// </summary>
        public static bool boolviewFilterFrom = false;
        public static bool boolviewFilterTo = false;
        public static bool boolviewFilterCC = false;
        public static bool boolviewFilterBCC = false;
        public static bool boolviewFilterSubject = false;
        public static bool boolviewFilterBody = false;
        public static bool boolviewFilterReadUnread = false;
        public static bool boolviewFilterRead = false;
        public static bool boolviewFilterUnread = false;
        public static bool boolviewFilterAttachment = false;
        public static bool boolviewFilterHasAttachment = false;
        public static bool boolviewFilterNoAttachment = false;
        public static bool boolviewFilterDate = false;
        public static bool boolviewFilterDateFrom = false;
        public static bool boolviewFilterDateTo = false;
        public static bool boolviewFilterRecurring = false;
        public static bool boolviewFilterNotRecurring = false;
        public static bool boolviewFilterRecurrence = false;
        public static bool boolviewFilterSDate = false;
        public static bool boolviewFilterSDateTo = false;
        public static bool boolviewFilterSDateFrom = false;
        public static bool boolviewFilterEDate = false;
        public static bool boolviewFilterEDateTo = false;
        public static bool boolviewFilterEDateFrom = false;
        /// <summary>
        /// Text criteria start as empty strings rather than null, so they can be read or compared
        /// without a null check.
        /// </summary>
        public static string strviewFilterFrom = "";
        public static string strviewFilterTo = "";
        public static string strviewFilterCC = "";
        public static string strviewFilterBCC = "";
        public static string strviewFilterSubject = "";
        public static string strviewFilterBody = "";
        /// <summary>
        /// Unlike the text criteria, this starts with a non-empty value, New.
        /// </summary>
        public static string M_FilterStatus = "New";
        /// <summary>
        /// Each date is read from DateTime.Now once, when the static fields are initialized on
        /// first use of the type, not each time a filter runs. Each initializer calls the clock
        /// separately, so the six values can differ slightly.
        /// </summary>
        public static DateTime dtViewFilterFrom = DateTime.Now;
        public static DateTime dtViewFilterTo = DateTime.Now;
        public static DateTime dtViewFilterSDFrom = DateTime.Now;
        public static DateTime dtViewFilterSDTo = DateTime.Now;
        public static DateTime dtViewFilterEDFrom = DateTime.Now;
        public static DateTime dtViewFilterEDTo = DateTime.Now;
    }
}
