/*
 * Runs the toolbar actions of the project explorer tree: cancelling the selected project or task,
 * adding areas, projects and tasks (including a quick batch of subtasks), and opening edit
 * windows. Each handler reads the first selected tree node and splits its Tag and Key on '|',
 * where the Tag's first part is the database ID and the second parts carry letters that choose the
 * path. Database work goes through DAO objects inside NHSession using blocks, and after a change
 * the tree nodes' text, icons and tags are updated in place instead of reloading the tree. Open
 * edit windows are found among the MDI children by their Tag or Text, so an existing tab is
 * brought forward instead of a second one being opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using integradbaccess.Domain;
using NeoUtils;
using Neo.Properties;
using Neo.forms.application;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinTabbedMdi;
using integradbaccess.util;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.project
{
     public partial class projectStruct : Form
    {

//#########################################################################
    private void ultraToolbarsManager1_buttonCancelClick()
        {
        //*******************************************************************************************************
            //variables
            
            UltraTreeNode AreaParentNode = new UltraTreeNode();
           
            // Outcome of the task-state update; it decides between the success and the error path
            // in both branches.
            bool resultado;
            string message;
            string estado;
          
            bool projectCancelled;
            bool mailSend = false;

            //###################################################################
            //Assignas variables

            AreaParentNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            // The Tag holds "id|letter", e.g. "160|M" gives id "160" and type "M"; this type
            // letter, read before any change, later decides whether the parent's counter is
            // lowered.
            string type = AreaParentNode.Tag.ToString().Split('|')[1];          
            string id = AreaParentNode.Tag.ToString().Split('|')[0];
            int ID = Convert.ToInt32(id);
            // The template has a "$1" placeholder that is replaced with the item's name before it
            // is shown.
            message = projectStruct_str_strProjectToCancel;
            projectCancelled = false;
            //*******************************************************************************************************
            //Cargamos el proyecto que se quiere anular
           
            using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
            {
                // The loaded item goes into the shared field _Projectaux, which both branches
                // below read and which is reloaded again before it is written.
                _Projectaux = new Prj_ActionPlanItemDao().Load(ID);
                projectCancelled = true;
            }

            //*******************************************************************************************************
            //Anulamos el proyecto (Cambio de estado a 'X'
          
            if (projectCancelled)
            {
                // Items of type 'P' take the project path, with history record and tree removal;
                // every other type takes the task path, which keeps the node and marks it
                // cancelled.
                if (_Projectaux.Type.Equals('P'))
                {
                    Prj_ActionPlanItem projectAux2;
                    using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
                    {
                        // Reloaded in its own session; this copy keeps the state from before
                        // cancellation and is the one saved with the new state and passed to the
                        // mail call further down.
                        projectAux2 = new Prj_ActionPlanItemDao().Load(_Projectaux.ID);
                        Prj_ActionPlanItem Activajeco = new Prj_ActionPlanItem(projectAux2);
                        if (!(projectAux2.Responsible == null)) 
                        	new Orh_Emp_EmployeeDao().Load(projectAux2.Responsible.ID);
                    };

                    DateTime date = DateTime.Now;

                    // The history key is built from the item, the current time and the item's
                    // state as it was before cancellation, so this must run before the state is
                    // set to 'X' below.
                    Prj_ActionPlanItemApprovalHistory.DomainObjectID domainObjectID = 
                        new Prj_ActionPlanItemApprovalHistory.DomainObjectID(projectAux2,date, Convert.ToChar(_Projectaux.State));
                    Prj_ActionPlanItemApprovalHistory estadoAntTmp = new Prj_ActionPlanItemApprovalHistory(domainObjectID);

                    // Convert.ToString turns a null name into an empty string, so the replacement
                    // cannot fail on a missing name.
                    message = message.Replace("$1", Convert.ToString(_Projectaux.Name));



                    // Any answer other than Yes leaves before anything is written to the database.
                    if (NeoMessage.Show(2,Program.AppName,"",message,this,MessageBoxButtons.YesNo,MessageBoxDefaultButton.Button1)
                        != DialogResult.Yes)
                    {       
                        return;
                    }

                    // This second question only sets whether mail is sent; either answer continues
                    // with the cancellation.
                    if (NeoMessage.Show(2, Program.AppName, "", projectStruct_str_SendMailInformation , this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)
                        == DialogResult.Yes)
                    {
                        mailSend = true;
                    }

                    using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
                    {
                        // The item is reloaded inside this session so the state change and the
                        // task update run on a fresh object; resultado reflects only the task
                        // update, while the item's own Update has already run.
                        _Projectaux = new Prj_ActionPlanItemDao().Load(ID);
                        _Projectaux.State = 'X';
                        new Prj_ActionPlanItemDao().Update(_Projectaux);
                        resultado = new Prj_ActionPlanItemDao().UpdateTasksState(_Projectaux, 'X');
                    };
                    //*******************************************************************************************************
                    //Visualizacion de la barra de progreso
                    Program.SetProgressBarValue(0.20);
                    //*******************************************************************************************************
                    //Si se ha anulado el proyecto y sus tareas
                    if (resultado)
                    {
                        if (mailSend)
                        {
                            using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
                            {
                                new Prj_ActionPlanItemDao().SendMailChangeNextState('X', projectAux2, Program.User.Employee != null ? Program.User.Employee.Name + " " + Program.User.Employee.Surname : Program.User.User.Login);
                            };
                        }

                        //*******************************************************************************************************
                        //Actualización del numero de tareas del projecto
                        string contador = AreaParentNode.RootNode.Text.Split('(')[1];
                        // The count is read from the root node text between the first '(' and the
                        // next ')': "Projects (12)" gives contador "12)", estado "12", message
                        // "Projects " and the new text "Projects (11)". The root text must contain
                        // "(n)" or the index and conversion fail.
                        estado = contador.Split(')')[0];
                        message = AreaParentNode.RootNode.Text.Split('(')[0];
                        int numTask = Convert.ToInt32(estado);
                        AreaParentNode.RootNode.Text = message + "(" + Convert.ToString(numTask - 1) + ")";

                        //*******************************************************************************************************
                        //Actualización del numero de tareas del padre
                        if (Convert.ToChar(type).Equals('P')
                            || Convert.ToChar(type).Equals('R')
                            || Convert.ToChar(type).Equals('I')
                            || Convert.ToChar(type).Equals('O')
                            || Convert.ToChar(type).Equals('A')
                            || Convert.ToChar(type).Equals('N')
                            || Convert.ToChar(type).Equals('G')
                            || Convert.ToChar(type).Equals('C')
                            || Convert.ToChar(type).Equals('V')
                            )
                        {
                            // Runs only for the nine type letters listed above; the parent's "(n)"
                            // counter is parsed and lowered by one the same way as the root's.
                            string contador2 = AreaParentNode.Parent.Text.Split('(')[1];
                            estado = contador2.Split(')')[0];
                            message = AreaParentNode.Parent.Text.Split('(')[0];
                            numTask = Convert.ToInt32(estado);
                            AreaParentNode.Parent.Text = message + "(" + Convert.ToString(numTask - 1) + ")";
                        }
                        //*******************************************************************************************************
                        //Visualizacion de la barra de progreso
                        Program.SetProgressBarValue(0.40);
                        //*******************************************************************************************************

                        

                        UltraTreeNode NodePadre1 = new UltraTreeNode();
                        // The parent is kept before the node is removed so that selection can move
                        // to it afterwards.
                        NodePadre1 = AreaParentNode.Parent;
                        AreaParentNode.Remove();
                        NodePadre1.Selected = true;
                        //*******************************************************************************************************
                        //Actualizacion del estado y del historial de aprobacion
                        
                            projectAux2.State = Convert.ToChar(_Projectaux.State);
                            // projectAux2 was loaded before the cancellation and still held the
                            // old state; it now takes 'X' from the reloaded item, and the history
                            // record is marked with result 'X'.
                            estadoAntTmp.Result = 'X';

                            Program.SetProgressBarValue(0.70);

                            estadoAntTmp.ID.ActionPlanItem = projectAux2;
                            estadoAntTmp.Remarks = "";
                            // Stored as "Surname,Name", with no space after the comma, or as the
                            // login name when the user has no linked employee. The task
                            // path stores the name with a space.
                            estadoAntTmp.Employee = Program.User.Employee != null ? Program.User.Employee.Surname + "," + Program.User.Employee.Name : Program.User.User.Login;
                        // The item and its approval history record are written in the same
                        // session.
                        using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
                        {
                            new Prj_ActionPlanItemDao().Save(projectAux2);
                            new Prj_ActionPlanItemApprovalHistoryDao().Insert(estadoAntTmp);
                        };
                        //*******************************************************************************************************
                        //Comprobación si existen los formularios de edición abiertos y reiniciarlos
                        string FormName = "Edit-" + _Projectaux.ID;
                        Form MainMDI = (MDIMain)ParentForm;
                        // Every MDI child is expected to carry a Tag, since ToString is called on
                        // each; "Edit-<id>" is the tag that the edit handler gives to an open
                        // project form, and only the first match is updated.
                        foreach (Form childform in ParentForm.MdiChildren)
                        {
                            
                            if (childform.Tag.ToString() == FormName)
                            {
                                ((ProjectForm)childform).ShowRegistrationTab();
                                break;
                            }
                        }
                        //*******************************************************************************************************
                        //Visualizacion de la barra de progreso
                        Program.SetProgressBarValue(1.0);
                        //*******************************************************************************************************
                        //Mensaje Ok
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectCancelledOk);
                    }
                    else
                    {
                        // Reached when UpdateTasksState returns false; the tree and history are
                        // left untouched on this path.
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectCancelledError);
                    }
                }//Anulación de area/proyecto
                //*******************************************************************************************************
                //Anular una tarea
                else
                {
                    //*******************************************************************************************************
                    //Mensaje de confirmación
                    message = projectStruct_str_strTaskToCancel;
                    // "$2" is filled with the descendants warning only when the tree node shows
                    // children; otherwise the placeholder is removed.
                    message = message.Replace("$1", Convert.ToString(_Projectaux.Name));
                    if (AreaParentNode.Nodes.Count != 0)
                    {
                        message = message.Replace("$2", projectStruct_str_strTaskCancelWithDescendants);
                    }
                    else
                    {
                        message = message.Replace("$2", "");
                    }
                    // Declining here returns before any database change.
                    if (NeoMessage.Show(2, Program.AppName, "", message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)
                        != DialogResult.Yes)
                    {
                        return;
                    }

                    // Only sets whether mail is sent; the cancellation continues either way.
                    if (NeoMessage.Show(2, Program.AppName, "", projectStruct_str_SendMailInformation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)
                        == DialogResult.Yes)
                    {
                        mailSend = true;
                    }
                    //*******************************************************************************************************
                    //Visualizacion de la barra de progreso
                        Program.SetProgressBarValue(0.20);
                    //*******************************************************************************************************
                        //Anulando en BBDD la tarea seleccionada
                        string user;
                        // Loads the task and updates its state to 'X' with UpdateTasksState; the
                        // internal history record is written only when that update reports
                        // success.
                        using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
                        {
                            _Projectaux = new Prj_ActionPlanItemDao().Load(ID);
                            resultado = new Prj_ActionPlanItemDao().UpdateTasksState(_Projectaux, 'X');
                            if (resultado)
                            {
                                // Here the user is stored as "Surname, Name" with a space after
                                // the comma, or as the login name when no employee is linked.
                                if (Program.User.Employee != null)
                                    user = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                else
                                    user = Program.User.User.Login;
                                // The record is saved with the item, its name, the numbers shown
                                // and the user built above.
                                new Prj_ActionPlanItemInternalHistoryDao().SaveItemVariationRecord(_Projectaux, _Projectaux.Name,
                                    32, 2, user);
                            }
                        };
                    //*******************************************************************************************************
                    //Si se ha anulado la tarea
                        if (resultado)
                        {
                            // Mail goes first to the cancelled task's responsible and then to the
                            // responsible of each task in the list returned for its descendants;
                            // tasks without a responsible are skipped.
                            if (mailSend)
                            {
                                using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
                                {
                                    //ENVIAR MAIL!!!!!!!!!
                                    string sender = Program.User.Employee != null ? Program.User.Employee.Name + " " + Program.User.Employee.Surname : Program.User.User.Login;
                                    if (_Projectaux.Responsible != null)
                                        MailSend.SendMailTaskCanceled(MailSend.GetEmployeeMail(_Projectaux.Responsible.ID), _Projectaux, "", sender);

                                    // The list is kept in the field _listTaskSendMail.
                                    _listTaskSendMail = new Prj_ActionPlanItemDao().ListTasksByProyectAllDescendants(_Projectaux.ID, false);

                                    foreach (Prj_ActionPlanItem paip in _listTaskSendMail)
                                    {
                                        if (paip.Responsible != null)
                                            MailSend.SendMailTaskCanceled(MailSend.GetEmployeeMail(paip.Responsible.ID), paip, "", sender);
                                    }
                                }; 
                            }

                            //*******************************************************************************************************
                            //Visualizacion de la barra de progreso
                            Program.SetProgressBarValue(0.40);
                            //*******************************************************************************************************
                            //Se modifica en visualizacion del proyecto y de las tareas subordiandas y del padre
                            AreaParentNode.LeftImages.Clear();
                            // The node gets the cancel icon and red text, and its Tag becomes
                            // "id|J", so later handlers that read the Tag's letter see 'J' while
                            // the Key stays unchanged.
                            AreaParentNode.LeftImages.Add(Resources._16_TASK2_CANCEL);
                            AreaParentNode.Override.NodeAppearance.ForeColor = Color.Red;
                            AreaParentNode.Tag = _Projectaux.ID + "|" + 'J';
                           
                            // The same red cancel look is applied to all child nodes, and their
                            // state is changed with the same 'J' letter written into this node's
                            // Tag.
                            this.ChangeNodeIcon(AreaParentNode.Nodes, 'X');
                            this.changeStateNodes(AreaParentNode.Nodes, 'J');
                            // Clearing and setting the selection again makes the node go through a
                            // selection change instead of simply staying selected.
                            AreaParentNode.Selected = false;
                            AreaParentNode.Selected = true;
                            Program.SetProgressBarValue(1.0);
                        }
                        else
                        {
                            NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strTaskCancelledError);
                        }

                    }
           	}
			else
			{
			    // Shown when the item was not marked as loaded.
			    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strNoSelectedProjectCancel);
			}
			return;

    }
 //#########################################################################
    private void ChangeNodeIcon(TreeNodesCollection Nodos, char state)
        {
            // A null collection ends the recursion without changes.
            if (Nodos == null)
            {
                return;
            }
            foreach (UltraTreeNode node in Nodos.All)
            {
                // 'X' gives the cancel icon with red text; any other state restores the normal
                // task icon with black text.
                if (state.Equals('X'))
                {
                    node.LeftImages.Clear();
                    node.LeftImages.Add(Resources._16_TASK2_CANCEL);
                    node.Override.NodeAppearance.ForeColor = Color.Red;
                }
                else
                {
                    node.LeftImages.Clear();
                    node.LeftImages.Add(Resources._16_TASK2);
                    node.Override.NodeAppearance.ForeColor = Color.Black;
                }
                // Recursing into each node's children gives the whole subtree the same look; the
                // depth of recursion follows the depth of the tree.
                if (node.Nodes != null)
                {
                    ChangeNodeIcon(node.Nodes, state);
                }

            }
        }

    private void ultraToolbarsManager1_buttonAddAreaClick()
        {
            // Exactly one of idaux and type gets a value, depending on whether the selected node
            // is an area.
            int? idaux=null;
            string idtaux;
            char? type=null;
            // With no selected node nothing happens.
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count > 0)
            {


                //Obtenemos el nodo seleccinado

                UltraTreeNode treeNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
                
                //saca la parte de la key se corresponde con el area (tienen que ser uno de los valores siguientes:
                // 'A','P','M','R','I'
                string typeAux=treeNode.Key.ToString().Split('|')[1];
                // The Key's second part marks the node kind: for a Key such as "1.2.108.|A" the
                // node is an area, and the parent area ID is taken from the first part of its Tag,
                // e.g. 160 from "160|M".
                if (Convert.ToChar(typeAux).Equals('A'))
                {
                    //sacamos el id del tag etse que se corresponde cno el id del parent.
                    idtaux = treeNode.Tag.ToString().Split('|')[0];
                    // Convert.ToInt32 fails if the Tag's first part is not a whole number.
                    idaux = Convert.ToInt32(idtaux);
                    
                }
                else
                {
                    //sacamos los char del tag que se corresponden: 'N','G','C',V','M','R','I' en NewAreaForm se sacan los tipo posibles
                    type = Convert.ToChar(treeNode.Tag.ToString().Split('|')[1]);
                    
                }
                // The form receives either the parent area ID or the type letter, with the other
                // left null.
                NewAreaForm newAreaForm = new NewAreaForm(idaux, ParentForm,type);
                newAreaForm.Text = projectStruct_str_NewArea;
                // Shown modally, so the progress bar is set to full only after the dialog has
                // closed.
                newAreaForm.ShowDialog();
                Program.SetProgressBarValue(1.0);
            }
        }
    private void ultraToolbarsManager1_buttonAddProjectClick()
        {
            // Paired with DecWaitCursor at the end; both the selected and the unselected path
            // reach it.
            Program.IncWaitCursor();

            //******************************************************************************************
            // Comprobamos si el nuevo proyecto ya esta abierto*
            string FormName = projectStruct_str_flap_NewProject;
            int? idaux = null;

            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count > 0)
            {
                //Obtenemos el nodo seleccionado
                UltraTreeNode treeNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
                // A - AREA 

                //saca la parte de la key se corresponde con el area (tienen que ser uno de los valores siguientes:
                // 'M','N','G','C','V'
                string typeAux = treeNode.Key.ToString().Split('|')[1];
                //se comprueba que realmente se trata de un area... nos fijamos en la key(1.2.108.|A)-> A == AREA--> EL TAG (160|M) -> SE sacan los id en tag
                if (Convert.ToChar(typeAux).Equals('A'))
                {
                    // Only an area node supplies a parent ID; for other nodes idaux stays null.
                    string idR = treeNode.Tag.ToString().Split('|')[0];
                    idaux = Convert.ToInt32(idR);
                    
                }
                // The Tag's type letter is read for every node, area or not, and passed to the new
                // project form.
                char idi = Convert.ToChar(treeNode.Tag.ToString().Split('|')[1]);
                // _Open is a field shared with the loop below; it is reset here so a result from
                // an earlier click does not carry over.
                _Open = false;

                Program.SetProgressBarValue(0.1);

                foreach (Form childform in ParentForm.MdiChildren)
                {
                    //Si el nombre del child formulario coincide con el nombre del formulario que queremos abrir
                    if (childform.Text == FormName)
                    {
                        //seleccionamos la parte actual de la pestaña 
                        MDIMain MainMDI = (MDIMain)ParentForm;
                        // The found tab is moved to just right of this form's tab before its
                        // window is activated.
                        MdiTab Tab = MainMDI.ultraTabbedMdiManager1.TabFromForm(childform);
                        //desplazamos la muestra de pestañas dependiendo de la pestaña que es seleccionada ahora
                        Tab.Reposition(MainMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                        //el padre pasa al primer plano
                        childform.Activate();
                        //boolean que nos indica que lo hemos abierto.
                        _Open = true;
                        break;
                    }
                }
                Program.SetProgressBarValue(0.9);
                //Si no esta abierto el proyecto lo abrimos
                if (!_Open)
                {
                    // Created only when no window with the new-project title was found.
                    ProjectForm projectForm = new ProjectForm(idaux,idi);
                    projectForm.MdiParent = ParentForm;
                    projectForm.Text = FormName;

                    // The Tag "New" is not of the "Edit-<id>" form, so the cancel handler's search
                    // does not match this window.
                    projectForm.Tag = "New";

                    projectForm.Show();
                    MDIMain MainMDI = (MDIMain)ParentForm;
                    MdiTab Tab = MainMDI.ultraTabbedMdiManager1.TabFromForm(projectForm);
                    // The new tab is placed right of this form's tab, as for an existing one.
                    Tab.Reposition(MainMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                }
                Program.SetProgressBarValue(1.0);
            }
            Program.DecWaitCursor();
        }

    private void ultraToolbarsManager1_buttonAddTaskClick()
        {
            Program.IncWaitCursor();

            // With no selection only the wait cursor count is raised and lowered.
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count > 0)
            {
                //Obtenemos el nodo seleccinado
                UltraTreeNode treeNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
                //saca la parte de la key se corresponde con el id de la tarea
                string id = treeNode.Tag.ToString().Split('|')[0];
                //Convertimos a int
                int ID = Convert.ToInt32(id);
                // The parent code is the first space-separated word of the node text.
                string codePadre = "";
                codePadre = treeNode.Text.Split(' ')[0];
                // When the text starts with a space the first word is empty, so the code is taken
                // from the second word instead.
                if (codePadre == "")
                {
                    //Para Verificar si hay asignada una tarea de tipo hito.
                    string sTemp = treeNode.Text.Split(' ')[1];
                    codePadre = sTemp.Split(' ')[0];
                }
                // The new code is the parent code plus the child count plus one: "1.2 Design" with
                // three children gives "1.2.4", and with no children "1.2.1".
                if (treeNode.Nodes.Count == 0)
                {
                    codePadre = codePadre + ".1";
                }
                else
                {
                    codePadre = codePadre + "." + (treeNode.Nodes.Count + 1).ToString();
                }

                //Creamos el formulario como un hijo y le pasamos el id de la tarea
                TaskForm tasker = new TaskForm(null, ID, codePadre);
                tasker.MdiParent = ParentForm;
                tasker.Tag = "NewTask";
                tasker.Text = projectStruct_str_flap_NewTask;
                tasker.Show();

            }
            Program.DecWaitCursor();
        }

    private void ultraToolbarsManager1_buttonAddTaskFaskClick()
    {
        // The quick-entry form is shown modally with the MDI parent.
        TaskRegisterFastForm f = new TaskRegisterFastForm(this.ParentForm);
        f.ShowDialog();
        
    }

    public void AddFastTask(String nameTask)
    {
        UltraTreeNode TaskParentNode, UltraParentnode;
        R_ActionPlanItem_Employee relacionTask;
        R_ActionPlanItem_Employee.DomainObjectID idRelacionTask;

        // Task names are separated by ';'; empty or blank entries are skipped further down.
        String[] Tasks = nameTask.Split(';');

        // The first selected node becomes the parent of every task created here.
        TaskParentNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

        string id = TaskParentNode.Tag.ToString().Split('|')[0];
        int ID = Convert.ToInt32(id);

        //Guardamos los datos del padre
        Prj_ActionPlanItem TaskPadre;
        using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
        {
            TaskPadre = new Prj_ActionPlanItemDao().Load(ID);
        };
        //Guardamos en UltraParentNode el ultimo nodo hijo
        UltraParentnode = TaskParentNode;
        // After the loop UltraParentnode is the last child, or the parent itself when it has no
        // children.
        foreach (var eachnode in TaskParentNode.Nodes)
        {
            UltraParentnode = eachnode;
        }

        // The next number follows the last part of the last child's code: "1.2.3 Test" gives parts
        // 1, 2, 3 and so codeSiguiente 4. Without children, or with a code without dots, numbering
        // starts at 1. A non-numeric last part makes the conversion fail.
        string ultimoCode = UltraParentnode.Text.ToString().Trim().Split(' ')[0];
        string[] partesCode = ultimoCode.Split('.');
        int codeSiguiente;
        if (UltraParentnode != TaskParentNode && partesCode.Length > 1)
            codeSiguiente = Convert.ToInt32(partesCode[partesCode.Length - 1]) + 1;
        else
            codeSiguiente = 1;

        foreach (string taskTmp in Tasks)
        {
            if (taskTmp.Trim().Length > 0)
            {
                // Each task is created in its own session, so tasks inserted before a failure
                // remain saved.
                using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
                {
                    Prj_ActionPlanItem taskAux = new Prj_ActionPlanItem();
                    //Montadno elcode de la subtarea con el code del padre
                    taskAux.Code = TaskPadre.Code + "." + codeSiguiente;
                    codeSiguiente++;

                    //Creamos el nodo
                    UltraTreeNode nodo = new UltraTreeNode();

                    //Guardamos los datos de la subtarea
                    taskAux.Name = taskTmp.Trim();
                    taskAux.CreationDate = DateTime.Now;
                    taskAux.Type = 'T';  //Todas las sububtareas seran de tipo tarea.
                    // Each new task is of type 'T' and takes the parent's current state.
                    taskAux.State = TaskPadre.State;   //Igual que el padre.

                    taskAux.Parent = TaskPadre;
                    if (!(TaskPadre.Responsible == null))
                        taskAux.Responsible = new Orh_Emp_EmployeeDao().Load(TaskPadre.Responsible.ID);
                    if (!(TaskPadre.CenterType == null))
                        taskAux.CenterType = new Gen_AdministrationItemDao().Load(TaskPadre.CenterType.ID);
                    // Insert returns the saved item, whose ID is then used in the node's Tag and
                    // Key.
                    taskAux = new Prj_ActionPlanItemDao().Insert(taskAux);
                    //Guardamos el nodo
                    nodo.Text = CreateNameNode(taskAux.Code) + " " + taskTmp.Trim();

                    // The Tag is "id|state of the parent" and the Key is "id|T", so the edit
                    // handler treats the node as a task.
                    nodo.Tag = taskAux.ID + "|" + TaskPadre.State;
                    nodo.Key = taskAux.ID + "|" + 'T';
                    nodo.LeftImages.Add(Resources._16_TASK2);


                    //Metemos el nodo al arbol
                    TaskParentNode.Nodes.Add(nodo);

                    // taskAux.Responsible was set above on this same condition, so the relation
                    // below can use its ID.
                    if (!(TaskPadre.Responsible == null))
                    {
                        Nullable<int> privilege = new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(TaskPadre.ID, TaskPadre.Responsible.ID);

                        idRelacionTask = new R_ActionPlanItem_Employee.DomainObjectID(taskAux.ID, taskAux.Responsible.ID);

                        relacionTask = new R_ActionPlanItem_Employee(idRelacionTask);

                        // Since a null privilege is not equal to 0, the value is copied in every
                        // case but 0: 3 gives 3, null gives null, while 0 leaves the relation's
                        // default.
                        if (privilege != 0 || privilege == null)
                        {
                            relacionTask.Privilege = privilege;
                        }
                        new R_ActionPlanItem_EmployeeDao().Insert(relacionTask);
                    }
                }
            }
        }
    }

    private void ultraToolbarsManager1_buttonEditClick()
        {
            Program.IncWaitCursor();
            UltraTreeNode treeNode = new UltraTreeNode();
            // The handler expects a selected node and acts on the first.
            treeNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            // The Key's second part chooses the window: 'Y' opens a project form, 'T' a task form,
            // and any other letter an area dialog.
            string type = treeNode.Key.ToString().Split('|')[1];

            // saca la parte de la key se corresponde con el id de la tarea
            string id = treeNode.Tag.ToString().Split('|')[0];
            int ID = Convert.ToInt32(id);

            Prj_ActionPlanItem projectAux;
            using (IntegraDBAccess.Core.NHSession sesion = new IntegraDBAccess.Core.NHSession())
            {
                // The item is loaded for every kind of node, though only the 'Y' case uses it.
                projectAux = new Prj_ActionPlanItemDao().Load(ID);
            };

            switch (type[0])
            {
                case 'Y':
                    {
                        bool open = false;
                        string ProjName = "Edit-" + projectAux.ID;

                        Form MainMDI = (MDIMain)ParentForm;
                        // An open form with Tag "Edit-<id>" is reused: its tab is moved right of
                        // this form's tab and activated.
                        foreach (Form childform in ParentForm.MdiChildren)
                        {
                            if (childform.Tag.ToString() == ProjName)
                            {
                                //Seleccionamos la tab del Form
                                MdiTab Tab = ((MDIMain)MainMDI).ultraTabbedMdiManager1.TabFromForm(childform);
                                Tab.Reposition(((MDIMain)MainMDI).ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                                //El Form hijo pasa a primer plano
                                childform.Activate();
                                open = true;
                                break;
                            }
                        }
                        if (!open)
                        {
                            MDIMain tmpM = (MDIMain)ParentForm;

                            //Realizamos el control del numero de Tabs que se pueden tener abiertos
                            if (tmpM.MaxTabsOpenedReached())
                            {
                                Program.DecWaitCursor();
                                return;
                            }

                            ProjectForm projectForm = new ProjectForm(projectAux);
                            projectForm.MdiParent = ParentForm;
                            string Form_Text = projectAux.Name;
                            // Titles longer than 50 characters are cut to 50 and end in "...": a
                            // 60-character name gives a 53-character title.
                            if (Form_Text.Length > 50)
                            {
                                Form_Text = Form_Text.Remove(50);
                                Form_Text += "...";
                            }
                            projectForm.Text = Form_Text;
                            
                            // This Tag is the one matched above and by the cancel handler when it
                            // updates an open project form.
                            projectForm.Tag = ProjName;
          
                            
                            projectForm.Show();
                            Infragistics.Win.UltraWinTabbedMdi.MdiTab Tab = tmpM.ultraTabbedMdiManager1.TabFromForm(projectForm);
                            Tab.Reposition(tmpM.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                        }
                        break;
                    }
                case 'T':
                    //saca la parte de la key se corresponde con el id de la tarea padre
                    {
                        // The project ID is taken from the parent node's Tag, so a 'T' node must
                        // have a parent.
                        string id2 = treeNode.Parent.Tag.ToString().Split('|')[0];
                        int projectID = Convert.ToInt32(id2);                       
                        // Montamos el nombre del formulario
                        bool open = false;
                        string TaskName = "TaskForm-" + ID;

                        MDIMain MainMDI = (MDIMain)ParentForm;

                        foreach (Form childform in ParentForm.MdiChildren)
                        {
                            // Open task forms are recognized by the Tag "TaskForm-<id>", the same
                            // tag set on a new one below.
                            if (childform.Tag.ToString() == TaskName)
                            {
                                //Seleccionamos la tab del Form
                                MdiTab Tab = MainMDI.ultraTabbedMdiManager1.TabFromForm(childform);
                                Tab.Reposition(MainMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                                //El Form hijo pasa a primer plano
                                childform.Activate();
                                open = true;
                                break;
                            }
                        }
                        if (!open)
                        {
                            // The tab limit is checked only when a new form must be created;
                            // reusing an open one is always allowed.
                            if (MainMDI.MaxTabsOpenedReached())
                            {
                                Program.DecWaitCursor();
                                return;
                            }

                            //Creamos el formulario como hijo
                            TaskForm newTask = new TaskForm(ID, projectID, null);


                            newTask.MdiParent = ParentForm;

                            newTask.Tag = "TaskForm-" + ID;

                            // Unlike the project form, the new task tab is not repositioned.
                            newTask.Show();
                        }
                        break;
                    }
                default:
                    {
                        int areaID = Convert.ToInt32(ID);
                        MDIMain mainMDI = (MDIMain)ParentForm;

                        //Controlamos que los tabs no superen el numero máximo.
                        if (mainMDI.MaxTabsOpenedReached())
                        {
                            Program.DecWaitCursor();
                            return;
                        }

                        // The area form is shown modally and receives the ID from the node's Tag.
                        AreaForm shaper = new AreaForm(areaID, ParentForm);
                        shaper.Text = projectStruct_lbl_FormArea;
                        shaper.ShowDialog();
                        break;

                    }
            }

            // Reached after every case except the early tab-limit returns, which lower the count
            // themselves.
            Program.DecWaitCursor();

            return;
        }
    }
}
