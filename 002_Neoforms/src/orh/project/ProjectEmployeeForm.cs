/*
 * A Windows Forms dialog for creating or editing one employee record. The constructors read
 * localized strings from a "labels" resource assembly into fields, push them onto controls, fill
 * drop-down value lists from administration items, and then either prepare a blank record with a
 * generated code or show an existing one. The flag _settingInfoData is raised while code fills the
 * controls, so the change handlers mark the form modified only for user edits. The save button and
 * the closing event both ask the user before calling UpdateProjectEmployeeForm, and they ask only
 * when _employeeFormModified is set.
 */
using integradbaccess.DataAccess;

using integradbaccess.util;
using IntegraDBAccess.Core;

using Infragistics.Win.UltraWinTabControl;
using NeoUtils;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;
using System.Reflection;
namespace Neo.forms.orh.project
{
	public partial class ProjectEmployeeForm : Form 
	{
		#region Fields 

		/// <summary>
		/// Value lists for the drop-down editors; LoadAdmItems fills the work-center, cost-center
		/// and pay-type lists, each entry keyed by the item's integer ID and showing its name.
		/// </summary>
		private Infragistics.Win.ValueList _workCentersItems = new Infragistics.Win.ValueList();
		private Infragistics.Win.ValueList _costCenterItems = new Infragistics.Win.ValueList();
		private Infragistics.Win.ValueList _payTypeItems = new Infragistics.Win.ValueList();
		private Infragistics.Win.ValueList _genderTypeItems = new Infragistics.Win.ValueList();
		private Infragistics.Win.ValueList _contractTypesItems = new Infragistics.Win.ValueList();
		private Infragistics.Win.ValueList _inReasonsItems = new Infragistics.Win.ValueList();
		private Infragistics.Win.ValueList _outReasonsItems =	new Infragistics.Win.ValueList();
		#endregion Fields 

		#region Constructors (2) 

		/// <summary>
		/// Builds the form without an employee: same start-up order as the other constructor, but
		/// no field limits, no status icon and no new-code lookup; the title is the new-employee
		/// label.
		/// </summary>
		public ProjectEmployeeForm() {

			Log.Write("ProjectEmployeeForm", Log.DEBUG);
			InitializeComponent();
			InitializeLabels();
			LoadI18N();
			this.Icon = Neo.Properties.Resources._16_USER_GREEN_ICO;
			// The title must be set after InitializeLabels, because that is where the label field
			// gets its text.
			this.Text			= ProjectEmployeeForm_lbl_lblNewEmployee;

			// Value lists are filled before InitializeForm, so any editor bound to them already
			// has entries.
			LoadAdmItems();
			
			InitializeForm();
		}

		/// <summary>
		/// Builds the form for a given employee. An employee with no name and no surname is treated
		/// as a new record; any other is shown with its stored data.
		/// </summary>
		public ProjectEmployeeForm(integradbaccess.Domain.Orh_Emp_Employee employee) {
			
			Log.Write("ProjectEmployeeForm; employeeID=" + employee.ID, Log.DEBUG);
			InitializeComponent();
			InitializeLabels();
			LoadI18N();

			//set length limitation
			this.neoTxtSurname.MaxLength = 80;
			// Input length caps on the text editors, so typed values stay within these character
			// counts.
			this.neoTxtName.MaxLength = 50;
			this.neoTxtCode.MaxLength = 8;
			this.neoTxtPhone.MaxLength = 20;
			this.neoTxtBxEmail.MaxLength = 70;
			this.neoTextBoxCardID.MaxLength = 30;

			// Keeps the birth date picker inside the program-wide date range.
			this.neoDatePickerBirth.MinDate = Program.MINDATE;
			this.neoDatePickerBirth.MaxDate = Program.MAXDATE;

			// The cost editor takes doubles up to 99999.
			neoNumericSalary.MaxValue = 99999;
			neoNumericSalary.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			
			// Raised before any control is filled, so the Modified handlers below ignore the
			// changes made by the code; it is lowered again at the end of the constructor.
			_settingInfoData = true;

			// The employee whose Status, IsIntegrated and ID the handlers read later.
			_employee = employee;

			// Hay que mostrar un icono, correspondiente al estado del empleado
			if (_employee.Status == 'A') {//activo
				// The status code picks the window icon: 'A' and any unknown code give green, 'X'
				// blue, 'H' and 'Y' red, 'P' orange.
				this.Icon = Neo.Properties.Resources._16_USER_GREEN_ICO;
			}
			else if (_employee.Status == 'X') {//Baja
				this.Icon = Neo.Properties.Resources._16_USER_BLUE_ICO;
			}
			else if (_employee.Status == 'H') {//Desactivado
				this.Icon = Neo.Properties.Resources._16_USER_RED_ICO;
			}
			else if (_employee.Status == 'Y') {//Eliminado (Baja?)
				this.Icon = Neo.Properties.Resources._16_USER_RED_ICO;
			}
			else if (_employee.Status == 'P') {//Plantilla virtual
				this.Icon = Neo.Properties.Resources._16_USER_ORANGE_ICO;
			}
			else {
				this.Icon = Neo.Properties.Resources._16_USER_GREEN_ICO;//por defecto
			}

			//Load adminsitration items before load form, then it will be load
			LoadAdmItems();

			// Runs after LoadAdmItems and before the branch below, so the new-record and edit
			// paths both work on an initialized form.
			InitializeForm();
			// An employee whose name and surname are both null or empty counts as new; a value in
			// either one makes it an edit.
			if (string.IsNullOrEmpty(employee.Name) && string.IsNullOrEmpty(employee.Surname)) {
				
				this.Text			= ProjectEmployeeForm_lbl_lblNewEmployee;
				// The session object lives only for the code lookup and is disposed when the using
				// block ends.
				using (new NHSession()) {
					// Asks the DAO for the next code from the "POT0" argument and shows it in the
					// code box.
					this.neoTxtCode.Text = new Orh_Emp_EmployeeDao().GetNextUpperCode("POT0");
				}
				
				// New records must have a center, name, surname and card ID; the internal category
				// is required only when the program's company name matches this one literal value.
				this.neoLstbxaCenter.IsRequired = true;
				if (Program.CompanyName == "SYREREN") {
					this.neoLstbxaIntCat.IsRequired = true;
				}
				this.neoTxtName.IsRequired = true;
				this.neoTxtSurname.IsRequired = true;
				this.neoTextBoxCardID.IsRequired = true;
				// The code box gets a grey background, which sets the generated code apart from
				// the fields the user types.
				this.neoTxtCode.ContentColor = System.Drawing.Color.WhiteSmoke;				
				this.neoTxtBxEmail.IsRequired = false;
				
				//Load job history tab data
				this.SetJobHistoryTabData();

			} else {
				
				// Existing records show "Surname, Name" as the title; FormClosing tells new from
				// existing records by checking whether the title contains the new-employee label.
				this.Text			= employee.Surname + ", " + employee.Name;
				SetEmployeeData();
			}
			
			UltraTabControl formTabs = this.ultraTabControl1;
			// The contracts tab is hidden on both paths, even though LoadI18N gives it a caption.
			formTabs.Tabs["CONTRACTS"].Visible = false;

			// From here on, edits made by the user fire the Modified handlers and mark the form as
			// changed.
			_settingInfoData = false;
		}

		#endregion Constructors 

		#region Methods 

		/// <summary>
		/// Loads administration items of types "CT", "CC" and "TI" in a single query and sorts each
		/// row into the matching value list by its type code.
		/// </summary>
		public void LoadAdmItems()
		{
			Log.Write("ProjectEmployeeForm.LoadAdmItems", Log.DEBUG);

			List<string> admParTypes = new List<string>();
			admParTypes.Add("CT");
			admParTypes.Add("CC");
			admParTypes.Add("TI");
			IList<integradbaccess.Domain.Gen_AdministrationItem> genericItems = new List<integradbaccess.Domain.Gen_AdministrationItem>();
			
			// The empty table made here is replaced by the DAO result inside the session scope.
			DataTable dt = new DataTable();
			using (new NHSession()) {
				dt = new integradbaccess.DataAccess.Gen_AdministrationItemDao().ListByTypesSimple(admParTypes);
			}
			string AdmParType;
			int pkAdmId;
			string admName;
			foreach (DataRow dr in dt.Rows) {
				AdmParType = dr["fk_AdmParTypeID"].ToString();
				// The ID is converted from its string form, so a DBNull key becomes an empty
				// string and Convert.ToInt32 throws a FormatException.
				pkAdmId = Convert.ToInt32(dr["pk_AdmID"].ToString());
				admName = dr["AdmName"].ToString();
				// Rows with any other type code are skipped; the same ID arriving twice adds a
				// second entry to its list.
				switch (AdmParType) {
					case "CT": this._workCentersItems.ValueListItems.Add(pkAdmId, admName); break;
					case "CC": this._costCenterItems.ValueListItems.Add(pkAdmId, admName); break;
				  case "TI": this._payTypeItems.ValueListItems.Add(pkAdmId, admName); break;
				}
			}


		}

		/// <summary>
		/// Reads every localized string used by this form from the "labels" resource assembly into
		/// fields; LoadI18N and the message boxes depend on this running first.
		/// </summary>
		private void InitializeLabels() {
			// obtener el resouece manager
			Assembly a = Assembly.Load("labels");
	   		// Assembly.Load throws if no "labels" assembly can be found; ResourceManager.GetString
	   		// returns null for a key that is missing from the resources.
	   		rm = new ResourceManager("labels",a);						 
		
			if (rm != null) {
				ProjectEmployeeForm_ultraToolbarsManager1_btnSave = rm.GetString("ProjectEmployeeForm_ultraToolbarsManager1_btnSave");
				ProjectEmployeeForm_ultraToolbarsManager1_btnSave_ToolTip = rm.GetString("ProjectEmployeeForm_ultraToolbarsManager1_btnSave_ToolTip");
				ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto = rm.GetString("ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto");
				ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto_ToolTip = rm.GetString("ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto_ToolTip");
				ProjectEmployeeForm_ultraGroupBoxHeader_lblTitle = rm.GetString("ProjectEmployeeForm_ultraGroupBoxHeader_lblTitle");
				ProjectEmployeeForm_lbl_neoTxtName_Label = rm.GetString("ProjectEmployeeForm_lbl_neoTxtName_Label");
				ProjectEmployeeForm_lbl_neoTxtSurname_Label = rm.GetString("ProjectEmployeeForm_lbl_neoTxtSurname_Label");
				ProjectEmployeeForm_lbl_neoLstbxaCostCenter_Label = rm.GetString("ProjectEmployeeForm_lbl_neoLstbxaCostCenter_Label");
				ProjectEmployeeForm_lbl_neoTxtCardID_Label = rm.GetString("ProjectEmployeeForm_lbl_neoTxtCardID_Label");
				ProjectEmployeeForm_lbl_neoLstbxSex_Label = rm.GetString("ProjectEmployeeForm_lbl_neoLstbxSex_Label");
				ProjectEmployeeForm_lbl_neoTxtCode_Label = rm.GetString("ProjectEmployeeForm_lbl_neoTxtCode_Label");
			
				ProjectEmployeeForm_lbl_neoDatepickerBirth_Label = rm.GetString("ProjectEmployeeForm_lbl_neoDatepickerBirth_Label");
				ProjectEmployeeForm_lbl_neoTxtProfessionalEmail_Label = rm.GetString("ProjectEmployeeForm_lbl_neoTxtProfessionalEmail_Label");
				ProjectEmployeeForm_lbl_neoTxtPhone_Label = rm.GetString("ProjectEmployeeForm_lbl_neoTxtPhone_Label");


				ProjectEmployeeForm_ultraTablControl_tablInfo_title = rm.GetString("ProjectEmployeeForm_ultraTablControl_tablInfo_title");
				ProjectEmployeeForm_ultraTablControl_tablJobs_title = rm.GetString("ProjectEmployeeForm_ultraTablControl_tablJobs_title");


				ProjectEmployeeForm_ultraGroupBoxPersonalData_lblTitle = rm.GetString("ProjectEmployeeForm_ultraGroupBoxPersonalData_lblTitle");
				ProjectEmployeeForm_ultraGroupBoxProfessionalData_lblTitle = rm.GetString("ProjectEmployeeForm_ultraGroupBoxProfessionalData_lblTitle");

				ProjectEmployeeForm_cb_cbHasContract = rm.GetString("ProjectEmployeeForm_cb_cbHasContract");
				ProjectEmployeeForm_cb_cbIsResearcher = rm.GetString("ProjectEmployeeForm_cb_cbIsResearcher");
				
                ProjectEmployeeForm_lbl_neoLstbxaIntCat_Label = rm.GetString("ProjectEmployeeForm_lbl_neoLstbxaIntCat_Label");
				ProjectEmployeeForm_lbl_GenderMale = rm.GetString("ProjectEmployeeForm_lbl_GenderMale");
				ProjectEmployeeForm_lbl_GenderFemale = rm.GetString("ProjectEmployeeForm_lbl_GenderFemale");
                ProjectEmployeeForm_lbl_neoLstbxaWorkCenter_Label = rm.GetString("ProjectEmployeeForm_lbl_neoLstbxaWorkCenter_Label");
				ProjectEmployeeForm_lbl_neoTxtCostPerHour_Label = rm.GetString("ProjectEmployeeForm_lbl_neoTxtCostPerHour_Label");				
				
				// Message texts that take parameters, such as the save prompt, contain the "$1"
				// placeholder that the handlers replace with "Surname,Name".
				ProjectEmployeeForm_strFillNameOrSurname = rm.GetString("ProjectEmployeeForm_strFillNameOrSurname");
				
				ProjectEmployeeForm_lbl_SaveChangesMessage = rm.GetString("ProjectEmployeeForm_lbl_SaveChangesMessage");

				ProjectEmployeeForm_str_strEmpPhotoSizeExceeded = rm.GetString("ProjectEmployeeForm_str_strEmpPhotoSizeExceeded");
				ProjectEmployeeForm_str_strEmpPhotoBadFormat = rm.GetString("ProjectEmployeeForm_str_strEmpPhotoBadFormat");
				ProjectEmployeeForm_lbl_ChangesSavedOkMessage = rm.GetString("ProjectEmployeeForm_lbl_ChangesSavedOkMessage");
				
				ProjectEmployeeForm_lbl_lblNewEmployee = rm.GetString("ProjectEmployeeForm_lbl_lblNewEmployee");
				ProjectEmployeeForm_str_strEmailNotValid = rm.GetString("ProjectEmployeeForm_str_strEmailNotValid");
				ProjectEmployeeForm_str_FillCardID = rm.GetString("ProjectEmployeeForm_str_FillCardID");

				ProjectEmployeeForm_str_FillEmail = rm.GetString("ProjectEmployeeForm_str_FillEmail");
				
				ProjectEmployeeForm_lbl_messageSaveError = rm.GetString("ProjectEmployeeForm_lbl_messageSaveError");

				ProjectEmployeeForm_lbl_SaveChangesEmptyFormMessage = rm.GetString("ProjectEmployeeForm_lbl_SaveChangesEmptyFormMessage");

				ProjectEmployeeForm_str_wrongData = rm.GetString("ProjectEmployeeForm_str_wrongData");

				
				ProjectEmployeeForm_lbl_StartDateGreaterEndDateMessage = rm.GetString("ProjectEmployeeForm_lbl_StartDateGreaterEndDateMessage");
				ProjectEmployeeForm_uGrid_confirmDeleteMessage = rm.GetString("ProjectEmployeeForm_uGrid_confirmDeleteMessage");
				ProjectEmployeeForm_uGrid_confirmOpenExcelFile = rm.GetString("ProjectEmployeeForm_uGrid_confirmOpenExcelFile");
				ProjectEmployeeForm_strErrorExportToExcel = rm.GetString("ProjectEmployeeForm_strErrorExportToExcel");
				ProjectEmployeeForm_str_strQuestionSendToSecretarysOffice = rm.GetString("ProjectEmployeeForm_str_strQuestionSendToSecretarysOffice");
				
				ProjectEmployeeForm_str_strUnableToCreateUserInvalidMail = rm.GetString("ProjectEmployeeForm_str_strUnableToCreateUserInvalidMail");
				ProjectEmployeeForm_str_strNewUserCreated = rm.GetString("ProjectEmployeeForm_str_strNewUserCreated");
				ProjectEmployeeForm_str_strErrorCreatingUser = rm.GetString("ProjectEmployeeForm_str_strErrorCreatingUser");
				
				ProjectEmployeeForm_str_strInvalidDNIBlanks = rm.GetString("ProjectEmployeeForm_str_strInvalidDNIBlanks");
				ProjectEmployeeForm_str_strInvalidDNILowerCase = rm.GetString("ProjectEmployeeForm_str_strInvalidDNILowerCase");
				ProjectEmployeeForm_str_strFillCenter = rm.GetString("ProjectEmployeeForm_str_strFillCenter");
				ProjectEmployeeForm_str_strFillCategory = rm.GetString("ProjectEmployeeForm_str_strFillCategory");
				ProjectEmployeeForm_str_strAlreadyUsedDNI = rm.GetString("ProjectEmployeeForm_str_strAlreadyUsedDNI");
				ProjectEmployeeForm_str_strDNIInUse = rm.GetString("ProjectEmployeeForm_str_strDNIInUse");
				ProjectEmployeeForm_str_strLoginAlreadyUsed = rm.GetString("ProjectEmployeeForm_str_strLoginAlreadyUsed");
				
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_Header = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_Header");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate");
				ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates");
				
				
				
				ProjectEmployeeForm_ultraTabControl_tabJobHistory_title = rm.GetString("ProjectEmployeeForm_ultraTabControl_tabJobHistory_title");
				ProjectEmployeeForm_lbl_ContractStartDateAlreadyExistsMessage = rm.GetString("ProjectEmployeeForm_lbl_ContractStartDateAlreadyExistsMessage");
				ProjectEmployeeForm_lbl_ContractOpenAlreadyExists = rm.GetString("ProjectEmployeeForm_lbl_ContractOpenAlreadyExists");
				
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INDATE = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INDATE");
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INREASON = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INREASON");
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT");
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE");
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE");
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON");
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS");
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_Header = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_Header");
				
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT");	
				ProjectEmployeeForm_uGrid_neoUltraGridContracts_strInvalidDates = rm.GetString("ProjectEmployeeForm_uGrid_neoUltraGridContracts_strInvalidDates");							
				
				ProjectEmployeeForm_ultraTab1Control_tab1Contracts_title = rm.GetString("ProjectEmployeeForm_ultraTab1Control_tab1Contracts_title");
				
				ProjectEmployeeForm_str_strFillInDate = rm.GetString("ProjectEmployeeForm_str_strFillInDate");
				
				ProjectEmployeeForm_ultraTab1Control_tab1Remarks_title = rm.GetString("ProjectEmployeeForm_ultraTab1Control_tab1Remarks_title");
				
			}
			
		}

		/// <summary>
		/// Copies the strings loaded by InitializeLabels onto toolbar tools, group boxes, editor
		/// labels and tabs, so it must run after InitializeLabels and after InitializeComponent.
		/// </summary>
		private void LoadI18N() {
			// Tools are found by the keys "btnSave" and "btnPhoto", the same keys that the
			// ToolClick handler switches on.
			this.ultraToolbarsManager1.Tools["btnSave"].SharedProps.Caption = ProjectEmployeeForm_ultraToolbarsManager1_btnSave;
			this.ultraToolbarsManager1.Tools["btnSave"].SharedProps.ToolTipText = ProjectEmployeeForm_ultraToolbarsManager1_btnSave_ToolTip;
			this.ultraToolbarsManager1.Tools["btnPhoto"].SharedProps.Caption = ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto;
			this.ultraToolbarsManager1.Tools["btnPhoto"].SharedProps.ToolTipText = ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto_ToolTip;
			this.ultraGroupBoxHeader.Text= ProjectEmployeeForm_ultraGroupBoxHeader_lblTitle;
			this.ultraGroupBoxPersonalData.Text= ProjectEmployeeForm_ultraGroupBoxPersonalData_lblTitle;
			this.ultraGroupBoxProfessionalData.Text= ProjectEmployeeForm_ultraGroupBoxProfessionalData_lblTitle;
			this.neoTxtName.Label = ProjectEmployeeForm_lbl_neoTxtName_Label;
			this.neoTxtSurname.Label = ProjectEmployeeForm_lbl_neoTxtSurname_Label;
			this.neoLstbxaCostCenter.Label = ProjectEmployeeForm_lbl_neoLstbxaCostCenter_Label;
			this.neoLstbxaCenter.Label = ProjectEmployeeForm_lbl_neoLstbxaWorkCenter_Label;
			this.neoTextBoxCardID.Label = ProjectEmployeeForm_lbl_neoTxtCardID_Label;
			this.neoLstBoxSex.Label = ProjectEmployeeForm_lbl_neoLstbxSex_Label;
			this.neoTxtCode.Label = ProjectEmployeeForm_lbl_neoTxtCode_Label;
			this.neoDatePickerBirth.Label = ProjectEmployeeForm_lbl_neoDatepickerBirth_Label;
			this.neoTxtBxEmail.Label = ProjectEmployeeForm_lbl_neoTxtProfessionalEmail_Label;
			this.neoTxtPhone.Label = ProjectEmployeeForm_lbl_neoTxtPhone_Label;
			// Tabs are found by the keys "INFO", "JOBS", "CONTRACTS" and "REMARKS"; the Modified
			// handlers use "INFO" as well.
			this.ultraTabControl1.Tabs["INFO"].Text = ProjectEmployeeForm_ultraTablControl_tablInfo_title;
			this.ultraTabControl1.Tabs["JOBS"].Text = ProjectEmployeeForm_ultraTablControl_tablJobs_title;
			this.ultraTabControl1.Tabs["CONTRACTS"].Text = ProjectEmployeeForm_ultraTab1Control_tab1Contracts_title;
			this.ultraTabControl1.Tabs["REMARKS"].Text = ProjectEmployeeForm_ultraTab1Control_tab1Remarks_title;
			this.lblRemarks.Text = ProjectEmployeeForm_ultraTab1Control_tab1Remarks_title;
									
			this.neoLstbxaIntCat.Label = ProjectEmployeeForm_lbl_neoLstbxaIntCat_Label;
			this.neoNumericSalary.Label = ProjectEmployeeForm_lbl_neoTxtCostPerHour_Label;

		}

		/// <summary>
		/// When set, FormClosing skips the save prompt and the form closes without saving.
		/// </summary>
		public bool CloseWithoutSave 
		{
			get { return _closeWithoutSave; }
			set { _closeWithoutSave = value; }
		}
        #endregion Methods 
		
		#region Handlers 

		/// <summary>
		/// Handles toolbar clicks: "btnSave" asks for confirmation and then saves, and "btnPhoto"
		/// runs the same photo picker as a double-click on the picture.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{	
			Log.Write("ProjectEmployeeForm.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.Key, Log.DEBUG);
			switch (e.Tool.Key) {
				case "btnSave":
					// Takes focus away from whatever editor is active, so its leave and validation
					// events run before the name fields are read.
					ultraGroupBoxHeader.Focus();
					// When either name is blank after trimming, the prompt's "$1" is replaced with
					// an empty string, and saving still proceeds if the user agrees.
					if (string.IsNullOrEmpty(neoTxtSurname.Text.Trim()) || string.IsNullOrEmpty(neoTxtName.Text.Trim())){
						if ((_employeeFormModified) && (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", ProjectEmployeeForm_lbl_SaveChangesMessage.Replace("$1", ""), this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
							UpdateProjectEmployeeForm();
					}
					else{
						// Saves only when the form has been modified and the user answers Yes; for
						// surname "A" and name "B" the placeholder becomes "A,B". An unmodified
						// form shows no prompt and saves nothing.
						if ((_employeeFormModified) && ((DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", ProjectEmployeeForm_lbl_SaveChangesMessage.Replace("$1", neoTxtSurname.Text.Trim() + "," + neoTxtName.Text.Trim()), this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))))
							UpdateProjectEmployeeForm();
					}
					break;
				// Calls the double-click handler with null arguments; that handler does not read
				// them.
				case "btnPhoto":
					pictureBox1_DoubleClick(null, null);
					break;
			}
		}

		/// <summary>
		/// Lets the user pick a JPG, PNG or GIF file of at most 2,048,000 bytes as the employee
		/// photo, and marks the info tab as modified.
		/// </summary>
		private void pictureBox1_DoubleClick(object sender, EventArgs e) {
			
			// Mostrar el diálogo
			this.PhotoDialog.Filter = "JPEG File Interchange Format (*.jpg)|*.jpg|Portable Network Graphics (*.png)|*.png|Graphics Interchange Format (*.gif)|*.gif";
			
			// An integrated employee (IsIntegrated true) returns before the dialog opens; null or
			// false continues.
			if (this._employee.IsIntegrated != null)
				if (this._employee.IsIntegrated == true)
					return;

			if (this.PhotoDialog.ShowDialog(this) == DialogResult.OK) {
				// Seleccionar el fichero, obtener el nombre y la extensión
				string fname = PhotoDialog.FileName;
				// The file name is lowercased so that the extension check ignores case; for
				// example, "PHOTO.JPG" passes.
				string lfname = fname.ToLower();
				if (lfname.EndsWith(".png") || lfname.EndsWith(".jpg") || lfname.EndsWith(".gif")) {
					// Comprobar tamaño
					FileStream fs = new FileStream(PhotoDialog.FileName, FileMode.Open, FileAccess.Read);

					// The stream is opened only to read the file length; for example, a
					// 2,100,000-byte file is rejected with a message, while a 2,048,000-byte file
					// is accepted.
					if (fs.Length > 2048000) {
						fs.Close();
						NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strEmpPhotoSizeExceeded);
						Log.Write("ProjectEmployeeForm.pictureBox1_DoubleClick: Foto demasiado grande", Log.DEBUG);
						return;
					}
					else {
						fs.Close();
						try {
							// The picture box is pointed at the file first; building the Bitmap
							// then throws if the file cannot be read as an image, and the catch
							// path takes over.
							pictureBox1.ImageLocation = fname;
							this._employeePhotoModified = true;
							Bitmap bm = new Bitmap(fname);
							this.SetModified();
							this.SetTabNameModified(this.ultraTabControl1.Tabs["INFO"]);
						} catch (Exception ex) {
							// When the image cannot be loaded, the default picture under the
							// application's startup folder "html\employees" is shown; the form is
							// still marked as modified.
							pictureBox1.ImageLocation =@Application.StartupPath + "\\html\\employees\\00000000.jpg";
							this.SetModified();
							this.SetTabNameModified(this.ultraTabControl1.Tabs["INFO"]);
							Log.Write("ProjectEmployeeForm.pictureBox1_DoubleClick: " + ex.ToString(), Log.DEBUG);
						}
					}
				}
				else {
					NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strEmpPhotoBadFormat);
				}
			}
		}

		/// <summary>
		/// Change handler for info-tab controls: marks the form and the info tab as modified, but
		/// only outside programmatic filling.
		/// </summary>
		private void formInfo_Modified(object sender, EventArgs e) 
		{ 
			Log.Write("ProjectEmployeeForm.formInfo_Modified", Log.DEBUG);
			if (!this._settingInfoData) {
				this.SetModified();
				this.SetTabNameModified(this.ultraTabControl1.Tabs["INFO"]);
			}
		}

		/// <summary>
		/// Change handler for header controls: marks the form as modified but leaves the tab
		/// caption alone.
		/// </summary>
		private void headerForm_Modified(object sender, EventArgs e) 
		{ 
			Log.Write("ProjectEmployeeForm.formInfo_Modified", Log.DEBUG);
			if (!this._settingInfoData)
				this.SetModified();
		}

		/// <summary>
		/// Change handler for the email box: marks the info tab like the other fields and also sets
		/// _justCreateUser for employees that already have a nonzero ID.
		/// </summary>
		private void neoTxtBxEmail_Changed(object sender, EventArgs e) 
		{
            Log.Write("ProjectEmployeeForm.neoTxtBxEmail_Changed", Log.DEBUG);
			if (!this._settingInfoData) {
				this.SetModified();
				this.SetTabNameModified(this.ultraTabControl1.Tabs["INFO"]);
                // An ID of 0 means the record has not been saved yet, so new employees leave
                // _justCreateUser unchanged.
                if (_employee.ID != 0)
                {
                    _justCreateUser = true;
                }
			}
		}     
 
		/// <summary>
		/// Opens the mail client addressed to the professional email
		/// </summary>
		private void btnEmailProfessional_Click(object sender, EventArgs e)
		{
			Log.Write("ProjectEmployeeForm.btnEmailProfessional_Click", Log.DEBUG);

			// Only an empty text is refused here; any other text goes to the mail client without
			// checks.
			if (string.IsNullOrEmpty(neoTxtBxEmail.Text))
			{
                System.Windows.Forms.MessageBox.Show(ProjectEmployeeForm_str_strEmailNotValid, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				// The shell opens a "mailto:" URI with whatever handler the system has registered
				// for it.
				Process.Start("mailto:" + neoTxtBxEmail.Text);
			}			
		}

		#endregion Handlers 

		/// <summary>
		/// Asks whether to save when the form closes with unsaved changes.
		/// </summary>
		private void ProjectEmployeeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Log.Write("ProjectEmployeeForm.ProjectEmployeeForm_FormClosing", Log.DEBUG);
			// The prompt is skipped when nothing was modified, when Application.Exit is closing
			// the form, or when CloseWithoutSave is set.
			if (_employeeFormModified && e.CloseReason != CloseReason.ApplicationExitCall && !_closeWithoutSave) {

				DialogResult answer;
			
				// A new record, found by its title, gets the generic empty-form message; an
				// existing record gets the message with "$1" replaced by the trimmed
				// "Surname,Name".
				if (this.Text.Contains(ProjectEmployeeForm_lbl_lblNewEmployee))
					answer = NeoMessage.Show(2, Program.AppName, "", ProjectEmployeeForm_lbl_SaveChangesEmptyFormMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
				else
					answer = NeoMessage.Show(2, Program.AppName, "", ProjectEmployeeForm_lbl_SaveChangesMessage.Replace("$1", neoTxtSurname.Text.Trim() + "," + neoTxtName.Text.Trim()), this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
				// Yes saves before the form closes; a Cancel answer sets e.Cancel and keeps the
				// form open; any other answer closes it without saving.
				if (answer == DialogResult.Yes)
					UpdateProjectEmployeeForm();
				else if (answer == DialogResult.Cancel)
					e.Cancel = true;
			}
		}
	}
}
