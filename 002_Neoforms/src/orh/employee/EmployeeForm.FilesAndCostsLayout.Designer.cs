namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart4()
        {
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetMenus = new Infragistics.Win.UltraWinToolbars.OptionSet("OptionSet1");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnPersonalInfo = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnPersonalInfo", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnProfessional = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnProfessionalInfo", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnCV = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCV", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnCompetences = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCompetences", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnSalary = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnSalary", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool btnCosts = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCosts", "OptionSet1");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnPersonalInfo", "OptionSet1");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCV", "OptionSet1");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnProfessionalInfo", "OptionSet1");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCompetences", "OptionSet1");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnSalary", "OptionSet1");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCosts", "OptionSet1");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();

            // 
            // competencesChart.Axis.Z
            // 
            this.competencesChart.Axis.Z.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Z.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Z.Visible = false;
            // 
            // competencesChart.Axis.Z2.Labels
            // 
            this.competencesChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z2.Labels.ItemFormatString = "";
            this.competencesChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z2.Labels.Visible = false;
            // 
            // competencesChart.Axis.Z2
            // 
            this.competencesChart.Axis.Z2.LineThickness = 1;
            this.competencesChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Z2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Z2.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Z2.Visible = false;
            this.competencesChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.competencesChart.ColorModel.AlphaLevel = ((byte)(150));
            this.competencesChart.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.competencesChart.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.competencesChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.PureRandom;
            this.competencesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.competencesChart.Effects.Effects.Add(gradientEffect1);
            this.competencesChart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Left;
            this.competencesChart.Legend.Visible = true;
            this.competencesChart.Location = new System.Drawing.Point(0, 0);
            this.competencesChart.Name = "competencesChart";
            this.competencesChart.Size = new System.Drawing.Size(718, 203);
            this.competencesChart.TabIndex = 0;
            this.competencesChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.competencesChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            this.competencesChart.FillSceneGraph += new Infragistics.UltraChart.Shared.Events.FillSceneGraphEventHandler(this.competencesChart_FillSceneGraph);
            // 
            // neoHeaderStripCompetencesChart
            // 
            this.neoHeaderStripCompetencesChart.AutoSize = false;
            this.neoHeaderStripCompetencesChart.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.neoHeaderStripCompetencesChart.ForeColor = System.Drawing.Color.Black;
            this.neoHeaderStripCompetencesChart.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.neoHeaderStripCompetencesChart.HeaderStyle = ZalnoTra.AreaHeaderStyle.Energetic140;
            this.neoHeaderStripCompetencesChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnShowCompChartFullScreen,
            this.btnCompetencesChartShowOnlyCompulsory,
            this.cmbCompetenceChartSelectJob,
            this.lblCompetenceChartSelectJob});
            this.neoHeaderStripCompetencesChart.Location = new System.Drawing.Point(0, 0);
            this.neoHeaderStripCompetencesChart.Name = "neoHeaderStripCompetencesChart";
            this.neoHeaderStripCompetencesChart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.neoHeaderStripCompetencesChart.Size = new System.Drawing.Size(718, 22);
            this.neoHeaderStripCompetencesChart.Stretch = true;
            this.neoHeaderStripCompetencesChart.TabIndex = 1;
            this.neoHeaderStripCompetencesChart.Text = "neoHeaderStripCompetencesChart";
            // 
            // btnShowCompChartFullScreen
            // 
            this.btnShowCompChartFullScreen.Image = global::Neo.Properties.Resources._16_ARROWOUT;
            this.btnShowCompChartFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowCompChartFullScreen.Name = "btnShowCompChartFullScreen";
            this.btnShowCompChartFullScreen.Size = new System.Drawing.Size(172, 19);
            this.btnShowCompChartFullScreen.Text = "btnShowCompChartFullScreen";
            this.btnShowCompChartFullScreen.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnShowCompChartFullScreen.Click += new System.EventHandler(this.btnShowCompChartFullScreen_Click);
            // 
            // btnCompetencesChartShowOnlyCompulsory
            // 
            this.btnCompetencesChartShowOnlyCompulsory.Image = global::Neo.Properties.Resources._16_CHECKBOX_EMPTY;
            this.btnCompetencesChartShowOnlyCompulsory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCompetencesChartShowOnlyCompulsory.Name = "btnCompetencesChartShowOnlyCompulsory";
            this.btnCompetencesChartShowOnlyCompulsory.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnCompetencesChartShowOnlyCompulsory.Size = new System.Drawing.Size(151, 19);
            this.btnCompetencesChartShowOnlyCompulsory.Text = "ShowOnlyCompulsory";
            this.btnCompetencesChartShowOnlyCompulsory.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnCompetencesChartShowOnlyCompulsory.Click += new System.EventHandler(this.btnCompetencesChartShowOnlyCompulsory_Click);
            // 
            // cmbCompetenceChartSelectJob
            // 
            this.cmbCompetenceChartSelectJob.Name = "cmbCompetenceChartSelectJob";
            this.cmbCompetenceChartSelectJob.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbCompetenceChartSelectJob.Size = new System.Drawing.Size(200, 22);
            this.cmbCompetenceChartSelectJob.SelectedIndexChanged += new System.EventHandler(this.cmbCompetenceChartSelectJob_SelectedIndexChanged);
            // 
            // lblCompetenceChartSelectJob
            // 
            this.lblCompetenceChartSelectJob.Name = "lblCompetenceChartSelectJob";
            this.lblCompetenceChartSelectJob.Size = new System.Drawing.Size(150, 19);
            this.lblCompetenceChartSelectJob.Text = "lblCompetenceChartSelectJob";
            // 
            // ultraTabPageControl22
            // 
            this.ultraTabPageControl22.Controls.Add(this.neoUltraGridDevelopmentPlan);
            this.ultraTabPageControl22.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl22.Name = "ultraTabPageControl22";
            this.ultraTabPageControl22.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridDevelopmentPlan
            // 
            this.neoUltraGridDevelopmentPlan.AllowUpdate = true;
            this.neoUltraGridDevelopmentPlan.AutoResizeColumns = true;
            this.neoUltraGridDevelopmentPlan.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridDevelopmentPlan.ButtonAddVisible = true;
            this.neoUltraGridDevelopmentPlan.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridDevelopmentPlan.ButtonDeleteVisible = true;
            this.neoUltraGridDevelopmentPlan.ButtonExcelExportVisible = true;
            this.neoUltraGridDevelopmentPlan.ButtonRefreshVisible = false;
            this.neoUltraGridDevelopmentPlan.ButtonRightText = "A cliente";
            this.neoUltraGridDevelopmentPlan.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridDevelopmentPlan.ButtonRightVisible = false;
            this.neoUltraGridDevelopmentPlan.ButtonSendVisible = false;
            this.neoUltraGridDevelopmentPlan.ButtonUndoVisible = false;
            this.neoUltraGridDevelopmentPlan.ButtonViewText = "Editar";
            this.neoUltraGridDevelopmentPlan.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridDevelopmentPlan.ButtonViewVisible = false;
            this.neoUltraGridDevelopmentPlan.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridDevelopmentPlan.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridDevelopmentPlan.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridDevelopmentPlan.ColumnWidths = null;
            this.neoUltraGridDevelopmentPlan.DataSource = null;
            this.neoUltraGridDevelopmentPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridDevelopmentPlan.FooterVisible = true;
            this.neoUltraGridDevelopmentPlan.GroupByBoxHidden = false;
            this.neoUltraGridDevelopmentPlan.HeaderLabel = "";
            this.neoUltraGridDevelopmentPlan.HeaderLabelVisible = true;
            this.neoUltraGridDevelopmentPlan.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridDevelopmentPlan.Name = "neoUltraGridDevelopmentPlan";
            this.neoUltraGridDevelopmentPlan.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridDevelopmentPlan.TabIndex = 0;
            this.neoUltraGridDevelopmentPlan.ToolbarHeight = 22;
            this.neoUltraGridDevelopmentPlan.ToolBarVisible = true;
            this.neoUltraGridDevelopmentPlan.UsePercentualWidths = true;
            this.neoUltraGridDevelopmentPlan.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridDevelopmentPlan_clickCell);
            this.neoUltraGridDevelopmentPlan.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridDevelopmentPlan_initializeRowEvent);
            this.neoUltraGridDevelopmentPlan.exportToExcelEvent += new System.EventHandler(this.neoUltraGridDevelopmentPlan_exportToExcelEvent);
            this.neoUltraGridDevelopmentPlan.addEvent += new System.EventHandler(this.neoUltraGridDevelopmentPlan_addEvent);
            this.neoUltraGridDevelopmentPlan.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridDevelopmentPlan_afterCellUpdateEvent);
            this.neoUltraGridDevelopmentPlan.clickCellButtonEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridDevelopmentPlan_clickCellButtonEvent);
            this.neoUltraGridDevelopmentPlan.deleteEvent += new System.EventHandler(this.neoUltraGridDevelopmentPlan_deleteEvent);
            // 
            // ultraTabPageControl13
            // 
            this.ultraTabPageControl13.Controls.Add(this.neoUltraGridFilesPersonal);
            this.ultraTabPageControl13.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl13.Name = "ultraTabPageControl13";
            this.ultraTabPageControl13.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridFilesPersonal
            // 
            this.neoUltraGridFilesPersonal.AllowUpdate = true;
            this.neoUltraGridFilesPersonal.AutoResizeColumns = true;
            this.neoUltraGridFilesPersonal.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFilesPersonal.ButtonAddVisible = true;
            this.neoUltraGridFilesPersonal.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFilesPersonal.ButtonDeleteVisible = true;
            this.neoUltraGridFilesPersonal.ButtonExcelExportVisible = true;
            this.neoUltraGridFilesPersonal.ButtonRefreshVisible = false;
            this.neoUltraGridFilesPersonal.ButtonRightText = "A cliente";
            this.neoUltraGridFilesPersonal.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFilesPersonal.ButtonRightVisible = false;
            this.neoUltraGridFilesPersonal.ButtonSendVisible = false;
            this.neoUltraGridFilesPersonal.ButtonUndoVisible = false;
            this.neoUltraGridFilesPersonal.ButtonViewText = "Editar";
            this.neoUltraGridFilesPersonal.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridFilesPersonal.ButtonViewVisible = true;
            this.neoUltraGridFilesPersonal.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFilesPersonal.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFilesPersonal.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFilesPersonal.ColumnWidths = null;
            this.neoUltraGridFilesPersonal.DataSource = null;
            this.neoUltraGridFilesPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFilesPersonal.FooterVisible = true;
            this.neoUltraGridFilesPersonal.GroupByBoxHidden = false;
            this.neoUltraGridFilesPersonal.HeaderLabel = "";
            this.neoUltraGridFilesPersonal.HeaderLabelVisible = true;
            this.neoUltraGridFilesPersonal.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridFilesPersonal.Name = "neoUltraGridFilesPersonal";
            this.neoUltraGridFilesPersonal.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridFilesPersonal.TabIndex = 0;
            this.neoUltraGridFilesPersonal.ToolbarHeight = 22;
            this.neoUltraGridFilesPersonal.ToolBarVisible = true;
            this.neoUltraGridFilesPersonal.UsePercentualWidths = true;
            this.neoUltraGridFilesPersonal.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.FilesPersonal_beforeCellUpdateEvent);
            this.neoUltraGridFilesPersonal.viewEvent += new System.EventHandler(this.btnViewFilesPersonal_Click);
            this.neoUltraGridFilesPersonal.exportToExcelEvent += new System.EventHandler(this.btnExportFilesPersonal_Click);
            this.neoUltraGridFilesPersonal.addEvent += new System.EventHandler(this.btnAddFilePersonal_Click);
            this.neoUltraGridFilesPersonal.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFilesPersonal_rowDoubleClickEvent);
            this.neoUltraGridFilesPersonal.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.FilesPersonal_afterCellUpdateEvent);
            this.neoUltraGridFilesPersonal.deleteEvent += new System.EventHandler(this.btnDeleteFilesPersonal_Click);
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.neoUltraGridFilesProfessional);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridFilesProfessional
            // 
            this.neoUltraGridFilesProfessional.AllowUpdate = true;
            this.neoUltraGridFilesProfessional.AutoResizeColumns = true;
            this.neoUltraGridFilesProfessional.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFilesProfessional.ButtonAddVisible = true;
            this.neoUltraGridFilesProfessional.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFilesProfessional.ButtonDeleteVisible = true;
            this.neoUltraGridFilesProfessional.ButtonExcelExportVisible = true;
            this.neoUltraGridFilesProfessional.ButtonRefreshVisible = false;
            this.neoUltraGridFilesProfessional.ButtonRightText = "A cliente";
            this.neoUltraGridFilesProfessional.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFilesProfessional.ButtonRightVisible = false;
            this.neoUltraGridFilesProfessional.ButtonSendVisible = false;
            this.neoUltraGridFilesProfessional.ButtonUndoVisible = false;
            this.neoUltraGridFilesProfessional.ButtonViewText = "Editar";
            this.neoUltraGridFilesProfessional.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridFilesProfessional.ButtonViewVisible = true;
            this.neoUltraGridFilesProfessional.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFilesProfessional.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFilesProfessional.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFilesProfessional.ColumnWidths = null;
            this.neoUltraGridFilesProfessional.DataSource = null;
            this.neoUltraGridFilesProfessional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFilesProfessional.FooterVisible = true;
            this.neoUltraGridFilesProfessional.GroupByBoxHidden = false;
            this.neoUltraGridFilesProfessional.HeaderLabel = "lblHeader";
            this.neoUltraGridFilesProfessional.HeaderLabelVisible = true;
            this.neoUltraGridFilesProfessional.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridFilesProfessional.Name = "neoUltraGridFilesProfessional";
            this.neoUltraGridFilesProfessional.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridFilesProfessional.TabIndex = 0;
            this.neoUltraGridFilesProfessional.ToolbarHeight = 22;
            this.neoUltraGridFilesProfessional.ToolBarVisible = true;
            this.neoUltraGridFilesProfessional.UsePercentualWidths = true;
            this.neoUltraGridFilesProfessional.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.FilesProfessional_beforeCellUpdateEvent);
            this.neoUltraGridFilesProfessional.viewEvent += new System.EventHandler(this.btnViewFilesProfessional_Click);
            this.neoUltraGridFilesProfessional.exportToExcelEvent += new System.EventHandler(this.btnExportFilesProfessional_Click);
            this.neoUltraGridFilesProfessional.dataErrorEvent += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.General_dataErrorEvent);
            this.neoUltraGridFilesProfessional.addEvent += new System.EventHandler(this.btnAddFileProfessional_Click);
            this.neoUltraGridFilesProfessional.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFilesProfessional_rowDoubleClickEvent);
            this.neoUltraGridFilesProfessional.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.FilesProfessional_afterCellUpdateEvent);
            this.neoUltraGridFilesProfessional.deleteEvent += new System.EventHandler(this.btnDeleteFilesProfessional_Click);
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.Controls.Add(this.neoUltraGridFilesCV);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridFilesCV
            // 
            this.neoUltraGridFilesCV.AllowUpdate = true;
            this.neoUltraGridFilesCV.AutoResizeColumns = true;
            this.neoUltraGridFilesCV.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFilesCV.ButtonAddVisible = true;
            this.neoUltraGridFilesCV.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFilesCV.ButtonDeleteVisible = true;
            this.neoUltraGridFilesCV.ButtonExcelExportVisible = true;
            this.neoUltraGridFilesCV.ButtonRefreshVisible = false;
            this.neoUltraGridFilesCV.ButtonRightText = "A cliente";
            this.neoUltraGridFilesCV.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFilesCV.ButtonRightVisible = false;
            this.neoUltraGridFilesCV.ButtonSendVisible = false;
            this.neoUltraGridFilesCV.ButtonUndoVisible = false;
            this.neoUltraGridFilesCV.ButtonViewText = "Editar";
            this.neoUltraGridFilesCV.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridFilesCV.ButtonViewVisible = true;
            this.neoUltraGridFilesCV.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFilesCV.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFilesCV.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFilesCV.ColumnWidths = null;
            this.neoUltraGridFilesCV.DataSource = null;
            this.neoUltraGridFilesCV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFilesCV.FooterVisible = true;
            this.neoUltraGridFilesCV.GroupByBoxHidden = false;
            this.neoUltraGridFilesCV.HeaderLabel = "";
            this.neoUltraGridFilesCV.HeaderLabelVisible = true;
            this.neoUltraGridFilesCV.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridFilesCV.Name = "neoUltraGridFilesCV";
            this.neoUltraGridFilesCV.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridFilesCV.TabIndex = 0;
            this.neoUltraGridFilesCV.ToolbarHeight = 22;
            this.neoUltraGridFilesCV.ToolBarVisible = true;
            this.neoUltraGridFilesCV.UsePercentualWidths = true;
            this.neoUltraGridFilesCV.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.FilesCV_beforeCellUpdateEvent);
            this.neoUltraGridFilesCV.viewEvent += new System.EventHandler(this.btnViewFilesCV_Click);
            this.neoUltraGridFilesCV.exportToExcelEvent += new System.EventHandler(this.btnExportFilesCV_Click);
            this.neoUltraGridFilesCV.addEvent += new System.EventHandler(this.btnAddFileCV_Click);
            this.neoUltraGridFilesCV.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFilesCV_rowDoubleClickEvent);
            this.neoUltraGridFilesCV.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.FilesCV_afterCellUpdateEvent);
            this.neoUltraGridFilesCV.deleteEvent += new System.EventHandler(this.btnDeleteFilesCV_Click);
            // 
            // ultraTabPageControl15
            // 
            this.ultraTabPageControl15.Controls.Add(this.neoUltraGridFilesCompetences);
            this.ultraTabPageControl15.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl15.Name = "ultraTabPageControl15";
            this.ultraTabPageControl15.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridFilesCompetences
            // 
            this.neoUltraGridFilesCompetences.AllowUpdate = true;
            this.neoUltraGridFilesCompetences.AutoResizeColumns = true;
            this.neoUltraGridFilesCompetences.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFilesCompetences.ButtonAddVisible = true;
            this.neoUltraGridFilesCompetences.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFilesCompetences.ButtonDeleteVisible = true;
            this.neoUltraGridFilesCompetences.ButtonExcelExportVisible = true;
            this.neoUltraGridFilesCompetences.ButtonRefreshVisible = false;
            this.neoUltraGridFilesCompetences.ButtonRightText = "A cliente";
            this.neoUltraGridFilesCompetences.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFilesCompetences.ButtonRightVisible = false;
            this.neoUltraGridFilesCompetences.ButtonSendVisible = false;
            this.neoUltraGridFilesCompetences.ButtonUndoVisible = false;
            this.neoUltraGridFilesCompetences.ButtonViewText = "Editar";
            this.neoUltraGridFilesCompetences.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridFilesCompetences.ButtonViewVisible = true;
            this.neoUltraGridFilesCompetences.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFilesCompetences.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFilesCompetences.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFilesCompetences.ColumnWidths = null;
            this.neoUltraGridFilesCompetences.DataSource = null;
            this.neoUltraGridFilesCompetences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFilesCompetences.FooterVisible = true;
            this.neoUltraGridFilesCompetences.GroupByBoxHidden = false;
            this.neoUltraGridFilesCompetences.HeaderLabel = "";
            this.neoUltraGridFilesCompetences.HeaderLabelVisible = true;
            this.neoUltraGridFilesCompetences.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridFilesCompetences.Name = "neoUltraGridFilesCompetences";
            this.neoUltraGridFilesCompetences.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridFilesCompetences.TabIndex = 0;
            this.neoUltraGridFilesCompetences.ToolbarHeight = 22;
            this.neoUltraGridFilesCompetences.ToolBarVisible = true;
            this.neoUltraGridFilesCompetences.UsePercentualWidths = true;
            this.neoUltraGridFilesCompetences.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.FilesCompetences_beforeCellUpdateEvent);
            this.neoUltraGridFilesCompetences.viewEvent += new System.EventHandler(this.btnViewFilesCompetences_Click);
            this.neoUltraGridFilesCompetences.exportToExcelEvent += new System.EventHandler(this.btnExportFilesCompetences_Click);
            this.neoUltraGridFilesCompetences.addEvent += new System.EventHandler(this.btnAddFileCompetences_Click);
            this.neoUltraGridFilesCompetences.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFilesCompetences_rowDoubleClickEvent);
            this.neoUltraGridFilesCompetences.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.FilesCompetences_afterCellUpdateEvent);
            this.neoUltraGridFilesCompetences.deleteEvent += new System.EventHandler(this.btnDeleteFilesCompetences_Click);
            // 
            // ultraTabPageControl16
            // 
            this.ultraTabPageControl16.Controls.Add(this.neoUltraGridFilesSalary);
            this.ultraTabPageControl16.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl16.Name = "ultraTabPageControl16";
            this.ultraTabPageControl16.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridFilesSalary
            // 
            this.neoUltraGridFilesSalary.AllowUpdate = true;
            this.neoUltraGridFilesSalary.AutoResizeColumns = true;
            this.neoUltraGridFilesSalary.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFilesSalary.ButtonAddVisible = true;
            this.neoUltraGridFilesSalary.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFilesSalary.ButtonDeleteVisible = true;
            this.neoUltraGridFilesSalary.ButtonExcelExportVisible = true;
            this.neoUltraGridFilesSalary.ButtonRefreshVisible = false;
            this.neoUltraGridFilesSalary.ButtonRightText = "A cliente";
            this.neoUltraGridFilesSalary.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFilesSalary.ButtonRightVisible = false;
            this.neoUltraGridFilesSalary.ButtonSendVisible = false;
            this.neoUltraGridFilesSalary.ButtonUndoVisible = false;
            this.neoUltraGridFilesSalary.ButtonViewText = "Editar";
            this.neoUltraGridFilesSalary.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridFilesSalary.ButtonViewVisible = true;
            this.neoUltraGridFilesSalary.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFilesSalary.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFilesSalary.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFilesSalary.ColumnWidths = null;
            this.neoUltraGridFilesSalary.DataSource = null;
            this.neoUltraGridFilesSalary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFilesSalary.FooterVisible = true;
            this.neoUltraGridFilesSalary.GroupByBoxHidden = false;
            this.neoUltraGridFilesSalary.HeaderLabel = "";
            this.neoUltraGridFilesSalary.HeaderLabelVisible = true;
            this.neoUltraGridFilesSalary.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridFilesSalary.Name = "neoUltraGridFilesSalary";
            this.neoUltraGridFilesSalary.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridFilesSalary.TabIndex = 0;
            this.neoUltraGridFilesSalary.ToolbarHeight = 22;
            this.neoUltraGridFilesSalary.ToolBarVisible = true;
            this.neoUltraGridFilesSalary.UsePercentualWidths = true;
            this.neoUltraGridFilesSalary.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.FilesSalary_beforeCellUpdateEvent);
            this.neoUltraGridFilesSalary.viewEvent += new System.EventHandler(this.btnViewFilesSalary_Click);
            this.neoUltraGridFilesSalary.exportToExcelEvent += new System.EventHandler(this.btnExportFilesSalary_Click);
            this.neoUltraGridFilesSalary.addEvent += new System.EventHandler(this.btnAddFileSalary_Click);
            this.neoUltraGridFilesSalary.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFilesSalary_rowDoubleClickEvent);
            this.neoUltraGridFilesSalary.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.FilesSalary_afterCellUpdateEvent);
            this.neoUltraGridFilesSalary.deleteEvent += new System.EventHandler(this.btnDeleteFilesSalary_Click);
            // 
            // ultraTabPageControl20
            // 
            this.ultraTabPageControl20.Controls.Add(this.neoUltraGridCosts);
            this.ultraTabPageControl20.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl20.Name = "ultraTabPageControl20";
            this.ultraTabPageControl20.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridCosts
            // 
            this.neoUltraGridCosts.AllowUpdate = true;
            this.neoUltraGridCosts.AutoResizeColumns = true;
            this.neoUltraGridCosts.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridCosts.ButtonAddVisible = true;
            this.neoUltraGridCosts.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridCosts.ButtonDeleteVisible = true;
            this.neoUltraGridCosts.ButtonExcelExportVisible = true;
            this.neoUltraGridCosts.ButtonRefreshVisible = false;
            this.neoUltraGridCosts.ButtonRightText = "A cliente";
            this.neoUltraGridCosts.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridCosts.ButtonRightVisible = false;
            this.neoUltraGridCosts.ButtonSendVisible = false;
            this.neoUltraGridCosts.ButtonUndoVisible = false;
            this.neoUltraGridCosts.ButtonViewText = "Editar";
            this.neoUltraGridCosts.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridCosts.ButtonViewVisible = false;
            this.neoUltraGridCosts.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridCosts.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridCosts.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridCosts.ColumnWidths = null;
            this.neoUltraGridCosts.DataSource = null;
            this.neoUltraGridCosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridCosts.FooterVisible = true;
            this.neoUltraGridCosts.GroupByBoxHidden = false;
            this.neoUltraGridCosts.HeaderLabel = "lblHeader";
            this.neoUltraGridCosts.HeaderLabelVisible = false;
            this.neoUltraGridCosts.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridCosts.Name = "neoUltraGridCosts";
            this.neoUltraGridCosts.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridCosts.TabIndex = 0;
            this.neoUltraGridCosts.ToolbarHeight = 22;
            this.neoUltraGridCosts.ToolBarVisible = true;
            this.neoUltraGridCosts.UsePercentualWidths = true;
            this.neoUltraGridCosts.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.Costs_beforeCellUpdateEvent);
            this.neoUltraGridCosts.exportToExcelEvent += new System.EventHandler(this.btnExportCosts_Click);
            this.neoUltraGridCosts.addEvent += new System.EventHandler(this.btnAddCosts_Click);
            this.neoUltraGridCosts.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Costs_afterCellUpdateEvent);
            this.neoUltraGridCosts.deleteEvent += new System.EventHandler(this.btnDeleteCosts_Click);
            // 
            // ultraTabPageControl21
            // 
            this.ultraTabPageControl21.Controls.Add(this.neoUltraGridFilesCosts);
            this.ultraTabPageControl21.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl21.Name = "ultraTabPageControl21";
            this.ultraTabPageControl21.Size = new System.Drawing.Size(718, 225);
            // 
            // neoUltraGridFilesCosts
            // 
            this.neoUltraGridFilesCosts.AllowUpdate = true;
            this.neoUltraGridFilesCosts.AutoResizeColumns = true;
            this.neoUltraGridFilesCosts.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFilesCosts.ButtonAddVisible = true;
            this.neoUltraGridFilesCosts.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFilesCosts.ButtonDeleteVisible = true;
            this.neoUltraGridFilesCosts.ButtonExcelExportVisible = true;
            this.neoUltraGridFilesCosts.ButtonRefreshVisible = false;
            this.neoUltraGridFilesCosts.ButtonRightText = "A cliente";
            this.neoUltraGridFilesCosts.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFilesCosts.ButtonRightVisible = false;
            this.neoUltraGridFilesCosts.ButtonSendVisible = false;
            this.neoUltraGridFilesCosts.ButtonUndoVisible = false;
            this.neoUltraGridFilesCosts.ButtonViewText = "Editar";
            this.neoUltraGridFilesCosts.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridFilesCosts.ButtonViewVisible = true;
            this.neoUltraGridFilesCosts.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFilesCosts.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFilesCosts.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFilesCosts.ColumnWidths = null;
            this.neoUltraGridFilesCosts.DataSource = null;
            this.neoUltraGridFilesCosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFilesCosts.FooterVisible = true;
            this.neoUltraGridFilesCosts.GroupByBoxHidden = false;
            this.neoUltraGridFilesCosts.HeaderLabel = "lblHeader";
            this.neoUltraGridFilesCosts.HeaderLabelVisible = false;
            this.neoUltraGridFilesCosts.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridFilesCosts.Name = "neoUltraGridFilesCosts";
            this.neoUltraGridFilesCosts.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridFilesCosts.TabIndex = 0;
            this.neoUltraGridFilesCosts.ToolbarHeight = 22;
            this.neoUltraGridFilesCosts.ToolBarVisible = true;
            this.neoUltraGridFilesCosts.UsePercentualWidths = true;
            this.neoUltraGridFilesCosts.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.FilesCosts_beforeCellUpdateEvent);
            this.neoUltraGridFilesCosts.viewEvent += new System.EventHandler(this.btnViewFilesCosts_Click);
            this.neoUltraGridFilesCosts.exportToExcelEvent += new System.EventHandler(this.btnExportFilesCosts_Click);
            this.neoUltraGridFilesCosts.addEvent += new System.EventHandler(this.btnAddFileCosts_Click);
            this.neoUltraGridFilesCosts.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFilesCosts_rowDoubleClickEvent);
            this.neoUltraGridFilesCosts.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.FilesCosts_afterCellUpdateEvent);
            this.neoUltraGridFilesCosts.deleteEvent += new System.EventHandler(this.btnDeleteFilesCosts_Click);
            // 
            // EmployeeForm_Fill_Panel
            // 
            this.EmployeeForm_Fill_Panel.Controls.Add(this.ultraGridBagLayoutPanelMAIN);
            this.EmployeeForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.EmployeeForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmployeeForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.EmployeeForm_Fill_Panel.Name = "EmployeeForm_Fill_Panel";
            this.EmployeeForm_Fill_Panel.Size = new System.Drawing.Size(742, 478);
            this.EmployeeForm_Fill_Panel.TabIndex = 0;

            // 
            // ultraGridBagLayoutPanelMAIN
            this.ultraGridBagLayoutPanelMAIN.AutoSize = true;
            this.ultraGridBagLayoutPanelMAIN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ultraGridBagLayoutPanelMAIN.BackColor = System.Drawing.Color.White;
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.panel1);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraGroupBoxFooter);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraTabControl1);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.pictureBox1);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraGroupBoxHeader);
            this.ultraGridBagLayoutPanelMAIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelMAIN.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelMAIN.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelMAIN.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelMAIN.Name = "ultraGridBagLayoutPanelMAIN";
            this.ultraGridBagLayoutPanelMAIN.Size = new System.Drawing.Size(742, 478);
            this.ultraGridBagLayoutPanelMAIN.TabIndex = 0;

            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Left);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Right);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Top);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Bottom);
            gridBagConstraint1.Anchor = Infragistics.Win.Layout.AnchorType.Center;
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.Insets.Left = 10;
            gridBagConstraint1.Insets.Right = 10;
            gridBagConstraint1.Insets.Top = 5;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 1;
            gridBagConstraint1.SpanX = 2;
            this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.panel1, gridBagConstraint1);
            this.panel1.Location = new System.Drawing.Point(10, 125);
            this.panel1.Name = "panel1";
            this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.panel1, new System.Drawing.Size(722, 30));
            this.panel1.Size = new System.Drawing.Size(722, 30);
            this.panel1.TabIndex = 15;

            // 
            // _panel1_Toolbars_Dock_Area_Left
            // 
            this._panel1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panel1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 31);
            this._panel1_Toolbars_Dock_Area_Left.Name = "_panel1_Toolbars_Dock_Area_Left";
            this._panel1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
            this._panel1_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManagerNavigation;
            // 
            // ultraToolbarsManagerNavigation
            // 
            this.ultraToolbarsManagerNavigation.DesignerFlags = 1;
            this.ultraToolbarsManagerNavigation.DockWithinContainer = this.panel1;
            this.ultraToolbarsManagerNavigation.ImageSizeLarge = new System.Drawing.Size(16, 16);
            this.ultraToolbarsManagerNavigation.LockToolbars = true;
            optionSetMenus.AllowAllUp = false;
            this.ultraToolbarsManagerNavigation.OptionSets.Add(optionSetMenus);
            this.ultraToolbarsManagerNavigation.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManagerNavigation.ShowFullMenusDelay = 500;
            this.ultraToolbarsManagerNavigation.ShowQuickCustomizeButton = false;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingSize = new System.Drawing.Size(221, 58);
            ultraToolbar1.IsMainMenuBar = true;
            btnPersonalInfo.Checked = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnPersonalInfo,
            btnProfessional,
            btnCV,
            btnCompetences,
            btnSalary,
            btnCosts});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManagerNavigation.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManagerNavigation.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.WhiteSmoke;
            appearance1.FontData.Name = "Tahoma";
            appearance1.FontData.SizeInPoints = 8F;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.Appearance = appearance1;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.SizingBorder;
            appearance2.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance2.BorderColor = System.Drawing.Color.Gray;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.PressedAppearance = appearance2;
            this.ultraToolbarsManagerNavigation.ToolbarSettings.ToolSpacing = 10;
            stateButtonTool1.Checked = true;
            stateButtonTool1.OptionSetKey = "OptionSet1";
            appearance3.Image = global::Neo.Properties.Resources._16_USER_SUIT;
            stateButtonTool1.SharedProps.AppearancesLarge.Appearance = appearance3;
            stateButtonTool1.SharedProps.Caption = "btnPersonalInfo";
            stateButtonTool1.SharedProps.CustomizerCaption = "StateButtonTool1";
            stateButtonTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool2.OptionSetKey = "OptionSet1";
            appearance5.Image = global::Neo.Properties.Resources._16_CV;
            stateButtonTool2.SharedProps.AppearancesLarge.Appearance = appearance5;
            stateButtonTool2.SharedProps.Caption = "btnCV";
            stateButtonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool3.OptionSetKey = "OptionSet1";
            appearance7.Image = global::Neo.Properties.Resources._16_SUITCASE;
            stateButtonTool3.SharedProps.AppearancesLarge.Appearance = appearance7;
            stateButtonTool3.SharedProps.Caption = "btnProfessionalInfo";
            stateButtonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool4.OptionSetKey = "OptionSet1";
            appearance8.Image = global::Neo.Properties.Resources._16_CARDS;
            stateButtonTool4.SharedProps.AppearancesLarge.Appearance = appearance8;
            stateButtonTool4.SharedProps.Caption = "btnCompetences";
            stateButtonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool5.OptionSetKey = "OptionSet1";
            appearance9.Image = global::Neo.Properties.Resources._16_MONEY;
            stateButtonTool5.SharedProps.AppearancesLarge.Appearance = appearance9;
            stateButtonTool5.SharedProps.Caption = "btnSalary";
            stateButtonTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool6.OptionSetKey = "OptionSet1";
            appearance10.Image = global::Neo.Properties.Resources._16_COINS;
            stateButtonTool6.SharedProps.AppearancesSmall.Appearance = appearance10;
            stateButtonTool6.SharedProps.Caption = "btnCosts";
            stateButtonTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManagerNavigation.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6});
            this.ultraToolbarsManagerNavigation.UseLargeImagesOnToolbar = true;
            this.ultraToolbarsManagerNavigation.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManagerNavigation_ToolClick);
            // 
            // _panel1_Toolbars_Dock_Area_Right
            // 
            this._panel1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panel1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(722, 31);
            this._panel1_Toolbars_Dock_Area_Right.Name = "_panel1_Toolbars_Dock_Area_Right";
            this._panel1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
            this._panel1_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManagerNavigation;
            // 
            // _panel1_Toolbars_Dock_Area_Top
            // 
            this._panel1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panel1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panel1_Toolbars_Dock_Area_Top.Name = "_panel1_Toolbars_Dock_Area_Top";
            this._panel1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(722, 31);
            this._panel1_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManagerNavigation;
            // 
            // _panel1_Toolbars_Dock_Area_Bottom
            // 
            this._panel1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panel1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 30);
        }
    }
}
