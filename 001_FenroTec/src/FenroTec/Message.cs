/*
 * Shows read-only, scrollable text in a dialog with an OK button, and optionally a Cancel button,
 * a help link and a "Don't show this again" box. After closing, the caller reads that box through
 * GetNotAgain. The help link opens a troubleshooting page at the anchor given by the help
 * argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenroTec
{
    public class Message : Form
    {
        private IContainer components;
        private TextBox txtMsg;
        private LinkLabel linkHelp;
        private Button button1;
        private CheckBox chkNotAgain;
        private Button btCancel;       

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Message));
            txtMsg = new TextBox();
            linkHelp = new LinkLabel();
            button1 = new Button();
            chkNotAgain = new CheckBox();
            btCancel = new Button();
            SuspendLayout();
            //   
            // txtMsg   
            //   
            txtMsg.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            txtMsg.BackColor = System.Drawing.Color.White;
            txtMsg.Font = new System.Drawing.Font("Times New Roman", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtMsg.Location = new Point(12, 12);
            txtMsg.Multiline = true;
            txtMsg.Name = "txtMsg";
            txtMsg.ReadOnly = true;
            txtMsg.ScrollBars = ScrollBars.Vertical;
            txtMsg.Size = new Size(344, 138);
            txtMsg.TabIndex = 1;
            //  
            //linkHelp  
            //  
            linkHelp.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            linkHelp.AutoSize = true;
            linkHelp.BackColor = System.Drawing.Color.Transparent;
            linkHelp.Location = new Point(327, 173);
            linkHelp.Name = "linkHelp";
            linkHelp.Size = new Size(29, 13);
            linkHelp.TabIndex = 27;
            linkHelp.TabStop = true;
            linkHelp.Text = "Help";
            linkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(linkHelp_LinkClicked);
            //  
            //button1  
            //  
            button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(281, 198);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 28;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            //  
            //chkNotAgain  
            //  
            chkNotAgain.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            chkNotAgain.AutoSize = true;
            chkNotAgain.BackColor = System.Drawing.Color.Transparent;
            chkNotAgain.Location = new Point(12, 169);
            chkNotAgain.Name = "chkNotAgain";
            chkNotAgain.Size = new Size(127, 17);
            chkNotAgain.TabIndex = 30;
            chkNotAgain.Text = "Don't show this again";
            chkNotAgain.UseVisualStyleBackColor = false;
            //  
            //btCancel  
            //  
            btCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(200, 198);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 31;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            //  
            //Message  
            //  
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            ClientSize = new Size(368, 233);
            Controls.Add(btCancel);
            Controls.Add(chkNotAgain);
            Controls.Add(button1);
            Controls.Add(linkHelp);
            Controls.Add(txtMsg);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "Message";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Message";
            Paint += new PaintEventHandler(Message_Paint);
            ResumeLayout(false);
            PerformLayout();

        }

        private String help;

        public Message(String texto)
        {
            InitializeComponent();
            // This constructor hides Cancel and leaves help null, so the help link opens the page
            // with an empty anchor after "#".
            btCancel.Visible = false;
            txtMsg.Text = texto;
        }

        public Message(String texto, bool hasBtCancel,
           String help, bool showNotAgain)
        {
            InitializeComponent();
            btCancel.Visible = hasBtCancel;
            txtMsg.Text = texto;
            this.help = help;
            chkNotAgain.Visible = showNotAgain;
        }


        /// <summary>
        /// Meant to be read after the dialog closes; the box starts unchecked, so it returns false
        /// whenever the box was hidden.
        /// </summary>
        internal bool GetNotAgain()
        {
            return chkNotAgain.Checked;
        }


        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Util.GoToSite("/Support.php");
        }

        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Util.GoToSite("/Troubleshooting.php#" + help);
        }
        private void Message_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }
    }
}
