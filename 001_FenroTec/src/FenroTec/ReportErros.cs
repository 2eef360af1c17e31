/*
 * A resizable dialog that shows restore problems, one per line, in a read-only text box with
 * scroll bars and no wrapping. Callers append lines with Add before showing it. OK, which is also
 * the Enter key, closes it with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenroTec
{
    /// <summary>
    /// Lists the problems collected during a restore.
    /// </summary>
    public class ReportErros : Form
    {
        private IContainer components;
        private TextBox txtErros;
        private Button btOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtErros = new TextBox();
            btOK = new Button();
            SuspendLayout();
            //  
            //txtErros  
            //  
            txtErros.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            txtErros.BackColor = System.Drawing.Color.White;
            txtErros.Location = new Point(12, 12);
            txtErros.Multiline = true;
            txtErros.Name = "txtErros";
            txtErros.ReadOnly = true;
            txtErros.ScrollBars = ScrollBars.Both;
            txtErros.Size = new Size(344, 174);
            txtErros.TabIndex = 0;
            txtErros.WordWrap = false;
            //  
            //btOK  
            //  
            btOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btOK.DialogResult = DialogResult.OK;
            btOK.Location = new Point(281, 198);
            btOK.Name = "btOK";
            btOK.Size = new Size(75, 23);
            btOK.TabIndex = 1;
            btOK.Text = "OK";
            btOK.UseVisualStyleBackColor = true;
            //  
            //ReportErros  
            //  
            AcceptButton = btOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(368, 233);
            Controls.Add(btOK);
            Controls.Add(txtErros);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "ReportErros";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Errors";
            Paint += new PaintEventHandler(ReportErros_Paint);
            ResumeLayout(false);
            PerformLayout();
        }

        public ReportErros()
        {
            InitializeComponent();
        }

        public void Add(String erro)
        {
            // AppendText keeps lines in the order they were added.
            txtErros.AppendText(erro + Environment.NewLine);
        }

        /// <summary>
        /// Fills the background with a gradient sized to the whole form.
        /// </summary>
        private void ReportErros_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }
    }
}
