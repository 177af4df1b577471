/*
 * Configures the competence, training and collaborator tab controls: their text, fonts, positions,
 * nesting and click handlers.
 */
namespace Neo.forms.application.assistant
{
    public partial class AssistantForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates none of the controls it sets, so they must already exist before this runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint ultraGridBagLayoutConstraint26 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssistantForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblCompetence3_3Number.Name = "lblCompetence3_3Number";
            this.lblCompetence3_3Number.Size = new System.Drawing.Size(44, 68);
            this.lblCompetence3_3Number.TabIndex = 68;
            this.lblCompetence3_3Number.Text = "3";
            // 
            // lblCompetence3_2Number
            // 
            this.lblCompetence3_2Number.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetence3_2Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetence3_2Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblCompetence3_2Number.Location = new System.Drawing.Point(7, 136);
            this.lblCompetence3_2Number.Name = "lblCompetence3_2Number";
            this.lblCompetence3_2Number.Size = new System.Drawing.Size(44, 68);
            this.lblCompetence3_2Number.TabIndex = 67;
            this.lblCompetence3_2Number.Text = "2";
            // 
            // lblCompetence3_1Number
            // 
            this.lblCompetence3_1Number.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetence3_1Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetence3_1Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblCompetence3_1Number.Location = new System.Drawing.Point(7, 57);
            this.lblCompetence3_1Number.Name = "lblCompetence3_1Number";
            this.lblCompetence3_1Number.Size = new System.Drawing.Size(44, 68);
            this.lblCompetence3_1Number.TabIndex = 66;
            this.lblCompetence3_1Number.Text = "1";
            // 
            // lblCompetencesDictionaryNUM2
            // 
            this.lblCompetencesDictionaryNUM2.AutoSize = true;
            this.lblCompetencesDictionaryNUM2.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetencesDictionaryNUM2.Font = new System.Drawing.Font("Tahoma", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetencesDictionaryNUM2.Location = new System.Drawing.Point(169, 106);
            this.lblCompetencesDictionaryNUM2.Name = "lblCompetencesDictionaryNUM2";
            this.lblCompetencesDictionaryNUM2.Size = new System.Drawing.Size(24, 16);
            this.lblCompetencesDictionaryNUM2.TabIndex = 58;
            this.lblCompetencesDictionaryNUM2.Text = "73";
            // 
            // lblCompetencesDictionaryNUM1
            // 
            this.lblCompetencesDictionaryNUM1.AutoSize = true;
            this.lblCompetencesDictionaryNUM1.Font = new System.Drawing.Font("Tahoma", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetencesDictionaryNUM1.Location = new System.Drawing.Point(145, 87);
            this.lblCompetencesDictionaryNUM1.Name = "lblCompetencesDictionaryNUM1";
            this.lblCompetencesDictionaryNUM1.Size = new System.Drawing.Size(16, 16);
            this.lblCompetencesDictionaryNUM1.TabIndex = 57;
            this.lblCompetencesDictionaryNUM1.Text = "0";
            // 
            // expgbCompetenceEmployeeProfile
            // 
            this.expgbCompetenceEmployeeProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.BackColor = System.Drawing.Color.Transparent;
            this.expgbCompetenceEmployeeProfile.Appearance = appearance9;
            this.expgbCompetenceEmployeeProfile.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.expgbCompetenceEmployeeProfile.Controls.Add(this.ultraExpandableGroupBoxPanel7);
            this.expgbCompetenceEmployeeProfile.Expanded = false;
            this.expgbCompetenceEmployeeProfile.ExpandedSize = new System.Drawing.Size(678, 65);
            appearance14.FontData.BoldAsString = "True";
            appearance14.FontData.Name = "Tahoma";
            appearance14.FontData.SizeInPoints = 11F;
            appearance14.ForeColor = System.Drawing.Color.Black;
            this.expgbCompetenceEmployeeProfile.HeaderAppearance = appearance14;
            this.expgbCompetenceEmployeeProfile.Location = new System.Drawing.Point(57, 250);
            this.expgbCompetenceEmployeeProfile.Name = "expgbCompetenceEmployeeProfile";
            this.expgbCompetenceEmployeeProfile.Size = new System.Drawing.Size(678, 22);
            this.expgbCompetenceEmployeeProfile.TabIndex = 56;
            this.expgbCompetenceEmployeeProfile.Text = "Perfiles de persona";
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.lblCompetenceEmployeeProfile_Yellow1);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.lblCompetenceEmployeeProfile_Yellow2);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.lblCompetenceEmployeeProfile_Red);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.pictureBoxCompetenceEmployeeProfile);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.lblCompetenceEmployeeProfile_Green);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.lnkCompetenceEmployeeProfile);
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.Size = new System.Drawing.Size(676, 42);
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel7.Visible = false;
            // 
            // lblCompetenceEmployeeProfile_Yellow1
            // 
            this.lblCompetenceEmployeeProfile_Yellow1.AutoSize = true;
            this.lblCompetenceEmployeeProfile_Yellow1.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceEmployeeProfile_Yellow1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceEmployeeProfile_Yellow1.Location = new System.Drawing.Point(112, 11);
            this.lblCompetenceEmployeeProfile_Yellow1.Name = "lblCompetenceEmployeeProfile_Yellow1";
            this.lblCompetenceEmployeeProfile_Yellow1.Size = new System.Drawing.Size(71, 16);
            this.lblCompetenceEmployeeProfile_Yellow1.TabIndex = 71;
            this.lblCompetenceEmployeeProfile_Yellow1.Text = "carecen de";
            // 
            // lblCompetenceEmployeeProfile_Yellow2
            // 
            this.lblCompetenceEmployeeProfile_Yellow2.AutoSize = true;
            this.lblCompetenceEmployeeProfile_Yellow2.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceEmployeeProfile_Yellow2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceEmployeeProfile_Yellow2.Location = new System.Drawing.Point(180, 11);
            this.lblCompetenceEmployeeProfile_Yellow2.Name = "lblCompetenceEmployeeProfile_Yellow2";
            this.lblCompetenceEmployeeProfile_Yellow2.Size = new System.Drawing.Size(100, 16);
            this.lblCompetenceEmployeeProfile_Yellow2.TabIndex = 70;
            this.lblCompetenceEmployeeProfile_Yellow2.Text = "conocimientos";
            // 
            // lblCompetenceEmployeeProfile_Red
            // 
            this.lblCompetenceEmployeeProfile_Red.AutoSize = true;
            this.lblCompetenceEmployeeProfile_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceEmployeeProfile_Red.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceEmployeeProfile_Red.Location = new System.Drawing.Point(259, 26);
            this.lblCompetenceEmployeeProfile_Red.Name = "lblCompetenceEmployeeProfile_Red";
            this.lblCompetenceEmployeeProfile_Red.Size = new System.Drawing.Size(338, 16);
            this.lblCompetenceEmployeeProfile_Red.TabIndex = 24;
            this.lblCompetenceEmployeeProfile_Red.Text = "Ninguna persona tiene definido su perfil de conocimientos";
            this.lblCompetenceEmployeeProfile_Red.Visible = false;
            // 
            // pictureBoxCompetenceEmployeeProfile
            // 
            this.pictureBoxCompetenceEmployeeProfile.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxCompetenceEmployeeProfile.Location = new System.Drawing.Point(9, 11);
            this.pictureBoxCompetenceEmployeeProfile.Name = "pictureBoxCompetenceEmployeeProfile";
            this.pictureBoxCompetenceEmployeeProfile.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxCompetenceEmployeeProfile.TabIndex = 16;
            this.pictureBoxCompetenceEmployeeProfile.TabStop = false;
            // 
            // lblCompetenceEmployeeProfile_Green
            // 
            this.lblCompetenceEmployeeProfile_Green.AutoSize = true;
            this.lblCompetenceEmployeeProfile_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceEmployeeProfile_Green.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceEmployeeProfile_Green.Location = new System.Drawing.Point(259, 0);
            this.lblCompetenceEmployeeProfile_Green.Name = "lblCompetenceEmployeeProfile_Green";
            this.lblCompetenceEmployeeProfile_Green.Size = new System.Drawing.Size(360, 16);
            this.lblCompetenceEmployeeProfile_Green.TabIndex = 12;
            this.lblCompetenceEmployeeProfile_Green.Text = "Todas las personas tienen definido su perfil de conocimientos";
            this.lblCompetenceEmployeeProfile_Green.Visible = false;
            // 
            // lnkCompetenceEmployeeProfile
            // 
            this.lnkCompetenceEmployeeProfile.AutoSize = true;
            this.lnkCompetenceEmployeeProfile.BackColor = System.Drawing.Color.Transparent;
            this.lnkCompetenceEmployeeProfile.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCompetenceEmployeeProfile.Location = new System.Drawing.Point(26, 11);
            this.lnkCompetenceEmployeeProfile.Name = "lnkCompetenceEmployeeProfile";
            this.lnkCompetenceEmployeeProfile.Size = new System.Drawing.Size(90, 16);
            this.lnkCompetenceEmployeeProfile.TabIndex = 14;
            this.lnkCompetenceEmployeeProfile.TabStop = true;
            this.lnkCompetenceEmployeeProfile.Text = "140 persona/s";
            this.lnkCompetenceEmployeeProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCompetenceEmployeeProfile_LinkClicked);
            // 
            // expgbCompetenceJobProfile
            // 
            this.expgbCompetenceJobProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance17.BackColor = System.Drawing.Color.Transparent;
            this.expgbCompetenceJobProfile.Appearance = appearance17;
            this.expgbCompetenceJobProfile.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.expgbCompetenceJobProfile.Controls.Add(this.ultraExpandableGroupBoxPanel8);
            this.expgbCompetenceJobProfile.Expanded = false;
            this.expgbCompetenceJobProfile.ExpandedSize = new System.Drawing.Size(678, 65);
            appearance21.FontData.BoldAsString = "True";
            appearance21.FontData.Name = "Tahoma";
            appearance21.FontData.SizeInPoints = 11F;
            appearance21.ForeColor = System.Drawing.Color.Black;
            this.expgbCompetenceJobProfile.HeaderAppearance = appearance21;
            this.expgbCompetenceJobProfile.Location = new System.Drawing.Point(57, 146);
            this.expgbCompetenceJobProfile.Name = "expgbCompetenceJobProfile";
            this.expgbCompetenceJobProfile.Size = new System.Drawing.Size(678, 22);
            this.expgbCompetenceJobProfile.TabIndex = 54;
            this.expgbCompetenceJobProfile.Text = "Perfiles de puesto";
            this.expgbCompetenceJobProfile.ExpandedStateChanged += new System.EventHandler(this.expgbCompetenceJobProfile_ExpandedStateChanged);
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.lblCompetenceJobProfile_Yellow1);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.lblCompetenceJobProfile_Yellow2);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.pictureBoxCompetenceJobProfile);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.lblCompetenceJobProfile_Red);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.lblCompetenceJobProfile_Green);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.lnkCompetenceJobProfile);
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.Size = new System.Drawing.Size(676, 42);
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel8.Visible = false;
            // 
            // lblCompetenceJobProfile_Yellow1
            // 
            this.lblCompetenceJobProfile_Yellow1.AutoSize = true;
            this.lblCompetenceJobProfile_Yellow1.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceJobProfile_Yellow1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceJobProfile_Yellow1.Location = new System.Drawing.Point(105, 11);
            this.lblCompetenceJobProfile_Yellow1.Name = "lblCompetenceJobProfile_Yellow1";
            this.lblCompetenceJobProfile_Yellow1.Size = new System.Drawing.Size(71, 16);
            this.lblCompetenceJobProfile_Yellow1.TabIndex = 69;
            this.lblCompetenceJobProfile_Yellow1.Text = "carecen de";
            // 
            // lblCompetenceJobProfile_Yellow2
            // 
            this.lblCompetenceJobProfile_Yellow2.AutoSize = true;
            this.lblCompetenceJobProfile_Yellow2.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceJobProfile_Yellow2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceJobProfile_Yellow2.Location = new System.Drawing.Point(174, 11);
            this.lblCompetenceJobProfile_Yellow2.Name = "lblCompetenceJobProfile_Yellow2";
            this.lblCompetenceJobProfile_Yellow2.Size = new System.Drawing.Size(100, 16);
            this.lblCompetenceJobProfile_Yellow2.TabIndex = 68;
            this.lblCompetenceJobProfile_Yellow2.Text = "conocimientos";
            // 
            // pictureBoxCompetenceJobProfile
            // 
            this.pictureBoxCompetenceJobProfile.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxCompetenceJobProfile.Location = new System.Drawing.Point(9, 11);
            this.pictureBoxCompetenceJobProfile.Name = "pictureBoxCompetenceJobProfile";
            this.pictureBoxCompetenceJobProfile.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxCompetenceJobProfile.TabIndex = 24;
            this.pictureBoxCompetenceJobProfile.TabStop = false;
            // 
            // lblCompetenceJobProfile_Red
            // 
            this.lblCompetenceJobProfile_Red.AutoSize = true;
            this.lblCompetenceJobProfile_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceJobProfile_Red.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceJobProfile_Red.Location = new System.Drawing.Point(347, -2);
            this.lblCompetenceJobProfile_Red.Name = "lblCompetenceJobProfile_Red";
            this.lblCompetenceJobProfile_Red.Size = new System.Drawing.Size(323, 16);
            this.lblCompetenceJobProfile_Red.TabIndex = 23;
            this.lblCompetenceJobProfile_Red.Text = "Ningún puesto tiene definido su perfil de conocimientos";
            this.lblCompetenceJobProfile_Red.Visible = false;
            // 
            // lblCompetenceJobProfile_Green
            // 
            this.lblCompetenceJobProfile_Green.AutoSize = true;
            this.lblCompetenceJobProfile_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetenceJobProfile_Green.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceJobProfile_Green.Location = new System.Drawing.Point(254, 22);
            this.lblCompetenceJobProfile_Green.Name = "lblCompetenceJobProfile_Green";
            this.lblCompetenceJobProfile_Green.Size = new System.Drawing.Size(401, 16);
            this.lblCompetenceJobProfile_Green.TabIndex = 12;
            this.lblCompetenceJobProfile_Green.Text = "Todos los puestos activos tienen definidos su perfil de conocimientos";
            this.lblCompetenceJobProfile_Green.Visible = false;
            // 
            // lnkCompetenceJobProfile
            // 
            this.lnkCompetenceJobProfile.AutoSize = true;
            this.lnkCompetenceJobProfile.BackColor = System.Drawing.Color.Transparent;
            this.lnkCompetenceJobProfile.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCompetenceJobProfile.Location = new System.Drawing.Point(26, 11);
            this.lnkCompetenceJobProfile.Name = "lnkCompetenceJobProfile";
            this.lnkCompetenceJobProfile.Size = new System.Drawing.Size(82, 16);
            this.lnkCompetenceJobProfile.TabIndex = 14;
            this.lnkCompetenceJobProfile.TabStop = true;
            this.lnkCompetenceJobProfile.Text = "120 puesto/s";
            this.lnkCompetenceJobProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCompetenceJobProfile_LinkClicked);
            // 
            // lblCompetencesDictionary4
            // 
            this.lblCompetencesDictionary4.AutoSize = true;
            this.lblCompetencesDictionary4.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetencesDictionary4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetencesDictionary4.Location = new System.Drawing.Point(203, 106);
            this.lblCompetencesDictionary4.Name = "lblCompetencesDictionary4";
            this.lblCompetencesDictionary4.Size = new System.Drawing.Size(276, 16);
            this.lblCompetencesDictionary4.TabIndex = 20;
            this.lblCompetencesDictionary4.Text = "conocimientos en perfiles de puestos/personas";
            // 
            // lblCompetencesDictionary3
            // 
            this.lblCompetencesDictionary3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompetencesDictionary3.AutoSize = true;
            this.lblCompetencesDictionary3.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetencesDictionary3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetencesDictionary3.Location = new System.Drawing.Point(68, 106);
            this.lblCompetencesDictionary3.Name = "lblCompetencesDictionary3";
            this.lblCompetencesDictionary3.Size = new System.Drawing.Size(103, 16);
            this.lblCompetencesDictionary3.TabIndex = 18;
            this.lblCompetencesDictionary3.Text = "Se están usando";
            // 
            // lblCompetencesDictionary2
            // 
            this.lblCompetencesDictionary2.AutoSize = true;
            this.lblCompetencesDictionary2.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetencesDictionary2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetencesDictionary2.Location = new System.Drawing.Point(167, 86);
            this.lblCompetencesDictionary2.Name = "lblCompetencesDictionary2";
            this.lblCompetencesDictionary2.Size = new System.Drawing.Size(135, 16);
            this.lblCompetencesDictionary2.TabIndex = 17;
            this.lblCompetencesDictionary2.Text = "conocimientos propios";
            // 
            // lblCompetenceStageHeader1
            // 
            this.lblCompetenceStageHeader1.AutoSize = true;
            this.lblCompetenceStageHeader1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetenceStageHeader1.Location = new System.Drawing.Point(17, 20);
            this.lblCompetenceStageHeader1.Name = "lblCompetenceStageHeader1";
            this.lblCompetenceStageHeader1.Size = new System.Drawing.Size(364, 17);
            this.lblCompetenceStageHeader1.TabIndex = 9;
            this.lblCompetenceStageHeader1.Text = "Para completar esta fase debes seguir los siguientes pasos:";
            // 
            // lblCompetencesDictionary1
            // 
            this.lblCompetencesDictionary1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompetencesDictionary1.AutoSize = true;
            this.lblCompetencesDictionary1.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetencesDictionary1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetencesDictionary1.Location = new System.Drawing.Point(68, 87);
            this.lblCompetencesDictionary1.Name = "lblCompetencesDictionary1";
            this.lblCompetencesDictionary1.Size = new System.Drawing.Size(78, 16);
            this.lblCompetencesDictionary1.TabIndex = 16;
            this.lblCompetencesDictionary1.Text = "Has definido";
            // 
            // lblCompetencesDictionaryTitle
            // 
            this.lblCompetencesDictionaryTitle.AutoSize = true;
            this.lblCompetencesDictionaryTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetencesDictionaryTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetencesDictionaryTitle.Location = new System.Drawing.Point(64, 66);
            this.lblCompetencesDictionaryTitle.Name = "lblCompetencesDictionaryTitle";
            this.lblCompetencesDictionaryTitle.Size = new System.Drawing.Size(226, 18);
            this.lblCompetencesDictionaryTitle.TabIndex = 12;
            this.lblCompetencesDictionaryTitle.Text = "Diccionario de conocimientos";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.label30);
            this.ultraTabPageControl4.Controls.Add(this.ultraGroupBoxpanelTrainingRight);
            this.ultraTabPageControl4.Controls.Add(this.label17);
            this.ultraTabPageControl4.Controls.Add(this.lnkTrainingAnalizeCritical);
            this.ultraTabPageControl4.Controls.Add(this.expgbTrainingPlanDesign);
            this.ultraTabPageControl4.Controls.Add(this.lblTrainingAnalizeCritical2);
            this.ultraTabPageControl4.Controls.Add(this.lblTrainingStageHeader1);
            this.ultraTabPageControl4.Controls.Add(this.lblCompetence4_1Number);
            this.ultraTabPageControl4.Controls.Add(this.lblTrainingAnalizeCritical1);
            this.ultraTabPageControl4.Controls.Add(this.lblTrainingAnalizeCritical);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(1019, 790);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.Location = new System.Drawing.Point(362, 169);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(126, 18);
            this.label30.TabIndex = 76;
            this.label30.Text = "0% completado";
            this.label30.Visible = false;
            // 
            // ultraGroupBoxpanelTrainingRight
            // 
            appearance81.BackColor = System.Drawing.Color.White;
            appearance81.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance81.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBoxpanelTrainingRight.Appearance = appearance81;
            this.ultraGroupBoxpanelTrainingRight.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxpanelTrainingRight.Controls.Add(this.ultraGroupBoxTrainingStatus);
            this.ultraGroupBoxpanelTrainingRight.Controls.Add(this.ultraGroupBoxTrainingInfo);
            this.ultraGroupBoxpanelTrainingRight.Controls.Add(this.ultraGroupBoxTrainingHelp);
            this.ultraGroupBoxpanelTrainingRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraGroupBoxpanelTrainingRight.Location = new System.Drawing.Point(755, 0);
            this.ultraGroupBoxpanelTrainingRight.Name = "ultraGroupBoxpanelTrainingRight";
            this.ultraGroupBoxpanelTrainingRight.Size = new System.Drawing.Size(264, 790);
            this.ultraGroupBoxpanelTrainingRight.TabIndex = 73;
            // 
            // ultraGroupBoxTrainingStatus
            // 
            appearance65.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.ultraGroupBoxTrainingStatus.Appearance = appearance65;
            this.ultraGroupBoxTrainingStatus.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance68.BackColor = System.Drawing.Color.White;
            appearance68.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance68.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance68.BorderColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxTrainingStatus.ContentAreaAppearance = appearance68;
            this.ultraGroupBoxTrainingStatus.Controls.Add(this.pictureBox14);
            this.ultraGroupBoxTrainingStatus.Controls.Add(this.lblTrainingStatusTrainigPlan);
            this.ultraGroupBoxTrainingStatus.Controls.Add(this.lblTrainingStatusGapsNo);
            this.ultraGroupBoxTrainingStatus.Controls.Add(this.lblTrainingStatusTitle);
            this.ultraGroupBoxTrainingStatus.Controls.Add(this.lblTrainingStatusGapsYes);
            this.ultraGroupBoxTrainingStatus.ImeMode = System.Windows.Forms.ImeMode.On;
            this.ultraGroupBoxTrainingStatus.Location = new System.Drawing.Point(4, 22);
            this.ultraGroupBoxTrainingStatus.Name = "ultraGroupBoxTrainingStatus";
            this.ultraGroupBoxTrainingStatus.Size = new System.Drawing.Size(248, 128);
            this.ultraGroupBoxTrainingStatus.TabIndex = 11;
            // 
            // pictureBox14
            // 
            this.pictureBox14.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox14.Image = global::Neo.Properties.Resources._16_INFORMATION;
            this.pictureBox14.Location = new System.Drawing.Point(9, 13);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(16, 16);
            this.pictureBox14.TabIndex = 83;
            this.pictureBox14.TabStop = false;
            // 
            // lblTrainingStatusTrainigPlan
            // 
            this.lblTrainingStatusTrainigPlan.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingStatusTrainigPlan.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingStatusTrainigPlan.ForeColor = System.Drawing.Color.DimGray;
            this.lblTrainingStatusTrainigPlan.Location = new System.Drawing.Point(6, 83);
            this.lblTrainingStatusTrainigPlan.Name = "lblTrainingStatusTrainigPlan";
            this.lblTrainingStatusTrainigPlan.Size = new System.Drawing.Size(221, 36);
            this.lblTrainingStatusTrainigPlan.TabIndex = 6;
            this.lblTrainingStatusTrainigPlan.Text = "0% plantilla actual con plan de desarrollo definido (0 personas)";
            // 
            // lblTrainingStatusGapsNo
            // 
            this.lblTrainingStatusGapsNo.AutoSize = true;
            this.lblTrainingStatusGapsNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingStatusGapsNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingStatusGapsNo.ForeColor = System.Drawing.Color.DimGray;
            this.lblTrainingStatusGapsNo.Location = new System.Drawing.Point(6, 35);
            this.lblTrainingStatusGapsNo.Name = "lblTrainingStatusGapsNo";
            this.lblTrainingStatusGapsNo.Size = new System.Drawing.Size(213, 17);
            this.lblTrainingStatusGapsNo.TabIndex = 5;
            this.lblTrainingStatusGapsNo.Text = "61 conocimientos sin gaps (84%)";
            // 
            // lblTrainingStatusTitle
            // 
            this.lblTrainingStatusTitle.AutoSize = true;
            this.lblTrainingStatusTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingStatusTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingStatusTitle.Location = new System.Drawing.Point(31, 13);
            this.lblTrainingStatusTitle.Name = "lblTrainingStatusTitle";
            this.lblTrainingStatusTitle.Size = new System.Drawing.Size(144, 17);
            this.lblTrainingStatusTitle.TabIndex = 3;
            this.lblTrainingStatusTitle.Text = "Estado de Situación";
            // 
            // lblTrainingStatusGapsYes
            // 
            this.lblTrainingStatusGapsYes.AutoSize = true;
            this.lblTrainingStatusGapsYes.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingStatusGapsYes.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingStatusGapsYes.ForeColor = System.Drawing.Color.DimGray;
            this.lblTrainingStatusGapsYes.Location = new System.Drawing.Point(6, 53);
            this.lblTrainingStatusGapsYes.Name = "lblTrainingStatusGapsYes";
            this.lblTrainingStatusGapsYes.Size = new System.Drawing.Size(220, 17);
            this.lblTrainingStatusGapsYes.TabIndex = 4;
            this.lblTrainingStatusGapsYes.Text = "12 conocimientos con gaps (16%)";
            // 
            // ultraGroupBoxTrainingInfo
            // 
            this.ultraGroupBoxTrainingInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance54.BackColor = System.Drawing.Color.White;
            appearance54.BackColor2 = System.Drawing.Color.Gold;
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance54.BorderColor = System.Drawing.Color.Gold;
            this.ultraGroupBoxTrainingInfo.ContentAreaAppearance = appearance54;
            this.ultraGroupBoxTrainingInfo.Controls.Add(this.lblTrainingInfoTitle);
            this.ultraGroupBoxTrainingInfo.Controls.Add(this.lblTrainingInfo1);
            this.ultraGroupBoxTrainingInfo.Location = new System.Drawing.Point(12, 353);
            this.ultraGroupBoxTrainingInfo.Name = "ultraGroupBoxTrainingInfo";
            this.ultraGroupBoxTrainingInfo.Size = new System.Drawing.Size(240, 104);
            this.ultraGroupBoxTrainingInfo.TabIndex = 13;
            this.ultraGroupBoxTrainingInfo.Visible = false;
            // 
            // lblTrainingInfoTitle
            // 
            this.lblTrainingInfoTitle.AutoSize = true;
            this.lblTrainingInfoTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingInfoTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingInfoTitle.Location = new System.Drawing.Point(7, 14);
            this.lblTrainingInfoTitle.Name = "lblTrainingInfoTitle";
            this.lblTrainingInfoTitle.Size = new System.Drawing.Size(93, 17);
            this.lblTrainingInfoTitle.TabIndex = 1;
            this.lblTrainingInfoTitle.Text = "Información";
            // 
            // lblTrainingInfo1
            // 
            this.lblTrainingInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingInfo1.Location = new System.Drawing.Point(12, 39);
            this.lblTrainingInfo1.Name = "lblTrainingInfo1";
            this.lblTrainingInfo1.Size = new System.Drawing.Size(194, 59);
            this.lblTrainingInfo1.TabIndex = 0;
            this.lblTrainingInfo1.Text = "lblTrainingInfo1";
            // 
            // ultraGroupBoxTrainingHelp
            // 
            this.ultraGroupBoxTrainingHelp.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance70.BackColor = System.Drawing.Color.White;
            appearance70.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance70.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance70.BorderColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxTrainingHelp.ContentAreaAppearance = appearance70;
            this.ultraGroupBoxTrainingHelp.Controls.Add(this.pictureBox13);
            this.ultraGroupBoxTrainingHelp.Controls.Add(this.lblTrainingHelpTitle);
            this.ultraGroupBoxTrainingHelp.Controls.Add(this.lblTrainingHelp1);
            this.ultraGroupBoxTrainingHelp.Location = new System.Drawing.Point(3, 175);
            this.ultraGroupBoxTrainingHelp.Name = "ultraGroupBoxTrainingHelp";
            this.ultraGroupBoxTrainingHelp.Size = new System.Drawing.Size(248, 120);
            this.ultraGroupBoxTrainingHelp.TabIndex = 12;
            // 
            // pictureBox13
            // 
            this.pictureBox13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox13.Image = global::Neo.Properties.Resources._16_LIGHTBULB;
            this.pictureBox13.Location = new System.Drawing.Point(11, 9);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(16, 16);
            this.pictureBox13.TabIndex = 84;
            this.pictureBox13.TabStop = false;
            // 
            // lblTrainingHelpTitle
            // 
            this.lblTrainingHelpTitle.AutoSize = true;
            this.lblTrainingHelpTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingHelpTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingHelpTitle.Location = new System.Drawing.Point(33, 8);
            this.lblTrainingHelpTitle.Name = "lblTrainingHelpTitle";
            this.lblTrainingHelpTitle.Size = new System.Drawing.Size(54, 18);
            this.lblTrainingHelpTitle.TabIndex = 1;
            this.lblTrainingHelpTitle.Text = "Ayuda";
            // 
            // lblTrainingHelp1
            // 
            this.lblTrainingHelp1.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingHelp1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingHelp1.Location = new System.Drawing.Point(9, 28);
            this.lblTrainingHelp1.Name = "lblTrainingHelp1";
            this.lblTrainingHelp1.Size = new System.Drawing.Size(218, 75);
            this.lblTrainingHelp1.TabIndex = 0;
            this.lblTrainingHelp1.Text = "Si tienes dudas sobre raldavo o sobre la formación de personas, utiliza la o" +
                "pción \'Ayuda\' del menú de navegación.";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Gainsboro;
            this.label17.Location = new System.Drawing.Point(7, 158);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(44, 68);
            this.label17.TabIndex = 72;
            this.label17.Text = "2";
            // 
            // lnkTrainingAnalizeCritical
            // 
            this.lnkTrainingAnalizeCritical.AutoSize = true;
            this.lnkTrainingAnalizeCritical.BackColor = System.Drawing.Color.Transparent;
            this.lnkTrainingAnalizeCritical.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkTrainingAnalizeCritical.Location = new System.Drawing.Point(168, 86);
            this.lnkTrainingAnalizeCritical.Name = "lnkTrainingAnalizeCritical";
            this.lnkTrainingAnalizeCritical.Size = new System.Drawing.Size(210, 16);
            this.lnkTrainingAnalizeCritical.TabIndex = 70;
            this.lnkTrainingAnalizeCritical.TabStop = true;
            this.lnkTrainingAnalizeCritical.Text = "Formación que necesita mi plantilla";
            this.lnkTrainingAnalizeCritical.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTrainingAnalizeCritical_LinkClicked);
            // 
            // expgbTrainingPlanDesign
            // 
            this.expgbTrainingPlanDesign.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance18.BackColor = System.Drawing.Color.Transparent;
            this.expgbTrainingPlanDesign.Appearance = appearance18;
            this.expgbTrainingPlanDesign.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            this.expgbTrainingPlanDesign.ContentAreaAppearance = appearance19;
            this.expgbTrainingPlanDesign.Controls.Add(this.ultraExpandableGroupBoxPanel9);
            this.expgbTrainingPlanDesign.Expanded = false;
            this.expgbTrainingPlanDesign.ExpandedSize = new System.Drawing.Size(676, 87);
            appearance20.FontData.BoldAsString = "True";
            appearance20.FontData.Name = "Tahoma";
            appearance20.FontData.SizeInPoints = 11F;
            appearance20.ForeColor = System.Drawing.Color.Black;
            this.expgbTrainingPlanDesign.HeaderAppearance = appearance20;
            this.expgbTrainingPlanDesign.Location = new System.Drawing.Point(57, 168);
            this.expgbTrainingPlanDesign.Name = "expgbTrainingPlanDesign";
            this.expgbTrainingPlanDesign.Size = new System.Drawing.Size(676, 24);
            this.expgbTrainingPlanDesign.TabIndex = 69;
            this.expgbTrainingPlanDesign.Text = "Planes de desarrollo para empleados";
            // 
            // ultraExpandableGroupBoxPanel9
            // 
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.lnkTrainingPeopleWithDevPlan);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.lblTrainingPeopleWithDevPlan_Yellow);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.pictureBoxTraining);
            this.ultraExpandableGroupBoxPanel9.Controls.Add(this.lblTrainingPlanDesign_Red);
            this.ultraExpandableGroupBoxPanel9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel9.Name = "ultraExpandableGroupBoxPanel9";
            this.ultraExpandableGroupBoxPanel9.Size = new System.Drawing.Size(670, 63);
            this.ultraExpandableGroupBoxPanel9.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel9.Visible = false;
            // 
            // lnkTrainingPeopleWithDevPlan
            // 
            this.lnkTrainingPeopleWithDevPlan.AutoSize = true;
            this.lnkTrainingPeopleWithDevPlan.BackColor = System.Drawing.Color.Transparent;
            this.lnkTrainingPeopleWithDevPlan.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkTrainingPeopleWithDevPlan.Location = new System.Drawing.Point(30, 17);
            this.lnkTrainingPeopleWithDevPlan.Name = "lnkTrainingPeopleWithDevPlan";
            this.lnkTrainingPeopleWithDevPlan.Size = new System.Drawing.Size(90, 16);
            this.lnkTrainingPeopleWithDevPlan.TabIndex = 26;
            this.lnkTrainingPeopleWithDevPlan.TabStop = true;
            this.lnkTrainingPeopleWithDevPlan.Text = "120 persona/s";
            this.lnkTrainingPeopleWithDevPlan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTrainingPeopleWithDevPlan_LinkClicked);
            // 
            // lblTrainingPeopleWithDevPlan_Yellow
            // 
            this.lblTrainingPeopleWithDevPlan_Yellow.AutoSize = true;
            this.lblTrainingPeopleWithDevPlan_Yellow.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingPeopleWithDevPlan_Yellow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingPeopleWithDevPlan_Yellow.Location = new System.Drawing.Point(120, 17);
            this.lblTrainingPeopleWithDevPlan_Yellow.Name = "lblTrainingPeopleWithDevPlan_Yellow";
            this.lblTrainingPeopleWithDevPlan_Yellow.Size = new System.Drawing.Size(184, 16);
            this.lblTrainingPeopleWithDevPlan_Yellow.TabIndex = 25;
            this.lblTrainingPeopleWithDevPlan_Yellow.Text = "con plan de desarrollo definido";
            // 
            // pictureBoxTraining
            // 
            this.pictureBoxTraining.Image = global::Neo.Properties.Resources._16_SQUARE_RED;
            this.pictureBoxTraining.Location = new System.Drawing.Point(9, 17);
            this.pictureBoxTraining.Name = "pictureBoxTraining";
            this.pictureBoxTraining.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxTraining.TabIndex = 24;
            this.pictureBoxTraining.TabStop = false;
            // 
            // lblTrainingPlanDesign_Red
            // 
            this.lblTrainingPlanDesign_Red.AutoSize = true;
            this.lblTrainingPlanDesign_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingPlanDesign_Red.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingPlanDesign_Red.Location = new System.Drawing.Point(27, 16);
            this.lblTrainingPlanDesign_Red.Name = "lblTrainingPlanDesign_Red";
            this.lblTrainingPlanDesign_Red.Size = new System.Drawing.Size(326, 16);
            this.lblTrainingPlanDesign_Red.TabIndex = 23;
            this.lblTrainingPlanDesign_Red.Text = "No hay ninguna persona con plan de desarrollo definido";
            // 
            // lblTrainingAnalizeCritical2
            // 
            this.lblTrainingAnalizeCritical2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrainingAnalizeCritical2.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingAnalizeCritical2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingAnalizeCritical2.Location = new System.Drawing.Point(66, 102);
            this.lblTrainingAnalizeCritical2.Name = "lblTrainingAnalizeCritical2";
            this.lblTrainingAnalizeCritical2.Size = new System.Drawing.Size(642, 61);
            this.lblTrainingAnalizeCritical2.TabIndex = 66;
            this.lblTrainingAnalizeCritical2.Text = "puedes acceder a la visualización de los conocimientos más críticos, sus desfases" +
                " competenciales y buscar cursos en Dalbetro.com para elaborar planes de desarro" +
                "llo.";
            // 
            // lblTrainingStageHeader1
            // 
            this.lblTrainingStageHeader1.AutoSize = true;
            this.lblTrainingStageHeader1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingStageHeader1.Location = new System.Drawing.Point(17, 20);
            this.lblTrainingStageHeader1.Name = "lblTrainingStageHeader1";
            this.lblTrainingStageHeader1.Size = new System.Drawing.Size(364, 17);
            this.lblTrainingStageHeader1.TabIndex = 59;
            this.lblTrainingStageHeader1.Text = "Para completar esta fase debes seguir los siguientes pasos:";
            // 
            // lblCompetence4_1Number
            // 
            this.lblCompetence4_1Number.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetence4_1Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetence4_1Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblCompetence4_1Number.Location = new System.Drawing.Point(7, 57);
            this.lblCompetence4_1Number.Name = "lblCompetence4_1Number";
            this.lblCompetence4_1Number.Size = new System.Drawing.Size(44, 68);
            this.lblCompetence4_1Number.TabIndex = 63;
            this.lblCompetence4_1Number.Text = "1";
            // 
            // lblTrainingAnalizeCritical1
            // 
            this.lblTrainingAnalizeCritical1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrainingAnalizeCritical1.AutoSize = true;
            this.lblTrainingAnalizeCritical1.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingAnalizeCritical1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingAnalizeCritical1.Location = new System.Drawing.Point(66, 86);
            this.lblTrainingAnalizeCritical1.Name = "lblTrainingAnalizeCritical1";
            this.lblTrainingAnalizeCritical1.Size = new System.Drawing.Size(98, 16);
            this.lblTrainingAnalizeCritical1.TabIndex = 64;
            this.lblTrainingAnalizeCritical1.Text = "Desde la opción";
            // 
            // lblTrainingAnalizeCritical
            // 
            this.lblTrainingAnalizeCritical.AutoSize = true;
            this.lblTrainingAnalizeCritical.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingAnalizeCritical.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingAnalizeCritical.Location = new System.Drawing.Point(65, 66);
            this.lblTrainingAnalizeCritical.Name = "lblTrainingAnalizeCritical";
            this.lblTrainingAnalizeCritical.Size = new System.Drawing.Size(272, 17);
            this.lblTrainingAnalizeCritical.TabIndex = 62;
            this.lblTrainingAnalizeCritical.Text = "Analizar los conocimientos más críticos";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.AutoScroll = true;
            this.ultraTabPageControl5.Controls.Add(this.lblCollaborators);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(1019, 790);
            // 
            // lblCollaborators
            // 
            this.lblCollaborators.Controls.Add(this.panel3);
            this.lblCollaborators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCollaborators.ExpandToFitHeight = true;
            this.lblCollaborators.Location = new System.Drawing.Point(0, 0);
            this.lblCollaborators.Name = "lblCollaborators";
            this.lblCollaborators.Size = new System.Drawing.Size(1019, 790);
            this.lblCollaborators.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ultraGroupBox2);
            this.panel3.Controls.Add(this.ultraGroupBox1);
            ultraGridBagLayoutConstraint26.Anchor = Infragistics.Win.Layout.AnchorType.Center;
            ultraGridBagLayoutConstraint26.Insets.Top = 25;
            ultraGridBagLayoutConstraint26.OriginX = 0;
            ultraGridBagLayoutConstraint26.OriginY = 0;
            this.lblCollaborators.SetGridBagConstraint(this.panel3, ultraGridBagLayoutConstraint26);
            this.panel3.Location = new System.Drawing.Point(179, 25);
            this.panel3.Name = "panel3";
            this.lblCollaborators.SetPreferredSize(this.panel3, new System.Drawing.Size(660, 540));
            this.panel3.Size = new System.Drawing.Size(660, 540);
            this.panel3.TabIndex = 5;
            this.panel3.TabStop = true;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance85.BackColor = System.Drawing.Color.White;
            appearance85.BackColor2 = System.Drawing.Color.White;
            appearance85.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBox2.ContentAreaAppearance = appearance85;
            this.ultraGroupBox2.Controls.Add(this.pictureBoxGarnerexFooter);
            this.ultraGroupBox2.Controls.Add(this.label9);
            this.ultraGroupBox2.Controls.Add(this.pictureBoxBCN);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 450);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(660, 75);
            this.ultraGroupBox2.TabIndex = 2;
            // 
            // pictureBoxGarnerexFooter
            // 
            this.pictureBoxGarnerexFooter.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxGarnerexFooter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxGarnerexFooter.Image = global::Neo.Properties.Resources.garnerex_poweredby_112x30;
            this.pictureBoxGarnerexFooter.Location = new System.Drawing.Point(518, 24);
            this.pictureBoxGarnerexFooter.Name = "pictureBoxGarnerexFooter";
            this.pictureBoxGarnerexFooter.Size = new System.Drawing.Size(112, 30);
            this.pictureBoxGarnerexFooter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxGarnerexFooter.TabIndex = 21;
            this.pictureBoxGarnerexFooter.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxGarnerexFooter, "Ir a Garnerex");
            this.pictureBoxGarnerexFooter.Visible = false;
            this.pictureBoxGarnerexFooter.Click += new System.EventHandler(this.pictureBoxGarnerex_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(7, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(125, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Entidades colaboradoras";
            // 
            // pictureBoxBCN
            // 
            this.pictureBoxBCN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxBCN.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBCN.Image")));
            this.pictureBoxBCN.Location = new System.Drawing.Point(142, 18);
            this.pictureBoxBCN.Name = "pictureBoxBCN";
            this.pictureBoxBCN.Size = new System.Drawing.Size(64, 42);
            this.pictureBoxBCN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxBCN.TabIndex = 0;
            this.pictureBoxBCN.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxBCN, "Cambra de Comerç de Barcelona");
            this.pictureBoxBCN.Click += new System.EventHandler(this.pictureBoxBCN_Click);
            // 
            // ultraGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            this.ultraGroupBox1.Controls.Add(this.btnDemo);
            this.ultraGroupBox1.Controls.Add(this.pictureBoxVideo);
            this.ultraGroupBox1.Controls.Add(this.btnVideo);
            this.ultraGroupBox1.Controls.Add(this.pictureBoxCCZ);
            this.ultraGroupBox1.Controls.Add(this.pictureBox16);
            this.ultraGroupBox1.Controls.Add(this.pictureBoxGarnerex);
            this.ultraGroupBox1.Controls.Add(this.cbDontShowAssistantAgain);
            this.ultraGroupBox1.Controls.Add(this.label12);
            this.ultraGroupBox1.Controls.Add(this.btnShowStages);
            this.ultraGroupBox1.Controls.Add(this.lblIntro1);
            this.ultraGroupBox1.Controls.Add(this.label11);
            this.ultraGroupBox1.Controls.Add(this.label10);
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.label8);
            this.ultraGroupBox1.Controls.Add(this.pictureBox2);
            this.ultraGroupBox1.Controls.Add(this.label7);
            this.ultraGroupBox1.Controls.Add(this.pictureBox3);
            this.ultraGroupBox1.Controls.Add(this.label6);
            this.ultraGroupBox1.Controls.Add(this.pictureBox4);
            this.ultraGroupBox1.Controls.Add(this.label5);
            this.ultraGroupBox1.Controls.Add(this.pictureBox5);
            this.ultraGroupBox1.Controls.Add(this.label3);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ultraGroupBox1.Size = new System.Drawing.Size(660, 450);
            this.ultraGroupBox1.TabIndex = 3;
            // 
            // btnDemo
            // 
            this.btnDemo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDemo.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnDemo.Image = global::Neo.Properties.Resources._16_GRADUATE;
            this.btnDemo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDemo.Location = new System.Drawing.Point(191, 397);
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new System.Drawing.Size(131, 28);
            this.btnDemo.TabIndex = 46;
            this.btnDemo.Text = "Acceso a Demo";
            this.btnDemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDemo.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnDemo.UseVisualStyleBackColor = true;
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            // 
            // pictureBoxVideo
            // 
            this.pictureBoxVideo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxVideo.Image = global::Neo.Properties.Resources._22_VIDEO;
            this.pictureBoxVideo.Location = new System.Drawing.Point(76, 402);
            this.pictureBoxVideo.Name = "pictureBoxVideo";
            this.pictureBoxVideo.Size = new System.Drawing.Size(17, 17);
            this.pictureBoxVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxVideo.TabIndex = 45;
            this.pictureBoxVideo.TabStop = false;
            this.pictureBoxVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // btnVideo
            // 
            this.btnVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVideo.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnVideo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVideo.Location = new System.Drawing.Point(70, 397);
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnVideo.Size = new System.Drawing.Size(99, 28);
            this.btnVideo.TabIndex = 44;
            this.btnVideo.Text = "Ver video";
            this.btnVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVideo.UseVisualStyleBackColor = true;
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
        }
    }
}
