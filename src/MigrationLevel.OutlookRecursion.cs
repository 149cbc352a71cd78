/*
 * Walks an Outlook folder tree depth first through a Redemption session, either saving item
 * attachments into a matching directory tree or collecting email addresses that can be saved per
 * folder. Each call logs the shared MainFormCustom.m_NS session off and on again with the chosen
 * profile and opens one folder by store and entry ID. It turns the given path into a target
 * directory and creates it, with long-path fallbacks. It then feeds items to
 * SaveItemAttachmentsOutlook or GetEmailAndAddOutlook in batches of 1000, updating the form's
 * progress controls, and calls itself for every subfolder with the extended path. Setting
 * m_BoolStop ends the work at the next check.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Redemption;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Media;
using Microsoft.Win32;
using System.Dynamic;

namespace BelsaNor
{
    public partial class MigrationLevel : Form
    {
        #region Code For Attachment Extraction
        /// <summary>
        /// Handles one folder, then its subfolders: id is the folder's entry ID, strfull the
        /// directory path for it and strStoreID the store holding it, passed down unchanged. Errors
        /// are logged with WriteLog and shown in a message box over objTop when that form is set,
        /// and are not rethrown, so a failing folder does not end the walk of its siblings.
        /// </summary>
        public void RecurseOutlook(string id, string strfull, string strStoreID)
        {
            // strPath starts empty because the rebuild loop below tests for the empty string to
            // recognise the first part.
            string strPath = "";
            // Declared outside the try so the subfolder walk after it can still run when item
            // extraction fails; it stays null if logon or the folder lookup throws, and then no
            // recursion happens.
            RDOFolder sourceFolder = null;
            RDOItems Msgs = null;
            try
            {
                // Each call logs off an open session and logs on anew, so every nested call
                // restarts the one shared session.
                if ((MainFormCustom.m_NS != null) && (MainFormCustom.m_NS.LoggedOn))
                    MainFormCustom.m_NS.Logoff();

                // After logon the store is found from strStoreID and the folder within it from id.
                MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile);
                sourceFolder = MainFormCustom.m_NS.GetStoreFromID(strStoreID).GetFolderFromID(id);

                // A stop request here returns before any directory is made and before any
                // subfolder is visited.
                if (m_BoolStop)
                    return;

                // Rebuilds the path from its backslash-separated parts and trims each part. A
                // leading empty part resets the result to a single separator; one further on, as
                // after a drive root "C:\", is kept. For example, "\\srv\share" gives "\", then
                // "\\srv", then "\\srv\share".
                string[] dirStrings = strfull.Split('\\');
                foreach (string dirString in dirStrings)
                {
                    if (dirString == "" && (strPath == "" || strPath == "\\"))
                        strPath = "\\";
                    else if (strPath == "")
                        strPath = dirString.Trim();
                    else
                        strPath = strPath + "\\" + dirString.Trim();
                }

                // Invoke runs each update on the thread that owns the control and waits for it, so
                // this method can run on a worker thread. The label shows the path with the
                // m_MainPath prefix and its separator removed; with m_MainPath "D:\Out",
                // "D:\Out\Inbox" shows as "Inbox".
                labelMigratingFolder.Invoke(new Action(() => labelMigratingFolder.Text = strPath.Replace(MainFormCustom.m_MainPath + "\\", "")));
                labelMigratingFolder.Invoke(new Action(() => toolTip1.SetToolTip(this.labelMigratingFolder, strPath.Replace(MainFormCustom.m_MainPath + "\\", ""))));

                // The label shows the path before funToMakeDirAcceptable; every later step,
                // including the paths built for subfolders, uses the returned value.
                strPath = funToMakeDirAcceptable(strPath);
                // Value is set to 0 before Maximum drops to 0, and the real Maximum is set once
                // the item count is known; iProcessing is reset for each folder.
                progressBar1.Invoke(new Action(() => progressBar1.Value = 0));
                iProcessing = 0;
                progressBar1.Invoke(new Action(() => progressBar1.Maximum = 0));

                // The loops below read Msgs[j] for j from 1 up to iTotal.
                Msgs = sourceFolder.Items;
                int iTotal = Msgs.Count;

                // When CForLaunchUp.m_bFreeVersion or m_bExpiredVersion is set, at most the first
                // 10 items of each folder are processed; a folder of 25 items gives iTotal 10 and
                // items 1 to 10. The else branch leaves the count as it was.
                if ((CForLaunchUp.m_bFreeVersion) || (CForLaunchUp.m_bExpiredVersion))
                {
                    if (iTotal > 10)
                        iTotal = 10;
                    else
                        iTotal = Msgs.Count;
                }

                // Maximum equals iTotal, the highest j the loop assigns to Value, so Value stays
                // within the bar's range.
                progressBar1.Invoke(new Action(() => progressBar1.Maximum = iTotal));

                // Items are walked in batches of 1000: 2500 items give quotient 2 and remainder
                // 500, 2000 give quotient 2 and remainder 0, and 7 give quotient 0 and remainder
                // 7.
                int quotient = iTotal / 1000;
                int remainder = iTotal % 1000;

                int startValue;
                int endValue;
                int iFor;

                // iFor is the batch count: one batch when there are fewer than 1000 items, one
                // extra batch for a nonzero remainder. So 7 items give 1, 2500 give 3 and 2000
                // give 2.
                if (quotient == 0)
                    iFor = 1;
                else if (remainder != 0)
                    iFor = quotient + 1;
                else
                    iFor = quotient;

                #region Create Folder Directory Structure

                // strDir receives the directory actually created, which can differ from strPath
                // after cleaning or a long-path prefix; it is the directory
                // SaveItemAttachmentsOutlook gets. It stays empty when no directory step succeeds.
                string strDir = "";
                string strFullPath = "";

                strFullPath = strPath;

                // With m_BoolEmptyFolder set, a directory is made only when the folder has items
                // (iTotal above 0), so empty folders leave no directory; otherwise one is made for
                // every folder visited.
                if (ExtractAttachments.m_BoolEmptyFolder == true)
                {
                    if (iTotal > 0)
                    {
                        // An existing directory is used as it is, without the cleaning below.
                        if (!Directory.Exists(strFullPath))
                        {
                            try
                            {

                                // Dots before a separator are removed, repeating until none
                                // remain: "Mail..\Inbox" becomes "Mail.\Inbox" and then
                                // "Mail\Inbox". Trailing dots on the last part are trimmed next,
                                // and each character from Path.GetInvalidPathChars is replaced by
                                // an underscore.
                                while (strFullPath.Contains(".\\"))
                                    strFullPath = strFullPath.Replace(".\\", "\\");

                                strFullPath = strFullPath.TrimEnd('.');
                                foreach (char c in System.IO.Path.GetInvalidPathChars())
                                {
                                    if (strFullPath.Contains(c))
                                        strFullPath = strFullPath.Replace(c, '_');
                                }
                                // CreateDirectory also creates any missing parent directories
                                // along the path.
                                Directory.CreateDirectory(strFullPath);
                                strDir = strFullPath;
                            }
                            catch (Exception ex)
                            {
                                // The first failure is logged. A message exactly equal to "Illegal
                                // characters in path." is only shown to the user, and strDir then
                                // keeps its empty value; any other failure moves on to the
                                // long-path attempts.
                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                if (ex.Message.Equals("Illegal characters in path."))
                                {
                                    if (objTop != null)
                                        objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                }
                                else
                                {
                                    try
                                    {
                                        string strSpecialPath = "";
                                        // The first retry puts the \\?\ prefix in front of the
                                        // path unless the path already contains it, then cleans
                                        // invalid characters again before creating the directory.
                                        string longPathPrefix = "\\\\?\\";

                                        if (strFullPath.Contains(longPathPrefix))
                                            strSpecialPath = strFullPath;
                                        else
                                            strSpecialPath = longPathPrefix + strFullPath;

                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                        {
                                            if (strSpecialPath.Contains(c))
                                                strSpecialPath = strSpecialPath.Replace(c, '_');
                                        }

                                        Directory.CreateDirectory(strSpecialPath);
                                        strDir = strSpecialPath;
                                    }
                                    catch (Exception ex1)
                                    {
                                        // The second retry drops any \\?\ prefix and builds
                                        // \\?\UNC\ followed by what GetNetworkPathForLongPath
                                        // returns for the path. If this also throws, the exception
                                        // leaves the directory block and reaches the outer catch,
                                        // so this folder's items are skipped but its subfolders
                                        // are still visited.
                                        WriteLog(DateTime.Now.ToString() + "___" + ex1.Message + "\n" + ex1.StackTrace + "\n______________________________________\n\n\n");
                                        string strPath1 = "";

                                        if (strFullPath.Contains("\\\\?\\"))
                                        {
                                            strFullPath = strFullPath.Replace("\\\\?\\", "");
                                            strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);
                                        }
                                        else
                                            strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);

                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                        {
                                            if (strPath1.Contains(c))
                                                strPath1 = strPath1.Replace(c, '_');
                                        }
                                        Directory.CreateDirectory(strPath1);
                                        strDir = strPath1;
                                    }
                                }
                            }
                        }
                        else
                            strDir = strFullPath;
                    }
                }
                else
                {
                    // Same cleaning and fallback steps as the branch above, here run whatever the
                    // item count.
                    if (!Directory.Exists(strFullPath))
                    {
                        try
                        {
                            while (strFullPath.Contains(".\\"))
                                strFullPath = strFullPath.Replace(".\\", "\\");

                            strFullPath = strFullPath.TrimEnd('.');
                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                            {
                                if (strFullPath.Contains(c))
                                    strFullPath = strFullPath.Replace(c, '_');
                            }
                            Directory.CreateDirectory(strFullPath);
                            strDir = strFullPath;
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            if (ex.Message.Equals("Illegal characters in path."))
                            {
                                if (objTop != null)
                                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                            }
                            else
                            {
                                try
                                {
                                    string strSpecialPath = "";
                                    string longPathPrefix = "\\\\?\\";

                                    if (strFullPath.Contains(longPathPrefix))
                                        strSpecialPath = strFullPath;
                                    else
                                        strSpecialPath = longPathPrefix + strFullPath;

                                    foreach (char c in System.IO.Path.GetInvalidPathChars())
                                    {
                                        if (strSpecialPath.Contains(c))
                                            strSpecialPath = strSpecialPath.Replace(c, '_');
                                    }

                                    Directory.CreateDirectory(strSpecialPath);
                                    strDir = strSpecialPath;
                                }
                                catch (Exception ex1)
                                {
                                    WriteLog(DateTime.Now.ToString() + "___" + ex1.Message + "\n" + ex1.StackTrace + "\n______________________________________\n\n\n");
                                    string strPath1 = "";

                                    if (strFullPath.Contains("\\\\?\\"))
                                    {
                                        strFullPath = strFullPath.Replace("\\\\?\\", "");
                                        strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);
                                    }
                                    else
                                        strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);

                                    foreach (char c in System.IO.Path.GetInvalidPathChars())
                                    {
                                        if (strPath1.Contains(c))
                                            strPath1 = strPath1.Replace(c, '_');
                                    }
                                    Directory.CreateDirectory(strPath1);
                                    strDir = strPath1;
                                }
                            }
                        }
                    }
                    else
                        strDir = strFullPath;
                }
                #endregion

                #region Extract Mails from Outlook

                // Extraction is skipped for an empty folder. The test uses the full Msgs.Count,
                // while the loop bounds use the possibly capped iTotal.
                if (Msgs.Count > 0)
                {
                    for (int kValue = 0; kValue < iFor; kValue++)
                    {
                        if (m_BoolStop)
                            break;

                        // Only the last batch is shortened, and only when there is a remainder.
                        // For 2500 items, batch 0 runs j from 1 to 1000 (start 1, end 1001), batch
                        // 1 from 1001 to 2000, and batch 2 starts at 2001 and ends before 2501.
                        // For exactly 2000 items the last batch is a full one, 1001 to 2000.
                        if ((iFor - 1) == kValue)
                        {
                            if (remainder != 0)
                            {
                                startValue = (kValue * 1000) + 1;
                                endValue = startValue + remainder;
                            }
                            else
                            {
                                startValue = kValue * 1000 + 1;
                                endValue = startValue + 1000;
                            }
                        }
                        else
                        {
                            startValue = kValue * 1000 + 1;
                            endValue = startValue + 1000;
                        }

                        // endValue is exclusive, so a batch covers startValue through endValue
                        // minus 1.
                        for (int j = startValue; j < endValue; j++)
                        {
                            if (m_BoolStop)
                                break;

                            RDOMail objmail;

                            // Invoke waits for each update, so the lambdas read the current j and
                            // not a later one.
                            progressBar1.Invoke(new Action(() => progressBar1.Value = j));
                            label1.Invoke(new Action(() => label1.Text = "Extracting item No.- " + j + " of " + iTotal));

                            // A failure on one item is logged and shown, and the loop continues
                            // with the next item, so one bad item does not stop the folder.
                            try
                            {
                                objmail = Msgs[j];
                                SaveItemAttachmentsOutlook(strDir, objmail);
                            }
                            catch (Exception ex)
                            {
                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                if (objTop != null)
                                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Failures outside the per-item handling, such as logon, folder lookup or the last
                // directory retry, end this folder's item work here but fall through to the
                // subfolder walk below.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                if (objTop != null)
                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }

            #region Code for Recursing-Out the other folders

            // Subfolders are visited whenever the folder was opened, even after an error above,
            // but not after the early return on m_BoolStop.
            if (sourceFolder != null)
            {
                try
                {
                    if (sourceFolder.Folders.Count > 0)
                    {
                        RDOFolders myFolders = sourceFolder.Folders;

                        // Subfolders are indexed from 1 to Count. Each child call logs the session
                        // off and on again, and the parent then continues with myFolders, which it
                        // read before those child calls.
                        for (int k = 1; k <= myFolders.Count; k++)
                        {
                            RDOFolder objSubFolder = myFolders[k];

                            if (m_BoolStop)
                                break;

                            // The child path is this folder's path after funToMakeDirAcceptable,
                            // not the cleaned strFullPath, plus the subfolder name with colons
                            // removed; the child call splits and cleans it again itself.
                            string strPath1 = strPath + "\\" + objSubFolder.Name.Replace(":", "");

                            // When a listed subfolder has the same entry ID as the folder being
                            // walked, the session is restarted after a 5-second pause. The folder
                            // and its subfolder list are then read again, and the entry at the
                            // same index k is taken before recursing.
                            if (objSubFolder.EntryID == id)
                            {
                                if ((MainFormCustom.m_NS != null) && (MainFormCustom.m_NS.LoggedOn))
                                    MainFormCustom.m_NS.Logoff();
                                System.Threading.Thread.Sleep(5000);
                                MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile);
                                sourceFolder = MainFormCustom.m_NS.GetStoreFromID(strStoreID).GetFolderFromID(id);
                                myFolders = sourceFolder.Folders;
                                objSubFolder = myFolders[k];
                            }

                            // Recursion depth follows the nesting depth of the folder tree.
                            RecurseOutlook(objSubFolder.EntryID, strPath1, strStoreID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error while listing or entering subfolders is logged and ends the walk of
                    // the remaining subfolders at this level.
                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                    if (objTop != null)
                        objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                }
            }

            #endregion
        }
        #endregion

        #region Code For Email Extraction

        /// <summary>
        /// Walks the same folder tree as RecurseOutlook but passes each item to
        /// GetEmailAndAddOutlook instead of saving attachments. A directory is made only when
        /// ExtractEmailAddresses.m_BoolOmitStructure is set. In that case the address lists are
        /// cleared at the start of each folder and saved into that folder's directory at the end,
        /// so each folder gets its own output.
        /// </summary>
        public void RecurseOutlookEmails(string id, string strfull, string strStoreID)
        {
            string strPath = "";
            RDOFolder sourceFolder = null;
            RDOItems Msgs = null;
            try
            {
                if ((MainFormCustom.m_NS != null) && (MainFormCustom.m_NS.LoggedOn))
                    MainFormCustom.m_NS.Logoff();

                MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile);
                sourceFolder = MainFormCustom.m_NS.GetStoreFromID(strStoreID).GetFolderFromID(id);

                // With m_BoolOmitStructure set, the address collections and emailAddressesCounter
                // are emptied for every folder, before the stop check. Without it they are not
                // cleared here, and this method makes no save call.
                if (ExtractEmailAddresses.m_BoolOmitStructure == true)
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

                // As in RecurseOutlook, stopping here skips the directory, the items and the
                // subfolders.
                if (m_BoolStop)
                    return;

                // The path is built from its parts as in RecurseOutlook: each part is trimmed, and
                // a leading empty part resets the path to a single separator.
                string[] dirStrings = strfull.Split('\\');
                foreach (string dirString in dirStrings)
                {
                    if (dirString == "" && (strPath == "" || strPath == "\\"))
                        strPath = "\\";
                    else if (strPath == "")
                        strPath = dirString.Trim();
                    else
                        strPath = strPath + "\\" + dirString.Trim();
                }

                labelMigratingFolder.Invoke(new Action(() => labelMigratingFolder.Text = strPath.Replace(MainFormCustom.m_MainPath + "\\", "")));
                labelMigratingFolder.Invoke(new Action(() => toolTip1.SetToolTip(this.labelMigratingFolder, strPath.Replace(MainFormCustom.m_MainPath + "\\", ""))));
                strPath = funToMakeDirAcceptable(strPath);

                Msgs = sourceFolder.Items;

                // iTotal is capped to 10 under the free or expired flags, exactly as for
                // attachments.
                int iTotal = Msgs.Count;


                if ((CForLaunchUp.m_bFreeVersion) || (CForLaunchUp.m_bExpiredVersion))
                {
                    if (iTotal > 10)
                        iTotal = 10;
                    else
                        iTotal = Msgs.Count;
                }

                #region Create Folder Directory Structure
                string strDir = "";
                string strFullPath = "";

                strFullPath = strPath;

                // Unlike RecurseOutlook, no directory is made when m_BoolOmitStructure is not set;
                // strDir then stays empty and is not used afterwards.
                if (ExtractEmailAddresses.m_BoolOmitStructure == true)
                {
                    // Inside this branch m_BoolEmptyFolder works as in RecurseOutlook: with it
                    // set, a folder without items gets no directory.
                    if (ExtractEmailAddresses.m_BoolEmptyFolder == true)
                    {
                        if (iTotal > 0)
                        {
                            if (!Directory.Exists(strFullPath))
                            {
                                try
                                {

                                    // Same cleaning as for attachments: dots before separators and
                                    // at the end are removed, and invalid path characters become
                                    // underscores.
                                    while (strFullPath.Contains(".\\"))
                                        strFullPath = strFullPath.Replace(".\\", "\\");

                                    strFullPath = strFullPath.TrimEnd('.');
                                    foreach (char c in System.IO.Path.GetInvalidPathChars())
                                    {
                                        if (strFullPath.Contains(c))
                                            strFullPath = strFullPath.Replace(c, '_');
                                    }
                                    Directory.CreateDirectory(strFullPath);
                                    strDir = strFullPath;
                                }
                                catch (Exception ex)
                                {
                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                    if (ex.Message.Equals("Illegal characters in path."))
                                    {
                                        if (objTop != null)
                                            objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                    }
                                    else
                                    {
                                        try
                                        {
                                            string strSpecialPath = "";
                                            string longPathPrefix = "\\\\?\\";

                                            if (strFullPath.Contains(longPathPrefix))
                                                strSpecialPath = strFullPath;
                                            else
                                                strSpecialPath = longPathPrefix + strFullPath;

                                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                                            {
                                                if (strSpecialPath.Contains(c))
                                                    strSpecialPath = strSpecialPath.Replace(c, '_');
                                            }

                                            Directory.CreateDirectory(strSpecialPath);
                                            strDir = strSpecialPath;
                                        }
                                        catch (Exception ex1)
                                        {
                                            // Last retry through \\?\UNC\ and
                                            // GetNetworkPathForLongPath; an exception here goes to
                                            // the outer catch, skipping both the item walk and the
                                            // save for this folder.
                                            WriteLog(DateTime.Now.ToString() + "___" + ex1.Message + "\n" + ex1.StackTrace + "\n______________________________________\n\n\n");
                                            string strPath1 = "";

                                            if (strFullPath.Contains("\\\\?\\"))
                                            {
                                                strFullPath = strFullPath.Replace("\\\\?\\", "");
                                                strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);
                                            }
                                            else
                                                strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);

                                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                                            {
                                                if (strPath1.Contains(c))
                                                    strPath1 = strPath1.Replace(c, '_');
                                            }
                                            Directory.CreateDirectory(strPath1);
                                            strDir = strPath1;
                                        }
                                    }
                                }
                            }
                            else
                                strDir = strFullPath;
                        }
                    }
                    else
                    {
                        // With m_BoolEmptyFolder off, the directory is made whatever the item
                        // count.
                        if (!Directory.Exists(strFullPath))
                        {
                            try
                            {
                                while (strFullPath.Contains(".\\"))
                                    strFullPath = strFullPath.Replace(".\\", "\\");

                                strFullPath = strFullPath.TrimEnd('.');
                                foreach (char c in System.IO.Path.GetInvalidPathChars())
                                {
                                    if (strFullPath.Contains(c))
                                        strFullPath = strFullPath.Replace(c, '_');
                                }
                                Directory.CreateDirectory(strFullPath);
                                strDir = strFullPath;
                            }
                            catch (Exception ex)
                            {
                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                if (ex.Message.Equals("Illegal characters in path."))
                                {
                                    if (objTop != null)
                                        objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                }
                                else
                                {
                                    try
                                    {
                                        string strSpecialPath = "";
                                        string longPathPrefix = "\\\\?\\";

                                        if (strFullPath.Contains(longPathPrefix))
                                            strSpecialPath = strFullPath;
                                        else
                                            strSpecialPath = longPathPrefix + strFullPath;

                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                        {
                                            if (strSpecialPath.Contains(c))
                                                strSpecialPath = strSpecialPath.Replace(c, '_');
                                        }

                                        Directory.CreateDirectory(strSpecialPath);
                                        strDir = strSpecialPath;
                                    }
                                    catch (Exception ex1)
                                    {
                                        WriteLog(DateTime.Now.ToString() + "___" + ex1.Message + "\n" + ex1.StackTrace + "\n______________________________________\n\n\n");
                                        string strPath1 = "";

                                        if (strFullPath.Contains("\\\\?\\"))
                                        {
                                            strFullPath = strFullPath.Replace("\\\\?\\", "");
                                            strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);
                                        }
                                        else
                                            strPath1 = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(strFullPath);

                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                        {
                                            if (strPath1.Contains(c))
                                                strPath1 = strPath1.Replace(c, '_');
                                        }
                                        Directory.CreateDirectory(strPath1);
                                        strDir = strPath1;
                                    }
                                }
                            }
                        }
                        else
                            strDir = strFullPath;
                    }
                }
                #endregion

                // Here the progress bar is reset only after the directory step, whereas
                // RecurseOutlook resets it before; the batch arithmetic below is the same.
                progressBar1.Invoke(new Action(() => progressBar1.Value = 0));
                iProcessing = 0;

                progressBar1.Invoke(new Action(() => progressBar1.Maximum = 0));
                progressBar1.Invoke(new Action(() => progressBar1.Maximum = iTotal));

                // Batches of 1000 as before: 1500 items give quotient 1 and remainder 500, so iFor
                // is 2 and the second batch runs j from 1001 to 1500.
                int quotient = iTotal / 1000;
                int remainder = iTotal % 1000;

                int startValue;
                int endValue;
                int iFor;

                if (quotient == 0)
                    iFor = 1;
                else if (remainder != 0)
                    iFor = quotient + 1;
                else
                    iFor = quotient;

                #region Extract Email Address from Outlook

                // Msgs.Count, not iTotal, gates both the item walk and the save below.
                if (Msgs.Count > 0)
                {
                    for (int kValue = 0; kValue < iFor; kValue++)
                    {
                        if (m_BoolStop)
                            break;

                        // Only the final batch is shortened to the remainder; earlier ones always
                        // span 1000 items.
                        if ((iFor - 1) == kValue)
                        {
                            if (remainder != 0)
                            {
                                startValue = (kValue * 1000) + 1;
                                endValue = startValue + remainder;
                            }
                            else
                            {
                                startValue = kValue * 1000 + 1;
                                endValue = startValue + 1000;
                            }
                        }
                        else
                        {
                            startValue = kValue * 1000 + 1;
                            endValue = startValue + 1000;
                        }

                        for (int j = startValue; j < endValue; j++)
                        {
                            if (m_BoolStop)
                                break;

                            RDOMail objmail;
                            progressBar1.Invoke(new Action(() => progressBar1.Value = j));
                            label1.Invoke(new Action(() => label1.Text = "Extracting item No.- " + j + " of " + iTotal));

                            // As in the attachment loop, a failure on one item is logged and
                            // shown, and then the loop goes on with the next item.
                            try
                            {
                                objmail = Msgs[j];
                                GetEmailAndAddOutlook(objmail);
                            }
                            catch (Exception ex)
                            {
                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                if (objTop != null)
                                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                            }
                        }
                    }

                    // The save runs after the batches even when m_BoolStop cut them short, so a
                    // partly read folder is still written. The method is chosen by m_SaveFormat:
                    // "outlook" calls save_email_addressescsv and any other value calls
                    // save_email_addresses.
                    if (ExtractEmailAddresses.m_BoolOmitStructure == true)
                    {
                        if (m_SaveFormat == "outlook")
                            save_email_addressescsv(strDir);
                        else
                            save_email_addresses(strDir);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // As in RecurseOutlook, an error here ends this folder's item work and save, but
                // the subfolder walk below still runs.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                if (objTop != null)
                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }

            #region Code for Recursing-Out the other folders

            if (sourceFolder != null)
            {
                try
                {
                    if (sourceFolder.Folders.Count > 0)
                    {
                        RDOFolders myFolders = sourceFolder.Folders;

                        // Each subfolder gets this folder's path plus its name without colons, and
                        // the same store ID.
                        for (int k = 1; k <= myFolders.Count; k++)
                        {
                            RDOFolder objSubFolder = myFolders[k];

                            if (m_BoolStop)
                                break;

                            string strPath1 = strPath + "\\" + objSubFolder.Name.Replace(":", "");
                            // Same restart as in RecurseOutlook when a subfolder reports the
                            // parent's own entry ID: log off, wait 5 seconds, log on, read the
                            // folder again and take index k anew.
                            if (objSubFolder.EntryID == id)
                            {
                                if ((MainFormCustom.m_NS != null) && (MainFormCustom.m_NS.LoggedOn))
                                    MainFormCustom.m_NS.Logoff();
                                System.Threading.Thread.Sleep(5000);
                                MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile);
                                sourceFolder = MainFormCustom.m_NS.GetStoreFromID(strStoreID).GetFolderFromID(id);
                                myFolders = sourceFolder.Folders;
                                objSubFolder = myFolders[k];
                            }

                            // With m_BoolOmitStructure set, each subfolder reached here clears its
                            // own address lists and saves into its own directory.
                            RecurseOutlookEmails(objSubFolder.EntryID, strPath1, strStoreID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // As above, an error here stops the walk of the remaining subfolders at this
                    // level only.
                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                    if (objTop != null)
                        objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message, "Mail Item Saver", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                }
            }

            #endregion
        }
        #endregion
    }
}
