/*
 * Builds a window that hosts a NeoUltraExplorer tree and grid beneath an Office2003-style toolbar,
 * with a New button and an item-actions popup holding edit, delete, assign and duplicate. The
 * constructor runs the designer setup, reads captions from the "labels" resource assembly into
 * string fields, copies them onto the toolbar tools by key, and rebuilds the tree with one root
 * node. The order matters because both the tool captions and the root node's text come from fields
 * that InitializeLabels fills. Progress values from 0.2 to 1 are reported to Program along the
 * way.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using ZalnoTra;
using Neo.Properties;
using Neo.classes.tree;

namespace Neo.forms.orh.competence
{
	public class CompetenceModelStruct : Form
	{
		/// <summary>
		/// Used as both the key and the Tag of the tree's only root node.
		/// </summary>
		private const string TAG_ROOT = "ROOT";
		private System.ComponentModel.IContainer components;
		private NeoUltraExplorer competenceModelsExplorer;
		private UltraToolbarsManager explorerToolbar;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceModelStruct_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceModelStruct_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceModelStruct_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceModelStruct_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// The caption fields below hold the strings this manager returned, and any of them is null
		/// if its key is absent from the resources.
		/// </summary>
		private ResourceManager rm;
		private string CompetenceModelStruct_explorerToolbar_btnDelete_Caption;
		private string CompetenceModelStruct_explorerToolbar_btnEdit_Caption;
		private string CompetenceModelStruct_explorerToolbar_btnItemActions_Caption;
		private string CompetenceModelStruct_explorerToolbar_btnNew_Caption;
		private string CompetenceModelStruct_explorerToolbar_btnAsignModel_Caption;
		private string CompetenceModelStruct_explorerToolbar_btnDuplicateModel_Caption;
		private string CompetenceModelStruct_lbl_lblModelCompetencesRootNode;

		#region Codigo generado por el Diseñador de Windows Forms
		/// <summary>
		/// Disposing the container also disposes explorerToolbar, because the toolbar was
		/// constructed with components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Each tool key is registered once in explorerToolbar.Tools and reused on the toolbar and
		/// in the popup. LoadI18N looks tools up by these same keys, so a key renamed here must
		/// also be renamed there.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNew");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
			Infragistics.Win.UltraWinToolbars.UltraToolbar NeoUltraExplorerToolbar_toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("explorerToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool btnNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNew");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNew");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool btnItemActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAsignModel");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDuplicateModel");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAsignModel");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDuplicateModel");
			this.competenceModelsExplorer = new ZalnoTra.NeoUltraExplorer();
			this.explorerToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).BeginInit();
			this.SuspendLayout();
			// 
			// competenceModelsExplorer
			// 
			this.competenceModelsExplorer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.competenceModelsExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.competenceModelsExplorer.FilterTabVisible = true;
			this.competenceModelsExplorer.GridAllowUpdate = false;
			this.competenceModelsExplorer.GridAutoResizeColumns = true;
			this.competenceModelsExplorer.GridButtonAddVisible = false;
			this.competenceModelsExplorer.GridButtonDeleteVisible = false;
			this.competenceModelsExplorer.GridButtonExcelExportVisible = false;
			this.competenceModelsExplorer.GridButtonRefreshVisible = false;
			this.competenceModelsExplorer.GridButtonUndoVisible = false;
			this.competenceModelsExplorer.GridButtonViewVisible = false;
			this.competenceModelsExplorer.GridHeaderLabel = "";
			this.competenceModelsExplorer.GridHeaderLabelVisible = true;
			this.competenceModelsExplorer.GridToolBarVisible = true;
			this.competenceModelsExplorer.GridUsePercentualWidths = true;
			this.competenceModelsExplorer.Location = new System.Drawing.Point(0, 53);
			this.competenceModelsExplorer.Name = "competenceModelsExplorer";
			this.competenceModelsExplorer.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.competenceModelsExplorer.Size = new System.Drawing.Size(785, 561);
			this.competenceModelsExplorer.TabIndex = 1;
			this.competenceModelsExplorer.TreeButtonExcelExportVisible = false;
			this.competenceModelsExplorer.TreeButtonFindVisible = false;
			this.competenceModelsExplorer.TreeButtonRefreshVisible = false;
			this.competenceModelsExplorer.TreeHeaderLabel = "";
			this.competenceModelsExplorer.TreeHeaderLabelVisible = true;
			this.competenceModelsExplorer.TreeMultiSelect = false;
			this.competenceModelsExplorer.TreeToolBarVisible = true;
			// 
			// explorerToolbar
			// 
			this.explorerToolbar.DesignerFlags = 1;
			this.explorerToolbar.DockWithinContainer = this;
			this.explorerToolbar.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.explorerToolbar.FloatingToolbarFadeDelay = 100;
			this.explorerToolbar.LockToolbars = true;
			this.explorerToolbar.MiniToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																												 buttonTool1,
																																												 popupMenuTool1});
			this.explorerToolbar.MiniToolbar.ToolRowCount = 1;
			this.explorerToolbar.ShowFullMenusDelay = 500;
			this.explorerToolbar.ShowQuickCustomizeButton = false;
			this.explorerToolbar.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			NeoUltraExplorerToolbar_toolbar.DockedColumn = 0;
			NeoUltraExplorerToolbar_toolbar.DockedRow = 0;
			NeoUltraExplorerToolbar_toolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																																									btnNew,
																																																									popupMenuTool2});
			NeoUltraExplorerToolbar_toolbar.Text = "explorerToolbar";
			this.explorerToolbar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																																																									NeoUltraExplorerToolbar_toolbar});
			appearance10.Image = global::Neo.Properties.Resources._16_ADD;
			buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance10;
			buttonTool3.SharedProps.Caption = "btnNew";
			buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			appearance11.Image = global::Neo.Properties.Resources._16_TOOLS;
			btnItemActions.SharedProps.AppearancesSmall.Appearance = appearance11;
			btnItemActions.SharedProps.Caption = "btnItemActions";
			btnItemActions.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			btnItemActions.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																												buttonTool4,
																																												buttonTool5,
																																												buttonTool6,
																																												buttonTool7});
			buttonTool8.SharedProps.Caption = "btnEdit";
			buttonTool9.SharedProps.Caption = "btnDelete";
			buttonTool10.SharedProps.Caption = "btnAsignModel";
			buttonTool11.SharedProps.Caption = "btnDuplicateModel";
			this.explorerToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																																															buttonTool3,
																																															btnItemActions,
																																															buttonTool8,
																																															buttonTool9,
																																															buttonTool10,
																																															buttonTool11});

			// 
			// _CompetenceModelStruct_Toolbars_Dock_Area_Left
			// 
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 53);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.Name = "_CompetenceModelStruct_Toolbars_Dock_Area_Left";
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 561);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.explorerToolbar;
			// 
			// _CompetenceModelStruct_Toolbars_Dock_Area_Right
			// 
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(785, 53);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.Name = "_CompetenceModelStruct_Toolbars_Dock_Area_Right";
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 561);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.explorerToolbar;
			// 
			// _CompetenceModelStruct_Toolbars_Dock_Area_Top
			// 
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.Name = "_CompetenceModelStruct_Toolbars_Dock_Area_Top";
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(785, 53);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.explorerToolbar;
			// 
			// _CompetenceModelStruct_Toolbars_Dock_Area_Bottom
			// 
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 614);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.Name = "_CompetenceModelStruct_Toolbars_Dock_Area_Bottom";
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(785, 0);
			this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.explorerToolbar;
			// 
			// CompetenceModelStruct
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(785, 614);
			this.Controls.Add(this.competenceModelsExplorer);
			this.Controls.Add(this._CompetenceModelStruct_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._CompetenceModelStruct_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._CompetenceModelStruct_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._CompetenceModelStruct_Toolbars_Dock_Area_Bottom);
			this.Name = "CompetenceModelStruct";
			this.Text = "CompetenceModelStruct";
			((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Each progress value is set between stages, so a shared progress bar advances while the
		/// form is being built.
		/// </summary>
		public CompetenceModelStruct()
		{
			Program.SetProgressBarValue(0.2);
			InitializeComponent();
			Program.SetProgressBarValue(0.4);
			InitializeLabels();
			LoadI18N();
			Program.SetProgressBarValue(0.6);
			LoadCompetenceModelTree();
			Program.SetProgressBarValue(1);
		}

		/// <summary>
		/// Inicializa las labels de la página
		/// </summary>
		private void InitializeLabels()
		{
			Assembly _assembly;
			// Assembly.Load throws if no assembly named labels can be found, so the form cannot be
			// built without it.
			_assembly = Assembly.Load("labels");
			rm = new ResourceManager("labels", _assembly);
			if (rm != null)
			{
				CompetenceModelStruct_explorerToolbar_btnDelete_Caption = rm.GetString("CompetenceModelStruct_explorerToolbar_btnDelete_Caption");
				CompetenceModelStruct_explorerToolbar_btnEdit_Caption = rm.GetString("CompetenceModelStruct_explorerToolbar_btnEdit_Caption");
				CompetenceModelStruct_explorerToolbar_btnItemActions_Caption = rm.GetString("CompetenceModelStruct_explorerToolbar_btnItemActions_Caption");
				CompetenceModelStruct_explorerToolbar_btnNew_Caption = rm.GetString("CompetenceModelStruct_explorerToolbar_btnNew_Caption");
				CompetenceModelStruct_explorerToolbar_btnAsignModel_Caption = rm.GetString("CompetenceModelStruct_explorerToolbar_btnAsignModel_Caption");
				CompetenceModelStruct_explorerToolbar_btnDuplicateModel_Caption = rm.GetString("CompetenceModelStruct_explorerToolbar_btnDuplicateModel_Caption");
				CompetenceModelStruct_lbl_lblModelCompetencesRootNode = rm.GetString("CompetenceModelStruct_lbl_lblModelCompetencesRootNode");
			}
		}
		

		/// <summary>
		/// Carga los textos del diccionario
		/// </summary>
		private void LoadI18N()
		{
			// Captions go through SharedProps, so each one also shows on every instance of the
			// tool with that key, for example btnEdit inside the btnItemActions popup.
			explorerToolbar.Tools["btnNew"].SharedProps.Caption = CompetenceModelStruct_explorerToolbar_btnNew_Caption;
			explorerToolbar.Tools["btnItemActions"].SharedProps.Caption = CompetenceModelStruct_explorerToolbar_btnItemActions_Caption;			
			explorerToolbar.Tools["btnDelete"].SharedProps.Caption = CompetenceModelStruct_explorerToolbar_btnDelete_Caption;
			explorerToolbar.Tools["btnEdit"].SharedProps.Caption = CompetenceModelStruct_explorerToolbar_btnEdit_Caption;
			explorerToolbar.Tools["btnAsignModel"].SharedProps.Caption = CompetenceModelStruct_explorerToolbar_btnAsignModel_Caption;			
			explorerToolbar.Tools["btnDuplicateModel"].SharedProps.Caption = CompetenceModelStruct_explorerToolbar_btnDuplicateModel_Caption;	
		}
		  
		private void LoadCompetenceModelTree()
		{
			// Clearing first keeps the tree at exactly one root, so RootNodes[0] below is the node
			// just added.
			competenceModelsExplorer.explorerTree.RootNodes.Clear();
			competenceModelsExplorer.explorerTree.RootNodes.Add(TAG_ROOT, CompetenceModelStruct_lbl_lblModelCompetencesRootNode).Tag = TAG_ROOT;
			competenceModelsExplorer.explorerTree.RootNodes[0].LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
			Program.SetProgressBarValue(0.7);
			NeoTreeGenerator neoTreeGenerator = new NeoTreeGenerator();
			// Expanding and selecting the root gives the explorer a starting selection when the
			// form opens.
			competenceModelsExplorer.explorerTree.RootNodes[0].Expanded = true;
			competenceModelsExplorer.explorerTree.RootNodes[0].Selected = true;
			Program.SetProgressBarValue(0.9);
		}
	}
}
