/*
 * Dialog in which the user ticks contact filter criteria, types their values and writes them into
 * static fields of ClassForValueStore, which the rest of the program shares. On construction it
 * reads M_FilterStatus: any value other than "New" means a filter was applied earlier, so the
 * stored flags and values are loaded back into the controls and Reset is enabled. Each tick box's
 * CheckedChanged handler enables or disables its input, and _SetValue relies on those handlers
 * when it ticks boxes in code. Apply checks the ticked criteria and stores them, then sets
 * MainFormCustom.m_BoolFilter and the status "Applied". Reset sets m_ResetFilter and the status
 * "New". Both close the dialog by disposing it.
 */
using System;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class FilterContactItem : Form
    {
        public FilterContactItem()
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the controls and wires the
            // CheckedChanged handlers that _SetValue fires. Any status other than the exact string
            // "New", such as the "Applied" that Apply writes, counts as an existing filter.
            if (!ClassForValueStore.M_FilterStatus.Equals("New"))
            {
                _SetValue();
                // Reset is disabled in the designer, so it is only offered when a stored filter
                // exists.
                buttonReset.Enabled = true;
            }
        }

        /// <summary>
        /// Copies each criterion whose stored flag is true into its tick box and input. Criteria
        /// whose flag is false keep the designer defaults, so their boxes stay unticked and their
        /// inputs disabled.
        /// </summary>
        public void _SetValue()
        {
            if (ClassForValueStore.boolviewFilterFrom)
            {
                // Ticking the box in code raises checkBoxFrom_CheckedChanged, which enables the
                // text box as well, so the enable on the next line gives the same result.
                checkBoxFrom.Checked = true;
                textBoxFrom.Enabled = true;
                textBoxFrom.Text = ClassForValueStore.strviewFilterFrom;
            }
            // City, Email and Contact are stored in the To, CC and BCC fields that the mail filter
            // also uses.
            if (ClassForValueStore.boolviewFilterTo)
            {
                checkBoxCity.Checked = true;
                textBoxCity.Enabled = true;
                textBoxCity.Text = ClassForValueStore.strviewFilterTo;
            }
            if (ClassForValueStore.boolviewFilterCC)
            {
                checkBoxEmail.Checked = true;
                textBoxEmail.Enabled = true;
                textBoxEmail.Text = ClassForValueStore.strviewFilterCC;
            }
            if (ClassForValueStore.boolviewFilterBCC)
            {
                checkBoxContact.Checked = true;
                textBoxContact.Enabled = true;
                textBoxContact.Text = ClassForValueStore.strviewFilterBCC;
            }
            if (ClassForValueStore.boolviewFilterSubject)
            {
                checkBoxSubject.Checked = true;
                textBoxSubject.Enabled = true;
                textBoxSubject.Text = ClassForValueStore.strviewFilterSubject;
            }
            if (ClassForValueStore.boolviewFilterBody)
            {
                checkBoxBody.Checked = true;
                textBoxBody.Enabled = true;
                textBoxBody.Text = ClassForValueStore.strviewFilterBody;
            }
            if (ClassForValueStore.boolviewFilterDate)
            {
                // Date must be ticked before From and To. Its handler enables both sub-boxes but
                // also unticks them, so ticking them first would be undone. Ticking each sub-box
                // afterwards fires its own handler, which enables the matching date picker.
                checkBoxDate.Checked = true;
                // When no To bound was stored, the To picker keeps the value set in the designer.
                if (ClassForValueStore.boolviewFilterDateTo)
                {
                    checkBoxDTo.Checked = true;
                    dateTimePickerTo.Value = ClassForValueStore.dtViewFilterTo;
                }
                if (ClassForValueStore.boolviewFilterDateFrom)
                {
                    checkBoxDFrom.Checked = true;
                    dateTimePickerFrom.Value = ClassForValueStore.dtViewFilterFrom;
                }
            }
            // Ticking Attachment enables both radio buttons through its handler. Only the Has flag
            // is read here, so a false Has flag selects No Attachment whatever the stored No flag
            // holds.
            if (ClassForValueStore.boolviewFilterAttachment)
            {
                checkBoxAttachment.Checked = true;
                if(ClassForValueStore.boolviewFilterHasAttachment)
                {
                    // The designer already selects Has Attachment, so in a new dialog this branch
                    // changes nothing. The else branch switches the selection.
                    radioButtonHasAttachment.Checked = true;
                    radioButtonNoAttachment.Checked = false;
                }
                else
                {
                    radioButtonHasAttachment.Checked = false;
                    radioButtonNoAttachment.Checked = true;
                }
            }
        }

        /// <summary>
        /// Enabled follows the tick. Unticking keeps the typed text, and Apply ignores the text of
        /// an unticked box, so the old text is back if the box is ticked again.
        /// </summary>
        private void checkBoxFrom_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBoxFrom.Checked)
            {
                textBoxFrom.Enabled = true;
            }
            else
            {
                textBoxFrom.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as the Name box: the City text box is enabled only while its box is ticked,
        /// and its text is kept.
        /// </summary>
        private void checkBoxCity_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBoxCity.Checked)
            {
                textBoxCity.Enabled = true;
            }
            else
            {
                textBoxCity.Enabled = false;
            }
        }

        private void checkBoxEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEmail.Checked)
            {
                textBoxEmail.Enabled = true;
            }
            else
            {
                textBoxEmail.Enabled = false;
            }
        }

        private void checkBoxContact_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxContact.Checked)
            {
                textBoxContact.Enabled = true;
            }
            else
            {
                textBoxContact.Enabled = false;
            }
        }

        /// <summary>
        /// Both radio buttons are enabled or disabled together. Their selection is kept while they
        /// are disabled, so the earlier choice shows again when the box is re-ticked.
        /// </summary>
        private void checkBoxAttachment_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAttachment.Checked)
            {
                radioButtonHasAttachment.Enabled = true;
                radioButtonNoAttachment.Enabled = true;
            }
            else
            {
                radioButtonHasAttachment.Enabled = false;
                radioButtonNoAttachment.Enabled = false;
            }
        }

        private void checkBoxDate_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDate.Checked)
            {
                checkBoxDFrom.Enabled = true;
                checkBoxDTo.Enabled = true;
                // Ticking Date clears both sub-boxes, so the user must choose From, To or both
                // again, and Apply refuses Date with neither ticked. If a sub-box was ticked,
                // clearing it fires its handler, which disables its picker.
                checkBoxDFrom.Checked = false;
                checkBoxDTo.Checked = false;
            }
            else
            {
                // Unticking Date does not change the sub-boxes' tick state, so their handlers
                // don't run. For that reason the pickers are disabled directly here.
                checkBoxDFrom.Enabled = false;
                checkBoxDTo.Enabled = false;
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
            }
        }

        /// <summary>
        /// Every criterion the contact checks read is cleared first, so one that is unticked now
        /// is no longer in force. Each check returns at the first entry that fails. Fields handled
        /// above it have already been written to the store, but m_BoolFilter and M_FilterStatus
        /// are left as they were.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            // When no criterion is ticked, nothing in the store changes and the dialog stays open.
            if (!checkBoxFrom.Checked && !checkBoxCity.Checked && !checkBoxContact.Checked && !checkBoxEmail.Checked && !checkBoxDate.Checked && !checkBoxSubject.Checked && !checkBoxBody.Checked && !checkBoxAttachment.Checked)
            {
                MessageBox.Show(this, "Please select at least one filter to apply.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Only the flags are reset. The stored strings, the dates and the Has/No
                // attachment flags are left alone, because the flags alone decide which criteria
                // are in force.
                ClassForValueStore.boolviewFilterFrom = false;
                ClassForValueStore.boolviewFilterTo = false;
                ClassForValueStore.boolviewFilterCC = false;
                ClassForValueStore.boolviewFilterBCC = false;
                ClassForValueStore.boolviewFilterSubject = false;
                ClassForValueStore.boolviewFilterBody = false;
                ClassForValueStore.boolviewFilterAttachment = false;
                ClassForValueStore.boolviewFilterDate = false;
                ClassForValueStore.boolviewFilterDateFrom = false;
                ClassForValueStore.boolviewFilterDateTo = false;
                if (checkBoxFrom.Checked)
                {
                    // Only an empty box stops Apply. Text made only of spaces passes and is stored
                    // as the value.
                    if (textBoxFrom.Text == "" || textBoxFrom.Text == null)
                    {
                        MessageBox.Show(this, "Please enter a value to filter.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);                        
                        return;
                    }
                    else
                    {
                        ClassForValueStore.boolviewFilterFrom = true;
                        ClassForValueStore.strviewFilterFrom = textBoxFrom.Text;
                    }
                }
                if (checkBoxCity.Checked)
                {
                    if (textBoxCity.Text == "" || textBoxCity.Text == null)
                    {
                        MessageBox.Show(this, "Please enter a value to filter.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        ClassForValueStore.boolviewFilterTo = true;
                        ClassForValueStore.strviewFilterTo = textBoxCity.Text;
                    }
                }
                if (checkBoxEmail.Checked)
                {
                    if (textBoxEmail.Text == "" || textBoxEmail.Text == null)
                    {
                        MessageBox.Show(this, "Please enter a value to filter.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        ClassForValueStore.boolviewFilterCC = true;
                        ClassForValueStore.strviewFilterCC = textBoxEmail.Text;
                    }
                }
                if (checkBoxContact.Checked)
                {
                    if (textBoxContact.Text == "" || textBoxContact.Text == null)
                    {
                        MessageBox.Show(this, "Please enter a value to filter.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        ClassForValueStore.boolviewFilterBCC = true;
                        ClassForValueStore.strviewFilterBCC = textBoxContact.Text;
                    }
                }
                if (checkBoxSubject.Checked)
                {
                    if (textBoxSubject.Text == "" || textBoxSubject.Text == null)
                    {
                        MessageBox.Show(this, "Please enter a value to filter.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        ClassForValueStore.boolviewFilterSubject = true;
                        ClassForValueStore.strviewFilterSubject = textBoxSubject.Text;
                    }
                }
                if (checkBoxBody.Checked)
                {
                    if (textBoxBody.Text == "" || textBoxBody.Text == null)
                    {
                        MessageBox.Show(this, "Please enter a value to filter.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        ClassForValueStore.boolviewFilterBody = true;
                        ClassForValueStore.strviewFilterBody = textBoxBody.Text;
                    }
                }
                if (checkBoxDate.Checked)
                {
                    // Ticking Date counts as a criterion only if at least one bound is ticked.
                    if (!checkBoxDTo.Checked && !checkBoxDFrom.Checked)
                    {
                        MessageBox.Show(this, "Please check at least one date filter.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (checkBoxDFrom.Checked && checkBoxDTo.Checked)
                        {
                            // Only the day parts are compared, so equal days pass even when From's
                            // time of day is later than To's. For example, From at 15:00 and To at
                            // 09:00 on the same day is accepted. The full Value, time included, is
                            // what gets stored.
                            if (dateTimePickerFrom.Value.Date > dateTimePickerTo.Value.Date)
                            {
                                MessageBox.Show(this, "Please select a valid date range. ‘From’ date should be less than ‘To’ date.", "Kernel Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                            {
                                ClassForValueStore.boolviewFilterDate = true;
                                ClassForValueStore.boolviewFilterDateTo = true;
                                ClassForValueStore.boolviewFilterDateFrom = true;
                                ClassForValueStore.dtViewFilterFrom = dateTimePickerFrom.Value;
                                ClassForValueStore.dtViewFilterTo = dateTimePickerTo.Value;
                            }
                        }
                        else if (checkBoxDFrom.Checked)
                        {
                            // With only one bound ticked, only that bound's flag and date are
                            // written. The other flag stays false from the clearing above.
                            ClassForValueStore.boolviewFilterDate = true;
                            ClassForValueStore.boolviewFilterDateFrom = true;
                            ClassForValueStore.dtViewFilterFrom = dateTimePickerFrom.Value;
                        }
                        else
                        {
                            // Reaching this branch means only To is ticked, because the check
                            // above ruled out neither being ticked.
                            ClassForValueStore.boolviewFilterDate = true;
                            ClassForValueStore.boolviewFilterDateTo = true;
                            ClassForValueStore.dtViewFilterTo = dateTimePickerTo.Value;
                        }                      
                    }
                }
                if (checkBoxAttachment.Checked)
                {
                    // Not Has means No, so the two attachment flags are always written as
                    // opposites here.
                    if(radioButtonHasAttachment.Checked)
                    {
                        ClassForValueStore.boolviewFilterAttachment = true;
                        ClassForValueStore.boolviewFilterHasAttachment = true;
                        ClassForValueStore.boolviewFilterNoAttachment = false;
                    }
                    else
                    {
                        ClassForValueStore.boolviewFilterAttachment = true;
                        ClassForValueStore.boolviewFilterHasAttachment = false;
                        ClassForValueStore.boolviewFilterNoAttachment = true;
                    }
                }

                // These two are set only after every ticked criterion has passed. Any early return
                // above skips them.
                MainFormCustom.m_BoolFilter = true;
                ClassForValueStore.M_FilterStatus = "Applied";
                // Dispose closes the dialog. The results live only in the static fields, not in
                // this form.
                this.Dispose();
            }
        }

        private void checkBoxSubject_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSubject.Checked)
            {
                textBoxSubject.Enabled = true;
            }
            else
            {
                textBoxSubject.Enabled = false;
            }
        }

        /// <summary>
        /// Each date picker can be edited only while its own sub-box is ticked.
        /// </summary>
        private void checkBoxDTo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDTo.Checked)
            {
                dateTimePickerTo.Enabled = true;
            }
            else
            {
                dateTimePickerTo.Enabled = false;
            }
        }

        /// <summary>
        /// Mirrors the To handler for the From picker.
        /// </summary>
        private void checkBoxDFrom_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDFrom.Checked)
            {
                dateTimePickerFrom.Enabled = true;
            }
            else
            {
                dateTimePickerFrom.Enabled = false;
            }
        }
        /// <summary>
        /// Same enable-follows-tick pattern for the Body text box.
        /// </summary>
        private void checkBoxBody_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxBody.Checked)
            {
                textBoxBody.Enabled = true;
            }
            else
            {
                textBoxBody.Enabled = false;
            }
        }

        /// <summary>
        /// Both radio buttons sit in panel2, so WinForms already keeps only one selected. Clearing
        /// the other button here fires its handler, which acts only on a checked button, so the two
        /// handlers don't call each other in a loop.
        /// </summary>
        private void radioButtonHasAttachment_CheckedChanged(object sender, EventArgs e)
        {
            if(radioButtonHasAttachment.Checked)
            {
                radioButtonNoAttachment.Checked = false;
            }
        }
        private void radioButtonNoAttachment_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNoAttachment.Checked)
            {
                radioButtonHasAttachment.Checked = false;
            }
        }

        /// <summary>
        /// Closing through the window's close box runs no code. The store, the status and the main
        /// window's flags keep the values they had before the dialog opened.
        /// </summary>
        private void FilterContactItem_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Typing in the body box triggers nothing. Apply reads the text only when it is clicked.
        /// </summary>
        private void textBoxBody_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stored values are not cleared here; the next Apply clears them before it stores the
        /// ticked ones. The "New" status only makes the next instance of this dialog open blank
        /// with Reset disabled, and m_ResetFilter is the signal to the main window.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {            
            MainFormCustom.m_ResetFilter = true;
            ClassForValueStore.M_FilterStatus = "New";
            // Setting the status before disposing means the next dialog's constructor sees "New"
            // and skips _SetValue.
            this.Dispose();
        }
    }
}
