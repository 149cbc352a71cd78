using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MigrationLevel : System.Windows.Forms.Form
    {
    }
}
