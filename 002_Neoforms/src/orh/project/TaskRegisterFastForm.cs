#region Imports
using System;
using System.Reflection;
using System.Windows.Forms;

using NeoUtils;
using System.Resources;

using integradbaccess.util;
#endregion

namespace Neo.forms.orh.project
{
    /// <summary>
    /// Pantalla de alta rápida de tareas: los nombres escritos, separados por ';', se crean como
    /// subtareas del nodo seleccionado en la estructura de proyectos.
    /// </summary>
    public partial class TaskRegisterFastForm : Form
    {
        #region private variables
        /// <summary>
        /// Ventana principal, cuyos hijos MDI contienen la estructura de proyectos.
        /// </summary>
        private Form _parent;
        #endregion

        #region Internationalization STR

        private ResourceManager rm;

        private string TaskRegisterFastForm_Title;
        private string TaskRegisterFastForm_lbl_Header;
        private string TaskRegisterFastForm_lbl_btnAccept;
        private string TaskRegisterFastForm_lbl_btnCancel;
        private string TaskRegisterFastForm_str_NameTask;

        #endregion

        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskRegisterFastForm(System.Windows.Forms.Form ParentForm)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _parent = ParentForm;
        }
        #endregion

        #region internationalization
        /// <summary>
        /// Método para inicializar los literales del formulario.
        /// </summary>
        private void InitializeLabels()
        {
            Assembly a = Assembly.Load("labels");
            rm = new ResourceManager("labels", a);
            if (rm != null)
            {
                TaskRegisterFastForm_Title = rm.GetString("TaskRegisterFastForm_Title");
                TaskRegisterFastForm_lbl_Header = rm.GetString("TaskRegisterFastForm_lbl_Header");
                TaskRegisterFastForm_lbl_btnAccept = rm.GetString("TaskRegisterFastForm_lbl_btnAccept");
                TaskRegisterFastForm_lbl_btnCancel = rm.GetString("TaskRegisterFastForm_lbl_btnCancel");
                TaskRegisterFastForm_str_NameTask = rm.GetString("TaskRegisterFastForm_str_NameTask");
            }
        }

        /// <summary>
        /// Método para insertar los literales en el formulario.
        /// </summary>
        private void LoadI18N()
        {
            this.Text = TaskRegisterFastForm_Title;
            this.labelName.Text = TaskRegisterFastForm_lbl_Header;
            this.btnCancel.Text = TaskRegisterFastForm_lbl_btnCancel;
            this.btnAccept.Text = TaskRegisterFastForm_lbl_btnAccept;
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("TaskRegisterFastForm.btnCancel_Click", Log.DEBUG);
            this.Close();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            Log.Write("TaskRegisterFastForm.btnAccept_Click", Log.DEBUG);
            if (this.neoTextBoxName.Text.Trim().Length == 0)
            {
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "",
                    TaskRegisterFastForm_str_NameTask,
                    this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            Program.IncWaitCursor();
            // Las tareas se crean en la ventana de estructura de proyectos abierta.
            foreach (Form f in _parent.MdiChildren)
            {
                if (f.Tag.ToString() == "NAV_PROYECTS")
                {
                    ((projectStruct)f).AddFastTask(this.neoTextBoxName.Text);
                    break;
                }
            }
            Program.DecWaitCursor();
            this.Close();
        }
    }
}
