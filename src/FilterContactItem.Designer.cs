namespace BelsaNor
{
    partial class FilterContactItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterContactItem));
            this.checkBoxFrom = new System.Windows.Forms.CheckBox();
            this.checkBoxCity = new System.Windows.Forms.CheckBox();
            this.checkBoxEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxContact = new System.Windows.Forms.CheckBox();
            this.checkBoxAttachment = new System.Windows.Forms.CheckBox();
            this.checkBoxDate = new System.Windows.Forms.CheckBox();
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
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.textBoxContact = new System.Windows.Forms.TextBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxFrom
            // 
            this.checkBoxFrom.AutoSize = true;
            this.checkBoxFrom.Location = new System.Drawing.Point(45, 12);
            this.checkBoxFrom.Name = "checkBoxFrom";
            this.checkBoxFrom.Size = new System.Drawing.Size(63, 17);
            this.checkBoxFrom.TabIndex = 0;
            this.checkBoxFrom.Text = "Name : ";
            this.checkBoxFrom.UseVisualStyleBackColor = true;
            this.checkBoxFrom.CheckedChanged += new System.EventHandler(this.checkBoxFrom_CheckedChanged);
            // 
            // checkBoxCity
            // 
            this.checkBoxCity.AutoSize = true;
            this.checkBoxCity.Location = new System.Drawing.Point(45, 38);
            this.checkBoxCity.Name = "checkBoxCity";
            this.checkBoxCity.Size = new System.Drawing.Size(52, 17);
            this.checkBoxCity.TabIndex = 1;
            this.checkBoxCity.Text = "City : ";
            this.checkBoxCity.UseVisualStyleBackColor = true;
            this.checkBoxCity.CheckedChanged += new System.EventHandler(this.checkBoxCity_CheckedChanged);
            // 
            // checkBoxEmail
            // 
            this.checkBoxEmail.AutoSize = true;
            this.checkBoxEmail.Location = new System.Drawing.Point(45, 65);
            this.checkBoxEmail.Name = "checkBoxEmail";
            this.checkBoxEmail.Size = new System.Drawing.Size(60, 17);
            this.checkBoxEmail.TabIndex = 2;
            this.checkBoxEmail.Text = "Email : ";
            this.checkBoxEmail.UseVisualStyleBackColor = true;
            this.checkBoxEmail.CheckedChanged += new System.EventHandler(this.checkBoxEmail_CheckedChanged);
            // 
            // checkBoxContact
            // 
            this.checkBoxContact.AutoSize = true;
            this.checkBoxContact.Location = new System.Drawing.Point(45, 91);
            this.checkBoxContact.Name = "checkBoxContact";
            this.checkBoxContact.Size = new System.Drawing.Size(72, 17);
            this.checkBoxContact.TabIndex = 3;
            this.checkBoxContact.Text = "Contact : ";
            this.checkBoxContact.UseVisualStyleBackColor = true;
            this.checkBoxContact.CheckedChanged += new System.EventHandler(this.checkBoxContact_CheckedChanged);
            // 
            // checkBoxAttachment
            // 
            this.checkBoxAttachment.AutoSize = true;
            this.checkBoxAttachment.Location = new System.Drawing.Point(45, 171);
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
            this.checkBoxDate.Location = new System.Drawing.Point(45, 221);
            this.checkBoxDate.Name = "checkBoxDate";
            this.checkBoxDate.Size = new System.Drawing.Size(58, 17);
            this.checkBoxDate.TabIndex = 6;
            this.checkBoxDate.Text = "Date : ";
            this.checkBoxDate.UseVisualStyleBackColor = true;
            this.checkBoxDate.CheckedChanged += new System.EventHandler(this.checkBoxDate_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonNoAttachment);
            this.panel2.Controls.Add(this.radioButtonHasAttachment);
            this.panel2.Location = new System.Drawing.Point(62, 189);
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
            this.dateTimePickerFrom.Location = new System.Drawing.Point(113, 248);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(131, 20);
            this.dateTimePickerFrom.TabIndex = 9;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Enabled = false;
            this.dateTimePickerTo.Location = new System.Drawing.Point(320, 248);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(131, 20);
            this.dateTimePickerTo.TabIndex = 11;
            this.dateTimePickerTo.Value = new System.DateTime(2024, 12, 2, 0, 0, 0, 0);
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
            this.buttonFilter.Location = new System.Drawing.Point(186, 281);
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
            this.textBoxBody.Location = new System.Drawing.Point(114, 141);
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.Size = new System.Drawing.Size(383, 20);
            this.textBoxBody.TabIndex = 21;
            this.textBoxBody.TextChanged += new System.EventHandler(this.textBoxBody_TextChanged);
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Enabled = false;
            this.textBoxSubject.Location = new System.Drawing.Point(114, 115);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Size = new System.Drawing.Size(383, 20);
            this.textBoxSubject.TabIndex = 20;
            // 
            // checkBoxBody
            // 
            this.checkBoxBody.AutoSize = true;
            this.checkBoxBody.Location = new System.Drawing.Point(45, 143);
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
            this.checkBoxSubject.Location = new System.Drawing.Point(45, 117);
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
            this.checkBoxDFrom.Location = new System.Drawing.Point(54, 250);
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
            this.checkBoxDTo.Location = new System.Drawing.Point(275, 250);
            this.checkBoxDTo.Name = "checkBoxDTo";
            this.checkBoxDTo.Size = new System.Drawing.Size(43, 17);
            this.checkBoxDTo.TabIndex = 23;
            this.checkBoxDTo.Text = "To:";
            this.checkBoxDTo.UseVisualStyleBackColor = true;
            this.checkBoxDTo.CheckedChanged += new System.EventHandler(this.checkBoxDTo_CheckedChanged);
            // 
            // textBoxCity
            // 
            this.textBoxCity.Enabled = false;
            this.textBoxCity.Location = new System.Drawing.Point(114, 36);
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.Size = new System.Drawing.Size(383, 20);
            this.textBoxCity.TabIndex = 14;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Enabled = false;
            this.textBoxEmail.Location = new System.Drawing.Point(114, 63);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(383, 20);
            this.textBoxEmail.TabIndex = 15;
            // 
            // textBoxContact
            // 
            this.textBoxContact.Enabled = false;
            this.textBoxContact.Location = new System.Drawing.Point(114, 89);
            this.textBoxContact.Name = "textBoxContact";
            this.textBoxContact.Size = new System.Drawing.Size(383, 20);
            this.textBoxContact.TabIndex = 16;
            // 
            // buttonReset
            // 
            this.buttonReset.Enabled = false;
            this.buttonReset.Location = new System.Drawing.Point(287, 281);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 25;
            this.buttonReset.Text = "Reset Filter";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // FilterContactItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 316);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.checkBoxDTo);
            this.Controls.Add(this.checkBoxDFrom);
            this.Controls.Add(this.textBoxBody);
            this.Controls.Add(this.textBoxSubject);
            this.Controls.Add(this.checkBoxBody);
            this.Controls.Add(this.checkBoxSubject);
            this.Controls.Add(this.buttonFilter);
            this.Controls.Add(this.textBoxContact);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.textBoxCity);
            this.Controls.Add(this.textBoxFrom);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.checkBoxDate);
            this.Controls.Add(this.checkBoxAttachment);
            this.Controls.Add(this.checkBoxContact);
            this.Controls.Add(this.checkBoxEmail);
            this.Controls.Add(this.checkBoxCity);
            this.Controls.Add(this.checkBoxFrom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterContactItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter Options:";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterContactItem_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBoxFrom;
        private System.Windows.Forms.CheckBox checkBoxCity;
        private System.Windows.Forms.CheckBox checkBoxEmail;
        private System.Windows.Forms.CheckBox checkBoxContact;
        private System.Windows.Forms.CheckBox checkBoxAttachment;
        private System.Windows.Forms.CheckBox checkBoxDate;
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
        private System.Windows.Forms.CheckBox checkBoxDFrom;
        private System.Windows.Forms.CheckBox checkBoxDTo;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.TextBox textBoxContact;
        private System.Windows.Forms.Button buttonReset;
    }
}
