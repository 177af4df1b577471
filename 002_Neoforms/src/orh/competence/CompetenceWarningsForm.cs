using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Neo.forms.orh.competence
{
    /// <summary>
    /// Lists the competences still used in employee or job profiles before their areas move to
    /// historic. Yes goes on with the change; No, or closing the window, leaves it undone.
    /// </summary>
    public class CompetenceWarningsForm : System.Windows.Forms.Form
    {
        private ResourceManager rm;
        private string CompetenceWarningsForm_lbl_lblTitle;
        private string CompetenceWarningsForm_lbl_lblSubTitle;
        private string CompetenceWarningsForm_btn_btnYes;
        private string CompetenceWarningsForm_btn_btnNo;

        private System.ComponentModel.IContainer components = null;
        private ZalnoTra.NeoTitle neoTitle1;
        private TextBox tbCompetences;
        private Button btnYes;
        private Button btnNo;

        /// <param name="competences">The competence names, one a line.</param>
        public CompetenceWarningsForm(string competences)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            tbCompetences.Text = competences;
            this.Icon = Neo.Properties.Resources._16_CARD_RED_ICO;
            this.Text = Program.AppName;
            if (Program.CompanyName != "CALNEREN")
                neoTitle1.TitleImage = null;
        }

        private void InitializeLabels()
        {
            rm = new ResourceManager("labels", Assembly.Load("labels"));
            if (rm != null)
            {
                CompetenceWarningsForm_lbl_lblTitle = rm.GetString("CompetenceWarningsForm_lbl_lblTitle");
                CompetenceWarningsForm_lbl_lblSubTitle = rm.GetString("CompetenceWarningsForm_lbl_lblSubTitle");
                CompetenceWarningsForm_btn_btnYes = rm.GetString("CompetenceWarningsForm_btn_btnYes");
                CompetenceWarningsForm_btn_btnNo = rm.GetString("CompetenceWarningsForm_btn_btnNo");
            }
        }

        private void LoadI18N()
        {
            neoTitle1.Title = CompetenceWarningsForm_lbl_lblTitle;
            neoTitle1.Subtitle = CompetenceWarningsForm_lbl_lblSubTitle;
            btnYes.Text = CompetenceWarningsForm_btn_btnYes;
            btnNo.Text = CompetenceWarningsForm_btn_btnNo;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.tbCompetences = new System.Windows.Forms.TextBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 65);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 65);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(410, 65);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 3;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            // 
            // tbCompetences
            // 
            this.tbCompetences.BackColor = System.Drawing.Color.White;
            this.tbCompetences.Location = new System.Drawing.Point(12, 77);
            this.tbCompetences.Multiline = true;
            this.tbCompetences.Name = "tbCompetences";
            this.tbCompetences.ReadOnly = true;
            this.tbCompetences.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCompetences.Size = new System.Drawing.Size(386, 220);
            this.tbCompetences.TabIndex = 0;
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(242, 309);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 25);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "btnYes";
            this.btnYes.UseVisualStyleBackColor = true;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(323, 309);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 25);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "btnNo";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // CompetenceWarningsForm
            // 
            this.AcceptButton = this.btnNo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(410, 346);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.tbCompetences);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompetenceWarningsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CompetenceWarningsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
