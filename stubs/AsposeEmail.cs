// Stand-in for Aspose.Email (paid, not served by any registry here): reads Outlook data from the
// plain XML store files of StoreFile.cs and writes previews. Only what src/ calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Stubs;

namespace Aspose.Email
{
    /// <summary>Accepts no licence: every key is refused.</summary>
    public class License
    {
        /// <summary>
        /// Aspose.Email would accept a valid licence here, whereas this stub throws for any stream,
        /// so a caller cannot get past this call.
        /// </summary>
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The licence was refused: it is not a valid licence.");
        }
    }

    /// <summary>A mail message made from an item (MapiMessage.ToMailMessage) or empty, with
    /// alternate views such as a meeting request.</summary>
    public class MailMessage
    {
        readonly StoreItem item;

        public MailMessage() : this(new StoreItem("IPM.Note")) { }

        internal MailMessage(StoreItem item)
        {
            this.item = item;
        }

        public List<System.Net.Mail.AlternateView> AlternateViews { get; } = new List<System.Net.Mail.AlternateView>();

        /// <summary>The item's page, with each alternate view added below it (a calendar view as
        /// the appointment's fields).</summary>
        public void Save(string path, HtmlSaveOptions options)
        {
            string html = Items.Page(item, (options.HtmlFormatOptions & HtmlFormatOptions.WriteHeader) != 0);
            foreach (System.Net.Mail.AlternateView v in AlternateViews)
            {
                v.ContentStream.Position = 0;
                string text = new StreamReader(v.ContentStream, Encoding.UTF8).ReadToEnd();
                string part = v.ContentType.MediaType == "text/calendar" ? Items.Inner(Ics.Read(text).ToHtml()) : "<pre>" + WebUtility.HtmlEncode(text) + "</pre>";
                html = html.Replace("</body></html>", "<hr/>" + part + "</body></html>");
            }
            File.WriteAllText(path, html);
        }
    }

    public class HtmlSaveOptions
    {
        public MailMessageSaveType MailMessageSaveType { get; set; }
        public HtmlFormatOptions HtmlFormatOptions { get; set; }
        /// <summary>
        /// No Save in this stub reads this property or MailMessageSaveType; each writes one HTML
        /// page. Aspose.Email uses SaveToFile to write embedded resources out as separate files.
        /// </summary>
        public ResourceRenderingMode ResourceRenderingMode { get; set; }
    }

    public class MhtSaveOptions
    {
        public MhtFormatOptions MhtFormatOptions { get; set; }
    }

    /// <summary>Only WriteHeader changes the page: without it the page holds just the body.</summary>
    [Flags]
    public enum HtmlFormatOptions { WriteHeader = 1, DisplayAsOutlook = 2, RenderCalendarEvent = 4 }

    [Flags]
    public enum MhtFormatOptions { WriteHeader = 1 }

    public enum ResourceRenderingMode { SaveToFile }

    public enum MailMessageSaveType { HtmlFormat }

    /// <summary>Helpers shared by the types below.</summary>
    internal static class Items
    {
        internal static string None(string s)
        {
            return string.IsNullOrEmpty(s) ? null : s;
        }

        internal static string Page(StoreItem item, bool header)
        {
            return header ? item.ToHtml() : "<html><head><meta charset=\"utf-8\"></head><body><pre>" + WebUtility.HtmlEncode(item.Body) + "</pre></body></html>";
        }

        internal static string Inner(string page)
        {
            int a = page.IndexOf("<body>") + 6, b = page.LastIndexOf("</body>");
            return page.Substring(a, b - a);
        }

        internal static string BodyHtml(StoreItem item)
        {
            return item.Get("BodyHtml") ?? (item.Body == "" ? null : "<html><body><pre>" + WebUtility.HtmlEncode(item.Body) + "</pre></body></html>");
        }

        /// <summary>The names of one kind of recipient joined with "; ", as the display
        /// properties hold them; null when there are none.</summary>
        internal static string Display(StoreItem item, string type)
        {
            return None(string.Join("; ", item.Of(type).Select(r => r.Name != "" ? r.Name : r.Address)));
        }

        internal static Mapi.MapiMessageFlags Flags(StoreItem item)
        {
            return (item.Flag("Unread") ? 0 : Mapi.MapiMessageFlags.MSGFLAG_READ)
                | (item.Attachments.Count > 0 ? Mapi.MapiMessageFlags.MSGFLAG_HASATTACH : 0);
        }

        internal static List<Mapi.MapiRecipient> Recipients(StoreItem item)
        {
            return item.Recipients.Select(r => new Mapi.MapiRecipient(r.Name, r.Address, Mapi.MapiRecipient.TypeOf(r.Type))).ToList();
        }

        internal static Mapi.MapiAttachmentCollection Attachments(StoreItem item)
        {
            return new Mapi.MapiAttachmentCollection(item.Attachments.Select(a => new Mapi.MapiAttachment(a)));
        }
    }

    /// <summary>Plain iCalendar text for an appointment item, and back.</summary>
    internal static class Ics
    {
        const string Stamp = "yyyyMMdd'T'HHmmss";

        internal static string Write(StoreItem item, string method)
        {
            StringBuilder sb = new StringBuilder();
            Action<string> line = s => sb.Append(s).Append("\r\n");
            line("BEGIN:VCALENDAR");
            line("VERSION:2.0");
            line("PRODID:-//Stubs//Store file//EN");
            if (method != null)
                line("METHOD:" + method);
            line("BEGIN:VEVENT");
            line("UID:" + Escape(item.EntryId ?? Guid.NewGuid().ToString()));
            line("DTSTAMP:" + DateTime.UtcNow.ToString(Stamp + "'Z'", CultureInfo.InvariantCulture));
            if (item.Get("Subject") != null)
                line("SUMMARY:" + Escape(item.Get("Subject")));
            if (item.Get("Location") != null)
                line("LOCATION:" + Escape(item.Get("Location")));
            if (item.Get("Start") != null)
                line("DTSTART:" + item.Date("Start").ToString(Stamp, CultureInfo.InvariantCulture));
            if (item.Get("End") != null)
                line("DTEND:" + item.Date("End").ToString(Stamp, CultureInfo.InvariantCulture));
            if (item.Body != "")
                line("DESCRIPTION:" + Escape(item.Body));
            if (item.Get("Organizer") != null || item.Get("SenderEmailAddress") != null)
                line("ORGANIZER;CN=" + Quote(item.Text("Organizer")) + ":mailto:" + item.Text("SenderEmailAddress"));
            foreach (StoreRecipient r in item.Recipients)
                line("ATTENDEE;CN=" + Quote(r.Name) + ";ROLE=" + Role(r.Type) + ":mailto:" + r.Address);
            line("END:VEVENT");
            line("END:VCALENDAR");
            return sb.ToString();
        }

        /// <summary>The first VEVENT of the text as an appointment item.</summary>
        internal static StoreItem Read(string text)
        {
            StoreItem item = new StoreItem("IPM.Appointment");
            bool inEvent = false, found = false;
            foreach (string l in Regex.Replace(text, @"\r?\n[ \t]", "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string value;
                List<string> head = Head(l, out value);
                if (value == null)
                    continue;
                string name = head[0].ToUpperInvariant(), cn = Param(head, "CN");
                if (name == "BEGIN" || name == "END")
                {
                    if (value.Equals("VEVENT", StringComparison.OrdinalIgnoreCase))
                    {
                        if (found && name == "BEGIN")
                            break;
                        inEvent = name == "BEGIN";
                        found = true;
                    }
                    continue;
                }
                if (!inEvent)
                    continue;
                switch (name)
                {
                    case "SUMMARY": item.Props["Subject"] = Unescape(value); break;
                    case "LOCATION": item.Props["Location"] = Unescape(value); break;
                    case "DESCRIPTION": item.Body = Unescape(value); break;
                    case "DTSTART": item.Props["Start"] = Date(value); break;
                    case "DTEND": item.Props["End"] = Date(value); break;
                    case "ORGANIZER":
                        if (cn != null)
                            item.Props["Organizer"] = cn;
                        item.Props["SenderEmailAddress"] = Mailto(value);
                        break;
                    case "ATTENDEE":
                        item.Recipients.Add(new StoreRecipient { Type = TypeOf(Param(head, "ROLE")), Name = cn ?? "", Address = Mailto(value) });
                        break;
                }
            }
            if (!found)
                throw new FormatException("The iCalendar data holds no event.");
            return item;
        }

        /// <summary>Splits "NAME;P=V;P=\"V\":value" into its name and parameters (quotes
        /// removed) and gives the value; null value when the line has no colon.</summary>
        static List<string> Head(string line, out string value)
        {
            List<string> parts = new List<string>();
            StringBuilder cur = new StringBuilder();
            bool quoted = false;
            value = null;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == ';')
                {
                    parts.Add(cur.ToString());
                    cur.Clear();
                }
                else if (!quoted && c == ':')
                {
                    value = line.Substring(i + 1);
                    break;
                }
                else
                    cur.Append(c);
            }
            parts.Add(cur.ToString());
            return parts;
        }

        static string Param(List<string> head, string name)
        {
            string p = head.Skip(1).FirstOrDefault(h => h.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase));
            return p == null ? null : p.Substring(name.Length + 1);
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\n").Replace("\n", "\\n");
        }

        static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\([\\;,nN])", m => m.Groups[1].Value.ToLowerInvariant() == "n" ? "\n" : m.Groups[1].Value);
        }

        static string Quote(string s)
        {
            return "\"" + s.Replace("\"", "'") + "\"";
        }

        static string Mailto(string v)
        {
            return v.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) ? v.Substring(7) : v;
        }

        static string Role(string type)
        {
            return string.Equals(type, "Cc", StringComparison.OrdinalIgnoreCase) ? "OPT-PARTICIPANT"
                : string.Equals(type, "Bcc", StringComparison.OrdinalIgnoreCase) ? "NON-PARTICIPANT" : "REQ-PARTICIPANT";
        }

        static string TypeOf(string role)
        {
            return role == "OPT-PARTICIPANT" ? "Cc" : role == "NON-PARTICIPANT" ? "Bcc" : "To";
        }

        static string Date(string v)
        {
            DateTime d = DateTime.ParseExact(v.TrimEnd('Z'), new[] { Stamp, "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            if (v.EndsWith("Z"))
                d = DateTime.SpecifyKind(d, DateTimeKind.Utc).ToLocalTime();
            return d.ToString("s", CultureInfo.InvariantCulture);
        }
    }
}

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat { Ics }

    public class AppointmentLoadOptions
    {
        /// <summary>When false, Load refuses an organizer or attendee address that is not an
        /// e-mail address.</summary>
        public bool IgnoreSmtpAddressCheck { get; set; }
    }

    public class Appointment
    {
        readonly StoreItem item;

        Appointment(StoreItem item)
        {
            this.item = item;
        }

        /// <summary>Reads iCalendar text from the stream's position on.</summary>
        public static Appointment Load(Stream stream, AppointmentLoadOptions options)
        {
            StoreItem item = Ics.Read(new StreamReader(stream, Encoding.UTF8).ReadToEnd());
            if (options == null || !options.IgnoreSmtpAddressCheck)
                foreach (string a in item.Recipients.Select(r => r.Address).Concat(new[] { item.Get("SenderEmailAddress") }))
                    if (a != null && !Regex.IsMatch(a, @"^[^@\s]+@[^@\s]+$"))
                        throw new FormatException("Not a valid SMTP address: \"" + a + "\"");
            return new Appointment(item);
        }

        /// <summary>The appointment as a meeting request (text/calendar, method REQUEST).</summary>
        public System.Net.Mail.AlternateView RequestApointment()
        {
            System.Net.Mail.AlternateView v = System.Net.Mail.AlternateView.CreateAlternateViewFromString(Ics.Write(item, "REQUEST"), Encoding.UTF8, "text/calendar");
            v.ContentType.Parameters["method"] = "REQUEST";
            return v;
        }
    }
}

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem { }

    /// <summary>One item of a store. ToMapiMessageItem gives the typed view its class calls
    /// for.</summary>
    public class MapiMessage : IMapiMessageItem
    {
        readonly StoreItem item;

        internal MapiMessage(StoreItem item)
        {
            this.item = item;
        }

        public string MessageClass => item.Class;
        public string Subject => item.Get("Subject");
        public string Body => Items.None(item.Body);
        public string BodyHtml => Items.BodyHtml(item);
        public string SenderName => item.Get("SenderName");
        public string SentRepresentingName => item.Get("SentRepresentingName");
        public string DisplayCc => Items.Display(item, "Cc");
        public string DisplayBcc => Items.Display(item, "Bcc");
        public DateTime DeliveryTime => item.Date("DeliveryTime");
        public string InternetMessageId => item.Get("InternetMessageId");
        /// <summary>
        /// Only the read and has-attachment bits ever appear here, worked out from the item's
        /// Unread flag and attachment count. Aspose.Email gives the flags stored with the message,
        /// which can hold other bits.
        /// </summary>
        public MapiMessageFlags Flags => Items.Flags(item);
        public List<MapiRecipient> Recipients => Items.Recipients(item);
        public MapiAttachmentCollection Attachments => Items.Attachments(item);
        public MapiPropertyCollection Properties => new MapiPropertyCollection(item);

        /// <summary>The recipients and attachments stored under the message.</summary>
        public List<object> SubStorages => Recipients.Cast<object>().Concat(Attachments).ToList();

        public string[] Categories
        {
            get
            {
                string[] c = (item.Get("Categories") ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
                return c.Length == 0 ? null : c;
            }
        }

        public IMapiMessageItem ToMapiMessageItem()
        {
            Func<string, bool> of = p => item.Class.StartsWith(p, StringComparison.OrdinalIgnoreCase);
            if (of("IPM.Contact"))
                return new MapiContact(item);
            if (of("IPM.DistList"))
                return new MapiDistributionList(item);
            if (of("IPM.Appointment"))
                return new MapiCalendar(item);
            if (of("IPM.Task"))
                return new MapiTask(item);
            if (of("IPM.Activity") || of("IPM.Journal"))
                return new MapiJournal(item);
            return this;
        }

        /// <summary>
        /// The options argument is ignored and the result wraps the same stored item, so no
        /// conversion setting changes the outcome, unlike Aspose.Email, where the options steer the
        /// conversion.
        /// </summary>
        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            return new MailMessage(item);
        }

        public void Save(string path, HtmlSaveOptions options)
        {
            File.WriteAllText(path, Items.Page(item, (options.HtmlFormatOptions & HtmlFormatOptions.WriteHeader) != 0));
        }

        /// <summary>MHT: a MIME message whose text/html part is the item's page.</summary>
        public void Save(Stream stream, MhtSaveOptions options)
        {
            MimeKit.MimeMessage m = new MimeKit.MimeMessage();
            m.Subject = item.Text("Subject");
            m.Headers.Remove(MimeKit.HeaderId.Date);
            m.Headers.Remove(MimeKit.HeaderId.MessageId);
            if (item.Get("DeliveryTime") != null)
                m.Date = item.Date("DeliveryTime");
            if (item.Get("InternetMessageId") != null)
                m.Headers[MimeKit.HeaderId.MessageId] = item.Get("InternetMessageId");
            Address(m.From, item.Text("SenderName"), item.Get("SenderEmailAddress"));
            foreach (StoreRecipient r in item.Of("To"))
                Address(m.To, r.Name, r.Address);
            foreach (StoreRecipient r in item.Of("Cc"))
                Address(m.Cc, r.Name, r.Address);
            m.Body = new MimeKit.TextPart("html") { Text = Items.Page(item, (options.MhtFormatOptions & MhtFormatOptions.WriteHeader) != 0) };
            m.WriteTo(stream);
        }

        static void Address(MimeKit.InternetAddressList list, string name, string address)
        {
            MimeKit.MailboxAddress a;
            if (address != null && MimeKit.MailboxAddress.TryParse(address, out a))
            {
                a.Name = name;
                list.Add(a);
            }
        }

        /// <summary>Loads an item saved in the store file's item form (MapiTask.Save as MSG).</summary>
        public static MapiMessage Load(Stream stream)
        {
            // Only the XML item form that MapiTask.Save writes is read here, so a real Outlook MSG
            // stream, which Aspose.Email loads, fails to parse as XML.
            return new MapiMessage(new StoreItem(XElement.Load(stream), null));
        }
    }

    public class MapiContact : IMapiMessageItem
    {
        readonly StoreItem item;

        internal MapiContact(StoreItem item)
        {
            this.item = item;
        }

        public string Subject => item.Get("Subject");
        public string Body => Items.None(item.Body);
        public MapiAttachmentCollection Attachments => Items.Attachments(item);
        public MapiPropertyCollection Properties => new MapiPropertyCollection(item);
        public NameSet NameInfo => new NameSet(item);
        public ProfessionalSet ProfessionalInfo => new ProfessionalSet(item);
        public EmailSet ElectronicAddresses => new EmailSet(item);
        public AddressSet PhysicalAddresses => new AddressSet(item);
        public PhoneSet Telephones => new PhoneSet(item);

        public class NameSet
        {
            readonly StoreItem i;
            internal NameSet(StoreItem i) { this.i = i; }
            public string DisplayName => i.Get("DisplayName");
        }

        public class ProfessionalSet
        {
            readonly StoreItem i;
            internal ProfessionalSet(StoreItem i) { this.i = i; }
            public string Title => i.Get("JobTitle");
            public string CompanyName => i.Get("CompanyName");
        }

        public class EmailSet
        {
            readonly StoreItem i;
            internal EmailSet(StoreItem i) { this.i = i; }
            public Email Email1 => new Email(i.Get("Email1Address"));
            public Email Email2 => new Email(i.Get("Email2Address"));
            public Email Email3 => new Email(i.Get("Email3Address"));
        }

        public class Email
        {
            internal Email(string address) { EmailAddress = address; }
            public string EmailAddress { get; }
        }

        public class AddressSet
        {
            readonly StoreItem i;
            internal AddressSet(StoreItem i) { this.i = i; }
            public PostalAddress HomeAddress => new PostalAddress(i.Get("HomeAddress"));
            public PostalAddress WorkAddress => new PostalAddress(i.Get("BusinessAddress"));
            public PostalAddress OtherAddress => new PostalAddress(i.Get("OtherAddress"));
        }

        public class PostalAddress
        {
            internal PostalAddress(string address) { Address = address; }
            public string Address { get; }
        }

        public class PhoneSet
        {
            readonly StoreItem i;
            internal PhoneSet(StoreItem i) { this.i = i; }
            public string AssistantTelephoneNumber => i.Get("AssistantTelephoneNumber");
            public string BusinessTelephoneNumber => i.Get("BusinessTelephoneNumber");
            public string Business2TelephoneNumber => i.Get("Business2TelephoneNumber");
            public string CallbackTelephoneNumber => i.Get("CallbackTelephoneNumber");
            public string CarTelephoneNumber => i.Get("CarTelephoneNumber");
            public string CompanyMainTelephoneNumber => i.Get("CompanyMainTelephoneNumber");
            public string Home2TelephoneNumber => i.Get("Home2TelephoneNumber");
            public string HomeTelephoneNumber => i.Get("HomeTelephoneNumber");
            public string MobileTelephoneNumber => i.Get("MobileTelephoneNumber");
            public string OtherTelephoneNumber => i.Get("OtherTelephoneNumber");
            public string PrimaryTelephoneNumber => i.Get("PrimaryTelephoneNumber");
            public string RadioTelephoneNumber => i.Get("RadioTelephoneNumber");
            public string TtyTddPhoneNumber => i.Get("TTYTDDTelephoneNumber");
        }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        readonly StoreItem item;

        internal MapiCalendar(StoreItem item)
        {
            this.item = item;
        }

        public string Subject => item.Get("Subject");
        public string Body => Items.None(item.Body);
        public DateTime StartDate => item.Date("Start");
        public DateTime EndDate => item.Date("End");
        /// <summary>The recurrence pattern: non-null only for a recurring appointment.</summary>
        public object Recurrence => item.Flag("IsRecurring") ? item.Get("IsRecurring") : null;
        public MapiAttachmentCollection Attachments => Items.Attachments(item);
        public MapiPropertyCollection Properties => new MapiPropertyCollection(item);
        public List<MapiRecipient> Recipients => Items.Recipients(item);
        public AttendeeSet Attendees => new AttendeeSet(Items.Recipients(item));

        /// <summary>The organizer: its name (Organizer) and the meeting sender's address; null
        /// when the item has neither.</summary>
        public MapiRecipient Organizer => item.Get("Organizer") == null && item.Get("SenderEmailAddress") == null ? null
            : new MapiRecipient(item.Text("Organizer"), item.Text("SenderEmailAddress"), default(MapiRecipientType));

        public void Save(Stream stream, Calendar.AppointmentSaveFormat format)
        {
            byte[] b = Encoding.UTF8.GetBytes(Ics.Write(item, null));
            stream.Write(b, 0, b.Length);
        }

        public class AttendeeSet
        {
            internal AttendeeSet(List<MapiRecipient> r) { AppointmentRecipients = r; }
            public List<MapiRecipient> AppointmentRecipients { get; }
        }
    }

    public class MapiTask : IMapiMessageItem
    {
        readonly StoreItem item;

        internal MapiTask(StoreItem item)
        {
            this.item = item;
        }

        public string Subject => item.Get("Subject");
        public string Body => Items.None(item.Body);
        public DateTime StartDate => item.Date("StartDate");
        public DateTime DueDate => item.Date("DueDate");
        /// <summary>The recurrence pattern: non-null only for a recurring task.</summary>
        public object Recurrence => item.Flag("IsRecurring") ? item.Get("IsRecurring") : null;
        public MapiAttachmentCollection Attachments => Items.Attachments(item);
        public MapiPropertyCollection Properties => new MapiPropertyCollection(item);
        public List<MapiRecipient> Recipients => Items.Recipients(item);
        public TaskUsers Users => new TaskUsers(Items.Recipients(item), item.Get("Owner"));

        /// <summary>Writes the task in the store file's item form, which MapiMessage.Load
        /// reads.</summary>
        public void Save(Stream stream, TaskSaveFormat format)
        {
            // The format argument is ignored: the output is always the XML item form and never an
            // Outlook MSG file, which is what Aspose.Email writes for TaskSaveFormat.Msg.
            item.ToXml().Save(stream);
        }

        public class TaskUsers
        {
            internal TaskUsers(List<MapiRecipient> r, string owner) { Attendees = r; Owner = owner; }
            public List<MapiRecipient> Attendees { get; }
            public string Owner { get; }
        }
    }

    public class MapiJournal : IMapiMessageItem
    {
        readonly StoreItem item;

        internal MapiJournal(StoreItem item)
        {
            this.item = item;
        }

        public string Subject => item.Get("Subject");
        public string Description => item.Get("Description");
        public List<MapiRecipient> Recipients => Items.Recipients(item);
    }

    public class MapiDistributionList : IMapiMessageItem
    {
        readonly StoreItem item;

        internal MapiDistributionList(StoreItem item)
        {
            this.item = item;
        }

        public string DisplayName => item.Get("DisplayName") ?? item.Get("DLName");
        public string BodyHtml => Items.BodyHtml(item);
        public List<MapiDistributionListMember> Members => item.Members.Select(m => new MapiDistributionListMember(m)).ToList();
    }

    public class MapiDistributionListMember
    {
        internal MapiDistributionListMember(StoreRecipient m)
        {
            DisplayName = m.Name;
            EmailAddress = m.Address;
        }

        public string DisplayName { get; }
        public string EmailAddress { get; }
    }

    public class MapiAttachment
    {
        readonly StoreAttachment a;

        internal MapiAttachment(StoreAttachment a)
        {
            this.a = a;
        }

        public string LongFileName => a.Name;
        public string DisplayName => a.Name;
        public byte[] BinaryData => a.Data;

        public void Save(string path)
        {
            File.WriteAllBytes(path, a.Data);
        }

        public void Save(Stream stream)
        {
            stream.Write(a.Data, 0, a.Data.Length);
        }
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
        internal MapiAttachmentCollection(IEnumerable<MapiAttachment> a) : base(a) { }
    }

    public class MapiRecipient
    {
        internal MapiRecipient(string name, string address, MapiRecipientType type)
        {
            DisplayName = name;
            EmailAddress = address;
            RecipientType = type;
        }

        public string DisplayName { get; }
        public string EmailAddress { get; }
        public MapiRecipientType RecipientType { get; }

        internal static MapiRecipientType TypeOf(string type)
        {
            return string.Equals(type, "Cc", StringComparison.OrdinalIgnoreCase) ? MapiRecipientType.MAPI_CC
                : string.Equals(type, "Bcc", StringComparison.OrdinalIgnoreCase) ? MapiRecipientType.MAPI_BCC : MapiRecipientType.MAPI_TO;
        }
    }

    public enum MapiRecipientType { MAPI_TO = 1, MAPI_CC = 2, MAPI_BCC = 3 }

    [Flags]
    public enum MapiMessageFlags { MSGFLAG_READ = 0x1, MSGFLAG_HASATTACH = 0x10 }

    public enum TaskSaveFormat { Msg }

    public class MailConversionOptions { }

    /// <summary>One property's raw value: strings as UTF-16LE (8-bit tags in the default code
    /// page), times as a FILETIME.</summary>
    public class MapiProperty
    {
        internal MapiProperty(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }

        public DateTime GetDateTime()
        {
            return DateTime.FromFileTime(BitConverter.ToInt64(Data, 0));
        }
    }

    /// <summary>An item's properties by tag; a property the item lacks is null.</summary>
    public class MapiPropertyCollection
    {
        static readonly Dictionary<long, string> names = new Dictionary<long, string>
        {
            { MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS_W, "SenderEmailAddress" },
            { MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS_W, "SentRepresentingEmailAddress" },
            { MapiPropertyTag.PR_SENT_REPRESENTING_SMTP_ADDRESS_W, "SentRepresentingSmtpAddress" },
            { MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS, "ReceivedRepresentingEmailAddress" },
            { MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS_W, "ReceivedRepresentingEmailAddress" },
            { MapiPropertyTag.PR_RECEIVED_BY_EMAIL_ADDRESS_W, "ReceivedByEmailAddress" },
            { MapiPropertyTag.PR_CREATION_TIME, "CreationTime" },
        };

        readonly StoreItem item;

        internal MapiPropertyCollection(StoreItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// Only the three display tags and the tags listed in names are known; any other tag gives
        /// null in this stub, even when the item holds that value. Aspose.Email returns any
        /// property the message actually has.
        /// </summary>
        public MapiProperty this[long tag]
        {
            get
            {
                string name, v;
                if (tag == MapiPropertyTag.PR_DISPLAY_TO_W)
                    v = Items.Display(item, "To");
                else if (tag == MapiPropertyTag.PR_DISPLAY_CC_W)
                    v = Items.Display(item, "Cc");
                else if (tag == MapiPropertyTag.PR_DISPLAY_BCC_W)
                    v = Items.Display(item, "Bcc");
                else
                    v = names.TryGetValue(tag, out name) ? item.Get(name) : null;
                if (v == null)
                    return null;
                switch (tag & 0xFFFF)
                {
                    case 0x001F: return new MapiProperty(Encoding.Unicode.GetBytes(v));
                    case 0x001E: return new MapiProperty(Encoding.Default.GetBytes(v));
                    default: return new MapiProperty(BitConverter.GetBytes(item.Date(names[tag]).ToFileTime()));
                }
            }
        }
    }

    /// <summary>Property tags (ID in the high word, type in the low word: 001F Unicode string,
    /// 001E 8-bit string, 0040 time).</summary>
    public static class MapiPropertyTag
    {
        public const long PR_SENDER_EMAIL_ADDRESS_W = 0x0C1F001F;
        public const long PR_SENT_REPRESENTING_EMAIL_ADDRESS_W = 0x0065001F;
        public const long PR_SENT_REPRESENTING_SMTP_ADDRESS_W = 0x5D02001F;
        public const long PR_RCVD_REPRESENTING_EMAIL_ADDRESS = 0x0078001E;
        public const long PR_RCVD_REPRESENTING_EMAIL_ADDRESS_W = 0x0078001F;
        public const long PR_RECEIVED_BY_EMAIL_ADDRESS_W = 0x0076001F;
        public const long PR_DISPLAY_BCC_W = 0x0E02001F;
        public const long PR_DISPLAY_CC_W = 0x0E03001F;
        public const long PR_DISPLAY_TO_W = 0x0E04001F;
        public const long PR_CREATION_TIME = 0x30070040;
    }
}

namespace Aspose.Email.Storage.Pst
{
    using Aspose.Email.Mapi;

    /// <summary>An opened store file. Disposing it releases the loaded store.</summary>
    public class PersonalStorage : IDisposable
    {
        StoreFile store;

        /// <summary>Loads a store file; an unreadable file or one that is not a store throws.
        /// The stand-in only reads, so <paramref name="writable"/> changes nothing.</summary>
        public static PersonalStorage FromFile(string path, bool writable = true)
        {
            return new PersonalStorage { store = StoreFile.Load(path) };
        }

        StoreFile Store
        {
            get
            {
                if (store == null)
                    throw new ObjectDisposedException("PersonalStorage");
                return store;
            }
        }

        public FolderInfo RootFolder => new FolderInfo(Store.Root);

        public bool TryToGetFolderById(string id, out FolderInfo folder)
        {
            StoreFolder f = Store.FindFolder(id);
            folder = f == null ? null : new FolderInfo(f);
            return f != null;
        }

        public MapiMessage ExtractMessage(string id)
        {
            return new MapiMessage(Find(id));
        }

        public MapiMessage ExtractMessage(MessageInfo info)
        {
            return ExtractMessage(info.EntryIdString);
        }

        public MapiAttachmentCollection ExtractAttachments(string id)
        {
            return Items.Attachments(Find(id));
        }

        public MapiAttachmentCollection ExtractAttachments(MessageInfo info)
        {
            return ExtractAttachments(info.EntryIdString);
        }

        StoreItem Find(string id)
        {
            StoreItem item = Store.FindItem(id);
            if (item == null)
                throw new ArgumentException("No item has the entry ID " + id);
            return item;
        }

        public void Dispose()
        {
            store = null;
        }
    }

    public class FolderInfo
    {
        readonly StoreFolder folder;

        internal FolderInfo(StoreFolder folder)
        {
            this.folder = folder;
        }

        public string DisplayName => folder.Name;
        public string EntryIdString => folder.EntryId;
        public string ContainerClass => folder.Class;
        public int ContentCount => folder.Items.Count;
        public bool HasSubFolders => folder.Folders.Count > 0;

        public FolderInfoCollection GetSubFolders()
        {
            return new FolderInfoCollection(folder.Folders.Select(f => new FolderInfo(f)));
        }

        /// <summary>The items from a zero-based start, at most count of them.</summary>
        public MessageInfoCollection GetContents(int startIndex = 0, int count = int.MaxValue)
        {
            return new MessageInfoCollection(folder.Items.Skip(startIndex).Take(count).Select(m => new MessageInfo(m)));
        }

        public MessageInfoCollection GetContents(PersonalStorageQueryBuilder.Query query)
        {
            return new MessageInfoCollection(folder.Items.Where(query.Matches).Select(m => new MessageInfo(m)));
        }
    }

    public class FolderInfoCollection : List<FolderInfo>
    {
        internal FolderInfoCollection(IEnumerable<FolderInfo> f) : base(f) { }
    }

    public class MessageInfo
    {
        readonly StoreItem item;

        internal MessageInfo(StoreItem item)
        {
            this.item = item;
        }

        public string MessageClass => item.Class;
        public string Subject => item.Get("Subject");
        public string EntryIdString => item.EntryId;
    }

    public class MessageInfoCollection : List<MessageInfo>
    {
        internal MessageInfoCollection(IEnumerable<MessageInfo> m) : base(m) { }
    }

    /// <summary>Collects conditions that all must hold; GetQuery gives them to
    /// FolderInfo.GetContents. The sent date is the item's SentOn.</summary>
    public class PersonalStorageQueryBuilder
    {
        readonly List<Func<StoreItem, bool>> tests = new List<Func<StoreItem, bool>>();

        public TextField From => new TextField(tests, i => new[] { i.Text("SenderName"), i.Text("SenderEmailAddress") });
        public TextField To => new TextField(tests, i => Names(i, "To"));
        public TextField Cc => new TextField(tests, i => Names(i, "Cc"));
        public TextField Bcc => new TextField(tests, i => Names(i, "Bcc"));
        public TextField Subject => new TextField(tests, i => new[] { i.Text("Subject") });
        public TextField Body => new TextField(tests, i => new[] { i.Body });
        public DateField SentDate => new DateField(tests, "SentOn");

        static IEnumerable<string> Names(StoreItem i, string type)
        {
            return i.Of(type).SelectMany(r => new[] { r.Name, r.Address });
        }

        public void HasFlags(MapiMessageFlags flags)
        {
            tests.Add(i => (Items.Flags(i) & flags) == flags);
        }

        public void HasNoFlags(MapiMessageFlags flags)
        {
            tests.Add(i => (Items.Flags(i) & flags) == 0);
        }

        public Query GetQuery()
        {
            Func<StoreItem, bool>[] t = tests.ToArray();
            return new Query(i => t.All(f => f(i)));
        }

        public class TextField
        {
            readonly List<Func<StoreItem, bool>> tests;
            readonly Func<StoreItem, IEnumerable<string>> values;

            internal TextField(List<Func<StoreItem, bool>> tests, Func<StoreItem, IEnumerable<string>> values)
            {
                this.tests = tests;
                this.values = values;
            }

            public void Contains(string text, bool ignoreCase)
            {
                StringComparison c = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                tests.Add(i => values(i).Any(v => v.IndexOf(text, c) >= 0));
            }
        }

        public class DateField
        {
            readonly List<Func<StoreItem, bool>> tests;
            readonly string name;

            internal DateField(List<Func<StoreItem, bool>> tests, string name)
            {
                this.tests = tests;
                this.name = name;
            }

            public void Before(DateTime date)
            {
                tests.Add(i => i.Get(name) != null && i.Date(name) < date);
            }

            public void Greater(DateTime date)
            {
                tests.Add(i => i.Get(name) != null && i.Date(name) > date);
            }
        }

        public class Query
        {
            readonly Func<StoreItem, bool> test;

            internal Query(Func<StoreItem, bool> test)
            {
                this.test = test;
            }

            internal bool Matches(StoreItem item)
            {
                return test(item);
            }
        }
    }
}
