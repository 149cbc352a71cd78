// Stand-in for Aspose.Email (paid, not served by any registry here): reads Outlook data from the
// plain XML store files of StoreFile.cs and writes previews. Only what src/ calls.
namespace Aspose.Email
{
    public class License { }
    public class MailMessage { }
    public class HtmlSaveOptions { }
    public class MhtSaveOptions { }
    public enum HtmlFormatOptions { }
    public enum MhtFormatOptions { }
    public enum ResourceRenderingMode { }
    public enum MailMessageSaveType { }
}

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat { }
    public class AppointmentLoadOptions { }
    public class Appointment { }
}

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem { }
    public class MapiMessage { }
    public class MapiContact { }
    public class MapiCalendar { }
    public class MapiTask { }
    public class MapiJournal { }
    public class MapiDistributionList { }
    public class MapiDistributionListMember { }
    public class MapiAttachment { }
    public class MapiAttachmentCollection { }
    public class MapiRecipient { }
    public enum MapiRecipientType { }
    public class MapiProperty { }
    public class MapiPropertyTag { }
    public enum MapiMessageFlags { }
    public enum TaskSaveFormat { }
    public class MailConversionOptions { }
}

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage { }
    public class FolderInfo { }
    public class FolderInfoCollection { }
    public class MessageInfo { }
    public class MessageInfoCollection { }
    public class PersonalStorageQueryBuilder { }
}
