namespace BelsaNor
{
    partial class MainFormCustom
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormCustom));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonMinimize = new System.Windows.Forms.Button();
            this.buttonMaximize = new System.Windows.Forms.Button();
            this.buttonCross = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.addFileToolStripMenuItemAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConfigureOutlook = new System.Windows.Forms.ToolStripMenuItem();
            this.sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.emailAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.MainPane = new System.Windows.Forms.Panel();
            this.SubMainPane = new System.Windows.Forms.Panel();
            this.panelMainBack = new System.Windows.Forms.Panel();
            this.panelMainLower = new System.Windows.Forms.Panel();
            this.labelPanelExtra = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelTreeview = new System.Windows.Forms.Panel();
            this.panelTLeft = new System.Windows.Forms.Panel();
            this.splitContainerButtonHalf = new System.Windows.Forms.SplitContainer();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labelViewedFolder = new System.Windows.Forms.Label();
            this.labelCountShow = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonSettingView = new System.Windows.Forms.Button();
            this.wB = new System.Windows.Forms.WebBrowser();
            this.contextMenuStripSeparateItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.extractAttachmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractEmailAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsRemove1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelHeader.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.MainPane.SuspendLayout();
            this.SubMainPane.SuspendLayout();
            this.panelMainBack.SuspendLayout();
            this.panelMainLower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelTreeview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerButtonHalf)).BeginInit();
            this.splitContainerButtonHalf.Panel1.SuspendLayout();
            this.splitContainerButtonHalf.Panel2.SuspendLayout();
            this.splitContainerButtonHalf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStripSeparateItems.SuspendLayout();
            this.cmsRemove.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(237)))), ((int)(((byte)(247)))));
            this.panelHeader.Controls.Add(this.label8);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Controls.Add(this.buttonMinimize);
            this.panelHeader.Controls.Add(this.buttonMaximize);
            this.panelHeader.Controls.Add(this.buttonCross);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1098, 34);
            this.panelHeader.TabIndex = 0;
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            this.panelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseMove);
            this.panelHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseUp);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "BelsaNor Outlook Attachment Extractor";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(275, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 17);
            this.label8.TabIndex = 1;
            this.label8.Visible = false;
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonMinimize.FlatAppearance.BorderSize = 0;
            this.buttonMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(46, 34);
            this.buttonMinimize.TabIndex = 2;
            this.buttonMinimize.Text = "🗕";
            this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
            // 
            // buttonMaximize
            // 
            this.buttonMaximize.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonMaximize.FlatAppearance.BorderSize = 0;
            this.buttonMaximize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.Size = new System.Drawing.Size(46, 34);
            this.buttonMaximize.TabIndex = 3;
            this.buttonMaximize.Text = "🗖";
            this.buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
            // 
            // buttonCross
            // 
            this.buttonCross.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonCross.FlatAppearance.BorderSize = 0;
            this.buttonCross.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.buttonCross.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCross.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCross.Name = "buttonCross";
            this.buttonCross.Size = new System.Drawing.Size(46, 34);
            this.buttonCross.TabIndex = 4;
            this.buttonCross.Text = "⨯";
            this.buttonCross.Click += new System.EventHandler(this.buttonCross_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFileToolStripMenuItemAddFile,
            this.toolStripMenuItemConfigureOutlook,
            this.sToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem7});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 1;
            // 
            // addFileToolStripMenuItemAddFile
            // 
            this.addFileToolStripMenuItemAddFile.Name = "addFileToolStripMenuItemAddFile";
            this.addFileToolStripMenuItemAddFile.Text = "Add File";
            // 
            // toolStripMenuItemConfigureOutlook
            // 
            this.toolStripMenuItemConfigureOutlook.Name = "toolStripMenuItemConfigureOutlook";
            this.toolStripMenuItemConfigureOutlook.Text = "Configure Outlook";
            // 
            // sToolStripMenuItem
            // 
            this.sToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAttachment,
            this.emailAddressesToolStripMenuItem});
            this.sToolStripMenuItem.Name = "sToolStripMenuItem";
            this.sToolStripMenuItem.Text = "Extract";
            // 
            // toolStripMenuItemAttachment
            // 
            this.toolStripMenuItemAttachment.Name = "toolStripMenuItemAttachment";
            this.toolStripMenuItemAttachment.Text = "Attachments";
            // 
            // emailAddressesToolStripMenuItem
            // 
            this.emailAddressesToolStripMenuItem.Name = "emailAddressesToolStripMenuItem";
            this.emailAddressesToolStripMenuItem.Text = "Email Addresses";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Help";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Help Topics";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Support";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "About";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Text = "Buy Now";
            this.toolStripMenuItem7.Visible = false;
            // 
            // MainPane
            // 
            this.MainPane.BackColor = System.Drawing.SystemColors.Window;
            this.MainPane.Controls.Add(this.SubMainPane);
            this.MainPane.Controls.Add(this.menuStrip1);
            this.MainPane.Controls.Add(this.panelHeader);
            this.MainPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPane.Name = "MainPane";
            this.MainPane.TabIndex = 0;
            // 
            // SubMainPane
            // 
            this.SubMainPane.Controls.Add(this.panelMainBack);
            this.SubMainPane.Controls.Add(this.panelMainLower);
            this.SubMainPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SubMainPane.Name = "SubMainPane";
            this.SubMainPane.TabIndex = 2;
            // 
            // panelMainBack
            // 
            this.panelMainBack.Controls.Add(this.splitContainer1);
            this.panelMainBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainBack.Name = "panelMainBack";
            this.panelMainBack.TabIndex = 0;
            // 
            // panelMainLower
            // 
            this.panelMainLower.Controls.Add(this.labelPanelExtra);
            this.panelMainLower.Controls.Add(this.label7);
            this.panelMainLower.Controls.Add(this.label6);
            this.panelMainLower.Controls.Add(this.label5);
            this.panelMainLower.Controls.Add(this.label4);
            this.panelMainLower.Controls.Add(this.label3);
            this.panelMainLower.Controls.Add(this.label2);
            this.panelMainLower.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMainLower.Name = "panelMainLower";
            this.panelMainLower.Size = new System.Drawing.Size(1098, 6);
            this.panelMainLower.TabIndex = 1;
            // 
            // labelPanelExtra
            // 
            this.labelPanelExtra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPanelExtra.Name = "labelPanelExtra";
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1, 6);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(1, 6);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1, 6);
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Right;
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(1, 6);
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Right;
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1, 6);
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Right;
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(1, 6);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panelTreeview);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1098, 600);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelTreeview
            // 
            this.panelTreeview.Controls.Add(this.panelTLeft);
            this.panelTreeview.Controls.Add(this.splitContainerButtonHalf);
            this.panelTreeview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTreeview.Name = "panelTreeview";
            this.panelTreeview.TabIndex = 0;
            // 
            // panelTLeft
            // 
            this.panelTLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTLeft.Name = "panelTLeft";
            this.panelTLeft.TabIndex = 0;
            // 
            // splitContainerButtonHalf
            // 
            this.splitContainerButtonHalf.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitContainerButtonHalf.IsSplitterFixed = true;
            this.splitContainerButtonHalf.Name = "splitContainerButtonHalf";
            this.splitContainerButtonHalf.Panel1.Controls.Add(this.buttonSelectAll);
            this.splitContainerButtonHalf.Panel2.Controls.Add(this.buttonRemoveAll);
            this.splitContainerButtonHalf.Size = new System.Drawing.Size(260, 32);
            this.splitContainerButtonHalf.SplitterDistance = 128;
            this.splitContainerButtonHalf.TabIndex = 1;
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.TabIndex = 0;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.TabIndex = 0;
            this.buttonRemoveAll.Text = "Remove All";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer2.Panel1.Controls.Add(this.labelViewedFolder);
            this.splitContainer2.Panel1.Controls.Add(this.labelCountShow);
            this.splitContainer2.Panel1.Controls.Add(this.buttonBack);
            this.splitContainer2.Panel1.Controls.Add(this.buttonForward);
            this.splitContainer2.Panel1.Controls.Add(this.buttonSettingView);
            this.splitContainer2.Panel2.Controls.Add(this.wB);
            this.splitContainer2.Size = new System.Drawing.Size(834, 600);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.TabIndex = 0;
            // 
            // labelViewedFolder
            // 
            this.labelViewedFolder.AutoEllipsis = true;
            this.labelViewedFolder.Location = new System.Drawing.Point(4, 8);
            this.labelViewedFolder.Name = "labelViewedFolder";
            this.labelViewedFolder.Size = new System.Drawing.Size(430, 17);
            // 
            // labelCountShow
            // 
            this.labelCountShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCountShow.Location = new System.Drawing.Point(440, 8);
            this.labelCountShow.Name = "labelCountShow";
            this.labelCountShow.Size = new System.Drawing.Size(230, 17);
            this.labelCountShow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Enabled = false;
            this.buttonBack.Location = new System.Drawing.Point(676, 3);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(50, 26);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.Text = "<";
            this.buttonBack.UseVisualStyleBackColor = true;
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForward.Enabled = false;
            this.buttonForward.Location = new System.Drawing.Point(728, 3);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(50, 26);
            this.buttonForward.TabIndex = 2;
            this.buttonForward.Text = ">";
            this.buttonForward.UseVisualStyleBackColor = true;
            // 
            // buttonSettingView
            // 
            this.buttonSettingView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSettingView.Enabled = false;
            this.buttonSettingView.Location = new System.Drawing.Point(780, 3);
            this.buttonSettingView.Name = "buttonSettingView";
            this.buttonSettingView.Size = new System.Drawing.Size(50, 26);
            this.buttonSettingView.TabIndex = 3;
            this.buttonSettingView.Text = "Filter";
            this.buttonSettingView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSettingView.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStripSeparateItems;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 32);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(834, 268);
            this.dataGridView1.TabIndex = 0;
            // 
            // wB
            // 
            this.wB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wB.Name = "wB";
            this.wB.TabIndex = 0;
            // 
            // contextMenuStripSeparateItems
            // 
            this.contextMenuStripSeparateItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extractAttachmentsToolStripMenuItem,
            this.extractEmailAddressesToolStripMenuItem});
            this.contextMenuStripSeparateItems.Name = "contextMenuStripSeparateItems";
            // 
            // extractAttachmentsToolStripMenuItem
            // 
            this.extractAttachmentsToolStripMenuItem.Name = "extractAttachmentsToolStripMenuItem";
            this.extractAttachmentsToolStripMenuItem.Text = "Extract Attachments";
            // 
            // extractEmailAddressesToolStripMenuItem
            // 
            this.extractEmailAddressesToolStripMenuItem.Name = "extractEmailAddressesToolStripMenuItem";
            this.extractEmailAddressesToolStripMenuItem.Text = "Extract Email Addresses";
            // 
            // cmsRemove
            // 
            this.cmsRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsRemove1});
            this.cmsRemove.Name = "cmsRemove";
            // 
            // cmsRemove1
            // 
            this.cmsRemove1.Name = "cmsRemove1";
            this.cmsRemove1.Text = "Remove";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "mail.png");
            this.imageList1.Images.SetKeyName(1, "contact.png");
            this.imageList1.Images.SetKeyName(2, "calendar.png");
            this.imageList1.Images.SetKeyName(3, "task.png");
            this.imageList1.Images.SetKeyName(4, "note.png");
            this.imageList1.Images.SetKeyName(5, "attachment.png");
            this.imageList1.Images.SetKeyName(6, "filtered.png");
            this.imageList1.Images.SetKeyName(7, "filter.png");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Outlook data files (*.pst;*.ost;*.xml)|*.pst;*.ost;*.xml|All files (*.*)|*.*";
            // 
            // MainFormCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.MainPane);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainFormCustom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BelsaNor Outlook Attachment Extractor";
            this.panelHeader.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.MainPane.ResumeLayout(false);
            this.MainPane.PerformLayout();
            this.SubMainPane.ResumeLayout(false);
            this.panelMainBack.ResumeLayout(false);
            this.panelMainLower.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelTreeview.ResumeLayout(false);
            this.splitContainerButtonHalf.Panel1.ResumeLayout(false);
            this.splitContainerButtonHalf.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerButtonHalf)).EndInit();
            this.splitContainerButtonHalf.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStripSeparateItems.ResumeLayout(false);
            this.cmsRemove.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
