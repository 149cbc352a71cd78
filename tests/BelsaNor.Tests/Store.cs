/*
 * Builds XML text for test stores (items, folders, a store element) and writes it to a fresh
 * directory. It also builds tree nodes tagged for a file's folders. Folder and Mail return text
 * that Write wraps and saves, and Node opens the saved file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace BelsaNor.Tests
{
    /// <summary>Writes small store files for the tests, and opens folders the way the window does.</summary>
    static class Store
    {
        public static string Dir()
        {
            // A new GUID per call, so tests never share a directory.
            string d = Path.Combine(Path.GetTempPath(), "belsanor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        public static string Mail(string subject, string from, string to, string body = "", string attach = null, string extra = "", string created = "2024-03-01T10:00:00")
        {
            // attach is a comma-separated list of names, and each attachment's content is the
            // Base64 of "data " plus its name.
            string a = attach == null ? "" : string.Concat(attach.Split(',').Select(n => "<attachment name=\"" + n + "\">" + Convert.ToBase64String(Encoding.UTF8.GetBytes("data " + n)) + "</attachment>"));
            // extra is spliced in as raw attribute text, so a caller can add any further fields.
            return "<item class=\"IPM.Note\" Subject=\"" + subject + "\" SenderName=\"" + from + "\" SenderEmailAddress=\"" + from + "@example.com\" DeliveryTime=\"2024-03-01T10:00:00\" CreationTime=\"" + created + "\" SentOn=\"2024-03-01T10:00:00\" " + extra + ">"
                + "<recipient type=\"To\" name=\"" + to + "\" address=\"" + to + "@example.com\"/><body>" + body + "</body>" + a + "</item>";
        }

        public static string Mails(int n, string prefix, string attach = null)
        {
            // Subjects are prefix plus a three-digit index; for example Mails(150, "P") gives P000
            // to P149.
            return string.Concat(Enumerable.Range(0, n).Select(i => Mail(prefix + i.ToString("000"), "s" + i, "r" + i, "", attach)));
        }

        public static string Folder(string name, string cls, string content)
        {
            return "<folder name=\"" + name + "\" class=\"" + cls + "\">" + content + "</folder>";
        }

        public static string Write(string dir, string file, string name, string content)
        {
            string path = Path.Combine(dir, file);
            // The store's display name comes from name, not from the file name.
            File.WriteAllText(path, "<store name=\"" + name + "\">" + content + "</store>");
            return path;
        }

        /// <summary>A tree node for a data-file folder, tagged as the window tags it.</summary>
        public static TreeNode Node(string file, params string[] path)
        {
            using (PersonalStorage ps = PersonalStorage.FromFile(file, false))
            {
                FolderInfo f = ps.RootFolder;
                // The root node is titled with the file name; its RootID is the root folder's
                // entry ID, and StoreId is left empty.
                TreeNode node = new TreeNode(Path.GetFileName(file)) { Tag = new FolderIdGetSet { Id = f.EntryIdString, Path = file, Type = "ostpst", RootID = f.EntryIdString, StoreId = "" } };
                foreach (string p in path)
                {
                    // Walks one path level at a time by display name; First throws if a level is
                    // missing.
                    f = f.GetSubFolders().First(s => s.DisplayName == p);
                    // Each child copies RootID from its parent, so every node on the path carries
                    // the same root ID.
                    TreeNode child = new TreeNode(p) { Tag = new FolderIdGetSet { Name = p, Id = f.EntryIdString, Path = file, Type = "ostpst", RootID = ((FolderIdGetSet)node.Tag).RootID, StoreId = "" } };
                    node.Nodes.Add(child);
                    node = child;
                }
                // Returns the deepest node, whose Parent chain leads back to the root. Only IDs
                // and paths are kept once the storage is closed.
                return node;
            }
        }
    }
}
