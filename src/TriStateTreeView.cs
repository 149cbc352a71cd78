using System.Windows.Forms;

namespace BelsaNor
{
    public class TriStateTreeView : TreeView { }
}
