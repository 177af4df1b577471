/*
 * A form showing a read-only explorer grid, with only its Excel export and view buttons visible,
 * under one toolbar manager with four dock areas. The constructor only builds the controls and
 * loads no data.
 */
namespace Neo.forms.orh.job {
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win.UltraWinToolbars;
    using ZalnoTra;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinGrid.ExcelExport;
    using Infragistics.Win;

    public class GenericJobStruct : System.Windows.Forms.Form {
        private IContainer components;
        private UltraToolbarsManager toolbarManager;
        private Panel GenericJobStruct_Fill_Panel;
        private UltraToolbarsDockArea _GenericJobStruct_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _GenericJobStruct_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _GenericJobStruct_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _GenericJobStruct_Toolbars_Dock_Area_Bottom;

#region "Neo Variables"

		private ZalnoTra.NeoUltraExplorer	neoUltraExplorer1;

#endregion
		#region "Windows.Forms Generated code"
		
		/// <summary>
		/// The toolbar manager was created with components, so disposing that container releases it
		/// too.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		#region "InitializeComponent"		
			/// <summary>
			/// Layout and the toolbar manager's initialization stay suspended until every property
			/// is set. The top dock area is 23 high and the fill panel starts at y 23 with height
			/// 601, together filling the 624 (0x270) client height.
			/// </summary>
			private void InitializeComponent() {
				this.components = new Container();

				Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");

				Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool4");

				GenericJobStruct_Fill_Panel	= new System.Windows.Forms.Panel();
				neoUltraExplorer1	= new ZalnoTra.NeoUltraExplorer();

				this._GenericJobStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this._GenericJobStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this._GenericJobStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
				this.toolbarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(components);

				GenericJobStruct_Fill_Panel.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).BeginInit();
				this.SuspendLayout();

				GenericJobStruct_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[]{neoUltraExplorer1});

				GenericJobStruct_Fill_Panel.Cursor = Cursors.Default;
				GenericJobStruct_Fill_Panel.Dock = DockStyle.Fill;
				GenericJobStruct_Fill_Panel.Location = new System.Drawing.Point(0, 23);
				GenericJobStruct_Fill_Panel.Name = "GenericJobStruct_Fill_Panel";
				GenericJobStruct_Fill_Panel.Size = new System.Drawing.Size(0x3b7, 0x259);
				GenericJobStruct_Fill_Panel.TabIndex = 0;
				
				neoUltraExplorer1.BackgroundImageLayout = ImageLayout.None;
				neoUltraExplorer1.Dock = DockStyle.Fill;
				neoUltraExplorer1.FilterTabVisible = false;
				neoUltraExplorer1.GridAllowUpdate = false;
				neoUltraExplorer1.GridAutoResizeColumns = true;
				neoUltraExplorer1.GridButtonAddVisible = false;
				neoUltraExplorer1.GridButtonDeleteVisible = false;
				neoUltraExplorer1.GridButtonExcelExportVisible = true;
				neoUltraExplorer1.GridButtonRefreshVisible = false;
				neoUltraExplorer1.GridButtonUndoVisible = false;
				neoUltraExplorer1.GridButtonViewVisible = true;
				neoUltraExplorer1.GridHeaderLabel = "";
				neoUltraExplorer1.GridHeaderLabelVisible = false;
				neoUltraExplorer1.GridToolBarVisible = true;
				neoUltraExplorer1.GridUsePercentualWidths = true;
				neoUltraExplorer1.Location = new System.Drawing.Point(0, 0);
				neoUltraExplorer1.Name = "neoUltraExplorer1";
				neoUltraExplorer1.Report2HeaderEditLabel = "Editar";
				neoUltraExplorer1.Report2HeaderPrintLabel = "Imprimir";
				neoUltraExplorer1.ReportHeaderEditLabel = "Editar";
				neoUltraExplorer1.ReportHeaderPrintLabel = "Imprimir";
				neoUltraExplorer1.RightToLeft = RightToLeft.No;
				neoUltraExplorer1.Size = new System.Drawing.Size(0x3b7, 0x259);
				neoUltraExplorer1.SplitterColor = System.Drawing.Color.Silver;
				neoUltraExplorer1.SplitterWidth = new System.Drawing.Size(3, 0x259);
				neoUltraExplorer1.TabIndex = 0;
				neoUltraExplorer1.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.NotePageFlat;
				neoUltraExplorer1.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.NotePageFlat;
				neoUltraExplorer1.TreeButtonExcelExportVisible = false;
				neoUltraExplorer1.TreeButtonFindVisible = false;
				neoUltraExplorer1.TreeButtonRefreshVisible = false;
				neoUltraExplorer1.TreeHeaderLabel = "";
				neoUltraExplorer1.TreeHeaderLabelVisible = false;
				neoUltraExplorer1.TreeMultiSelect = false;
				neoUltraExplorer1.TreeToolBarVisible = false;
			
				this._GenericJobStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._GenericJobStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
				this._GenericJobStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
				this._GenericJobStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
				this._GenericJobStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 23);
				this._GenericJobStruct_Toolbars_Dock_Area_Left.Name = "_GenericJobStruct_Toolbars_Dock_Area_Left";
				this._GenericJobStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 601);
				this._GenericJobStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarManager;
				this._GenericJobStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._GenericJobStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
				this._GenericJobStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
				this._GenericJobStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
				this._GenericJobStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(0x3b7, 23);
				this._GenericJobStruct_Toolbars_Dock_Area_Right.Name = "_GenericJobStruct_Toolbars_Dock_Area_Right";
				this._GenericJobStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 601);
				this._GenericJobStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarManager;
				this._GenericJobStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._GenericJobStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
				this._GenericJobStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
				this._GenericJobStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
				this._GenericJobStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
				this._GenericJobStruct_Toolbars_Dock_Area_Top.Name = "_GenericJobStruct_Toolbars_Dock_Area_Top";
				this._GenericJobStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(0x3b7, 23);
				this._GenericJobStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarManager;
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 0x270);
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.Name = "_GenericJobStruct_Toolbars_Dock_Area_Bottom";
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(0x3b7, 0);
				this._GenericJobStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarManager;
				this.toolbarManager.DesignerFlags = 1;
				this.toolbarManager.DockWithinContainer = this;
				this.toolbarManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
				this.toolbarManager.MdiMergeable = false;
				this.toolbarManager.MiniToolbar.ToolRowCount = 1;
				this.toolbarManager.ShowFullMenusDelay = 500;
				UltraToolbar1.DockedColumn = 0;
				UltraToolbar1.DockedRow = 0;
				UltraToolbar1.Text = "UltraToolbar1";
				this.toolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[]{UltraToolbar1});
				((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(ButtonTool4.SharedProps)).Caption = "ButtonTool4";
				((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(ButtonTool4.SharedProps)).DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
				((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.toolbarManager.Tools)).AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]{ButtonTool4});
				
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.BackgroundImageLayout = ImageLayout.None;

				this.ClientSize = new System.Drawing.Size(0x3b7, 0x270);
				this.Controls.Add(this.GenericJobStruct_Fill_Panel);
				this.Controls.Add(this._GenericJobStruct_Toolbars_Dock_Area_Left);
				this.Controls.Add(this._GenericJobStruct_Toolbars_Dock_Area_Right);
				this.Controls.Add(this._GenericJobStruct_Toolbars_Dock_Area_Top);
				this.Controls.Add(this._GenericJobStruct_Toolbars_Dock_Area_Bottom);
				this.Name = "GenericJobStruct";
				this.Text = "GenericJobStruct";
				GenericJobStruct_Fill_Panel.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).EndInit();
				this.ResumeLayout(false);

			}

		#endregion

		#endregion
		#region "Constructor"

		public GenericJobStruct() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		#endregion
	}
}
