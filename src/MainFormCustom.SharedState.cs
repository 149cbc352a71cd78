using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using Microsoft.VisualBasic;
using Redemption;
using Microsoft.Win32;
using Aspose.Email;
using Aspose.Email.Mapi;

namespace BelsaNor
{
    public partial class MainFormCustom : Form
    {
        /// <summary>
        /// Static fields hold wizard state shared across every instance of this form and any other
        /// code in the process, so a value set on one step stays until something resets it.
        /// </summary>
        public static bool m_BoolWait = true;
        public static string m_ViewType = "";
        public static string m_ViewFolder = "";
        public static string m_ViewRootID = "";
        public static string m_ViewStoreID = "";
        public static string m_ViewFile = "";
        public static string m_MigBool = "";
        public static string m_MainPath = "";
        /// <summary>
        /// Starts null rather than empty, so readers must check for null before use.
        /// </summary>
        public static List<TreeNode> m_List = null;
        /// <summary>
        /// Starts null; code that uses this session must check for null before calling into it.
        /// </summary>
        public static RDOSession m_NS = null;
        public static TreeNode m_ToremoveNode = null;
        public static string m_Choosed = "";
        public static bool m_BoolFilter = false;
        public static bool m_boolForFrontNotification = false;
        public static string m_ChoosedProfile = "";
        public static bool m_CheckUncheck = false;
        public static TreeNode m_ViewNode = null;
        public static bool m_ResetFilter = false;
        public static string m_logFilePath = "";
        public static bool m_boolRemoving = false;
        /// <summary>
        /// Holds a reference to the grid's live selection collection, not a copy.
        /// </summary>
        public static DataGridViewSelectedRowCollection m_DGV_Selected = null;

        /// <summary>
        /// Removes every row from the grid; for a bound grid, Rows.Clear throws instead of
        /// clearing.
        /// </summary>
        private void ClearGridRows1()
        {
            dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// The back and forward helpers only set Enabled, so several may share one body; a step's
        /// final button state is whichever call runs last.
        /// </summary>
        private void DisableBackButton1()
        {
            buttonBack.Enabled = false;
        }

        private void EnableForwardButton1()
        {
            buttonForward.Enabled = true;
        }

        private void EnableForwardButton2()
        {
            buttonForward.Enabled = true;
        }

        private void DisableBackButton2()
        {
            buttonBack.Enabled = false;
        }

        private void EnableForwardButton3()
        {
            buttonForward.Enabled = true;
        }

        private void EnableForwardButton4()
        {
            buttonForward.Enabled = true;
        }

        /// <summary>
        /// Same body as the other ClearGridRows methods; a change here does not reach the others.
        /// </summary>
        private void ClearGridRows2()
        {
            dataGridView1.Rows.Clear();
        }

        private void EnableBackButton1()
        {
            buttonBack.Enabled = true;
        }

        private void DisableForwardButton1()
        {
            buttonForward.Enabled = false;
        }

        /// <summary>
        /// Same body as the other EnableForwardButton methods; each must be edited separately.
        /// </summary>
        private void EnableForwardButton5()
        {
            buttonForward.Enabled = true;
        }

        private void EnableBackButton2()
        {
            buttonBack.Enabled = true;
        }

        private void DisableForwardButton2()
        {
            buttonForward.Enabled = false;
        }

        private void EnableForwardButton6()
        {
            buttonForward.Enabled = true;
        }

        private void ClearGridRows3()
        {
            dataGridView1.Rows.Clear();
        }

        private void DisableForwardButton3()
        {
            buttonForward.Enabled = false;
        }

        private void DisableBackButton3()
        {
            buttonBack.Enabled = false;
        }

        private void ClearGridRows4()
        {
            dataGridView1.Rows.Clear();
        }

        private void DisableForwardButton4()
        {
            buttonForward.Enabled = false;
        }

        private void DisableBackButton4()
        {
            buttonBack.Enabled = false;
        }

        private void ClearGridRows5()
        {
            dataGridView1.Rows.Clear();
        }

        private void DisableForwardButton5()
        {
            buttonForward.Enabled = false;
        }

        private void DisableBackButton5()
        {
            buttonBack.Enabled = false;
        }

        private void ClearGridRows6()
        {
            dataGridView1.Rows.Clear();
        }

        private void DisableForwardButton6()
        {
            buttonForward.Enabled = false;
        }

        private void DisableBackButton6()
        {
            buttonBack.Enabled = false;
        }

    }
}
