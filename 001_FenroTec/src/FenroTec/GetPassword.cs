/*
 * Asks for a password in a dialog, by default twice for confirmation. OK closes with
 * DialogResult.OK only when both trimmed entries match, or at once in the single-field mode set by
 * SetSimple. The caller then reads the first entry through getPassword.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenroTec
{
    public class GetPassword : Form
    {
        private IContainer components;
        private TextBox txtPass1;
        private TextBox txtPass2;
        private Button btCancel;
        private Button btOK;
        private bool simple;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GetPassword));
            txtPass1 = new TextBox();
            txtPass2 = new TextBox();
            btCancel = new Button();
            btOK = new Button();
            SuspendLayout();
            //  
            //txtPass1  
            //  
            txtPass1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((byte)(0)));
            txtPass1.Location = new Point(22, 26);
            txtPass1.Name = "txtPass1";
            txtPass1.PasswordChar = '*';
            txtPass1.Size = new Size(133, 22);
            txtPass1.TabIndex = 0;
            //  
            //txtPass2  
            //  
            txtPass2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((byte)(0)));
            txtPass2.Location = new Point(22, 68);
            txtPass2.Name = "txtPass2";
            txtPass2.PasswordChar = '*';
            txtPass2.Size = new Size(133, 22);
            txtPass2.TabIndex = 1;
            //  
            //btCancel  
            //  
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(22, 110);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(55, 23);
            btCancel.TabIndex = 2;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            //  
            //btOK  
            //  
            btOK.Location = new Point(99, 110);
            btOK.Name = "btOK";
            btOK.Size = new Size(47, 23);
            btOK.TabIndex = 3;
            btOK.Text = "OK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += new EventHandler(btOK_Click);
            //  
            //GetPassword  
            //  
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(182, 150);
            Controls.Add(btOK);
            Controls.Add(btCancel);
            Controls.Add(txtPass2);
            Controls.Add(txtPass1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "GetPassword";
            Text = "Password";
            Paint += new PaintEventHandler(GetPassword_Paint);
            ResumeLayout(false);
            PerformLayout();

        }

        public GetPassword()
        {
            InitializeComponent();
        }

        private void GetPassword_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In simple mode the second box is hidden and ignored; the comparison uses trimmed
                // text, so "abc " and "abc" match.
                if (!simple && txtPass1.Text.Trim() != txtPass2.Text.Trim())
                    MessageBox.Show("The passwords are not the same");
                else
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Util.TrataErro("1-gp:" + ex);
            }
        }

        internal String getPassword()
        {
            return txtPass1.Text.Trim();
        }

        internal void SetSimple()
        {
            txtPass2.Visible = false;
            // Calling SetSimple before showing moves both buttons up into the space of the hidden
            // box and shrinks the form to fit.
            btOK.Top = 70;
            btCancel.Top = 70;
            simple = true;
            Height = 130;
        }

    }
}
