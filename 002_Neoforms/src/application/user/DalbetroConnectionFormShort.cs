/*
 * Collects the login, password, company and contact-person data used to register with a remote
 * platform, checks it, sends it through DalbetroIntegration and stores it as system options and as
 * a local user. The constructor builds the controls, fills the localized texts and the country
 * list, and, when the form is not opened for a first registration and a user ID is already stored,
 * prefills the fields from the stored options. Pressing the accept button first shows a saving
 * panel; a 400 ms timer then runs the validation and save path in btnAccept_Click. The province
 * list is rebuilt from the cached province items each time the country selection changes. A
 * successful save closes the form with DialogResult.Yes; on a first registration any other user
 * close asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalnoTra;
using integradbaccess.Core;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Resources;
using Infragistics.Win.UltraWinToolTip;
using NeoUtils;
using integradbaccess.util;
using integradbaccess.Domain;
using System.Net;
using System.Text.RegularExpressions;
using Neo.classes.integration;

namespace Neo.forms.application.user
{
    /// <summary>
    /// Formulario donde se introduce la conexión con Dalbetro. 
    /// </summary>
    public class DalbetroConnectionFormShort : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Container for the non-visual components (the two tooltip providers); Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Account login, read as an email address; it is disabled once a registration has been
        /// loaded from the stored options.
        /// </summary>
        private NeoTextBox tbLogin;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.ToolTip toolTip1;
        private NeoTextBox tbCompany;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private NeoTextBox tbContactPersonDataName;
        private System.Windows.Forms.Label lblInfoSupport;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.CheckBox cbRecieveBonusInfo;
        private System.Windows.Forms.Label lblInfoAboutCompany;
        private NeoTextBox tbContactPersonJob;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxCredentials;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxAdministrative;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPersonContact;
        private NeoTextBox tbContactPersonPhone;
        private UltraLabel ultraLabel3;
        private NeoListBox cmbCountry;
        private NeoTextBox tbWebPage;
        /// <summary>
        /// Must equal tbPasswd after trimming, or the save stops before any remote call.
        /// </summary>
        private NeoTextBox tbPasswdConfirm;
        private NeoTextBox tbPasswd;
        /// <summary>
        /// Infragistics tooltip provider; the Entered handlers show its tips next to the focused
        /// field, and btnAccept_Enter hides them.
        /// </summary>
        private UltraToolTipManager ultraToolTipManager1;
        private UltraLabel ultraLabel8;
        private UltraLabel ultraLabel7;
        private UltraLabel ultraLabel10;
        private System.Windows.Forms.Label label1;
        private UltraLabel ultraLabel11;
        private UltraLabel ultraLabel9;
        private System.Windows.Forms.Label lblCompulsory;
        private UltraLabel ultraLabel12;
        private NeoTextBox tbContactPersonDataSurname;
        private UltraLabel ultraLabel13;
        private UltraLabel ultraLabel15;
        /// <summary>
        /// Filled only by cmbCountry_SelectionChanged from _provinceList; BindCountry puts in just
        /// the empty entry.
        /// </summary>
        private NeoListBox cmbProvince;
        /// <summary>
        /// Hidden at design time; its position (483,445) and size cover the accept button at
        /// (489,451), so while it is visible the button is hidden behind the saving message.
        /// </summary>
        private System.Windows.Forms.Panel panelSavingData;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;


        #region Members

        /// <summary>
        /// Resource manager over the "labels" assembly, created by InitializeLabels and used only
        /// there to read the texts below.
        /// </summary>
        private ResourceManager rm;
        private string DalbetroConnectionForm_title;
        private string DalbetroConnectionForm_btn_btnSave;
        private string DalbetroConnectionForm_btn_btnSave_Tooltip;
        private string DalbetroConnectionForm_btn_btnCancel;
        private string DalbetroConnectionForm_btn_btnCancel_Tooltip;
        private string DalbetroConnectionForm_neotitle_Subtitle;
        private string DalbetroConnectionForm_strError;
        private string DalbetroConnectionForm_strSucces;
        private string DalbetroConnectionForm_lbl_lblUser;
        private string DalbetroConnectionForm_lbl_lblPasswd;
        private string DalbetroConnectionForm_lbl_lblCompany;
        private string DalbetroConnectionForm_lbl_lblNumEmployees;
        private string DalbetroConnectionForm_lbl_lblSector;
        private string DalbetroConnectionForm_lbl_lblCIF;
        private string DalbetroConnectionForm_lbl_lblRegMercantil;
        private string DalbetroConnectionForm_lbl_lblAddress;
        private string DalbetroConnectionForm_lbl_lblCity;
        private string DalbetroConnectionForm_lbl_lblPostalCode;
        private string DalbetroConnectionForm_lbl_lblPhone;
        private string DalbetroConnectionForm_lbl_lblFax;
        private string DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials;
        private string DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative;
        private string DalbetroConnectionForm_lbl_lblultraGroupBoxContact;
        private string DalbetroConnectionForm_str_strFillCompulsoryFields;
        private string DalbetroConnectionForm_str_strNumEmployeesMustBeANumber;
        private string DalbetroConnectionForm_str_strWrongUserOrPass;
        private string DalbetroConnectionForm_str_strEmailNotValid;       
        private string DalbetroConnectionForm_str_strPassDontMachUser;
        private string DalbetroConnectionForm_str_strCantCompleteOperation;
        private string DalbetroConnectionForm_str_strPassAndConfirmDontMatch;
        private string DalbetroConnectionForm_lbl_lblPassConfirm;
        private string DalbetroConnectionForm_btn_btnDelete;
        private string DalbetroConnectionForm_btn_btnDelete_Tooltip;
        private string DalbetroConnectionForm_str_strDeleteConfirm;
        private string DalbetroConnectionForm_str_strMailAlreadyExists;
        private string DalbetroConnectionForm_str_SaveOK;
        private string CompetenceForm_lbl_lblPrivacyContent;
        private string DalbetroConnectionForm_lbl_lblName;
        private string DalbetroConnectionForm_lbl_lblSurname;
        private string DalbetroConnectionForm_lbl_lblJob;
        private string DalbetroConnectionForm_lbl_lblEmail;
        private string DalbetroConnectionForm_lbl_lblPerson1;
        private string DalbetroConnectionForm_lbl_lblPerson2;
        private string DalbetroConnectionForm_str_strInternetNotAvailable;
        private string DalbetroConnectionForm_str_strDalbetroNotAvailable;
        private string DalbetroConnectionForm_lbl_tab1;
        private string DalbetroConnectionForm_lbl_tab2;
        private string DalbetroConnectionForm_lbl_tab3;
        private string DalbetroConnectionForm_lbl_lblCompulsory;
        private string DalbetroConnectionForm_cb_cbRecieveBonusInfo;
        private string DalbetroConnectionForm_lbl_lblInfoAboutCompany;
        private string DalbetroConnectionForm_lbl_lblContactPersonData;
        private string DalbetroConnectionForm_lbl_lblContactPersonJob;
        private string DalbetroConnectionForm_lbl_lblJobInfoExample;
        private string DalbetroConnectionForm_lbl_lblInfoSupport;
        private string DalbetroConnectionForm_lbl_lblWebPage;
        private string DalbetroConnectionForm_lbl_lblCountry;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbLogin;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbPasswd;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbCompany;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbNumEmps;
        private string DalbetroConnectionForm_UltraToolTipInfo_cmbSector;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbNumWorkCenters;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbCIF;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbAddress;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbCity;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbPostal;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbCountry;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbWebPage;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonEmail;
        private string DalbetroConnectionForm_str_JobDefault;
        private string DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber;
        private string DalbetroConnectionForm_btn_btnRegister;
        private string DalbetroConnectionForm_str_strClose;
        private string DalbetroConnectionForm_str_strContactPersonEmailNotValid;
        private string DalbetroConnectionForm_str_strPhoneNotValid;
        private string DalbetroConnectionForm_str_strGeneralManager;
        private string DalbetroConnectionForm_str_strGeneralManagerLowerCase;
        private string DalbetroConnectionForm_str_strCIFNotValid;
        private string DalbetroConnectionForm_str_strCommaCharacterNotAllowed;
        private string DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname;
        private string DalbetroConnectionForm_lbl_lblProvince;
        private string DalbetroConnectionForm_UltraToolTipInfo_cmbProvince;
		
		
		/// <summary>
		/// True when the form is shown for the initial registration: the button text becomes the
		/// register text, the typed password is sent and stored, and closing without saving asks
		/// first.
		/// </summary>
		private bool _isFirstRegistry;
        
		/// <summary>
		/// Country items read once in BindCountry; cmbCountry_SelectionChanged searches it to turn
		/// the selected country code into an item ID.
		/// </summary>
		List<Gen_AdministrationItem> _countryList = new List<Gen_AdministrationItem>();
		/// <summary>
		/// All province items, read once together with the countries and filtered by parent ID each
		/// time the country changes.
		/// </summary>
		List<Gen_AdministrationItem> _provinceList = new List<Gen_AdministrationItem>();

		/// <summary>
		/// Set just before the form closes itself after a successful save, so the closing handler
		/// does not ask the user to confirm.
		/// </summary>
		private bool _closeWithoutAsk;

        // The key of the Dalbetro account's stored password: the appSetting dalbetroPasswdKey.
        private static readonly string _passwdKey = System.Configuration.ConfigurationManager.AppSettings["dalbetroPasswdKey"];

        #endregion

        /// <summary>
        /// Timer created by kk that delays the real save by one tick; t_Tick stops it.
        /// </summary>
        private System.Windows.Forms.Timer _timer;

        /// <summary>
        /// Muestra brevemente el mensaje de grabación antes de guardar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kk(object sender, EventArgs e)
        {
            panelSavingData.Visible = true;
            panelSavingData.BringToFront();

            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 400;
            _timer.Enabled = true;
            _timer.Tick += new EventHandler(t_Tick);
            _timer.Start();

        }

        /// <summary>
        /// First tick of the timer started in kk: hides the panel and stops the timer before
        /// calling btnAccept_Click, so the save runs only once per click; btnAccept_Click shows the
        /// panel again on its own during a first registration.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            panelSavingData.Visible = false;
            _timer.Stop();
            // Null sender and arguments are fine here because btnAccept_Click reads neither.
            btnAccept_Click(null, null);
        }

        #region Constructor

        /// <summary>
        /// Acceso a la plataforma de Dalbetro.
        /// </summary>
        /// <param name="isFirstRegistry">application started and passwd is not set.</param>
        public DalbetroConnectionFormShort(bool isFirstRegistry)
        {
            InitializeComponent();
            LoadI18N();
			
			// Keeps each tooltip open for 200000 ms so the longer help texts stay readable while
			// the user types.
			ultraToolTipManager1.AutoPopDelay = 200000;

            _isFirstRegistry = isFirstRegistry;

            Icon = Properties.Resources._16_E2_ICO;

            // Must run before the stored country and province codes are applied, since those
            // select items by tag among the entries it adds.
            BindCountry();

            // Replaces the save caption that LoadI18N just set.
            if (_isFirstRegistry)
            {
                btnAccept.Text = DalbetroConnectionForm_btn_btnRegister;
            }

            // Prefilling happens only for an existing registration; a first registration starts
            // from the empty fields and the default job text.
            if (!_isFirstRegistry)
                using (new NHSession())
                {

                    // The stored user ID decides whether a registration exists; when it is empty
                    // every field keeps its default and the login stays editable.
                    Gen_SystemOption soID = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_ID");

                    if (!string.IsNullOrEmpty(soID.Value))
                    {


                        Gen_SystemOption soLogin = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_LOGIN");
                        Gen_SystemOption soPasswd = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_PASSWD");
                        Gen_SystemOption soRecieveBonusInfo = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_RECIEVETRAININGBONUSINFO");
                        Gen_SystemOption soCompany = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_COMPANY");
                        Gen_SystemOption soNumEmployees = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_NUMEMPLOYEES");
                        Gen_SystemOption soSectorID = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_SECTORID");
                        Gen_SystemOption soNumWorkCenters = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_NUMWORKCENTERS");
                        Gen_SystemOption soCIF = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CIF");
                        Gen_SystemOption soAddress = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_ADDRESS");
                        Gen_SystemOption soCity = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CITY");
                        Gen_SystemOption soPostalCode = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_POSTALCODE");
                        Gen_SystemOption soCountry = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_COUNTRY");
                        Gen_SystemOption soWebPage = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_WEBPAGE");
                        Gen_SystemOption soContactPersonData = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONDATA");
                        Gen_SystemOption soContactPersonJob = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONJOB");
                        Gen_SystemOption soContactPersonPhone = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONPHONE");
                        Gen_SystemOption soContactPersonEmail = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONEMAIL");
                        Gen_SystemOption soProvince = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_PROVINCE");

                        tbLogin.Text = soLogin.Value;
                        // The stored password is encrypted with the appSetting key; it is
                        // decrypted into both password boxes so the equality check in
                        // btnAccept_Click passes unless the user edits one of them.
                        tbPasswd.Text = RijndaelMethod.Decrypt(soPasswd.Value, _passwdKey);
                        tbPasswdConfirm.Text = RijndaelMethod.Decrypt(soPasswd.Value, _passwdKey);
                        tbCompany.Text = soCompany.Value;

                        // An empty stored code selects the blank entry, which the required-field
                        // check treats as missing.
                        cmbCountry.SelectedItemTag = string.IsNullOrEmpty(soCountry.Value) ? "" : soCountry.Value;
                        // The province tag can only match an item when the province list already
                        // holds the provinces of the selected country, because BindCountry adds
                        // only the blank entry.
                        cmbProvince.SelectedItemTag = string.IsNullOrEmpty(soProvince.Value) ? "" : soProvince.Value;
                        tbWebPage.Text = soWebPage.Value;
                        // Name and surname are stored as one value joined by a comma (see
                        // btnAccept_Click), so the part before the first comma is the name and the
                        // second part is the surname; this is why commas are rejected in both
                        // fields.
                        tbContactPersonDataName.Text = soContactPersonData.Value.Split(',')[0];
                        tbContactPersonDataSurname.Text = soContactPersonData.Value.Split(',')[1];
                        tbContactPersonPhone.Text = soContactPersonPhone.Value;
                        tbContactPersonJob.Text = soContactPersonJob.Value;

                        // The option holds "1" for checked and anything else for unchecked, the
                        // same encoding the save writes.
                        if (soRecieveBonusInfo.Value == "1")
                        {
                            cbRecieveBonusInfo.Checked = true;
                        }
                        else
                        {
                            cbRecieveBonusInfo.Checked = false;
                        }

                        // The login cannot be changed once a registration is stored.
                        tbLogin.Enabled = false;
                    
                    }
                }
        }

        // fill types in control combox
        void BindCountry()
        {
            #region Paises
            
			using(new NHSession()) {
				_countryList = new Gen_AdministrationItemDao().ListByType("EC");
                _provinceList = new Gen_AdministrationItemDao().ListByType("EP");
			}			
			
			// The blank first entry has an empty tag, which btnAccept_Click treats as "not chosen"
			// for both comboboxes.
			cmbCountry.AddItem("", "");
            cmbProvince.AddItem("", "");
			foreach(Gen_AdministrationItem item in _countryList) {
    			cmbCountry.AddItem(item.Name, item.ItemCode);
			}

            // Selects the blank entry, so a new registration starts with no country and therefore
            // no provinces.
            cmbCountry.SelectedItemIndex = 0;

            #endregion
        }


        #region LoadI18N

        /// <summary>
        /// Loads every localized text from the "labels" resource assembly into the string fields,
        /// by resource key equal to the field name. Keys missing from the resources give null,
        /// which later Replace calls in LoadI18N would not accept.
        /// </summary>
        private void InitializeLabels()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", assembly);

            if (rm != null)
            {
                DalbetroConnectionForm_title = rm.GetString("DalbetroConnectionForm_title");

                DalbetroConnectionForm_btn_btnSave = rm.GetString("DalbetroConnectionForm_btn_btnSave");
                DalbetroConnectionForm_btn_btnSave_Tooltip = rm.GetString("DalbetroConnectionForm_btn_btnSave_Tooltip");

                DalbetroConnectionForm_btn_btnCancel = rm.GetString("DalbetroConnectionForm_btn_btnCancel");
                DalbetroConnectionForm_btn_btnCancel_Tooltip = rm.GetString("DalbetroConnectionForm_btn_btnCancel_Tooltip");

                DalbetroConnectionForm_neotitle_Subtitle = rm.GetString("DalbetroConnectionForm_neotitle_Subtitle");

                DalbetroConnectionForm_strError = rm.GetString("DalbetroConnectionForm_strError");
                DalbetroConnectionForm_strSucces = rm.GetString("DalbetroConnectionForm_strSucces");

                DalbetroConnectionForm_lbl_lblUser = rm.GetString("DalbetroConnectionForm_lbl_lblUser");
                DalbetroConnectionForm_lbl_lblPasswd = rm.GetString("DalbetroConnectionForm_lbl_lblPasswd");
                DalbetroConnectionForm_lbl_lblCompany = rm.GetString("DalbetroConnectionForm_lbl_lblCompany");
                DalbetroConnectionForm_lbl_lblNumEmployees = rm.GetString("DalbetroConnectionForm_lbl_lblNumEmployees");
                DalbetroConnectionForm_lbl_lblSector = rm.GetString("DalbetroConnectionForm_lbl_lblSector");
                DalbetroConnectionForm_lbl_lblCIF = rm.GetString("DalbetroConnectionForm_lbl_lblCIF");
                DalbetroConnectionForm_lbl_lblRegMercantil = rm.GetString("DalbetroConnectionForm_lbl_lblRegMercantil");
                DalbetroConnectionForm_lbl_lblAddress = rm.GetString("DalbetroConnectionForm_lbl_lblAddress");
                DalbetroConnectionForm_lbl_lblCity = rm.GetString("DalbetroConnectionForm_lbl_lblCity");
                DalbetroConnectionForm_lbl_lblPostalCode = rm.GetString("DalbetroConnectionForm_lbl_lblPostalCode");
                DalbetroConnectionForm_lbl_lblPhone = rm.GetString("DalbetroConnectionForm_lbl_lblPhone");
                DalbetroConnectionForm_lbl_lblFax = rm.GetString("DalbetroConnectionForm_lbl_lblFax");
                DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials = rm.GetString("DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials");
                DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative = rm.GetString("DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative");
                DalbetroConnectionForm_lbl_lblultraGroupBoxContact = rm.GetString("DalbetroConnectionForm_lbl_lblultraGroupBoxContact");
                
                DalbetroConnectionForm_str_strFillCompulsoryFields = rm.GetString("DalbetroConnectionForm_str_strFillCompulsoryFields");
                DalbetroConnectionForm_str_strNumEmployeesMustBeANumber = rm.GetString("DalbetroConnectionForm_str_strNumEmployeesMustBeANumber");
                DalbetroConnectionForm_str_strWrongUserOrPass = rm.GetString("DalbetroConnectionForm_str_strWrongUserOrPass");
                DalbetroConnectionForm_str_strEmailNotValid = rm.GetString("DalbetroConnectionForm_str_strEmailNotValid");
                DalbetroConnectionForm_str_strPassDontMachUser = rm.GetString("DalbetroConnectionForm_str_strPassDontMachUser");
                DalbetroConnectionForm_str_strCantCompleteOperation = rm.GetString("DalbetroConnectionForm_str_strCantCompleteOperation");
                DalbetroConnectionForm_str_strPassAndConfirmDontMatch = rm.GetString("DalbetroConnectionForm_str_strPassAndConfirmDontMatch");
                DalbetroConnectionForm_lbl_lblPassConfirm = rm.GetString("DalbetroConnectionForm_lbl_lblPassConfirm");

                DalbetroConnectionForm_btn_btnDelete = rm.GetString("DalbetroConnectionForm_btn_btnDelete");
                DalbetroConnectionForm_btn_btnDelete_Tooltip = rm.GetString("DalbetroConnectionForm_btn_btnDelete_Tooltip");
                DalbetroConnectionForm_str_strDeleteConfirm = rm.GetString("DalbetroConnectionForm_str_strDeleteConfirm");
                DalbetroConnectionForm_str_strMailAlreadyExists = rm.GetString("DalbetroConnectionForm_str_strMailAlreadyExists");
                DalbetroConnectionForm_str_SaveOK = rm.GetString("DalbetroConnectionForm_str_SaveOK");

                CompetenceForm_lbl_lblPrivacyContent = rm.GetString("CompetenceForm_lbl_lblPrivacyContent");
                DalbetroConnectionForm_lbl_lblName = rm.GetString("DalbetroConnectionForm_lbl_lblName");

                DalbetroConnectionForm_lbl_lblSurname = rm.GetString("DalbetroConnectionForm_lbl_lblSurname");
                DalbetroConnectionForm_lbl_lblJob = rm.GetString("DalbetroConnectionForm_lbl_lblJob");
                DalbetroConnectionForm_lbl_lblEmail = rm.GetString("DalbetroConnectionForm_lbl_lblEmail");

                DalbetroConnectionForm_lbl_lblPerson1 = rm.GetString("DalbetroConnectionForm_lbl_lblPerson1");
                DalbetroConnectionForm_lbl_lblPerson2 = rm.GetString("DalbetroConnectionForm_lbl_lblPerson2");
               
                DalbetroConnectionForm_str_strInternetNotAvailable = rm.GetString("DalbetroConnectionForm_str_strInternetNotAvailable");
                DalbetroConnectionForm_str_strDalbetroNotAvailable = rm.GetString("DalbetroConnectionForm_str_strDalbetroNotAvailable");

                DalbetroConnectionForm_lbl_tab1 = rm.GetString("DalbetroConnectionForm_lbl_tab1");
                DalbetroConnectionForm_lbl_tab2 = rm.GetString("DalbetroConnectionForm_lbl_tab2");
                DalbetroConnectionForm_lbl_tab3 = rm.GetString("DalbetroConnectionForm_lbl_tab3");
                DalbetroConnectionForm_lbl_lblCompulsory = rm.GetString("DalbetroConnectionForm_lbl_lblCompulsory");
                DalbetroConnectionForm_cb_cbRecieveBonusInfo = rm.GetString("DalbetroConnectionForm_cb_cbRecieveBonusInfo");
                DalbetroConnectionForm_lbl_lblInfoAboutCompany = rm.GetString("DalbetroConnectionForm_lbl_lblInfoAboutCompany");

                DalbetroConnectionForm_lbl_lblContactPersonData = rm.GetString("DalbetroConnectionForm_lbl_lblContactPersonData");
                DalbetroConnectionForm_lbl_lblContactPersonJob = rm.GetString("DalbetroConnectionForm_lbl_lblContactPersonJob");
                DalbetroConnectionForm_lbl_lblJobInfoExample = rm.GetString("DalbetroConnectionForm_lbl_lblJobInfoExample");

                DalbetroConnectionForm_lbl_lblInfoSupport = rm.GetString("DalbetroConnectionForm_lbl_lblInfoSupport");
                DalbetroConnectionForm_lbl_lblWebPage = rm.GetString("DalbetroConnectionForm_lbl_lblWebPage");
                DalbetroConnectionForm_lbl_lblCountry = rm.GetString("DalbetroConnectionForm_lbl_lblCountry");

                DalbetroConnectionForm_UltraToolTipInfo_tbLogin = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbLogin");
                DalbetroConnectionForm_UltraToolTipInfo_tbPasswd = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbPasswd");
                DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm");
                DalbetroConnectionForm_UltraToolTipInfo_tbCompany = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCompany");
                DalbetroConnectionForm_UltraToolTipInfo_tbNumEmps = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbNumEmps");
                DalbetroConnectionForm_UltraToolTipInfo_cmbSector = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_cmbSector");
                DalbetroConnectionForm_UltraToolTipInfo_tbNumWorkCenters = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbNumWorkCenters");
                DalbetroConnectionForm_UltraToolTipInfo_tbCIF = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCIF");
                DalbetroConnectionForm_UltraToolTipInfo_tbAddress = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbAddress");
                DalbetroConnectionForm_UltraToolTipInfo_tbCity = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCity");
                DalbetroConnectionForm_UltraToolTipInfo_tbPostal = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbPostal");
                DalbetroConnectionForm_UltraToolTipInfo_tbCountry = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCountry");
                DalbetroConnectionForm_UltraToolTipInfo_tbWebPage = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbWebPage");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonEmail = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonEmail");

                DalbetroConnectionForm_str_JobDefault = rm.GetString("DalbetroConnectionForm_str_JobDefault");
                DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber = rm.GetString("DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber");
                DalbetroConnectionForm_btn_btnRegister = rm.GetString("DalbetroConnectionForm_btn_btnRegister");
                DalbetroConnectionForm_str_strClose = rm.GetString("DalbetroConnectionForm_str_strClose");
                DalbetroConnectionForm_str_strContactPersonEmailNotValid = rm.GetString("DalbetroConnectionForm_str_strContactPersonEmailNotValid");
                DalbetroConnectionForm_str_strPhoneNotValid = rm.GetString("DalbetroConnectionForm_str_strPhoneNotValid");
                DalbetroConnectionForm_str_strGeneralManager = rm.GetString("DalbetroConnectionForm_str_strGeneralManager");
                DalbetroConnectionForm_str_strGeneralManagerLowerCase = rm.GetString("DalbetroConnectionForm_str_strGeneralManagerLowerCase");
                DalbetroConnectionForm_str_strCIFNotValid = rm.GetString("DalbetroConnectionForm_str_strCIFNotValid");

                DalbetroConnectionForm_str_strCommaCharacterNotAllowed = rm.GetString("DalbetroConnectionForm_str_strCommaCharacterNotAllowed");

                DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname");

                DalbetroConnectionForm_lbl_lblProvince = rm.GetString("DalbetroConnectionForm_lbl_lblProvince");
                DalbetroConnectionForm_UltraToolTipInfo_cmbProvince = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_cmbProvince");
            
            }
        }

        /// <summary>
        /// Applies the localized texts to the form, the field labels, the group box titles and the
        /// tooltips. InitializeLabels must run first because everything here reads the fields it
        /// fills.
        /// </summary>
        private void LoadI18N()
        {
            InitializeLabels();

            Text = DalbetroConnectionForm_title;
            btnAccept.Text = DalbetroConnectionForm_btn_btnSave;

            tbLogin.Label = DalbetroConnectionForm_lbl_lblUser;
            tbCompany.Label = DalbetroConnectionForm_lbl_lblCompany;
            tbContactPersonPhone.Label = DalbetroConnectionForm_lbl_lblPhone;

            lblCompulsory.Text = DalbetroConnectionForm_lbl_lblCompulsory;
            tbContactPersonDataName.Label = DalbetroConnectionForm_lbl_lblName;
            tbContactPersonDataSurname.Label = DalbetroConnectionForm_lbl_lblSurname;
            lblInfoSupport.Text = DalbetroConnectionForm_lbl_lblInfoSupport;
            cbRecieveBonusInfo.Text = DalbetroConnectionForm_cb_cbRecieveBonusInfo;
            lblInfoAboutCompany.Text = DalbetroConnectionForm_lbl_lblInfoAboutCompany;
            tbContactPersonJob.Label = DalbetroConnectionForm_lbl_lblContactPersonJob;
            tbWebPage.Label = DalbetroConnectionForm_lbl_lblWebPage;
            cmbCountry.Label = DalbetroConnectionForm_lbl_lblCountry;
            cmbProvince.Label = DalbetroConnectionForm_lbl_lblProvince;

            ultraGroupBoxCredentials.Text = DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials;
            ultraGroupBoxAdministrative.Text = DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative;
            ultraGroupBoxPersonContact.Text = DalbetroConnectionForm_lbl_lblultraGroupBoxContact;
                        
            tbPasswd.Label = DalbetroConnectionForm_lbl_lblPasswd;
            tbPasswdConfirm.Label = DalbetroConnectionForm_lbl_lblPassConfirm;
            // label1 shows the same confirmation caption as the tbPasswdConfirm label.
            label1.Text = DalbetroConnectionForm_lbl_lblPassConfirm;


            toolTip1.SetToolTip(btnAccept, DalbetroConnectionForm_btn_btnSave_Tooltip);

            UltraToolTipInfo tInfo = new UltraToolTipInfo();
            // A "$" in a tooltip resource marks a line break; each tip text is split this way
            // before it is attached to its control.
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbLogin.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbLogin, tInfo);
            
            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbPasswd.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbPasswd, tInfo);
           
            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbPasswdConfirm, tInfo);
            
            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbCompany.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbCompany, tInfo);

            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbCountry.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(cmbCountry, tInfo);

            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_cmbProvince.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(cmbProvince, tInfo);
            
            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbWebPage.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbWebPage, tInfo);
            
            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbContactPersonDataName, tInfo);

            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbContactPersonDataSurname, tInfo);
            
            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbContactPersonJob, tInfo);
           
            tInfo = new UltraToolTipInfo();
            tInfo.ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(tbContactPersonPhone, tInfo);



            // Default job title for a new registration; the constructor overwrites it with the
            // stored value when a registration exists.
            tbContactPersonJob.Text = DalbetroConnectionForm_str_JobDefault;

        }
        #endregion

        /// <summary>
        /// Releases the components container, which holds both tooltip providers, before the base
        /// form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout. Among its event wiring, the accept button's Click goes to kk
        /// (not to btnAccept_Click directly), each field's Entered or Enter goes to its tooltip
        /// handler, cmbCountry's SelectionChanged rebuilds the provinces, and FormClosing goes to
        /// DalbetroConnectionForm_FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.cbRecieveBonusInfo = new System.Windows.Forms.CheckBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblInfoAboutCompany = new System.Windows.Forms.Label();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.lblInfoSupport = new System.Windows.Forms.Label();
            this.btnAccept = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCompulsory = new System.Windows.Forms.Label();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBoxCredentials = new Infragistics.Win.Misc.UltraGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.tbPasswdConfirm = new ZalnoTra.NeoTextBox();
            this.tbPasswd = new ZalnoTra.NeoTextBox();
            this.tbLogin = new ZalnoTra.NeoTextBox();
            this.ultraGroupBoxAdministrative = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbProvince = new ZalnoTra.NeoListBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbCountry = new ZalnoTra.NeoListBox();
            this.tbWebPage = new ZalnoTra.NeoTextBox();
            this.tbCompany = new ZalnoTra.NeoTextBox();
            this.ultraGroupBoxPersonContact = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.tbContactPersonDataSurname = new ZalnoTra.NeoTextBox();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.tbContactPersonPhone = new ZalnoTra.NeoTextBox();
            this.tbContactPersonJob = new ZalnoTra.NeoTextBox();
            this.tbContactPersonDataName = new ZalnoTra.NeoTextBox();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.panelSavingData = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCredentials)).BeginInit();
            this.ultraGroupBoxCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAdministrative)).BeginInit();
            this.ultraGroupBoxAdministrative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonContact)).BeginInit();
            this.ultraGroupBoxPersonContact.SuspendLayout();
            this.panelSavingData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbRecieveBonusInfo
            // 
            this.cbRecieveBonusInfo.AutoSize = true;
            this.cbRecieveBonusInfo.BackColor = System.Drawing.Color.Transparent;
            this.cbRecieveBonusInfo.Checked = true;
            this.cbRecieveBonusInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRecieveBonusInfo.Font = new System.Drawing.Font("Arial", 8F);
            this.cbRecieveBonusInfo.Location = new System.Drawing.Point(97, 82);
            this.cbRecieveBonusInfo.Name = "cbRecieveBonusInfo";
            this.cbRecieveBonusInfo.Size = new System.Drawing.Size(287, 18);
            this.cbRecieveBonusInfo.TabIndex = 4;
            this.cbRecieveBonusInfo.Text = "Deseo recibir información sobre formación  bonificada";
            this.cbRecieveBonusInfo.UseVisualStyleBackColor = false;
            // 
            // ultraLabel2
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.ForeColor = System.Drawing.Color.Red;
            appearance1.TextHAlignAsString = "Left";
            this.ultraLabel2.Appearance = appearance1;
            this.ultraLabel2.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel2.Location = new System.Drawing.Point(579, 24);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel2.TabIndex = 17;
            this.ultraLabel2.Text = "*";
            // 
            // lblInfoAboutCompany
            // 
            this.lblInfoAboutCompany.AutoSize = true;
            this.lblInfoAboutCompany.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoAboutCompany.Location = new System.Drawing.Point(13, 23);
            this.lblInfoAboutCompany.Name = "lblInfoAboutCompany";
            this.lblInfoAboutCompany.Size = new System.Drawing.Size(273, 14);
            this.lblInfoAboutCompany.TabIndex = 28;
            this.lblInfoAboutCompany.Text = "Completa la información referente a tu empresa";
            // 
            // ultraLabel4
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.ForeColor = System.Drawing.Color.Red;
            appearance2.TextHAlignAsString = "Left";
            this.ultraLabel4.Appearance = appearance2;
            this.ultraLabel4.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel4.Location = new System.Drawing.Point(578, 52);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel4.TabIndex = 17;
            this.ultraLabel4.Text = "*";
            // 
            // ultraLabel5
            // 
            appearance3.ForeColor = System.Drawing.Color.Red;
            appearance3.TextHAlignAsString = "Left";
            this.ultraLabel5.Appearance = appearance3;
            this.ultraLabel5.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel5.Location = new System.Drawing.Point(1200, 133);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel5.TabIndex = 18;
            this.ultraLabel5.Text = "*";
            // 
            // lblInfoSupport
            // 
            this.lblInfoSupport.AutoSize = true;
            this.lblInfoSupport.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoSupport.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSupport.Location = new System.Drawing.Point(13, 21);
            this.lblInfoSupport.Name = "lblInfoSupport";
            this.lblInfoSupport.Size = new System.Drawing.Size(580, 14);
            this.lblInfoSupport.TabIndex = 10;
            this.lblInfoSupport.Text = "Sólo esta persona tendrá acceso a las comunidades de RRHH y tendrá soporte en el uso de la aplicación.";
            // 
            // btnAccept
            // 
            this.btnAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAccept.Location = new System.Drawing.Point(489, 451);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(129, 21);
            this.btnAccept.TabIndex = 20;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.kk);
            this.btnAccept.Enter += new System.EventHandler(this.btnAccept_Enter);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.ultraGroupBox1.ContentAreaAppearance = appearance4;
            this.ultraGroupBox1.Controls.Add(this.lblCompulsory);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel12);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxCredentials);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxAdministrative);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxPersonContact);
            this.ultraGroupBox1.Controls.Add(this.btnAccept);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox1.Controls.Add(this.panelSavingData);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(641, 483);
            this.ultraGroupBox1.TabIndex = 20;
            // 
            // lblCompulsory
            // 
            this.lblCompulsory.AutoSize = true;
            this.lblCompulsory.BackColor = System.Drawing.Color.Transparent;
            this.lblCompulsory.Location = new System.Drawing.Point(37, 457);
            this.lblCompulsory.Name = "lblCompulsory";
            this.lblCompulsory.Size = new System.Drawing.Size(73, 13);
            this.lblCompulsory.TabIndex = 37;
            this.lblCompulsory.Text = "lblCompulsory";
            // 
            // ultraLabel12
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.ForeColor = System.Drawing.Color.Red;
            appearance5.TextHAlignAsString = "Left";
            this.ultraLabel12.Appearance = appearance5;
            this.ultraLabel12.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel12.Location = new System.Drawing.Point(24, 456);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel12.TabIndex = 36;
            this.ultraLabel12.Text = "*";
            // 
            // ultraGroupBoxCredentials
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBoxCredentials.Appearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.AliceBlue;
            this.ultraGroupBoxCredentials.ContentAreaAppearance = appearance7;
            this.ultraGroupBoxCredentials.Controls.Add(this.label1);
            this.ultraGroupBoxCredentials.Controls.Add(this.ultraLabel8);
            this.ultraGroupBoxCredentials.Controls.Add(this.ultraLabel7);
            this.ultraGroupBoxCredentials.Controls.Add(this.tbPasswdConfirm);
            this.ultraGroupBoxCredentials.Controls.Add(this.tbPasswd);
            this.ultraGroupBoxCredentials.Controls.Add(this.ultraLabel2);
            this.ultraGroupBoxCredentials.Controls.Add(this.tbLogin);
            this.ultraGroupBoxCredentials.Controls.Add(this.cbRecieveBonusInfo);
            this.ultraGroupBoxCredentials.Location = new System.Drawing.Point(24, 12);
            this.ultraGroupBoxCredentials.Name = "ultraGroupBoxCredentials";
            this.ultraGroupBoxCredentials.Size = new System.Drawing.Size(594, 108);
            this.ultraGroupBoxCredentials.TabIndex = 27;
            this.ultraGroupBoxCredentials.Text = "Acceso a RaldaVo";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(332, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 31);
            this.label1.TabIndex = 30;
            this.label1.Text = "Confirmar contraseña";
            // 
            // ultraLabel8
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.ForeColor = System.Drawing.Color.Red;
            appearance8.TextHAlignAsString = "Left";
            this.ultraLabel8.Appearance = appearance8;
            this.ultraLabel8.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel8.Location = new System.Drawing.Point(579, 54);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel8.TabIndex = 19;
            this.ultraLabel8.Text = "*";
            // 
            // ultraLabel7
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.Red;
            appearance9.TextHAlignAsString = "Left";
            this.ultraLabel7.Appearance = appearance9;
            this.ultraLabel7.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel7.Location = new System.Drawing.Point(269, 54);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel7.TabIndex = 18;
            this.ultraLabel7.Text = "*";
            // 
            // tbPasswdConfirm
            // 
            this.tbPasswdConfirm.BackColor = System.Drawing.Color.Transparent;
            this.tbPasswdConfirm.ContentColor = System.Drawing.Color.White;
            this.tbPasswdConfirm.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbPasswdConfirm.HorizontalMultilineLayout = true;
            this.tbPasswdConfirm.IsRequired = false;
            this.tbPasswdConfirm.Label = "lblPassConfirm";
            this.tbPasswdConfirm.LabelWidth = 81;
            this.tbPasswdConfirm.Location = new System.Drawing.Point(332, 54);
            this.tbPasswdConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.tbPasswdConfirm.MaxLength = 15;
            this.tbPasswdConfirm.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbPasswdConfirm.Multiline = false;
            this.tbPasswdConfirm.Name = "tbPasswdConfirm";
            this.tbPasswdConfirm.PasswordBox = true;
            this.tbPasswdConfirm.ReadOnly = false;
            this.tbPasswdConfirm.Size = new System.Drawing.Size(246, 23);
            this.tbPasswdConfirm.TabIndex = 3;
            this.tbPasswdConfirm.Entered += new System.EventHandler(this.tbPasswdConfirm_Entered);
            // 
            // tbPasswd
            // 
            this.tbPasswd.BackColor = System.Drawing.Color.Transparent;
            this.tbPasswd.ContentColor = System.Drawing.Color.White;
            this.tbPasswd.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbPasswd.HorizontalMultilineLayout = true;
            this.tbPasswd.IsRequired = false;
            this.tbPasswd.Label = "lbPasswd";
            this.tbPasswd.LabelWidth = 81;
            this.tbPasswd.Location = new System.Drawing.Point(16, 54);
            this.tbPasswd.Margin = new System.Windows.Forms.Padding(0);
            this.tbPasswd.MaxLength = 15;
            this.tbPasswd.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbPasswd.Multiline = false;
            this.tbPasswd.Name = "tbPasswd";
            this.tbPasswd.PasswordBox = true;
            this.tbPasswd.ReadOnly = false;
            this.tbPasswd.Size = new System.Drawing.Size(250, 23);
            this.tbPasswd.TabIndex = 2;
            this.tbPasswd.Entered += new System.EventHandler(this.tbPasswd_Entered);
            // 
            // tbLogin
            // 
            this.tbLogin.BackColor = System.Drawing.Color.Transparent;
            this.tbLogin.ContentColor = System.Drawing.Color.White;
            this.tbLogin.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbLogin.HorizontalMultilineLayout = true;
            this.tbLogin.IsRequired = false;
            this.tbLogin.Label = "lblLogin";
            this.tbLogin.LabelWidth = 81;
            this.tbLogin.Location = new System.Drawing.Point(16, 24);
            this.tbLogin.Margin = new System.Windows.Forms.Padding(0);
            this.tbLogin.MaxLength = 70;
            this.tbLogin.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbLogin.Multiline = false;
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.PasswordBox = false;
            this.tbLogin.ReadOnly = false;
            this.tbLogin.Size = new System.Drawing.Size(562, 23);
            this.tbLogin.TabIndex = 1;
            this.tbLogin.Entered += new System.EventHandler(this.tbLogin_Entered);
            // 
            // ultraGroupBoxAdministrative
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBoxAdministrative.Appearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.AliceBlue;
            this.ultraGroupBoxAdministrative.ContentAreaAppearance = appearance11;
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel15);
            this.ultraGroupBoxAdministrative.Controls.Add(this.cmbProvince);
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel3);
            this.ultraGroupBoxAdministrative.Controls.Add(this.cmbCountry);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbWebPage);
            this.ultraGroupBoxAdministrative.Controls.Add(this.lblInfoAboutCompany);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbCompany);
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel4);
            this.ultraGroupBoxAdministrative.Location = new System.Drawing.Point(24, 133);
            this.ultraGroupBoxAdministrative.Name = "ultraGroupBoxAdministrative";
            this.ultraGroupBoxAdministrative.Size = new System.Drawing.Size(594, 148);
            this.ultraGroupBoxAdministrative.TabIndex = 28;
            this.ultraGroupBoxAdministrative.Text = "Empresa";
            // 
            // ultraLabel15
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.ForeColor = System.Drawing.Color.Red;
            appearance12.TextHAlignAsString = "Left";
            this.ultraLabel15.Appearance = appearance12;
            this.ultraLabel15.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel15.Location = new System.Drawing.Point(578, 111);
            this.ultraLabel15.Name = "ultraLabel15";
            this.ultraLabel15.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel15.TabIndex = 35;
            this.ultraLabel15.Text = "*";
            // 
            // cmbProvince
            // 
            this.cmbProvince.BackColor = System.Drawing.Color.Transparent;
            this.cmbProvince.BackColorDisabled = System.Drawing.Color.Empty;
            this.cmbProvince.ContentColor = System.Drawing.Color.Empty;
            this.cmbProvince.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbProvince.Label = "lblProvince";
            this.cmbProvince.LabelWidth = 80;
            this.cmbProvince.Location = new System.Drawing.Point(325, 110);
            this.cmbProvince.Margin = new System.Windows.Forms.Padding(0);
            this.cmbProvince.MinimumSize = new System.Drawing.Size(0, 23);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.ReadOnly = false;
            this.cmbProvince.SelectedItemIndex = -1;
            this.cmbProvince.SelectedItemTag = "";
            this.cmbProvince.SelectedItemText = "";
            this.cmbProvince.Size = new System.Drawing.Size(253, 23);
            this.cmbProvince.TabIndex = 15;
            this.cmbProvince.TextEditable = false;
            this.cmbProvince.Enter += new System.EventHandler(this.cmbProvince_Enter);
            // 
            // ultraLabel3
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.ForeColor = System.Drawing.Color.Red;
            appearance13.TextHAlignAsString = "Left";
            this.ultraLabel3.Appearance = appearance13;
            this.ultraLabel3.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel3.Location = new System.Drawing.Point(267, 109);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel3.TabIndex = 31;
            this.ultraLabel3.Text = "*";
            // 
            // cmbCountry
            // 
            this.cmbCountry.BackColor = System.Drawing.Color.Transparent;
            this.cmbCountry.BackColorDisabled = System.Drawing.Color.Empty;
            this.cmbCountry.ContentColor = System.Drawing.Color.Empty;
            this.cmbCountry.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbCountry.Label = "lblCountry";
            this.cmbCountry.LabelWidth = 80;
            this.cmbCountry.Location = new System.Drawing.Point(17, 111);
            this.cmbCountry.Margin = new System.Windows.Forms.Padding(0);
            this.cmbCountry.MinimumSize = new System.Drawing.Size(0, 23);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.ReadOnly = false;
            this.cmbCountry.SelectedItemIndex = -1;
            this.cmbCountry.SelectedItemTag = "";
            this.cmbCountry.SelectedItemText = "";
            this.cmbCountry.Size = new System.Drawing.Size(249, 23);
            this.cmbCountry.TabIndex = 14;
            this.cmbCountry.TextEditable = false;
            this.cmbCountry.SelectionChanged += new System.EventHandler(this.cmbCountry_SelectionChanged);
            this.cmbCountry.Enter += new System.EventHandler(this.cmbCountry_Enter);
            // 
            // tbWebPage
            // 
            this.tbWebPage.BackColor = System.Drawing.Color.Transparent;
            this.tbWebPage.ContentColor = System.Drawing.Color.White;
            this.tbWebPage.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbWebPage.HorizontalMultilineLayout = true;
            this.tbWebPage.IsRequired = false;
            this.tbWebPage.Label = "lblWebPage";
            this.tbWebPage.LabelWidth = 81;
            this.tbWebPage.Location = new System.Drawing.Point(16, 80);
            this.tbWebPage.Margin = new System.Windows.Forms.Padding(0);
            this.tbWebPage.MaxLength = 150;
            this.tbWebPage.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbWebPage.Multiline = false;
            this.tbWebPage.Name = "tbWebPage";
            this.tbWebPage.PasswordBox = false;
            this.tbWebPage.ReadOnly = false;
            this.tbWebPage.Size = new System.Drawing.Size(561, 23);
            this.tbWebPage.TabIndex = 10;
            this.tbWebPage.Entered += new System.EventHandler(this.tbWebPage_Entered);
            // 
            // tbCompany
            // 
            this.tbCompany.BackColor = System.Drawing.Color.Transparent;
            this.tbCompany.ContentColor = System.Drawing.Color.White;
            this.tbCompany.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbCompany.HorizontalMultilineLayout = true;
            this.tbCompany.IsRequired = false;
            this.tbCompany.Label = "lblCompany";
            this.tbCompany.LabelWidth = 81;
            this.tbCompany.Location = new System.Drawing.Point(16, 50);
            this.tbCompany.Margin = new System.Windows.Forms.Padding(0);
            this.tbCompany.MaxLength = 100;
            this.tbCompany.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbCompany.Multiline = false;
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.PasswordBox = false;
            this.tbCompany.ReadOnly = false;
            this.tbCompany.Size = new System.Drawing.Size(562, 23);
            this.tbCompany.TabIndex = 5;
            this.tbCompany.Entered += new System.EventHandler(this.tbCompany_Entered);
            // 
            // ultraGroupBoxPersonContact
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBoxPersonContact.Appearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.AliceBlue;
            this.ultraGroupBoxPersonContact.ContentAreaAppearance = appearance15;
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel13);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonDataSurname);
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel9);
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel11);
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel10);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonPhone);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonJob);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonDataName);
            this.ultraGroupBoxPersonContact.Controls.Add(this.lblInfoSupport);
            this.ultraGroupBoxPersonContact.Location = new System.Drawing.Point(24, 298);
            this.ultraGroupBoxPersonContact.Name = "ultraGroupBoxPersonContact";
            this.ultraGroupBoxPersonContact.Size = new System.Drawing.Size(594, 138);
            this.ultraGroupBoxPersonContact.TabIndex = 29;
            this.ultraGroupBoxPersonContact.Text = "Persona de Contacto";
            // 
            // ultraLabel13
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.ForeColor = System.Drawing.Color.Red;
            appearance16.TextHAlignAsString = "Left";
            this.ultraLabel13.Appearance = appearance16;
            this.ultraLabel13.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel13.Location = new System.Drawing.Point(269, 46);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel13.TabIndex = 39;
            this.ultraLabel13.Text = "*";
            // 
            // tbContactPersonDataSurname
            // 
            this.tbContactPersonDataSurname.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonDataSurname.ContentColor = System.Drawing.Color.White;
            this.tbContactPersonDataSurname.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonDataSurname.HorizontalMultilineLayout = true;
            this.tbContactPersonDataSurname.IsRequired = false;
            this.tbContactPersonDataSurname.Label = "lblSurname";
            this.tbContactPersonDataSurname.LabelWidth = 81;
            this.tbContactPersonDataSurname.Location = new System.Drawing.Point(325, 45);
            this.tbContactPersonDataSurname.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonDataSurname.MaxLength = 32767;
            this.tbContactPersonDataSurname.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbContactPersonDataSurname.Multiline = false;
            this.tbContactPersonDataSurname.Name = "tbContactPersonDataSurname";
            this.tbContactPersonDataSurname.PasswordBox = false;
            this.tbContactPersonDataSurname.ReadOnly = false;
            this.tbContactPersonDataSurname.Size = new System.Drawing.Size(253, 23);
            this.tbContactPersonDataSurname.TabIndex = 17;
            this.tbContactPersonDataSurname.Entered += new System.EventHandler(this.tbContactPersonDataSurname_Enter);
            // 
            // ultraLabel9
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.ForeColor = System.Drawing.Color.Red;
            appearance17.TextHAlignAsString = "Left";
            this.ultraLabel9.Appearance = appearance17;
            this.ultraLabel9.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel9.Location = new System.Drawing.Point(578, 76);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel9.TabIndex = 36;
            this.ultraLabel9.Text = "*";
            // 
            // ultraLabel11
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.ForeColor = System.Drawing.Color.Red;
            appearance18.TextHAlignAsString = "Left";
            this.ultraLabel11.Appearance = appearance18;
            this.ultraLabel11.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel11.Location = new System.Drawing.Point(269, 107);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel11.TabIndex = 35;
            this.ultraLabel11.Text = "*";
            // 
            // ultraLabel10
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.ForeColor = System.Drawing.Color.Red;
            appearance19.TextHAlignAsString = "Left";
            this.ultraLabel10.Appearance = appearance19;
            this.ultraLabel10.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel10.Location = new System.Drawing.Point(579, 45);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel10.TabIndex = 34;
            this.ultraLabel10.Text = "*";
            // 
            // tbContactPersonPhone
            // 
            this.tbContactPersonPhone.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonPhone.ContentColor = System.Drawing.Color.White;
            this.tbContactPersonPhone.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonPhone.HorizontalMultilineLayout = true;
            this.tbContactPersonPhone.IsRequired = false;
            this.tbContactPersonPhone.Label = "Teléfono";
            this.tbContactPersonPhone.LabelWidth = 81;
            this.tbContactPersonPhone.Location = new System.Drawing.Point(16, 107);
            this.tbContactPersonPhone.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonPhone.MaxLength = 25;
            this.tbContactPersonPhone.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbContactPersonPhone.Multiline = false;
            this.tbContactPersonPhone.Name = "tbContactPersonPhone";
            this.tbContactPersonPhone.PasswordBox = false;
            this.tbContactPersonPhone.ReadOnly = false;
            this.tbContactPersonPhone.Size = new System.Drawing.Size(253, 23);
            this.tbContactPersonPhone.TabIndex = 20;
            this.tbContactPersonPhone.Entered += new System.EventHandler(this.tbContactPersonPhone_Entered);
            // 
            // tbContactPersonJob
            // 
            this.tbContactPersonJob.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonJob.ContentColor = System.Drawing.Color.White;
            this.tbContactPersonJob.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonJob.HorizontalMultilineLayout = true;
            this.tbContactPersonJob.IsRequired = false;
            this.tbContactPersonJob.Label = "Cargo";
            this.tbContactPersonJob.LabelWidth = 81;
            this.tbContactPersonJob.Location = new System.Drawing.Point(16, 77);
            this.tbContactPersonJob.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonJob.MaxLength = 100;
            this.tbContactPersonJob.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbContactPersonJob.Multiline = false;
            this.tbContactPersonJob.Name = "tbContactPersonJob";
            this.tbContactPersonJob.PasswordBox = false;
            this.tbContactPersonJob.ReadOnly = false;
            this.tbContactPersonJob.Size = new System.Drawing.Size(562, 23);
            this.tbContactPersonJob.TabIndex = 18;
            this.tbContactPersonJob.Entered += new System.EventHandler(this.tbContactPersonJob_Entered);
            // 
            // tbContactPersonDataName
            // 
            this.tbContactPersonDataName.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonDataName.ContentColor = System.Drawing.Color.White;
            this.tbContactPersonDataName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonDataName.HorizontalMultilineLayout = true;
            this.tbContactPersonDataName.IsRequired = false;
            this.tbContactPersonDataName.Label = "Nombre";
            this.tbContactPersonDataName.LabelWidth = 81;
            this.tbContactPersonDataName.Location = new System.Drawing.Point(16, 46);
            this.tbContactPersonDataName.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonDataName.MaxLength = 25;
            this.tbContactPersonDataName.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbContactPersonDataName.Multiline = false;
            this.tbContactPersonDataName.Name = "tbContactPersonDataName";
            this.tbContactPersonDataName.PasswordBox = false;
            this.tbContactPersonDataName.ReadOnly = false;
            this.tbContactPersonDataName.Size = new System.Drawing.Size(253, 23);
            this.tbContactPersonDataName.TabIndex = 16;
            this.tbContactPersonDataName.Entered += new System.EventHandler(this.tbContactPersonData_Entered);
            // 
            // ultraToolTipManager1
            // 
            appearance20.BackColor = System.Drawing.Color.White;
            appearance20.BackColor2 = System.Drawing.Color.LightBlue;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolTipManager1.Appearance = appearance20;
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // panelSavingData
            // 
            this.panelSavingData.BackColor = System.Drawing.Color.AliceBlue;
            this.panelSavingData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSavingData.Controls.Add(this.pictureBox1);
            this.panelSavingData.Controls.Add(this.label2);
            this.panelSavingData.Location = new System.Drawing.Point(483, 445);
            this.panelSavingData.Name = "panelSavingData";
            this.panelSavingData.Size = new System.Drawing.Size(135, 32);
            this.panelSavingData.TabIndex = 38;
            this.panelSavingData.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.loading_blue;
            this.pictureBox1.Location = new System.Drawing.Point(3, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 20);
            this.pictureBox1.TabIndex = 40;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 41;
            this.label2.Text = "Guardando datos...";
            // 
            // DalbetroConnectionFormShort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(641, 483);
            this.Controls.Add(this.ultraGroupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DalbetroConnectionFormShort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DalbetroConnectionForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DalbetroConnectionForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCredentials)).EndInit();
            this.ultraGroupBoxCredentials.ResumeLayout(false);
            this.ultraGroupBoxCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAdministrative)).EndInit();
            this.ultraGroupBoxAdministrative.ResumeLayout(false);
            this.ultraGroupBoxAdministrative.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonContact)).EndInit();
            this.ultraGroupBoxPersonContact.ResumeLayout(false);
            this.ultraGroupBoxPersonContact.PerformLayout();
            this.panelSavingData.ResumeLayout(false);
            this.panelSavingData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Validates the form, checks the account against the remote platform, registers or updates
        /// it through insertUserEmpresa, then writes the results to the system options and the
        /// local user table. Every failed check shows a message and returns with the form still
        /// open. Only statuses 1 and 2 save and close; any other non-negative status leaves the
        /// form open without a message.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {

            Log.Write("DalbetroConnectionForm.btnAccept_Click", Log.DEBUG);

            // Login, company, password, contact name, surname, job, phone, country and province
            // are all required; a blank combobox entry counts as empty.
            if (string.IsNullOrEmpty(tbLogin.Text.Trim())
                || string.IsNullOrEmpty(tbCompany.Text.Trim())
                || cmbCountry.SelectedItemTag == ""
                || string.IsNullOrEmpty(tbPasswd.Text.Trim())
                || string.IsNullOrEmpty(tbContactPersonDataName.Text.Trim())
                || string.IsNullOrEmpty(tbContactPersonDataSurname.Text.Trim())
                || string.IsNullOrEmpty(tbContactPersonJob.Text.Trim())
                || string.IsNullOrEmpty(tbContactPersonPhone.Text.Trim())
                || cmbProvince.SelectedItemTag == ""
               
               )
            // alguno vacío -> fuera
            {
                NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strFillCompulsoryFields);
                return;
            }

            #region comas
            // Name and surname are stored joined by a comma and split again at the comma on load,
            // so a comma inside either field would move text between them.
            if (tbContactPersonDataName.Text.Trim().Contains(",")
               || tbContactPersonDataSurname.Text.Trim().Contains(",")
               )
            {
                NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strCommaCharacterNotAllowed);
                return;
            }
            #endregion


            #region check email
            string strRegexMail = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
            Regex reMail = new Regex(strRegexMail);
            // The trimmed login must match the email pattern; the same trimmed value is used for
            // every remote call and stored option below.
            if (!reMail.IsMatch(tbLogin.Text.Trim()))
            {
                NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strEmailNotValid);
                return;
            }
            #endregion

            #region check country's phones
            // An optional plus sign followed by one or more digits.
            string strRegexPhone = @"[+]{0,1}\d+";


            // Hyphens, spaces and parentheses are stripped before checking. The cleaned value op
            // is the one sent and stored, e.g. "(91) 234-56-78" becomes "912345678".
            string op = tbContactPersonPhone.Text.Trim().Replace("-", "");
            op = op.Replace(" ", "");
            op = op.Replace("(", "");
            op = op.Trim().Replace(")", "");
            
            Regex rePhone = new Regex(strRegexPhone);
            if (!rePhone.IsMatch(op))
            {
                NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPhoneNotValid);
                return;
            }

            //comprobaciones por país
            if (cmbCountry.SelectedItemText == "España")
            {
                
                // For the country item shown as España the cleaned number must have exactly 9
                // characters and start with 9, 6 or 8. "912345678" passes; "+34912345678" fails on
                // length.
                if ((op.Length != 9)
                    || (!op.StartsWith("9") && !op.StartsWith("6") && !op.StartsWith("8"))
                    )
                {
                    NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPhoneNotValid);
                    return;
                }
            }
            #endregion


            // Passed and stored as the CIF value; no field on this form fills it, so it is always
            // empty.
            string ncomercial = "";

            #region check same pass
            // Compared after trimming, so a difference only in leading or trailing spaces is
            // accepted.
            if (tbPasswd.Text.Trim() != tbPasswdConfirm.Text.Trim())
            {
                NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPassAndConfirmDontMatch);
                return;
            }
            #endregion


            // One integration object serves the existence check, the password checks and the final
            // insert.
            DalbetroIntegration EI = new DalbetroIntegration();
            
            #region hide already registered users

            //Si es el primer registro:
            if (_isFirstRegistry)
            {
                // Refresh paints the panel right away, because the remote calls below block the UI
                // thread and no repaint would otherwise happen.
                panelSavingData.Visible = true;
                panelSavingData.Refresh();

                // From the branches below: -1 means the check could not be completed, 1 means the
                // email is already registered; any other value continues to the save.
                int userExist = EI.userMailExists(tbLogin.Text.Trim());


                // When the remote check fails, a request to a public website tells the two
                // messages apart: if that request also fails the internet is reported as
                // unavailable, otherwise the platform itself is reported as unreachable. Both
                // paths return without saving.
                if (userExist == -1)
                {
                    #region se comprueba si hay internet

                    HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create("http://www.google.es");
                    try
                    {
                        HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                    }
                    catch
                    {
                        //Si no hay internet...
                        panelSavingData.Visible = false;
                        NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strInternetNotAvailable);
                        return;

                    }

                    // Si hay internet es que dalbetro no está accesible
                    panelSavingData.Visible = false;
                    NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strDalbetroNotAvailable);

                    #endregion


                    return;
                }
                else if ((userExist == 1) && !EI.checkUserPasswordByMail(tbLogin.Text.Trim(), tbPasswd.Text.Trim()))
                {
                    panelSavingData.Visible = false;NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strMailAlreadyExists);
                    return;
                }
            }
            #endregion


            // All option reads, option updates and the local user write happen in this one
            // session.
            using (new NHSession())
            {
                Gen_SystemOptionDao sysDao = new Gen_SystemOptionDao();

                Gen_SystemOption soID = sysDao.Load("CALNEREN_DALBETROUSER_ID");
                Gen_SystemOption soLogin = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_LOGIN");
                Gen_SystemOption soPasswd = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_PASSWD");
                Gen_SystemOption soRecieveBonusInfo = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_RECIEVETRAININGBONUSINFO");
                Gen_SystemOption soCompany = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_COMPANY");
                Gen_SystemOption soNumEmployees = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_NUMEMPLOYEES");
                Gen_SystemOption soSectorID = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_SECTORID");
                Gen_SystemOption soNumWorkCenters = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_NUMWORKCENTERS");
                Gen_SystemOption soCIF = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CIF");
                Gen_SystemOption soAddress = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_ADDRESS");
                Gen_SystemOption soCity = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CITY");
                Gen_SystemOption soPostalCode = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_POSTALCODE");
                Gen_SystemOption soCountry = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_COUNTRY");
                Gen_SystemOption soWebPage = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_WEBPAGE");
                Gen_SystemOption soContactPersonData = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONDATA");
                Gen_SystemOption soContactPersonJob = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONJOB");
                Gen_SystemOption soContactPersonPhone = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONPHONE");
                Gen_SystemOption soContactPersonEmail = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_CONTACTPERSONEMAIL");
                Gen_SystemOption soProvince = (new Gen_SystemOptionDao()).Load("CALNEREN_DALBETROUSER_PROVINCE");

                // Read only to build the installation code sent with the registration.
                Gen_SystemOption soInstallationCode = (new Gen_SystemOptionDao()).Load("CALNEREN_INSTALLATIONCODE");


                // Outside a first registration the stored ID and stored password must still be
                // valid remotely: -1 means the check could not be completed and 0 means wrong
                // credentials; both stop the save.
                int userWrongInfo = 0;
                if (!_isFirstRegistry)
                {
                    userWrongInfo = EI.checkUserPasswordByIdUser(soID.Value, RijndaelMethod.Decrypt(soPasswd.Value, _passwdKey));
                    
                    if (userWrongInfo == -1)
                    {
                        NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strCantCompleteOperation);
                        return;
                    }
                    if (userWrongInfo == 0)
                    {
                        NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strWrongUserOrPass);
                        return;
                    }
                }

                DalbetroIntegration.DalbetroUser dalbetroUserData = new DalbetroIntegration.DalbetroUser();
                
                // Used when no installation code is stored or the stored value is empty; a stored
                // value is decrypted with a key written in the code, not with the appSetting key
                // used for the password.
                string sInstallationCode = "001";
                if (soInstallationCode != null && !string.IsNullOrEmpty(soInstallationCode.Value))
                {
                    sInstallationCode = RijndaelMethod.Decrypt(soInstallationCode.Value, "CHANGE_ME_ENCRYPTION_KEY");
                }

                if (_isFirstRegistry)
                {
                    // First registration: sends the typed password; the name is sent joined with a
                    // space, while the stored value below joins it with a comma.
                    dalbetroUserData = EI.insertUserEmpresa(tbLogin.Text.Trim(),
                                    tbPasswd.Text.Trim(),
                                    cbRecieveBonusInfo.Checked ? "1" : "0",
                                    tbCompany.Text.Trim(),
                                    "",
                                    "",
                                    "",
                                    ncomercial,
                                    "",
                                    "",
                                    "",
                                    cmbCountry.SelectedItemTag,
                                    tbWebPage.Text.Trim(),
                                    tbContactPersonDataName.Text.Trim() + " " + tbContactPersonDataSurname.Text.Trim(),
                                    tbContactPersonJob.Text.Trim(),
                                    op,
									"",
                                    cmbProvince.SelectedItemTag,
                                    sInstallationCode);
                }
                else //Si no es de registro inicial, se usa la contraseña guardada.
                {
                    // Outside a first registration the stored decrypted password is sent and the
                    // typed one is ignored, so changing the password boxes here does not change
                    // the remote password.
                    dalbetroUserData = EI.insertUserEmpresa(tbLogin.Text.Trim(),
                                    RijndaelMethod.Decrypt(soPasswd.Value, _passwdKey).Trim(),
                                    cbRecieveBonusInfo.Checked ? "1" : "0",
                                    tbCompany.Text.Trim(),
                                    "",
                                    "",
                                    "",
                                    ncomercial,
                                    "",
                                    "",
                                    "",
                                    cmbCountry.SelectedItemTag,
                                    tbWebPage.Text.Trim(),
                                    tbContactPersonDataName.Text.Trim() + " " + tbContactPersonDataSurname.Text.Trim(),
                                    tbContactPersonJob.Text.Trim(),
                                    op,
									"",
                                    cmbProvince.SelectedItemTag,
                                    sInstallationCode);
                }

                // Known negative statuses get their own message; -99 shows the message returned by
                // the service, and any other negative status gets the generic failure text.
                if (dalbetroUserData.Status == -1)
                {
                    panelSavingData.Visible = false;
                    NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPassDontMachUser);
                    return;
                }
                if (dalbetroUserData.Status == -2)
                {
                    panelSavingData.Visible = false;
                    NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strEmailNotValid);
                    return;
                }
                if (dalbetroUserData.Status == -99)
                {
                    panelSavingData.Visible = false;
                    NeoMessage.ShowInfo(Program.AppName, dalbetroUserData.Message);
                    return;
                }
				if (dalbetroUserData.Status < 0)
                {
                    panelSavingData.Visible = false;
                    NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strCantCompleteOperation);
                    return;
                }
                // Only statuses 1 and 2 count as success.
                if ((dalbetroUserData.Status == 1) || (dalbetroUserData.Status == 2))
                {
                    soID.Value = dalbetroUserData.UserID;
                    soLogin.Value = tbLogin.Text.Trim();
                    // The password option is written only on a first registration, matching the
                    // rule that later saves reuse the stored password.
                    if (_isFirstRegistry)
                        soPasswd.Value = RijndaelMethod.Encrypt(tbPasswd.Text.Trim(), _passwdKey);
                    soRecieveBonusInfo.Value = cbRecieveBonusInfo.Checked ? "1" : "0";
                    soCompany.Value = tbCompany.Text.Trim();
                    soCIF.Value = ncomercial;
                    soCountry.Value = cmbCountry.SelectedItemTag;
                    soWebPage.Value = tbWebPage.Text.Trim();
                    // Joined with a comma so the constructor can split it back into name and
                    // surname.
                    soContactPersonData.Value = tbContactPersonDataName.Text.Trim() + "," + tbContactPersonDataSurname.Text.Trim();
                    soContactPersonJob.Value = tbContactPersonJob.Text.Trim();
                    soContactPersonPhone.Value = op;
                    soProvince.Value = cmbProvince.SelectedItemTag;

                    sysDao.Update(soID);
                    sysDao.Update(soLogin);
                    if (_isFirstRegistry)
                    {
                        sysDao.Update(soPasswd);
                    }
                    sysDao.Update(soRecieveBonusInfo);
                    sysDao.Update(soCompany);
                    // These options are saved with the values just loaded; nothing on this form
                    // changes them.
                    sysDao.Update(soNumEmployees);
                    sysDao.Update(soSectorID);
                    sysDao.Update(soNumWorkCenters);
                    sysDao.Update(soCIF);
                    sysDao.Update(soAddress);
                    sysDao.Update(soCity);
                    sysDao.Update(soPostalCode);
                    sysDao.Update(soCountry);
                    sysDao.Update(soWebPage);
                    sysDao.Update(soContactPersonData);
                    sysDao.Update(soContactPersonJob);
                    sysDao.Update(soContactPersonPhone);
                    sysDao.Update(soContactPersonEmail);
                    sysDao.Update(soProvince);

                    #region login, password

                    // Keeps a local user with the same login, creating it when missing; in both
                    // cases its password is then set to the typed password through UpdatePassword.
                    Gen_User user = new Gen_UserDao().LoadByLogin(tbLogin.Text.Trim());
                
                    if (user == null)
                    {
                        user = new Gen_User();
                        user.Login = tbLogin.Text.Trim();
                        user.Password = tbPasswd.Text.Trim();

                        user = new Gen_UserDao().Insert(user);

                        new Gen_UserDao().UpdatePassword(user.ID, tbPasswd.Text.Trim());
                    }
                    else
                    {
                        new Gen_UserDao().UpdatePassword(user.ID, tbPasswd.Text.Trim());
                    }
                    #endregion

                    DialogResult = DialogResult.Yes;
                    // Must be set before Close, or the closing handler would ask to confirm on a
                    // first registration.
                    _closeWithoutAsk = true;
                    Close();
                }
            }
			
        }

        #endregion


        #region btnCancel_Click

        /// <summary>
        /// Logs the action and closes the form; on a first registration the closing handler then
        /// asks for confirmation.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("DalbetroConnectionForm.btnCancel_Click", Log.DEBUG);
            Close();
        }
        #endregion




        #region Enter_Textboxes

        /// <summary>
        /// Each tooltip handler shows the field's tip at the bottom-right corner of the field.
        /// Bounds are relative to the field's group box while RectangleToScreen reads them as form
        /// coordinates, which the later handlers offset by hand.
        /// </summary>
        private void tbLogin_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbLogin.Bounds);
            Point p = new Point(rect.Right, rect.Bottom);

            ultraToolTipManager1.ShowToolTip(this.tbLogin, true, p);
            return;
        }
        private void tbPasswd_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbPasswd.Bounds);
            Point p = new Point(rect.Right, rect.Bottom);

            ultraToolTipManager1.ShowToolTip(this.tbPasswd, true, p);
            return;
        }

        private void tbPasswdConfirm_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbPasswdConfirm.Bounds);
            Point p = new Point(rect.Right, rect.Bottom);

            ultraToolTipManager1.ShowToolTip(this.tbPasswdConfirm, true, p);
            return;
        }

        private void tbCompany_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbCompany.Bounds);
            // The extra 100 pixels roughly match the company group box's top at 133 inside the
            // form, moving the point down to the field.
            Point p = new Point(rect.Right,rect.Bottom+100);

            ultraToolTipManager1.ShowToolTip(this.tbCompany, true, p);
            return;
        }

        private void tbNumEmployees_Entered(object sender, EventArgs e)
        {
			
        }

        private void cmbSector_Enter(object sender, EventArgs e)
        {
			
        }
        private void tbNumWorkCenters_Entered(object sender, EventArgs e)
        {
			
        }

        private void tbCIF_Entered(object sender, EventArgs e)
        {
			
        }
        private void tbAddress_Entered(object sender, EventArgs e)
        {
			
        }

        private void tbCity_Entered(object sender, EventArgs e)
        {
			
        }

        private void tbPostalCode_Entered(object sender, EventArgs e)
        {
		
        }

        private void tbWebPage_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbWebPage.Bounds);
            Point p = new Point(rect.Right, rect.Bottom + 100);

            ultraToolTipManager1.ShowToolTip(this.tbWebPage, true, p);
            return;
        }

        private void cmbCountry_Enter(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.cmbCountry.Bounds);
            Point p = new Point(rect.Right, rect.Bottom + 100);

            ultraToolTipManager1.ShowToolTip(this.cmbCountry, true, p);
            return;
        }
        private void cmbProvince_Enter(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.cmbProvince.Bounds);
            Point p = new Point(rect.Right, rect.Bottom + 100);

            ultraToolTipManager1.ShowToolTip(this.cmbProvince, true, p);
            return;
        }

        private void tbContactPersonData_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbContactPersonDataName.Bounds);
            // Here the offset is 270, close to the contact group box's top at 298.
            Point p = new Point(rect.Right, rect.Bottom + 270);

            ultraToolTipManager1.ShowToolTip(this.tbContactPersonDataName, true, p);
            return;
        }

        private void tbContactPersonDataSurname_Enter(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbContactPersonDataSurname.Bounds);
            Point p = new Point(rect.Right, rect.Bottom + 270);

            ultraToolTipManager1.ShowToolTip(this.tbContactPersonDataSurname, true, p);
            return;
        }

        private void tbContactPersonJob_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbContactPersonJob.Bounds);
            // Measured from the field's top plus 290, not its bottom, which gives about the same
            // point as the handlers above.
            Point p = new Point(rect.Right, rect.Top + 290);

            ultraToolTipManager1.ShowToolTip(this.tbContactPersonJob, true, p);
            return;
        }

        private void tbContactPersonPhone_Entered(object sender, EventArgs e)
        {
            Rectangle rect = RectangleToScreen(this.tbContactPersonPhone.Bounds);
            Point p = new Point(rect.Right, rect.Top + 310);

            ultraToolTipManager1.ShowToolTip(this.tbContactPersonPhone, true, p);
            return;
        }


        private void tbContactPersonEmail_Entered(object sender, EventArgs e)
        {
	
        }

        #endregion


        #region Close_Window
        /// <summary>
        /// Applies only to a first registration and only to a close started by the user. Unless the
        /// user answers Yes, the close is cancelled. After a successful save _closeWithoutAsk skips
        /// the question.
        /// </summary>
        private void DalbetroConnectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isFirstRegistry) //Primera vez que se ejecuta la aplicación y no he preguntado ya 
            {
                if (!_closeWithoutAsk
                    &&
                    e.CloseReason == CloseReason.UserClosing)
                {
                    if (NeoMessage.ShowQuestion(Program.AppName, DalbetroConnectionForm_str_strClose) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        #endregion


        #region validate CIF NIF y teléfono
        /// <summary>
        /// Validates a 9-character code of a first letter, seven digits and a control character.
        /// Digits at the second, fourth and sixth places are summed as they are; digits at the
        /// first, third, fifth and seventh places are doubled and their digits summed; the control
        /// value is 10 minus the last digit of the total, with 10 mapped to 0. For 1234567:
        /// 2+4+6=12 and 2+6+1+5=14, total 26, control 4.
        /// </summary>
        private bool ValidateCIF(string CIF)
        {
            string secuenciaControlCIF = "JABCDEFGHI";

            // Any other length fails before any substring is taken.
            if (CIF.Length != 9)
                return false;

            ///COMPROBAMOS LA PRIMERA LETRA
            string letraCIF = CIF.Substring(0, 1);
            string numerosCIF = CIF.Substring(1, 7);
            string digitoControl = CIF.Substring(CIF.Length - 1, 1).ToUpper();

            int numParesTotal;
            int numImparesTotal;

            //Calculamos la suma de los numeros en posiciones pares
            try
            {

                numParesTotal = int.Parse(numerosCIF.Substring(1, 1)) + int.Parse(numerosCIF.Substring(3, 1)) + int.Parse(numerosCIF.Substring(5, 1));

                //Calculamos la suma de los numeros en posiciones impares
                numImparesTotal = SumaDigitos(int.Parse(numerosCIF.Substring(0, 1)) * 2) +
                                  SumaDigitos(int.Parse(numerosCIF.Substring(2, 1)) * 2) +
                                  SumaDigitos(int.Parse(numerosCIF.Substring(4, 1)) * 2) +
                                  SumaDigitos(int.Parse(numerosCIF.Substring(6, 1)) * 2);
            }
            catch
            {
                // Any non-digit among the seven middle characters makes int.Parse throw and gives
                // false.
                return false;
            }

            //Sumamos el total
            int sumaTotal = numParesTotal + numImparesTotal;
            ///Y comprobamos que terminado en 0
            //Si terminamos en 0 la cifra de control es 0
            int digitoCalculado = 10 - (sumaTotal % 10);

            if (digitoCalculado == 10)
                digitoCalculado = 0;

            //Y tenemos el digito que debiera ser.
            string digitoEsperado = digitoCalculado.ToString();
            // The control value also picks a letter from the sequence, e.g. 4 picks its fifth
            // letter, for codes whose control is a letter.
            string letraEsperada = secuenciaControlCIF[digitoCalculado].ToString();

            //El digito de control puede ser numerico o bien una letra

            if ("K".CompareTo(letraCIF) == 0 || "P".CompareTo(letraCIF) == 0 || "Q".CompareTo(letraCIF) == 0 || "S".CompareTo(letraCIF) == 0)
            {
                //El digito debe ser la letra, no numero.
                return (digitoControl.CompareTo(letraEsperada) == 0);
            }
            else if ("A".CompareTo(letraCIF) == 0 || "B".CompareTo(letraCIF) == 0 || "E".CompareTo(letraCIF) == 0 || "H".CompareTo(letraCIF) == 0)
            {
                //El digito debe ser numerico.
                return (digitoControl.CompareTo(digitoEsperado) == 0);
            }
            else
            {
                // Any other first letter accepts either the digit or the letter form of the
                // control.
                if (digitoControl.CompareTo(digitoEsperado) != 0)
                {
                    return (digitoControl.CompareTo(letraEsperada) == 0);
                }
                else
                {
                    return true;
                }
            }



        }

        /// <summary>
        /// Sums the decimal digits of n recursively, e.g. 14 gives 1+4=5. Values below 10,
        /// including negatives, are returned as they are.
        /// </summary>
        private int SumaDigitos(int n)
        {

            if (n < 10)
                return n;
            else
                return SumaDigitos(n / 10) + (n % 10);
        }

        /// <summary>
        /// Checks that the text matches an optional leading letter, digits and a final letter, then
        /// takes the eight characters after the optional letter as a number and compares the final
        /// letter with the table entry at number mod 23. For 12345678 the remainder is 14, so the
        /// fifteenth letter of the table is expected.
        /// </summary>
        private bool ValidateNIF(string nif)
        {
            nif = nif.Trim().ToUpper();

            string strRegex = "[A-Z]?\\d{1,8}[A-Z]";
            string tableNums = "TRWAGMYFPDXBNJZSQVHLCKE";

            Regex re = new Regex(strRegex);
            if (!re.IsMatch(nif))
                return false;

            int num;

            Regex alpha = new Regex("[A-Z]");
            if (alpha.IsMatch(nif[0].ToString()))
                num = Convert.ToInt32(nif.Substring(1, 8));
            else
                num = Convert.ToInt32(nif.Substring(0, 8));

            char letter = tableNums[num % 23];

            return (letter == nif[nif.Length - 1]);


        }

        /// <summary>
        /// Returns true when the trimmed text contains at least one run of digits, parentheses,
        /// hyphens, spaces or plus signs; the pattern has no anchors.
        /// </summary>
        private bool ValidatePhone(string phone)
        {
            string strRegex = "([0-9]|[(]|[)]|[-]|[ ]|[+])+";
            Regex re = new Regex(strRegex);
            if (!re.IsMatch(phone.Trim())) 
                return false;
            return true;
        }

        #endregion

        /// <summary>
        /// Rebuilds the province list for the chosen country: finds the item ID whose code equals
        /// the selected tag, then adds the provinces whose parent has that ID after a blank entry.
        /// With the blank country selected no code matches, pId stays 0, and only provinces whose
        /// parent ID is 0 are listed. Any previous province choice is lost.
        /// </summary>
        private void cmbCountry_SelectionChanged(object sender, EventArgs e)
        {
            int pId = 0;

            foreach (Gen_AdministrationItem item in _countryList)
            {
                if (cmbCountry.SelectedItemTag == item.ItemCode)
                {
                    pId = item.ID;
                }
            }

            cmbProvince.ClearItems();
            cmbProvince.AddItem("", "");

            foreach (Gen_AdministrationItem item in _provinceList)
            {
                if (item.Parent != null && item.Parent.ID == pId)
                {
                    cmbProvince.AddItem(item.Name, item.ItemCode.ToString());
                }
            
            }

        }

        /// <summary>
        /// Focus reaching the accept button hides any field tooltip still on screen.
        /// </summary>
        private void btnAccept_Enter(object sender, EventArgs e)
        {
           
            ultraToolTipManager1.HideToolTip();
        }

    }
}
