/*
 * Lays out the welcome tab, the five-page tab control and the four clickable phase headers, then
 * ends initialization and resumes layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace Neo.forms.application.assistant
{
	public partial class AssistantForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every header box and label shares the People hover handlers, while clicks go to each
		/// phase's own handler.
		/// </summary>
		private void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssistantForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();

			pictureBoxCCZ.Cursor = System.Windows.Forms.Cursors.Hand;
			pictureBoxCCZ.Image = global::Neo.Properties.Resources.camaraz;
			pictureBoxCCZ.Location = new System.Drawing.Point(524, 16);
			pictureBoxCCZ.Name = "pictureBoxCCZ";
			pictureBoxCCZ.Size = new System.Drawing.Size(100, 38);
			pictureBoxCCZ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			pictureBoxCCZ.TabIndex = 2;
			pictureBoxCCZ.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxCCZ, "Ir a Cámara de Zaragoza");
			pictureBoxCCZ.Visible = false;
			pictureBoxCCZ.Click += new System.EventHandler(this.pictureBoxCCZ_Click);
			// 
			// pictureBox16
			// 
			this.pictureBox16.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox16.Image = global::Neo.Properties.Resources.raldaVologo;
			this.pictureBox16.Location = new System.Drawing.Point(182, 21);
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.Size = new System.Drawing.Size(200, 28);
			this.pictureBox16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox16.TabIndex = 23;
			this.pictureBox16.TabStop = false;
			// 
			// pictureBoxGarnerex
			// 
			this.pictureBoxGarnerex.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxGarnerex.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxGarnerex.Image = global::Neo.Properties.Resources.garnerex_poweredby_112x30;
			this.pictureBoxGarnerex.Location = new System.Drawing.Point(521, 19);
			this.pictureBoxGarnerex.Name = "pictureBoxGarnerex";
			this.pictureBoxGarnerex.Size = new System.Drawing.Size(112, 30);
			this.pictureBoxGarnerex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxGarnerex.TabIndex = 20;
			this.pictureBoxGarnerex.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxGarnerex, "Ir a Garnerex");
			this.pictureBoxGarnerex.MouseLeave += new System.EventHandler(this.pictureBoxGarnerex_MouseLeave);
			this.pictureBoxGarnerex.Click += new System.EventHandler(this.pictureBoxGarnerex_Click);
			this.pictureBoxGarnerex.MouseEnter += new System.EventHandler(this.pictureBoxGarnerex_MouseEnter);
			// 
			// cbDontShowAssistantAgain
			// 
			this.cbDontShowAssistantAgain.AutoSize = true;
			this.cbDontShowAssistantAgain.BackColor = System.Drawing.Color.Transparent;
			this.cbDontShowAssistantAgain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbDontShowAssistantAgain.Location = new System.Drawing.Point(24, 431);
			this.cbDontShowAssistantAgain.Name = "cbDontShowAssistantAgain";
			this.cbDontShowAssistantAgain.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cbDontShowAssistantAgain.Size = new System.Drawing.Size(207, 18);
			this.cbDontShowAssistantAgain.TabIndex = 19;
			this.cbDontShowAssistantAgain.Text = "No volver a mostrar esta ventana";
			this.cbDontShowAssistantAgain.UseVisualStyleBackColor = false;
			this.cbDontShowAssistantAgain.Visible = false;
			this.cbDontShowAssistantAgain.CheckedChanged += new System.EventHandler(this.cbDontShowAssistantAgain_CheckedChanged);
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(70, 347);
			this.label12.Name = "label12";
			this.label12.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label12.Size = new System.Drawing.Size(574, 45);
			this.label12.TabIndex = 16;
			this.label12.Text = "Podrá analizar los desfases de conocimientos entre los puestos y las personas y d" +
				"efinir planes de desarrollo utilizando la información disponible en dalbetro.co" +
				"m.";
			// 
			// btnShowStages
			// 
			this.btnShowStages.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnShowStages.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnShowStages.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnShowStages.Image = global::Neo.Properties.Resources._16_MENU;
			this.btnShowStages.Location = new System.Drawing.Point(521, 397);
			this.btnShowStages.Name = "btnShowStages";
			this.btnShowStages.Size = new System.Drawing.Size(100, 28);
			this.btnShowStages.TabIndex = 1;
			this.btnShowStages.Text = "Asistente";
			this.btnShowStages.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.toolTip1.SetToolTip(this.btnShowStages, "Comenzar");
			this.btnShowStages.UseVisualStyleBackColor = true;
			this.btnShowStages.Click += new System.EventHandler(this.btnShowStages_Click);
			// 
			// lblIntro1
			// 
			this.lblIntro1.AutoSize = true;
			this.lblIntro1.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIntro1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(89)))), ((int)(((byte)(129)))));
			this.lblIntro1.Location = new System.Drawing.Point(15, 17);
			this.lblIntro1.Name = "lblIntro1";
			this.lblIntro1.Size = new System.Drawing.Size(166, 29);
			this.lblIntro1.TabIndex = 0;
			this.lblIntro1.Text = "Bienvenido a";
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.Location = new System.Drawing.Point(70, 278);
			this.label11.Name = "label11";
			this.label11.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label11.Size = new System.Drawing.Size(574, 49);
			this.label11.TabIndex = 15;
			this.label11.Text = "Podrá acceder a un diccionario de conocimientos y definir los requerimientos de l" +
				"os puestos, así como identificar los conocimientos poseídos por las personas.";
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(70, 212);
			this.label10.Name = "label10";
			this.label10.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label10.Size = new System.Drawing.Size(574, 37);
			this.label10.TabIndex = 14;
			this.label10.Text = "Podrá gestionar las unidades organizativas y puestos de su estructura, identifica" +
				"ndo las personas que ocupan cada puesto y extrayendo los organigramas actualizad" +
				"os.";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
			this.label2.Location = new System.Drawing.Point(21, 59);
			this.label2.Name = "label2";
			this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label2.Size = new System.Drawing.Size(623, 59);
			this.label2.TabIndex = 4;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(70, 154);
			this.label8.Name = "label8";
			this.label8.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label8.Size = new System.Drawing.Size(574, 23);
			this.label8.TabIndex = 13;
			this.label8.Text = "Podrá gestionar la información de las personas de su organización y el personal " +
				"histórico.";
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = global::Neo.Properties.Resources._32_FOLDERS;
			this.pictureBox2.Location = new System.Drawing.Point(26, 186);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 5;
			this.pictureBox2.TabStop = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
			this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(89)))), ((int)(((byte)(129)))));
			this.label7.Location = new System.Drawing.Point(70, 327);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(196, 19);
			this.label7.TabIndex = 12;
			this.label7.Text = "Formación y Desarrollo";
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.Image = global::Neo.Properties.Resources._32_EMPLOYEES;
			this.pictureBox3.Location = new System.Drawing.Point(26, 131);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(32, 32);
			this.pictureBox3.TabIndex = 6;
			this.pictureBox3.TabStop = false;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
			this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(89)))), ((int)(((byte)(129)))));
			this.label6.Location = new System.Drawing.Point(70, 259);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 19);
			this.label6.TabIndex = 11;
			this.label6.Text = "Conocimientos";
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox4.Image = global::Neo.Properties.Resources._32_GRADUATION;
			this.pictureBox4.Location = new System.Drawing.Point(26, 323);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(32, 32);
			this.pictureBox4.TabIndex = 7;
			this.pictureBox4.TabStop = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
			this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(89)))), ((int)(((byte)(129)))));
			this.label5.Location = new System.Drawing.Point(70, 191);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(73, 19);
			this.label5.TabIndex = 10;
			this.label5.Text = "Puestos";
			// 
			// pictureBox5
			// 
			this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox5.Image = global::Neo.Properties.Resources._32_COMPETENCES;
			this.pictureBox5.Location = new System.Drawing.Point(26, 254);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(32, 32);
			this.pictureBox5.TabIndex = 8;
			this.pictureBox5.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(89)))), ((int)(((byte)(129)))));
			this.label3.Location = new System.Drawing.Point(68, 133);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(83, 19);
			this.label3.TabIndex = 9;
			this.label3.Text = "Personas";
			// 
			// lblTraining_Percentage
			// 
			appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			lblTraining_Percentage.Appearance = appearance1;
			appearance2.BackColor = System.Drawing.Color.White;
			appearance2.BackColor2 = System.Drawing.Color.White;
			lblTraining_Percentage.ClientAreaAppearance = appearance2;
			lblTraining_Percentage.Controls.Add(this.ultraTabPageControl1);
			lblTraining_Percentage.Controls.Add(this.ultraTabSharedControlsPage1);
			lblTraining_Percentage.Controls.Add(this.ultraTabPageControl2);
			lblTraining_Percentage.Controls.Add(this.ultraTabPageControl3);
			lblTraining_Percentage.Controls.Add(this.ultraTabPageControl4);
			lblTraining_Percentage.Controls.Add(this.ultraTabPageControl5);
			lblTraining_Percentage.Dock = System.Windows.Forms.DockStyle.Fill;
			lblTraining_Percentage.Location = new System.Drawing.Point(0, 0);
			lblTraining_Percentage.Name = "lblTraining_Percentage";
			lblTraining_Percentage.SharedControlsPage = this.ultraTabSharedControlsPage1;
			lblTraining_Percentage.Size = new System.Drawing.Size(1019, 790);
			lblTraining_Percentage.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Visio;
			lblTraining_Percentage.TabIndex = 0;
			appearance3.BackColor = System.Drawing.Color.White;
			appearance3.BackColor2 = System.Drawing.Color.AliceBlue;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			ultraTab1.ClientAreaAppearance = appearance3;
			ultraTab1.Key = "tabPeople";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "tabPeople";
			appearance5.BackColor = System.Drawing.Color.White;
			appearance5.BackColor2 = System.Drawing.Color.AliceBlue;
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			ultraTab4.ClientAreaAppearance = appearance5;
			ultraTab4.Key = "tabJobs";
			ultraTab4.TabPage = this.ultraTabPageControl2;
			ultraTab4.Text = "tabJobs";
			appearance7.BackColor = System.Drawing.Color.White;
			appearance7.BackColor2 = System.Drawing.Color.AliceBlue;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			ultraTab5.ClientAreaAppearance = appearance7;
			ultraTab5.Key = "tabCompetences";
			ultraTab5.TabPage = this.ultraTabPageControl3;
			ultraTab5.Text = "tabCompetences";
			appearance6.BackColor = System.Drawing.Color.White;
			appearance6.BackColor2 = System.Drawing.Color.AliceBlue;
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			ultraTab2.ClientAreaAppearance = appearance6;
			ultraTab2.Key = "tabTraining";
			ultraTab2.TabPage = this.ultraTabPageControl4;
			ultraTab2.Text = "tabTraining";
			ultraTab3.Key = "tabIntro";
			ultraTab3.TabPage = this.ultraTabPageControl5;
			ultraTab3.Text = "tabIntro";
			lblTraining_Percentage.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab4,
            ultraTab5,
            ultraTab2,
            ultraTab3});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1019, 790);
			// 
			// panelArrows
			// 
			this.panelArrows.BackColor = System.Drawing.Color.White;
			this.panelArrows.Controls.Add(this.pictureBox18);
			this.panelArrows.Controls.Add(this.pictureBox17);
			this.panelArrows.Controls.Add(this.pictureBox1);
			this.panelArrows.Controls.Add(this.ultraGroupBoxHeaderCompetences);
			this.panelArrows.Controls.Add(this.ultraGroupBoxHeaderJobs);
			this.panelArrows.Controls.Add(this.ultraGroupBoxHeaderPeople);
			this.panelArrows.Controls.Add(this.ultraGroupBoxHeaderTraining);
			this.panelArrows.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelArrows.Location = new System.Drawing.Point(0, 0);
			this.panelArrows.Name = "panelArrows";
			this.panelArrows.Size = new System.Drawing.Size(1019, 88);
			this.panelArrows.TabIndex = 6;
			// 
			// pictureBox18
			// 
			this.pictureBox18.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox18.Image = global::Neo.Properties.Resources._22_ARROWRIGHT_GRAY;
			this.pictureBox18.Location = new System.Drawing.Point(578, 30);
			this.pictureBox18.Name = "pictureBox18";
			this.pictureBox18.Size = new System.Drawing.Size(22, 22);
			this.pictureBox18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox18.TabIndex = 20;
			this.pictureBox18.TabStop = false;
			// 
			// pictureBox17
			// 
			this.pictureBox17.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox17.Image = global::Neo.Properties.Resources._22_ARROWRIGHT_GRAY;
			this.pictureBox17.Location = new System.Drawing.Point(370, 30);
			this.pictureBox17.Name = "pictureBox17";
			this.pictureBox17.Size = new System.Drawing.Size(22, 22);
			this.pictureBox17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox17.TabIndex = 19;
			this.pictureBox17.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::Neo.Properties.Resources._22_ARROWRIGHT_GRAY;
			this.pictureBox1.Location = new System.Drawing.Point(181, 30);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(22, 22);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 18;
			this.pictureBox1.TabStop = false;
			// 
			// ultraGroupBoxHeaderCompetences
			// 
			appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.ultraGroupBoxHeaderCompetences.Appearance = appearance40;
			this.ultraGroupBoxHeaderCompetences.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.UltraFlat;
			appearance4.BackColor = System.Drawing.Color.SteelBlue;
			this.ultraGroupBoxHeaderCompetences.ContentAreaAppearance = appearance4;
			this.ultraGroupBoxHeaderCompetences.Controls.Add(this.lblHeaderCompetences_Percentage);
			this.ultraGroupBoxHeaderCompetences.Controls.Add(this.lblHeaderCompetences_Title);
			this.ultraGroupBoxHeaderCompetences.Location = new System.Drawing.Point(398, 13);
			this.ultraGroupBoxHeaderCompetences.Name = "ultraGroupBoxHeaderCompetences";
			this.ultraGroupBoxHeaderCompetences.Size = new System.Drawing.Size(175, 54);
			this.ultraGroupBoxHeaderCompetences.TabIndex = 15;
			this.toolTip1.SetToolTip(this.ultraGroupBoxHeaderCompetences, "Pulsa para visualizar la fase de Conocimientos");
			this.ultraGroupBoxHeaderCompetences.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.ultraGroupBoxHeaderCompetences.Click += new System.EventHandler(this.ultraGroupBoxHeaderCompetences_Click);
			this.ultraGroupBoxHeaderCompetences.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderCompetences_Percentage
			// 
			this.lblHeaderCompetences_Percentage.AutoSize = true;
			this.lblHeaderCompetences_Percentage.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderCompetences_Percentage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderCompetences_Percentage.ForeColor = System.Drawing.Color.White;
			this.lblHeaderCompetences_Percentage.Location = new System.Drawing.Point(40, 30);
			this.lblHeaderCompetences_Percentage.Name = "lblHeaderCompetences_Percentage";
			this.lblHeaderCompetences_Percentage.Size = new System.Drawing.Size(102, 14);
			this.lblHeaderCompetences_Percentage.TabIndex = 14;
			this.lblHeaderCompetences_Percentage.Text = "69% Completado";
			this.toolTip1.SetToolTip(this.lblHeaderCompetences_Percentage, "Pulsa para visualizar la fase de Conocimientos");
			this.lblHeaderCompetences_Percentage.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderCompetences_Percentage.Click += new System.EventHandler(this.ultraGroupBoxHeaderCompetences_Click);
			this.lblHeaderCompetences_Percentage.Enter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			this.lblHeaderCompetences_Percentage.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderCompetences_Title
			// 
			this.lblHeaderCompetences_Title.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderCompetences_Title.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderCompetences_Title.ForeColor = System.Drawing.Color.White;
			this.lblHeaderCompetences_Title.Location = new System.Drawing.Point(2, 8);
			this.lblHeaderCompetences_Title.Name = "lblHeaderCompetences_Title";
			this.lblHeaderCompetences_Title.Size = new System.Drawing.Size(175, 20);
			this.lblHeaderCompetences_Title.TabIndex = 8;
			this.lblHeaderCompetences_Title.Text = "3. Conocimientos";
			this.toolTip1.SetToolTip(this.lblHeaderCompetences_Title, "Pulsa para visualizar la fase de Conocimientos");
			this.lblHeaderCompetences_Title.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderCompetences_Title.Click += new System.EventHandler(this.ultraGroupBoxHeaderCompetences_Click);
			this.lblHeaderCompetences_Title.Enter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			this.lblHeaderCompetences_Title.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// ultraGroupBoxHeaderJobs
			// 
			appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.ultraGroupBoxHeaderJobs.Appearance = appearance20;
			this.ultraGroupBoxHeaderJobs.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.UltraFlat;
			appearance38.BackColor = System.Drawing.Color.SteelBlue;
			this.ultraGroupBoxHeaderJobs.ContentAreaAppearance = appearance38;
			this.ultraGroupBoxHeaderJobs.Controls.Add(this.lblHeaderJobs_Percentage);
			this.ultraGroupBoxHeaderJobs.Controls.Add(this.lblHeaderJobs_Title);
			this.ultraGroupBoxHeaderJobs.Location = new System.Drawing.Point(208, 12);
			this.ultraGroupBoxHeaderJobs.Name = "ultraGroupBoxHeaderJobs";
			this.ultraGroupBoxHeaderJobs.Size = new System.Drawing.Size(157, 54);
			this.ultraGroupBoxHeaderJobs.TabIndex = 14;
			this.toolTip1.SetToolTip(this.ultraGroupBoxHeaderJobs, "Pulsa para visualizar la fase de Puestos");
			this.ultraGroupBoxHeaderJobs.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.ultraGroupBoxHeaderJobs.Click += new System.EventHandler(this.ultraGroupBoxHeaderJobs_Click);
			this.ultraGroupBoxHeaderJobs.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderJobs_Percentage
			// 
			this.lblHeaderJobs_Percentage.AutoSize = true;
			this.lblHeaderJobs_Percentage.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderJobs_Percentage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderJobs_Percentage.ForeColor = System.Drawing.Color.White;
			this.lblHeaderJobs_Percentage.Location = new System.Drawing.Point(27, 30);
			this.lblHeaderJobs_Percentage.Name = "lblHeaderJobs_Percentage";
			this.lblHeaderJobs_Percentage.Size = new System.Drawing.Size(102, 14);
			this.lblHeaderJobs_Percentage.TabIndex = 14;
			this.lblHeaderJobs_Percentage.Text = "83% Completado";
			this.toolTip1.SetToolTip(this.lblHeaderJobs_Percentage, "Pulsa para visualizar la fase de Puestos");
			this.lblHeaderJobs_Percentage.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderJobs_Percentage.Click += new System.EventHandler(this.ultraGroupBoxHeaderJobs_Click);
			this.lblHeaderJobs_Percentage.Enter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			this.lblHeaderJobs_Percentage.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderJobs_Title
			// 
			this.lblHeaderJobs_Title.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderJobs_Title.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderJobs_Title.ForeColor = System.Drawing.Color.White;
			this.lblHeaderJobs_Title.Location = new System.Drawing.Point(24, 8);
			this.lblHeaderJobs_Title.Name = "lblHeaderJobs_Title";
			this.lblHeaderJobs_Title.Size = new System.Drawing.Size(116, 20);
			this.lblHeaderJobs_Title.TabIndex = 8;
			this.lblHeaderJobs_Title.Text = "2. Puestos";
			this.toolTip1.SetToolTip(this.lblHeaderJobs_Title, "Pulsa para visualizar la fase de Puestos");
			this.lblHeaderJobs_Title.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderJobs_Title.Click += new System.EventHandler(this.ultraGroupBoxHeaderJobs_Click);
			this.lblHeaderJobs_Title.Enter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			this.lblHeaderJobs_Title.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// ultraGroupBoxHeaderPeople
			// 
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.ultraGroupBoxHeaderPeople.Appearance = appearance11;
			this.ultraGroupBoxHeaderPeople.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.UltraFlat;
			appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(162)))), ((int)(((byte)(55)))));
			this.ultraGroupBoxHeaderPeople.ContentAreaAppearance = appearance27;
			this.ultraGroupBoxHeaderPeople.Controls.Add(this.lblHeaderPeople_Percentage);
			this.ultraGroupBoxHeaderPeople.Controls.Add(this.lblHeaderPeople_Title);
			this.ultraGroupBoxHeaderPeople.Location = new System.Drawing.Point(19, 12);
			this.ultraGroupBoxHeaderPeople.Name = "ultraGroupBoxHeaderPeople";
			this.ultraGroupBoxHeaderPeople.Size = new System.Drawing.Size(157, 54);
			this.ultraGroupBoxHeaderPeople.TabIndex = 13;
			this.toolTip1.SetToolTip(this.ultraGroupBoxHeaderPeople, "Pulsa para visualizar la fase de Personas");
			this.ultraGroupBoxHeaderPeople.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.ultraGroupBoxHeaderPeople.Click += new System.EventHandler(this.ultraGroupBoxHeaderPeople_Click);
			this.ultraGroupBoxHeaderPeople.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderPeople_Percentage
			// 
			this.lblHeaderPeople_Percentage.AutoSize = true;
			this.lblHeaderPeople_Percentage.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderPeople_Percentage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderPeople_Percentage.Location = new System.Drawing.Point(27, 30);
			this.lblHeaderPeople_Percentage.Name = "lblHeaderPeople_Percentage";
			this.lblHeaderPeople_Percentage.Size = new System.Drawing.Size(102, 14);
			this.lblHeaderPeople_Percentage.TabIndex = 14;
			this.lblHeaderPeople_Percentage.Text = "86% Completado";
			this.toolTip1.SetToolTip(this.lblHeaderPeople_Percentage, "Pulsa para visualizar la fase de Personas");
			this.lblHeaderPeople_Percentage.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderPeople_Percentage.Click += new System.EventHandler(this.ultraGroupBoxHeaderPeople_Click);
			this.lblHeaderPeople_Percentage.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderPeople_Title
			// 
			this.lblHeaderPeople_Title.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderPeople_Title.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderPeople_Title.Location = new System.Drawing.Point(16, 8);
			this.lblHeaderPeople_Title.Name = "lblHeaderPeople_Title";
			this.lblHeaderPeople_Title.Size = new System.Drawing.Size(132, 20);
			this.lblHeaderPeople_Title.TabIndex = 8;
			this.lblHeaderPeople_Title.Text = "1. Personas";
			this.toolTip1.SetToolTip(this.lblHeaderPeople_Title, "Pulsa para visualizar la fase de Personas");
			this.lblHeaderPeople_Title.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderPeople_Title.Click += new System.EventHandler(this.ultraGroupBoxHeaderPeople_Click);
			this.lblHeaderPeople_Title.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// ultraGroupBoxHeaderTraining
			// 
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.ultraGroupBoxHeaderTraining.Appearance = appearance8;
			this.ultraGroupBoxHeaderTraining.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.UltraFlat;
			appearance37.BackColor = System.Drawing.Color.SteelBlue;
			this.ultraGroupBoxHeaderTraining.ContentAreaAppearance = appearance37;
			this.ultraGroupBoxHeaderTraining.Controls.Add(this.lblHeaderTraining_Percentage);
			this.ultraGroupBoxHeaderTraining.Controls.Add(this.lblHeaderTraining_Title);
			this.ultraGroupBoxHeaderTraining.Location = new System.Drawing.Point(606, 13);
			this.ultraGroupBoxHeaderTraining.Name = "ultraGroupBoxHeaderTraining";
			this.ultraGroupBoxHeaderTraining.Size = new System.Drawing.Size(157, 54);
			this.ultraGroupBoxHeaderTraining.TabIndex = 16;
			this.toolTip1.SetToolTip(this.ultraGroupBoxHeaderTraining, "Pulsa para visualizar la fase de Formación");
			this.ultraGroupBoxHeaderTraining.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.ultraGroupBoxHeaderTraining.Click += new System.EventHandler(this.ultraGroupBoxHeaderTraining_Click);
			this.ultraGroupBoxHeaderTraining.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderTraining_Percentage
			// 
			this.lblHeaderTraining_Percentage.AutoSize = true;
			this.lblHeaderTraining_Percentage.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderTraining_Percentage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderTraining_Percentage.ForeColor = System.Drawing.Color.White;
			this.lblHeaderTraining_Percentage.Location = new System.Drawing.Point(33, 30);
			this.lblHeaderTraining_Percentage.Name = "lblHeaderTraining_Percentage";
			this.lblHeaderTraining_Percentage.Size = new System.Drawing.Size(95, 14);
			this.lblHeaderTraining_Percentage.TabIndex = 14;
			this.lblHeaderTraining_Percentage.Text = "0% Completado";
			this.toolTip1.SetToolTip(this.lblHeaderTraining_Percentage, "Pulsa para visualizar la fase de Formación");
			this.lblHeaderTraining_Percentage.Visible = false;
			this.lblHeaderTraining_Percentage.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderTraining_Percentage.Click += new System.EventHandler(this.ultraGroupBoxHeaderTraining_Click);
			this.lblHeaderTraining_Percentage.Enter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			this.lblHeaderTraining_Percentage.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// lblHeaderTraining_Title
			// 
			this.lblHeaderTraining_Title.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderTraining_Title.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderTraining_Title.ForeColor = System.Drawing.Color.White;
			this.lblHeaderTraining_Title.Location = new System.Drawing.Point(14, 8);
			this.lblHeaderTraining_Title.Name = "lblHeaderTraining_Title";
			this.lblHeaderTraining_Title.Size = new System.Drawing.Size(136, 20);
			this.lblHeaderTraining_Title.TabIndex = 8;
			this.lblHeaderTraining_Title.Text = "4. Formación";
			this.toolTip1.SetToolTip(this.lblHeaderTraining_Title, "Pulsa para visualizar la fase de Formación");
			this.lblHeaderTraining_Title.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseLeave);
			this.lblHeaderTraining_Title.Click += new System.EventHandler(this.ultraGroupBoxHeaderTraining_Click);
			this.lblHeaderTraining_Title.Enter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			this.lblHeaderTraining_Title.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderPeople_MouseEnter);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 88);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1019, 790);
			this.panel2.TabIndex = 7;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lblTraining_Percentage);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(1019, 790);
			this.panel5.TabIndex = 1;
			// 
			// AssistantForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1019, 878);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelArrows);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "AssistantForm";
			this.Text = "AssistantForm";
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.expgbCosts)).EndInit();
			this.expgbCosts.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel11.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleCosts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbWorkCenters)).EndInit();
			this.expgbWorkCenters.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel10.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWorkCenter2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWorkCenter1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPanelPeopleRight)).EndInit();
			this.ultraGroupBoxPanelPeopleRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPeopleStatus)).EndInit();
			this.ultraGroupBoxPeopleStatus.ResumeLayout(false);
			this.ultraGroupBoxPeopleStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPeopleInfo)).EndInit();
			this.ultraGroupBoxPeopleInfo.ResumeLayout(false);
			this.ultraGroupBoxPeopleInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPeopleHelp)).EndInit();
			this.ultraGroupBoxPeopleHelp.ResumeLayout(false);
			this.ultraGroupBoxPeopleHelp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbPeopleSalary)).EndInit();
			this.expgbPeopleSalary.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleSalary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbPeoplePersonal)).EndInit();
			this.expgbPeoplePersonal.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeoplePersonal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbPeopleProfesional)).EndInit();
			this.expgbPeopleProfesional.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxContracts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleAdministrative)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbPeopleCV)).EndInit();
			this.expgbPeopleCV.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleExperience)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleQualifications)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleLanguages)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxpanelJobRight)).EndInit();
			this.ultraGroupBoxpanelJobRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxJobStatus)).EndInit();
			this.ultraGroupBoxJobStatus.ResumeLayout(false);
			this.ultraGroupBoxJobStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxJobInfo)).EndInit();
			this.ultraGroupBoxJobInfo.ResumeLayout(false);
			this.ultraGroupBoxJobInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxJobHelp)).EndInit();
			this.ultraGroupBoxJobHelp.ResumeLayout(false);
			this.ultraGroupBoxJobHelp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbOrgChart)).EndInit();
			this.expgbOrgChart.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel6.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxJobOrgChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbJobDescription)).EndInit();
			this.expgbJobDescription.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxJobResponsability)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxJobMission)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.ultraTabPageControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxpanelCompetenceRight)).EndInit();
			this.ultraGroupBoxpanelCompetenceRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCompetenceStatus)).EndInit();
			this.ultraGroupBoxCompetenceStatus.ResumeLayout(false);
			this.ultraGroupBoxCompetenceStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCompetenceInfo)).EndInit();
			this.ultraGroupBoxCompetenceInfo.ResumeLayout(false);
			this.ultraGroupBoxCompetenceInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCompetenceHelp)).EndInit();
			this.ultraGroupBoxCompetenceHelp.ResumeLayout(false);
			this.ultraGroupBoxCompetenceHelp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbCompetenceEmployeeProfile)).EndInit();
			this.expgbCompetenceEmployeeProfile.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel7.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompetenceEmployeeProfile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbCompetenceJobProfile)).EndInit();
			this.expgbCompetenceJobProfile.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel8.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompetenceJobProfile)).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			this.ultraTabPageControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxpanelTrainingRight)).EndInit();
			this.ultraGroupBoxpanelTrainingRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTrainingStatus)).EndInit();
			this.ultraGroupBoxTrainingStatus.ResumeLayout(false);
			this.ultraGroupBoxTrainingStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTrainingInfo)).EndInit();
			this.ultraGroupBoxTrainingInfo.ResumeLayout(false);
			this.ultraGroupBoxTrainingInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTrainingHelp)).EndInit();
			this.ultraGroupBoxTrainingHelp.ResumeLayout(false);
			this.ultraGroupBoxTrainingHelp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expgbTrainingPlanDesign)).EndInit();
			this.expgbTrainingPlanDesign.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel9.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraining)).EndInit();
			this.ultraTabPageControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lblCollaborators)).EndInit();
			this.lblCollaborators.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGarnerexFooter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBCN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCCZ)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGarnerex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTraining_Percentage)).EndInit();
			this.lblTraining_Percentage.ResumeLayout(false);
			this.panelArrows.ResumeLayout(false);
			this.panelArrows.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderCompetences)).EndInit();
			this.ultraGroupBoxHeaderCompetences.ResumeLayout(false);
			this.ultraGroupBoxHeaderCompetences.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderJobs)).EndInit();
			this.ultraGroupBoxHeaderJobs.ResumeLayout(false);
			this.ultraGroupBoxHeaderJobs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderPeople)).EndInit();
			this.ultraGroupBoxHeaderPeople.ResumeLayout(false);
			this.ultraGroupBoxHeaderPeople.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderTraining)).EndInit();
			this.ultraGroupBoxHeaderTraining.ResumeLayout(false);
			this.ultraGroupBoxHeaderTraining.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
