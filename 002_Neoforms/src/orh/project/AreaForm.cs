/*
 * Edits an existing project action plan area. The constructor loads the area and its responsible
 * employee by ID through DAOs, each inside its own NHSession scope, and fills the name, notes and
 * responsible boxes. The responsible is picked in a modal TreeDialog held to a single check; the
 * accepted selection is parsed into a display name and an employee ID, which stay in fields until
 * Accept. Accept checks the name, copies the edits onto the loaded entity, updates it and closes
 * the form, and on success refreshes the project tree in the parent's MDI children.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NeoUtils;
using Neo.forms.orh.tree;
using integradbaccess.util;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.project
{
    public partial class AreaForm : Form
    {
        #region Privados
        /// <summary>
        /// MDI parent whose children are searched after a successful save for the project tree to
        /// refresh.
        /// </summary>
        private Form _parent;
        /// <summary>
        /// Entity loaded in the constructor and edited in place by Accept; null when the ID matched
        /// no area.
        /// </summary>
        private Prj_ActionPlanArea _prjArea;
        /// <summary>
        /// Used only to build the responsible's display text when the form opens.
        /// </summary>
        private Orh_Emp_Employee _responsible;
        /// <summary>
        /// Employee ID parsed from the last tree selection; Accept uses it only while
        /// _modifiedResponsible is true.
        /// </summary>
        private int _idResponsible;
        /// <summary>
        /// Set while UncheckChildNodes clears a node, so the nodeCheck event this raises does not
        /// start another unchecking pass.
        /// </summary>
        private bool _checking = false;
        private Neo.forms.orh.tree.TreeDialog MDITree;
        /// <summary>
        /// True once the tree dialog returns a non-empty selection; Accept resets it after it has
        /// been read.
        /// </summary>
        private bool _modifiedResponsible;
        #endregion

        #region i18n

        // LABELS
        private System.Resources.ResourceManager rm;
        private string AreaForm_lbl_bntAcept;
        private string AreaForm_lbl_bntAcept_ToolTip;
        private string AreaForm_lbl_btnCancel;
        private string AreaForm_lbl_btnCancel_ToolTip;
        private string AreaForm_lbl_lblNameArea;
        private string AreaForm_lbl_lblResponsible;
        private string AreaForm_lbl_lblNotes;
        private string AreaForm_lbl_lblTitle;
        private string AreaForm_Tree_seleclParticipant;

        // EXCEPTIONS
        private string AreaForm_str_IntroduceName;
        private string AreaForm_str_SaveOK;
        private string AreaForm_str_SaveError;
        private string AreaForm_str_strMustFillAreaName;

        /// <summary>
        /// Must run before LoadI18N, because LoadI18N only copies these fields onto controls.
        /// </summary>
        private void InitializeLabels()
        {

            //  VARIABLES
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", myAssembly);

            if (rm != null)
            {
                //ETIQUETAS OBTENIDOS DEL RESOURCE
                AreaForm_lbl_bntAcept = rm.GetString("AreaForm_lbl_bntAcept");
                AreaForm_lbl_bntAcept_ToolTip = rm.GetString("AreaForm_lbl_bntAcept_ToolTip");
                AreaForm_lbl_btnCancel = rm.GetString("AreaForm_lbl_btnCancel");
                AreaForm_lbl_btnCancel_ToolTip = rm.GetString("AreaForm_lbl_btnCancel_ToolTip");
                AreaForm_lbl_lblNameArea = rm.GetString("AreaForm_lbl_lblNameArea");
                AreaForm_lbl_lblResponsible = rm.GetString("AreaForm_lbl_lblResponsible");
                AreaForm_lbl_lblNotes = rm.GetString("AreaForm_lbl_lblNotes");
                AreaForm_lbl_lblTitle = rm.GetString("AreaForm_lbl_lblTitle");
                AreaForm_Tree_seleclParticipant = rm.GetString("AreaForm_Tree_seleclParticipant");

                //MENSAJES EN DIALOGO OBTENIDOS DEL RESOURCE

                AreaForm_str_IntroduceName = rm.GetString("AreaForm_str_IntroduceName");
                AreaForm_str_SaveOK = rm.GetString("AreaForm_str_SaveOK");
                AreaForm_str_SaveError = rm.GetString("AreaForm_str_SaveError");
                AreaForm_str_strMustFillAreaName = rm.GetString("AreaForm_str_strMustFillAreaName");
            }
        }

        /// <summary>
        /// The constructor calls this only after an area has loaded, so with a missing area the
        /// controls keep their designer text.
        /// </summary>
        private void LoadI18N()
        {
            // LABELS
            this.neoTextBoxArea.Label = AreaForm_lbl_lblNameArea;
            this.neoTextBoxResponsible.Label = AreaForm_lbl_lblResponsible;
            this.neoTextBoxNotes.Label = AreaForm_lbl_lblNotes;
            this.buttonAccept.Text = AreaForm_lbl_bntAcept;
            this.buttonCancel.Text = AreaForm_lbl_btnCancel;
        }


        #endregion

        #region Constructor
        public AreaForm(int ID, Form ParentForm)
        {
            InitializeComponent();
            InitializeLabels();
            
            //Standard Constructor
            _parent = ParentForm;

            using (NHSession nhSession = new NHSession())
            {
                _prjArea = new Prj_ActionPlanAreaDao().Load(ID);
            }

            // If no area has this ID, the fields keep their designer text and the labels and icon
            // are skipped. _prjArea stays null, so Accept is disabled.
            if (_prjArea == null)
            {
                buttonAccept.Enabled = false;
                return;
            }

            // Notes may be null and get an empty box; Name is dereferenced without a check.
            neoTextBoxArea.Text = _prjArea.Name.ToString();
            if (_prjArea.Notes != null)
                neoTextBoxNotes.Text = _prjArea.Notes.ToString();
            else
                neoTextBoxNotes.Text = "";

            if (_prjArea.Responsible != null)
            {
                using (NHSession nhSession = new NHSession())
                {
                    _responsible = new Orh_Emp_EmployeeDao().Load(_prjArea.Responsible.ID);
                }
                // Shows the responsible as "Surname, Name", the same format that
                // MDITree_ParticipantsAccepted writes.
                neoTextBoxResponsible.Text = _responsible.Surname.ToString() + ", " + _responsible.Name.ToString();
            }
            else
            {
                neoTextBoxResponsible.Text = "";
            }

            LoadI18N();
            this.Icon = Neo.Properties.Resources._16_FOLDER_ICO;

        }
        #endregion

        #region Button Click

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Log.Write("AreaForm.btnCancel_Click");
            this.Close();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            Log.Write("NewAreaForm.btnAcept_Click");

            // The message is the fill-in notice followed by the introduce-name text. It is shown
            // when the name is empty or contains only whitespace, since TrimStart then leaves a
            // length of 0.
            string msg = AreaForm_str_strMustFillAreaName;
            if (neoTextBoxArea.Text == "" || neoTextBoxArea.Text.TrimStart().Length == 0)
            {
                msg += AreaForm_str_IntroduceName;
                NeoMessage.Show(4, Program.AppName, "", msg, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            else
            {
                
                bool notSaved = false;


                _prjArea.Name = neoTextBoxArea.Text;
                _prjArea.Notes = neoTextBoxNotes.Text;
                // The responsible changes only after a fresh tree selection and while the box is
                // not empty; otherwise the loaded Responsible is saved unchanged.
                if (_modifiedResponsible && neoTextBoxResponsible.Text.Length != 0)
                {
                    _prjArea.Responsible = new Orh_Emp_Employee(_idResponsible);
                }
                _modifiedResponsible = false;
               
                using (NHSession nhSession = new NHSession())
                {
                    // A null result from Update is taken as a failed save. The form closes on both
                    // outcomes.
                    if (new Prj_ActionPlanAreaDao().Update(_prjArea) == null) 
                        notSaved = true;
                }
                if (notSaved)
                {
                    NeoMessage.ShowError(Program.AppName, AreaForm_str_SaveError);
                    Log.Write("AreaForm.btnAcep_Click: " + AreaForm_str_SaveError, Log.ERROR);
                    this.Close(); 
                }
    
                else
                {
                    Log.Write("AreaForm.btnAcep_Click: new area created with area" + _prjArea.ID);
                    this.Close();

                    // The navigation window is found by its Tag. RefreshTree receives the saved
                    // area, and the loop stops at the first match.
                    foreach (Form frm in this._parent.MdiChildren)
                    {
                        if (frm.Tag.ToString() == "NAV_PROYECTS")
                        {
                            ((projectStruct)frm).RefreshTree(_prjArea);
                            break;
                        }
                    }
                }
            }
        }
       
        #endregion

        private void buttonAddResponsible_Click(object sender, EventArgs e)
        {
            // Opens a modal employee tree. The nodeCheck handler keeps at most one node checked,
            // and ParticipantsAccepted delivers the result back to this form.
            MDITree = new TreeDialog(TreeDialog.Type.ActiveAndExternEmployees);
            
            // Actions
            MDITree.neoUltraTree1.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(neoUltraTree1_ParticipantsUnique_nodeCheck);

            //Options
            MDITree.neoUltraTree1.MultiSelect = false;
            MDITree.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            MDITree.neoUltraTree1.HeaderLabel = AreaForm_Tree_seleclParticipant;
            MDITree.Icon = Neo.Properties.Resources._16_FOLDER_USER_GREEN_ICO;

            //Para recoger el valor despues  de la accion
            MDITree.ParticipantsAccepted += new Neo.forms.orh.tree.TreeDialog.ParticipantsAcceptHandler(MDITree_ParticipantsAccepted);
            MDITree.ShowDialog();
        }

        private void neoUltraTree1_ParticipantsUnique_nodeCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            if (!_checking)
            {
                // Visits the children of the first root node. UncheckChildNodes then clears the
                // nodes one level below them, so the single-check rule covers exactly two levels
                // under the root.
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node1 in MDITree.neoUltraTree1.RootNodes[0].Nodes)
                {
                    UncheckChildNodes(node1, e.TreeNode);
                }
            }
        }

        private void UncheckChildNodes(Infragistics.Win.UltraWinTree.UltraTreeNode node, Infragistics.Win.UltraWinTree.UltraTreeNode checkedNode)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode child in node.Nodes)
            {
                // Tag is compared by reference, so only the node that was just checked keeps its
                // check.
                if (child.Tag != checkedNode.Tag && child.CheckedState == System.Windows.Forms.CheckState.Checked)
                {
                    _checking = true;
                    child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    _checking = false;
                }
            }
        }

        private void MDITree_ParticipantsAccepted(object sender, Neo.forms.orh.tree.TreeDialog.ParticipantsAcceptEventArgs e)
        {
            Log.Write("AreaForm.MDITree_QualificactionsAccepted");

            // ponemos el valor en el textbox
            if (e.SelectedParticipantList.Count == 0)
            {
                neoTextBoxResponsible.Text = " ";
                return;
            }
            _modifiedResponsible = true;
            string Name, Surname;
            // Each entry is "SURNAME,NAME|ID". For "SURNAME,NAME|42": Surname is "SURNAME", the
            // part before '|' splits into a Name of "NAME", and the ID is 42. The box then shows
            // "SURNAME, NAME". With several entries, the last one wins.
            foreach (string Str in e.SelectedParticipantList)
            {
                Surname = Str.Split(',')[0];
                string[] ID_Name = Str.Split('|')[0].Split(',');
                Name = ID_Name[1];
                _idResponsible = Convert.ToInt32(Str.Split('|')[1]);
                neoTextBoxResponsible.Text = Surname + ", " + Name;
            }
        }
    }
}
