namespace FenroTec
{
    using System.Windows.Forms;

    partial class FrmUnzip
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUnzip));
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.fBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btCancelar = new System.Windows.Forms.Button();
            this.TV1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelInferior = new System.Windows.Forms.Panel();
            this.LabelArquivo = new System.Windows.Forms.Label();
            this.LabelFolder = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.LabelTempo = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.LabelTotalFiles = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LabelBytes = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.profUpDown = new System.Windows.Forms.DomainUpDown();
            this.panelInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBar
            // 
            this.pBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBar.Location = new System.Drawing.Point(0, 0);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(371, 26);
            this.pBar.TabIndex = 0;
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(282, 322);
            this.btCancelar.MinimumSize = new System.Drawing.Size(86, 23);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(86, 23);
            this.btCancelar.TabIndex = 33;
            this.btCancelar.Text = "Cancel";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // TV1
            // 
            this.TV1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TV1.ImageIndex = 0;
            this.TV1.ImageList = this.imageList1;
            this.TV1.Location = new System.Drawing.Point(0, 174);
            this.TV1.Name = "TV1";
            this.TV1.SelectedImageIndex = 0;
            this.TV1.Size = new System.Drawing.Size(371, 139);
            this.TV1.TabIndex = 44;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pastaF.ico");
            this.imageList1.Images.SetKeyName(1, "PastaSel.ico");
            // 
            // panelInferior
            // 
            this.panelInferior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInferior.BackColor = System.Drawing.Color.Transparent;
            this.panelInferior.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInferior.Controls.Add(this.LabelArquivo);
            this.panelInferior.Controls.Add(this.LabelFolder);
            this.panelInferior.Controls.Add(this.label8);
            this.panelInferior.Controls.Add(this.Label6);
            this.panelInferior.Controls.Add(this.LabelTempo);
            this.panelInferior.Controls.Add(this.label5);
            this.panelInferior.Controls.Add(this.LabelTotalFiles);
            this.panelInferior.Controls.Add(this.label3);
            this.panelInferior.Controls.Add(this.LabelBytes);
            this.panelInferior.Controls.Add(this.label1);
            this.panelInferior.Location = new System.Drawing.Point(0, 30);
            this.panelInferior.Name = "panelInferior";
            this.panelInferior.Size = new System.Drawing.Size(371, 142);
            this.panelInferior.TabIndex = 45;
            // 
            // LabelArquivo
            // 
            this.LabelArquivo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelArquivo.AutoEllipsis = true;
            this.LabelArquivo.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArquivo.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelArquivo.Location = new System.Drawing.Point(89, 107);
            this.LabelArquivo.Name = "LabelArquivo";
            this.LabelArquivo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LabelArquivo.Size = new System.Drawing.Size(275, 19);
            this.LabelArquivo.TabIndex = 22;
            this.LabelArquivo.Text = "-";
            this.LabelArquivo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelFolder
            // 
            this.LabelFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelFolder.AutoEllipsis = true;
            this.LabelFolder.AutoSize = true;
            this.LabelFolder.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelFolder.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelFolder.Location = new System.Drawing.Point(89, 84);
            this.LabelFolder.Name = "LabelFolder";
            this.LabelFolder.Size = new System.Drawing.Size(11, 15);
            this.LabelFolder.TabIndex = 21;
            this.LabelFolder.Text = "-";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(15, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 15);
            this.label8.TabIndex = 20;
            this.label8.Text = "File";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label6.Location = new System.Drawing.Point(15, 84);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(41, 15);
            this.Label6.TabIndex = 19;
            this.Label6.Text = "Folder";
            // 
            // LabelTempo
            // 
            this.LabelTempo.AutoSize = true;
            this.LabelTempo.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTempo.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelTempo.Location = new System.Drawing.Point(89, 59);
            this.LabelTempo.Name = "LabelTempo";
            this.LabelTempo.Size = new System.Drawing.Size(14, 15);
            this.LabelTempo.TabIndex = 18;
            this.LabelTempo.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(15, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 15);
            this.label5.TabIndex = 17;
            this.label5.Text = "Time";
            // 
            // LabelTotalFiles
            // 
            this.LabelTotalFiles.AutoSize = true;
            this.LabelTotalFiles.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTotalFiles.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelTotalFiles.Location = new System.Drawing.Point(89, 36);
            this.LabelTotalFiles.Name = "LabelTotalFiles";
            this.LabelTotalFiles.Size = new System.Drawing.Size(14, 15);
            this.LabelTotalFiles.TabIndex = 16;
            this.LabelTotalFiles.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(15, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 15);
            this.label3.TabIndex = 15;
            this.label3.Text = "Total";
            // 
            // LabelBytes
            // 
            this.LabelBytes.AutoSize = true;
            this.LabelBytes.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBytes.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelBytes.Location = new System.Drawing.Point(89, 11);
            this.LabelBytes.Name = "LabelBytes";
            this.LabelBytes.Size = new System.Drawing.Size(14, 15);
            this.LabelBytes.TabIndex = 14;
            this.LabelBytes.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Bytes";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Location = new System.Drawing.Point(3, 326);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Levels Shown";
            // 
            // profUpDown
            // 
            this.profUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.profUpDown.Items.Add("2");
            this.profUpDown.Items.Add("3");
            this.profUpDown.Items.Add("4");
            this.profUpDown.Items.Add("5");
            this.profUpDown.Items.Add("6");
            this.profUpDown.Items.Add("7");
            this.profUpDown.Items.Add("8");
            this.profUpDown.Items.Add("9");
            this.profUpDown.Items.Add("10");
            this.profUpDown.Location = new System.Drawing.Point(83, 319);
            this.profUpDown.Name = "profUpDown";
            this.profUpDown.Size = new System.Drawing.Size(45, 20);
            this.profUpDown.TabIndex = 46;
            this.profUpDown.Text = "3";
            // 
            // FrmUnzip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Blue;
            this.ClientSize = new System.Drawing.Size(371, 351);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.profUpDown);
            this.Controls.Add(this.panelInferior);
            this.Controls.Add(this.TV1);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.pBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(379, 385);
            this.Name = "FrmUnzip";
            this.Text = "Restoring";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Descompactador_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Descompactador_FormClosing);
            this.panelInferior.ResumeLayout(false);
            this.panelInferior.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar pBar;
        private System.Windows.Forms.FolderBrowserDialog fBrowserDialog1;
        private Button btCancelar;
        internal System.Windows.Forms.TreeView TV1;
        private System.Windows.Forms.Panel panelInferior;
        internal System.Windows.Forms.Label LabelArquivo;
        internal System.Windows.Forms.Label LabelFolder;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label LabelTempo;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label LabelTotalFiles;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label LabelBytes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.DomainUpDown profUpDown;
        private ImageList imageList1;
    }
}
