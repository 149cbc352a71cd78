/*
 * Static fields shared by the main form's partial class, plus small helpers that clear the grid
 * and enable or disable the back and forward buttons. Static fields belong to the type, not to one
 * form, so a value set anywhere stays visible to every instance until something resets it.
 */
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
        /// Starts as true, unlike the other boolean flags here, which start as false.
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
        /// Stays null until assigned, so readers must check for null before using it.
        /// </summary>
        public static List<TreeNode> m_List = null;
        public static RDOSession m_NS = null;
        public static TreeNode m_ToremoveNode = null;
        public static string m_Chosen = "";
        public static bool m_BoolFilter = false;
        public static bool m_boolForFrontNotification = false;
        public static string m_ChosenProfile = "";
        public static bool m_CheckUncheck = false;
        public static TreeNode m_ViewNode = null;
        public static bool m_ResetFilter = false;
        public static string m_logFilePath = "";
        public static bool m_boolRemoving = false;
        public static DataGridViewSelectedRowCollection m_DGV_Selected = null;

        private void ClearGridRows()
        {
            // Rows.Clear removes every row, but it throws InvalidOperationException when the grid
            // is data-bound through a DataSource.
            dataGridView1.Rows.Clear();
        }

        private void DisableBackButton()
        {
            buttonBack.Enabled = false;
        }

        private void EnableForwardButton()
        {
            buttonForward.Enabled = true;
        }

        private void EnableBackButton()
        {
            buttonBack.Enabled = true;
        }

        private void DisableForwardButton()
        {
            buttonForward.Enabled = false;
        }

    }
}
