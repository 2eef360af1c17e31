/*
 * Checks a user name and registration code. setNome hashes the name into N, setCode hashes the
 * text after the first '-' into C, and Registrado accepts the pair when N + C equals 1000000. OK
 * rehashes only changed entries and reports the result, while get copies the boxes into Nome and
 * Code without hashing. When shown already registered, the form fills its boxes from the stored
 * values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenroTec
{
    public class Registro : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private TextBox txtNome;
        private TextBox txtRegCode;
        private Button button1;
        private Button button2;

        private long N;
        private long C;
        private string Code = "";
        private string Nome = "Unregistered";

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Registro));
            label1 = new Label();
            label2 = new Label();
            txtNome = new TextBox();
            txtRegCode = new TextBox();
            button1 = new Button();
            button2 = new Button();
            SuspendLayout();
            //   
            // label1   
            //   
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Location = new Point(12, 16);
            label1.Name = "label1";
            label1.Size = new Size(58, 13);
            label1.TabIndex = 0;
            label1.Text = "Your name";
            //   
            // label2   
            //   
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Location = new Point(12, 42);
            label2.Name = "label2";
            label2.Size = new Size(91, 13);
            label2.TabIndex = 1;
            label2.Text = "Registration Code";
            //   
            // txtNome   
            //   
            txtNome.Location = new Point(92, 9);
            txtNome.Name = "txtNome";
            txtNome.Size = new Size(143, 20);
            txtNome.TabIndex = 2;
            //   
            // txtRegCode   
            //   
            txtRegCode.CharacterCasing = CharacterCasing.Upper;
            txtRegCode.Location = new Point(109, 35);
            txtRegCode.Name = "txtRegCode";
            txtRegCode.Size = new Size(126, 20);
            txtRegCode.TabIndex = 3;
            //   
            // button1   
            //   
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(178, 61);
            button1.Name = "button1";
            button1.Size = new Size(57, 23);
            button1.TabIndex = 4;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            //   
            // button2   
            //   
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new Point(112, 61);
            button2.Name = "button2";
            button2.Size = new Size(60, 23);
            button2.TabIndex = 5;
            button2.Text = "Cancel";
            button2.UseVisualStyleBackColor = true;
            //   
            // Registro   
            //   
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            ClientSize = new Size(243, 95);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(txtRegCode);
            Controls.Add(txtNome);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Registro";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Registration";
            Paint += new PaintEventHandler(Registro_Paint);
            Shown += new EventHandler(Registro_Shown);
            KeyUp += new KeyEventHandler(Registro_KeyUp);
            ResumeLayout(false);
            PerformLayout();
        }

        public Registro()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Stores the trimmed entries without recomputing N or C, so Registrado still reflects the
        /// last setNome and setCode calls.
        /// </summary>
        public Registro get()
        {

            Nome = txtNome.Text.Trim();
            Code = txtRegCode.Text.Trim();
            return this;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                String nome = txtNome.Text.Trim();
                String code = txtRegCode.Text.Trim();
                // Skips rehashing and the message when both entries equal the stored ones, so
                // pressing OK again with unchanged text shows nothing.
                if (nome != Nome || code != Code)
                {
                    setNome(nome);
                    setCode(code);
                    if (Registrado())
                        MessageBox.Show("Be welcome...");
                    else
                        MessageBox.Show("Invalid code...");
                }
            }
            catch (Exception ex)
            {
                Util.TrataErro("1-rg: " + ex);
            }
        }

        public void setNome(String nome)
        {
            this.Nome = nome;
            getCod1(Nome);
        }

        public String getNome()
        {
            return Nome;
        }

        public void setCode(String code)
        {
            this.Code = code;
            getCod2(Code);
        }

        public String getCode()
        {
            return Code;
        }

        public bool Registrado()
        {
            return N + C == 1000000;
        }



        private void getCod1(String Nome)
        {
            try
            {
                long U = 0;
                Nome = Nome.Trim().ToUpper();
                Nome = Nome.Replace(" ", "");
                char[] Nm = Nome.ToCharArray();
                char[] AB = ("REGISTRATION_SALT_HERE").ToCharArray();
                long t = 1;
                // XORs each name character with the character at the same position in the fixed
                // string, stopping at the shorter of the two; characters past its end stay
                // unmixed.
                for (int i = 0; i < Nome.Length && i < AB.Length; i++)
                    Nm[i] = (char)(Nm[i] ^ AB[i]);
                for (int i = 0; i < Nome.Length; i++)
                {
                    if (Nm[i] == 'A')
                        Nm[i] = 'E';
                    else if (Nm[i] == 'E')
                        Nm[i] = 'A';
                    // Weights each character by successive powers of 15 and keeps U below 1000000
                    // after every step; two characters c0 and c1 give (c0 + 15*c1) mod 1000000.
                    U = U + t * Nm[i];
                    U = U % 1000000;
                    t = t * 15;
                }
                N = U;
            }
            catch (Exception ex)
            {
                Util.TrataErro("2-rg: " + ex);
            }
        } //getCod1

        private void getCod2(String Código)
        {
            try
            {
                int p = Código.IndexOf("-");
                // Needs a '-' that is neither the first nor the last character; otherwise it
                // returns and leaves C as an earlier call set it.
                if (p < 1 || p > Código.Length - 2)
                    return;
                Código = Código.Substring(p + 1);
                long U = 0;
                Código = Código.Trim().ToUpper();
                Código = Código.Replace(" ", "");
                char[] cd = Código.ToCharArray();
                long t = 1;
                for (int i = 0; i < Código.Length; i++)
                {
                    if (cd[i] == 'A')
                        cd[i] = 'E';
                    else if (cd[i] == 'E')
                        cd[i] = 'A';
                    // Uses the same weighting as the name but with each letter's offset from 'A',
                    // after swapping A and E; for "X-BC" the part "BC" gives 1 + 15*2 = 31.
                    // Characters below 'A', such as digits, give negative terms.
                    U = U + t * (cd[i] - 'A');
                    U = U % 1000000;
                    t = t * 15;
                }
                C = U;
            }
            catch (Exception ex)
            {
                Util.TrataErro("3-rg: " + ex);
            }
        } //getCod2

        private void Registro_Shown(object sender, EventArgs e)
        {
            // Fills the boxes only when a valid pair was set before the form is shown, for example
            // through setNome and setCode.
            if (Registrado())
            {
                txtNome.Text = Nome;
                txtRegCode.Text = Code;
            }
        }

        private void Registro_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }

        private void Registro_KeyUp(object sender, KeyEventArgs e)
        {
            // F1 reaches this handler even while a text box has focus because KeyPreview sends key
            // events to the form first.
            if (e.KeyCode == Keys.F1)
                Util.GoToSite("/Product.php#Registration");
        }       

    }
}
