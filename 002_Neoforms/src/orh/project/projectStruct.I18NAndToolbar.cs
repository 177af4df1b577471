/*
 * Applies localized captions and tooltips to the form's toolbar tools, Gantt controls and context
 * menu, exposes the project shown in the Gantt, and routes toolbar events. Tool clicks are
 * dispatched by tool key to per-button handler methods, and a change in the cmbType combo reloads
 * the explorer tree for the view letter it holds, storing that letter in _TextView. The search
 * button walks the explorer tree's nodes, folds accented vowels in both the query and the node
 * text, and resumes from _indexLastFinded, so repeated clicks step through successive matches.
 * LoadI18N reads _showParticipantsInGantt, so the participants button text reflects that flag only
 * as it was when LoadI18N ran.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using NeoUtils;
using ZalnoTra;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinChart.Design;
using Infragistics.Win.UltraWinGrid;


namespace Neo.forms.orh.project
{
    /// <summary>
    /// Forma que contiene la estructura del proyecto
    /// </summary>
    public partial class projectStruct : Form
    {
        #region Carga i18n
        /// <summary>
        /// Carga el nombre de los componentes en el idioma correcto - internacionalizacion
        /// </summary>
        private void LoadI18N()
        {
            // Each tool is looked up by its key and given a caption and tooltip from the form's
            // localized string members; setting them through SharedProps applies them to the tool
            // as a whole rather than to a single placement.
            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Caption = projectStruct_btn_btnAdd;
            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.ToolTipText = projectStruct_btn_btnAdd_ToolTip;

            ultraToolbarsManager1.Tools["cmbType"].SharedProps.Caption = projectStruct_cmb_cmbType;
            ultraToolbarsManager1.Tools["cmbType"].SharedProps.ToolTipText = projectStruct_cmb_cmbType_ToolTip;

            ultraToolbarsManager1.Tools["btnSearch"].SharedProps.Caption = projectStruct_btn_btnSearch;
            ultraToolbarsManager1.Tools["btnSearch"].SharedProps.ToolTipText = projectStruct_btn_btnSearch_ToolTip;

           
            ultraToolbarsManager1.Tools["btnItemActions"].SharedProps.Caption = projectStruct_btn_btnItemActions;
            ultraToolbarsManager1.Tools["btnItemActions"].SharedProps.ToolTipText = projectStruct_btn_btnItemActionsToolTip;

                       
            // For some tools the tooltip is set before the caption; the order has no effect
            // because the two properties are independent.
            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText = projectStruct_btn_btnCancel_ToolTip;
            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancel_caption;

            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.ToolTipText = projectStruct_btn_btnEdit_ToolTip;
            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Caption = projectStruct_btn_btnEdit_caption;

            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.ToolTipText = projectStruct_btn_btnMoveLeft_ToolTip;
            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption = projectStruct_btn_btnMoveLeft_caption;

            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption = projectStruct_btn_btnMoveRight_caption;
            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.ToolTipText = projectStruct_btn_btnMoveRight_ToolTip;

            
            ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption = projectStruct_btn_btnAddProject;
            ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.ToolTipText = projectStruct_btn_btnAddProject_ToolTip;

            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Caption = projectStruct_btn_btnAddTask;
            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.ToolTipText = projectStruct_btn_btnAddTask_ToolTip;

            ultraToolbarsManager1.Tools["btnEditTask"].SharedProps.Caption = projectStruct_btn_btnEditTask_caption;
            ultraToolbarsManager1.Tools["btnEditTask"].SharedProps.ToolTipText = projectStruct_btn_btnEditTask_ToolTip;

            ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Caption = projectStruct_btn_btnAddArea;
            ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.ToolTipText = projectStruct_btn_btnAddArea_ToolTip;

            ultraToolbarsManager1.Tools["btnActive"].SharedProps.ToolTipText = projectStruct_btn_btnActive_ToolTip;
            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Caption = projectStruct_btn_btnActive_caption;

            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.ToolTipText = projectStruct_btn_btnDelete_ToolTip;
            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Caption = projectStruct_btn_btnDelete_caption;

            // The search text box only receives a tooltip; its content is the query typed by the
            // user and is read in ultraToolbarsManager1_buttonSearchClick.
            ultraToolbarsManager1.Tools["tbSearch"].SharedProps.ToolTipText = projectStruct_tb_tbSearch_ToolTip;

            ultraToolbarsManager1.Tools["ButtonMassivePrivilege"].SharedProps.Caption = projectStruct_btn_btnMassivePrivileges;
            ultraToolbarsManager1.Tools["ButtonMassivePrivilege"].SharedProps.ToolTipText = projectStruct_btn_btnMassivePrivileges_ToolTip;

            ultraToolbarsManager1.Tools["btnDuplicate"].SharedProps.ToolTipText = projectStruct_btn_btnDuplicate_ToolTip;
            ultraToolbarsManager1.Tools["btnDuplicate"].SharedProps.Caption = projectStruct_btn_btnDuplicate_caption;

            // btnAddTaskSpeed gets a caption but no tooltip here.
            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Caption = projectStruct_btn_btnAddTaskSpeed;
            
            // Visibility is forced every time LoadI18N runs, so btnDuplicate is shown and
            // btnSendMail is hidden regardless of any earlier setting.
            ultraToolbarsManager1.Tools["btnDuplicate"].SharedProps.Visible = true; 
            ultraToolbarsManager1.Tools["btnSendMail"].SharedProps.Visible = false; 

            neoUltraExplorerProject1.lblGanttMessage.Text = projectStruct_lbl_lblSelectProjectOrTaskToShowGantt;
            
            // The button text describes the action the click will perform: when participants are
            // currently shown the button offers to hide them, otherwise to show them.
            if (_showParticipantsInGantt)
            {
                neoUltraExplorerProject1.btnParticipants.Text = projectStruct_lbl_lblHideParticipants;
            }
            else
            {
                neoUltraExplorerProject1.btnParticipants.Text = projectStruct_lbl_lblShowParticipants;
            }

            // Labels for the context menu entries that insert above, below or under a node, and
            // for its cancel entry.
            this.toolStripMenuItemFront.Text = projectStruct_ContextMenu_lblInsertUp;
            this.toolStripMenuItemBack.Text = projectStruct_ContextMenu_lblInsertDown;
            this.toolStripMenuItemUnder.Text = projectStruct_ContextMenu_lblInsertUnder;
            this.toolStripMenuItemCancel.Text = projectStruct_ContextMenu_Cancel;

        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Retorna el proyecto seleccionado actualmente en el gantt
        /// </summary>
        public Prj_ActionPlanItem ProjectInGantt
        {
            // Plain backing field with no validation; null is stored as given.
            get {
                return _projectInGantt;
            }
            set {
                _projectInGantt = value;
            }
        }
        #endregion

        #region Eventos del menú principal
        /// <summary>
        /// Codigo que maneja los clics sobre los botones de la barra de herramientas.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The log records the caption, which is the localized text, while the switch below
            // routes on the key.
            Log.Write("projectStrcut.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            // Routing on Key keeps dispatch independent of the language in use; keys not listed
            // here, such as cmbType, tbSearch or btnItemActions, do nothing on click.
            switch (e.Tool.Key)
            {
                case "btnSearch":
                    ultraToolbarsManager1_buttonSearchClick();
                    break;
                case "btnCancel":
                    ultraToolbarsManager1_buttonCancelClick();
                    break;
                case "btnMoveLeft":
                    ultraToolbarsManager1_buttonMoveLeftClick();
                    break;
                case "btnMoveRight":
                    ultraToolbarsManager1_buttonMoveRightClick();
                    break;
                case "btn_Add_Project":
                    ultraToolbarsManager1_buttonAddProjectClick();
                    break;
                case "btnAddTask":
                    ultraToolbarsManager1_buttonAddTaskClick();
                    break;
                case "btnEdit":
                    ultraToolbarsManager1_buttonEditClick();
                    break;
                case "btnAddArea":
                    ultraToolbarsManager1_buttonAddAreaClick();
                    break;
                case "btnActive":
                    ultraToolbarsManager1_buttonActiveClick();
                    break;
                case "btnDelete":
                    ultraToolbarsManager1_buttonDeleteClick();
                    break;
                case "ButtonMassivePrivilege":
                    ultraToolbarsManager1_buttonMasivePrivilegeClick();
                    break;
                case "btnAddTaskSpeed":
                    ultraToolbarsManager1_buttonAddTaskFaskClick();
                    break;
                case "btnDuplicate":
                    ultraToolbarsManager1_buttonDuplicate();
                    break;
                case "btnSendMail":
                    ultraToolbarsManager1_buttonSendMail();
                    break;
            }
        }

        /// <summary>
        /// Codigo que Maneja el evento ValueChanged que se produce cuando cambia el combobox del panel explorador
        /// </summary>
        private void ultraToolbarsManager1_ToolValueChanged(object sender, ToolEventArgs e)
        {
            Log.Write("ProjectStruct.explorerToolbar_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);

            // Only the cmbType combo triggers a reload; value changes of other tools are logged
            // and ignored.
            if (e.Tool.Key == "cmbType")
            {
                // The wait cursor is incremented here and decremented after the switch, so the two
                // calls must stay paired around the reload.
                Program.IncWaitCursor();
                // Convert.ToChar accepts a one-character string or a char; a null value yields
                // '\0', which matches no case, so only the wait cursor is toggled.
                _TextView = Convert.ToChar(((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).Value);
                // Every case follows the same pattern: progress 0.2, reload areas and plan items,
                // load the tree for that view, then progress 1. E is execution, P proposed, H
                // historical, C pending to close, X cancelled; any other letter loads nothing.
                switch (_TextView)
                {
                    case 'E': //Ejecución Proyectos
                        Program.SetProgressBarValue(0.2);
                        LoadAreasAndPlanItems();
                        LoadActiveProjectsTree();
                        Program.SetProgressBarValue(1);
                        break;
                    case 'P': //Proyectos Propuestos
                        Program.SetProgressBarValue(0.2);
                        LoadAreasAndPlanItems();
                        LoadProposalPlanItem();
                        Program.SetProgressBarValue(1);
                        break;
                    case 'H': //Proyectos Históricos
                        Program.SetProgressBarValue(0.2);
                        LoadAreasAndPlanItems();
                        LoadHistoryProjectsTree();
                        Program.SetProgressBarValue(1);
                        break;
                    case 'C': //Proyectos Pendientes de cerrar
                        Program.SetProgressBarValue(0.2);
                        LoadAreasAndPlanItems();
                        LoadPendentToCloseTree();
                        Program.SetProgressBarValue(1);
                        break;
                    case 'X': //Proyectos Cancelados
                        Program.SetProgressBarValue(0.2);
                        LoadAreasAndPlanItems();
                        LoadCancelledProjectsTree();
                        Program.SetProgressBarValue(1);
                        break;
                }
                Program.DecWaitCursor();
            }
        }

        /// <summary>
        /// Busca en la estructura de arbol el texto indicado en el textBox
        /// </summary>
        void ultraToolbarsManager1_buttonSearchClick()
        {
            Log.Write("projectStrcut.ultraToolbarsManager1_buttonSearchClick", Log.DEBUG);
            // The query is lowercased and trimmed so that case and surrounding spaces do not
            // affect matching; an all-blank entry becomes empty and shows an info message instead
            // of searching.
            string textToSearch = ((TextBoxTool)ultraToolbarsManager1.Tools["tbSearch"]).Text.ToLower().Trim();
            if (textToSearch == "")
            {
                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strEnterTextToSearch);
            }
            else
            {
                // The replace_*_Accents patterns fold the query's vowels to plain a, e, i, o, u;
                // the same folding is applied to each node's text below, so both sides are
                // compared in the same form.
                textToSearch = replace_a_Accents.Replace(textToSearch, "a");
                textToSearch = replace_e_Accents.Replace(textToSearch, "e");
                textToSearch = replace_i_Accents.Replace(textToSearch, "i");
                textToSearch = replace_o_Accents.Replace(textToSearch, "o");
                textToSearch = replace_u_Accents.Replace(textToSearch, "u");

                Program.IncWaitCursor();
                // The list is rebuilt on every click, so it reflects the current tree, but
                // _indexLastFinded still indexes into the new list as if it were the previous one.
                _nodesList = new System.Collections.Generic.List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
                // Root nodes themselves are never added; only nodes from the first level down are
                // searched.
                foreach (UltraTreeNode rootNode in neoUltraExplorerProject1.explorerTree.RootNodes)
                {
                    foreach (UltraTreeNode firstLevel in rootNode.Nodes)
                    {
                        _nodesList.Add(firstLevel);
                        // Each first-level node is added before its children are passed to
                        // AddRecursive, and the list order decides which match comes next.
                        AddRecursive(firstLevel.Nodes);
                    }
                }

                bool bFindIt = false;
                // Starting at _indexLastFinded continues after the previous match. Example:
                // matches at positions 3 and 7; the first click selects 3 and stores 4, the second
                // selects 7 and stores 8, the third finds none and resets to 0, so the fourth
                // selects 3 again. Changing the query does not reset the index.
                for(int i = _indexLastFinded; i < _nodesList.Count ; i++)
                {
                    UltraTreeNode tn = _nodesList[i];
                    
                    // Lowercased to match the lowercased query before accent folding.
                    string cmpName = tn.Text.ToLower();

                    cmpName = replace_a_Accents.Replace(cmpName, "a");
                    cmpName = replace_e_Accents.Replace(cmpName, "e");
                    cmpName = replace_i_Accents.Replace(cmpName, "i");
                    cmpName = replace_o_Accents.Replace(cmpName, "o");
                    cmpName = replace_u_Accents.Replace(cmpName, "u");

                    if (cmpName.Contains(textToSearch))
                    {
                        //limpiamos la seleccion previa
                        neoUltraExplorerProject1.explorerTree.SelectedNodes.Clear();

                        //marcamos y expandimos el nodo que cumple la condicion
                        tn.Selected = true;
                        // Every listed node is at least first level, so Parent is a root node and
                        // is never null; the grandparent is checked because a first-level node's
                        // parent has none. Only these two ancestors are expanded.
                        tn.Parent.Expanded = true;
                        if (tn.Parent.Parent != null)
                            tn.Parent.Parent.Expanded = true;

                        //guardamos el nuevo indice
                        _indexLastFinded = i + 1;
                        //se scrolea hasta el nodo
                        tn.BringIntoView();
                        // Only the first match from the start index is selected per click.
                        bFindIt = true;
                        break;
                    }
                }

                // Index 0 means the scan covered the whole list, so nothing matches at all;
                // otherwise the scan started mid-list and the end was reached. Both paths reset
                // the index so the next click restarts from the beginning.
                if (bFindIt == false && _indexLastFinded == 0)
                {
                    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strNoMatchesFound);
                    _indexLastFinded = 0;
                }
                else if (bFindIt == false)
                {
                    // This branch also runs when _indexLastFinded is at or past the rebuilt list's
                    // count, since the loop then performs no iterations.
                    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strNoMoreMatchesFound);
                    _indexLastFinded = 0;
                }


                // Balances the IncWaitCursor call made before the scan; the empty-query branch
                // never increments, so it does not decrement either.
                Program.DecWaitCursor();
            }
        }



        #endregion
    }

}
