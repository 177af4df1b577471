/*
 * Shows an about dialog whose texts come from a resource assembly named "labels". The constructor
 * builds the controls, reads the localized strings into fields, copies them onto the controls and
 * then fills in the version. That order matters because LoadI18N and the version line only read
 * fields that InitializeLabels has set. Clicking the lower logo opens a web view as a maximized
 * child of the running MDI main window, or brings forward the one already open.
 */
namespace Neo.forms.application.about
{
    using Neo;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using Neo.forms.application;
    using Neo.forms.application.homepage;

    public class About : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private TextBox textBox1;
        private Label lblProgram;
        private Label lblCopyright;
        private Button btnAccept;
        private PictureBox pictureBoxGarnerex;
        private TextBox textBox2;
        private Label lblVersion;
        private ToolTip toolTip1;
        private ResourceManager rm;
        private string About_str_strInfo1;
        private string About_str_strInfo2;
        private string About_btn_btnAccept;
        private string About_lbl_lblTitle;
        private string About_str_strGoToGarnerex;
        private string About_lbl_lblVersion;

        public About()
        {
            this.InitializeComponent();
            // Must run before LoadI18N and the version line, which read the fields filled here.
            this.InitializeLabels();
            this.LoadI18N();
            this.lblVersion.Text = About_lbl_lblVersion.Replace("$1", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            base.Icon = global::Neo.Properties.Resources._16_E2_ICO;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void About_Load(object sender, EventArgs e)
        {
            // Gives keyboard focus to the accept button as the dialog opens, so Enter or Space
            // closes it.
            this.btnAccept.Focus();
        }

        private void pictureBoxGarnerex_Click(object sender, EventArgs e)
        {
            Form form = new WebBrowserForm(global::Neo.Properties.Resources.Garnerex, "www.garnerex.example/index.aspx?em=1");
            MDIMain mdiParent = null;
            // Scans every open form, and the last MDIMain found becomes the parent.
            foreach (Form form2 in Application.OpenForms)
            {
                if (form2 is MDIMain)
                {
                    mdiParent = (MDIMain) form2;
                }
            }
            foreach (Form form3 in mdiParent.MdiChildren)
            {
                // Child windows are matched by the Tag set below. Both strings must stay
                // "GARNEREX" so that a second click activates the open window instead of opening
                // another.
                if (form3.Tag.ToString() == "GARNEREX")
                {
                    form3.Activate();
                    return;
                }
            }
            // The child opens inside the main window and carries the tag that the lookup above
            // matches.
            form.MdiParent = mdiParent;
            form.WindowState = FormWindowState.Maximized;
            form.Text = "Garnerex";
            form.Tag = "GARNEREX";
            form.Show();
        }

        private void pictureBoxGarnerex_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor marks the logo as clickable, and MouseLeave restores the default.
            base.Cursor = Cursors.Hand;
        }

        private void pictureBoxGarnerex_MouseLeave(object sender, EventArgs e)
        {
            base.Cursor = Cursors.Default;
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip, so disposing it releases the tooltip too.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(About));
            this.pictureBox1 = new PictureBox();
            this.textBox1 = new TextBox();
            this.lblProgram = new Label();
            this.lblCopyright = new Label();
            this.btnAccept = new Button();
            this.pictureBoxGarnerex = new PictureBox();
            this.textBox2 = new TextBox();
            this.lblVersion = new Label();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            ((ISupportInitialize) this.pictureBoxGarnerex).BeginInit();
            base.SuspendLayout();
            this.pictureBox1.Image = global::Neo.Properties.Resources.raldaVologo;
            this.pictureBox1.Location = new Point(0x1f, 0x18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(300, 0x2a);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.textBox1.BackColor = Color.White;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.textBox1.Location = new Point(12, 190);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(340, 60);
            this.textBox1.TabIndex = 2;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            this.lblProgram.AutoSize = true;
            this.lblProgram.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
            this.lblProgram.Location = new Point(12, 0x5b);
            this.lblProgram.Name = "lblProgram";
            this.lblProgram.Size = new Size(0x6b, 14);
            this.lblProgram.TabIndex = 3;
            this.lblProgram.Text = Program.AppName;
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.lblCopyright.Location = new Point(0x114, 0x5b);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new Size(0x48, 13);
            this.lblCopyright.TabIndex = 4;
            this.lblCopyright.Text = "© 2008-2009";
            this.btnAccept.Cursor = Cursors.Default;
            this.btnAccept.Location = new Point(0x110, 0x11e);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(0x4b, 0x17);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "Aceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new EventHandler(this.btnAccept_Click);
            this.pictureBoxGarnerex.Image = global::Neo.Properties.Resources.garnerex_poweredby;
            this.pictureBoxGarnerex.Location = new Point(12, 0x115);
            this.pictureBoxGarnerex.Name = "pictureBoxGarnerex";
            this.pictureBoxGarnerex.Size = new Size(150, 40);
            this.pictureBoxGarnerex.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxGarnerex.TabIndex = 0x15;
            this.pictureBoxGarnerex.TabStop = false;
            this.pictureBoxGarnerex.MouseLeave += new EventHandler(this.pictureBoxGarnerex_MouseLeave);
            this.pictureBoxGarnerex.Click += new EventHandler(this.pictureBoxGarnerex_Click);
            this.pictureBoxGarnerex.MouseEnter += new EventHandler(this.pictureBoxGarnerex_MouseEnter);
            this.textBox2.BackColor = Color.White;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Font = new Font("Tahoma", 7f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.textBox2.Location = new Point(12, 0x7d);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new Size(340, 60);
            this.textBox2.TabIndex = 0x16;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
            this.lblVersion.Location = new Point(0x79, 0x5b);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(50, 14);
            this.lblVersion.TabIndex = 0x17;
            this.lblVersion.Text = " ver.$1";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(0x16c, 0x152);
            base.Controls.Add(this.lblVersion);
            base.Controls.Add(this.textBox2);
            base.Controls.Add(this.pictureBoxGarnerex);
            base.Controls.Add(this.btnAccept);
            base.Controls.Add(this.lblCopyright);
            base.Controls.Add(this.lblProgram);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.pictureBox1);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Acerca de raldavo";
            this.Load += new EventHandler(this.About_Load);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            ((ISupportInitialize) this.pictureBoxGarnerex).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InitializeLabels()
        {
            // Resolves the assembly by its display name, and the manager reads the "labels" base
            // name from it for the current UI culture.
            Assembly assembly = Assembly.Load("labels");
            this.rm = new ResourceManager("labels", assembly);
            if (this.rm != null)
            {
                this.About_str_strInfo1 = this.rm.GetString("About_str_strInfo1");
                this.About_str_strInfo2 = this.rm.GetString("About_str_strInfo2");
                this.About_btn_btnAccept = this.rm.GetString("About_btn_btnAccept");
                this.About_lbl_lblTitle = this.rm.GetString("About_lbl_lblTitle");
                this.About_str_strGoToGarnerex = this.rm.GetString("About_str_strGoToGarnerex");
                this.About_lbl_lblVersion = this.rm.GetString("About_lbl_lblVersion");
            }
        }

        private void LoadI18N()
        {
            // Replaces the designer texts with the localized strings; a key missing from the
            // resources leaves null here.
            this.textBox1.Text = About_str_strInfo1;
            this.textBox2.Text = About_str_strInfo2;
            this.btnAccept.Text = About_btn_btnAccept;
            this.Text = About_lbl_lblTitle;
            this.toolTip1.SetToolTip(this.pictureBoxGarnerex, About_str_strGoToGarnerex);
        }
    }
}
