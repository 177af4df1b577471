using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;

namespace Neo.forms.application.assistant
{
    /// <summary>
    /// The assistant's stages with how far each one is complete. The figures are the stage
    /// percentages that AssistantForm stores in the system options when it loads its sections;
    /// each stage's name links to that stage in the assistant.
    /// </summary>
    public class NewAssistantForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel lblPeople;
        private System.Windows.Forms.Label lblPeople_Percentage;
        private System.Windows.Forms.LinkLabel lblJobs;
        private System.Windows.Forms.Label lblJobs_Percentage;
        private System.Windows.Forms.LinkLabel lblCompetences;
        private System.Windows.Forms.Label lblCompetences_Percentage;

        private ResourceManager rm;
        private string AssistantForm_lbl_lblPeople;
        private string AssistantForm_lbl_lblJobs;
        private string AssistantForm_lbl_lblCompetences;
        private string AssistantForm_lbl_lblPercentage;
        private string AssistantForm_lbl_lblToCompleteFollowSteps;

        public NewAssistantForm()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            this.Icon = Neo.Properties.Resources._16_INFORMATION_ICO;
            LoadPercentages();
        }

        /// <summary>
        /// Reads the stage percentages again; the assistant calls it when it shows this tab
        /// after storing them.
        /// </summary>
        public void LoadPercentages()
        {
            using (new NHSession())
            {
                Gen_SystemOptionDao dao = new Gen_SystemOptionDao();
                ShowPercentage(lblPeople_Percentage, dao.Load("CALNEREN_DALBETRO_PEOPLESTAGEPERCENTAGE"));
                ShowPercentage(lblJobs_Percentage, dao.Load("CALNEREN_DALBETRO_JOBSTAGEPERCENTAGE"));
                ShowPercentage(lblCompetences_Percentage, dao.Load("CALNEREN_DALBETRO_COMPETENCESTAGEPERCENTAGE"));
            }
        }

        private void InitializeLabels()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load("labels");
            rm = new ResourceManager("labels", assembly);
            if (rm != null)
            {
                AssistantForm_lbl_lblPeople = rm.GetString("AssistantForm_lbl_lblPeople");
                AssistantForm_lbl_lblJobs = rm.GetString("AssistantForm_lbl_lblJobs");
                AssistantForm_lbl_lblCompetences = rm.GetString("AssistantForm_lbl_lblCompetences");
                AssistantForm_lbl_lblPercentage = rm.GetString("AssistantForm_lbl_lblPercentage");
                AssistantForm_lbl_lblToCompleteFollowSteps = rm.GetString("AssistantForm_lbl_lblToCompleteFollowSteps");
            }
        }

        private void LoadI18N()
        {
            lblTitle.Text = AssistantForm_lbl_lblToCompleteFollowSteps;
            lblPeople.Text = AssistantForm_lbl_lblPeople;
            lblJobs.Text = AssistantForm_lbl_lblJobs;
            lblCompetences.Text = AssistantForm_lbl_lblCompetences;
        }

        /// <summary>
        /// A stage's link opens that stage in the assistant: its open tab, or a new one as its
        /// ribbon tool opens it.
        /// </summary>
        private void lnkStage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MDIMain mdiMain = (MDIMain)MdiParent;
            if (!mdiMain.ActivateTab(MDIMain.NAV_CALNEREN_ASSISTANT))
            {
                if (mdiMain.MaxTabsOpenedReached())
                    return;
                mdiMain.AddNewTab(new AssistantForm(true) { Tag = MDIMain.NAV_CALNEREN_ASSISTANT });
            }
            foreach (Form form in mdiMain.MdiChildren)
            {
                if (MDIMain.NAV_CALNEREN_ASSISTANT.Equals(form.Tag))
                    ((AssistantForm)form).ShowStage((string)((LinkLabel)sender).Tag);
            }
        }

        /// <summary>
        /// The option holds the percentage as text. Below 50 is red, 50 to 84 is amber, and 85 or
        /// more is green, as in the assistant.
        /// </summary>
        private void ShowPercentage(Label label, Gen_SystemOption option)
        {
            int percentage = 0;
            if (option != null)
                Int32.TryParse(option.Value, out percentage);
            label.Text = AssistantForm_lbl_lblPercentage.Replace("$1", percentage.ToString());
            if (percentage < 50)
                label.ForeColor = Color.Red;
            else if (percentage < 85)
                label.ForeColor = Color.FromArgb(255, 192, 0);
            else
                label.ForeColor = Color.ForestGreen;
        }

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
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblPeople = new System.Windows.Forms.LinkLabel();
            this.lblPeople_Percentage = new System.Windows.Forms.Label();
            this.lblJobs = new System.Windows.Forms.LinkLabel();
            this.lblJobs_Percentage = new System.Windows.Forms.Label();
            this.lblCompetences = new System.Windows.Forms.LinkLabel();
            this.lblCompetences_Percentage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(24, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            // 
            // lblPeople
            // 
            this.lblPeople.AutoSize = true;
            this.lblPeople.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeople.Location = new System.Drawing.Point(24, 72);
            this.lblPeople.Name = "lblPeople";
            this.lblPeople.Tag = "tabPeople";
            this.lblPeople.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkStage_LinkClicked);
            this.lblPeople.TabIndex = 1;
            // 
            // lblPeople_Percentage
            // 
            this.lblPeople_Percentage.AutoSize = true;
            this.lblPeople_Percentage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeople_Percentage.Location = new System.Drawing.Point(220, 72);
            this.lblPeople_Percentage.Name = "lblPeople_Percentage";
            this.lblPeople_Percentage.TabIndex = 2;
            // 
            // lblJobs
            // 
            this.lblJobs.AutoSize = true;
            this.lblJobs.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobs.Location = new System.Drawing.Point(24, 104);
            this.lblJobs.Name = "lblJobs";
            this.lblJobs.Tag = "tabJobs";
            this.lblJobs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkStage_LinkClicked);
            this.lblJobs.TabIndex = 3;
            // 
            // lblJobs_Percentage
            // 
            this.lblJobs_Percentage.AutoSize = true;
            this.lblJobs_Percentage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobs_Percentage.Location = new System.Drawing.Point(220, 104);
            this.lblJobs_Percentage.Name = "lblJobs_Percentage";
            this.lblJobs_Percentage.TabIndex = 4;
            // 
            // lblCompetences
            // 
            this.lblCompetences.AutoSize = true;
            this.lblCompetences.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetences.Location = new System.Drawing.Point(24, 136);
            this.lblCompetences.Name = "lblCompetences";
            this.lblCompetences.Tag = "tabCompetences";
            this.lblCompetences.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkStage_LinkClicked);
            this.lblCompetences.TabIndex = 5;
            // 
            // lblCompetences_Percentage
            // 
            this.lblCompetences_Percentage.AutoSize = true;
            this.lblCompetences_Percentage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetences_Percentage.Location = new System.Drawing.Point(220, 136);
            this.lblCompetences_Percentage.Name = "lblCompetences_Percentage";
            this.lblCompetences_Percentage.TabIndex = 6;
            // 
            // NewAssistantForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(645, 428);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblPeople);
            this.Controls.Add(this.lblPeople_Percentage);
            this.Controls.Add(this.lblJobs);
            this.Controls.Add(this.lblJobs_Percentage);
            this.Controls.Add(this.lblCompetences);
            this.Controls.Add(this.lblCompetences_Percentage);
            this.Name = "NewAssistantForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
