/*
 * Lets a user pick a job, lists the employees the data layer returns as suitable for it, and
 * charts the job's competence levels against those of the employees selected in the grid. Choosing
 * a job or toggling a filter check box rebuilds the grid through BindEmployees, and the row it
 * selects raises AfterSelectChange, which regenerates the chart. CreateCompetencesChartDataTable
 * builds one job series plus one series per selected employee, and it stores the job's competences
 * in _jobCompetences. FillSceneGraph later reads that shared table to shade bands behind
 * competences of the same area. FormatChart adds the job line's appearance first and then one
 * appearance per selected employee, so the order of series and the order of appearances have to
 * stay aligned. Double-clicking an employee opens or activates that employee's MDI form, and the
 * toolbar exports the chart as an image.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.application;
using Neo.forms.orh.employee;
using NeoUtils;
using Neo.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Neo.forms.orh.job
{
    public class EmpsForJobsComparerForm : Form
    {
        #region Resources

        /// <summary>
        /// Holds the manager that InitializeLabels creates over the "labels" assembly; the string
        /// fields below are filled from it by key.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private string EmpsForJobsComparerForm_title;
        private string EmpsForJobsComparerForm_lbl_lblcmbJob;
        private string EmpsForJobsComparerForm_cbShowOnlyCompulsory;
        private string EmpsForJobsComparerForm_cbShowOnlyCompulsory_Tooltip;
        private string EmpsForJobsComparerForm_cbShowEmpsWithoutJob;
        private string EmpsForJobsComparerForm_cbShowEmpsWithoutJob_Toolitp;
        private string EmpsForJobsComparerForm_lblmaxResults;
        private string EmpsForJobsComparerForm_lblSuitableEmployees;
        private string EmpsForJobsComparerForm_msgExportToImageFAIL;
        private string EmpsForJobsComparerForm_msgExportToImageOK;
        private string EmpsForJobsComparerForm_btn_btnExport;
        private string EmpsForJobsComparerForm_btn_btnExport_Tooltip;
        private string EmpsForJobsComparerForm_msg_confirmOpenExcelFile;

        /// <summary>
        /// Loads the "labels" assembly and reads each UI string by its key.
        /// ResourceManager.GetString returns null for a key that is absent, and a null here leaves
        /// the matching control text or tooltip empty.
        /// </summary>
        private void InitializeLabels()
        {
            System.Reflection.Assembly a;
            a = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", a);
            if (rm != null)
            {
                EmpsForJobsComparerForm_title = rm.GetString("EmpsForJobsComparerForm_title");
                EmpsForJobsComparerForm_lbl_lblcmbJob = rm.GetString("EmpsForJobsComparerForm_lbl_lblcmbJob");
                EmpsForJobsComparerForm_cbShowOnlyCompulsory = rm.GetString("EmpsForJobsComparerForm_cbShowOnlyCompulsory");
                EmpsForJobsComparerForm_cbShowOnlyCompulsory_Tooltip = rm.GetString("EmpsForJobsComparerForm_cbShowOnlyCompulsory_Tooltip");
                EmpsForJobsComparerForm_cbShowEmpsWithoutJob = rm.GetString("EmpsForJobsComparerForm_cbShowEmpsWithoutJob");
                EmpsForJobsComparerForm_cbShowEmpsWithoutJob_Toolitp = rm.GetString("EmpsForJobsComparerForm_cbShowEmpsWithoutJob_Toolitp");
                EmpsForJobsComparerForm_lblmaxResults = rm.GetString("EmpsForJobsComparerForm_lblmaxResults");
                EmpsForJobsComparerForm_lblSuitableEmployees = rm.GetString("EmpsForJobsComparerForm_lblSuitableEmployees");
                EmpsForJobsComparerForm_msgExportToImageFAIL = rm.GetString("EmpsForJobsComparerForm_msgExportToImageFAIL");
                EmpsForJobsComparerForm_msgExportToImageOK = rm.GetString("EmpsForJobsComparerForm_msgExportToImageOK");
                EmpsForJobsComparerForm_btn_btnExport = rm.GetString("EmpsForJobsComparerForm_btn_btnExport");
                EmpsForJobsComparerForm_btn_btnExport_Tooltip = rm.GetString("EmpsForJobsComparerForm_btn_btnExport_Tooltip");
                EmpsForJobsComparerForm_msg_confirmOpenExcelFile = rm.GetString("EmpsForJobsComparerForm_msg_confirmOpenExcelFile");
            }
        }

        /// <summary>
        /// Must run after InitializeComponent, because it writes into controls and toolbar tools
        /// that only exist once that method has run.
        /// </summary>
        private void LoadI18N()
        {
            InitializeLabels();
            this.Text = EmpsForJobsComparerForm_title;
            this.checkBoxOnlyEmpsWithoutJob.Text = EmpsForJobsComparerForm_cbShowEmpsWithoutJob;
            this.checkBoxShowOnlyCompulsory.Text = EmpsForJobsComparerForm_cbShowOnlyCompulsory;
            this.lblMaxResults.Text = EmpsForJobsComparerForm_lblmaxResults;
            this.cmbJob.Label = EmpsForJobsComparerForm_lbl_lblcmbJob;
            this.toolTip1.SetToolTip(this.checkBoxOnlyEmpsWithoutJob, EmpsForJobsComparerForm_cbShowEmpsWithoutJob_Toolitp);
            this.toolTip1.SetToolTip(this.checkBoxShowOnlyCompulsory, EmpsForJobsComparerForm_cbShowOnlyCompulsory_Tooltip);
            this.lblSuitableEmployees.Text = EmpsForJobsComparerForm_lblSuitableEmployees;
            // The "btnExport" key has to match the ButtonTool key registered in
            // InitializeComponent and the case handled in ultraToolbarsManager1_ToolClick.
            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.Caption = EmpsForJobsComparerForm_btn_btnExport;
            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.ToolTipText = EmpsForJobsComparerForm_btn_btnExport_Tooltip;
        }

        #endregion

        /// <summary>
        /// Sets the X-axis label extent, in characters. It starts at 20 and only grows, as
        /// CreateCompetencesChartDataTable raises it to the longest competence name seen so far;
        /// FormatChart multiplies it by 5 and GenerateCompetencesChart then multiplies it by 4.
        /// </summary>
        private int _nameMaxLenght = 20;
        /// <summary>
        /// Holds the competences of the selected job, with columns CompID, ComName,
        /// JobComBasicLevel, AreaID and AreaName. CreateCompetencesChartDataTable replaces it, and
        /// FillSceneGraph and getLastCommonAreaIndex read its row order to find area bands.
        /// </summary>
        private DataTable _jobCompetences;

        #region constructor

        /// <summary>
        /// Builds the controls, applies localized text and default settings, fills the job list,
        /// and binds the grid. Progress-bar values are reported between these steps.
        /// </summary>
        public EmpsForJobsComparerForm()
        {
            this.InitializeComponent();
            Program.SetProgressBarValue(0.1);
            this.LoadI18N();
            this.BackColor = Color.FromArgb(240, 246, 254);

            this.Icon = Properties.Resources._16_COMPARER2_ICO;
            // Sets the row limit passed to GetEmployeesSuitableForJob; InitializeComponent keeps
            // this editor and its label hidden, so the value stays at 10.
            this.numEditorMaxResults.Value = 10;
            this.ultraToolbarsManager1.MdiMergeable = false;
            Program.SetProgressBarValue(0.30);
  
            Program.SetProgressBarValue(0.35);

            // Jobs must be loaded before BindEmployees, because CreateGridDataTable returns an
            // empty table when cmbJob has no items.
            this.BindCmbJobs();

            Program.SetProgressBarValue(0.65);

            this.BindEmployees();

            Program.SetProgressBarValue(0.95);

            Program.SetProgressBarValue(1);
        }
        #endregion

        #region Eventos formulario
        private void prueba2_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region MÉTODOS

        /// <summary>
        /// Fills cmbJob with the jobs of status 'A', ordered by name. Each job is added with its
        /// name as the text and its ID as a string tag, and that tag is read back later through
        /// Convert.ToInt32.
        /// </summary>
        private void BindCmbJobs()
        {
            List<Orh_Job_Job> aux = new List<Orh_Job_Job>();
            using (NHSession session = new NHSession())
            {
                aux = new Orh_Job_JobDao().ListByStatusOrderByName('A');
            }
            foreach (Orh_Job_Job filter in aux)
            {
               this.cmbJob.AddItem(filter.Name, filter.ID.ToString());
            }
            // Preselects the first job so that SelectedItemTag holds a valid ID before
            // BindEmployees runs.
            this.cmbJob.SelectedItemIndex = 0;
            
        }

        /// <summary>
        /// A new job changes both the ranking of suitable employees and the competences charted, so
        /// the grid is rebuilt; the chart follows through grid selection.
        /// </summary>
        private void cmbJob_SelectionChanged(object sender, EventArgs e)
        {
            this.BindEmployees();
        }

        #region GRAFICO
        /// <summary>
        /// Builds the data table, binds it, and then formats the chart. FormatChart runs after the
        /// table is built so that it sees the _nameMaxLenght updated for the new competence names.
        /// </summary>
        private void GenerateCompetencesChart()
        {
            DataTable dt = CreateCompetencesChartDataTable();       
            this.competencesChart.DataSource = dt;          
            FormatChart();

            if (dt.Columns["NODATA"] != null) //si no hay datos
            {
                this.competencesChart.Legend.Visible = true;
                this.competencesChart.Axis.Y.Extent = 5;
                this.competencesChart.Refresh();
            }
            else
            {
                this.competencesChart.Legend.Visible = true;
                // Overrides the extent set by FormatChart. For example, if the longest competence
                // name has 30 characters, the extent becomes 30*4 = 120.
                this.competencesChart.Axis.X.Extent = this._nameMaxLenght*4;
            }
        }

        /// <summary>
        /// Returns a table with one column per job competence (renamed to the competence name at
        /// the end), a SERIE_NAME column, a first row for the job's levels, and one row per
        /// selected grid employee, in selection order. Levels that are missing or empty become 0.
        /// An employee with no matching competence leaves that cell unset.
        /// </summary>
        private DataTable CreateCompetencesChartDataTable()
        {
            //pillo las competencias de los job del area
            List<R_Employee_Competence> jobComps = new List<R_Employee_Competence>();  
            
            //pillo los puestos del trabajo del area
            List<R_Employee_Job> jobs = new List<R_Employee_Job>();

            DataTable dtResult = new DataTable();
            DataTable dtCompArea = new DataTable();
            int jobId = 0;
            // With no jobs loaded, jobId stays 0 and the queries below run for that ID.
            if (this.cmbJob.ItemCount() > 0)
                jobId = Convert.ToInt32(this.cmbJob.SelectedItemTag);

            //filas de los empleadoss
            List<int> emps = new List<int>();
            
            // Employee IDs are taken in the order of the selected rows. The row loop later reads
            // names by the same index, so the two lists must stay in step.
            foreach (UltraGridRow gridRow in this.ultraGrid1.Selected.Rows)
            {
                emps.Add((int)gridRow.Cells["EmpID"].Value);
            }

            using (NHSession session = new NHSession())
            {
                jobComps = new R_Employee_CompetenceDao().getCompetencesByEmployees(emps);
                // The compulsory-only check box filters both the employee ranking in
                // CreateGridDataTable and the competences charted here.
                this._jobCompetences = new R_Job_CompetenceDao().getCompetencesByJobAreaSorted(jobId, this.checkBoxShowOnlyCompulsory.Checked);
            }

            DataTable dtResultCopy = new DataTable();

            //COLUMNAS
            DataColumn col;

            //agrego las columnas para cada competencia
            List<String> compColumns = new List<String>();
            foreach(DataRow row in this._jobCompetences.Rows)
            {
                // Columns are first named COMP-<CompID> so that cells can be found by competence
                // ID while filling. The display names are collected in compColumns in the same
                // order and applied only after all rows are written.
                col = new System.Data.DataColumn("COMP-"+row["CompID"], typeof(System.Int32), null, System.Data.MappingType.Element);
                dtResultCopy.Columns.Add(col);
                compColumns.Add(row["ComName"].ToString());
            }
            
            //agrego la columna con el nombre
            col = new System.Data.DataColumn("SERIE_NAME", typeof(System.String), null, System.Data.MappingType.Element);
            dtResultCopy.Columns.Add(col);
        
            //FILAS
            //serie de datos del puesto seleccionado
            DataRow nuevo = dtResultCopy.NewRow();
            // First series: the job's basic level for each competence. For example, a
            // JobComBasicLevel of "3" gives 3, and an empty value gives 0.
            foreach (DataRow row in this._jobCompetences.Rows)
            {
                String level = row["JobComBasicLevel"].ToString();
                int compId = (int)row["CompID"];
                nuevo["COMP-" + compId ] = String.IsNullOrEmpty(level) ? 0 : Convert.ToInt32(level);
            }
            nuevo["SERIE_NAME"] =  "  " + this.cmbJob.SelectedItemText;
            dtResultCopy.Rows.Add(nuevo);
            
            //series de datos de cada empleado
            int c = 0;
            foreach (int id in emps)
            {
                DataRow empRow = dtResultCopy.NewRow();
                foreach (DataColumn column in dtResultCopy.Columns)
                {
                    // Every column except SERIE_NAME is a competence column, so splitting
                    // "COMP-12" on '-' gives the ID 12 used in the search below.
                    if (column.ColumnName != "SERIE_NAME")
                    {
                        //extraigo el id de la competencia
                        int compId = Convert.ToInt32(column.ColumnName.Split('-')[1]);
                        
                        //busco la competencia entre las de este empleado y pongo su valor
                        foreach (R_Employee_Competence empComp in jobComps)
                        {
                            // A linear search over all fetched employee competences, matching on
                            // both competence and employee; the break keeps the first match found.
                            if (empComp.Competence.ID == compId && empComp.EmpId == id)
                            {
                                empRow["COMP-" + compId ] = String.IsNullOrEmpty(empComp.Level) ? 0 : Convert.ToInt32(empComp.Level);
                                break;
                            }
                        }
                    }
                }

                // Index c follows the position in emps. Because both come from the same
                // Selected.Rows collection, row c is the employee whose ID is being written; the
                // label is "Surname,Name".
                empRow["SERIE_NAME"] = "  " + ultraGrid1.Selected.Rows[c].Cells["EmpSurName"].Value + "," + ultraGrid1.Selected.Rows[c].Cells["EmpName"].Value;
                dtResultCopy.Rows.Add(empRow);
                c++;
            }

            //si el dt solo tiene la columna del puesto
            if (dtResultCopy.Columns.Count == 1)
            {
                // With no competences, the chart has no value column, so a placeholder column
                // named " " is added and the job row gets -1. That value lies below the Y range of
                // 0 to 5 set in FormatChart. Writing into nuevo after Rows.Add still reaches the
                // row already in the table.
                col = new System.Data.DataColumn(" ", typeof(System.Int32), null, System.Data.MappingType.Element);
                dtResultCopy.Columns.Add(col);
                nuevo[" "] = -1;
            }

            //pongo los nombres correspondientes a las columnas de competencias
            int compCount = 0;
            // compColumns was filled in the same order in which the competence columns were added,
            // and those columns come before SERIE_NAME, so index compCount renames exactly the
            // competence columns.
            foreach (String compName in compColumns)
            {
                dtResultCopy.Columns[compCount].ColumnName = compName;
                if (compName.Length > _nameMaxLenght)
                    _nameMaxLenght = compName.Length;
                compCount++;
            }
            

            return dtResultCopy;
        }

        /// <summary>
        /// Fixes the Y axis to levels 0 to 5 with a tick at each level, routes Y labels and
        /// tooltips through the renderers in LabelHash, and sets one line appearance per series.
        /// </summary>
        private void FormatChart()
        {
            this.competencesChart.Axis.X.Labels.Orientation = TextOrientation.VerticalRightFacing;
            this.competencesChart.Axis.X.Margin.Near.Value = 1;
            this.competencesChart.Axis.X.Margin.Far.Value = 3;
            this.competencesChart.Axis.Y.Margin.Far.Value = 3;
            this.competencesChart.Axis.Y.Margin.Near.Value = 1;
            this.competencesChart.Axis.Y.RangeType = AxisRangeType.Custom;
            this.competencesChart.Axis.Y.RangeMin = 0;
            this.competencesChart.Axis.Y.RangeMax = 5;

            // The last assignment wins: labels use the behavior collection, in which the wrap-text
            // behavior is added below.
            this.competencesChart.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.UseCollection;
            this.competencesChart.Axis.X.Labels.Layout.BehaviorCollection.Add(new WrapTextAxisLabelLayoutBehavior());
            this.competencesChart.Axis.X.Extent = this._nameMaxLenght*5;
            this.competencesChart.Axis.Y.TickmarkStyle = AxisTickStyle.Percentage;
            this.competencesChart.Axis.Y.TickmarkInterval = 1;
            // This token is looked up as a key in LabelHash, so it must match the key given to
            // LevelLabelRenderer below.
            this.competencesChart.Axis.Y.Labels.ItemFormatString = "<MY_LEVELS_VALUE>";
            this.competencesChart.Axis.Y.Labels.HorizontalAlign = StringAlignment.Near;
            this.competencesChart.Axis.Y.Labels.Layout.Padding = 5;


            Hashtable h = new Hashtable();
            h.Add("MY_LEVELS_VALUE", new LevelLabelRenderer());
            h.Add("MY_LEVELSANDCOMPETENCES_VALUE", new LevelAndCompetenceLabelRenderer());
            this.competencesChart.LabelHash = h;
            this.competencesChart.Tooltips.FormatString = "<MY_LEVELSANDCOMPETENCES_VALUE>";
            this.competencesChart.Tooltips.Overflow = TooltipOverflow.ClientArea;

            //apariencia de la linea
            LineAppearance lineAppearance = new LineAppearance();
            lineAppearance.Thickness = 4;
            lineAppearance.IconAppearance.Icon = SymbolIcon.Triangle;
            lineAppearance.IconAppearance.IconSize = SymbolIconSize.Auto;
            // Clearing first makes the appearance list start again at each call. The first entry,
            // the thick triangle line, applies to the job series, which is row 0 of the data
            // table.
            this.competencesChart.LineChart.LineAppearances.Clear();
            this.competencesChart.LineChart.LineAppearances.Add(lineAppearance);

            //apariencia de las líneas
            foreach (UltraGridRow gridRow in this.ultraGrid1.Selected.Rows)
            {
                LineAppearance lineAppearance2 = new LineAppearance();
                lineAppearance2.Thickness = 3;
                lineAppearance2.IconAppearance.Icon = SymbolIcon.UpsideDownTriangle;
                lineAppearance2.IconAppearance.IconSize = SymbolIconSize.Large;
                this.competencesChart.LineChart.LineAppearances.Add(lineAppearance2);
            }

            //scroll bar
            this.competencesChart.Axis.X.ScrollScale.Visible = true;
            this.competencesChart.ScrollBarImage = Properties.Resources.XP_BLUE;
            this.competencesChart.Axis.X.Labels.Layout.Padding = 5;

            //leyenda
            this.competencesChart.Legend.Visible = true;
            this.competencesChart.Legend.SpanPercentage = 15;
            this.competencesChart.Legend.Margins.Left = 100;
            this.competencesChart.Legend.Margins.Right = 100;
            this.competencesChart.Legend.Margins.Bottom = 5;
            this.competencesChart.Legend.Location = LegendLocation.Top;
        }

        /// <summary>
        /// Formats Y-axis values as level names. DATA_VALUE is truncated to an int, so 3.0 gives
        /// "3-Avanzado". Any value outside 0 to 4, including the top tick 5, gives an empty label.
        /// </summary>
        public class LevelLabelRenderer : IRenderLabel
        {
            public string ToString(Hashtable context)
            {
                double aux = (double)context["DATA_VALUE"];
                int aux2 = (int)aux;
                if (aux2 == 0)
                    return "0-Ninguno";
                else if (aux2 == 1)
                    return "1-Básico";
                else if (aux2 == 2)
                    return "2-Medio";
                else if (aux2 == 3)
                    return "3-Avanzado";
                else if (aux2 == 4)
                    return "4-Experto";
                else 
                    return "";
            }
        }

        /// <summary>
        /// Formats tooltips as the competence label (ITEM_LABEL) on one line and the level name on
        /// the next, using the same 0 to 4 mapping. Other values give an empty tooltip.
        /// </summary>
        public class LevelAndCompetenceLabelRenderer : IRenderLabel
        {
            public string ToString(Hashtable context)
            {
                double aux = (double)context["DATA_VALUE"];
                int aux2 = (int)aux;
                String compName = context["ITEM_LABEL"].ToString();
                if (aux2 == 0)
                    return compName + Environment.NewLine+ "0-Ninguno";
                else if (aux2 == 1)
                    return compName + Environment.NewLine+"1-Básico";
                else if (aux2 == 2)
                    return compName + Environment.NewLine+"2-Medio";
                else if (aux2 == 3)
                    return compName + Environment.NewLine+"3-Avanzado";
                else if (aux2 == 4)
                    return compName + Environment.NewLine+"4-Experto";
                else
                    return "";
            }
        }

        

        /// <summary>
        /// Draws translucent bands, alternating light blue and transparent, behind runs of
        /// consecutive competences that share an AreaID, each labeled with its AreaName. Bands are
        /// found by row position in _jobCompetences, so rows of one area must be contiguous. With
        /// areas A,A,B,B,B, the first band covers indices 0 to 2 and the last covers 2 to 4.
        /// </summary>
        private void competencesChart_FillSceneGraph(object sender, FillSceneGraphEventArgs e)
        {
            IAdvanceAxis _xaxis = (IAdvanceAxis)e.Grid["X"];
            IAdvanceAxis _yaxis = (IAdvanceAxis)e.Grid["Y"];

            // The axes can be missing from the grid when there is nothing to lay out; in that
            // case, nothing is drawn.
            if (_xaxis == null || _yaxis == null) return;

            // Pixel y grows downward, so Map(0) lies below Map(5); the difference is the height of
            // the full 0 to 5 range, and each band's top is placed at Map(5).
            int height = (int)_yaxis.Map(0) - (int)_yaxis.Map(5);
            Color rectangleColor = Color.LightBlue;
            
            if (this._jobCompetences.Rows.Count > 0)
            {
                int start = 0;
                // end is the first index of the next area, or the last index when all rows share
                // one area. The latter case leads to the single-band branch.
                int end = getLastCommonAreaIndex(start);

                if(end < this._jobCompetences.Rows.Count - 1)                                       //hay varios rectangulos
                 {
                    while (end < this._jobCompetences.Rows.Count - 1)
                    {
                        // The band runs from the first point of the area to the first point of the
                        // next area, minus half of one point spacing, so that it ends between the
                        // two areas.
                        int rectangleWidth = (int)_xaxis.Map(end) - (int)_xaxis.Map(start);
                        
                        //resto la mitad de la anchura de la primera barra para que quede centrado
                        rectangleWidth -= ((int)_xaxis.Map(end) - (int)_xaxis.Map(end-1))/2;
                        
                        String areaName = this._jobCompetences.Rows[start]["AreaName"].ToString();
                        
                        //pinto el rectangulo
                        drawRectangle((int)_xaxis.Map(start),(int)_yaxis.Map(5), rectangleWidth ,height ,  rectangleColor, e, areaName);

                        //cambio el color para el siguiente
                        if (rectangleColor == Color.LightBlue)
                            rectangleColor = Color.Transparent;
                        else
                            rectangleColor = Color.LightBlue;

                        // The next area starts at the index that ended this one. The loop stops
                        // once getLastCommonAreaIndex reaches the last row, and the final band is
                        // drawn there without the half-spacing trim.
                        start = end;
                        end = getLastCommonAreaIndex(start);
                        if (end >= this._jobCompetences.Rows.Count - 1) //dibujo el ultimo
                        {
                            rectangleWidth = (int)_xaxis.Map(end) - (int)_xaxis.Map(start);
                            areaName = this._jobCompetences.Rows[start]["AreaName"].ToString();
                            drawRectangle((int)_xaxis.Map(start), (int)_yaxis.Map(5), rectangleWidth, height, rectangleColor, e, areaName);
                        }
                    }
                 }
                else                                                                                //hay un solo rectangulo
                 {
                    // All competences share one area, so one band spans from the first point to
                    // the last. With a single competence, the width is 0.
                    int rectangleWidth = (int)_xaxis.Map(end) - (int)_xaxis.Map(start);

                    String areaName = this._jobCompetences.Rows[start]["AreaName"].ToString();
                    drawRectangle((int)_xaxis.Map(start),(int)_yaxis.Map(5), rectangleWidth, height, rectangleColor, e, areaName);
                }
            }
        }

        /// <summary>
        /// Scans from start and returns the index of the first row whose AreaID differs from row
        /// start. If none differs, it returns the last row index. For example, with AreaIDs 1,1,2
        /// and start 0, it returns 2.
        /// </summary>
        private int getLastCommonAreaIndex(int start)
        {
            String areaId = this._jobCompetences.Rows[start]["AreaID"].ToString();
            for(int i=start; i < this._jobCompetences.Rows.Count; i++)
            {
                String newArea = this._jobCompetences.Rows[i]["AreaID"].ToString();
                if (newArea != areaId)
                    return i;
            }
            return this._jobCompetences.Rows.Count-1;
        }

        /// <summary>
        /// Adds a filled box at 35 opacity with no visible stroke, plus a blue area-name text over
        /// its top part, to the chart's scene graph on the chart layer. The text height is half of
        /// one level step: (Map(4) - Map(5)) / 2.
        /// </summary>
        private void drawRectangle(int x, int y, int width, int height, Color color, FillSceneGraphEventArgs e, String areaName)
        {
            IAdvanceAxis x1 = (IAdvanceAxis)e.Grid["X"];
            IAdvanceAxis y1 = (IAdvanceAxis)e.Grid["Y"];

            Infragistics.UltraChart.Core.Primitives.Box rectangleBox = new Infragistics.UltraChart.Core.Primitives.Box(new System.Drawing.Rectangle(x, y, width, height));
            rectangleBox.PE.FillOpacity = 35;
            rectangleBox.PE.Fill = color;
            rectangleBox.PE.Stroke = Color.Transparent;
                        
            rectangleBox.PE.StrokeWidth = 1;
            rectangleBox.Layer = e.ChartCore.GetChartLayer();
            rectangleBox.Chart = this.competencesChart.ChartType;                        
            
            Infragistics.UltraChart.Core.Primitives.Text myText = new Infragistics.UltraChart.Core.Primitives.Text();
            myText.PE.Fill = System.Drawing.Color.Blue;
            
            myText.bounds = new System.Drawing.Rectangle(x, y, width,((int)y1.Map(4) - (int)y1.Map(5))/2);
            myText.SetTextString(areaName);

            e.SceneGraph.Add(rectangleBox);
            e.SceneGraph.Add(myText);
        }

        #endregion
     
        #region GRID

        /// <summary>
        /// Tall rows give room for the employee photo and the multi-line Data text.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            e.Row.Height = 60;
        }

        /// <summary>
        /// Columns are addressed by position here: 0 is Image, 1 is Data and 2 is
        /// EmpScorePercentage. They depend on the column order in CreateGridDataTable. The hidden
        /// columns still carry the values that the chart and the double-click handler read.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            this.ultraGrid1.DisplayLayout.Bands[0].ColHeadersVisible = false;
            this.ultraGrid1.DisplayLayout.Bands[0].HeaderVisible = false;

            //auto ajustar el grid
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            EmbeddableImageRenderer imageRenderer = new EmbeddableImageRenderer();
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Editor = imageRenderer;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Width = 50;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].CellMultiLine = DefaultableBoolean.True;
            

            //no se puede editar las celdas con imagen
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].CellActivation = Activation.NoEdit;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].CellActivation = Activation.NoEdit;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].CellActivation = Activation.NoEdit;

            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.BorderStyle = UIElementBorderStyle.Rounded4;
            this.ultraGrid1.DisplayLayout.BorderStyleCaption = UIElementBorderStyle.Rounded4;
            this.ultraGrid1.DisplayLayout.Appearance.BorderColor = Color.Navy;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["EmpScorePercentage"].CellAppearance.FontData.Name = "Arial";
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["EmpScorePercentage"].CellAppearance.FontData.SizeInPoints = 11;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["EmpScorePercentage"].CellAppearance.TextVAlign = VAlign.Middle;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["EmpScorePercentage"].CellAppearance.FontData.Bold = DefaultableBoolean.True;

            this.ultraGrid1.DisplayLayout.Bands[0].Columns["EmpID"].Hidden = true;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["EmpName"].Hidden = true;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["EmpSurname"].Hidden = true;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["Results"].Hidden = true;
            
            
            // Extended selection with row-select on click lets the user compare several employees
            // at once; each selected row becomes a chart series.
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            
        }

        /// <summary>
        /// Binds a fresh table, then colors and formats each score, and selects the first row. That
        /// selection raises AfterSelectChange, which draws the chart. With no rows, the chart is
        /// drawn directly, showing only the job series.
        /// </summary>
        private void BindEmployees()
        {
            DataTable dt = CreateGridDataTable();

            this.ultraGrid1.DataSource = dt;
           
            // BeginUpdate and EndUpdate suspend grid painting while every row's cells are changed.
            this.ultraGrid1.BeginUpdate();
            foreach (UltraGridRow gridRow in this.ultraGrid1.Rows)
            {
                //pongo el color al numero
                int colValue = Convert.ToInt32(gridRow.Cells["EmpScorePercentage"].Value.ToString());
                // Colors by score: 75 and above is YellowGreen, 50 to 74 is Gold, and below 50 is
                // LightCoral. For example, 74 is shown in Gold.
                if (colValue >= 75)
                    gridRow.Cells["EmpScorePercentage"].Appearance.ForeColor = Color.YellowGreen;
                else if (colValue >= 50)
                    gridRow.Cells["EmpScorePercentage"].Appearance.ForeColor = Color.Gold;
                else
                    gridRow.Cells["EmpScorePercentage"].Appearance.ForeColor = Color.LightCoral;

                //le pongo el % a la celda
                gridRow.Cells["EmpScorePercentage"].Value = gridRow.Cells["EmpScorePercentage"].Value.ToString() + " %";
                // The tooltip reuses the value that already ends in " %", followed by the
                // competence and score summary stored in the hidden Results column.
                gridRow.Cells["EmpScorePercentage"].ToolTipText = "Compatibilidad: " + gridRow.Cells["EmpScorePercentage"].Value.ToString() + Environment.NewLine + gridRow.Cells["Results"].Value.ToString();
            }
            this.ultraGrid1.EndUpdate();
            if (this.ultraGrid1.Rows.Count > 0)
            {
                this.ultraGrid1.Rows[0].Selected = true; 
            } 
            else
            {
                this.GenerateCompetencesChart();
            }
        }

        /// <summary>
        /// Builds the grid table in a fixed column order that ultraGrid1_InitializeLayout relies
        /// on, then fills one row per employee returned for the selected job. When no jobs are
        /// loaded, it returns the empty table with the columns only.
        /// </summary>
        private DataTable CreateGridDataTable()
        {
            DataTable dataTable = new DataTable();
            System.Data.DataColumn dataColumn;

            dataColumn = new System.Data.DataColumn();
            dataColumn.DataType = typeof(System.Drawing.Image);
            dataColumn.ColumnName = "Image";
            dataColumn.Caption = "Image";
            dataTable.Columns.Add(dataColumn);

            dataColumn = new System.Data.DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Data";
            dataColumn.Caption = "Data";
            dataTable.Columns.Add(dataColumn);
            
            dataColumn = new System.Data.DataColumn();
            dataColumn.ColumnName = "EmpScorePercentage";
            dataColumn.Caption = "EmpScorePercentage";
            dataTable.Columns.Add(dataColumn);

            dataColumn = new System.Data.DataColumn();
            dataColumn.ColumnName = "EmpID";
            dataColumn.DataType = typeof(Int32);
            dataTable.Columns.Add(dataColumn);
            
            dataColumn = new System.Data.DataColumn();
            dataColumn.ColumnName = "EmpName";
            dataTable.Columns.Add(dataColumn);

            dataColumn = new System.Data.DataColumn();
            dataColumn.ColumnName = "EmpSurName";
            dataTable.Columns.Add(dataColumn);

            dataColumn = new System.Data.DataColumn();
            dataColumn.ColumnName = "Results";
            dataTable.Columns.Add(dataColumn);
            
            if (this.cmbJob.ItemCount() == 0)
                return dataTable;

            int jobId = Convert.ToInt32(this.cmbJob.SelectedItemTag);
            DataTable employees = new DataTable();

            using (NHSession session = new NHSession())
            {
                // Passes the selected job, the compulsory-only flag, the row limit from the hidden
                // editor, and the without-job flag, as well as a literal true and an empty ID
                // list. The result may be null, which yields an empty grid.
                employees = new Orh_Emp_EmployeeDao().GetEmployeesSuitableForJob(jobId, this.checkBoxShowOnlyCompulsory.Checked, true, (int)this.numEditorMaxResults.Value, this.checkBoxOnlyEmpsWithoutJob.Checked, new List<int>());
            }
            
            int count = 0;
            //tabla para el grid principal
            if (employees != null)
            {
                foreach (DataRow dr in employees.Rows)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["EmpID"] = dr["EmpID"];
                    dataRow["EmpName"] = dr["EmpName"];
                    dataRow["EmpSurName"] = dr["EmpSurName"];
                    byte[] data = null;
                    //imagen
                    if (dr["EmpPhotoImage"] != System.DBNull.Value)
                    {
                        data = (byte[])dr["EmpPhotoImage"];
                    }
                    if (data != null)
                    {
                        // The stream is not disposed here; GDI+ generally needs the source stream
                        // to stay open for as long as a Bitmap made from it is used.
                        System.IO.MemoryStream mStream = new System.IO.MemoryStream(data);
                        System.Drawing.Bitmap img = (Bitmap)System.Drawing.Image.FromStream(mStream);
                        dataRow["Image"] = img;
                    }
                    else
                    {
                        Bitmap img = global::Neo.Properties.Resources._00000000;
                        dataRow["Image"] = img;
                    }

                    //segunda columna
                    //la info del trabajador
                    dataRow["Data"] = dr["EmpName"] + " " + dr["EmpSurName"] + Environment.NewLine+Environment.NewLine+ dr["JobName"] + Environment.NewLine + "               " + Environment.NewLine + "               ";
                    
                    //puntuacion del trabajador
                    Double d = Convert.ToDouble(dr["EmpScorePercentage"].ToString());
                    // The percentage is truncated, not rounded: 87.6 becomes 87.
                    dataRow["EmpScorePercentage"] = (int)d;

                    // Shows the employee's competence count over the job's competence count, and
                    // the employee's score over the job's score.
                    dataRow["Results"] = "Competencias: " + dr["numCompsEmp"] + "/" + dr["numCompsJob"]+Environment.NewLine+"Puntuación: "+dr["EmpScore"]+"/"+dr["JobScore"];
                    dataTable.Rows.Add(dataRow);
                    
                    count++;
                }   
            }

            return dataTable;
        }

        /// <summary>
        /// The chart is rebuilt only while at least one row is selected; clearing the selection
        /// leaves the last chart in place.
        /// </summary>
        private void ultraGrid1_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (this.ultraGrid1.Selected.Rows.Count > 0)
            {
                this.GenerateCompetencesChart();
            }
        }

        /// <summary>
        /// Makes the clicked row part of the selection if it is not already selected, which raises
        /// AfterSelectChange.
        /// </summary>
        private void ultraGrid1_ClickCell(object sender, ClickCellEventArgs e)
        {
            if (!e.Cell.Row.Selected)
            {
                e.Cell.Row.Selected = true;
            }
        }

        /// <summary>
        /// Opens the employee's form as an MDI tab beside this one. Forms are matched by the tag
        /// "EmployeeForm-&lt;id&gt;", so a second double-click on the same employee activates the
        /// existing tab instead of opening another one. No form is opened when the MDI parent
        /// reports its tab limit reached.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            int empId = Convert.ToInt32(e.Row.Cells["EmpID"].Value);
            bool alreadyOpened = false;
            string formTag = "EmployeeForm-" + empId;
            // The cast assumes that this form is hosted in an MDIMain parent; the tab manager is
            // read from it.
            MDIMain mdiMain = (MDIMain)this.ParentForm;

            //si la ficha del empleado ya está abierta la activo
            foreach (Form child in this.ParentForm.MdiChildren)
            {
                if (child.Tag.ToString() == formTag)
                {
                    MdiTab tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(child);
                    // Moves the existing tab so that it sits directly after this form's tab before
                    // it is activated.
                    tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    child.Activate();
                    alreadyOpened = true;
                    break;
                }
            }

            if (!alreadyOpened)
            {
                if (mdiMain.MaxTabsOpenedReached())
                    return;

                Orh_Emp_Employee employee;
                using (NHSession session = new NHSession())
                {
                    employee = new Orh_Emp_EmployeeDao().Load(empId);
                }

                EmployeeForm employeeForm = new EmployeeForm(employee);
                employeeForm.MdiParent = this.ParentForm;
                employeeForm.WindowState = FormWindowState.Maximized;
                employeeForm.Text = employee.Surname + ", " + employee.Name;
                // Sets the tag that the search loop above uses to find this form on a later
                // double-click.
                employeeForm.Tag = formTag;
                employeeForm.Show();

                MdiTab newTab = mdiMain.ultraTabbedMdiManager1.TabFromForm(employeeForm);
                newTab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
            }
        }

        #endregion

        #region CONTROLES

        /// <summary>
        /// The flag changes both the employee query and the competences charted, so both are
        /// rebuilt. The chart is rebuilt again explicitly after the selection made in
        /// BindEmployees.
        /// </summary>
        private void checkBoxShowOnlyCompulsory_CheckedChanged(object sender, EventArgs e)
        {
            this.BindEmployees();
            this.GenerateCompetencesChart();
        }

        private void checkBoxOnlyEmpsWithoutJob_CheckedChanged(object sender, EventArgs e)
        {
            this.BindEmployees();
            this.GenerateCompetencesChart();
        }

        private void numEditorMaxResults_EditorSpinButtonClick(object sender, SpinButtonClickEventArgs e)
        {
            int numResults = (int)this.numEditorMaxResults.Value;
        }

        /// <summary>
        /// Only "btnExport" is handled. It saves the chart as PNG, JPEG or GIF, following the
        /// filter the user picked, and then offers to open the saved file.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "btnExport":
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jpg|Graphics Interchange Format (*.gif)|*.gif";
                    if (saveDialog.ShowDialog() != DialogResult.OK)
                        return;

                    ImageFormat format;
                    // FilterIndex is 1-based and follows the order of the entries in Filter; any
                    // other value falls back to PNG.
                    switch (saveDialog.FilterIndex)
                    {
                        case 1:
                            format = ImageFormat.Png;
                            break;
                        case 2:
                            format = ImageFormat.Jpeg;
                            break;
                        case 3:
                            format = ImageFormat.Gif;
                            break;
                        default:
                            format = ImageFormat.Png;
                            break;
                    }

                    // A failure while saving or opening the file shows the failure message and
                    // writes an error to the log, instead of raising the exception.
                    try
                    {
                        this.competencesChart.SaveTo(saveDialog.FileName, format);
                        if (NeoMessage.Show(2, Program.AppName, "", EmpsForJobsComparerForm_msg_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes && File.Exists(saveDialog.FileName))
                        {
                            // Starting a process with only a file name hands the image to the
                            // program the shell associates with its extension.
                            Process openImage = new Process();
                            openImage.StartInfo.FileName = saveDialog.FileName;
                            openImage.Start();
                        }
                    }
                    catch
                    {
                        NeoMessage.Show(1, Program.AppName, "", EmpsForJobsComparerForm_msgExportToImageFAIL, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        Log.Write("EmployeeForm_btnSalaryChartExportImage_Click: error al exportar la grafica", Log.ERROR);
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The chart bound to the table from CreateCompetencesChartDataTable, with FillSceneGraph
        /// wired in InitializeComponent to draw the area bands.
        /// </summary>
        private Infragistics.Win.UltraWinChart.UltraChart competencesChart;
        /// <summary>
        /// The grid of suitable employees; its selected rows decide which employee series are
        /// charted.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        /// <summary>
        /// The job selector. Each item's tag holds the job ID as a string, read through
        /// SelectedItemTag.
        /// </summary>
        private ZalnoTra.NeoListBox cmbJob;
        private System.Windows.Forms.CheckBox checkBoxShowOnlyCompulsory;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.CheckBox checkBoxOnlyEmpsWithoutJob;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numEditorMaxResults;
        private System.Windows.Forms.Label lblMaxResults;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblSuitableEmployees;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmpsForJobsComparerForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmpsForJobsComparerForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmpsForJobsComparerForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom;

        /// <summary>
        /// Disposes the designer's component container, which owns the tooltip and the toolbars
        /// manager, when disposing is true, before the base Form disposal runs.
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
        /// Creates the controls, sets their layout and chart, grid and toolbar defaults, and wires
        /// the event handlers this form depends on. Some of these defaults, such as the X label
        /// orientation and the Y tick interval, are changed later at run time by FormatChart and
        /// ultraGrid1_InitializeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Image");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Data");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExport");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.competencesChart = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.checkBoxShowOnlyCompulsory = new System.Windows.Forms.CheckBox();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.lblSuitableEmployees = new System.Windows.Forms.Label();
            this.numEditorMaxResults = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblMaxResults = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxOnlyEmpsWithoutJob = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.cmbJob = new ZalnoTra.NeoListBox();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.competencesChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEditorMaxResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // competencesChart
            // 
            this.competencesChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
            this.competencesChart.Axis.BackColor = System.Drawing.Color.FromArgb(255, 248, 220);
            paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement1.Fill = System.Drawing.Color.FromArgb(255, 248, 220);
            this.competencesChart.Axis.PE = paintElement1;
            this.competencesChart.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.competencesChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X.LineThickness = 1;
            this.competencesChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.X.MajorGridLines.Visible = true;
            this.competencesChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.X.MinorGridLines.Visible = false;
            this.competencesChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.X.Visible = true;
            this.competencesChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.competencesChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X2.Labels.Visible = false;
            this.competencesChart.Axis.X2.LineThickness = 1;
            this.competencesChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.X2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.X2.MinorGridLines.Visible = false;
            this.competencesChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.X2.Visible = false;
            this.competencesChart.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.competencesChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y.LineThickness = 1;
            this.competencesChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Y.TickmarkInterval = 40;
            this.competencesChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Y.Visible = true;
            this.competencesChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.competencesChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y2.Labels.Visible = false;
            this.competencesChart.Axis.Y2.LineThickness = 1;
            this.competencesChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y2.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Y2.TickmarkInterval = 40;
            this.competencesChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Y2.Visible = false;
            this.competencesChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z.Labels.ItemFormatString = "";
            this.competencesChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z.Labels.Visible = false;
            this.competencesChart.Axis.Z.LineThickness = 1;
            this.competencesChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Z.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Z.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Z.Visible = false;
            this.competencesChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z2.Labels.ItemFormatString = "";
            this.competencesChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z2.Labels.Visible = false;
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
            this.competencesChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.competencesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.competencesChart.Effects.Effects.Add(gradientEffect1);
            this.competencesChart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Top;
            this.competencesChart.Legend.Visible = true;
            this.competencesChart.Location = new System.Drawing.Point(10, 20);
            this.competencesChart.Name = "competencesChart";
            this.competencesChart.Size = new System.Drawing.Size(857, 575);
            this.competencesChart.TabIndex = 0;
            this.competencesChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.competencesChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            this.competencesChart.FillSceneGraph += new Infragistics.UltraChart.Shared.Events.FillSceneGraphEventHandler(this.competencesChart_FillSceneGraph);
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 115;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 274;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            appearance6.ForeColor = System.Drawing.Color.Black;
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.FontData.BoldAsString = "True";
            appearance10.FontData.Name = "Arial";
            appearance10.FontData.SizeInPoints = 10F;
            appearance10.ForeColor = System.Drawing.Color.White;
            appearance10.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance12;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGrid1.Location = new System.Drawing.Point(13, 167);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(295, 423);
            this.ultraGrid1.TabIndex = 1;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ultraGrid1_ClickCell);
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid1_AfterSelectChange);
            this.ultraGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid1_InitializeRow);
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            // 
            // checkBoxShowOnlyCompulsory
            // 
            this.checkBoxShowOnlyCompulsory.AutoSize = true;
            this.checkBoxShowOnlyCompulsory.BackColor = System.Drawing.Color.White;
            this.checkBoxShowOnlyCompulsory.Location = new System.Drawing.Point(62, 47);
            this.checkBoxShowOnlyCompulsory.Name = "checkBoxShowOnlyCompulsory";
            this.checkBoxShowOnlyCompulsory.Size = new System.Drawing.Size(182, 18);
            this.checkBoxShowOnlyCompulsory.TabIndex = 6;
            this.checkBoxShowOnlyCompulsory.Text = "checkBoxShowOnlyCompulsory";
            this.checkBoxShowOnlyCompulsory.UseVisualStyleBackColor = false;
            this.checkBoxShowOnlyCompulsory.CheckedChanged += new System.EventHandler(this.checkBoxShowOnlyCompulsory_CheckedChanged);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.lblSuitableEmployees);
            this.panelLeft.Controls.Add(this.numEditorMaxResults);
            this.panelLeft.Controls.Add(this.lblMaxResults);
            this.panelLeft.Controls.Add(this.ultraGroupBox1);
            this.panelLeft.Controls.Add(this.ultraGrid1);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 28);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(320, 605);
            this.panelLeft.TabIndex = 8;
            // 
            // lblSuitableEmployees
            // 
            this.lblSuitableEmployees.AutoSize = true;
            this.lblSuitableEmployees.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuitableEmployees.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblSuitableEmployees.Location = new System.Drawing.Point(18, 150);
            this.lblSuitableEmployees.Name = "lblSuitableEmployees";
            this.lblSuitableEmployees.Size = new System.Drawing.Size(128, 15);
            this.lblSuitableEmployees.TabIndex = 10;
            this.lblSuitableEmployees.Text = "lblSuitableEmployees";
            // 
            // numEditorMaxResults
            // 
            this.numEditorMaxResults.AlwaysInEditMode = true;
            this.numEditorMaxResults.Location = new System.Drawing.Point(244, 122);
            this.numEditorMaxResults.MaskInput = "nnnnnnnnn";
            this.numEditorMaxResults.Name = "numEditorMaxResults";
            this.numEditorMaxResults.Size = new System.Drawing.Size(64, 21);
            this.numEditorMaxResults.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numEditorMaxResults.TabIndex = 8;
            this.numEditorMaxResults.Value = 10;
            this.numEditorMaxResults.Visible = false;
            this.numEditorMaxResults.EditorSpinButtonClick += new Infragistics.Win.UltraWinEditors.SpinButtonClickEventHandler(this.numEditorMaxResults_EditorSpinButtonClick);
            // 
            // lblMaxResults
            // 
            this.lblMaxResults.AutoSize = true;
            this.lblMaxResults.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxResults.Location = new System.Drawing.Point(165, 124);
            this.lblMaxResults.Name = "lblMaxResults";
            this.lblMaxResults.Size = new System.Drawing.Size(73, 14);
            this.lblMaxResults.TabIndex = 9;
            this.lblMaxResults.Text = "lblMaxResults";
            this.lblMaxResults.Visible = false;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSoft;
            this.ultraGroupBox1.Controls.Add(this.checkBoxOnlyEmpsWithoutJob);
            this.ultraGroupBox1.Controls.Add(this.checkBoxShowOnlyCompulsory);
            this.ultraGroupBox1.Controls.Add(this.cmbJob);
            this.ultraGroupBox1.Location = new System.Drawing.Point(13, 20);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(295, 101);
            this.ultraGroupBox1.TabIndex = 7;
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // checkBoxOnlyEmpsWithoutJob
            // 
            this.checkBoxOnlyEmpsWithoutJob.AutoSize = true;
            this.checkBoxOnlyEmpsWithoutJob.BackColor = System.Drawing.Color.White;
            this.checkBoxOnlyEmpsWithoutJob.Location = new System.Drawing.Point(62, 71);
            this.checkBoxOnlyEmpsWithoutJob.Name = "checkBoxOnlyEmpsWithoutJob";
            this.checkBoxOnlyEmpsWithoutJob.Size = new System.Drawing.Size(175, 18);
            this.checkBoxOnlyEmpsWithoutJob.TabIndex = 7;
            this.checkBoxOnlyEmpsWithoutJob.Text = "checkBoxOnlyEmpsWithoutJob";
            this.checkBoxOnlyEmpsWithoutJob.UseVisualStyleBackColor = false;
            this.checkBoxOnlyEmpsWithoutJob.CheckedChanged += new System.EventHandler(this.checkBoxOnlyEmpsWithoutJob_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.competencesChart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(320, 28);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.panel1.Size = new System.Drawing.Size(877, 605);
            this.panel1.TabIndex = 9;
            // 
            // _EmpsForJobsComparerForm_Toolbars_Dock_Area_Left
            // 
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.Name = "_EmpsForJobsComparerForm_Toolbars_Dock_Area_Left";
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 605);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _EmpsForJobsComparerForm_Toolbars_Dock_Area_Right
            // 
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1197, 28);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.Name = "_EmpsForJobsComparerForm_Toolbars_Dock_Area_Right";
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 605);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _EmpsForJobsComparerForm_Toolbars_Dock_Area_Top
            // 
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.Name = "_EmpsForJobsComparerForm_Toolbars_Dock_Area_Top";
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1197, 28);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom
            // 
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 633);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.Name = "_EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom";
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1197, 0);
            this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // cmbJob
            // 
            this.cmbJob.BackColor = System.Drawing.Color.Transparent;
            this.cmbJob.BackColorDisabled = System.Drawing.Color.Empty;
            this.cmbJob.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbJob.Label = "lblJob";
            this.cmbJob.LabelWidth = 50;
            this.cmbJob.Location = new System.Drawing.Point(11, 16);
            this.cmbJob.Margin = new System.Windows.Forms.Padding(0);
            this.cmbJob.MinimumSize = new System.Drawing.Size(0, 23);
            this.cmbJob.Name = "cmbJob";
            this.cmbJob.ReadOnly = false;
            this.cmbJob.SelectedItemIndex = -1;
            this.cmbJob.SelectedItemTag = "";
            this.cmbJob.SelectedItemText = "";
            this.cmbJob.Size = new System.Drawing.Size(260, 23);
            this.cmbJob.TabIndex = 2;
            this.cmbJob.TextEditable = false;
            this.cmbJob.SelectionChanged += new System.EventHandler(this.cmbJob_SelectionChanged);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance14.Image = global::Neo.Properties.Resources._16_EXPORT_TOIMAGE;
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool2.SharedProps.Caption = "btnExport";
            buttonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // EmpsForJobsComparerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1197, 633);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._EmpsForJobsComparerForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmpsForJobsComparerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EmpsForJobsComparerForm";
            this.Load += new System.EventHandler(this.prueba2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.competencesChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEditorMaxResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
