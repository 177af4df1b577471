/*
 * Builds salary charts on a tabbed form and exports the selected chart as an image or its data as
 * an Excel sheet. The constructor loads localized strings into fields, applies them to the
 * toolbar, group boxes and tabs, and hides the line, bar and pie tabs. Each chart's Load handler
 * builds a DataTable and binds it. SalaryBarDataTable fills _distributionOfSalary, which
 * PieDataTable reads, and OUSalaryBarDataTable fills _dataTableTotalSalaryByOU and both maxima,
 * which the total chart's Load handler reads. So those builders must run before their readers. The
 * toolbar handler branches on the selected tab's key to decide what is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JallaRa;
using Neo.forms;
using Neo.Properties;
using NeoUtils;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using System.IO;

namespace Neo.forms.application.charts
{
    public partial class SalaryChartsForm : Form
    {

        /// <summary>
        /// Reads every caption and message of the form from the "labels" resource assembly into
        /// string fields. ResourceManager.GetString returns null for a missing key, so a missing
        /// entry leaves that field null rather than throwing.
        /// </summary>
        private void InitializeLabels()
        {

            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", myAssembly);
            if (rm != null)
            {
                //Labels
                this.SalaryChartsForm_ultraGroupBoxBarChart_lblTitle = rm.GetString("SalaryChartsForm_ultraGroupBoxBarChart_lblTitle");
                this.SalaryChartsForm_textBoxBarChart_Label = rm.GetString("SalaryChartsForm_textBoxBarChart_Label");
                this.SalaryChartsForm_ultraGroupBoxPieChart_lblTitle = rm.GetString("SalaryChartsForm_ultraGroupBoxPieChart_lblTitle");
                this.SalaryChartsForm_textBoxPieChart_Label = rm.GetString("SalaryChartsForm_textBoxPieChart_Label");
                this.SalaryChartsForm_ultraGroupBoxOUBarChart_lblTitle = rm.GetString("SalaryChartsForm_ultraGroupBoxOUBarChart_lblTitle");
                this.SalaryChartsForm_textBoxOUBarChart_Label = rm.GetString("SalaryChartsForm_textBoxOUBarChart_Label");
                this.SalaryChartsForm_lbl_salaryRange1 = rm.GetString("SalaryChartsForm_lbl_salaryRange1");
                this.SalaryChartsForm_lbl_salaryRange2 = rm.GetString("SalaryChartsForm_lbl_salaryRange2");
                this.SalaryChartsForm_lbl_salaryRange3 = rm.GetString("SalaryChartsForm_lbl_salaryRange3");
                this.SalaryChartsForm_lbl_salaryRange4 = rm.GetString("SalaryChartsForm_lbl_salaryRange4");
                this.SalaryChartsForm_lbl_salaryRange5 = rm.GetString("SalaryChartsForm_lbl_salaryRange5");
                this.SalaryChartsForm_lbl_salaryRange6 = rm.GetString("SalaryChartsForm_lbl_salaryRange6");
                this.SalaryChartsForm_lbl_salaryRange7 = rm.GetString("SalaryChartsForm_lbl_salaryRange7");
                this.SalaryChartsForm_ultraToolbarsManager_lblSave = rm.GetString("SalaryChartsForm_ultraToolbarsManager_lblSave");
                this.SalaryChartsForm_ultraTabControl1_LineChartTab_title = rm.GetString("SalaryChartsForm_ultraTabControl1_LineChartTab_title");
                this.SalaryChartsForm_ultraTabControl1_BarChartTab_title = rm.GetString("SalaryChartsForm_ultraTabControl1_BarChartTab_title");
                this.SalaryChartsForm_ultraTabControl1_PieChartTab_title = rm.GetString("SalaryChartsForm_ultraTabControl1_PieChartTab_title");
                this.SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_title = rm.GetString("SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_title");
                this.SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_title = rm.GetString("SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_title");
                this.SalaryChartsForm_msgExportToImageFAIL = rm.GetString("SalaryChartsForm_msgExportToImageFAIL");
                this.SalaryChartsForm_msgExportToImageOK = rm.GetString("SalaryChartsForm_msgExportToImageOK");
                this.SalaryChartsForm_msgconfirmOpenExcelFile = rm.GetString("SalaryChartsForm_msgconfirmOpenExcelFile");
                this.SalaryChartsForm_uGrid_confirmOpenExcelFile = rm.GetString("SalaryChartsForm_uGrid_confirmOpenExcelFile");
                this.SalaryChartsForm_strErrorExportToExcel = rm.GetString("SalaryChartsForm_strErrorExportToExcel");
                this.SalaryChartsForm_lbl_MeanSalary = rm.GetString("SalaryChartsForm_lbl_MeanSalary");
                this.SalaryChartsForm_lbl_OrganizativeUnit = rm.GetString("SalaryChartsForm_lbl_OrganizativeUnit");
                this.SalaryChartsForm_lbl_TotalSalary = rm.GetString("SalaryChartsForm_lbl_TotalSalary"); 
                this.SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_titleTop = rm.GetString("SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_titleTop");
                this.SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_titleTop = rm.GetString("SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_titleTop");
                this.SalaryChartsForm_ultraToolbarsManager_lblSaveExcel = rm.GetString("SalaryChartsForm_ultraToolbarsManager_lblSaveExcel");
                this.SalaryChartsForm_ultraToolbarsManager_lblSaveImage = rm.GetString("SalaryChartsForm_ultraToolbarsManager_lblSaveImage");
                this.SalaryChartsForm_ultraToolbarsManager_lblSaveExcel_Tooltip = rm.GetString("SalaryChartsForm_ultraToolbarsManager_lblSaveExcel_Tooltip");
                this.SalaryChartsForm_ultraToolbarsManager_lblFileName1 = rm.GetString("SalaryChartsForm_ultraToolbarsManager_lblFileName1");
                this.SalaryChartsForm_ultraToolbarsManager_lblFileName2 = rm.GetString("SalaryChartsForm_ultraToolbarsManager_lblFileName2");

            }
        }

        /// <summary>
        /// Copies the strings loaded by InitializeLabels onto the controls, so it must run after
        /// that method. The tool keys "Save" and "btnExcel" are the same keys that
        /// ultraToolbarsManager1_ToolClick switches on.
        /// </summary>
        private void LoadI18N()
        {

            //Labels and ToolTips
            this.ultraToolbarsManager1.Tools["Save"].SharedProps.Caption = this.SalaryChartsForm_ultraToolbarsManager_lblSaveImage;
            this.ultraToolbarsManager1.Tools["btnExcel"].SharedProps.ToolTipText = this.SalaryChartsForm_ultraToolbarsManager_lblSaveExcel_Tooltip;
            this.ultraToolbarsManager1.Tools["btnExcel"].SharedProps.Caption = this.SalaryChartsForm_ultraToolbarsManager_lblSaveExcel;

            this.ultraGroupBoxBarChart.Text = this.SalaryChartsForm_ultraGroupBoxBarChart_lblTitle;
            this.textBoxBarChart.Text = this.SalaryChartsForm_textBoxBarChart_Label;
            this.ultraGroupBoxPieChart.Text = this.SalaryChartsForm_ultraGroupBoxPieChart_lblTitle;
            this.textBoxPieChart.Text = this.SalaryChartsForm_textBoxPieChart_Label;

            // TOP TAB Text (Title)
            this.ultraTabControl1.Tabs["LINECHARTTAB"].Text = this.SalaryChartsForm_ultraTabControl1_LineChartTab_title;
            this.ultraTabControl1.Tabs["BARCHARTTAB"].Text = this.SalaryChartsForm_ultraTabControl1_BarChartTab_title;
            this.ultraTabControl1.Tabs["PIECHARTTAB"].Text = this.SalaryChartsForm_ultraTabControl1_PieChartTab_title;
            this.ultraTabControl1.Tabs["BARCHARTOUAVERAGETAB"].Text = this.SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_title;
            this.ultraTabControl1.Tabs["BARCHARTOUTOTALTAB"].Text = this.SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_title;
        }

        /// <summary>
        /// Sets up the form in a fixed order: components first, then string fields, then captions,
        /// because LoadI18N reads the fields that InitializeLabels fills. Progress values of 0.2
        /// and 0.3 are reported here, and the chart Load handlers later move the bar on to 1.
        /// </summary>
        public SalaryChartsForm()
        {
            InitializeComponent();
            this.ultraToolbarsManager1.MdiMergeable = false;

            Program.SetProgressBarValue(0.2);
            // Aqui se cargan los litarles externos del componente (Carpeta: labels)
            this.InitializeLabels();
            //Aqui se carga el I18N de los litarles
            this.LoadI18N();
            // Only the two organizational-unit tabs stay visible. The hidden tabs' keys are still
            // handled by the Save branch of the toolbar handler.
            this.ultraTabControl1.Tabs["LINECHARTTAB"].Visible = false;
            this.ultraTabControl1.Tabs["BARCHARTTAB"].Visible = false;
            this.ultraTabControl1.Tabs["PIECHARTTAB"].Visible = false;

            this.Icon = Resources._16_CHART_BAR_ICO;
            Program.SetProgressBarValue(0.3);
        }

        /// <summary>
        /// Dispatches toolbar clicks by tool key. "Save" writes the chart of the selected tab to an
        /// image file. "btnExcel" exports the data of an organizational-unit tab through the hidden
        /// export grid. Any other key does nothing.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Save":
                    SaveFileDialog saveChartsFileDialog = new SaveFileDialog();
                    // The order of the three filter entries matters: FilterIndex is 1-based and is
                    // mapped to an image format by position below.
                    saveChartsFileDialog.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jpg|Graphics Interchange Format (*.gif)|*.gif";
                    saveChartsFileDialog.FileName = "GraficaSalarial";

                    // Cancelling the dialog leaves the method before any file is written.
                    if (saveChartsFileDialog.ShowDialog() != DialogResult.OK) return;

                    string fileType = saveChartsFileDialog.FilterIndex.ToString();
                    System.Drawing.Imaging.ImageFormat fileFormat;
                    // FilterIndex is turned into a string and parsed back. For example, choosing
                    // the second entry (*.jpg) gives 2 and selects Jpeg. Any index outside 1 to 3
                    // falls back to Png.
                    switch (Int32.Parse(fileType))
                    {
                        case 1:
                            fileFormat = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        case 2:
                            fileFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case 3:
                            fileFormat = System.Drawing.Imaging.ImageFormat.Gif;
                            break;
                        default:
                            fileFormat = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                    }
                    try
                    {
                        // Only the chart that belongs to the selected tab is saved. A tab key not
                        // listed here writes nothing, but the open-file question is still asked.
                        switch (this.ultraTabControl1.SelectedTab.Key)
                        {
                            case "LINECHARTTAB":
                                this.lineChart.SaveTo(saveChartsFileDialog.FileName, fileFormat);
                                break;
                            case "BARCHARTTAB":
                                this.salaryBar.SaveTo(saveChartsFileDialog.FileName, fileFormat);
                                break;
                            case "PIECHARTTAB":
                                this.salaryPieChart.SaveTo(saveChartsFileDialog.FileName, fileFormat);
                                break;
                            case "BARCHARTOUAVERAGETAB":
                                this.OUSalaryBarChart.SaveTo(saveChartsFileDialog.FileName, fileFormat);
                                break;
                            case "BARCHARTOUTOTALTAB":
                                this.OUSalaryBarChartTotal.SaveTo(saveChartsFileDialog.FileName, fileFormat);
                                break;

                        }
                        // After saving, the user is asked whether to open the file. On Yes, and
                        // only if the file exists on disk, a process is started with the file path
                        // as its file name.
                        if (NeoMessage.Show(2, Program.AppName, "", SalaryChartsForm_msgconfirmOpenExcelFile,
                            this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            if (File.Exists(saveChartsFileDialog.FileName))
                            {
                                System.Diagnostics.Process proceso = new System.Diagnostics.Process();
                                proceso.StartInfo.FileName = saveChartsFileDialog.FileName;
                                proceso.Start();
                            }
                        }

                    }
                    catch
                    {
                        // Every exception from saving or from starting the process ends here. The
                        // user sees one generic failure message, and the exception itself is
                        // discarded.
                        NeoMessage.ShowError(Program.AppName, (SalaryChartsForm_msgExportToImageFAIL));
                    }
                    break;
                // Only the average and total organizational-unit tabs export to Excel. On any
                // other tab the button does nothing.
                case "btnExcel":
                    switch (this.ultraTabControl1.SelectedTab.Key)
                    {
                        case "BARCHARTOUAVERAGETAB":
                            // The export grid is rebound to the average chart's own table. Column
                            // 0 holds the unit name and column 1 the mean. Headers are renamed
                            // after DataBind because binding creates the columns.
                            this.ultraGridExcelExport.DataSource = this.OUSalaryBarChart.DataSource;
                            this.ultraGridExcelExport.DataBind();
                            ultraGridExcelExport.DisplayLayout.Bands[0].Columns[0].Header.Caption = SalaryChartsForm_lbl_OrganizativeUnit;
                            ultraGridExcelExport.DisplayLayout.Bands[0].Columns[1].Header.Caption = SalaryChartsForm_lbl_MeanSalary;
                            this.ExportGridToExcel();
                            break;
                        case "BARCHARTOUTOTALTAB":
                            // The total table comes from the field filled by OUSalaryBarDataTable,
                            // so this branch depends on that method having run during the average
                            // chart's Load.
                            this.ultraGridExcelExport.DataSource = this._dataTableTotalSalaryByOU;
                            this.ultraGridExcelExport.DataBind();
                            ultraGridExcelExport.DisplayLayout.Bands[0].Columns[0].Header.Caption = SalaryChartsForm_lbl_OrganizativeUnit;
                            ultraGridExcelExport.DisplayLayout.Bands[0].Columns[1].Header.Caption = SalaryChartsForm_lbl_TotalSalary;
                            this.ExportGridToExcel();
                            break;

                    }
                    break;
            }
        }

        /// <summary>
        /// Asks for a target .xls path, writes the export grid to it, and offers to open the
        /// result. It works on whatever the grid is bound to at the moment, so callers bind and
        /// caption the grid first.
        /// </summary>
        private void ExportGridToExcel()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel(*.xls)|*.xls";
            // The dialog starts on the desktop. The suggested name depends on the selected tab,
            // and other tabs leave the name empty.
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            switch (this.ultraTabControl1.SelectedTab.Key)
            {
                case "BARCHARTOUAVERAGETAB":
                    saveFileDialog.FileName = this.SalaryChartsForm_ultraToolbarsManager_lblFileName1 + ".xls";
                    break;
                case "BARCHARTOUTOTALTAB":
                    saveFileDialog.FileName = this.SalaryChartsForm_ultraToolbarsManager_lblFileName2 + ".xls";
                    break;
            }
            
            // Cancelling returns before the wait cursor is raised, so the Inc/Dec pair below stays
            // balanced.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // IncWaitCursor is matched by DecWaitCursor after the try/catch. Because the catch
            // swallows every exception, the decrement runs whether or not the export succeeds.
            Program.IncWaitCursor();
            try
            {
                Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter excelExport = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter();
                // A new exporter is created for each call and writes the grid's current rows and
                // column captions to the chosen file.
                excelExport.Export(this.ultraGridExcelExport, saveFileDialog.FileName);

                if (NeoMessage.ShowQuestion(Program.AppName, SalaryChartsForm_uGrid_confirmOpenExcelFile) == DialogResult.Yes)
                {
                    if (File.Exists(saveFileDialog.FileName))
                    {
                        System.Diagnostics.Process proceso = new System.Diagnostics.Process();
                        proceso.StartInfo.FileName = saveFileDialog.FileName;
                        proceso.Start();
                    }
                }
        }
            catch
            {
                // Failures in export or in opening the file are reported with a single localized
                // message.
                NeoMessage.ShowError(Program.AppName, SalaryChartsForm_strErrorExportToExcel);
            }
            Program.DecWaitCursor();
        }


        /// <summary>
        /// Binds the line chart to a table built in memory. No database is read for this chart.
        /// </summary>
        private void lineChart_Load(object sender, EventArgs e)
        {
            this.lineChart.DataSource = SalaryLineDataTable();
            this.lineChart.Data.DataBind();
        }

        /// <summary>
        /// Building this table also queries the salaries and fills _distributionOfSalary, which the
        /// pie chart's table depends on.
        /// </summary>
        private void salaryBar_Load(object sender, EventArgs e)
        {
            this.salaryBar.DataSource = SalaryBarDataTable();
            this.salaryBar.Data.DataBind();
            Program.SetProgressBarValue(0.6);
            // Sets the line thickness of the column-line chart to zero, so no line is drawn over
            // the columns.
            salaryBar.ColumnLineChart.Line.Thickness = 0;
        }

        /// <summary>
        /// PieDataTable reads _distributionOfSalary, so the bar chart's table must already be built
        /// when this runs.
        /// </summary>
        private void salaryPieChart_Load(object sender, EventArgs e)
        {
            this.salaryPieChart.DataSource = PieDataTable();
            this.salaryPieChart.Data.DataBind();
            Program.SetProgressBarValue(0.8);
        }

        /// <summary>
        /// Builds both organizational-unit tables in one pass. This handler returns the average
        /// table and leaves the total table and both maxima in fields for
        /// OUSalaryBarChartTotal_Load.
        /// </summary>
        private void OUSalaryBarChart_Load(object sender, EventArgs e)
        {
            DataTable dt = this.OUSalaryBarDataTable();
            this.OUSalaryBarChart.DataSource = dt;
            OUSalaryBarChart.DataBind();
            // The export grid is bound to the average table here as well, so it holds data even
            // before the Excel button rebinds it.
            this.ultraGridExcelExport.DataSource = dt;
            this.ultraGridExcelExport.DataBind();
            // The Y axis runs 1000 above the highest average. For example, a top average of 32,500
            // gives a maximum of 33,500.
            OUSalaryBarChart.Axis.Y.RangeMax = _maxAverageSalary + 1000;
             OUSalaryBarChart.TitleLeft.Text = this.SalaryChartsForm_lbl_MeanSalary;
            this.OUSalaryBarChart.TitleLeft.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            this.OUSalaryBarChart.TitleLeft.FontColor = Color.Gray;
            this.OUSalaryBarChart.TitleLeft.HorizontalAlign = StringAlignment.Center;
            this.OUSalaryBarChart.TitleTop.Text = this.SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_titleTop;
            Program.SetProgressBarValue(0.9);
        }

        /// <summary>
        /// Reuses the total table stored by OUSalaryBarDataTable rather than querying again, so
        /// OUSalaryBarChart_Load must have run first.
        /// </summary>
        private void OUSalaryBarChartTotal_Load(object sender, EventArgs e)
        {
            DataTable dt = this._dataTableTotalSalaryByOU;
            this.OUSalaryBarChartTotal.DataSource = dt;
            OUSalaryBarChartTotal.DataBind();
            // The Excel button rebinds the export grid to the table of the selected tab before
            // renaming its two column headers.
            this.ultraGridExcelExport.DataSource = dt;
            // Same headroom rule as the average chart. A highest unit total of 120,000 gives an
            // axis maximum of 121,000.
            OUSalaryBarChartTotal.Axis.Y.RangeMax = _maxTotalSalary + 1000;

            // This is the last progress step, so the bar reaches 1 when the total chart has
            // loaded.
            Program.SetProgressBarValue(1);

            OUSalaryBarChartTotal.TitleLeft.Text = this.SalaryChartsForm_lbl_TotalSalary;
            this.OUSalaryBarChartTotal.TitleLeft.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            this.OUSalaryBarChartTotal.TitleLeft.FontColor = Color.Gray;
            this.OUSalaryBarChartTotal.TitleLeft.HorizontalAlign = StringAlignment.Center;
            this.OUSalaryBarChartTotal.TitleTop.Text = this.SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_titleTop;
        }
    

    #region dataSources

        /// <summary>
        /// Returns a table with one string column "Employee" and five Int32 columns named by year,
        /// holding one constant row. Its shape is fixed, so adding a year means adding both a
        /// column and its value.
        /// </summary>
        private DataTable SalaryLineDataTable()
        {
            DataTable salaryDataTable = new DataTable();

            //define columns for DataTable
            DataColumn colEmployee = new DataColumn("Employee",
                typeof(System.String), null, MappingType.Element);
            salaryDataTable.Columns.Add(colEmployee);

            DataColumn col2005 = new DataColumn("2005",
                typeof(System.Int32), null, MappingType.Element);
            salaryDataTable.Columns.Add(col2005);
            DataColumn col2006 = new DataColumn("2006",
                typeof(System.Int32), null, MappingType.Element);
            salaryDataTable.Columns.Add(col2006);
            DataColumn col2007 = new DataColumn("2007",
                typeof(System.Int32), null, MappingType.Element);
            salaryDataTable.Columns.Add(col2007);
            DataColumn col2008 = new DataColumn("2008",
                typeof(System.Int32), null, MappingType.Element);
            salaryDataTable.Columns.Add(col2008);
            DataColumn col2009 = new DataColumn("2009",
                typeof(System.Int32), null, MappingType.Element);
            salaryDataTable.Columns.Add(col2009);


            DataRow dr = salaryDataTable.NewRow();
            dr["Employee"] = "Luis Romero";
            dr["2005"] = 20000;
            dr["2006"] = 20000;
            dr["2007"] = 25000;
            dr["2008"] = 28000;
            dr["2009"] = 35000;
            salaryDataTable.Rows.Add(dr);

            return salaryDataTable;
        }

        /// <summary>
        /// Loads the active gross-salary items inside a session scope and keeps the list in
        /// _allActiveSalaryList. It then counts open salaries (EndDate null) into seven bands and
        /// stores the counts in _distributionOfSalary. It returns a Salary/People table with one
        /// row per band, in band order.
        /// </summary>
        private DataTable SalaryBarDataTable()
        {
            List<Orh_Emp_EmployeeSalary> allSalaryList = new List<Orh_Emp_EmployeeSalary>();
            using (new NHSession())
            {
                allSalaryList = new Orh_Emp_EmployeeSalaryDao().ListActiveSalaryItemsByConcept("ADMITEM_SALARY_GROSS",true);
            }
            this._allActiveSalaryList = allSalaryList;

            //Calcular rangos:
            double l;
            int[] salaryRange = {0, 0, 0, 0, 0, 0, 0};
            int range1 = 0, range2 = 0, range3 = 0, range4 = 0, range5 = 0, range6 = 0, range7 = 0;
            foreach (Orh_Emp_EmployeeSalary s in allSalaryList)
            {
                // Coger el ultimo sueldo
                if (s.EndDate == null)
                {
                    l = Convert.ToDouble(s.ConceptValue);
                    // Bands are half-open, upper bound exclusive, in steps of 5000 from 15,000 to
                    // 40,000. For example, 27,500 fails the tests below 15,000, 20,000 and 25,000
                    // and lands in index 3. Exactly 40,000 or more goes to index 6.
                    if (l < 15000)
                    { range1++; salaryRange[0]++; }
                    else if (l < 20000)
                    { range2++; salaryRange[1]++; }
                    else if (l < 25000)
                        { range3++; salaryRange[2]++; }
                    else if (l < 30000)
                    { range4++; salaryRange[3]++; }
                    else if (l < 35000)
                    { range5++; salaryRange[4]++; }
                    else if (l < 40000)
                    { range6++; salaryRange[5]++; }
                    else
                    { range7++; salaryRange[6]++; }
                }
            }
            // The array is stored as a field because PieDataTable reads the same seven counts. Its
            // order must stay aligned with the seven range labels.
            this._distributionOfSalary = salaryRange;

            //Configurar el rango del eje vertical
            salaryBar.Axis.Y.RangeMax = 10;

            //Crear DataTable();
            DataTable dt = new DataTable();
            DataColumn colSalary = new DataColumn("Salary",
                typeof(System.String), null, MappingType.Element);
            dt.Columns.Add(colSalary);

            DataColumn colPeople = new DataColumn("People",
                typeof(System.Int32), null, MappingType.Element);
            dt.Columns.Add(colPeople);

            DataRow dr = dt.NewRow();
            
            // Row i pairs the label SalaryChartsForm_lbl_salaryRange(i+1) with
            // _distributionOfSalary[i]. This mapping is the only link between the band limits
            // above and their captions.
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange1;
            dr["People"] = this._distributionOfSalary[0];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange2;
            dr["People"] = this._distributionOfSalary[1];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange3;
            dr["People"] = this._distributionOfSalary[2];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange4;
            dr["People"] = this._distributionOfSalary[3];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange5;
            dr["People"] = this._distributionOfSalary[4];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange6;
            dr["People"] = this._distributionOfSalary[5];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange7;
            dr["People"] = this._distributionOfSalary[6];
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Builds the same seven-row Salary/People table as SalaryBarDataTable but without
        /// querying. _distributionOfSalary must already be filled, or indexing it fails.
        /// </summary>
        private DataTable PieDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn colSalary = new DataColumn("Salary",
                typeof(System.String), null, MappingType.Element);
            dt.Columns.Add(colSalary);

            DataColumn colPeople = new DataColumn("People",
                typeof(System.Int32), null, MappingType.Element);
            dt.Columns.Add(colPeople);

            DataRow dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange1;
            dr["People"] = this._distributionOfSalary[0];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange2;
            dr["People"] = this._distributionOfSalary[1];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange3;
            dr["People"] = this._distributionOfSalary[2];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange4;
            dr["People"] = this._distributionOfSalary[3];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange5;
            dr["People"] = this._distributionOfSalary[4];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange6;
            dr["People"] = this._distributionOfSalary[5];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Salary"] = this.SalaryChartsForm_lbl_salaryRange7;
            dr["People"] = this._distributionOfSalary[6];
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Builds two tables with one row each per active department unit. The returned table holds
        /// the average gross salary and the other holds the total. Row order follows the order of
        /// the list returned by the DAO.
        /// </summary>
        private DataTable OUSalaryBarDataTable()
        {
            #region test Data Table
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            DataColumn colOrganizativeUnit = new DataColumn("OrganizativeUnit",
                typeof(System.String), null, MappingType.Element);
            dt.Columns.Add(colOrganizativeUnit);

            DataColumn colOrganizativeUnit2 = new DataColumn("OrganizativeUnit",
                typeof(System.String), null, MappingType.Element);
            dt2.Columns.Add(colOrganizativeUnit2);



            DataColumn colAverage = new DataColumn("AverageSalary",
                typeof(System.Double), null, MappingType.Element);
            dt.Columns.Add(colAverage);

            DataColumn colTotal = new DataColumn("TotalSalary",
                    typeof(System.Double), null, MappingType.Element);
            dt2.Columns.Add(colTotal);
            #endregion

            DataRow dr;
            DataRow dr2;
            List<Orh_Job_Job> allOUs = null;
            using (new NHSession())
            {
                var conditions = new Dictionary<string, Object>();
                // Units are filtered on Status 'A' and Department true. Only units matching both
                // are charted.
                conditions.Add("Status", 'A');
                conditions.Add("Department", true);
                allOUs = new Orh_Job_JobDao().ListByProperties(conditions);
            }
            DataTable dt3;
            double maxAverageSalary = 0;
            double maxTotalSalary = 0;
            foreach (Orh_Job_Job ou in allOUs)
            {
              dt3 = new Orh_Job_JobDao().getAllEmployeesAndSalariesInOrganizativeUnit(ou.ID, "ADMITEM_SALARY_GROSS");
              int employeeCount = dt3.Rows.Count;
              double totalSalary = 0.0, average = 0.0;
              foreach (DataRow row in dt3.Rows)
              {
                totalSalary += Convert.ToDouble(row["EmployeeSalaryConceptValue"].ToString());
              }
              dr = dt.NewRow();
              dr2 = dt2.NewRow();
              dr["OrganizativeUnit"] = ou.Name;
              dr2["OrganizativeUnit"] = ou.Name;
              // The average is the total divided by the row count. For example, rows of 20,000,
              // 25,000 and 30,000 give a total of 75,000 and an average of 25,000. A unit with no
              // rows gets 0 instead of a division by zero.
              if (employeeCount != 0)
              {
                average = totalSalary / employeeCount;
              }
              else
              {
                average = 0;
              }
              dr["AverageSalary"] = average;
              dr2["TotalSalary"] = totalSalary;
              dt.Rows.Add(dr);
              dt2.Rows.Add(dr2);
              // Both maxima start at 0, so they never go below 0. The axis ranges built on them
              // are therefore at least 1000.
              if (average > maxAverageSalary)
              {
                maxAverageSalary = average;
              }
              if (totalSalary > maxTotalSalary)
              {
                maxTotalSalary = totalSalary;
              }
            }
            // Publishes the total table and both maxima for the Load handlers. The total table is
            // stored before the empty-list case below adds a row to it.
            this._dataTableTotalSalaryByOU = dt2;
            this._maxTotalSalary = maxTotalSalary;
            this._maxAverageSalary = maxAverageSalary;
            // With no matching units, each table gets one row whose columns are all null, so
            // neither table is empty when it is bound.
            if (allOUs.Count == 0) { dr = dt.NewRow(); dt.Rows.Add(dr); dr = this._dataTableTotalSalaryByOU.NewRow(); this._dataTableTotalSalaryByOU.Rows.Add(dr); }

            return dt;
        }

        #endregion
    }
}
