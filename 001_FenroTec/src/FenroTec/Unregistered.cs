/*
 * A fixed-size dialog in which OK and Cancel close it with their own DialogResult, with Enter and
 * Esc mapped to them. Register opens the shared Config.registro dialog and leaves this one open,
 * so the caller's answer comes only from OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenroTec
{
    /// <summary>
    /// Shown before every restore of an unregistered copy: OK goes on, Cancel restores nothing,
    /// and Register opens the registration dialog.
    /// </summary>
    public class Unregistered : Form
    {
        private IContainer components;
        private Label label1;
        private Button btRegister;
        private Button btCancel;
        private Button btOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            btRegister = new Button();
            btCancel = new Button();
            btOK = new Button();
            SuspendLayout();
            //  
            //label1  
            //  
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new Font("Times New Roman", 11.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(290, 50);
            label1.TabIndex = 0;
            label1.Text = "This copy is not registered. Please register it.";
            //  
            //btRegister  
            //  
            btRegister.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            btRegister.Location = new Point(12, 68);
            btRegister.Name = "btRegister";
            btRegister.Size = new Size(75, 23);
            btRegister.TabIndex = 3;
            btRegister.Text = "Register";
            btRegister.UseVisualStyleBackColor = true;
            btRegister.Click += new EventHandler(btRegister_Click);
            //  
            //btCancel  
            //  
            btCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(146, 68);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 2;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            //  
            //btOK  
            //  
            btOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btOK.DialogResult = DialogResult.OK;
            btOK.Location = new Point(227, 68);
            btOK.Name = "btOK";
            btOK.Size = new Size(75, 23);
            btOK.TabIndex = 1;
            btOK.Text = "OK";
            btOK.UseVisualStyleBackColor = true;
            //  
            //Unregistered  
            //  
            AcceptButton = btOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancel;
            ClientSize = new Size(314, 103);
            Controls.Add(btOK);
            Controls.Add(btCancel);
            Controls.Add(btRegister);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Unregistered";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Unregistered";
            Paint += new PaintEventHandler(Unregistered_Paint);
            ResumeLayout(false);
        }

        public Unregistered()
        {
            InitializeComponent();
        }

        private void btRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // The same registration dialog instance is reused on each click.
                Config.registro.ShowDialog();
            }
            catch (Exception ex)
            {
                // A failure is logged and the dialog stays open for OK or Cancel.
                Util.TrataErro("1-un:" + ex.ToString());
            }
        }

        /// <summary>
        /// Uses the same gradient painting as the other dialogs.
        /// </summary>
        private void Unregistered_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }
    }
}
