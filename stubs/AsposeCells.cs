// Stand-in for Aspose.Cells (paid, not served here): writes the address lists as csv text and as
// xlsx through DocumentFormat.OpenXml. Only what src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Aspose.Cells
{
    public class License
    {
        /// <summary>
        /// Every stream is refused, so this always throws. Aspose.Cells, by contrast, accepts a
        /// valid licence and throws only on one it cannot use.
        /// </summary>
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The spreadsheet licence is invalid and was refused.");
        }
    }

    public enum SaveFormat { Csv, Xlsx }

    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public void Save(string fileName, SaveFormat format)
        {
            Worksheet sheet = Worksheets[0];
            if (format == SaveFormat.Csv)
                File.WriteAllText(fileName, sheet.Cells.ToCsv(), new UTF8Encoding(false));
            else
                WriteXlsx(fileName, sheet);
        }

        static void WriteXlsx(string fileName, Worksheet sheet)
        {
            using (var doc = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
            {
                var bookPart = doc.AddWorkbookPart();
                bookPart.Workbook = new X.Workbook();
                var sheetPart = bookPart.AddNewPart<WorksheetPart>();
                var data = new X.SheetData();
                foreach (var row in sheet.Cells.Rows)
                {
                    var xrow = new X.Row { RowIndex = (uint)row.Key + 1 };
                    foreach (var cell in row.Value)
                    {
                        xrow.Append(new X.Cell(new X.InlineString(new X.Text(cell.Value) { Space = SpaceProcessingModeValues.Preserve }))
                        {
                            CellReference = Cells.ColumnName(cell.Key) + (row.Key + 1),
                            DataType = X.CellValues.InlineString
                        });
                    }
                    data.Append(xrow);
                }
                sheetPart.Worksheet = new X.Worksheet(data);
                bookPart.Workbook.AppendChild(new X.Sheets(new X.Sheet
                {
                    Id = bookPart.GetIdOfPart(sheetPart),
                    SheetId = 1,
                    Name = sheet.Name
                }));
            }
        }
    }

    public class WorksheetCollection
    {
        readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet("Sheet1") };

        public Worksheet this[int index] => sheets[index];
    }

    public class Worksheet
    {
        internal Worksheet(string name) { Name = name; }

        internal string Name { get; }

        public Cells Cells { get; } = new Cells();
    }

    public class Cells
    {
        // Zero-based row -> zero-based column -> value, kept in order for writing.
        internal readonly SortedDictionary<int, SortedDictionary<int, string>> Rows =
            new SortedDictionary<int, SortedDictionary<int, string>>();

        // A cell by its name, such as "A1" or "CN12".
        public Cell this[string cellName]
        {
            get
            {
                string name = (cellName ?? "").Trim().ToUpperInvariant();
                int letters = name.TakeWhile(c => c >= 'A' && c <= 'Z').Count();
                string digits = name.Substring(letters);
                int row;
                if (letters == 0 || letters > 3 || digits.Length == 0 || digits.Any(c => c < '0' || c > '9')
                    || !int.TryParse(digits, out row) || row < 1)
                    throw new ArgumentException("Invalid cell name: " + cellName, nameof(cellName));
                int column = 0;
                foreach (char c in name.Substring(0, letters))
                    column = column * 26 + (c - 'A' + 1);
                return new Cell(this, row - 1, column - 1);
            }
        }

        internal void Set(int row, int column, string value)
        {
            SortedDictionary<int, string> cells;
            if (!Rows.TryGetValue(row, out cells))
                Rows[row] = cells = new SortedDictionary<int, string>();
            cells[column] = value ?? "";
        }

        internal static string ColumnName(int column)
        {
            string name = "";
            for (int n = column + 1; n > 0; n = (n - 1) / 26)
                name = (char)('A' + (n - 1) % 26) + name;
            return name;
        }

        // Rows from the first up to the last used one, each as wide as the last used column.
        internal string ToCsv()
        {
            var sb = new StringBuilder();
            if (Rows.Count == 0)
                return "";
            int lastRow = Rows.Keys.Max();
            int lastColumn = Rows.Values.Max(r => r.Keys.Max());
            for (int r = 0; r <= lastRow; r++)
            {
                SortedDictionary<int, string> cells;
                Rows.TryGetValue(r, out cells);
                for (int c = 0; c <= lastColumn; c++)
                {
                    string value;
                    if (c > 0)
                        sb.Append(',');
                    if (cells != null && cells.TryGetValue(c, out value))
                        sb.Append(Quote(value));
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        static string Quote(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 && value.Trim() == value)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }

    public class Cell
    {
        readonly Cells owner;
        readonly int row, column;

        internal Cell(Cells owner, int row, int column)
        {
            this.owner = owner;
            this.row = row;
            this.column = column;
        }

        public void PutValue(string value) => owner.Set(row, column, value);
    }
}
