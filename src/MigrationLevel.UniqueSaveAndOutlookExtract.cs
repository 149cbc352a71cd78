/*
 * Saves one mail attachment under a path that is first made unique, then shortened or prefixed if
 * too long, and starts attachment extraction for the mail folder behind a tree node.
 * FunToSaveAttachmentUnique reads the dynamic attachment as a Redemption RDOAttachment when type
 * is "outlook" and as an Aspose MapiAttachment otherwise. An extensionless attachment is saved
 * only when m_boolWithoutExtension is set and its bytes pass a content check. The two Extract
 * methods build a target folder under MainFormCustom.m_MainPath, run a recursive worker and then
 * log off the shared MainFormCustom.m_NS session. Failures go to WriteLog and to a message box
 * raised through objTop.Invoke.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MigrationLevel : Form
    {
        #region "Function To Save Attachment-Outlook"
        /// <summary>
        /// strPath is the wished-for target. It may be renamed for uniqueness and length before the
        /// attachment is written.
        /// </summary>
        public void FunToSaveAttachmentUnique(string strPath, string type, dynamic attachment)
        {
            try
            {
                // The name parts come from the requested path before any renaming. The later
                // branch choice on an empty extension uses this original extension.
                string directoryName = GetDirectoryName(strPath), fileName = GetFileName(strPath), attachmentNameWithoutExtension = GetFileNameWithoutExtension(strPath), extension = GetExtension(strPath);
                int fNameCount = 1;

                // Bumps a counter suffix until the name is free. If "report.pdf" and
                // "report(1).pdf" both exist, the loop stops at "report(2).pdf".
                while (File.Exists(strPath))
                {
                    strPath = Path.Combine(directoryName, attachmentNameWithoutExtension + "(" + fNameCount + ")" + extension);
                    fNameCount++;
                }

                // A path that already carries the long-path prefix is left as it is. The length
                // rules below apply only to plain paths.
                if (!strPath.Contains("\\\\?\\"))
                {
                    // There are three length cases, decided by the folder part. Above 256
                    // characters, only a prefix is added. From 231 to 256, the file goes into a
                    // subfolder. Up to 230, the file name is cut down.
                    if (strPath.Length > 256)
                    {
                        string FolderNameString = GetDirectoryName(strPath);
                        string strAttachmentName = GetFileName(strPath);
                        string FileExtension = "";
                        FileExtension = GetExtension(strPath);
                        // The folder alone is already too long, so only the long-path form can
                        // reach it. The file name is kept unchanged.
                        if (FolderNameString.Length > 256)
                        {
                            // A colon means a drive-letter path. Without a colon, the path is
                            // treated as a network share and gets the UNC form of the prefix
                            // (none off Windows).
                            if (strPath.Contains(":"))
                            {
                                if (!strPath.Contains("\\\\?\\"))
                                {
                                    strPath = "\\\\?\\" + strPath;
                                }
                            }
                            else
                            {
                                if (!strPath.Contains("\\\\?\\UNC\\"))
                                {
                                    strPath = GetWin32LongPath(strPath);
                                }
                            }
                        }
                        else if (FolderNameString.Length > 230)
                        {
                            string newFolderPath = "";
                            if (FolderNameString.Contains(":"))
                            {
                                newFolderPath = "\\\\?\\" + FolderNameString + "\\" + "FolderToSaveLongLengthAttachmentName";
                            }
                            else
                            {
                                newFolderPath = GetWin32LongPath(FolderNameString + "\\" + "FolderToSaveLongLengthAttachmentName");
                            }
                            if (!Directory.Exists(newFolderPath))
                            {
                                Directory.CreateDirectory(newFolderPath);
                                strPath = UniquePath(newFolderPath + "\\" + attachmentNameWithoutExtension + extension);
                            }
                            else
                            {
                                strPath = UniquePath(newFolderPath + "\\" + attachmentNameWithoutExtension + extension);
                            }
                        }
                        else
                        {
                            // The folder is at most 230 characters but the full path is over 256,
                            // so the file name has at least 26 characters. The cut below therefore
                            // always has enough characters to take.
                            int lenToSubtract = 0;
                            if (FileExtension == null || FileExtension.Equals(""))
                            {
                                lenToSubtract = 22;
                            }
                            else
                            {
                                // The new name is always 26 characters when there is an extension.
                                // For ".pdf", lenToSubtract is 22, so 14 characters are kept, then
                                // "(Sorted)" and ".pdf" are added. Without an extension the result
                                // is 22 characters.
                                lenToSubtract = (26 - FileExtension.Length);
                            }

                            string NewPath = strAttachmentName.Substring(0, (lenToSubtract - 8)) + "(Sorted)" + FileExtension;
                            strPath = UniquePath(Path.Combine(FolderNameString, NewPath));
                        }
                    }
                }
                // With no extension and m_boolWithoutExtension false, nothing is written for this
                // attachment.
                if (extension == null || extension.Equals(""))
                {
                    if (m_boolWithoutExtension)
                    {

                        if (type.Equals("outlook"))
                        {
                            Redemption.RDOAttachment rdoAttach = attachment;
                            // The temporary copy lives in the folder of the running assembly. The
                            // same file name is reused for every extensionless Outlook attachment.
                            string strCurrentEXEPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                            string strCurrentEXEPathFolder = GetDirectoryName(strCurrentEXEPath);
                            
                            // The previous temporary copy is removed before the new save, so the
                            // bytes read next belong to this attachment.
                            if (File.Exists(strCurrentEXEPathFolder + "\\TempWithoutExt.png"))
                            {
                                File.Delete(strCurrentEXEPathFolder + "\\TempWithoutExt.png");
                            }

                            rdoAttach.SaveAsFile(strCurrentEXEPathFolder+ "\\" + "TempWithoutExt.png");
                            var bytes = File.ReadAllBytes(strCurrentEXEPathFolder + "\\" + "TempWithoutExt.png");
                            // SoapHexBinary renders two hex digits per byte, so 16 hex characters
                            // cover 8 bytes.
                            var hexString = new System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary(bytes).ToString();

                            // The length test needs more than 16 bytes, so the head and tail
                            // checks never overlap. Only when the first and last 8 bytes match
                            // these fixed values is the attachment saved, with ".png" added to the
                            // chosen path. Otherwise nothing is saved.
                            if ((hexString.Length>32) && hexString.Substring(0, 16).ToUpper().Equals("89504E470D0A1A0A")&&hexString.Substring(hexString.Length - 16).ToUpper().Equals("49454E44AE426082"))
                            {
                                try
                                {
                                    string path = strPath + ".png";
                                    rdoAttach.SaveAsFile(path);
                                }
                                
                                catch (Exception ex)
                                {
                                    // Errors are shown on objTop's UI thread through Invoke, then
                                    // logged with a timestamp and stack trace.
                                    if (objTop != null)
                                    {
                                        objTop.Invoke(new Action(() =>
                                        {
                                            MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }));
                                    }

                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                }
                            }
                        }
                        else
                        {
                            Aspose.Email.Mapi.MapiAttachment mapiAttach = attachment;
                            // The Aspose attachment is saved to memory instead of a temporary
                            // file, so its bytes can be checked the same way as the Outlook
                            // branch.
                            Stream s = new MemoryStream();
                            mapiAttach.Save(s);
                            // The position is reset after saving so the reader starts at the first
                            // byte.
                            s.Position = 0;
                            byte[] bytes;
                            // Disposing the reader also closes the memory stream, which is not
                            // used after this point.
                            using (var br = new BinaryReader(s))
                            {
                                bytes = br.ReadBytes((int)s.Length);
                            }
                            var hexString = new System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary(bytes).ToString();

                            if ((hexString.Length>32) && hexString.Substring(0, 16).ToUpper().Equals("89504E470D0A1A0A") && hexString.Substring(hexString.Length - 16).ToUpper().Equals("49454E44AE426082"))
                            {
                                try
                                {
                                    string path = strPath + ".png";
                                    mapiAttach.Save(path);
                                }
                                
                                catch (Exception ex)
                                {
                                    if (objTop != null)
                                    {
                                        objTop.Invoke(new Action(() =>
                                        {
                                            MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }));
                                    }

                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (type.Equals("outlook"))
                    {
                        Redemption.RDOAttachment rdoAttach = attachment;

                        // Embedded mail items are skipped by this save. Only other attachment
                        // types are written here.
                        if (rdoAttach.Type != Redemption.rdoAttachmentType.olEmbeddedItem)
                        {
                            try
                            {
                                // Writing uses the path returned by GetWin32LongPath, which keeps
                                // working when the renamed path is still long.
                                string strLongPath = GetWin32LongPath(strPath);
                                rdoAttach.SaveAsFile(strLongPath);
                            }
                            catch (Exception ex)
                            {
                                // Only this exact message text triggers the fallback. Any other
                                // error is shown and logged in the else branch.
                                if (ex.Message.Equals("Cannot save the attachment."))
                                {
                                    try
                                    {
                                        GetDirectoryName(strPath);
                                        string fName = GetFileNameWithoutExtension(strPath);
                                        GetFileName(strPath);
                                        string fileExt = GetExtension(strPath);
                                        // The fallback target is a fixed "Unsaved_Attachments"
                                        // folder under m_MainPath, created on first use. "a.doc"
                                        // is written there as "a(UnSaved).doc". This name is not
                                        // made unique, so a later attachment with the same name
                                        // targets the same file.
                                        if (Directory.Exists(MainFormCustom.m_MainPath + "\\" + "Unsaved_Attachments"))
                                        {
                                            rdoAttach.SaveAsFile(MainFormCustom.m_MainPath + "\\" + "Unsaved_Attachments" + "\\" + fName + "(UnSaved)" + fileExt);
                                        }
                                        else
                                        {
                                            Directory.CreateDirectory(MainFormCustom.m_MainPath + "\\" + "Unsaved_Attachments");
                                            rdoAttach.SaveAsFile(MainFormCustom.m_MainPath + "\\" + "Unsaved_Attachments" + "\\" + fName + "(UnSaved)" + fileExt);
                                        }
                                    }
                                    catch (Exception exx)
                                    {
                                        // A failure of the fallback save is reported in the same
                                        // way as the first failure.
                                        objTop.Invoke(new Action(() =>
                                        {
                                            MessageBox.Show(objTop, exx.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }));

                                        WriteLog(DateTime.Now.ToString() + "___" + exx.Message + "\n" + exx.StackTrace + "\n______________________________________\n\n\n");
                                    }
                                }
                                else
                                {
                                    objTop.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }));

                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                                }
                            }
                        }
                    }
                    else
                    {
                        Aspose.Email.Mapi.MapiAttachment mapiAttach = attachment;
                        try
                        {
                            // The Aspose attachment is written straight to the long-path form.
                            // There is no embedded-item check and no fallback folder here.
                            mapiAttach.Save(GetWin32LongPath(strPath));
                        }
                        catch (Exception ex)
                        {
                            objTop.Invoke(new Action(() =>
                            {
                                MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }));
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything thrown outside the inner handlers, such as a failure while renaming or
                // creating a folder, ends here. The attachment is then left unsaved.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");

                if (objTop != null)
                {
                    objTop.Invoke(new Action(() =>
                    {
                        MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }


            }
        }
        #endregion
        #region "Functions for extracting Attachments - Outlook Mailbox"
        /// <summary>
        /// tr gives the folder path for the output, and id and strStoreID are passed unchanged to
        /// RecurseOutlook.
        /// </summary>
        public void ExtractRecursiveOutlook(TreeNode tr, string id, string strStoreID)
        {
            try
            {
                // Colons are replaced only in the node path, so a drive letter in m_MainPath stays
                // valid.
                string fixedPath = MainFormCustom.m_MainPath + "\\" + tr.FullPath.Replace(":", "_");
                string[] strNListOfFolders = fixedPath.Split(new char[] { '\\' });
                string strFolderToStore = "";
                // Trims each backslash-separated segment and joins them again. "D:\Out" with a
                // node path of "Mailbox \ Inbox: old" becomes "D:\Out\Mailbox\Inbox_ old".
                foreach (string strN in strNListOfFolders)
                {
                    if (strFolderToStore.Equals(""))
                    {
                        strFolderToStore = strN.Trim();
                    }
                    else
                    {
                        strFolderToStore = strFolderToStore + "\\" + strN.Trim();
                    }
                }

                // funToMakeDirAcceptable gets the final say on the folder name before it reaches
                // RecurseOutlook.
                strFolderToStore = funToMakeDirAcceptable(strFolderToStore);
                RecurseOutlook(id, strFolderToStore, strStoreID);

                // Logoff happens only after RecurseOutlook returns normally. If the recursion
                // throws, the catch skips it and the session stays logged on.
                if (MainFormCustom.m_NS != null)
                {
                    if (MainFormCustom.m_NS.LoggedOn)
                    {
                        MainFormCustom.m_NS.Logoff();
                    }
                }

            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                {
                    objTop.Invoke(new Action(() =>
                    {
                        MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
            }
        }
        /// <summary>
        /// Same as ExtractRecursiveOutlook, except the work is done by RecurseOutlookEmails.
        /// </summary>
        public void ExtractRecursiveOutlookEmails(TreeNode tr, string id, string strStoreID)
        {
            // The folder name is built in the same way as in ExtractRecursiveOutlook: colons in
            // the node path become underscores, and each segment is trimmed.
            try
            {
                string fixedPath = MainFormCustom.m_MainPath + "\\" + tr.FullPath.Replace(":", "_");
                string[] strNListOfFolders = fixedPath.Split(new char[] { '\\' });
                string strFolderToStore = "";
                foreach (string strN in strNListOfFolders)
                {
                    if (strFolderToStore.Equals(""))
                    {
                        strFolderToStore = strN.Trim();
                    }
                    else
                    {
                        strFolderToStore = strFolderToStore + "\\" + strN.Trim();
                    }
                }

                strFolderToStore = funToMakeDirAcceptable(strFolderToStore);
                RecurseOutlookEmails(id, strFolderToStore, strStoreID);

                // As in ExtractRecursiveOutlook, the shared session is closed only when
                // RecurseOutlookEmails finishes without throwing.
                if (MainFormCustom.m_NS != null)
                {
                    if (MainFormCustom.m_NS.LoggedOn)
                    {
                        MainFormCustom.m_NS.Logoff();
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is logged first and then shown, and the message box appears only when
                // objTop exists.
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                {
                    objTop.Invoke(new Action(() =>
                    {
                        MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
            }
        }
        #endregion

    }
}
