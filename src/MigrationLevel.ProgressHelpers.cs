/*
 * Small helpers that put the form's progress bar, status label and button into fixed states during
 * PST extraction, both plain and category-wise. Each helper sets one control property, and the
 * fill helpers set Value to the current Maximum so the bar shows complete whatever the range.
 */
using System.Windows.Forms;
using System.Net.Mail;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using Aspose.Cells;
using Aspose.Email.Mapi;

namespace BelsaNor
{
    public partial class MigrationLevel : System.Windows.Forms.Form
    {
        #region Extract_Attacement_Folderwise

        #region Pst

        private void FillPstProgress()
        {
            progressBar1.Value = progressBar1.Maximum;
        }
        private void ResetPstProgressMinimum()
        {
            // A Minimum of 0 lets ResetPstProgressValue assign 0 without ProgressBar.Value
            // throwing ArgumentOutOfRangeException for a value below Minimum.
            progressBar1.Minimum = 0;
        }
        private void ResetPstProgressValue()
        {
            progressBar1.Value = 0;
        }

        private void ResetPstProgressMaximum()
        {
            // Lowering Maximum to 0 also pulls Value down to 0, because ProgressBar clamps Value
            // to a smaller new Maximum.
            progressBar1.Maximum = 0;
        }

        private void ShowPstTerminated()
        {
            label1.Text = "Data extraction terminated by the user.";
        }
        private void SetPstButtonDone()
        {
            button1.Text = "Done";

        }


        #endregion

        #region  PST Extraction _Category Wise

        private void SetCategoryProgressMaximum()
        {
            // With Maximum at 1, setting Value to 1 takes the bar straight from empty to full.
            progressBar1.Maximum = 1;
        }
        private void FillCategoryProgress()
        {
            progressBar1.Value = progressBar1.Maximum;
        }
        private void FillCategoryProgressOnCompletion()
        {
            progressBar1.Value = progressBar1.Maximum;
        }
        private void ShowCategoryCompleted()
        {
            label1.Text = "Extraction Completed.";
        }
        private void SetCategoryButtonDone()
        {
            button1.Text = "Done";
        }

        private void SetCategoryItemProgressMaximum()
        {
            progressBar1.Maximum = 1;
        }
        private void FillCategoryItemProgress()
        {
            progressBar1.Value = progressBar1.Maximum;
        }
        private void FillCategoryItemProgressOnCompletion()
        {
            progressBar1.Value = progressBar1.Maximum;
        }

        #endregion

        #endregion
    }
}
