/*
 * Builds and styles two charts on the employee form and handles their toolbar actions. The salary
 * chart is bound to a table from CreateDataTable_SalaryChart. That table has one Double column per
 * gross-salary period, named by its short begin date, plus a SERIE_NAME column, with a row for the
 * employee and, when data exists, a row of same-work-level averages. The competences chart is
 * rebuilt through SetCompetencesChartTabData whenever the job combo or the compulsory-only toggle
 * changes. Its FillSceneGraph handler draws shaded bands behind consecutive rows of
 * _jobCompetencesRows that share an AreaID. The export handler saves that chart to an image file,
 * and the full-screen handler opens or reuses one tagged MDI child per employee.
 */
using IntegraDBAccess.Core;
using Infragistics.Win.UltraWinChart;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.application;
using Neo.forms.application.charts;
using ZalnoTra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Data;
using Infragistics.UltraChart.Core;
using System.Drawing.Drawing2D;
using NeoUtils;
using Neo;
using Infragistics.Win.UltraWinTabbedMdi;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        /// <summary>
        /// Complete the properties of the salaryChart
        /// </summary>
        private void SetSalaryChartTabData(DateTime beginDate, DateTime endDate)
        {
           
            // Sets the salary chart's captions, axis formatting, legend and a custom Y range from
            // the table built for the given dates; the table is built first because both the
            // legend step and the range step inspect it.
            Log.Write("EmployeeForm.SetSalaryTabData", Log.DEBUG);

            btnSalaryChartFilter.Text = EmployeeForm_btn_btnSalaryChartFilter;
            btnSalaryChartFilter.ToolTipText = EmployeeForm_btn_btnSalaryChartFilter_Tooltip;
            btnSalaryChartExportImage.Text = EmployeeForm_btn_btnSalaryChartExportImage;
            btnSalaryChartExportImage.ToolTipText = EmployeeForm_btn_btnSalaryChartExportImage_Tooltip;

            // DontPlot lets the average row leave gaps: dates with no same-level data keep DBNull
            // cells, which are skipped instead of drawn as zero.
            salaryChart.LineChart.NullHandling = NullHandling.DontPlot;
            salaryChart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            salaryChart.Border.Color = System.Drawing.Color.White;

            
            DataTable dtChartData = CreateDataTable_SalaryChart(beginDate, endDate);
            salaryChart.DataSource = dtChartData;

            salaryChart.Axis.X.Labels.Orientation = TextOrientation.Custom;
            salaryChart.Axis.X.Labels.OrientationAngle = 179;
            salaryChart.Axis.X.Labels.Flip = true;
            salaryChart.Axis.X.Labels.VerticalAlign = StringAlignment.Far;
            salaryChart.Axis.X.Margin.Near.Value = 0.5;
            salaryChart.Axis.X.Margin.Far.Value = 7;
            salaryChart.Axis.X.Extent = 40; //define the size of the label grid
            // Axis labels show whole euros while tooltips show the same value with two decimals.
            salaryChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:#,##0 €>";
            salaryChart.Tooltips.FormatString = "<DATA_VALUE:#,##0.00 €>";

            salaryChart.TitleLeft.Text = EmployeeForm_salaryChart_chartAxisY;
            salaryChart.TitleLeft.Font = new Font("Arial", 8, FontStyle.Bold);
            salaryChart.TitleLeft.FontColor = Color.Gray;            
            salaryChart.TitleLeft.HorizontalAlign = StringAlignment.Center;
            salaryChart.TitleLeft.Visible = true;            

            salaryChart.TitleBottom.Text = EmployeeForm_salaryChart_chartAxisX;
            salaryChart.TitleBottom.Font = new Font("Arial", 8, FontStyle.Bold);
            salaryChart.TitleBottom.FontColor = Color.Gray;
            salaryChart.TitleBottom.HorizontalAlign = StringAlignment.Center;
            salaryChart.TitleBottom.Visible = true;

            
            
            LineAppearance appearance = new LineAppearance();
            appearance.Thickness = 3;
            appearance.IconAppearance.Icon = SymbolIcon.Circle;
            appearance.IconAppearance.IconSize = SymbolIconSize.Medium;

            this.salaryChart.LineChart.LineAppearances.Add(appearance);

            //La leyenda solo se mostrara cuando NO sea un trabajador de nómina simple
            if (dtChartData.Columns[" "] == null)
            {
                // The " " column exists only when the table was built with no salary periods, so
                // the legend, wider Y axis and scroll scale are set only when at least one period
                // is charted.
                salaryChart.Legend.Visible = true;
                salaryChart.Legend.SpanPercentage = 18;
                salaryChart.Legend.Margins.Left = 200;
                salaryChart.Legend.Margins.Right = 200;
                salaryChart.Legend.Margins.Bottom = 5;
                salaryChart.Legend.Location = LegendLocation.Top;

                salaryChart.Axis.Y.Extent = 80; //define the size of the label grid

                salaryChart.Axis.Y.Labels.HorizontalAlign = StringAlignment.Near;
                salaryChart.Axis.Y.Labels.Layout.Padding = 15;
                salaryChart.Axis.Y.ScrollScale.Visible = true;
                

                salaryChart.ScrollBarImage = global::Neo.Properties.Resources.XP_BLUE;
               
                
            }
            else
            {
                // With no periods there is a single blank column and no series worth naming in a
                // legend.
                salaryChart.Legend.Visible = false;
            }

            //Buscamos el máximo valor del los bruto por año, para asignarlo a la escala de la gráfica.
            double valueMAX = 50000;
            double value;
            // Scans every cell; SERIE_NAME text and DBNull cells (whose ToString is empty) fail
            // TryParse and are ignored, so only numeric salaries and averages can raise the
            // starting floor of 50000.
            foreach (DataRow dr in dtChartData.Rows)
            {
                value = 0;

                foreach (DataColumn dc in dtChartData.Columns)
                {   
                    if (Double.TryParse(dr[dc.Ordinal].ToString(), out value))
                    {
                        if (value > valueMAX)
                        {
                            valueMAX = value;
                        }
                    }
                }
            }

            // Headroom of 10000 is added only above the floor: a top value of 62,300 gives an axis
            // maximum of 72,300, while a top value of 48,000 leaves it at 50,000.
            if (valueMAX > 50000)
            { valueMAX += 10000; }

            // The custom range pins the Y axis between zero and the computed maximum.
            salaryChart.Axis.Y.RangeType = AxisRangeType.Custom;
            salaryChart.Axis.Y.RangeMin = 0;
            salaryChart.Axis.Y.RangeMax = valueMAX;

            


        }

        /// <summary>
        /// Create a matrix with cols(indexDate) and rows (values)
        /// </summary>
        private DataTable CreateDataTable_SalaryChart(DateTime beginDate, DateTime endDate)
        {
            // Returns a table whose columns are the short date strings of each gross-salary period
            // plus SERIE_NAME; row 0 holds the employee's values and an optional row 1 holds
            // same-level averages for the dates the query returns.
            Log.Write("EmployeeForm.CreateDataTable_SalaryChart", Log.DEBUG);

            List<Orh_Emp_EmployeeSalary> salaryItemsList = new List<Orh_Emp_EmployeeSalary>();
            DataTable dtSalaryGrossEmps = new DataTable();

            // Both DAO queries run inside one NHSession scope; the rest of the method works only
            // on the returned list and DataTable.
            using (new NHSession())
            {
                salaryItemsList = new Orh_Emp_EmployeeSalaryDao().ListSalaryItemsByConceptByEmployee(_empleado.ID, beginDate, endDate
                    , "ADMITEM_SALARY_GROSS", true);
                
                // The period begin dates are joined into a comma-separated string that the
                // same-level query takes as its date filter.
                string beginDatesSalaryGross = "";

                foreach (Orh_Emp_EmployeeSalary salaryItem in salaryItemsList)
                {
                    beginDatesSalaryGross += salaryItem.BeginDate.ToShortDateString() + ",";
                }

                // The same-level query runs only when the employee has at least one period;
                // otherwise dtSalaryGrossEmps stays an empty table, no averages are found and only
                // the employee row is built.
                if (beginDatesSalaryGross.Length > 0)
                {                    
                    beginDatesSalaryGross.Remove(beginDatesSalaryGross.Length - 1);
                    dtSalaryGrossEmps = new Orh_Emp_EmployeeSalaryDao().ListSalaryGrossEmpsSameWorkLevel(_empleado.ID, beginDatesSalaryGross);
                }
                
            }

            /*Control de estilo*/
            ChartTextAppearance textAppearance;

            DataTable dtChart = new DataTable();
            
            //Agregamos las columnas        
            DataColumn dColumn;

            // Column names are culture-formatted short dates; two periods with the same begin date
            // would produce a duplicate name, which DataColumnCollection.Add rejects with an
            // exception.
            foreach (Orh_Emp_EmployeeSalary salaryItem in salaryItemsList)
            {
                dColumn = new DataColumn(salaryItem.BeginDate.ToShortDateString(), typeof(System.Double), null, MappingType.Element);
                dtChart.Columns.Add(dColumn);
            }

            //Ahora agregamos una columna con el nombre de las series
            dColumn = new DataColumn("SERIE_NAME", typeof(System.String), null, MappingType.Element);
            dtChart.Columns.Add(dColumn);

            //Agregamos la primera fila con los datos del candidato
            DataRow drChart = dtChart.NewRow();

            // iColumn follows the column ordinal: the date columns were added in list order before
            // SERIE_NAME, so the nth period's value label sits at row 0, column n.
            int iColumn = 0;
            foreach (Orh_Emp_EmployeeSalary salaryItem in salaryItemsList)
            {
                drChart[salaryItem.BeginDate.ToShortDateString()] = salaryItem.ConceptValue;

                //AÑADIMOS la etiquetas que tendrán los valores
                textAppearance = new ChartTextAppearance();
                textAppearance.Visible = true;
                textAppearance.Row = 0;
                textAppearance.Column = iColumn;
                textAppearance.ChartTextFont = new Font("Arial", 8, FontStyle.Bold);
                textAppearance.ItemFormatString = "<DATA_VALUE:#,##0.00 €>";
                textAppearance.HorizontalAlign = StringAlignment.Near;
                textAppearance.VerticalAlign = StringAlignment.Near;                
                this.salaryChart.LineChart.ChartText.Add(textAppearance);

                iColumn += 1;
            }

            // SERIE_NAME is the text column the chart uses to label this row's series.
            drChart["SERIE_NAME"] = EmployeeForm_salaryChart_chartSerieName_Employee;
            dtChart.Rows.Add(drChart);

            //Ahora el grafico comparativo, contra el nivel salarial
            Dictionary<string, double> avgValueList = new Dictionary<string, double>();

            //El resultado de la consulta, vendra desordenado
            //PERO SOLO devolverá los registros de un trabajador, por lo que no
            //es necesario reordenarlos
            foreach (DataColumn dc in dtChart.Columns)
            {
                // For each chart column, same-level rows whose indexDate matches its name are
                // summed and counted. The average is stored when the matching block reaches the
                // last row, or at the first non-matching row after it, which also ends the scan,
                // so only the first contiguous block is counted. Example: rows dated A, A, B with
                // 100, 200, 300 give A = 150 (stored at row 2, keyed from row 1) and B = 300
                // (stored because row 2 is last). SERIE_NAME matches nothing and adds no entry.
                int rMed = 0;
                double valueMed = 0;
                double datSer = 0;
                bool previousRLevel = false;

                foreach (DataRow drLevel in dtSalaryGrossEmps.Rows)
                {
                    if (dc.ColumnName == ((DateTime)drLevel["indexDate"]).ToShortDateString())
                    {
                        valueMed += Convert.ToDouble(drLevel["EmployeeSalaryConceptValue"]);
                        datSer++;
                        previousRLevel = true;
                        if (dtSalaryGrossEmps.Rows.Count - 1 == rMed)
                        {
                            avgValueList.Add(((DateTime)drLevel["indexDate"]).ToShortDateString(), valueMed / datSer);
                        }
                    }
                    else if (previousRLevel == true)
                    {
                        previousRLevel = false;
                        avgValueList.Add(((DateTime)dtSalaryGrossEmps.Rows[rMed - 1]["indexDate"]).ToShortDateString(), valueMed / datSer);
                        break;
                    }

                    rMed++;
                }


            }

            // Without any average the second row is not added, so the chart shows only the
            // employee series.
            if (avgValueList.Count > 0)
            {
                //Agregamos las filas con los datos
                drChart = dtChart.NewRow();

                //Ahora agregamos los datos del año y los calculos de la media
                foreach (DataColumn dc in dtChart.Columns)
                {
                    // Dates with no average keep DBNull in this row, which DontPlot leaves as
                    // gaps; each value that is set gets a row-1 label at that column's ordinal.
                    if (avgValueList.ContainsKey(dc.ColumnName))
                    {
                        drChart[dc.ColumnName] = avgValueList[dc.ColumnName];

                        textAppearance = new ChartTextAppearance();
                        textAppearance.Visible = true;
                        textAppearance.Row = 1;
                        textAppearance.Column = dc.Ordinal;
                        textAppearance.ChartTextFont = new Font("Arial", 8, FontStyle.Bold);
                        textAppearance.ItemFormatString = "<DATA_VALUE:#,##0.00 €>";
                        textAppearance.HorizontalAlign = StringAlignment.Near;
                        textAppearance.VerticalAlign = StringAlignment.Near;
                       
                        this.salaryChart.LineChart.ChartText.Add(textAppearance);
                        iColumn += 1;
                    }
                }

                // The work-level caption comes from _workLevelItems by the employee's WorkLevel
                // ID; an ID of zero or less, or no matching item, leaves it empty, so the series
                // name gets " ()" in place of $WORKLEVEL$.
                string workLevelName = "";

                if (_empleado.WorkLevel.ID > 0)
                {
                    Infragistics.Win.ValueListItem workLevelItem = _workLevelItems.FindByDataValue(_empleado.WorkLevel.ID);
                    if (workLevelItem != null)
                    { workLevelName = workLevelItem.DisplayText; }
                }

                drChart["SERIE_NAME"] = EmployeeForm_salaryChart_chartSerieName_EmployeeSameLevel.Replace("$WORKLEVEL$", " (" + workLevelName + ")");
                dtChart.Rows.Add(drChart);
            }

            // A count of one means only SERIE_NAME exists, i.e. the employee had no periods; a
            // blank Double column and an empty row give the chart a numeric column to bind, and
            // this " " column is what SetSalaryChartTabData checks to hide the legend.
            if (dtChart.Columns.Count == 1)
            {
                dColumn = new DataColumn(" ", typeof(System.Double), null, MappingType.Element);
                dtChart.Columns.Add(dColumn);

                DataRow drBlank = dtChart.NewRow();                    
                dtChart.Rows.Add(drBlank);
            }


            return dtChart;
        }

        private void competencesChart_FillSceneGraph(object sender, FillSceneGraphEventArgs e)
        {
            // Draws alternating LightBlue and transparent bands behind the competences chart, one
            // per run of consecutive rows in _jobCompetencesRows with the same AreaID, each
            // spanning Y values 0 to 5 and labelled with the run's AreaName.
            IAdvanceAxis xX = (IAdvanceAxis)e.Grid["X"];
            IAdvanceAxis yY = (IAdvanceAxis)e.Grid["Y"];

            if (xX == null || yY == null)
                return;

            // Pixel Y grows downward, so Map(0) lies below Map(5) and this difference is the
            // positive band height; bands are drawn from Map(5) down.
            int height = (int)yY.Map(0) - (int)yY.Map(5);

            Color color = Color.LightBlue;

            if (_jobCompetencesRows.Length > 0)
            {
                int start = 0;

                // getLastCommonAreaIndex returns the first index with a different AreaID, or the
                // row count if the area runs to the end, so end is always exclusive.
                int end = getLastCommonAreaIndex(start);

                // When the first run already reaches the end there is a single area, and the else
                // branch draws one band over all rows.
                if (end < _jobCompetencesRows.Length)
                {
                    while (end < _jobCompetencesRows.Length)
                    {
                        // A band ends half a category step before the next run's first item. With
                        // X mapped to 100, 150, 200, 250 for indexes 0 to 3, start 0 and end 3
                        // give 250 - 100 - (250 - 200) / 2 = 125 pixels.
                        int width = (int)xX.Map(end) - (int)xX.Map(start) - ((int)xX.Map(end) - (int)xX.Map(end - 1)) / 2;

                        string areaName = _jobCompetencesRows[start]["AreaName"].ToString();

                        drawRectangle((int)xX.Map(start), (int)yY.Map(5), width, height, color, e, areaName);

                        // Toggling the colour after every band makes adjacent areas alternate
                        // between shaded and unshaded.
                        if (color == Color.LightBlue)
                        {
                            color = Color.Transparent;
                        }
                        else
                        {
                            color = Color.LightBlue;
                        }

                        start = end;
                        end = getLastCommonAreaIndex(start);

                        // The final run has no following item to measure a half step from, so its
                        // band stops exactly at the last item's X position; a final run of one row
                        // gets zero width.
                        if (end >= _jobCompetencesRows.Length)
                        {
                            width = (int)xX.Map(_jobCompetencesRows.Length - 1) - (int)xX.Map(start);
                            areaName = _jobCompetencesRows[start]["AreaName"].ToString();

                            drawRectangle((int)xX.Map(start), (int)yY.Map(5), width, height, color, e, areaName);
                        }

                    }
                }
                else
                {
                    int width = (int)xX.Map(_jobCompetencesRows.Length - 1) - (int)xX.Map(start);
                    string areaName = _jobCompetencesRows[start]["AreaName"].ToString();

                    drawRectangle((int)xX.Map(start), (int)yY.Map(5), width, height, color, e, areaName);
                }
            }
        }

        private int getLastCommonAreaIndex(int start)
        {
            // Returns the index of the first row after start whose AreaID text differs, or the row
            // count when the run reaches the end, so the result is an exclusive end greater than
            // start; start must be a valid row index.
            string areaID = _jobCompetencesRows[start]["AreaID"].ToString();

            for (int i = start; i < _jobCompetencesRows.Length; i++)
            {
                if (_jobCompetencesRows[i]["AreaID"].ToString() != areaID)
                {
                    return i;
                }
            }

            return _jobCompetencesRows.Length;
        }

        private void drawRectangle(int x, int y, int width, int height, Color color, FillSceneGraphEventArgs e, string areaName)
        {
            IAdvanceAxis xX = (IAdvanceAxis)e.Grid["X"];
            IAdvanceAxis yY = (IAdvanceAxis)e.Grid["Y"];

            // The band uses a fill opacity of 35 and a transparent stroke, and is placed on the
            // chart layer of the current scene.
            Infragistics.UltraChart.Core.Primitives.Box b = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(x, y, width, height));

            b.PE.FillOpacity = 35;
            b.PE.Fill = color;
            b.PE.Stroke = Color.Transparent;
            b.PE.StrokeWidth = 1;
            b.Layer = e.ChartCore.GetChartLayer();
            b.Chart = competencesChart.ChartType;

            Infragistics.UltraChart.Core.Primitives.Text t = new Infragistics.UltraChart.Core.Primitives.Text();
            t.PE.Fill = Color.Blue;
            // The label occupies the band's top, with a height of half the pixel distance between
            // Y values 4 and 5.
            t.bounds = new Rectangle(x, y, width, ((int)yY.Map(4) - (int)yY.Map(5)) / 2);
            t.SetTextString(areaName);

            // Both primitives are appended to this pass's scene graph, box first, then label.
            e.SceneGraph.Add(b);
            e.SceneGraph.Add(t);
        }

        private void btnCompetencesChartExportImage_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnCompetencesChartExportImage_Click:", Log.DEBUG);
            // Lets the user pick a file, saves the competences chart in the chosen image format
            // and offers to open the result.
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jpg|Graphics Interchange Format (*.gif)|*.gif";
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            ImageFormat iFormat;

            // FilterIndex is one-based and follows the order of the filter string: 1 PNG, 2 JPEG,
            // 3 GIF; any other value falls back to PNG.
            switch (dialog.FilterIndex)
            {
                case 1:
                    iFormat = ImageFormat.Png;
                    break;
                case 2:
                    iFormat = ImageFormat.Jpeg;
                    break;
                case 3:
                    iFormat = ImageFormat.Gif;
                    break;
                default:
                    iFormat = ImageFormat.Png;
                    break;
            }
            try
            {
                this.competencesChart.SaveTo(dialog.FileName, iFormat);

                // The file is opened only if the user answers Yes and the file exists after
                // saving; opening passes only the file name to Process.Start.
                if (NeoMessage.Show(2, Program.AppName, "", EmployeeForm_salaryChart_msgconfirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes
                    && File.Exists(dialog.FileName))
                {
                    new Process { StartInfo = { FileName = dialog.FileName } }.Start();
                }

            }
            catch
            {
                // Any exception from saving or opening ends here: the user sees the failure
                // message and an error is logged.
                NeoMessage.Show(1, Program.AppName, "", EmployeeForm_salaryChart_msgExportToImageFAIL, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                Log.Write("EmployeeForm_btnCompetencesChartExportImage_Click: error al exportar la grafica", Log.ERROR);
            }
        }

        private void btnCompetencesChartShowOnlyCompulsory_Click(object sender, EventArgs e)
        {
            // Flips the compulsory-only flag, shows the matching checkbox image and rebuilds the
            // competences chart through SetCompetencesChartTabData.
            _compChartShowOnlyCompulsory = !_compChartShowOnlyCompulsory;

            if (_compChartShowOnlyCompulsory)
            {
                btnCompetencesChartShowOnlyCompulsory.Image = global::Neo.Properties.Resources._16_CHECKBOX_CHECKED;
            }
            else
            {
                btnCompetencesChartShowOnlyCompulsory.Image = global::Neo.Properties.Resources._16_CHECKBOX_EMPTY;
            }

            SetCompetencesChartTabData();
        }

        private void cmbCompetenceChartSelectJob_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of job selection rebuilds the chart from the current combo value.
            SetCompetencesChartTabData();
        }

        private void btnShowCompChartFullScreen_Click(object sender, EventArgs e)
        {
            // Each employee's full-screen competences chart is identified by the tag
            // "EmployeeCompetencesChart-" plus the employee ID, so an open one is reused rather
            // than opened again.
            MDIMain mdiMain = (MDIMain)MdiParent;
            bool foundByParams = false;
            string tagTxt = "EmployeeCompetencesChart-" + _empleado.ID;



            foreach (Form md in ParentForm.MdiChildren)
            {
                // An existing match has its tab moved right after this form's tab and is
                // activated; the scan stops at the first match.
                if (md.Tag.ToString() == tagTxt)
                {
                    MdiTab tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(md);
                    tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.AfterSelectedTab);
                    md.Activate();
                    foundByParams = true;
                    break;
                }
            }


            if (foundByParams == false)
            {
                // Without a match, a new maximized chart form is created, tagged and shown as a
                // child of the same MDI parent, and its tab is placed after this form's tab.
                EmployeeCompetencesChart cr = new EmployeeCompetencesChart(_empleado.ID);

                cr.MdiParent = this.ParentForm;
                cr.WindowState = FormWindowState.Maximized;
                cr.Tag = tagTxt;
                cr.Show();
                
                MdiTab tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(cr);
                tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.AfterSelectedTab);
            }
        }

        /// <summary>
        /// Completar los componentes del tab de competencias
        /// </summary>
        /// <returns></returns>
        private void SetCompetencesChartTabData()
        {
            // Sets captions, binds the job combo once, then rebinds the chart to a freshly built
            // table and formats it. Finally it adjusts the axis extents depending on whether the
            // table signals no data.
            Log.Write("EmployeeForm.SetCompetencesChartTabData", Log.DEBUG);

            btnShowCompChartFullScreen.Text = EmployeeForm_btn_btnShowCompChartFullScreen;
            btnShowCompChartFullScreen.ToolTipText = EmployeeForm_btn_btnShowCompChartFullScreen_ToolTip;

            btnCompetencesChartShowOnlyCompulsory.Text = EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory;
            btnCompetencesChartShowOnlyCompulsory.ToolTipText = EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory_Tooltip;


            // The combo is bound only while it is empty, so later refreshes keep the user's
            // selection.
            if (cmbCompetenceChartSelectJob.Items.Count == 0)
            {
                BindCmbChartCompetencesSelectJob();
            }

            DataTable dtChartData = CreateDataTable_CompetencesChart();
            competencesChart.DataSource = dtChartData;

           
            FormatCompetencesChart();

            // A NODATA column marks an empty table, so the Y extent is shrunk and the chart
            // refreshed. Otherwise the X label area grows with _nameMaxLenght: a value of 30 gives
            // an extent of 120.
            if (dtChartData.Columns["NODATA"] != null)
            // Si la gráfica no tiene datos, variar la posición de la leyenda,
            // para que no se solape con la gráfica.
            {
                competencesChart.Legend.Visible = true;
                

                competencesChart.Axis.Y.Extent = 5; //define the size of the axis label

                
                competencesChart.Refresh();
            }
            else
            {
                competencesChart.Legend.Visible = true;
                competencesChart.Axis.X.Extent = _nameMaxLenght * 4; //define the size of thxe axis label
            }
        }

        /// <summary>
        /// Carga el cmb para seleccionar el puesto/s de los que se mostrara
        /// la info en el grafico de competencias
        /// </summary>
        private void BindCmbChartCompetencesSelectJob()
        {
            // Loads the employee's job relations with ID.Type "EO", not consolidated and with no
            // EndDate, and binds the distinct jobs to the combo as JobID values with JobName text.
            List<R_Employee_Job> empJobs = new List<R_Employee_Job>();

            using (new NHSession())
            {
                //Obtenemos la lista de los puestos laborales relacionados con un empleado           
                Dictionary<string, object> dicFilter = new Dictionary<string, object>();
                dicFilter.Add("ID.EmpID", _empleado.ID);
                dicFilter.Add("ID.Type", "EO");
                dicFilter.Add("ID.IsNotConsolidated", false);
                dicFilter.Add("EndDate", null);

                Dictionary<string, object> dicExtraColumns = new Dictionary<string, object>();
                // Job is fetched by join so that empJob.Job.ID and Name can be read after the
                // session scope closes.
                dicExtraColumns.Add("Job", (int)NHibernate.FetchMode.Join);

                empJobs = new R_Employee_JobDao().ListByProperties(dicFilter, dicExtraColumns);
            }

            //Componemos la tabla con la que enlazar el comboBox
            DataTable dt = new DataTable();
            dt.Columns.Add("JobID", typeof(int));
            dt.Columns.Add("JobName", typeof(string));

            // DisplayMember and ValueMember are set before DataSource, so the binding uses them
            // when the table is assigned.
            cmbCompetenceChartSelectJob.ComboBox.DisplayMember = "JobName";
            cmbCompetenceChartSelectJob.ComboBox.ValueMember = "JobID";

            //Nos aseguramos de que el cmbWork esta limpio!
            if (cmbCompetenceChartSelectJob.Items.Count > 0)
            {
                // Leftover items are cleared before the data source is set.
                cmbCompetenceChartSelectJob.Items.Clear();
            }

            cmbCompetenceChartSelectJob.DropDownStyle = ComboBoxStyle.DropDownList;
            
            List<int> jobsIDinserted = new List<int>();

            //Remplazamos la solución anterior por la que une todas las competencias
            //sin comprobar que sean de diferentes puestos.
            foreach (R_Employee_Job empJob in empJobs)
            {                
                // A job reached through several relations is listed once, keeping the first
                // relation's name; jobsIDinserted records the IDs already added.
                if (jobsIDinserted.Contains(empJob.Job.ID) == false)
                {
                    DataRow dr = dt.NewRow();
                    dr["JobID"] = empJob.Job.ID;
                    dr["JobName"] = empJob.Job.Name;

                    dt.Rows.Add(dr);                    
                    jobsIDinserted.Add(empJob.Job.ID);
                }
            }

            cmbCompetenceChartSelectJob.ComboBox.DataSource = dt;
        }
    }
}
