/*
 * Estimates a training credit from a quota amount, an employee count and whether the company is
 * new or has added accounts or centers, and stores those inputs per user as named configuration
 * options. The constructor builds the controls, reads localized strings from a "labels" resource
 * assembly and applies them, then restores the current user's saved options and runs one
 * calculation. Check-box and value-changed handlers show or hide the dependent inputs. Each
 * calculation computes the amount, then writes every input back into the user's option rows,
 * changing loaded rows and inserting missing ones, and only then displays the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using IntegraDBAccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.DataAccess;

using Infragistics.Win.Misc;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;

using NeoUtils;
using integradbaccess.Core;
using Neo.Properties;
using System.Data.SqlClient;
using System.Data;
using Infragistics.Win.UltraWinGrid;

namespace Neo.forms.application.simulator
{
    public class CreditSimulatorForm : System.Windows.Forms.Form
    {
        #region Constants
        private const int size1 = 5;
        private const int size2 = 9;
        /// <summary>
        /// Upper bound of the 10 to 49 employee band in CalculateCredit.
        /// </summary>
        private const int size3 = 49;
        /// <summary>
        /// Upper bound of the 50 to 249 employee band in CalculateCredit; counts above it take the
        /// 0.5 rate.
        /// </summary>
        private const int size4 = 249;

        /// <summary>
        /// Option names stored in Gen_ConfigOption.Name for the current user; CalculateCredit
        /// writes them and InitializeFormData reads them back, so both switches must use the same
        /// constants.
        /// </summary>
        private const string TRAININGQUOTA = "NEO_CREDITSIM_TRAININGQUOTA";
        private const string NUMEMPLOYEES = "NEO_CREDITSIM_NUMEMPLOYEES";
        private const string NEWCOMPANY = "NEO_CREDITSIM_ISNEWCOMPANY";
        private const string NEWACCOUNTS = "NEO_CREDITSIM_NEWACCOUNTS";
        private const string NUMEMPINNEWACCOUNTS = "NEO_CREDITSIM_NUMEMPINNEWACCOUNTS";
        private const string NEWCENTERS = "NEO_CREDITSIM_NEWCENTERS";
        private const string NUMEMPINNEWCENTERS = "NEO_CREDITSIM_NUMEMPINNEWCENTERS";
        #endregion

        #region Controls
        /// <summary>
        /// Holds designer components so Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorCredit;
        private System.Windows.Forms.Label lblTrainingQuotaTitle;
        private System.Windows.Forms.Label lblTrainingQuota2;
        private System.Windows.Forms.Label lblTrainingQuota;
        private System.Windows.Forms.Label lblNumEmployeesTitle;
        private System.Windows.Forms.Label lblNumEmployees2;
        private System.Windows.Forms.Label lblNumEmployees;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkNewCompany;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkNewAccountsOrCenters;
        private System.Windows.Forms.Label lblAccountNumEmp;
        private System.Windows.Forms.Label lblCenterNumEmp;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnCalculate;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBoxTrainingQuota;
        private System.Windows.Forms.Label lblCredit;
        private Infragistics.Win.Misc.UltraLabel lbl3;
        private Infragistics.Win.Misc.UltraLabel lbl2;
        private Infragistics.Win.Misc.UltraLabel lbl1;
        private Infragistics.Win.Misc.UltraLabel lbl4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBoxCenterNumEmp;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBoxAccountNumEmp;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBoxNumEmployees;
        #endregion

        #region Labels
        /// <summary>
        /// Created by InitializeLabels from the "labels" assembly; the string fields below are
        /// filled from it before LoadI18N copies them onto controls.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private string CreditSimulatorForm_lbl_TrainingQuotaTitle_Label;
        private string CreditSimulatorForm_lbl_TrainingQuota_Label;
        private string CreditSimulatorForm_lbl_TrainingQuota_Label2;
        private string CreditSimulatorForm_lbl_NumEmployeesTitle_Label;
        private string CreditSimulatorForm_lbl_NumEmployees_Label;
        private string CreditSimulatorForm_lbl_NumEmployees_Label2;
        private string CreditSimulatorForm_lbl_AccountNumEmp_Label;
        private string CreditSimulatorForm_lbl_CenterNumEmp_Label;
        private string CreditSimulatorForm_lbl_checkNewCompany_Label;
        private string CreditSimulatorForm_lbl_NewCompany_Label;
        private string CreditSimulatorForm_lbl_checkNewAccountsOrCenters_Label;
        private string CreditSimulatorForm_btn_btnClear;
        private string CreditSimulatorForm_btn_btnCalculate;
        private string CreditSimulatorForm_str_numEmployees_Size1;
        private string CreditSimulatorForm_str_numEmployees_Size2;
        private string CreditSimulatorForm_str_numEmployees_Size3;
        private string CreditSimulatorForm_str_numEmployees_Size4;
        private string CreditSimulatorForm_str_numEmployees_Size5;
        private string CreditSimulatorForm_lbl_lbl1;
        private string CreditSimulatorForm_lbl_lbl2;
        private string CreditSimulatorForm_lbl_lbl3;
        private string CreditSimulatorForm_lbl_lbl4;
        private string CreditSimulatorForm_lbl_lbl5;
        private string CreditSimulatorForm_ultraGroupBoxHeader_lblTitle;
        /// <summary>
        /// Shown by CalculateCredit when anything in its save-and-display block throws.
        /// </summary>
        private string CreditSimulatorForm_InvalidDataFormatMessage;
        private string CreditSimulatorForm_lbl_Credit_Label;
        private string CreditSimulatorForm_lbl_NewCompanyTitle;
        /// <summary>
        /// Shown once for each option whose Insert returns null; the remaining options are still
        /// processed.
        /// </summary>
        private string CreditSimulatorForm_str_MessageErrorInsertingOption;
        #endregion

        #region Designer
        /// <summary>
        /// Releases the designer components only on explicit disposal, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides positions, it wires the number-of-employees ValueChanged, both
        /// check boxes, both buttons and the result editor's KeyPress to the handlers below, and
        /// starts checkNewCompany checked with the result editor read-only.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtBoxNumEmployees = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtBoxCenterNumEmp = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtBoxAccountNumEmp = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl4 = new Infragistics.Win.Misc.UltraLabel();
            this.lbl3 = new Infragistics.Win.Misc.UltraLabel();
            this.lbl2 = new Infragistics.Win.Misc.UltraLabel();
            this.lbl1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblCredit = new System.Windows.Forms.Label();
            this.txtBoxTrainingQuota = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.lblCenterNumEmp = new System.Windows.Forms.Label();
            this.lblAccountNumEmp = new System.Windows.Forms.Label();
            this.checkNewAccountsOrCenters = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkNewCompany = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblNumEmployees2 = new System.Windows.Forms.Label();
            this.lblNumEmployees = new System.Windows.Forms.Label();
            this.lblNumEmployeesTitle = new System.Windows.Forms.Label();
            this.lblTrainingQuota2 = new System.Windows.Forms.Label();
            this.lblTrainingQuota = new System.Windows.Forms.Label();
            this.lblTrainingQuotaTitle = new System.Windows.Forms.Label();
            this.ultraNumericEditorCredit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxNumEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxCenterNumEmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxAccountNumEmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxTrainingQuota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorCredit)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridBagLayoutPanel1
            // 
            this.ultraGridBagLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.ultraGridBagLayoutPanel1.Controls.Add(this.ultraGroupBox1);
            this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel1.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel1.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(627, 541);
            this.ultraGridBagLayoutPanel1.TabIndex = 0;
            // 
            // ultraGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(158, 176, 226);
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.Controls.Add(this.txtBoxNumEmployees);
            this.ultraGroupBox1.Controls.Add(this.txtBoxCenterNumEmp);
            this.ultraGroupBox1.Controls.Add(this.txtBoxAccountNumEmp);
            this.ultraGroupBox1.Controls.Add(this.pictureBox1);
            this.ultraGroupBox1.Controls.Add(this.lbl4);
            this.ultraGroupBox1.Controls.Add(this.lbl3);
            this.ultraGroupBox1.Controls.Add(this.lbl2);
            this.ultraGroupBox1.Controls.Add(this.lbl1);
            this.ultraGroupBox1.Controls.Add(this.lblCredit);
            this.ultraGroupBox1.Controls.Add(this.txtBoxTrainingQuota);
            this.ultraGroupBox1.Controls.Add(this.btnClear);
            this.ultraGroupBox1.Controls.Add(this.btnCalculate);
            this.ultraGroupBox1.Controls.Add(this.lblCenterNumEmp);
            this.ultraGroupBox1.Controls.Add(this.lblAccountNumEmp);
            this.ultraGroupBox1.Controls.Add(this.checkNewAccountsOrCenters);
            this.ultraGroupBox1.Controls.Add(this.checkNewCompany);
            this.ultraGroupBox1.Controls.Add(this.lblNumEmployees2);
            this.ultraGroupBox1.Controls.Add(this.lblNumEmployees);
            this.ultraGroupBox1.Controls.Add(this.lblNumEmployeesTitle);
            this.ultraGroupBox1.Controls.Add(this.lblTrainingQuota2);
            this.ultraGroupBox1.Controls.Add(this.lblTrainingQuota);
            this.ultraGroupBox1.Controls.Add(this.lblTrainingQuotaTitle);
            this.ultraGroupBox1.Controls.Add(this.ultraNumericEditorCredit);
            gridBagConstraint1.Insets.Bottom = 10;
            gridBagConstraint1.Insets.Left = 10;
            gridBagConstraint1.Insets.Right = 10;
            gridBagConstraint1.Insets.Top = 10;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.ultraGroupBox1, gridBagConstraint1);
            appearance2.BackColor = System.Drawing.Color.MidnightBlue;
            appearance2.BorderColor = System.Drawing.Color.MidnightBlue;
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.Name = "Arial";
            appearance2.ForeColor = System.Drawing.Color.White;
            this.ultraGroupBox1.HeaderAppearance = appearance2;
            this.ultraGroupBox1.HeaderBorderStyle = (Infragistics.Win.UIElementBorderStyle)4;
            this.ultraGroupBox1.Location = new System.Drawing.Point(38, 13);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.ultraGroupBox1, new System.Drawing.Size(550, 515));
            this.ultraGroupBox1.Size = new System.Drawing.Size(550, 515);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = (Infragistics.Win.Misc.GroupBoxViewStyle)3;
            // 
            // txtBoxNumEmployees
            // 
            this.txtBoxNumEmployees.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtBoxNumEmployees.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxNumEmployees.Location = new System.Drawing.Point(392, 240);
            this.txtBoxNumEmployees.MinValue = 0;
            this.txtBoxNumEmployees.Name = "txtBoxNumEmployees";
            this.txtBoxNumEmployees.Nullable = true;
            this.txtBoxNumEmployees.PromptChar = ' ';
            this.txtBoxNumEmployees.Size = new System.Drawing.Size(124, 29);
            this.txtBoxNumEmployees.TabIndex = 36;
            this.txtBoxNumEmployees.ValueChanged += new System.EventHandler(this.txtBoxNumEmployees_TextChanged);
            // 
            // txtBoxCenterNumEmp
            // 
            this.txtBoxCenterNumEmp.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtBoxCenterNumEmp.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCenterNumEmp.Location = new System.Drawing.Point(391, 429);
            this.txtBoxCenterNumEmp.MinValue = 1;
            this.txtBoxCenterNumEmp.Name = "txtBoxCenterNumEmp";
            this.txtBoxCenterNumEmp.Nullable = true;
            this.txtBoxCenterNumEmp.PromptChar = ' ';
            this.txtBoxCenterNumEmp.Size = new System.Drawing.Size(124, 29);
            this.txtBoxCenterNumEmp.TabIndex = 6;
            // 
            // txtBoxAccountNumEmp
            // 
            this.txtBoxAccountNumEmp.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtBoxAccountNumEmp.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxAccountNumEmp.Location = new System.Drawing.Point(391, 387);
            this.txtBoxAccountNumEmp.MinValue = 1;
            this.txtBoxAccountNumEmp.Name = "txtBoxAccountNumEmp";
            this.txtBoxAccountNumEmp.Nullable = true;
            this.txtBoxAccountNumEmp.PromptChar = ' ';
            this.txtBoxAccountNumEmp.Size = new System.Drawing.Size(124, 29);
            this.txtBoxAccountNumEmp.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Enabled = false;
            this.pictureBox1.Image = Neo.Properties.Resources.calculator_icon7;
            this.pictureBox1.Location = new System.Drawing.Point(6, 32);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(79, 82);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // lbl4
            // 
            appearance3.BackColor = System.Drawing.Color.MidnightBlue;
            appearance3.FontData.Name = "Arial";
            appearance3.FontData.SizeInPoints = 14F;
            appearance3.ForeColor = System.Drawing.Color.White;
            this.lbl4.Appearance = appearance3;
            this.lbl4.BorderStyleOuter = (Infragistics.Win.UIElementBorderStyle)12;
            this.lbl4.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl4.Location = new System.Drawing.Point(48, 350);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(23, 23);
            this.lbl4.TabIndex = 34;
            this.lbl4.Text = "lbl4";
            // 
            // lbl3
            // 
            appearance4.BackColor = System.Drawing.Color.MidnightBlue;
            appearance4.FontData.BoldAsString = "True";
            appearance4.FontData.Name = "Arial";
            appearance4.FontData.SizeInPoints = 14F;
            appearance4.ForeColor = System.Drawing.Color.White;
            this.lbl3.Appearance = appearance4;
            this.lbl3.BorderStyleOuter = (Infragistics.Win.UIElementBorderStyle)12;
            this.lbl3.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3.Location = new System.Drawing.Point(48, 294);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(23, 23);
            this.lbl3.TabIndex = 33;
            this.lbl3.Text = "lbl3";
            // 
            // lbl2
            // 
            appearance5.BackColor = System.Drawing.Color.MidnightBlue;
            appearance5.FontData.Name = "Arial";
            appearance5.FontData.SizeInPoints = 14F;
            appearance5.ForeColor = System.Drawing.Color.White;
            this.lbl2.Appearance = appearance5;
            this.lbl2.BorderStyleOuter = (Infragistics.Win.UIElementBorderStyle)12;
            this.lbl2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl2.Location = new System.Drawing.Point(48, 213);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(23, 23);
            this.lbl2.TabIndex = 32;
            this.lbl2.Text = "lbl2";
            // 
            // lbl1
            // 
            appearance6.BackColor = System.Drawing.Color.MidnightBlue;
            appearance6.BorderColor = System.Drawing.Color.MidnightBlue;
            appearance6.ForeColor = System.Drawing.Color.White;
            this.lbl1.Appearance = appearance6;
            this.lbl1.BorderStyleOuter = (Infragistics.Win.UIElementBorderStyle)12;
            this.lbl1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1.Location = new System.Drawing.Point(48, 132);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(23, 23);
            this.lbl1.TabIndex = 31;
            this.lbl1.Text = "lbl1";
            // 
            // lblCredit
            // 
            this.lblCredit.AutoSize = true;
            this.lblCredit.BackColor = System.Drawing.Color.Transparent;
            this.lblCredit.Font = new System.Drawing.Font("Arial", 15.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCredit.Location = new System.Drawing.Point(87, 56);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(93, 24);
            this.lblCredit.TabIndex = 29;
            this.lblCredit.Text = "lblCredit";
            // 
            // txtBoxTrainingQuota
            // 
            this.txtBoxTrainingQuota.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.txtBoxTrainingQuota.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxTrainingQuota.FormatString = "#,##0.00 €";
            this.txtBoxTrainingQuota.Location = new System.Drawing.Point(392, 158);
            this.txtBoxTrainingQuota.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtBoxTrainingQuota.Name = "txtBoxTrainingQuota";
            this.txtBoxTrainingQuota.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.txtBoxTrainingQuota.PromptChar = ' ';
            this.txtBoxTrainingQuota.Size = new System.Drawing.Size(124, 29);
            this.txtBoxTrainingQuota.TabIndex = 1;
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(335, 482);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(85, 23);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCalculate
            // 
            this.btnCalculate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculate.Location = new System.Drawing.Point(436, 482);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(79, 23);
            this.btnCalculate.TabIndex = 8;
            this.btnCalculate.Text = "btnCalculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // lblCenterNumEmp
            // 
            this.lblCenterNumEmp.AutoSize = true;
            this.lblCenterNumEmp.BackColor = System.Drawing.Color.Transparent;
            this.lblCenterNumEmp.Location = new System.Drawing.Point(83, 440);
            this.lblCenterNumEmp.Name = "lblCenterNumEmp";
            this.lblCenterNumEmp.Size = new System.Drawing.Size(91, 13);
            this.lblCenterNumEmp.TabIndex = 22;
            this.lblCenterNumEmp.Text = "lblCenterNumEmp";
            // 
            // lblAccountNumEmp
            // 
            this.lblAccountNumEmp.AutoSize = true;
            this.lblAccountNumEmp.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountNumEmp.Location = new System.Drawing.Point(83, 398);
            this.lblAccountNumEmp.Name = "lblAccountNumEmp";
            this.lblAccountNumEmp.Size = new System.Drawing.Size(100, 13);
            this.lblAccountNumEmp.TabIndex = 18;
            this.lblAccountNumEmp.Text = "lblAccountNumEmp";
            // 
            // checkNewAccountsOrCenters
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.FontData.BoldAsString = "True";
            appearance7.FontData.Name = "Arial";
            appearance7.FontData.SizeInPoints = 12F;
            this.checkNewAccountsOrCenters.Appearance = appearance7;
            this.checkNewAccountsOrCenters.BackColor = System.Drawing.Color.Transparent;
            this.checkNewAccountsOrCenters.BackColorInternal = System.Drawing.Color.Transparent;
            this.checkNewAccountsOrCenters.GlyphInfo = Infragistics.Win.UIElementDrawParams.StandardCheckBoxGlyphInfo;
            this.checkNewAccountsOrCenters.Location = new System.Drawing.Point(86, 350);
            this.checkNewAccountsOrCenters.Name = "checkNewAccountsOrCenters";
            this.checkNewAccountsOrCenters.Size = new System.Drawing.Size(418, 29);
            this.checkNewAccountsOrCenters.TabIndex = 4;
            this.checkNewAccountsOrCenters.Text = "checkNewAccountsOrCenters";
            this.checkNewAccountsOrCenters.CheckedChanged += new System.EventHandler(this.checkNewAccountsTitle_CheckedChanged);
            // 
            // checkNewCompany
            // 
            appearance8.FontData.BoldAsString = "True";
            appearance8.FontData.Name = "Arial";
            appearance8.FontData.SizeInPoints = 12F;
            this.checkNewCompany.Appearance = appearance8;
            this.checkNewCompany.BackColor = System.Drawing.Color.Transparent;
            this.checkNewCompany.BackColorInternal = System.Drawing.Color.Transparent;
            this.checkNewCompany.Checked = true;
            this.checkNewCompany.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNewCompany.GlyphInfo = Infragistics.Win.UIElementDrawParams.StandardCheckBoxGlyphInfo;
            this.checkNewCompany.Location = new System.Drawing.Point(87, 291);
            this.checkNewCompany.Name = "checkNewCompany";
            this.checkNewCompany.Size = new System.Drawing.Size(433, 29);
            this.checkNewCompany.TabIndex = 3;
            this.checkNewCompany.Text = "checkNewCompany";
            this.checkNewCompany.CheckedChanged += new System.EventHandler(this.checkNewCompanyTitle_CheckedChanged);
            // 
            // lblNumEmployees2
            // 
            this.lblNumEmployees2.AutoSize = true;
            this.lblNumEmployees2.BackColor = System.Drawing.Color.Transparent;
            this.lblNumEmployees2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumEmployees2.Location = new System.Drawing.Point(84, 253);
            this.lblNumEmployees2.Name = "lblNumEmployees2";
            this.lblNumEmployees2.Size = new System.Drawing.Size(96, 14);
            this.lblNumEmployees2.TabIndex = 11;
            this.lblNumEmployees2.Text = "lblNumEmployees2";
            // 
            // lblNumEmployees
            // 
            this.lblNumEmployees.AutoSize = true;
            this.lblNumEmployees.BackColor = System.Drawing.Color.Transparent;
            this.lblNumEmployees.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumEmployees.Location = new System.Drawing.Point(84, 240);
            this.lblNumEmployees.Name = "lblNumEmployees";
            this.lblNumEmployees.Size = new System.Drawing.Size(90, 14);
            this.lblNumEmployees.TabIndex = 10;
            this.lblNumEmployees.Text = "lblNumEmployees";
            // 
            // lblNumEmployeesTitle
            // 
            this.lblNumEmployeesTitle.AutoSize = true;
            this.lblNumEmployeesTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblNumEmployeesTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumEmployeesTitle.Location = new System.Drawing.Point(83, 214);
            this.lblNumEmployeesTitle.Name = "lblNumEmployeesTitle";
            this.lblNumEmployeesTitle.Size = new System.Drawing.Size(180, 19);
            this.lblNumEmployeesTitle.TabIndex = 9;
            this.lblNumEmployeesTitle.Text = "lblNumEmployeesTitle";
            // 
            // lblTrainingQuota2
            // 
            this.lblTrainingQuota2.AutoSize = true;
            this.lblTrainingQuota2.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingQuota2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingQuota2.Location = new System.Drawing.Point(84, 171);
            this.lblTrainingQuota2.Name = "lblTrainingQuota2";
            this.lblTrainingQuota2.Size = new System.Drawing.Size(90, 14);
            this.lblTrainingQuota2.TabIndex = 7;
            this.lblTrainingQuota2.Text = "lblTrainingQuota2";
            // 
            // lblTrainingQuota
            // 
            this.lblTrainingQuota.AutoSize = true;
            this.lblTrainingQuota.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingQuota.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingQuota.Location = new System.Drawing.Point(84, 158);
            this.lblTrainingQuota.Name = "lblTrainingQuota";
            this.lblTrainingQuota.Size = new System.Drawing.Size(84, 14);
            this.lblTrainingQuota.TabIndex = 6;
            this.lblTrainingQuota.Text = "lblTrainingQuota";
            // 
            // lblTrainingQuotaTitle
            // 
            this.lblTrainingQuotaTitle.AutoSize = true;
            this.lblTrainingQuotaTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainingQuotaTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrainingQuotaTitle.Location = new System.Drawing.Point(83, 132);
            this.lblTrainingQuotaTitle.Name = "lblTrainingQuotaTitle";
            this.lblTrainingQuotaTitle.Size = new System.Drawing.Size(168, 19);
            this.lblTrainingQuotaTitle.TabIndex = 5;
            this.lblTrainingQuotaTitle.Text = "lblTrainingQuotaTitle";
            // 
            // ultraNumericEditorCredit
            // 
            appearance9.BackColor = System.Drawing.Color.White;
            this.ultraNumericEditorCredit.Appearance = appearance9;
            this.ultraNumericEditorCredit.BackColor = System.Drawing.Color.White;
            this.ultraNumericEditorCredit.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            appearance10.BackColor = System.Drawing.Color.White;
            this.ultraNumericEditorCredit.ButtonAppearance = appearance10;
            this.ultraNumericEditorCredit.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraNumericEditorCredit.Location = new System.Drawing.Point(289, 48);
            this.ultraNumericEditorCredit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ultraNumericEditorCredit.Name = "ultraNumericEditorCredit";
            this.ultraNumericEditorCredit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Decimal;
            this.ultraNumericEditorCredit.PromptChar = ' ';
            this.ultraNumericEditorCredit.ReadOnly = true;
            this.ultraNumericEditorCredit.Size = new System.Drawing.Size(227, 39);
            this.ultraNumericEditorCredit.TabIndex = 9;
            this.ultraNumericEditorCredit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraNumericEditorCredit_KeyPress);
            // 
            // CreditSimulatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 541);
            this.Controls.Add(this.ultraGridBagLayoutPanel1);
            this.Name = "CreditSimulatorForm";
            this.Text = "CreditSimulatorForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxNumEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxCenterNumEmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxAccountNumEmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxTrainingQuota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorCredit)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Common Methods
        /// <summary>
        /// Loads the "labels" satellite assembly and caches every text this form needs.
        /// Assembly.Load throws if that assembly cannot be found, and ResourceManager.GetString
        /// returns null for a missing key, which LoadI18N then assigns as the control text.
        /// </summary>
        private void InitializeLabels()
        {
            Log.Write("CreditSimForm.InitializeLabels", Log.DEBUG);

            //Get resource file
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", myAssembly);

            if (rm != null)
            {
                #region Read file texts
                CreditSimulatorForm_lbl_TrainingQuotaTitle_Label = rm.GetString("CreditSimulatorForm_lbl_TrainingQuotaTitle_Label");
                CreditSimulatorForm_lbl_TrainingQuota_Label = rm.GetString("CreditSimulatorForm_lbl_TrainingQuota_Label");
                CreditSimulatorForm_lbl_NumEmployees_Label = rm.GetString("CreditSimulatorForm_lbl_NumEmployees_Label");
                CreditSimulatorForm_lbl_NumEmployeesTitle_Label = rm.GetString("CreditSimulatorForm_lbl_NumEmployeesTitle_Label");
                CreditSimulatorForm_lbl_AccountNumEmp_Label = rm.GetString("CreditSimulatorForm_lbl_AccountNumEmp_Label");
                CreditSimulatorForm_lbl_CenterNumEmp_Label = rm.GetString("CreditSimulatorForm_lbl_CenterNumEmp_Label");
                CreditSimulatorForm_lbl_NewCompanyTitle = rm.GetString("CreditSimulatorForm_lbl_NewCompanyTitle");

                CreditSimulatorForm_lbl_TrainingQuota_Label2 = rm.GetString("CreditSimulatorForm_lbl_TrainingQuota_Label2");
                CreditSimulatorForm_lbl_NumEmployees_Label2 = rm.GetString("CreditSimulatorForm_lbl_NumEmployees_Label2");
                CreditSimulatorForm_lbl_checkNewCompany_Label = rm.GetString("CreditSimulatorForm_lbl_checkNewCompany_Label");
                CreditSimulatorForm_lbl_NewCompany_Label = rm.GetString("CreditSimulatorForm_lbl_NewCompany_Label");
                CreditSimulatorForm_lbl_checkNewAccountsOrCenters_Label = rm.GetString("CreditSimulatorForm_lbl_checkNewAccountsOrCenters_Label");
                CreditSimulatorForm_btn_btnClear = rm.GetString("CreditSimulatorForm_btn_btnClear");
                CreditSimulatorForm_btn_btnCalculate = rm.GetString("CreditSimulatorForm_btn_btnCalculate");

                CreditSimulatorForm_str_numEmployees_Size1 = rm.GetString("CreditSimulatorForm_str_numEmployees_Size1");
                CreditSimulatorForm_str_numEmployees_Size2 = rm.GetString("CreditSimulatorForm_str_numEmployees_Size2");
                CreditSimulatorForm_str_numEmployees_Size3 = rm.GetString("CreditSimulatorForm_str_numEmployees_Size3");
                CreditSimulatorForm_str_numEmployees_Size4 = rm.GetString("CreditSimulatorForm_str_numEmployees_Size4");
                CreditSimulatorForm_str_numEmployees_Size5 = rm.GetString("CreditSimulatorForm_str_numEmployees_Size5");
                CreditSimulatorForm_lbl_lbl1 = rm.GetString("CreditSimulatorForm_lbl_lbl1");
                CreditSimulatorForm_lbl_lbl2 = rm.GetString("CreditSimulatorForm_lbl_lbl2");
                CreditSimulatorForm_lbl_lbl3 = rm.GetString("CreditSimulatorForm_lbl_lbl3");
                CreditSimulatorForm_lbl_lbl4 = rm.GetString("CreditSimulatorForm_lbl_lbl4");
                CreditSimulatorForm_lbl_lbl5 = rm.GetString("CreditSimulatorForm_lbl_lbl5");
                CreditSimulatorForm_ultraGroupBoxHeader_lblTitle = rm.GetString("CreditSimulatorForm_ultraGroupBoxHeader_lblTitle");
                CreditSimulatorForm_InvalidDataFormatMessage = rm.GetString("CreditSimulatorForm_InvalidDataFormatMessage");

                CreditSimulatorForm_lbl_Credit_Label = rm.GetString("CreditSimulatorForm_lbl_Credit_Label");

                CreditSimulatorForm_str_MessageErrorInsertingOption = rm.GetString("CreditSimulatorForm_str_MessageErrorInsertingOption");
                #endregion
            }
        }

        /// <summary>
        /// Copies the cached strings onto the controls, so it has to run after InitializeLabels;
        /// the group box header and the credit caption are set here too.
        /// </summary>
        private void LoadI18N()
        {
            Log.Write("CreditSimulatorForm.LoadI18N", Log.DEBUG);

            //Labels localization
            this.lblTrainingQuotaTitle.Text = CreditSimulatorForm_lbl_TrainingQuotaTitle_Label;
            this.lblTrainingQuota.Text = CreditSimulatorForm_lbl_TrainingQuota_Label;
            this.lblTrainingQuota2.Text = CreditSimulatorForm_lbl_TrainingQuota_Label2;
            this.lblNumEmployeesTitle.Text = CreditSimulatorForm_lbl_NumEmployeesTitle_Label;
            this.lblNumEmployees.Text = CreditSimulatorForm_lbl_NumEmployees_Label;
            this.lblNumEmployees2.Text = CreditSimulatorForm_lbl_NumEmployees_Label2;
            this.lblAccountNumEmp.Text = CreditSimulatorForm_lbl_AccountNumEmp_Label;
            this.lblCenterNumEmp.Text = CreditSimulatorForm_lbl_CenterNumEmp_Label;
            this.checkNewCompany.Text = CreditSimulatorForm_lbl_checkNewCompany_Label;
            this.checkNewAccountsOrCenters.Text = CreditSimulatorForm_lbl_checkNewAccountsOrCenters_Label;
            this.btnCalculate.Text = CreditSimulatorForm_btn_btnCalculate;
            this.btnClear.Text = CreditSimulatorForm_btn_btnClear;
            this.lbl1.Text = CreditSimulatorForm_lbl_lbl1;
            this.lbl2.Text = CreditSimulatorForm_lbl_lbl2;
            this.lbl3.Text = CreditSimulatorForm_lbl_lbl3;
            this.lbl4.Text = CreditSimulatorForm_lbl_lbl4;

            this.ultraGroupBox1.Text = CreditSimulatorForm_ultraGroupBoxHeader_lblTitle;
            this.lblCredit.Text = CreditSimulatorForm_lbl_Credit_Label;
        }
        #endregion

        #region Specific Methods
        /// <summary>
        /// Order matters: controls must exist before labels are applied, and InitializeFormData
        /// runs last because it sets control values, which fire the visibility handlers, and calls
        /// CalculateCredit, which needs the localized message strings.
        /// </summary>
        public CreditSimulatorForm()
        {
            Log.Write("CreditSimulatorForm", Log.DEBUG);
            // Reports construction progress in steps of 0, 0.4, 0.8 and 1 to the application's
            // progress bar.
            Program.SetProgressBarValue(0.0);
            InitializeComponent();
            this.Icon = Neo.Properties.Resources._16_CALCULATOR_ICO;

            Program.SetProgressBarValue(0.4);
            // Uses the initial form size as the scroll minimum, so scrollbars appear if the window
            // is made smaller than the designed layout.
            this.AutoScrollMinSize = new Size(this.Width, this.Height);

            InitializeLabels();
            Program.SetProgressBarValue(0.8);
            LoadI18N();
            InitializeFormData();
            // Puts the cursor in the quota box once the saved values have been restored.
            this.txtBoxTrainingQuota.Focus();
            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Wired to ValueChanged in the designer despite its name. The new-company question and the
        /// Calculate button are only offered once an employee count is present; clearing the count
        /// hides them again without changing the check state.
        /// </summary>
        private void txtBoxNumEmployees_TextChanged(object sender, EventArgs e)
        {
            if (this.txtBoxNumEmployees.Text.Trim() != "")
            {
                this.lbl3.Visible = true;
                this.checkNewCompany.Visible = true;
                this.checkNewCompany.Enabled = true;
                this.btnCalculate.Enabled = true;
            }
            else
            {
                this.lbl3.Visible = false;
                this.checkNewCompany.Visible = false;
                this.checkNewCompany.Enabled = false;
                this.btnCalculate.Enabled = false;
            }
        }

        /// <summary>
        /// A new company is scored only by head count in CalculateCredit, so the added accounts or
        /// centers question is hidden.
        /// </summary>
        private void checkNewCompanyTitle_CheckedChanged(object sender, EventArgs e)
        {
            if (checkNewCompany.Checked)
            {
                this.lbl4.Visible = false;
                this.checkNewAccountsOrCenters.Visible = false;
                // Unchecking fires checkNewAccountsTitle_CheckedChanged when the box was checked,
                // which hides both count boxes and sets their values to null so they add nothing
                // to the subsidy.
                this.checkNewAccountsOrCenters.Checked = false;
                this.lblAccountNumEmp.Visible = false;
                this.txtBoxAccountNumEmp.Visible = false;
            }
            else
            {
                // Unchecking the new-company box only reveals the accounts or centers question;
                // its count boxes stay hidden until that box is checked.
                this.lbl4.Visible = true;
                this.checkNewAccountsOrCenters.Visible = true;
            }
        }

        /// <summary>
        /// Shows or hides both count boxes together, since one check box covers both accounts and
        /// centers.
        /// </summary>
        private void checkNewAccountsTitle_CheckedChanged(object sender, EventArgs e)
        {
            if (checkNewAccountsOrCenters.Checked)
            {
                this.txtBoxAccountNumEmp.Visible = true;
                this.lblAccountNumEmp.Visible = true;
                this.txtBoxCenterNumEmp.Visible = true;
                this.lblCenterNumEmp.Visible = true;
            }
            else
            {
                this.txtBoxAccountNumEmp.Visible = false;
                this.lblAccountNumEmp.Visible = false;
                this.txtBoxCenterNumEmp.Visible = false;
                this.lblCenterNumEmp.Visible = false;
                // Nulling the values makes their Text empty, so CalculateCredit counts 0 for each
                // and saves empty strings for the two count options.
                this.txtBoxCenterNumEmp.Value = null;
                this.txtBoxAccountNumEmp.Value = null;
            }
        }

        /// <summary>
        /// Runs a full calculation, which also saves the current inputs for the user.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            this.CalculateCredit();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearFormData();
        }

        /// <summary>
        /// Returns every input to its start state: quota and result 0, counts empty, new-company
        /// checked but hidden, all dependent inputs hidden and Calculate disabled.
        /// InitializeFormData calls it first so that options missing from storage keep these
        /// defaults.
        /// </summary>
        private void ClearFormData()
        {
            this.ultraNumericEditorCredit.Value = 0;
            this.txtBoxNumEmployees.Text = "";
            this.lbl3.Visible = false;
            this.lbl4.Visible = false;
            this.txtBoxTrainingQuota.Value = 0;
            this.checkNewAccountsOrCenters.Visible = false;
            this.checkNewAccountsOrCenters.Checked = false;
            this.txtBoxAccountNumEmp.Value = null;
            this.txtBoxAccountNumEmp.Visible = false;
            this.lblAccountNumEmp.Visible = false;
            this.txtBoxCenterNumEmp.Value = null;
            this.txtBoxCenterNumEmp.Visible = false;
            this.lblCenterNumEmp.Visible = false;
            this.checkNewCompany.Visible = false;
            // If the box was unchecked, this fires checkNewCompanyTitle_CheckedChanged, which
            // again hides lbl4 and unchecks the accounts or centers box.
            this.checkNewCompany.Checked = true;
            this.txtBoxNumEmployees.Value = null;
            this.btnCalculate.Enabled = false;
        }

        /// <summary>
        /// Reads the inputs, picks a formula, saves the inputs as the user's options, and then
        /// shows the result. It is called by the Calculate button and at the end of
        /// InitializeFormData.
        /// </summary>
        private void CalculateCredit()
        {
            decimal result = 0;

            decimal quota = 0;
            int numEmpAcc = 0;
            int numEmpCen = 0;
            int numEmp = 0;

            // Convert.ToDecimal returns 0 for a null value, so an empty quota box counts as 0 and,
            // for a company that is not new, falls into the 420 branch.
            quota = Convert.ToDecimal(this.txtBoxTrainingQuota.Value);

            // An empty count box leaves the count at 0. These boxes are emptied whenever the
            // accounts or centers box is unchecked.
            if (!String.IsNullOrEmpty(this.txtBoxAccountNumEmp.Text.Trim().Trim()))
            {
                numEmpAcc = Convert.ToInt32(this.txtBoxAccountNumEmp.Text.Trim().Trim());
            }

            if (!String.IsNullOrEmpty(this.txtBoxCenterNumEmp.Text.Trim().Trim()))
            {
                numEmpCen = Convert.ToInt32(this.txtBoxCenterNumEmp.Text.Trim().Trim());
            }

            // The employee count is parsed from the editor text; when it is empty it stays 0.
            if (!String.IsNullOrEmpty(this.txtBoxNumEmployees.Text.Trim()))
            {
                numEmp = Convert.ToInt32(this.txtBoxNumEmployees.Text.Trim());
            }

            // Each employee in added accounts or centers adds 65; for example, 2 and 3 employees
            // give (2 + 3) * 65 = 325.
            decimal subsidy = (numEmpAcc + numEmpCen) * 65;

            // A new company ignores both the quota and the subsidy; for example, 12 employees give
            // 12 * 65 = 780.
            if (checkNewCompany.Checked)
            {
                result = numEmp * 65;
            }
            else
            {
                // A quota of 420 or less yields a flat 420 plus the subsidy whatever the head
                // count; for example, a quota of 300 with a subsidy of 325 gives 745.
                if (quota <= 420)
                {
                    result = 420 + subsidy;
                }
                else if (numEmp >= 1 && numEmp <= 9)
                {
                    // From here the rate depends on head count: 1 to 9 employees keep the full
                    // quota, 10 to 49 keep 0.75, and 50 to 249 keep 0.6. For example, a quota of
                    // 2000 with 30 employees and a subsidy of 130 gives 1500 + 130 = 1630.
                    result = 1 * quota + subsidy;
                }
                else if (numEmp >= 10 && numEmp <= size3)
                {
                    result = (decimal)0.75 * quota + subsidy;
                }
                else if (numEmp >= 50 && numEmp <= size4)
                {
                    result = (decimal)0.6 * quota + subsidy;
                }
                else
                {
                    // Any other count, including 0 or 250 and above, keeps half the quota; for
                    // example, a quota of 1000 with 300 employees and no subsidy gives 500.
                    result = (decimal)0.5 * quota + subsidy;
                }
            }

            //Save options in DB
            bool existsTrainingQuota = false;
            // Each flag records whether the user already has a row with that option name; rows not
            // found in the loop below are inserted afterwards.
            bool existsNumEmployees = false;
            bool existsIsNewCompany = false;
            bool existsIsNewAccounts = false;
            bool existsNumEmployeesInNewAccounts = false;
            bool existsIsNewCenter = false;
            bool existsNumEmployeesInNewCenter = false;

            // The result is assigned only after all option writes, so if any of them throws, the
            // displayed credit keeps its previous value and the error message is shown instead.
            try
            {
                // The option DAO calls are made while this session is open; the session is
                // disposed at the end of the block.
                using (NHSession s = new NHSession())
                {
                    Dictionary<string, object> properties = new Dictionary<string, object>();
                    properties.Add("User", Program.User.User);

                    // Fetches only the rows whose User equals the logged-in user; names other than
                    // the seven constants fall through to the default case untouched.
                    var configOption = new Gen_ConfigOptionDao().ListByProperties(properties);

                    // Each known row gets the current input as a string; if several rows share a
                    // name, all of them are overwritten.
                    foreach (Gen_ConfigOption option in configOption)
                    {
                        switch (option.Name)
                        {
                            case TRAININGQUOTA: { existsTrainingQuota = true; option.Value = quota.ToString(); break; }
                            case NUMEMPLOYEES: { existsNumEmployees = true; option.Value = numEmp.ToString(); break; }
                            case NEWCOMPANY: { existsIsNewCompany = true; if (this.checkNewCompany.Checked) { option.Value = "True"; } else { option.Value = "False"; } break; }
                            // Accounts count as new only when the shared check box is ticked and
                            // an account count was typed; the centers option below uses the same
                            // rule with the center count.
                            case NEWACCOUNTS: { existsIsNewAccounts = true; if (this.checkNewAccountsOrCenters.Checked && !String.IsNullOrEmpty(this.txtBoxAccountNumEmp.Text.Trim())) { option.Value = "True"; } else { option.Value = "False"; } break; }
                            case NUMEMPINNEWACCOUNTS: { existsNumEmployeesInNewAccounts = true; option.Value = this.txtBoxAccountNumEmp.Text.Trim(); break; }
                            case NEWCENTERS: { existsIsNewCenter = true; if (this.checkNewAccountsOrCenters.Checked && !String.IsNullOrEmpty(this.txtBoxCenterNumEmp.Text.Trim())) { option.Value = "True"; } else { option.Value = "False"; } break; }
                            case NUMEMPINNEWCENTERS: { existsNumEmployeesInNewCenter = true; option.Value = this.txtBoxCenterNumEmp.Text.Trim(); break; }
                            default: break;
                        }
                    }

                    // Missing options are created one by one with the same values the loop would
                    // have written, all owned by the current user.
                    if (!existsTrainingQuota)
                    {
                        Gen_ConfigOption newGenConfigOption = new Gen_ConfigOption();
                        newGenConfigOption.Name = TRAININGQUOTA;
                        newGenConfigOption.Value = quota.ToString();
                        newGenConfigOption.User = Program.User.User;

                        // A null return means the insert failed; the user is told, and processing
                        // continues with the next option.
                        Gen_ConfigOption newGen_Option = new Gen_ConfigOptionDao().Insert(newGenConfigOption);
                        if (newGen_Option == null)
                        {
                            NeoMessage.Show(1,
                                                    Program.AppName,
                                                    "",
                                                    CreditSimulatorForm_str_MessageErrorInsertingOption,
                                                    this,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxDefaultButton.Button1);
                        }
                    }
                    if (!existsNumEmployees)
                    {
                        Gen_ConfigOption newGenConfigOption = new Gen_ConfigOption();
                        newGenConfigOption.Name = NUMEMPLOYEES;
                        newGenConfigOption.Value = numEmp.ToString();
                        newGenConfigOption.User = Program.User.User;

                        Gen_ConfigOption newGen_Option = new Gen_ConfigOptionDao().Insert(newGenConfigOption);
                        if (newGen_Option == null)
                        {
                            NeoMessage.Show(1,
                                                   Program.AppName,
                                                   "",
                                                   CreditSimulatorForm_str_MessageErrorInsertingOption,
                                                   this,
                                                   MessageBoxButtons.OK,
                                                   MessageBoxDefaultButton.Button1);
                        }
                    }
                    if (!existsIsNewCompany)
                    {
                        Gen_ConfigOption newGenConfigOption = new Gen_ConfigOption();
                        newGenConfigOption.Name = NEWCOMPANY;
                        if (this.checkNewCompany.Checked) { newGenConfigOption.Value = "True"; }
                        else { newGenConfigOption.Value = "False"; }
                        newGenConfigOption.User = Program.User.User;

                        Gen_ConfigOption newGen_Option = new Gen_ConfigOptionDao().Insert(newGenConfigOption);
                        if (newGen_Option == null)
                        {
                            NeoMessage.Show(1,
                                                  Program.AppName,
                                                  "",
                                                  CreditSimulatorForm_str_MessageErrorInsertingOption,
                                                  this,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxDefaultButton.Button1);
                        }
                    }
                    if (!existsIsNewAccounts)
                    {
                        Gen_ConfigOption newGenConfigOption = new Gen_ConfigOption();
                        newGenConfigOption.Name = NEWACCOUNTS;
                        if (this.checkNewAccountsOrCenters.Checked && !String.IsNullOrEmpty(this.txtBoxAccountNumEmp.Text.Trim())) { newGenConfigOption.Value = "True"; }
                        else { newGenConfigOption.Value = "False"; }
                        newGenConfigOption.User = Program.User.User;

                        Gen_ConfigOption newGen_Option = new Gen_ConfigOptionDao().Insert(newGenConfigOption);
                        if (newGen_Option == null)
                        {
                            NeoMessage.Show(1,
                                                   Program.AppName,
                                                   "",
                                                   CreditSimulatorForm_str_MessageErrorInsertingOption,
                                                   this,
                                                   MessageBoxButtons.OK,
                                                   MessageBoxDefaultButton.Button1);
                        }
                    }
                    if (!existsIsNewCenter)
                    {
                        Gen_ConfigOption newGenConfigOption = new Gen_ConfigOption();
                        newGenConfigOption.Name = NEWCENTERS;
                        if (this.checkNewAccountsOrCenters.Checked && !String.IsNullOrEmpty(this.txtBoxCenterNumEmp.Text.Trim())) { newGenConfigOption.Value = "True"; }
                        else { newGenConfigOption.Value = "False"; }
                        newGenConfigOption.User = Program.User.User;

                        Gen_ConfigOption newGen_Option = new Gen_ConfigOptionDao().Insert(newGenConfigOption);
                        if (newGen_Option == null)
                        {
                            NeoMessage.Show(1,
                                                   Program.AppName,
                                                   "",
                                                   CreditSimulatorForm_str_MessageErrorInsertingOption,
                                                   this,
                                                   MessageBoxButtons.OK,
                                                   MessageBoxDefaultButton.Button1);
                        }
                    }
                    if (!existsNumEmployeesInNewAccounts)
                    {
                        Gen_ConfigOption newGenConfigOption = new Gen_ConfigOption();
                        newGenConfigOption.Name = NUMEMPINNEWACCOUNTS;
                        newGenConfigOption.Value = this.txtBoxAccountNumEmp.Text.Trim();
                        newGenConfigOption.User = Program.User.User;

                        Gen_ConfigOption newGen_Option = new Gen_ConfigOptionDao().Insert(newGenConfigOption);
                        if (newGen_Option == null)
                        {
                            NeoMessage.Show(1,
                                                   Program.AppName,
                                                   "",
                                                   CreditSimulatorForm_str_MessageErrorInsertingOption,
                                                   this,
                                                   MessageBoxButtons.OK,
                                                   MessageBoxDefaultButton.Button1);
                        }
                    }
                    if (!existsNumEmployeesInNewCenter)
                    {
                        Gen_ConfigOption newGenConfigOption = new Gen_ConfigOption();
                        newGenConfigOption.Name = NUMEMPINNEWCENTERS;
                        newGenConfigOption.Value = this.txtBoxCenterNumEmp.Text.Trim();
                        newGenConfigOption.User = Program.User.User;

                        Gen_ConfigOption newGen_Option = new Gen_ConfigOptionDao().Insert(newGenConfigOption);
                        if (newGen_Option == null)
                        {
                            NeoMessage.Show(1,
                                                    Program.AppName,
                                                    "",
                                                    CreditSimulatorForm_str_MessageErrorInsertingOption,
                                                    this,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxDefaultButton.Button1);
                        }
                    }
                }

                // Reached only when every option write finished without throwing.
                this.ultraNumericEditorCredit.Value = result;
            }
            catch (Exception ex)
            {
                // The full exception is logged before the localized invalid-data message is shown.
                Log.Write("CreditSimForm.btnCalculate_Click: " + ex.ToString(), Log.ERROR);
                NeoMessage.Show(4,
                                                    Program.AppName,
                                                    "",
                                                    CreditSimulatorForm_InvalidDataFormatMessage,
                                                    this,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Starts from ClearFormData defaults, restores each saved option onto its control, then
        /// calculates once so the form opens showing a result. Setting the controls fires their
        /// handlers, so the employee count reveals the new-company question and a checked accounts
        /// or centers box reveals the count boxes.
        /// </summary>
        private void InitializeFormData()
        {
            ClearFormData();

            using (NHSession s = new NHSession())
            {
                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties.Add("User", Program.User.User);

                var configOption = new Gen_ConfigOptionDao().ListByProperties(properties);

                foreach (Gen_ConfigOption option in configOption)
                {
                    switch (option.Name)
                    {
                        case TRAININGQUOTA: { this.txtBoxTrainingQuota.Value = option.Value; break;}
                        case NUMEMPLOYEES: { this.txtBoxNumEmployees.Text = option.Value; break;}
                        // Storing false shows the accounts or centers question; storing true hides
                        // it and unchecks it, which nulls both counts. Which state survives
                        // therefore depends on the order of the returned rows.
                        case NEWCOMPANY: { if (option.Value == "True") { this.checkNewCompany.Checked = true; } else { this.checkNewCompany.Checked = false; } break; }
                        // Either a true accounts option or a true centers option ticks the shared
                        // box; neither one ever unticks it, because ClearFormData has already left
                        // it unchecked.
                        case NEWACCOUNTS: { if (option.Value == "True") { this.checkNewAccountsOrCenters.Checked = true; }; break; }
                        case NUMEMPINNEWACCOUNTS: { this.txtBoxAccountNumEmp.Text = option.Value; break; }
                        case NEWCENTERS: { if (option.Value == "True") { this.checkNewAccountsOrCenters.Checked = true; }; break; }
                        case NUMEMPINNEWCENTERS: { this.txtBoxCenterNumEmp.Text = option.Value; break; }
                        default: break;
                    }
                }
            }

            // This calculation also writes the restored values back through the save step,
            // inserting any options this user did not yet have.
            CalculateCredit();
        }

        /// <summary>
        /// Marks every key press as handled, so typing cannot change the displayed credit even when
        /// the editor has focus.
        /// </summary>
        private void ultraNumericEditorCredit_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
