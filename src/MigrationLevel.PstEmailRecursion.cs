/*
 * Walks a PST folder tree depth-first, reading each item through Aspose.Email and passing the
 * email addresses it finds to add_address_to_list under a category label such as "To", "CC",
 * "Contacts" or "Calendar". RecursePSTEmails first rebuilds the output path for the folder and
 * shows it in the form. When ExtractEmailAddresses.m_BoolOmitStructure is set, it also clears the
 * shared collections and creates a matching output directory, making up to three attempts. It then
 * reads the folder's items in batches of 1000 and handles each one according to its message class
 * and the m_Bool* category switches. Under that same flag it saves the collected addresses into
 * the directory, then recurses into subfolders, using ToFolderSegment to build each child path.
 * m_BoolStop is checked between batches, items and subfolders, and every UI update goes through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace BelsaNor
{
   public partial class MigrationLevel : Form
    {
        /// <summary>
        /// Recursive method to collect email addresses from the items of a given folder and its
        /// sub folders and save them per folder.
        /// </summary>
        public void RecursePSTEmails(FolderInfo fI, string strfull)
        {
            // strfull must not be null, because the split runs before the try and a null would
            // throw outside the method's own catch.
            string[] getfolderpath = strfull.Split('\\');
            String strPath = "";
            try
            {
                // With m_BoolOmitStructure set, the shared collections below are emptied at the
                // start of every folder, before any of its items is read. Without it, this method
                // does not clear them, and they carry over from one folder to the next as the
                // recursion goes on.
                if (ExtractEmailAddresses.m_BoolOmitStructure)
                {
                    EABCC.Clear();
                    EACalendar.Clear();
                    EACC.Clear();
                    EATask.Clear();
                    EAContact.Clear();
                    EATo.Clear();
                    EAFrom.Clear();
                    EAMH.Clear();
                    EAMB.Clear();
                    EAJournal.Clear();
                    emailAddressesCounter.Clear();

                }

                // This rebuilds the path from its segments, trimming each one so that spaces
                // around folder names do not become part of the directory name. A leading empty
                // segment resets the path to a single backslash; one further on, as after a drive
                // root "C:\", is kept. For example, "C:\Out\ Inbox " becomes "C:\Out\Inbox".
                foreach (String strfolder in getfolderpath)
                {
                    // For a network path such as "\\srv\share", the split gives "", "", "srv",
                    // "share". Both empty segments leave the path at "\", and "srv" is then
                    // appended as "\" + "\" + "srv", so the double-backslash prefix survives as
                    // "\\srv\share". A later empty segment, as in "C:\\Out", falls to the else
                    // branch and keeps the doubled backslash. A trailing backslash is kept in the
                    // same way.
                    if (strfolder == "" && (strPath == "" || strPath == @"\"))
                    {
                        strPath = @"\";
                    }
                    else
                    {
                        // The first non-empty segment starts the path without a separator, so a
                        // drive such as "C:" stays "C:" and does not become "\C:".
                        if (strPath == "")
                        {
                            strPath = strfolder.Trim();
                        }
                        else
                        {
                            strPath = strPath + @"\" + strfolder.Trim();
                        }
                    }
                }

                // Show progress as current folder being processed
                labelMigratingFolder.Invoke((Action)delegate ()
                {
                    // Control.Invoke runs the delegate on the thread that owns the label and waits
                    // for it to finish, which lets this method itself run on a worker thread. The
                    // display removes every occurrence of MainFormCustom.m_MainPath plus a
                    // backslash. With m_MainPath "C:\Out", the path "C:\Out\Inbox\Old" shows as
                    // "Inbox\Old".
                    labelMigratingFolder.Text = strPath.Replace(MainFormCustom.m_MainPath + @"\", "");
                });

                labelMigratingFolder.Invoke((Action)delegate ()
                {
                    // The tooltip gets the same relative text as the label.
                    toolTip1.SetToolTip(this.labelMigratingFolder, strPath.Replace(MainFormCustom.m_MainPath + @"\", ""));
                });

                // The label and tooltip show the path as rebuilt above. From here on, directory
                // creation, the save and every child path built for subfolders use the result of
                // funToMakeDirAcceptable instead.
                strPath = funToMakeDirAcceptable(strPath);
                progressBar1.Invoke((Action)delegate ()
                {
                    // Each recursive call reuses the same bar, so progress is reset per folder.
                    // Value is zeroed first, and Maximum is held at 0 until the item count is
                    // known and set further down.
                    progressBar1.Value = 0;
                });
                this.iProcessing = 0;
                progressBar1.Invoke((Action)delegate ()
                {
                    progressBar1.Maximum = 0;
                });

                /*
                 * Free or expired versions process only the first 10 items of a folder.
                 */
                MessageInfoCollection contents = null;
                // When the folder has no items, contents stays null and iTotal stays 0. No batch
                // then runs and nothing is saved, and no directory is made when m_BoolEmptyFolder
                // is set.
                if (fI.ContentCount > 0)
                {
                    if (fI.ContentCount > 10)
                    {
                        // With either version flag set, a folder holding 25 items is read with
                        // GetContents(0, 10), which returns the first ten. A folder with exactly
                        // 10 items fails the "> 10" test and is read whole through GetContents(),
                        // which yields the same ten.
                        if (CForLaunchUp.m_bFreeVersion || CForLaunchUp.m_bExpiredVersion)
                        {
                            contents = fI.GetContents(0, 10);
                        }
                        else
                        {
                            contents = fI.GetContents();
                        }
                    }
                    else
                    {
                        // Folders with ten items or fewer are read whole in every version.
                        contents = fI.GetContents();
                    }
                }

                // iTotal is the number of items actually read, not ContentCount. In the limited
                // versions, the batches, the progress maximum and the "of" count therefore all use
                // at most 10.
                int iTotal = 0;
                if (contents == null)
                {
                    iTotal = 0;
                }
                else if (contents.Count == 0)
                {
                    iTotal = 0;
                }
                else
                {
                    iTotal = contents.Count;
                }

                // strDestFolder may be rewritten by the clean-up steps below. strNewFolder
                // receives the form that was actually created or found, and that is the folder
                // passed to the save at the end. It stays empty when no directory step succeeds or
                // runs.
                string strDestFolder = "";
                string strNewFolder = "";
                strDestFolder = strPath;

                {
                    // Directories are made only in this mode. With m_BoolOmitStructure clear,
                    // nothing below touches the file system and the save at the end is skipped.
                    if (ExtractEmailAddresses.m_BoolOmitStructure)
                    {
                        // With m_BoolEmptyFolder set, a folder from which no items were read gets
                        // no directory. With it clear (the else branch), the directory is made
                        // even for an empty folder.
                        if (ExtractEmailAddresses.m_BoolEmptyFolder)
                        {
                            if (iTotal > 0)
                            {
                                /*
                                 * The code below helps in creating folder as in case if folder do not exist then only create new folder.
                                 */
                                if (!Directory.Exists(strDestFolder))
                                {
                                    try
                                    {
                                        // Repeated replacement is needed because one Replace call
                                        // does not rescan its own output. "Mail..\Inbox" becomes
                                        // "Mail.\Inbox" on the first pass and "Mail\Inbox" on the
                                        // second. Windows path handling drops trailing dots from a
                                        // name and reads "." or ".." as the current or parent
                                        // folder, so dots before a separator are removed before
                                        // creation.
                                        while (strDestFolder.Contains(@".\"))
                                        {
                                            strDestFolder = strDestFolder.Replace(@".\", @"\");
                                        }
                                        // A dot at the very end of the whole path has no separator
                                        // after it, so it is trimmed here: "C:\Out\Notes." becomes
                                        // "C:\Out\Notes".
                                        strDestFolder = strDestFolder.TrimEnd('.');
                                        // Each character that Path.GetInvalidPathChars reports is
                                        // swapped for an underscore, so none of them reaches
                                        // CreateDirectory. Characters outside that set, such as a
                                        // colon inside a folder name, are left as they are.
                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                        {
                                            if (strDestFolder.Contains(c))
                                            {
                                                strDestFolder = strDestFolder.Replace(c, '_');
                                            }
                                        }
                                        // CreateDirectory also creates any missing parent folders.
                                        // strNewFolder records the cleaned path only after
                                        // creation returns.
                                        System.IO.Directory.CreateDirectory(strDestFolder);
                                        strNewFolder = strDestFolder;
                                    }
                                    catch (Exception ex)
                                    {
                                        // The failure is logged with time, message and stack
                                        // trace, then handled by its message text. Only the
                                        // invalid-character message, compared as exact text, ends
                                        // in a dialog. Any other failure is retried with a
                                        // long-path form.
                                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                        if (ex.Message.Equals("Illegal characters in path."))
                                        {
                                            // When objTop is null, the invalid-character failure
                                            // is only logged and strNewFolder stays empty.
                                            if (objTop != null)
                                            {
                                                // Raising the dialog through objTop.Invoke shows it
                                                // on that form's thread, with the form as its owner.
                                                objTop.Invoke((Action)delegate ()
                                                {
                                                    MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                });
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                string strLongPath = "";
                                                // "\\?\" is the Win32 extended-length prefix, which
                                                // lifts the usual path-length limit. A path that
                                                // already contains it is used as is, so
                                                // "C:\Out\Inbox" becomes "\\?\C:\Out\Inbox" but is
                                                // never prefixed twice.
                                                String longPathPrefix = @"\\?\";
                                                if (strDestFolder.Contains(longPathPrefix))
                                                {
                                                    strLongPath = strDestFolder;
                                                }
                                                else
                                                {
                                                    strLongPath = longPathPrefix + strDestFolder;
                                                }
                                                // The same character replacement runs on the
                                                // prefixed string before the second attempt. The
                                                // prefix's '?' is not in that set and is kept.
                                                foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                {
                                                    if (strLongPath.Contains(c))
                                                    {
                                                        strLongPath = strLongPath.Replace(c, '_');
                                                    }
                                                }
                                                System.IO.Directory.CreateDirectory(strLongPath);
                                                strNewFolder = strLongPath;
                                            }
                                            catch (Exception ex2)
                                            {
                                                // The third attempt removes any "\\?\" already
                                                // present and places the result of
                                                // GetNetworkPathForLongPath after "\\?\UNC\", the
                                                // extended form used for network shares. If this
                                                // attempt also throws, the exception leaves through
                                                // the outer catch. Unless its message is the
                                                // end-of-stream text, that catch ends the call
                                                // before any item of this folder is read and before
                                                // its subfolders are visited.
                                                WriteLog(DateTime.Now.ToString() + "___" + ex2.Message + "\n" + ex2.StackTrace + "\n______________________________________\n\n\n");
                                                string strLongPath = "";
                                                if (strDestFolder.Contains(@"\\?\"))
                                                {
                                                    strDestFolder = strDestFolder.Replace(@"\\?\", "");
                                                    strLongPath = @"\\?\UNC\" + GetNetworkPathForLongPath(strDestFolder);
                                                }
                                                else
                                                {
                                                    strLongPath = @"\\?\UNC\" + GetNetworkPathForLongPath(strDestFolder);
                                                }
                                                foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                {
                                                    if (strLongPath.Contains(c))
                                                    {
                                                        strLongPath = strLongPath.Replace(c, '_');
                                                    }
                                                }
                                                System.IO.Directory.CreateDirectory(strLongPath);
                                                strNewFolder = strLongPath;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An existing directory is reused as found, without the dot
                                    // and character clean-up, so strNewFolder matches
                                    // strDestFolder exactly.
                                    strNewFolder = strDestFolder;
                                }
                            }
                        }
                        else
                        {
                            /*
                            * The code below helps in creating folder as in case if folder do not exist then only create new folder.
                            */
                            if (!Directory.Exists(strDestFolder))
                            {
                                // This branch uses the same three-attempt creation as the one
                                // above, but runs whether or not the folder has items.
                                try
                                {
                                    while (strDestFolder.Contains(@".\"))
                                    {
                                        strDestFolder = strDestFolder.Replace(@".\", @"\");
                                    }
                                    strDestFolder = strDestFolder.TrimEnd('.');
                                    foreach (char c in System.IO.Path.GetInvalidPathChars())
                                    {
                                        if (strDestFolder.Contains(c))
                                        {
                                            strDestFolder = strDestFolder.Replace(c, '_');
                                        }
                                    }
                                    System.IO.Directory.CreateDirectory(strDestFolder);
                                    strNewFolder = strDestFolder;
                                }
                                catch (Exception ex)
                                {
                                    // As above, only the exact invalid-character message leads to
                                    // a dialog; anything else goes on to the long-path retries.
                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                    if (ex.Message.Equals("Illegal characters in path."))
                                    {
                                        if (objTop != null)
                                        {
                                            objTop.Invoke((Action)delegate ()
                                            {
                                                MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            });
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Second attempt, with the extended-length prefix
                                            // added unless it is already present.
                                            string strLongPath = "";
                                            String longPathPrefix = @"\\?\";
                                            if (strDestFolder.Contains(longPathPrefix))
                                            {
                                                strLongPath = strDestFolder;
                                            }
                                            else
                                            {
                                                strLongPath = longPathPrefix + strDestFolder;
                                            }
                                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                                            {
                                                if (strLongPath.Contains(c))
                                                {
                                                    strLongPath = strLongPath.Replace(c, '_');
                                                }
                                            }
                                            System.IO.Directory.CreateDirectory(strLongPath);
                                            strNewFolder = strLongPath;
                                        }
                                        catch (Exception ex2)
                                        {
                                            // Last attempt, using the network extended prefix. A
                                            // throw from here reaches the outer catch.
                                            WriteLog(DateTime.Now.ToString() + "___" + ex2.Message + "\n" + ex2.StackTrace + "\n______________________________________\n\n\n");
                                            string strLongPath = "";
                                            if (strDestFolder.Contains(@"\\?\"))
                                            {
                                                strDestFolder = strDestFolder.Replace(@"\\?\", "");
                                                strLongPath = @"\\?\UNC\" + GetNetworkPathForLongPath(strDestFolder);
                                            }
                                            else
                                            {
                                                strLongPath = @"\\?\UNC\" + GetNetworkPathForLongPath(strDestFolder);
                                            }
                                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                                            {
                                                if (strDestFolder.Contains(c))
                                                {
                                                    strDestFolder = strDestFolder.Replace(c, '_');
                                                }
                                            }
                                            System.IO.Directory.CreateDirectory(strLongPath);
                                            strNewFolder = strLongPath;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An existing directory is reused as found.
                                strNewFolder = strDestFolder;
                            }
                        }
                    }
                }

                // Maximum is set to the real count only now. The bar's Value is later set to item
                // indices 0 through iTotal − 1.
                progressBar1.Invoke((Action)delegate ()
                {
                    progressBar1.Maximum = iTotal;
                });
                // Items are visited in batches of 1000, with iOuter as the batch count rounded up.
                // 2500 items give quotient 2 and remainder 500, so three batches. 2000 items give
                // two full batches. 7 items give quotient 0, so iOuter is set to 1 and that single
                // batch covers the remainder.
                Int32 iQuotient = iTotal / 1000;
                Int32 iRemainder = iTotal % 1000;
                Int32 outer = 0;
                Int32 iOuter = 0;
                // Even with iTotal 0 this sets iOuter to 1, but the iTotal > 0 test below keeps
                // that batch from running.
                if (iQuotient == 0)
                {
                    iOuter = 1;
                }
                else
                {
                    if (iRemainder != 0)
                    {
                        iOuter = iQuotient + 1;
                    }
                    else
                    {
                        iOuter = iQuotient;
                    }
                }

                // When nothing was read, the batches and the save are both skipped, and control
                // passes straight to the subfolder loop.
                if (iTotal > 0)
                {
                    for (outer = 0; iOuter > outer; outer++)
                    {
                        // m_BoolStop is the stop flag. It is checked in this outer loop, in the inner
                        // loop and before each subfolder, so a stop takes effect at the next item.
                        if (m_BoolStop)
                        {
                            break;
                        }
                        Int32 iStart = 0;
                        Int32 iEnd = 0;
                        // Only the final batch may be short. For 2500 items, outer 2 gives iStart
                        // 2000 and iEnd 2500. A remainder of 0, as with 2000 items, makes the last
                        // batch a full 1000 ending at 2000. iEnd therefore never exceeds iTotal,
                        // and every index stays within contents.
                        if ((iOuter - 1) == outer)
                        {
                            if (iRemainder != 0)
                            {
                                iStart = (outer * 1000);
                                iEnd = iStart + iRemainder;
                            }
                            else
                            {
                                iStart = (outer * 1000);
                                iEnd = iStart + 1000;
                            }

                        }
                        else
                        {
                            // Batches before the last always span exactly 1000 indices.
                            iStart = (outer * 1000);
                            iEnd = iStart + 1000;
                        }

                        // Now iterate each message
                        for (Int32 i = iStart; i < iEnd; i++)
                        {
                            // A stop breaks only this item loop. The batch loop then sees the same
                            // flag and breaks too. When m_BoolOmitStructure is set, the save still
                            // runs for the items already read.
                            if (m_BoolStop)
                            {
                                break;
                            }
                            // Invoke waits for the delegate to run, so the captured loop variable
                            // i is read before the loop moves to the next index.
                            progressBar1.Invoke((Action)delegate ()
                            {
                                progressBar1.Value = i;
                            });

                            /* 
                             *  To log information about the current progress. 
                             * */
                            label1.Invoke((Action)delegate ()
                            {
                                // The label counts from 0, so the first of 12 items reads
                                // "Extracting item No.- 0 of 12".
                                label1.Text = "Extracting item No.- " + i.ToString() + " of " + iTotal.ToString();
                            });

                            // contents cannot be null here, because iTotal is above 0 only when it
                            // holds items.
                            MessageInfo msgInfo = contents[i];
                            MapiMessage mapMsg = null;
                            // The message class picks the branch below through Contains tests,
                            // which are case-sensitive. "IPM.NOTE" is therefore tested separately,
                            // and subclasses such as "IPM.Note.SMIME" also match the first branch.
                            String strMessageType = msgInfo.MessageClass;
                            try
                            {
                                // Pull the message
                                mapMsg = m_PS.ExtractMessage(msgInfo);
                                //for Email
                                if (strMessageType.Contains("IPM.Note") || strMessageType.Contains("IPM.NOTE") || strMessageType.Contains("IPM.Post"))
                                {
                                    // Each branch converts with ToMapiMessageItem and casts to the
                                    // type its class implies. If the item converts to another
                                    // type, the cast throws and the per-item catch below handles
                                    // it.
                                    MapiMessage message = (MapiMessage)(mapMsg.ToMapiMessageItem());

                                    // The category switches are tested independently, so one
                                    // message can be read for BCC, CC, To, From and Body in turn.
                                    // The same address may be passed more than once, for example
                                    // from the recipient list and again inside a display string.
                                    if (m_BoolBCC)
                                    {
                                        // Only recipients whose type is exactly MAPI_BCC and whose
                                        // address is non-null are passed on. Entries without an
                                        // address are skipped, not sent as empty.
                                        if (message.Recipients.Count > 0)
                                        {
                                            foreach (MapiRecipient recipient in message.Recipients)
                                            {
                                                if (recipient.RecipientType.Equals(MapiRecipientType.MAPI_BCC))
                                                {
                                                    String emailaddress = recipient.EmailAddress;
                                                    if (emailaddress != null)
                                                    {
                                                        add_address_to_list(emailaddress, "BCC");
                                                    }
                                                }
                                            }
                                        }

                                        //Receiver Address
                                        MapiProperty prop = message.Properties[MapiPropertyTag.PR_DISPLAY_BCC_W];
                                        // The null check skips messages that yield no property for
                                        // this tag.
                                        if (prop != null)
                                        {
                                            // The display property is decoded as UTF-16, its
                                            // stored form, and embedded NUL characters are
                                            // stripped. The whole display string is added as one
                                            // entry, even when it lists several names.
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "BCC");
                                        }
                                    }
                                    if (m_BoolCC)
                                    {
                                        // CC reading follows the BCC block: typed recipients
                                        // first, then the PR_DISPLAY_CC_W display string, decoded
                                        // the same way.
                                        if (message.Recipients.Count > 0)
                                        {
                                            foreach (MapiRecipient recipient in message.Recipients)
                                            {
                                                if (recipient.RecipientType.Equals(MapiRecipientType.MAPI_CC))
                                                {
                                                    String emailaddress = recipient.EmailAddress;
                                                    if (emailaddress != null)
                                                    {
                                                        add_address_to_list(emailaddress, "CC");
                                                    }
                                                }
                                            }
                                        }

                                        //Receiver Address
                                        MapiProperty prop = message.Properties[MapiPropertyTag.PR_DISPLAY_CC_W];
                                        if (prop != null)
                                        {
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "CC");
                                        }

                                    }
                                    if (m_BoolTo)
                                    {
                                        //Receiver Address
                                        if (message.Recipients.Count > 0)
                                        {
                                            foreach (MapiRecipient recipient in message.Recipients)
                                            {
                                                if (recipient.RecipientType.Equals(MapiRecipientType.MAPI_TO))
                                                {
                                                    String emailaddress = recipient.EmailAddress;
                                                    if (emailaddress != null)
                                                    {
                                                        add_address_to_list(emailaddress, "To");
                                                    }
                                                }
                                            }
                                        }


                                        // After the typed recipients, the To category also takes
                                        // the display string and two further address properties,
                                        // all under the same "To" label.
                                        MapiProperty prop = message.Properties[MapiPropertyTag.PR_DISPLAY_TO_W];
                                        if (prop != null)
                                        {
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "To");
                                        }

                                        //Representing address added so that we can cater Draft folder scenario
                                        prop = message.Properties[MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS_W];
                                        if (prop != null)
                                        {
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "To");
                                        }

                                        // The received-by address is passed even when it already
                                        // came from the representing property above.
                                        prop = message.Properties[MapiPropertyTag.PR_RECEIVED_BY_EMAIL_ADDRESS_W];

                                        if (prop != null)
                                        {
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "To");
                                        }
                                    }

                                    if (m_BoolFrom)
                                    {
                                        //Sender Address
                                        MapiProperty prop = message.Properties[MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS_W];
                                        // The From category takes up to three values per message:
                                        // the sender address, the sent-representing address and
                                        // its SMTP form. When these agree, the same address is
                                        // passed up to three times.
                                        if (prop != null)
                                        {
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "From");
                                        }

                                        //Adding this portion solely for Draft Folder SMTP email address
                                        prop = message.Properties[MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS_W];
                                        if (prop != null)
                                        {
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "From");
                                        }

                                        // The SMTP form of the representing address is read
                                        // separately from its plain address property above, so
                                        // both forms are passed when both exist.
                                        prop = message.Properties[MapiPropertyTag.PR_SENT_REPRESENTING_SMTP_ADDRESS_W];
                                        if (prop != null)
                                        {
                                            string emailaddress = System.Text.Encoding.Unicode.GetString(prop.Data, 0, prop.Data.Length).Replace("\0", "");
                                            add_address_to_list(emailaddress, "From");
                                        }
                                    }
                                    if (m_BoolBody)
                                    {
                                        string temp = message.Body;
                                        // The body is scanned only when it is non-empty, and every
                                        // match is passed, including repeats of one address.
                                        if (temp != null && temp != "")
                                        {
                                            // Define a regular expression pattern for an email address
                                            string emailPattern = @"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b";

                                            // Create a Regex object with the email pattern
                                            Regex emailRegex = new Regex(emailPattern);

                                            // Match the email pattern in the input text
                                            MatchCollection matches = emailRegex.Matches(temp);

                                            // Iterate through the matches and collect the email addresses
                                            foreach (Match match in matches)
                                            {
                                                add_address_to_list(match.Value, "Message Body");
                                            }
                                        }
                                    }
                                }
                                else if (strMessageType.Contains("IPM.Contact"))
                                {
                                    // Contacts and distribution lists share the m_BoolContact
                                    // switch and the "Contacts" label.
                                    if (m_BoolContact)
                                    {
                                        //Contact Email Extraction

                                        MapiContact mapiContact = (MapiContact)(mapMsg.ToMapiMessageItem());
                                        try
                                        {
                                            // Each of the three address slots is read in its own
                                            // try. If reading Email1 throws, the failure is logged
                                            // and Email2 and Email3 are still tried.
                                            string strEmailData = mapiContact.ElectronicAddresses.Email1.EmailAddress;
                                            if (strEmailData != null)
                                            {
                                                add_address_to_list(strEmailData, "Contacts");
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                        }

                                        try
                                        {
                                            string strEmailData = mapiContact.ElectronicAddresses.Email2.EmailAddress;
                                            if (strEmailData != null)
                                            {
                                                add_address_to_list(strEmailData, "Contacts");
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                        }

                                        try
                                        {
                                            string strEmailData = mapiContact.ElectronicAddresses.Email3.EmailAddress;
                                            if (strEmailData != null)
                                            {
                                                add_address_to_list(strEmailData, "Contacts");
                                            }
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
                                        //Contact List Email Extraction

                                        MapiDistributionList mapiContactList = (MapiDistributionList)(mapMsg.ToMapiMessageItem());
                                        try
                                        {
                                            // Members with a null address are skipped. A throw
                                            // while walking the members logs the error and ends
                                            // the walk for that list, keeping the addresses
                                            // already passed.
                                            if (mapiContactList.Members.Count > 0)
                                            {
                                                foreach (MapiDistributionListMember mapiContactemail in mapiContactList.Members)
                                                {
                                                    if (mapiContactemail.EmailAddress != null)
                                                    {
                                                        add_address_to_list(mapiContactemail.EmailAddress, "Contacts");
                                                    }
                                                }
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
                                        //Task Email Extraction

                                        MapiTask mapiTask = (MapiTask)(mapMsg.ToMapiMessageItem());

                                        // Task addresses come from two sources, Users.Attendees
                                        // and Recipients, each in its own try, so a failure in one
                                        // still lets the other be read.
                                        try
                                        {
                                            foreach (MapiRecipient mapiTaskemailuser in mapiTask.Users.Attendees)
                                            {
                                                if (mapiTaskemailuser.EmailAddress != null)
                                                {
                                                    add_address_to_list(mapiTaskemailuser.EmailAddress, "Tasks");
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                        }

                                        try
                                        {
                                            foreach (MapiRecipient mapiTaskemail in mapiTask.Recipients)
                                            {
                                                if (mapiTaskemail.EmailAddress != null)
                                                {
                                                    add_address_to_list(mapiTaskemail.EmailAddress, "Tasks");
                                                }
                                            }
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
                                        //Calendars Email Extraction

                                        MapiCalendar mapiCalendar = (MapiCalendar)(mapMsg.ToMapiMessageItem());

                                        try
                                        {
                                            // strEmailData starts empty so that an absent
                                            // organizer passes nothing; an organizer whose address
                                            // is empty is skipped the same way.
                                            string strEmailData = "";
                                            if (mapiCalendar.Organizer != null)
                                            {
                                                strEmailData = mapiCalendar.Organizer.EmailAddress;
                                            }
                                            if (strEmailData != "")
                                            {
                                                add_address_to_list(strEmailData, "Calendar");
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                        }

                                        // Recipients and Attendees.AppointmentRecipients are
                                        // walked separately, so a person listed in both is passed
                                        // twice under "Calendar".
                                        try
                                        {
                                            foreach (MapiRecipient mapiCalendaremail in mapiCalendar.Recipients)
                                            {
                                                if (mapiCalendaremail.EmailAddress != null)
                                                {
                                                    add_address_to_list(mapiCalendaremail.EmailAddress, "Calendar");
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                        }

                                        try
                                        {
                                            foreach (MapiRecipient mapiCalendaremailuser in mapiCalendar.Attendees.AppointmentRecipients)
                                            {
                                                if (mapiCalendaremailuser.EmailAddress != null)
                                                {
                                                    add_address_to_list(mapiCalendaremailuser.EmailAddress, "Calendar");
                                                }
                                            }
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
                                        //Journal Email Extraction

                                        MapiJournal mapiJournal = (MapiJournal)(mapMsg.ToMapiMessageItem());

                                        try
                                        {
                                            // This is portion where we extract Email directly in case of Journal
                                            if (mapiJournal.Recipients.Count > 0)
                                            {
                                                // From a journal item, only recipients of type
                                                // MAPI_BCC are passed, under the "Journal" label;
                                                // other recipient types are not read.
                                                foreach (MapiRecipient recipient in mapiJournal.Recipients)
                                                {
                                                    if (recipient.RecipientType.Equals(MapiRecipientType.MAPI_BCC))
                                                    {
                                                        String emailaddress = recipient.EmailAddress;
                                                        if (emailaddress != null)
                                                        {
                                                            add_address_to_list(emailaddress, "Journal");
                                                        }
                                                    }
                                                }
                                            }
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
                                // The per-item catch keeps the batch going: an unreadable item is
                                // logged and the loop moves to the next index. The end-of-stream
                                // message, compared as exact text, gets a short log line. When
                                // ExtractMessage itself threw, mapMsg is still null, so the ID and
                                // subject are logged as empty strings.
                                if (ex.Message == "Unable to read beyond the end of the stream.")
                                {
                                    String strSubject = "";
                                    String strInternetMessageId = "";
                                    if (mapMsg != null && mapMsg.InternetMessageId != null)
                                    {
                                        strInternetMessageId = mapMsg.InternetMessageId;
                                    }
                                    if (mapMsg != null && mapMsg.Subject != null)
                                    {
                                        strSubject = mapMsg.Subject;
                                    }
                                    WriteLog("Unable to access item with ID: " + strInternetMessageId + " and Subject as: " + strSubject);
                                }
                                else
                                {
                                    // Any other failure is logged in full and also shown through
                                    // TopMostMessageBox, once for each failing item, before the
                                    // loop continues.
                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                    TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    // The save runs after the batch loop ends, whether normally or through a stop,
                    // and only for folders from which items were read. m_SaveFormat "outlook"
                    // selects save_email_addressescsv, and any other value, including one
                    // differing only in case, selects save_email_addresses. Both receive
                    // strNewFolder, which is empty when no directory was made or found.
                    if(ExtractEmailAddresses.m_BoolOmitStructure)
                    {
                        if (m_SaveFormat == "outlook")
                        {
                            save_email_addressescsv(strNewFolder);
                        }
                        else
                        {
                            save_email_addresses(strNewFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers path setup, directory creation, reading the folder's
                // contents and the save, and it always logs. For the end-of-stream message it
                // falls through to the subfolder loop. For any other failure it shows a dialog
                // when objTop is set and returns, so that folder's subfolders are not visited.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (ex.Message != "Unable to read beyond the end of the stream.")
                {
                    if (objTop != null)
                    {
                        objTop.Invoke((Action)delegate ()
                        {
                            MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                    }
                    return;
                }

            }

            // Loop through sub folders
            if (fI.HasSubFolders)
            {
                // Loop through sub folders
                foreach (FolderInfo objsubF in fI.GetSubFolders())
                {
                    // return ends only this level. Each caller up the recursion checks the same
                    // flag before its next child and returns as well.
                    if (m_BoolStop)
                    {
                        return;
                    }
                    // The child path joins strPath, already passed through funToMakeDirAcceptable,
                    // with a one-level name from ToFolderSegment, and the child call then splits,
                    // trims and rebuilds it. A subfolder named "Old/Sent " under "C:\Out\Inbox"
                    // arrives as "C:\Out\Inbox\Old_Sent " and is rebuilt as
                    // "C:\Out\Inbox\Old_Sent".
                    String strsubfolder = strPath + @"\" + ToFolderSegment(objsubF.DisplayName);
                    // Recursion is depth-first: one child's whole subtree, including its saves,
                    // finishes before the next child starts, and each call resets the progress bar
                    // for its own folder.
                    RecursePSTEmails(objsubF, strsubfolder);
                }
            }
        }

        /// <summary>
        /// Turns a folder display name into a single directory name below the current path.
        /// </summary>
        private static string ToFolderSegment(string displayName)
        {
            // Colon, backslash and slash are each replaced by '_', so a display name cannot add
            // path levels or a drive-like colon; null is treated as an empty name. "Inbox/Old"
            // becomes "Inbox_Old".
            string segment = (displayName ?? "").Replace(@":", "_").Replace(@"\", "_").Replace("/", "_");
            // A name that is empty or holds only spaces and dots gets a leading underscore, so it
            // never adds an empty level or one that path handling would read as "." or "..". ""
            // becomes "_", ".." becomes "_..", and "   " becomes "_   ", which the next call's
            // rebuild trims to "_".
            if (segment.Trim().Trim('.').Trim().Length == 0)
            {
                segment = "_" + segment;
            }
            return segment;
        }
    }
}
