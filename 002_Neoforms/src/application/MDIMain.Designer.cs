namespace Neo.forms.application
{
    partial class MDIMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// The ribbon (filled by GenerateRibbonNavigationStructure), the tabbed MDI area and the
        /// status bar with the user and progress panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ultraStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ultraTabbedMdiManager1 = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._MDIMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MDIMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MDIMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MDIMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MDIMainUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MDIMainUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MDIMainUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MDIMainUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MDIMainAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ultraStatusBar
            // 
            this.ultraStatusBar.Name = "ultraStatusBar";
            this.ultraStatusBar.Panels.Add("panelUser");
            this.ultraStatusBar.Panels.Add("panelProgressbar");
            this.ultraStatusBar.Panels["panelProgressbar"].Width = 100;
            // 
            // ultraTabbedMdiManager1
            // 
            this.ultraTabbedMdiManager1.MdiParent = this;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolbarListDropdown);
            this.ultraToolbarsManager1.BeforeNavigation += new Infragistics.Win.UltraWinToolbars.BeforeNavigationEventHandler(this.ultraToolbarsManager1_BeforeNavigation);
            // 
            // _MDIMain_Toolbars_Dock_Area_Left
            // 
            this._MDIMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MDIMain_Toolbars_Dock_Area_Left.Name = "_MDIMain_Toolbars_Dock_Area_Left";
            this._MDIMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
            this._MDIMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _MDIMain_Toolbars_Dock_Area_Right
            // 
            this._MDIMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MDIMain_Toolbars_Dock_Area_Right.Name = "_MDIMain_Toolbars_Dock_Area_Right";
            this._MDIMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
            this._MDIMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _MDIMain_Toolbars_Dock_Area_Top
            // 
            this._MDIMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MDIMain_Toolbars_Dock_Area_Top.Name = "_MDIMain_Toolbars_Dock_Area_Top";
            this._MDIMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 0);
            this._MDIMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _MDIMain_Toolbars_Dock_Area_Bottom
            // 
            this._MDIMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MDIMain_Toolbars_Dock_Area_Bottom.Name = "_MDIMain_Toolbars_Dock_Area_Bottom";
            this._MDIMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(0, 0);
            this._MDIMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.HostControl = this;
            // 
            // _MDIMainUnpinnedTabArea*
            // 
            this._MDIMainUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._MDIMainUnpinnedTabAreaLeft.Name = "_MDIMainUnpinnedTabAreaLeft";
            this._MDIMainUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 0);
            this._MDIMainUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._MDIMainUnpinnedTabAreaRight.Name = "_MDIMainUnpinnedTabAreaRight";
            this._MDIMainUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 0);
            this._MDIMainUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._MDIMainUnpinnedTabAreaTop.Name = "_MDIMainUnpinnedTabAreaTop";
            this._MDIMainUnpinnedTabAreaTop.Size = new System.Drawing.Size(0, 0);
            this._MDIMainUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._MDIMainUnpinnedTabAreaBottom.Name = "_MDIMainUnpinnedTabAreaBottom";
            this._MDIMainUnpinnedTabAreaBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // _MDIMainAutoHideControl
            // 
            this._MDIMainAutoHideControl.Name = "_MDIMainAutoHideControl";
            this._MDIMainAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._MDIMainAutoHideControl.Visible = false;
            // 
            // MDIMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._MDIMainAutoHideControl);
            this.Controls.Add(this._MDIMainUnpinnedTabAreaTop);
            this.Controls.Add(this._MDIMainUnpinnedTabAreaBottom);
            this.Controls.Add(this._MDIMainUnpinnedTabAreaLeft);
            this.Controls.Add(this._MDIMainUnpinnedTabAreaRight);
            this.Controls.Add(this._MDIMain_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MDIMain_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MDIMain_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar);
            this.Controls.Add(this._MDIMain_Toolbars_Dock_Area_Top);
            this.Icon = global::Neo.Properties.Resources._16_CALNEREN_ICO;
            this.IsMdiContainer = true;
            this.Name = "MDIMain";
            this.Text = "raldaVo";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIMain_FormClosing);
            this.ResizeBegin += new System.EventHandler(this.MDIMain_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.MDIMain_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
