/*
 * Gathers email addresses from chosen mail folders and files each under a category such as To, CC
 * or Contacts. A folder is read either from a PST or OST file through Aspose.Email or from an
 * Outlook profile through Redemption. Nodes of MainFormCustom.m_List with StateImageIndex 1 go to
 * ExtractRecursivePSTEmails or ExtractRecursiveOutlookEmails, and other nodes with a parent are
 * read here in batches of 1000. The EA collections and emailAddressesCounter are shared with
 * add_address_to_list and the save methods, and in per-folder mode they are emptied and saved once
 * per folder. The full, unexpired version also records each new store root ID, encrypted, in the
 * registry.
 */
using System;

namespace BelsaNor
{
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    /// <summary>
    /// Methods of the <see cref="MigrationLevel"/> Type.
    /// </summary>
    public partial class MigrationLevel : Form
    {
        /// <summary>
        /// Extracts Email Addresses.
        /// </summary>
        public void ExtractEmails()
        {
            // Collects addresses from every folder node in MainFormCustom.m_List and reports
            // progress on this form. It calls back to the UI thread through Invoke, so it can run
            // on a worker thread. The cancel flag m_BoolStop is checked per folder, per batch and per
            // item. Each address goes to add_address_to_list with a category label. Any exception
            // that escapes the per-item and per-store handlers is logged and shown once, and it
            // ends the whole run.
            try
            {
                // Every EA collection and emailAddressesCounter is emptied before the first
                // folder, so a second run on the same form starts with nothing from the previous
                // run. In combined mode, where m_BoolOmitStructure is false, nothing empties them
                // again during the run, so they keep growing across all folders. Nothing in this
                // method empties them at the end either, so they stay filled after it returns.
                EAJournal.Clear();
                EABCC.Clear();
                EACalendar.Clear();
                EACC.Clear();
                EATask.Clear();
                EAContact.Clear();
                EATo.Clear();
                EAFrom.Clear();
                EAMH.Clear();
                EAMB.Clear();
                emailAddressesCounter.Clear();
                // Control.Invoke runs the delegate on the thread that owns the control and blocks
                // until it has run, so each progress or label update is finished before the worker
                // goes on. Minimum is set once here. Only Maximum and Value change per folder
                // after this.
                progressBar1.Invoke(new Action(delegate ()
                {
                    this.progressBar1.Minimum = 0;
                }));
                // m_BoolStop is the cancel flag. It is reset here, and the loops only read it from now
                // on. Setting it to true stops the folder loop, the batch loop and the item loop
                // at their next check.
                m_BoolStop = false;

                // The order of m_List sets the order in which folders are read and, in per-folder
                // mode, the order in which their files are written. Each node's Tag is cast to
                // FolderIdGetSet below. A node whose Tag is another type throws
                // InvalidCastException, and the outer catch then ends the whole run.
                foreach (TreeNode TN in MainFormCustom.m_List)
                {
                    // In per-folder mode the collections are emptied again before every folder, so
                    // each saved file holds only that folder's addresses. This clearing happens
                    // before the cancel check, so on a cancelled run the collections are emptied
                    // once more before the loop ends. By then the earlier folders' files have
                    // already been written.
                    if (ExtractEmailAddresses.m_BoolOmitStructure == true)
                    {
                        // clear all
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
                    // A cancel set while a folder's items are being read first breaks the item and
                    // batch loops. That folder still reaches its save step, and this check then
                    // stops the run before the next folder starts.
                    if (m_BoolStop == true)
                    {
                        break;
                    }
                    // The label and its tooltip are set through two separate blocking Invoke
                    // calls. Both use TN.FullPath, so the same text is shown in both.
                    labelMigratingFolder.Invoke(new Action(delegate ()
                    {
                        this.labelMigratingFolder.Text = TN.FullPath;
                    }));
                    labelMigratingFolder.Invoke(new Action(delegate ()
                    {
                        toolTip1.SetToolTip(this.labelMigratingFolder, TN.FullPath);
                    }));
                    // Value is reset to 0 before Maximum is set to 0. A ProgressBar throws if
                    // Value is set outside Minimum to Maximum, so Value must be inside the range
                    // first. The folder's real Maximum is set later, once its item count is known.
                    progressBar1.Invoke(new Action(delegate ()
                    {
                        this.progressBar1.Value = 0;
                    }));

                    // iProcessing is reset at the start of every folder, together with the
                    // progress bar.
                    iProcessing = 0;

                    progressBar1.Invoke(new Action(delegate ()
                    {
                        this.progressBar1.Maximum = 0;
                    }));

                    // The Tag carries the folder's identity. Type selects the source: "ostpst"
                    // means a file read through Aspose, and anything else means Outlook through
                    // Redemption. Id is the folder ID, Path is the file path, StoreId is the
                    // Outlook store, and RootID is the key kept in m_UsedFiles.
                    FolderIdGetSet iMailPstFolderIdGetSet = (FolderIdGetSet)TN.Tag;

                    // This block runs only in the full, unexpired version, and only for a RootID
                    // that m_UsedFiles does not contain yet. So each root ID triggers at most one
                    // registry rewrite per session, however many of its folders are selected. Free
                    // and expired versions skip it and instead cap each folder at 10 items further
                    // down.
                    if (CForLaunchUp.m_bFreeVersion != true && CForLaunchUp.m_bExpiredVersion != true && CForLaunchUp.m_UsedFiles.Contains(iMailPstFolderIdGetSet.RootID) != true)
                    {
                        // OpenSubKey returns null when the key does not exist. In that case the
                        // same path is tried again under WOW6432Node, the 32-bit registry view on
                        // 64-bit Windows. The key is opened writable because SetValue is called on
                        // it below, and it must exist in one of the two places for that call to
                        // succeed.
                        Microsoft.Win32.RegistryKey Key123 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\KERNEL0C5A-974A-4F4S-973H-DBA90FDD993U", true);

                        if (Key123 == null)
                        {
                            Key123 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\KERNEL0C5A-974A-4F4S-973H-DBA90FDD993U", true);
                        }

                        // The current-user hive gets a second copy of the same value. Both keys
                        // are written with identical data at the end of this block.
                        Microsoft.Win32.RegistryKey RegistryCurrentUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\KERNELC6BA-753A-7W6S-543H-ECA90FDD854U", true);

                        // The new RootID is added before the string is built, so the value written
                        // below already includes it.
                        CForLaunchUp.m_UsedFiles.Add(iMailPstFolderIdGetSet.RootID);

                        // All used root IDs are joined with "_" in the order the collection
                        // enumerates them. The empty-string test keeps a leading underscore off
                        // the first one. For example, the IDs A, B and C give "A_B_C", and a
                        // single ID X gives just "X".
                        string vf = "";
                        foreach (string str in CForLaunchUp.m_UsedFiles)
                        {
                            if (vf == "")
                            {
                                vf = str;
                            }
                            else
                            {
                                vf = vf + "_" + str;
                            }
                        }

                        // The whole joined list is encrypted with AesOperation.Encrypt, using the
                        // values returned by funToIV and funToAESKEY. The result replaces value
                        // "v6" in both keys, so the stored value always covers every used ID and
                        // not only the newest one.
                        vf = AesOperation.Encrypt(vf, funToIV(), funToAESKEY());

                        Key123.SetValue("v6", vf);
                        RegistryCurrentUser.SetValue("v6", vf);
                    }

                    // A node with StateImageIndex 1 is handed to a recursive helper with its
                    // folder ID and either its file path or its store ID. Such a node skips the
                    // directory building, item reading and per-folder saving in the else branch
                    // below. Any other index reads only this folder's own items, not its
                    // subfolders.
                    if (TN.StateImageIndex == 1)
                    {
                        // String.Equals is an ordinal, case-sensitive comparison, so only the
                        // exact text "ostpst" selects the file-based helper. Every other Type,
                        // including other spellings, goes to the Outlook helper.
                        if (iMailPstFolderIdGetSet.Type.Equals("ostpst"))
                        {
                            ExtractRecursivePSTEmails(TN, iMailPstFolderIdGetSet.Id, iMailPstFolderIdGetSet.Path);
                        }
                        else
                        {
                            ExtractRecursiveOutlookEmails(TN, iMailPstFolderIdGetSet.Id, iMailPstFolderIdGetSet.StoreId);
                        }
                    }
                    else
                    {
                        // PN is null for a root node in the tree. The directory path below is
                        // still computed for such a node, but all reading and saving sit under the
                        // PN != null test, so a selected root node yields no addresses here.
                        TreeNode PN = TN.Parent;

                        // Generates Resulting Directory Path: Starts
                        string[] directoryName = (MainFormCustom.m_MainPath + "\\" + TN.FullPath.Replace(":", "")).Split('\\');

                        string result = "";
                        // Segments are trimmed and rejoined. A leading empty segment resets the
                        // result to "\", so a UNC root keeps its double slash. For example,
                        // "\\srv\out\Inbox" splits into "", "", "srv", "out", "Inbox". That gives
                        // "\", then "\", then "\\srv", and finally "\\srv\out\Inbox". An empty
                        // segment further on, as after a drive root "C:\", is kept, so the result
                        // still starts with m_MainPath as written.
                        foreach (string str in directoryName)
                        {
                            if (str == "" && (result == "" || result == "\\"))
                            {
                                result = "\\";
                            }
                            else if (result == "")
                            {
                                // Trim removes whitespace around each segment, so a folder named
                                // "Inbox " and one named "Inbox" map to the same directory.
                                result = str.Trim();
                            }
                            else
                            {
                                result = result + "\\" + str.Trim();
                            }

                        }

                        // The rebuilt path goes through funToMakeDirAcceptable. Its result is the
                        // base directory both source branches start from.
                        result = funToMakeDirAcceptable(result);

                        // Generates Resulting Directory Path: End

                        if (PN != null)
                        {
                            // Although it carries an m_ prefix, this is a local variable. It stays
                            // "" unless a directory below is found or created, and the save step
                            // at the end of the folder writes only when it is non-empty. So in
                            // combined mode, or when every creation attempt fails, nothing is
                            // saved for the folder.
                            string m_iExtractLocation = "";

                            if (iMailPstFolderIdGetSet.Type.Equals("ostpst"))
                            {
                                // personalStorage is declared outside the try so that the catch
                                // below can dispose a store that opened but then failed part way.
                                Aspose.Email.Storage.Pst.PersonalStorage personalStorage = null;
                                try
                                {
                                    // FromFile opens the PST or OST at Path anew for every folder
                                    // node. No open store is shared between folders, and each one
                                    // is disposed before the next folder starts.
                                    personalStorage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(iMailPstFolderIdGetSet.Path);
                                    Aspose.Email.Storage.Pst.FolderInfo folderInfo = null;
                                    // TryToGetFolderById reports the folder through its out
                                    // parameter. If no folder matches, folderInfo stays null, the
                                    // ContentCount read throws, and the store-level catch logs and
                                    // reports it. m_iExtractLocation is still "" at that point, so
                                    // the folder is then skipped without a file.
                                    personalStorage.TryToGetFolderById(iMailPstFolderIdGetSet.Id, out folderInfo);

                                    Aspose.Email.Storage.Pst.MessageInfoCollection iMessageCollection = null;

                                    // A folder with ContentCount 0 fetches nothing, which leaves
                                    // iMessageCollection null and iTotal 0. Free and expired
                                    // versions fetch only the first 10 items through
                                    // GetContents(0, 10), a start index and a count. For example,
                                    // 25 items give 10. A folder of exactly 10 takes the inner
                                    // else branch and fetches all 10, which is the same set.
                                    if (folderInfo.ContentCount > 0)
                                    {
                                        if (folderInfo.ContentCount > 10)
                                        {
                                            if (CForLaunchUp.m_bFreeVersion == true || CForLaunchUp.m_bExpiredVersion == true)
                                            {
                                                iMessageCollection = folderInfo.GetContents(0, 10);
                                            }
                                            else
                                            {
                                                iMessageCollection = folderInfo.GetContents();
                                            }
                                        }
                                        else
                                        {
                                            iMessageCollection = folderInfo.GetContents();
                                        }
                                    }

                                    // iTotal comes from the fetched collection and not from
                                    // ContentCount, so it already reflects the 10-item cap. Every
                                    // loop bound and progress value below is based on it.
                                    int iTotal = 0;
                                    if (iMessageCollection == null || iMessageCollection.Count == 0)
                                    {
                                        iTotal = 0;
                                    }
                                    else
                                    {
                                        iTotal = iMessageCollection.Count;
                                    }

                                    string iExtractLocation = "";
                                    iExtractLocation = result;

                                    // Directories are made only in per-folder mode. With
                                    // m_BoolEmptyFolder set, a folder with no items gets no
                                    // directory. Otherwise the directory is made even when the
                                    // folder is empty, and its location is still used by the save
                                    // step.
                                    if (ExtractEmailAddresses.m_BoolOmitStructure == true)
                                    {
                                        if (ExtractEmailAddresses.m_BoolEmptyFolder == true)
                                        {
                                            // Skipping Empty Folders
                                            if (iTotal > 0)
                                            {
                                                // Skipping Empty Folders
                                                // Skipping Empty Folders - and with items
                                                if (!System.IO.Directory.Exists(iExtractLocation))
                                                {
                                                    // The first attempt cleans the path before creating
                                                    // it. Each ".\" becomes "\" until none are left, and
                                                    // trailing dots are cut off. For example,
                                                    // "D:\Out\a..\Inbox." becomes "D:\Out\a.\Inbox." on
                                                    // the first pass, then "D:\Out\a\Inbox.", and
                                                    // finally "D:\Out\a\Inbox". Directory.Exists was
                                                    // tested on the path before this cleaning.
                                                    try
                                                    {
                                                        while (iExtractLocation.Contains(".\\"))
                                                        {
                                                            iExtractLocation = iExtractLocation.Replace(".\\", "\\");
                                                        }

                                                        iExtractLocation = iExtractLocation.TrimEnd(new char[] { '.' });

                                                        // Any character in Path.GetInvalidPathChars is
                                                        // replaced by "_". Directory.CreateDirectory creates
                                                        // every missing parent, so one call builds the whole
                                                        // chain under m_MainPath.
                                                        foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                        {
                                                            if (iExtractLocation.Contains(item))
                                                            {
                                                                iExtractLocation = iExtractLocation.Replace(item, '_');
                                                            }
                                                        }

                                                        System.IO.Directory.CreateDirectory(iExtractLocation);
                                                        m_iExtractLocation = iExtractLocation;
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                        // This branch is taken only on an exact match of the
                                                        // runtime's English exception text, so it depends on
                                                        // that wording and language. On a match the message
                                                        // is shown over objTop through its Invoke, and no
                                                        // retry is made. m_iExtractLocation keeps its
                                                        // earlier value, and when that is "" no file is
                                                        // written for this folder.
                                                        if (ex.Message.Equals("Illegal characters in path."))
                                                        {
                                                            if (objTop != null)
                                                            {
                                                                objTop.Invoke(new Action(delegate ()
                                                                {
                                                                    MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                                }));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The second attempt uses the extended-length form.
                                                            // The C# literal "\\\\?\\" is the four characters
                                                            // \\?\, which Windows uses to lift the usual path
                                                            // length limit. For example, "D:\Out\Inbox" becomes
                                                            // "\\?\D:\Out\Inbox". The Contains test avoids
                                                            // adding the prefix twice, and invalid characters
                                                            // are replaced again on the prefixed string.
                                                            try
                                                            {
                                                                string folder_name_v = "";
                                                                string longPathPrefix = "\\\\?\\";

                                                                if (iExtractLocation.Contains(longPathPrefix))
                                                                {
                                                                    folder_name_v = iExtractLocation;
                                                                }
                                                                else
                                                                {
                                                                    folder_name_v = longPathPrefix + iExtractLocation;
                                                                }

                                                                foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                                {
                                                                    if (folder_name_v.Contains(item))
                                                                    {
                                                                        folder_name_v = folder_name_v.Replace(item, '_');
                                                                    }
                                                                }

                                                                System.IO.Directory.CreateDirectory(folder_name_v);
                                                                m_iExtractLocation = folder_name_v;
                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                // The third attempt builds the UNC extended form,
                                                                // \\?\UNC\ followed by whatever
                                                                // GetNetworkPathForLongPath returns for the path.
                                                                // Any \\?\ already in iExtractLocation is removed
                                                                // first. If this CreateDirectory throws as well,
                                                                // nothing catches it here. In the file branch the
                                                                // store-level catch then takes over and the folder's
                                                                // items are skipped.
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");

                                                                string folder_name_v = "";
                                                                if (iExtractLocation.Contains("\\\\?\\"))
                                                                {
                                                                    iExtractLocation = iExtractLocation.Replace("\\\\?\\", "");
                                                                    folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                                }
                                                                else
                                                                {
                                                                    folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                                }

                                                                foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                                {
                                                                    if (folder_name_v.Contains(item))
                                                                    {
                                                                        folder_name_v = folder_name_v.Replace(item, '_');
                                                                    }
                                                                }
                                                                System.IO.Directory.CreateDirectory(folder_name_v);

                                                                m_iExtractLocation = folder_name_v;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    m_iExtractLocation = iExtractLocation;
                                                }

                                                // Skipping Empty Folders - and with items
                                                // Skipping Empty Folders
                                            }
                                        }
                                        else
                                        {
                                            // With Empty Folders
                                            // With Empty Folders - and with items
                                            if (!System.IO.Directory.Exists(iExtractLocation))
                                            {
                                                // This repeats the same three-step creation as the
                                                // empty-folder-skipping branch above, cleaning, then
                                                // the extended prefix, then the UNC form. The only
                                                // difference is that it runs whether or not the
                                                // folder has items.
                                                try
                                                {
                                                    while (iExtractLocation.Contains(".\\"))
                                                    {
                                                        iExtractLocation = iExtractLocation.Replace(".\\", "\\");
                                                    }

                                                    iExtractLocation = iExtractLocation.TrimEnd(new char[] { '.' });

                                                    foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                    {
                                                        if (iExtractLocation.Contains(item))
                                                        {
                                                            iExtractLocation = iExtractLocation.Replace(item, '_');
                                                        }
                                                    }

                                                    System.IO.Directory.CreateDirectory(iExtractLocation);
                                                    m_iExtractLocation = iExtractLocation;
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                                    if (ex.Message.Equals("Illegal characters in path."))
                                                    {
                                                        if (objTop != null)
                                                        {
                                                            objTop.Invoke(new Action(delegate ()
                                                            {
                                                                MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                            }));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            string folder_name_v = "";
                                                            string longPathPrefix = "\\\\?\\";

                                                            if (iExtractLocation.Contains(longPathPrefix))
                                                            {
                                                                folder_name_v = iExtractLocation;
                                                            }
                                                            else
                                                            {
                                                                folder_name_v = longPathPrefix + iExtractLocation;
                                                            }

                                                            foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                            {
                                                                if (folder_name_v.Contains(item))
                                                                {
                                                                    folder_name_v = folder_name_v.Replace(item, '_');
                                                                }
                                                            }

                                                            System.IO.Directory.CreateDirectory(folder_name_v);
                                                            m_iExtractLocation = folder_name_v;
                                                        }
                                                        catch (Exception e1)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");

                                                            string folder_name_v = "";
                                                            if (iExtractLocation.Contains("\\\\?\\"))
                                                            {
                                                                iExtractLocation = iExtractLocation.Replace("\\\\?\\", "");
                                                                folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                            }
                                                            else
                                                            {
                                                                folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                            }

                                                            foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                            {
                                                                if (folder_name_v.Contains(item))
                                                                {
                                                                    folder_name_v = folder_name_v.Replace(item, '_');
                                                                }
                                                            }
                                                            System.IO.Directory.CreateDirectory(folder_name_v);

                                                            m_iExtractLocation = folder_name_v;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                m_iExtractLocation = iExtractLocation;
                                            }
                                            // With Empty Folders - and with items
                                            // With Empty Folders
                                        }
                                    }

                                    // Maximum becomes the item count, or 0 for an empty folder.
                                    // Value was reset to 0 earlier in this folder, so this
                                    // assignment never leaves Value outside the range.
                                    progressBar1.Invoke(new Action(delegate ()
                                    {
                                        this.progressBar1.Maximum = iTotal;
                                    }));

                                    // Items are processed in batches of 1000 indexes. quotient is the
                                    // number of full batches, remainder is the remainder, and batchCount is
                                    // the batch count. For example, 2500 items gives quotient 2,
                                    // remainder 500 and batchCount 3. 2000 items gives batchCount 2. Any count
                                    // from 1 to 999 gives batchCount 1.
                                    int quotient = iTotal / 1000;
                                    int remainder = iTotal % 1000;
                                    int batchIndex = 0;
                                    int batchCount = 0;

                                    // When there is less than one full batch, the single batch
                                    // below covers only remainder items. For example, 7 items give
                                    // indexes 0 to 6.
                                    if (quotient == 0)
                                    {
                                        batchCount = 1;
                                    }
                                    else
                                    {
                                        if (remainder != 0)
                                        {
                                            batchCount = (quotient + 1);
                                        }
                                        else
                                        {
                                            batchCount = (quotient);
                                        }
                                    }

                                    // An empty folder skips the loop. The single batch would
                                    // otherwise be sized by remainder, which would be 0.
                                    if (iTotal > 0)
                                    {
                                        while (batchCount > batchIndex)
                                        {
                                            if (m_BoolStop == true)
                                            {
                                                break;
                                            }
                                            int startValue = 0;
                                            int endValue = 0;

                                            // Each batch covers the half-open index range from
                                            // startValue up to endValue. Only the last batch is
                                            // shortened to remainder. For example, with 2500 items
                                            // the ranges are 0 to 1000, 1000 to 2000 and 2000 to
                                            // 2500, which visits indexes 0 through 2499 once each.
                                            // With 2000 items the last batch is a full 1000,
                                            // ending at 2000.
                                            if (((batchCount - 1) == batchIndex))
                                            {
                                                if (remainder != 0)
                                                {
                                                    startValue = batchIndex * 1000;
                                                    endValue = startValue + remainder;
                                                }
                                                else
                                                {
                                                    startValue = batchIndex * 1000;
                                                    endValue = startValue + 1000;
                                                }
                                            }
                                            else
                                            {
                                                startValue = batchIndex * 1000;
                                                endValue = startValue + 1000;
                                            }

                                            for (int i = startValue; i < endValue; i++)
                                            {
                                                // Breaking here leaves only the for loop. batchIndex
                                                // is then advanced, and the while loop's own check
                                                // sees the same flag and stops too.
                                                if (m_BoolStop == true)
                                                {
                                                    break;
                                                }

                                                // Both the bar and the label show the zero-based
                                                // index. A folder of 3 items therefore shows
                                                // "Extracting item No.- 0 of 3" through "2 of 3",
                                                // and the bar never quite reaches Maximum inside the
                                                // loop.
                                                progressBar1.Invoke(new Action(delegate ()
                                                {
                                                    this.progressBar1.Value = (i);
                                                }));

                                                label1.Invoke(new Action(delegate ()
                                                {
                                                    this.label1.Text = "Extracting item No.- " + (i) + " of " + (iTotal);
                                                }));

                                                // The collection is indexed from 0, and i stays
                                                // below iTotal, which equals its Count.
                                                Aspose.Email.Storage.Pst.MessageInfo iMessageInfo = iMessageCollection[i];

                                                // The message class is matched with Contains, an
                                                // ordinal, case-sensitive substring test. That is
                                                // why "IPM.Note" and "IPM.NOTE" are both listed, and
                                                // why a class such as "IPM.Note.Custom" also counts
                                                // as a note. The branches are tried in order and the
                                                // first match wins. A class that matches none of
                                                // them, for example a meeting request class, adds no
                                                // addresses.
                                                string iMessageClass = iMessageInfo.MessageClass;

                                                // The item is extracted inside the per-item try, so an
                                                // item that fails to extract is handled by the per-item
                                                // catch and the loop goes on with the next item.
                                                Aspose.Email.Mapi.MapiMessage iMapiMessage = null;

                                                try
                                                {
                                                    iMapiMessage = personalStorage.ExtractMessage(iMessageInfo);

                                                    // 'execute these steps for IPM.Note, IPM.NOTE and IPM.Post
                                                    if (iMessageClass.Contains("IPM.Note") || iMessageClass.Contains("IPM.NOTE") || iMessageClass.Contains("IPM.Post"))
                                                    {
                                                        // ToMapiMessageItem returns a typed item, and each
                                                        // branch casts it to the type it expects. If the
                                                        // returned object is of another type, the cast
                                                        // throws. The per-item catch then logs it and shows
                                                        // it, because its message is not the stream-end
                                                        // text.
                                                        Aspose.Email.Mapi.MapiMessage iMapiMessageItem = (Aspose.Email.Mapi.MapiMessage)iMapiMessage.ToMapiMessageItem();

                                                        // Each category flag works on its own. With BCC, CC
                                                        // and To all enabled, the recipient table is walked
                                                        // three times, and each pass keeps only its own MAPI
                                                        // recipient type.
                                                        if (m_BoolBCC == true)
                                                        {
                                                            if (iMapiMessageItem.Recipients.Count > 0)
                                                            {
                                                                foreach (Aspose.Email.Mapi.MapiRecipient iRecipient in iMapiMessageItem.Recipients)
                                                                {
                                                                    Aspose.Email.Mapi.MapiRecipientType recipientType = iRecipient.RecipientType;

                                                                    if (recipientType.Equals(Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC))
                                                                    {
                                                                        string BCCAddress = iRecipient.EmailAddress;

                                                                        if (BCCAddress != null)
                                                                        {
                                                                            add_address_to_list(BCCAddress, "BCC");
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // Besides the recipient table, the display property
                                                            // for the same field is read and passed to
                                                            // add_address_to_list as one whole string, without
                                                            // splitting here. The null test treats a missing
                                                            // entry as nothing to add.
                                                            Aspose.Email.Mapi.MapiProperty iMapiProperty = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_DISPLAY_BCC_W];

                                                            if (iMapiProperty != null)
                                                            {
                                                                // _W properties hold UTF-16LE bytes, so they are
                                                                // decoded with Encoding.Unicode. A trailing NUL
                                                                // terminator is removed. For example, the bytes
                                                                // 61 00 62 00 00 00 become "ab\0", and then "ab".
                                                                string displayBCC = Encoding.Unicode.GetString(iMapiProperty.Data, 0, iMapiProperty.Data.Length).Replace("\0", "");
                                                                add_address_to_list(displayBCC, "BCC");
                                                            }
                                                        }

                                                        if (m_BoolCC == true)
                                                        {
                                                            if (iMapiMessageItem.Recipients.Count > 0)
                                                            {
                                                                foreach (Aspose.Email.Mapi.MapiRecipient iRecipient in iMapiMessageItem.Recipients)
                                                                {
                                                                    Aspose.Email.Mapi.MapiRecipientType recipientType = iRecipient.RecipientType;

                                                                    if (recipientType.Equals(Aspose.Email.Mapi.MapiRecipientType.MAPI_CC))
                                                                    {
                                                                        string CCAddress = iRecipient.EmailAddress;

                                                                        if (CCAddress != null)
                                                                        {
                                                                            add_address_to_list(CCAddress, "CC");
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // CC follows the BCC pattern: recipients of type
                                                            // MAPI_CC from the table, then the PR_DISPLAY_CC_W
                                                            // string as one value.
                                                            Aspose.Email.Mapi.MapiProperty iMapiProperty = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_DISPLAY_CC_W];

                                                            if (iMapiProperty != null)
                                                            {
                                                                string displayCC = Encoding.Unicode.GetString(iMapiProperty.Data, 0, iMapiProperty.Data.Length).Replace("\0", "");
                                                                add_address_to_list(displayCC, "CC");
                                                            }
                                                        }

                                                        if (m_BoolTo == true)
                                                        {
                                                            if (iMapiMessageItem.Recipients.Count > 0)
                                                            {
                                                                foreach (Aspose.Email.Mapi.MapiRecipient iRecipient in iMapiMessageItem.Recipients)
                                                                {
                                                                    Aspose.Email.Mapi.MapiRecipientType recipientType = iRecipient.RecipientType;

                                                                    if (recipientType.Equals(Aspose.Email.Mapi.MapiRecipientType.MAPI_TO))
                                                                    {
                                                                        string ToAddress = iRecipient.EmailAddress;

                                                                        if (ToAddress != null)
                                                                        {
                                                                            add_address_to_list(ToAddress, "To");
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // In To mode, four sources are sent with the label
                                                            // "To": recipients of type MAPI_TO, the display-to
                                                            // string, the received-representing address and the
                                                            // received-by address. The same address can
                                                            // therefore be passed more than once for one
                                                            // message.
                                                            Aspose.Email.Mapi.MapiProperty iMapiProperty = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_DISPLAY_TO_W];

                                                            if (iMapiProperty != null)
                                                            {
                                                                string iToEmailAddress = Encoding.Unicode.GetString(iMapiProperty.Data, 0, iMapiProperty.Data.Length).Replace("\0", "");
                                                                add_address_to_list(iToEmailAddress, "To");
                                                            }

                                                            Aspose.Email.Mapi.MapiProperty iReceivedRepresentingEmailAddressW = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS];

                                                            if (iReceivedRepresentingEmailAddressW != null)
                                                            {

                                                                // This property is the non-_W form and is decoded
                                                                // with Encoding.Default, the system's ANSI code
                                                                // page, one byte per character. For example, the
                                                                // bytes 61 62 00 give "ab\0" and then "ab". Decoding
                                                                // it as UTF-16 instead would pair the bytes into
                                                                // wrong characters.
                                                                string iReceivedRepresentingEmailAddressA = Encoding.Default.GetString(iReceivedRepresentingEmailAddressW.Data, 0, iReceivedRepresentingEmailAddressW.Data.Length).Replace("\0", "");
                                                                add_address_to_list(iReceivedRepresentingEmailAddressA, "To");
                                                            }

                                                            Aspose.Email.Mapi.MapiProperty iReceivedByEmailAddress = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_RECEIVED_BY_EMAIL_ADDRESS_W];

                                                            if (iReceivedByEmailAddress != null)
                                                            {
                                                                // The received-by address is a _W property, so it is
                                                                // decoded as UTF-16LE like the display strings.
                                                                string iToEmailAddress = Encoding.Unicode.GetString(iReceivedByEmailAddress.Data, 0, iReceivedByEmailAddress.Data.Length).Replace("\0", "");
                                                                add_address_to_list(iToEmailAddress, "To");
                                                            }
                                                        }

                                                        // In From mode, up to three values are sent for each
                                                        // message: the sender address, the sent-representing
                                                        // address and its SMTP form. Each is UTF-16 decoded
                                                        // with NULs removed, and any of them may repeat
                                                        // another.
                                                        if (m_BoolFrom == true)
                                                        {
                                                            Aspose.Email.Mapi.MapiProperty iMapiProperty = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS_W];

                                                            if (iMapiProperty != null)
                                                            {
                                                                string senderEmailAddress = Encoding.Unicode.GetString(iMapiProperty.Data, 0, iMapiProperty.Data.Length).Replace("\0", "");
                                                                add_address_to_list(senderEmailAddress, "From");
                                                            }

                                                            Aspose.Email.Mapi.MapiProperty iSentRepresentingEmailAddressW = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS_W];

                                                            if (iSentRepresentingEmailAddressW != null)
                                                            {

                                                                string iSentRepresentingEmailAddressA = Encoding.Unicode.GetString(iSentRepresentingEmailAddressW.Data, 0, iSentRepresentingEmailAddressW.Data.Length).Replace("\0", "");
                                                                add_address_to_list(iSentRepresentingEmailAddressA, "From");
                                                            }

                                                            Aspose.Email.Mapi.MapiProperty iSentRepresentingSmtpAddress = iMapiMessageItem.Properties[Aspose.Email.Mapi.MapiPropertyTag.PR_SENT_REPRESENTING_SMTP_ADDRESS_W];

                                                            if (iSentRepresentingSmtpAddress != null)
                                                            {
                                                                string emailAddress = Encoding.Unicode.GetString(iSentRepresentingSmtpAddress.Data, 0, iSentRepresentingSmtpAddress.Data.Length).Replace("\0", "");
                                                                add_address_to_list(emailAddress, "From");
                                                            }
                                                        }

                                                        if (m_BoolBody == true)
                                                        {
                                                            // Only the Body property is scanned. A null or empty
                                                            // body is skipped before the regex runs.
                                                            string messageBody = iMapiMessageItem.Body;

                                                            if (messageBody != null && messageBody != "")
                                                            {
                                                                string pattern = @"\b[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}\b";

                                                                foreach (Match match in Regex.Matches(messageBody, pattern))
                                                                {
                                                                    add_address_to_list(match.Value, "Message Body");
                                                                }
                                                            }
                                                        }

                                                    }
                                                    // 'execute these steps for IPM.Contact
                                                    else if (iMessageClass.Contains("IPM.Contact"))
                                                    {
                                                        // A contact has three email slots, and each one is
                                                        // read in its own try. If reading one slot throws,
                                                        // for example when that slot is null, the error is
                                                        // logged and the other slots are still read.
                                                        if (m_BoolContact == true)
                                                        {
                                                            Aspose.Email.Mapi.MapiContact iMapiContact = (Aspose.Email.Mapi.MapiContact)iMapiMessage.ToMapiMessageItem();

                                                            try
                                                            {

                                                                string iEmailAddress = iMapiContact.ElectronicAddresses.Email1.EmailAddress;

                                                                if (iEmailAddress != null)
                                                                {
                                                                    add_address_to_list(iEmailAddress, "Contacts");
                                                                }
                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }

                                                            try
                                                            {
                                                                string iEmailAddress = iMapiContact.ElectronicAddresses.Email2.EmailAddress;

                                                                if (iEmailAddress != null)
                                                                {
                                                                    add_address_to_list(iEmailAddress, "Contacts");
                                                                }
                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }

                                                            try
                                                            {
                                                                string iEmailAddress = iMapiContact.ElectronicAddresses.Email3.EmailAddress;

                                                                if (iEmailAddress != null)
                                                                {
                                                                    add_address_to_list(iEmailAddress, "Contacts");
                                                                }
                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }
                                                        }
                                                    }
                                                    // 'execute these steps for IPM.DistList (contacts)
                                                    else if (iMessageClass.Contains("IPM.DistList"))
                                                    {
                                                        if (m_BoolContact == true)
                                                        {
                                                            // Each member of a distribution list that has an
                                                            // address is added under "Contacts". One try covers
                                                            // the whole list, so a failure part way leaves out
                                                            // the remaining members and is only logged.
                                                            Aspose.Email.Mapi.MapiDistributionList iMapiDistributionList = (Aspose.Email.Mapi.MapiDistributionList)iMapiMessage.ToMapiMessageItem();

                                                            try
                                                            {

                                                                if (iMapiDistributionList.Members.Count > 0)
                                                                {
                                                                    foreach (Aspose.Email.Mapi.MapiDistributionListMember iMapiDistributionListMember in iMapiDistributionList.Members)
                                                                    {
                                                                        if (iMapiDistributionListMember.EmailAddress != null)
                                                                        {
                                                                            add_address_to_list(iMapiDistributionListMember.EmailAddress, "Contacts");
                                                                        }
                                                                    }
                                                                }

                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }
                                                        }
                                                    }
                                                    // 'execute these steps for IPM.Task
                                                    else if (iMessageClass.Contains("IPM.Task"))
                                                    {
                                                        if (m_BoolTask == true)
                                                        {
                                                            // For tasks, attendees from Users and entries from
                                                            // Recipients are read in separate tries, both
                                                            // labelled "Tasks". A failure in one list does not
                                                            // stop the other.
                                                            Aspose.Email.Mapi.MapiTask iMapiTask = (Aspose.Email.Mapi.MapiTask)iMapiMessage.ToMapiMessageItem();

                                                            try
                                                            {

                                                                foreach (Aspose.Email.Mapi.MapiRecipient iMapiRecipient in iMapiTask.Users.Attendees)
                                                                {
                                                                    if (iMapiRecipient.EmailAddress != null)
                                                                    {
                                                                        add_address_to_list(iMapiRecipient.EmailAddress, "Tasks");
                                                                    }
                                                                }

                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }

                                                            try
                                                            {

                                                                foreach (Aspose.Email.Mapi.MapiRecipient iMapiRecipient in iMapiTask.Recipients)
                                                                {
                                                                    if (iMapiRecipient.EmailAddress != null)
                                                                    {
                                                                        add_address_to_list(iMapiRecipient.EmailAddress, "Tasks");
                                                                    }
                                                                }

                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }
                                                        }
                                                    }
                                                    // 'execute these steps for IPM.Appointment (calendar)
                                                    else if (iMessageClass.Contains("IPM.Appointment"))
                                                    {
                                                        if (m_BoolCalendar == true)
                                                        {
                                                            // For appointments, three sources are read in
                                                            // separate tries: the organizer, the recipient table
                                                            // and the appointment attendees. A single attendee
                                                            // can appear in more than one of them. organizer
                                                            // starts as "" so that an appointment without an
                                                            // organizer is skipped by the test below.
                                                            Aspose.Email.Mapi.MapiCalendar iMapiCalendar = (Aspose.Email.Mapi.MapiCalendar)iMapiMessage.ToMapiMessageItem();

                                                            //collect the organizer
                                                            string organizer = "";
                                                            try
                                                            {
                                                                if (iMapiCalendar.Organizer != null)
                                                                {
                                                                    organizer = iMapiCalendar.Organizer.EmailAddress;
                                                                }

                                                                if (organizer != "")
                                                                {
                                                                    add_address_to_list(organizer, "Calendar");
                                                                }
                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }

                                                            try
                                                            {


                                                                foreach (Aspose.Email.Mapi.MapiRecipient iMapiRecipient in iMapiCalendar.Recipients)
                                                                {
                                                                    if (iMapiRecipient.EmailAddress != null)
                                                                    {
                                                                        add_address_to_list(iMapiRecipient.EmailAddress, "Calendar");
                                                                    }
                                                                }

                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }

                                                            try
                                                            {

                                                                foreach (Aspose.Email.Mapi.MapiRecipient iMapiRecipient in iMapiCalendar.Attendees.AppointmentRecipients)
                                                                {
                                                                    if (iMapiRecipient.EmailAddress != null)
                                                                    {
                                                                        add_address_to_list(iMapiRecipient.EmailAddress, "Calendar");
                                                                    }
                                                                }

                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }
                                                        }
                                                    }
                                                    // 'execute these steps for IPM.Activity (Journal)
                                                    else if (iMessageClass.Contains("IPM.Activity"))
                                                    {
                                                        if (m_BoolJournal == true)
                                                        {
                                                            // In journal items, only recipients of type MAPI_BCC
                                                            // are taken, and they are labelled "Journal".
                                                            Aspose.Email.Mapi.MapiJournal iMapiJournal = (Aspose.Email.Mapi.MapiJournal)iMapiMessage.ToMapiMessageItem();

                                                            try
                                                            {

                                                                if (iMapiJournal.Recipients.Count > 0)
                                                                {
                                                                    foreach (Aspose.Email.Mapi.MapiRecipient iRecipient in iMapiJournal.Recipients)
                                                                    {
                                                                        Aspose.Email.Mapi.MapiRecipientType recipientType = iRecipient.RecipientType;

                                                                        if (recipientType.Equals(Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC))
                                                                        {
                                                                            string BCCAddress = iRecipient.EmailAddress;

                                                                            if (BCCAddress != null)
                                                                            {
                                                                                add_address_to_list(BCCAddress, "Journal");
                                                                            }
                                                                        }
                                                                    }
                                                                }

                                                            }
                                                            catch (Exception e1)
                                                            {
                                                                WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A stream-end error is written to the log with the
                                                    // item's message ID and subject, without a timestamp
                                                    // or stack trace. If ExtractMessage itself threw,
                                                    // iMapiMessage is still null and both fields are
                                                    // logged empty. Any other error is logged in full
                                                    // and shown through TopMostMessageBox. In both cases
                                                    // the loop then goes on with the next item.
                                                    if (ex.Message == "Unable to read beyond the end of the stream.")
                                                    {
                                                        string iSubject = "";
                                                        string iInternetMessageId = "";

                                                        if (iMapiMessage != null && iMapiMessage.InternetMessageId != null)
                                                        {
                                                            iInternetMessageId = iMapiMessage.InternetMessageId;
                                                        }

                                                        if (iMapiMessage != null && iMapiMessage.Subject != null)
                                                        {
                                                            iSubject = iMapiMessage.Subject;
                                                        }

                                                        WriteLog("Unable to access item with ID: " + iInternetMessageId + " and Subject as: " + iSubject);
                                                    }
                                                    else
                                                    {
                                                        WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                        TopMostMessageBox.Show(ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                    }
                                                }


                                            }

                                            // batchIndex is the batch index, and it only moves to the
                                            // next batch once the current range has been processed
                                            // or cancelled.
                                            batchIndex++;
                                        }


                                    }

                                    // The store is released when the folder finishes, or in the
                                    // catch below.
                                    personalStorage.Dispose();
                                    personalStorage = null;
                                }

                                catch (Exception ex)
                                {
                                    // This catch covers opening the store, finding the folder,
                                    // creating directories on the last fallback and the item
                                    // loop's own control flow. It logs the error and disposes the
                                    // store if it was opened. It does not rethrow, so the method
                                    // goes on to the save step and then to the next folder.
                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                    if (personalStorage != null)
                                    {
                                        personalStorage.Dispose();
                                    }

                                    // A stream-end error here is only logged. Any other message is
                                    // shown over objTop, and nothing is shown when objTop is null.
                                    if (ex.Message != "Unable to read beyond the end of the stream.")
                                    {
                                        if (objTop != null)
                                        {
                                            objTop.Invoke(new Action(delegate ()
                                            {
                                                MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            }));
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // The Redemption session is logged off, if it is logged on, and
                                // then logged on again with m_ChosenProfile for every folder.
                                // Type.Missing fills Logon's other optional COM parameters. The
                                // null test guards only Logoff, so m_NS must already exist before
                                // Logon is called.
                                if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                                {
                                    MainFormCustom.m_NS.Logoff();
                                }
                                MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                // GetStoreFromID and GetFolderFromID take the store and folder
                                // entry IDs from the node's Tag. The folder is expected to
                                // resolve, because iRDOItems.Count below is read without a null
                                // check and a failure there ends the whole run through the outer
                                // catch.
                                Redemption.RDOFolder iRDOFolder = MainFormCustom.m_NS.GetStoreFromID(iMailPstFolderIdGetSet.StoreId).GetFolderFromID(iMailPstFolderIdGetSet.Id);

                                Redemption.RDOItems iRDOItems = null;

                                if (iRDOFolder != null)
                                {
                                    iRDOItems = iRDOFolder.Items;
                                }

                                Redemption.RDOMail iRDOMail;

                                int iTotal = iRDOItems.Count;

                                // Free and expired versions cap the count at 10, the same limit as
                                // the file branch. The inner else branch assigns the count that
                                // iTotal already holds.
                                if (CForLaunchUp.m_bFreeVersion == true || CForLaunchUp.m_bExpiredVersion == true)
                                {
                                    if (iTotal > 10)
                                    {
                                        iTotal = 10;
                                    }
                                    else
                                    {
                                        iTotal = iRDOItems.Count;
                                    }
                                }

                                string iExtractLocation = "";
                                iExtractLocation = result;

                                // Directory handling here is the same as in the file branch, and
                                // it is based on the capped iTotal. m_BoolEmptyFolder skips
                                // folders with no items. Otherwise a missing directory is made
                                // with the same clean-up, \\?\ and \\?\UNC\ attempts.
                                if (ExtractEmailAddresses.m_BoolOmitStructure == true)
                                {
                                    if (ExtractEmailAddresses.m_BoolEmptyFolder == true)
                                    {
                                        // Skipping Empty Folders
                                        if (iTotal > 0)
                                        {
                                            // Skipping Empty Folders
                                            // Skipping Empty Folders - and with items
                                            if (!System.IO.Directory.Exists(iExtractLocation))
                                            {
                                                // The first attempt cleans ".\" runs and trailing
                                                // dots, replaces invalid path characters with "_",
                                                // and creates the whole chain of directories.
                                                try
                                                {
                                                    while (iExtractLocation.Contains(".\\"))
                                                    {
                                                        iExtractLocation = iExtractLocation.Replace(".\\", "\\");
                                                    }

                                                    iExtractLocation = iExtractLocation.TrimEnd(new char[] { '.' });

                                                    foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                    {
                                                        if (iExtractLocation.Contains(item))
                                                        {
                                                            iExtractLocation = iExtractLocation.Replace(item, '_');
                                                        }
                                                    }

                                                    System.IO.Directory.CreateDirectory(iExtractLocation);
                                                    m_iExtractLocation = iExtractLocation;
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                                    // On the exact "Illegal characters in path." text,
                                                    // the message is shown and nothing is retried. Any
                                                    // other failure moves on to the extended-length
                                                    // attempt in the else branch.
                                                    if (ex.Message.Equals("Illegal characters in path."))
                                                    {
                                                        if (objTop != null)
                                                        {
                                                            objTop.Invoke(new Action(delegate ()
                                                            {
                                                                MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                            }));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The second attempt prefixes \\?\ unless the path
                                                        // already has it, then tries again.
                                                        try
                                                        {
                                                            string folder_name_v = "";
                                                            string longPathPrefix = "\\\\?\\";

                                                            if (iExtractLocation.Contains(longPathPrefix))
                                                            {
                                                                folder_name_v = iExtractLocation;
                                                            }
                                                            else
                                                            {
                                                                folder_name_v = longPathPrefix + iExtractLocation;
                                                            }

                                                            foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                            {
                                                                if (folder_name_v.Contains(item))
                                                                {
                                                                    folder_name_v = folder_name_v.Replace(item, '_');
                                                                }
                                                            }

                                                            System.IO.Directory.CreateDirectory(folder_name_v);
                                                            m_iExtractLocation = folder_name_v;
                                                        }
                                                        catch (Exception e1)
                                                        {
                                                            // The third attempt uses the \\?\UNC\ form built
                                                            // from GetNetworkPathForLongPath. Unlike in the file
                                                            // branch, an exception from this CreateDirectory
                                                            // reaches the method's outer catch and ends the run.
                                                            WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");

                                                            string folder_name_v = "";
                                                            if (iExtractLocation.Contains("\\\\?\\"))
                                                            {
                                                                iExtractLocation = iExtractLocation.Replace("\\\\?\\", "");
                                                                folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                            }
                                                            else
                                                            {
                                                                folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                            }

                                                            foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                            {
                                                                if (folder_name_v.Contains(item))
                                                                {
                                                                    folder_name_v = folder_name_v.Replace(item, '_');
                                                                }
                                                            }
                                                            System.IO.Directory.CreateDirectory(folder_name_v);

                                                            m_iExtractLocation = folder_name_v;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                m_iExtractLocation = iExtractLocation;
                                            }
                                            // Skipping Empty Folders - and with items
                                            // Skipping Empty Folders
                                        }
                                    }
                                    else
                                    {
                                        // With Empty Folders
                                        // With Empty Folders - and with items
                                        if (!System.IO.Directory.Exists(iExtractLocation))
                                        {
                                            // This is the same three-step creation, used when
                                            // empty folders are kept and the directory does not
                                            // exist yet.
                                            try
                                            {
                                                while (iExtractLocation.Contains(".\\"))
                                                {
                                                    iExtractLocation = iExtractLocation.Replace(".\\", "\\");
                                                }

                                                iExtractLocation = iExtractLocation.TrimEnd(new char[] { '.' });

                                                foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                {
                                                    if (iExtractLocation.Contains(item))
                                                    {
                                                        iExtractLocation = iExtractLocation.Replace(item, '_');
                                                    }
                                                }

                                                System.IO.Directory.CreateDirectory(iExtractLocation);
                                                m_iExtractLocation = iExtractLocation;
                                            }
                                            catch (Exception ex)
                                            {
                                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                if (ex.Message.Equals("Illegal characters in path."))
                                                {
                                                    if (objTop != null)
                                                    {
                                                        objTop.Invoke(new Action(delegate ()
                                                        {
                                                            MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                        }));
                                                    }
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        string folder_name_v = "";
                                                        string longPathPrefix = "\\\\?\\";

                                                        if (iExtractLocation.Contains(longPathPrefix))
                                                        {
                                                            folder_name_v = iExtractLocation;
                                                        }
                                                        else
                                                        {
                                                            folder_name_v = longPathPrefix + iExtractLocation;
                                                        }

                                                        foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                        {
                                                            if (folder_name_v.Contains(item))
                                                            {
                                                                folder_name_v = folder_name_v.Replace(item, '_');
                                                            }
                                                        }

                                                        System.IO.Directory.CreateDirectory(folder_name_v);
                                                        m_iExtractLocation = folder_name_v;
                                                    }
                                                    catch (Exception e1)
                                                    {
                                                        WriteLog(DateTime.Now.ToString() + "___" + e1.Message + "\n" + e1.StackTrace + "\n______________________________________\n\n\n");
                                                        string folder_name_v = "";
                                                        if (iExtractLocation.Contains("\\\\?\\"))
                                                        {
                                                            iExtractLocation = iExtractLocation.Replace("\\\\?\\", "");
                                                            folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                        }
                                                        else
                                                        {
                                                            folder_name_v = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(iExtractLocation);
                                                        }

                                                        foreach (char item in System.IO.Path.GetInvalidPathChars())
                                                        {
                                                            if (folder_name_v.Contains(item))
                                                            {
                                                                folder_name_v = folder_name_v.Replace(item, '_');
                                                            }
                                                        }
                                                        System.IO.Directory.CreateDirectory(folder_name_v);

                                                        m_iExtractLocation = folder_name_v;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            m_iExtractLocation = iExtractLocation;
                                        }
                                        // With Empty Folders - and with items
                                        // With Empty Folders
                                    }
                                }


                                // The guard uses the uncapped Count, while the batches below use
                                // the capped iTotal. Under the 10-item cap, a folder of 500 items
                                // still enters this block but reads items 1 to 10.
                                if (iRDOItems.Count > 0)
                                {
                                    progressBar1.Invoke(new Action(delegate ()
                                    {
                                        this.progressBar1.Maximum = iTotal;
                                    }));

                                    // The batch arithmetic matches the file branch. For example,
                                    // 2500 items give quotient 2, remainder 500 and 3 batches.
                                    int quotient = iTotal / 1000;
                                    int remainder = iTotal % 1000;
                                    int batchIndex = 0;
                                    int batchCount = 0;

                                    if (quotient == 0)
                                    {
                                        batchCount = 1;
                                    }
                                    else
                                    {
                                        if (remainder != 0)
                                        {
                                            batchCount = (quotient + 1);
                                        }
                                        else
                                        {
                                            batchCount = (quotient);
                                        }
                                    }

                                    while (batchCount > batchIndex)
                                    {
                                        if (m_BoolStop == true)
                                        {
                                            break;
                                        }
                                        int startValue = 0;
                                        int endValue = 0;

                                        // Redemption item collections are indexed from 1, so each
                                        // range is moved up by one. For example, 2500 items give 1
                                        // to 1001, 1001 to 2001 and 2001 to 2501 as half-open
                                        // ranges, which visits items 1 through 2500. The last
                                        // index equals iTotal, which is also the bar's Maximum, so
                                        // Value stays in range.
                                        if (((batchCount - 1) == batchIndex))
                                        {
                                            if (remainder != 0)
                                            {
                                                startValue = batchIndex * 1000 + 1;
                                                endValue = startValue + remainder;
                                            }
                                            else
                                            {
                                                startValue = batchIndex * 1000 + 1;
                                                endValue = startValue + 1000;
                                            }
                                        }
                                        else
                                        {
                                            startValue = batchIndex * 1000 + 1;
                                            endValue = startValue + 1000;
                                        }

                                        for (int i1 = startValue; i1 < endValue; i1++)
                                        {
                                            if (m_BoolStop == true)
                                            {
                                                break;
                                            }
                                            // Unlike the file branch, the bar and label show
                                            // one-based numbers, from 1 up to iTotal.
                                            progressBar1.Invoke(new Action(delegate ()
                                            {
                                                this.progressBar1.Value = (i1);
                                            }));

                                            label1.Invoke(new Action(delegate ()
                                            {
                                                this.label1.Text = "Extracting item No.- " + (i1) + " of " + (iTotal);
                                            }));

                                            // Reading the item's addresses has no per-item try
                                            // here. An exception that escapes
                                            // GetEmailAndAddOutlook therefore reaches the outer
                                            // catch and ends the whole run, rather than skipping
                                            // just that item.
                                            iRDOMail = iRDOItems[i1];

                                            // All reading of this item's addresses is done inside
                                            // GetEmailAndAddOutlook.
                                            GetEmailAndAddOutlook(
                                              iRDOMail);
                                        }

                                        batchIndex++;
                                    }

                                }

                                // The session is logged off after every Outlook folder, so the
                                // next Outlook folder logs on again from scratch.
                                if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                                {
                                    MainFormCustom.m_NS.Logoff();
                                }
                            }

                            // The lists are written only in per-folder mode, to the directory set
                            // for this folder above. A folder that got none, such as an empty one
                            // skipped by the empty-folder option, writes no file.
                            // "outlook" selects the contact-import CSV writer.
                            if (ExtractEmailAddresses.m_BoolOmitStructure == true && m_iExtractLocation != "")
                            {
                                // m_SaveFormat is compared as exact, case-sensitive text. Only
                                // "outlook" picks save_email_addressescsv, and every other value
                                // picks save_email_addresses. When a run is cancelled part way
                                // through a folder, this step still runs, so that folder's file
                                // holds the addresses gathered before the cancel.
                                if (m_SaveFormat == "outlook")
                                {
                                    save_email_addressescsv(m_iExtractLocation);
                                }
                                else
                                {
                                    save_email_addresses(m_iExtractLocation);
                                }
                            }
                        }
                    }
                }

                // The final status depends only on the cancel flag. Folders that failed and were
                // logged still end as "Extraction Completed." when the run was not cancelled.
                if (m_BoolStop == true)
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        this.label1.Text = "Data extraction terminated by the user.";
                    }));
                    button1.Invoke(new Action(delegate ()
                    {
                        button1.Text = "Done";
                    }));

                    // A Maximum of 0, left by an empty or unread last folder, is raised to 1
                    // before Value is set to it, so the bar always ends full. Maximum is raised
                    // first because Value cannot be moved above it.
                    if (this.progressBar1.Maximum == 0)
                    {
                        progressBar1.Invoke(new Action(delegate ()
                        {
                            this.progressBar1.Maximum = 1;
                        }));

                        progressBar1.Invoke(new Action(delegate ()
                        {
                            this.progressBar1.Value = this.progressBar1.Maximum;
                        }));
                    }
                    else
                    {
                        progressBar1.Invoke(new Action(delegate ()
                        {
                            this.progressBar1.Value = this.progressBar1.Maximum;
                        }));
                    }


                }
                else
                {
                    label1.Invoke(new Action(delegate ()
                    {
                        this.label1.Text = "Extraction Completed.";
                    }));
                    button1.Invoke(new Action(delegate ()
                    {
                        button1.Text = "Done";
                    }));

                    if (this.progressBar1.Maximum == 0)
                    {
                        progressBar1.Invoke(new Action(delegate ()
                        {
                            this.progressBar1.Maximum = 1;
                        }));

                        progressBar1.Invoke(new Action(delegate ()
                        {
                            this.progressBar1.Value = this.progressBar1.Maximum;
                        }));
                    }
                    else
                    {
                        progressBar1.Invoke(new Action(delegate ()
                        {
                            this.progressBar1.Value = this.progressBar1.Maximum;
                        }));
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception that reaches here skips the final status block, so the label and
                // button keep the text they had when the error happened.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                {
                    objTop.Invoke(new Action(delegate ()
                    {
                        MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }));
                }
            }
        }
    }
}
