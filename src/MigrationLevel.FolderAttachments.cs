/*
 * Copies the attachments of messages in the folder nodes listed in MainFormCustom.m_List into a
 * directory tree under MainFormCustom.m_MainPath that follows each node's FullPath. Nodes whose
 * StateImageIndex is 1 are passed whole to ExtractRecursivePST or ExtractRecursiveOutlook. Other
 * non-root nodes are handled here, either by opening a PST/OST file with Aspose PersonalStorage or
 * by logging on to a mail profile through the Redemption session in MainFormCustom.m_NS. Items are
 * walked in batches of 1000, and progress and status reach the form's controls only through
 * Invoke, so the work can run on a thread other than the UI thread. The shared m_BoolStop flag
 * ends the run early, the m_PS field holds the open PST for the current folder, and static flags
 * on ExtractAttachments and CForLaunchUp decide which attachments are written, whether empty
 * folders get directories, and whether a folder's item count is capped at 10.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting;
using Microsoft.Win32;




using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

using Exception = System.Exception;

namespace BelsaNor
{
    public partial class MigrationLevel : Form
    {
        /// <summary>
        /// Produces no return value. Its results are directories and attachment files on disk, text
        /// on label1, labelMigratingFolder and button1, the progress bar, and entries written
        /// through WriteLog. Failures are caught at several levels: a single attachment or mail
        /// item, a whole PST folder, and the entire run.
        /// </summary>
        public void ExtractFolderAttachments()
        {

            // The outer try catches anything the per-folder handlers let through, such as a failed
            // Outlook logon or a failed directory creation in the Outlook branch. The run then
            // stops, and the final "Done" status below is never set.
            try
            {


   

                // The Minimum is set once for the whole run, while Value and Maximum are reset for
                // each folder. Every control access goes through Invoke because the controls
                // belong to the UI thread. Invoke is synchronous, so each change is on screen
                // before the next step runs.
                progressBar1.Invoke(new Action(() => { progressBar1.Minimum = 0; }));
                // m_BoolStop is the stop flag. It is cleared before the loop and checked at every
                // folder, batch and item, so a stop takes effect at the next item.
                m_BoolStop = false;

                // Each node's Tag must hold a FolderIdGetSet. If the cast below fails, the outer
                // catch ends the whole run, not only this node.
                foreach (TreeNode tr in MainFormCustom.m_List)
                {
                    // This is the check made at each folder. Nodes not yet reached are skipped,
                    // and the summary at the end reports that the run was ended by the user.
                    if (m_BoolStop)
                    {
                        break;
                    }
                    // The label and its tooltip both receive the node's full tree path, so the
                    // user can see which folder is being read.
                    labelMigratingFolder.Invoke(new Action(() => { labelMigratingFolder.Text = tr.FullPath; }));
                    labelMigratingFolder.Invoke(new Action(() => { toolTip1.SetToolTip(labelMigratingFolder, tr.FullPath); }));
                    // Value is set to 0 before Maximum drops to 0. The bar stays empty until this
                    // folder's item count is known and Maximum is raised again.
                    progressBar1.Invoke(new Action(() => { progressBar1.Value = 0; }));


                    // iProcessing is reset for each folder but is not read anywhere in this
                    // method.
                    iProcessing = 0;

                    progressBar1.Invoke(new Action(() => { progressBar1.Maximum = 0; }));



          


                    // The tag supplies the folder Id, the RootID used for the usage record below,
                    // the Type that picks the PST or Outlook path, and the file Path or StoreId of
                    // its store.
                    FolderIdGetSet m = (FolderIdGetSet)tr.Tag;
                    // Only builds that are neither free nor expired keep the usage record. Each
                    // RootID is added once, and only the first time a folder from that root is
                    // seen.
                    if (!CForLaunchUp.m_bFreeVersion && !CForLaunchUp.m_bExpiredVersion)
                    {
                        // The Contains check keeps duplicates out of m_UsedFiles. The registry
                        // values are therefore rewritten only when a new root appears, not once
                        // for every folder.
                        if (!CForLaunchUp.m_UsedFiles.Contains(m.RootID))
                        {
                            // The key is opened with write access. If the first path does not
                            // exist, the WOW6432Node form of the same path under
                            // HKEY_LOCAL_MACHINE is tried next.
                            RegistryKey rg32 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\KERNEL0C5A-974A-4F4S-973H-DBA90FDD993U", true);
                            if (rg32 == null)
                            {
                                rg32 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\KERNEL0C5A-974A-4F4S-973H-DBA90FDD993U", true);
                            }
                          

                           



                            // A second copy of the same value goes under HKEY_CURRENT_USER, also
                            // opened for writing.
                            RegistryKey rg64 = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\KERNELC6BA-753A-7W6S-543H-ECA90FDD854U", true);

                            CForLaunchUp.m_UsedFiles.Add(m.RootID);
                            // All recorded IDs are joined with underscores in list order. For
                            // example, IDs A, B and C become "A_B_C", and a single ID is written
                            // unchanged with no separator.
                            string m_S = "";
                            foreach (string s in CForLaunchUp.m_UsedFiles)
                            {
                                if (m_S == "")
                                {
                                    m_S = s;
                                }
                                else
                                {
                                    m_S = m_S + "_" + s;
                                }
                            }

                            // The joined list is encrypted with the IV and key returned by funToIV
                            // and funToAESKEY before it is stored. The plain list is never
                            // written.
                            m_S = AesOperation.Encrypt(m_S, funToIV(), funToAESKEY());

                            // The same encrypted string is stored under the value name "v6" in
                            // both keys, replacing whatever was there before.
                            rg32.SetValue("v6", m_S);

                            rg64.SetValue("v6", m_S);

                        }
                    }
                    // A node with StateImageIndex 1 is handed over together with its identifiers,
                    // and the recursive methods handle its folders. Any other state is handled
                    // here for this one folder only.
                    if (tr.StateImageIndex == 1)
                    {
                        // Type "ostpst" marks a file-based store that is opened from m.Path. Every
                        // other type is reached through the Redemption session by m.StoreId.
                        if (m.Type.Equals("ostpst"))
                        {
                            ExtractRecursivePST(tr, m.Id, m.Path);
                        }
                        else
                        {
                            ExtractRecursiveOutlook(tr, m.Id, m.StoreId);
                        }
                    }
                    else
                    {
                        // A root node (Parent null) that is not in state 1 is skipped. Only child
                        // folders are extracted one at a time here.
                        if (tr.Parent != null)
                        {
                            if (m.Type.Equals("ostpst"))
                            {


                                // This try covers one whole PST folder. Its catch logs the error,
                                // closes m_PS and moves on to the next node, so one unreadable
                                // folder does not end the run.
                                try
                                {
                                    // Colons are removed from the tree path before it is appended
                                    // under m_MainPath. For example, m_MainPath "D:\Out" and
                                    // FullPath "Mail:Box\Inbox" give "D:\Out\MailBox\Inbox", which
                                    // funToMakeDirAcceptable then adjusts.
                                    string strFolderPath = MainFormCustom.m_MainPath + "\\" + tr.FullPath.Replace(":", "");

                                    strFolderPath = funToMakeDirAcceptable(strFolderPath);


                                    // The file is opened again for every folder and kept in the
                                    // shared m_PS field. It is disposed both on success and in the
                                    // catch below.
                                    m_PS = PersonalStorage.FromFile(m.Path);
                                    FolderInfo iff;
                                    // The folder is looked up by the Id stored in the node's tag.
                                    // Every later step reads from iff.
                                    m_PS.TryToGetFolderById(m.Id, out iff);

                                    // ifc stays null when the folder has no items, and the count
                                    // below then becomes 0.
                                    MessageInfoCollection ifc = null;
                                    if (iff.ContentCount > 0)
                                    {
                                        // Free or expired builds fetch only the first 10 items
                                        // (start 0, count 10). A folder of 250 messages therefore
                                        // yields 10, and a folder of 7 yields all 7 through the
                                        // branch below.
                                        if (iff.ContentCount > 10)
                                        {
                                            if (CForLaunchUp.m_bFreeVersion || CForLaunchUp.m_bExpiredVersion)
                                            {
                                                ifc = iff.GetContents(0, 10);
                                            }
                                            else
                                            {
                                                ifc = iff.GetContents();
                                            }
                                        }
                                        else
                                        {
                                            ifc = iff.GetContents();
                                        }
                                    }

                                    // iTotal is the number of messages actually fetched, not the
                                    // folder's full count. It controls both whether a directory is
                                    // made and how far the item loop runs.
                                    int iTotal = 0;

                                    if (ifc == null || ifc.Count == 0)
                                    {
                                        iTotal = 0;
                                    }
                                    else
                                    {
                                        iTotal = ifc.Count;
                                    }








                                    // strSaveLocation stays empty until a directory is found or
                                    // created. Every attachment path is built as strSaveLocation
                                    // plus a backslash plus the file name.
                                    string strSaveLocation = "";
                                    string m_fn = "";


                                    m_fn = strFolderPath;

                                    #region

                                    // When m_BoolEmptyFolder is set, a folder with no fetched
                                    // items gets no directory. Its strSaveLocation stays empty,
                                    // and nothing is saved because the item loop does not run.
                                    if (ExtractAttachments.m_BoolEmptyFolder)
                                    {
                                        if (iTotal > 0)
                                        {
                                            // An existing directory is used as it is, without the
                                            // dot and character cleanup that is applied before
                                            // creating a new one.
                                            if (!Directory.Exists(m_fn))
                                            {
                                                try
                                                {
                                                    // The loop repeats because one Replace pass can
                                                    // leave a new ".\" behind. For example,
                                                    // "Inbox..\Sub" becomes "Inbox.\Sub" and then
                                                    // "Inbox\Sub", so no path segment ends in a dot.
                                                    while (m_fn.Contains(".\\"))
                                                    {
                                                        m_fn = m_fn.Replace(".\\", "\\");
                                                    }
                                                    // Trailing dots on the last segment are removed as
                                                    // well. For example, "D:\Out\Re..." becomes
                                                    // "D:\Out\Re".
                                                    m_fn = m_fn.TrimEnd('.');
                                                    // Each character from GetInvalidPathChars is
                                                    // replaced with an underscore before the first
                                                    // creation attempt.
                                                    foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                    {
                                                        if (m_fn.Contains(c))
                                                        {
                                                            m_fn = m_fn.Replace(c, '_');
                                                        }
                                                    }
                                                    // CreateDirectory also creates any missing parent
                                                    // directories. On success the cleaned path becomes
                                                    // the save location.
                                                    Directory.CreateDirectory(m_fn);
                                                    strSaveLocation = m_fn;
                                                }
                                                catch (Exception ex)
                                                {
                                                    // Each log entry holds the time, the message and the
                                                    // stack trace, followed by a separator line.
                                                    WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");


                                                    // An illegal-character failure is only reported.
                                                    // strSaveLocation stays empty, so any later saves go to a path
                                                    // relative to the working directory.
                                                    if (ex.Message.Equals("Illegal characters in path."))
                                                    {
                                                        // A dialog is shown only when objTop is set, and it
                                                        // uses objTop as its owner. Otherwise the error is
                                                        // only logged.
                                                        if (objTop != null)
                                                        {
                                                            objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The second attempt adds the \\?\ extended-length
                                                        // prefix, which lets Windows file APIs accept paths
                                                        // longer than the usual limit. The prefix is added
                                                        // only if it is not already there; for example,
                                                        // "D:\Out\X" becomes "\\?\D:\Out\X".
                                                        try
                                                        {
                                                            string strm1 = "";
                                                            string m_S = "\\\\?\\";
                                                            if (m_fn.Contains(m_S))
                                                            {
                                                                strm1 = m_fn;
                                                            }
                                                            else
                                                            {
                                                                strm1 = m_S + m_fn;
                                                            }

                                                            // The prefixed path is cleaned again, so invalid
                                                            // path characters are replaced with underscores
                                                            // before the call.
                                                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                            {
                                                                if (strm1.Contains(c))
                                                                {
                                                                    strm1 = strm1.Replace(c, '_');
                                                                }
                                                            }


                                                            Directory.CreateDirectory(strm1);
                                                            strSaveLocation = strm1;

                                                        }
                                                        catch (Exception j)
                                                        {
                                                            // The third attempt builds a \\?\UNC\ path from the
                                                            // network form that GetNetworkPathForLongPath
                                                            // returns for the plain path.
                                                            WriteLog(DateTime.Now + "___" + j.Message + "\n" + j.StackTrace + "\n______________________________________\n\n\n");

                                                            string m_S = "";

                                                            // Any \\?\ prefix is removed first so that
                                                            // GetNetworkPathForLongPath receives a plain path.
                                                            // Both branches then put the same \\?\UNC\ prefix in
                                                            // front of its result.
                                                            if (m_fn.Contains("\\\\?\\"))
                                                            {
                                                                m_fn = m_fn.Replace("\\\\?\\", "");
                                                                m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                            }
                                                            else
                                                            {
                                                                m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                            }

                                                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                            {
                                                                if (m_S.Contains(c))
                                                                {
                                                                    m_S = m_S.Replace(c, '_');
                                                                }
                                                            }

                                                            // If this last attempt fails too, the exception
                                                            // leaves this catch and reaches the folder-level
                                                            // catch below, which skips the rest of this folder.
                                                            Directory.CreateDirectory(m_S);
                                                            strSaveLocation = m_S;
                                                        }

                                                    }
                                                }
                                            }

                                            else
                                            {
                                                // The directory already exists, so its path is used
                                                // unchanged as the save location.
                                                strSaveLocation = m_fn;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without m_BoolEmptyFolder the directory is created
                                        // whatever the item count. Folders with no fetched items
                                        // still get an empty directory.
                                        if (!Directory.Exists(m_fn))
                                        {
                                            try
                                            {
                                                // The same ".\" collapsing and trailing-dot trimming
                                                // as above is applied before the first creation
                                                // attempt.
                                                while (m_fn.Contains(".\\"))
                                                {
                                                    m_fn = m_fn.Replace(".\\", "\\");
                                                }
                                                m_fn = m_fn.TrimEnd('.');
                                                foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                {
                                                    if (m_fn.Contains(c))
                                                    {
                                                        m_fn = m_fn.Replace(c, '_');
                                                    }
                                                }
                                                Directory.CreateDirectory(m_fn);
                                                strSaveLocation = m_fn;
                                            }
                                            catch (Exception ex)
                                            {
                                                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");


                                                // An illegal-character failure leaves
                                                // strSaveLocation empty here as well. Only the other
                                                // failures go on to the prefixed attempts.
                                                if (ex.Message.Equals("Illegal characters in path."))
                                                {
                                                    if (objTop != null)
                                                    {
                                                        objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                    }
                                                }
                                                else
                                                {
                                                    // The \\?\ prefix is tried next, and it is not added
                                                    // a second time when m_fn already contains it.
                                                    try
                                                    {
                                                        string strm1 = "";
                                                        string m_S = "\\\\?\\";
                                                        if (m_fn.Contains(m_S))
                                                        {
                                                            strm1 = m_fn;
                                                        }
                                                        else
                                                        {
                                                            strm1 = m_S + m_fn;
                                                        }

                                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                        {
                                                            if (strm1.Contains(c))
                                                            {
                                                                strm1 = strm1.Replace(c, '_');
                                                            }
                                                        }


                                                        Directory.CreateDirectory(strm1);
                                                        strSaveLocation = strm1;

                                                    }
                                                    catch (Exception j)
                                                    {
                                                        // If the extended-length attempt fails, the path is
                                                        // turned into its network form through
                                                        // GetNetworkPathForLongPath under a \\?\UNC\ prefix.
                                                        WriteLog(DateTime.Now + "___" + j.Message + "\n" + j.StackTrace + "\n______________________________________\n\n\n");

                                                        string m_S = "";

                                                        if (m_fn.Contains("\\\\?\\"))
                                                        {
                                                            m_fn = m_fn.Replace("\\\\?\\", "");
                                                            m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                        }
                                                        else
                                                        {
                                                            m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                        }

                                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                        {
                                                            if (m_S.Contains(c))
                                                            {
                                                                m_S = m_S.Replace(c, '_');
                                                            }
                                                        }

                                                        // A failure here ends this folder through the
                                                        // folder-level catch.
                                                        Directory.CreateDirectory(m_S);
                                                        strSaveLocation = m_S;
                                                    }

                                                }
                                            }
                                        }
                                        else
                                        {
                                            strSaveLocation = m_fn;
                                        }
                                    }
                                    #endregion





                                    // With no fetched items, the batch loop is skipped and Maximum
                                    // stays 0 for this folder.
                                    if (iTotal > 0)
                                    {

                                        // Maximum is raised to the item count before any Value is
                                        // set. Each index written below is at most iTotal minus 1,
                                        // so it stays inside the bar's range.
                                        progressBar1.Invoke(new Action(() => { progressBar1.Maximum = iTotal; }));

                                        // m_I counts the full batches of 1000 and m_Ims the
                                        // remainder, and m_K becomes the number of batches. For
                                        // 2500 items: m_I is 2, m_Ims is 500 and m_K is 3. For
                                        // 2000 items: m_K is 2. For 400 items: m_I is 0, so m_K is
                                        // 1.
                                        int m_I = iTotal / 1000;

                                        int m_Ims = iTotal % 1000;
                                        int m_J = 0;
                                        int m_K = 0;
                                        if (m_I == 0)
                                        {
                                            m_K = 1;
                                        }
                                        else
                                        {
                                            if (m_Ims != 0)
                                            {
                                                m_K = m_I + 1;
                                            }
                                            else
                                            {
                                                m_K = m_I;
                                            }
                                        }

                                        // m_J numbers the batches from 0 to m_K minus 1. The stop
                                        // flag is checked before each batch and again before each
                                        // item.
                                        for (; m_K > m_J; m_J++)
                                        {

                                            if (m_BoolStop)
                                            {
                                                break;
                                            }
                                            int im = 0;
                                            int jm = 0;
                                            // Only the last batch can be short. For 2500 items it
                                            // covers indexes 2000 up to but not including 2500.
                                            // When the count is an exact multiple, such as 2000,
                                            // it covers a full 1000 (1000 to 2000).
                                            if (m_K - 1 == m_J)
                                            {
                                                if (m_Ims != 0)
                                                {
                                                    im = m_J * 1000 + 0;
                                                    jm = im + m_Ims;
                                                }
                                                else
                                                {
                                                    im = m_J * 1000 + 0;
                                                    jm = im + 1000;
                                                }
                                            }
                                            else
                                            {
                                                // Every earlier batch covers exactly 1000 items. For
                                                // batch 1 that is indexes 1000 through 1999.
                                                im = m_J * 1000 + 0;
                                                jm = im + 1000;
                                            }
                                            // The indexes here are zero-based positions in ifc, so
                                            // they run from 0 to iTotal minus 1 across all
                                            // batches.
                                            for (int index = im; index < jm; index++)
                                            {
                                                if (m_BoolStop)
                                                {
                                                    break;
                                                }
                                                // Because Invoke waits for the UI thread, the
                                                // captured index is read while it still holds this
                                                // item's value. The label shows the zero-based
                                                // index, so the first item appears as "0 of N".
                                                progressBar1.Invoke(new Action(() => { progressBar1.Value = index; }));
                                                label1.Invoke(new Action(() => { label1.Text = "Extracting item No.- " + index + " of " + iTotal; }));

                                                MessageInfo mi = ifc[index];

                                                // The attachments are read through the open store
                                                // for this message's info. A null or empty
                                                // collection means there is nothing to save.
                                                MapiAttachmentCollection mac = m_PS.ExtractAttachments(mi);

                                                if (mac != null && mac.Count != 0)
                                                {
                                                    foreach (MapiAttachment ma in mac)
                                                    {
                                                        // Attachments with no long file name are skipped in
                                                        // every filter mode, because the saved file is named
                                                        // after LongFileName.
                                                        if (!string.IsNullOrEmpty(ma.LongFileName))
                                                        {
                                                            // With m_BoolFilter set, m_ExtFilter is used either
                                                            // as an include list or as an exclude list,
                                                            // depending on m_BoolInclude.
                                                            if (ExtractAttachments.m_BoolFilter)
                                                            {
                                                                // In include mode an attachment is saved only if its
                                                                // extension matches an entry. With an empty
                                                                // m_ExtFilter, nothing is saved.
                                                                if (ExtractAttachments.m_BoolInclude)
                                                                {
                                                                    bool boolm = false;

                                                                    // The comparison uses GetExtension on the file name
                                                                    // and ignores case under the current culture. The
                                                                    // loop does not stop at a match, but boolm stays
                                                                    // true once it is set.
                                                                    foreach (string m_E in ExtractAttachments.m_ExtFilter)
                                                                    {
                                                                        if (GetExtension(ma.LongFileName).Equals(m_E, StringComparison.CurrentCultureIgnoreCase))
                                                                        {
                                                                            boolm = true;
                                                                        }
                                                                    }
                                                                    if (boolm)
                                                                    {
                                                                        try
                                                                        {

                                                                            // Characters that are invalid in file names are
                                                                            // replaced with underscores. For example, "a:b?.pdf"
                                                                            // becomes "a_b_.pdf".
                                                                            string fileNameattach = ma.LongFileName;

                                                                            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                                                                            {
                                                                                if (fileNameattach.Contains(c))
                                                                                {
                                                                                    fileNameattach = fileNameattach.Replace(c, '_');
                                                                                }
                                                                            }


                                                                            // Attachments without binary data are passed over.
                                                                            // Only data-bearing attachments reach the save call.
                                                                            if (ma.BinaryData != null)
                                                                            {
                                                                                // The full target path is the folder's save location
                                                                                // plus the cleaned name, and "ostpst" tells the save
                                                                                // method which store type the attachment came from.
                                                                                FunToSaveAttachmentUnique(strSaveLocation + "\\" + fileNameattach, "ostpst", ma);
                                                                            }
                                                                        }
                                                                        catch (Exception ex)
                                                                        {
                                                                            // A failed save is logged and shown, and the loop
                                                                            // goes on with the next attachment of the same
                                                                            // message.
                                                                            WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                                            if (objTop != null)
                                                                            {
                                                                                objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                                            }
                                                                        }

                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    // In exclude mode boolm starts true, and any
                                                                    // matching extension clears it. With an empty
                                                                    // m_ExtFilter, every named attachment is saved.
                                                                    bool boolm = true;
                                                                    foreach (string m_E in ExtractAttachments.m_ExtFilter)
                                                                    {
                                                                        if (GetExtension(ma.LongFileName).Equals(m_E, StringComparison.CurrentCultureIgnoreCase))
                                                                        {
                                                                            boolm = false;
                                                                        }
                                                                    }
                                                                    if (boolm)
                                                                    {
                                                                        try
                                                                        {
                                                                            // The name is cleaned the same way as in include
                                                                            // mode before it is joined to the save location.
                                                                            string fileNameattach = ma.LongFileName;

                                                                            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                                                                            {
                                                                                if (fileNameattach.Contains(c))
                                                                                {
                                                                                    fileNameattach = fileNameattach.Replace(c, '_');
                                                                                }
                                                                            }

                                                                            if (ma.BinaryData != null)
                                                                            {
                                                                                FunToSaveAttachmentUnique(strSaveLocation + "\\" + fileNameattach, "ostpst", ma);
                                                                            }
                                                                        }
                                                                        catch (Exception ex)
                                                                        {
                                                                            // As in include mode, one failed attachment does not
                                                                            // stop the others.
                                                                            WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                                                            if (objTop != null)
                                                                            {
                                                                                objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                                            }
                                                                        }

                                                                    }

                                                                }
                                                            }
                                                            else
                                                            {
                                                                // With no filter, every attachment that has a long
                                                                // file name and binary data is saved.
                                                                try
                                                                {

                                                                    string fileNameattach = ma.LongFileName;

                                                                    foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                                                                    {
                                                                        if (fileNameattach.Contains(c))
                                                                        {
                                                                            fileNameattach = fileNameattach.Replace(c, '_');
                                                                        }
                                                                    }

                                                                    if (ma.BinaryData != null)
                                                                    {
                                                                        // The same save call is used in all three filter
                                                                        // modes, so name handling for the file on disk
                                                                        // depends only on FunToSaveAttachmentUnique.
                                                                        FunToSaveAttachmentUnique(strSaveLocation + "\\" + fileNameattach, "ostpst", ma);
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                                    if (objTop != null)
                                                                    {
                                                                        objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                }

                                            }
                                        }
                                    }

                                    // The store is released and the field cleared once the folder
                                    // is done. continue then goes straight to the next node.
                                    m_PS.Dispose();
                                    m_PS = null;
                                    continue;
                                }

                                catch (Exception ex)
                                {
                                    // This catch handles failures anywhere in a PST folder,
                                    // including the last directory attempt and any unexpected
                                    // exception from the store. It disposes m_PS if one was
                                    // opened.
                                    WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                    if (m_PS != null)
                                    {
                                        m_PS.Dispose();
                                    }
                                    // The end-of-stream message is only logged. Any other message
                                    // is also shown to the user when objTop is set.
                                    if (ex.Message != "Unable to read beyond the end of the stream.")
                                    {
                                        if (objTop != null)
                                        {
                                            objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                        }
                                    }
                                    // The run goes on with the next node after a failed folder.
                                    continue;
                                }
                            }
                            else
                            {
                                // The Outlook branch builds its target directory from the tree
                                // path in the same way as the PST branch.
                                string strFolderPath = MainFormCustom.m_MainPath + "\\" + tr.FullPath.Replace(":", "");

                                strFolderPath = funToMakeDirAcceptable(strFolderPath);

                                // Any existing session is logged off and then logged on again with
                                // the chosen profile for every folder. Type.Missing fills the
                                // optional COM parameters.
                                if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                                {
                                    MainFormCustom.m_NS.Logoff();
                                }

                                MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                                Redemption.RDOStore objStore;


                                // The store is found by the StoreId in the tag, and the folder
                                // inside it by the folder Id.
                                objStore = MainFormCustom.m_NS.GetStoreFromID(m.StoreId, Type.Missing);

                                Redemption.RDOFolder fldr = objStore.GetFolderFromID(m.Id, Type.Missing);

                                Redemption.RDOItems rits = null;


                                rits = fldr.Items;

                                // The full item count is read first. Free or expired builds then
                                // cap iTotal at 10, so a folder of 300 items yields 10 and a
                                // folder of 4 yields 4.
                                int iTotal = rits.Count;


                                if (CForLaunchUp.m_bFreeVersion || CForLaunchUp.m_bExpiredVersion)
                                {
                                    if (iTotal > 10)
                                    {
                                        iTotal = 10;
                                    }
                                    else
                                    {
                                        iTotal = rits.Count;
                                    }
                                }








                                // The directory handling below follows the same steps as in the
                                // PST branch: an existing path is reused, otherwise a cleaned
                                // path, then a \\?\ path, then a \\?\UNC\ path are tried.
                                string strSaveLocation = "";
                                string m_fn = "";


                                m_fn = strFolderPath;

                                #region

                                // With m_BoolEmptyFolder set, an Outlook folder whose capped count
                                // is 0 gets no directory.
                                if (ExtractAttachments.m_BoolEmptyFolder)
                                {
                                    if (iTotal > 0)
                                    {
                                        if (!Directory.Exists(m_fn))
                                        {
                                            try
                                            {
                                                // Repeated ".\" sequences are collapsed and trailing
                                                // dots trimmed before the first CreateDirectory
                                                // call.
                                                while (m_fn.Contains(".\\"))
                                                {
                                                    m_fn = m_fn.Replace(".\\", "\\");
                                                }
                                                m_fn = m_fn.TrimEnd('.');
                                                foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                {
                                                    if (m_fn.Contains(c))
                                                    {
                                                        m_fn = m_fn.Replace(c, '_');
                                                    }
                                                }
                                                Directory.CreateDirectory(m_fn);
                                                strSaveLocation = m_fn;
                                            }
                                            catch (Exception ex)
                                            {
                                                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");


                                                // An illegal-character message is reported without
                                                // further attempts, so the save location stays
                                                // empty.
                                                if (ex.Message.Equals("Illegal characters in path."))
                                                {
                                                    if (objTop != null)
                                                    {
                                                        objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                    }
                                                }
                                                else
                                                {
                                                    // The second attempt uses the \\?\ prefix, which is
                                                    // not added twice.
                                                    try
                                                    {
                                                        string strm1 = "";
                                                        string m_S = "\\\\?\\";
                                                        if (m_fn.Contains(m_S))
                                                        {
                                                            strm1 = m_fn;
                                                        }
                                                        else
                                                        {
                                                            strm1 = m_S + m_fn;
                                                        }

                                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                        {
                                                            if (strm1.Contains(c))
                                                            {
                                                                strm1 = strm1.Replace(c, '_');
                                                            }
                                                        }


                                                        Directory.CreateDirectory(strm1);
                                                        strSaveLocation = strm1;

                                                    }
                                                    catch (Exception j)
                                                    {
                                                        // The third attempt converts the path through
                                                        // GetNetworkPathForLongPath under \\?\UNC\. Here
                                                        // nothing catches a failure inside this branch, so
                                                        // it reaches the outer catch and ends the run.
                                                        WriteLog(DateTime.Now + "___" + j.Message + "\n" + j.StackTrace + "\n______________________________________\n\n\n");

                                                        string m_S = "";

                                                        if (m_fn.Contains("\\\\?\\"))
                                                        {
                                                            m_fn = m_fn.Replace("\\\\?\\", "");
                                                            m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                        }
                                                        else
                                                        {
                                                            m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                        }



                                                        foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                        {
                                                            if (m_S.Contains(c))
                                                            {
                                                                m_S = m_S.Replace(c, '_');
                                                            }
                                                        }

                                                        Directory.CreateDirectory(m_S);
                                                        strSaveLocation = m_S;
                                                    }

                                                }
                                            }
                                        }

                                        else
                                        {
                                            strSaveLocation = m_fn;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without m_BoolEmptyFolder, a directory is created for every
                                    // Outlook folder, even one with no items.
                                    if (!Directory.Exists(m_fn))
                                    {
                                        try
                                        {
                                            while (m_fn.Contains(".\\"))
                                            {
                                                m_fn = m_fn.Replace(".\\", "\\");
                                            }
                                            m_fn = m_fn.TrimEnd('.');
                                            foreach (char c in System.IO.Path.GetInvalidPathChars())
                                            {
                                                if (m_fn.Contains(c))
                                                {
                                                    m_fn = m_fn.Replace(c, '_');
                                                }
                                            }
                                            Directory.CreateDirectory(m_fn);
                                            strSaveLocation = m_fn;
                                        }
                                        catch (Exception ex)
                                        {
                                            WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");


                                            // The same illegal-character check as above shows the
                                            // message only when objTop is set.
                                            if (ex.Message.Equals("Illegal characters in path."))
                                            {
                                                if (objTop != null)
                                                {
                                                    objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    string strm1 = "";
                                                    string m_S = "\\\\?\\";
                                                    if (m_fn.Contains(m_S))
                                                    {
                                                        strm1 = m_fn;
                                                    }
                                                    else
                                                    {
                                                        strm1 = m_S + m_fn;
                                                    }

                                                    foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                    {
                                                        if (strm1.Contains(c))
                                                        {
                                                            strm1 = strm1.Replace(c, '_');
                                                        }
                                                    }


                                                    Directory.CreateDirectory(strm1);
                                                    strSaveLocation = strm1;

                                                }
                                                catch (Exception j)
                                                {
                                                    // If the \\?\ attempt fails, the network-path form
                                                    // is the last one tried.
                                                    WriteLog(DateTime.Now + "___" + j.Message + "\n" + j.StackTrace + "\n______________________________________\n\n\n");

                                                    string m_S = "";

                                                    if (m_fn.Contains("\\\\?\\"))
                                                    {
                                                        m_fn = m_fn.Replace("\\\\?\\", "");
                                                        m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                    }
                                                    else
                                                    {
                                                        m_S = "\\\\?\\UNC\\" + GetNetworkPathForLongPath(m_fn);
                                                    }



                                                    foreach (char c in System.IO.Path.GetInvalidPathChars())
                                                    {
                                                        if (m_S.Contains(c))
                                                        {
                                                            m_S = m_S.Replace(c, '_');
                                                        }
                                                    }

                                                    Directory.CreateDirectory(m_S);
                                                    strSaveLocation = m_S;
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        strSaveLocation = m_fn;
                                    }
                                }
                                #endregion



                                // This tests the uncapped count, but iTotal is positive exactly
                                // when rits.Count is, so the loop runs in the same cases.
                                if (rits.Count > 0)
                                {

                                    // Maximum equals iTotal. Here the item numbers reach iTotal
                                    // itself, which is still inside the bar's range.
                                    progressBar1.Invoke(new Action(() => { progressBar1.Maximum = iTotal; }));

                                    // The batch counts match the PST branch, but the positions
                                    // start at 1. For 2500 items the batches cover 1 to 1000, 1001
                                    // to 2000 and 2001 to 2500. With a cap of 10 they cover 1 to
                                    // 10.
                                    int m_I = iTotal / 1000;

                                    int m_Ims = iTotal % 1000;
                                    int m_J = 0;
                                    int m_K = 0;
                                    if (m_I == 0)
                                    {
                                        m_K = 1;
                                    }
                                    else
                                    {
                                        if (m_Ims != 0)
                                        {
                                            m_K = m_I + 1;
                                        }
                                        else
                                        {
                                            m_K = m_I;
                                        }
                                    }

                                    for (; m_K > m_J; m_J++)
                                    {

                                        if (m_BoolStop)
                                        {
                                            break;
                                        }

                                        int im = 0;
                                        int jm = 0;
                                        if (m_K - 1 == m_J)
                                        {
                                            if (m_Ims != 0)
                                            {
                                                // The last batch starts one past the previous
                                                // batch's end and covers m_Ims items. For 2500 items
                                                // that is 2001 through 2500.
                                                im = m_J * 1000 + 1;
                                                jm = im + m_Ims;
                                            }
                                            else
                                            {
                                                im = m_J * 1000 + 1;
                                                jm = im + 1000;
                                            }
                                        }
                                        else
                                        {
                                            // Each full batch covers 1000 items. For example,
                                            // batch 0 covers 1 through 1000.
                                            im = m_J * 1000 + 1;
                                            jm = im + 1000;
                                        }

                                        // k is used directly as the position in rits, from 1 up to
                                        // iTotal. The stop flag is checked before each item.
                                        for (int k = im; k < jm; k++)
                                        {
                                            if (m_BoolStop)
                                            {
                                                break;
                                            }
                                            // k is shown as it is, so the label runs from "1 of N"
                                            // to "N of N" and the bar reaches Maximum on the last
                                            // item.
                                            progressBar1.Invoke(new Action(() => { progressBar1.Value = k; }));
                                            label1.Invoke(new Action(() => { label1.Text = "Extracting item No.- " + k + " of " + iTotal; }));


                                            // The "as" cast gives null for items that are not mail
                                            // items, and SaveItemAttachmentsOutlook receives that
                                            // null.
                                            Redemption.RDOMail mail = rits[k] as Redemption.RDOMail;



                                            try
                                            {
                                                // SaveItemAttachmentsOutlook writes the attachments
                                                // of this item into the folder's save location. A
                                                // failure is logged and shown, and the loop moves on
                                                // to the next item.
                                                SaveItemAttachmentsOutlook(strSaveLocation, mail);

                                            }
                                            catch (Exception ex)
                                            {
                                                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                if (objTop != null)
                                                {
                                                    objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                                                }
                                            }
                                        }
                                    }
                                }

                                // The session is logged off after each folder, so the next Outlook
                                // folder starts from a fresh logon.
                                if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                                {
                                    MainFormCustom.m_NS.Logoff();
                                }

                            }
                        }
                    }
                }





                // The field is cleared after all nodes are done, including when the loop stopped
                // early.
                m_PS = null;


                // The final text depends on whether the stop flag was set. In both cases the
                // button changes to "Done" and the bar is filled.
                if (m_BoolStop)
                {
                    label1.Invoke(new Action(() => { label1.Text = "Data extraction terminated by the user."; }));
                    button1.Invoke(new Action(() => { button1.Text = "Done"; }));
                    // Maximum is still 0 when the last folder had no items. It is set to 1 so that
                    // setting Value to Maximum shows a full bar.
                    if (progressBar1.Maximum == 0)
                    {
                        progressBar1.Invoke(new Action(() => { progressBar1.Maximum = 1; }));
                        progressBar1.Invoke(new Action(() => { progressBar1.Value = progressBar1.Maximum; }));
                    }
                    else
                    {
                        progressBar1.Invoke(new Action(() => { progressBar1.Value = progressBar1.Maximum; }));
                    }
                }
                else
                {
                    // This text appears only when the loop ran through every node without the stop
                    // flag being set.
                    label1.Invoke(new Action(() => { label1.Text = "Extraction Completed."; }));
                    button1.Invoke(new Action(() => { button1.Text = "Done"; }));
                    if (progressBar1.Maximum == 0)
                    {
                        progressBar1.Invoke(new Action(() => { progressBar1.Maximum = 1; }));
                        progressBar1.Invoke(new Action(() => { progressBar1.Value = progressBar1.Maximum; }));
                    }
                    else
                    {
                        progressBar1.Invoke(new Action(() => { progressBar1.Value = progressBar1.Maximum; }));
                    }
                }

            }
            catch (Exception ex)
            {
                // An error reaching this point stops the run. It is logged and, when objTop is
                // set, shown to the user, and the status controls keep whatever they last
                // displayed.
                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                if (objTop != null)
                {
                    objTop.Invoke(new Action(() => { MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                }
            }


        }
    }
}
