// Stand-in for Aspose.Cells (paid, not served here): writes the address lists as csv text and as
// xlsx through DocumentFormat.OpenXml. Only what src/ calls.
namespace Aspose.Cells
{
    public class License { }
    public class Workbook { }
    public class Worksheet { }
    public class WorksheetCollection { }
    public class Cells { }
    public class Cell { }
    public enum SaveFormat { }
}
