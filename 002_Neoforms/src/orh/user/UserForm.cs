/*
 * Edits one user account: its login, its password, the employee linked to it with a photo, a tree
 * of privileges and a tree of centers. The constructor that takes a Gen_User loads the labels
 * first. InitializeForm then either reloads an existing user or marks the fields required for a
 * new one (ID 0), and builds both trees while _loading holds back the change handlers. The change
 * handlers set _userFormModified and a flag for each area. The save tool and form closing both go
 * through UpdateUserForm, which validates, inserts or updates the user, then saves the password,
 * privileges and centers in separate NHSession blocks. An employee is picked through a TreeDialog,
 * and its acceptance event rejects employees already tied to another user.
 */
#region Using 

#region System
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
#endregion

using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Neo.classes;
using Neo.classes.tree;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.util;
using NeoUtils;

#endregion

namespace Neo.forms.orh.user
{
	/// <summary>
	/// The window's state lives in the flag fields below. The parameterless constructor leaves
	/// _user null and skips InitializeForm, so it only shows translated labels and empty trees.
	/// </summary>
	public class UserForm : Form
	{
		#region "Controles"

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelMAIN;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHEADER;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private ZalnoTra.NeoTextBox neoTxtBoxPwd;
		private ZalnoTra.NeoTextBox neoTxtBoxUser;
		private ZalnoTra.NeoTextBox neoTxtBoxPerson;
		private System.Windows.Forms.Button btnEmployees;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelHEADER;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelPRIVILEGES;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelCENTERS;
		/// <summary>
		/// InitializeForm fills this tree from NeoTreeGenerator. SaveUserPrivileges reads the
		/// privilege name from each node Tag as the text before the first '-'.
		/// </summary>
		private ZalnoTra.NeoUltraTree neoUltraTreePrivileges;
		/// <summary>
		/// Holds a single generated root node. The centers save loop reads each child's Tag, where
		/// the text before the first '-' is the center ID.
		/// </summary>
		private ZalnoTra.NeoUltraTree neoUltraTreeCenters;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserForm_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Shown for new users and after any password edit. Its trimmed text must equal the
		/// password box before UpdatePassword is called.
		/// </summary>
		private ZalnoTra.NeoTextBox neoTxtBoxPwdConfirm;

		#endregion

		#region "Atributos"

		/// <summary>
		/// Loaded from the assembly named "labels". ResourceManager.GetString returns null for a
		/// missing key, so a missing entry leaves the matching string field below null.
		/// </summary>
		private System.Resources.ResourceManager rm;

		private string UserForm_btn_btnExit;
		private string UserForm_btn_btnSave;
		private string UserForm_lbl_cbCenterDirectorApproval;
		private string UserForm_lbl_cbDeanApproval;
		private string UserForm_lbl_cbProjectAdmin;
		private string UserForm_lbl_cbProjectAdvanced;
		private string UserForm_lbl_cbProjectBasic;
		private string UserForm_lbl_cbResearchOfficeApproval;
		private string UserForm_lbl_ChangesSavedOkMessage;
		private string UserForm_lbl_lblCenters;
		private string UserForm_lbl_lblInvalidPassword;
		private string UserForm_lbl_lblNewUser;
		private string UserForm_lbl_lblPerson;
		private string UserForm_lbl_lblPrivileges;
		private string UserForm_lbl_lblProject;
		private string UserForm_lbl_lblPwd;
		private string UserForm_lbl_lblSubtitle;
		private string UserForm_lbl_lblTitle;
		private string UserForm_lbl_lblUser;
		private string UserForm_lbl_SaveChangesMessage;
		private string UserForm_str_strEmployeeAlreadyHasUser;
		private string UserForm_str_strEmployeeHasUsers;
		private string UserForm_str_strLoginAlreadyUsed;
		private string UserForm_strFillEmployee;
		private string UserForm_strFillUserAndPwd;

		/// <summary>
		/// The record being edited. It is replaced by the objects returned from Load, Update and
		/// Insert, and by a fresh Gen_User after a rolled-back insert.
		/// </summary>
		private Gen_User _user;
		/// <summary>
		/// Master dirty flag. It gates the save prompt, the closing prompt and the whole body of
		/// UpdateUserForm.
		/// </summary>
		private bool _userFormModified;
		/// <summary>
		/// The password is written only while this is set. It is cleared only after UpdatePassword
		/// reports success.
		/// </summary>
		private bool _pwdModified;
		private bool _privilegesModified;
		private bool _centersModified;
		/// <summary>
		/// True while InitializeForm fills controls, so Changed and nodeCheck events raised by
		/// those assignments do not mark the form modified.
		/// </summary>
		private bool _loading;
		
		#endregion

		#region "Diseñador"

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires the event handlers. The tab keys "PRIVILEGES" and "CENTERS"
		/// and the tool key "btnSave" are looked up by string in LoadI18N, InitializeForm and
		/// ToolClick, so renaming them here breaks those lookups.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintPicture = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintTabs = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearanceTabHeader = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTabPrivileges = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTabCenters = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintHeader = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintBtnEmployees = new Infragistics.Win.Layout.GridBagConstraint();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserForm));
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintTreePrivileges = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinTree.Override overridePrivileges = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearancePrivilegesSelected = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintTreeCenters = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinTree.Override overrideCenters = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearanceCentersSelected = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintPwdConfirm = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintPerson = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintUser = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraintPwd = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSaveToolbar = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
			Infragistics.Win.Appearance appearanceSave = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGridBagLayoutPanelPRIVILEGES = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGridBagLayoutPanelCENTERS = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
			this.ultraGridBagLayoutPanelMAIN = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraGroupBoxHEADER = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGridBagLayoutPanelHEADER = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
			this.btnEmployees = new System.Windows.Forms.Button();
			this._ProjectUserForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ProjectUserForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ProjectUserForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.neoUltraTreePrivileges = new ZalnoTra.NeoUltraTree();
			this.neoUltraTreeCenters = new ZalnoTra.NeoUltraTree();
			this.neoTxtBoxPwdConfirm = new ZalnoTra.NeoTextBox();
			this.neoTxtBoxPerson = new ZalnoTra.NeoTextBox();
			this.neoTxtBoxUser = new ZalnoTra.NeoTextBox();
			this.neoTxtBoxPwd = new ZalnoTra.NeoTextBox();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPRIVILEGES)).BeginInit();
			this.ultraGridBagLayoutPanelPRIVILEGES.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelCENTERS)).BeginInit();
			this.ultraGridBagLayoutPanelCENTERS.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).BeginInit();
			this.ultraGridBagLayoutPanelMAIN.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHEADER)).BeginInit();
			this.ultraGroupBoxHEADER.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).BeginInit();
			this.ultraGridBagLayoutPanelHEADER.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.ultraGridBagLayoutPanelPRIVILEGES);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(723, 309);
			// 
			// ultraGridBagLayoutPanelPRIVILEGES
			// 
			this.ultraGridBagLayoutPanelPRIVILEGES.Controls.Add(this.neoUltraTreePrivileges);
			this.ultraGridBagLayoutPanelPRIVILEGES.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanelPRIVILEGES.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanelPRIVILEGES.ExpandToFitWidth = true;
			this.ultraGridBagLayoutPanelPRIVILEGES.Location = new System.Drawing.Point(0, 0);
			this.ultraGridBagLayoutPanelPRIVILEGES.Name = "ultraGridBagLayoutPanelPRIVILEGES";
			this.ultraGridBagLayoutPanelPRIVILEGES.Size = new System.Drawing.Size(723, 309);
			this.ultraGridBagLayoutPanelPRIVILEGES.TabIndex = 0;
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.ultraGridBagLayoutPanelCENTERS);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(723, 309);
			// 
			// ultraGridBagLayoutPanelCENTERS
			// 
			this.ultraGridBagLayoutPanelCENTERS.Controls.Add(this.neoUltraTreeCenters);
			this.ultraGridBagLayoutPanelCENTERS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanelCENTERS.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanelCENTERS.ExpandToFitWidth = true;
			this.ultraGridBagLayoutPanelCENTERS.Location = new System.Drawing.Point(0, 0);
			this.ultraGridBagLayoutPanelCENTERS.Name = "ultraGridBagLayoutPanelCENTERS";
			this.ultraGridBagLayoutPanelCENTERS.Size = new System.Drawing.Size(723, 309);
			this.ultraGridBagLayoutPanelCENTERS.TabIndex = 0;
			// 
			// ultraGridBagLayoutPanelMAIN
			// 
			this.ultraGridBagLayoutPanelMAIN.BackColor = System.Drawing.Color.White;
			this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.pictureBox1);
			this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraTabControl1);
			this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraGroupBoxHEADER);
			this.ultraGridBagLayoutPanelMAIN.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanelMAIN.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanelMAIN.ExpandToFitWidth = true;
			this.ultraGridBagLayoutPanelMAIN.Location = new System.Drawing.Point(0, 28);
			this.ultraGridBagLayoutPanelMAIN.Name = "ultraGridBagLayoutPanelMAIN";
			this.ultraGridBagLayoutPanelMAIN.Size = new System.Drawing.Size(747, 492);
			this.ultraGridBagLayoutPanelMAIN.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			gridBagConstraintPicture.Anchor = Infragistics.Win.Layout.AnchorType.BottomLeft;
			gridBagConstraintPicture.Insets.Bottom = 10;
			gridBagConstraintPicture.Insets.Left = 10;
			gridBagConstraintPicture.Insets.Right = 10;
			gridBagConstraintPicture.Insets.Top = 10;
			gridBagConstraintPicture.OriginX = 1;
			gridBagConstraintPicture.OriginY = 0;
			this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.pictureBox1, gridBagConstraintPicture);
			this.pictureBox1.Location = new System.Drawing.Point(627, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.pictureBox1, new System.Drawing.Size(110, 120));
			this.pictureBox1.Size = new System.Drawing.Size(110, 120);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			gridBagConstraintTabs.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraintTabs.Insets.Bottom = 10;
			gridBagConstraintTabs.Insets.Left = 10;
			gridBagConstraintTabs.Insets.Right = 10;
			gridBagConstraintTabs.Insets.Top = 10;
			gridBagConstraintTabs.OriginX = 1;
			gridBagConstraintTabs.OriginY = 1;
			this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraTabControl1, gridBagConstraintTabs);
			this.ultraTabControl1.Location = new System.Drawing.Point(10, 150);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraTabControl1, new System.Drawing.Size(722, 500));
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(727, 332);
			this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.PropertyPage2003;
			appearanceTabHeader.BackColor = System.Drawing.Color.White;
			this.ultraTabControl1.TabHeaderAreaAppearance = appearanceTabHeader;
			this.ultraTabControl1.TabIndex = 1;
			this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
			ultraTabPrivileges.Key = "PRIVILEGES";
			ultraTabPrivileges.TabPage = this.ultraTabPageControl1;
			ultraTabPrivileges.Text = "PRIVILEGES";
			ultraTabCenters.Key = "CENTERS";
			ultraTabCenters.TabPage = this.ultraTabPageControl2;
			ultraTabCenters.Text = "CENTERS";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTabPrivileges,
				ultraTabCenters});
			this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(723, 309);
			// 
			// ultraGroupBoxHEADER
			// 
			this.ultraGroupBoxHEADER.Controls.Add(this.ultraGridBagLayoutPanelHEADER);
			gridBagConstraintHeader.Anchor = Infragistics.Win.Layout.AnchorType.TopRight;
			gridBagConstraintHeader.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraintHeader.Insets.Bottom = 10;
			gridBagConstraintHeader.Insets.Left = 10;
			gridBagConstraintHeader.Insets.Right = 130;
			gridBagConstraintHeader.Insets.Top = 10;
			gridBagConstraintHeader.OriginX = 0;
			gridBagConstraintHeader.OriginY = 0;
			gridBagConstraintHeader.SpanX = 2;
			this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraGroupBoxHEADER, gridBagConstraintHeader);
			this.ultraGroupBoxHEADER.Location = new System.Drawing.Point(10, 10);
			this.ultraGroupBoxHEADER.MinimumSize = new System.Drawing.Size(0, 120);
			this.ultraGroupBoxHEADER.Name = "ultraGroupBoxHEADER";
			this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraGroupBoxHEADER, new System.Drawing.Size(320, 120));
			this.ultraGroupBoxHEADER.Size = new System.Drawing.Size(607, 120);
			this.ultraGroupBoxHEADER.TabIndex = 0;
			this.ultraGroupBoxHEADER.Text = "ultraGroupBoxHEADER";
			this.ultraGroupBoxHEADER.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// ultraGridBagLayoutPanelHEADER
			// 
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtBoxPwdConfirm);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.btnEmployees);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtBoxPerson);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtBoxUser);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtBoxPwd);
			this.ultraGridBagLayoutPanelHEADER.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanelHEADER.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanelHEADER.ExpandToFitWidth = true;
			this.ultraGridBagLayoutPanelHEADER.Location = new System.Drawing.Point(2, 18);
			this.ultraGridBagLayoutPanelHEADER.Name = "ultraGridBagLayoutPanelHEADER";
			this.ultraGridBagLayoutPanelHEADER.Size = new System.Drawing.Size(603, 100);
			this.ultraGridBagLayoutPanelHEADER.TabIndex = 0;
			// 
			// btnEmployees
			// 
			gridBagConstraintBtnEmployees.Anchor = Infragistics.Win.Layout.AnchorType.Right;
			gridBagConstraintBtnEmployees.Insets.Bottom = 6;
			gridBagConstraintBtnEmployees.Insets.Right = 5;
			gridBagConstraintBtnEmployees.OriginX = 0;
			gridBagConstraintBtnEmployees.OriginY = 1;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.btnEmployees, gridBagConstraintBtnEmployees);
			this.btnEmployees.Image = Neo.Properties.Resources._16_USER_GREEN;
			this.btnEmployees.Location = new System.Drawing.Point(283, 59);
			this.btnEmployees.Name = "btnEmployees";
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.btnEmployees, new System.Drawing.Size(23, 25));
			this.btnEmployees.Size = new System.Drawing.Size(23, 25);
			this.btnEmployees.TabIndex = 6;
			this.btnEmployees.UseVisualStyleBackColor = true;
			this.btnEmployees.Click += new System.EventHandler(this.btnEmployees_Click);
			// 
			// _ProjectUserForm_Toolbars_Dock_Area_Left
			// 
			this._ProjectUserForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ProjectUserForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ProjectUserForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ProjectUserForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ProjectUserForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._ProjectUserForm_Toolbars_Dock_Area_Left.Name = "_ProjectUserForm_Toolbars_Dock_Area_Left";
			this._ProjectUserForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 492);
			this._ProjectUserForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ProjectUserForm_Toolbars_Dock_Area_Right
			// 
			this._ProjectUserForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ProjectUserForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ProjectUserForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ProjectUserForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ProjectUserForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(747, 28);
			this._ProjectUserForm_Toolbars_Dock_Area_Right.Name = "_ProjectUserForm_Toolbars_Dock_Area_Right";
			this._ProjectUserForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 492);
			this._ProjectUserForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ProjectUserForm_Toolbars_Dock_Area_Top
			// 
			this._ProjectUserForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ProjectUserForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ProjectUserForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ProjectUserForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ProjectUserForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ProjectUserForm_Toolbars_Dock_Area_Top.Name = "_ProjectUserForm_Toolbars_Dock_Area_Top";
			this._ProjectUserForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(747, 28);
			this._ProjectUserForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ProjectUserForm_Toolbars_Dock_Area_Bottom
			// 
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 520);
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.Name = "_ProjectUserForm_Toolbars_Dock_Area_Bottom";
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(747, 0);
			this._ProjectUserForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// neoUltraTreePrivileges
			// 
			this.neoUltraTreePrivileges.BackColor = System.Drawing.Color.Transparent;
			this.neoUltraTreePrivileges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.neoUltraTreePrivileges.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTreePrivileges.ButtonAddImage")));
			this.neoUltraTreePrivileges.ButtonAddToolTip = "Añadir";
			this.neoUltraTreePrivileges.ButtonAddVisible = false;
			this.neoUltraTreePrivileges.ButtonDeleteVisible = false;
			this.neoUltraTreePrivileges.ButtonExcelExportVisible = false;
			this.neoUltraTreePrivileges.ButtonFindVisible = false;
			this.neoUltraTreePrivileges.ButtonRefreshVisible = false;
			this.neoUltraTreePrivileges.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraintTreePrivileges.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraintTreePrivileges.Insets.Bottom = 10;
			gridBagConstraintTreePrivileges.Insets.Left = 10;
			gridBagConstraintTreePrivileges.Insets.Right = 10;
			gridBagConstraintTreePrivileges.Insets.Top = 10;
			gridBagConstraintTreePrivileges.OriginX = 0;
			gridBagConstraintTreePrivileges.OriginY = 0;
			this.ultraGridBagLayoutPanelPRIVILEGES.SetGridBagConstraint(this.neoUltraTreePrivileges, gridBagConstraintTreePrivileges);
			this.neoUltraTreePrivileges.HeaderLabel = "lblPrivileges";
			this.neoUltraTreePrivileges.HeaderLabelVisible = true;
			this.neoUltraTreePrivileges.Location = new System.Drawing.Point(10, 10);
			this.neoUltraTreePrivileges.MultiSelect = true;
			this.neoUltraTreePrivileges.Name = "neoUltraTreePrivileges";
			appearancePrivilegesSelected.BackColorDisabled = System.Drawing.Color.FromArgb(224, 224, 224);
			overridePrivileges.SelectedNodeAppearance = appearancePrivilegesSelected;
			overridePrivileges.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			overridePrivileges.Sort = Infragistics.Win.UltraWinTree.SortType.Descending;
			this.neoUltraTreePrivileges.Override = overridePrivileges;
			this.ultraGridBagLayoutPanelPRIVILEGES.SetPreferredSize(this.neoUltraTreePrivileges, new System.Drawing.Size(236, 439));
			this.neoUltraTreePrivileges.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTreePrivileges.RootNodes")));
			this.neoUltraTreePrivileges.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
			this.neoUltraTreePrivileges.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.neoUltraTreePrivileges.ShowLabelsInButtons = false;
			this.neoUltraTreePrivileges.ShowRootLines = true;
			this.neoUltraTreePrivileges.Size = new System.Drawing.Size(703, 289);
			this.neoUltraTreePrivileges.Sort = Infragistics.Win.UltraWinTree.SortType.Descending;
			this.neoUltraTreePrivileges.TabIndex = 0;
			this.neoUltraTreePrivileges.ToolBarVisible = true;
			this.neoUltraTreePrivileges.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTreePrivileges_nodeCheck);
			// 
			// neoUltraTreeCenters
			// 
			this.neoUltraTreeCenters.BackColor = System.Drawing.Color.Transparent;
			this.neoUltraTreeCenters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.neoUltraTreeCenters.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTreeCenters.ButtonAddImage")));
			this.neoUltraTreeCenters.ButtonAddToolTip = "Añadir";
			this.neoUltraTreeCenters.ButtonAddVisible = false;
			this.neoUltraTreeCenters.ButtonDeleteVisible = false;
			this.neoUltraTreeCenters.ButtonExcelExportVisible = false;
			this.neoUltraTreeCenters.ButtonFindVisible = false;
			this.neoUltraTreeCenters.ButtonRefreshVisible = false;
			this.neoUltraTreeCenters.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraintTreeCenters.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraintTreeCenters.Insets.Bottom = 10;
			gridBagConstraintTreeCenters.Insets.Left = 10;
			gridBagConstraintTreeCenters.Insets.Right = 10;
			gridBagConstraintTreeCenters.Insets.Top = 10;
			gridBagConstraintTreeCenters.OriginX = 0;
			gridBagConstraintTreeCenters.OriginY = 0;
			this.ultraGridBagLayoutPanelCENTERS.SetGridBagConstraint(this.neoUltraTreeCenters, gridBagConstraintTreeCenters);
			this.neoUltraTreeCenters.HeaderLabel = "lblCenters";
			this.neoUltraTreeCenters.HeaderLabelVisible = true;
			this.neoUltraTreeCenters.Location = new System.Drawing.Point(10, 10);
			this.neoUltraTreeCenters.MultiSelect = true;
			this.neoUltraTreeCenters.Name = "neoUltraTreeCenters";
			appearanceCentersSelected.BackColorDisabled = System.Drawing.Color.FromArgb(224, 224, 224);
			overrideCenters.SelectedNodeAppearance = appearanceCentersSelected;
			overrideCenters.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.neoUltraTreeCenters.Override = overrideCenters;
			this.ultraGridBagLayoutPanelCENTERS.SetPreferredSize(this.neoUltraTreeCenters, new System.Drawing.Size(236, 439));
			this.neoUltraTreeCenters.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTreeCenters.RootNodes")));
			this.neoUltraTreeCenters.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
			this.neoUltraTreeCenters.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.neoUltraTreeCenters.ShowLabelsInButtons = false;
			this.neoUltraTreeCenters.ShowRootLines = true;
			this.neoUltraTreeCenters.Size = new System.Drawing.Size(703, 289);
			this.neoUltraTreeCenters.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
			this.neoUltraTreeCenters.TabIndex = 0;
			this.neoUltraTreeCenters.ToolBarVisible = true;
			this.neoUltraTreeCenters.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTreeCenters_nodeCheck);
			// 
			// neoTxtBoxPwdConfirm
			// 
			this.neoTxtBoxPwdConfirm.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxPwdConfirm.ContentColor = System.Drawing.Color.White;
			this.neoTxtBoxPwdConfirm.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraintPwdConfirm.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraintPwdConfirm.Insets.Bottom = 10;
			gridBagConstraintPwdConfirm.Insets.Left = 10;
			gridBagConstraintPwdConfirm.Insets.Right = 10;
			gridBagConstraintPwdConfirm.Insets.Top = 10;
			gridBagConstraintPwdConfirm.OriginX = 1;
			gridBagConstraintPwdConfirm.OriginY = 1;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtBoxPwdConfirm, gridBagConstraintPwdConfirm);
			this.neoTxtBoxPwdConfirm.HorizontalMultilineLayout = true;
			this.neoTxtBoxPwdConfirm.IsRequired = false;
			this.neoTxtBoxPwdConfirm.Label = "Confirmar contraseña";
			this.neoTxtBoxPwdConfirm.LabelWidth = 115;
			this.neoTxtBoxPwdConfirm.Location = new System.Drawing.Point(321, 60);
			this.neoTxtBoxPwdConfirm.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoTxtBoxPwdConfirm.MaxLength = 32767;
			this.neoTxtBoxPwdConfirm.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxPwdConfirm.Multiline = false;
			this.neoTxtBoxPwdConfirm.Name = "neoTxtBoxPwdConfirm";
			this.neoTxtBoxPwdConfirm.PasswordBox = true;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtBoxPwdConfirm, new System.Drawing.Size(259, 23));
			this.neoTxtBoxPwdConfirm.ReadOnly = false;
			this.neoTxtBoxPwdConfirm.Size = new System.Drawing.Size(272, 23);
			this.neoTxtBoxPwdConfirm.TabIndex = 7;
			// 
			// neoTxtBoxPerson
			// 
			this.neoTxtBoxPerson.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxPerson.ContentColor = System.Drawing.Color.White;
			this.neoTxtBoxPerson.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraintPerson.Anchor = Infragistics.Win.Layout.AnchorType.Top;
			gridBagConstraintPerson.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraintPerson.Insets.Bottom = 10;
			gridBagConstraintPerson.Insets.Left = 10;
			gridBagConstraintPerson.Insets.Right = 30;
			gridBagConstraintPerson.Insets.Top = 10;
			gridBagConstraintPerson.OriginX = 0;
			gridBagConstraintPerson.OriginY = 1;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtBoxPerson, gridBagConstraintPerson);
			this.neoTxtBoxPerson.HorizontalMultilineLayout = true;
			this.neoTxtBoxPerson.IsRequired = false;
			this.neoTxtBoxPerson.Label = "Persona";
			this.neoTxtBoxPerson.LabelWidth = 81;
			this.neoTxtBoxPerson.Location = new System.Drawing.Point(10, 60);
			this.neoTxtBoxPerson.Margin = new System.Windows.Forms.Padding(0);
			this.neoTxtBoxPerson.MaxLength = 32767;
			this.neoTxtBoxPerson.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxPerson.Multiline = false;
			this.neoTxtBoxPerson.Name = "neoTxtBoxPerson";
			this.neoTxtBoxPerson.PasswordBox = false;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtBoxPerson, new System.Drawing.Size(259, 23));
			this.neoTxtBoxPerson.ReadOnly = false;
			this.neoTxtBoxPerson.Size = new System.Drawing.Size(271, 23);
			this.neoTxtBoxPerson.TabIndex = 5;
			this.neoTxtBoxPerson.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.neoTxtBoxPerson_KeyPressed);
			this.neoTxtBoxPerson.Changed += new System.EventHandler(this.neoTxtBoxPerson_Changed);
			// 
			// neoTxtBoxUser
			// 
			this.neoTxtBoxUser.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxUser.ContentColor = System.Drawing.Color.White;
			this.neoTxtBoxUser.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraintUser.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraintUser.Insets.Bottom = 10;
			gridBagConstraintUser.Insets.Left = 10;
			gridBagConstraintUser.Insets.Right = 10;
			gridBagConstraintUser.Insets.Top = 10;
			gridBagConstraintUser.OriginX = 0;
			gridBagConstraintUser.OriginY = 0;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtBoxUser, gridBagConstraintUser);
			this.neoTxtBoxUser.HorizontalMultilineLayout = true;
			this.neoTxtBoxUser.IsRequired = false;
			this.neoTxtBoxUser.Label = "Usuario";
			this.neoTxtBoxUser.LabelWidth = 81;
			this.neoTxtBoxUser.Location = new System.Drawing.Point(10, 10);
			this.neoTxtBoxUser.Margin = new System.Windows.Forms.Padding(0);
			this.neoTxtBoxUser.MaxLength = 32767;
			this.neoTxtBoxUser.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxUser.Multiline = false;
			this.neoTxtBoxUser.Name = "neoTxtBoxUser";
			this.neoTxtBoxUser.PasswordBox = false;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtBoxUser, new System.Drawing.Size(259, 23));
			this.neoTxtBoxUser.ReadOnly = false;
			this.neoTxtBoxUser.Size = new System.Drawing.Size(291, 23);
			this.neoTxtBoxUser.TabIndex = 3;
			this.neoTxtBoxUser.Changed += new System.EventHandler(this.neoTxtBoxUser_Changed);
			// 
			// neoTxtBoxPwd
			// 
			this.neoTxtBoxPwd.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxPwd.ContentColor = System.Drawing.Color.White;
			this.neoTxtBoxPwd.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraintPwd.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraintPwd.Insets.Bottom = 10;
			gridBagConstraintPwd.Insets.Left = 10;
			gridBagConstraintPwd.Insets.Right = 10;
			gridBagConstraintPwd.Insets.Top = 10;
			gridBagConstraintPwd.OriginX = 1;
			gridBagConstraintPwd.OriginY = 0;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtBoxPwd, gridBagConstraintPwd);
			this.neoTxtBoxPwd.HorizontalMultilineLayout = true;
			this.neoTxtBoxPwd.IsRequired = false;
			this.neoTxtBoxPwd.Label = "Contraseña";
			this.neoTxtBoxPwd.LabelWidth = 115;
			this.neoTxtBoxPwd.Location = new System.Drawing.Point(321, 10);
			this.neoTxtBoxPwd.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoTxtBoxPwd.MaxLength = 32767;
			this.neoTxtBoxPwd.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxPwd.Multiline = false;
			this.neoTxtBoxPwd.Name = "neoTxtBoxPwd";
			this.neoTxtBoxPwd.PasswordBox = true;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtBoxPwd, new System.Drawing.Size(259, 23));
			this.neoTxtBoxPwd.ReadOnly = false;
			this.neoTxtBoxPwd.Size = new System.Drawing.Size(272, 23);
			this.neoTxtBoxPwd.TabIndex = 4;
			this.neoTxtBoxPwd.Changed += new System.EventHandler(this.neoTxtBoxPwd_Changed);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.MdiMergeable = false;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonToolSaveToolbar});
			ultraToolbar1.Text = "UltraToolbar1";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
				ultraToolbar1});
			this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearanceSave.Image = Neo.Properties.Resources._16_SAVE;
			buttonToolSave.SharedProps.AppearancesSmall.Appearance = appearanceSave;
			buttonToolSave.SharedProps.Caption = "btnSave";
			buttonToolSave.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonToolSave});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// UserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(747, 520);
			this.Controls.Add(this.ultraGridBagLayoutPanelMAIN);
			this.Controls.Add(this._ProjectUserForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ProjectUserForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ProjectUserForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ProjectUserForm_Toolbars_Dock_Area_Bottom);
			this.Name = "ProjectUserForm";
			this.Text = "ProjectUserForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectUserForm_FormClosing);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPRIVILEGES)).EndInit();
			this.ultraGridBagLayoutPanelPRIVILEGES.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelCENTERS)).EndInit();
			this.ultraGridBagLayoutPanelCENTERS.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).EndInit();
			this.ultraGridBagLayoutPanelMAIN.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHEADER)).EndInit();
			this.ultraGroupBoxHEADER.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).EndInit();
			this.ultraGridBagLayoutPanelHEADER.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region "Init"
		
		public UserForm()
		{
			InitializeComponent();
			InitializeLabels();
			LoadI18N();
		}

		/// <summary>
		/// user must not be null, because its ID is read for the log line before anything else.
		/// InitializeLabels must run before LoadI18N, which reads the string fields it fills.
		/// InitializeForm runs last so its title (login or new-user label) replaces the translated
		/// one.
		/// </summary>
		public UserForm(Gen_User user)
		{
			Log.Write("UserForm.ProjectUserForm; user=" + user.ID, Log.DEBUG);
			InitializeComponent();
			InitializeLabels();
			LoadI18N();

			_user = user;
			this.Icon = Neo.Properties.Resources._16_USER_BLUE_ICO;
			InitializeForm();
		}

		#endregion

		#region "Inicializar labels"
		private void InitializeLabels()
		{
			// Assembly.Load throws if the labels assembly cannot be found, so the form cannot be
			// built without it.
			rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));

			// si el objeto de labels existe
			if (rm != null)
			{
				this.UserForm_btn_btnExit = rm.GetString("UserForm_btn_btnExit");
				this.UserForm_btn_btnSave = rm.GetString("UserForm_btn_btnSave");
				this.UserForm_lbl_cbCenterDirectorApproval = rm.GetString("UserForm_lbl_cbCenterDirectorApproval");
				this.UserForm_lbl_cbDeanApproval = rm.GetString("UserForm_lbl_cbDeanApproval");
				this.UserForm_lbl_cbProjectAdmin = rm.GetString("UserForm_lbl_cbProjectAdmin");
				this.UserForm_lbl_cbProjectAdvanced = rm.GetString("UserForm_lbl_cbProjectAdvanced");
				this.UserForm_lbl_cbProjectBasic = rm.GetString("UserForm_lbl_cbProjectBasic");
				this.UserForm_lbl_cbResearchOfficeApproval = rm.GetString("UserForm_lbl_cbResearchOfficeApproval");
				this.UserForm_lbl_ChangesSavedOkMessage = rm.GetString("UserForm_lbl_ChangesSavedOkMessage");
				this.UserForm_lbl_lblCenters = rm.GetString("UserForm_lbl_lblCenters");
				this.UserForm_lbl_lblInvalidPassword = rm.GetString("UserForm_lbl_lblInvalidPassword");
				this.UserForm_lbl_lblNewUser = rm.GetString("UserForm_lbl_lblNewUser");
				this.UserForm_lbl_lblPerson = rm.GetString("UserForm_lbl_lblPerson");
				this.UserForm_lbl_lblPrivileges = rm.GetString("UserForm_lbl_lblPrivileges");
				this.UserForm_lbl_lblProject = rm.GetString("UserForm_lbl_lblProject");
				this.UserForm_lbl_lblPwd = rm.GetString("UserForm_lbl_lblPwd");
				this.UserForm_lbl_lblSubtitle = rm.GetString("UserForm_lbl_lblSubtitle");
				this.UserForm_lbl_lblTitle = rm.GetString("UserForm_lbl_lblTitle");
				this.UserForm_lbl_lblUser = rm.GetString("UserForm_lbl_lblUser");
				this.UserForm_lbl_SaveChangesMessage = rm.GetString("UserForm_lbl_SaveChangesMessage");
				this.UserForm_str_strEmployeeAlreadyHasUser = rm.GetString("UserForm_str_strEmployeeAlreadyHasUser");
				this.UserForm_str_strEmployeeHasUsers = rm.GetString("UserForm_str_strEmployeeHasUsers");
				this.UserForm_str_strLoginAlreadyUsed = rm.GetString("UserForm_str_strLoginAlreadyUsed");
				this.UserForm_strFillEmployee = rm.GetString("UserForm_strFillEmployee");
				this.UserForm_strFillUserAndPwd = rm.GetString("UserForm_strFillUserAndPwd");
			}
		}
		#endregion

		#region "Cargar i18n"
		/// <summary>
		/// Copies the strings loaded by InitializeLabels onto controls, tabs and the save tool.
		/// neoTxtBoxPwdConfirm keeps its designer label because it is not assigned here.
		/// </summary>
		private void LoadI18N()
		{
			this.Text = UserForm_lbl_lblTitle;
			neoTxtBoxPerson.Label = UserForm_lbl_lblPerson;
			neoTxtBoxPwd.Label = UserForm_lbl_lblPwd;
			neoTxtBoxUser.Label = UserForm_lbl_lblUser;

			ultraToolbarsManager1.Tools["btnSave"].SharedProps.Caption = UserForm_btn_btnSave;

			ultraTabControl1.Tabs["PRIVILEGES"].Text = this.UserForm_lbl_lblPrivileges;
			ultraTabControl1.Tabs["CENTERS"].Text = this.UserForm_lbl_lblCenters;

			neoUltraTreePrivileges.HeaderLabel = this.UserForm_lbl_lblPrivileges;
			neoUltraTreeCenters.HeaderLabel = this.UserForm_lbl_lblCenters;
			ultraGroupBoxHEADER.Text = this.UserForm_lbl_lblUser;
		}
		#endregion


        #region "Botones"
		/// <summary>
		/// Opens the employee picker in single-selection mode. The choice reaches this form only
		/// through the ParticipantsAcceptedUnique handler subscribed here, not through ShowDialog's
		/// return value.
		/// </summary>
		private void btnEmployees_Click(object sender, EventArgs e)
		{
			Log.Write("UserForm.btnEmployees_Click", Log.DEBUG);

            Neo.forms.orh.tree.TreeDialog myTreeDialog = new Neo.forms.orh.tree.TreeDialog(Neo.forms.orh.tree.TreeDialog.Type.ActiveAndExternEmployeesUniqueSelection);
            myTreeDialog.Icon = Neo.Properties.Resources._16_USER_GREEN_ICO;
            myTreeDialog.ParticipantsAcceptedUnique += new Neo.forms.orh.tree.TreeDialog.ParticipantsUniqueAcceptHandler(this.MDITree_ParticipantsAcceptedUnique);
            myTreeDialog.ShowDialog();
		}

        /// <summary>
        /// Each entry is parsed as "&lt;name&gt;,&lt;sname2&gt;|&lt;id&gt;". For example, "A,B|42"
        /// gives name "A", sname2 "B" and employee ID 42, and shows "A, B". An entry without a
        /// comma after the name or without a '|' throws on the index [1]. Any return stops
        /// processing of later entries.
        /// </summary>
        private void MDITree_ParticipantsAcceptedUnique(object sender, Neo.forms.orh.tree.TreeDialog.ParticipantsUniqueAcceptEventArgs e)
        {
			Log.Write("UserForm.MDITree_ParticipantsAcceptedUnique", Log.DEBUG);

            foreach (string node in e.SelectedParticipantList)
            {
                string name = node.Split(',')[0];
                string sname = node.Split('|')[0];
                string sname2 = sname.Split(',')[1];

                int employeeId = Convert.ToInt32(node.Split('|')[1]);

                using (NHSession mySession = new NHSession())
                {
					Orh_Emp_Employee employee = (new Orh_Emp_EmployeeDao()).Load(employeeId);

					// comprobar que el empleado no tiene asociado un usuario
					Dictionary<string, Object> projectProperties = new Dictionary<string, object>();
					projectProperties.Add("Employee", employee);
					List<Gen_User> projectsList = (new Gen_UserDao()).ListByProperties(projectProperties);
					// With exactly one user, the employee is accepted only if that user is the one
					// being edited, so re-selecting the same employee is allowed. With several
					// users it is always refused. With none it passes.
					if(projectsList.Count == 1) 
					{
						if (projectsList[0].ID != _user.ID)
						{
							// The $NAME$ and $USER$ placeholders in the resource text are filled
							// with the picked name and the other user's login.
							string assignedUserMsg = UserForm_str_strEmployeeAlreadyHasUser.Replace("$NAME$", name + ", " + sname2);
							assignedUserMsg = assignedUserMsg.Replace("$USER$", projectsList[0].Login);
                            NeoMessage.ShowInfo( Program.AppName,assignedUserMsg);
							return;
						}
					
					} else if(projectsList.Count > 1)
					{
						string multipleUsersAssignedMsg = UserForm_str_strEmployeeHasUsers.Replace("$NAME$", name + ", " + sname2);
                        NeoMessage.ShowInfo(Program.AppName, multipleUsersAssignedMsg);
						return;
					}

					// a partir de este momento se considera que el registro está modificado
					_userFormModified = true;

					this.neoTxtBoxPerson.Text = name +", "+ sname2;
                    // The employee is only set on the in-memory _user here. It reaches the
                    // database when UpdateUserForm updates or inserts the user.
                    _user.Employee = employee;

					Orh_Emp_EmployeePhoto empPhoto = null;
					
					// The photo is looked up by the employee's ID. When there is no photo or no
					// image bytes, the default picture file under the startup folder is shown
					// instead.
					empPhoto = (new Orh_Emp_EmployeePhotoDao()).Load(_user.Employee.ID);
					if (empPhoto != null && empPhoto.Image != null)
					{
						MemoryStream stream = new MemoryStream(empPhoto.Image, 0, empPhoto.Image.Length);
						stream.Write(empPhoto.Image, 0, empPhoto.Image.Length);
						pictureBox1.Image = Image.FromStream(stream, true);
					}
					else
					{
						pictureBox1.ImageLocation = Application.StartupPath + "\\html\\employees\\00000000.jpg";
					}
                }
            }
        }

		/// <summary>
		/// Only the "btnSave" tool is handled. Nothing happens if the form is unmodified or the
		/// user answers No. The result of UpdateUserForm is not used here, so a failed save leaves
		/// the flags set and the form open.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "btnSave":
					if (_userFormModified)
					{
						if (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX,Program.AppName,"", UserForm_lbl_SaveChangesMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
						{
							UpdateUserForm();
						}						
					}
					break;
			}
		}

		private void ProjectUserForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Log.Write("UserForm.ProjectUserForm_FormClosing", Log.DEBUG);

			// No prompt is shown when the close comes from Application.Exit. Otherwise, Yes saves
			// and cancels the close if UpdateUserForm fails, so the user can correct the input. No
			// closes without saving.
			if (_userFormModified && e.CloseReason != CloseReason.ApplicationExitCall)
			{
				DialogResult dr = NeoMessage.Show(NeoMessage.QUESTION_BOX,Program.AppName,"", UserForm_lbl_SaveChangesMessage, 	this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
				bool result = false;
				if (dr == DialogResult.Yes)
				{
					result = UpdateUserForm();
					if (!result)
					{
						e.Cancel=true;
						return;
					}
				}
				else if (dr == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}

		}
		#endregion

		#region "Evento changed de los controles"
		/// <summary>
		/// Each Changed and nodeCheck handler below does nothing while _loading is true, so only
		/// edits made by the user count as modifications.
		/// </summary>
		private void neoTxtBoxUser_Changed(object sender, EventArgs e)
		{
			if (!this._loading) this._userFormModified = true;
		}

		private void neoTxtBoxPerson_Changed(object sender, EventArgs e)
		{
			if (!this._loading) this._userFormModified = true;
		}

		/// <summary>
		/// A password edit also sets _pwdModified and shows the confirmation box, so changing an
		/// existing user's password needs a matching confirmation to be saved.
		/// </summary>
		private void neoTxtBoxPwd_Changed(object sender, EventArgs e)
		{
			if (!this._loading)
			{
				this._userFormModified = true;
				this._pwdModified = true;
                neoTxtBoxPwdConfirm.Visible = true;
			}
		}

		/// <summary>
		/// Any check change in the privileges tree causes the whole tree to be walked again on
		/// save.
		/// </summary>
		private void neoUltraTreePrivileges_nodeCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			if (!this._loading)
			{
				this._userFormModified = true;
				this._privilegesModified = true;
			}			
		}

		private void neoUltraTreeCenters_nodeCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			if (!this._loading)
			{
				this._userFormModified = true;
				this._centersModified = true;
			}			
		}
		#endregion

		#region "Evento de pulsar tecla en un control"
		/// <summary>
		/// The person box cannot be typed into. Backspace (key char 8) clears all its text, and
		/// every other key is marked handled and dropped. Clearing it does not change
		/// _user.Employee, but UpdateUserForm then refuses to save because the person text is
		/// empty.
		/// </summary>
		private void neoTxtBoxPerson_KeyPressed(object sender, KeyPressEventArgs e)
		{
			if ((Int32)e.KeyChar == 8)
			{
				this.neoTxtBoxPerson.Text = "";
			}
			else
			{
				e.Handled = true;
			}				
		}

		#endregion

		#region "Carga inicial del formulario"
		/// <summary>
		/// Sets _loading for the whole load. An existing user (ID not 0) is reloaded inside a
		/// session together with its employee. A new user (ID 0) gets the new-user title, a visible
		/// confirmation box and all four text boxes marked required.
		/// </summary>
		private void InitializeForm()
		{
			Log.Write("UserForm.InitializeForm", Log.DEBUG);
			this._loading = true;


            // comprobar si el usuario es nuevo o ya existía
            if (_user != null)
            {
                if (_user.ID != 0)
                {
                    using (NHSession mySession = new NHSession())
                    {
                        // recargar el usuario, es necesario para cargar su empleado
                        _user = (new Gen_UserDao()).Load(_user.ID);

                        this.neoTxtBoxUser.Text = _user.Login;
                        // The stored Password value is put into the box, so it is not empty and
                        // the empty-field check in UpdateUserForm passes without retyping.
                        this.neoTxtBoxPwd.Text = _user.Password;
                        this.neoTxtBoxPwdConfirm.Visible = false;

                        if (_user.Employee != null)
                        {
                            this.neoTxtBoxPerson.Text = _user.Employee.Surname +", "+ _user.Employee.Name;

                            Orh_Emp_EmployeePhoto empPhoto = null;

                            empPhoto = (new Orh_Emp_EmployeePhotoDao()).Load(_user.Employee.ID);
                            if (empPhoto != null && empPhoto.Image != null)
                            {
                                // Image bytes that cannot be decoded fall back to the default
                                // picture file.
                                try
                                {
                                    MemoryStream stream = new MemoryStream(empPhoto.Image, 0, empPhoto.Image.Length);
                                    stream.Write(empPhoto.Image, 0, empPhoto.Image.Length);
                                    pictureBox1.Image = Image.FromStream(stream, true);
                                }
                                catch 
                                {
						            pictureBox1.ImageLocation = Application.StartupPath + "\\html\\employees\\00000000.jpg";
                                }
                            }
                            else
                            {
                                pictureBox1.ImageLocation = Application.StartupPath + "\\html\\employees\\00000000.jpg";
                            }
                        }
                        else
                        {
                            pictureBox1.ImageLocation = Application.StartupPath + "\\html\\employees\\00000000.jpg";
                        }

                        this.Text = _user.Login;
                    }
                }
                else
                {
                    this.Text = UserForm_lbl_lblNewUser;
                    this.neoTxtBoxPwdConfirm.Visible = true;

                    // establecer los controles como requeridos
                    this.neoTxtBoxPerson.IsRequired = true;
                    this.neoTxtBoxPwd.IsRequired = true;
                    this.neoTxtBoxPwdConfirm.IsRequired = true;
                    this.neoTxtBoxUser.IsRequired = true;
                }
            }


			NeoTreeGenerator treeGenerator = new NeoTreeGenerator();
			UltraTreeNode rootUserPrivileges;

			// Both trees are generated for _user.ID, which is 0 for a new user. The children of
			// the generated root become the privilege tree's root nodes, each expanded.
			treeGenerator.GenerateProjectsPrivilegesTree(out rootUserPrivileges, NodeStyle.Default, _user.ID);

			foreach (UltraTreeNode myNode in rootUserPrivileges.Nodes)
			{
				myNode.Expanded = true;
				this.neoUltraTreePrivileges.RootNodes.Add(myNode);
			}
			// Indexes RootNodes[0] directly, so the generated privileges root is expected to have
			// at least one child.
			this.neoUltraTreePrivileges.RootNodes[0].Override.NodeSpacingBefore = 2;

			UltraTreeNode rootCenters;

			treeGenerator.GenerateProjectCenterTree(out rootCenters, NodeStyle.Standard, _user.ID);

			// Unlike the privileges tree, the whole generated root is added as one node. The
			// centers save loop walks RootNodes[0].Nodes, so it depends on this shape.
			this.neoUltraTreeCenters.RootNodes.Add(rootCenters);
			this.neoUltraTreeCenters.RootNodes[0].Override.NodeSpacingBefore = 2;

			using (NHSession mySession = new NHSession())
			{
				// The CENTERS tab is shown only when the system option equals "Y". The tree is
				// filled either way, and is saved whenever _centersModified is set.
				if (new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y"))
				{
					this.ultraTabControl1.Tabs["CENTERS"].Visible = true;
				}
				else
				{
					this.ultraTabControl1.Tabs["CENTERS"].Visible = false;
				}
			}
			this._loading = false;
		}
		
		#endregion

		#region "Actualizar formulario"
		/// <summary>
		/// Returns true when nothing is modified or when every step succeeds. It returns false on
		/// empty fields, a login used by another user, mismatched passwords or a failed
		/// UpdatePassword. The user row is written before the password so that a new user has an ID
		/// for UpdatePassword.
		/// </summary>
		private bool UpdateUserForm()
		{
			Log.Write("UserForm.UpdateUserForm", Log.DEBUG);
			bool userCreated = false;
			if (_userFormModified)
			{
                // Values are trimmed, so text made only of spaces counts as empty. The user and
                // password boxes are checked before the person box.
                if (neoTxtBoxUser.Text.Trim() == "" || neoTxtBoxPwd.Text.Trim() == "")
				{
					NeoMessage.ShowInfo(Program.AppName,UserForm_strFillUserAndPwd);
					return false;
				}
                if (neoTxtBoxPerson.Text.Trim() == "")
				{
					NeoMessage.ShowInfo(Program.AppName,UserForm_strFillEmployee);
					return false;
				}

				using (NHSession mySession = new NHSession())
				{
					// comprobar que no exista otro usuario con el mismo login
					Gen_User userLoaded = new Gen_UserDao().LoadByLogin(this.neoTxtBoxUser.Text.Trim());
                    // A match on the same ID is allowed, so saving an unchanged login passes.
                    if (userLoaded != null && userLoaded.ID != _user.ID)
					{
                        NeoMessage.ShowInfo(Program.AppName,UserForm_str_strLoginAlreadyUsed.Replace("$USER$", this.neoTxtBoxUser.Text.Trim()));
						this.neoTxtBoxUser.Focus();
						return false;
					}
				}

				using (NHSession mySession = new NHSession())
				{
                    _user.Login = this.neoTxtBoxUser.Text.Trim();

                    if (_user.ID != 0)
					{
                        _user.LastUpdate = DateTime.Now;
                        _user = (new Gen_UserDao()).Update(_user);						
					}
					else
					{
						// es un usuario nuevo
                        _user.DateCreated = DateTime.Now;
                        _user.LastUpdate = DateTime.Now;
						// asignar clave en blanco, la clave se guarda después por separado
                        _user.Password = "";
                        // Every new user gets "es-ES" as language.
                        _user.UserLanguage = new Gen_UserLanguage("es-ES");
                        _user = (new Gen_UserDao()).Insert(_user);


						userCreated = true;

                        // The Tag takes the new ID, for example "UserForm-57" for ID 57.
                        this.Tag = "UserForm-" + _user.ID; 

						// guardar contador al panel de navegación del nuevo usuario
						Dictionary<string, Object> projectProperties = new Dictionary<string, object>();
                        // Adds the user's homepage row with ID 3 and order 1, but only when no row
                        // for that pair exists yet.
                        projectProperties.Add("ID.UserId", _user.ID);
						projectProperties.Add("ID.HomepageId", 3);
						List<R_Gen_User_Homepage> homepagesList = (new R_Gen_User_HomepageDao()).ListByProperties(projectProperties);
						if (homepagesList.Count == 0)
						{
                            R_Gen_User_Homepage newContador = new R_Gen_User_Homepage(new R_Gen_User_Homepage.DomainObjectID (_user.ID, 3));
							newContador.Order = 1;
							newContador.State = null;
							(new R_Gen_User_HomepageDao()).Insert(newContador);
						}
					}
                }

				bool saveUserOk = true;

				using (NHSession mySession = new NHSession())
				{
					// guardar la contraseña es otro proceso
					if (_pwdModified  && _user != null)
					{
						string pwd = this.neoTxtBoxPwd.Text.Trim();
						string pwdConfirm = this.neoTxtBoxPwdConfirm.Text.Trim();
						// comprobar que coincidan las contraseñas
						if (pwd != pwdConfirm)
						{
							// si acabamos de insertar el usuario, eliminarlo
							if (userCreated)
							{
								(new Gen_UserDao()).Delete(_user);
								// A fresh object (ID 0) with the chosen employee, so the next save inserts again.
								Orh_Emp_Employee employee = _user.Employee;
								_user = new Gen_User();
								_user.Employee = employee;
							}
							NeoMessage.ShowInfo(Program.AppName,UserForm_lbl_lblInvalidPassword);
							return false;
						}

                        // When UpdatePassword fails, the privileges and centers below are still
                        // saved, but the method returns false and _userFormModified stays set.
                        saveUserOk = Neo.classes.orh.user.NeoUser.UpdatePassword(_user.ID, pwd);
						// si ha habido éxito
						if (saveUserOk)
						{
							_pwdModified = false;
						}
					}
				}
				
				// Each root node is walked in depth, so nodes at every level are saved.
				if (_privilegesModified)
				{
					using (NHSession mySession = new NHSession())
					{
						foreach (UltraTreeNode rootNode in neoUltraTreePrivileges.RootNodes)
						{
							SaveUserPrivileges(rootNode);
						}
						_privilegesModified = false;
					}
				}

				if (_centersModified)
				{
					using (NHSession mySession = new NHSession())
					{
						// Only the direct children of the single root are examined. A Tag ending
						// in "0-R" is skipped, and a Tag such as "12-x" gives center ID 12.
						foreach (UltraTreeNode userCenterNode in this.neoUltraTreeCenters.RootNodes[0].Nodes)
						{
							// ignorar el nodo padre
							if (!userCenterNode.Tag.ToString().EndsWith("0-R"))
							{
								int centerId = Convert.ToInt32(userCenterNode.Tag.ToString().Split('-')[0]);
								R_Gen_User_Center newCenter = new R_Gen_User_Center(new R_Gen_User_Center.DomainObjectID(_user.ID, centerId));
								// si el nodo ha sido marcado
								if (userCenterNode.CheckedState == CheckState.Checked)
								{
									Dictionary<string, Object> properties = new Dictionary<string, object>();
									properties.Add("ID.CenterId", centerId);
									properties.Add("ID.UserId", _user.ID);
									List<R_Gen_User_Center> relationList = (new R_Gen_User_CenterDao()).ListByProperties(properties);
									if (relationList.Count == 0)
									{
										newCenter.Center = (new Gen_AdministrationItemDao()).Load(centerId);
										newCenter.User = _user;
										(new R_Gen_User_CenterDao()).Insert(newCenter);
									}
								} 
								// si el nodo no ha sido marcado la relación debe ser eliminada (en caso de que la hubiera)
								else if (userCenterNode.CheckedState == CheckState.Unchecked)
								{
									Dictionary<string, Object> properties = new Dictionary<string, object>();
									properties.Add("ID.CenterId", centerId);
									properties.Add("ID.UserId", _user.ID);
									List<R_Gen_User_Center> relationList = (new R_Gen_User_CenterDao()).ListByProperties(properties);
									
									if (relationList.Count > 0)
									{
										newCenter = relationList[0];
										(new R_Gen_User_CenterDao()).Delete(newCenter);
									}
								}
							}
						}
					}
				}

				// After success all dirty flags are clear. A new user loses its required markers
				// and takes its login as the title.
				if (saveUserOk)
				{
					_userFormModified =false;

					// si el usuario se acaba de crear
					if (userCreated)
					{
                        this.Text = _user.Login;
                        neoTxtBoxPerson.IsRequired = false;
                        neoTxtBoxPwd.IsRequired = false;
                        neoTxtBoxPwdConfirm.IsRequired = false;
                        neoTxtBoxUser.IsRequired = false;
					}


					// actualizar el árbol de usuarios de la administración de usuarios
					string userTag = "";
					userTag = "NAV_USERS_ADMINISTRATION";
					// The form is expected to be an MDI child, and each sibling is expected to
					// have a non-null Tag. The first sibling tagged "NAV_USERS_ADMINISTRATION" is
					// cast to UserStruct and its user tree is refreshed.
					foreach (Form mdi in this.ParentForm.MdiChildren)
					{
						if (mdi.Tag.ToString() == userTag)
						{
							UserStruct mustRefresh = (UserStruct)mdi;
							mustRefresh.RefreshUsersTree();
							break;
						}
					}

				}
				else
				{
					return false;
				}
			}
            // Also reached when nothing was modified, so the confirmation box is hidden after
            // every call that returns true.
            neoTxtBoxPwdConfirm.Visible = false;
			return true;
		}
		#endregion

		#region "SaveUserPrivileges"
		/// <summary>
		/// Walks the tree depth-first. A node whose Tag ends in "-R" is not saved, but its children
		/// are still visited. For a Tag "abc-x" the privilege name is "abc". Checked inserts the
		/// privilege if it is missing, and any other state, indeterminate included, deletes an
		/// existing one.
		/// </summary>
		private void SaveUserPrivileges(UltraTreeNode rootNode)
		{
			foreach (UltraTreeNode childNode in rootNode.Nodes)
			{
				// ignorar los nodos añadidos de tipo template
				if (!childNode.Tag.ToString().EndsWith("-R"))
				{
					R_Gen_User_Privilege privilege = (new R_Gen_User_PrivilegeDao()).GetByUserByPrivilegeName(_user.ID, childNode.Tag.ToString().Split('-')[0]);

					// si un nodo ha sido marcado
					if (childNode.CheckedState == CheckState.Checked)
					{
						if (privilege == null)
						{
                            privilege = new R_Gen_User_Privilege(new R_Gen_User_Privilege.DomainObjectID(_user.ID, childNode.Tag.ToString().Split('-')[0]));
							(new R_Gen_User_PrivilegeDao()).Insert(privilege);
						}
					} 
					// si un nodo no ha sido marcado
					else
					{
						// si el privilegio existe y no ha sido marcado, entonces se eliminará
						if (privilege != null)
						{
							(new R_Gen_User_PrivilegeDao()).Delete(privilege);
						}
					}
				}

				// guardar los privilegios del nodo hijo
				SaveUserPrivileges(childNode);
			}
		}
		#endregion

    }
}
