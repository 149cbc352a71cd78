/*
 * A WinForms dialog for choosing which calendar items to filter on: organizer, subject and body
 * text, recurrence, start, end and creation date ranges, recipient presence and attachment
 * presence. All state lives outside the form, in static fields of ClassForValueStore and two flags
 * on MainFormCustom, so each new instance can rebuild the last choices. The constructor calls
 * _SetValue to copy those stored values back into the controls unless M_FilterStatus is "New". The
 * CheckedChanged handlers keep each section's inputs enabled only while its section checkbox is
 * checked. Apply validates the input, writes the criteria back, sets the flags and disposes the
 * form; Reset only sets flags and disposes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Aspose.Email;

namespace BelsaNor
{
	/// <summary>
	/// Summary description for FilterCalendarItem.
	/// </summary>
	public class FilterCalendarItem : System.Windows.Forms.Form
	{
		/// <summary>
		/// Disposed in Dispose(bool) only when it is not null; InitializeComponent here never
		/// assigns it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The nine section checkboxes (From, Recipient, Attachment, Date, Subject, Body,
		/// Recurrence, StartDate, EndDate) each switch one filter section on; Apply refuses to run
		/// when all nine are unchecked.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxFrom;
		private System.Windows.Forms.CheckBox checkBoxRecipient;
		private System.Windows.Forms.CheckBox checkBoxAttachment;
		private System.Windows.Forms.CheckBox checkBoxDate;
		/// <summary>
		/// panel1, panel2 and panel3 each hold one pair of radio buttons, so WinForms treats each
		/// pair as its own exclusive group, separate from the other pairs.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioButtonNoRecipient;
		private System.Windows.Forms.RadioButton radioButtonHasRecipient;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioButtonNoAttachment;
		private System.Windows.Forms.RadioButton radioButtonHasAttachment;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.TextBox textBoxFrom;
		private System.Windows.Forms.Button buttonFilter;
		private System.Windows.Forms.TextBox textBoxBody;
		private System.Windows.Forms.TextBox textBoxSubject;
		private System.Windows.Forms.CheckBox checkBoxBody;
		private System.Windows.Forms.CheckBox checkBoxSubject;
		/// <summary>
		/// checkBoxDFrom and checkBoxDTo switch each end of the creation-date range on separately,
		/// so a range may be open at either end.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxDFrom;
		private System.Windows.Forms.CheckBox checkBoxDTo;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton radioButtonNotRecurring;
		private System.Windows.Forms.RadioButton radioButtonRecurring;
		private System.Windows.Forms.CheckBox checkBoxRecurrence;
		/// <summary>
		/// checkBoxSFDATE and checkBoxSTDATE are the From and To boxes of the start-date section;
		/// Apply stores their pickers in dtViewFilterSDFrom and dtViewFilterSDTo.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxSTDATE;
		private System.Windows.Forms.CheckBox checkBoxSFDATE;
		private System.Windows.Forms.DateTimePicker dateTimePickerSTDATE;
		private System.Windows.Forms.DateTimePicker dateTimePickerSFDATE;
		private System.Windows.Forms.CheckBox checkBoxStartDate;
		/// <summary>
		/// checkBoxEFDATE and checkBoxETDATE play the same part for the end-date section, feeding
		/// dtViewFilterEDFrom and dtViewFilterEDTo.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxETDATE;
		private System.Windows.Forms.CheckBox checkBoxEFDATE;
		private System.Windows.Forms.DateTimePicker dateTimePickerETDATE;
		private System.Windows.Forms.DateTimePicker dateTimePickerEFDATE;
		private System.Windows.Forms.CheckBox checkBoxEndDate;
		/// <summary>
		/// Starts disabled in the designer and is enabled only by the constructor, when an earlier
		/// filter is on record.
		/// </summary>
		private System.Windows.Forms.Button buttonReset;

		public FilterCalendarItem()
		{
			InitializeComponent();
			// M_FilterStatus must not be null here, because calling Equals on a null string
			// throws. The comparison is case-sensitive, so any other value, such as "Applied",
			// restores the stored filter.
			if(!ClassForValueStore.M_FilterStatus.Equals("New"))
			{
				_SetValue();
				buttonReset.Enabled=true;
			}
		}

		/// <summary>
		/// Copies each section's stored values back into the controls, gating each section on its
		/// own stored flag. Setting Checked on a fresh form raises the matching CheckedChanged
		/// handler, which does the enabling.
		/// </summary>
		public void _SetValue()
		{
			if(ClassForValueStore.boolviewFilterFrom)
			{
				checkBoxFrom.Checked=true;
				textBoxFrom.Enabled=true;
				textBoxFrom.Text=ClassForValueStore.strviewFilterFrom;
			}
			if(ClassForValueStore.boolviewFilterSubject)
			{
				checkBoxSubject.Checked=true;
				textBoxSubject.Enabled=true;
				textBoxSubject.Text=ClassForValueStore.strviewFilterSubject;
			}
			if(ClassForValueStore.boolviewFilterBody)
			{
				checkBoxBody.Checked=true;
				textBoxBody.Enabled=true;
				textBoxBody.Text=ClassForValueStore.strviewFilterBody;
			}
			if(ClassForValueStore.boolviewFilterDate)
			{
				// The section box has to be checked before its From and To boxes.
				// checkBoxDate_CheckedChanged unchecks both sub-boxes, so the reverse order would
				// wipe out the restored range.
				checkBoxDate.Checked=true;
				if(ClassForValueStore.boolviewFilterDateTo)
				{
					checkBoxDTo.Checked=true;
					// DateTimePicker throws on values outside its MinDate and MaxDate range. Apply
					// writes each date together with its flag, so a date is only assigned here
					// once it has been stored.
					dateTimePickerTo.Value=ClassForValueStore.dtViewFilterTo;
				}
				if(ClassForValueStore.boolviewFilterDateFrom)
				{
					checkBoxDFrom.Checked=true;
					dateTimePickerFrom.Value=ClassForValueStore.dtViewFilterFrom;
				}				
			}
			if(ClassForValueStore.boolviewFilterEDate)
			{
				// The same ordering rule holds here: checkBoxEndDate_CheckedChanged unchecks
				// EFDATE and ETDATE when the section is turned on.
				checkBoxEndDate.Checked=true;
				if(ClassForValueStore.boolviewFilterEDateTo)
				{
					checkBoxETDATE.Checked=true;
					dateTimePickerETDATE.Value=ClassForValueStore.dtViewFilterEDTo;
				}
				if(ClassForValueStore.boolviewFilterEDateFrom)
				{
					checkBoxEFDATE.Checked=true;
					dateTimePickerEFDATE.Value=ClassForValueStore.dtViewFilterEDFrom;
				}				
			}
			if(ClassForValueStore.boolviewFilterSDate)
			{
				// The same ordering rule holds here: checkBoxStartDate_CheckedChanged unchecks
				// SFDATE and STDATE.
				checkBoxStartDate.Checked=true;
				if(ClassForValueStore.boolviewFilterSDateTo)
				{
					checkBoxSTDATE.Checked=true;
					dateTimePickerSTDATE.Value=ClassForValueStore.dtViewFilterSDTo;
				}
				if(ClassForValueStore.boolviewFilterSDateFrom)
				{
					checkBoxSFDATE.Checked=true;
					dateTimePickerSFDATE.Value=ClassForValueStore.dtViewFilterSDFrom;
				}				
			}
			// The recipient choice is stored in the read/unread flags. The
			// calendar checks read boolviewFilterUnread as "has recipient", so that flag picks
			// radioButtonHasRecipient.
			if(ClassForValueStore.boolviewFilterReadUnread)
			{
				// Checking the section box raises checkBoxRecipient_CheckedChanged, which enables
				// both radio buttons before one of them is picked.
				checkBoxRecipient.Checked=true;
				if(ClassForValueStore.boolviewFilterUnread)
				{
					radioButtonHasRecipient.Checked=true;
					radioButtonNoRecipient.Checked=false;
				}
				else
				{
					radioButtonHasRecipient.Checked=false;
					radioButtonNoRecipient.Checked=true;
				}
			}
			if(ClassForValueStore.boolviewFilterAttachment)
			{
				checkBoxAttachment.Checked=true;
				if(ClassForValueStore.boolviewFilterHasAttachment)
				{
					radioButtonHasAttachment.Checked=true;
					radioButtonNoAttachment.Checked=false;
				}
				else
				{
					radioButtonHasAttachment.Checked=false;
					radioButtonNoAttachment.Checked=true;
				}
			}
			// Only boolviewFilterRecurring is read back; boolviewFilterNotRecurring is not
			// consulted when the choice is restored.
			if(ClassForValueStore.boolviewFilterRecurrence)
			{
				checkBoxRecurrence.Checked=true;
				if(ClassForValueStore.boolviewFilterRecurring)
				{
					radioButtonRecurring.Checked=true;
					radioButtonNotRecurring.Checked=false;
				}
				else
				{
					radioButtonRecurring.Checked=false;
					radioButtonNotRecurring.Checked=true;
				}
			}
		}

		/// <summary>
		/// Disabling the text box keeps its text, so checking the box again shows the earlier
		/// entry. Apply reads the text only while the box is checked.
		/// </summary>
		private void checkBoxFrom_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxFrom.Checked)
			{
				textBoxFrom.Enabled=true;
			}
			else
			{
				textBoxFrom.Enabled=false;
			}
		}

		/// <summary>
		/// The radio selection survives while the pair is disabled, so turning the section back on
		/// shows the last choice.
		/// </summary>
		private void checkBoxRecipient_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxRecipient.Checked)
			{
				radioButtonHasRecipient.Enabled=true;
				radioButtonNoRecipient.Enabled=true;
			}
			else
			{
				radioButtonHasRecipient.Enabled=false;
				radioButtonNoRecipient.Enabled=false;
			}
		}

		private void checkBoxAttachment_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxAttachment.Checked)
			{
				radioButtonHasAttachment.Enabled=true;
				radioButtonNoAttachment.Enabled=true;
			}
			else
			{
				radioButtonHasAttachment.Enabled=false;
				radioButtonNoAttachment.Enabled=false;
			}
		}

		/// <summary>
		/// Turning the section on re-enables both sub-boxes and unchecks them. Unchecking them
		/// raises their own handlers, which disable the pickers, so no picker is live until its end
		/// is chosen again. Turning the section off leaves the sub-boxes' Checked state alone but
		/// disables the pickers directly.
		/// </summary>
		private void checkBoxDate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxDate.Checked)
			{
				checkBoxDFrom.Enabled=true;
				checkBoxDTo.Enabled=true;
				checkBoxDFrom.Checked=false;
				checkBoxDTo.Checked=false;
			}
			else
			{
				checkBoxDFrom.Enabled=false;
				checkBoxDTo.Enabled=false;
				dateTimePickerFrom.Enabled=false;
				dateTimePickerTo.Enabled=false;
			}
		}

		/// <summary>
		/// Checks the input and writes the chosen filters to ClassForValueStore one section at a
		/// time, after clearing every criterion the calendar checks read, so an unchecked section
		/// is no longer in force. A warning returns at once, so sections handled before it may
		/// already be stored, while M_FilterStatus and m_BoolFilter are left unchanged.
		/// </summary>
		private void buttonFilter_Click(object sender, System.EventArgs e)
		{
			// Only the nine section boxes count here; sub-boxes and radio buttons alone do not
			// satisfy this test.
			if(!checkBoxFrom.Checked && !checkBoxEndDate.Checked && !checkBoxStartDate.Checked
			   && !checkBoxRecurrence.Checked && !checkBoxDate.Checked && !checkBoxSubject.Checked
			   && !checkBoxBody.Checked && !checkBoxRecipient.Checked && !checkBoxAttachment.Checked)
			{
				MessageBox.Show(this,"Please select at least one filter to apply.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// Only the section flags and the From/To flags are reset. The paired choice flags,
				// the stored strings and the stored dates keep their old values and count only
				// while their section flag is true.
				ClassForValueStore.boolviewFilterFrom=false;
				ClassForValueStore.boolviewFilterSubject=false;
				ClassForValueStore.boolviewFilterBody=false;
				ClassForValueStore.boolviewFilterReadUnread=false;
				ClassForValueStore.boolviewFilterAttachment=false;
				ClassForValueStore.boolviewFilterRecurrence=false;
				ClassForValueStore.boolviewFilterDate=false;
				ClassForValueStore.boolviewFilterDateFrom=false;
				ClassForValueStore.boolviewFilterDateTo=false;
				ClassForValueStore.boolviewFilterSDate=false;
				ClassForValueStore.boolviewFilterSDateFrom=false;
				ClassForValueStore.boolviewFilterSDateTo=false;
				ClassForValueStore.boolviewFilterEDate=false;
				ClassForValueStore.boolviewFilterEDateFrom=false;
				ClassForValueStore.boolviewFilterEDateTo=false;
				if(checkBoxFrom.Checked)
				{
					// Only an empty string is rejected. Whitespace such as a single space passes
					// and is stored as typed.
					if(textBoxFrom.Text=="" || textBoxFrom.Text==null)
					{
						MessageBox.Show(this,"Please enter a value to filter.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else
					{
						ClassForValueStore.boolviewFilterFrom=true;
						ClassForValueStore.strviewFilterFrom=textBoxFrom.Text;
					}
				}

				// Recurrence needs no check. One of the two radio buttons is always selected
				// because radioButtonRecurring starts checked.
				if(checkBoxRecurrence.Checked)
				{
					if(radioButtonRecurring.Checked)
					{
						ClassForValueStore.boolviewFilterRecurrence=true;
						ClassForValueStore.boolviewFilterRecurring=true;
						ClassForValueStore.boolviewFilterNotRecurring=false;
					}
					else
					{
						ClassForValueStore.boolviewFilterRecurrence=true;
						ClassForValueStore.boolviewFilterRecurring=false;
						ClassForValueStore.boolviewFilterNotRecurring=true;
					}
				}

				// The sections are validated in a fixed order: From, Recurrence, Start, End,
				// Subject, Body, Creation date, Recipient, Attachment. The first failing section
				// decides which warning the user sees.
				if(checkBoxStartDate.Checked)
				{
					if(!checkBoxSFDATE.Checked && !checkBoxSTDATE.Checked)
					{
						MessageBox.Show(this,"Please check at least one date filter.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if(checkBoxSFDATE.Checked && checkBoxSTDATE.Checked)
					{
						// Only the calendar dates are compared. A From of 14:00 and a To of 09:00
						// on the same day passes, equal days are allowed, and the stored values
						// keep their time of day.
						if(dateTimePickerSFDATE.Value.Date > dateTimePickerSTDATE.Value.Date)
						{
							MessageBox.Show(this,"Please select a valid date range. ‘From’ date should be less than ‘To’ date.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						else
						{
							ClassForValueStore.boolviewFilterSDate=true;
							ClassForValueStore.boolviewFilterSDateTo=true;
							ClassForValueStore.boolviewFilterSDateFrom=true;
							ClassForValueStore.dtViewFilterSDFrom=dateTimePickerSFDATE.Value;
							ClassForValueStore.dtViewFilterSDTo=dateTimePickerSTDATE.Value;
						}
					}
					else if(checkBoxSFDATE.Checked)
					{
						ClassForValueStore.boolviewFilterSDate=true;
						ClassForValueStore.boolviewFilterSDateFrom=true;
						ClassForValueStore.dtViewFilterSDFrom=dateTimePickerSFDATE.Value;
					}
					else
					{
						ClassForValueStore.boolviewFilterSDate=true;
						ClassForValueStore.boolviewFilterSDateTo=true;
						ClassForValueStore.dtViewFilterSDTo=dateTimePickerSTDATE.Value;
					}
				}

				// Follows the start-date pattern exactly: at least one end required, the .Date
				// comparison when both ends are set, and a one-sided range otherwise.
				if(checkBoxEndDate.Checked)
				{
					if(!checkBoxEFDATE.Checked && !checkBoxETDATE.Checked)
					{
						MessageBox.Show(this,"Please check at least one date filter.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if(checkBoxEFDATE.Checked && checkBoxETDATE.Checked)
					{
						if(dateTimePickerEFDATE.Value.Date > dateTimePickerETDATE.Value.Date)
						{
							MessageBox.Show(this,"Please select a valid date range. ‘From’ date should be less than ‘To’ date.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						else
						{
							ClassForValueStore.boolviewFilterEDate=true;
							ClassForValueStore.boolviewFilterEDateTo=true;
							ClassForValueStore.boolviewFilterEDateFrom=true;
							ClassForValueStore.dtViewFilterEDFrom=dateTimePickerEFDATE.Value;
							ClassForValueStore.dtViewFilterEDTo=dateTimePickerETDATE.Value;
						}
					}
					else if(checkBoxEFDATE.Checked)
					{
						ClassForValueStore.boolviewFilterEDate=true;
						ClassForValueStore.boolviewFilterEDateFrom=true;
						ClassForValueStore.dtViewFilterEDFrom=dateTimePickerEFDATE.Value;
					}
					else
					{
						ClassForValueStore.boolviewFilterEDate=true;
						ClassForValueStore.boolviewFilterEDateTo=true;
						ClassForValueStore.dtViewFilterEDTo=dateTimePickerETDATE.Value;
					}
				}

				if(checkBoxSubject.Checked)
				{
					if(textBoxSubject.Text=="" || textBoxSubject.Text==null)
					{
						MessageBox.Show(this,"Please enter a value to filter.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else
					{
						ClassForValueStore.boolviewFilterSubject=true;
						ClassForValueStore.strviewFilterSubject=textBoxSubject.Text;
					}
				}

				if(checkBoxBody.Checked)
				{
					if(textBoxBody.Text=="" || textBoxBody.Text==null)
					{
						MessageBox.Show(this,"Please enter a value to filter.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else
					{
						ClassForValueStore.boolviewFilterBody=true;
						ClassForValueStore.strviewFilterBody=textBoxBody.Text;
					}
				}

				// Follows the same three-way pattern for creation dates, using checkBoxDFrom and
				// checkBoxDTo with dtViewFilterFrom and dtViewFilterTo.
				if(checkBoxDate.Checked)
				{
					if(!checkBoxDTo.Checked && !checkBoxDFrom.Checked)
					{
						MessageBox.Show(this,"Please check at least one date filter.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if(checkBoxDFrom.Checked && checkBoxDTo.Checked)
					{
						if(dateTimePickerFrom.Value.Date > dateTimePickerTo.Value.Date)
						{
							MessageBox.Show(this,"Please select a valid date range. ‘From’ date should be less than ‘To’ date.","Outlook Attachment Extractor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						else
						{
							ClassForValueStore.boolviewFilterDate=true;
							ClassForValueStore.boolviewFilterDateTo=true;
							ClassForValueStore.boolviewFilterDateFrom=true;
							ClassForValueStore.dtViewFilterFrom=dateTimePickerFrom.Value;
							ClassForValueStore.dtViewFilterTo=dateTimePickerTo.Value;
						}
					}
					else if(checkBoxDFrom.Checked)
					{
						ClassForValueStore.boolviewFilterDate=true;
						ClassForValueStore.boolviewFilterDateFrom=true;
						ClassForValueStore.dtViewFilterFrom=dateTimePickerFrom.Value;
					}
					else
					{
						ClassForValueStore.boolviewFilterDate=true;
						ClassForValueStore.boolviewFilterDateTo=true;
						ClassForValueStore.dtViewFilterTo=dateTimePickerTo.Value;
					}
				}

				// The recipient choice is stored as a pair of opposite flags. The calendar checks
				// read boolviewFilterUnread as "has recipient", so "Has no Recepient"
				// (radioButtonNoRecipient) sets boolviewFilterRead and "Has Recepient" sets
				// boolviewFilterUnread.
				if(checkBoxRecipient.Checked)
				{
					// Any state in which radioButtonNoRecipient is not checked falls to the else
					// branch. The designer starts radioButtonHasRecipient checked, so the else
					// branch is the default.
					if(radioButtonNoRecipient.Checked)
					{
						ClassForValueStore.boolviewFilterReadUnread=true;
						ClassForValueStore.boolviewFilterRead=true;
						ClassForValueStore.boolviewFilterUnread=false;
					}
					else
					{
						ClassForValueStore.boolviewFilterReadUnread=true;
						ClassForValueStore.boolviewFilterRead=false;
						ClassForValueStore.boolviewFilterUnread=true;
					}
				}
				if(checkBoxAttachment.Checked)
				{
					// Same default rule: radioButtonHasAttachment starts checked in the designer,
					// so "has attachment" applies unless the other button was chosen.
					if(radioButtonHasAttachment.Checked)
					{
						ClassForValueStore.boolviewFilterAttachment=true;
						ClassForValueStore.boolviewFilterHasAttachment=true;
						ClassForValueStore.boolviewFilterNoAttachment=false;
					}
					else
					{
						ClassForValueStore.boolviewFilterAttachment=true;
						ClassForValueStore.boolviewFilterHasAttachment=false;
						ClassForValueStore.boolviewFilterNoAttachment=true;
					}
				}
				// These two are set only after every checked section has passed validation.
				// Dispose then closes this instance, and the next dialog is rebuilt from
				// ClassForValueStore by the constructor.
				MainFormCustom.m_BoolFilter=true;
				ClassForValueStore.M_FilterStatus="Applied";
				this.Dispose();
			}
		}

		/// <summary>
		/// Same pattern as the organizer box: disabling keeps the typed text for later.
		/// </summary>
		private void checkBoxSubject_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxSubject.Checked)
			{
				textBoxSubject.Enabled=true;
			}
			else
			{
				textBoxSubject.Enabled=false;
			}		
		
		}

		/// <summary>
		/// Enables the To picker only while its end of the creation-date range is switched on.
		/// </summary>
		private void checkBoxDTo_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxDTo.Checked)
			{
				dateTimePickerTo.Enabled=true;
			}
			else
			{
				dateTimePickerTo.Enabled=false;
			}
		}

		private void checkBoxDFrom_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxDFrom.Checked)
			{
				dateTimePickerFrom.Enabled=true;
			}
			else
			{
				dateTimePickerFrom.Enabled=false;
			}
		}

		/// <summary>
		/// Same pattern for the body text box.
		/// </summary>
		private void checkBoxBody_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxBody.Checked)
			{
				textBoxBody.Enabled=true;
			}
			else
			{
				textBoxBody.Enabled=false;
			}		
		}

		/// <summary>
		/// Clears the partner button. With both buttons sharing panel1 this matches WinForms' own
		/// grouping, so only one of the pair stays checked.
		/// </summary>
		private void radioButtonHasRecipient_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonHasRecipient.Checked)
			{
				radioButtonNoRecipient.Checked=false;
			}
		}

		private void radioButtonNoRecipient_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonNoRecipient.Checked)
			{
				radioButtonHasRecipient.Checked=false;
			}
		}

		/// <summary>
		/// Keeps the attachment pair exclusive in the same way, inside panel2.
		/// </summary>
		private void radioButtonHasAttachment_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonHasAttachment.Checked)
			{
				radioButtonNoAttachment.Checked=false;
			}		
		
		}

		private void radioButtonNoAttachment_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonNoAttachment.Checked)
			{
				radioButtonHasAttachment.Checked=false;
			}		
	
		}

		/// <summary>
		/// Enables or disables the recurrence pair together; the selection itself is kept while
		/// disabled.
		/// </summary>
		private void checkBoxRecurrence_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxRecurrence.Checked)
			{
				radioButtonRecurring.Enabled=true;
				radioButtonNotRecurring.Enabled=true;
			}
			else
			{
				radioButtonRecurring.Enabled=false;
				radioButtonNotRecurring.Enabled=false;
			}
		}

		/// <summary>
		/// Keeps the recurrence pair exclusive inside panel3.
		/// </summary>
		private void radioButtonRecurring_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonRecurring.Checked)
			{
				radioButtonNotRecurring.Checked=false;
			}		
	
		}

		private void radioButtonNotRecurring_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonNotRecurring.Checked)
			{
				radioButtonRecurring.Checked=false;
			}		
		
		}

		/// <summary>
		/// Mirrors checkBoxDate_CheckedChanged for the start-date section. Turning it on always
		/// clears both ends, which is why _SetValue checks the section box first.
		/// </summary>
		private void checkBoxStartDate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxStartDate.Checked)
			{
				checkBoxSFDATE.Enabled=true;
				checkBoxSTDATE.Enabled=true;
				checkBoxSFDATE.Checked=false;
				checkBoxSTDATE.Checked=false;
			}
			else
			{
				checkBoxSFDATE.Enabled=false;
				checkBoxSTDATE.Enabled=false;
				dateTimePickerSFDATE.Enabled=false;
				dateTimePickerSTDATE.Enabled=false;
			}
		
		}

		/// <summary>
		/// Mirrors checkBoxDate_CheckedChanged for the end-date section.
		/// </summary>
		private void checkBoxEndDate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxEndDate.Checked)
			{
				checkBoxEFDATE.Enabled=true;
				checkBoxETDATE.Enabled=true;
				checkBoxEFDATE.Checked=false;
				checkBoxETDATE.Checked=false;
			}
			else
			{
				checkBoxEFDATE.Enabled=false;
				checkBoxETDATE.Enabled=false;
				dateTimePickerEFDATE.Enabled=false;
				dateTimePickerETDATE.Enabled=false;
			}
		}

		/// <summary>
		/// Links picker to checkbox; the picker keeps its value while disabled, and Apply reads it
		/// only while the box is checked.
		/// </summary>
		private void checkBoxSFDATE_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxSFDATE.Checked)
			{
				dateTimePickerSFDATE.Enabled=true;
			}
			else
			{
				dateTimePickerSFDATE.Enabled=false;
			}		
		}

		private void checkBoxSTDATE_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxSTDATE.Checked)
			{
				dateTimePickerSTDATE.Enabled=true;
			}
			else
			{
				dateTimePickerSTDATE.Enabled=false;
			}		
		}

		private void checkBoxEFDATE_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxEFDATE.Checked)
			{
				dateTimePickerEFDATE.Enabled=true;
			}
			else
			{
				dateTimePickerEFDATE.Enabled=false;
			}		
		}

		private void checkBoxETDATE_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxETDATE.Checked)
			{
				dateTimePickerETDATE.Enabled=true;
			}
			else
			{
				dateTimePickerETDATE.Enabled=false;
			}		
		}

		/// <summary>
		/// Tells the main window to drop its filters and marks the status "New". The next time the
		/// dialog is built it skips _SetValue and shows the designer defaults. The values in
		/// ClassForValueStore are not cleared here; the next apply clears them before it stores the
		/// checked sections.
		/// </summary>
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			// The stored criteria stay in ClassForValueStore, but with the status set to "New" the
			// next dialog will not load them.
			MainFormCustom.m_ResetFilter=true;
			ClassForValueStore.M_FilterStatus="New";
			this.Dispose();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelsaNor.FilterCalendarItem));
			this.checkBoxFrom = new System.Windows.Forms.CheckBox();
			this.checkBoxRecipient = new System.Windows.Forms.CheckBox();
			this.checkBoxAttachment = new System.Windows.Forms.CheckBox();
			this.checkBoxDate = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.radioButtonNoRecipient = new System.Windows.Forms.RadioButton();
			this.radioButtonHasRecipient = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioButtonNoAttachment = new System.Windows.Forms.RadioButton();
			this.radioButtonHasAttachment = new System.Windows.Forms.RadioButton();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.textBoxFrom = new System.Windows.Forms.TextBox();
			this.buttonFilter = new System.Windows.Forms.Button();
			this.textBoxBody = new System.Windows.Forms.TextBox();
			this.textBoxSubject = new System.Windows.Forms.TextBox();
			this.checkBoxBody = new System.Windows.Forms.CheckBox();
			this.checkBoxSubject = new System.Windows.Forms.CheckBox();
			this.checkBoxDFrom = new System.Windows.Forms.CheckBox();
			this.checkBoxDTo = new System.Windows.Forms.CheckBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.radioButtonNotRecurring = new System.Windows.Forms.RadioButton();
			this.radioButtonRecurring = new System.Windows.Forms.RadioButton();
			this.checkBoxRecurrence = new System.Windows.Forms.CheckBox();
			this.checkBoxSTDATE = new System.Windows.Forms.CheckBox();
			this.checkBoxSFDATE = new System.Windows.Forms.CheckBox();
			this.dateTimePickerSTDATE = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerSFDATE = new System.Windows.Forms.DateTimePicker();
			this.checkBoxStartDate = new System.Windows.Forms.CheckBox();
			this.checkBoxETDATE = new System.Windows.Forms.CheckBox();
			this.checkBoxEFDATE = new System.Windows.Forms.CheckBox();
			this.dateTimePickerETDATE = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerEFDATE = new System.Windows.Forms.DateTimePicker();
			this.checkBoxEndDate = new System.Windows.Forms.CheckBox();
			this.buttonReset = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxFrom
			// 
			this.checkBoxFrom.AutoSize = true;
			this.checkBoxFrom.Location = new System.Drawing.Point(45, 12);
			this.checkBoxFrom.Name = "checkBoxFrom";
			this.checkBoxFrom.Size = new System.Drawing.Size(77, 17);
			this.checkBoxFrom.TabIndex = 0;
			this.checkBoxFrom.Text = "Organizer: ";
			this.checkBoxFrom.UseVisualStyleBackColor = true;
			this.checkBoxFrom.CheckedChanged += new System.EventHandler(this.checkBoxFrom_CheckedChanged);
			// 
			// checkBoxRecipient
			// 
			this.checkBoxRecipient.AutoSize = true;
			this.checkBoxRecipient.Location = new System.Drawing.Point(45, 139);
			this.checkBoxRecipient.Name = "checkBoxRecipient";
			this.checkBoxRecipient.Size = new System.Drawing.Size(84, 17);
			this.checkBoxRecipient.TabIndex = 4;
			this.checkBoxRecipient.Text = "Recepient : ";
			this.checkBoxRecipient.UseVisualStyleBackColor = true;
			this.checkBoxRecipient.CheckedChanged += new System.EventHandler(this.checkBoxRecipient_CheckedChanged);
			// 
			// checkBoxAttachment
			// 
			this.checkBoxAttachment.AutoSize = true;
			this.checkBoxAttachment.Location = new System.Drawing.Point(45, 185);
			this.checkBoxAttachment.Name = "checkBoxAttachment";
			this.checkBoxAttachment.Size = new System.Drawing.Size(89, 17);
			this.checkBoxAttachment.TabIndex = 5;
			this.checkBoxAttachment.Text = "Attachment : ";
			this.checkBoxAttachment.UseVisualStyleBackColor = true;
			this.checkBoxAttachment.CheckedChanged += new System.EventHandler(this.checkBoxAttachment_CheckedChanged);
			// 
			// checkBoxDate
			// 
			this.checkBoxDate.AutoSize = true;
			this.checkBoxDate.Location = new System.Drawing.Point(45, 348);
			this.checkBoxDate.Name = "checkBoxDate";
			this.checkBoxDate.Size = new System.Drawing.Size(100, 17);
			this.checkBoxDate.TabIndex = 6;
			this.checkBoxDate.Text = "Creation Date : ";
			this.checkBoxDate.UseVisualStyleBackColor = true;
			this.checkBoxDate.CheckedChanged += new System.EventHandler(this.checkBoxDate_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.radioButtonNoRecipient);
			this.panel1.Controls.Add(this.radioButtonHasRecipient);
			this.panel1.Location = new System.Drawing.Point(63, 155);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(435, 31);
			this.panel1.TabIndex = 7;
			// 
			// radioButtonNoRecipient
			// 
			this.radioButtonNoRecipient.AutoSize = true;
			this.radioButtonNoRecipient.Enabled = false;
			this.radioButtonNoRecipient.Location = new System.Drawing.Point(235, 7);
			this.radioButtonNoRecipient.Name = "radioButtonNoRecipient";
			this.radioButtonNoRecipient.Size = new System.Drawing.Size(111, 17);
			this.radioButtonNoRecipient.TabIndex = 1;
			this.radioButtonNoRecipient.Text = "Has no Recepient";
			this.radioButtonNoRecipient.UseVisualStyleBackColor = true;
			this.radioButtonNoRecipient.CheckedChanged += new System.EventHandler(this.radioButtonNoRecipient_CheckedChanged);
			// 
			// radioButtonHasRecipient
			// 
			this.radioButtonHasRecipient.AutoSize = true;
			this.radioButtonHasRecipient.Checked = true;
			this.radioButtonHasRecipient.Enabled = false;
			this.radioButtonHasRecipient.Location = new System.Drawing.Point(37, 7);
			this.radioButtonHasRecipient.Name = "radioButtonHasRecipient";
			this.radioButtonHasRecipient.Size = new System.Drawing.Size(96, 17);
			this.radioButtonHasRecipient.TabIndex = 0;
			this.radioButtonHasRecipient.TabStop = true;
			this.radioButtonHasRecipient.Text = "Has Recepient";
			this.radioButtonHasRecipient.UseVisualStyleBackColor = true;
			this.radioButtonHasRecipient.CheckedChanged += new System.EventHandler(this.radioButtonHasRecipient_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.radioButtonNoAttachment);
			this.panel2.Controls.Add(this.radioButtonHasAttachment);
			this.panel2.Location = new System.Drawing.Point(62, 203);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(435, 31);
			this.panel2.TabIndex = 8;
			// 
			// radioButtonNoAttachment
			// 
			this.radioButtonNoAttachment.AutoSize = true;
			this.radioButtonNoAttachment.Enabled = false;
			this.radioButtonNoAttachment.Location = new System.Drawing.Point(235, 7);
			this.radioButtonNoAttachment.Name = "radioButtonNoAttachment";
			this.radioButtonNoAttachment.Size = new System.Drawing.Size(116, 17);
			this.radioButtonNoAttachment.TabIndex = 1;
			this.radioButtonNoAttachment.Text = "Has no Attachment";
			this.radioButtonNoAttachment.UseVisualStyleBackColor = true;
			this.radioButtonNoAttachment.CheckedChanged += new System.EventHandler(this.radioButtonNoAttachment_CheckedChanged);
			// 
			// radioButtonHasAttachment
			// 
			this.radioButtonHasAttachment.AutoSize = true;
			this.radioButtonHasAttachment.Checked = true;
			this.radioButtonHasAttachment.Enabled = false;
			this.radioButtonHasAttachment.Location = new System.Drawing.Point(37, 7);
			this.radioButtonHasAttachment.Name = "radioButtonHasAttachment";
			this.radioButtonHasAttachment.Size = new System.Drawing.Size(101, 17);
			this.radioButtonHasAttachment.TabIndex = 0;
			this.radioButtonHasAttachment.TabStop = true;
			this.radioButtonHasAttachment.Text = "Has Attachment";
			this.radioButtonHasAttachment.UseVisualStyleBackColor = true;
			this.radioButtonHasAttachment.CheckedChanged += new System.EventHandler(this.radioButtonHasAttachment_CheckedChanged);
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Enabled = false;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(113, 367);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(131, 20);
			this.dateTimePickerFrom.TabIndex = 9;
			this.dateTimePickerFrom.Value = new System.DateTime(2024, 12, 16, 0, 0, 0, 0);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Enabled = false;
			this.dateTimePickerTo.Location = new System.Drawing.Point(320, 367);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(131, 20);
			this.dateTimePickerTo.TabIndex = 11;
			this.dateTimePickerTo.Value = new System.DateTime(2024, 12, 16, 0, 0, 0, 0);
			// 
			// textBoxFrom
			// 
			this.textBoxFrom.Enabled = false;
			this.textBoxFrom.Location = new System.Drawing.Point(114, 10);
			this.textBoxFrom.Name = "textBoxFrom";
			this.textBoxFrom.Size = new System.Drawing.Size(383, 20);
			this.textBoxFrom.TabIndex = 13;
			// 
			// buttonFilter
			// 
			this.buttonFilter.Location = new System.Drawing.Point(184, 399);
			this.buttonFilter.Name = "buttonFilter";
			this.buttonFilter.Size = new System.Drawing.Size(75, 23);
			this.buttonFilter.TabIndex = 17;
			this.buttonFilter.Text = "Apply Filter";
			this.buttonFilter.UseVisualStyleBackColor = true;
			this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
			// 
			// textBoxBody
			// 
			this.textBoxBody.Enabled = false;
			this.textBoxBody.Location = new System.Drawing.Point(114, 63);
			this.textBoxBody.Name = "textBoxBody";
			this.textBoxBody.Size = new System.Drawing.Size(383, 20);
			this.textBoxBody.TabIndex = 21;
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.Enabled = false;
			this.textBoxSubject.Location = new System.Drawing.Point(114, 37);
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.Size = new System.Drawing.Size(383, 20);
			this.textBoxSubject.TabIndex = 20;
			// 
			// checkBoxBody
			// 
			this.checkBoxBody.AutoSize = true;
			this.checkBoxBody.Location = new System.Drawing.Point(45, 65);
			this.checkBoxBody.Name = "checkBoxBody";
			this.checkBoxBody.Size = new System.Drawing.Size(59, 17);
			this.checkBoxBody.TabIndex = 19;
			this.checkBoxBody.Text = "Body : ";
			this.checkBoxBody.UseVisualStyleBackColor = true;
			this.checkBoxBody.CheckedChanged += new System.EventHandler(this.checkBoxBody_CheckedChanged);
			// 
			// checkBoxSubject
			// 
			this.checkBoxSubject.AutoSize = true;
			this.checkBoxSubject.Location = new System.Drawing.Point(45, 39);
			this.checkBoxSubject.Name = "checkBoxSubject";
			this.checkBoxSubject.Size = new System.Drawing.Size(71, 17);
			this.checkBoxSubject.TabIndex = 18;
			this.checkBoxSubject.Text = "Subject : ";
			this.checkBoxSubject.UseVisualStyleBackColor = true;
			this.checkBoxSubject.CheckedChanged += new System.EventHandler(this.checkBoxSubject_CheckedChanged);
			// 
			// checkBoxDFrom
			// 
			this.checkBoxDFrom.Enabled = false;
			this.checkBoxDFrom.Location = new System.Drawing.Point(54, 369);
			this.checkBoxDFrom.Name = "checkBoxDFrom";
			this.checkBoxDFrom.Size = new System.Drawing.Size(58, 17);
			this.checkBoxDFrom.TabIndex = 22;
			this.checkBoxDFrom.Text = "From : ";
			this.checkBoxDFrom.UseVisualStyleBackColor = true;
			this.checkBoxDFrom.CheckedChanged += new System.EventHandler(this.checkBoxDFrom_CheckedChanged);
			// 
			// checkBoxDTo
			// 
			this.checkBoxDTo.Enabled = false;
			this.checkBoxDTo.Location = new System.Drawing.Point(275, 369);
			this.checkBoxDTo.Name = "checkBoxDTo";
			this.checkBoxDTo.Size = new System.Drawing.Size(43, 17);
			this.checkBoxDTo.TabIndex = 23;
			this.checkBoxDTo.Text = "To:";
			this.checkBoxDTo.UseVisualStyleBackColor = true;
			this.checkBoxDTo.CheckedChanged += new System.EventHandler(this.checkBoxDTo_CheckedChanged);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.radioButtonNotRecurring);
			this.panel3.Controls.Add(this.radioButtonRecurring);
			this.panel3.Location = new System.Drawing.Point(63, 105);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(435, 31);
			this.panel3.TabIndex = 25;
			// 
			// radioButtonNotRecurring
			// 
			this.radioButtonNotRecurring.AutoSize = true;
			this.radioButtonNotRecurring.Enabled = false;
			this.radioButtonNotRecurring.Location = new System.Drawing.Point(235, 7);
			this.radioButtonNotRecurring.Name = "radioButtonNotRecurring";
			this.radioButtonNotRecurring.Size = new System.Drawing.Size(99, 17);
			this.radioButtonNotRecurring.TabIndex = 1;
			this.radioButtonNotRecurring.Text = "Not Reccursive";
			this.radioButtonNotRecurring.UseVisualStyleBackColor = true;
			this.radioButtonNotRecurring.CheckedChanged += new System.EventHandler(this.radioButtonNotRecurring_CheckedChanged);
			// 
			// radioButtonRecurring
			// 
			this.radioButtonRecurring.AutoSize = true;
			this.radioButtonRecurring.Checked = true;
			this.radioButtonRecurring.Enabled = false;
			this.radioButtonRecurring.Location = new System.Drawing.Point(37, 7);
			this.radioButtonRecurring.Name = "radioButtonRecurring";
			this.radioButtonRecurring.Size = new System.Drawing.Size(87, 17);
			this.radioButtonRecurring.TabIndex = 0;
			this.radioButtonRecurring.TabStop = true;
			this.radioButtonRecurring.Text = "IsReccursive";
			this.radioButtonRecurring.UseVisualStyleBackColor = true;
			this.radioButtonRecurring.CheckedChanged += new System.EventHandler(this.radioButtonRecurring_CheckedChanged);
			// 
			// checkBoxRecurrence
			// 
			this.checkBoxRecurrence.AutoSize = true;
			this.checkBoxRecurrence.Location = new System.Drawing.Point(45, 89);
			this.checkBoxRecurrence.Name = "checkBoxRecurrence";
			this.checkBoxRecurrence.Size = new System.Drawing.Size(94, 17);
			this.checkBoxRecurrence.TabIndex = 24;
			this.checkBoxRecurrence.Text = "Reccurence : ";
			this.checkBoxRecurrence.UseVisualStyleBackColor = true;
			this.checkBoxRecurrence.CheckedChanged += new System.EventHandler(this.checkBoxRecurrence_CheckedChanged);
			// 
			// checkBoxSTDATE
			// 
			this.checkBoxSTDATE.Enabled = false;
			this.checkBoxSTDATE.Location = new System.Drawing.Point(275, 262);
			this.checkBoxSTDATE.Name = "checkBoxSTDATE";
			this.checkBoxSTDATE.Size = new System.Drawing.Size(43, 17);
			this.checkBoxSTDATE.TabIndex = 30;
			this.checkBoxSTDATE.Text = "To:";
			this.checkBoxSTDATE.UseVisualStyleBackColor = true;
			this.checkBoxSTDATE.CheckedChanged += new System.EventHandler(this.checkBoxSTDATE_CheckedChanged);
			// 
			// checkBoxSFDATE
			// 
			this.checkBoxSFDATE.Enabled = false;
			this.checkBoxSFDATE.Location = new System.Drawing.Point(54, 262);
			this.checkBoxSFDATE.Name = "checkBoxSFDATE";
			this.checkBoxSFDATE.Size = new System.Drawing.Size(58, 17);
			this.checkBoxSFDATE.TabIndex = 29;
			this.checkBoxSFDATE.Text = "From : ";
			this.checkBoxSFDATE.UseVisualStyleBackColor = true;
			this.checkBoxSFDATE.CheckedChanged += new System.EventHandler(this.checkBoxSFDATE_CheckedChanged);
			// 
			// dateTimePickerSTDATE
			// 
			this.dateTimePickerSTDATE.Enabled = false;
			this.dateTimePickerSTDATE.Location = new System.Drawing.Point(320, 260);
			this.dateTimePickerSTDATE.Name = "dateTimePickerSTDATE";
			this.dateTimePickerSTDATE.Size = new System.Drawing.Size(131, 20);
			this.dateTimePickerSTDATE.TabIndex = 28;
			this.dateTimePickerSTDATE.Value = new System.DateTime(2024, 12, 16, 0, 0, 0, 0);
			// 
			// dateTimePickerSFDATE
			// 
			this.dateTimePickerSFDATE.Enabled = false;
			this.dateTimePickerSFDATE.Location = new System.Drawing.Point(113, 260);
			this.dateTimePickerSFDATE.Name = "dateTimePickerSFDATE";
			this.dateTimePickerSFDATE.Size = new System.Drawing.Size(131, 20);
			this.dateTimePickerSFDATE.TabIndex = 27;
			this.dateTimePickerSFDATE.Value = new System.DateTime(2024, 12, 16, 0, 0, 0, 0);
			// 
			// checkBoxStartDate
			// 
			this.checkBoxStartDate.AutoSize = true;
			this.checkBoxStartDate.Location = new System.Drawing.Point(45, 242);
			this.checkBoxStartDate.Name = "checkBoxStartDate";
			this.checkBoxStartDate.Size = new System.Drawing.Size(83, 17);
			this.checkBoxStartDate.TabIndex = 26;
			this.checkBoxStartDate.Text = "Start Date : ";
			this.checkBoxStartDate.UseVisualStyleBackColor = true;
			this.checkBoxStartDate.CheckedChanged += new System.EventHandler(this.checkBoxStartDate_CheckedChanged);
			// 
			// checkBoxETDATE
			// 
			this.checkBoxETDATE.Enabled = false;
			this.checkBoxETDATE.Location = new System.Drawing.Point(275, 313);
			this.checkBoxETDATE.Name = "checkBoxETDATE";
			this.checkBoxETDATE.Size = new System.Drawing.Size(43, 17);
			this.checkBoxETDATE.TabIndex = 35;
			this.checkBoxETDATE.Text = "To:";
			this.checkBoxETDATE.UseVisualStyleBackColor = true;
			this.checkBoxETDATE.CheckedChanged += new System.EventHandler(this.checkBoxETDATE_CheckedChanged);
			// 
			// checkBoxEFDATE
			// 
			this.checkBoxEFDATE.Enabled = false;
			this.checkBoxEFDATE.Location = new System.Drawing.Point(54, 313);
			this.checkBoxEFDATE.Name = "checkBoxEFDATE";
			this.checkBoxEFDATE.Size = new System.Drawing.Size(58, 17);
			this.checkBoxEFDATE.TabIndex = 34;
			this.checkBoxEFDATE.Text = "From : ";
			this.checkBoxEFDATE.UseVisualStyleBackColor = true;
			this.checkBoxEFDATE.CheckedChanged += new System.EventHandler(this.checkBoxEFDATE_CheckedChanged);
			// 
			// dateTimePickerETDATE
			// 
			this.dateTimePickerETDATE.Enabled = false;
			this.dateTimePickerETDATE.Location = new System.Drawing.Point(320, 311);
			this.dateTimePickerETDATE.Name = "dateTimePickerETDATE";
			this.dateTimePickerETDATE.Size = new System.Drawing.Size(131, 20);
			this.dateTimePickerETDATE.TabIndex = 33;
			this.dateTimePickerETDATE.Value = new System.DateTime(2024, 12, 16, 0, 0, 0, 0);
			// 
			// dateTimePickerEFDATE
			// 
			this.dateTimePickerEFDATE.Enabled = false;
			this.dateTimePickerEFDATE.Location = new System.Drawing.Point(113, 311);
			this.dateTimePickerEFDATE.Name = "dateTimePickerEFDATE";
			this.dateTimePickerEFDATE.Size = new System.Drawing.Size(131, 20);
			this.dateTimePickerEFDATE.TabIndex = 32;
			this.dateTimePickerEFDATE.Value = new System.DateTime(2024, 12, 16, 0, 0, 0, 0);
			// 
			// checkBoxEndDate
			// 
			this.checkBoxEndDate.AutoSize = true;
			this.checkBoxEndDate.Location = new System.Drawing.Point(45, 292);
			this.checkBoxEndDate.Name = "checkBoxEndDate";
			this.checkBoxEndDate.Size = new System.Drawing.Size(80, 17);
			this.checkBoxEndDate.TabIndex = 31;
			this.checkBoxEndDate.Text = "End Date : ";
			this.checkBoxEndDate.UseVisualStyleBackColor = true;
			this.checkBoxEndDate.CheckedChanged += new System.EventHandler(this.checkBoxEndDate_CheckedChanged);
			// 
			// buttonReset
			// 
			this.buttonReset.Enabled = false;
			this.buttonReset.Location = new System.Drawing.Point(286, 400);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 23);
			this.buttonReset.TabIndex = 36;
			this.buttonReset.Text = "Reset Filter";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// FilterCalendarItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(547, 434);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.checkBoxETDATE);
			this.Controls.Add(this.checkBoxEFDATE);
			this.Controls.Add(this.dateTimePickerETDATE);
			this.Controls.Add(this.dateTimePickerEFDATE);
			this.Controls.Add(this.checkBoxEndDate);
			this.Controls.Add(this.checkBoxSTDATE);
			this.Controls.Add(this.checkBoxSFDATE);
			this.Controls.Add(this.dateTimePickerSTDATE);
			this.Controls.Add(this.dateTimePickerSFDATE);
			this.Controls.Add(this.checkBoxStartDate);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.checkBoxRecurrence);
			this.Controls.Add(this.checkBoxDTo);
			this.Controls.Add(this.checkBoxDFrom);
			this.Controls.Add(this.textBoxBody);
			this.Controls.Add(this.textBoxSubject);
			this.Controls.Add(this.checkBoxBody);
			this.Controls.Add(this.checkBoxSubject);
			this.Controls.Add(this.buttonFilter);
			this.Controls.Add(this.textBoxFrom);
			this.Controls.Add(this.dateTimePickerTo);
			this.Controls.Add(this.dateTimePickerFrom);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.checkBoxDate);
			this.Controls.Add(this.checkBoxAttachment);
			this.Controls.Add(this.checkBoxRecipient);
			this.Controls.Add(this.checkBoxFrom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterCalendarItem";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filter Options:";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
