namespace BelsaNor
{
    partial class ExtractEmailAddresses
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractEmailAddresses));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.buttonCross = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.imageListControl = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labelcount = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboBoxList = new System.Windows.Forms.ComboBox();
            this.checkBoxOmitStructure = new System.Windows.Forms.CheckBox();
            this.checkBoxOpenFolder = new System.Windows.Forms.CheckBox();
            this.buttonExtract = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxJournal = new System.Windows.Forms.CheckBox();
            this.checkBoxEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxMB = new System.Windows.Forms.CheckBox();
            this.checkBoxBCC = new System.Windows.Forms.CheckBox();
            this.checkBoxCC = new System.Windows.Forms.CheckBox();
            this.checkBoxTo = new System.Windows.Forms.CheckBox();
            this.checkBoxFrom = new System.Windows.Forms.CheckBox();
            this.checkBoxTask = new System.Windows.Forms.CheckBox();
            this.checkBoxCalendar = new System.Windows.Forms.CheckBox();
            this.checkBoxContact = new System.Windows.Forms.CheckBox();
            this.labelAdFound = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxDestination = new System.Windows.Forms.TextBox();
            this.checkBoxSkipFolder = new System.Windows.Forms.CheckBox();
            this.labelSkipFolder = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.xLSXFormatxlsxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVFormtcsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outlookNativeCSVcsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(237)))), ((int)(((byte)(247)))));
            this.panelHeader.Controls.Add(this.buttonCross);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Location = new System.Drawing.Point(-3, -2);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(697, 34);
            this.panelHeader.TabIndex = 0;
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            this.panelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseMove);
            this.panelHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseUp);
            // 
            // buttonCross
            // 
            this.buttonCross.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCross.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(237)))), ((int)(((byte)(247)))));
            this.buttonCross.FlatAppearance.BorderSize = 0;
            this.buttonCross.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.buttonCross.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCross.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCross.Location = new System.Drawing.Point(651, -1);
            this.buttonCross.Name = "buttonCross";
            this.buttonCross.Size = new System.Drawing.Size(46, 34);
            this.buttonCross.TabIndex = 3;
            this.buttonCross.Text = "⨯";
            this.buttonCross.UseVisualStyleBackColor = false;
            this.buttonCross.Click += new System.EventHandler(this.buttonCross_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kernel Outlook Attachment Extractor";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageListControl
            // 
            this.imageListControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListControl.ImageStream")));
            this.imageListControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListControl.Images.SetKeyName(0, "minimize.png");
            this.imageListControl.Images.SetKeyName(1, "restore.ico");
            this.imageListControl.Images.SetKeyName(2, "Blackcross.png");
            this.imageListControl.Images.SetKeyName(3, "WhiteCross.png");
            // 
            // labelcount
            // 
            this.labelcount.AutoSize = true;
            this.labelcount.Enabled = false;
            this.labelcount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelcount.Location = new System.Drawing.Point(567, 314);
            this.labelcount.Name = "labelcount";
            this.labelcount.Size = new System.Drawing.Size(51, 13);
            this.labelcount.TabIndex = 34;
            this.labelcount.Text = "Total: 0";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dataGridView1.Enabled = false;
            this.dataGridView1.GridColor = System.Drawing.SystemColors.ScrollBar;
            this.dataGridView1.Location = new System.Drawing.Point(231, 336);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.ReadOnly = true;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.Size = new System.Drawing.Size(330, 192);
            this.dataGridView1.TabIndex = 33;
            // 
            // Column1
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "Email Addresses";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 327;
            // 
            // comboBoxList
            // 
            this.comboBoxList.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxList.Enabled = false;
            this.comboBoxList.FormattingEnabled = true;
            this.comboBoxList.Location = new System.Drawing.Point(231, 312);
            this.comboBoxList.Name = "comboBoxList";
            this.comboBoxList.Size = new System.Drawing.Size(330, 21);
            this.comboBoxList.TabIndex = 32;
            this.comboBoxList.SelectedIndexChanged += new System.EventHandler(this.comboBoxList_SelectedIndexChanged);
            // 
            // checkBoxOmitStructure
            // 
            this.checkBoxOmitStructure.AutoSize = true;
            this.checkBoxOmitStructure.Location = new System.Drawing.Point(231, 153);
            this.checkBoxOmitStructure.Name = "checkBoxOmitStructure";
            this.checkBoxOmitStructure.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOmitStructure.TabIndex = 30;
            this.checkBoxOmitStructure.UseVisualStyleBackColor = true;
            this.checkBoxOmitStructure.CheckedChanged += new System.EventHandler(this.checkBoxOmitStructure_CheckedChanged);
            // 
            // checkBoxOpenFolder
            // 
            this.checkBoxOpenFolder.AutoSize = true;
            this.checkBoxOpenFolder.Checked = true;
            this.checkBoxOpenFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOpenFolder.Location = new System.Drawing.Point(231, 130);
            this.checkBoxOpenFolder.Name = "checkBoxOpenFolder";
            this.checkBoxOpenFolder.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOpenFolder.TabIndex = 29;
            this.checkBoxOpenFolder.UseVisualStyleBackColor = true;
            // 
            // buttonExtract
            // 
            this.buttonExtract.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonExtract.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExtract.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExtract.ForeColor = System.Drawing.SystemColors.Window;
            this.buttonExtract.Image = ((System.Drawing.Image)(resources.GetObject("buttonExtract.Image")));
            this.buttonExtract.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExtract.Location = new System.Drawing.Point(568, 279);
            this.buttonExtract.Name = "buttonExtract";
            this.buttonExtract.Size = new System.Drawing.Size(95, 27);
            this.buttonExtract.TabIndex = 21;
            this.buttonExtract.Text = "       List";
            this.buttonExtract.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.buttonExtract, "List/Extract Email Addresses");
            this.buttonExtract.UseVisualStyleBackColor = false;
            this.buttonExtract.Click += new System.EventHandler(this.buttonExtract_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonSave.Enabled = false;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.ForeColor = System.Drawing.SystemColors.Window;
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(568, 501);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(95, 27);
            this.buttonSave.TabIndex = 23;
            this.buttonSave.Text = "       Save as";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.buttonSave, "Save Email Addresses");
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBoxJournal);
            this.panel1.Controls.Add(this.checkBoxEmail);
            this.panel1.Controls.Add(this.checkBoxMB);
            this.panel1.Controls.Add(this.checkBoxBCC);
            this.panel1.Controls.Add(this.checkBoxCC);
            this.panel1.Controls.Add(this.checkBoxTo);
            this.panel1.Controls.Add(this.checkBoxFrom);
            this.panel1.Controls.Add(this.checkBoxTask);
            this.panel1.Controls.Add(this.checkBoxCalendar);
            this.panel1.Controls.Add(this.checkBoxContact);
            this.panel1.Location = new System.Drawing.Point(231, 203);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(330, 103);
            this.panel1.TabIndex = 28;
            // 
            // checkBoxJournal
            // 
            this.checkBoxJournal.AutoSize = true;
            this.checkBoxJournal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxJournal.Location = new System.Drawing.Point(4, 75);
            this.checkBoxJournal.Name = "checkBoxJournal";
            this.checkBoxJournal.Size = new System.Drawing.Size(67, 17);
            this.checkBoxJournal.TabIndex = 17;
            this.checkBoxJournal.Text = "Journal";
            this.checkBoxJournal.UseVisualStyleBackColor = true;
            // 
            // checkBoxEmail
            // 
            this.checkBoxEmail.AutoSize = true;
            this.checkBoxEmail.Checked = true;
            this.checkBoxEmail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEmail.Location = new System.Drawing.Point(100, 5);
            this.checkBoxEmail.Name = "checkBoxEmail";
            this.checkBoxEmail.Size = new System.Drawing.Size(90, 17);
            this.checkBoxEmail.TabIndex = 16;
            this.checkBoxEmail.Text = "Email Items";
            this.checkBoxEmail.UseVisualStyleBackColor = true;
            this.checkBoxEmail.CheckedChanged += new System.EventHandler(this.checkBoxEmail_CheckedChanged);
            // 
            // checkBoxMB
            // 
            this.checkBoxMB.AutoSize = true;
            this.checkBoxMB.Checked = true;
            this.checkBoxMB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMB.Location = new System.Drawing.Point(117, 75);
            this.checkBoxMB.Name = "checkBoxMB";
            this.checkBoxMB.Size = new System.Drawing.Size(96, 17);
            this.checkBoxMB.TabIndex = 14;
            this.checkBoxMB.Text = "Message Body";
            this.checkBoxMB.UseVisualStyleBackColor = true;
            // 
            // checkBoxBCC
            // 
            this.checkBoxBCC.AutoSize = true;
            this.checkBoxBCC.Checked = true;
            this.checkBoxBCC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBCC.Location = new System.Drawing.Point(229, 52);
            this.checkBoxBCC.Name = "checkBoxBCC";
            this.checkBoxBCC.Size = new System.Drawing.Size(47, 17);
            this.checkBoxBCC.TabIndex = 13;
            this.checkBoxBCC.Text = "BCC";
            this.checkBoxBCC.UseVisualStyleBackColor = true;
            // 
            // checkBoxCC
            // 
            this.checkBoxCC.AutoSize = true;
            this.checkBoxCC.Checked = true;
            this.checkBoxCC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCC.Location = new System.Drawing.Point(118, 52);
            this.checkBoxCC.Name = "checkBoxCC";
            this.checkBoxCC.Size = new System.Drawing.Size(40, 17);
            this.checkBoxCC.TabIndex = 12;
            this.checkBoxCC.Text = "CC";
            this.checkBoxCC.UseVisualStyleBackColor = true;
            // 
            // checkBoxTo
            // 
            this.checkBoxTo.AutoSize = true;
            this.checkBoxTo.Checked = true;
            this.checkBoxTo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTo.Location = new System.Drawing.Point(118, 28);
            this.checkBoxTo.Name = "checkBoxTo";
            this.checkBoxTo.Size = new System.Drawing.Size(39, 17);
            this.checkBoxTo.TabIndex = 11;
            this.checkBoxTo.Text = "To";
            this.checkBoxTo.UseVisualStyleBackColor = true;
            // 
            // checkBoxFrom
            // 
            this.checkBoxFrom.AutoSize = true;
            this.checkBoxFrom.Checked = true;
            this.checkBoxFrom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFrom.Location = new System.Drawing.Point(229, 29);
            this.checkBoxFrom.Name = "checkBoxFrom";
            this.checkBoxFrom.Size = new System.Drawing.Size(49, 17);
            this.checkBoxFrom.TabIndex = 10;
            this.checkBoxFrom.Text = "From";
            this.checkBoxFrom.UseVisualStyleBackColor = true;
            // 
            // checkBoxTask
            // 
            this.checkBoxTask.AutoSize = true;
            this.checkBoxTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTask.Location = new System.Drawing.Point(4, 52);
            this.checkBoxTask.Name = "checkBoxTask";
            this.checkBoxTask.Size = new System.Drawing.Size(60, 17);
            this.checkBoxTask.TabIndex = 9;
            this.checkBoxTask.Text = "Tasks";
            this.checkBoxTask.UseVisualStyleBackColor = true;
            this.checkBoxTask.CheckedChanged += new System.EventHandler(this.checkBoxTask_CheckedChanged);
            // 
            // checkBoxCalendar
            // 
            this.checkBoxCalendar.AutoSize = true;
            this.checkBoxCalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCalendar.Location = new System.Drawing.Point(4, 29);
            this.checkBoxCalendar.Name = "checkBoxCalendar";
            this.checkBoxCalendar.Size = new System.Drawing.Size(76, 17);
            this.checkBoxCalendar.TabIndex = 8;
            this.checkBoxCalendar.Text = "Calendar";
            this.checkBoxCalendar.UseVisualStyleBackColor = true;
            // 
            // checkBoxContact
            // 
            this.checkBoxContact.AutoSize = true;
            this.checkBoxContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxContact.Location = new System.Drawing.Point(4, 6);
            this.checkBoxContact.Name = "checkBoxContact";
            this.checkBoxContact.Size = new System.Drawing.Size(76, 17);
            this.checkBoxContact.TabIndex = 7;
            this.checkBoxContact.Text = "Contacts";
            this.checkBoxContact.UseVisualStyleBackColor = true;
            // 
            // labelAdFound
            // 
            this.labelAdFound.AutoSize = true;
            this.labelAdFound.Enabled = false;
            this.labelAdFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdFound.Location = new System.Drawing.Point(27, 312);
            this.labelAdFound.Name = "labelAdFound";
            this.labelAdFound.Size = new System.Drawing.Size(162, 15);
            this.labelAdFound.TabIndex = 27;
            this.labelAdFound.Text = "Email Addresses found :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(27, 208);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(202, 15);
            this.label5.TabIndex = 26;
            this.label5.Text = "Extract email addresses from :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(27, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(198, 15);
            this.label3.TabIndex = 24;
            this.label3.Text = "Extract with in folder structure";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(27, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 15);
            this.label2.TabIndex = 22;
            this.label2.Text = "After extraction open folder ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(27, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(201, 15);
            this.label4.TabIndex = 20;
            this.label4.Text = "Please choose saving location";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrowse.ForeColor = System.Drawing.SystemColors.Window;
            this.buttonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowse.Image")));
            this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonBrowse.Location = new System.Drawing.Point(568, 96);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(95, 27);
            this.buttonBrowse.TabIndex = 19;
            this.buttonBrowse.Text = " Browse";
            this.buttonBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonBrowse, "Select destination location");
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxDestination
            // 
            this.textBoxDestination.Location = new System.Drawing.Point(29, 100);
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.Size = new System.Drawing.Size(532, 20);
            this.textBoxDestination.TabIndex = 18;
            // 
            // checkBoxSkipFolder
            // 
            this.checkBoxSkipFolder.AutoSize = true;
            this.checkBoxSkipFolder.Enabled = false;
            this.checkBoxSkipFolder.Location = new System.Drawing.Point(231, 176);
            this.checkBoxSkipFolder.Name = "checkBoxSkipFolder";
            this.checkBoxSkipFolder.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSkipFolder.TabIndex = 36;
            this.checkBoxSkipFolder.UseVisualStyleBackColor = true;
            // 
            // labelSkipFolder
            // 
            this.labelSkipFolder.AutoSize = true;
            this.labelSkipFolder.Enabled = false;
            this.labelSkipFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSkipFolder.Location = new System.Drawing.Point(27, 174);
            this.labelSkipFolder.Name = "labelSkipFolder";
            this.labelSkipFolder.Size = new System.Drawing.Size(125, 15);
            this.labelSkipFolder.TabIndex = 35;
            this.labelSkipFolder.Text = "Skip empty folders";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(170, 15);
            this.label6.TabIndex = 37;
            this.label6.Text = "Extract Email Addresses :";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xLSXFormatxlsxToolStripMenuItem,
            this.cSVFormtcsvToolStripMenuItem,
            this.outlookNativeCSVcsvToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(210, 70);
            // 
            // xLSXFormatxlsxToolStripMenuItem
            // 
            this.xLSXFormatxlsxToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("xLSXFormatxlsxToolStripMenuItem.Image")));
            this.xLSXFormatxlsxToolStripMenuItem.Name = "xLSXFormatxlsxToolStripMenuItem";
            this.xLSXFormatxlsxToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.xLSXFormatxlsxToolStripMenuItem.Text = "XLSX Format ( .xlsx )";
            this.xLSXFormatxlsxToolStripMenuItem.Click += new System.EventHandler(this.xLSXFormatxlsxToolStripMenuItem_Click);
            // 
            // cSVFormtcsvToolStripMenuItem
            // 
            this.cSVFormtcsvToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cSVFormtcsvToolStripMenuItem.Image")));
            this.cSVFormtcsvToolStripMenuItem.Name = "cSVFormtcsvToolStripMenuItem";
            this.cSVFormtcsvToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.cSVFormtcsvToolStripMenuItem.Text = "CSV Format ( .csv )";
            this.cSVFormtcsvToolStripMenuItem.Click += new System.EventHandler(this.cSVFormtcsvToolStripMenuItem_Click);
            // 
            // outlookNativeCSVcsvToolStripMenuItem
            // 
            this.outlookNativeCSVcsvToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("outlookNativeCSVcsvToolStripMenuItem.Image")));
            this.outlookNativeCSVcsvToolStripMenuItem.Name = "outlookNativeCSVcsvToolStripMenuItem";
            this.outlookNativeCSVcsvToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.outlookNativeCSVcsvToolStripMenuItem.Text = "Outlook Native CSV (.csv)";
            this.outlookNativeCSVcsvToolStripMenuItem.Click += new System.EventHandler(this.outlookNativeCSVcsvToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(210, 70);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(209, 22);
            this.toolStripMenuItem1.Text = "XLSX Format ( .xlsx )";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(209, 22);
            this.toolStripMenuItem2.Text = "CSV Format ( .csv )";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem3.Image")));
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(209, 22);
            this.toolStripMenuItem3.Text = "Outlook Native CSV (.csv)";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // ExtractEmailAddresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(692, 544);
            this.ControlBox = false;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.checkBoxSkipFolder);
            this.Controls.Add(this.labelSkipFolder);
            this.Controls.Add(this.labelcount);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.comboBoxList);
            this.Controls.Add(this.checkBoxOmitStructure);
            this.Controls.Add(this.checkBoxOpenFolder);
            this.Controls.Add(this.buttonExtract);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelAdFound);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxDestination);
            this.Controls.Add(this.panelHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExtractEmailAddresses";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.ExtractEmailAddresses_Load);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Button buttonCross;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageListControl;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label labelcount;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox comboBoxList;
        private System.Windows.Forms.CheckBox checkBoxOmitStructure;
        private System.Windows.Forms.CheckBox checkBoxOpenFolder;
        private System.Windows.Forms.Button buttonExtract;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxJournal;
        private System.Windows.Forms.CheckBox checkBoxEmail;
        private System.Windows.Forms.CheckBox checkBoxMB;
        private System.Windows.Forms.CheckBox checkBoxBCC;
        private System.Windows.Forms.CheckBox checkBoxCC;
        private System.Windows.Forms.CheckBox checkBoxTo;
        private System.Windows.Forms.CheckBox checkBoxFrom;
        private System.Windows.Forms.CheckBox checkBoxTask;
        private System.Windows.Forms.CheckBox checkBoxCalendar;
        private System.Windows.Forms.CheckBox checkBoxContact;
        private System.Windows.Forms.Label labelAdFound;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxDestination;
        private System.Windows.Forms.CheckBox checkBoxSkipFolder;
        private System.Windows.Forms.Label labelSkipFolder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem xLSXFormatxlsxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVFormtcsvToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outlookNativeCSVcsvToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
    }
}
