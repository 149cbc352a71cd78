/*
 * A plain data holder with six public string properties and no logic of its own; callers set and
 * read each value directly, with no validation or defaults.
 */
using Aspose.Cells;
using Aspose.Email;
using Microsoft.Win32;
using Redemption;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelsaNor
{
    class FolderIdGetSet
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string Type { get; set; }
        public string RootID { get; set; }
    }
}
