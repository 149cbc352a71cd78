// Stand-in for Redemption (Outlook's MAPI through COM; no COM here): the mail profile is the set of
// store files in the folder named by OUTLOOK_PROFILE, read through StoreFile.cs. Only what src/ calls.
namespace Redemption
{
    public class RDOSession { }
    public class RDOStores { }
    public class RDOStore { }
    public class RDOFolder { }
    public class RDOFolders { }
    public class RDOItems { }
    public class RDOMail { }
    public class RDOContactItem : RDOMail { }
    public class RDOAppointmentItem : RDOMail { }
    public class RDOTaskItem : RDOMail { }
    public class RDOJournalItem : RDOMail { }
    public class RDODistListItem : RDOMail { }
    public class RDOPostItem : RDOMail { }
    public class RDOMeetingItem : RDOMail { }
    public class RDOReportItem : RDOMail { }
    public class RDODocumentItem : RDOMail { }
    public class RDONoteItem : RDOMail { }
    public class RDOTaskRequestItem : RDOMail { }
    public class RDOAttachment { }
    public class RDORecipient { }
    public enum rdoSaveAsType { }
    public enum rdoAddressEntryUserType { }
    public enum rdoAttachmentType { }
}
