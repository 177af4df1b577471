/*
 * Builds the assistant's people page: a right-docked panel holding status, help and notice boxes,
 * plus four collapsed expandable sections whose coloured label variants start hidden, shown by
 * runtime code elsewhere.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Appearance = Infragistics.Win.Appearance;

using Neo.classes;
using System.Diagnostics.Eventing.Reader;
using Neo.Properties;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.application.assistant {
  public partial class AssistantForm : Form {
    /// <summary>
    /// Every field used here is dereferenced without a null check, so all of these controls must
    /// already be constructed before this method runs.
    /// </summary>
    private void InitializeComponentPart2() {
      this.ultraGroupBoxPanelPeopleRight.Appearance = new Appearance {
        BackColor = Color.White,
        BackColor2 = Color.AliceBlue,
        BackGradientStyle = GradientStyle.Vertical
      };
      this.ultraGroupBoxPanelPeopleRight.BorderStyle =
          Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
      this.ultraGroupBoxPanelPeopleRight.Controls.Add(this.btnShowInitialPage);
      this.ultraGroupBoxPanelPeopleRight.Controls.Add(this.ultraGroupBoxPeopleStatus);
      this.ultraGroupBoxPanelPeopleRight.Controls.Add(this.ultraGroupBoxPeopleInfo);
      this.ultraGroupBoxPanelPeopleRight.Controls.Add(this.ultraGroupBoxPeopleHelp);
      this.ultraGroupBoxPanelPeopleRight.Dock = DockStyle.Right;
      this.ultraGroupBoxPanelPeopleRight.Location = new Point(738, 0);
      this.ultraGroupBoxPanelPeopleRight.Name = "ultraGroupBoxPanelPeopleRight";
      this.ultraGroupBoxPanelPeopleRight.Size = new Size(264, 803);
      this.ultraGroupBoxPanelPeopleRight.TabIndex = 69;

      this.btnShowInitialPage.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
      this.btnShowInitialPage.Image = Resources._16_E2;
      this.btnShowInitialPage.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnShowInitialPage.Location = new Point(83, 759);
      this.btnShowInitialPage.Name = "btnShowInitialPage";
      this.btnShowInitialPage.Size = new Size(167, 28);
      this.btnShowInitialPage.TabIndex = 6;
      this.btnShowInitialPage.Text = "Mostrar página inicial";
      this.btnShowInitialPage.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.btnShowInitialPage.UseVisualStyleBackColor = true;
      this.btnShowInitialPage.Click += new EventHandler(this.btnShowInitialPage_Click);

      this.ultraGroupBoxPeopleStatus.Appearance = new Appearance {
        BorderColor = Color.CornflowerBlue
      };
      this.ultraGroupBoxPeopleStatus.BorderStyle =
          Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
      this.ultraGroupBoxPeopleStatus.ContentAreaAppearance = new Appearance {
        BackColor = Color.White,
        BackColor2 = Color.AliceBlue,
        BackGradientStyle = GradientStyle.Vertical,
        BorderColor = Color.SteelBlue
      };
      this.ultraGroupBoxPeopleStatus.Controls.Add(this.pictureBox6);
      this.ultraGroupBoxPeopleStatus.Controls.Add(this.lblPeopleStatusWorkCenters);
      this.ultraGroupBoxPeopleStatus.Controls.Add(this.lblPeopleStatusHistoric);
      this.ultraGroupBoxPeopleStatus.Controls.Add(this.lblPeopleStatusTitle);
      this.ultraGroupBoxPeopleStatus.Controls.Add(this.lblPeopleStatusActive);
      this.ultraGroupBoxPeopleStatus.Location = new Point(12, 22);
      this.ultraGroupBoxPeopleStatus.Name = "ultraGroupBoxPeopleStatus";
      this.ultraGroupBoxPeopleStatus.Size = new Size(240, 96);
      this.ultraGroupBoxPeopleStatus.TabIndex = 2;

      this.pictureBox6.BackColor = Color.Transparent;
      this.pictureBox6.Image = Resources._16_INFORMATION;
      this.pictureBox6.Location = new Point(16, 13);
      this.pictureBox6.Name = "pictureBox6";
      this.pictureBox6.Size = new Size(16, 16);
      this.pictureBox6.TabIndex = 77;
      this.pictureBox6.TabStop = false;

      this.lblPeopleStatusWorkCenters.AutoSize = true;
      this.lblPeopleStatusWorkCenters.BackColor = Color.Transparent;
      this.lblPeopleStatusWorkCenters.Font =
          new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblPeopleStatusWorkCenters.ForeColor = Color.DimGray;
      this.lblPeopleStatusWorkCenters.Location = new Point(37, 71);
      this.lblPeopleStatusWorkCenters.Name = "lblPeopleStatusWorkCenters";
      this.lblPeopleStatusWorkCenters.Size = new Size(141, 17);
      this.lblPeopleStatusWorkCenters.TabIndex = 70;
      this.lblPeopleStatusWorkCenters.Text = "10 centros de trabajo";

      this.lblPeopleStatusHistoric.AutoSize = true;
      this.lblPeopleStatusHistoric.BackColor = Color.Transparent;
      this.lblPeopleStatusHistoric.Font =
          new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblPeopleStatusHistoric.ForeColor = Color.DimGray;
      this.lblPeopleStatusHistoric.Location = new Point(37, 53);
      this.lblPeopleStatusHistoric.Name = "lblPeopleStatusHistoric";
      this.lblPeopleStatusHistoric.Size = new Size(135, 17);
      this.lblPeopleStatusHistoric.TabIndex = 5;
      this.lblPeopleStatusHistoric.Text = "3 personas históricas";

      this.lblPeopleStatusTitle.AutoSize = true;
      this.lblPeopleStatusTitle.BackColor = Color.Transparent;
      this.lblPeopleStatusTitle.Font =
          new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleStatusTitle.Location = new Point(38, 13);
      this.lblPeopleStatusTitle.Name = "lblPeopleStatusTitle";
      this.lblPeopleStatusTitle.Size = new Size(144, 17);
      this.lblPeopleStatusTitle.TabIndex = 3;
      this.lblPeopleStatusTitle.Text = "Estado de Situación";

      this.lblPeopleStatusActive.AutoSize = true;
      this.lblPeopleStatusActive.BackColor = Color.Transparent;
      this.lblPeopleStatusActive.Font =
          new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblPeopleStatusActive.ForeColor = Color.DimGray;
      this.lblPeopleStatusActive.Location = new Point(37, 35);
      this.lblPeopleStatusActive.Name = "lblPeopleStatusActive";
      this.lblPeopleStatusActive.Size = new Size(129, 17);
      this.lblPeopleStatusActive.TabIndex = 4;
      this.lblPeopleStatusActive.Text = "44 personas activas";
      this.ultraGroupBoxPeopleInfo.BorderStyle =
          Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
      this.ultraGroupBoxPeopleInfo.ContentAreaAppearance = new Appearance {
        BackColor = Color.White,
        BackColor2 = Color.Gold,
        BackGradientStyle = GradientStyle.Vertical,
        BorderColor = Color.Gold
      };

      this.ultraGroupBoxPeopleInfo.Controls.Add(this.pictureBox8);
      this.ultraGroupBoxPeopleInfo.Controls.Add(this.lblPeopleInfo_Contract1);
      this.ultraGroupBoxPeopleInfo.Controls.Add(this.lnkPeopleInfo_Contract);
      this.ultraGroupBoxPeopleInfo.Controls.Add(this.lblPeopleInfoTitle);
      this.ultraGroupBoxPeopleInfo.Controls.Add(this.lblPeopleInfo_Contract2);
      this.ultraGroupBoxPeopleInfo.Location = new Point(12, 320);
      this.ultraGroupBoxPeopleInfo.Name = "ultraGroupBoxPeopleInfo";
      this.ultraGroupBoxPeopleInfo.Size = new Size(240, 104);
      this.ultraGroupBoxPeopleInfo.TabIndex = 4;

      this.pictureBox8.BackColor = Color.Transparent;
      this.pictureBox8.Image = Resources._16_CLOCK_RED;
      this.pictureBox8.Location = new Point(16, 16);
      this.pictureBox8.Name = "pictureBox8";
      this.pictureBox8.Size = new Size(16, 16);
      this.pictureBox8.TabIndex = 79;
      this.pictureBox8.TabStop = false;

      this.lblPeopleInfo_Contract1.BackColor = Color.Transparent;
      this.lblPeopleInfo_Contract1.Font =
          new Font("Tahoma", 9.8F);
      this.lblPeopleInfo_Contract1.Location = new Point(99, 37);
      this.lblPeopleInfo_Contract1.Name = "lblPeopleInfo_Contract1";
      this.lblPeopleInfo_Contract1.Size = new Size(139, 17);
      this.lblPeopleInfo_Contract1.TabIndex = 16;
      this.lblPeopleInfo_Contract1.Text = "finalizan su contrato";

      this.lnkPeopleInfo_Contract.AutoSize = true;
      this.lnkPeopleInfo_Contract.BackColor = Color.Transparent;
      this.lnkPeopleInfo_Contract.Font =
          new Font("Tahoma", 9.8F);
      this.lnkPeopleInfo_Contract.Location = new Point(13, 37);
      this.lnkPeopleInfo_Contract.Name = "lnkPeopleInfo_Contract";
      this.lnkPeopleInfo_Contract.Size = new Size(91, 17);
      this.lnkPeopleInfo_Contract.TabIndex = 15;
      this.lnkPeopleInfo_Contract.TabStop = true;
      this.lnkPeopleInfo_Contract.Text = "120 personas";
      this.lnkPeopleInfo_Contract.LinkClicked += new
          LinkLabelLinkClickedEventHandler(this.lnkPeopleInfo_Contract_LinkClicked);

      this.lblPeopleInfoTitle.AutoSize = true;
      this.lblPeopleInfoTitle.BackColor = Color.Transparent;
      this.lblPeopleInfoTitle.Font =
          new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleInfoTitle.Location = new Point(36, 16);
      this.lblPeopleInfoTitle.Name = "lblPeopleInfoTitle";
      this.lblPeopleInfoTitle.Size = new Size(52, 17);
      this.lblPeopleInfoTitle.TabIndex = 1;
      this.lblPeopleInfoTitle.Text = "Avisos";

      this.lblPeopleInfo_Contract2.BackColor = Color.Transparent;
      this.lblPeopleInfo_Contract2.Font =
          new Font("Tahoma", 9.8F);
      this.lblPeopleInfo_Contract2.Location = new Point(16, 55);
      this.lblPeopleInfo_Contract2.Name = "lblPeopleInfo_Contract2";
      this.lblPeopleInfo_Contract2.Size = new Size(213, 34);
      this.lblPeopleInfo_Contract2.TabIndex = 0;
      this.lblPeopleInfo_Contract2.Text = "en menos de 30 días";
      this.ultraGroupBoxPeopleHelp.BorderStyle =
          Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
      this.ultraGroupBoxPeopleHelp.ContentAreaAppearance = new Appearance {
        BackColor = Color.White,
        BackColor2 = Color.AliceBlue,
        BackGradientStyle = GradientStyle.Vertical,
        BorderColor = Color.SteelBlue
      };

      this.ultraGroupBoxPeopleHelp.Controls.Add(this.pictureBox7);
      this.ultraGroupBoxPeopleHelp.Controls.Add(this.lblPeopleHelpTitle);
      this.ultraGroupBoxPeopleHelp.Controls.Add(this.lblPeopleHelp1);
      this.ultraGroupBoxPeopleHelp.Location = new Point(11, 134);
      this.ultraGroupBoxPeopleHelp.Name = "ultraGroupBoxPeopleHelp";
      this.ultraGroupBoxPeopleHelp.Size = new Size(240, 120);
      this.ultraGroupBoxPeopleHelp.TabIndex = 3;

      this.pictureBox7.BackColor = Color.Transparent;
      this.pictureBox7.Image = Resources._16_LIGHTBULB;
      this.pictureBox7.Location = new Point(16, 9);
      this.pictureBox7.Name = "pictureBox7";
      this.pictureBox7.Size = new Size(16, 16);
      this.pictureBox7.TabIndex = 78;
      this.pictureBox7.TabStop = false;

      this.lblPeopleHelpTitle.AutoSize = true;
      this.lblPeopleHelpTitle.BackColor = Color.Transparent;
      this.lblPeopleHelpTitle.Font =
          new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleHelpTitle.Location = new Point(38, 8);
      this.lblPeopleHelpTitle.Name = "lblPeopleHelpTitle";
      this.lblPeopleHelpTitle.Size = new Size(54, 18);
      this.lblPeopleHelpTitle.TabIndex = 1;
      this.lblPeopleHelpTitle.Text = "Ayuda";

      this.lblPeopleHelp1.BackColor = Color.Transparent;
      this.lblPeopleHelp1.Font =
          new Font("Tahoma", 9.8F);
      this.lblPeopleHelp1.Location = new Point(14, 28);
      this.lblPeopleHelp1.Name = "lblPeopleHelp1";
      this.lblPeopleHelp1.Size = new Size(218, 77);
      this.lblPeopleHelp1.TabIndex = 0;
      this.lblPeopleHelp1.Text =
          "Si tienes dudas sobre raldavo o sobre la formación de personas, " +
          "utiliza la opción 'Ayuda' del menú de navegación.";

      this.lblPeople1_5Number.BackColor = Color.Transparent;
      this.lblPeople1_5Number.Font =
          new Font("Tahoma", 40F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeople1_5Number.ForeColor = Color.Gainsboro;
      this.lblPeople1_5Number.Location = new Point(7, 519);
      this.lblPeople1_5Number.Name = "lblPeople1_5Number";
      this.lblPeople1_5Number.Size = new Size(44, 68);
      this.lblPeople1_5Number.TabIndex = 68;
      this.lblPeople1_5Number.Text = "5";

      this.lblPeople1_4Number.BackColor = Color.Transparent;
      this.lblPeople1_4Number.Font =
          new Font("Tahoma", 40F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeople1_4Number.ForeColor = Color.Gainsboro;
      this.lblPeople1_4Number.Location = new Point(7, 362);
      this.lblPeople1_4Number.Name = "lblPeople1_4Number";
      this.lblPeople1_4Number.Size = new Size(44, 68);
      this.lblPeople1_4Number.TabIndex = 67;
      this.lblPeople1_4Number.Text = "4";

      this.lblPeople1_3Number.BackColor = Color.Transparent;
      this.lblPeople1_3Number.Font =
          new Font("Tahoma", 40F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeople1_3Number.ForeColor = Color.Gainsboro;
      this.lblPeople1_3Number.Location = new Point(7, 231);
      this.lblPeople1_3Number.Name = "lblPeople1_3Number";
      this.lblPeople1_3Number.Size = new Size(44, 68);
      this.lblPeople1_3Number.TabIndex = 66;
      this.lblPeople1_3Number.Text = "3";

      this.label19.BackColor = Color.Transparent;
      this.label19.Font =
          new Font("Tahoma", 40F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.label19.ForeColor = Color.Gainsboro;
      this.label19.Location = new Point(7, 122);
      this.label19.Name = "label19";
      this.label19.Size = new Size(44, 68);
      this.label19.TabIndex = 65;
      this.label19.Text = "2";

      this.label18.BackColor = Color.Transparent;
      this.label18.Font =
          new Font("Tahoma", 40F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.label18.ForeColor = Color.Gainsboro;
      this.label18.Location = new Point(7, 57);
      this.label18.Name = "label18";
      this.label18.Size = new Size(44, 68);
      this.label18.TabIndex = 64;
      this.label18.Text = "1";
      this.expgbPeopleSalary.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.expgbPeopleSalary.Appearance = new Appearance {
        BackColor = Color.Transparent
      };
      this.expgbPeopleSalary.BorderStyle =
          Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
      this.expgbPeopleSalary.Controls.Add(this.ultraExpandableGroupBoxPanel4);
      this.expgbPeopleSalary.Expanded = false;
      this.expgbPeopleSalary.ExpandedSize = new Size(628, 69);
      this.expgbPeopleSalary.HeaderAppearance = new Appearance {
        FontData = {
          BoldAsString = "True",
          Name = "Tahoma",
          SizeInPoints = 11F
        },
        ForeColor = Color.Black
      };
      this.expgbPeopleSalary.Location = new Point(57, 527);
      this.expgbPeopleSalary.Name = "expgbPeopleSalary";
      this.expgbPeopleSalary.Size = new Size(628, 22);
      this.expgbPeopleSalary.TabIndex = 51;
      this.expgbPeopleSalary.Text = "Datos salTahomaes";
      this.expgbPeopleSalary.ExpandedStateChanged +=
          new EventHandler(this.expgbPeopleSalary_ExpandedStateChanged);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.lblPeopleSalary_Yellow1);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.lblPeopleSalary_Yellow2);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.lblPeopleSalary_Green);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.lblPeopleSalary_Red);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.pictureBoxPeopleSalary);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.lnkPeopleSalary);
      this.ultraExpandableGroupBoxPanel4.Location = new Point(-10000, -10000);
      this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
      this.ultraExpandableGroupBoxPanel4.Size = new Size(666, 44);
      this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
      this.ultraExpandableGroupBoxPanel4.Visible = false;

      this.lblPeopleSalary_Yellow1.AutoSize = true;
      this.lblPeopleSalary_Yellow1.BackColor = Color.Transparent;
      this.lblPeopleSalary_Yellow1.Location = new Point(115, 15);
      this.lblPeopleSalary_Yellow1.Name = "lblPeopleSalary_Yellow1";
      this.lblPeopleSalary_Yellow1.Size = new Size(138, 16);
      this.lblPeopleSalary_Yellow1.TabIndex = 72;
      this.lblPeopleSalary_Yellow1.Text = "tienen incompletos sus";

      this.lblPeopleSalary_Yellow2.AutoSize = true;
      this.lblPeopleSalary_Yellow2.BackColor = Color.Transparent;
      this.lblPeopleSalary_Yellow2.Font =
          new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleSalary_Yellow2.Location = new Point(253, 15);
      this.lblPeopleSalary_Yellow2.Name = "lblPeopleSalary_Yellow2";
      this.lblPeopleSalary_Yellow2.Size = new Size(132, 16);
      this.lblPeopleSalary_Yellow2.TabIndex = 71;
      this.lblPeopleSalary_Yellow2.Text = "datos salTahomaes";

      this.lblPeopleSalary_Green.AutoSize = true;
      this.lblPeopleSalary_Green.BackColor = Color.Transparent;
      this.lblPeopleSalary_Green.Location = new Point(330, 17);
      this.lblPeopleSalary_Green.Name = "lblPeopleSalary_Green";
      this.lblPeopleSalary_Green.Size = new Size(283, 16);
      this.lblPeopleSalary_Green.TabIndex = 60;
      this.lblPeopleSalary_Green.Text = "Todos los empleados tienen datos salTahomaes";
      this.lblPeopleSalary_Green.Visible = false;

      this.lblPeopleSalary_Red.AutoSize = true;
      this.lblPeopleSalary_Red.BackColor = Color.Transparent;
      this.lblPeopleSalary_Red.Location = new Point(332, 5);
      this.lblPeopleSalary_Red.Name = "lblPeopleSalary_Red";
      this.lblPeopleSalary_Red.Size = new Size(306, 16);
      this.lblPeopleSalary_Red.TabIndex = 57;
      this.lblPeopleSalary_Red.Text = "Ninguna persona tiene definidos datos salTahomaes";
      this.lblPeopleSalary_Red.Visible = false;

      this.pictureBoxPeopleSalary.Image = Resources._16_DIAMOND_YELLOW;
      this.pictureBoxPeopleSalary.Location = new Point(7, 15);
      this.pictureBoxPeopleSalary.Name = "pictureBoxPeopleSalary";
      this.pictureBoxPeopleSalary.Size = new Size(16, 16);
      this.pictureBoxPeopleSalary.TabIndex = 53;
      this.pictureBoxPeopleSalary.TabStop = false;

      this.lnkPeopleSalary.AutoSize = true;
      this.lnkPeopleSalary.BackColor = Color.Transparent;
      this.lnkPeopleSalary.Location = new Point(27, 15);
      this.lnkPeopleSalary.Name = "lnkPeopleSalary";
      this.lnkPeopleSalary.Size = new Size(90, 16);
      this.lnkPeopleSalary.TabIndex = 42;
      this.lnkPeopleSalary.TabStop = true;
      this.lnkPeopleSalary.Text = "120 persona/s";
      this.lnkPeopleSalary.LinkClicked +=
          new LinkLabelLinkClickedEventHandler(this.lnkPeopleSalary_LinkClicked);
      this.expgbPeoplePersonal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.expgbPeoplePersonal.Appearance = new Appearance {
        BackColor = Color.Transparent
      };
      this.expgbPeoplePersonal.BorderStyle =
            Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
      this.expgbPeoplePersonal.Controls.Add(this.ultraExpandableGroupBoxPanel3);
      this.expgbPeoplePersonal.Expanded = false;
      this.expgbPeoplePersonal.ExpandedSize = new Size(636, 69);
      this.expgbPeoplePersonal.HeaderAppearance = new Appearance {
        FontData = {
          BoldAsString = "True",
          Name = "Tahoma",
          SizeInPoints = 11F
        },
        ForeColor = Color.Black
      };
      this.expgbPeoplePersonal.Location = new Point(57, 129);
      this.expgbPeoplePersonal.Name = "expgbPeoplePersonal";
      this.expgbPeoplePersonal.Size = new Size(636, 22);
      this.expgbPeoplePersonal.TabIndex = 48;
      this.expgbPeoplePersonal.Text = "Datos personales";
      this.expgbPeoplePersonal.ExpandedStateChanged +=
          new EventHandler(this.expgbPeoplePersonal_ExpandedStateChanged);
      this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lblPeoplePersonal_Yellow1);
      this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lblPeoplePersonal_Yellow2);
      this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lblPeoplePersonal_Red);
      this.ultraExpandableGroupBoxPanel3.Controls.Add(this.pictureBoxPeoplePersonal);
      this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lblPeoplePersonal_Green);
      this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lnkPeoplePersonal);
      this.ultraExpandableGroupBoxPanel3.Location = new Point(-10000, -10000);
      this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
      this.ultraExpandableGroupBoxPanel3.Size = new Size(680, 47);
      this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
      this.ultraExpandableGroupBoxPanel3.Visible = false;

      this.lblPeoplePersonal_Yellow1.AutoSize = true;
      this.lblPeoplePersonal_Yellow1.BackColor = Color.Transparent;
      this.lblPeoplePersonal_Yellow1.Location = new Point(115, 13);
      this.lblPeoplePersonal_Yellow1.Name = "lblPeoplePersonal_Yellow1";
      this.lblPeoplePersonal_Yellow1.Size = new Size(138, 16);
      this.lblPeoplePersonal_Yellow1.TabIndex = 55;
      this.lblPeoplePersonal_Yellow1.Text = "tienen incompletos sus";

      this.lblPeoplePersonal_Yellow2.AutoSize = true;
      this.lblPeoplePersonal_Yellow2.BackColor = Color.Transparent;
      this.lblPeoplePersonal_Yellow2.Font =
           new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeoplePersonal_Yellow2.Location = new Point(255, 13);
      this.lblPeoplePersonal_Yellow2.Name = "lblPeoplePersonal_Yellow2";
      this.lblPeoplePersonal_Yellow2.Size = new Size(120, 16);
      this.lblPeoplePersonal_Yellow2.TabIndex = 54;
      this.lblPeoplePersonal_Yellow2.Text = "datos personales";

      this.lblPeoplePersonal_Red.AutoSize = true;
      this.lblPeoplePersonal_Red.BackColor = Color.Transparent;
      this.lblPeoplePersonal_Red.Location = new Point(222, 29);
      this.lblPeoplePersonal_Red.Name = "lblPeoplePersonal_Red";
      this.lblPeoplePersonal_Red.Size = new Size(292, 16);
      this.lblPeoplePersonal_Red.TabIndex = 53;
      this.lblPeoplePersonal_Red.Text = "Ninguna persona tiene definidos datos personales";
      this.lblPeoplePersonal_Red.Visible = false;

      this.pictureBoxPeoplePersonal.Image = Resources._16_DIAMOND_YELLOW;
      this.pictureBoxPeoplePersonal.Location = new Point(9, 13);
      this.pictureBoxPeoplePersonal.Name = "pictureBoxPeoplePersonal";
      this.pictureBoxPeoplePersonal.Size = new Size(16, 16);
      this.pictureBoxPeoplePersonal.TabIndex = 52;
      this.pictureBoxPeoplePersonal.TabStop = false;

      this.lblPeoplePersonal_Green.AutoSize = true;
      this.lblPeoplePersonal_Green.BackColor = Color.Transparent;
      this.lblPeoplePersonal_Green.Location = new Point(217, 2);
      this.lblPeoplePersonal_Green.Name = "lblPeoplePersonal_Green";
      this.lblPeoplePersonal_Green.Size = new Size(354, 16);
      this.lblPeoplePersonal_Green.TabIndex = 12;
      this.lblPeoplePersonal_Green.Text = "Todos los empleados tienen completos sus datos personales";
      this.lblPeoplePersonal_Green.Visible = false;

      this.lnkPeoplePersonal.AutoSize = true;
      this.lnkPeoplePersonal.BackColor = Color.Transparent;
      this.lnkPeoplePersonal.Location = new Point(27, 13);
      this.lnkPeoplePersonal.Name = "lnkPeoplePersonal";
      this.lnkPeoplePersonal.Size = new Size(90, 16);
      this.lnkPeoplePersonal.TabIndex = 14;
      this.lnkPeoplePersonal.TabStop = true;
      this.lnkPeoplePersonal.Text = "120 persona/s";
      this.lnkPeoplePersonal.LinkClicked +=
          new LinkLabelLinkClickedEventHandler(this.lnkPeoplePersonal_LinkClicked);
      this.expgbPeopleProfesional.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.expgbPeopleProfesional.Appearance = new Appearance {
        BackColor = Color.Transparent
      };
      this.expgbPeopleProfesional.BorderStyle =
             Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
      this.expgbPeopleProfesional.Controls.Add(this.ultraExpandableGroupBoxPanel2);
      this.expgbPeopleProfesional.Expanded = false;
      this.expgbPeopleProfesional.ExpandedSize = new Size(633, 93);
      this.expgbPeopleProfesional.Font =
          new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.expgbPeopleProfesional.HeaderAppearance = new Appearance {
        FontData = {
          BoldAsString = "True",
          Name = "Tahoma",
          SizeInPoints = 11F
        },
        ForeColor = Color.Black
      };
      this.expgbPeopleProfesional.Location = new Point(57, 238);
      this.expgbPeopleProfesional.Name = "expgbPeopleProfesional";
      this.expgbPeopleProfesional.Size = new Size(633, 22);
      this.expgbPeopleProfesional.TabIndex = 47;
      this.expgbPeopleProfesional.Text = "Datos profesionales";
      this.expgbPeopleProfesional.ExpandedStateChanged +=
          new EventHandler(this.expgbPeopleProfesional_ExpandedStateChanged);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lnkLabelConfig2);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lnkLabelConfig1);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleContracts_Yellow1);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleContracts_Yellow2);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleContracts_RedNoEmps);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleAdministrative_RedNoEmps);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleContracts_Green);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleAdministrative_Green);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.pictureBoxContracts);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.pictureBoxPeopleAdministrative);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lnkPeopleAdministrative);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleAdministrative_Yellow1);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleAdministrative_Yellow2);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lnkPeopleContracts);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleContracts_Red);
      this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblPeopleAdministrative_Red);
      this.ultraExpandableGroupBoxPanel2.Location = new Point(-10000, -10000);
      this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
      this.ultraExpandableGroupBoxPanel2.Size = new Size(671, 68);
      this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
      this.ultraExpandableGroupBoxPanel2.Visible = false;

      this.lnkLabelConfig2.AutoSize = true;
      this.lnkLabelConfig2.Location = new Point(476, 38);
      this.lnkLabelConfig2.Name = "lnkLabelConfig2";
      this.lnkLabelConfig2.Size = new Size(86, 16);
      this.lnkLabelConfig2.TabIndex = 65;
      this.lnkLabelConfig2.TabStop = true;
      this.lnkLabelConfig2.Text = "Configuración";
      this.lnkLabelConfig2.LinkClicked += new
          LinkLabelLinkClickedEventHandler(this.lnkLabelConfig2_LinkClicked_1);

      this.lnkLabelConfig1.AutoSize = true;
      this.lnkLabelConfig1.Location = new Point(476, 13);
      this.lnkLabelConfig1.Name = "lnkLabelConfig1";
      this.lnkLabelConfig1.Size = new Size(86, 16);
      this.lnkLabelConfig1.TabIndex = 64;
      this.lnkLabelConfig1.TabStop = true;
      this.lnkLabelConfig1.Text = "Configuración";
      this.lnkLabelConfig1.LinkClicked +=
          new LinkLabelLinkClickedEventHandler(this.lnkLabelConfig1_LinkClicked);

      this.lblPeopleContracts_Yellow1.AutoSize = true;
      this.lblPeopleContracts_Yellow1.BackColor = Color.Transparent;
      this.lblPeopleContracts_Yellow1.Location = new Point(116, 38);
      this.lblPeopleContracts_Yellow1.Name = "lblPeopleContracts_Yellow1";
      this.lblPeopleContracts_Yellow1.Size = new Size(71, 16);
      this.lblPeopleContracts_Yellow1.TabIndex = 63;
      this.lblPeopleContracts_Yellow1.Text = "carecen de";

      this.lblPeopleContracts_Yellow2.AutoSize = true;
      this.lblPeopleContracts_Yellow2.BackColor = Color.Transparent;
      this.lblPeopleContracts_Yellow2.Font =
          new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleContracts_Yellow2.Location = new Point(184, 38);
      this.lblPeopleContracts_Yellow2.Name = "lblPeopleContracts_Yellow2";
      this.lblPeopleContracts_Yellow2.Size = new Size(116, 16);
      this.lblPeopleContracts_Yellow2.TabIndex = 62;
      this.lblPeopleContracts_Yellow2.Text = "contrato abierto";

      this.lblPeopleContracts_RedNoEmps.AutoSize = true;
      this.lblPeopleContracts_RedNoEmps.BackColor = Color.Transparent;
      this.lblPeopleContracts_RedNoEmps.Location = new Point(340, 38);
      this.lblPeopleContracts_RedNoEmps.Name = "lblPeopleContracts_RedNoEmps";
      this.lblPeopleContracts_RedNoEmps.Size = new Size(243, 16);
      this.lblPeopleContracts_RedNoEmps.TabIndex = 61;
      this.lblPeopleContracts_RedNoEmps.Text = "Ninguna persona tiene contratos abiertos";
      this.lblPeopleContracts_RedNoEmps.Visible = false;

      this.lblPeopleAdministrative_RedNoEmps.AutoSize = true;
      this.lblPeopleAdministrative_RedNoEmps.BackColor = Color.Transparent;
      this.lblPeopleAdministrative_RedNoEmps.Location = new Point(350, -5);
      this.lblPeopleAdministrative_RedNoEmps.Name = "lblPeopleAdministrative_RedNoEmps";
      this.lblPeopleAdministrative_RedNoEmps.Size = new Size(316, 16);
      this.lblPeopleAdministrative_RedNoEmps.TabIndex = 60;
      this.lblPeopleAdministrative_RedNoEmps.Text = "Ninguna persona tiene definidos datos administrativos";
      this.lblPeopleAdministrative_RedNoEmps.Visible = false;

      this.lblPeopleContracts_Green.AutoSize = true;
      this.lblPeopleContracts_Green.BackColor = Color.Transparent;
      this.lblPeopleContracts_Green.Location = new Point(340, 50);
      this.lblPeopleContracts_Green.Name = "lblPeopleContracts_Green";
      this.lblPeopleContracts_Green.Size = new Size(275, 16);
      this.lblPeopleContracts_Green.TabIndex = 59;
      this.lblPeopleContracts_Green.Text = "Todos los empleados tienen contratos abiertos";
      this.lblPeopleContracts_Green.Visible = false;

      this.lblPeopleAdministrative_Green.AutoSize = true;
      this.lblPeopleAdministrative_Green.BackColor = Color.Transparent;
      this.lblPeopleAdministrative_Green.Location = new Point(350, 4);
      this.lblPeopleAdministrative_Green.Name = "lblPeopleAdministrative_Green";
      this.lblPeopleAdministrative_Green.Size = new Size(293, 16);
      this.lblPeopleAdministrative_Green.TabIndex = 58;
      this.lblPeopleAdministrative_Green.Text = "Todos los empleados tienen datos administrativos";
      this.lblPeopleAdministrative_Green.Visible = false;

      this.pictureBoxContracts.Image = Resources._16_DIAMOND_YELLOW;
      this.pictureBoxContracts.Location = new Point(9, 38);
      this.pictureBoxContracts.Name = "pictureBoxContracts";
      this.pictureBoxContracts.Size = new Size(16, 16);
      this.pictureBoxContracts.TabIndex = 55;
      this.pictureBoxContracts.TabStop = false;

      this.pictureBoxPeopleAdministrative.Image = Resources._16_DIAMOND_YELLOW;
      this.pictureBoxPeopleAdministrative.Location = new Point(9, 13);
      this.pictureBoxPeopleAdministrative.Name = "pictureBoxPeopleAdministrative";
      this.pictureBoxPeopleAdministrative.Size = new Size(16, 16);
      this.pictureBoxPeopleAdministrative.TabIndex = 53;
      this.pictureBoxPeopleAdministrative.TabStop = false;

      this.lnkPeopleAdministrative.AutoSize = true;
      this.lnkPeopleAdministrative.BackColor = Color.Transparent;
      this.lnkPeopleAdministrative.Location = new Point(27, 13);
      this.lnkPeopleAdministrative.Name = "lnkPeopleAdministrative";
      this.lnkPeopleAdministrative.Size = new Size(90, 16);
      this.lnkPeopleAdministrative.TabIndex = 24;
      this.lnkPeopleAdministrative.TabStop = true;
      this.lnkPeopleAdministrative.Text = "120 persona/s";
      this.lnkPeopleAdministrative.LinkClicked += new
        LinkLabelLinkClickedEventHandler(this.lnkPeopleAdministrative_LinkClicked);

      this.lblPeopleAdministrative_Yellow1.AutoSize = true;
      this.lblPeopleAdministrative_Yellow1.BackColor = Color.Transparent;
      this.lblPeopleAdministrative_Yellow1.Location = new Point(115, 13);
      this.lblPeopleAdministrative_Yellow1.Name = "lblPeopleAdministrative_Yellow1";
      this.lblPeopleAdministrative_Yellow1.Size = new Size(138, 16);
      this.lblPeopleAdministrative_Yellow1.TabIndex = 25;
      this.lblPeopleAdministrative_Yellow1.Text = "tienen incompletos sus";

      this.lblPeopleAdministrative_Yellow2.AutoSize = true;
      this.lblPeopleAdministrative_Yellow2.BackColor = Color.Transparent;
      this.lblPeopleAdministrative_Yellow2.Font =
          new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleAdministrative_Yellow2.Location = new Point(255, 13);
      this.lblPeopleAdministrative_Yellow2.Name = "lblPeopleAdministrative_Yellow2";
      this.lblPeopleAdministrative_Yellow2.Size = new Size(149, 16);
      this.lblPeopleAdministrative_Yellow2.TabIndex = 18;
      this.lblPeopleAdministrative_Yellow2.Text = "datos administrativos";

      this.lnkPeopleContracts.AutoSize = true;
      this.lnkPeopleContracts.BackColor = Color.Transparent;
      this.lnkPeopleContracts.Location = new Point(27, 38);
      this.lnkPeopleContracts.Name = "lnkPeopleContracts";
      this.lnkPeopleContracts.Size = new Size(90, 16);
      this.lnkPeopleContracts.TabIndex = 31;
      this.lnkPeopleContracts.TabStop = true;
      this.lnkPeopleContracts.Text = "120 persona/s";
      this.lnkPeopleContracts.LinkClicked +=
          new LinkLabelLinkClickedEventHandler(this.lnkPeopleContracts_LinkClicked);

      this.lblPeopleContracts_Red.BackColor = Color.Transparent;
      this.lblPeopleContracts_Red.Location = new Point(27, 53);
      this.lblPeopleContracts_Red.Name = "lblPeopleContracts_Red";
      this.lblPeopleContracts_Red.Size = new Size(609, 19);
      this.lblPeopleContracts_Red.TabIndex = 29;
      this.lblPeopleContracts_Red.Text =
          "Debe definir Centros de Trabajo, centros de coste, grupos de cotizacion en el " +
          "modulo de administracion";
      this.lblPeopleContracts_Red.Visible = false;

      this.lblPeopleAdministrative_Red.BackColor = Color.Transparent;
      this.lblPeopleAdministrative_Red.Location = new Point(38, 27);
      this.lblPeopleAdministrative_Red.Name = "lblPeopleAdministrative_Red";
      this.lblPeopleAdministrative_Red.Size = new Size(606, 29);
      this.lblPeopleAdministrative_Red.TabIndex = 22;
      this.lblPeopleAdministrative_Red.Text =
          "Debe definir Centros de Trabajo, centros de coste, grupos de " +
          "cotizacion en el modulo de administracion";
      this.lblPeopleAdministrative_Red.Visible = false;
      this.expgbPeopleCV.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.expgbPeopleCV.Appearance = new Appearance {
        BackColor = Color.Transparent
      };
      this.expgbPeopleCV.BorderStyle =
              Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
      this.expgbPeopleCV.Controls.Add(this.ultraExpandableGroupBoxPanel1);
      this.expgbPeopleCV.Expanded = false;
      this.expgbPeopleCV.ExpandedSize = new Size(630, 120);
      this.expgbPeopleCV.HeaderAppearance = new Appearance {
        FontData = {
          BoldAsString = "True",
          Name = "Tahoma",
          SizeInPoints = 11F
        },
        ForeColor = Color.Black
      };
      this.expgbPeopleCV.Location = new Point(57, 369);
      this.expgbPeopleCV.Name = "expgbPeopleCV";
      this.expgbPeopleCV.Size = new Size(630, 22);
      this.expgbPeopleCV.TabIndex = 46;
      this.expgbPeopleCV.Text = "Datos de CV";
      this.expgbPeopleCV.ExpandedStateChanged +=
          new EventHandler(this.expgbPeopleCV_ExpandedStateChanged);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lnkLabelConfig4);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lnkLabelConfig3);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleExperience_Yellow1);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleExperience_Yellow2);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleLanguages_Yellow1);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleQualifications_Yellow1);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleLanguages_Yellow2);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleQualifications_Yellow2);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleExperience_RedNoEmps);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleExperience_Green);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleQualifications_RedNoEmps);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleQualifications_Green);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.pictureBoxPeopleExperience);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleLanguages_Green);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.pictureBoxPeopleQualifications);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lnkPeopleExperience);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleLanguages_RedNoEmps);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lnkPeopleQualifications);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleExperience_Red);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleQualifications_Red);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lnkPeopleLanguages);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.pictureBoxPeopleLanguages);
      this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblPeopleLanguages_Red);
      this.ultraExpandableGroupBoxPanel1.Location = new Point(-10000, -10000);
      this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
      this.ultraExpandableGroupBoxPanel1.Size = new Size(668, 95);
      this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
      this.ultraExpandableGroupBoxPanel1.Visible = false;

      this.lnkLabelConfig4.AutoSize = true;
      this.lnkLabelConfig4.Location = new Point(318, 43);
      this.lnkLabelConfig4.Name = "lnkLabelConfig4";
      this.lnkLabelConfig4.Size = new Size(86, 16);
      this.lnkLabelConfig4.TabIndex = 74;
      this.lnkLabelConfig4.TabStop = true;
      this.lnkLabelConfig4.Text = "Configuración";
      this.lnkLabelConfig4.LinkClicked +=
          new LinkLabelLinkClickedEventHandler(this.lnkLabelConfig3_LinkClicked);

      this.lnkLabelConfig3.AutoSize = true;
      this.lnkLabelConfig3.Location = new Point(277, 14);
      this.lnkLabelConfig3.Name = "lnkLabelConfig3";
      this.lnkLabelConfig3.Size = new Size(86, 16);
      this.lnkLabelConfig3.TabIndex = 73;
      this.lnkLabelConfig3.TabStop = true;
      this.lnkLabelConfig3.Text = "Configuración";
      this.lnkLabelConfig3.LinkClicked +=
          new LinkLabelLinkClickedEventHandler(this.lnkLabelConfig2_LinkClicked);

      this.lblPeopleExperience_Yellow1.AutoSize = true;
      this.lblPeopleExperience_Yellow1.BackColor = Color.Transparent;
      this.lblPeopleExperience_Yellow1.Location = new Point(115, 43);
      this.lblPeopleExperience_Yellow1.Name = "lblPeopleExperience_Yellow1";
      this.lblPeopleExperience_Yellow1.Size = new Size(126, 16);
      this.lblPeopleExperience_Yellow1.TabIndex = 72;
      this.lblPeopleExperience_Yellow1.Text = "tienen incompleta su";

      this.lblPeopleExperience_Yellow2.AutoSize = true;
      this.lblPeopleExperience_Yellow2.BackColor = Color.Transparent;
      this.lblPeopleExperience_Yellow2.Font =
          new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleExperience_Yellow2.Location = new Point(241, 43);
      this.lblPeopleExperience_Yellow2.Name = "lblPeopleExperience_Yellow2";
      this.lblPeopleExperience_Yellow2.Size = new Size(158, 16);
      this.lblPeopleExperience_Yellow2.TabIndex = 71;
      this.lblPeopleExperience_Yellow2.Text = "experiencia profesional";

      this.lblPeopleLanguages_Yellow1.AutoSize = true;
      this.lblPeopleLanguages_Yellow1.BackColor = Color.Transparent;
      this.lblPeopleLanguages_Yellow1.Location = new Point(115, 72);
      this.lblPeopleLanguages_Yellow1.Name = "lblPeopleLanguages_Yellow1";
      this.lblPeopleLanguages_Yellow1.Size = new Size(138, 16);
      this.lblPeopleLanguages_Yellow1.TabIndex = 70;
      this.lblPeopleLanguages_Yellow1.Text = "tienen incompletos sus";

      this.lblPeopleQualifications_Yellow1.AutoSize = true;
      this.lblPeopleQualifications_Yellow1.BackColor = Color.Transparent;
      this.lblPeopleQualifications_Yellow1.Location = new Point(115, 14);
      this.lblPeopleQualifications_Yellow1.Name = "lblPeopleQualifications_Yellow1";
      this.lblPeopleQualifications_Yellow1.Size = new Size(138, 16);
      this.lblPeopleQualifications_Yellow1.TabIndex = 68;
      this.lblPeopleQualifications_Yellow1.Text = "tienen incompletas sus";

      this.lblPeopleLanguages_Yellow2.AutoSize = true;
      this.lblPeopleLanguages_Yellow2.BackColor = Color.Transparent;
      this.lblPeopleLanguages_Yellow2.Font =
          new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleLanguages_Yellow2.Location = new Point(255, 72);
      this.lblPeopleLanguages_Yellow2.Name = "lblPeopleLanguages_Yellow2";
      this.lblPeopleLanguages_Yellow2.Size = new Size(56, 16);
      this.lblPeopleLanguages_Yellow2.TabIndex = 69;
      this.lblPeopleLanguages_Yellow2.Text = "idiomas";

      this.lblPeopleQualifications_Yellow2.AutoSize = true;
      this.lblPeopleQualifications_Yellow2.BackColor = Color.Transparent;
      this.lblPeopleQualifications_Yellow2.Font =
          new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPeopleQualifications_Yellow2.Location = new Point(254, 14);
      this.lblPeopleQualifications_Yellow2.Name = "lblPeopleQualifications_Yellow2";
      this.lblPeopleQualifications_Yellow2.Size = new Size(83, 16);
      this.lblPeopleQualifications_Yellow2.TabIndex = 67;
      this.lblPeopleQualifications_Yellow2.Text = "titulaciones";

      this.lblPeopleExperience_RedNoEmps.AutoSize = true;
      this.lblPeopleExperience_RedNoEmps.BackColor = Color.Transparent;
      this.lblPeopleExperience_RedNoEmps.Location = new Point(353, 51);
      this.lblPeopleExperience_RedNoEmps.Name = "lblPeopleExperience_RedNoEmps";
      this.lblPeopleExperience_RedNoEmps.Size = new Size(321, 16);
      this.lblPeopleExperience_RedNoEmps.TabIndex = 66;
      this.lblPeopleExperience_RedNoEmps.Text = "Ninguna persona tiene definida experiencia profesional";
      this.lblPeopleExperience_RedNoEmps.Visible = false;

      this.lblPeopleExperience_Green.AutoSize = true;
      this.lblPeopleExperience_Green.BackColor = Color.Transparent;
      this.lblPeopleExperience_Green.Location = new Point(386, 40);
      this.lblPeopleExperience_Green.Name = "lblPeopleExperience_Green";
      this.lblPeopleExperience_Green.Size = new Size(269, 16);
      this.lblPeopleExperience_Green.TabIndex = 65;
      this.lblPeopleExperience_Green.Text = "Todos los empleados tienen datos de idiomas";
      this.lblPeopleExperience_Green.Visible = false;

      this.lblPeopleQualifications_RedNoEmps.AutoSize = true;
      this.lblPeopleQualifications_RedNoEmps.BackColor = Color.Transparent;
      this.lblPeopleQualifications_RedNoEmps.Location = new Point(322, 7);
      this.lblPeopleQualifications_RedNoEmps.Name = "lblPeopleQualifications_RedNoEmps";
      this.lblPeopleQualifications_RedNoEmps.Size = new Size(306, 16);
      this.lblPeopleQualifications_RedNoEmps.TabIndex = 62;
      this.lblPeopleQualifications_RedNoEmps.Text =
          "Ninguna persona tiene definida datos de titulaciones";
      this.lblPeopleQualifications_RedNoEmps.Visible = false;

      this.lblPeopleQualifications_Green.AutoSize = true;
      this.lblPeopleQualifications_Green.BackColor = Color.Transparent;
      this.lblPeopleQualifications_Green.Location = new Point(319, -2);
      this.lblPeopleQualifications_Green.Name = "lblPeopleQualifications_Green";
      this.lblPeopleQualifications_Green.Size = new Size(289, 16);
      this.lblPeopleQualifications_Green.TabIndex = 61;
      this.lblPeopleQualifications_Green.Text =
          "Todos los empleados tienen datos de titulaciones";
      this.lblPeopleQualifications_Green.Visible = false;

      this.pictureBoxPeopleExperience.Image = Resources._16_DIAMOND_YELLOW;
      this.pictureBoxPeopleExperience.Location = new Point(9, 43);
      this.pictureBoxPeopleExperience.Name = "pictureBoxPeopleExperience";
      this.pictureBoxPeopleExperience.Size = new Size(16, 16);
      this.pictureBoxPeopleExperience.TabIndex = 56;
      this.pictureBoxPeopleExperience.TabStop = false;

      this.lblPeopleLanguages_Green.AutoSize = true;
      this.lblPeopleLanguages_Green.BackColor = Color.Transparent;
      this.lblPeopleLanguages_Green.Location = new Point(393, 88);
      this.lblPeopleLanguages_Green.Name = "lblPeopleLanguages_Green";
      this.lblPeopleLanguages_Green.Size = new Size(269, 16);
      this.lblPeopleLanguages_Green.TabIndex = 63;
      this.lblPeopleLanguages_Green.Text = "Todos los empleados tienen datos de idiomas";
      this.lblPeopleLanguages_Green.Visible = false;

      this.pictureBoxPeopleQualifications.Image = Resources._16_DIAMOND_YELLOW;
      this.pictureBoxPeopleQualifications.Location = new Point(9, 15);
      this.pictureBoxPeopleQualifications.Name = "pictureBoxPeopleQualifications";
      this.pictureBoxPeopleQualifications.Size = new Size(16, 16);
      this.pictureBoxPeopleQualifications.TabIndex = 54;
      this.pictureBoxPeopleQualifications.TabStop = false;

      this.lnkPeopleExperience.AutoSize = true;
      this.lnkPeopleExperience.BackColor = Color.Transparent;
      this.lnkPeopleExperience.Location = new Point(28, 43);
      this.lnkPeopleExperience.Name = "lnkPeopleExperience";
      this.lnkPeopleExperience.Size = new Size(90, 16);
    }
  }
}
