/*
 * Saves the attachments of one item, given as a dynamic Redemption object, into the folder
 * strTempDownload. SaveItemAttachmentsOutlook reads MessageClass, upper-cases it and tests it
 * against a fixed series of substrings. The first hit picks the RDO interface the item is cast to,
 * and a class that matches none of them falls back to an RDOMail cast. Every branch then runs the
 * same loop. Non-OLE attachments get a sanitized file name, pass the include or exclude extension
 * filter read through ExtractAttachments, and go to FunToSaveAttachmentUnique, while OLE ones
 * follow a DisplayName rule. A failed save is logged and shown for that attachment alone, and any
 * other failure ends the item in the outer catch.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Runtime.InteropServices;
using Redemption;
using System.Linq;
using Aspose.Words;
using Aspose.Cells;
using Aspose.Email;
using System.Runtime.InteropServices.ComTypes;

namespace BelsaNor
{
    public partial class MigrationLevel : System.Windows.Forms.Form
    {
         /// <summary>
         /// strTempDownload is used only as a prefix, since each target path is strTempDownload +
         /// "\\" + name, so a trailing backslash on it puts two separators in the joined path. item
         /// is dynamic, so MessageClass, and in the outer catch EntryId and Subject, are bound at
         /// run time. Nothing is returned. The effects are the files written by the save calls, log
         /// lines and message boxes.
         /// </summary>
         public void SaveItemAttachmentsOutlook(string strTempDownload, dynamic item)
        {
            // This try covers the class tests, the casts, the loops and the OLE saves. Failures
            // inside the FunToSaveAttachmentUnique calls are caught closer in, so what reaches the
            // outer catch is anything else, such as a property read on the item or an attachment,
            // or a SaveAsFile in an OLE branch. When that happens, the attachments of this item
            // that have not been visited yet are not visited at all.
            try
            {
                // Calling ToUpper on both sides makes this a case-insensitive substring test, so
                // "IPM.Note", "ipm.note" and "IPM.Note.SMIME" all match. This test comes first, so
                // a class such as "REPORT.IPM.Note.NDR", which also contains "IPM.NOTE", is
                // handled here as mail and never reaches the IPM.report test further down. In the
                // else chain, MessageClass is read again for each later test.
                if (item.MessageClass.ToUpper().Contains("IPM.note".ToUpper()))// Mail Item 
                {
                    // The cast is chosen from the class text alone. Of all the branches, only the
                    // final fallback tests its cast result for null before using it.
                    RDOMail mail = item as RDOMail;
                    // Attachments is a property read on the wrapper, and it is read again at each
                    // use, including on every loop pass and every index access below.
                    if (mail.Attachments != null)
                    {
                        // With Count at zero this test keeps the loop from starting, though the
                        // loop bound alone would also give zero passes.
                        if (mail.Attachments != null && mail.Attachments.Count > 0)
                        {
                            // The loop treats the collection as 1-based, so i runs from 1 to Count
                            // inclusive, and three attachments give i = 1, 2, 3. Count is read
                            // again before each pass. Every mail.Attachments[i] below fetches the
                            // attachment by index again rather than keeping one reference.
                            for (int i = 1; i <= mail.Attachments.Count; i++)
                            {
                                // Every attachment type other than olOLE, whatever its kind, takes
                                // the file-name path below. Only olOLE attachments go to the else
                                // branch and its DisplayName rule.
                                if (mail.Attachments[i].Type != rdoAttachmentType.olOLE)
                                {
                                    // Get the Name of the File

                                    string strAttachFileName = mail.Attachments[i].FileName;
                                    // A null FileName or an empty one skips the attachment with no
                                    // log entry and no file. Names made only of spaces pass this
                                    // test and go on to the filter.
                                    if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                    {
                                        // Sanitizing runs before the filter, so GetExtension sees
                                        // the extension of the cleaned name. For example,
                                        // "Q1:Plan?.docx" becomes "Q1_Plan_.docx", and every later
                                        // test runs on the joined path ending in that name. The
                                        // set of invalid characters comes from
                                        // Path.GetInvalidFileNameChars for the running platform.
                                        foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                        {
                                            // The Contains test only skips the Replace call when
                                            // the character is absent. Replace itself changes
                                            // every occurrence, so "a*b*c.txt" becomes "a_b_c.txt"
                                            // in a single pass for '*'.
                                            if (strAttachFileName.Contains(invalidFileNameChar))
                                            {
                                                // On Windows the invalid set includes both slash
                                                // characters, so a separator inside the name also
                                                // becomes '_' and the result stays a single file
                                                // name: "dir\file.txt" becomes "dir_file.txt".
                                                strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                            }
                                        }
                                        // m_BoolFilter, m_BoolInclude and m_ExtFilter are read
                                        // through ExtractAttachments once for each attachment, not
                                        // once per call, so they act as settings shared with
                                        // whatever code assigns them. With m_BoolFilter false, the
                                        // extension is never looked at.
                                        if (ExtractAttachments.m_BoolFilter == true)
                                        {
                                            // m_BoolInclude picks the mode. When it is true, only
                                            // listed extensions are saved. When it is false,
                                            // everything except the listed extensions is saved.
                                            if (ExtractAttachments.m_BoolInclude == true)
                                            {
                                                // The flag starts false and turns true on the first
                                                // match. There is no break, so every entry is still
                                                // compared, and duplicate entries change nothing.
                                                // With an empty m_ExtFilter the flag stays false, so
                                                // include mode saves no attachment at all.
                                                bool extincludebool = false;
                                                // Example: the list holds "pdf" and "docx", and
                                                // GetExtension returns "PDF" for the joined path.
                                                // The first entry matches, the second does not, and
                                                // the flag ends true.
                                                foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                {
                                                    // GetExtension is called again for each entry on the
                                                    // same joined path, so it gives the same result on
                                                    // every pass. Equals needs a whole-string match, so
                                                    // the form GetExtension returns, with or without a
                                                    // leading dot, decides how the entries in
                                                    // m_ExtFilter must be written.
                                                    // CurrentCultureIgnoreCase makes "PDF" and "pdf"
                                                    // equal.
                                                    if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        // This flag is only ever set to true, so one match
                                                        // anywhere in the list is enough.
                                                        extincludebool = true;
                                                    }
                                                }
                                                // When no entry matched, the attachment is skipped
                                                // with no log entry.
                                                if (extincludebool == true)
                                                {
                                                    // The save has its own try, so a failure on this
                                                    // attachment is reported and the loop moves on to
                                                    // index i + 1 instead of ending in the outer catch.
                                                    try
                                                    {
                                                        // The callee receives the sanitized path, the
                                                        // literal tag "outlook" and the attachment object
                                                        // itself. Writing the file, and settling any final
                                                        // name, is left to it.
                                                        FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", mail.Attachments[i]);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // The log entry holds the local time in
                                                        // current-culture format, "___", the message, a
                                                        // newline, the stack trace, and a line of
                                                        // underscores followed by blank lines as a
                                                        // separator. The box is then shown through
                                                        // objTop.Invoke with objTop as its owner, and the
                                                        // loop resumes only once that call returns. If
                                                        // objTop is null, the failure is only logged.
                                                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Exclude mode starts from true, and any match drops
                                                // it to false. With an empty m_ExtFilter nothing is
                                                // excluded, so every named non-OLE attachment is
                                                // saved. Example: with the list "exe" and "bat", an
                                                // extension returned as "EXE" gives false and the
                                                // file is skipped.
                                                bool extexcludebool = true;
                                                // As in include mode, every entry is compared and
                                                // the loop never exits early.
                                                foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                {
                                                    // This uses the same per-entry GetExtension call and
                                                    // the same case-insensitive whole-string comparison
                                                    // as include mode.
                                                    if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        // This flag is only ever cleared here, so one listed
                                                        // extension is enough to skip the file.
                                                        extexcludebool = false;
                                                    }
                                                }
                                                // A true value here means no entry matched, so the
                                                // attachment is saved.
                                                if (extexcludebool == true)
                                                {
                                                    // This save also has its own try, so a failure is
                                                    // reported and the loop continues with the next
                                                    // index.
                                                    try
                                                    {
                                                        // The arguments are the same as on the include path;
                                                        // only the decision that led here differs.
                                                        FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", mail.Attachments[i]);
                                                    }
                                                    catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With filtering off, every non-OLE attachment that
                                            // has a usable FileName is saved, whatever its
                                            // extension.
                                            try
                                            {
                                                // The catch after this call logs and shows the error
                                                // in the same way as the filtered paths, written on
                                                // a single line.
                                                FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", mail.Attachments[i]);
                                            }
                                            catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                        }
                                    }
                                }
                                else
                                {
                                    // Only an OLE attachment whose DisplayName equals this text
                                    // exactly (ordinal and case-sensitive) is saved. Any other OLE
                                    // attachment is dropped without a log entry. Every match goes
                                    // to the same .dib name in strTempDownload, numbered when that
                                    // name is taken, as UniquePath does. This save
                                    // has no try of its own, so a failure here ends the loop for
                                    // this item and goes to the outer catch.
                                    if (mail.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                        mail.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The remaining tests run in this order, and the first hit wins: post,
                    // contact, distlist, document, appointment, meeting, TaskRequest, task,
                    // report, journal or activity, then the RDOMail fallback. Order matters where
                    // one text contains another. "IPM.TASKREQUEST" contains "IPM.TASK", so the
                    // TaskRequest test has to stay ahead of the task test.
                    if (item.MessageClass.ToUpper().Contains("IPM.post".ToUpper()))
                    {
                        // This uses the same cast-by-class approach as the mail branch, here to
                        // RDOPostItem.
                        RDOPostItem post = item as RDOPostItem;
                        // This branch enters the loop without a Count > 0 test, but a zero Count
                        // still gives zero passes.
                        if (post.Attachments != null)
                        {
                            if (post.Attachments != null)
                            {
                                // The loop is 1-based as in the mail branch, and Count is read
                                // again before each pass.
                                for (int i = 1; i <= post.Attachments.Count; i++)
                                {
                                    // Post attachments follow the same two paths: file-name
                                    // handling for every type except olOLE, and the DisplayName
                                    // rule for olOLE.
                                    if (post.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File
                                        string strAttachFileName = post.Attachments[i].FileName;
                                        // Null or empty names are skipped silently here too,
                                        // before any sanitizing or filtering.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // The character replacement is the same, so
                                            // "notes?.txt" becomes "notes_.txt" before the filter
                                            // sees it.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The shared filter flags decide here exactly as they
                                            // do for mail, and they are read again for this
                                            // attachment.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                // When m_BoolInclude is true, the list names the
                                                // only extensions that are kept.
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // In include mode the post attachment is saved only
                                                    // if some list entry equals its extension, and with
                                                    // an empty list it is never saved.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The full joined path goes to GetExtension, the
                                                        // same as in the mail branch.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    // A false flag leaves this attachment unsaved and
                                                    // unlogged.
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The save receives the post attachment object, and
                                                            // the tag string is "outlook" here too.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", post.Attachments[i]);
                                                        }
                                                        catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                                    }
                                                }
                                                else
                                                {
                                                    // In exclude mode the attachment is saved only when
                                                    // no list entry equals its extension.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // A single case-insensitive match is enough to clear
                                                        // the flag.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    // This is reached true when the extension is absent
                                                    // from the list, or when the list is empty.
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // A failure here is caught on the next line, so the
                                                            // loop goes on to the next attachment.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", post.Attachments[i]);
                                                        }
                                                        catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With filtering off, the attachment is saved
                                                // whenever its name is present.
                                                try
                                                {
                                                    // This is the unfiltered save for post attachments,
                                                    // with the same error handling as the filtered ones.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", post.Attachments[i]);
                                                }
                                                catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (post.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            post.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.contact".ToUpper()))//contact item
                    {
                        // Any class containing "IPM.CONTACT", such as "IPM.Contact" itself, lands
                        // here and is cast to RDOContactItem.
                        RDOContactItem contact = item as RDOContactItem;
                        // As in the post branch, no Count > 0 test guards the loop, and zero
                        // attachments give zero passes.
                        if (contact.Attachments != null)
                        {
                            if (contact.Attachments != null)
                            {
                                // The loop bound and the 1-based indexing are the same as in the
                                // branches above.
                                for (int i = 1; i <= contact.Attachments.Count; i++)
                                {
                                    // Every contact attachment that is not olOLE goes through the
                                    // file-name path.
                                    if (contact.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File
                                        string strAttachFileName = contact.Attachments[i].FileName;
                                        // An attachment with a null or empty name produces no file
                                        // and no log line.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // The names are cleaned before filtering, so '|' in
                                            // "a|b.vcf" becomes '_' and the extension stays "vcf"
                                            // for GetExtension.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The filter flags are read again here, for each
                                            // contact attachment.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // The include flag is declared inside the loop body,
                                                    // so it starts over at false for every attachment.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The comparison is case-insensitive under the
                                                        // current culture and needs a whole-string match.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The contact attachment is handed over together
                                                            // with the sanitized target path.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", contact.Attachments[i]);
                                                        }
                                                        catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                                    }
                                                }
                                                else
                                                {
                                                    // The exclude flag is likewise fresh for each
                                                    // attachment, so skipping one attachment never
                                                    // carries over to the next.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // Any entry equal to the extension marks the
                                                        // attachment to be skipped.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // This save sits in its own try, so a failure here
                                                            // only affects this one attachment.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", contact.Attachments[i]);
                                                        }
                                                        catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With filtering switched off, every named contact
                                                // attachment is saved.
                                                try
                                                {
                                                    // This is the unfiltered save, with the usual log
                                                    // line and box on failure.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", contact.Attachments[i]);
                                                }
                                                catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name for every match. A failure here
                                        // goes to the outer catch and ends this contact's loop.
                                        if (contact.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            contact.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.distlist".ToUpper()))
                    {
                        // IPM.DistList is tested after IPM.Contact. Neither text contains the
                        // other, so their relative order has no effect.
                        RDODistListItem distList = item as RDODistListItem;
                        // This branch has a single value test and no Count > 0 test, the same as
                        // the post and contact branches.
                        if (distList.Attachments != null)
                        {
                            if (distList.Attachments != null)
                            {
                                // The loop is 1-based, running to Count inclusive.
                                for (int i = 1; i <= distList.Attachments.Count; i++)
                                {
                                    // Each attachment of the list item goes through the same olOLE
                                    // split.
                                    if (distList.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File
                                        string strAttachFileName = distList.Attachments[i].FileName;
                                        // Null or empty file names end the handling of this
                                        // attachment without a trace.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // Invalid characters become '_' before any extension
                                            // is taken.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The shared filter settings decide whether this
                                            // attachment is saved.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // The include flag starts false, so an empty list
                                                    // saves nothing in this mode.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The entries are compared with GetExtension's
                                                        // result for the full joined path.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The distribution-list attachment object is passed
                                                            // on for saving.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", distList.Attachments[i]);
                                                        }
                                                        catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                                    }
                                                }
                                                else
                                                {
                                                    // The exclude flag starts true, so an empty list
                                                    // saves everything in this mode.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The entries are compared in the same
                                                        // case-insensitive way as on the include path.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // A failure here is logged and shown, and the next
                                                            // attachment is still tried.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", distList.Attachments[i]);
                                                        }
                                                        catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // This is the unfiltered save for distribution-list
                                                    // attachments.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", distList.Attachments[i]);
                                                }
                                                catch (Exception ex) { WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); } }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name and outer-catch behaviour as the
                                        // other branches.
                                        if (distList.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            distList.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.document".ToUpper()))
                    {
                        // Any class containing "IPM.DOCUMENT" comes here and is cast to
                        // RDODocumentItem.
                        RDODocumentItem docItem = item as RDODocumentItem;
                        if (docItem.Attachments != null)
                        {
                            // This branch, like mail, checks Count > 0 before looping, though a
                            // zero Count would give no passes anyway.
                            if (docItem.Attachments != null && docItem.Attachments.Count > 0)
                            {
                                // i runs from 1 to Count inclusive, and each access fetches by
                                // index again.
                                for (int i = 1; i <= docItem.Attachments.Count; i++)
                                {
                                    // Only olOLE attachments are diverted to the DisplayName rule,
                                    // and all other types continue here.
                                    if (docItem.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File

                                        string strAttachFileName = docItem.Attachments[i].FileName;
                                        // A document attachment without a usable FileName is
                                        // passed over silently.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // Each invalid character is replaced, so several
                                            // different ones, as in "x<y>z.doc", all become '_'.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The filter settings are read afresh for this
                                            // attachment.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // If no entry matches, the attachment is left
                                                    // unsaved in include mode.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The whole-string, case-insensitive comparison
                                                        // works the same as in every branch.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // On a match the document attachment is saved
                                                            // through the common helper.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", docItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // In exclude mode any match keeps this attachment
                                                    // from being saved.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    // A true value means no listed extension matched, so
                                                    // the attachment is saved.
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The exclude-mode save keeps the per-attachment
                                                            // error handling.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", docItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // With the filter off, every named document
                                                    // attachment is saved.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", docItem.Attachments[i]);
                                                }
                                                catch (Exception ex)
                                                {
                                                    // The log entry and the box follow the same format
                                                    // as every other save failure.
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name. A failure ends this item's loop.
                                        if (docItem.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            docItem.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.appointment".ToUpper()))
                    {
                        // Appointment classes such as "IPM.Appointment" are cast to
                        // RDOAppointmentItem.
                        RDOAppointmentItem appointmentItem = item as RDOAppointmentItem;
                        if (appointmentItem.Attachments != null)
                        {
                            // Count is tested before the loop, as in the mail and document
                            // branches.
                            if (appointmentItem.Attachments != null && appointmentItem.Attachments.Count > 0)
                            {
                                // The loop is 1-based and reads Count again before each pass.
                                for (int i = 1; i <= appointmentItem.Attachments.Count; i++)
                                {
                                    // The type test sends olOLE attachments to the DisplayName
                                    // rule below.
                                    if (appointmentItem.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File

                                        string strAttachFileName = appointmentItem.Attachments[i].FileName;
                                        // An empty or null name means nothing is written for this
                                        // attachment.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // Sanitizing runs before filtering, so the extension
                                            // is taken from the cleaned name.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The extension filter applies only when m_BoolFilter
                                            // is true at this moment.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // The flag starts false and is set by any matching
                                                    // entry, with no early exit.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // Example: with the list holding "ics" and
                                                        // GetExtension returning "ICS", the culture-aware
                                                        // ignore-case comparison matches.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    // Only a matched attachment is saved in include
                                                    // mode.
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The appointment attachment object goes to the save
                                                            // helper together with the target path.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", appointmentItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The flag starts true and any listed extension
                                                    // clears it.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // Every entry is compared, so the order of entries
                                                        // in the list does not change the result.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The exclude-mode save has its own catch, so the
                                                            // loop keeps going after a failure.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", appointmentItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // The unfiltered save runs for every named
                                                    // appointment attachment.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", appointmentItem.Attachments[i]);
                                                }
                                                catch (Exception ex)
                                                {
                                                    // Failure reporting is the same as in the other
                                                    // branches: the log entry first, then the box
                                                    // through objTop if it is set.
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name. A failure ends this item's loop.
                                        if (appointmentItem.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            appointmentItem.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.meeting".ToUpper()))
                    {
                        // Classes containing "IPM.MEETING" are cast to RDOMeetingItem. The test is
                        // a plain substring search, so it needs that exact run of characters,
                        // ignoring case.
                        RDOMeetingItem meetingItem = item as RDOMeetingItem;
                        if (meetingItem.Attachments != null)
                        {
                            // The Count > 0 test gates entry to the loop.
                            if (meetingItem.Attachments != null && meetingItem.Attachments.Count > 0)
                            {
                                for (int i = 1; i <= meetingItem.Attachments.Count; i++)
                                {
                                    // Meeting attachments are split by type like the others.
                                    if (meetingItem.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File

                                        string strAttachFileName = meetingItem.Attachments[i].FileName;
                                        // A null or empty name leaves the attachment unsaved and
                                        // unlogged.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // Invalid file-name characters are turned into '_' one
                                            // character kind at a time.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The shared filter decides here, read at the time
                                            // this attachment is handled.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // In include mode the flag becomes true only through
                                                    // a match.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The comparison does not stop at the first match,
                                                        // but the result is the same either way.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // A matching meeting attachment is passed to the
                                                            // save helper.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", meetingItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // In exclude mode the flag is cleared by any match.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // Only attachments that no entry matched reach this
                                                            // save.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", meetingItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // With the filter off, every named meeting
                                                    // attachment is saved.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", meetingItem.Attachments[i]);
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name. A failure ends this item's loop.
                                        if (meetingItem.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            meetingItem.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.TaskRequest".ToUpper()))
                    {
                        // This test has to stay before the IPM.task test. "IPM.TaskRequest"
                        // upper-cases to "IPM.TASKREQUEST", which contains "IPM.TASK", so with the
                        // order swapped, task requests would be cast to RDOTaskItem instead.
                        // Suffixed classes such as "IPM.TaskRequest.Accept" also match here.
                        RDOTaskRequestItem objTaskRequestItem = item as RDOTaskRequestItem;
                        if (objTaskRequestItem.Attachments != null)
                        {
                            // Count is tested before the loop starts.
                            if (objTaskRequestItem.Attachments != null && objTaskRequestItem.Attachments.Count > 0)
                            {
                                // i runs from 1 to Count, and Count is read again before each
                                // pass.
                                for (int i = 1; i <= objTaskRequestItem.Attachments.Count; i++)
                                {
                                    // Attachments of task requests go through the same olOLE
                                    // split.
                                    if (objTaskRequestItem.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File

                                        string strAttachFileName = objTaskRequestItem.Attachments[i].FileName;
                                        // Unnamed attachments are skipped without a log line.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // Each invalid character in the name is replaced
                                            // before the extension is checked.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The shared filter settings are consulted for each
                                            // attachment.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // The include flag resets for each attachment
                                                    // because it is declared in the loop body.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // A matching attachment of the request is saved
                                                            // through the helper.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", objTaskRequestItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The exclude flag starts true for each attachment.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // An equal entry, ignoring case, marks the
                                                        // attachment to be skipped.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // If the save throws, the catch logs it and the loop
                                                            // continues.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", objTaskRequestItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // The unfiltered save applies to every named
                                                    // attachment of a task request.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", objTaskRequestItem.Attachments[i]);
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name. A failure ends this item's loop.
                                        if (objTaskRequestItem.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            objTaskRequestItem.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.task".ToUpper()))
                    {
                        // This is reached only by classes that contain "IPM.TASK" but not
                        // "IPM.TASKREQUEST", since the request test above takes those first.
                        RDOTaskItem objTaskItem = item as RDOTaskItem;
                        if (objTaskItem.Attachments != null)
                        {
                            // Count is tested before the loop, as in most branches.
                            if (objTaskItem.Attachments != null && objTaskItem.Attachments.Count > 0)
                            {
                                // The loop is 1-based as everywhere else in this method.
                                for (int i = 1; i <= objTaskItem.Attachments.Count; i++)
                                {
                                    // Task attachments are split by type into file-name handling
                                    // or the DisplayName rule.
                                    if (objTaskItem.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File

                                        string strAttachFileName = objTaskItem.Attachments[i].FileName;
                                        // A null or empty name ends the handling of this
                                        // attachment quietly.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The extension filter is used only while m_BoolFilter
                                            // is true.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // In include mode nothing is saved unless an entry
                                                    // matches.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The comparison is against GetExtension of the
                                                        // joined path, compared as a whole string.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // A matched task attachment is saved here.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", objTaskItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // In exclude mode the attachment is saved unless an
                                                    // entry matches.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The exclude-mode save has the same
                                                            // catch-and-continue handling.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", objTaskItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // With the filter off, every named task attachment
                                                    // is saved.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", objTaskItem.Attachments[i]);
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name. A failure ends this item's loop.
                                        if (objTaskItem.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            objTaskItem.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.report".ToUpper()))
                    {
                        // Report classes reach this test only if they contain none of the earlier
                        // texts. A class like "REPORT.IPM.Note.NDR" was already taken by the mail
                        // branch because it contains "IPM.NOTE".
                        RDOReportItem reportItem = item as RDOReportItem;
                        if (reportItem.Attachments != null)
                        {
                            // Count is tested before the loop.
                            if (reportItem.Attachments != null && reportItem.Attachments.Count > 0)
                            {
                                // i runs from 1 to Count inclusive.
                                for (int i = 1; i <= reportItem.Attachments.Count; i++)
                                {
                                    // Report attachments follow the same split as the other
                                    // branches.
                                    if (reportItem.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File

                                        string strAttachFileName = reportItem.Attachments[i].FileName;
                                        // A report attachment without a name is skipped.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // The name is cleaned before the filter runs.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The filter settings are read again for this
                                            // attachment.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // The include flag is set only by a matching entry.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The comparison is case-insensitive and needs a
                                                        // whole-string match against each entry.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // A matched report attachment is saved.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", reportItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The exclude flag is cleared by any matching entry.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // Unmatched report attachments are saved in exclude
                                                            // mode.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", reportItem.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // With the filter off, every named report attachment
                                                    // is saved.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", reportItem.Attachments[i]);
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name. A failure ends this item's loop.
                                        if (reportItem.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            reportItem.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                    else if (item.MessageClass.ToUpper().Contains("IPM.journal".ToUpper()) || item.MessageClass.ToUpper().Contains("IPM.activity".ToUpper()))
                    {
                        // Either of two texts selects this branch, "IPM.JOURNAL" or
                        // "IPM.ACTIVITY", and both are handled through an RDOJournalItem cast.
                        RDOJournalItem journalItem = item as RDOJournalItem;
                        // This is the only value test before the loop, and there is no Count > 0
                        // test.
                        if (journalItem.Attachments != null)
                        {
                            // The loop runs straight after the null test, and a zero Count simply
                            // gives zero passes.
                            for (int i = 1; i <= journalItem.Attachments.Count; i++)
                            {
                                // Journal attachments are split by type like the rest.
                                if (journalItem.Attachments[i].Type != rdoAttachmentType.olOLE)
                                {
                                    // Get the Name of the File
                                    string strAttachFileName = journalItem.Attachments[i].FileName;
                                    // Null or empty names are skipped silently.
                                    if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                    {
                                        // Invalid characters become '_' before filtering.
                                        foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                        {
                                            if (strAttachFileName.Contains(invalidFileNameChar))
                                            {
                                                strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                            }
                                        }
                                        // The shared filter decides whether the attachment is
                                        // saved.
                                        if (ExtractAttachments.m_BoolFilter == true)
                                        {
                                            if (ExtractAttachments.m_BoolInclude == true)
                                            {
                                                // In include mode the attachment is saved only when
                                                // an entry matches.
                                                bool extincludebool = false;
                                                foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                {
                                                    // GetExtension runs on the full joined path for each
                                                    // entry.
                                                    if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        extincludebool = true;
                                                    }
                                                }
                                                if (extincludebool == true)
                                                {
                                                    try
                                                    {
                                                        // A matching journal attachment is saved through the
                                                        // helper.
                                                        FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", journalItem.Attachments[i]);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // In exclude mode any matching entry prevents the
                                                // save.
                                                bool extexcludebool = true;
                                                foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                {
                                                    if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        extexcludebool = false;
                                                    }
                                                }
                                                if (extexcludebool == true)
                                                {
                                                    try
                                                    {
                                                        // This saves the journal attachments that no entry
                                                        // matched.
                                                        FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", journalItem.Attachments[i]);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // With the filter off, every named journal
                                                // attachment is saved.
                                                FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", journalItem.Attachments[i]);
                                            }
                                            catch (Exception ex)
                                            {
                                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Same numbered .dib name. A failure ends this item's loop.
                                    if (journalItem.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                        journalItem.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                }
                            }
                        }
                    }
                    else
                    {
                        // This is the fallback for any class that matched none of the texts above.
                        RDOMail mail = item as RDOMail;                            
                        // Only this branch tests its cast for null. An item that is not an RDOMail
                        // gets no files, no log entry and no box.
                        if (mail != null && mail.Attachments != null)
                        {
                            // Count is tested before the loop, as in the first mail branch.
                            if (mail.Attachments != null && mail.Attachments.Count > 0)
                            {
                                // The loop is 1-based up to Count inclusive.
                                for (int i = 1; i <= mail.Attachments.Count; i++)
                                {
                                    // The same olOLE split applies to fallback items.
                                    if (mail.Attachments[i].Type != rdoAttachmentType.olOLE)
                                    {
                                        // Get the Name of the File

                                        string strAttachFileName = mail.Attachments[i].FileName;
                                        // Attachments with a null or empty name are skipped
                                        // without a log line.
                                        if (strAttachFileName != null && !strAttachFileName.Equals(""))
                                        {
                                            // The file name is cleaned of invalid characters
                                            // before the extension is taken.
                                            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
                                            {
                                                if (strAttachFileName.Contains(invalidFileNameChar))
                                                {
                                                    strAttachFileName = strAttachFileName.Replace(invalidFileNameChar, '_');
                                                }
                                            }
                                            // The filter settings shared through
                                            // ExtractAttachments apply to fallback items as well.
                                            if (ExtractAttachments.m_BoolFilter == true)
                                            {
                                                if (ExtractAttachments.m_BoolInclude == true)
                                                {
                                                    // The include flag starts false, so an empty list
                                                    // saves nothing.
                                                    bool extincludebool = false;
                                                    foreach (string extincludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        // The comparison is case-insensitive and needs a
                                                        // whole-string match, as in every branch.
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extincludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extincludebool = true;
                                                        }
                                                    }
                                                    if (extincludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // A matching fallback attachment is saved here.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", mail.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The exclude flag starts true, so an empty list
                                                    // saves everything.
                                                    bool extexcludebool = true;
                                                    foreach (string extexcludestr in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(strTempDownload + "\\" + strAttachFileName).Equals(extexcludestr, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            extexcludebool = false;
                                                        }
                                                    }
                                                    if (extexcludebool == true)
                                                    {
                                                        try
                                                        {
                                                            // The exclude-mode save keeps the per-attachment
                                                            // catch.
                                                            FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", mail.Attachments[i]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // With the filter off, every named fallback
                                                    // attachment is saved.
                                                    FunToSaveAttachmentUnique(strTempDownload + "\\" + strAttachFileName, "outlook", mail.Attachments[i]);
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n"); if (objTop != null) { objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error); })); }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same numbered .dib name. A failure here goes to the outer
                                        // catch.
                                        if (mail.Attachments[i].DisplayName == "Picture (Device Independent Bitmap)")
                                            mail.Attachments[i].SaveAsFile(UniquePath(strTempDownload + "\\" + "Picture (Device Independent Bitmap).dib"));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is compared as a whole, ordinal and case-sensitive, against this
                // exact text. Only that wording leads to the short log line with no message box,
                // and any other exception takes the else path.
                if (ex.Message == "Unable to read beyond the end of the stream.")
                {
                    // Both strings start empty so the log line can still be built when the item
                    // gives null for either value.
                    string subject = "";
                    string entryIDStr = "";
                    // EntryId and Subject are read through the dynamic item, and each is used only
                    // when it is not null.
                    if (item.EntryId != null)
                    {
                        entryIDStr = item.EntryId;
                    }
                    if (item.Subject != null)
                    {
                        subject = item.Subject;
                    }
                    // The text passed to WriteLog carries no timestamp or stack trace, and no box
                    // is shown, so these items are only recorded in the log.
                    WriteLog("Unable to access item with ID: " + entryIDStr + " and Subject as: " + subject);
                }
                else
                {
                    // This writes a full entry in the same format as the per-attachment catches.
                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                    // This path calls TopMostMessageBox.Show directly, with the message and the
                    // same caption, buttons and icon as the per-attachment boxes, instead of going
                    // through objTop.
                    TopMostMessageBox.Show(ex.Message, "TordaRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
