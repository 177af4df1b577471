/*
 * Builds a two-path wizard for loading basic employee data from a spreadsheet. Either "open
 * template" button runs GenerateTemplate, which writes a formatted .xls with localized headers and
 * sample rows to the temp folder and opens it. Either import button passes the chosen path to
 * ImportFile, which calls ImportData. ImportData validates every filled row, creates or updates
 * employees and their master items, creates jobs and departments as needed, links each employee to
 * a job, and returns a list of error texts. The column constants and the localized header strings
 * loaded by InitializeLabels are shared by template writing and import checking, so both must stay
 * in step.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using Infragistics.Excel;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.forms.orh.employee;
using integradbaccess.util;
using NeoUtils;
using System.IO;
using System.Drawing;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.Layout;


#endregion
namespace Neo.forms.application.import
{

	public partial class NewImportForm : Form
	{

		#region I18N variables
		/// <summary>
		/// Column index of the first name; it is left at the default 0, so the name is the first
		/// spreadsheet column.
		/// </summary>
		private int COL_EMPNAME;
        /// <summary>
        /// Resource manager over the "labels" assembly; every string field below is filled from it
        /// by key in InitializeLabels.
        /// </summary>
        private ResourceManager rm;
        private string NewImportForm_lblGestoriaTitle;
        private string NewImportForm_lblGestoriaDescription;
        private string NewImportForm_btnOpenTemplate;
        private string NewImportForm_lblGestoriaStep1Title;
        private string NewImportForm_lblGestoriaStep1Description;
        private string NewImportForm_lblGestoriaStep2Title;
        private string NewImportForm_lblGestoriaStep2Description;
        private string NewImportForm_btnSelectFile_Tooltip;
        private string NewImportForm_lblImport;
        private string NewImportForm_lblImportingData;
        private string NewImportForm_lblMySelfTitle;
        private string NewImportForm_lblMySelfDescription;
        private string NewImportForm_lblMyselfStep1Title;
        private string NewImportForm_lblMyselfStep1Description;
        private string NewImportForm_lblMyselfStep2Description;
        private string NewImportForm_lblMyselfStep2Title;
        private string NewImportForm_lblTitle;
        private string NewImportForm_lblSelectTemplateFirst;
        /// <summary>
        /// Summary texts like this one and the success text carry $numEmp$, $numUpdate$ and
        /// $numJobs$ placeholders, which ImportFile replaces with the three counters.
        /// </summary>
        private string NewImportForm_str_strImportWithErrors;
        private string NewImportForm_btnOpenTemplate_Tooltip;
        private string NewImportForm_btnImport_Tooltip;
        private string NewImportForm_btnSend_Tooltip;
        private string NewImportForm_btnSend;
        private string NewImportForm_lbl_COLUMN_Address;
        private string NewImportForm_lbl_COLUMN_City;
        private string NewImportForm_lbl_COLUMN_DateJob;
        private string NewImportForm_lbl_COLUMN_Department;
        private string NewImportForm_lbl_COLUMN_Email;
        private string NewImportForm_lbl_COLUMN_EmpCardID;
        private string NewImportForm_lbl_COLUMN_EmpCode;
        private string NewImportForm_lbl_COLUMN_EmpName;
        private string NewImportForm_lbl_COLUMN_EmpSurName;
        private string NewImportForm_lbl_COLUMN_Job;
        private string NewImportForm_lbl_COLUMN_Mobile;
        private string NewImportForm_lbl_COLUMN_Phone;
        private string NewImportForm_lbl_COLUMN_Region;
        private string NewImportForm_lbl_COLUMN_Ssid;
        private string NewImportForm_lbl_COLUMN_WorkCenter;
        private string NewImportForm_lbl_COLUMN_InternalCategory;
        private string NewImportForm_lbl_COLUMN_CostCenter;
        private string NewImportForm_lbl_COLUMN_Level;
        private string NewImportForm_lbl_COLUMN_SalaryGroup;
        private string NewImportForm_lbl_COLUMN_ProfCat;
        private string NewImportForm_lbl_COLUMN_ProfGroup;
        private string NewImportForm_lbl_INSTRUCTIONS_ROW0;
        private string NewImportForm_lbl_INSTRUCTIONS_ROW1;
        private string NewImportForm_lbl_INSTRUCTIONS_ROW7;
        private string NewImportForm_str_strWorkBookTitle;
        private string NewImportForm_lbl_lblTemplate;
        private string NewImportForm_str_MustSelectAFile;
        private string NewImportForm_str_strFraudulentAttempt;
        private string NewImportForm_str_strSuccessfulImport;
        private string NewImportForm_str_strFileReadError;
        private string NewImportForm_str_strFileBadFormat;
        private string NewImportForm_str_strErrorOpeningFile;
        private string NewImportForm_str_strErrorSavingFile;
        /// <summary>
        /// Per-row error templates use $NUM$ for the reported row number, $FIELD$ for the localized
        /// column header and $NUMCHARACTERS$ for the length limit.
        /// </summary>
        private string NewImportForm_str_strErrorMaxLength;
        /// <summary>
        /// Its $1 placeholder is replaced with the decrypted employee limit when an insert would
        /// exceed it.
        /// </summary>
        private string NewImportForm_str_strErrorMaxEmployeesReached;
        private string NewImportForm_str_strErrorBadField;
        private string NewImportForm_str_strErrorWrongHeaderFormat;
        private string NewImportForm_str_strErrorMustFillField;
        private string NewImportForm_str_strErrorIfDepartmentJobCompulsory;
        private string NewImportForm_str_strErrorCantCreateMoreJobRoots;
        private string NewImportForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent;
        private string NewImportForm_str_strErrorMaxJobsReached;
        private string NewImportForm_str_strErrorCreatingDepartment;
        private string NewImportForm_str_strErrorCreatingJob;
        private string NewImportForm_str_strErrorSeveralDepartmentsWithSameName;
        private string NewImportForm_str_strErrorSeveralJobsWithSameName;
        private string NewImportForm_str_strErrorCantAssignMoreThanOneEmp;
        private string NewImportForm_str_strErrorAssigningEmployee;
        private string NewImportForm_str_strErrorCreatingEmployee;
        private string NewImportForm_str_strErrorNotExistDepCantCreateMoreJobRoots;
        private string NewImportForm_msg_FillEmail;
        private string NewImportForm_lbl_lblEmployeesActual;
        #endregion
		/// <summary>
		/// Fixed column positions 1 to 20 shared by the template writer, the header check and the
		/// row reader; moving one changes all three together.
		/// </summary>
		private int COL_EMPSURNAME = 1;
		private int COL_EMPCODE = 2;
		private int COL_EMPCARDID = 3;
		private int COL_EMAIL = 4;
		private int COL_ADDRESS = 5;
		private int COL_CITY = 6;
		private int COL_REGION = 7;
		private int COL_PHONE = 8;
		private int COL_MOBILE = 9;
		private int COL_SSID = 10;
		private int COL_WORKCENTER = 11;
		private int COL_INTERNALCATEGORY = 12;
		private int COL_COSTCENTER = 13;
		private int COL_LEVEL = 14;
		private int COL_SALARYGROUP = 15;
		private int COL_PROFCAT = 16;
		private int COL_PROFGROUP = 17;
		private int COL_JOB = 18;
		private int COL_DEPARTMENT = 19;
		private int COL_DATEJOB = 20;
		/// <summary>
		/// Count of columns 0..20, used for borders, widths and the per-cell text format.
		/// </summary>
		private int TOTALNUMCOLS = 21;
		/// <summary>
		/// Per-import tallies reset at the start of ImportData and read by ImportFile to fill the
		/// summary message.
		/// </summary>
		private int _numJobsCreated = 0;
		private int _numEmpsCreated = 0;
		private int _numEmpsUpdated = 0;	

		/// <summary>
		/// Path of the last generated template; cleared before each generation and set to the temp
		/// file once it is built.
		/// </summary>
		private string _fileName = "";

		/// <summary>
		/// InitializeComponent must run first, since LoadI18N writes localized text into the
		/// controls it creates and replaces the designer's fixed Spanish texts.
		/// </summary>
		public NewImportForm()
		{
			InitializeComponent();

			LoadI18N();

			Icon = Neo.Properties.Resources._16_IMPORT_ICO;
		}

        /// <summary>
        /// Loads every localized string once into fields, so later code reads fields rather than
        /// calling the resource manager. A key missing from the resources leaves its field null.
        /// </summary>
        private void InitializeLabels()
        {
            // The resource assembly is looked up by the plain name "labels"; if it cannot be
            // loaded, Assembly.Load throws and the form is not constructed.
            Assembly a = Assembly.Load("labels");
            rm = new ResourceManager("labels", a);

            if (rm != null)
            {
                NewImportForm_lblGestoriaTitle = rm.GetString("NewImportForm_lblGestoriaTitle");
                NewImportForm_lblGestoriaDescription = rm.GetString("NewImportForm_lblGestoriaDescription");
                NewImportForm_btnOpenTemplate = rm.GetString("NewImportForm_btnOpenTemplate");
                NewImportForm_lblGestoriaStep1Title = rm.GetString("NewImportForm_lblGestoriaStep1Title");
                NewImportForm_lblGestoriaStep1Description = rm.GetString("NewImportForm_lblGestoriaStep1Description");
                NewImportForm_lblGestoriaStep2Title = rm.GetString("NewImportForm_lblGestoriaStep2Title");
                NewImportForm_lblGestoriaStep2Description = rm.GetString("NewImportForm_lblGestoriaStep2Description");
                NewImportForm_btnSelectFile_Tooltip = rm.GetString("NewImportForm_btnSelectFile_Tooltip");
                NewImportForm_lblImport = rm.GetString("NewImportForm_lblImport");
                NewImportForm_lblImportingData = rm.GetString("NewImportForm_lblImportingData");
                NewImportForm_lblMySelfTitle = rm.GetString("NewImportForm_lblMySelfTitle");
                NewImportForm_lblMySelfDescription = rm.GetString("NewImportForm_lblMySelfDescription");
                NewImportForm_lblMyselfStep1Title = rm.GetString("NewImportForm_lblMyselfStep1Title");
                NewImportForm_lblMyselfStep1Description = rm.GetString("NewImportForm_lblMyselfStep1Description");
                NewImportForm_lblMyselfStep2Description = rm.GetString("NewImportForm_lblMyselfStep2Description");
                NewImportForm_lblMyselfStep2Title = rm.GetString("NewImportForm_lblMyselfStep2Title");
                NewImportForm_lblSelectTemplateFirst = rm.GetString("NewImportForm_lblSelectTemplateFirst");
                NewImportForm_str_strImportWithErrors = rm.GetString("NewImportForm_str_strImportWithErrors");
                NewImportForm_lblTitle = rm.GetString("NewImportForm_lblTitle");
                NewImportForm_btnOpenTemplate_Tooltip = rm.GetString("NewImportForm_btnOpenTemplate_Tooltip");
                NewImportForm_btnImport_Tooltip = rm.GetString("NewImportForm_btnImport_Tooltip");
                NewImportForm_btnSend_Tooltip = rm.GetString("NewImportForm_btnSend_Tooltip");
                NewImportForm_btnSend = rm.GetString("NewImportForm_btnSend");
                NewImportForm_lbl_COLUMN_Address = rm.GetString("NewImportForm_lbl_COLUMN_Address");
                NewImportForm_lbl_COLUMN_City = rm.GetString("NewImportForm_lbl_COLUMN_City");
                NewImportForm_lbl_COLUMN_DateJob = rm.GetString("NewImportForm_lbl_COLUMN_DateJob");
                NewImportForm_lbl_COLUMN_Department = rm.GetString("NewImportForm_lbl_COLUMN_Department");
                NewImportForm_lbl_COLUMN_Email = rm.GetString("NewImportForm_lbl_COLUMN_Email");
                NewImportForm_lbl_COLUMN_EmpCardID = rm.GetString("NewImportForm_lbl_COLUMN_EmpCardID");
                NewImportForm_lbl_COLUMN_EmpCode = rm.GetString("NewImportForm_lbl_COLUMN_EmpCode");
                NewImportForm_lbl_COLUMN_EmpName = rm.GetString("NewImportForm_lbl_COLUMN_EmpName");
                NewImportForm_lbl_COLUMN_EmpSurName = rm.GetString("NewImportForm_lbl_COLUMN_EmpSurName");
                NewImportForm_lbl_COLUMN_Job = rm.GetString("NewImportForm_lbl_COLUMN_Job");
                NewImportForm_lbl_COLUMN_Mobile = rm.GetString("NewImportForm_lbl_COLUMN_Mobile");
                NewImportForm_lbl_COLUMN_Phone = rm.GetString("NewImportForm_lbl_COLUMN_Phone");
                NewImportForm_lbl_COLUMN_Region = rm.GetString("NewImportForm_lbl_COLUMN_Region");
                NewImportForm_lbl_COLUMN_Ssid = rm.GetString("NewImportForm_lbl_COLUMN_Ssid");
                NewImportForm_lbl_COLUMN_WorkCenter = rm.GetString("NewImportForm_lbl_COLUMN_WorkCenter");
                NewImportForm_lbl_COLUMN_InternalCategory = rm.GetString("NewImportForm_lbl_COLUMN_InternalCategory");
                NewImportForm_lbl_COLUMN_CostCenter = rm.GetString("NewImportForm_lbl_COLUMN_CostCenter");
                NewImportForm_lbl_COLUMN_Level = rm.GetString("NewImportForm_lbl_COLUMN_Level");
                NewImportForm_lbl_COLUMN_SalaryGroup = rm.GetString("NewImportForm_lbl_COLUMN_SalaryGroup");
                NewImportForm_lbl_COLUMN_ProfCat = rm.GetString("NewImportForm_lbl_COLUMN_ProfCat");
                NewImportForm_lbl_COLUMN_ProfGroup = rm.GetString("NewImportForm_lbl_COLUMN_ProfGroup");
                NewImportForm_lbl_INSTRUCTIONS_ROW0 = rm.GetString("NewImportForm_lbl_INSTRUCTIONS_ROW0");
                NewImportForm_lbl_INSTRUCTIONS_ROW1 = rm.GetString("NewImportForm_lbl_INSTRUCTIONS_ROW1");
                NewImportForm_lbl_INSTRUCTIONS_ROW7 = rm.GetString("NewImportForm_lbl_INSTRUCTIONS_ROW7");
                NewImportForm_str_strWorkBookTitle = rm.GetString("NewImportForm_str_strWorkBookTitle");
                NewImportForm_lbl_lblTemplate = rm.GetString("NewImportForm_lbl_lblTemplate");
                NewImportForm_str_strFraudulentAttempt = rm.GetString("NewImportForm_str_strFraudulentAttempt");
                NewImportForm_str_strSuccessfulImport = rm.GetString("NewImportForm_str_strSuccessfulImport");
                NewImportForm_str_MustSelectAFile = rm.GetString("NewImportForm_str_MustSelectAFile");
                NewImportForm_str_strFileReadError = rm.GetString("NewImportForm_str_strFileReadError");
                NewImportForm_str_strFileBadFormat = rm.GetString("NewImportForm_str_strFileBadFormat");
                NewImportForm_str_strErrorOpeningFile = rm.GetString("NewImportForm_str_strErrorOpeningFile");
                NewImportForm_str_strErrorSavingFile = rm.GetString("NewImportForm_str_strErrorSavingFile");
                NewImportForm_str_strErrorMaxLength = rm.GetString("NewImportForm_str_strErrorMaxLength");
                NewImportForm_str_strErrorMaxEmployeesReached = rm.GetString("NewImportForm_str_strErrorMaxEmployeesReached");
                NewImportForm_str_strErrorBadField = rm.GetString("NewImportForm_str_strErrorBadField");
                NewImportForm_str_strErrorWrongHeaderFormat = rm.GetString("NewImportForm_str_strErrorWrongHeaderFormat");
                NewImportForm_str_strErrorMustFillField = rm.GetString("NewImportForm_str_strErrorMustFillField");
                NewImportForm_str_strErrorIfDepartmentJobCompulsory = rm.GetString("NewImportForm_str_strErrorIfDepartmentJobCompulsory");
                NewImportForm_str_strErrorCantCreateMoreJobRoots = rm.GetString("NewImportForm_str_strErrorCantCreateMoreJobRoots");
                NewImportForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent = rm.GetString("NewImportForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent");
                NewImportForm_str_strErrorMaxJobsReached = rm.GetString("NewImportForm_str_strErrorMaxJobsReached");
                NewImportForm_str_strErrorCreatingDepartment = rm.GetString("NewImportForm_str_strErrorCreatingDepartment");
                NewImportForm_str_strErrorCreatingJob = rm.GetString("NewImportForm_str_strErrorCreatingJob");
                NewImportForm_str_strErrorSeveralDepartmentsWithSameName = rm.GetString("NewImportForm_str_strErrorSeveralDepartmentsWithSameName");
                NewImportForm_str_strErrorSeveralJobsWithSameName = rm.GetString("NewImportForm_str_strErrorSeveralJobsWithSameName");
                NewImportForm_str_strErrorCantAssignMoreThanOneEmp = rm.GetString("NewImportForm_str_strErrorCantAssignMoreThanOneEmp");
                NewImportForm_str_strErrorAssigningEmployee = rm.GetString("NewImportForm_str_strErrorAssigningEmployee");
                NewImportForm_str_strErrorCreatingEmployee = rm.GetString("NewImportForm_str_strErrorCreatingEmployee");
                NewImportForm_str_strErrorNotExistDepCantCreateMoreJobRoots = rm.GetString("NewImportForm_str_strErrorNotExistDepCantCreateMoreJobRoots");
                NewImportForm_msg_FillEmail = rm.GetString("NewImportForm_msg_FillEmail");
                NewImportForm_lbl_lblEmployeesActual = rm.GetString("NewImportForm_lbl_lblEmployeesActual");

            }
        }	

		/// <summary>
		/// Pulls the resources first and then copies them onto titles, descriptions, button
		/// captions and tooltips of both wizard columns.
		/// </summary>
		private void LoadI18N()
		{
			InitializeLabels();

			this.Text = NewImportForm_lblTitle;
			lblGestoriaTitle.Text = NewImportForm_lblGestoriaTitle;
			lblGestoriaDescription.Text = NewImportForm_lblGestoriaDescription;
			// Both "open template" buttons share one caption, and both import buttons below share
			// another, because the two paths run the same code.
			btnGestoriaOpenTemplate.Text = NewImportForm_btnOpenTemplate;
			btnMyselfOpenTemplate.Text = NewImportForm_btnOpenTemplate;
			lblGestoriaStep1Title.Text = NewImportForm_lblGestoriaStep1Title;
			lblGestoriaStep1Description.Text = NewImportForm_lblGestoriaStep1Description;
			lblGestoriaStep2Title.Text = NewImportForm_lblGestoriaStep2Title;
			lblGestoriaStep2Description.Text = NewImportForm_lblGestoriaStep2Description;
			btnImportGestoria.Text = NewImportForm_lblImport;
			lblImportingData.Text = NewImportForm_lblImportingData;
			btnImportMyself.Text = NewImportForm_lblImport;
			btnSendTemplate.Text = NewImportForm_btnSend;

			// Tooltips are attached through the shared toolTip1 component, which the designer
			// created with the components container so it is disposed with the form.
			toolTip1.SetToolTip(btnSearchPathGestoria, NewImportForm_btnSelectFile_Tooltip);
			toolTip1.SetToolTip(btnSearchPathMyself, NewImportForm_btnSelectFile_Tooltip);
			toolTip1.SetToolTip(btnGestoriaOpenTemplate, NewImportForm_btnOpenTemplate_Tooltip);
			toolTip1.SetToolTip(btnMyselfOpenTemplate, NewImportForm_btnOpenTemplate_Tooltip);
			toolTip1.SetToolTip(btnImportGestoria, NewImportForm_btnImport_Tooltip);
			toolTip1.SetToolTip(btnImportMyself, NewImportForm_btnImport_Tooltip);
			toolTip1.SetToolTip(btnSendTemplate, NewImportForm_btnSend_Tooltip);

			lblMySelfTitle.Text = NewImportForm_lblMySelfTitle;
			lblMySelfDescription.Text = NewImportForm_lblMySelfDescription;
			lblMyselfStep1Title.Text = NewImportForm_lblMyselfStep1Title;
			lblMyselfStep1Description.Text = NewImportForm_lblMyselfStep1Description;
			lblMyselfStep2Description.Text = NewImportForm_lblMyselfStep2Description;
			lblMyselfStep2Title.Text = NewImportForm_lblMyselfStep2Title;
		}

		/// <summary>
		/// Both template buttons produce the same workbook; the two columns differ only in their
		/// instructions to the user.
		/// </summary>
		private void btnGestoriaOpenTemplate_Click(object sender, EventArgs e)
		{
			GenerateTemplate();
		}

		private void btnMyselfOpenTemplate_Click(object sender, EventArgs e)
		{
			GenerateTemplate();
		}

		/// <summary>
		/// Fills the read-only path box for the first column; the dialog is the only way to change
		/// it.
		/// </summary>
		private void btnSearchPathGestoria_Click(object sender, EventArgs e)
		{

			OpenFileDialog openDialog = new OpenFileDialog();
			// Only .xls files are offered, matching the format GenerateTemplate saves and
			// Workbook.Load reads.
			openDialog.Filter = "Excel(*.xls)|*.xls";
			openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			openDialog.FileName = "plantilla.xls";

			// Cancelling leaves the earlier path untouched.
			if (openDialog.ShowDialog() != DialogResult.OK) return;

			tbPathGestoria.Text = openDialog.FileName;
		}

		/// <summary>
		/// Same dialog as the other search handler, but it fills the path box of the second column.
		/// </summary>
		private void btnSearchPathMyself_Click(object sender, EventArgs e)
		{
			OpenFileDialog openDialog = new OpenFileDialog();
			openDialog.Filter = "Excel(*.xls)|*.xls";
			openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			openDialog.FileName = "plantilla.xls";

			if (openDialog.ShowDialog() != DialogResult.OK) return;

			tbPathMyself.Text = openDialog.FileName;
		}

		/// <summary>
		/// The trimmed path goes straight to ImportFile, which checks File.Exists, so an empty box
		/// ends with the "select a template first" message.
		/// </summary>
		private void btnImportGestoria_Click(object sender, EventArgs e)
		{
			string filepath = tbPathGestoria.Text.Trim();
			ImportFile(filepath);
		}

		/// <summary>
		/// Second column's import; identical flow to the first, only reading its own path box.
		/// </summary>
		private void btnImportMyself_Click(object sender, EventArgs e)
		{
			string filepath = tbPathMyself.Text.Trim();
			ImportFile(filepath);
		}

		/// <summary>
		/// Shows the fill-email message when the send box is blank or only spaces.
		/// </summary>
		private void btnSendTemplate_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(tbSend.Text.Trim()))
			{
				NeoMessage.ShowInfo(Program.AppName, NewImportForm_msg_FillEmail);
			}
		}

		/// <summary>
		/// Builds the template in memory: instructions in rows 0, 1 and 7, header rows at 3 and 9,
		/// sample data at rows 4 and 5, and empty data rows from 10 on. It then saves to the temp
		/// folder and opens the file with its associated program.
		/// </summary>
		private void GenerateTemplate()
		{
			_fileName = "";

			Workbook workBook = new Workbook();
			workBook.DocumentProperties.Title = NewImportForm_str_strWorkBookTitle;
			workBook.DocumentProperties.Author = Program.AppName;
			// The sheet name is the localized template label; ImportData later requires a sheet
			// with exactly this name, so a file made under different resources fails with the
			// bad-format message.
			Worksheet theWorkSheet = workBook.Worksheets.Add(NewImportForm_lbl_lblTemplate);

			// Row 0 holds the main instruction in bold at a larger font height.
			theWorkSheet.Rows[0].Cells[0].Value = NewImportForm_lbl_INSTRUCTIONS_ROW0;
			theWorkSheet.Rows[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			theWorkSheet.Rows[0].CellFormat.Font.Height = 365;

			theWorkSheet.Rows[1].Cells[0].Value = NewImportForm_lbl_INSTRUCTIONS_ROW1;
			theWorkSheet.Rows[1].CellFormat.Font.Italic = ExcelDefaultableBoolean.True;

			// Row 7 holds the warning line in bold italic dark red, just above the real header
			// row.
			theWorkSheet.Rows[7].Cells[0].Value = NewImportForm_lbl_INSTRUCTIONS_ROW7;
			theWorkSheet.Rows[7].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			theWorkSheet.Rows[7].CellFormat.Font.Color = Color.Firebrick;
			theWorkSheet.Rows[7].CellFormat.Font.Italic = ExcelDefaultableBoolean.True;

			// Sample rows go to 4 and 5, between the two header rows, so they sit above row 9 and
			// are never imported as data.
			WriteDemoData(theWorkSheet);

			// Row 3 labels the sample block; row 9 is the header ImportData compares cell by cell,
			// and data is expected below it.
			WriteColumnNames(theWorkSheet, 3);
			WriteColumnNames(theWorkSheet, 9);

			// Rows 0 to 7 get a pale yellow fill that marks the instruction and sample area apart
			// from the data area.
			for (int i = 0; i < 8;i++ )
			{
				theWorkSheet.Rows[i].CellFormat.FillPattern = FillPatternStyle.Default;
				theWorkSheet.Rows[i].CellFormat.FillPatternBackgroundColor = Color.FromArgb(255, 255, 150);
				theWorkSheet.Rows[i].CellFormat.FillPatternForegroundColor = Color.FromArgb(255, 255, 150);
			}

			// Excel column width is measured in 1/256 of a character, so 256*21 gives each of the
			// 21 columns room for about 21 characters.
			int colWidth = 256*21;
			for(int i = 0; i < TOTALNUMCOLS; i++)
			{
				theWorkSheet.Columns[i].Width = colWidth;
			}

			// Rows 9 to 2000 inclusive get the "@" text format so codes such as a leading-zero
			// employee code are kept as typed rather than turned into numbers.
			for (int i = 9; i <= 2000; i++) // repeat for 2000 rows
			{
				for (int j = 0; j < TOTALNUMCOLS; j++) // repeat for the 21 columns
				{
					theWorkSheet.Rows[i].Cells[j].CellFormat.FormatString = "@";
				}
				// The date column is then given a date format instead, so typed dates are stored
				// as numeric date serials, which the import's FromOADate check expects.
				theWorkSheet.Rows[i].Cells[COL_DATEJOB].CellFormat.FormatString = "dd/mm/yyyy";
			}
			
			// The file name is fixed, so each generation overwrites the previous temp copy.
			_fileName = Path.GetTempPath() + "plantilla.xls";

			// A save failure, for example when the earlier copy is still open and locked, shows
			// the saving error and stops before trying to open anything.
			try
			{
				workBook.Save(_fileName);
			}
			catch
			{
				NeoMessage.ShowError(Program.AppName, NewImportForm_str_strErrorSavingFile);
				return;
			}

			// Opening is a separate step with its own error message, so a saved file that cannot
			// be opened is reported differently from one that could not be written.
			try
			{
				if (File.Exists(_fileName))
				{
					// Starting a process with a document path relies on the shell opening it with
					// the program registered for .xls.
					var proc = new Process {StartInfo = {FileName = _fileName}};
					proc.Start();
				}
			}
			catch
			{
				NeoMessage.ShowError(Program.AppName, NewImportForm_str_strErrorOpeningFile);
			}
		}

		/// <summary>
		/// Writes two sample employees to rows 4 and 5. The first has an empty department, so its
		/// job would become a root job; the second names the first one's job as its department, so
		/// its job would be nested under it.
		/// </summary>
		private void WriteDemoData(Worksheet theWorkSheet)
		{
			int rowIndex = 4;
			// The code cell is formatted as text before its value is set so the sample code stays
			// a string.
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCODE].CellFormat.FormatString = "@";
			theWorkSheet.Rows[rowIndex].Cells[COL_DATEJOB].CellFormat.FormatString = "dd/mm/yyyy";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCODE].Value = "12";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPNAME].Value = "Luis";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPSURNAME].Value = "Ramos Prieto";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCARDID].Value = "00000000-Z";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMAIL].Value = "lramos@mail.example";
			theWorkSheet.Rows[rowIndex].Cells[COL_ADDRESS].Value = "Calle Ejemplo 1";
			theWorkSheet.Rows[rowIndex].Cells[COL_CITY].Value = "Barcelona";
			theWorkSheet.Rows[rowIndex].Cells[COL_REGION].Value = "Cataluña";
			theWorkSheet.Rows[rowIndex].Cells[COL_PHONE].Value = "93000000000";
			theWorkSheet.Rows[rowIndex].Cells[COL_MOBILE].Value = "93000000000";
			theWorkSheet.Rows[rowIndex].Cells[COL_SSID].Value = "SGDH/DHD56/K454Z";
			theWorkSheet.Rows[rowIndex].Cells[COL_WORKCENTER].Value = "Centro1";
			theWorkSheet.Rows[rowIndex].Cells[COL_INTERNALCATEGORY].Value = "Categoria 1";
			theWorkSheet.Rows[rowIndex].Cells[COL_COSTCENTER].Value = "Central1";
			theWorkSheet.Rows[rowIndex].Cells[COL_LEVEL].Value = "A";
			theWorkSheet.Rows[rowIndex].Cells[COL_SALARYGROUP].Value = "1";
			theWorkSheet.Rows[rowIndex].Cells[COL_PROFCAT].Value = "Ingenieros Superiores";
			theWorkSheet.Rows[rowIndex].Cells[COL_PROFGROUP].Value = "Ingenieros y Licenciados";
			theWorkSheet.Rows[rowIndex].Cells[COL_JOB].Value = "Director General";
			theWorkSheet.Rows[rowIndex].Cells[COL_DEPARTMENT].Value = "";
			theWorkSheet.Rows[rowIndex].Cells[COL_DATEJOB].Value = "01/01/2008";
			// Borders are set on each of the 21 cells; the italic font is set on the whole row and
			// is simply repeated on each pass.
			for (int i = 0; i < TOTALNUMCOLS; i++)
			{
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.LeftBorderStyle = CellBorderLineStyle.Medium;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.LeftBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.RightBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.RightBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.TopBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.TopBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.BottomBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.BottomBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].CellFormat.Font.Italic = ExcelDefaultableBoolean.True;
			}
			// Second sample row, laid out the same way as row 4.
			rowIndex = 5;
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCODE].CellFormat.FormatString = "@";
			theWorkSheet.Rows[rowIndex].Cells[COL_DATEJOB].CellFormat.FormatString = "dd/mm/yyyy";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCODE].Value = "14";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPNAME].Value = "Pablo";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPSURNAME].Value = "Soler Vidal";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCARDID].Value = "SS000K4744";
			theWorkSheet.Rows[rowIndex].Cells[COL_EMAIL].Value = "psoler@mail.example";
			theWorkSheet.Rows[rowIndex].Cells[COL_ADDRESS].Value = "Calle Ejemplo 1";
			theWorkSheet.Rows[rowIndex].Cells[COL_CITY].Value = "Barcelona";
			theWorkSheet.Rows[rowIndex].Cells[COL_REGION].Value = "Cataluña";
			theWorkSheet.Rows[rowIndex].Cells[COL_PHONE].Value = "93000000000";
			theWorkSheet.Rows[rowIndex].Cells[COL_MOBILE].Value = "93000000000";
			theWorkSheet.Rows[rowIndex].Cells[COL_SSID].Value = "SGDH/DHD56/K234Z";
			theWorkSheet.Rows[rowIndex].Cells[COL_WORKCENTER].Value = "Centro1";
			theWorkSheet.Rows[rowIndex].Cells[COL_INTERNALCATEGORY].Value = "Categoria 2";
			theWorkSheet.Rows[rowIndex].Cells[COL_COSTCENTER].Value = "Central1";
			theWorkSheet.Rows[rowIndex].Cells[COL_LEVEL].Value = "B";
			theWorkSheet.Rows[rowIndex].Cells[COL_SALARYGROUP].Value = "2";
			theWorkSheet.Rows[rowIndex].Cells[COL_PROFCAT].Value = "Ingenieros Técnicos";
			theWorkSheet.Rows[rowIndex].Cells[COL_PROFGROUP].Value = "Ingenieros y Licenciados";
			theWorkSheet.Rows[rowIndex].Cells[COL_JOB].Value = "Responsable calidad";
			// The department value equals the first sample's job name, showing how a job is placed
			// under an existing job or department of that name.
			theWorkSheet.Rows[rowIndex].Cells[COL_DEPARTMENT].Value = "Director General";
			theWorkSheet.Rows[rowIndex].Cells[COL_DATEJOB].Value = "01/01/2008";
			for (int i = 0; i < TOTALNUMCOLS; i++)
			{
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.LeftBorderStyle = CellBorderLineStyle.Medium;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.LeftBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.RightBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.RightBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.TopBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.TopBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.BottomBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.BottomBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].CellFormat.Font.Italic = ExcelDefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Writes one header row at rowIndex: bold font, borders on every column, and the localized
		/// column name in each cell position.
		/// </summary>
		private void WriteColumnNames(Worksheet theWorkSheet, int rowIndex)
		{
			theWorkSheet.Rows[rowIndex].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			for (int i = 0; i < TOTALNUMCOLS; i++)
			{
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.LeftBorderStyle = CellBorderLineStyle.Medium;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.LeftBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.RightBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.RightBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.TopBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.TopBorderColor = Color.Black;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.BottomBorderStyle = CellBorderLineStyle.Default;
				theWorkSheet.Rows[rowIndex].Cells[i].CellFormat.BottomBorderColor = Color.Black;
			}
			// These texts are exactly what ImportData compares row 9 against after Trim, so
			// changing a resource string here also changes what the import accepts.
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPNAME].Value = NewImportForm_lbl_COLUMN_EmpName;
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPSURNAME].Value = NewImportForm_lbl_COLUMN_EmpSurName;
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCODE].Value = NewImportForm_lbl_COLUMN_EmpCode;
			theWorkSheet.Rows[rowIndex].Cells[COL_EMPCARDID].Value = NewImportForm_lbl_COLUMN_EmpCardID;
			theWorkSheet.Rows[rowIndex].Cells[COL_EMAIL].Value = NewImportForm_lbl_COLUMN_Email;
			theWorkSheet.Rows[rowIndex].Cells[COL_ADDRESS].Value = NewImportForm_lbl_COLUMN_Address;
			theWorkSheet.Rows[rowIndex].Cells[COL_CITY].Value = NewImportForm_lbl_COLUMN_City;
			theWorkSheet.Rows[rowIndex].Cells[COL_REGION].Value = NewImportForm_lbl_COLUMN_Region;
			theWorkSheet.Rows[rowIndex].Cells[COL_PHONE].Value = NewImportForm_lbl_COLUMN_Phone;
			theWorkSheet.Rows[rowIndex].Cells[COL_MOBILE].Value = NewImportForm_lbl_COLUMN_Mobile;
			theWorkSheet.Rows[rowIndex].Cells[COL_SSID].Value = NewImportForm_lbl_COLUMN_Ssid;
			theWorkSheet.Rows[rowIndex].Cells[COL_WORKCENTER].Value = NewImportForm_lbl_COLUMN_WorkCenter;
			theWorkSheet.Rows[rowIndex].Cells[COL_INTERNALCATEGORY].Value = NewImportForm_lbl_COLUMN_InternalCategory;
			theWorkSheet.Rows[rowIndex].Cells[COL_COSTCENTER].Value = NewImportForm_lbl_COLUMN_CostCenter;
			theWorkSheet.Rows[rowIndex].Cells[COL_LEVEL].Value = NewImportForm_lbl_COLUMN_Level;
			theWorkSheet.Rows[rowIndex].Cells[COL_SALARYGROUP].Value = NewImportForm_lbl_COLUMN_SalaryGroup;
			theWorkSheet.Rows[rowIndex].Cells[COL_PROFCAT].Value = NewImportForm_lbl_COLUMN_ProfCat;
			theWorkSheet.Rows[rowIndex].Cells[COL_PROFGROUP].Value = NewImportForm_lbl_COLUMN_ProfGroup;
			theWorkSheet.Rows[rowIndex].Cells[COL_JOB].Value = NewImportForm_lbl_COLUMN_Job;
			theWorkSheet.Rows[rowIndex].Cells[COL_DEPARTMENT].Value = NewImportForm_lbl_COLUMN_Department;
			theWorkSheet.Rows[rowIndex].Cells[COL_DATEJOB].Value = NewImportForm_lbl_COLUMN_DateJob;
		}

		/// <summary>
		/// Runs ImportData on an existing file and then reports. With errors, it shows the summary
		/// with counters and opens ImportErrorsForm with the list. Without errors, it shows the
		/// success summary and brings up the employee structure view next to this form's tab.
		/// </summary>
		private void ImportFile(string filepath)
		{
			// File.Exists returns false for an empty or missing path, which routes to the
			// select-template message.
			if (File.Exists(filepath))
			{
				List<string> importErrors = ImportData(filepath);
				if (importErrors.Count > 0)
				{
					// The progress panel shown by ImportData is hidden here on both outcomes,
					// after the work is done.
					panelImporting.Visible = false;
					string errText = NewImportForm_str_strImportWithErrors;
					// Counters still reflect the rows saved before an error, so partial imports
					// are reported with their real numbers.
					errText = errText.Replace("$numEmp$", _numEmpsCreated.ToString());
					errText = errText.Replace("$numUpdate$", _numEmpsUpdated.ToString());
					errText = errText.Replace("$numJobs$", _numJobsCreated.ToString());
					NeoMessage.ShowInfo(Program.AppName, errText);
					var frm = new ImportErrorsForm(importErrors);
					frm.ShowDialog();
				}
				else
				{
					panelImporting.Visible = false;
					string errText = NewImportForm_str_strSuccessfulImport;
					errText = errText.Replace("$numEmp$", _numEmpsCreated.ToString());
					errText = errText.Replace("$numUpdate$", _numEmpsUpdated.ToString());
					errText = errText.Replace("$numJobs$", _numJobsCreated.ToString());
					NeoMessage.ShowInfo(Program.AppName, errText);

					// Looks for an open MDI child tagged "N0101"; if one exists it is refreshed
					// and moved right after this form's tab, otherwise a new one is created with
					// that tag.
					bool existsTab = false;
					string tag = "N0101";
					// The cast assumes this form is hosted in MDIMain, whose tab manager is used
					// to reorder tabs.
					MDIMain main = (MDIMain)this.ParentForm;
					foreach (Form child in this.ParentForm.MdiChildren)
					{
						// Only the first matching child is handled; the loop breaks after
						// activating it.
						if (child.Tag.ToString() == tag)
						{
							((EmployeeStruct)child).RefreshEmployeeStructForm();
							var tab = main.ultraTabbedMdiManager1.TabFromForm(child);
							tab.Reposition(main.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.After);
							child.Activate();
							existsTab = true;
							break;
						}
					}

					if (!existsTab)
					{
						// A new employee structure view is opened maximized as an MDI child with
						// the same tag, so the next successful import finds and refreshes it
						// instead of opening another.
						var frm = new EmployeeStruct('A');
						frm.Text = NewImportForm_lbl_lblEmployeesActual;
						frm.MdiParent = this.ParentForm;
						frm.WindowState = FormWindowState.Maximized;
						frm.Tag = tag;
						frm.Show();
						// The tab exists only after Show, so the reposition is done after the form
						// is shown.
						var tab = main.ultraTabbedMdiManager1.TabFromForm(frm);
						tab.Reposition(main.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.After);
					}
				}
			}
			else
			{
                NeoMessage.ShowInfo(Program.AppName, NewImportForm_lblSelectTemplateFirst);
			}
		}

		/// <summary>
		/// Reads the template sheet, checks the header row, then walks every row, validating and
		/// saving data rows. Errors are collected as texts; some stop the import at once, others
		/// set stopProcess. The returned list is empty only when every row went through.
		/// </summary>
		private List<string> ImportData(string filePath)
		{
			Workbook theWorkBook;
			Worksheet theWorkSheet;
			bool stopProcess = false;
			List<string> importErrors = new List<string>();
			// Counters are reset so each import reports only its own work.
			_numJobsCreated = 0;
			_numEmpsCreated = 0;
			_numEmpsUpdated = 0;

			// Refresh paints the progress panel right away, since the import runs on the UI thread
			// and would otherwise block painting.
			panelImporting.Visible = true;
			panelImporting.Refresh();
			progressBar1.Value = progressBar1.Minimum;

			try
			{
				// Any load failure, such as a non-Excel file or a locked file, becomes a single
				// read error and ends the import.
				theWorkBook = Workbook.Load(filePath);
			}
			catch
			{
				importErrors.Add(NewImportForm_str_strFileReadError);
				return importErrors;
			}

			// The sheet must carry the current localized template name; otherwise the file is
			// reported as badly formatted.
			if (!theWorkBook.Worksheets.Exists(NewImportForm_lbl_lblTemplate))
			{
				importErrors.Add(NewImportForm_str_strFileBadFormat);
				return importErrors;
			}

			theWorkSheet = theWorkBook.Worksheets[NewImportForm_lbl_lblTemplate];
			if (theWorkBook.Worksheets[NewImportForm_lbl_lblTemplate] == null)
			{
				importErrors.Add(NewImportForm_str_strFileBadFormat);
				return importErrors;
			}

			try
			{
				// Row 9 must hold every localized header text in its fixed column; one missing or
				// different cell rejects the file with the wrong-header message.
				WorksheetRow headerRow = theWorkSheet.Rows[9];
				if (headerRow.Cells[COL_EMPCODE].Value == null || (headerRow.Cells[COL_EMPCODE].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_EmpCode) ||
					headerRow.Cells[COL_EMPNAME].Value == null || (headerRow.Cells[COL_EMPNAME].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_EmpName) ||
					headerRow.Cells[COL_EMPSURNAME].Value == null || (headerRow.Cells[COL_EMPSURNAME].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_EmpSurName) ||
					headerRow.Cells[COL_EMPCARDID].Value == null || (headerRow.Cells[COL_EMPCARDID].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_EmpCardID) ||
					headerRow.Cells[COL_EMAIL].Value == null || (headerRow.Cells[COL_EMAIL].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Email) ||
					headerRow.Cells[COL_ADDRESS].Value == null || (headerRow.Cells[COL_ADDRESS].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Address) ||
					headerRow.Cells[COL_CITY].Value == null || (headerRow.Cells[COL_CITY].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_City) ||
					headerRow.Cells[COL_REGION].Value == null || (headerRow.Cells[COL_REGION].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Region) ||
					headerRow.Cells[COL_PHONE].Value == null || (headerRow.Cells[COL_PHONE].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Phone) ||
					headerRow.Cells[COL_MOBILE].Value == null || (headerRow.Cells[COL_MOBILE].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Mobile) ||
					headerRow.Cells[COL_SSID].Value == null || (headerRow.Cells[COL_SSID].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Ssid) ||
					headerRow.Cells[COL_WORKCENTER].Value == null || (headerRow.Cells[COL_WORKCENTER].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_WorkCenter) ||
					headerRow.Cells[COL_INTERNALCATEGORY].Value == null || (headerRow.Cells[COL_INTERNALCATEGORY].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_InternalCategory) ||
					headerRow.Cells[COL_COSTCENTER].Value == null || (headerRow.Cells[COL_COSTCENTER].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_CostCenter) ||
					headerRow.Cells[COL_LEVEL].Value == null || (headerRow.Cells[COL_LEVEL].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Level) ||
					headerRow.Cells[COL_SALARYGROUP].Value == null || (headerRow.Cells[COL_SALARYGROUP].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_SalaryGroup) ||
					headerRow.Cells[COL_PROFCAT].Value == null || (headerRow.Cells[COL_PROFCAT].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_ProfCat) ||
					headerRow.Cells[COL_PROFGROUP].Value == null || (headerRow.Cells[COL_PROFGROUP].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_ProfGroup) ||
					headerRow.Cells[COL_JOB].Value == null || (headerRow.Cells[COL_JOB].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Job) ||
					headerRow.Cells[COL_DEPARTMENT].Value == null || (headerRow.Cells[COL_DEPARTMENT].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_Department) ||
					headerRow.Cells[COL_DATEJOB].Value == null || (headerRow.Cells[COL_DATEJOB].Value.ToString().Trim() != NewImportForm_lbl_COLUMN_DateJob))
				{
					importErrors.Add(NewImportForm_str_strErrorWrongHeaderFormat);
					return importErrors;
				}
			}
			catch
			{
				importErrors.Add(NewImportForm_str_strFileBadFormat);
				return importErrors;
			}

			// Counts rows with a non-null name cell to size the progress bar; the header row
			// counts too, as its name cell holds the header text.
			int rowCount = 0;
			foreach (WorksheetRow row in theWorkSheet.Rows)
			{
				if (row.Cells[COL_EMPNAME].Value != null)
					rowCount++;
			}
			progressBar1.Step = 1;
			progressBar1.Maximum = rowCount;


			// A count of 1 or less means nothing beyond the header has a name, so no rows are
			// processed and the empty list is returned.
			if (rowCount > 1)
			{
				// counter counts enumerated rows, realCounter seeds generated employee codes, and
				// errorCounter is the row number written into error texts.
				int counter = 0;
				int realCounter = 0;
				int errorCounter = 0;
				foreach (WorksheetRow row in theWorkSheet.Rows)
				{
					// The first nine enumerated rows, the instruction and sample area, only
					// advance the bar and the counters.
					if (counter < 9) { progressBar1.PerformStep(); counter++; errorCounter++; continue; }
					realCounter++;
					// At the tenth enumerated row the reported number jumps to 11 and then rises
					// by one per row, so that row is reported as 11, the next as 12, and so on.
					if (counter == 9) { errorCounter = 11; }
					// Every cell is read as trimmed text, with a null cell becoming an empty
					// string, so all later checks compare against "".
					string empCode = row.Cells[COL_EMPCODE].Value == null ? "" : row.Cells[COL_EMPCODE].Value.ToString().Trim();
					string empName = row.Cells[COL_EMPNAME].Value == null ? "" : row.Cells[COL_EMPNAME].Value.ToString().Trim();
					string empSurName = row.Cells[COL_EMPSURNAME].Value == null ? "" : row.Cells[COL_EMPSURNAME].Value.ToString().Trim();
					string empCardID = row.Cells[COL_EMPCARDID].Value == null ? "" : row.Cells[COL_EMPCARDID].Value.ToString().Trim();
					string empEmail = row.Cells[COL_EMAIL].Value == null ? "" : row.Cells[COL_EMAIL].Value.ToString().Trim();
					string empAddress = row.Cells[COL_ADDRESS].Value == null ? "" : row.Cells[COL_ADDRESS].Value.ToString().Trim();
					string empCity = row.Cells[COL_CITY].Value == null ? "" : row.Cells[COL_CITY].Value.ToString().Trim();
					string empRegion = row.Cells[COL_REGION].Value == null ? "" : row.Cells[COL_REGION].Value.ToString().Trim();
					string empPhone = row.Cells[COL_PHONE].Value == null ? "" : row.Cells[COL_PHONE].Value.ToString().Trim();
					string empMobile = row.Cells[COL_MOBILE].Value == null ? "" : row.Cells[COL_MOBILE].Value.ToString().Trim();
					string empJob = row.Cells[COL_JOB].Value == null ? "" : row.Cells[COL_JOB].Value.ToString().Trim();
					string empDepartment = row.Cells[COL_DEPARTMENT].Value == null ? "" : row.Cells[COL_DEPARTMENT].Value.ToString().Trim();
					string empDateJob = row.Cells[COL_DATEJOB].Value == null ? "" : row.Cells[COL_DATEJOB].Value.ToString().Trim();
					string empSsid = row.Cells[COL_SSID].Value == null ? "" : row.Cells[COL_SSID].Value.ToString().Trim();
					string empWorkCenter = row.Cells[COL_WORKCENTER].Value == null ? "" : row.Cells[COL_WORKCENTER].Value.ToString().Trim();
					string empInternalCategory = row.Cells[COL_INTERNALCATEGORY].Value == null ? "" : row.Cells[COL_INTERNALCATEGORY].Value.ToString().Trim();
                    string empCostCenter = row.Cells[COL_COSTCENTER].Value == null ? "" : row.Cells[COL_COSTCENTER].Value.ToString().Trim();
					string empLevel = row.Cells[COL_LEVEL].Value == null ? "" : row.Cells[COL_LEVEL].Value.ToString().Trim();
					string empSalaryGroup = row.Cells[COL_SALARYGROUP].Value == null ? "" : row.Cells[COL_SALARYGROUP].Value.ToString().Trim();
					string empProfCat = row.Cells[COL_PROFCAT].Value == null ? "" : row.Cells[COL_PROFCAT].Value.ToString().Trim();
					string empProfGroup = row.Cells[COL_PROFGROUP].Value == null ? "" : row.Cells[COL_PROFGROUP].Value.ToString().Trim();

					// A row is processed only when at least one of its 21 fields has text; fully
					// blank rows just advance the bar.
					if (empCode != "" || empName != "" || empSurName != "" || empCardID != "" || empEmail != "" || empAddress != "" || empCity != "" || empRegion != ""
						|| empPhone != "" || empMobile != "" || empJob != "" || empDepartment != "" || empDateJob != "" || empSsid != "" || empWorkCenter != ""
						|| empInternalCategory != "" || empCostCenter != "" || empLevel != "" || empSalaryGroup != "" || empProfCat != "" || empProfGroup != "")
					{
						//check data
						string impError = "";
						// errorLine gathers all validation failures of this row so that every
						// problem is reported before the row is skipped.
						bool errorLine = false;
						// Employee codes longer than 8 characters are rejected.
						if (empCode.Length > 8)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_EmpCode);
							impError = impError.Replace("$NUMCHARACTERS$", 8.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}
						// Both name and surname are required; each missing one adds its own
						// must-fill error with the row number.
						if (empName == "" || empSurName == "")
						{
							if (empName == "")
							{
								impError = NewImportForm_str_strErrorMustFillField.Replace("$NUM$", errorCounter.ToString());
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_EmpName);
								importErrors.Add(impError);
								errorLine = true;
							}
							if (empName.Length > 50)
							{
								impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_EmpName);
								impError = impError.Replace("$NUMCHARACTERS$", 50.ToString());
								importErrors.Add(impError);
								errorLine = true;
							}
							if (empSurName == "")
							{
								impError = NewImportForm_str_strErrorMustFillField.Replace("$NUM$", errorCounter.ToString());
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_EmpSurName);
								importErrors.Add(impError);
								errorLine = true;
							}
							if (empSurName.Length > 80)
							{
								impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_EmpSurName);
								impError = impError.Replace("$NUMCHARACTERS$", 80.ToString());
								importErrors.Add(impError);
								errorLine = true;
							}
						}
						// Text limits follow: card ID 30, email 70, address 120, city 40, region
						// 30, phone and mobile 20 each.
						if (empCardID.Length > 30)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_EmpCardID);
							impError = impError.Replace("$NUMCHARACTERS$", 30.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}
                        if (empEmail.Length > 70)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_Email);
							impError = impError.Replace("$NUMCHARACTERS$", 70.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}
						if (empAddress.Length > 120)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_Address);
							impError = impError.Replace("$NUMCHARACTERS$", 120.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}
						if (empCity.Length > 40)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_City);
							impError = impError.Replace("$NUMCHARACTERS$", 40.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}
						if (empRegion.Length > 30)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_Region);
							impError = impError.Replace("$NUMCHARACTERS$", 30.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}
						if (empPhone.Length > 20)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_Phone);
							impError = impError.Replace("$NUMCHARACTERS$", 20.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}
						if (empMobile.Length > 20)
						{
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_Mobile);
							impError = impError.Replace("$NUMCHARACTERS$", 20.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}

						// The seven master-item columns share a single 255-character limit and
						// produce at most one error per row.
						int maxMasterLength = 255;
						if ((empWorkCenter.Length > maxMasterLength) || (empInternalCategory.Length > maxMasterLength) || (empCostCenter.Length > maxMasterLength) || (empLevel.Length > maxMasterLength)
							|| (empSalaryGroup.Length > maxMasterLength) || (empProfCat.Length > maxMasterLength) || (empProfGroup.Length > maxMasterLength))
						{
							// Each Replace of $FIELD$ only takes effect while the placeholder is
							// still there, so the message names the first over-long field in this
							// order: work center, internal category, cost center, level, salary
							// group, professional category, professional group.
							impError = NewImportForm_str_strErrorMaxLength.Replace("$NUM$", errorCounter.ToString());

							if(empWorkCenter.Length > maxMasterLength)
							{
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_WorkCenter);
							}
							if(empInternalCategory.Length > maxMasterLength)
							{
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_InternalCategory);
							}
							if(empCostCenter.Length > maxMasterLength)
							{
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_CostCenter);
							}
							if(empLevel.Length > maxMasterLength)
							{
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_Level);
							}
							if(empSalaryGroup.Length > maxMasterLength)
							{
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_SalaryGroup);
							}
							if(empProfCat.Length > maxMasterLength)
							{
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_ProfCat);
							}
							if(empProfGroup.Length > maxMasterLength)
							{
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_ProfGroup);
							}

							impError = impError.Replace("$NUMCHARACTERS$", maxMasterLength.ToString());
							importErrors.Add(impError);
							errorLine = true;
						}

						// A department without a job is an error, because the department is only
						// used as the parent of the job.
						if (empJob == "" && empDepartment != "")
						{
							errorLine = true;
							impError = NewImportForm_str_strErrorIfDepartmentJobCompulsory.Replace("$NUM$", errorCounter.ToString());
							importErrors.Add(impError);
						}

						// A job needs a start date, since the date becomes the start of the
						// employee-to-job link.
						if (empJob != "" && empDateJob == "")
						{
							impError = NewImportForm_str_strErrorMustFillField.Replace("$NUM$", errorCounter.ToString());
							impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_DateJob);
							importErrors.Add(impError);
							errorLine = true;
						}

						// The date cell must hold a numeric date serial; a text value fails the
						// double cast and is reported as a bad field with the expected format
						// appended.
						if (empDateJob != "")
						{
							try
							{
								DateTime d1 = DateTime.FromOADate((double)row.Cells[COL_DATEJOB].Value);
							}
							catch
							{
								impError = NewImportForm_str_strErrorBadField.Replace("$NUM$", errorCounter.ToString());
								impError = impError.Replace("$FIELD$", NewImportForm_lbl_COLUMN_DateJob);
								impError = impError + " (formato correcto: dd/mm/yyyy)";
								importErrors.Add(impError);
								errorLine = true;
							}
						}

						// Rows with any validation error are not saved; rows without one build the
						// employee, save it, and then handle the job.
						if (!errorLine)
						{
                            //Create or update Employee
                            integradbaccess.Domain.Orh_Emp_Employee emp = new integradbaccess.Domain.Orh_Emp_Employee();
							IList<integradbaccess.Domain.Orh_Emp_Employee> lstEmployees = new List<integradbaccess.Domain.Orh_Emp_Employee>();
							// With no code given, a code is generated from realCounter, bumped
							// until it is not among existing codes. For example realCounter 3 with
							// codes "3" and "4" taken yields "5", and the counter keeps that value
							// for later rows.
							if (empCode == "")
							{
								using (new NHSession())
								{
									var dao = new Orh_Emp_EmployeeDao();
									IList<string> codes = dao.GetEmpCodes();
									while (codes.Contains(realCounter.ToString()))
									{
										realCounter++;
									}
								}
								emp.Code = realCounter.ToString();
							}
							else
							{
								// With a code given, employees with that code are looked up;
								// exactly one match is loaded and updated, otherwise a new object
								// is used.
								using (new NHSession())
								{
									var dao = new Orh_Emp_EmployeeDao();
									var langProperties = new Dictionary<string, object>();
									langProperties.Add("Code", empCode);
									lstEmployees = dao.ListByProperties(langProperties);
								}
								if (lstEmployees.Count == 1)
								{
									emp = lstEmployees[0];
								}

								// The typed code is written back in both cases, keeping the stored
								// code exactly as typed.
								emp.Code = empCode;
							}

							// Name and surname are only overwritten when present; the other
							// contact fields are always overwritten, so an empty cell clears the
							// stored value.
							if (empName != "")
							{
								emp.Name = empName;
							}
							if (empSurName != "")
							{
								emp.Surname = empSurName;
							}
							emp.CardID = empCardID;
							emp.Email = empEmail;
							emp.Address = empAddress;
							emp.City = empCity;
							emp.Region = empRegion;
							// Every imported employee is saved with status 'A', the same status
							// used to count active employees and search jobs.
							emp.Status = 'A';
							emp.WorkPhoneNumber = empPhone;
							emp.WorkMobilePhoneNumber = empMobile;
							emp.HealthID = empSsid;

							//Create or update Master Administration Items
							int attID = 0;
							// Each non-empty master column is turned into an administration item
							// ID through GetAdmItemID with its own type code, creating the item if
							// none matches.
							if (empWorkCenter != "")
							{
								attID = GetAdmItemID(empWorkCenter, "CT");
								emp.WorkCenter = new Gen_AdministrationItem(attID);
							}
							if (empInternalCategory != "")
							{
								attID = GetAdmItemID(empInternalCategory, "TI");
								emp.Type = new Gen_AdministrationItem(attID);
							}
							if (empCostCenter != "")
							{
								attID = GetAdmItemID(empCostCenter, "CC");
								emp.CostCenter = new Gen_AdministrationItem(attID);
							}
							if (empLevel != "")
							{
								attID = GetAdmItemID(empLevel, "WL");
								emp.WorkLevel = new Gen_AdministrationItem(attID);
							}
							if (empSalaryGroup != "")
							{
								attID = GetAdmItemID(empSalaryGroup, "GC");
								// The salary group column fills the Group property and the
								// professional category column fills SalaryGroup, as mapped here.
								emp.Group = new Gen_AdministrationItem(attID);
							}
							if (empProfCat != "")
							{
								attID = GetAdmItemID(empProfCat, "CP");
								emp.SalaryGroup = new Gen_AdministrationItem(attID);
							}
							if (empProfGroup != "")
							{
								attID = GetAdmItemID(empProfGroup, "PG");
								emp.ProfessionalGroup = new Gen_AdministrationItem(attID);
							}
							
							// updateOK is set only when the insert or update returns non-null; the
							// job steps below run only then.
							bool updateOK = false;
							using (new NHSession())
							{
								var dao = new Orh_Emp_EmployeeDao();

								//Check that worker limit hasn't been reached
								if (lstEmployees.Count == 0)
								{
									// The employee limit is checked only for inserts, which happen
									// when the code lookup found nothing or no code was given.
									var activeEmps = dao.CountActiveEmployees();
									var getMaxEmp = new Gen_SystemOptionDao().Load("CALNEREN_MAXEMPLOYEES");
									// The stored limit is decrypted with RijndaelMethod; text that
									// doesn't parse as an integer ends the whole import with the
									// single error in NewImportForm_str_strFraudulentAttempt.
									string decrypt = RijndaelMethod.Decrypt(getMaxEmp.Value, "DECRYPTION_KEY_PLACEHOLDER");
									int maxEmps;
									if (!Int32.TryParse(decrypt, out maxEmps))
									{
										stopProcess = true;
										importErrors.Add(NewImportForm_str_strFraudulentAttempt);
										return importErrors;
									}
									// Reaching the limit ends the import with the limit in the
									// message; rows already saved stay saved.
									if (activeEmps >= maxEmps)
									{
										stopProcess = true;
										impError = NewImportForm_str_strErrorMaxEmployeesReached.Replace("$1", decrypt);
										importErrors.Add(impError);
										return importErrors;
									}

									if(dao.Insert(emp) != null)
									{
										_numEmpsCreated++;
										updateOK = true;
									}	
								}
								else
								{
									// An update of an existing employee is not counted against the
									// limit.
									if (dao.Update(emp) != null)
									{
										_numEmpsUpdated++;
										updateOK = true;
									}
								}
							}

							// Job handling has two cases: a job without a department becomes or
							// reuses a job by exact name, and a job with a department is placed
							// under that department.
							if (updateOK)
							{
								integradbaccess.Domain.Orh_Job_Job job = null;
								integradbaccess.Domain.Orh_Job_Job parentJob = null;
								// First case: look up active jobs with the exact name; none found,
								// or the hidden checkbox cleared, means a new root job is created.
								if (empJob != "" && empDepartment == "")
								{
									IList<integradbaccess.Domain.Orh_Job_Job> listJob = new List<integradbaccess.Domain.Orh_Job_Job>();
									using (new NHSession())
									{
										// The checkbox is hidden and checked from the designer, so
										// by default an existing job of the same name is reused.
										listJob = new Orh_Job_JobDao().ListByStatusByNameSearchExact('A', empJob);
										job = new integradbaccess.Domain.Orh_Job_Job();
                                        if (listJob.Count == 0 || !cbIfJobExistsUseIt.Checked)
                                        {
                                            job = new integradbaccess.Domain.Orh_Job_Job();
                                            job.Status = 'A';
                                            job.Name = empJob;
                                            job.Parent = null;
                                            //si no encontramos el puesto de trabajo, miramos si los que tiene hijos se asignan solo a un trabajador.
                                            if (!stopProcess && job.Parent != null)
                                            {
                                                var l = new Dictionary<string, object>();
                                                l.Add("ID.Type", "EO");
                                                l.Add("EndDate", null);
                                                l.Add("ID.JobID", job.Parent.ID);
                                                IList<R_Employee_Job> lemps = new R_Employee_JobDao().ListByProperties(l);
                                                if (lemps.Count > 1)
                                                {
                                                    stopProcess = true;
                                                    impError =
                                                    NewImportForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent.Replace("$NUM$", errorCounter.ToString());
                                                    impError =
                                                        impError.Replace("$NAME$", empJob);
                                                    importErrors.Add(impError);
                                                }
                                            }
                                            if (!stopProcess)
                                            {
                                                // The job limit is checked before each job insert;
                                                // reaching it ends the whole import with one error.
                                                if (MaxJobsReached())
                                                {
                                                    stopProcess = true;
                                                    importErrors.Add(NewImportForm_str_strErrorMaxJobsReached);
                                                    return importErrors;
                                                }
                                                // A failed insert sets stopProcess, which stays set
                                                // for the remaining rows and blocks their job steps.
                                                if (new Orh_Job_JobDao().Insert(job) == null)
                                                {
                                                    stopProcess = true;
                                                    impError = NewImportForm_str_strErrorCreatingJob.Replace("$NUM$", errorCounter.ToString());
                                                    importErrors.Add(impError);
                                                }
                                                else
                                                {
                                                    _numJobsCreated++;
                                                }
                                            }
                                        }
                                        else 
                                        {
                                            // Reuse takes the first active job found with that
                                            // exact name.
                                            job = listJob[0];
                                        }
									}
								}
								

								// Second case: job is still null here only because a department
								// was given.
								if (!stopProcess && job == null && empJob != "" && empDepartment != "")
								{
									using (new NHSession())
									{
										
										IList<integradbaccess.Domain.Orh_Job_Job> parentJobList = new List<integradbaccess.Domain.Orh_Job_Job>();
										// Active jobs named like the department are split into
										// department entries and plain jobs. The first department
										// found is kept, but any plain job visited later replaces
										// it, so for the list department, job the parent becomes
										// the job.
										parentJobList = new Orh_Job_JobDao().ListByStatusByNameSearchExact('A', empDepartment);
										int nDeps = 0;
										int nJobs = 0;
										foreach (integradbaccess.Domain.Orh_Job_Job parJob in parentJobList)
										{
											if (parJob.Department)
											{
												if(nDeps == 0)
													parentJob = parJob;
												nDeps++;
											}
											else
											{
												parentJob = parJob;
												nJobs++;
											}
										}

										// Two departments, or two plain jobs, with the
										// department's name make the parent ambiguous; the row is
										// reported and stopProcess is set.
										if (nDeps > 1)
										{
											stopProcess = true;
											impError = NewImportForm_str_strErrorSeveralDepartmentsWithSameName.Replace("$NUM$", errorCounter.ToString());
											impError = impError.Replace("$NAME$",empDepartment);
											importErrors.Add(impError);
										}
										else if (nJobs > 1)
										{
											stopProcess = true;
											impError = NewImportForm_str_strErrorSeveralJobsWithSameName.Replace("$NUM$", errorCounter.ToString());
											impError = impError.Replace("$NAME$", empDepartment);
											importErrors.Add(impError);
										}
										else if (parentJob == null)
										{
											// With no match, a new root department with that name
											// is created, subject to the same job limit.
											parentJob = new integradbaccess.Domain.Orh_Job_Job();
											parentJob.Status = 'A';
											parentJob.Name = empDepartment;
											parentJob.Department = true;
											parentJob.Parent = null;
											if (!stopProcess)
											{
												if (MaxJobsReached())
												{
													stopProcess = true;
													importErrors.Add(NewImportForm_str_strErrorMaxJobsReached);
													return importErrors;
												}
												if (new Orh_Job_JobDao().Insert(parentJob) == null)
												{
													stopProcess = true;
													impError = NewImportForm_str_strErrorCreatingDepartment.Replace("$NUM$", errorCounter.ToString());
													impError = impError.Replace("$NAME$", empDepartment);
													importErrors.Add(impError);
												}
												else
                                                {
                                                    _numJobsCreated++;
                                                }
											}
										}
									}
									// With a parent known, active jobs with the job's exact name
									// are searched and only those below the parent are considered.
									if (!stopProcess)
									{
                                        IList<integradbaccess.Domain.Orh_Job_Job> listJob = new List<integradbaccess.Domain.Orh_Job_Job>();
										using (new NHSession())
										{
											listJob = new Orh_Job_JobDao().ListByStatusByNameSearchExact('A', empJob);
										}

                                        //search if our Job exists under the parent.
                                        bool creating = false;
                                        if (listJob.Count > 0)
                                        {
                                            // The matching IDs are joined with commas, for example
                                            // jobs 4 and 7 give "4,7" after the trailing comma is
                                            // removed.
                                            string jobids = "";
                                            foreach (integradbaccess.Domain.Orh_Job_Job j in listJob)
                                            {
                                                jobids = jobids + j.ID.ToString() + ",";
                                            }
                                            if(jobids.Length > 0)
                                                jobids = jobids.Remove(jobids.Length-1);
                                            DataTable parentalList = new DataTable();
                                            using(new NHSession())
                                            {
                                                parentalList = new Orh_Job_JobDao().getAllJobDescendants(parentJob.ID);
                                            }
                                            // The parent's descendants are filtered with "jobID IN
                                            // (4,7)" and sorted by ID ascending, so the oldest
                                            // matching descendant comes first.
                                            DataRow[] dr = parentalList.Select("jobID IN (" + jobids + ")", "ID ASC");
                                            // A descendant match is reused only while the checkbox
                                            // is checked; otherwise, or with no match under the
                                            // parent, a new job is created under it.
                                            if (dr.Length > 0 && cbIfJobExistsUseIt.Checked)
                                            {
                                                using(new NHSession())
                                                {
												    job = new Orh_Job_JobDao().Load(Convert.ToInt32(dr[0]["jobID"].ToString()));
                                                }
                                            }
                                            else
                                            {
                                                creating = true;
                                            }
                                        }
                                        else 
                                        {
                                            creating = true;
                                        }
                                        if(creating)
                                        {
                                            job = new integradbaccess.Domain.Orh_Job_Job();
                                            using(new NHSession())
                                            {
                                                //Si no se nos ha creado la nueva posición de trabajo, miramos si el padre se puede asignar directamente a algún trabajador.
                                                var l = new Dictionary<string, object>();
                                                // Before nesting a new job, the open links of type
                                                // EO on the parent, those with no end date, are
                                                // counted; more than one blocks creation with an
                                                // error naming the job.
                                                l.Add("ID.Type", "EO");
                                                l.Add("EndDate", null);
                                                l.Add("ID.JobID", parentJob.ID);
                                                IList<R_Employee_Job> lemps = new R_Employee_JobDao().ListByProperties(l);
                                                if (lemps.Count > 1)
                                                {
                                                    stopProcess = true;
                                                    impError =
                                                    NewImportForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent.Replace("$NUM$", errorCounter.ToString());
                                                    impError =
                                                        impError.Replace("$NAME$", empJob);
                                                    importErrors.Add(impError);
                                                }
                                                if (!stopProcess)
                                                {
                                                    // The new job takes the parent found or created
                                                    // above.
                                                    job.Status = 'A';
                                                    job.Name = empJob;
                                                    job.Parent = parentJob;
                                                    if (new Orh_Job_JobDao().Insert(job) == null)
                                                    {
                                                        stopProcess = true;
											            impError = NewImportForm_str_strErrorCreatingJob.Replace("$NUM$", errorCounter.ToString());
											            importErrors.Add(impError);
                                                    }
                                                    else
                                                    {
                                                        _numJobsCreated++;
                                                    }
                                                }
                                            }
                                        }
                                    }
								}

								// Links the saved employee to the job from either case, unless an
								// earlier step set stopProcess.
								if (!stopProcess && job != null)
								{
									//assign employee to new puesto
									
									using (new NHSession())
									{
										// The date cell's text is parsed back to a double, for
										// example a cell holding the serial 40000 becomes "40000",
										// then 40000.0, then the matching DateTime.
										DateTime beginDate = DateTime.FromOADate(Convert.ToDouble(empDateJob));
										var l = new Dictionary<string, object>();
										l.Add("ID.Type", "EO");
										l.Add("EndDate", null);
										l.Add("ID.JobID", job.ID);
										// Open EO links on the chosen job are read to see whether
										// another employee already holds it.
										IList<R_Employee_Job> lemps = new R_Employee_JobDao().ListByProperties(l);
										bool employeeAssigned = false;
										foreach (R_Employee_Job item in lemps)
										{
											if (item.EmpID == emp.ID) 
											{
												employeeAssigned = true;
												break;
											}
										}
										// When the job is held by someone else and has active
										// children, a new job with the same name is created under
										// parentJob instead. In the first case parentJob is null,
										// so that new job is a root job.
										if (lemps.Count >= 1 && !employeeAssigned)
										{
											var lcr = new Dictionary<string, object>();
											lcr.Add("Status", 'A');
											lcr.Add("Parent", job);
											IList<Orh_Job_Job> lchildren = new Orh_Job_JobDao().ListByProperties(lcr);
											if (lchildren.Count > 0)
											{
												//trying to assign a child with a parent that have an employee assigned...
												job = new integradbaccess.Domain.Orh_Job_Job();
                                                if(parentJob != null)
                                                {
                                                    //si no encontramos el puesto de trabajo, miramos si los que tiene hijos se asignan solo a un trabajador.
                                                    var l2 = new Dictionary<string, object>();
                                                    l2.Add("ID.Type", "EO");
                                                    l2.Add("EndDate", null);
                                                    l2.Add("ID.JobID", parentJob.ID);
                                                    IList<R_Employee_Job> lemps2 = new R_Employee_JobDao().ListByProperties(l2);
                                                    // The same more-than-one-open-link rule on the
                                                    // parent applies before this extra job is created.
                                                    if (lemps2.Count > 1)
                                                    {
                                                        stopProcess = true;
                                                        impError =
                                                        NewImportForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent.Replace("$NUM$", errorCounter.ToString());
                                                        impError =
                                                            impError.Replace("$NAME$", empJob);
                                                        importErrors.Add(impError);
                                                    }
                                                }
                                                if (!stopProcess)
                                                {
                                                    job.Status = 'A';
                                                    job.Name = empJob;
                                                    job.Parent = parentJob;
                                                    if (new Orh_Job_JobDao().Insert(job) == null)
                                                    {
                                                        stopProcess = true;
                                                        impError = NewImportForm_str_strErrorCreatingJob.Replace("$NUM$", errorCounter.ToString());
                                                        importErrors.Add(impError);
                                                    }
                                                    else
                                                    {
                                                        _numJobsCreated++;
                                                    }                                            
                                                }
											}
										}
										// The link is written only if nothing in this row set
										// stopProcess; a failure reports an assigning error and
										// sets stopProcess.
										if(!stopProcess)
										{
											if (!AssignEmployeeToJob(beginDate, null, emp.ID, job.ID)) 
											{
												stopProcess = true;
												impError = NewImportForm_str_strErrorAssigningEmployee.Replace("$NUM$", errorCounter.ToString());
												importErrors.Add(impError);
											}
										}
									}
								}
							}
							else
							{
								// A failed employee insert or update reports a creating error and
								// sets stopProcess, so the job steps of later rows are skipped
								// while their employees are still saved.
								stopProcess = true;
								impError = NewImportForm_str_strErrorCreatingEmployee.Replace("$NUM$", errorCounter.ToString());
								importErrors.Add(impError);
							}
						}
					}
					// The bar advances and both counters rise for every enumerated data row,
					// whether it was processed, blank or rejected.
					progressBar1.PerformStep();
					counter++;
					errorCounter++;
				}
			}

			// Only the early exits return before this point; otherwise every collected error is
			// returned here together.
			return importErrors;
		}

		/// <summary>
		/// Returns the ID of an administration item of the given type whose name matches admName,
		/// creating the item when the search returns nothing. Each call opens its own NHSession.
		/// </summary>
		private int GetAdmItemID(string admName, string type)
		{
			int retID = 0;

			using (new NHSession())
			{
				var logDao = new Gen_AdministrationItemDao();
				var newAttribute = new integradbaccess.Domain.Gen_AdministrationItem();
				// The search is a name-like match, so with several hits the first item returned is
				// used.
				IList<integradbaccess.Domain.Gen_AdministrationItem> logList = logDao.ListByTypeLikeName(type, admName);
				if (logList.Count == 0)
				{
					//item doesn't exist, create it.
					newAttribute.Name = admName;
					newAttribute.Type = new Gen_AdministrationParameterType(type);
					// The new ID is read from the object after Insert, which fills it in.
					logDao.Insert(newAttribute);
					retID = newAttribute.ID;
				}
				else
				{
					retID = logList[0].ID;
				}
			}

			return retID;
		}

		/// <summary>
		/// Compares the number of active jobs with the decrypted job limit. Callers in ImportData
		/// invoke it inside an open NHSession block.
		/// </summary>
		private bool MaxJobsReached()
		{
			int activeJobs = new Orh_Job_JobDao().CountActiveJobs();
			var getMaxPos = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
			string decrypt = RijndaelMethod.Decrypt(getMaxPos.Value, "DECRYPTION_KEY_PLACEHOLDER");
			int maxJobs;
			// An unparsable limit shows an error box and returns false, so job creation is allowed
			// to continue.
			if (!Int32.TryParse(decrypt, out maxJobs))
			{
                NeoMessage.ShowError(Program.AppName, NewImportForm_str_strFraudulentAttempt);
				return false;
			}
			// Equal counts already count as reached, so with a limit of 50 the fiftieth active job
			// blocks the next insert.
			if (activeJobs >= maxJobs)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates or updates the EO link between an employee and a job starting on begin, with end
		/// as its end date. Returns false when the DAO insert or update returns null.
		/// </summary>
		private bool AssignEmployeeToJob(DateTime begin, DateTime? end, int empID, int jobID)
		{
			// The key combines type, start date, a false flag, employee and job, so importing the
			// same employee, job and date again finds the same link.
			var pk = new R_Employee_Job.DomainObjectID("EO", begin, false, empID, jobID);

			R_Employee_Job item = new R_Employee_JobDao().Load(pk);
			// An existing link with that key only gets its end date rewritten, so no duplicate
			// link is created.
			if (item != null)
			{ //update the existing link
				item.EndDate = end;
				if (new R_Employee_JobDao().Update(item) == null)
				{
					return false;
				}
			}
			else
			{ // create new link
				// Otherwise a new link is built on the same key and inserted.
				item = new R_Employee_Job(pk);
				item.EndDate = end;
				if (new R_Employee_JobDao().Insert(item) == null)
				{
					return false;
				}
			}

			return true;
		}
	}
}
