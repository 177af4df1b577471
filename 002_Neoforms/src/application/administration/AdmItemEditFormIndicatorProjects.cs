/*
 * Adds or edits one administration item of a given parameter type, holding a name and remarks. The
 * add constructor stores an optional parent ID and the type, while the edit constructor loads the
 * existing item, fills the text boxes and takes the type from that item. Both constructors first
 * build the controls, then read localized strings from the "labels" resources and apply them. On
 * accept, the name must be non-empty and must not clash with another item of the same type; then
 * either a new item is inserted or, after confirmation, the loaded item is updated, each database
 * call inside its own NHSession. Whether _admItemID is still 0 decides between the add path and
 * the edit path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using NeoUtils;

namespace Neo.forms.application.administration
{
    /// <summary>
    /// Summary description for AdmItemEditFormIndicatorProjects.
    /// </summary>
    public partial class AdmItemEditFormIndicatorProjects : System.Windows.Forms.Form
    {
        #region Variables
        /// <summary>
        /// Lista de mensajes de seguimiento i18n
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Asocia los literales i18n a una variable
        /// </summary>
        private string AdmItemEditFormIndicatorProjects_btn_btnAccept;
        /// <summary>
        /// Each of these fields is filled by InitializeLabels from the resource key of the same
        /// name; those in use are read by LoadI18N for control texts or by btnAccept_Click for
        /// message boxes and titles.
        /// </summary>
        private string AdmItemEditFormIndicatorProjects_btn_btnAccept_Tooltip;
        private string AdmItemEditFormIndicatorProjects_btn_btnCancel;
        private string AdmItemEditFormIndicatorProjects_btn_btnCancel_Tooltip;
        private string AdmItemEditFormIndicatorProjects_lbl_lblCode;
        private string AdmItemEditFormIndicatorProjects_lbl_lblName;
        private string AdmItemEditFormIndicatorProjects_str_ItemCodeAlreadyUsed;
        private string AdmItemEditFormIndicatorProjects_str_NameAlreadyUsed;
        private string AdmItemEditFormIndicatorProjects_str_strChanged;
        private string AdmItemEditFormIndicatorProjects_str_strCodeCompulsory;
        private string AdmItemEditFormIndicatorProjects_str_strError;
        private string AdmItemEditFormIndicatorProjects_str_strNameCompulsory;
        private string AdmItemEditFormIndicatorProjects_str_strQuestionSave;
        private string AdmItemEditFormIndicatorProjects_titleAdd;
        private string AdmItemEditFormIndicatorProjects_titleUpdate;
        private string AdmItemEditFormIndicatorProjects_lbl_lblRemarks;
        private string AdmItemEditFormIndicatorProjects_str_strConfirmSave;
        private string AdmItemEditFormIndicatorProjects_str_strSuccesfulChange;

        /// <summary>
        /// Identificador del padre en la operativa de alta
        /// </summary>
        private int? _parentID  = null;

        /// <summary>
        /// Tipo del parametro
        /// </summary>
        private string _parameterTYPE;

        /// <summary>
        /// Identificador del item administrativo
        /// </summary>
        private int _admItemID;

        #endregion

        #region InitializeLabels
        /// <summary>
        /// Inicializa el idioma del formulario
        /// </summary>
        private void InitializeLabels()
        {
            // Loads the assembly named labels by its display name and reads strings from its
            // resource set with base name labels; GetString looks each key up for the current UI
            // culture.
            Assembly myAssembly = Assembly.Load("labels");
            rm = new ResourceManager("labels", myAssembly);

            if (rm != null)
            {
                // GetString returns null for a key absent from the resources, so a missing entry
                // leaves its field null instead of failing here.
                AdmItemEditFormIndicatorProjects_btn_btnAccept = rm.GetString("AdmItemEditFormIndicatorProjects_btn_btnAccept");
                AdmItemEditFormIndicatorProjects_btn_btnAccept_Tooltip = rm.GetString("AdmItemEditFormIndicatorProjects_btn_btnAccept_Tooltip");
                AdmItemEditFormIndicatorProjects_btn_btnCancel = rm.GetString("AdmItemEditFormIndicatorProjects_btn_btnCancel");
                AdmItemEditFormIndicatorProjects_btn_btnCancel_Tooltip = rm.GetString("AdmItemEditFormIndicatorProjects_btn_btnCancel_Tooltip");
                AdmItemEditFormIndicatorProjects_lbl_lblCode = rm.GetString("AdmItemEditFormIndicatorProjects_lbl_lblCode");
                AdmItemEditFormIndicatorProjects_lbl_lblName = rm.GetString("AdmItemEditFormIndicatorProjects_lbl_lblName");
                AdmItemEditFormIndicatorProjects_str_ItemCodeAlreadyUsed = rm.GetString("AdmItemEditFormIndicatorProjects_str_ItemCodeAlreadyUsed");
                AdmItemEditFormIndicatorProjects_str_NameAlreadyUsed = rm.GetString("AdmItemEditFormIndicatorProjects_str_NameAlreadyUsed");
                AdmItemEditFormIndicatorProjects_str_strChanged = rm.GetString("AdmItemEditFormIndicatorProjects_str_strChanged");
                AdmItemEditFormIndicatorProjects_str_strCodeCompulsory = rm.GetString("AdmItemEditFormIndicatorProjects_str_strCodeCompulsory");
                AdmItemEditFormIndicatorProjects_str_strError = rm.GetString("AdmItemEditFormIndicatorProjects_str_strError");
                AdmItemEditFormIndicatorProjects_str_strNameCompulsory = rm.GetString("AdmItemEditFormIndicatorProjects_str_strNameCompulsory");
                AdmItemEditFormIndicatorProjects_str_strQuestionSave = rm.GetString("AdmItemEditFormIndicatorProjects_str_strQuestionSave");
                AdmItemEditFormIndicatorProjects_titleAdd = rm.GetString("AdmItemEditFormIndicatorProjects_titleAdd");
                AdmItemEditFormIndicatorProjects_titleUpdate = rm.GetString("AdmItemEditFormIndicatorProjects_titleUpdate");
                AdmItemEditFormIndicatorProjects_lbl_lblRemarks = rm.GetString("AdmItemEditFormIndicatorProjects_lbl_lblRemarks");
                AdmItemEditFormIndicatorProjects_str_strConfirmSave = rm.GetString("AdmItemEditFormIndicatorProjects_str_strConfirmSave");
                AdmItemEditFormIndicatorProjects_str_strSuccesfulChange = rm.GetString("AdmItemEditFormIndicatorProjects_str_strSuccesfulChange");
            }
        }
        #endregion

        #region LoadI18N
        /// <summary>
        /// Carga de los literales i18n en los componentes
        /// </summary>
        private void LoadI18N()
        {
            // Runs after InitializeLabels, so the fields already hold the localized texts that
            // replace the placeholder texts the designer set, such as btnAccept and lblName.
            this.btnAccept.Text = AdmItemEditFormIndicatorProjects_btn_btnAccept;
            this.btnCancel.Text = AdmItemEditFormIndicatorProjects_btn_btnCancel;

            this.toolTip1.SetToolTip(btnAccept, AdmItemEditFormIndicatorProjects_btn_btnAccept_Tooltip);
            this.toolTip1.SetToolTip(btnCancel, AdmItemEditFormIndicatorProjects_btn_btnCancel_Tooltip);

            this.tbName.Label = AdmItemEditFormIndicatorProjects_lbl_lblName;
            this.tbRemarks.Label = AdmItemEditFormIndicatorProjects_lbl_lblRemarks;
        }
        #endregion
        #region Constructors

        /**
         * Constructor en modo de adición
         */
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="parentID">Identificador del padre</param>
        /// <param name="parameterTYPE">Tipo</param>
        public AdmItemEditFormIndicatorProjects(int? parentID, string parameterTYPE)
        {
            // The call order matters: InitializeComponent creates the controls that LoadI18N
            // writes to, and InitializeLabels fills the fields that LoadI18N reads.
            Log.Write("AdmItemEditFormIndicatorProjects", Log.DEBUG);

            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            // _admItemID is left at its default of 0, which btnAccept_Click takes as the add path.
            _parentID = parentID;
            _parameterTYPE = parameterTYPE;

            // Narrows the designer's limit of 32767 characters to 255 for the name and 3000 for
            // the remarks.
            tbName.MaxLength = 255;
            tbRemarks.MaxLength = 3000;

            this.Text = AdmItemEditFormIndicatorProjects_titleAdd;
            this.Icon = Properties.Resources._16_TOOLS_ICO;
            this.tbName.TabIndex = 0;
            this.Focus();
            // Pressing Enter clicks btnAccept and so runs btnAccept_Click.
            this.AcceptButton = btnAccept;
            this.tbName.Focus();

        }
       
        /**
         * Constructor en modo de edición
         */
        /// <summary>
        /// Constructor en modo de edición
        /// </summary>
        /// <param name="admItemID">Identificador del item administrativo</param>
        public AdmItemEditFormIndicatorProjects(int admItemID)
        {
            Log.Write("AdmItemEditFormIndicatorProjects; admItemID:" + admItemID, Log.DEBUG);

            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            // A nonzero ID selects the edit path in btnAccept_Click; an ID of 0 passed here would
            // be handled as an add.
            _admItemID = admItemID;

            // Same length limits as in the add constructor.
            tbName.MaxLength = 255;
            tbRemarks.MaxLength = 3000;

            this.Text = AdmItemEditFormIndicatorProjects_titleUpdate;
            this.Icon = Properties.Resources._16_TOOLS_ICO;

            using (new NHSession())
            {
                // The item's type ID is copied into _parameterTYPE, so the duplicate-name check on
                // accept searches only among items of this same type.
                Gen_AdministrationItem admItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(_admItemID);
                _parameterTYPE = admItem.Type.ID;
                tbName.Text = admItem.Name;
                tbRemarks.Text = admItem.Remarks;
            }

            this.tbName.TabIndex = 0;
            this.Focus();
            this.tbName.Focus();
            this.AcceptButton = btnAccept;
        }

        #endregion
        #region btnCancel_Click
        /// <summary>
        /// OnClick event para el boton
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without writing anything; unlike the accept path, this handler does not set
            // DialogResult to Yes.
            Log.Write("AdmItemEditFormIndicatorProjects.btnCancel_Click", Log.DEBUG);
            this.Close();
        }

        #endregion
        #region btnAccept_Click
        /// <summary>
        /// OnClick event del boton
        /// </summary>
        private void btnAccept_Click(object sender, System.EventArgs e)
        {
            Log.Write("AdmItemEditFormIndicatorProjects.btnAccept_Click", Log.DEBUG);


            /**
             * Es obligatorio el nombre aunque es posible no incluirlo en el momento en que se edita
             * un utem que no tenía definido
             */
            if (tbName.Text.Trim() == "")
            {
                // A name made only of spaces counts as empty because of the Trim above; the form
                // stays open so the user can correct it.
                NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormIndicatorProjects_str_strNameCompulsory);
                return;
            }

            // Lists every item of the type in one session and compares names exactly and
            // case-sensitively against the trimmed input; for example, typing " Alpha " matches a
            // stored "Alpha" but not "alpha".
            using (new NHSession())
            {
                /**
                 * Un parametro no puede tener dos valores con el mismo nombre
                 */
                List<Gen_AdministrationItem> items = new Gen_AdministrationItemDao().ListByType(_parameterTYPE);

                foreach (Gen_AdministrationItem item in items)
                {
                    // The ID test lets an edited item keep its own name; in add mode _admItemID is
                    // 0, so every listed item with a nonzero ID and the same name counts as a
                    // clash.
                    if (item.Name == this.tbName.Text.Trim() && item.ID != _admItemID)
                    {
                        // The $NAME$ placeholder in the localized message is replaced by the
                        // trimmed name, then focus returns to the name box and the form stays
                        // open.
                        NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormIndicatorProjects_str_NameAlreadyUsed.Replace("$NAME$", tbName.Text.Trim()));
                        this.tbName.Focus();
                        this.tbName.Select();
                        return;
                    }

                }
            }

            /**
             * Se trata de un Alta
             */
            if (_admItemID == 0)
            {
                // Reached only through the add constructor, which never assigns _admItemID.
                using (new NHSession())
                {
                    Gen_AdministrationItem admItem = new Gen_AdministrationItem();

                    // Familia
                    Gen_AdministrationItem parent = null;

                    // Without a parent ID the new item is stored with a null Parent; with one, the
                    // parent is loaded in this same session so that it can be linked.
                    if (_parentID.HasValue)
                    {
                        parent = new Gen_AdministrationItemDao().Load(_parentID.Value);
                    }

                    admItem.Parent = parent;
                    admItem.Name = this.tbName.Text;
                    admItem.Remarks = this.tbRemarks.Text;

                    // Tipo
                    admItem.Type = new Gen_AdministrationParameterType(_parameterTYPE);

                    // Alta en BD
                    if(admItem != null && new Gen_AdministrationItemDao().InsertEncryptedOrNot(admItem) < 0)
                    {
                        // A negative result from InsertEncryptedOrNot is treated as a failure and
                        // reported, after which execution continues to the closing lines below.
                        NeoMessage.ShowError(Program.AppName, AdmItemEditFormIndicatorProjects_str_strError);
                    }

                }//using (new NHSession())
            }
            else // Se trata de una Edición
            {
                // The form is hidden while the confirmation question is shown; any answer other
                // than Yes skips the update but still reaches the closing lines.
                this.Visible = false;
                DialogResult dialogResult = NeoMessage.ShowQuestion(Program.AppName, AdmItemEditFormIndicatorProjects_str_strConfirmSave);
                if (dialogResult == DialogResult.Yes)
                {
                    Gen_AdministrationItem admItem;

                    // The item is reloaded here in its own session, then changed and saved in a
                    // second session below.
                    using (new NHSession())
                    {
                       admItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(_admItemID);
                    }
                    
                    // A null result skips the update without showing any message.
                    if (admItem != null)
                    {

                        using (new NHSession())
                        {
                            admItem.Name = tbName.Text;
                            admItem.Remarks = tbRemarks.Text;
                            

                           // A false result from UpdateEncryptedOrNot is reported with the same
                           // error text as a failed insert.
                           if(!new Gen_AdministrationItemDao().UpdateEncryptedOrNot(admItem))
                           {
                               NeoMessage.ShowError(Program.AppName, AdmItemEditFormIndicatorProjects_str_strError);
                           }
                        }
                    }


                }// if (dialogResult == DialogResult.Yes)
            }

            // The add path and the edit path both end here, so once validation has passed the
            // caller receives DialogResult.Yes after either path.
            this.DialogResult = DialogResult.Yes;
            this.Close();

        }
        #endregion
    }
}
