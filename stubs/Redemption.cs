// Stand-in for Redemption (Outlook's MAPI through COM; no COM here): the mail profile is the set of
// store files in the folder named by OUTLOOK_PROFILE, read through StoreFile.cs. Only what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Stubs;

namespace Redemption
{
    public enum rdoSaveAsType { olHTML = 5 }
    public enum rdoAddressEntryUserType { olExchangeUserAddressEntry = 0, olExchangeRemoteUserAddressEntry = 5, olSmtpAddressEntry = 30 }
    public enum rdoAttachmentType { olByValue = 1, olEmbeddedItem = 5, olOLE = 6 }

    /// <summary>A logon to the default mail profile, whose stores are StoreFile.Profile().
    /// Objects read through the session keep working after Logoff.</summary>
    public class RDOSession
    {
        /// <summary>
        /// Lookups that find nothing throw KeyNotFoundException with this text here, while
        /// Redemption raises such MAPI errors as a COMException.
        /// </summary>
        internal const string NotFound = "The attempted operation failed.  An object could not be found.";
        List<StoreFile> stores;

        public bool LoggedOn => stores != null;

        /// <summary>Only the default profile ("" or no name) exists; no profile folder or no store
        /// file throws, as when no profile exists.</summary>
        public void Logon(object profileName = null, object password = null, object showDialog = null,
            object newSession = null, object parentWindowHandle = null, object noMailbox = null)
        {
            // Only the profile name is read: the password, dialog, new-session, window and
            // no-mailbox arguments are ignored here, while Redemption passes them on to its MAPI
            // logon, and a named profile is refused here rather than opened.
            if (profileName is string name && name != "")
                throw new InvalidOperationException("No mail profile named \"" + name + "\": only the default profile exists.");
            stores = StoreFile.Profile();
        }

        public void Logoff()
        {
            stores = null;
        }

        public RDOStores Stores => new RDOStores(Open().Select(s => new RDOStore(s)).ToList());

        public RDOStore GetStoreFromID(string storeID, object flags = null)
        {
            StoreFile s = Open().FirstOrDefault(f => f.Path == storeID);
            if (s == null)
                throw new KeyNotFoundException(NotFound);
            return new RDOStore(s);
        }

        public RDOFolder GetFolderFromID(string entryID)
        {
            // An entry ID here is the store file's path, then '#', then the folder's or item's
            // position, so its store is found by that prefix; Redemption's entry IDs are hex
            // strings of binary MAPI IDs with no path in them.
            StoreFile s = Open().FirstOrDefault(f => entryID != null && entryID.StartsWith(f.Path + "#", StringComparison.Ordinal));
            if (s == null)
                throw new KeyNotFoundException(NotFound);
            return new RDOStore(s).GetFolderFromID(entryID);
        }

        List<StoreFile> Open()
        {
            if (stores == null)
                throw new InvalidOperationException("The session is not logged on.");
            return stores;
        }
    }

    public class RDOStores
    {
        readonly List<RDOStore> list;
        internal RDOStores(List<RDOStore> l) { list = l; }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>One store file; its StoreID (RDOFolder.StoreID) is the file's full path.</summary>
    public class RDOStore
    {
        readonly StoreFile file;
        internal RDOStore(StoreFile f) { file = f; }

        public string Name => file.Name;
        public RDOFolder IPMRootFolder => new RDOFolder(file.Root);

        public RDOFolder GetFolderFromID(string entryID, object flags = null)
        {
            StoreFolder f = file.FindFolder(entryID);
            if (f == null)
                throw new KeyNotFoundException(RDOSession.NotFound);
            return new RDOFolder(f);
        }

        public RDOMail GetMessageFromID(string entryID, object flags = null)
        {
            StoreItem m = file.FindItem(entryID);
            if (m == null)
                throw new KeyNotFoundException(RDOSession.NotFound);
            return RDOMail.Of(m);
        }
    }

    public class RDOFolder
    {
        readonly StoreFolder folder;
        internal RDOFolder(StoreFolder f) { folder = f; }

        public string Name => folder.Name;
        public string EntryID => folder.EntryId;
        /// <summary>
        /// This is the store file's full path, where Redemption gives the store's hex entry ID.
        /// </summary>
        public string StoreID => folder.Store.Path;
        public RDOStore Store => new RDOStore(folder.Store);
        public RDOFolders Folders => new RDOFolders(folder.Folders.Select(f => new RDOFolder(f)).ToList());
        public RDOItems Items => new RDOItems(folder.Items);

        /// <summary>The folder class "IPF.X[.Y]" as the item class "IPM.X"; journal folders hold
        /// IPM.Activity items.</summary>
        public string DefaultMessageClass
        {
            get
            {
                string c = folder.Class;
                string kind = c.StartsWith("IPF.", StringComparison.OrdinalIgnoreCase) ? c.Substring(4).Split('.')[0] : "Note";
                return kind.Equals("Journal", StringComparison.OrdinalIgnoreCase) ? "IPM.Activity" : "IPM." + kind;
            }
        }
    }

    /// <summary>1-based, as COM collections are.</summary>
    public class RDOFolders
    {
        readonly List<RDOFolder> list;
        internal RDOFolders(List<RDOFolder> l) { list = l; }
        public int Count => list.Count;
        public RDOFolder this[int index] => list[index - 1];
    }

    /// <summary>1-based; each item comes as the RDOMail subclass that its message class names.</summary>
    public class RDOItems
    {
        readonly List<StoreItem> list;
        internal RDOItems(List<StoreItem> l) { list = l; }
        public int Count => list.Count;
        public RDOMail this[int index] => RDOMail.Of(list[index - 1]);
        public IEnumerator GetEnumerator() => list.Select(RDOMail.Of).GetEnumerator();
    }

    /// <summary>An item; its properties are the item's attributes of the same name. A property the
    /// file lacks reads as for an empty item: "", DateTime.MinValue, false.</summary>
    public class RDOMail
    {
        internal readonly StoreItem Item;
        internal RDOMail(StoreItem item) { Item = item; }

        internal static RDOMail Of(StoreItem m)
        {
            string c = m.Class;
            if (Is(c, "IPM.Contact")) return new RDOContactItem(m);
            if (Is(c, "IPM.Appointment")) return new RDOAppointmentItem(m);
            if (Is(c, "IPM.Task")) return new RDOTaskItem(m);
            if (Is(c, "IPM.TaskRequest")) return new RDOTaskRequestItem(m);
            if (Is(c, "IPM.Activity")) return new RDOJournalItem(m);
            if (Is(c, "IPM.DistList")) return new RDODistListItem(m);
            if (Is(c, "IPM.Post")) return new RDOPostItem(m);
            if (Is(c, "IPM.Schedule.Meeting")) return new RDOMeetingItem(m);
            if (Is(c, "REPORT")) return new RDOReportItem(m);
            if (Is(c, "IPM.Document")) return new RDODocumentItem(m);
            if (Is(c, "IPM.StickyNote")) return new RDONoteItem(m);
            return new RDOMail(m);
        }

        /// <summary>The class is this kind or a subclass of it ("IPM.Task.X", not "IPM.TaskRequest").</summary>
        static bool Is(string cls, string kind)
        {
            return cls.Equals(kind, StringComparison.OrdinalIgnoreCase) || cls.StartsWith(kind + ".", StringComparison.OrdinalIgnoreCase);
        }

        internal string Text([CallerMemberName] string name = null) => Item.Text(name);
        internal DateTime Date([CallerMemberName] string name = null) => Item.Date(name);
        internal bool Flag([CallerMemberName] string name = null) => Item.Flag(name);

        public string MessageClass => Item.Class;
        public string EntryID => Item.EntryId;
        public string EntryId => Item.EntryId;
        public string Subject => Text();
        public string Body => Item.Body;
        public string SenderName => Text();
        public string SenderEmailAddress => Text();
        public DateTime SentOn => Date();
        public DateTime CreationTime => Date();
        public bool UnRead => Flag();

        /// <summary>Null when the item names no sender.</summary>
        public RDOAddressEntry Sender => Item.Get("SenderEmailAddress") == null && Item.Get("SenderName") == null ? null : new RDOAddressEntry(SenderEmailAddress);

        /// <summary>A distribution list's members are its recipients.</summary>
        public RDORecipients Recipients => new RDORecipients(Item.Recipients.Concat(Item.Members).Select(r => new RDORecipient(r)).ToList());

        public RDOAttachments Attachments => new RDOAttachments(Item.Attachments.Select(a => new RDOAttachment(a)).ToList());

        /// <summary>olHTML: an HTML page with the item's header fields and body.</summary>
        public void SaveAs(string path, object type)
        {
            // Any type but olHTML throws here, while Redemption also saves formats such as MSG,
            // RTF and plain text; the HTML written is a table of the item's stored attributes
            // above its body, not Outlook's rendering of the item.
            if (!Equals(type, rdoSaveAsType.olHTML) && !Equals(type, (int)rdoSaveAsType.olHTML))
                throw new NotSupportedException("Only olHTML is supported: " + type);
            File.WriteAllText(path, Item.ToHtml(), System.Text.Encoding.UTF8);
        }
    }

    public class RDOContactItem : RDOMail
    {
        internal RDOContactItem(StoreItem i) : base(i) { }
        /// <summary>A contact's full name is its display name, as in Outlook's data.</summary>
        public string FullName => Text("DisplayName");
        public string JobTitle => Text();
        public string CompanyName => Text();
        public string Email1Address => Text();
        public string Email2Address => Text();
        public string Email3Address => Text();
        public string HomeAddress => Text();
        public string BusinessAddress => Text();
        public string OtherAddress => Text();
        public string PrimaryTelephoneNumber => Text();
        public string MobileTelephoneNumber => Text();
        public string BusinessTelephoneNumber => Text();
        public string Business2TelephoneNumber => Text();
        public string HomeTelephoneNumber => Text();
        public string Home2TelephoneNumber => Text();
        public string CarTelephoneNumber => Text();
        public string CompanyMainTelephoneNumber => Text();
        public string CallbackTelephoneNumber => Text();
        public string AssistantTelephoneNumber => Text();
        public string RadioTelephoneNumber => Text();
        public string OtherTelephoneNumber => Text();
        public string TTYTDDTelephoneNumber => Text();
    }

    public class RDOAppointmentItem : RDOMail
    {
        internal RDOAppointmentItem(StoreItem i) : base(i) { }
        public DateTime Start => Date();
        public DateTime End => Date();
        public bool IsRecurring => Flag();
        public string Organizer => Text();
    }

    public class RDOTaskItem : RDOMail
    {
        internal RDOTaskItem(StoreItem i) : base(i) { }
        public DateTime StartDate => Date();
        public DateTime DueDate => Date();
        public bool IsRecurring => Flag();
        public string Owner => Text();
    }

    public class RDODistListItem : RDOMail
    {
        internal RDODistListItem(StoreItem i) : base(i) { }
        public string DLName => Text();
    }

    public class RDONoteItem : RDOMail
    {
        internal RDONoteItem(StoreItem i) : base(i) { }

        /// <summary>The Categories attribute, one comma-separated string as Outlook gives it;
        /// null when the note has none.</summary>
        public string Categories => Item.Get("Categories");
    }

    public class RDOJournalItem : RDOMail { internal RDOJournalItem(StoreItem i) : base(i) { } }
    public class RDOPostItem : RDOMail { internal RDOPostItem(StoreItem i) : base(i) { } }
    public class RDOMeetingItem : RDOMail { internal RDOMeetingItem(StoreItem i) : base(i) { } }
    public class RDOReportItem : RDOMail { internal RDOReportItem(StoreItem i) : base(i) { } }
    public class RDODocumentItem : RDOMail { internal RDODocumentItem(StoreItem i) : base(i) { } }
    public class RDOTaskRequestItem : RDOMail { internal RDOTaskRequestItem(StoreItem i) : base(i) { } }

    /// <summary>1-based.</summary>
    public class RDOAttachments
    {
        readonly List<RDOAttachment> list;
        internal RDOAttachments(List<RDOAttachment> l) { list = l; }
        public int Count => list.Count;
        public RDOAttachment this[int index] => list[index - 1];
    }

    /// <summary>A plain file attachment from the store file.</summary>
    public class RDOAttachment
    {
        readonly StoreAttachment a;
        internal RDOAttachment(StoreAttachment att) { a = att; }

        /// <summary>
        /// FileName and DisplayName both give the one stored name here; in Redemption they are
        /// separate attachment properties that can differ.
        /// </summary>
        public string FileName => a.Name;
        public string DisplayName => a.Name;
        /// <summary>
        /// This is fixed at olByValue here; Redemption reports each attachment's own type, such as
        /// olEmbeddedItem or olOLE.
        /// </summary>
        public rdoAttachmentType Type => rdoAttachmentType.olByValue;

        public void SaveAsFile(string path)
        {
            try
            {
                File.WriteAllBytes(path, a.Data);
            }
            catch (Exception e)
            {
                throw new IOException("Cannot save the attachment.", e);
            }
        }
    }

    /// <summary>1-based.</summary>
    public class RDORecipients
    {
        readonly List<RDORecipient> list;
        internal RDORecipients(List<RDORecipient> l) { list = l; }
        public int Count => list.Count;
        public RDORecipient this[int index] => list[index - 1];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class RDORecipient
    {
        readonly StoreRecipient r;
        internal RDORecipient(StoreRecipient rec) { r = rec; }

        public string Name => r.Name;
        public string Address => r.Address;
        public string SMTPAddress => r.Address;

        /// <summary>1 To, 2 CC, 3 BCC; 0 for anything else (a list member).</summary>
        public int Type => Array.FindIndex(new[] { "To", "CC", "BCC" }, t => t.Equals(r.Type, StringComparison.OrdinalIgnoreCase)) + 1;

        public RDOAddressEntry AddressEntry => new RDOAddressEntry(r.Address);
    }

    /// <summary>Every address in a store file is a plain SMTP address, never an Exchange user.</summary>
    public class RDOAddressEntry
    {
        internal RDOAddressEntry(string address) { Address = address; }
        public string Address { get; }
        public string SMTPAddress => Address;
        /// <summary>
        /// This is fixed at the SMTP type here; Redemption gives an Exchange user type for Exchange
        /// entries.
        /// </summary>
        public rdoAddressEntryUserType AddressEntryUserType => rdoAddressEntryUserType.olSmtpAddressEntry;
    }
}
