/*
 * Shows a dialog for picking e-mail recipients for an item and editing a message. The constructor
 * reads localized texts from the "labels" resource assembly, fills two role value lists from
 * administration items of type "TR", loads the item's participants into the addressee grid, and
 * binds an empty copy grid with the same columns. Adding to the copy grid opens a TreeDialog over
 * the project the item depends on. Each accepted participant becomes a new row, unless that
 * employee ID is already present, and gets its e-mail and project role filled in.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.orh.tree;
using Neo;
using ZalnoTra;


namespace Neo.forms.orh.project
{
    public partial class SendMailsForm : Form
    {
        #region Declaraciones

        /// <summary>
        /// Built in InitializeLabels over the "labels" resource set and used there to fill the
        /// string fields below.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Each field is read with a resource key equal to its own name; ResourceManager.GetString
        /// returns null for a missing key, and LoadI18N then assigns that null to the control text.
        /// </summary>
        private string SendMailsForm_str_Header;
        private string SendMailsForm_str_Title;
        private string SendMailsForm_str_SubTitle;

        private string SendMailsForm_tab_Adresses;
        private string SendMailsForm_tab_Copy;
        private string SendMailsForm_tab_Message;
        private string SendMailsForm_tab_Documents;

        private string SendMailsForm_btn_Cancel;
        private string SendMailsForm_btn_Send;

        private string SendMailsForm_lbl_neoListBoxMails;
        private string SendMailsForm_lbl_Subject;
        private string SendMailsForm_lbl_Body;
        private string SendMailsForm_lbl_CheckBox;

        // Save the participantsRol valuelist here so that it can be reused by each row
        private ValueList _participantsRol = new ValueList();
        /// <summary>
        /// Gets the same entries as _participantsRol but is attached to the copy grid's Role
        /// column, so each grid has its own ValueList instance.
        /// </summary>
        private ValueList _participantsRolAux = new ValueList();

        /// <summary>
        /// Zero until the constructor stores the item ID; the copy grid's add handler needs it to
        /// find the depending project.
        /// </summary>
        private int _itemID = new int();
        #endregion

        #region Constructor

        /// <summary>
        /// Order matters: controls must exist before LoadI18N writes to them, InitializeLabels must
        /// fill the string fields first, and both value lists are filled before the grid methods
        /// attach them to the Role columns.
        /// </summary>
        public SendMailsForm(int itemID)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _itemID = itemID;
            LoadComboRolGridParticipant();
            LoadTabParticipants(itemID);
            BindTabParticipantsCopy();

        }

        #endregion

        #region Metodos

        private void InitializeLabels()
        {
            // Assembly.Load throws if no assembly named "labels" can be found, so a missing
            // resource assembly stops construction here.
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("labels");
            rm = new ResourceManager("labels", myAssembly);            

            if (rm != null)
            {
                SendMailsForm_str_Header = rm.GetString("SendMailsForm_str_Header");
                SendMailsForm_str_Title = rm.GetString("SendMailsForm_str_Title");
                SendMailsForm_str_SubTitle = rm.GetString("SendMailsForm_str_SubTitle");

                SendMailsForm_tab_Adresses = rm.GetString("SendMailsForm_tab_Adresses");
                SendMailsForm_tab_Copy = rm.GetString("SendMailsForm_tab_Copy");
                SendMailsForm_tab_Message = rm.GetString("SendMailsForm_tab_Message");
                SendMailsForm_tab_Documents = rm.GetString("SendMailsForm_tab_Documents");
                
                SendMailsForm_btn_Cancel = rm.GetString("SendMailsForm_btn_Cancel");
                SendMailsForm_btn_Send = rm.GetString("SendMailsForm_btn_Send");

                SendMailsForm_lbl_neoListBoxMails = rm.GetString("SendMailsForm_lbl_neoListBoxMails");
                SendMailsForm_lbl_Subject = rm.GetString("SendMailsForm_lbl_Subject");
                SendMailsForm_lbl_Body = rm.GetString("SendMailsForm_lbl_Body");
                SendMailsForm_lbl_CheckBox = rm.GetString("SendMailsForm_lbl_CheckBox");
            }


        }//InitializeLabels

        /// <summary>
        /// Load All text in current language
        /// </summary>
        private void LoadI18N()
        {
            // Controles
            btnCancel.Text = SendMailsForm_btn_Cancel;
            btnSend.Text = SendMailsForm_btn_Send;
           
            // Tabs are looked up by the Key values set in the designer; renaming a key there
            // breaks these lookups.
            ultraTabControl1.Tabs["ADDRESSE"].Text = SendMailsForm_tab_Adresses;
            ultraTabControl1.Tabs["COPY"].Text = SendMailsForm_tab_Copy;
            ultraTabControl1.Tabs["MESSAGE"].Text = SendMailsForm_tab_Message;
            ultraTabControl1.Tabs["DOCUMENT"].Text = SendMailsForm_tab_Documents;

            this.Text = SendMailsForm_str_Header;
            neoTitle1.Title = SendMailsForm_str_Title;
            neoTitle1.Subtitle = SendMailsForm_str_SubTitle;

            lblBody.Text = SendMailsForm_lbl_Body;
            lblSubject.Text = SendMailsForm_lbl_Subject;

        }//LoadI18N
             
        

        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
           
        }

        private void LoadComboRolGridParticipant()
        {
            Log.Write("SendMailsForm.BindComboRolGridParticipant");

            // First enty in valuelist is blank
            _participantsRol.ValueListItems.Add("", "");
            // The blank first entry has data value "", which is what the code writes into Role
            // when a participant has no role, so those cells show empty text.
            _participantsRolAux.ValueListItems.Add("", "");

            // The DAO call runs inside an NHSession scope that is disposed when the block ends.
            using (new NHSession())
            {
                List<Gen_AdministrationItem> participantles = new Gen_AdministrationItemDao().ListByType("TR");
            
                foreach (Gen_AdministrationItem participant in participantles)
                {
                    // The data value is the ID as a string and the display text is the name, so a
                    // Role cell holding 7 shows the name of administration item 7.
                    _participantsRol.ValueListItems.Add(participant.ID.ToString(), participant.Name);
                    _participantsRolAux.ValueListItems.Add(participant.ID.ToString(), participant.Name);
                }
            }
        }

        private void LoadTabParticipants(int itemID)
        {
            // Same six-column schema as BindTabParticipantsCopy;
            // MDITree_ParticipantsProjectsAccepted writes cells by these column names, so both
            // tables and the handler must stay in step.
            DataTable dt = new DataTable();

            //check   
            DataColumn col1 = new DataColumn();
            // The later typeof(Boolean) assignment replaces this type, so Check holds booleans
            // while every other column holds strings.
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Check";
            col1.Caption = "";
            col1.DataType = typeof(Boolean);
            dt.Columns.Add(col1);
            
            //parNames          
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Name";
            col1.Caption = "Persona";
            dt.Columns.Add(col1);

            //parMails
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Mail";
            col1.Caption = "Correo";
            dt.Columns.Add(col1);
       

            // parRole
            col1 = new System.Data.DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Role";
            col1.Caption = "Tipo";
            dt.Columns.Add(col1);

            //flag
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Flag";
            col1.Caption = "Flag";
            dt.Columns.Add(col1);

            //IDEmp
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "IDEmployee";
            col1.Caption = "ID";
            dt.Columns.Add(col1);


            DataTable dtTempParticipant;
            using (new NHSession())
            {
                dtTempParticipant = new R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProject(itemID);
            }

            // When the query returns null the grid still gets the table with its columns and no
            // rows.
            if (dtTempParticipant != null)
            {
                foreach (DataRow dtRow in dtTempParticipant.Rows)
                {
                    DataRow row = dt.NewRow();

                    // Each participant row opens its own session to load the employee;
                    // Convert.ToInt32 needs fk_ActionPlanItemEmpEmployeeID to be non-null. Email
                    // is used unless it is null, and only then PersonalEmail, so an empty Email
                    // string is kept.
                    using (new IntegraDBAccess.Core.NHSession())
                    {
                        Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(dtRow["fk_ActionPlanItemEmpEmployeeID"]));
                        if (employee.Email != null)
                        {
                            row["Mail"] = employee.Email;
                        }
                        else
                        {
                            row["Mail"] = employee.PersonalEmail;
                        }
                    }

                    // Loaded participants start checked and get an empty Flag, while rows added
                    // from the tree dialog get "A"; Name is built as given name, space, surname.
                    row["Check"] = true;
                    row["Name"] = dtRow["EmpName"] + " " + dtRow["EmpSurname"];
                    row["Role"] = dtRow["fk_ActionPlanItemEmployeeEmpRolID"];
                    row["IDEmployee"] = dtRow["pk_EmpID"];
                    row["Flag"] = "";

                    dt.Rows.Add(row);

                }
            }
            // Columns are configured only after binding, once the grid has built them from the
            // table.
            neoUltraGridParticipants.DataSource = dt;

            // BeginUpdate and EndUpdate bracket the layout changes so the grid repaints once at
            // the end.
            neoUltraGridParticipants.Grid.BeginUpdate();

            // Automatic resizing is switched off so the fixed widths hold; ExtendLastColumn
            // stretches the last visible column, Role, since Flag and IDEmployee are hidden next.
            neoUltraGridParticipants.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridParticipants.AutoResizeColumns = false;

            neoUltraGridParticipants.Column("Name").Width = 220;
            neoUltraGridParticipants.Column("Check").Width = 10;
            neoUltraGridParticipants.Column("Mail").Width = 200;
                       
            // Hidden columns stay in the table; IDEmployee is still read for duplicate checks and
            // Flag marks how a row was added.
            neoUltraGridParticipants.SetHiddenColumns(new string[] {"Flag","IDEmployee" }, true);
            neoUltraGridParticipants.SetColumnsValueList(new string[] { "Role" }, _participantsRol);
            // The three explicit Disabled settings that follow apply to Name, Role and Mail, so
            // Check is the only visible column left without one.
            neoUltraGridParticipants.SetColumnsActivation(new string[] { "Name", "Role", "Mail" }, Activation.ActivateOnly, true);
            neoUltraGridParticipants.Column("Name").CellActivation = Activation.Disabled;
            neoUltraGridParticipants.Column("Role").CellActivation = Activation.Disabled;            
            neoUltraGridParticipants.Column("Mail").CellActivation = Activation.Disabled;            

            neoUltraGridParticipants.Grid.EndUpdate();
        }

        private void BindTabParticipantsCopy()
        {

            // The copy grid starts with no rows; rows come only from the tree dialog handler.
            DataTable dt = new DataTable();

            //check   
            DataColumn col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Check";
            col1.Caption = "";
            col1.DataType = typeof(Boolean);
            dt.Columns.Add(col1);

            //parNames          
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Name";
            col1.Caption = "Persona";
            dt.Columns.Add(col1);

            //parMails
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Mail";
            col1.Caption = "Correo";
            dt.Columns.Add(col1);


            // parRole
            col1 = new System.Data.DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Role";
            col1.Caption = "Tipo";
            dt.Columns.Add(col1);

            //flag
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "Flag";
            col1.Caption = "Flag";
            dt.Columns.Add(col1);

            //IDEmp
            col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.String");
            col1.ColumnName = "IDEmployee";
            col1.Caption = "ID";
            dt.Columns.Add(col1);

           
            neoUltraGridParticipantsCopy.DataSource = dt;
          
            neoUltraGridParticipantsCopy.Grid.BeginUpdate();

            neoUltraGridParticipantsCopy.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridParticipantsCopy.AutoResizeColumns = false;

            neoUltraGridParticipantsCopy.Column("Name").Width = 220;
            neoUltraGridParticipantsCopy.Column("Check").Width = 10;
            neoUltraGridParticipantsCopy.Column("Mail").Width = 200;

            neoUltraGridParticipantsCopy.SetHiddenColumns(new string[] { "Flag", "IDEmployee" }, true);
            neoUltraGridParticipantsCopy.SetColumnsValueList(new string[] { "Role" }, _participantsRolAux);
            neoUltraGridParticipantsCopy.SetColumnsActivation(new string[] { "Name", "Role", "Mail" }, Activation.ActivateOnly, true);
            
            neoUltraGridParticipantsCopy.Column("Name").CellActivation = Activation.Disabled;
            neoUltraGridParticipantsCopy.Column("Role").CellActivation = Activation.Disabled;
            neoUltraGridParticipantsCopy.Column("Mail").CellActivation = Activation.Disabled;

            neoUltraGridParticipantsCopy.Grid.EndUpdate();
        }
       
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("SendMailsForm.btnCancel_Click");
            // Closes the form without using anything entered in the grids or text boxes.
            Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {

        }

            #region Events
        /// <summary>
        /// Raised by the copy grid's add button. The item's depending project must exist, since
        /// task.ID is read without a null check. The accept handler is attached before ShowDialog,
        /// so a selection accepted in the modal dialog reaches it.
        /// </summary>
        private void neoUltraGridParticipantsCopy_addEvent(object sender, EventArgs e)
        {
            Log.Write("SendMailsForm.neoUltraGridParticipants_addParticipant");

            TreeDialog mdiTree;
            using (new NHSession())
            {
                Prj_ActionPlanItem task = new Prj_ActionPlanItemDao().DependingProject(_itemID);
                mdiTree = new TreeDialog(TreeDialog.Type.ParticipantsInProject, task.ID);
            }
            mdiTree.ParticipantsProjectsAccepted += new TreeDialog.ParticipantsProjectsAcceptHandler(MDITree_ParticipantsProjectsAccepted);
            mdiTree.Icon = Neo.Properties.Resources._16_FOLDER_USER_GREEN_ICO;
            mdiTree.ShowDialog();
        }

        /// <summary>
        /// Each selected entry is read as "Surname,Given|ID". For "Surname,Given|42", the text
        /// before the first comma is "Surname", the part after the comma in the text before '|' is
        /// "Given", and the number after '|' is 42, giving Name "Given Surname". An entry without
        /// '|' or ',' throws on the index.
        /// </summary>
        private void MDITree_ParticipantsProjectsAccepted(object sender, TreeDialog.ParticipantsProjectsAcceptEventArgs e)
        {
            Log.Write("TaskForm.MDITree_ParticipantsProjectsAccepted");

            string parApellido;
            string parNombre;
            int parID;

            foreach (string toAdd in e.SelectedParticipantProjectsList)
            {
                bool flag = false;

                parApellido = (toAdd.Split(',')[0]);
                parNombre = (toAdd.Split('|')[0]).Split(',')[1];

                parID = Convert.ToInt32(toAdd.Split('|')[1]);
                // Only rows already in the copy grid are compared by IDEmployee, so an employee
                // who is also in the addressee grid can still be added here, and a repeated ID
                // within one selection is added only once.
                foreach (UltraGridRow row in neoUltraGridParticipantsCopy.Rows)
                {
                    int empId = Convert.ToInt32(row.Cells["IDEmployee"].Value);

                    if (parID == empId)
                    {
                        flag = true;
                        break;
                    }
                }
                    if (!flag)
                    {
                        
                        // Added rows are checked and flagged "A", and their Name cell is disabled
                        // individually because the row is created after the column setup.
                        UltraGridRow parRow = neoUltraGridParticipantsCopy.AddRow();
                        parRow.Cells["Name"].Value = parNombre + " " + parApellido;
                        parRow.Cells["Check"].Value = true;
                        parRow.Cells["Flag"].Value = "A";
                        parRow.Cells["IDEmployee"].Value = parID;
                        parRow.Cells["Name"].Activation = Activation.Disabled;
                        
                        using (new IntegraDBAccess.Core.NHSession())
                        {
                            // The e-mail follows the same rule as in LoadTabParticipants: Email
                            // unless it is null, then PersonalEmail.
                            Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(parRow.Cells["IDEmployee"].Value));

                            if (employee.Email != null)
                            {
                                parRow.Cells["Mail"].Value = employee.Email;
                            }
                            else
                            {
                                parRow.Cells["Mail"].Value = employee.PersonalEmail;
                            }
                        }
                        Prj_ActionPlanItem task;
                        using (new NHSession())
                        {
                            // The depending project is looked up again for each participant added,
                            // by the same call the add handler used.
                            task = new Prj_ActionPlanItemDao().DependingProject(_itemID);
                        }

                        R_ActionPlanItem_Employee.DomainObjectID itemEmployee;
                        R_ActionPlanItem_Employee paprojects;

                        using (new NHSession())
                        {
                            itemEmployee = new R_ActionPlanItem_Employee.DomainObjectID(task.ID, parID);
                            // Loads the participant-to-project link by the composite key of
                            // project ID and employee ID; when there is no link, or it has no
                            // role, Role gets the blank entry "".
                            paprojects = new R_ActionPlanItem_EmployeeDao().Load(itemEmployee);
                        }

                        if (paprojects != null)
                        {

                            if (paprojects.Role == null)
                            {
                                parRow.Cells["Role"].Value = "";
                            }
                            else
                            {
                                int idSelected;

                                using (new NHSession())
                                {
                                    // Loads the administration item for the link's role and writes
                                    // its ID into the string Role cell, where it matches the value
                                    // list entry whose data value is that ID as text.
                                    Gen_AdministrationItem type = new Gen_AdministrationItemDao().Load(paprojects.Role.ID);
                                    idSelected = type.ID;
                                }
                                parRow.Cells["Role"].Value = idSelected;
                            }
                        }
                        else
                        {
                            parRow.Cells["Role"].Value = "";
                        }
                    }
                
            }
        }
        #endregion
    }
}
