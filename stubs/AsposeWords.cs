// Stand-in for Aspose.Words (paid, not served here): turns a saved MHT into HTML through MimeKit.
// Only what src/ calls.
namespace Aspose.Words
{
    public class License { }
    public class Document { }
    public enum SaveFormat { }
}
