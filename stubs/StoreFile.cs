// Stand-in data layer shared by the Aspose.Email and Redemption stand-ins: both read Outlook data
// from one plain XML "store file" (see README, "Store files"), since no served package reads PST/OST.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Stubs
{
    /// <summary>One store file: a tree of folders holding items. Entry IDs come from each
    /// folder's and item's place in the file, so they are the same on every open.</summary>
    public class StoreFile
    {
        public string Path;
        public string Name;
        public StoreFolder Root;

        public static StoreFile Load(string path)
        {
            string full = System.IO.Path.GetFullPath(path);
            XElement x = XDocument.Load(full).Root;
            if (x == null || x.Name.LocalName != "store")
                throw new InvalidDataException("Not a store file: " + path);
            StoreFile s = new StoreFile { Path = full };
            s.Name = (string)x.Attribute("name") ?? System.IO.Path.GetFileNameWithoutExtension(full);
            s.Root = new StoreFolder(s, null, x, full + "#");
            return s;
        }

        /// <summary>The store files of the mail profile: the *.xml files in the folder that
        /// OUTLOOK_PROFILE names.</summary>
        public static List<StoreFile> Profile()
        {
            string dir = Environment.GetEnvironmentVariable("OUTLOOK_PROFILE");
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                throw new InvalidOperationException("No mail profile found: OUTLOOK_PROFILE does not name a folder.");
            List<StoreFile> stores = Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal).Select(Load).ToList();
            if (stores.Count == 0)
                throw new InvalidOperationException("The mail profile holds no store.");
            return stores;
        }

        /// <summary>The store that an entry ID belongs to, loaded from the file it names.</summary>
        public static StoreFile FromId(string id)
        {
            int i = id == null ? -1 : id.IndexOf('#');
            if (i < 0)
                throw new ArgumentException("Unknown entry ID: " + id);
            return Load(id.Substring(0, i));
        }

        public StoreFolder FindFolder(string id)
        {
            return Root.All().FirstOrDefault(f => f.EntryId == id);
        }

        public StoreItem FindItem(string id)
        {
            int i = id == null ? -1 : id.LastIndexOf('!');
            StoreFolder f = i < 0 ? null : FindFolder(id.Substring(0, i));
            return f == null ? null : f.Items.FirstOrDefault(m => m.EntryId == id);
        }
    }

    public class StoreFolder
    {
        public StoreFile Store;
        public StoreFolder Parent;
        public string EntryId;
        public string Name;
        public string Class;
        public List<StoreFolder> Folders = new List<StoreFolder>();
        public List<StoreItem> Items = new List<StoreItem>();

        public StoreFolder(StoreFile store, StoreFolder parent, XElement x, string id)
        {
            Store = store;
            Parent = parent;
            EntryId = id;
            Name = (string)x.Attribute("name") ?? "";
            Class = (string)x.Attribute("class") ?? "IPF.Note";
            int n = 0;
            foreach (XElement f in x.Elements("folder"))
                Folders.Add(new StoreFolder(store, this, f, id + "/" + n++));
            n = 0;
            foreach (XElement m in x.Elements("item"))
                Items.Add(new StoreItem(m, id + "!" + n++));
        }

        public IEnumerable<StoreFolder> All()
        {
            yield return this;
            foreach (StoreFolder f in Folders)
                foreach (StoreFolder g in f.All())
                    yield return g;
        }
    }

    public class StoreRecipient
    {
        public string Type;
        public string Name;
        public string Address;
    }

    public class StoreAttachment
    {
        public string Name;
        public byte[] Data;
    }

    /// <summary>One item: its attributes are named after the properties the program reads.</summary>
    public class StoreItem
    {
        public string EntryId;
        public string Class;
        public Dictionary<string, string> Props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<StoreRecipient> Recipients = new List<StoreRecipient>();
        public List<StoreRecipient> Members = new List<StoreRecipient>();
        public List<StoreAttachment> Attachments = new List<StoreAttachment>();
        public string Body = "";

        public StoreItem(string cls)
        {
            Class = cls;
        }

        public StoreItem(XElement x, string id) : this((string)x.Attribute("class") ?? "IPM.Note")
        {
            EntryId = id;
            foreach (XAttribute a in x.Attributes())
                if (a.Name.LocalName != "class")
                    Props[a.Name.LocalName] = a.Value;
            Body = (string)x.Element("body") ?? "";
            foreach (XElement r in x.Elements("recipient"))
                Recipients.Add(Recipient(r, "To"));
            foreach (XElement r in x.Elements("member"))
                Members.Add(Recipient(r, ""));
            foreach (XElement a in x.Elements("attachment"))
                Attachments.Add(new StoreAttachment { Name = (string)a.Attribute("name") ?? "", Data = Convert.FromBase64String(a.Value.Trim()) });
        }

        static StoreRecipient Recipient(XElement r, string type)
        {
            return new StoreRecipient { Type = (string)r.Attribute("type") ?? type, Name = (string)r.Attribute("name") ?? "", Address = (string)r.Attribute("address") ?? "" };
        }

        /// <summary>A property's text; null where the file lacks it.</summary>
        public string Get(string name)
        {
            string v;
            return Props.TryGetValue(name, out v) ? v : null;
        }

        public string Text(string name)
        {
            return Get(name) ?? "";
        }

        public DateTime Date(string name)
        {
            string v = Get(name);
            return v == null ? DateTime.MinValue : DateTime.Parse(v, CultureInfo.InvariantCulture);
        }

        public bool Flag(string name)
        {
            return string.Equals(Get(name), "true", StringComparison.OrdinalIgnoreCase);
        }

        public IEnumerable<StoreRecipient> Of(string type)
        {
            return Recipients.Where(r => string.Equals(r.Type, type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The item as the XML element it was read from (used where an item is saved
        /// and loaded back).</summary>
        public XElement ToXml()
        {
            XElement x = new XElement("item", new XAttribute("class", Class));
            foreach (KeyValuePair<string, string> p in Props)
                x.Add(new XAttribute(p.Key, p.Value));
            foreach (StoreRecipient r in Recipients)
                x.Add(new XElement("recipient", new XAttribute("type", r.Type), new XAttribute("name", r.Name), new XAttribute("address", r.Address)));
            foreach (StoreRecipient r in Members)
                x.Add(new XElement("member", new XAttribute("name", r.Name), new XAttribute("address", r.Address)));
            x.Add(new XElement("body", Body));
            foreach (StoreAttachment a in Attachments)
                x.Add(new XElement("attachment", new XAttribute("name", a.Name), Convert.ToBase64String(a.Data)));
            return x;
        }

        /// <summary>A plain HTML page with the item's header fields and body: the preview that the
        /// stand-ins write where the real libraries render an item.</summary>
        public string ToHtml()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table>");
            foreach (KeyValuePair<string, string> p in Props)
                sb.Append("<tr><th align=\"left\">").Append(Esc(p.Key)).Append("</th><td>").Append(Esc(p.Value)).Append("</td></tr>");
            foreach (StoreRecipient r in Recipients.Concat(Members))
                sb.Append("<tr><th align=\"left\">").Append(Esc(r.Type == "" ? "Member" : r.Type)).Append("</th><td>").Append(Esc(r.Name + " <" + r.Address + ">")).Append("</td></tr>");
            foreach (StoreAttachment a in Attachments)
                sb.Append("<tr><th align=\"left\">Attachment</th><td>").Append(Esc(a.Name)).Append("</td></tr>");
            sb.Append("</table><hr/><pre>").Append(Esc(Body)).Append("</pre></body></html>");
            return sb.ToString();
        }

        static string Esc(string s)
        {
            return System.Net.WebUtility.HtmlEncode(s);
        }
    }
}
