/*
 * Exports the attachments of the messages in a PST storage file to a folder tree on disk that
 * mirrors the storage's own folders, and shows progress on this form while it runs.
 * ExtractRecursivePST builds a target directory from the selected tree node's path under
 * MainFormCustom.m_MainPath and opens the storage into m_PS. It then passes either every top-level
 * folder, for a root node, or the single folder found by id to RecursePST. RecursePST creates each
 * directory, saves the filtered attachments of each message, then calls itself for every
 * subfolder. m_PS must stay open until the recursion returns, m_BoolStop is polled between folders
 * and items to cancel, and errors are appended to a log file and shown in a message box on the
 * form's thread.
 */
using Aspose.Cells;
using Aspose.Email.Storage.Pst;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MigrationLevel : Form
    {
        public int iMax = 0;
        /// <summary>
        /// Reset to zero at the start of every folder in RecursePST.
        /// </summary>
        public int iProcessing;
        /// <summary>
        /// Storage opened by ExtractRecursivePST or ExtractRecursivePSTEmails and read by
        /// RecursePST to pull attachments, so it is a field rather than a local. It is disposed and
        /// cleared once the whole recursion has returned.
        /// </summary>
        PersonalStorage m_PS;
        /// <summary>
        /// Owner and thread target for every error box; set to this in the constructor, and each
        /// error path checks it for null before showing anything.
        /// </summary>
        Form objTop;
        public const string strRKey = "YOUR-REGISTRATION-KEY-1";
        public const string strRKey1 = "YOUR-REGISTRATION-KEY-2";
        /// <summary>
        /// Appends one entry to the file at MainFormCustom.m_logFilePath, creating its directory
        /// and the file first when they are missing. Every failure is swallowed, so callers can log
        /// from inside their own catch blocks without a second exception escaping. Each call opens
        /// and closes the file again, so no handle is held between entries.
        /// </summary>
        public static void WriteLog(string strLog)
        {
            try
            {
                FileStream Log = null;
                DirectoryInfo logDirInfo = null;
                FileInfo logFileInfo = new FileInfo(MainFormCustom.m_logFilePath);
                logDirInfo = new DirectoryInfo(logFileInfo.DirectoryName);
                // The directory must exist before FileInfo.Create or an append stream can open a
                // file inside it.
                if (!logDirInfo.Exists) logDirInfo.Create(); if (!logFileInfo.Exists)
                {
                    Log = logFileInfo.Create();
                }
                else
                {
                    Log = new FileStream(MainFormCustom.m_logFilePath, FileMode.Append);
                }
                StreamWriter log = new StreamWriter(Log);
                log.WriteLine(strLog);
                // Closing the writer flushes it and closes the FileStream under it, so the entry
                // is on disk before the method returns.
                log.Close();
            }
            catch (Exception)
            {
            }

        }
        private IContainer components;
        private Button button1;
        public Label label1;
        public ProgressBar progressBar1;
        private Label labelMigratingFolder;
        private ToolTip toolTip1;

        public string m_MigBool = "";
        public string iFolder = "";

        /// <summary>
        /// The fixed border keeps the user from resizing the form. objTop is set here so that the
        /// extraction methods have an owner for their error dialogs, and m_BoolOpenFolderOnClose
        /// starts out true.
        /// </summary>
        public MigrationLevel()
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            objTop = this;
            m_BoolOpenFolderOnClose = true;

        }

        /// <summary>
        /// Returns path unchanged when no file exists there; otherwise it tries "(1)", "(2)" and so
        /// on before the extension until a free name turns up. For example, if D:\Out\a.pdf and
        /// D:\Out\a(1).pdf both exist, the result is D:\Out\a(2).pdf. A path with no backslash
        /// makes GetDirectoryName throw, and then the error is logged and shown and null is
        /// returned, so callers must handle null.
        /// </summary>
        public string UniquePath(string path)
        {
            try
            {
                string dirName = GetDirectoryName(path);
                string fileName = GetFileNameWithoutExtension(path);
                string fileExt = GetExtension(path);
                int counter = 1;
                while (File.Exists(path))
                {
                    // Each candidate is built from the original name parts, so counters replace
                    // one another and don't pile up as a(1)(2).
                    path = Path.Combine(dirName, fileName + "(" + counter.ToString() + ")" + fileExt);
                    counter++;
                }
                return path;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (objTop != null)
                {
                    // Invoke runs the dialog on the thread that owns the form and blocks until it
                    // is dismissed, so work pauses while the error is on screen.
                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                  "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                }
                return null;
            }
        }
        /// <summary>
        /// tr is the selected tree node, id the storage folder id behind it and path the storage
        /// file. A node with no parent stands for the whole storage, so each of its top-level
        /// folders is exported into its own subdirectory. Any other node is looked up by id and
        /// exported straight into the directory built from its tree path.
        /// </summary>
        public void ExtractRecursivePST(TreeNode tr, string id, string path)
        {
            try
            {
                // Colons are removed from the tree path. A leading empty segment resets the result
                // to a single backslash, in the same way RecursePST rebuilds its path; one further
                // on, as after a drive root "C:\", is kept.
                string[] arrstr = (MainFormCustom.m_MainPath + "\\" + tr.FullPath.Replace(":", "")).Split('\\');
                string strFullPath = "";
                foreach (string str in arrstr)
                {
                    // For a UNC main path such as \\srv\share, the two leading empty segments give
                    // "\" and then "\\srv", so the UNC form survives; "D:\Out" with tree path
                    // "Inbox\Work" simply becomes "D:\Out\Inbox\Work".
                    if (str == "" && (strFullPath == "" || strFullPath == "\\"))
                    {
                        strFullPath = "\\";
                    }
                    else if (strFullPath == "")
                    {
                        strFullPath = str.Trim();
                    }

                    else
                    {
                        strFullPath = strFullPath + "\\" + str.Trim();
                    }
                }
                // Only the part below m_MainPath is cleaned of characters that a directory name
                // can't hold.
                strFullPath = funToMakeDirAcceptable(strFullPath);
                {
                    m_PS = PersonalStorage.FromFile(path);

                    if (tr.Parent == null)
                    {
                        // Colons are removed from each top-level name before the path is built,
                        // and the rest is cleaned inside RecursePST.
                        foreach (var v in m_PS.RootFolder.GetSubFolders())
                        {
                            // Cancel is checked before each top-level folder, and RecursePST
                            // checks it again inside.
                            if (m_BoolStop)
                            {
                                break;
                            }
                            string strSubFolder = strFullPath + "\\" + v.DisplayName.Replace(":", "");
                            RecursePST(v, strSubFolder);
                        }
                    }
                    else
                    {
                        FolderInfo fInfo = null;
                        // If no folder has this id, nothing is exported and no message is shown.
                        if (m_PS.TryToGetFolderById(id, out fInfo))
                        {
                            RecursePST(fInfo, strFullPath);
                        }
                    }
                    // Disposal waits until the recursion has returned, because every attachment
                    // read goes through m_PS. Clearing the field afterwards keeps it from pointing
                    // at a disposed storage.
                    m_PS.Dispose();
                    m_PS = null;
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                // Disposes the storage when the failure came after it was opened.
                if (m_PS != null)
                {
                    m_PS.Dispose();
                }
                if (objTop != null)
                {
                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                  "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                }
            }



        }
        /// <summary>
        /// Same flow as ExtractRecursivePST, but folders go to RecursePSTEmails. The path rebuild
        /// here has no special case for empty segments, and top-level display names are appended
        /// with their colons kept.
        /// </summary>
        public void ExtractRecursivePSTEmails(TreeNode tr, string id, string path)
        {
            string strFullPath = "";
            try
            {
                // An empty segment at the start leaves the result empty, so leading separators are
                // dropped: a main path \\srv\share with node "Inbox" becomes srv\share\Inbox. An
                // empty segment further on adds a bare backslash.
                string[] arrstr = (MainFormCustom.m_MainPath + "\\" + tr.FullPath.Replace(":", "")).Split('\\');
                foreach (string str in arrstr)
                {
                    if (strFullPath.Equals(""))
                    {
                        strFullPath = str.Trim();
                    }

                    else
                    {
                        strFullPath = strFullPath + "\\" + str.Trim();
                    }
                }
                strFullPath = funToMakeDirAcceptable(strFullPath);
                {
                    m_PS = PersonalStorage.FromFile(path);

                    if (tr.Parent == null)
                    {
                        foreach (var v in m_PS.RootFolder.GetSubFolders())
                        {
                            if (m_BoolStop)
                            {
                                break;
                            }
                            string strSubFolder = strFullPath + "\\" + v.DisplayName;
                            RecursePSTEmails(v, strSubFolder);
                        }
                    }
                    else
                    {
                        FolderInfo fInfo = null;
                        if (m_PS.TryToGetFolderById(id, out fInfo))
                        {
                            RecursePSTEmails(fInfo, strFullPath);
                        }
                    }

                    m_PS.Dispose();
                    m_PS = null;
                }
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                if (m_PS != null)
                {
                    m_PS.Dispose();
                }
                if (objTop != null)
                {
                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                  "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                }
            }

        }
        /// <summary>
        /// Returns m_MainPath + "\" + a cleaned relative part. It first strips the \\?\UNC\ and
        /// \\?\ prefixes, then replaces invalid path characters and : / ? * &lt; &gt; | in the
        /// relative part with '_'. It also turns the dots of any segment made only of dots and
        /// spaces into underscores. Example: with m_MainPath D:\Out, "D:\Out\Re: a?b\.." becomes
        /// "D:\Out\Re_ a_b\__".
        /// </summary>
        public string funToMakeDirAcceptable(string strPath)
        {
            // The UNC prefix is removed before the plain one because the plain one is its start;
            // the other order would leave "UNC\" behind.
            strPath = strPath.Replace("\\\\?\\UNC\\", "");
            strPath = strPath.Replace("\\\\?\\", "");
            // When the input doesn't begin with m_MainPath + "\", nothing is cut here and the
            // whole input, drive colon included, is cleaned and placed under m_MainPath. So "C:\x"
            // becomes "D:\Out\C_\x".
            string strPathfolder = strPath.Replace(MainFormCustom.m_MainPath + "\\", "");
            char[] invalidpathchars = Path.GetInvalidPathChars();
            foreach (char c in invalidpathchars)
            {
                if (strPathfolder.Contains(c))
                {
                    strPathfolder = strPathfolder.Replace(c, '_');
                }
            }
            // This test only saves work; each Replace does nothing when its character is absent.
            if (strPathfolder.Contains(":") || strPathfolder.Contains("/") || strPathfolder.Contains("?") || strPathfolder.Contains("*")
                || strPathfolder.Contains("<") || strPathfolder.Contains(">") || strPathfolder.Contains("|"))
            {

                strPathfolder = strPathfolder.Replace("?", "_");

                strPathfolder = strPathfolder.Replace("/", "_");
                strPathfolder = strPathfolder.Replace("*", "_");
                strPathfolder = strPathfolder.Replace("<", "_");
                strPathfolder = strPathfolder.Replace(">", "_");
                strPathfolder = strPathfolder.Replace("|", "_");
                strPathfolder = strPathfolder.Replace(":", "_");
            }
            string[] folderSegments = strPathfolder.Split('\\');
            for (int iSeg = 0; iSeg < folderSegments.Length; iSeg++)
            {
                string strSegment = folderSegments[iSeg].Trim();
                // A segment such as "." or " .. " would be read as the current or parent directory
                // rather than a new folder, so its dots become underscores: " .. " turns into " __
                // ".
                if (strSegment.Length > 0 && strSegment.Trim('.').Trim().Length == 0)
                {
                    folderSegments[iSeg] = folderSegments[iSeg].Replace('.', '_');
                }
            }
            strPathfolder = string.Join("\\", folderSegments);
            strPath = MainFormCustom.m_MainPath + "\\" + strPathfolder;
            return strPath;
        }
        /// <summary>
        /// Exports one folder and then its subfolders. It shows the folder path, reads the
        /// messages, creates the target directory and saves the attachments of each message into it
        /// in blocks of 1000. Then it calls itself once for each subfolder with strPath + "\" +
        /// name. A failure in the main body is logged. For the end-of-stream message the recursion
        /// still goes on into subfolders; for any other message it is shown and the method returns
        /// without visiting subfolders.
        /// </summary>
        public void RecursePST(FolderInfo fI, string strfull)
        {
            // Rebuilding the path trims spaces around each segment. A leading empty segment, such
            // as the one before a leading backslash, resets the result to a single backslash; one
            // further on, as after a drive root "C:\", is kept.
            string[] arrstr = strfull.Split('\\');
            string strPath = "";
            try
            {
                foreach (string str in arrstr)
                {
                    if (str == "" && (strPath == "" || strPath == "\\"))
                    {
                        strPath = "\\";
                    }
                    else if (strPath == "")
                    {
                        strPath = str.Trim();
                    }

                    else
                    {
                        strPath = strPath + "\\" + str.Trim();
                    }
                }
                // The label and tooltip show the path before cleaning, relative to m_MainPath, so
                // the user sees the real folder names.
                labelMigratingFolder.Invoke(new Action(() => labelMigratingFolder.Text = strPath.Replace(MainFormCustom.m_MainPath + "\\", "")));
                labelMigratingFolder.Invoke(new Action(() => toolTip1.SetToolTip(labelMigratingFolder, strPath.Replace(MainFormCustom.m_MainPath + "\\", ""))));
                strPath = funToMakeDirAcceptable(strPath);
                // The bar is cleared for each folder and stays empty until the message count is
                // known.
                progressBar1.Invoke(new Action(() => progressBar1.Value = 0));
                iProcessing = 0;
                progressBar1.Invoke(new Action(() => progressBar1.Maximum = 0));
                // contents stays null for an empty folder, and iTotal below treats that the same
                // as an empty collection.
                MessageInfoCollection contents = null;
                if (fI.ContentCount > 0)
                {

                    // In free or expired mode only the first 10 messages are read; folders with 10
                    // or fewer messages are read whole in every mode.
                    if (fI.ContentCount > 10)
                    {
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
                        contents = fI.GetContents();
                    }
                }

                int iTotal = 0;

                if (contents == null || contents.Count == 0)
                {
                    iTotal = 0;
                }

                else
                {
                    iTotal = contents.Count;
                }
                var strDir = "";
                string strPathFinal = "";
                strPathFinal = strPath;
                // With ExtractAttachments.m_BoolEmptyFolder set, a folder with no messages gets no
                // directory and strDir stays empty; that does no harm, since there are no items to
                // save. Without it, every folder gets a directory, even an empty one.
                if (ExtractAttachments.m_BoolEmptyFolder)
                {
                    if (iTotal > 0)
                    {
                        if (!Directory.Exists(strPathFinal))
                        {

                            try
                            {
                                // Trailing dots are removed from each segment and from the end:
                                // "D:\Out\b.\c." becomes "D:\Out\b\c".
                                while (strPathFinal.Contains(".\\"))
                                {
                                    strPathFinal = strPathFinal.Replace(".\\", "\\");
                                }
                                strPathFinal = strPathFinal.TrimEnd('.');
                                char[] invalidpathchars = Path.GetInvalidPathChars();
                                foreach (char c in invalidpathchars)
                                {
                                    if (strPathFinal.Contains(c))
                                    {
                                        strPathFinal = strPathFinal.Replace(c, '_');
                                    }
                                }
                                Directory.CreateDirectory(strPathFinal);

                                // strDir holds the form of the path that worked, and attachment
                                // paths are built from it, so a directory made with a prefix keeps
                                // that prefix for its files.
                                strDir = strPathFinal;
                            }
                            catch (Exception ex)
                            {
                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                // The exception is told apart only by its exact message text. That
                                // one message gets a dialog and leaves strDir empty; every other
                                // failure goes on to the long-path attempts.
                                if (ex.Message.Equals("Illegal characters in path."))
                                {

                                    if (objTop != null)
                                    {
                                        objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                                      "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        string strLong = "";
                                        // The \\?\ prefix lets the Win32 file functions accept
                                        // paths longer than the usual MAX_PATH limit.
                                        string longPathPrefix = @"\\?\";
                                        if (strPathFinal.Contains(longPathPrefix))
                                        {
                                            strLong = strPathFinal;
                                        }
                                        else
                                        {
                                            strLong = longPathPrefix + strPathFinal;
                                        }
                                        char[] invalidpathchars = Path.GetInvalidPathChars();
                                        foreach (char c in invalidpathchars)
                                        {
                                            if (strLong.Contains(c))
                                            {
                                                strLong = strLong.Replace(c, '_');
                                            }
                                        }
                                        Directory.CreateDirectory(strLong);

                                        strDir = strLong;
                                    }
                                    catch (Exception exLongCreate)
                                    {
                                        // Last attempt, in UNC long form: any \\?\ prefix is
                                        // removed, leading backslashes are stripped, and \\?\UNC\
                                        // is added, so "\\srv\share\a" becomes
                                        // "\\?\UNC\srv\share\a". If this throws too, the exception
                                        // leaves this catch and reaches the method's outer catch.
                                        WriteLog(DateTime.Now.ToString() + "___" + exLongCreate.Message + "\n" + exLongCreate.StackTrace + "\n______________________________________\n\n\n");
                                        string strLongCreate = "";
                                        if (strPathFinal.Contains(@"\\?\"))
                                        {
                                            strPathFinal = strPathFinal.Replace(@"\\?\", "");
                                            strLongCreate = @"\\?\UNC\" + GetNetworkPathForLongPath(strPathFinal);
                                        }
                                        else
                                        {
                                            strLongCreate = @"\\?\UNC\" + GetNetworkPathForLongPath(strPathFinal);
                                        }
                                        char[] invalidpathchars = Path.GetInvalidPathChars();
                                        foreach (char c in invalidpathchars)
                                        {
                                            if (strLongCreate.Contains(c))
                                            {
                                                strLongCreate = strLongCreate.Replace(c, '_');
                                            }
                                        }
                                        Directory.CreateDirectory(strLongCreate);
                                        strDir = strLongCreate;
                                    }

                                }


                            }


                        }
                        else
                        {
                            // An existing directory is used as it is, with no cleaning.
                            strDir = strPathFinal;
                        }
                    }

                }

                else
                {
                    // Same three-step creation as above, but done for every folder whatever its
                    // message count.
                    if (!Directory.Exists(strPathFinal))
                    {

                        try
                        {
                            while (strPathFinal.Contains(".\\"))
                            {
                                strPathFinal = strPathFinal.Replace(".\\", "\\");
                            }
                            strPathFinal = strPathFinal.TrimEnd('.');
                            char[] invalidpathchars = Path.GetInvalidPathChars();
                            foreach (char c in invalidpathchars)
                            {
                                if (strPathFinal.Contains(c))
                                {
                                    strPathFinal = strPathFinal.Replace(c, '_');
                                }
                            }
                            Directory.CreateDirectory(strPathFinal);
                            strDir = strPathFinal;
                        }
                        catch (Exception ex)
                        {
                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                            if (ex.Message.Equals("Illegal characters in path."))
                            {

                                if (objTop != null)
                                {
                                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                                  "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                }
                            }
                            else
                            {
                                try
                                {
                                    string strLong = "";
                                    string longPathPrefix = @"\\?\";
                                    if (strPathFinal.Contains(longPathPrefix))
                                    {
                                        strLong = strPathFinal;
                                    }
                                    else
                                    {
                                        strLong = longPathPrefix + strPathFinal;
                                    }
                                    char[] invalidpathchars = Path.GetInvalidPathChars();
                                    foreach (char c in invalidpathchars)
                                    {
                                        if (strLong.Contains(c))
                                        {
                                            strLong = strLong.Replace(c, '_');
                                        }
                                    }
                                    Directory.CreateDirectory(strLong);

                                    strDir = strLong;
                                }
                                catch (Exception exLongCreate)
                                {
                                    WriteLog(DateTime.Now.ToString() + "___" + exLongCreate.Message + "\n" + exLongCreate.StackTrace + "\n______________________________________\n\n\n");
                                    string strLongCreate = "";
                                    if (strPathFinal.Contains(@"\\?\"))
                                    {
                                        strPathFinal = strPathFinal.Replace(@"\\?\", "");
                                        strLongCreate = @"\\?\UNC\" + GetNetworkPathForLongPath(strPathFinal);
                                    }
                                    else
                                    {
                                        strLongCreate = @"\\?\UNC\" + GetNetworkPathForLongPath(strPathFinal);
                                    }
                                    char[] invalidpathchars = Path.GetInvalidPathChars();
                                    foreach (char c in invalidpathchars)
                                    {
                                        if (strLongCreate.Contains(c))
                                        {
                                            strLongCreate = strLongCreate.Replace(c, '_');
                                        }
                                    }
                                    Directory.CreateDirectory(strLongCreate);
                                    strDir = strLongCreate;
                                }


                            }


                        }


                    }
                    else
                    {
                        strDir = strPathFinal;
                    }
                }

                // Value is set to each item's index before that item is handled, so it runs from 0
                // to iTotal - 1.
                progressBar1.Invoke(new Action(() => progressBar1.Maximum = iTotal));

                // Splits the items into blocks of 1000 with a short last block. For 2500 items,
                // iSec is 2 and iLen is 500, which gives three blocks: 0-999, 1000-1999 and
                // 2000-2499. For 2000 items there are exactly two full blocks, and for 700 items
                // there is a single block, 0-699.
                int iSec = iTotal / 1000;
                int iLen = iTotal % 1000;
                int j = 0;
                int iForCheck = 0;


                if (iSec == 0)
                {
                    iForCheck = 1;
                }
                else
                {
                    if (iLen != 0)
                    {
                        iForCheck = iSec + 1;
                    }

                    else
                    {
                        iForCheck = iSec;
                    }
                }
                if (iTotal > 0)
                {
                    for (; iForCheck > j; j++)
                    {
                        if (m_BoolStop)
                        {
                            break;
                        }
                        int iMinFinal = 0;
                        int iMaxFinal = 0;
                        // Only the last block can be partial: it takes iLen items when there is a
                        // remainder and 1000 when there is none.
                        if (iForCheck - 1 == j)
                        {
                            if (iLen != 0)
                            {
                                iMinFinal = j * 1000;
                                iMaxFinal = iMinFinal + iLen;
                            }
                            else
                            {
                                iMinFinal = j * 1000;
                                iMaxFinal = iMinFinal + 1000;
                            }

                        }
                        else
                        {
                            iMinFinal = j * 1000;
                            iMaxFinal = iMinFinal + 1000;
                        }
                        // m_BoolStop is checked per item as well as per block, so a cancel stops
                        // within the current block instead of at its end.
                        for (int i = iMinFinal; i < iMaxFinal; i++)
                        {

                            if (m_BoolStop)
                            {
                                break;
                            }

                            // Invoke is synchronous, so the lambda reads i before the loop moves
                            // it on.
                            progressBar1.Invoke(new Action(() => progressBar1.Value = i));
                            label1.Invoke(new Action(() => label1.Text = "Extracting item No.- " + i + " of " + iTotal));
                            var msg = contents[i];
                            // Attachments come from the storage object opened by the caller, so
                            // m_PS must stay open for the whole recursion. An item that cannot be
                            // read is logged, and shown unless its stream ended early, and the
                            // loop goes on with the next item.
                            Aspose.Email.Mapi.MapiAttachmentCollection mapiAttachmentCollection = null;
                            try
                            {
                                mapiAttachmentCollection = m_PS.ExtractAttachments(msg);
                            }
                            catch (Exception ex)
                            {
                                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                // Whatever the message, the item's attachments are skipped and the
                                // loop goes on.
                                if (ex.Message != "Unable to read beyond the end of the stream." && objTop != null)
                                {
                                    objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                                  "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                }
                            }

                            if (mapiAttachmentCollection != null)
                            {
                                if (mapiAttachmentCollection.Count > 0)
                                {
                                    foreach (var attach in mapiAttachmentCollection)
                                    {
                                        // Attachments with no long file name are never saved.
                                        if (!String.IsNullOrEmpty(attach.LongFileName))
                                        {
                                            // With the filter on, include mode saves only
                                            // extensions listed in ExtractAttachments.m_ExtFilter
                                            // and exclude mode saves all the others. With it off,
                                            // every attachment is saved. GetExtension keeps the
                                            // dot, as in ".PDF", and the match ignores case.
                                            if (ExtractAttachments.m_BoolFilter)
                                            {
                                                if (ExtractAttachments.m_BoolInclude)
                                                {
                                                    Boolean bFlag = false;
                                                    foreach (string strFilter in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if ((GetExtension(attach.LongFileName)).Equals(strFilter, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            bFlag = true;
                                                        }
                                                    }

                                                    if (bFlag)
                                                    {
                                                        try
                                                        {
                                                            string strSavedPath = attach.LongFileName;
                                                            // GetInvalidFileNameChars includes both separators,
                                                            // so the name can't add folders below strDir;
                                                            // "a/b.pdf" is saved as "a_b.pdf".
                                                            char[] invalidpathchars = Path.GetInvalidFileNameChars();
                                                            foreach (char c in invalidpathchars)
                                                            {
                                                                if (strSavedPath.Contains(c))
                                                                {
                                                                    strSavedPath = strSavedPath.Replace(c, '_');
                                                                }
                                                            }
                                                            // An attachment with no binary data is skipped.
                                                            if (attach.BinaryData != null)
                                                            {
                                                                FunToSaveAttachmentUnique(strDir + "\\" + strSavedPath, "ostpst", attach);
                                                            }

                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                            if (objTop != null)
                                                            {
                                                                objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                                                              "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                                            }
                                                        }

                                                    }
                                                }
                                                else
                                                {
                                                    // Exclude mode: the attachment is saved unless its
                                                    // extension matches one of the filter entries.
                                                    Boolean bFlag = true;
                                                    foreach (string strFilter in ExtractAttachments.m_ExtFilter)
                                                    {
                                                        if ((GetExtension(attach.LongFileName)).Equals(strFilter, StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            bFlag = false;
                                                        }
                                                    }

                                                    if (bFlag)
                                                    {
                                                        try
                                                        {
                                                            string strSavedPath = attach.LongFileName;
                                                            char[] invalidpathchars = Path.GetInvalidFileNameChars();
                                                            foreach (char c in invalidpathchars)
                                                            {
                                                                if (strSavedPath.Contains(c))
                                                                {
                                                                    strSavedPath = strSavedPath.Replace(c, '_');
                                                                }
                                                            }
                                                            if (attach.BinaryData != null)
                                                            {
                                                                FunToSaveAttachmentUnique(strDir + "\\" + strSavedPath, "ostpst", attach);
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                            if (objTop != null)
                                                            {
                                                                objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                                                              "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                                            }
                                                        }

                                                    }

                                                }

                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // Filter off: every named attachment with data is
                                                    // saved.
                                                    string strSavedPath = attach.LongFileName;
                                                    char[] invalidpathchars = Path.GetInvalidFileNameChars();
                                                    foreach (char c in invalidpathchars)
                                                    {
                                                        if (strSavedPath.Contains(c))
                                                        {
                                                            strSavedPath = strSavedPath.Replace(c, '_');
                                                        }
                                                    }
                                                    if (attach.BinaryData != null)
                                                    {
                                                        FunToSaveAttachmentUnique(strDir + "\\" + strSavedPath, "ostpst", attach);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                                                    if (objTop != null)
                                                    {
                                                        objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                                                      "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                // End-of-stream failures are only logged, and control falls through to the
                // subfolder loop below.
                if (ex.Message != "Unable to read beyond the end of the stream.")
                {
                    if (objTop != null)
                    {
                        objTop.Invoke(new Action(() => MessageBox.Show(objTop, ex.Message,
                        "Mailbox File Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                    }

                    return;
                }


            }

            // Each child path is built from this folder's cleaned strPath, with colons removed
            // from the child's name; the rest of the cleaning happens inside the child call.
            // Recursion depth equals the depth of the folder tree.
            if (fI.HasSubFolders)
            {
                foreach (var v in fI.GetSubFolders())
                {
                    if (m_BoolStop)
                    {
                        return;
                    }
                    string strSubFolder = strPath + "\\" + (v.DisplayName).Replace(":", "");
                    RecursePST(v, strSubFolder);
                }
            }



        }
        /// <summary>
        /// Returns the text from the last dot of the last backslash segment, dot included, or ""
        /// when that segment has no dot. "C:\a.b\c.tar.gz" gives ".gz" and "C:\a.b\c" gives "".
        /// Only backslashes count as separators.
        /// </summary>
        public string GetExtension(string str)
        {
            string Ext, fileName;
            Ext = "";
            fileName = "";

            int i = str.LastIndexOf("\\");
            fileName = str.Substring(i + 1, str.Length - (i + 1));
            if (fileName.Contains("."))
            {
                int inti = fileName.LastIndexOf(".");
                Ext = (fileName.Substring(inti,
fileName.Length - inti));
            }
            else
            {
                Ext = "";
            }
            return Ext;
        }
        /// <summary>
        /// Returns the last backslash segment without the part from its last dot on:
        /// "C:\x\c.tar.gz" gives "c.tar", and a name such as ".cfg" gives "".
        /// </summary>
        public string GetFileNameWithoutExtension(string str)
        {
            string strName, fileName;
            strName = "";
            fileName = "";
            int i = str.LastIndexOf("\\");
            fileName = str.Substring(i + 1, str.Length - (i + 1));
            int inti = fileName.LastIndexOf(".");
            if (fileName.Contains("."))
            {
                strName = (fileName.Substring(0,
inti));
            }
            else
            {
                strName = fileName;
            }
            return strName;
        }
        /// <summary>
        /// Returns the text after the last backslash, or the whole string when there is none, since
        /// LastIndexOf then gives -1.
        /// </summary>
        public string GetFileName(string str)
        {
            int j = str.LastIndexOf("\\");
            string strName = str.Substring(j + 1, str.Length - (j + 1));
            return strName;
        }
        /// <summary>
        /// Returns the text before the last backslash, so "C:\dir\a.pdf" gives "C:\dir" and
        /// "C:\a.pdf" gives "C:". A string with no backslash makes Substring throw.
        /// </summary>
        public string GetDirectoryName(string str)
        {
            int j = str.LastIndexOf("\\");
            string strName = str.Substring(0, j);
            return strName;
        }
        /// <summary>
        /// Replaces invalid path characters, then converts the path to Win32 long-path form. A path
        /// starting with a backslash becomes \\?\UNC\ + the rest after its first two characters. A
        /// path with a colon just gets \\?\ in front. A relative path is joined to the current
        /// directory and then prefixed, so with a current directory of C:\work, "sub\f.txt" becomes
        /// "\\?\C:\work\sub\f.txt". Failures are swallowed, and trailing dots are trimmed from the
        /// result.
        /// </summary>
        public static string GetWin32LongPath(string path)
        {
            char[] invalidpathchars = Path.GetInvalidPathChars();
            foreach (char c in invalidpathchars)
            {
                if (path.Contains(c))
                {
                    path = path.Replace(c, '_');
                }
            }
            // Paths that already carry the prefix are returned at once, without the trailing-dot
            // trim at the end. The prefix is Windows' own: elsewhere paths need none.
            if (path.StartsWith(@"\\?\") || Path.DirectorySeparatorChar != '\\')
            {
                return path;
            }
            try
            {
                //If the absolute path begins with a backslash, then it is an UNC path on some network share. 
                //Construct the appropriate format and return the string.
                if (path.StartsWith(@"\"))
                {
                    path = @"\\?\UNC\" + path.Substring(2);

                }
                //Else, we need to look up the current directory if necessary to convert a relative path to a full path.
                else
                {
                    if (path.Contains(":"))
                    {
                        //This is already an absolute path. Append @"\\?\" and return.
                        path = @"\\?\" + path;
                    }
                    //This is a relative path so get current directory.
                    else
                    {
                        path = Combine(Environment.CurrentDirectory, path);
                        // Combine can leave "\.\" pieces, which are folded to single backslashes
                        // because the \\?\ form doesn't collapse them.
                        while (path.Contains(@"\.\"))
                        {
                            path = path.Replace(@"\.\", @"\");
                        }
                        path = @"\\?\" + path;
                    }


                }
            }
            catch (Exception)
            {
            }


            return path.TrimEnd('.');
        }
        /// <summary>
        /// Joins the two parts with exactly one backslash and drops trailing dots from the second:
        /// "C:\work\" and "\sub." give "C:\work\sub".
        /// </summary>
        static string Combine(string path1, string path2)
        {
            string str = path1.TrimEnd('\\') + "\\" + path2.TrimStart('\\').TrimEnd('.');
            return str;
        }
        /// <summary>
        /// Strips every leading backslash so the result can follow \\?\UNC\: "\\srv\share\a" gives
        /// "srv\share\a". An input made only of backslashes ends empty; the next Substring then
        /// throws, the error is logged and "" is returned.
        /// </summary>
        public string GetNetworkPathForLongPath(string strLongPath)
        {
            string strnetworkpath = strLongPath;
            try
            {
                while (true)
                {
                    if (((string.Compare((strLongPath.Substring(0, 1)),
                    @"\",
                    StringComparison.OrdinalIgnoreCase)) == 0))
                    {
                        strLongPath = strLongPath.Substring(1);
                    }

                    else
                    {
                        break;
                    }

                }
                strnetworkpath = strLongPath;
            }
            catch (Exception ex)
            {
                WriteLog(DateTime.Now.ToString() + "___" + ex.Message + "\n" + ex.StackTrace + "\n______________________________________\n\n\n");
                strnetworkpath = strLongPath;


            }

            return strnetworkpath;
        }

    }
}
