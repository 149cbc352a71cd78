/*
 * Extracts the attachments of the items a user selected and runs the small status window that
 * reports progress. ExtractAttachmentSelected walks MainFormCustom.m_DGV_Selected, where each
 * row's Tag holds an item ID. When m_ViewType is "outlook" it reads each item through an Outlook
 * session; otherwise it reads straight from the storage file at m_ViewFile with Aspose's
 * PersonalStorage. Files are written under m_MainPath. The UI is updated through Invoke, so the
 * method can run on a worker thread. The button and the close handler share the static m_BoolStop
 * flag with the loop, and button1's text switching to "Done" moves both handlers from asking to
 * stop to opening the output folder.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MigrationLevel : Form
    {
        /// <summary>
        /// These lists and flags are static, so every MigrationLevel shares them and they keep
        /// their values from one run to the next. Of them, this code reads and writes only
        /// m_BoolOpenFolderOnClose and m_BoolStop.
        /// </summary>
        public static List<string> EAContact = new List<string>();
        public static List<string> EACalendar = new List<string>();
        public static List<string> EATask = new List<string>();
        public static List<string> EAFrom = new List<string>();
        public static List<string> EATo = new List<string>();
        public static List<string> EABCC = new List<string>();
        public static List<string> EACC = new List<string>();
        public static List<string> EAMH = new List<string>();
        public static List<string> EAMB = new List<string>();
        public static List<string> EAJournal = new List<string>();
        /// <summary>
        /// Starts true. button1_Click sets it to false after it has already opened the folder
        /// itself. The shown code never sets it back to true.
        /// </summary>
        public static bool m_BoolOpenFolderOnClose = true;
        public static bool m_BoolContact = false;
        public static string m_SaveFormat = "";
        public static bool m_BoolJournal = false;
        public static bool m_BoolCalendar = false;
        public static bool m_BoolTask = false;
        public static bool m_BoolTo = false;
        public static bool m_BoolCC = false;
        public static bool m_BoolBCC = false;
        public static bool m_BoolFrom = false;
        public static bool m_BoolBody = false;
        public static bool m_BoolMH = false;
        public static bool m_BoolMail = false;
        public static bool m_BoolStop = false;
        public static bool m_boolWithoutExtension = false;
        public static List<int> emailAddressesCounter = new List<int>();
        /// <summary>
        /// Runs one whole extraction: it records the source, sets up the progress bar, processes
        /// each selected row, and then switches the window to its finished state. Errors on a
        /// single row or attachment are logged and shown, and the loop goes on. An error outside
        /// the loops ends the method through the outer catch, which leaves button1 showing
        /// "Cancel".
        /// </summary>
        private void ExtractAttachmentSelected()
        {
            try
            {
                // The usage record below is only written when neither m_bFreeVersion nor
                // m_bExpiredVersion is set, and only the first time a given m_ViewRootID is seen.
                if (CForLaunchUp.m_bFreeVersion == false && CForLaunchUp.m_bExpiredVersion == false)
                {
                    if (!CForLaunchUp.m_UsedFiles.Contains(MainFormCustom.m_ViewRootID))
                    {
                        // If the first path cannot be opened, the WOW6432Node path is tried next.
                        // If the write below throws, the outer catch ends the method before
                        // anything is extracted.
                        var hklmKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\KERNEL0C5A-974A-4F4S-973H-DBA90FDD993U", true);
                        if (hklmKey == null)
                        {
                            hklmKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\KERNEL0C5A-974A-4F4S-973H-DBA90FDD993U", true);
                        }
                        var hkcuKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\KERNELC6BA-753A-7W6S-543H-ECA90FDD854U", true);

                        // The ID is added to the in-memory list before the registry write. So even
                        // if the write fails, the same ID is not written again in this process.
                        CForLaunchUp.m_UsedFiles.Add(MainFormCustom.m_ViewRootID);

                        // Joins every recorded ID with "_". For example, IDs A, B and C give
                        // "A_B_C". A single ID is written with no separator.
                        string strFolders = "";
                        foreach (string objFileName in CForLaunchUp.m_UsedFiles)
                        {
                            if (strFolders == "")
                                strFolders = objFileName;
                            else
                                strFolders = strFolders + "_" + objFileName;
                        }
                        // The joined list is encrypted as a whole, using the IV and key returned
                        // by funToIV and funToAESKEY.
                        strFolders = AesOperation.Encrypt(strFolders, funToIV(), funToAESKEY());

                        // The same encrypted value goes under "v6" in both the machine key and the
                        // user key.
                        hklmKey.SetValue("v6", strFolders);
                        hkcuKey.SetValue("v6", strFolders);
                    }
                }

                labelMigratingFolder.Invoke((Action)(() => labelMigratingFolder.Text = "Extracting items from selected items."));
                labelMigratingFolder.Invoke((Action)(() => toolTip1.SetToolTip(labelMigratingFolder, "Extracting items from selected items.")));
                progressBar1.Invoke((Action)(() => progressBar1.Minimum = 0));
                progressBar1.Invoke((Action)(() => progressBar1.Value = 0));
                // Maximum is the number of selected rows and iFor starts at 1. So for N rows the
                // bar goes 1..N, and the last row fills it.
                iProcessing = 0;
                progressBar1.Invoke((Action)(() => progressBar1.Maximum = MainFormCustom.m_DGV_Selected.Count));
                // m_BoolStop is the stop flag set by button1_Click or by FormClosing. It is static, so
                // it is cleared here to keep a stop from an earlier run from ending this one at
                // the first row.
                m_BoolStop = false;
                // iFor is the 1-based row counter. It drives the progress bar, the "item No."
                // label and the 10-item cap.
                int iFor = 1;
                string strSaveLocation = MainFormCustom.m_MainPath;

                // The output folder is created before any item is read, so every save path under
                // strSaveLocation has a parent folder.
                if (!Directory.Exists(MainFormCustom.m_MainPath))
                    Directory.CreateDirectory(MainFormCustom.m_MainPath);

                if (MainFormCustom.m_ViewType == "outlook")
                {
                    // Any open session is logged off first, so the logon below and GetStoreFromID
                    // both use m_ChosenProfile.
                    if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                        MainFormCustom.m_NS.Logoff();
                    // This Logon runs whether or not a session was open. m_NS is expected to exist
                    // by this point.
                    MainFormCustom.m_NS.Logon(MainFormCustom.m_ChosenProfile);

                    // m_ViewStoreID must belong to m_ChosenProfile, because every row's message
                    // is looked up through this one store.
                    var objStore = MainFormCustom.m_NS.GetStoreFromID(MainFormCustom.m_ViewStoreID);

                    // Each row's Tag is taken to be a string entry ID within objStore. Rows are
                    // handled in the order of the m_DGV_Selected collection.
                    foreach (DataGridViewRow row in MainFormCustom.m_DGV_Selected)
                    {
                        // Free or expired copies handle at most 10 rows. For example, with 25 rows
                        // selected, rows 1 to 10 are processed and the loop breaks when iFor
                        // reaches 11. The final label still reads "Extraction Completed."
                        if (CForLaunchUp.m_bFreeVersion == true || CForLaunchUp.m_bExpiredVersion == true)
                        {
                            if (iFor > 10)
                                break;
                        }

                        // The stop check runs inside the per-row try and before the progress
                        // update. A stop requested mid-row takes effect at the next row, and the
                        // bar is not advanced for the skipped rows.
                        try
                        {
                            if (m_BoolStop)
                                break;
                            progressBar1.Invoke((Action)(() => progressBar1.Value = iFor));
                            label1.Invoke((Action)(() => label1.Text = "Extracting item No.- " + iFor.ToString() + " of " + MainFormCustom.m_DGV_Selected.Count));
                            var oMail = objStore.GetMessageFromID((string)row.Tag);

                            // SaveItemAttachmentsOutlook gets the output folder and the message.
                            // Its errors are caught here so that a failing message does not look
                            // like a failed lookup. Both cases are logged and shown in the same
                            // way.
                            try
                            {
                                SaveItemAttachmentsOutlook(strSaveLocation, oMail);
                            }
                            catch (Exception ex1)
                            {
                                WriteLog(DateTime.Now + "___" + ex1.Message + "\n" + ex1.StackTrace + "\n______________________________________\n\n\n");
                                if (objTop != null)
                                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            if (objTop != null)
                                objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                        }
                        // iFor grows after a failure too, so the count and the bar stay in step
                        // with the row position.
                        iFor++;
                    }

                    // The session opened above is closed after the last row or after a stop break.
                    // An exception escaping to the outer catch skips this logoff.
                    if (MainFormCustom.m_NS != null && MainFormCustom.m_NS.LoggedOn)
                        MainFormCustom.m_NS.Logoff();
                }
                else
                {
                    PersonalStorage oPST;
                    try
                    {
                        // iFor is reset even though it is already 1 here, so this branch counts
                        // rows from 1 just as the Outlook branch does.
                        iFor = 1;
                        // Opens the storage file once for all rows. If opening fails, the catch
                        // below logs it and shows it, and no row is processed.
                        oPST = PersonalStorage.FromFile(MainFormCustom.m_ViewFile);
                        foreach (DataGridViewRow Item in MainFormCustom.m_DGV_Selected)
                        {
                            if (CForLaunchUp.m_bFreeVersion == true || CForLaunchUp.m_bExpiredVersion == true)
                            {
                                if (iFor > 10)
                                    break;
                            }

                            try
                            {
                                if (m_BoolStop)
                                    break;
                                progressBar1.Invoke((Action)(() => progressBar1.Value = iFor));
                                label1.Invoke((Action)(() => label1.Text = "Extracting item No.- " + iFor.ToString() + " of " + MainFormCustom.m_DGV_Selected.Count));
                                // ExtractAttachments on PersonalStorage takes the row's entry ID
                                // and returns that item's attachments. A null or empty result
                                // means the row produces no files.
                                MapiAttachmentCollection attachments = oPST.ExtractAttachments((String)Item.Tag);
                                if (attachments != null && attachments.Count != 0)
                                {
                                    foreach (MapiAttachment attachment in attachments)
                                    {
                                        // Attachments with no long file name are skipped silently,
                                        // because the output name is built from LongFileName.
                                        if (!string.IsNullOrEmpty(attachment.LongFileName))
                                        {
                                            // m_BoolFilter and m_BoolInclude come from the
                                            // ExtractAttachments form and pick one of three paths.
                                            // The first keeps only matching extensions, the second
                                            // drops matching extensions, and the third, when there
                                            // is no filter, saves every attachment.
                                            if (ExtractAttachments.m_BoolFilter)
                                            {
                                                // Include mode: boolex turns true if GetExtension of
                                                // the name equals any m_ExtFilter entry, ignoring
                                                // case. For example, "Report.PDF" matches an entry
                                                // that equals its extension in another case. An
                                                // empty m_ExtFilter saves nothing in this mode.
                                                if (ExtractAttachments.m_BoolInclude)
                                                {
                                                    bool boolex = false;
                                                    foreach (string extFilter in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(attachment.LongFileName).Equals(extFilter, StringComparison.CurrentCultureIgnoreCase))
                                                            boolex = true;
                                                    }
                                                    if (boolex)
                                                    {
                                                        try
                                                        {
                                                            string strFileName = attachment.LongFileName;
                                                            // Each character that is invalid in a Windows file
                                                            // name is replaced with '_'. For example, "a:b?.txt"
                                                            // becomes "a_b_.txt". Path separators are among
                                                            // these characters, so the name cannot point outside
                                                            // strSaveLocation.
                                                            foreach (char invalidChar in Path.GetInvalidFileNameChars())
                                                            {
                                                                if (strFileName.Contains(invalidChar))
                                                                    strFileName = strFileName.Replace(invalidChar, '_');
                                                            }

                                                            // Attachments with no BinaryData are skipped, since
                                                            // there are no bytes to write. This check also
                                                            // appears in the other two paths.
                                                            if (attachment.BinaryData != null)
                                                            {
                                                                // The full target path is strSaveLocation, then a
                                                                // backslash, then the cleaned name. "ostpst" is
                                                                // passed as the source kind to
                                                                // FunToSaveAttachmentUnique, which does the actual
                                                                // write.
                                                                FunToSaveAttachmentUnique(strSaveLocation + "\\" + strFileName, "ostpst", attachment);
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            if (objTop != null)
                                                                objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Exclude mode starts from "save" and flips to
                                                    // "skip" on any match. So an empty m_ExtFilter saves
                                                    // every attachment, which is the opposite of include
                                                    // mode.
                                                    bool boolex = true;
                                                    foreach (string extFilter in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if (GetExtension(attachment.LongFileName).Equals(extFilter, StringComparison.CurrentCultureIgnoreCase))
                                                            boolex = false;
                                                    }
                                                    if (boolex == true)
                                                    {
                                                        try
                                                        {
                                                            string strFileName = attachment.LongFileName;
                                                            foreach (char invalidChar in Path.GetInvalidFileNameChars())
                                                            {
                                                                if (strFileName.Contains(invalidChar))
                                                                    strFileName = strFileName.Replace(invalidChar, '_');
                                                            }

                                                            if (attachment.BinaryData != null)
                                                            {
                                                                FunToSaveAttachmentUnique(strSaveLocation + "\\" + strFileName, "ostpst", attachment);
                                                            }
                                                        }
                                                        catch (Exception ex1)
                                                        {
                                                            WriteLog(DateTime.Now + "___" + ex1.Message + "\n" + ex1.StackTrace + "\n______________________________________\n\n\n");
                                                            if (objTop != null)
                                                                objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With no filter, every named attachment that has
                                                // data is saved. The name is cleaned the same way as
                                                // on the filtered paths.
                                                try
                                                {
                                                    string strFileName = attachment.LongFileName;
                                                    foreach (char invalidChar in Path.GetInvalidFileNameChars())
                                                    {
                                                        if (strFileName.Contains(invalidChar))
                                                            strFileName = strFileName.Replace(invalidChar, '_');
                                                    }

                                                    if (attachment.BinaryData != null)
                                                    {
                                                        FunToSaveAttachmentUnique(strSaveLocation + "\\" + strFileName, "ostpst", attachment);
                                                    }
                                                }
                                                catch (Exception ex1)
                                                {
                                                    WriteLog(DateTime.Now + "___" + ex1.Message + "\n" + ex1.StackTrace + "\n______________________________________\n\n\n");
                                                    if (objTop != null)
                                                        objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex1.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                if (objTop != null)
                                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                            }
                            // As in the Outlook loop, the counter moves on after failed rows too,
                            // so the label and the bar track the row position.
                            iFor++;
                        }

                        // A stop request leaves the loop through break, so it still reaches this
                        // Dispose and the file is released. When an exception is caught below,
                        // only the reference is dropped.
                        oPST.Dispose();
                        oPST = null;
                    }
                    catch (Exception ex)
                    {
                        WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                        oPST = null;
                        if (objTop != null)
                            objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
                    }
                }
                m_PS = null;
                // m_BoolStop is read once after both branches. A stop requested at any time, even
                // after the last row, picks the "terminated" message.
                if (m_BoolStop)
                {
                    label1.Invoke((Action)(() => label1.Text = "Data extraction terminated by the user."));
                    button1.Invoke((Action)(() => button1.Text = "Done"));
                    // With zero selected rows, Maximum is 0. It is raised to 1 so the bar can be
                    // shown full. For example, Max 0 becomes Max 1, and then Value is set to 1.
                    if (progressBar1.Maximum == 0)
                    {
                        progressBar1.Invoke((Action)(() => progressBar1.Maximum = 1));
                        progressBar1.Invoke((Action)(() => progressBar1.Value = progressBar1.Maximum));
                    }
                    else
                    {
                        progressBar1.Invoke((Action)(() => progressBar1.Value = progressBar1.Maximum));
                    }
                }
                else
                {
                    label1.Invoke((Action)(() => label1.Text = "Extraction Completed."));
                    // "Done" is the signal that button1_Click and MigrationLevel_FormClosing test
                    // for. It is set only after the loop and the cleanup are complete.
                    button1.Invoke((Action)(() => button1.Text = "Done"));
                    if (progressBar1.Maximum == 0)
                    {
                        progressBar1.Invoke((Action)(() => progressBar1.Maximum = 1));
                        progressBar1.Invoke((Action)(() => progressBar1.Value = progressBar1.Maximum));
                    }
                    else
                    {
                        progressBar1.Invoke((Action)(() => progressBar1.Value = progressBar1.Maximum));
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
            }
        }
        /// <summary>
        /// The button does two jobs. While extraction runs it asks whether to stop; once the text
        /// is "Done" it opens the output folder if the chosen mode's setting asks for that, then
        /// disposes the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (button1.Text == "Done")
                {
                    // m_Chosen picks which form's m_BoolFolderOpen setting applies. In "Email"
                    // mode the folder is only opened when m_BoolOmitStructure is also set.
                    if (MainFormCustom.m_Chosen == "Email")
                    {
                        if (ExtractEmailAddresses.m_BoolOmitStructure)
                        {
                            if (ExtractEmailAddresses.m_BoolFolderOpen)
                            {
                                if (Directory.Exists(MainFormCustom.m_MainPath))
                                {
                                    System.Diagnostics.Process.Start(MainFormCustom.m_MainPath);
                                }
                                else
                                {
                                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                                }
                                // Clearing m_BoolOpenFolderOnClose before Dispose keeps FormClosing
                                // from opening the same folder a second time.
                                m_BoolOpenFolderOnClose = false;
                                this.Dispose();
                            }
                        }
                    }
                    else if (MainFormCustom.m_Chosen == "Attachment")
                    {
                        if (ExtractAttachments.m_BoolFolderOpen)
                        {
                            if (Directory.Exists(MainFormCustom.m_MainPath))
                            {
                                // Process.Start with a folder path lets the shell open that
                                // folder. A missing folder means nothing was written, so a warning
                                // is shown instead.
                                System.Diagnostics.Process.Start(MainFormCustom.m_MainPath);
                            }
                            else if (objTop != null)
                            {
                                objTop.Invoke((Action)(() => MessageBox.Show(objTop, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                            }
                            m_BoolOpenFolderOnClose = false;
                            this.Dispose();
                        }
                    }
                    else if (MainFormCustom.m_Chosen == "Attachment_Selected")
                    {
                        if (AttachmentExtractSelected.m_BoolFolderOpen)
                        {
                            if (Directory.Exists(MainFormCustom.m_MainPath))
                            {
                                System.Diagnostics.Process.Start(MainFormCustom.m_MainPath);
                            }
                            else if (objTop != null)
                            {
                                objTop.Invoke((Action)(() => MessageBox.Show(objTop, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                            }
                            m_BoolOpenFolderOnClose = false;
                            this.Dispose();
                        }
                    }

                    // This Dispose runs in every "Done" case, including modes whose folder-open
                    // setting is off and branches that already disposed the form.
                    this.Dispose();
                }
                else
                {
                    // dialogResult starts as None, so with no objTop nothing is stopped. Invoke
                    // waits for the dialog to close, which means the answer is set before it is
                    // tested below.
                    DialogResult dialogResult = DialogResult.None;
                    if (objTop != null)
                        objTop.Invoke((Action)(() => dialogResult = MessageBox.Show(objTop, "Do you want to stop the data extraction?", "Kernel Outlook Attachment Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question)));
                    // Only sets the flag. The loop in ExtractAttachmentSelected sees it before its
                    // next row, so the current row finishes first.
                    if (dialogResult == DialogResult.Yes)
                        m_BoolStop = true;
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
            }
        }
        /// <summary>
        /// Closing the window follows the same rules as the button, except that it never disposes
        /// the form. When m_BoolOpenFolderOnClose is false, the window closes with no prompt and no
        /// folder, even while extraction runs.
        /// </summary>
        private void MigrationLevel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_BoolOpenFolderOnClose)
                {
                    // When the text is "Done", the folder is opened just as in button1_Click for
                    // the same m_Chosen mode and settings. The close then goes ahead.
                    if (button1.Text == "Done")
                    {
                        if (MainFormCustom.m_Chosen == "Email")
                        {
                            if (ExtractEmailAddresses.m_BoolOmitStructure)
                            {
                                if (ExtractEmailAddresses.m_BoolFolderOpen)
                                {
                                    if (Directory.Exists(MainFormCustom.m_MainPath))
                                    {
                                        System.Diagnostics.Process.Start(MainFormCustom.m_MainPath);
                                    }
                                    else if (objTop != null)
                                    {
                                        objTop.Invoke((Action)(() => MessageBox.Show(objTop, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                                    }
                                }
                            }
                        }
                        else if (MainFormCustom.m_Chosen == "Attachment")
                        {
                            if (ExtractAttachments.m_BoolFolderOpen)
                            {
                                if (Directory.Exists(MainFormCustom.m_MainPath))
                                {
                                    System.Diagnostics.Process.Start(MainFormCustom.m_MainPath);
                                }
                                else if (objTop != null)
                                {
                                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                                }
                            }
                        }
                        else if (MainFormCustom.m_Chosen == "Attachment_Selected")
                        {
                            if (AttachmentExtractSelected.m_BoolFolderOpen)
                            {
                                if (Directory.Exists(MainFormCustom.m_MainPath))
                                {
                                    System.Diagnostics.Process.Start(MainFormCustom.m_MainPath);
                                }
                                else if (objTop != null)
                                {
                                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, "No data found, so there is nothing to display.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                                }
                            }
                        }
                    }
                    else
                    {
                        // While extraction runs, the close is always cancelled, even when the user
                        // answers Yes. A Yes only sets m_BoolStop, so the window stays open until
                        // the loop ends and can then be closed.
                        e.Cancel = true;
                        // Abort is the starting value. Any result other than Yes, including no
                        // dialog because objTop is null, leaves m_BoolStop unchanged.
                        DialogResult dialogResult = DialogResult.Abort;
                        if (objTop != null)
                            objTop.Invoke((Action)(() => dialogResult = MessageBox.Show(objTop, "Do you want to stop the data extraction?", "Kernel Outlook Attachment Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question)));
                        if (dialogResult == DialogResult.Yes)
                            m_BoolStop = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                    objTop.Invoke((Action)(() => MessageBox.Show(objTop, ex.Message, "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Stop)));
            }
        }
        private void progressBar1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Standard form disposal. components owns toolTip1, so disposing the container also
        /// releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the status window: a folder label, a progress bar, a status label, and button1.
        /// button1 starts as "Cancel", which the click and close handlers treat as extraction still
        /// running until ExtractAttachmentSelected sets it to "Done". FormClosing and Load are
        /// wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationLevel));
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelMigratingFolder = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(182, 80);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(413, 19);
            this.label1.TabIndex = 7;
            this.label1.Text = "Please wait, process is ongoing";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 31);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(413, 23);
            this.progressBar1.TabIndex = 5;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // labelMigratingFolder
            // 
            this.labelMigratingFolder.Location = new System.Drawing.Point(12, 9);
            this.labelMigratingFolder.Name = "labelMigratingFolder";
            this.labelMigratingFolder.Size = new System.Drawing.Size(413, 13);
            this.labelMigratingFolder.TabIndex = 9;
            this.labelMigratingFolder.Text = "Extracting Folder";
            this.labelMigratingFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MigrationLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(438, 119);
            this.Controls.Add(this.labelMigratingFolder);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MigrationLevel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Extraction Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MigrationLevel_FormClosing);
            this.Load += new System.EventHandler(this.MigrationLevel_Load);
            this.ResumeLayout(false);
        }
    }
}
