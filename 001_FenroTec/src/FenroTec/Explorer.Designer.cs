namespace FenroTec
{
    partial class Explorer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Explorer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.sTV1 = new ShellTreeViewb();
            this.contextTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.descompactarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.addToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelDados = new System.Windows.Forms.Panel();
            this.chkMnimizePath = new System.Windows.Forms.CheckBox();
            this.chkEncriptar = new System.Windows.Forms.CheckBox();
            this.chkOpen = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btDeleteFolder = new System.Windows.Forms.Button();
            this.btAddFolder = new System.Windows.Forms.Button();
            this.btRestoreFolder = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btAddFile = new System.Windows.Forms.Button();
            this.btDeleteFile = new System.Windows.Forms.Button();
            this.btRestoreFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btOpenZip = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            this.sLV1 = new ShellListViewb();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader("lock.jpg");
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.contextLV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.descompactarToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblFileNumber = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dirBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextTree.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.contextLV.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.sTV1);
            this.splitContainer1.Panel1.Controls.Add(this.panelDados);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.sLV1);
            this.splitContainer1.Panel2.Controls.Add(this.lblFileNumber);
            this.splitContainer1.Size = new System.Drawing.Size(521, 509);
            this.splitContainer1.SplitterDistance = 252;
            this.splitContainer1.TabIndex = 0;
            // 
            // sTV1
            // 
            this.sTV1.ContextMenuStrip = this.contextTree;
            this.sTV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sTV1.ImageIndex = 0;
            this.sTV1.ListView = null;
            this.sTV1.Location = new System.Drawing.Point(0, 0);
            this.sTV1.Name = "sTV1";
            this.sTV1.SelectedImageIndex = 0;
            this.sTV1.Size = new System.Drawing.Size(416, 252);
            this.sTV1.TabIndex = 1;
            this.sTV1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // contextTree
            // 
            this.contextTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.descompactarToolStripMenuItem,
            this.toolStripMenuItem2,
            this.addToolStripMenuItem1,
            this.excluirToolStripMenuItem});
            this.contextTree.Name = "contextTree";
            this.contextTree.Size = new System.Drawing.Size(124, 76);
            // 
            // descompactarToolStripMenuItem
            // 
            this.descompactarToolStripMenuItem.Name = "descompactarToolStripMenuItem";
            this.descompactarToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.descompactarToolStripMenuItem.Tag = "0";
            this.descompactarToolStripMenuItem.Text = "Restore";
            this.descompactarToolStripMenuItem.Click += new System.EventHandler(this.descompactarToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(120, 6);
            // 
            // addToolStripMenuItem1
            // 
            this.addToolStripMenuItem1.Name = "addToolStripMenuItem1";
            this.addToolStripMenuItem1.Size = new System.Drawing.Size(123, 22);
            this.addToolStripMenuItem1.Text = "Add";
            this.addToolStripMenuItem1.Click += new System.EventHandler(this.btAddFolder_Click);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.excluirToolStripMenuItem.Text = "Delete";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // panelDados
            // 
            this.panelDados.BackColor = System.Drawing.Color.Transparent;
            this.panelDados.Controls.Add(this.chkMnimizePath);
            this.panelDados.Controls.Add(this.chkEncriptar);
            this.panelDados.Controls.Add(this.chkOpen);
            this.panelDados.Controls.Add(this.groupBox2);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelDados.Location = new System.Drawing.Point(416, 0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(105, 252);
            this.panelDados.TabIndex = 0;
            // 
            // chkMnimizePath
            // 
            this.chkMnimizePath.AutoSize = true;
            this.chkMnimizePath.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkMnimizePath.Location = new System.Drawing.Point(6, 218);
            this.chkMnimizePath.Name = "chkMnimizePath";
            this.chkMnimizePath.Size = new System.Drawing.Size(91, 17);
            this.chkMnimizePath.TabIndex = 27;
            this.chkMnimizePath.Text = "Minimize Path";
            this.toolTip1.SetToolTip(this.chkMnimizePath, "Minimize path when restoring");
            this.chkMnimizePath.UseVisualStyleBackColor = true;
            // 
            // chkEncriptar
            // 
            this.chkEncriptar.AutoSize = true;
            this.chkEncriptar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkEncriptar.Location = new System.Drawing.Point(6, 195);
            this.chkEncriptar.Name = "chkEncriptar";
            this.chkEncriptar.Size = new System.Drawing.Size(62, 17);
            this.chkEncriptar.TabIndex = 26;
            this.chkEncriptar.Text = "Encrypt";
            this.toolTip1.SetToolTip(this.chkEncriptar, "Encrypt all files in this zip file");
            this.chkEncriptar.UseVisualStyleBackColor = true;
            this.chkEncriptar.Click += new System.EventHandler(this.chkEncriptar_Click);
            // 
            // chkOpen
            // 
            this.chkOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkOpen.AutoSize = true;
            this.chkOpen.Checked = true;
            this.chkOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpen.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkOpen.Location = new System.Drawing.Point(6, 172);
            this.chkOpen.Name = "chkOpen";
            this.chkOpen.Size = new System.Drawing.Size(52, 17);
            this.chkOpen.TabIndex = 18;
            this.chkOpen.Text = "Open";
            this.toolTip1.SetToolTip(this.chkOpen, "Open folder after restore");
            this.chkOpen.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btDeleteFolder);
            this.groupBox2.Controls.Add(this.btAddFolder);
            this.groupBox2.Controls.Add(this.btRestoreFolder);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.groupBox2.Location = new System.Drawing.Point(11, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(91, 120);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Folder";
            // 
            // btDeleteFolder
            // 
            this.btDeleteFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDeleteFolder.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btDeleteFolder.Location = new System.Drawing.Point(54, 87);
            this.btDeleteFolder.Name = "btDeleteFolder";
            this.btDeleteFolder.Size = new System.Drawing.Size(25, 23);
            this.btDeleteFolder.TabIndex = 22;
            this.btDeleteFolder.Text = "-";
            this.toolTip1.SetToolTip(this.btDeleteFolder, "Delete Folder from zip file");
            this.btDeleteFolder.UseVisualStyleBackColor = true;
            this.btDeleteFolder.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // btAddFolder
            // 
            this.btAddFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAddFolder.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btAddFolder.Location = new System.Drawing.Point(7, 87);
            this.btAddFolder.Name = "btAddFolder";
            this.btAddFolder.Size = new System.Drawing.Size(25, 23);
            this.btAddFolder.TabIndex = 21;
            this.btAddFolder.Text = "+";
            this.toolTip1.SetToolTip(this.btAddFolder, "Add Folder to zip file");
            this.btAddFolder.UseVisualStyleBackColor = true;
            this.btAddFolder.Click += new System.EventHandler(this.btAddFolder_Click);
            // 
            // btRestoreFolder
            // 
            this.btRestoreFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRestoreFolder.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btRestoreFolder.Location = new System.Drawing.Point(6, 19);
            this.btRestoreFolder.Name = "btRestoreFolder";
            this.btRestoreFolder.Size = new System.Drawing.Size(75, 51);
            this.btRestoreFolder.TabIndex = 5;
            this.btRestoreFolder.Text = "Restore";
            this.toolTip1.SetToolTip(this.btRestoreFolder, "Restore Folder");
            this.btRestoreFolder.UseVisualStyleBackColor = true;
            this.btRestoreFolder.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.btAddFile);
            this.groupBox3.Controls.Add(this.btDeleteFile);
            this.groupBox3.Controls.Add(this.btRestoreFile);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox3.Location = new System.Drawing.Point(6, 205);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(157, 44);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "File";
            // 
            // btAddFile
            // 
            this.btAddFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btAddFile.Location = new System.Drawing.Point(85, 19);
            this.btAddFile.Name = "btAddFile";
            this.btAddFile.Size = new System.Drawing.Size(28, 23);
            this.btAddFile.TabIndex = 22;
            this.btAddFile.Text = "+";
            this.toolTip1.SetToolTip(this.btAddFile, "Add File to zip file");
            this.btAddFile.UseVisualStyleBackColor = true;
            this.btAddFile.Click += new System.EventHandler(this.addFile_Click);
            // 
            // btDeleteFile
            // 
            this.btDeleteFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDeleteFile.Enabled = false;
            this.btDeleteFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btDeleteFile.Location = new System.Drawing.Point(119, 19);
            this.btDeleteFile.Name = "btDeleteFile";
            this.btDeleteFile.Size = new System.Drawing.Size(27, 23);
            this.btDeleteFile.TabIndex = 23;
            this.btDeleteFile.Text = "-";
            this.toolTip1.SetToolTip(this.btDeleteFile, "Delete File from zip file");
            this.btDeleteFile.UseVisualStyleBackColor = true;
            this.btDeleteFile.Click += new System.EventHandler(this.btDeleteFile_Click);
            // 
            // btRestoreFile
            // 
            this.btRestoreFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRestoreFile.Enabled = false;
            this.btRestoreFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btRestoreFile.Location = new System.Drawing.Point(4, 19);
            this.btRestoreFile.Name = "btRestoreFile";
            this.btRestoreFile.Size = new System.Drawing.Size(75, 23);
            this.btRestoreFile.TabIndex = 24;
            this.btRestoreFile.Text = "Restore";
            this.toolTip1.SetToolTip(this.btRestoreFile, "Restore file(s)");
            this.btRestoreFile.UseVisualStyleBackColor = true;
            this.btRestoreFile.Click += new System.EventHandler(this.btRestoreFile_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 251);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "File";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btOpenZip);
            this.groupBox1.Controls.Add(this.btSave);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Location = new System.Drawing.Point(356, 209);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(165, 44);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zip File";
            // 
            // btOpenZip
            // 
            this.btOpenZip.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btOpenZip.Location = new System.Drawing.Point(6, 15);
            this.btOpenZip.Name = "btOpenZip";
            this.btOpenZip.Size = new System.Drawing.Size(75, 23);
            this.btOpenZip.TabIndex = 23;
            this.btOpenZip.Text = "Open";
            this.toolTip1.SetToolTip(this.btOpenZip, "Open another zip file");
            this.btOpenZip.UseVisualStyleBackColor = true;
            this.btOpenZip.Click += new System.EventHandler(this.btOpenZip_Click);
            // 
            // btSave
            // 
            this.btSave.Enabled = false;
            this.btSave.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btSave.Location = new System.Drawing.Point(87, 15);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 19;
            this.btSave.Text = "Save";
            this.toolTip1.SetToolTip(this.btSave, "Save changes to this zip file");
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // sLV1
            // 
            this.sLV1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sLV1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader1,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.sLV1.ContextMenuStrip = this.contextLV;
            this.sLV1.Folder = null;
            this.sLV1.GridLines = true;
            this.sLV1.Location = new System.Drawing.Point(0, 2);
            this.sLV1.Name = "sLV1";
            this.sLV1.Size = new System.Drawing.Size(521, 196);
            this.sLV1.SmallImageList = this.imageList1;
            this.sLV1.TabIndex = 3;
            this.sLV1.UseCompatibleStateImageBehavior = false;
            this.sLV1.View = System.Windows.Forms.View.Details;
            this.sLV1.DoubleClick += new System.EventHandler(this.sLV1_DoubleClick);
            this.sLV1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.shellListView1_KeyDown);
            this.sLV1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.shellListView1_ItemSelectionChanged);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Name";
            this.columnHeader7.Width = 235;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader1.Width = 25;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Changed";
            this.columnHeader8.Width = 85;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Size";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader9.Width = 80;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Ratio";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader10.Width = 50;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Path";
            this.columnHeader11.Width = 270;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Full Path";
            this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader12.Width = 0;
            // 
            // contextLV
            // 
            this.contextLV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.descompactarToolStripMenuItem1,
            this.toolStripMenuItem1,
            this.addToolStripMenuItem,
            this.excluirToolStripMenuItem1});
            this.contextLV.Name = "contextLV";
            this.contextLV.Size = new System.Drawing.Size(124, 76);
            this.contextLV.Opening += new System.ComponentModel.CancelEventHandler(this.contextLV_Opening);
            // 
            // descompactarToolStripMenuItem1
            // 
            this.descompactarToolStripMenuItem1.Name = "descompactarToolStripMenuItem1";
            this.descompactarToolStripMenuItem1.Size = new System.Drawing.Size(123, 22);
            this.descompactarToolStripMenuItem1.Text = "Restore";
            this.descompactarToolStripMenuItem1.Click += new System.EventHandler(this.descompactarToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(120, 6);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addFile_Click);
            // 
            // excluirToolStripMenuItem1
            // 
            this.excluirToolStripMenuItem1.Name = "excluirToolStripMenuItem1";
            this.excluirToolStripMenuItem1.Size = new System.Drawing.Size(123, 22);
            this.excluirToolStripMenuItem1.Text = "Delete";
            this.excluirToolStripMenuItem1.Click += new System.EventHandler(this.excluirToolStripMenuItem1_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lock.jpg");
            // 
            // lblFileNumber
            // 
            this.lblFileNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFileNumber.AutoSize = true;
            this.lblFileNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblFileNumber.Location = new System.Drawing.Point(180, 231);
            this.lblFileNumber.Name = "lblFileNumber";
            this.lblFileNumber.Size = new System.Drawing.Size(13, 13);
            this.lblFileNumber.TabIndex = 3;
            this.lblFileNumber.Text = "0";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Explorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(521, 509);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(529, 543);
            this.Name = "Explorer";
            this.Text = "SirUnzip";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Restore_Paint);
            this.Shown += new System.EventHandler(this.Restore_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Restore_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.contextTree.ResumeLayout(false);
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.contextLV.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private ShellTreeViewb sTV1;
        private System.Windows.Forms.ContextMenuStrip contextTree;
        private System.Windows.Forms.ToolStripMenuItem descompactarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextLV;
        private System.Windows.Forms.ToolStripMenuItem descompactarToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem1;
        internal System.Windows.Forms.Label lblFileNumber;
        private ShellListViewb sLV1;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Button btRestoreFolder;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkOpen;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem1;
        private System.Windows.Forms.Button btDeleteFolder;
        private System.Windows.Forms.Button btAddFolder;
        private System.Windows.Forms.FolderBrowserDialog dirBrowser;
        private System.Windows.Forms.Button btDeleteFile;
        private System.Windows.Forms.Button btAddFile;
        private System.Windows.Forms.Button btOpenZip;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btRestoreFile;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkMnimizePath;
        private System.Windows.Forms.CheckBox chkEncriptar;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    }
}
