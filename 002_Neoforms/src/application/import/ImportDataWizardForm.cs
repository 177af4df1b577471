/*
 * A four-step wizard form that lets a user download an Excel template, pick a filled copy and
 * bulk-import employees, jobs, departments and employee-to-job assignments from it. Navigation
 * runs through btnNext_Click and btnBack_Click, which switch on the selected tab key (TAB1 to
 * TAB4), while ultraTabControl1_SelectedTabChanged resets the button states on every tab change.
 * The file path travels from btnChooseFile_Click or btnGetTemplate_Click through _fileName into
 * tbFile, and ImportData reads that path, validates each row, writes through the DAO classes and
 * returns localized error messages that decide what the last tab shows. The template writer and
 * the importer share the COL_ column indexes and the localized sheet and header names, and
 * LoadI18N must run after InitializeComponent because it writes into controls.
 */
namespace Neo.forms.application.import
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Infragistics.Excel;
    using NeoUtils;
    using integradbaccess.DataAccess;
    using integradbaccess.Domain;
    using integradbaccess.util;
    using integradbaccess.Core;
    using IntegraDBAccess.Core;
    using System.IO;
    using System.Diagnostics;
    using System.Windows.Forms.VisualStyles;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Reflection;

    /// <summary>
    /// Class for import a masive employees database
    /// </summary>
    public class ImportDataWizardForm : Form
    {
        // Numeración de las columnas de la plantilla a rellenar
        private int COL_EMPCODE = 0;
        /// <summary>
        /// Zero-based column indexes shared by btnGetTemplate_Click, which writes the header row,
        /// and ImportData, which checks that row and reads every data cell through the same fields.
        /// Each index pairs with the ImportDataWizardForm_lbl_COLUMN_ label of the same name, so a
        /// column moved here moves in both the template and the import. TOTALNUMCOLS bounds the
        /// loop that bolds and widens the template columns, so it must stay one more than the
        /// highest index.
        /// </summary>
        private int COL_EMPNAME = 1;
        private int COL_EMPSURNAME = 2;
        private int COL_EMPCARDID = 3;
        private int COL_EMAIL = 4;
        private int COL_ADDRESS = 5;
        private int COL_CITY = 6;
        private int COL_REGION = 7;
        private int COL_PHONE = 8;
        private int COL_MOBILE = 9;
        private int COL_JOB = 10;
        private int COL_DEPARTMENT = 11;
        private int COL_DATEJOB = 12;

        // Número total de columnas en la plantilla
        private int TOTALNUMCOLS = 13;

        // Clave de descifrado de los límites de la licencia
        private const string LICENSE_DECRYPT_KEY = "LICENSE_DECRYPT_KEY_PLACEHOLDER";

        /// <summary>
        /// Resource manager over the assembly named labels, created in InitializeLabels; every
        /// localized text of the form comes from it, including the worksheet name and header labels
        /// that ImportData compares against the file.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// labels for internationalization
        /// </summary>
        private string
                ImportDataWizardForm_btn_btnNext,
                ImportDataWizardForm_btn_btnNext_ToolTip,
                ImportDataWizardForm_btn_btnBack,
                ImportDataWizardForm_btn_btnBack_ToolTip,
                ImportDataWizardForm_btn_btnFinish,
                ImportDataWizardForm_btn_btnFinish_ToolTip,
                ImportDataWizardForm_btn_btnCancel,
                ImportDataWizardForm_btn_btnCancel_ToolTip,
                ImportDataWizardForm_tb_tbWelcomeMessage1,
                ImportDataWizardForm_tb_tbWelcomeMessage2,
                ImportDataWizardForm_lbl_lblClickNextToContinue,
                ImportDataWizardForm_lbl_neoTitleStep1_Title,
                ImportDataWizardForm_lbl_neoTitleStep1_Subtitle,
                ImportDataWizardForm_lbl_neoTitleStep2_Title,
                ImportDataWizardForm_lbl_neoTitleStep2_Subtitle,
                ImportDataWizardForm_lbl_neoTitleStep3_Title,
                ImportDataWizardForm_lbl_neoTitleStep3_Subtitle,
                ImportDataWizardForm_btn_btnChooseFile,
                ImportDataWizardForm_ultraGroupBox,
                ImportDataWizardForm_lbl_COLUMN_EmpCode,
                ImportDataWizardForm_lbl_COLUMN_EmpName,
                ImportDataWizardForm_lbl_COLUMN_EmpSurName,
                ImportDataWizardForm_lbl_COLUMN_EmpCardID,
                ImportDataWizardForm_lbl_COLUMN_Email,
                ImportDataWizardForm_lbl_COLUMN_Address,
                ImportDataWizardForm_lbl_COLUMN_City,
                ImportDataWizardForm_lbl_COLUMN_Region,
                ImportDataWizardForm_lbl_COLUMN_Phone,
                ImportDataWizardForm_lbl_COLUMN_Mobile,
                ImportDataWizardForm_lbl_COLUMN_Job,
                ImportDataWizardForm_lbl_COLUMN_Department,
                ImportDataWizardForm_lbl_COLUMN_DateJob,
                ImportDataWizardForm_lbl_lblTemplate,
                ImportDataWizardForm_str_strFileBadFormat,
                ImportDataWizardForm_str_strFileReadError,
                ImportDataWizardForm_str_strErrorCreatingEmployee,
                ImportDataWizardForm_str_strErrorCreatingJob,
                ImportDataWizardForm_str_strErrorMustFillField,
                ImportDataWizardForm_str_strErrorMaxLength,
                ImportDataWizardForm_str_strErrortBadField,
                ImportDataWizardForm_str_strErrorSeveralDepartmentsWithSameName,
                ImportDataWizardForm_str_strErrorAssigningEmployee,
                ImportDataWizardForm_lbl_neoTitleStep3_Error1,
                ImportDataWizardForm_lbl_neoTitleStep3_Error2,
                ImportDataWizardForm_str_strErrorWrongHeaderFormat,
                ImportDataWizardForm_str_strErrorSavingFile,
                ImportDataWizardForm_str_strWorkBookTitle,
                ImportDataWizardForm_str_strErrorCreatingDepartment,
                ImportDataWizardForm_str_strErrorIfDepartmentJobCompulsory,
                ImportDataWizardForm_str_strErrorCantAssignMoreThanOneEmp,
                ImportDataWizardForm_str_MustSelectAFile,
                ImportDataWizardForm_cb_cbIfJobExistsUseIt,
                ImportDataWizardForm_btn_btnGetTemplate,
                ImportDataWizardForm_Title,
                ImportDataWizardForm_lbl_lblErrors,
                ImportDataWizardForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent,
                ImportDataWizardForm_str_strErrorMaxEmployeesReached,
                ImportDataWizardForm_str_strErrorMaxJobsReached,
                ImportDataWizardForm_str_strErrorCantCreateMoreJobRoots,
                ImportDataWizardForm_confirmOpenExcelFile,
                ImportDataWizardForm_str_strErrorOpeningFile,
                ImportDataWizardForm_str_strErrorSeveralJobsWithSameName,
                ImportDataWizardForm_str_strQuestionStartImport,
                ImportDataWizardForm_str_strFraudulentAttempt;

        /// <summary>
        /// Designer container that owns components such as toolTip1; Dispose releases it together
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Panel panelNavigateButtons;
        private Button btnCancel;
        private Button btnNext;
        private Button btnBack;
        private Panel panelTab1Left;
        private TextBox tbWelcomeMessage1;
        private Label lblClickNextToContinue;
        private TextBox tbWelcomeMessage2;
        private PictureBox pictureBox2;
        /// <summary>
        /// Title banners for TAB2, TAB3 and TAB4; neoTitleStep3 is retitled by btnNext_Click to the
        /// success or the error texts according to the import outcome.
        /// </summary>
        private ZalnoTra.NeoTitle neoTitleStep1;
        private ZalnoTra.NeoTitle neoTitleStep2;
        private Button btnFinish;
        private ZalnoTra.NeoTitle neoTitleStep3;
        private ToolTip toolTip1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private ZalnoTra.NeoTitle neoTitle1;
        private PictureBox pictureBox4;
        private Panel panelSelectMyOwnTemplate;
        private TextBox textBox1;
        private Label label1;
        private Button button1;
        private Label label2;
        private ProgressBar progressBar1;
        /// <summary>
        /// Hidden on entering TAB3 and shown just before ImportData runs, so the user sees the
        /// progress bar only while an import is under way.
        /// </summary>
        private Panel panelImporting;
        private Panel panelErrorsList;
        /// <summary>
        /// Filled item by item with ImportData's messages; btnNext_Click on TAB4 reads its first
        /// item to tell a read failure, which allows a retry, from any other error.
        /// </summary>
        private ListBox listBoxErrors;
        private Label lblErrors;
        private Button btnGetTemplate;
        /// <summary>
        /// When ticked, ImportData reuses an existing active job found by name instead of creating
        /// a new one; it is read both for a job given alone and for a job given under a department.
        /// </summary>
        private CheckBox cbIfJobExistsUseIt;
        /// <summary>
        /// Holds the path ImportData loads; typed keys are swallowed by tbFile_KeyPress, so the
        /// text comes from _fileName or from the file dialog.
        /// </summary>
        private TextBox tbFile;
        private Button btnChooseFile;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private PictureBox pictureBox6;
        private PictureBox pictureBox5;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Shown on the last tab when ImportData returns no errors, in place of panelErrorsList.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxImportOK;
        private Label label6;

        /// <summary>
        /// init labels for internationalization
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load throws when no assembly named labels can be found, so a missing
            // resource assembly makes the constructor fail before the form is shown.
            Assembly a = Assembly.Load("labels");
            rm = new ResourceManager("labels", a);

            if (rm != null)
            {
                // ResourceManager.GetString returns null for a key absent from the resources, so a
                // missing entry leaves its field null; a missing header label, for example, makes
                // every file fail the header comparison in ImportData.
                ImportDataWizardForm_btn_btnNext = rm.GetString("ImportDataWizardForm_btn_btnNext");
                ImportDataWizardForm_btn_btnNext_ToolTip = rm.GetString("ImportDataWizardForm_btn_btnNext_ToolTip");
                ImportDataWizardForm_btn_btnBack = rm.GetString("ImportDataWizardForm_btn_btnBack");
                ImportDataWizardForm_btn_btnBack_ToolTip = rm.GetString("ImportDataWizardForm_btn_btnBack_ToolTip");
                ImportDataWizardForm_btn_btnFinish = rm.GetString("ImportDataWizardForm_btn_btnFinish");
                ImportDataWizardForm_btn_btnFinish_ToolTip = rm.GetString("ImportDataWizardForm_btn_btnFinish_ToolTip");
                ImportDataWizardForm_btn_btnCancel = rm.GetString("ImportDataWizardForm_btn_btnCancel");
                ImportDataWizardForm_btn_btnCancel_ToolTip = rm.GetString("ImportDataWizardForm_btn_btnCancel_ToolTip");
                ImportDataWizardForm_tb_tbWelcomeMessage1 = rm.GetString("ImportDataWizardForm_tb_tbWelcomeMessage1");
                ImportDataWizardForm_tb_tbWelcomeMessage2 = rm.GetString("ImportDataWizardForm_tb_tbWelcomeMessage2");
                ImportDataWizardForm_lbl_lblClickNextToContinue = rm.GetString("ImportDataWizardForm_lbl_lblClickNextToContinue");
                ImportDataWizardForm_lbl_neoTitleStep1_Title = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep1_Title");
                ImportDataWizardForm_lbl_neoTitleStep1_Subtitle = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep1_Subtitle");
                ImportDataWizardForm_lbl_neoTitleStep2_Title = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep2_Title");
                ImportDataWizardForm_lbl_neoTitleStep2_Subtitle = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep2_Subtitle");
                ImportDataWizardForm_lbl_neoTitleStep3_Title = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep3_Title");
                ImportDataWizardForm_lbl_neoTitleStep3_Subtitle = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep3_Subtitle");
                ImportDataWizardForm_btn_btnChooseFile = rm.GetString("ImportDataWizardForm_btn_btnChooseFile");
                ImportDataWizardForm_str_MustSelectAFile = rm.GetString("ImportDataWizardForm_str_MustSelectAFile");
                ImportDataWizardForm_ultraGroupBox = rm.GetString("ImportDataWizardForm_ultraGroupBox");
                ImportDataWizardForm_lbl_COLUMN_EmpCode = rm.GetString("ImportDataWizardForm_lbl_COLUMN_EmpCode");
                ImportDataWizardForm_lbl_COLUMN_EmpName = rm.GetString("ImportDataWizardForm_lbl_COLUMN_EmpName");
                ImportDataWizardForm_lbl_COLUMN_EmpSurName = rm.GetString("ImportDataWizardForm_lbl_COLUMN_EmpSurName");
                ImportDataWizardForm_lbl_COLUMN_EmpCardID = rm.GetString("ImportDataWizardForm_lbl_COLUMN_EmpCardID");
                ImportDataWizardForm_lbl_COLUMN_Email = rm.GetString("ImportDataWizardForm_lbl_COLUMN_Email");
                ImportDataWizardForm_lbl_COLUMN_Address = rm.GetString("ImportDataWizardForm_lbl_COLUMN_Address");
                ImportDataWizardForm_lbl_COLUMN_City = rm.GetString("ImportDataWizardForm_lbl_COLUMN_City");
                ImportDataWizardForm_lbl_COLUMN_Region = rm.GetString("ImportDataWizardForm_lbl_COLUMN_Region");
                ImportDataWizardForm_lbl_COLUMN_Phone = rm.GetString("ImportDataWizardForm_lbl_COLUMN_Phone");
                ImportDataWizardForm_lbl_COLUMN_Mobile = rm.GetString("ImportDataWizardForm_lbl_COLUMN_Mobile");
                ImportDataWizardForm_lbl_COLUMN_Job = rm.GetString("ImportDataWizardForm_lbl_COLUMN_Job");
                ImportDataWizardForm_lbl_COLUMN_Department = rm.GetString("ImportDataWizardForm_lbl_COLUMN_Department");
                ImportDataWizardForm_lbl_COLUMN_DateJob = rm.GetString("ImportDataWizardForm_lbl_COLUMN_DateJob");
                ImportDataWizardForm_str_strFileBadFormat = rm.GetString("ImportDataWizardForm_str_strFileBadFormat");
                ImportDataWizardForm_str_strFileReadError = rm.GetString("ImportDataWizardForm_str_strFileReadError");
                ImportDataWizardForm_lbl_lblTemplate = rm.GetString("ImportDataWizardForm_lbl_lblTemplate");
                ImportDataWizardForm_str_strErrorCreatingEmployee = rm.GetString("ImportDataWizardForm_str_strErrorCreatingEmployee");
                ImportDataWizardForm_str_strErrorCreatingJob = rm.GetString("ImportDataWizardForm_str_strErrorCreatingJob");
                ImportDataWizardForm_str_strErrorMustFillField = rm.GetString("ImportDataWizardForm_str_strErrorMustFillField");
                ImportDataWizardForm_str_strErrorMaxLength = rm.GetString("ImportDataWizardForm_str_strErrorMaxLength");
                ImportDataWizardForm_str_strErrortBadField = rm.GetString("ImportDataWizardForm_str_strErrortBadField");
                ImportDataWizardForm_str_strErrorSeveralDepartmentsWithSameName = rm.GetString("ImportDataWizardForm_str_strErrorSeveralDepartmentsWithSameName");
                ImportDataWizardForm_str_strErrorAssigningEmployee = rm.GetString("ImportDataWizardForm_str_strErrorAssigningEmployee");
                // Title and subtitle shown on the last tab when ImportData returns errors; the
                // success branch writes the normal step-3 texts back, so a later clean retry does
                // not keep the error titles.
                ImportDataWizardForm_lbl_neoTitleStep3_Error1 = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep3_Error1");
                ImportDataWizardForm_lbl_neoTitleStep3_Error2 = rm.GetString("ImportDataWizardForm_lbl_neoTitleStep3_Error2");
                ImportDataWizardForm_str_strErrorWrongHeaderFormat = rm.GetString("ImportDataWizardForm_str_strErrorWrongHeaderFormat");
                ImportDataWizardForm_str_strErrorSavingFile = rm.GetString("ImportDataWizardForm_str_strErrorSavingFile");
                ImportDataWizardForm_str_strWorkBookTitle = rm.GetString("ImportDataWizardForm_str_strWorkBookTitle");
                ImportDataWizardForm_str_strErrorCreatingDepartment = rm.GetString("ImportDataWizardForm_str_strErrorCreatingDepartment");
                ImportDataWizardForm_str_strErrorIfDepartmentJobCompulsory = rm.GetString("ImportDataWizardForm_str_strErrorIfDepartmentJobCompulsory");
                ImportDataWizardForm_str_strErrorCantAssignMoreThanOneEmp = rm.GetString("ImportDataWizardForm_str_strErrorCantAssignMoreThanOneEmp");
                ImportDataWizardForm_cb_cbIfJobExistsUseIt = rm.GetString("ImportDataWizardForm_cb_cbIfJobExistsUseIt");
                ImportDataWizardForm_btn_btnGetTemplate = rm.GetString("ImportDataWizardForm_btn_btnGetTemplate");
                ImportDataWizardForm_Title = rm.GetString("ImportDataWizardForm_Title");
                ImportDataWizardForm_lbl_lblErrors = rm.GetString("ImportDataWizardForm_lbl_lblErrors");
                ImportDataWizardForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent = rm.GetString("ImportDataWizardForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent");
                ImportDataWizardForm_str_strErrorMaxEmployeesReached = rm.GetString("ImportDataWizardForm_str_strErrorMaxEmployeesReached");
                ImportDataWizardForm_str_strErrorMaxJobsReached = rm.GetString("ImportDataWizardForm_str_strErrorMaxJobsReached");
                ImportDataWizardForm_str_strErrorCantCreateMoreJobRoots = rm.GetString("ImportDataWizardForm_str_strErrorCantCreateMoreJobRoots");
                ImportDataWizardForm_confirmOpenExcelFile = rm.GetString("ImportDataWizardForm_confirmOpenExcelFile");
                ImportDataWizardForm_str_strErrorOpeningFile = rm.GetString("ImportDataWizardForm_str_strErrorOpeningFile");
                ImportDataWizardForm_str_strErrorSeveralJobsWithSameName = rm.GetString("ImportDataWizardForm_str_strErrorSeveralJobsWithSameName");
                ImportDataWizardForm_str_strQuestionStartImport = rm.GetString("ImportDataWizardForm_str_strQuestionStartImport");
                // Message used when a license limit read from the system options does not decrypt
                // to an integer, both for the employee limit in ImportData and for the job limit
                // in MaxJobsReached.
                ImportDataWizardForm_str_strFraudulentAttempt = rm.GetString("ImportDataWizardForm_str_strFraudulentAttempt");
            }
        }

        /// <summary>
        /// load labels
        /// </summary>
        private void LoadI18N()
        {
            // InitializeLabels must run first because every assignment below reads a field it
            // fills; this method in turn relies on InitializeComponent having created the controls
            // it writes to.
            InitializeLabels();
            btnNext.Text = ImportDataWizardForm_btn_btnNext;
            toolTip1.SetToolTip(btnNext, ImportDataWizardForm_btn_btnNext_ToolTip);
            btnBack.Text = ImportDataWizardForm_btn_btnBack;
            toolTip1.SetToolTip(btnBack, ImportDataWizardForm_btn_btnBack_ToolTip);
            btnCancel.Text = ImportDataWizardForm_btn_btnCancel;
            toolTip1.SetToolTip(btnCancel, ImportDataWizardForm_btn_btnCancel_ToolTip);
            btnFinish.Text = ImportDataWizardForm_btn_btnFinish;
            toolTip1.SetToolTip(btnFinish, ImportDataWizardForm_btn_btnFinish_ToolTip);
            tbWelcomeMessage1.Text = ImportDataWizardForm_tb_tbWelcomeMessage1;
            tbWelcomeMessage2.Text = ImportDataWizardForm_tb_tbWelcomeMessage2;
            lblClickNextToContinue.Text = ImportDataWizardForm_lbl_lblClickNextToContinue;
            neoTitleStep1.Title = ImportDataWizardForm_lbl_neoTitleStep1_Title;
            neoTitleStep1.Subtitle = ImportDataWizardForm_lbl_neoTitleStep1_Subtitle;
            neoTitleStep2.Title = ImportDataWizardForm_lbl_neoTitleStep2_Title;
            neoTitleStep2.Subtitle = ImportDataWizardForm_lbl_neoTitleStep2_Subtitle;
            neoTitleStep3.Title = ImportDataWizardForm_lbl_neoTitleStep3_Title;
            neoTitleStep3.Subtitle = ImportDataWizardForm_lbl_neoTitleStep3_Subtitle;
            // btnChooseFile shows only an image, so its localized text goes into the tooltip
            // rather than into Text.
            toolTip1.SetToolTip(btnChooseFile, ImportDataWizardForm_btn_btnChooseFile);
            cbIfJobExistsUseIt.Text = ImportDataWizardForm_cb_cbIfJobExistsUseIt;
            ultraGroupBox1.Text = ImportDataWizardForm_ultraGroupBox;
            btnGetTemplate.Text = ImportDataWizardForm_btn_btnGetTemplate;
            lblErrors.Text = ImportDataWizardForm_lbl_lblErrors;
        }

        /// <summary>
        /// Last path chosen in the file dialog or saved as a new template; btnNext_Click copies it
        /// into tbFile on leaving TAB2, and btnGetTemplate_Click clears it before saving, so a
        /// cancelled or failed save leaves tbFile empty on TAB3.
        /// </summary>
        private string _fileName = ""; // usado para guardar el valor de la ruta del fichero Excel a importar

        /// <summary>
        /// constructor
        /// </summary>
        public ImportDataWizardForm()
        {
            // Controls must exist before LoadI18N writes their texts, so the designer call comes
            // first.
            InitializeComponent();
           
            // Aplica traducción
            LoadI18N();

            // The window title is set after LoadI18N because only then has
            // ImportDataWizardForm_Title been loaded from the resources.
            this.Text = ImportDataWizardForm_Title;
            Icon = Properties.Resources._16_IMPORT_ICO;
        }

        /// <summary>
        /// Click event for button go back
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back moves one tab towards TAB1 by key; ultraTabControl1_SelectedTabChanged then
            // recomputes which buttons are visible and enabled, so this method only picks the
            // target tab.
            switch (ultraTabControl1.SelectedTab.Key)
            {
                // Back is disabled on TAB1 by ultraTabControl1_SelectedTabChanged, so there is
                // nothing to do here.
                case "TAB1":
                    break;
                case "TAB2":
                    // Seleccionamos la tab anterior en el orden de tabs acordado para este wizard
                    ultraTabControl1.Tabs["TAB1"].Selected = true;
                    break;
                case "TAB3":
                    btnNext.Enabled = true;
                    ultraTabControl1.Tabs["TAB2"].Selected = true;
                    break;
                case "TAB4":
                    ultraTabControl1.Tabs["TAB3"].Selected = true;
                    break;
            }
        }

        /// <summary>
        /// Click event for button go forward
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Next advances TAB1 to TAB2 to TAB3; on TAB3 it runs the import after a confirmation,
            // and on TAB4 it retries the import, but only after a failure to read the file.
            switch (ultraTabControl1.SelectedTab.Key)
            {
                case "TAB1":
                    // Seleccionamos la siguiente tab en el orden de tabs acordado para este wizard
                    ultraTabControl1.Tabs["TAB2"].Selected = true;
                    break;
                case "TAB2":
                    // Seleccionamos la siguiente tab en el orden de tabs acordado para este wizard
                    ultraTabControl1.Tabs["TAB3"].Selected = true;
                    panelImporting.Visible = false;
                    tbFile.Text = _fileName;        // En caso de que hayan buscado un fichero y hayan vuelto atrás este es su valor
                    break;
                case "TAB3":
                    // An empty path stops here with an info box and leaves the wizard on TAB3
                    // without asking anything.
                    if (tbFile.Text == "")
                    {
                        NeoMessage.ShowInfo(Program.AppName, ImportDataWizardForm_str_MustSelectAFile);
                        return;
                    }

                    // Declining the confirmation breaks out without importing and without changing
                    // tabs, so the user can pick another file.
                    if (DialogResult.Yes != NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", ImportDataWizardForm_str_strQuestionStartImport, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                        break;

                    // Mostramos el mensaje de "Importando datos...", y refrescamos la visualización para que tenga tiempo de verse 
                    // antes de iniciar el proceso de importación
                    panelImporting.Visible = true;
                    // Refresh forces a repaint now because ImportData runs on the UI thread and
                    // blocks message processing until it returns; without it the importing panel
                    // would not appear until the import had finished.
                    this.Refresh();

                    // Realizamos la importación de los datos de la plantilla Excel
                    // Luego mostraremos la tab donde está el mensaje de si la importación de datos ha concluido con error o sin ellos
                    List<string> _errorsList = ImportData();
                    if (_errorsList.Count == 0) // No ha habido errores
                    {
                        // TAB4 is selected before Next is touched:
                        // ultraTabControl1_SelectedTabChanged disables Next on TAB4, and the error
                        // branch below re-enables it afterwards only for a read failure, so
                        // setting Enabled before the selection would be overwritten.
                        ultraTabControl1.Tabs["TAB4"].Selected = true;
                        neoTitleStep3.Title = ImportDataWizardForm_lbl_neoTitleStep3_Title;
                        neoTitleStep3.Subtitle = ImportDataWizardForm_lbl_neoTitleStep3_Subtitle;
                        panelErrorsList.Visible = false;
                        ultraGroupBoxImportOK.Visible = true;
                    }
                    else // Sí que ha habido errores
                    {
                        ultraTabControl1.Tabs["TAB4"].Selected = true;
                        // The error titles replace the step-3 title and subtitle, while the
                        // success branch restores the normal texts in case an earlier attempt
                        // changed them.
                        neoTitleStep3.Title = ImportDataWizardForm_lbl_neoTitleStep3_Error1;
                        neoTitleStep3.Subtitle = ImportDataWizardForm_lbl_neoTitleStep3_Error2;
                        // Mono's ListBox refuses a DataSource while SelectionMode is None: the errors are added as items.
                        listBoxErrors.Items.Clear();
                        listBoxErrors.Items.AddRange(_errorsList.ToArray());
                        panelErrorsList.Visible = true;
                        ultraGroupBoxImportOK.Visible = false;

                        // Si ha habido error y además tal error ha sido que no se ha podido leer por completo el fichero, 
                        // no deshabilitamos el botón btnNext para que nos deje pulsarlo y que vuelva a intentar importar el fichero
                        if ((_errorsList.Count >= 1) && (_errorsList[0] == ImportDataWizardForm_str_strFileReadError))
                            btnNext.Enabled = true;
                        else
                            btnNext.Enabled = false;
                    }
                    break;
                case "TAB4":
                    // Next is enabled on TAB4 only when the first listed error is the read-failure
                    // message, so this branch retries the same tbFile path; Items[0] exists
                    // because reaching this point with Next enabled requires at least one error,
                    // and any other state just disables Next.
                    if (listBoxErrors.Items[0].ToString() == ImportDataWizardForm_str_strFileReadError)
                    {
                        if (tbFile.Text == "")
                        {
                            NeoMessage.ShowInfo(Program.AppName, ImportDataWizardForm_str_MustSelectAFile);
                            return;
                        }

                        // Si no confirma la importación del fichero no se hace nada
                        if (DialogResult.Yes != NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", ImportDataWizardForm_str_strQuestionStartImport, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                            break;

                        // Mostramos el mensaje de "Importando datos...", y refrescamos la visualización para que tenga tiempo de verse 
                        // antes de iniciar el proceso de importación
                        panelImporting.Visible = true;
                        this.Refresh();

                        // Realizamos la importación de los datos de la plantilla Excel
                        // Luego mostraremos la tab donde está el mensaje de si la importación de datos ha concluido con error o sin ellos
                        _errorsList = ImportData();
                        if (_errorsList.Count == 0) // No ha habido errores
                        {
                            ultraTabControl1.Tabs["TAB4"].Selected = true;
                            neoTitleStep3.Title = ImportDataWizardForm_lbl_neoTitleStep3_Title;
                            neoTitleStep3.Subtitle = ImportDataWizardForm_lbl_neoTitleStep3_Subtitle;
                            panelErrorsList.Visible = false;
                            ultraGroupBoxImportOK.Visible = true;
                            btnNext.Enabled = false;
                        }
                        else // Sí que ha habido errores
                        {
                            ultraTabControl1.Tabs["TAB4"].Selected = true;
                            neoTitleStep3.Title = ImportDataWizardForm_lbl_neoTitleStep3_Error1;
                            neoTitleStep3.Subtitle = ImportDataWizardForm_lbl_neoTitleStep3_Error2;
                            // Mono's ListBox refuses a DataSource while SelectionMode is None: the errors are added as items.
                            listBoxErrors.Items.Clear();
                            listBoxErrors.Items.AddRange(_errorsList.ToArray());
                            panelErrorsList.Visible = true;
                            ultraGroupBoxImportOK.Visible = false;

                            // Si ha habido error y además tal error ha sido que no se ha podido leer por completo el fichero, 
                            // no deshabilitamos el botón btnNext para que nos deje pulsarlo y que vuelva a intentar importar el fichero
                            if ((_errorsList.Count >= 1) && (_errorsList[0] == ImportDataWizardForm_str_strFileReadError))
                                btnNext.Enabled = true;
                            else
                                btnNext.Enabled = false;
                        }

                    }
                    else
                        btnNext.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Realiza la importación de los datos desde el fichero excel seleccionado
        /// </summary>
        private List<string> ImportData()
        {
            // Runs the whole import synchronously on the UI thread in four stages: load the
            // workbook, find the template sheet, verify the header row, then validate and write
            // each data row. Each row is written as soon as it passes, so rows processed before a
            // later failure stay in the database. The returned list is empty on success.
            Workbook wb;
            Worksheet Sheet;
            bool ErrorFound = false; // para controlar si ha habido errores en la creación de puestos y departamentos
            // Every problem becomes one localized message; file-level failures return at once with
            // a single entry, row-level problems accumulate while the loop continues with the next
            // row, and a license limit stops the loop and returns what has been gathered so far.
            List<string> ErrorsList = new List<string>();

            // 1) Intentamos cargar el excel de la ruta especificada en la tb de importar 
            try
            {
                // Any exception while loading, such as a missing, locked or non-Excel file,
                // becomes the read-error message, which btnNext_Click recognizes to keep Next
                // enabled for a retry.
                wb = Workbook.Load(tbFile.Text);
            }
            catch
            {
                ErrorsList.Add(ImportDataWizardForm_str_strFileReadError);
                return ErrorsList;
            }

            // 2) Verificamos que tenga una worksheet con el nombre de la plantilla y le asignamos dicha worksheet.
            // Con esto nos aseguramos de que el excel tiene la estructura esperada para el wizard y se ha utilizado la plantilla 
            // correspondiente.
            if (!wb.Worksheets.Exists(ImportDataWizardForm_lbl_lblTemplate))
            {
                ErrorsList.Add(ImportDataWizardForm_str_strFileBadFormat);
                return ErrorsList;
            }
            // The sheet name is a localized label, so a template created under one language's
            // resources is rejected as badly formatted under another.
            Sheet = wb.Worksheets[ImportDataWizardForm_lbl_lblTemplate];
            if (wb.Worksheets[ImportDataWizardForm_lbl_lblTemplate] == null)
            {
                ErrorsList.Add(ImportDataWizardForm_str_strFileBadFormat);
                return ErrorsList;
            }

            // 3) Verificamos el header del excel.
            WorksheetRow row;
            try
            {
                // Row 0 must hold all thirteen localized headers, compared exactly after trimming;
                // any null or different cell gives the wrong-header message, and an exception
                // while reading the row is reported as a bad format instead.
                row = Sheet.Rows[0];

                // Se comprueba null antes de llamar a .ToString()
                if ((row.Cells[COL_EMPCODE].Value == null) || (row.Cells[COL_EMPCODE].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_EmpCode) ||
                    (row.Cells[COL_EMPNAME].Value == null) || (row.Cells[COL_EMPNAME].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_EmpName) ||
                    (row.Cells[COL_EMPSURNAME].Value == null) || (row.Cells[COL_EMPSURNAME].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_EmpSurName) ||
                    (row.Cells[COL_EMPCARDID].Value == null) || (row.Cells[COL_EMPCARDID].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_EmpCardID) ||
                    (row.Cells[COL_EMAIL].Value == null) || (row.Cells[COL_EMAIL].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_Email) ||
                    (row.Cells[COL_ADDRESS].Value == null) || (row.Cells[COL_ADDRESS].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_Address) ||
                    (row.Cells[COL_CITY].Value == null) || (row.Cells[COL_CITY].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_City) ||
                    (row.Cells[COL_REGION].Value == null) || (row.Cells[COL_REGION].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_Region) ||
                    (row.Cells[COL_PHONE].Value == null) || (row.Cells[COL_PHONE].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_Phone) ||
                    (row.Cells[COL_MOBILE].Value == null) || (row.Cells[COL_MOBILE].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_Mobile) ||
                    (row.Cells[COL_JOB].Value == null) || (row.Cells[COL_JOB].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_Job) ||
                    (row.Cells[COL_DEPARTMENT].Value == null) || (row.Cells[COL_DEPARTMENT].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_Department) ||
                    (row.Cells[COL_DATEJOB].Value == null) || (row.Cells[COL_DATEJOB].Value.ToString().Trim() != ImportDataWizardForm_lbl_COLUMN_DateJob))
                {
                    ErrorsList.Add(ImportDataWizardForm_str_strErrorWrongHeaderFormat);
                    return ErrorsList;
                }
            }
            catch
            {
                ErrorsList.Add(ImportDataWizardForm_str_strFileBadFormat);
                return ErrorsList;
            }

            // 4) Una vez hemos verificado que el excel es válido, recorremos cada fila
            // y vamos intentando importar cada una de ellas
            // Contamos las filas con código de empleado (incluida la cabecera) para el progressBar
            int Count = 0;
            // Counts the rows whose code cell has a value, header included; with a header and
            // three coded rows Count is 4, which becomes the progress maximum.
            foreach (WorksheetRow dRow in Sheet.Rows)
            {
                if (dRow.Cells[COL_EMPCODE].Value != null)
                    Count += 1;
            }
            // Vamos incrementando el progressBar con progressBar1.PerformStep();
            progressBar1.Step = 1;
            // PerformStep is called once for every enumerated row, blank or not, and ProgressBar
            // stops Value at Maximum, so extra uncoded rows only keep the bar full.
            progressBar1.Maximum = Count;

            // A Count of 1 or less means no data row has a code: nothing is imported, the list
            // stays empty and the wizard reports success, so rows that fill other columns but
            // leave the code empty are then passed over without any message.
            if (Count > 1)
            {
                // index numbers the enumerated rows with the header as 0 and goes into $NUM$ of
                // every row message, so the first data row is reported as row 1.
                int index = 0;
                foreach (WorksheetRow dRow in Sheet.Rows)
                {
                    if (index != 0)             // Saltamos la primera fila porque contiene el nombre de las columnas
                    {
                        // Tomamos los datos del excel
                        String strEmpCode = (dRow.Cells[COL_EMPCODE].Value == null) ? "" : dRow.Cells[COL_EMPCODE].Value.ToString().Trim();
                        // Each cell becomes a trimmed string and an empty cell becomes an empty
                        // string; a valid date cell holds a double, so strDateJob is its serial
                        // number as text, which the assignment step parses back later.
                        String strEmpName = (dRow.Cells[COL_EMPNAME].Value == null) ? "" : dRow.Cells[COL_EMPNAME].Value.ToString().Trim();
                        String strEmpSurName = (dRow.Cells[COL_EMPSURNAME].Value == null) ? "" : dRow.Cells[COL_EMPSURNAME].Value.ToString().Trim();
                        String strEmpCardID = (dRow.Cells[COL_EMPCARDID].Value == null) ? "" : dRow.Cells[COL_EMPCARDID].Value.ToString().Trim();
                        String strEmail = (dRow.Cells[COL_EMAIL].Value == null) ? "" : dRow.Cells[COL_EMAIL].Value.ToString().Trim();
                        String strAddress = (dRow.Cells[COL_ADDRESS].Value == null) ? "" : dRow.Cells[COL_ADDRESS].Value.ToString().Trim();
                        String strCity = (dRow.Cells[COL_CITY].Value == null) ? "" : dRow.Cells[COL_CITY].Value.ToString().Trim();
                        String strRegion = (dRow.Cells[COL_REGION].Value == null) ? "" : dRow.Cells[COL_REGION].Value.ToString().Trim();
                        String strPhone = (dRow.Cells[COL_PHONE].Value == null) ? "" : dRow.Cells[COL_PHONE].Value.ToString().Trim();
                        String strMobile = (dRow.Cells[COL_MOBILE].Value == null) ? "" : dRow.Cells[COL_MOBILE].Value.ToString().Trim();
                        String strJob = (dRow.Cells[COL_JOB].Value == null) ? "" : dRow.Cells[COL_JOB].Value.ToString().Trim();
                        String strDepartment = (dRow.Cells[COL_DEPARTMENT].Value == null) ? "" : dRow.Cells[COL_DEPARTMENT].Value.ToString().Trim();
                        String strDateJob = (dRow.Cells[COL_DATEJOB].Value == null) ? "" : dRow.Cells[COL_DATEJOB].Value.ToString().Trim();
                        
                        // Las filas completamente en blanco se ignoran
                        if ((strEmpCode != "") || (strEmpName != "") ||
                             (strEmpSurName != "") || (strEmpCardID != "") || (strEmail != "") ||
                             (strAddress != "") || (strCity != "") || (strRegion != "") ||
                             (strPhone != "") || (strMobile != "") || (strJob != "") ||
                             (strDepartment != "") || (strDateJob != ""))
                        {
                            // strErrorAccumulated is a scratch buffer rebuilt for each message,
                            // and normalError marks that this row failed validation and must not
                            // be written at all.
                            string strErrorAccumulated = "";                                    // variable para concatenar los errores de existir
                            bool normalError = false;                                           // variable para controlar si ha habido error en la fila actual
                            // ErrorFound is reset for every non-blank row, so a database-side
                            // failure on one row does not stop the jobs and assignments of the
                            // next.
                            ErrorFound = false;

                            // Comprobaciones en los datos del import

                            // el código del empleado es obligatorio
                            if (strEmpCode == "")
                            {
                                // Placeholders are filled in order: $NUM$ with the row index,
                                // $FIELD$ with the localized column header and, for length errors,
                                // $NUMCHARACTERS$ with the limit.
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMustFillField.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_EmpCode);
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            // Length limits checked in this method: code 8, name 50, surname 80,
                            // card ID 30, email 70, address 120, city 40, region 30, phone and
                            // mobile 20 characters each; a nine-character code such as 123456789
                            // yields one max-length message and keeps the row from being written.
                            if (strEmpCode.Length > 8)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_EmpCode);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 8.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            // Si es nulo el nombre o el apellido en la casilla del excel, entonces comprobamos si existe o no 
                            // el empleado en nuestra BD
                            // Si existe entonces el nombre y el apellido no será obligatorio rellenarlos
                            if ((strEmpName == "") || (strEmpSurName == ""))
                            {
                                // Comprobamos si existe en la BD
                                List<Orh_Emp_Employee> _emp = new List<Orh_Emp_Employee>();
                                // The lookup by Code decides whether a blank name or surname is
                                // allowed, since an existing employee keeps the stored values;
                                // name and surname lengths are measured only inside this block,
                                // that is, when at least one of them is blank.
                                using (NHSession session = new NHSession())
                                {
                                    var propListObject = new Dictionary<string, object>();   // hay que mandarlo obligatoriamente como: Dictionary<string,object>
                                    propListObject.Add("Code", strEmpCode);
                                    _emp = new Orh_Emp_EmployeeDao().ListByProperties(propListObject);
                                }

                                // Si no existe y además la casilla está en blanco generamos error
                                if ((strEmpName == "") && (_emp.Count == 0))
                                {
                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorMustFillField.Replace("$NUM$", index.ToString());
                                    strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_EmpName);
                                    ErrorsList.Add(strErrorAccumulated);
                                    normalError = true;
                                }

                                if (strEmpName.Length > 50)
                                {
                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                    strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_EmpName);
                                    strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 50.ToString());
                                    ErrorsList.Add(strErrorAccumulated);
                                    normalError = true;
                                }

                                // Si no existe y además la casilla está en blanco generamos error
                                if ((strEmpSurName == "") && (_emp.Count == 0))
                                {
                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorMustFillField.Replace("$NUM$", index.ToString());
                                    strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_EmpSurName);
                                    ErrorsList.Add(strErrorAccumulated);
                                    normalError = true;
                                }

                                if (strEmpSurName.Length > 80)
                                {
                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                    strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_EmpSurName);
                                    strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 80.ToString());
                                    ErrorsList.Add(strErrorAccumulated);
                                    normalError = true;
                                }
                            }

                            if (strEmpCardID.Length > 30)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_EmpCardID);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 30.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            if (strEmail.Length > 70)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_Email);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 70.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            if (strAddress.Length > 120)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_Address);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 120.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            if (strCity.Length > 40)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_City);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 40.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            if (strRegion.Length > 30)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_Region);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 30.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            if (strPhone.Length > 20)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_Phone);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 20.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            if (strMobile.Length > 20)
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxLength.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_Mobile);
                                strErrorAccumulated = strErrorAccumulated.Replace("$NUMCHARACTERS$", 20.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            // Si se indica departamento, el puesto es obligatorio
                            if ((strJob == "") && (strDepartment != ""))
                            {
                                normalError = true;
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorIfDepartmentJobCompulsory.Replace("$NUM$", index.ToString());
                                ErrorsList.Add(strErrorAccumulated);
                            }

                            // Si se indica puesto, la fecha de alta en el puesto es obligatoria
                            if ((strJob != "") && (strDateJob == ""))
                            {
                                strErrorAccumulated = ImportDataWizardForm_str_strErrorMustFillField.Replace("$NUM$", index.ToString());
                                strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_DateJob);
                                ErrorsList.Add(strErrorAccumulated);
                                normalError = true;
                            }

                            // La fecha debe ser una fecha válida de Excel
                            if (strDateJob != "")
                            {
                                try
                                {
                                    DateTime.FromOADate((double)dRow.Cells[COL_DATEJOB].Value);
                                }
                                catch
                                {
                                    strErrorAccumulated = ImportDataWizardForm_str_strErrortBadField.Replace("$NUM$", index.ToString());
                                    strErrorAccumulated = strErrorAccumulated.Replace("$FIELD$", ImportDataWizardForm_lbl_COLUMN_DateJob);
                                    strErrorAccumulated += " (formato correcto: dd/mm/yyyy)";
                                    ErrorsList.Add(strErrorAccumulated);
                                    normalError = true;
                                }
                            }

                            // INSERTAMOS, pero sólo si no se ha dado ningún error en las comprobaciones de la fila actual
                            if (!normalError)
                            {
                                // Preparamos el empleado a importar en la estructura necesaria para la inserción/actualización
                                // Primero miramos a ver si existe o no
                                Orh_Emp_Employee newEmp = new Orh_Emp_Employee();
                                // Second lookup by Code, for writing: newEmp stays a fresh object
                                // unless exactly one employee has this code, in which case that
                                // stored employee is modified and sent to Update.
                                List<Orh_Emp_Employee> _emp = new List<Orh_Emp_Employee>();
                                using (NHSession session = new NHSession())
                                {
                                    var propListObject = new Dictionary<string, object>();   // hay que mandarlo obligatoriamente como: Dictionary<string,object>
                                    propListObject.Add("Code", strEmpCode);
                                    _emp = new Orh_Emp_EmployeeDao().ListByProperties(propListObject);
                                }
                                if (_emp.Count == 1)
                                {
                                    newEmp = _emp[0];
                                }

                                // PREPARACIÓN DEL EMPLEADO A INSERTAR
                                newEmp.Code = strEmpCode;
                                // Name and surname are only overwritten when their cells hold
                                // text, so blank cells keep an existing employee's stored name.
                                if (strEmpName != "") newEmp.Name = strEmpName;
                                if (strEmpSurName != "") newEmp.Surname = strEmpSurName;
                                // Card ID, email, address, city, region and both phones are always
                                // assigned, so a blank cell clears the stored value of an existing
                                // employee.
                                newEmp.CardID = strEmpCardID;
                                newEmp.Email = strEmail;
                                newEmp.Address = strAddress;
                                newEmp.City = strCity;
                                newEmp.Region = strRegion;
                                // Every imported employee gets status 'A', the same status the job
                                // lookups below filter on.
                                newEmp.Status = 'A';
                                newEmp.WorkPhoneNumber = strPhone;
                                newEmp.WorkMobilePhoneNumber = strMobile;

                                // Aquí realizamos la inserción o actualización
                                bool ok = false;
                                using (NHSession session = new NHSession())
                                {
                                    // Only inserts are checked against the employee limit; an
                                    // update never counts against it.
                                    if (_emp.Count == 0) // entonces quiere decir que no existía dicho empleado
                                    {
                                        // AL INSERTAR UN EMPLEADO DESDE EL IMPORT SE DEBE COMPROBAR QUE NO SE HA SOBREPASADO 
                                        // EL MÁXIMO DE EMPLEADOS ACTIVOS                                        

                                        int currentActiveEmps = new Orh_Emp_EmployeeDao().CountActiveEmployees();

                                        Gen_SystemOption _maxEmployees_2 = new Gen_SystemOptionDao().Load("CALNEREN_MAXEMPLOYEES");
                                        // The employee maximum is kept encrypted in a system
                                        // option and decrypted with LICENSE_DECRYPT_KEY; a value
                                        // that does not parse as an integer ends the whole import
                                        // with a single added message.
                                        String maxanum_2 = RijndaelMethod.Decrypt(_maxEmployees_2.Value, LICENSE_DECRYPT_KEY);
                                        int maxAllowedEmps_2;
                                        if (!Int32.TryParse(maxanum_2, out maxAllowedEmps_2))
                                        {
                                            // El valor del máximo de empleados ha sido manipulado
                                            ErrorFound = true;
                                            ErrorsList.Add(ImportDataWizardForm_str_strFraudulentAttempt);
                                            return ErrorsList;
                                        }

                                        // Reaching the limit returns at once: rows already
                                        // processed stay written and the remaining rows are never
                                        // read. With a maximum of 50 and 50 active employees, the
                                        // next new employee ends the import and $1 shows 50.
                                        if (currentActiveEmps >= maxAllowedEmps_2)
                                        {
                                            // Se ha alcanzado el máximo de empleados permitido
                                            ErrorFound = true;
                                            strErrorAccumulated = ImportDataWizardForm_str_strErrorMaxEmployeesReached;
                                            strErrorAccumulated = strErrorAccumulated.Replace("$1", maxanum_2);
                                            ErrorsList.Add(strErrorAccumulated);
                                            return ErrorsList;
                                        }

                                        // The DAO signals failure with a null result; ok carries
                                        // it to the else branch further down, which reports an
                                        // employee creation error for this row.
                                        var result = new Orh_Emp_EmployeeDao().Insert(newEmp);
                                        ok = (result != null);
                                    }
                                    else
                                    {
                                        // An existing employee is updated in place, again with a
                                        // null result meaning failure.
                                        var result = new Orh_Emp_EmployeeDao().Update(newEmp);
                                        ok = (result != null);
                                    }
                                }

                                // Si no ha habido error en la importación o actualización del empleado entonces procedemos a realizar el alta del 
                                // job correspondiente a dicho empleado en la BD si no existía ya
                                if (ok)
                                {
                                    // newJob ends up as the job the employee is assigned to; it
                                    // stays null when the row has no job, and the department path
                                    // below runs only while it is still null.
                                    Orh_Job_Job newJob = null;
                                    Orh_Job_Job newDepartment = null;

                                    // Job without department: an active job with this name is
                                    // reused when cbIfJobExistsUseIt is ticked, otherwise a new
                                    // job is built.
                                    if ((strJob != "") && (strDepartment == ""))
                                    {
                                        // Primero miramos si el job ya existe por nombre
                                        List<Orh_Job_Job> _job = new List<Orh_Job_Job>();
                                        using (NHSession session = new NHSession())
                                        {
                                            // Only jobs with status 'A' are searched, so an
                                            // inactive job with the same name is never reused.
                                            _job = new Orh_Job_JobDao().ListByStatusByNameSearch('A', strJob);
                                            newJob = new Orh_Job_Job();
                                            if ((_job.Count == 0) || (!cbIfJobExistsUseIt.Checked))
                                            {
                                                // PREPARAMOS EL JOB PARA LA INSERCIÓN EN LA BD
                                                newJob = new Orh_Job_Job();
                                                newJob.Status = 'A';
                                                newJob.Name = strJob;
                                                // A new job is hung from the first active root node,
                                                // but any existing root then reports the row, so
                                                // this path inserts a job only while no active root
                                                // exists, and that job gets a null Parent.
                                                List<Orh_Job_Job> _parent = new Orh_Job_JobDao().ListByStatusRootNodes('A');
                                                if (_parent.Count == 0)
                                                {
                                                    newJob.Parent = null;
                                                }
                                                else
                                                {
                                                    newJob.Parent = _parent[0];
                                                }

                                                // Sólo se permite un job en la raíz
                                                if (_parent.Count >= 1)
                                                {
                                                    ErrorFound = true;
                                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorCantCreateMoreJobRoots.Replace("$NUM$", index.ToString());
                                                    ErrorsList.Add(strErrorAccumulated);
                                                }

                                                // Si el padre tiene más de un empleado asignado no se puede crear el job bajo él
                                                if (!ErrorFound && (newJob.Parent != null))
                                                {
                                                    var propListObject = new Dictionary<string, object>();   // hay que mandarlo obligatoriamente como: Dictionary<string,object>
                                                    // Open assignments are those of type EO with no
                                                    // EndDate on the parent job; more than one of them
                                                    // keeps a child job from being created under it.
                                                    propListObject.Add("ID.Type", "EO");
                                                    propListObject.Add("EndDate", null);
                                                    propListObject.Add("ID.JobID", newJob.Parent.ID);
                                                    List<R_Employee_Job> _listPlainJobEmployees = new R_Employee_JobDao().ListByProperties(propListObject);

                                                    if (_listPlainJobEmployees.Count > 1)
                                                    {
                                                        ErrorFound = true;
                                                        strErrorAccumulated = ImportDataWizardForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent.Replace("$NUM$", index.ToString());
                                                        strErrorAccumulated = strErrorAccumulated.Replace("$NAME$", strJob);
                                                        ErrorsList.Add(strErrorAccumulated);
                                                    }
                                                }

                                                if (!ErrorFound)
                                                {
                                                    // INSERCIÓN EN BD
                                                    // AL INSERTAR UN JOB DESDE EL IMPORT SE DEBE COMPROBAR QUE NO SE HA SOBREPASADO 
                                                    // EL MÁXIMO DE JOBS ACTIVOS                                        
                                                    if (MaxJobsReached())
                                                    {
                                                        // MaxJobsReached returning true ends the whole
                                                        // import, as the employee limit does, leaving
                                                        // earlier rows written.
                                                        ErrorFound = true;
                                                        ErrorsList.Add(ImportDataWizardForm_str_strErrorMaxJobsReached);
                                                        return ErrorsList;
                                                    }

                                                    // A null insert result reports a creation error;
                                                    // newJob still holds the unsaved object, but
                                                    // ErrorFound keeps the assignment step from using
                                                    // it.
                                                    var result = new Orh_Job_JobDao().Insert(newJob);
                                                    if (result == null)
                                                    {
                                                        ErrorFound = true;
                                                        strErrorAccumulated = ImportDataWizardForm_str_strErrorCreatingJob.Replace("$NUM$", index.ToString());
                                                        ErrorsList.Add(strErrorAccumulated);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With the checkbox ticked the first active job the
                                                // search returns is reused as it is.
                                                newJob = _job[0];
                                            }
                                        }
                                    }

                                    // Ahora hacemos el proceso de importación de los departamentos si están el job y el departamento
                                    if ((!ErrorFound) && (newJob == null) && (strJob != "") && (strDepartment != ""))
                                    {
                                        // Primero miramos si el departamento ya existe por nombre
                                        using (NHSession session = new NHSession())
                                        {
                                            List<Orh_Job_Job> _department = new List<Orh_Job_Job>();
                                            _department = new Orh_Job_JobDao().ListByStatusByNameSearch('A', strDepartment);

                                            int tmpCDepartment = 0;
                                            int tmpCJob = 0;
                                            // Preference rule: the first match flagged Department
                                            // wins even when a plain job came earlier, otherwise
                                            // the first plain job is used. For matches [J, D]
                                            // newDepartment is J after the first pass and D after
                                            // the second; for [J1, J2] with no department the
                                            // count of plain jobs gives the several-jobs error.
                                            foreach (Orh_Job_Job tmpJob in _department)
                                            {
                                                // Si el job es un departamento se selecciona
                                                if (tmpJob.Department)
                                                {
                                                    if (tmpCDepartment == 0) newDepartment = tmpJob;
                                                    tmpCDepartment += 1;
                                                    continue;
                                                }

                                                // Si no es departamento también se usa
                                                if (newDepartment == null) newDepartment = tmpJob;
                                                tmpCJob += 1;
                                            }

                                            // Two departments with the name are ambiguous; several
                                            // plain jobs count as ambiguous only when no
                                            // department matched at all.
                                            if (tmpCDepartment > 1)
                                            {
                                                ErrorFound = true;
                                                strErrorAccumulated = ImportDataWizardForm_str_strErrorSeveralDepartmentsWithSameName.Replace("$NUM$", index.ToString());
                                                strErrorAccumulated = strErrorAccumulated.Replace("$NAME$", strDepartment);
                                                ErrorsList.Add(strErrorAccumulated);
                                            }
                                            else if ((tmpCDepartment == 0) && (tmpCJob > 1))
                                            {
                                                ErrorFound = true;
                                                strErrorAccumulated = ImportDataWizardForm_str_strErrorSeveralJobsWithSameName.Replace("$NUM$", index.ToString());
                                                strErrorAccumulated = strErrorAccumulated.Replace("$NAME$", strDepartment);
                                                ErrorsList.Add(strErrorAccumulated);
                                            }
                                            else if (newDepartment == null)
                                            {
                                                // No match at all: a new job flagged as a department
                                                // is built and goes through the same root rule and
                                                // job limit as a job without department.
                                                newDepartment = new Orh_Job_Job();
                                                newDepartment.Status = 'A';
                                                newDepartment.Name = strDepartment;
                                                newDepartment.Department = true;
                                                List<Orh_Job_Job> _parent = new Orh_Job_JobDao().ListByStatusRootNodes('A');
                                                if (_parent.Count == 0)
                                                {
                                                    newDepartment.Parent = null;
                                                }
                                                else
                                                {
                                                    newDepartment.Parent = _parent[0];
                                                }

                                                // Sólo se permite un job en la raíz
                                                if (_parent.Count >= 1)
                                                {
                                                    ErrorFound = true;
                                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorCantCreateMoreJobRoots.Replace("$NUM$", index.ToString());
                                                    ErrorsList.Add(strErrorAccumulated);
                                                }

                                                if (!ErrorFound)
                                                {
                                                    // INSERCIÓN EN BD
                                                    // AL INSERTAR UN JOB DESDE EL IMPORT SE DEBE COMPROBAR QUE NO SE HA SOBREPASADO 
                                                    // EL MÁXIMO DE JOBS ACTIVOS                                        
                                                    if (MaxJobsReached())
                                                    {
                                                        ErrorFound = true;
                                                        ErrorsList.Add(ImportDataWizardForm_str_strErrorMaxJobsReached);
                                                        return ErrorsList;
                                                    }

                                                    // A failed department insert leaves ErrorFound set,
                                                    // which skips the job step below and therefore the
                                                    // assignment.
                                                    var result = new Orh_Job_JobDao().Insert(newDepartment);
                                                    if (result == null)
                                                    {
                                                        ErrorFound = true;
                                                        strErrorAccumulated = ImportDataWizardForm_str_strErrorCreatingDepartment.Replace("$NUM$", index.ToString());
                                                        strErrorAccumulated = strErrorAccumulated.Replace("$NAME$", strDepartment);
                                                        ErrorsList.Add(strErrorAccumulated);
                                                    }
                                                }
                                            }
                                        }

                                        // Con el departamento ya disponible, buscamos o creamos el job bajo él
                                        if (!ErrorFound)
                                        {
                                            // Primero miramos si el job ya existe por nombre
                                            List<Orh_Job_Job> _job = new List<Orh_Job_Job>();
                                            // Job under the department: an existing job with this
                                            // name is used only if it lies somewhere below the
                                            // department.
                                            using (NHSession session = new NHSession())
                                            {
                                                _job = new Orh_Job_JobDao().ListByStatusByNameSearch('A', strJob);
                                            }

                                            bool createJob = false;
                                            if (_job.Count > 0)
                                            {
                                                // Comprobamos si alguno de los jobs con ese nombre cuelga del departamento
                                                string jobIDs = "";
                                                foreach (Orh_Job_Job tmpJob in _job)
                                                {
                                                    // The IDs are joined into a comma list such as
                                                    // 3,7,12 for the DataTable filter, and the trailing
                                                    // comma is removed below; the list is never empty
                                                    // here because this branch needs at least one match.
                                                    jobIDs = jobIDs + tmpJob.ID.ToString() + ",";
                                                }
                                                if (jobIDs.Length > 0)
                                                {
                                                    jobIDs = jobIDs.Remove(jobIDs.Length - 1);
                                                }

                                                DataTable descendants = new DataTable();
                                                using (NHSession session = new NHSession())
                                                {
                                                    // getAllJobDescendants returns the department's
                                                    // subtree as a DataTable whose jobID column is
                                                    // filtered with IN against the name matches.
                                                    descendants = new Orh_Job_JobDao().getAllJobDescendants(newDepartment.ID);
                                                }

                                                DataRow[] foundJobs = descendants.Select("jobID IN (" + jobIDs + ")", "ID ASC");
                                                // With the checkbox ticked a descendant match is
                                                // loaded and reused; when it is unticked, or no
                                                // match lies under the department, a new job is
                                                // created instead.
                                                if ((foundJobs.Length > 0) && cbIfJobExistsUseIt.Checked)
                                                {
                                                    using (NHSession session = new NHSession())
                                                    {
                                                        // foundJobs is sorted ascending on the ID column, so
                                                        // the first row after that sort is the one reused.
                                                        newJob = new Orh_Job_JobDao().Load(Convert.ToInt32(foundJobs[0]["jobID"].ToString()));
                                                    }
                                                }
                                                else
                                                {
                                                    createJob = true;
                                                }
                                            }
                                            else
                                            {
                                                createJob = true;
                                            }

                                            if (createJob)
                                            {
                                                // As for a job without department, a department
                                                // holding more than one open assignment cannot
                                                // receive a new child; when the check passes the new
                                                // job hangs directly from the department.
                                                newJob = new Orh_Job_Job();
                                                using (NHSession session = new NHSession())
                                                {
                                                    // Si el departamento tiene más de un empleado asignado no se puede crear el job bajo él
                                                    var propListObject = new Dictionary<string, object>();   // hay que mandarlo obligatoriamente como: Dictionary<string,object>
                                                    propListObject.Add("ID.Type", "EO");
                                                    propListObject.Add("EndDate", null);
                                                    propListObject.Add("ID.JobID", newDepartment.ID);
                                                    List<R_Employee_Job> _listPlainJobEmployees = new R_Employee_JobDao().ListByProperties(propListObject);

                                                    if (_listPlainJobEmployees.Count > 1)
                                                    {
                                                        ErrorFound = true;
                                                        strErrorAccumulated = ImportDataWizardForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent.Replace("$NUM$", index.ToString());
                                                        strErrorAccumulated = strErrorAccumulated.Replace("$NAME$", strJob);
                                                        ErrorsList.Add(strErrorAccumulated);
                                                    }

                                                    if (!ErrorFound)
                                                    {
                                                        // PREPARAMOS EL JOB PARA LA INSERCIÓN EN LA BD
                                                        newJob.Status = 'A';
                                                        newJob.Name = strJob;
                                                        newJob.Parent = newDepartment;

                                                        // A null insert result leaves ErrorFound set, so the
                                                        // employee, already inserted or updated, stays
                                                        // without this job.
                                                        var result = new Orh_Job_JobDao().Insert(newJob);
                                                        if (result == null)
                                                        {
                                                            ErrorFound = true;
                                                            strErrorAccumulated = ImportDataWizardForm_str_strErrorCreatingJob.Replace("$NUM$", index.ToString());
                                                            ErrorsList.Add(strErrorAccumulated);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Ahora que tenemos el job (existente o recién creado), asignamos el empleado a él
                                    if (!ErrorFound && (newJob != null))
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            DateTime _BeginDate;
                                            _BeginDate = DateTime.FromOADate(Convert.ToDouble(strDateJob));

                                            // Empleados asignados actualmente al job
                                            var propListObject = new Dictionary<string, object>();   // hay que mandarlo obligatoriamente como: Dictionary<string,object>
                                            propListObject.Add("ID.Type", "EO");
                                            propListObject.Add("EndDate", null);
                                            propListObject.Add("ID.JobID", newJob.ID);
                                            // Open assignments on the target job; when the
                                            // employee is already one of them the next check is
                                            // skipped, so re-importing the same row does not fail
                                            // on its own assignment.
                                            List<R_Employee_Job> _listPlainJobEmployees2 = new R_Employee_JobDao().ListByProperties(propListObject);

                                            bool existsAssignmentBetweenEmpAndJob = false;
                                            foreach (R_Employee_Job _emps in _listPlainJobEmployees2)
                                            {
                                                if (_emps.EmpID == newEmp.ID)
                                                {
                                                    existsAssignmentBetweenEmpAndJob = true;
                                                    break;
                                                }
                                            }

                                            // A job that already holds another employee and also
                                            // has active child jobs cannot take one more; a job
                                            // without children may hold several employees.
                                            if ((_listPlainJobEmployees2.Count >= 1) && (!existsAssignmentBetweenEmpAndJob))
                                            {
                                                // Si hay otros empleados en ese job y además tiene jobs hijos no se puede asignar
                                                var propListObject3 = new Dictionary<string, object>();   // hay que mandarlo obligatoriamente como: Dictionary<string,object>
                                                propListObject3.Add("Status", 'A');
                                                propListObject3.Add("Parent", newJob);
                                                List<Orh_Job_Job> _newJob = new Orh_Job_JobDao().ListByProperties(propListObject3);
                                                // Looking up by Parent equal to newJob with status
                                                // 'A' returns the job's active children.
                                                if (_newJob.Count > 0)
                                                {
                                                    ErrorFound = true;
                                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorCantAssignMoreThanOneEmp.Replace("$NUM$", index.ToString());
                                                    strErrorAccumulated = strErrorAccumulated.Replace("$NAME$", newJob.Name);
                                                    ErrorsList.Add(strErrorAccumulated);
                                                }
                                            }

                                            if (!ErrorFound)
                                            {
                                                bool assigned;
                                                // A null end date makes the assignment open-ended; a
                                                // false result, caused by a null DAO result, becomes
                                                // the assigning error for this row.
                                                assigned = AssignEmployeeToJob(_BeginDate, null, newEmp.ID, newJob.ID);
                                                if (assigned != true)
                                                {
                                                    ErrorFound = true;
                                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorAssigningEmployee.Replace("$NUM$", index.ToString());
                                                    ErrorsList.Add(strErrorAccumulated);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached when the employee insert or update returned null; no
                                    // job or assignment work is attempted for this row.
                                    ErrorFound = true;
                                    strErrorAccumulated = ImportDataWizardForm_str_strErrorCreatingEmployee.Replace("$NUM$", index.ToString());
                                    ErrorsList.Add(strErrorAccumulated);
                                }
                            }
                        }
                    }

                    // Incrementamos el progressBar para indicar al usuario el avance del proceso de importación
                    progressBar1.PerformStep();
                    // index advances for every enumerated row, blank ones included, keeping $NUM$
                    // in step with the enumeration order.
                    index += 1;
                }
            }

            // An empty list is the only success signal btnNext_Click checks.
            return ErrorsList;
        }

        /// <summary>
        /// True = maxJobsReached / False = notReached
        /// </summary>
        /// <returns></returns>
        private bool MaxJobsReached()
        {
            // Counts active jobs and compares them with the decrypted license maximum: with a
            // maximum of 100, 99 active jobs allow one more and 100 do not. A maximum that does
            // not parse shows the fraudulent-attempt message here and still returns true, so
            // ImportData also adds its limit message and stops.
            int current = new Orh_Job_JobDao().CountActiveJobs();
            Gen_SystemOption _maxJobs = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
            String maxanum = RijndaelMethod.Decrypt(_maxJobs.Value, LICENSE_DECRYPT_KEY);
            int max;
            if (!Int32.TryParse(maxanum, out max))
            {
                // El valor del máximo de jobs ha sido manipulado
                NeoMessage.ShowError(Program.AppName, ImportDataWizardForm_str_strFraudulentAttempt);
                return true;
            }

            if (current >= max)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Relaciona un empleado con un puesto
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="empID"></param>
        /// <param name="jobID"></param>
        /// <returns>true si la operación ha sido correcta y false en caso de error</returns>
        private bool AssignEmployeeToJob(DateTime begin, DateTime? end, int empID, int jobID)
        {
            // The key includes the begin date, so the same employee and job with another begin
            // date is a separate record; loading with this exact key finds only an assignment with
            // identical type, date, employee and job.
            R_Employee_Job.DomainObjectID _id = new R_Employee_Job.DomainObjectID("EO", begin, false, empID, jobID);

            // Comprobamos si existe ya dicha asignación
            R_Employee_Job r = new R_Employee_JobDao().Load(_id);

            if (r != null)
            {
                // An existing record gets its EndDate overwritten and is updated; ImportData
                // always passes null, so a matching closed assignment is reopened.
                r.EndDate = end;

                var result = new R_Employee_JobDao().Update(r);
                if (result == null)
                    return false;
            }
            else
            {
                r = new R_Employee_Job(_id);
                r.EndDate = end;

                var result = new R_Employee_JobDao().Insert(r);
                if (result == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Cancel is visible on every tab but TAB4; closing never undoes rows an earlier import
        /// already wrote.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Finish appears only on TAB4 and, like Cancel, just closes the form.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Button states per tab: TAB1 has Next and Cancel, TAB2 and TAB3 add Back, TAB4 shows only
        /// Finish with Back and Next disabled; btnNext_Click relies on this running on each
        /// selection and adjusts Next after selecting TAB4.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            btnFinish.Visible = (e.Tab.Key == "TAB4") ? true : false;
            btnCancel.Visible = (e.Tab.Key != "TAB4") ? true : false;
            btnNext.Enabled = (e.Tab.Key != "TAB4") ? true : false;
            btnBack.Enabled = ((e.Tab.Key != "TAB1") && (e.Tab.Key != "TAB4")) ? true : false;
        }

        /// <summary>
        /// Apertura de searchdialog para abrir el excel de importación
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChooseFile_Click(object sender, EventArgs e)
        {
            // Only .xls files are offered; cancelling returns early and keeps the previous path in
            // _fileName and tbFile.
            OpenFileDialog searchFile = new OpenFileDialog();
            searchFile.Filter = "Excel(*.xls)|*.xls";
            if (searchFile.ShowDialog() != DialogResult.OK)
                return;

            _fileName = searchFile.FileName;
            tbFile.Text = _fileName;
            // The tooltip repeats the full path because a long one does not fit in tbFile.
            toolTip1.SetToolTip(this.tbFile, _fileName);
        }

        /// <summary>
        /// botón para descargar la plantilla
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetTemplate_Click(object sender, EventArgs e)
        {
            // campo para guardar la ruta en el form en la guia
            _fileName = "";

            // The template is built in memory: a sheet named by the localized template label, with
            // the localized headers in row 0, exactly the strings ImportData later checks.
            Workbook wb = new Workbook();
            // Title and author go into the document properties only; ImportData never reads them.
            wb.DocumentProperties.Title = ImportDataWizardForm_str_strWorkBookTitle;
            wb.DocumentProperties.Author = Program.AppName;
            //Gets the worksheet with name
            Worksheet Sheet = wb.Worksheets.Add(ImportDataWizardForm_lbl_lblTemplate);
            //set value to first row.
            Sheet.Rows[0].Cells[COL_EMPCODE].Value = ImportDataWizardForm_lbl_COLUMN_EmpCode;
            Sheet.Rows[0].Cells[COL_EMPNAME].Value = ImportDataWizardForm_lbl_COLUMN_EmpName;
            Sheet.Rows[0].Cells[COL_EMPSURNAME].Value = ImportDataWizardForm_lbl_COLUMN_EmpSurName;
            Sheet.Rows[0].Cells[COL_EMPCARDID].Value = ImportDataWizardForm_lbl_COLUMN_EmpCardID;
            Sheet.Rows[0].Cells[COL_EMAIL].Value = ImportDataWizardForm_lbl_COLUMN_Email;
            Sheet.Rows[0].Cells[COL_ADDRESS].Value = ImportDataWizardForm_lbl_COLUMN_Address;
            Sheet.Rows[0].Cells[COL_CITY].Value = ImportDataWizardForm_lbl_COLUMN_City;
            Sheet.Rows[0].Cells[COL_REGION].Value = ImportDataWizardForm_lbl_COLUMN_Region;
            Sheet.Rows[0].Cells[COL_PHONE].Value = ImportDataWizardForm_lbl_COLUMN_Phone;
            Sheet.Rows[0].Cells[COL_MOBILE].Value = ImportDataWizardForm_lbl_COLUMN_Mobile;
            Sheet.Rows[0].Cells[COL_JOB].Value = ImportDataWizardForm_lbl_COLUMN_Job;
            Sheet.Rows[0].Cells[COL_DEPARTMENT].Value = ImportDataWizardForm_lbl_COLUMN_Department;
            Sheet.Rows[0].Cells[COL_DATEJOB].Value = ImportDataWizardForm_lbl_COLUMN_DateJob;

            // Excel column widths are in 1/256ths of a character, so 256 * 20 makes each of the
            // thirteen columns about twenty characters wide.
            int tam_col = 256 * 20;
            // Ponemos la cabecera en negrita y la anchura de las columnas
            for (int i = 0; i < TOTALNUMCOLS; i++)
            {
                Sheet.Rows[0].Cells[i].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                Sheet.Columns[i].Width = tam_col;
            }

            // Ponemos el formato de fecha DD/MM/AAAA a la celda de la fecha del puesto de trabajo en caso de escribirla el usuario
            for (int i = 1; i <= 2000; ++i)
            {
                // Rows 1 to 2000 get preformatted cells: the code column as text, so codes keep
                // their exact characters, and the date column with a day/month/year display
                // format.
                Sheet.Rows[i].Cells[COL_EMPCODE].CellFormat.FormatString = "@"; // Ponemos formato texto al campo del código
                Sheet.Rows[i].Cells[COL_DATEJOB].CellFormat.FormatString = "dd/mm/yyyy";
            }

            SaveFileDialog saveExcellerzzz = new SaveFileDialog();
            saveExcellerzzz.Filter = "Excel(*.xls)|*.xls";
            saveExcellerzzz.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveExcellerzzz.FileName = "plantilla.xls";
            if (saveExcellerzzz.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // A save failure, such as a read-only folder or a file open elsewhere, shows an
                // error box and leaves _fileName empty.
                wb.Save(saveExcellerzzz.FileName);
                // _fileName is set only after a successful save, so the new template becomes the
                // default path on TAB3.
                _fileName = saveExcellerzzz.FileName;
            }
            catch
            {
                NeoMessage.ShowError(Program.AppName, ImportDataWizardForm_str_strErrorSavingFile);
                return;
            }

            // Avisamos que se ha creado la plantilla y se nos pregunta si queremos abrirla para posterior personalización del excel 
            // y posterior importación de sus datos del excel
            if (NeoMessage.ShowQuestion(Program.AppName, ImportDataWizardForm_confirmOpenExcelFile) == DialogResult.Yes)
            {
                try
                {
                    // The path is handed to Process.Start; any exception, for example when nothing
                    // can open the file, shows an error box instead.
                    if (File.Exists(saveExcellerzzz.FileName))
                        new Process { StartInfo = { FileName = saveExcellerzzz.FileName } }.Start();
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, ImportDataWizardForm_str_strErrorOpeningFile);
                }
            }
        }

        private void tbFile_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed key is swallowed and focus moves to Next, so the path comes from the
            // file dialog or _fileName rather than from typing.
            e.Handled = true;
            btnNext.Focus();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent; it does nothing.
        /// </summary>
        private void ImportDataWizardForm_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns toolTip1, before the base class disposes
            // the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a Wizard-style tab control holds four pages keyed TAB1 to TAB4, the Key
        /// strings btnNext_Click, btnBack_Click and ultraTabControl1_SelectedTabChanged switch on,
        /// above a bottom panel where Finish and Cancel share one position and are toggled by
        /// visibility. Click, KeyPress, Load and SelectedTabChanged handlers are wired here. Texts
        /// set here for buttons, titles and group boxes are replaced by LoadI18N, while label2,
        /// label3, label4 and label6 keep the Spanish text given here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDataWizardForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblClickNextToContinue = new System.Windows.Forms.Label();
            this.tbWelcomeMessage2 = new System.Windows.Forms.TextBox();
            this.tbWelcomeMessage1 = new System.Windows.Forms.TextBox();
            this.panelTab1Left = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGetTemplate = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.neoTitleStep1 = new ZalnoTra.NeoTitle();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.cbIfJobExistsUseIt = new System.Windows.Forms.CheckBox();
            this.btnChooseFile = new System.Windows.Forms.Button();
            this.panelImporting = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.neoTitleStep2 = new ZalnoTra.NeoTitle();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBoxImportOK = new Infragistics.Win.Misc.UltraGroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelErrorsList = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblErrors = new System.Windows.Forms.Label();
            this.listBoxErrors = new System.Windows.Forms.ListBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.neoTitleStep3 = new ZalnoTra.NeoTitle();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelNavigateButtons = new System.Windows.Forms.Panel();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelSelectMyOwnTemplate = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.ultraTabPageControl1.SuspendLayout();
            this.panelTab1Left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panelImporting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxImportOK)).BeginInit();
            this.ultraGroupBoxImportOK.SuspendLayout();
            this.panelErrorsList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panelNavigateButtons.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.panelSelectMyOwnTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.lblClickNextToContinue);
            this.ultraTabPageControl1.Controls.Add(this.tbWelcomeMessage2);
            this.ultraTabPageControl1.Controls.Add(this.tbWelcomeMessage1);
            this.ultraTabPageControl1.Controls.Add(this.panelTab1Left);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(571, 451);
            // 
            // lblClickNextToContinue
            // 
            this.lblClickNextToContinue.AutoSize = true;
            this.lblClickNextToContinue.Location = new System.Drawing.Point(231, 374);
            this.lblClickNextToContinue.Name = "lblClickNextToContinue";
            this.lblClickNextToContinue.Size = new System.Drawing.Size(115, 14);
            this.lblClickNextToContinue.TabIndex = 4;
            this.lblClickNextToContinue.Text = "lblClickNextToContinue";
            // 
            // tbWelcomeMessage2
            // 
            this.tbWelcomeMessage2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbWelcomeMessage2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWelcomeMessage2.Location = new System.Drawing.Point(225, 110);
            this.tbWelcomeMessage2.Multiline = true;
            this.tbWelcomeMessage2.Name = "tbWelcomeMessage2";
            this.tbWelcomeMessage2.Size = new System.Drawing.Size(334, 38);
            this.tbWelcomeMessage2.TabIndex = 3;
            this.tbWelcomeMessage2.Text = "tbWelcomeMessage2";
            // 
            // tbWelcomeMessage1
            // 
            this.tbWelcomeMessage1.AcceptsTab = true;
            this.tbWelcomeMessage1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbWelcomeMessage1.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWelcomeMessage1.Location = new System.Drawing.Point(222, 59);
            this.tbWelcomeMessage1.Multiline = true;
            this.tbWelcomeMessage1.Name = "tbWelcomeMessage1";
            this.tbWelcomeMessage1.Size = new System.Drawing.Size(346, 45);
            this.tbWelcomeMessage1.TabIndex = 2;
            this.tbWelcomeMessage1.Text = "tbWelcomeMessage1";
            // 
            // panelTab1Left
            // 
            this.panelTab1Left.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTab1Left.Controls.Add(this.pictureBox2);
            this.panelTab1Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTab1Left.Location = new System.Drawing.Point(0, 0);
            this.panelTab1Left.Name = "panelTab1Left";
            this.panelTab1Left.Size = new System.Drawing.Size(219, 451);
            this.panelTab1Left.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = Properties.Resources.raldaVologoTRANSPARENT;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(8, 28);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(200, 42);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.label4);
            this.ultraTabPageControl2.Controls.Add(this.label3);
            this.ultraTabPageControl2.Controls.Add(this.btnGetTemplate);
            this.ultraTabPageControl2.Controls.Add(this.pictureBox1);
            this.ultraTabPageControl2.Controls.Add(this.neoTitleStep1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(571, 451);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(243, 384);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(323, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "Si ya posees una plantilla, puedes hacer clic en Siguiente";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(31, 208);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(261, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Para descargar la plantilla, haz clic en el botón";
            // 
            // btnGetTemplate
            // 
            this.btnGetTemplate.Location = new System.Drawing.Point(299, 204);
            this.btnGetTemplate.Name = "btnGetTemplate";
            this.btnGetTemplate.Size = new System.Drawing.Size(107, 23);
            this.btnGetTemplate.TabIndex = 3;
            this.btnGetTemplate.Text = "btnGetTemplate";
            this.btnGetTemplate.UseVisualStyleBackColor = true;
            this.btnGetTemplate.Click += new System.EventHandler(this.btnGetTemplate_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pictureBox1.Location = new System.Drawing.Point(0, 68);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(571, 5);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // neoTitleStep1
            // 
            this.neoTitleStep1.BackColor = System.Drawing.Color.White;
            this.neoTitleStep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitleStep1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoTitleStep1.Location = new System.Drawing.Point(0, 0);
            this.neoTitleStep1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitleStep1.MaximumSize = new System.Drawing.Size(3000, 65);
            this.neoTitleStep1.MinimumSize = new System.Drawing.Size(2, 65);
            this.neoTitleStep1.Name = "neoTitleStep1";
            this.neoTitleStep1.Size = new System.Drawing.Size(571, 65);
            this.neoTitleStep1.Subtitle = "Obten la plantilla si todavía no la tienes";
            this.neoTitleStep1.TabIndex = 0;
            this.neoTitleStep1.TabStop = false;
            this.neoTitleStep1.Title = "Paso 1: Descargar plantilla";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox1);
            this.ultraTabPageControl3.Controls.Add(this.panelImporting);
            this.ultraTabPageControl3.Controls.Add(this.pictureBox3);
            this.ultraTabPageControl3.Controls.Add(this.neoTitleStep2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(571, 451);
            // 
            // ultraGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.Controls.Add(this.tbFile);
            this.ultraGroupBox1.Controls.Add(this.cbIfJobExistsUseIt);
            this.ultraGroupBox1.Controls.Add(this.btnChooseFile);
            this.ultraGroupBox1.Location = new System.Drawing.Point(56, 97);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(454, 110);
            this.ultraGroupBox1.TabIndex = 25;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(14, 42);
            this.tbFile.Name = "tbFile";
            this.tbFile.Size = new System.Drawing.Size(389, 20);
            this.tbFile.TabIndex = 24;
            this.tbFile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFile_KeyPress);
            // 
            // cbIfJobExistsUseIt
            // 
            this.cbIfJobExistsUseIt.AutoSize = true;
            this.cbIfJobExistsUseIt.Location = new System.Drawing.Point(15, 77);
            this.cbIfJobExistsUseIt.Name = "cbIfJobExistsUseIt";
            this.cbIfJobExistsUseIt.Size = new System.Drawing.Size(114, 18);
            this.cbIfJobExistsUseIt.TabIndex = 8;
            this.cbIfJobExistsUseIt.Text = "cbIfJobExistsUseIt";
            this.cbIfJobExistsUseIt.UseVisualStyleBackColor = true;
            // 
            // btnChooseFile
            // 
            this.btnChooseFile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChooseFile.Image = Properties.Resources._16_VIEW;
            this.btnChooseFile.Location = new System.Drawing.Point(413, 40);
            this.btnChooseFile.Name = "btnChooseFile";
            this.btnChooseFile.Size = new System.Drawing.Size(24, 23);
            this.btnChooseFile.TabIndex = 23;
            this.btnChooseFile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnChooseFile.UseVisualStyleBackColor = true;
            this.btnChooseFile.Click += new System.EventHandler(this.btnChooseFile_Click);
            // 
            // panelImporting
            // 
            this.panelImporting.BackColor = System.Drawing.Color.Transparent;
            this.panelImporting.Controls.Add(this.progressBar1);
            this.panelImporting.Controls.Add(this.label2);
            this.panelImporting.Location = new System.Drawing.Point(56, 273);
            this.panelImporting.Name = "panelImporting";
            this.panelImporting.Size = new System.Drawing.Size(454, 61);
            this.panelImporting.TabIndex = 7;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 15);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(428, 22);
            this.progressBar1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "Importando datos...";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pictureBox3.Location = new System.Drawing.Point(0, 69);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(571, 5);
            this.pictureBox3.TabIndex = 3;
            this.pictureBox3.TabStop = false;
            // 
            // neoTitleStep2
            // 
            this.neoTitleStep2.BackColor = System.Drawing.Color.White;
            this.neoTitleStep2.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitleStep2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoTitleStep2.Location = new System.Drawing.Point(0, 0);
            this.neoTitleStep2.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitleStep2.MaximumSize = new System.Drawing.Size(3000, 65);
            this.neoTitleStep2.MinimumSize = new System.Drawing.Size(2, 65);
            this.neoTitleStep2.Name = "neoTitleStep2";
            this.neoTitleStep2.Size = new System.Drawing.Size(571, 65);
            this.neoTitleStep2.Subtitle = "Selecciona un fichero plantilla para comenzar la importación";
            this.neoTitleStep2.TabIndex = 0;
            this.neoTitleStep2.TabStop = false;
            this.neoTitleStep2.Title = "Paso 2: Cargar datos desde plantilla";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGroupBoxImportOK);
            this.ultraTabPageControl4.Controls.Add(this.panelErrorsList);
            this.ultraTabPageControl4.Controls.Add(this.pictureBox5);
            this.ultraTabPageControl4.Controls.Add(this.neoTitleStep3);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(571, 451);
            // 
            // ultraGroupBoxImportOK
            // 
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBoxImportOK.Appearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.LightSteelBlue;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBoxImportOK.ContentAreaAppearance = appearance3;
            this.ultraGroupBoxImportOK.Controls.Add(this.label6);
            this.ultraGroupBoxImportOK.Location = new System.Drawing.Point(37, 96);
            this.ultraGroupBoxImportOK.Name = "ultraGroupBoxImportOK";
            this.ultraGroupBoxImportOK.Size = new System.Drawing.Size(489, 76);
            this.ultraGroupBoxImportOK.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(19, 89, 129);
            this.label6.Location = new System.Drawing.Point(15, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(465, 19);
            this.label6.TabIndex = 1;
            this.label6.Text = "¡ Ya estás listo para comenzar a  utilizar tu raldavo !";
            // 
            // panelErrorsList
            // 
            this.panelErrorsList.BackColor = System.Drawing.Color.Transparent;
            this.panelErrorsList.Controls.Add(this.pictureBox6);
            this.panelErrorsList.Controls.Add(this.lblErrors);
            this.panelErrorsList.Controls.Add(this.listBoxErrors);
            this.panelErrorsList.Location = new System.Drawing.Point(16, 99);
            this.panelErrorsList.Name = "panelErrorsList";
            this.panelErrorsList.Size = new System.Drawing.Size(532, 278);
            this.panelErrorsList.TabIndex = 1;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Properties.Resources._16_CLOSE;
            this.pictureBox6.InitialImage = null;
            this.pictureBox6.Location = new System.Drawing.Point(6, 6);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 5;
            this.pictureBox6.TabStop = false;
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSize = true;
            this.lblErrors.Location = new System.Drawing.Point(23, 7);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(47, 14);
            this.lblErrors.TabIndex = 1;
            this.lblErrors.Text = "lblErrors";
            // 
            // listBoxErrors
            // 
            this.listBoxErrors.BackColor = System.Drawing.Color.White;
            this.listBoxErrors.FormattingEnabled = true;
            this.listBoxErrors.ItemHeight = 14;
            this.listBoxErrors.Location = new System.Drawing.Point(3, 24);
            this.listBoxErrors.Name = "listBoxErrors";
            this.listBoxErrors.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxErrors.Size = new System.Drawing.Size(526, 242);
            this.listBoxErrors.TabIndex = 0;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pictureBox5.Location = new System.Drawing.Point(0, 69);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(571, 5);
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.TabStop = false;
            // 
            // neoTitleStep3
            // 
            this.neoTitleStep3.BackColor = System.Drawing.Color.White;
            this.neoTitleStep3.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitleStep3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoTitleStep3.Location = new System.Drawing.Point(0, 0);
            this.neoTitleStep3.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitleStep3.MaximumSize = new System.Drawing.Size(3000, 65);
            this.neoTitleStep3.MinimumSize = new System.Drawing.Size(2, 65);
            this.neoTitleStep3.Name = "neoTitleStep3";
            this.neoTitleStep3.Size = new System.Drawing.Size(571, 65);
            this.neoTitleStep3.Subtitle = "lblSubtitle";
            this.neoTitleStep3.TabIndex = 0;
            this.neoTitleStep3.TabStop = false;
            this.neoTitleStep3.Title = "";
            // 
            // ultraTabControl1
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.White;
            this.ultraTabControl1.Appearance = appearance4;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.MinTabWidth = 30;
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(571, 451);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.ultraTabControl1.TabIndex = 0;
            ultraTab1.Key = "TAB1";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "TAB1";
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.AliceBlue;
            ultraTab2.ClientAreaAppearance = appearance5;
            ultraTab2.Key = "TAB2";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "TAB2";
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            ultraTab3.ActiveAppearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            ultraTab3.ClientAreaAppearance = appearance7;
            ultraTab3.Key = "TAB3";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "TAB3";
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            ultraTab4.ClientAreaAppearance = appearance8;
            ultraTab4.Key = "TAB4";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "TAB4";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(571, 451);
            // 
            // panelNavigateButtons
            // 
            this.panelNavigateButtons.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelNavigateButtons.Controls.Add(this.btnFinish);
            this.panelNavigateButtons.Controls.Add(this.btnCancel);
            this.panelNavigateButtons.Controls.Add(this.btnNext);
            this.panelNavigateButtons.Controls.Add(this.btnBack);
            this.panelNavigateButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNavigateButtons.Location = new System.Drawing.Point(0, 402);
            this.panelNavigateButtons.Name = "panelNavigateButtons";
            this.panelNavigateButtons.Size = new System.Drawing.Size(571, 49);
            this.panelNavigateButtons.TabIndex = 2;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(479, 13);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(86, 25);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "btnFinish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(479, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(317, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(86, 25);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "btnNext >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(225, 12);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(86, 25);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "< btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.panelSelectMyOwnTemplate);
            this.ultraTabPageControl5.Controls.Add(this.neoTitle1);
            this.ultraTabPageControl5.Controls.Add(this.pictureBox4);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(571, 451);
            // 
            // panelSelectMyOwnTemplate
            // 
            this.panelSelectMyOwnTemplate.BackColor = System.Drawing.Color.Gray;
            this.panelSelectMyOwnTemplate.Controls.Add(this.textBox1);
            this.panelSelectMyOwnTemplate.Controls.Add(this.label1);
            this.panelSelectMyOwnTemplate.Controls.Add(this.button1);
            this.panelSelectMyOwnTemplate.Location = new System.Drawing.Point(116, 200);
            this.panelSelectMyOwnTemplate.Name = "panelSelectMyOwnTemplate";
            this.panelSelectMyOwnTemplate.Size = new System.Drawing.Size(339, 51);
            this.panelSelectMyOwnTemplate.TabIndex = 27;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(8, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(296, 20);
            this.textBox1.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "(Selecciona la ruta a tu fichero plantilla)";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Image = Properties.Resources._16_VIEW;
            this.button1.Location = new System.Drawing.Point(309, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 23);
            this.button1.TabIndex = 23;
            this.button1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(571, 60);
            this.neoTitle1.Subtitle = "";
            this.neoTitle1.TabIndex = 5;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "Selecciona tu fichero plantilla";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pictureBox4.Location = new System.Drawing.Point(0, 65);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(571, 5);
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.TabStop = false;
            // 
            // ImportDataWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 451);
            this.Controls.Add(this.panelNavigateButtons);
            this.Controls.Add(this.ultraTabControl1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDataWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImportDataWizardForm";
            this.Load += new System.EventHandler(this.ImportDataWizardForm_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            this.panelTab1Left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.panelImporting.ResumeLayout(false);
            this.panelImporting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxImportOK)).EndInit();
            this.ultraGroupBoxImportOK.ResumeLayout(false);
            this.ultraGroupBoxImportOK.PerformLayout();
            this.panelErrorsList.ResumeLayout(false);
            this.panelErrorsList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panelNavigateButtons.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.panelSelectMyOwnTemplate.ResumeLayout(false);
            this.panelSelectMyOwnTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
