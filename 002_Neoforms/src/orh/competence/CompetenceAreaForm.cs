/*
 * Edits one competence area: its header fields (name, description, technical flag), a grid of its
 * development levels, and a browser tab that shows recommended actions from a search URL built
 * from the area name. The constructor loads localized strings, marks the tabs unloaded, builds the
 * browser tab, and then fills the header while a suppression flag stops those writes from counting
 * as user edits. User edits flow through headerInfo_Modified or the grid handlers into
 * SetModified, which raises _competenceAreaFormModified and puts "* " in front of the window
 * title. Save, Refresh and form closing all check that flag and, once the user confirms, call
 * UpdateCompetenceAreaForm, which reloads the area, applies the header and level changes, persists
 * them and clears the state through SetUnmodified. Each grid row carries a hidden Flag (""
 * unchanged, "A" added, "U" updated, "X" marked for deletion) that picks the database action at
 * save time.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Text.RegularExpressions;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;

using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using ZalnoTra;
using NeoUtils;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using Neo.classes.integration;

namespace Neo.forms.orh.competence
{
	/// <summary>
	/// MDI child window for a single Orh_Com_CompetenceArea. Saving header changes walks
	/// this.MdiParent.MdiChildren, so the form must have an MDI parent by the time a header edit is
	/// saved.
	/// </summary>
	public class CompetenceAreaForm : System.Windows.Forms.Form
	{
		#region ---------- Constantes ----------
		/// <summary>
		/// Values stored in UltraTab.Tag. The constructor and RefreshData set every tab to Unloaded
		/// and then set only the selected tab to Loaded.
		/// </summary>
		private const string TAB_IS_UNLOADED = "Unloaded";
		private const string TAB_IS_LOADED = "Loaded";
		#endregion ---------- Constantes ----------

		#region ---------- Atributos ----------
		/// <summary>
		/// Owns the toolbar manager, which is created with this container, so Dispose(true)
		/// releases it together with the container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Its tools are keyed "Save" and "Refresh". LoadI18N and ultraToolbarsManager_ToolClick
		/// look the tools up by those exact keys, so renaming a key breaks both.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceAreaForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceAreaForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceAreaForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceAreaForm_Toolbars_Dock_Area_Bottom;
		
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeader;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFooter;
        private UltraTabPageControl ultraTabPageControl1;
		/// <summary>
		/// Development level grid. Its add, delete, export and before/after cell update events are
		/// wired in InitializeComponent to the handlers in the development levels region.
		/// </summary>
		private ZalnoTra.NeoUltraGrid neoUltraGridDevelopmentLevel;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelHEADER;
        /// <summary>
        /// Sits in the footer, which the designer hides. Its Changed event still goes to
        /// headerInfo_Modified, and its value is saved as IsTechnical.
        /// </summary>
        private NeoCheckBox neoCheckBoxTechnicalComp;
        private NeoTextBox neoTxtName;
        private NeoTextBox neoTxtDescription;
        /// <summary>
        /// Gets the concatenation of the "modified" and "undefined" literals in SetHeaderData.
        /// </summary>
        private Label lblModified;
        /// <summary>
        /// The designer filter and title are placeholders that LoadI18N replaces with localized
        /// strings.
        /// </summary>
        private SaveFileDialog saveExcelDialog;

		//Atributos para la pestaña de Acciones recomendadas
		private UltraTabPageControl ultraTabPageControl2;
		private UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
		/// <summary>
		/// Either navigates to the search URL or shows a locally built error page; see
		/// InitializeRecomActionsBrowserTab.
		/// </summary>
		private NeoWebBrowser neoWebBrowser1;
		/// <summary>
		/// Single column: row 0 holds the header group box and row 1 the tab control. For one
		/// company value the constructor collapses row 0 to a height of 1.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;
		#endregion ---------- Atributos ----------

		#region ---------- Literales ----------
		/// <summary>
		/// Built from the "labels" assembly in InitializeLabels. Every literal field below is read
		/// from it once, in the constructor.
		/// </summary>
		private ResourceManager rm = null;

		//Barra de herramientas
		private String CompetenceAreaForm_ultraToolbarsManager_btnSave;
		private String CompetenceAreaForm_ultraToolbarsManager_btnRefresh;

		private String CompetenceAreaForm_ultraToolbarsManager_lblSave_ToolTip;
		private String CompetenceAreaForm_ultraToolbarsManager_lblRefresh_ToolTip;

		private String CompetenceAreaForm_lbl_neoTxtName_Label;
		private String CompetenceAreaForm_lbl_neoTxtCode_Label;
		private String CompetenceAreaForm_lbl_neoTxtDescription_Label;
		private String CompetenceAreaForm_lbl_neoCheckBoxTechnicalComp_Label;

		private String CompetenceAreaForm_ultraGroupBoxHeader_lblTitle;
		private String CompetenceAreaForm_ultraTabControl_tabDevelopmentLevels_title;

		//Titulos de columnas en las listas
		private String CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER;
		private String CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL;
		private String CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION;

		//Strings de alerta
		private String CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber;
		private String CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel;
		
		//Alerta al exportar a Excel
		private String CompetenceAreaForm_finishedExport_Content;
		private String CompetenceAreaForm_finishedExport_Title;

		private String CompetenceAreaForm_ultraTabControl_tabRecommendedActions_title;

		/// <summary>
		/// Shown after a successful save, and only for one company value.
		/// </summary>
		private String CompetenceAreaForm_lbl_ChangesSavedOkMessage;

		/// <summary>
		/// Contains a "$1" token that each caller replaces with the area name before showing the
		/// question.
		/// </summary>
		private String CompetenceAreaForm_lbl_SaveChangesMessage;

		private String CompetenceAreaForm_lbl_messageSaveError;
				
		private String CompetenceAreaForm_uGrid_confirmDeleteMessage;

		private String CompetenceAreaForm_uGrid_confirmOpenExcelFile;
		
		/// <summary>
		/// SetHeaderData concatenates this with the next literal for lblModified.
		/// </summary>
		private String CompetenceAreaForm_lbl_lblModified;
		private String CompetenceAreaForm_lbl_lblUndefined;
		
		//Dialogos de guardado de ficheros
		private String CompetenceAreaForm_saveDlg_saveExcelDialog_Filter;
        private String CompetenceAreaForm_saveDlg_saveExcelDialog_Title;

		/// <summary>
		/// Warning shown by Save when the name field is empty.
		/// </summary>
		private String CompetenceAreaForm_ultraToolbarsManager_ToolClick_lbl_NoName;

		//Pagina de error de conexion
		private String CompetenceAreaForm_lbl_lblConnectionErrorTitle;
		private String CompetenceAreaForm_lbl_lblInternetAdvantagesTitle;
		private String CompetenceAreaForm_lbl_lblInternetAdvantagesContent;
		private String CompetenceAreaForm_lbl_lblPrivacyTitle;
		private String CompetenceAreaForm_lbl_lblPrivacyContent;
		private String CompetenceAreaForm_lbl_lblPrivacyContent2;
		private String CompetenceAreaForm_lbl_lblConnectionErrorTitleDalbetroProblem;
		#endregion ---------- Literales ----------

		#region ---------- Propiedades ----------

		/// <summary>
		/// Overall dirty flag. Only SetModified sets it and only SetUnmodified clears it. The Save,
		/// Refresh and closing prompts, and UpdateCompetenceAreaForm itself, do nothing unless it
		/// is true.
		/// </summary>
		private bool _competenceAreaFormModified = false;
		/// <summary>
		/// Decides whether the header controls are copied into the entity and whether sibling MDI
		/// windows get refreshed after a save.
		/// </summary>
		private bool _headerInfoModified = false;
		/// <summary>
		/// Decides whether UpdateDevelopmentLevelsInfo runs during a save.
		/// </summary>
		private bool _developLevelsTabModified = false;
		/// <summary>
		/// Stays true while SetHeaderData writes the controls, so the Changed events those writes
		/// raise are not taken as user edits.
		/// </summary>
		private bool _settingHeaderInfoData;
		/// <summary>
		/// Reentrancy guard for the grid handlers. It is also set while rows are added, deleted,
		/// exported or rebound, so cell events raised by the code itself are ignored.
		/// </summary>
		private bool _settingDevelopLevelsData;
		/// <summary>
		/// When true, Save inserts the area before anything else and then clears the flag, so later
		/// saves go through Update.
		/// </summary>
		private bool _newArea;
		/// <summary>
		/// True between Program.IncWaitCursor and Program.DecWaitCursor. The ToolClick catch block
		/// uses it to balance the wait cursor when an exception cuts a save or refresh short.
		/// </summary>
		private bool _waitCursorActive;

        /// <summary>
        /// The area being edited. Saves and refreshes replace it with a fresh Load by ID, so other
        /// code must not hold on to the old instance.
        /// </summary>
        private Orh_Com_CompetenceArea _competenceArea;
		

		#endregion ---------- Propiedades ----------

		#region ---------- Overrides ----------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion ---------- Overrides ----------

		#region ---------- Codigo generado por el Designer en el Load ----------
		/// <summary>
		/// Designer-built layout. Captions such as "btnSave", "lblName" and "DEVELOPLEVEL" are
		/// placeholders that LoadI18N overwrites. The DEVELOPLEVEL tab starts hidden, and the name,
		/// description and checkbox Changed events all share headerInfo_Modified.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab _CompetenceAreaForm_UltraTabPageControl1_Container1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab _CompetenceAreaForm_UltraTabPageControl1_Container2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinToolbars.UltraToolbar _CompetenceAreaForm_UltraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
			Infragistics.Win.UltraWinToolbars.ButtonTool _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
			Infragistics.Win.UltraWinToolbars.ButtonTool _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompetenceAreaForm));
			Infragistics.Win.UltraWinToolbars.ButtonTool _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridDevelopmentLevel = new ZalnoTra.NeoUltraGrid();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoWebBrowser1 = new ZalnoTra.NeoWebBrowser();
			this.ultraGroupBoxFooter = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblModified = new System.Windows.Forms.Label();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraGroupBoxHeader = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGridBagLayoutPanelHEADER = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoTxtName = new ZalnoTra.NeoTextBox();
            this.neoTxtDescription = new ZalnoTra.NeoTextBox();
            this.neoCheckBoxTechnicalComp = new ZalnoTra.NeoCheckBox();
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ultraTabPageControl1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).BeginInit();
			this.ultraGroupBoxFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).BeginInit();
			this.ultraGroupBoxHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).BeginInit();
			this.ultraGridBagLayoutPanelHEADER.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.neoUltraGridDevelopmentLevel);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(732, 284);
			// 
			// neoUltraGridDevelopmentLevel
			// 
            this.neoUltraGridDevelopmentLevel.AllowUpdate = true;
			this.neoUltraGridDevelopmentLevel.AutoResizeColumns = true;
			this.neoUltraGridDevelopmentLevel.BackColor = System.Drawing.Color.Transparent;
			this.neoUltraGridDevelopmentLevel.ButtonAddVisible = true;
			this.neoUltraGridDevelopmentLevel.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
			this.neoUltraGridDevelopmentLevel.ButtonDeleteVisible = true;
            this.neoUltraGridDevelopmentLevel.ButtonExcelExportVisible = true;
			this.neoUltraGridDevelopmentLevel.ButtonRefreshVisible = false;
			this.neoUltraGridDevelopmentLevel.ButtonUndoVisible = false;
			this.neoUltraGridDevelopmentLevel.ButtonViewText = "Editar";
			this.neoUltraGridDevelopmentLevel.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
			this.neoUltraGridDevelopmentLevel.ButtonViewVisible = false;
			this.neoUltraGridDevelopmentLevel.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
			this.neoUltraGridDevelopmentLevel.ColumnWidths = null;
			this.neoUltraGridDevelopmentLevel.DataSource = null;
			this.neoUltraGridDevelopmentLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neoUltraGridDevelopmentLevel.FooterVisible = true;
			this.neoUltraGridDevelopmentLevel.GroupByBoxHidden = true;
			this.neoUltraGridDevelopmentLevel.HeaderLabel = "lblHeader";
			this.neoUltraGridDevelopmentLevel.HeaderLabelVisible = false;
			this.neoUltraGridDevelopmentLevel.Location = new System.Drawing.Point(0, 0);
			this.neoUltraGridDevelopmentLevel.Name = "neoUltraGridDevelopmentLevel";
            this.neoUltraGridDevelopmentLevel.Size = new System.Drawing.Size(732, 284);
			this.neoUltraGridDevelopmentLevel.TabIndex = 0;
			this.neoUltraGridDevelopmentLevel.ToolBarVisible = true;
			this.neoUltraGridDevelopmentLevel.UsePercentualWidths = true;
			this.neoUltraGridDevelopmentLevel.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridDevelopmentLevel_beforeCellUpdateEvent);
			this.neoUltraGridDevelopmentLevel.exportToExcelEvent += new System.EventHandler(this.btnExportDevelopLevels_Click);
			this.neoUltraGridDevelopmentLevel.addEvent += new System.EventHandler(this.btnAddDevelopLevel_Click);
			this.neoUltraGridDevelopmentLevel.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridDevelopmentLevel_afterCellUpdateEvent);
			this.neoUltraGridDevelopmentLevel.deleteEvent += new System.EventHandler(this.btnDeleteDevelopLevel_Click);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.ultraGridBagLayoutPanel1);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(732, 292);
			// 
			// ultraGridBagLayoutPanel1
			// 
			this.ultraGridBagLayoutPanel1.Controls.Add(this.neoWebBrowser1);
			this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(732, 292);
			this.ultraGridBagLayoutPanel1.TabIndex = 0;
			// 
			// neoWebBrowser1
			// 
			this.neoWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neoWebBrowser1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
			this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.neoWebBrowser1, gridBagConstraint1);
			this.neoWebBrowser1.Location = new System.Drawing.Point(0, 0);
			this.neoWebBrowser1.Name = "neoWebBrowser1";
			this.ultraGridBagLayoutPanel1.SetPreferredSize(this.neoWebBrowser1, new System.Drawing.Size(350, 300));
			this.neoWebBrowser1.ShowToolBar = false;
            this.neoWebBrowser1.Size = new System.Drawing.Size(732, 292);
			this.neoWebBrowser1.TabIndex = 0;
			// 
			// ultraGroupBoxFooter
			// 
			appearance1.BackColor = System.Drawing.Color.Ivory;
			this.ultraGroupBoxFooter.ContentAreaAppearance = appearance1;
			this.ultraGroupBoxFooter.Controls.Add(this.lblModified);
			this.ultraGroupBoxFooter.Controls.Add(this.neoCheckBoxTechnicalComp);
			this.ultraGroupBoxFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ultraGroupBoxFooter.Location = new System.Drawing.Point(0, 481);
			this.ultraGroupBoxFooter.Name = "ultraGroupBoxFooter";
			this.ultraGroupBoxFooter.Size = new System.Drawing.Size(742, 25);
			this.ultraGroupBoxFooter.TabIndex = 2;
			this.ultraGroupBoxFooter.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.ultraGroupBoxFooter.Visible = false;
			// 
			// lblModified
			// 
			this.lblModified.AutoSize = true;
			this.lblModified.BackColor = System.Drawing.Color.Transparent;
			this.lblModified.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.lblModified.Location = new System.Drawing.Point(14, 6);
			this.lblModified.Name = "lblModified";
			this.lblModified.Size = new System.Drawing.Size(57, 13);
			this.lblModified.TabIndex = 0;
			this.lblModified.Text = "lblModified";
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTabControl1.Location = new System.Drawing.Point(3, 143);
			this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(736, 307);
			this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
			appearance2.BackColor = System.Drawing.Color.White;
			this.ultraTabControl1.TabHeaderAreaAppearance = appearance2;
			this.ultraTabControl1.TabIndex = 1;
			this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiLine;
			this.ultraTabControl1.TabPageMargins.Bottom = 0;
			this.ultraTabControl1.TabPageMargins.Left = 0;
			this.ultraTabControl1.TabPageMargins.Right = 0;
			this.ultraTabControl1.TabPageMargins.Top = 0;
			_CompetenceAreaForm_UltraTabPageControl1_Container1.Key = "DEVELOPLEVEL";
			_CompetenceAreaForm_UltraTabPageControl1_Container1.TabPage = this.ultraTabPageControl1;
			_CompetenceAreaForm_UltraTabPageControl1_Container1.Text = "DEVELOPLEVEL";
			_CompetenceAreaForm_UltraTabPageControl1_Container1.Visible = false;
			_CompetenceAreaForm_UltraTabPageControl1_Container2.Key = "RECOMACTIONS";
			_CompetenceAreaForm_UltraTabPageControl1_Container2.TabPage = this.ultraTabPageControl2;
			_CompetenceAreaForm_UltraTabPageControl1_Container2.Text = "RECOMACTIONS";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            _CompetenceAreaForm_UltraTabPageControl1_Container1,
            _CompetenceAreaForm_UltraTabPageControl1_Container2});
			this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(732, 284);
			// 
			// ultraGroupBoxHeader
			// 
			this.ultraGroupBoxHeader.Controls.Add(this.ultraGridBagLayoutPanelHEADER);
			this.ultraGroupBoxHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGroupBoxHeader.Location = new System.Drawing.Point(3, 10);
			this.ultraGroupBoxHeader.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.ultraGroupBoxHeader.Name = "ultraGroupBoxHeader";
			this.ultraGroupBoxHeader.Size = new System.Drawing.Size(736, 124);
			this.ultraGroupBoxHeader.TabIndex = 0;
			this.ultraGroupBoxHeader.Text = "ultraGroupBoxHeader";
			this.ultraGroupBoxHeader.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// ultraGridBagLayoutPanelHEADER
			// 
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtName);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtDescription);
			this.ultraGridBagLayoutPanelHEADER.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanelHEADER.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanelHEADER.ExpandToFitWidth = true;
			this.ultraGridBagLayoutPanelHEADER.Location = new System.Drawing.Point(2, 19);
			this.ultraGridBagLayoutPanelHEADER.Name = "ultraGridBagLayoutPanelHEADER";
            this.ultraGridBagLayoutPanelHEADER.Size = new System.Drawing.Size(732, 103);
			this.ultraGridBagLayoutPanelHEADER.TabIndex = 0;
			// 
			// neoTxtName
			// 
			this.neoTxtName.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtName.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint2.Insets.Bottom = 3;
			gridBagConstraint2.Insets.Left = 10;
			gridBagConstraint2.Insets.Right = 10;
			gridBagConstraint2.Insets.Top = 10;
			gridBagConstraint2.OriginX = 0;
			gridBagConstraint2.OriginY = 0;
			gridBagConstraint2.SpanX = 3;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtName, gridBagConstraint2);
			this.neoTxtName.HorizontalMultilineLayout = true;
			this.neoTxtName.Label = "lblName";
			this.neoTxtName.LabelWidth = 81;
			this.neoTxtName.Location = new System.Drawing.Point(10, 10);
            this.neoTxtName.Margin = new Padding(0);
			this.neoTxtName.MaxLength = 32767;
			this.neoTxtName.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtName.Multiline = false;
			this.neoTxtName.Name = "neoTxtName";
			this.neoTxtName.PasswordBox = false;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtName, new System.Drawing.Size(570, 23));
			this.neoTxtName.ReadOnly = false;
            this.neoTxtName.Size = new System.Drawing.Size(712, 23);
			this.neoTxtName.TabIndex = 2;
			this.neoTxtName.KeyDowned += new KeyEventHandler(neoTxtName_KeyDowned);
			this.neoTxtName.KeyPressed += new KeyPressEventHandler(neoTxtName_KeyPressed);
			this.neoTxtName.Changed += new EventHandler(headerInfo_Modified);
			// 
			// neoTxtDescription
			// 
			this.neoTxtDescription.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtDescription.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint3.Insets.Bottom = 10;
			gridBagConstraint3.Insets.Left = 10;
			gridBagConstraint3.Insets.Right = 10;
			gridBagConstraint3.Insets.Top = 3;
			gridBagConstraint3.OriginX = 0;
			gridBagConstraint3.OriginY = 1;
			gridBagConstraint3.SpanX = 3;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtDescription, gridBagConstraint3);
			this.neoTxtDescription.HorizontalMultilineLayout = true;
			this.neoTxtDescription.Label = "lblDescription";
			this.neoTxtDescription.LabelWidth = 81;
			this.neoTxtDescription.Location = new System.Drawing.Point(10, 44);
            this.neoTxtDescription.Margin = new Padding(0);
			this.neoTxtDescription.MaxLength = 32767;
			this.neoTxtDescription.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtDescription.Multiline = true;
			this.neoTxtDescription.Name = "neoTxtDescription";
			this.neoTxtDescription.PasswordBox = false;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtDescription, new System.Drawing.Size(694, 40));
			this.neoTxtDescription.ReadOnly = false;
            this.neoTxtDescription.Size = new System.Drawing.Size(712, 49);
			this.neoTxtDescription.TabIndex = 1;
			this.neoTxtDescription.KeyDowned += new KeyEventHandler(neoTxtDescription_KeyDowned);
			this.neoTxtDescription.KeyPressed += new KeyPressEventHandler(neoTxtDescription_KeyPressed);
			this.neoTxtDescription.Changed += new EventHandler(headerInfo_Modified);
			// 
			// neoCheckBoxTechnicalComp
			// 
			this.neoCheckBoxTechnicalComp.BackColor = System.Drawing.Color.Transparent;
			this.neoCheckBoxTechnicalComp.Checked = false;
			this.neoCheckBoxTechnicalComp.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.neoCheckBoxTechnicalComp.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoCheckBoxTechnicalComp.Label = "lblTechnicalComp";
			this.neoCheckBoxTechnicalComp.Location = new System.Drawing.Point(600, 2);
            this.neoCheckBoxTechnicalComp.Margin = new Padding(0);
			this.neoCheckBoxTechnicalComp.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoCheckBoxTechnicalComp.Name = "neoCheckBoxTechnicalComp";
			this.neoCheckBoxTechnicalComp.Size = new System.Drawing.Size(104, 23);
			this.neoCheckBoxTechnicalComp.TabIndex = 3;
			this.neoCheckBoxTechnicalComp.ThreeState = false;
            this.neoCheckBoxTechnicalComp.Visible = false;
			this.neoCheckBoxTechnicalComp.Changed += new EventHandler(headerInfo_Modified);
			// 
			// _CompetenceAreaForm_Toolbars_Dock_Area_Left
			// 
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left.Name = "_CompetenceAreaForm_Toolbars_Dock_Area_Left";
            this._CompetenceAreaForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 478);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CompetenceAreaForm_Toolbars_Dock_Area_Right
			// 
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(742, 28);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right.Name = "_CompetenceAreaForm_Toolbars_Dock_Area_Right";
            this._CompetenceAreaForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 478);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CompetenceAreaForm_Toolbars_Dock_Area_Top
			// 
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top.Name = "_CompetenceAreaForm_Toolbars_Dock_Area_Top";
            this._CompetenceAreaForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(742, 28);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CompetenceAreaForm_Toolbars_Dock_Area_Bottom
			// 
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 506);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.Name = "_CompetenceAreaForm_Toolbars_Dock_Area_Bottom";
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(742, 0);
			this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// saveExcelDialog
			// 
			this.saveExcelDialog.DefaultExt = "xls";
			this.saveExcelDialog.Filter = "lblArchivosExcel(*.xls) | xls";
			this.saveExcelDialog.SupportMultiDottedExtensions = true;
			this.saveExcelDialog.Title = "lblExportarAExcel";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.ultraGroupBoxHeader, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.ultraTabControl1, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 28);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(742, 453);
			this.tableLayoutPanel1.TabIndex = 8;
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			_CompetenceAreaForm_UltraToolbar1.DockedColumn = 0;
			_CompetenceAreaForm_UltraToolbar1.DockedRow = 0;
			_CompetenceAreaForm_UltraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool1,
            _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool2});
			_CompetenceAreaForm_UltraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			_CompetenceAreaForm_UltraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			_CompetenceAreaForm_UltraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			_CompetenceAreaForm_UltraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			_CompetenceAreaForm_UltraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
			_CompetenceAreaForm_UltraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			_CompetenceAreaForm_UltraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			_CompetenceAreaForm_UltraToolbar1.Text = "UltraToolbar1";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _CompetenceAreaForm_UltraToolbar1});
			this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			_CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool3.SharedProps.AppearancesSmall.Appearance = appearance12;
			_CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool3.SharedProps.Caption = "btnSave";
			_CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
			_CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool4.SharedProps.AppearancesSmall.Appearance = appearance13;
			_CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool4.SharedProps.Caption = "btnRefresh";
			_CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool3,
            _CompetenceAreaForm_ultraToolbarsManager1_Tools_ButtonTool4});
			this.ultraToolbarsManager1.Visible = false;
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
			// 
			// CompetenceAreaForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(742, 506);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.ultraGroupBoxFooter);
			this.Controls.Add(this._CompetenceAreaForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._CompetenceAreaForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._CompetenceAreaForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._CompetenceAreaForm_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CompetenceAreaForm";
            this.Text = "CompetenceAreaForm";
            this.FormClosing += new FormClosingEventHandler(CompetenceAreaForm_FormClosing);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).EndInit();
			this.ultraGroupBoxFooter.ResumeLayout(false);
			this.ultraGroupBoxFooter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).EndInit();
			this.ultraGroupBoxHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).EndInit();
			this.ultraGridBagLayoutPanelHEADER.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion ---------- Codigo generado por el Designer ----------
		#region ---------- Codigo generado por Calneren ----------

		/// <summary>
		/// Evento que se lanza al grabar los datos del área.
		/// </summary>
		public event EventHandler modifiedEvent;

		/// <summary>
		/// Fills every literal field from the "labels" resource assembly. Assembly.Load throws if
		/// that assembly cannot be found. ResourceManager.GetString returns null for a missing key,
		/// so a missing entry leaves its field null rather than failing.
		/// </summary>
		private void InitializeLabels() {
			Log.Write("CompetenceAreaForm.InitializeLabels");
			Assembly thisExe;

			thisExe = System.Reflection.Assembly.Load("labels");
			rm = new ResourceManager("labels", thisExe);

			// After a successful constructor call rm is never null. This block copies each key
			// into the field of the same name.
			if (rm != null) {
				CompetenceAreaForm_ultraToolbarsManager_btnSave = rm.GetString("CompetenceAreaForm_ultraToolbarsManager_btnSave");
				CompetenceAreaForm_ultraToolbarsManager_btnRefresh = rm.GetString("CompetenceAreaForm_ultraToolbarsManager_btnRefresh");

				CompetenceAreaForm_ultraToolbarsManager_lblSave_ToolTip = rm.GetString("CompetenceAreaForm_ultraToolbarsManager_lblSave_ToolTip");
				CompetenceAreaForm_ultraToolbarsManager_lblRefresh_ToolTip = rm.GetString("CompetenceAreaForm_ultraToolbarsManager_lblRefresh_ToolTip");
                
				CompetenceAreaForm_lbl_neoTxtName_Label = rm.GetString("CompetenceAreaForm_lbl_neoTxtName_Label");
				CompetenceAreaForm_lbl_neoTxtCode_Label = rm.GetString("CompetenceAreaForm_lbl_neoTxtCode_Label");
				CompetenceAreaForm_lbl_neoTxtDescription_Label = rm.GetString("CompetenceAreaForm_lbl_neoTxtDescription_Label");
				CompetenceAreaForm_lbl_neoCheckBoxTechnicalComp_Label = rm.GetString("CompetenceAreaForm_lbl_neoCheckBoxTechnicalComp_Label");
				
				CompetenceAreaForm_ultraGroupBoxHeader_lblTitle = rm.GetString("CompetenceAreaForm_ultraGroupBoxHeader_lblTitle");
				CompetenceAreaForm_ultraTabControl_tabDevelopmentLevels_title = rm.GetString("CompetenceAreaForm_ultraTabControl_tabDevelopmentLevels_title");
				CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER = rm.GetString("CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER");
				CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL = rm.GetString("CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL");
				CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION = rm.GetString("CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION");
				CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber= rm.GetString("CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber");
				CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel = rm.GetString("CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel");
				CompetenceAreaForm_ultraTabControl_tabRecommendedActions_title = rm.GetString("CompetenceAreaForm_ultraTabControl_tabRecommendedActions_title");

				CompetenceAreaForm_lbl_ChangesSavedOkMessage = rm.GetString("CompetenceAreaForm_lbl_ChangesSavedOkMessage");

				CompetenceAreaForm_lbl_SaveChangesMessage = rm.GetString("CompetenceAreaForm_lbl_SaveChangesMessage");

				CompetenceAreaForm_lbl_messageSaveError = rm.GetString("CompetenceAreaForm_lbl_messageSaveError");
				
				CompetenceAreaForm_uGrid_confirmDeleteMessage = rm.GetString("CompetenceAreaForm_uGrid_confirmDeleteMessage");

				CompetenceAreaForm_uGrid_confirmOpenExcelFile = rm.GetString("CompetenceAreaForm_uGrid_confirmOpenExcelFile");

				CompetenceAreaForm_lbl_lblModified = rm.GetString("CompetenceAreaForm_lbl_lblModified");
				CompetenceAreaForm_lbl_lblUndefined = rm.GetString("CompetenceAreaForm_lbl_lblUndefined");
				
				CompetenceAreaForm_finishedExport_Content = rm.GetString("CompetenceAreaForm_finishedExport_Content");
				CompetenceAreaForm_finishedExport_Title = rm.GetString("CompetenceAreaForm_finishedExport_Title");
				
				CompetenceAreaForm_saveDlg_saveExcelDialog_Filter = rm.GetString("CompetenceAreaForm_saveDlg_saveExcelDialog_Filter");
				CompetenceAreaForm_saveDlg_saveExcelDialog_Title = rm.GetString("CompetenceAreaForm_saveDlg_saveExcelDialog_Title");

				CompetenceAreaForm_ultraToolbarsManager_ToolClick_lbl_NoName = rm.GetString("CompetenceAreaForm_ultraToolbarsManager_ToolClick_lbl_NoName");

				CompetenceAreaForm_lbl_lblConnectionErrorTitle = rm.GetString("CompetenceAreaForm_lbl_lblConnectionErrorTitle");
				CompetenceAreaForm_lbl_lblInternetAdvantagesTitle = rm.GetString("CompetenceAreaForm_lbl_lblInternetAdvantagesTitle");
				CompetenceAreaForm_lbl_lblInternetAdvantagesContent = rm.GetString("CompetenceAreaForm_lbl_lblInternetAdvantagesContent");
				CompetenceAreaForm_lbl_lblPrivacyTitle = rm.GetString("CompetenceAreaForm_lbl_lblPrivacyTitle");
				CompetenceAreaForm_lbl_lblPrivacyContent = rm.GetString("CompetenceAreaForm_lbl_lblPrivacyContent");
				CompetenceAreaForm_lbl_lblPrivacyContent2 = rm.GetString("CompetenceAreaForm_lbl_lblPrivacyContent2");
				CompetenceAreaForm_lbl_lblConnectionErrorTitleDalbetroProblem = rm.GetString("CompetenceAreaForm_lbl_lblConnectionErrorTitleDalbetroProblem");
			}
		}

		/// <summary>
		/// Pushes the loaded literals onto the controls. It must run after InitializeLabels,
		/// otherwise every caption would be set to null, and after InitializeComponent, which
		/// creates the keyed tools and tabs that the indexers below look up.
		/// </summary>
		private void LoadI18N() {
			Log.Write("CompetenceAreaForm.LoadI18N");

			//Barra de herramientas
			ultraToolbarsManager1.Tools["Save"].SharedProps.Caption = CompetenceAreaForm_ultraToolbarsManager_btnSave;
			ultraToolbarsManager1.Tools["Save"].SharedProps.ToolTipText = CompetenceAreaForm_ultraToolbarsManager_lblSave_ToolTip;
			ultraToolbarsManager1.Tools["Refresh"].SharedProps.Caption = CompetenceAreaForm_ultraToolbarsManager_btnRefresh;
			ultraToolbarsManager1.Tools["Refresh"].SharedProps.ToolTipText = CompetenceAreaForm_ultraToolbarsManager_lblRefresh_ToolTip;

            neoTxtName.Label = CompetenceAreaForm_lbl_neoTxtName_Label;
			neoTxtDescription.Label = CompetenceAreaForm_lbl_neoTxtDescription_Label;
			neoCheckBoxTechnicalComp.Label = CompetenceAreaForm_lbl_neoCheckBoxTechnicalComp_Label;

			
			ultraGroupBoxHeader.Text = CompetenceAreaForm_ultraGroupBoxHeader_lblTitle;

			ultraTabControl1.Tabs["DEVELOPLEVEL"].Text = CompetenceAreaForm_ultraTabControl_tabDevelopmentLevels_title;
			ultraTabControl1.Tabs["RECOMACTIONS"].Text = CompetenceAreaForm_ultraTabControl_tabRecommendedActions_title;
			
			saveExcelDialog.Title = CompetenceAreaForm_saveDlg_saveExcelDialog_Title;
			saveExcelDialog.Filter = CompetenceAreaForm_saveDlg_saveExcelDialog_Filter;
		}
		#endregion ---------- Codigo generado por Calneren ----------

		#region ---------- Utiles ----------

		/// <summary>
		/// Constructor.
		/// </summary>
		public CompetenceAreaForm() {
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
		}
        
		/// <summary>
		/// Main constructor. area must be non-null, because its Status, ID and Name are read
		/// straight away. newArea tells Save to insert the record before updating it. Progress runs
		/// from 0 to 1 as the stages finish.
		/// </summary>
		public CompetenceAreaForm(Orh_Com_CompetenceArea area, bool newArea) {
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            //
			// Configuracion da barra de iconas.
			//
			ultraToolbarsManager1.MdiMergeable = false;
			ultraToolbarsManager1.MdiMergeable = false;

            _newArea = newArea;
			// Status 'A' shows the green card icon and 'H' the red one. Any other status keeps the
			// form's default icon.
			switch (area.Status) {
				case 'A':
					this.Icon = Neo.Properties.Resources._16_CARD_GREEN_ICO;
					break;
				case 'H':
					this.Icon=Neo.Properties.Resources._16_CARD_RED_ICO;
					break;
			}
			// For this one company value the header box and description are hidden and row 0 is
			// collapsed, so the tab control takes the whole client area.
			if (Program.CompanyName == "CALNEREN") {
				this.neoTxtName.DontShowContextMenu();
				this.neoTxtDescription.DontShowContextMenu();

				this.neoTxtDescription.Visible = false;
				this.ultraGroupBoxHeader.Visible = false;
				this.tableLayoutPanel1.RowStyles[0].Height = 1;
				this.ultraTabControl1.Style = UltraTabControlStyle.VisualStudio2008;
			}
            
			Log.Write("CompetenceAreaForm.CompetenceAreaForm compID=" + area.ID);
			double progress = 0;
			Program.SetProgressBarValue(progress);

			_competenceArea = area;
			// Locks the minimum scroll area to the form's size at construction, so shrinking the
			// window shows scrollbars instead of squeezing the layout.
			this.AutoScrollMinSize = new Size(this.Width, this.Height);

			InitializeLabels();
			LoadI18N();

			progress = 0.3;
			Program.SetProgressBarValue(progress);
			
			// Every tab starts Unloaded before the browser tab is chosen as the selected one
			// below.
			foreach (UltraTab ultraTab in ultraTabControl1.Tabs) {
				ultraTab.Tag = TAB_IS_UNLOADED;
			}

			//Inicializamos la pestaña del navegador antes de seleccionar el foco en el header
			//para que el foco no pase a la pestaña del navegador
			InitializeRecomActionsBrowserTab();

			//Seleccionamos inicialmente la pestaña del navegador
			ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["RECOMACTIONS"];
			// Only the tab selected at startup is marked Loaded.
			ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;

			progress = 0.5;
			Program.SetProgressBarValue(progress);
                        
			// Runs after the browser tab has been set up so that the name field can take focus
			// afterwards. SetHeaderData raises its own suppression flag, so filling the fields
			// does not mark the form modified.
			SetHeaderData();
			progress = 0.8;
			Program.SetProgressBarValue(progress);
            		
			//Ponemos el foco en el campo de nombre
			neoTxtName.Focus();

			Program.SetProgressBarValue(1);
		}
		#endregion ---------- Utiles ----------

		#region ---------- Evento Cabecera ----------
		/// <summary>
		/// Shared Changed handler for the name, description and technical checkbox. Changes made
		/// while SetHeaderData is filling the controls are ignored, and user edits are forwarded to
		/// SetHeaderInfoModified.
		/// </summary>
		private void headerInfo_Modified(object sender, EventArgs e) {
			Log.Write("CompetenceAreaForm.headerInfo_Modified");
			if (!_settingHeaderInfoData) {
				SetHeaderInfoModified();
			}
		}
		#endregion ---------- Evento Cabecera ----------

		#region ---------- Pestaña Aspectos básicos ----------

		#region --- Cabecera ---

		private void neoTxtName_KeyPressed(object sender, KeyPressEventArgs e) {
			//Para evitar que el uController borre automáticamente los espacios múltiples
			e.Handled = true;
		}

		private void neoTxtName_KeyDowned(object sender, KeyEventArgs e) {
			//Para evitar que el uController borre automáticamente los espacios múltiples
			e.Handled = true;
		}

		private void neoTxtDescription_KeyPressed(object sender, KeyPressEventArgs e) {
			//Para evitar que el uController borre automáticamente los espacios múltiples
			e.Handled = true;
		}

		private void neoTxtDescription_KeyDowned(object sender, KeyEventArgs e) {
			//Para evitar que el uController borre automáticamente los espacios múltiples
			e.Handled = true;
		}
		
		/// <summary>
		/// Muestra la informacion correspondiente a las competencias de un area.
		/// </summary>
		private void SetHeaderData() {
			// Raises _settingHeaderInfoData before writing the three controls and lowers it
			// afterwards. Each write raises Changed, and the flag makes headerInfo_Modified ignore
			// those events.
			Log.Write("CompetenceAreaForm.SetHeaderData");
			_settingHeaderInfoData = true;

			//Campo Nombre
			neoTxtName.Text = _competenceArea.Name;

            //Campo Descripción
			neoTxtDescription.Text = _competenceArea.Remarks;

            //Campo Competencia técnica
			neoCheckBoxTechnicalComp.Checked = _competenceArea.IsTechnical;
						
			lblModified.Text = CompetenceAreaForm_lbl_lblModified + CompetenceAreaForm_lbl_lblUndefined;

			_settingHeaderInfoData = false;
		}

		/// <summary>
		/// Coloca el formulario como modificado en opcion de muestra de informacion de la cabecera.
		/// </summary>
		private void SetHeaderInfoModified() {
			// Repeats the suppression check so that direct callers obey it too. It sets the
			// header-specific flag first and then the form-wide one through SetModified.
			Log.Write("CompetenceAreaForm.SetHeaderInfoModified");
			if (!_settingHeaderInfoData) {
				_headerInfoModified = true;
				SetModified();
			}
		}

		/// <summary>
		/// Actualiza la informacion de la cabecera en base a los datos visualizados.
		/// </summary>
		private void UpdateHeaderInfo() {
			// Copies the three controls into _competenceArea. UpdateCompetenceAreaForm calls this
			// only after reloading the entity, so the user's values land on the current database
			// version.
			Log.Write("CompetenceAreaForm.UpdateHeaderInfo");
			
			//Campo Nombre
			_competenceArea.Name = neoTxtName.Text;

			//Campo Descripcion
			_competenceArea.Remarks = neoTxtDescription.Text;

            //Campo Competencia técnica
			_competenceArea.IsTechnical = neoCheckBoxTechnicalComp.Checked;
		}

		#endregion --- Cabecera ---
        
        #region --- Tabla niveles de desarrollo ---

		/// <summary>
		/// Handles committed edits to Number, Level or Description. A row whose Flag is "" changes
		/// to "U" and gets the modified icon. Rows already flagged "A" or "X" keep their flag, so
		/// an added row that is then edited is still inserted, not updated. The guard stops the
		/// Flag write below from re-entering this handler.
		/// </summary>
		private void neoUltraGridDevelopmentLevel_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e) {
			Log.Write("CompetenceAreaForm.neoUltraGridDevelopmentLevel_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value);
			if (!_settingDevelopLevelsData) {
				_settingDevelopLevelsData = true;

				switch (e.Cell.Column.Key) {
					case "Number":
					case "Level":
					case "Description":
										
						// Rows built by CreateDataTable_DevelopmentLevels start with Flag "". Only
						// those rows move to "U", so "U" always means a loaded row whose stored
						// level object is known.
						if ((e.Cell.Row.Cells["Flag"].Value).Equals(""))
						{
							//Activamos el tick verde de que ha cambiado con respecto a la versión inicial
							neoUltraGridDevelopmentLevel.SetRowModifiedImage(e.Cell.Row);
							e.Cell.Row.Cells["Flag"].Value = "U";
						}
						SetDevelopLevelDataModified();
						break;
				}

				_settingDevelopLevelsData = false;
			}
		}

		/// <summary>
		/// Validates only the Number column. Its text must parse with Convert.ToInt32: "3" passes,
		/// while "3a" shows a warning and "" does not. In both failing cases the edit is cancelled
		/// and the row is deleted from the grid. A loaded row removed here never gets an "X" flag,
		/// so the save loop never visits it.
		/// </summary>
		private void neoUltraGridDevelopmentLevel_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e) {
			Log.Write("CompetenceAreaForm.neoUltraGridDevelopmentLevel_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value);
			if (!_settingDevelopLevelsData) {
				_settingDevelopLevelsData = true;

				switch (e.Cell.Column.Key) {
					case "Number":
						//Vemos que la cantidad introducida en esta celda es un numero valido
						if (!string.IsNullOrEmpty(e.Cell.Row.Cells["Number"].Text)) {
							try {
								Convert.ToInt32(e.Cell.Row.Cells["Number"].Text);
							} catch (Exception exc) {
								Log.Write("neoUltraGridDevelopmentLevel_beforeCellUpdateEvent: " + exc.ToString());
								NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

								//Damos de baja la fila en la grid
								e.Cancel = true;
								e.Cell.Row.Delete();
							}
						} else {
							//Damos de baja la fila en la grid
							e.Cancel = true;
							e.Cell.Row.Delete();
						}

						break;
				}

				_settingDevelopLevelsData = false;
			}
        }
        
        /// <summary>
        /// Adds a blank row flagged "A" with the added icon. The guard is up while the Flag cell is
        /// written, so afterCellUpdate does not turn the flag into "U".
        /// </summary>
        private void btnAddDevelopLevel_Click(object sender, EventArgs e) {
			Log.Write("CompetenceAreaForm.btnAddDevelopLevel_Click");
			_settingDevelopLevelsData = true;

			// Removes the Number sort that FormatDevelopmentLevelsList puts on the band, so the
			// new blank row is not re-sorted as soon as it is added.
			neoUltraGridDevelopmentLevel.Column("Level").Band.SortedColumns.Clear();

			UltraGridRow row = neoUltraGridDevelopmentLevel.AddRow();

			//Activamos el tick verde que me indica que es un nuevo registro
			neoUltraGridDevelopmentLevel.SetRowAddedImage(row);
			row.Cells["Flag"].Value = "A";

			SetDevelopLevelDataModified();
			_settingDevelopLevelsData = false;
		}

		/// <summary>
		/// Acts only when at least one row is selected and the user answers Yes. Rows flagged "A"
		/// were never saved, so they are simply removed. Every other row is flagged "X", disabled
		/// and kept visible until a save deletes it from the database.
		/// </summary>
		private void btnDeleteDevelopLevel_Click(object sender, EventArgs e) {
			Log.Write("CompetenceAreaForm.btnDeleteDevelopLevel_Click");

			_settingDevelopLevelsData = true;
			List<UltraGridRow> rows = neoUltraGridDevelopmentLevel.GetSelectedRows();
			if (rows.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", CompetenceAreaForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)) {
				foreach (UltraGridRow row in rows) {

					switch (row.Cells["Flag"].Text) {

						case "A":

							//Eliminamos la fila
							row.Delete(false);
							break;

							//Si el registro no acababa de ser añadido, entonces marco como eliminado
							//para que se borre en la BD y ponemos el tick rojo para indicar que está marcado
							//para eliminar

						default:

							// Only this branch calls SetDevelopLevelDataModified, so deleting rows
							// that were only added does not mark the form modified.
							neoUltraGridDevelopmentLevel.SetRowDeletedImage(row);
							row.Cells["Flag"].Value = "X";

							// Set the row as read only.
							foreach (UltraGridCell cell in row.Cells) {
								cell.Activation = Activation.Disabled;
							}

							// Commits the Flag change and the disabled state to the bound
							// DataTable row.
							row.Update();
							//Gestión de la modificación
							SetDevelopLevelDataModified();
							break;
					}
				}
			}

			_settingDevelopLevelsData = false;
		}

		/// <summary>
		/// Exports the grid to the file the user picks and can then open it. Process.Start with
		/// only a file name opens it in the application associated with its extension. The
		/// File.Exists check skips that step if the export wrote nothing.
		/// </summary>
		private void btnExportDevelopLevels_Click(object sender, EventArgs e) {
			Log.Write("CompetenceAreaForm.btnExportDevelopLevels_Click");

			_settingDevelopLevelsData = true;
			
			if (saveExcelDialog.ShowDialog(this) == DialogResult.OK) {
				neoUltraGridDevelopmentLevel.ExportToExcel(saveExcelDialog.FileName);

				if (NeoMessage.ShowQuestion(CompetenceAreaForm_finishedExport_Title, CompetenceAreaForm_finishedExport_Content) == DialogResult.Yes) {
					if (File.Exists(saveExcelDialog.FileName)) {						
						Process p = new Process();
						p.StartInfo.FileName = saveExcelDialog.FileName;
						p.Start();
					}
				}
			}

			_settingDevelopLevelsData = false;
		}

		/// <summary>
		/// Método que de actualiza la grid con los datos correspondientes a los niveles de
		/// desarrollo del área de competencias
		/// </summary>
		private void SetDevelopmentLevelsTabData() {
			// Rebinds the grid to a fresh table read from the database, so every row starts again
			// with Flag "" and any unsaved grid edits are dropped.
			Log.Write("CompetenceAreaForm.SetDevelopmentLevelsTabData");

			_settingDevelopLevelsData = true;

			neoUltraGridDevelopmentLevel.DataSource = this.CreateDataTable_DevelopmentLevels();
			this.FormatDevelopmentLevelsList();

			_settingDevelopLevelsData = false;
		}
		
		/// <summary>
		/// Crea la tabla de datos para la lista de niveles de desarrollo
		/// </summary>
		/// <returns></returns>
		private DataTable CreateDataTable_DevelopmentLevels() {
			// Builds a table with the columns Number, Level, Description, Flag and
			// CompetenceAreaLevel_Original, in that order. FormatDevelopmentLevelsList relies on
			// this order for its width array. Number, Level and Description have no DataType and
			// hold strings, which is why the save code parses Number with Convert.ToInt32.
			Log.Write("CompetenceForm.CreateDataTable_DevelopmentLevels");

			DataTable dt = new DataTable();
			DataColumn dc;

			//Numero de nivel
			dc = new DataColumn();
			dc.ColumnName = "Number";
			dc.Caption = CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER;
			dt.Columns.Add(dc);

			//Nombre del nivel
			dc = new DataColumn();
			dc.ColumnName = "Level";
			dc.Caption = CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL;
			dt.Columns.Add(dc);

			//Descripción del nivel
			dc = new DataColumn();
			dc.ColumnName = "Description";
			dc.Caption = CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION;
			dt.Columns.Add(dc);

			//Columna oculta que nos indicará si el elemento de cada fila ha sido editado, eliminado o no

			dc = new DataColumn();
			dc.ColumnName = "Flag";
			dc.Caption = "Flag";
			dt.Columns.Add(dc);

			//Columna oculta con el objeto original de cada nivel
			dc = new DataColumn();
			// Holds the domain object loaded for each row. The "U" and "X" branches of the save
			// loop change or delete this exact instance.
			dc.DataType = typeof(Orh_Com_CompetenceAreaLevel);
			dc.ColumnName = "CompetenceAreaLevel_Original";
			dt.Columns.Add(dc);

			//Niveles de desarrollo del área
			List<Orh_Com_CompetenceAreaLevel> levelsList = new List<Orh_Com_CompetenceAreaLevel>();
			Orh_Com_CompetenceAreaLevelDao dao = new Orh_Com_CompetenceAreaLevelDao();

			// The DAO call needs an open NHSession, and the using block closes it before the rows
			// are built.
			using (new NHSession()) {
				levelsList = dao.ListAreaLevels(_competenceArea);
			}

			foreach (Orh_Com_CompetenceAreaLevel item in levelsList) {
				DataRow newRow = dt.NewRow();
				newRow["CompetenceAreaLevel_Original"] = item;
				newRow["Number"] = item.Number;
				newRow["Level"] = item.Name;
				newRow["Description"] = item.Description;

				//Flag
				newRow["Flag"] = "";
				dt.Rows.Add(newRow);
			}

			return dt;
		}

		/// <summary>
		/// Le da formato a la grid de niveles de desarrollo
		/// </summary>
		private void FormatDevelopmentLevelsList() {
			// Hides Flag and CompetenceAreaLevel_Original, aligns the visible columns, sorts by
			// Number ascending and makes Level and Description multiline.
			Log.Write("CompetenceForm.FormatDevelopmentLevelsList");

			neoUltraGridDevelopmentLevel.SetHiddenColumns(new string[] { "Flag", "CompetenceAreaLevel_Original" }, true);
			neoUltraGridDevelopmentLevel.ResetMultilineColumns();
			neoUltraGridDevelopmentLevel.ResetFilteredColumns();

			neoUltraGridDevelopmentLevel.SetColumnsVAlign(new string[] { "Number", "Level", "Description" }, VAlign.Middle);
			
			neoUltraGridDevelopmentLevel.SetColumnsHAlign(new string[] { "Number", "Level", "Description" }, HAlign.Left);

			neoUltraGridDevelopmentLevel.Column("Number").Band.SortedColumns.Add("Number", false);
			
			// The designer turns UsePercentualWidths on, so Number, Level and Description get 10,
			// 15 and 70 percent of the width. The two hidden columns get 0. The five entries match
			// the column order of the table.
			int[] colWidths = new int[] { 10, 15, 70, 0, 0 };
			neoUltraGridDevelopmentLevel.ColumnWidths = colWidths;

			neoUltraGridDevelopmentLevel.Column("Description").CellMultiLine = DefaultableBoolean.True;
			neoUltraGridDevelopmentLevel.Column("Level").CellMultiLine = DefaultableBoolean.True;
		}

		/// <summary>
		/// Método que actualizará si esta modificado los niveles de desarrollo de un area de competencias.
		/// </summary>
		private bool UpdateDevelopmentLevelsInfo() {
			// The result is whatever the last "A", "U" or "X" row set, or true if no such row
			// exists. For example, a valid "U" row followed by an "A" row with an empty Number
			// returns false.
			bool modifiedRows = true;

			Log.Write("CompetenceAreaForm.UpdateDevelopmentLevelsInfo");

			// Clears any group-by, so Rows lists data rows that have a Flag cell rather than group
			// header rows.
			neoUltraGridDevelopmentLevel.Grid.DisplayLayout.ClearGroupByColumns();

			try {
				using (new NHSession()) {
					foreach (UltraGridRow row in neoUltraGridDevelopmentLevel.Rows) {

						// Rows with Flag "" are skipped. All database calls share the one
						// NHSession opened above.
						switch (row.Cells["Flag"].Text) {

							case "A":
								modifiedRows = this.InsertRowDevelopLevel(row);
								break;

							case "U":
								// Needs the stored object, which only loaded rows have, and that
								// is the only way a row becomes "U". Convert.ToInt32 can throw on
								// non-numeric text, and the catch below handles that.
								Orh_Com_CompetenceAreaLevel updLevel = (Orh_Com_CompetenceAreaLevel)row.Cells["CompetenceAreaLevel_Original"].Value;

								if (!string.IsNullOrEmpty(row.Cells["Number"].Text)) {
									updLevel.Number = Convert.ToInt32(row.Cells["Number"].Text);
									updLevel.Name = row.Cells["Level"].Text.ToString ();
									updLevel.Description = row.Cells["Description"].Text.ToString();
									
									Orh_Com_CompetenceAreaLevelDao daoUpdLvl = new Orh_Com_CompetenceAreaLevelDao();

									// A null result from Update counts as failure. The exception
									// ends the whole loop and goes to the catch below.
									if (daoUpdLvl.Update(updLevel) == null) {

										Log.Write("CompetenceAreaForm.UpdateDevelopmentLevelsInfo: Updating levelID=" + updLevel.ID + " areaID=" + _competenceArea.ID, Log.ERROR);
										throw new Exception(CompetenceAreaForm_lbl_messageSaveError);
									}

									modifiedRows = true;
									Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Updated levelID=" + updLevel.ID + " areaID=" + _competenceArea.ID);
								} else {
									// A row with an empty Number is skipped with a warning, and
									// the loop carries on with the next row.
									NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
								}
							break;

							case "X":
								Orh_Com_CompetenceAreaLevel delLevel = (Orh_Com_CompetenceAreaLevel)row.Cells["CompetenceAreaLevel_Original"].Value;
								
								Orh_Com_CompetenceAreaLevelDao daoDelLvl = new Orh_Com_CompetenceAreaLevelDao();
								// Delete reports success as a bool. false is turned into an
								// exception, just like a failed insert or update.
								if (daoDelLvl.Delete(delLevel))
								{
									modifiedRows = true;
									Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Deleted levelID=" + delLevel.ID + " areaID=" + _competenceArea.ID);
								} else {
									Log.Write("CompetenceAreaForm.UpdateDevelopmentLevelsInfo: Deleting levelID=" + delLevel.ID + " areaID=" + _competenceArea.ID, Log.ERROR);
									throw new Exception(CompetenceAreaForm_lbl_messageSaveError);
								}

							break;
						}
					}
				}
			}

			catch (Exception ex) {
				// Any failure stops at the current row. Rows handled earlier in the loop have
				// already been sent to the database, and the user sees a generic save error.
				Log.Write("CompetenceAreaForm.UpdateDevelopmentLevelsInfo " + ex.ToString(), Log.ERROR);
				NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", CompetenceAreaForm_lbl_messageSaveError + ": ", this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}

			// Runs in every case, success or failure, and reloads the grid from the database.
			// Flags and unsaved edits are discarded.
			SetDevelopmentLevelsTabData();

			return modifiedRows;
		}

		/// <summary>
		/// Método que inserta en la BD la competencia marcada con el flag ADD en la fila actual.
		/// </summary>
		private bool InsertRowDevelopLevel(UltraGridRow row)
		{
			// Inserts one "A" row. Number and Level must be non-empty, but Description may be
			// empty. For example, Number "2" with Level "Advanced" is inserted and returns true.
			// An empty Number shows the incorrect-number warning and returns false, while an empty
			// Level shows the empty-level warning. A failed insert throws to the caller's catch.
			bool modifiedRows = false;
			Orh_Com_CompetenceAreaLevel newLevel = new Orh_Com_CompetenceAreaLevel();

			if (!string.IsNullOrEmpty(row.Cells["Number"].Text)) {
				if (!string.IsNullOrEmpty(row.Cells["Level"].Text)) {
					newLevel.Number = Convert.ToInt32(row.Cells["Number"].Text);
					newLevel.Name = row.Cells["Level"].Text;
					newLevel.Description = row.Cells["Description"].Text;
					newLevel.Area = _competenceArea;

					Orh_Com_CompetenceAreaLevelDao newLevDao = new Orh_Com_CompetenceAreaLevelDao();

					// The new object is stored in the row before the insert is attempted.
					row.Cells["CompetenceAreaLevel_Original"].Value = newLevel;

					if (newLevDao.Insert(newLevel) == null) {

						Log.Write("CompetenceAreaForm.UpdateDevelopmentLevelsInfo: Inserting levelID=" + newLevel.ID + " areaID=" + _competenceArea.ID, Log.ERROR);
						throw new Exception(CompetenceAreaForm_lbl_messageSaveError);
					}
					
					modifiedRows = true;
					Log.Write("CompetenceAreaForm.UpdateDevelopmentLevelsInfo: Inserting levelID=" + newLevel.ID + " areaID=" + _competenceArea.ID);
				} else {
					NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				}
			} else {
				NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceAreaForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}

			return modifiedRows;
		}

		/// <summary>
		/// Coloca el formulario como modificado en opción de los niveles de desarrollo de los comportamientos.
		/// </summary>
		private void SetDevelopLevelDataModified() {
			// Marks the levels as changed, adds the "* " marker to the DEVELOPLEVEL tab and then
			// raises the form-wide modified state.
			Log.Write("CompetenceAreaForm.SetDevelopLevelDataModified");

			_developLevelsTabModified = true;

			//Actualizamos el texto de la pestaña Niveles de desarrollo añadiendo un * al principio deaprtado, para indicar
			//que ha sido modificada
			SetTabNameModified(ultraTabControl1.Tabs["DEVELOPLEVEL"]);

			SetModified();
		}
		#endregion --- Tabla niveles de desarrollo ---

		#endregion ---------- Pestaña Aspectos básicos ----------

		#region ---------- Pestaña Acciones recomendadas ----------
		/// <summary>
		/// Builds the search URL for the area. It reads a user ID and an encrypted password from
		/// two system options, decrypts the password, and normalizes the area name before building
		/// the URL. If the URL cannot be reached, it shows a local HTML page instead. It runs from
		/// the constructor, so any exception here stops the form from being created.
		/// </summary>
		private void InitializeRecomActionsBrowserTab() {
			string URL="";
            DalbetroIntegration evt = new DalbetroIntegration();
            
			using (new NHSession()) {
				Gen_SystemOptionDao optDao = new Gen_SystemOptionDao();
				Gen_SystemOption calnerenid = optDao.Load("CALNEREN_DALBETROUSER_ID");
				Gen_SystemOption softpasswd = optDao.Load("CALNEREN_DALBETROUSER_PASSWD");
				string clearpasswd= RijndaelMethod.Decrypt(softpasswd.Value, "REPLACE_WITH_ENCRYPTION_KEY");

				//Fix para el error 3934: dejar el área con una regex en el nombre sin los caracteres especiales con acento
				string areaNameDalbetroWithoutSpecialChars = _competenceArea.Name.ToLower();
				Regex regEx1 = new Regex("[á|à|ä|â]", RegexOptions.Compiled);
				Regex regEx2 = new Regex("[é|è|ë|ê]", RegexOptions.Compiled);
				Regex regEx3 = new Regex("[í|ì|ï|î]", RegexOptions.Compiled);
				Regex regEx4 = new Regex("[ó|ò|ö|ô]", RegexOptions.Compiled);
				Regex regEx5 = new Regex("[ú|ù|ü|û]", RegexOptions.Compiled);

				areaNameDalbetroWithoutSpecialChars = regEx1.Replace(areaNameDalbetroWithoutSpecialChars, "a");
				areaNameDalbetroWithoutSpecialChars = regEx2.Replace(areaNameDalbetroWithoutSpecialChars, "e");
				areaNameDalbetroWithoutSpecialChars = regEx3.Replace(areaNameDalbetroWithoutSpecialChars, "i");
				areaNameDalbetroWithoutSpecialChars = regEx4.Replace(areaNameDalbetroWithoutSpecialChars, "o");
				areaNameDalbetroWithoutSpecialChars = regEx5.Replace(areaNameDalbetroWithoutSpecialChars, "u");
				
				URL = evt.BuildSearchCompetenciasURL(areaNameDalbetroWithoutSpecialChars, calnerenid.Value, clearpasswd);
			}
			// If the URL cannot be reached, a request to a public site tells the two causes apart.
			// If that request also fails, there is no internet connection. If it succeeds, the
			// problem lies with the search service.
			if (NeoGlobal.IsURLAvailable(URL)) {
				neoWebBrowser1.webBrowser1.Navigate(URL);
			} else {
				//Si el navegador no detecta que hay internet, TAMBIEN puede tratarse de un problema
				//de conexion en el dalbetro, no solo de conexión de internet con Calneren, asi que
				//intentamos comprobar si hay internet con este otro método adicional, para afinar más la causa del fallo.
				HttpWebRequest http_web_request = (HttpWebRequest)WebRequest.Create("http://www.google.es");
				bool internetaccess = true;

				try {
					// GetResponse throws WebException for network failures and for error status
					// codes. Any exception at all sets internetaccess to false.
					HttpWebResponse http_web_response = (HttpWebResponse)http_web_request.GetResponse();
				}
				catch {
					internetaccess = false;
				}
				finally {
                    // Runs from finally, so the error page is built whatever the probe result. The
                    // template is read from the html folder under the application's startup path.
                    // A missing file throws here.
                    StreamReader reader = new StreamReader(Application.StartupPath + @"\html\calneren\connectionError.html");
					string html = reader.ReadToEnd();
					reader.Close();
					
                    // Replaces the image placeholders with absolute file paths under the startup
                    // folder, so the page can load local images through DocumentText.
                    html = html.Replace("$LOGOPATH", Application.StartupPath + @"\html\calneren\include\raldaVologo.png");
                    html = html.Replace("$IMGUP", Application.StartupPath + @"\html\calneren\include\tcursoisup.gif");
                    html = html.Replace("$IMGDOWN", Application.StartupPath + @"\html\calneren\include\tcursoibaj.gif");
                    html = html.Replace("$IMGVERYSAD", Application.StartupPath + @"\html\calneren\include\verysad.gif");
					//Si no hay internet mostramos el mensaje de que no hay internet al usuario
					if (!internetaccess) {
                        html = html.Replace("$MSJTITLE", CompetenceAreaForm_lbl_lblConnectionErrorTitle);
						html = html.Replace("$ERROR_TITLE", CompetenceAreaForm_lbl_lblConnectionErrorTitle);
					} else {
						html = html.Replace("$MSJTITLE", CompetenceAreaForm_lbl_lblConnectionErrorTitleDalbetroProblem);
						html = html.Replace("$ERROR_TITLE", CompetenceAreaForm_lbl_lblConnectionErrorTitleDalbetroProblem);
					}
					html = html.Replace("$LABEL_INTERNETADVANTAGES_TITLE", CompetenceAreaForm_lbl_lblInternetAdvantagesTitle);
					html = html.Replace("$LABEL_INTERNETADVANTAGES_CONTENT", CompetenceAreaForm_lbl_lblInternetAdvantagesContent);
					html = html.Replace("$LABEL_PRIVACY_TITLE", CompetenceAreaForm_lbl_lblPrivacyTitle);
					// The two privacy paragraphs are joined with an HTML line break inside the one
					// placeholder.
					html = html.Replace("$LABEL_PRIVACY_CONTENT", CompetenceAreaForm_lbl_lblPrivacyContent + "</br>" + CompetenceAreaForm_lbl_lblPrivacyContent2);

					neoWebBrowser1.webBrowser1.DocumentText = html;
				}
			}
		}
		#endregion ---------- Pestaña Acciones recomendadas ----------

		#region ---------- Barra herramientas ----------
		/// <summary>
		/// Gestiona el click sobre la barra de herramientas.
		/// </summary>
		private void ultraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e) {
			// Handles the two toolbar buttons. Any exception is logged, the wait cursor is
			// released if a save or refresh left it raised, and a generic save error is shown.
			try {
				Log.Write("CompetenceAreaForm.ultraToolbarsManager_ToolClick: Tool = " + e.Tool.SharedProps.Caption);

				switch (e.Tool.Key) {
					case "Refresh":
						// With unsaved changes the user gets three choices. Yes saves, No discards
						// by reloading through RefreshData, and Cancel does nothing. Without
						// changes, the data is simply reloaded.
						if (_competenceAreaFormModified) {
							DialogResult result = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", CompetenceAreaForm_lbl_SaveChangesMessage.Replace("$1", _competenceArea.Name), this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
							if (result == DialogResult.Yes) {
								UpdateCompetenceAreaForm();
							} else if (result == DialogResult.No) {
								RefreshData();
							}
						} else {
							RefreshData();
						}

						break;

					case "Save":
						//Ponemos el foco en el campo de nombre, por si el usuario hubiera dejado el foco en la grid de niveles de desarrollo
						neoTxtName.Focus();

						//Comprobamos que el usuario haya introducido un nombre para el área
						if (neoTxtName.Text == null || neoTxtName.Text == "") {
							NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceAreaForm_ultraToolbarsManager_ToolClick_lbl_NoName, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
						} else {
							// A new area is inserted first, in its own session, with the current
							// field values. Clearing _newArea makes later saves go through
							// UpdateCompetenceAreaForm. This insert happens without the
							// confirmation question below.
							if (_newArea) {
								_competenceArea.Name = neoTxtName.Text;
								_competenceArea.Remarks = neoTxtDescription.Text;
								_competenceArea.IsTechnical = neoCheckBoxTechnicalComp.Checked;

								using (new NHSession())
								{
									Orh_Com_CompetenceAreaDao newAreaDao = new Orh_Com_CompetenceAreaDao();
									newAreaDao.Insert(_competenceArea);
									_newArea = false;
								}
							}

							// Changes are only saved after the user confirms. Answering No leaves
							// the form modified.
							if (_competenceAreaFormModified && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", CompetenceAreaForm_lbl_SaveChangesMessage.Replace("$1", _competenceArea.Name), this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)) {
								UpdateCompetenceAreaForm();
							}
						}

						break;
				}
			} catch (Exception ex) {
				Log.Write(ex.StackTrace);
				// The exception may have come between IncWaitCursor and DecWaitCursor in
				// UpdateCompetenceAreaForm or RefreshData. Checking the flag here keeps the wait
				// cursor count balanced.
				if (_waitCursorActive) {
					_waitCursorActive = false;
					Program.DecWaitCursor();
				}
				NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", CompetenceAreaForm_lbl_messageSaveError, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}
		}
		#endregion ---------- Barra herramientas ----------
		#region ---------- Eventos externos ----------

		private void CompetenceAreaForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Asks only when there are unsaved changes and the close was not started by
			// Application.Exit. Yes saves before closing, No closes without saving, and Cancel
			// keeps the form open.
			if (_competenceAreaFormModified && e.CloseReason != CloseReason.ApplicationExitCall) {
				DialogResult result = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", CompetenceAreaForm_lbl_SaveChangesMessage.Replace("$1", _competenceArea.Name), this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes) {
					UpdateCompetenceAreaForm();
				} else if (result == DialogResult.Cancel) {
					e.Cancel = true;
				}
			}
		}

		#endregion ---------- Eventos externos ----------
		#region ---------- Barra herramientas ----------

		/// <summary>
		/// Guarda los cambios realizados en el área de competencias.
		/// </summary>
		public void UpdateCompetenceAreaForm() {
			// Does nothing unless the form is modified. Progress is reported in steps from 0 to 1,
			// and the wait cursor stays raised until the end. updateStudy becomes true when the
			// header changed, but the levels result overwrites it. For example, a header change
			// combined with levels returning false leaves it false.
			bool updateStudy = false;
			if (_competenceAreaFormModified){
                
				Program.IncWaitCursor();
				_waitCursorActive = true;
				Program.SetProgressBarValue(0);

				//Releemos el area, porque si no entrarán en conflicto sus datos con
				//los existentes en BBDD, provocando excepción NHibernate.StaleObjectStateException
				using (new NHSession()){
					// Reloads by ID before the header values are applied, so the later Update
					// works on the current database version.
					_competenceArea = new Orh_Com_CompetenceAreaDao().Load(_competenceArea.ID);
				}

				//Guardamos los cambios en cabecera.
				if (_headerInfoModified) {
					UpdateHeaderInfo();
					updateStudy = true;
				}

				Program.SetProgressBarValue(0.3);

				//Guardamos los cambios en la tabla de niveles de desarrollo
				if (_developLevelsTabModified) {
					// Runs its own session and always rebinds the grid, even after a failure.
					updateStudy = this.UpdateDevelopmentLevelsInfo();
				}
                
				Program.SetProgressBarValue(0.5);
                
                //Guardamos los datos del área
				using (new NHSession()){
                    // Saves the reloaded area, with header changes applied if there were any.
                    new Orh_Com_CompetenceAreaDao().Update(_competenceArea);
                }

				Program.SetProgressBarValue(0.7);

				//Comunicamos los cambios al form principal.
				if (_headerInfoModified) {
					// Every MDI child must have a non-null Tag here, or ToString throws. Children
					// tagged "N0501" or "N0502" are cast to CompetenceStruct and told to refresh
					// their tree and list.
					foreach (Form childForm in this.MdiParent.MdiChildren) {
						if (childForm.Tag.ToString() == "N0501" || childForm.Tag.ToString() == "N0502") {
							((CompetenceStruct)childForm)._somethingChanged = true;
							((CompetenceStruct)childForm).RefreshTree();
							((CompetenceStruct)childForm).RefreshList();
						}
					}
				}

				Program.SetProgressBarValue(0.9);
				// Clears the modified state before the final reload, so the window title is reset
				// just below.
				SetUnmodified();
				if (updateStudy) {
					// The confirmation message is shown only for one company value.
					if (Program.CompanyName == "CALNEREN") {
						NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceAreaForm_lbl_ChangesSavedOkMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
					}

					using (new NHSession()) {
                        // Reloads once more, so the next save starts from the version just
                        // written.
                        _competenceArea = new Orh_Com_CompetenceAreaDao().Load(_competenceArea.ID);
					}
                }
                
				//Refrescamos el titulo de la ventana.
                this.Text = _competenceArea.Name;

				Program.SetProgressBarValue(1);
				Program.DecWaitCursor();
				_waitCursorActive = false;
			}
		}
		#endregion ---------- Barra herramientas ----------
		#region ---------- Modified ----------

		/// <summary>
		/// Deja como no modificado el formulario.
		/// </summary>
		public void SetUnmodified() {
			// Clears all three dirty flags and strips "* " from the tab captions. The window title
			// loses its star because callers set Text back to the area name.
			_competenceAreaFormModified = false;
			_headerInfoModified = false;
			_developLevelsTabModified = false;
            
			//Quitamos el asterisco de modificado en el titulo de las tabs.
			foreach (UltraTab tab in ultraTabControl1.Tabs) {
				tab.Text = tab.Text.Replace ("* ", "");
			}

			// Listeners get null event args and must read the form state themselves.
			if (modifiedEvent != null) {
				modifiedEvent(this, null);
			}
		}

		/// <summary>
		/// Deja como modificado el formulario.
		/// </summary>
		public void SetModified() {
			// The Contains check keeps repeated calls from stacking markers. "Leadership" becomes
			// "* Leadership", and a second call leaves it as it is.
			_competenceAreaFormModified = true;
			if (!Text.Contains("* ")) Text = "* " + Text;
			if (modifiedEvent != null) {
				modifiedEvent(this, null);
			}
		}

		/// <summary>
		/// Anade el simbolo de modificado en la pestanya.
		/// </summary>
		public void SetTabNameModified(UltraTab tab) {
			// Any "*" already in the caption stops a second marker. SetUnmodified removes exactly
			// "* ".
			if (tab.Text.IndexOf ("*") == -1) {
				tab.Text = "* " + tab.Text;
			}
		}

		#endregion ---------- Modified ----------

		#region ---------- Actualizacion Formulario ----------
		/// <summary>
		/// Refresca los datos.
		/// </summary>
		public void RefreshData() {
						
			// Throws away unsaved state. It reloads the area by ID, refills the header under
			// suppression, resets the title, resets the tab tags and clears the modified flags.
			// The development level grid is not rebound here.
			Program.IncWaitCursor();
			_waitCursorActive = true;
			Program.SetProgressBarValue(0);

			using (new NHSession()) {
                _competenceArea = new Orh_Com_CompetenceAreaDao().Load(_competenceArea.ID);
			}
            
			Program.SetProgressBarValue(0.2);

			SetHeaderData();
            this.Text = _competenceArea.Name;
            
			Program.SetProgressBarValue(0.4);

			foreach (UltraTab ultraTab in ultraTabControl1.Tabs) {
				ultraTab.Tag = TAB_IS_UNLOADED;
			}
			Program.SetProgressBarValue(0.6);
            
			// Only the currently selected tab is marked Loaded again.
			ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;
            
			Program.SetProgressBarValue(0.8);
            
			SetUnmodified();
			Program.SetProgressBarValue(1);
			Program.DecWaitCursor();
			_waitCursorActive = false;
		}
		#endregion ---------- Actualizacion Formulario ----------
	}
}
