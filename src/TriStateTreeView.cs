using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BelsaNor
{
    /// <summary>
    /// A TreeView whose nodes show three states through StateImageIndex: 0 unchecked, 1 checked,
    /// 2 partly checked; Checked is set for 1 and 2. A click on the box checks or unchecks the node
    /// and all below it, and each parent becomes checked, unchecked or partly checked by its
    /// children.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        public TriStateTreeView()
        {
            StateImageList = new ImageList();
            foreach (CheckBoxState s in new[] { CheckBoxState.UncheckedNormal, CheckBoxState.CheckedNormal, CheckBoxState.MixedNormal })
            {
                Bitmap b = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(b))
                    CheckBoxRenderer.DrawCheckBox(g, new Point(2, 2), s);
                StateImageList.Images.Add(b);
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            // The state image stands just left of the node's text.
            if (e.Button == MouseButtons.Left && e.X < e.Node.Bounds.Left && e.X >= e.Node.Bounds.Left - 18)
            {
                SetState(e.Node, e.Node.StateImageIndex == 1 ? 0 : 1);
                for (TreeNode p = e.Node.Parent; p != null; p = p.Parent)
                    Mark(p, ParentState(p));
            }
        }

        /// <summary>Subfolders that are loaded later take the state of their parent.</summary>
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            foreach (TreeNode n in e.Node.Nodes)
                if (n.StateImageIndex < 0 || e.Node.StateImageIndex != 2)
                    SetState(n, e.Node.StateImageIndex == 1 ? 1 : (n.StateImageIndex < 0 ? 0 : n.StateImageIndex));
        }

        /// <summary>Gives the node and every node below it the state.</summary>
        public static void SetState(TreeNode node, int state)
        {
            Mark(node, state);
            foreach (TreeNode n in node.Nodes)
                SetState(n, state);
        }

        private static void Mark(TreeNode node, int state)
        {
            node.StateImageIndex = state;
            node.Checked = state != 0;
        }

        private static int ParentState(TreeNode node)
        {
            bool all = true, none = true;
            foreach (TreeNode n in node.Nodes)
            {
                all &= n.StateImageIndex == 1;
                none &= n.StateImageIndex <= 0;
            }
            return all ? 1 : none ? 0 : 2;
        }
    }
}
