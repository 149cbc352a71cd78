/*
 * Turns one Outlook item, read through Redemption as a dynamic object, into a five-cell row of
 * dataGridView1. The item's MessageClass is upper-cased and tested by substring against a fixed
 * series of IPM classes, and the first match picks the Redemption type to cast to, the type icon,
 * and which three properties fill the text columns. Each branch sets the attachment icon, adds the
 * row, and stores the item's EntryID in the row's Tag, with every grid change made through
 * dataGridView1.Invoke so the call can come from a thread other than the grid's. Errors whose
 * message contains "ABORT" go back to the caller. A stream-end error is logged with the item's ID
 * and subject, and any other error is logged with its stack trace and shown in a message box.
 */
#pragma warning disable CS0105

using Aspose.Cells;
using Aspose.Email.Storage.Pst;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Aspose.Email;
using System.Linq;
using Redemption;
using System.Security.AccessControl;
using System.Security.Principal;
using Aspose.Words;
using Aspose.Email.Mapi;
using File = System.IO.File;



#pragma warning restore CS0105
namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        /// <summary>
        /// Exactly one branch runs per call, because the tests are an if/else-if chain of substring
        /// matches and the first match wins; an item whose class matches nothing and is not an
        /// RDOMail adds no row.
        /// </summary>
        public void toAddOutlookMSG(dynamic item1)
        {
            // Shared by the Invoke delegates of one branch. Invoke waits until its delegate has
            // run, so the index written by Rows.Add is already in iRow when the next delegate
            // reads it.
            int iRow = 0;
            // Held as dynamic so that MessageClass, and later EntryId and Subject in the catch
            // block, are resolved at run time whatever the item's type.
            dynamic i = item1;
            try
            {
                // Both sides are upper-cased, so case is ignored, and Contains accepts any class
                // that includes the text; for example "IPM.Note.SMIME" enters this branch.
                if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Note").ToUpper()))
                {
                    // If the object is not an RDOMail, the cast gives null, the Attachments access
                    // below throws, and control goes to the catch block.
                    RDOMail mailItem = i as RDOMail;
                    // Cell layout used by every branch: 0 is the type icon, 1 is the attachment
                    // icon or null, and 2 to 4 are text whose meaning depends on the item type.
                    object[] row = new object[5];

                    if (mailItem.Attachments != null && mailItem.Attachments.Count > 0)
                    {
                        // Image 5 is the one every branch uses for the attachment column; a null
                        // Attachments collection or a count of zero leaves the cell empty.
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[0];
                    row[2] = mailItem.SenderName;
                    row[3] = mailItem.Subject;
                    // ToString formats the date with the current culture.
                    row[4] = mailItem.SentOn.ToString();
                    // Rows.Add returns the index of the new row, which the two following Invoke
                    // calls use to reach that same row.
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        // Keeps the EntryID with the row in its Tag rather than in a visible cell.
                        dataGridView1.Rows[iRow].Tag = (mailItem.EntryID);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        // Only this branch and the RDOMail fallback at the end attach this context
                        // menu to their rows.
                        dataGridView1.Rows[iRow].ContextMenuStrip =
                contextMenuStripSeparateItems;
                    }));
                }
                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Post").ToUpper()))
                {
                    // Post items fill the same columns as mail but get no context menu.
                    RDOPostItem postItem = i as RDOPostItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[0];
                    row[2] = postItem.SenderName;
                    row[3] = postItem.Subject;
                    row[4] = postItem.SentOn.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }
                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Contact").ToUpper()))
                {
                    // For contacts the three text columns hold the full name, job title and
                    // company instead of sender, subject and date.
                    RDOContactItem postItem = i as RDOContactItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    // Image 1 serves as the type icon for contacts, distribution lists and
                    // reports.
                    row[0] = imageList1.Images[1];
                    row[2] = postItem.FullName;
                    row[3] = postItem.JobTitle;
                    row[4] = postItem.CompanyName;
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }

                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Distlist").ToUpper()))
                {
                    // Reached for any class containing "IPM.DISTLIST"; the cell after the list
                    // name gets CreationTime, since this branch reads no sent date.
                    RDODistListItem postItem = i as RDODistListItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[1];
                    row[2] = postItem.DLName;
                    row[3] = postItem.Subject;
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }

                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Document").ToUpper()))
                {
                    // Document items have no sender column; the fixed text "Document" fills it
                    // instead.
                    RDODocumentItem postItem = i as RDODocumentItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[4];
                    row[2] = "Document";
                    row[3] = postItem.Subject;
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }

                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Appointment").ToUpper()))
                {
                    // The organizer takes the sender column, and the creation time is shown rather
                    // than the meeting's start.
                    RDOAppointmentItem postItem = i as RDOAppointmentItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[2];
                    row[2] = postItem.Organizer;
                    row[3] = postItem.Subject;
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }
                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Schedule.Meeting").ToUpper()))
                {
                    // Covers every class containing "IPM.Schedule.Meeting", such as requests and
                    // responses, and shows each as one meeting row.
                    RDOMeetingItem postItem = i as RDOMeetingItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[2];
                    row[2] = postItem.SenderName;
                    row[3] = postItem.Subject;
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }

                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.StickyNote").ToUpper()))
                {
                    // Sticky notes skip the attachment check, so cell 1 is always null, and their
                    // text is shifted: subject in cell 2, creation time in cell 3, first category
                    // in cell 4.
                    RDONoteItem postItem = i as RDONoteItem;
                    object[] row = new object[5];

                    row[1] = null;

                    row[0] = imageList1.Images[4];
                    row[2] = postItem.Subject;
                    row[3] = postItem.CreationTime.ToString();
                    // Categories is one comma-separated string; its first category is shown.
                    if (!string.IsNullOrEmpty(postItem.Categories))
                    {
                        // For "Red, Blue" this gives "Red"; with one category "Red" it gives "Red"
                        // too. Any space after a comma stays on the later parts, which are not
                        // shown.
                        row[4] = postItem.Categories.Split(',')[0];
                    }
                    else
                    {
                        // A null or empty Categories string shows the word None.
                        row[4] = "None";
                    }

                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }

                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.TaskRequest").ToUpper()))
                {
                    // This branch must stay ahead of the IPM.Task test, because "IPM.TASKREQUEST"
                    // also contains "IPM.TASK"; swapped, task requests would be cast to
                    // RDOTaskItem.
                    RDOTaskRequestItem postItem = i as RDOTaskRequestItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[3];
                    // A fixed label fills the sender column, as for documents and reports.
                    row[2] = "TaskRequestItem";
                    row[3] = postItem.Subject;
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }
                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Task").ToUpper()))
                {
                    // For tasks the subject moves to cell 2, the start date is shown in cell 3,
                    // and the creation time is shown in cell 4.
                    RDOTaskItem postItem = i as RDOTaskItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[3];
                    row[2] = postItem.Subject;
                    row[3] = postItem.StartDate.ToString();
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }
                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Report").ToUpper()))
                {
                    // Report items get the fixed label "ReportItem" and the contact-style icon 1.
                    RDOReportItem postItem = i as RDOReportItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    row[0] = imageList1.Images[1];
                    row[2] = "ReportItem";
                    row[3] = postItem.Subject;
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }

                else if ((((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.journa" + 'l').ToUpper()) || (((i.MessageClass).ToString()).ToUpper()).Contains(("IPM.Activity").ToUpper()))
                {
                    // The two parts join into "IPM.journal", and upper-casing makes the match
                    // case-free. Classes containing "IPM.Activity" are handled here too, as
                    // journal items.
                    RDOJournalItem postItem = i as RDOJournalItem;
                    object[] row = new object[5];

                    if (postItem.Attachments != null && postItem.Attachments.Count > 0)
                    {
                        row[1] = imageList1.Images[5];
                    }
                    else
                    {
                        row[1] = null;
                    }

                    // Image 4 is shared by journal entries, sticky notes and documents.
                    row[0] = imageList1.Images[4];
                    row[2] = postItem.SenderName;
                    row[3] = postItem.Subject;
                    row[4] = postItem.CreationTime.ToString();
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        iRow = dataGridView1.Rows.Add(row);
                    }));
                    dataGridView1.Invoke(new Action(delegate ()
                    {
                        dataGridView1.Rows[iRow].Tag = (postItem.EntryID);
                    }));
                }
                else
                {
                    // Fallback for any class not matched above: the item is treated as mail when
                    // it casts to RDOMail, and otherwise it is skipped without an error or a log
                    // entry.
                    RDOMail mailItem = i as RDOMail;
                    if (mailItem != null)
                    {
                        object[] row = new object[5];

                        if (mailItem.Attachments != null && mailItem.Attachments.Count > 0)
                        {
                            row[1] = imageList1.Images[5];
                        }
                        else
                        {
                            row[1] = null;
                        }
                        row[0] = imageList1.Images[0];
                        row[2] = mailItem.SenderName;
                        row[3] = mailItem.Subject;
                        row[4] = mailItem.SentOn.ToString();
                        dataGridView1.Invoke(new Action(delegate ()
                        {
                            iRow = dataGridView1.Rows.Add(row);
                        }));
                        dataGridView1.Invoke(new Action(delegate ()
                        {
                            dataGridView1.Rows[iRow].Tag = (mailItem.EntryID);
                        }));
                        dataGridView1.Invoke(new Action(delegate ()
                        {
                            dataGridView1.Rows[iRow].ContextMenuStrip =
                        contextMenuStripSeparateItems;
                        }));
                    }
                }

            }

            catch (Exception tr)
            {
                // Errors whose message contains "ABORT" are passed back to the caller; no row is
                // added for them.
                if (tr.Message.Contains("ABORT"))
                {
                    throw tr;
                }
                else
                {
                    string id;
                    string itemSubject;
                    // Exact text comparison, so only this message takes the quiet branch, which
                    // writes a log line and shows no dialog.
                    if (tr.Message == "Unable to read beyond the end of the stream.")
                    {
                        itemSubject = "";
                        id = "";
                        // Both values are read through the dynamic item; each one that is null
                        // stays an empty string in the log line.
                        if (item1.EntryId != null)
                        {
                            id = item1.EntryId;
                        }
                        if (item1.Subject != null)
                        {
                            itemSubject = item1.Subject;
                        }

                        // This branch shows no dialog, so the method returns quietly after logging
                        // the item.
                        WriteLog("Unable to access item with ID: " + id + " and Subject as: " + itemSubject);

                    }
                    else
                    {
                        // Every other error is logged with a timestamp, the message, the stack
                        // trace and a separator line, then reported to the user; the method still
                        // returns without rethrowing.
                        WriteLog(DateTime.Now.ToString() +
                                     "___" + tr.Message
                                     + "\n" + tr.StackTrace + "\n______________________________________\n\n\n");
                        TopMostMessageBox.Show(tr.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
