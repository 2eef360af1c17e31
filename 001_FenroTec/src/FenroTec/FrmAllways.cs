/*
 * Shows a message in a small dialog whose four buttons close it with a DialogResult: Yes, Cancel
 * for No, Ignore for Always, and No for Never. The constructor sets the label text; painting draws
 * a gradient, and showing the form beeps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenroTec
{
    public class FrmAllways : Form
    {
        private IContainer components;
        private Button btYes;
        private Button btNo;
        /// <summary>
        /// Closes with DialogResult.Ignore, so callers test for Ignore to detect Always.
        /// </summary>
        private Button btAlways;
        private Button btNever;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAllways));
            btYes = new Button();
            btNo = new Button();
            btAlways = new Button();
            btNever = new Button();
            label1 = new Label();
            SuspendLayout();
            //  
            //btYes  
            //  
            btYes.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btYes.DialogResult = DialogResult.Yes;
            btYes.Location = new Point(114, 44);
            btYes.Name = "btYes";
            btYes.Size = new Size(75, 23);
            btYes.TabIndex = 0;
            btYes.Text = "Yes";
            btYes.UseVisualStyleBackColor = true;
            //  
            //btNo  
            //  
            btNo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btNo.DialogResult = DialogResult.Cancel;
            btNo.Location = new Point(195, 44);
            btNo.Name = "btNo";
            btNo.Size = new Size(75, 23);
            btNo.TabIndex = 1;
            btNo.Text = "No";
            btNo.UseVisualStyleBackColor = true;
            //  
            //btAlways  
            //  
            btAlways.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btAlways.DialogResult = DialogResult.Ignore;
            btAlways.Location = new Point(114, 73);
            btAlways.Name = "btAlways";
            btAlways.Size = new Size(75, 23);
            btAlways.TabIndex = 2;
            btAlways.Text = "Always";
            btAlways.UseVisualStyleBackColor = true;
            //  
            //btNever  
            //  
            btNever.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btNever.DialogResult = DialogResult.No;
            btNever.Location = new Point(195, 73);
            btNever.Name = "btNever";
            btNever.Size = new Size(75, 23);
            btNever.TabIndex = 3;
            btNever.Text = "Never";
            btNever.UseVisualStyleBackColor = true;
            //  
            //label1  
            //  
            label1.AutoEllipsis = true;
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new Font("Times New Roman", 11.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(47, 17);
            label1.TabIndex = 4;
            label1.Text = "label1";
            //  
            //FrmAllways  
            //  
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(281, 103);
            Controls.Add(label1);
            Controls.Add(btNever);
            Controls.Add(btAlways);
            Controls.Add(btNo);
            Controls.Add(btYes);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "FrmAllways";
            Text = "Attention";
            Paint += new PaintEventHandler(FrmAlways_Paint);
            Shown += new EventHandler(FrmAllways_Shown);
            ResumeLayout(false);
            PerformLayout();

        }

        public FrmAllways(String msg)
        {
            InitializeComponent();
            label1.Text = msg;
        }


        private void FrmAlways_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }

        private void FrmAllways_Shown(object sender, EventArgs e)
        {
            Console.Beep();
        }
    }
}
