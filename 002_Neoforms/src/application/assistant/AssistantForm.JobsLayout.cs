namespace Neo.forms.application.assistant
{
    public partial class AssistantForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The controls the other parts create but do not lay out: the import rows of the people
        /// stage, the jobs stage page and the placing of the competences stage page.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // 
            // lblPeopleStageHeader1
            // 
            this.lblPeopleStageHeader1.AutoSize = true;
            this.lblPeopleStageHeader1.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleStageHeader1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeopleStageHeader1.Location = new System.Drawing.Point(17, 20);
            this.lblPeopleStageHeader1.Name = "lblPeopleStageHeader1";
            this.lblPeopleStageHeader1.Size = new System.Drawing.Size(364, 17);
            this.lblPeopleStageHeader1.TabIndex = 1;
            // 
            // lblPeopleImportHeader
            // 
            this.lblPeopleImportHeader.AutoSize = true;
            this.lblPeopleImportHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleImportHeader.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeopleImportHeader.Location = new System.Drawing.Point(64, 44);
            this.lblPeopleImportHeader.Name = "lblPeopleImportHeader";
            this.lblPeopleImportHeader.Size = new System.Drawing.Size(226, 18);
            this.lblPeopleImportHeader.TabIndex = 2;
            // 
            // lblPeople1_1Option1
            // 
            this.lblPeople1_1Option1.BackColor = System.Drawing.Color.Transparent;
            this.lblPeople1_1Option1.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeople1_1Option1.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblPeople1_1Option1.Location = new System.Drawing.Point(7, 40);
            this.lblPeople1_1Option1.Name = "lblPeople1_1Option1";
            this.lblPeople1_1Option1.Size = new System.Drawing.Size(44, 68);
            this.lblPeople1_1Option1.TabIndex = 3;
            this.lblPeople1_1Option1.Text = "1";
            // 
            // lnkPeopleImport
            // 
            this.lnkPeopleImport.AutoSize = true;
            this.lnkPeopleImport.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeopleImport.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkPeopleImport.Location = new System.Drawing.Point(64, 65);
            this.lnkPeopleImport.Name = "lnkPeopleImport";
            this.lnkPeopleImport.Size = new System.Drawing.Size(90, 16);
            this.lnkPeopleImport.TabIndex = 4;
            this.lnkPeopleImport.TabStop = true;
            this.lnkPeopleImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeopleImport_LinkClicked);
            // 
            // lblPeopleImport1
            // 
            this.lblPeopleImport1.AutoSize = true;
            this.lblPeopleImport1.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleImport1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeopleImport1.Location = new System.Drawing.Point(64, 86);
            this.lblPeopleImport1.Name = "lblPeopleImport1";
            this.lblPeopleImport1.Size = new System.Drawing.Size(360, 16);
            this.lblPeopleImport1.TabIndex = 5;
            // 
            // lnkPeopleQualifications
            // 
            this.lnkPeopleQualifications.AutoSize = true;
            this.lnkPeopleQualifications.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeopleQualifications.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkPeopleQualifications.Location = new System.Drawing.Point(28, 15);
            this.lnkPeopleQualifications.Name = "lnkPeopleQualifications";
            this.lnkPeopleQualifications.Size = new System.Drawing.Size(90, 16);
            this.lnkPeopleQualifications.TabIndex = 6;
            this.lnkPeopleQualifications.TabStop = true;
            this.lnkPeopleQualifications.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeopleQualifications_LinkClicked);
            // 
            // pictureBoxPeopleLanguages
            // 
            this.pictureBoxPeopleLanguages.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPeopleLanguages.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxPeopleLanguages.Location = new System.Drawing.Point(9, 29);
            this.pictureBoxPeopleLanguages.Name = "pictureBoxPeopleLanguages";
            this.pictureBoxPeopleLanguages.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPeopleLanguages.TabIndex = 7;
            this.pictureBoxPeopleLanguages.TabStop = false;
            // 
            // lnkPeopleLanguages
            // 
            this.lnkPeopleLanguages.AutoSize = true;
            this.lnkPeopleLanguages.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeopleLanguages.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkPeopleLanguages.Location = new System.Drawing.Point(28, 29);
            this.lnkPeopleLanguages.Name = "lnkPeopleLanguages";
            this.lnkPeopleLanguages.Size = new System.Drawing.Size(90, 16);
            this.lnkPeopleLanguages.TabIndex = 8;
            this.lnkPeopleLanguages.TabStop = true;
            this.lnkPeopleLanguages.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeopleLanguages_LinkClicked);
            this.lnkPeopleExperience.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeopleExperience_LinkClicked);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.lblJobStageHeader1);
            this.ultraTabPageControl2.Controls.Add(this.lblJob2_1Number);
            this.ultraTabPageControl2.Controls.Add(this.lnkJobCreateDirectly);
            this.ultraTabPageControl2.Controls.Add(this.lblJob2_2Number);
            this.ultraTabPageControl2.Controls.Add(this.expgbJobDescription);
            this.ultraTabPageControl2.Controls.Add(this.lblJobDescription_Percentage);
            this.ultraTabPageControl2.Controls.Add(this.lblJob2_3Number);
            this.ultraTabPageControl2.Controls.Add(this.expgbOrgChart);
            this.ultraTabPageControl2.Controls.Add(this.lblJobOrgChart_Percentage);
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBoxpanelJobRight);
            this.ultraTabPageControl2.AutoScroll = true;
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(1019, 790);
            this.ultraTabPageControl2.TabIndex = 9;
            // 
            // lblJobStageHeader1
            // 
            this.lblJobStageHeader1.AutoSize = true;
            this.lblJobStageHeader1.BackColor = System.Drawing.Color.Transparent;
            this.lblJobStageHeader1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobStageHeader1.Location = new System.Drawing.Point(17, 20);
            this.lblJobStageHeader1.Name = "lblJobStageHeader1";
            this.lblJobStageHeader1.Size = new System.Drawing.Size(364, 17);
            this.lblJobStageHeader1.TabIndex = 10;
            // 
            // lblJob2_1Number
            // 
            this.lblJob2_1Number.BackColor = System.Drawing.Color.Transparent;
            this.lblJob2_1Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJob2_1Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblJob2_1Number.Location = new System.Drawing.Point(7, 40);
            this.lblJob2_1Number.Name = "lblJob2_1Number";
            this.lblJob2_1Number.Size = new System.Drawing.Size(44, 68);
            this.lblJob2_1Number.TabIndex = 11;
            this.lblJob2_1Number.Text = "1";
            // 
            // lnkJobCreateDirectly
            // 
            this.lnkJobCreateDirectly.AutoSize = true;
            this.lnkJobCreateDirectly.BackColor = System.Drawing.Color.Transparent;
            this.lnkJobCreateDirectly.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkJobCreateDirectly.Location = new System.Drawing.Point(67, 50);
            this.lnkJobCreateDirectly.Name = "lnkJobCreateDirectly";
            this.lnkJobCreateDirectly.Size = new System.Drawing.Size(90, 16);
            this.lnkJobCreateDirectly.TabIndex = 12;
            this.lnkJobCreateDirectly.TabStop = true;
            this.lnkJobCreateDirectly.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkJobCreateDirectly_LinkClicked);
            // 
            // lblJob2_2Number
            // 
            this.lblJob2_2Number.BackColor = System.Drawing.Color.Transparent;
            this.lblJob2_2Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJob2_2Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblJob2_2Number.Location = new System.Drawing.Point(7, 110);
            this.lblJob2_2Number.Name = "lblJob2_2Number";
            this.lblJob2_2Number.Size = new System.Drawing.Size(44, 68);
            this.lblJob2_2Number.TabIndex = 13;
            this.lblJob2_2Number.Text = "2";
            // 
            // expgbJobDescription
            // 
            Infragistics.Win.Appearance appearancePart3_1 = new Infragistics.Win.Appearance();
            appearancePart3_1.BackColor = System.Drawing.Color.Transparent;
            this.expgbJobDescription.Appearance = appearancePart3_1;
            this.expgbJobDescription.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.expgbJobDescription.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.expgbJobDescription.Expanded = false;
            this.expgbJobDescription.ExpandedSize = new System.Drawing.Size(636, 69);
            Infragistics.Win.Appearance appearancePart3_2 = new Infragistics.Win.Appearance();
            appearancePart3_2.FontData.BoldAsString = "True";
            appearancePart3_2.FontData.Name = "Tahoma";
            appearancePart3_2.FontData.SizeInPoints = 11F;
            appearancePart3_2.ForeColor = System.Drawing.Color.Black;
            this.expgbJobDescription.HeaderAppearance = appearancePart3_2;
            this.expgbJobDescription.Location = new System.Drawing.Point(57, 129);
            this.expgbJobDescription.Name = "expgbJobDescription";
            this.expgbJobDescription.Size = new System.Drawing.Size(636, 22);
            this.expgbJobDescription.TabIndex = 14;
            this.expgbJobDescription.ExpandedStateChanged += new System.EventHandler(this.expgbJobDescription_ExpandedStateChanged);
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.pictureBoxJobMission);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lnkJobMission);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobMission_Yellow1);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobMission_Yellow2);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobMission_Red);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobMission_Green);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.pictureBoxJobResponsability);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lnkJobResponsability);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobResponsability_Yellow1);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobResponsability_Yellow2);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobResponsability_Red);
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.lblJobResponsability_Green);
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(1, 19);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(634, 48);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 15;
            // 
            // pictureBoxJobMission
            // 
            this.pictureBoxJobMission.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxJobMission.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxJobMission.Location = new System.Drawing.Point(9, 3);
            this.pictureBoxJobMission.Name = "pictureBoxJobMission";
            this.pictureBoxJobMission.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxJobMission.TabIndex = 16;
            this.pictureBoxJobMission.TabStop = false;
            // 
            // lnkJobMission
            // 
            this.lnkJobMission.AutoSize = true;
            this.lnkJobMission.BackColor = System.Drawing.Color.Transparent;
            this.lnkJobMission.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkJobMission.Location = new System.Drawing.Point(28, 3);
            this.lnkJobMission.Name = "lnkJobMission";
            this.lnkJobMission.Size = new System.Drawing.Size(90, 16);
            this.lnkJobMission.TabIndex = 17;
            this.lnkJobMission.TabStop = true;
            this.lnkJobMission.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkJobMission_LinkClicked);
            // 
            // lblJobMission_Yellow1
            // 
            this.lblJobMission_Yellow1.AutoSize = true;
            this.lblJobMission_Yellow1.BackColor = System.Drawing.Color.Transparent;
            this.lblJobMission_Yellow1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobMission_Yellow1.Location = new System.Drawing.Point(112, 3);
            this.lblJobMission_Yellow1.Name = "lblJobMission_Yellow1";
            this.lblJobMission_Yellow1.Size = new System.Drawing.Size(71, 16);
            this.lblJobMission_Yellow1.TabIndex = 18;
            // 
            // lblJobMission_Yellow2
            // 
            this.lblJobMission_Yellow2.AutoSize = true;
            this.lblJobMission_Yellow2.BackColor = System.Drawing.Color.Transparent;
            this.lblJobMission_Yellow2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobMission_Yellow2.Location = new System.Drawing.Point(180, 3);
            this.lblJobMission_Yellow2.Name = "lblJobMission_Yellow2";
            this.lblJobMission_Yellow2.Size = new System.Drawing.Size(100, 16);
            this.lblJobMission_Yellow2.TabIndex = 19;
            // 
            // lblJobMission_Red
            // 
            this.lblJobMission_Red.AutoSize = true;
            this.lblJobMission_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblJobMission_Red.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobMission_Red.Location = new System.Drawing.Point(28, 3);
            this.lblJobMission_Red.Name = "lblJobMission_Red";
            this.lblJobMission_Red.Size = new System.Drawing.Size(338, 16);
            this.lblJobMission_Red.TabIndex = 20;
            this.lblJobMission_Red.Visible = false;
            // 
            // lblJobMission_Green
            // 
            this.lblJobMission_Green.AutoSize = true;
            this.lblJobMission_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblJobMission_Green.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobMission_Green.Location = new System.Drawing.Point(28, 3);
            this.lblJobMission_Green.Name = "lblJobMission_Green";
            this.lblJobMission_Green.Size = new System.Drawing.Size(338, 16);
            this.lblJobMission_Green.TabIndex = 21;
            this.lblJobMission_Green.Visible = false;
            // 
            // pictureBoxJobResponsability
            // 
            this.pictureBoxJobResponsability.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxJobResponsability.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxJobResponsability.Location = new System.Drawing.Point(9, 25);
            this.pictureBoxJobResponsability.Name = "pictureBoxJobResponsability";
            this.pictureBoxJobResponsability.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxJobResponsability.TabIndex = 22;
            this.pictureBoxJobResponsability.TabStop = false;
            // 
            // lnkJobResponsability
            // 
            this.lnkJobResponsability.AutoSize = true;
            this.lnkJobResponsability.BackColor = System.Drawing.Color.Transparent;
            this.lnkJobResponsability.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkJobResponsability.Location = new System.Drawing.Point(28, 25);
            this.lnkJobResponsability.Name = "lnkJobResponsability";
            this.lnkJobResponsability.Size = new System.Drawing.Size(90, 16);
            this.lnkJobResponsability.TabIndex = 23;
            this.lnkJobResponsability.TabStop = true;
            this.lnkJobResponsability.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkJobResponsability_LinkClicked);
            // 
            // lblJobResponsability_Yellow1
            // 
            this.lblJobResponsability_Yellow1.AutoSize = true;
            this.lblJobResponsability_Yellow1.BackColor = System.Drawing.Color.Transparent;
            this.lblJobResponsability_Yellow1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobResponsability_Yellow1.Location = new System.Drawing.Point(112, 25);
            this.lblJobResponsability_Yellow1.Name = "lblJobResponsability_Yellow1";
            this.lblJobResponsability_Yellow1.Size = new System.Drawing.Size(71, 16);
            this.lblJobResponsability_Yellow1.TabIndex = 24;
            // 
            // lblJobResponsability_Yellow2
            // 
            this.lblJobResponsability_Yellow2.AutoSize = true;
            this.lblJobResponsability_Yellow2.BackColor = System.Drawing.Color.Transparent;
            this.lblJobResponsability_Yellow2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobResponsability_Yellow2.Location = new System.Drawing.Point(180, 25);
            this.lblJobResponsability_Yellow2.Name = "lblJobResponsability_Yellow2";
            this.lblJobResponsability_Yellow2.Size = new System.Drawing.Size(100, 16);
            this.lblJobResponsability_Yellow2.TabIndex = 25;
            // 
            // lblJobResponsability_Red
            // 
            this.lblJobResponsability_Red.AutoSize = true;
            this.lblJobResponsability_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblJobResponsability_Red.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobResponsability_Red.Location = new System.Drawing.Point(28, 25);
            this.lblJobResponsability_Red.Name = "lblJobResponsability_Red";
            this.lblJobResponsability_Red.Size = new System.Drawing.Size(338, 16);
            this.lblJobResponsability_Red.TabIndex = 26;
            this.lblJobResponsability_Red.Visible = false;
            // 
            // lblJobResponsability_Green
            // 
            this.lblJobResponsability_Green.AutoSize = true;
            this.lblJobResponsability_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblJobResponsability_Green.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobResponsability_Green.Location = new System.Drawing.Point(28, 25);
            this.lblJobResponsability_Green.Name = "lblJobResponsability_Green";
            this.lblJobResponsability_Green.Size = new System.Drawing.Size(338, 16);
            this.lblJobResponsability_Green.TabIndex = 27;
            this.lblJobResponsability_Green.Visible = false;
            // 
            // lblJobDescription_Percentage
            // 
            this.lblJobDescription_Percentage.AutoSize = true;
            this.lblJobDescription_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblJobDescription_Percentage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobDescription_Percentage.Location = new System.Drawing.Point(700, 131);
            this.lblJobDescription_Percentage.Name = "lblJobDescription_Percentage";
            this.lblJobDescription_Percentage.Size = new System.Drawing.Size(80, 16);
            this.lblJobDescription_Percentage.TabIndex = 28;
            // 
            // lblJob2_3Number
            // 
            this.lblJob2_3Number.BackColor = System.Drawing.Color.Transparent;
            this.lblJob2_3Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJob2_3Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblJob2_3Number.Location = new System.Drawing.Point(7, 190);
            this.lblJob2_3Number.Name = "lblJob2_3Number";
            this.lblJob2_3Number.Size = new System.Drawing.Size(44, 68);
            this.lblJob2_3Number.TabIndex = 29;
            this.lblJob2_3Number.Text = "3";
            // 
            // expgbOrgChart
            // 
            Infragistics.Win.Appearance appearancePart3_3 = new Infragistics.Win.Appearance();
            appearancePart3_3.BackColor = System.Drawing.Color.Transparent;
            this.expgbOrgChart.Appearance = appearancePart3_3;
            this.expgbOrgChart.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.expgbOrgChart.Controls.Add(this.ultraExpandableGroupBoxPanel6);
            this.expgbOrgChart.Expanded = false;
            this.expgbOrgChart.ExpandedSize = new System.Drawing.Size(636, 69);
            Infragistics.Win.Appearance appearancePart3_4 = new Infragistics.Win.Appearance();
            appearancePart3_4.FontData.BoldAsString = "True";
            appearancePart3_4.FontData.Name = "Tahoma";
            appearancePart3_4.FontData.SizeInPoints = 11F;
            appearancePart3_4.ForeColor = System.Drawing.Color.Black;
            this.expgbOrgChart.HeaderAppearance = appearancePart3_4;
            this.expgbOrgChart.Location = new System.Drawing.Point(57, 209);
            this.expgbOrgChart.Name = "expgbOrgChart";
            this.expgbOrgChart.Size = new System.Drawing.Size(636, 22);
            this.expgbOrgChart.TabIndex = 30;
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.pictureBoxJobOrgChart);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.lnkJobOrgChart);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.lblJobOrgChart_Yellow1);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.lblJobOrgChart_Yellow2);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.lblJobOrgChart_Red);
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.lblJobOrgChart_Green);
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(1, 19);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(634, 48);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 31;
            // 
            // pictureBoxJobOrgChart
            // 
            this.pictureBoxJobOrgChart.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxJobOrgChart.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxJobOrgChart.Location = new System.Drawing.Point(9, 3);
            this.pictureBoxJobOrgChart.Name = "pictureBoxJobOrgChart";
            this.pictureBoxJobOrgChart.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxJobOrgChart.TabIndex = 32;
            this.pictureBoxJobOrgChart.TabStop = false;
            // 
            // lnkJobOrgChart
            // 
            this.lnkJobOrgChart.AutoSize = true;
            this.lnkJobOrgChart.BackColor = System.Drawing.Color.Transparent;
            this.lnkJobOrgChart.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkJobOrgChart.Location = new System.Drawing.Point(28, 3);
            this.lnkJobOrgChart.Name = "lnkJobOrgChart";
            this.lnkJobOrgChart.Size = new System.Drawing.Size(90, 16);
            this.lnkJobOrgChart.TabIndex = 33;
            this.lnkJobOrgChart.TabStop = true;
            this.lnkJobOrgChart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkJobOrgChart_LinkClicked);
            // 
            // lblJobOrgChart_Yellow1
            // 
            this.lblJobOrgChart_Yellow1.AutoSize = true;
            this.lblJobOrgChart_Yellow1.BackColor = System.Drawing.Color.Transparent;
            this.lblJobOrgChart_Yellow1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobOrgChart_Yellow1.Location = new System.Drawing.Point(112, 3);
            this.lblJobOrgChart_Yellow1.Name = "lblJobOrgChart_Yellow1";
            this.lblJobOrgChart_Yellow1.Size = new System.Drawing.Size(71, 16);
            this.lblJobOrgChart_Yellow1.TabIndex = 34;
            // 
            // lblJobOrgChart_Yellow2
            // 
            this.lblJobOrgChart_Yellow2.AutoSize = true;
            this.lblJobOrgChart_Yellow2.BackColor = System.Drawing.Color.Transparent;
            this.lblJobOrgChart_Yellow2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobOrgChart_Yellow2.Location = new System.Drawing.Point(180, 3);
            this.lblJobOrgChart_Yellow2.Name = "lblJobOrgChart_Yellow2";
            this.lblJobOrgChart_Yellow2.Size = new System.Drawing.Size(100, 16);
            this.lblJobOrgChart_Yellow2.TabIndex = 35;
            // 
            // lblJobOrgChart_Red
            // 
            this.lblJobOrgChart_Red.AutoSize = true;
            this.lblJobOrgChart_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblJobOrgChart_Red.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobOrgChart_Red.Location = new System.Drawing.Point(28, 3);
            this.lblJobOrgChart_Red.Name = "lblJobOrgChart_Red";
            this.lblJobOrgChart_Red.Size = new System.Drawing.Size(338, 16);
            this.lblJobOrgChart_Red.TabIndex = 36;
            this.lblJobOrgChart_Red.Visible = false;
            // 
            // lblJobOrgChart_Green
            // 
            this.lblJobOrgChart_Green.AutoSize = true;
            this.lblJobOrgChart_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblJobOrgChart_Green.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobOrgChart_Green.Location = new System.Drawing.Point(28, 3);
            this.lblJobOrgChart_Green.Name = "lblJobOrgChart_Green";
            this.lblJobOrgChart_Green.Size = new System.Drawing.Size(338, 16);
            this.lblJobOrgChart_Green.TabIndex = 37;
            this.lblJobOrgChart_Green.Visible = false;
            // 
            // lblJobOrgChart_Percentage
            // 
            this.lblJobOrgChart_Percentage.AutoSize = true;
            this.lblJobOrgChart_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblJobOrgChart_Percentage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobOrgChart_Percentage.Location = new System.Drawing.Point(700, 211);
            this.lblJobOrgChart_Percentage.Name = "lblJobOrgChart_Percentage";
            this.lblJobOrgChart_Percentage.Size = new System.Drawing.Size(80, 16);
            this.lblJobOrgChart_Percentage.TabIndex = 38;
            // 
            // ultraGroupBoxpanelJobRight
            // 
            Infragistics.Win.Appearance appearancePart3_5 = new Infragistics.Win.Appearance();
            appearancePart3_5.BackColor = System.Drawing.Color.White;
            appearancePart3_5.BackColor2 = System.Drawing.Color.AliceBlue;
            appearancePart3_5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBoxpanelJobRight.Appearance = appearancePart3_5;
            this.ultraGroupBoxpanelJobRight.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxpanelJobRight.Controls.Add(this.ultraGroupBoxJobStatus);
            this.ultraGroupBoxpanelJobRight.Controls.Add(this.ultraGroupBoxJobHelp);
            this.ultraGroupBoxpanelJobRight.Controls.Add(this.ultraGroupBoxJobInfo);
            this.ultraGroupBoxpanelJobRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraGroupBoxpanelJobRight.Location = new System.Drawing.Point(738, 0);
            this.ultraGroupBoxpanelJobRight.Name = "ultraGroupBoxpanelJobRight";
            this.ultraGroupBoxpanelJobRight.Size = new System.Drawing.Size(281, 790);
            this.ultraGroupBoxpanelJobRight.TabIndex = 39;
            // 
            // ultraGroupBoxJobStatus
            // 
            Infragistics.Win.Appearance appearancePart3_6 = new Infragistics.Win.Appearance();
            appearancePart3_6.BackColor = System.Drawing.Color.White;
            appearancePart3_6.BackColor2 = System.Drawing.Color.AliceBlue;
            appearancePart3_6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearancePart3_6.BorderColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxJobStatus.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ultraGroupBoxJobStatus.ContentAreaAppearance = appearancePart3_6;
            this.ultraGroupBoxJobStatus.Controls.Add(this.pictureBox9);
            this.ultraGroupBoxJobStatus.Controls.Add(this.lblJobStatusTitle);
            this.ultraGroupBoxJobStatus.Controls.Add(this.lblJobStatusActive);
            this.ultraGroupBoxJobStatus.Controls.Add(this.lblJobStatusHistoric);
            this.ultraGroupBoxJobStatus.Location = new System.Drawing.Point(4, 22);
            this.ultraGroupBoxJobStatus.Name = "ultraGroupBoxJobStatus";
            this.ultraGroupBoxJobStatus.Size = new System.Drawing.Size(248, 128);
            this.ultraGroupBoxJobStatus.TabIndex = 40;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox9.Image = global::Neo.Properties.Resources._16_INFORMATION;
            this.pictureBox9.Location = new System.Drawing.Point(9, 13);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(16, 16);
            this.pictureBox9.TabIndex = 41;
            this.pictureBox9.TabStop = false;
            // 
            // lblJobStatusTitle
            // 
            this.lblJobStatusTitle.AutoSize = true;
            this.lblJobStatusTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblJobStatusTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobStatusTitle.Location = new System.Drawing.Point(31, 13);
            this.lblJobStatusTitle.Name = "lblJobStatusTitle";
            this.lblJobStatusTitle.Size = new System.Drawing.Size(144, 17);
            this.lblJobStatusTitle.TabIndex = 42;
            // 
            // lblJobStatusActive
            // 
            this.lblJobStatusActive.AutoSize = true;
            this.lblJobStatusActive.BackColor = System.Drawing.Color.Transparent;
            this.lblJobStatusActive.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobStatusActive.ForeColor = System.Drawing.Color.DimGray;
            this.lblJobStatusActive.Location = new System.Drawing.Point(6, 35);
            this.lblJobStatusActive.Name = "lblJobStatusActive";
            this.lblJobStatusActive.Size = new System.Drawing.Size(213, 17);
            this.lblJobStatusActive.TabIndex = 43;
            // 
            // lblJobStatusHistoric
            // 
            this.lblJobStatusHistoric.AutoSize = true;
            this.lblJobStatusHistoric.BackColor = System.Drawing.Color.Transparent;
            this.lblJobStatusHistoric.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobStatusHistoric.ForeColor = System.Drawing.Color.DimGray;
            this.lblJobStatusHistoric.Location = new System.Drawing.Point(6, 53);
            this.lblJobStatusHistoric.Name = "lblJobStatusHistoric";
            this.lblJobStatusHistoric.Size = new System.Drawing.Size(213, 17);
            this.lblJobStatusHistoric.TabIndex = 44;
            // 
            // ultraGroupBoxJobHelp
            // 
            Infragistics.Win.Appearance appearancePart3_7 = new Infragistics.Win.Appearance();
            appearancePart3_7.BackColor = System.Drawing.Color.White;
            appearancePart3_7.BackColor2 = System.Drawing.Color.AliceBlue;
            appearancePart3_7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearancePart3_7.BorderColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxJobHelp.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ultraGroupBoxJobHelp.ContentAreaAppearance = appearancePart3_7;
            this.ultraGroupBoxJobHelp.Controls.Add(this.pictureBox10);
            this.ultraGroupBoxJobHelp.Controls.Add(this.lblJobHelpTitle);
            this.ultraGroupBoxJobHelp.Controls.Add(this.lblJobHelp1);
            this.ultraGroupBoxJobHelp.Location = new System.Drawing.Point(11, 134);
            this.ultraGroupBoxJobHelp.Name = "ultraGroupBoxJobHelp";
            this.ultraGroupBoxJobHelp.Size = new System.Drawing.Size(240, 170);
            this.ultraGroupBoxJobHelp.TabIndex = 45;
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox10.Image = global::Neo.Properties.Resources._16_LIGHTBULB;
            this.pictureBox10.Location = new System.Drawing.Point(9, 13);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(16, 16);
            this.pictureBox10.TabIndex = 46;
            this.pictureBox10.TabStop = false;
            // 
            // lblJobHelpTitle
            // 
            this.lblJobHelpTitle.AutoSize = true;
            this.lblJobHelpTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblJobHelpTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobHelpTitle.Location = new System.Drawing.Point(31, 13);
            this.lblJobHelpTitle.Name = "lblJobHelpTitle";
            this.lblJobHelpTitle.Size = new System.Drawing.Size(93, 17);
            this.lblJobHelpTitle.TabIndex = 47;
            // 
            // lblJobHelp1
            // 
            this.lblJobHelp1.BackColor = System.Drawing.Color.Transparent;
            this.lblJobHelp1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobHelp1.Location = new System.Drawing.Point(12, 39);
            this.lblJobHelp1.Name = "lblJobHelp1";
            this.lblJobHelp1.Size = new System.Drawing.Size(220, 120);
            this.lblJobHelp1.TabIndex = 48;
            // 
            // ultraGroupBoxJobInfo
            // 
            Infragistics.Win.Appearance appearancePart3_8 = new Infragistics.Win.Appearance();
            appearancePart3_8.BackColor = System.Drawing.Color.White;
            appearancePart3_8.BackColor2 = System.Drawing.Color.Gold;
            appearancePart3_8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearancePart3_8.BorderColor = System.Drawing.Color.Gold;
            this.ultraGroupBoxJobInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ultraGroupBoxJobInfo.ContentAreaAppearance = appearancePart3_8;
            this.ultraGroupBoxJobInfo.Controls.Add(this.lblJobInfoTitle);
            this.ultraGroupBoxJobInfo.Controls.Add(this.lblJobInfo1);
            this.ultraGroupBoxJobInfo.Location = new System.Drawing.Point(12, 320);
            this.ultraGroupBoxJobInfo.Name = "ultraGroupBoxJobInfo";
            this.ultraGroupBoxJobInfo.Size = new System.Drawing.Size(240, 104);
            this.ultraGroupBoxJobInfo.TabIndex = 49;
            this.ultraGroupBoxJobInfo.Visible = false;
            // 
            // lblJobInfoTitle
            // 
            this.lblJobInfoTitle.AutoSize = true;
            this.lblJobInfoTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblJobInfoTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobInfoTitle.Location = new System.Drawing.Point(7, 14);
            this.lblJobInfoTitle.Name = "lblJobInfoTitle";
            this.lblJobInfoTitle.Size = new System.Drawing.Size(93, 17);
            this.lblJobInfoTitle.TabIndex = 50;
            // 
            // lblJobInfo1
            // 
            this.lblJobInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblJobInfo1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobInfo1.Location = new System.Drawing.Point(12, 39);
            this.lblJobInfo1.Name = "lblJobInfo1";
            this.lblJobInfo1.Size = new System.Drawing.Size(220, 60);
            this.lblJobInfo1.TabIndex = 51;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.lblCompetenceStageHeader1);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetence3_1Number);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetencesDictionaryTitle);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetencesDictionary1);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetencesDictionaryNUM1);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetencesDictionary2);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetencesDictionary3);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetencesDictionaryNUM2);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetencesDictionary4);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetence3_2Number);
            this.ultraTabPageControl3.Controls.Add(this.expgbCompetenceJobProfile);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetenceJob_Percentage);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetence3_3Number);
            this.ultraTabPageControl3.Controls.Add(this.expgbCompetenceEmployeeProfile);
            this.ultraTabPageControl3.Controls.Add(this.lblCompetenceEmployee_Percentage);
            this.ultraTabPageControl3.Controls.Add(this.ultraGroupBoxpanelCompetenceRight);
            this.ultraTabPageControl3.AutoScroll = true;
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(1019, 790);
            this.ultraTabPageControl3.TabIndex = 52;
            // 
            // lblCompetenceJob_Percentage
            // 
            this.lblCompetenceJob_Percentage.AutoSize = true;
            this.lblCompetenceJob_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceJob_Percentage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceJob_Percentage.Location = new System.Drawing.Point(700, 148);
            this.lblCompetenceJob_Percentage.Name = "lblCompetenceJob_Percentage";
            this.lblCompetenceJob_Percentage.Size = new System.Drawing.Size(80, 16);
            this.lblCompetenceJob_Percentage.TabIndex = 53;
            // 
            // lblCompetence3_3Number
            // 
            this.lblCompetence3_3Number.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetence3_3Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetence3_3Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblCompetence3_3Number.Location = new System.Drawing.Point(7, 230);
            this.lblCompetence3_3Number.Name = "lblCompetence3_3Number";
            this.lblCompetence3_3Number.Size = new System.Drawing.Size(44, 68);
            this.lblCompetence3_3Number.TabIndex = 54;
            this.lblCompetence3_3Number.Text = "3";
            // 
            // lblCompetenceEmployee_Percentage
            // 
            this.lblCompetenceEmployee_Percentage.AutoSize = true;
            this.lblCompetenceEmployee_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceEmployee_Percentage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceEmployee_Percentage.Location = new System.Drawing.Point(700, 252);
            this.lblCompetenceEmployee_Percentage.Name = "lblCompetenceEmployee_Percentage";
            this.lblCompetenceEmployee_Percentage.Size = new System.Drawing.Size(80, 16);
            this.lblCompetenceEmployee_Percentage.TabIndex = 55;
            // 
            // ultraGroupBoxpanelCompetenceRight
            // 
            Infragistics.Win.Appearance appearancePart3_9 = new Infragistics.Win.Appearance();
            appearancePart3_9.BackColor = System.Drawing.Color.White;
            appearancePart3_9.BackColor2 = System.Drawing.Color.AliceBlue;
            appearancePart3_9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBoxpanelCompetenceRight.Appearance = appearancePart3_9;
            this.ultraGroupBoxpanelCompetenceRight.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxpanelCompetenceRight.Controls.Add(this.ultraGroupBoxCompetenceStatus);
            this.ultraGroupBoxpanelCompetenceRight.Controls.Add(this.ultraGroupBoxCompetenceHelp);
            this.ultraGroupBoxpanelCompetenceRight.Controls.Add(this.ultraGroupBoxCompetenceInfo);
            this.ultraGroupBoxpanelCompetenceRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraGroupBoxpanelCompetenceRight.Location = new System.Drawing.Point(738, 0);
            this.ultraGroupBoxpanelCompetenceRight.Name = "ultraGroupBoxpanelCompetenceRight";
            this.ultraGroupBoxpanelCompetenceRight.Size = new System.Drawing.Size(281, 790);
            this.ultraGroupBoxpanelCompetenceRight.TabIndex = 56;
            // 
            // ultraGroupBoxCompetenceStatus
            // 
            Infragistics.Win.Appearance appearancePart3_10 = new Infragistics.Win.Appearance();
            appearancePart3_10.BackColor = System.Drawing.Color.White;
            appearancePart3_10.BackColor2 = System.Drawing.Color.AliceBlue;
            appearancePart3_10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearancePart3_10.BorderColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxCompetenceStatus.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ultraGroupBoxCompetenceStatus.ContentAreaAppearance = appearancePart3_10;
            this.ultraGroupBoxCompetenceStatus.Controls.Add(this.pictureBox11);
            this.ultraGroupBoxCompetenceStatus.Controls.Add(this.lblCompetenceStatusTitle);
            this.ultraGroupBoxCompetenceStatus.Controls.Add(this.lblCompetenceStatusActive);
            this.ultraGroupBoxCompetenceStatus.Controls.Add(this.lblCompetenceStatusHistoric);
            this.ultraGroupBoxCompetenceStatus.Location = new System.Drawing.Point(4, 22);
            this.ultraGroupBoxCompetenceStatus.Name = "ultraGroupBoxCompetenceStatus";
            this.ultraGroupBoxCompetenceStatus.Size = new System.Drawing.Size(248, 128);
            this.ultraGroupBoxCompetenceStatus.TabIndex = 57;
            // 
            // pictureBox11
            // 
            this.pictureBox11.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox11.Image = global::Neo.Properties.Resources._16_INFORMATION;
            this.pictureBox11.Location = new System.Drawing.Point(9, 13);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(16, 16);
            this.pictureBox11.TabIndex = 58;
            this.pictureBox11.TabStop = false;
            // 
            // lblCompetenceStatusTitle
            // 
            this.lblCompetenceStatusTitle.AutoSize = true;
            this.lblCompetenceStatusTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceStatusTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceStatusTitle.Location = new System.Drawing.Point(31, 13);
            this.lblCompetenceStatusTitle.Name = "lblCompetenceStatusTitle";
            this.lblCompetenceStatusTitle.Size = new System.Drawing.Size(144, 17);
            this.lblCompetenceStatusTitle.TabIndex = 59;
            // 
            // lblCompetenceStatusActive
            // 
            this.lblCompetenceStatusActive.AutoSize = true;
            this.lblCompetenceStatusActive.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceStatusActive.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceStatusActive.ForeColor = System.Drawing.Color.DimGray;
            this.lblCompetenceStatusActive.Location = new System.Drawing.Point(6, 35);
            this.lblCompetenceStatusActive.Name = "lblCompetenceStatusActive";
            this.lblCompetenceStatusActive.Size = new System.Drawing.Size(213, 17);
            this.lblCompetenceStatusActive.TabIndex = 60;
            // 
            // lblCompetenceStatusHistoric
            // 
            this.lblCompetenceStatusHistoric.AutoSize = true;
            this.lblCompetenceStatusHistoric.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceStatusHistoric.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceStatusHistoric.ForeColor = System.Drawing.Color.DimGray;
            this.lblCompetenceStatusHistoric.Location = new System.Drawing.Point(6, 53);
            this.lblCompetenceStatusHistoric.Name = "lblCompetenceStatusHistoric";
            this.lblCompetenceStatusHistoric.Size = new System.Drawing.Size(213, 17);
            this.lblCompetenceStatusHistoric.TabIndex = 61;
            // 
            // ultraGroupBoxCompetenceHelp
            // 
            Infragistics.Win.Appearance appearancePart3_11 = new Infragistics.Win.Appearance();
            appearancePart3_11.BackColor = System.Drawing.Color.White;
            appearancePart3_11.BackColor2 = System.Drawing.Color.AliceBlue;
            appearancePart3_11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearancePart3_11.BorderColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxCompetenceHelp.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ultraGroupBoxCompetenceHelp.ContentAreaAppearance = appearancePart3_11;
            this.ultraGroupBoxCompetenceHelp.Controls.Add(this.pictureBox12);
            this.ultraGroupBoxCompetenceHelp.Controls.Add(this.lblCompetenceHelpTitle);
            this.ultraGroupBoxCompetenceHelp.Controls.Add(this.lblCompetenceHelp1);
            this.ultraGroupBoxCompetenceHelp.Location = new System.Drawing.Point(11, 134);
            this.ultraGroupBoxCompetenceHelp.Name = "ultraGroupBoxCompetenceHelp";
            this.ultraGroupBoxCompetenceHelp.Size = new System.Drawing.Size(240, 170);
            this.ultraGroupBoxCompetenceHelp.TabIndex = 62;
            // 
            // pictureBox12
            // 
            this.pictureBox12.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox12.Image = global::Neo.Properties.Resources._16_LIGHTBULB;
            this.pictureBox12.Location = new System.Drawing.Point(9, 13);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(16, 16);
            this.pictureBox12.TabIndex = 63;
            this.pictureBox12.TabStop = false;
            // 
            // lblCompetenceHelpTitle
            // 
            this.lblCompetenceHelpTitle.AutoSize = true;
            this.lblCompetenceHelpTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceHelpTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceHelpTitle.Location = new System.Drawing.Point(31, 13);
            this.lblCompetenceHelpTitle.Name = "lblCompetenceHelpTitle";
            this.lblCompetenceHelpTitle.Size = new System.Drawing.Size(93, 17);
            this.lblCompetenceHelpTitle.TabIndex = 64;
            // 
            // lblCompetenceHelp1
            // 
            this.lblCompetenceHelp1.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceHelp1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceHelp1.Location = new System.Drawing.Point(12, 39);
            this.lblCompetenceHelp1.Name = "lblCompetenceHelp1";
            this.lblCompetenceHelp1.Size = new System.Drawing.Size(220, 120);
            this.lblCompetenceHelp1.TabIndex = 65;
            // 
            // ultraGroupBoxCompetenceInfo
            // 
            Infragistics.Win.Appearance appearancePart3_12 = new Infragistics.Win.Appearance();
            appearancePart3_12.BackColor = System.Drawing.Color.White;
            appearancePart3_12.BackColor2 = System.Drawing.Color.Gold;
            appearancePart3_12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearancePart3_12.BorderColor = System.Drawing.Color.Gold;
            this.ultraGroupBoxCompetenceInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.ultraGroupBoxCompetenceInfo.ContentAreaAppearance = appearancePart3_12;
            this.ultraGroupBoxCompetenceInfo.Controls.Add(this.lblCompetenceInfoTitle);
            this.ultraGroupBoxCompetenceInfo.Controls.Add(this.lblCompetenceInfo1);
            this.ultraGroupBoxCompetenceInfo.Location = new System.Drawing.Point(12, 320);
            this.ultraGroupBoxCompetenceInfo.Name = "ultraGroupBoxCompetenceInfo";
            this.ultraGroupBoxCompetenceInfo.Size = new System.Drawing.Size(240, 104);
            this.ultraGroupBoxCompetenceInfo.TabIndex = 66;
            this.ultraGroupBoxCompetenceInfo.Visible = false;
            // 
            // lblCompetenceInfoTitle
            // 
            this.lblCompetenceInfoTitle.AutoSize = true;
            this.lblCompetenceInfoTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceInfoTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceInfoTitle.Location = new System.Drawing.Point(7, 14);
            this.lblCompetenceInfoTitle.Name = "lblCompetenceInfoTitle";
            this.lblCompetenceInfoTitle.Size = new System.Drawing.Size(93, 17);
            this.lblCompetenceInfoTitle.TabIndex = 67;
            // 
            // lblCompetenceInfo1
            // 
            this.lblCompetenceInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceInfo1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceInfo1.Location = new System.Drawing.Point(12, 39);
            this.lblCompetenceInfo1.Name = "lblCompetenceInfo1";
            this.lblCompetenceInfo1.Size = new System.Drawing.Size(220, 60);
            this.lblCompetenceInfo1.TabIndex = 68;
        }
    }
}
