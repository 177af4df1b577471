/*
 * Collects a name for a new action-plan area and inserts it as a record, either under an existing
 * parent area or at top level. The constructor keeps the parent ID, the owning form and a fallback
 * status, then fills the captions from the "labels" resource assembly. On Accept, the handler
 * checks the name. Inside an NHSession it loads the parent if one was given, chooses the status
 * and inserts the area. It then reports success or failure in a message box and closes. After a
 * successful save it asks the project structure window among the owner's MDI children to refresh
 * its tree.
 */
#region Imports
using System;
using System.Reflection;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using NeoUtils;
using ZalnoTra;
using System.Resources;

using IntegraDBAccess.Core;

using integradbaccess;
using integradbaccess.util;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;

using JallaRa;
#endregion

namespace Neo.forms.orh.project
{
    /// <summary>
    /// Clase que controla la pantalla de nueva área.
    /// </summary>
    public partial class NewAreaForm : Form
    {
        #region private variables
        /// <summary>
        /// Identificador del padre del área que se va a insertar.
        /// </summary>
        private Nullable<int> _parentID;
        /// <summary>
        /// Área padre del área que se va a insertar.
        /// </summary>
        private Prj_ActionPlanArea _parentArea;
        /// <summary>
        /// Estado que tenían los elementos insertados antes de que se decidiera crear una nueva área.
        /// </summary>
        private Nullable<char> _state;
        /// <summary>
        /// Ventana del proyecto.
        /// </summary>
        private Form _parent;
        #endregion

        #region Internationalization STR

        /// <summary>
        /// Resource manager over the "labels" resource assembly; created in InitializeLabels and
        /// kept for the form's lifetime.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Localized captions and messages read from the resource set; a key missing from the
        /// resources leaves its field null.
        /// </summary>
        private string NewAreaForm_lbl_Header;
        private string NewAreaForm_lbl_bntAcept;
        private string NewAreaForm_lbl_btnCancel;
        private string NewAreaForm_lbl_bntAcept_ToolTip;
        private string NewAreaForm_lbl_btnCancel_ToolTip;
        private string NewAreaForm_Title;
        private string NewAreaForm_lbl_SaveOk;
        private string NewAreaForm_lbl_SaveError;
        private string NewAreaForm_str_NameArea;

        #endregion


        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public NewAreaForm(Nullable<int> parentID, System.Windows.Forms.Form ParentForm, Nullable<char> state)
        {
            // Order matters: InitializeComponent creates the controls, InitializeLabels loads the
            // strings, and LoadI18N copies those strings into the controls, so swapping the last
            // two would leave every caption null.
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _parent = ParentForm;
            this._parentID = parentID;
            this._state = state;

            this.Icon = Neo.Properties.Resources._16_FOLDER_ICO;
        }
        #endregion

        #region internationalization
        /// <summary>
        /// Método para inicializar los literales del formulario.
        /// </summary>        
        private void InitializeLabels()
        {
            // Loads an assembly by the simple name "labels" and reads the "labels" base resource
            // from it; if that assembly cannot be found, Assembly.Load throws and the constructor
            // fails.
            Assembly a = Assembly.Load("labels");
            rm = new ResourceManager("labels", a);
            if (rm != null)
            {
                NewAreaForm_lbl_Header = rm.GetString("NewAreaForm_lbl_Header");
                NewAreaForm_lbl_bntAcept = rm.GetString("NewAreaForm_lbl_bntAcept");
                NewAreaForm_lbl_btnCancel = rm.GetString("NewAreaForm_lbl_btnCancel");
                NewAreaForm_lbl_bntAcept_ToolTip = rm.GetString("NewAreaForm_lbl_bntAcept_ToolTip");
                NewAreaForm_lbl_btnCancel_ToolTip = rm.GetString("NewAreaForm_lbl_btnCancel_ToolTip");
                NewAreaForm_Title = rm.GetString("NewAreaForm_Title");
                NewAreaForm_lbl_SaveOk = rm.GetString("NewAreaForm_lbl_SaveOk");
                NewAreaForm_lbl_SaveError = rm.GetString("NewAreaForm_lbl_SaveError");
                NewAreaForm_str_NameArea = rm.GetString("NewAreaForm_str_NameArea");
            }
        }

        /// <summary>
        /// Método para insertar los literales en el formulario.
        /// </summary>        
        private void LoadI18N()
        {
            // Only the title, the header label and the two button captions are applied here; the
            // save and validation messages are kept for btnAcept_Click.
            this.Text = NewAreaForm_Title;
            this.labelName.Text = NewAreaForm_lbl_Header;
            this.btnCancel.Text = NewAreaForm_lbl_btnCancel;
            this.btnAccept.Text = NewAreaForm_lbl_bntAcept;
            
        }
        #endregion

        /// <summary>
        /// Closes without saving anything.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("NewAreaForm.btnCancel_Click", Log.DEBUG);
            this.Close();
        }

        private void btnAcept_Click(object sender, EventArgs e)
        {
            Log.Write("NewAreaForm.btnAcept_Click", Log.DEBUG);
            // Raises the shared wait cursor; the matching DecWaitCursor at the end of this method
            // runs after both the validation-failure path and the save path.
            Program.IncWaitCursor();

            // Rejects an empty or whitespace-only name: TrimStart with an empty character array
            // strips white space, so "   " has length 0 after trimming. The form stays open so the
            // user can correct the name.
            if (this.neoTextBoxName.Text == "" || this.neoTextBoxName.Text.TrimStart(new char[] { }).Length == 0)
            {
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "",
                    NewAreaForm_str_NameArea,
                    this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            else
            {
                bool hasError = false;

                Program.SetProgressBarValue(0.5);

                Prj_ActionPlanArea area;
                // The parent load and the insert both run inside one NHSession scope, which is
                // disposed when the block ends.
                using (new NHSession())
                {
                    area = new Prj_ActionPlanArea();
                    area.Name = this.neoTextBoxName.Text;

                    // If it has a parent we must adjust the parentId and the
                    // status to be the same of her father
                    if (_parentID.HasValue)
                    {
                        // The parent is read only to copy its status; ParentArea gets a new object
                        // built from the ID alone.
                        _parentArea = new Prj_ActionPlanAreaDao().Load(_parentID.Value);
                        area.ParentArea = new Prj_ActionPlanArea(_parentID.Value);
                    }
                    // Status rule: with a loaded parent, a null parent status becomes 'E' and any
                    // other value is copied; with no parent, the state passed to the constructor
                    // is used, and that may itself be null.
                    if (_parentArea != null)
                    {
                        Nullable<int> f = _parentArea.Status;
                        if (f == null)
                            area.Status = 'E';
                        else
                            area.Status = _parentArea.Status;
                    }
                    else
                    {
                        area.Status = this._state;
                    }

                    // Only needs to be inserted. Never updated.
                    if (new Prj_ActionPlanAreaDao().Insert(area) == null)
                        hasError = true;
                }

                Program.SetProgressBarValue(0.6);
                // The form closes on either outcome; a failed insert is shown to the user and also
                // logged as a warning.
                if (hasError)
                {
                    NeoMessage.ShowError(Program.AppName, NewAreaForm_lbl_SaveError);
                    Log.Write("NewAreaForm.btnAcep_Click:" + NewAreaForm_lbl_SaveError, Log.WARN);
                    this.Close();
                }
                else
                {
                    Program.SetProgressBarValue(0.8);
                    Log.Write("NewAreaForm.btnAcep_Click: new area created with area"+area.ID, Log.DEBUG);
                    NeoMessage.ShowInfo(Program.AppName, NewAreaForm_lbl_SaveOk);
                    // After closing, the owner's MDI children are searched for the one tagged
                    // "NAV_PROYECTS"; only the first match is cast to projectStruct and given the
                    // new area to show, then the loop stops.
                    this.Close();
                    // LLAMAMOS AL REFRESH EN LA PANTALLA DE ESTRUCTURA DE PROYECTO
                    // Recorremos los MDIChilds
                    //   Si estamos en el Estructura de Proyecto llamamos al método RefreshTree(...)
                    foreach (Form f in _parent.MdiChildren)
                    {
                        if (f.Tag.ToString() == "NAV_PROYECTS")
                        {
                            ((projectStruct)f).RefreshTree(area);
                            break;
                        }
                    }
                    Program.SetProgressBarValue(1);
                }
            }
            Program.DecWaitCursor();
        }
    }
}
