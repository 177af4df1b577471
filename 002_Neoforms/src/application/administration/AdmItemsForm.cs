/*
 * Administration screen for browsing and maintaining Gen_AdministrationItem records one type at a
 * time. The toolbar combo offers the item types allowed for the current Program.CompanyName, which
 * is compared against one fixed company value throughout the form. Changing the combo runs
 * BindTree, which loads that type's items and builds a tree from their Parent links. Selecting
 * tree nodes runs BindList, which shows the selected items or their descendants in the grid. Add,
 * edit and double-click actions open one of several edit dialogs, chosen by company and type
 * flags. After a saved dialog or a delete, the tree is rebuilt and the affected node is reselected
 * by its key; a delete also closes related MDI child forms.
 */
using System;
using System.Windows.Forms;
using ZalnoTra;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.forms.orh.employee;
using Neo.forms.orh.project;
using Neo.forms.orh;
using System.Collections.Generic;
using integradbaccess.util;
using System.Data;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using IntegraDBAccess.Core;
using NeoUtils;

namespace Neo.forms.application.administration
{
    /// <summary>
    /// Every tree node below the root carries the item ID as both Tag and Key. Handlers convert Tag
    /// to int for edits, and use GetNodeByKey to find nodes again after each rebuild. Only the root
    /// carries the Tag "0-R".
    /// </summary>
    public class AdmItemsForm : System.Windows.Forms.Form
    {
        #region Variables


        /// <summary>
        /// Resource manager over the "labels" assembly, created in InitializeLabels and read only
        /// there.
        /// </summary>
        ResourceManager rm = null;
        #region Labels
        /// <summary>
        /// ***** NO BORRAR ****
        /// </summary>
        private string AdmItemsForm_btn_btnAdd = "";
        /// <summary>
        /// Each label field below is filled in InitializeLabels by a GetString call whose key is
        /// spelled exactly like the field name.
        /// </summary>
        private string AdmItemsForm_btn_btnAdd_ToolTip = "";
        private string AdmItemsForm_btn_btnDelete = "";
        private string AdmItemsForm_btn_btnDelete_ToolTip = "";
        private string AdmItemsForm_btn_btnEdit = "";
        private string AdmItemsForm_btn_btnEdit_ToolTip = "";
        private string AdmItemsForm_btn_btnSave = "";
        private string AdmItemsForm_btn_btnSave_Tooltip = "";
        private string AdmItemsForm_cmb_cmbAdmItems = "";
        private string AdmItemsForm_cmb_cmbAdmItems_Tooltip = "";
        private string AdmItemsForm_grid_Column_Name = "";
        private string AdmItemsForm_lbl_grid_COLUMN_NAME = "";
        private string AdmItemsForm_lbl_grid_COLUMN_PARENT = "";
        private string AdmItemsForm_title = "";
        private string AdmItemsForm_str_strCantDeleteNodeBecauseHasChildren = "";
        private string AdmItemsForm_str_strError = "";
        private string AdmItemsForm_str_strSureToDelete = "";
        private string AdmItemsForm_str_strHasDependencies = "";
        private string AdmItemsForm_str_strMustSelectItem = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PAYTYPE = "";
        private string AdmItemsForm_lbl_lblAdmItemType_COSTCENTER = "";
        private string AdmItemsForm_lbl_lblAdmItemType_LEVEL = "";
        private string AdmItemsForm_lbl_lblAdmItemType_CONTRACTS = "";
        private string AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP = "";
        private string AdmItemsForm_lbl_lblAdmItemType_WORKCENTER = "";
        private string AdmItemsForm_lbl_lblAdmItemType_NACIONALITY = "";
        private string AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION = "";
        private string AdmItemsForm_lbl_lblAdmItemType_LANGUAGELEVELS = "";
        private string AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA = "";
        private string AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECT_CENTER_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_DOCUMENTTYPE = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PAYTYPE_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECT_FINANCIAL_TYPE_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECT_INICIATIVE_TYPE_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECT_NOTIFICATION_TYPE_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECT_PARTICIPATION_TYPE_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECT_SCOPE_TYPE_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECT_TYPE_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOREXPENSES = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATORINCOMES = "";
        private string AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOROUTOFBUDGET = "";
        private string AdmitemsForm_lbl_lblAdmItemType_ROL_PARTICIPANT_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_COSTCENTER_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_WORKCENTER_SYREREN = "";
        private string AdmItemsForm_lbl_lblAdmItemType_BUDGETENTRY = "";
        /// <summary>
        /// FIN NO BORRAR
        /// </summary>
        #endregion
        bool _selectingNodes = false;
        /// <summary>
        /// Assigned only in BindTree, and only when CompanyName differs from the tested value. It
        /// is true while the combo holds type code "PD", and it routes add and edit to
        /// AdmItemEditFormProjects.
        /// </summary>
        bool _projectCenterSelected = false;
        /// <summary>
        /// True for the codes "II", "IE" and "IP". It routes add and edit to
        /// AdmItemEditFormIndicatorProjects, and makes btnAdd use the selected node's first-level
        /// ancestor as the new item's parent.
        /// </summary>
        bool _indicatorsSelected = false;
        /// <summary>
        /// True for code "BE". It only changes how btnAdd picks the parent (the selected node
        /// itself); dialogs for this type still go through the AdmItemEditFormSimpleProjects
        /// branch.
        /// </summary>
        bool _budgetEntrySelected = false;
        /// <summary>
        /// Items of the current type as returned by ListByType. BindTree replaces the list, and
        /// LoadAdmItemsRecursive scans all of it at every tree level.
        /// </summary>
        List<integradbaccess.Domain.Gen_AdministrationItem> _admItemList = new List<Gen_AdministrationItem>();
        /// <summary>
        /// One table shared by BindList and LoadRecursiveDatatable. Its columns and rows are
        /// cleared and rebuilt on each BindList, and it stays bound to the explorer grid.
        /// </summary>
        System.Data.DataTable _auxTable = new DataTable();
        /// <summary>
        /// Display text the combo should start on. BindCmbTypes compares it with the localized
        /// names, not the type codes; only the one-argument constructor sets it.
        /// </summary>
        private string _nameToSelect = "";
        #endregion Variables
        
        #region Constructors

        /// <summary>
        /// Constructor que deja seleccionado en el combo el tipo con el nombre indicado
        /// </summary>
        /// <param name="nameToSelect"></param>
        public AdmItemsForm(string nameToSelect)
        {
            // Must run first, because the toolbar tools and the explorer control used below are
            // created there.
            InitializeComponent();
            _nameToSelect = nameToSelect;
            
            // Keeps this form's toolbar from being merged into the MDI parent's toolbars.
            ultraToolbarsManager1.MdiMergeable = false;
            // Progress is reported as fractions rising from 0.35 to 1.00 while the form is being
            // built.
            Program.SetProgressBarValue(0.35);
            // Labels are loaded before LoadI18N and BindCmbTypes, because both of them read the
            // label fields.
            InitializeLabels();
            LoadI18N();
            Program.SetProgressBarValue(0.55);
            // Fills the type combo and selects an entry. The tree itself is built by BindTree from
            // ultraToolbarsManager1_ToolValueChanged, not from the constructor.
            BindCmbTypes();
            Program.SetProgressBarValue(0.85);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.00);
            this.Icon = Properties.Resources._16_GEAR;
            // Replaces the "AdmItemsForm" text set by InitializeComponent with the localized
            // title.
            this.Text = AdmItemsForm_title;
        }

        /// <summary>
        /// Constructor general
        /// </summary>
        public AdmItemsForm()
        {
            // Same sequence as the one-argument constructor, but _nameToSelect keeps its initial
            // value.
            InitializeComponent();
            
            ultraToolbarsManager1.MdiMergeable = false;
            Program.SetProgressBarValue(0.35);
            InitializeLabels();
            LoadI18N();
            Program.SetProgressBarValue(0.55);
            BindCmbTypes();
            Program.SetProgressBarValue(0.85);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.00);
            this.Icon = Properties.Resources._16_GEAR;
            this.Text = AdmItemsForm_title;
        }
        #endregion

        #region I18N

        /// <summary>
        /// Carga los textos desde el ensamblado de recursos "labels"
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load throws if the "labels" assembly cannot be resolved, so the form cannot
            // be constructed without it.
            Assembly labelsAssembly = Assembly.Load("labels");
            rm = new ResourceManager("labels", labelsAssembly);
            if (rm != null)
            {
                // ResourceManager.GetString returns null for a key missing from the resources. A
                // missing entry therefore leaves the field null rather than its initial value.
                AdmItemsForm_title = rm.GetString("AdmItemsForm_title");
                AdmItemsForm_btn_btnSave = rm.GetString("AdmItemsForm_btn_btnSave");
                AdmItemsForm_btn_btnSave_Tooltip = rm.GetString("AdmItemsForm_btn_btnSave_Tooltip");
                AdmItemsForm_cmb_cmbAdmItems = rm.GetString("AdmItemsForm_cmb_cmbAdmItems");
                AdmItemsForm_grid_Column_Name = rm.GetString("AdmItemsForm_grid_Column_Name");
                AdmItemsForm_str_strCantDeleteNodeBecauseHasChildren = rm.GetString("AdmItemsForm_str_strCantDeleteNodeBecauseHasChildren");
                AdmItemsForm_str_strError = rm.GetString("AdmItemsForm_str_strError");
                AdmItemsForm_str_strSureToDelete = rm.GetString("AdmItemsForm_str_strSureToDelete");
                AdmItemsForm_lbl_lblAdmItemType_PAYTYPE = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PAYTYPE");
                AdmItemsForm_lbl_lblAdmItemType_COSTCENTER = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_COSTCENTER");
                AdmItemsForm_lbl_lblAdmItemType_LEVEL = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_LEVEL");
                AdmItemsForm_lbl_lblAdmItemType_CONTRACTS = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CONTRACTS");
                AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP");
                AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY");
                AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP");
                AdmItemsForm_lbl_lblAdmItemType_WORKCENTER = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_WORKCENTER");
                AdmItemsForm_lbl_lblAdmItemType_NACIONALITY = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_NACIONALITY");
                AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION");
                AdmItemsForm_lbl_lblAdmItemType_LANGUAGELEVELS = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_LANGUAGELEVELS");
                AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS");
                AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA");
                AdmItemsForm_str_strHasDependencies = rm.GetString("AdmItemsForm_str_strHasDependencies");
                AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS");
                AdmItemsForm_btn_btnAdd = rm.GetString("AdmItemsForm_btn_btnAdd");
                AdmItemsForm_btn_btnDelete = rm.GetString("AdmItemsForm_btn_btnDelete");
                AdmItemsForm_btn_btnAdd_ToolTip = rm.GetString("AdmItemsForm_btn_btnAdd_ToolTip");
                AdmItemsForm_btn_btnDelete_ToolTip = rm.GetString("AdmItemsForm_btn_btnDelete_ToolTip");
                AdmItemsForm_lbl_grid_COLUMN_NAME = rm.GetString("AdmItemsForm_lbl_grid_COLUMN_NAME");
                AdmItemsForm_lbl_grid_COLUMN_PARENT = rm.GetString("AdmItemsForm_lbl_grid_COLUMN_PARENT");
                AdmItemsForm_str_strMustSelectItem = rm.GetString("AdmItemsForm_str_strMustSelectItem");
                AdmItemsForm_btn_btnEdit = rm.GetString("AdmItemsForm_btn_btnEdit");
                AdmItemsForm_btn_btnEdit_ToolTip = rm.GetString("AdmItemsForm_btn_btnEdit_ToolTip");
                AdmItemsForm_cmb_cmbAdmItems_Tooltip = rm.GetString("AdmItemsForm_cmb_cmbAdmItems_Tooltip");
                AdmItemsForm_lbl_lblAdmItemType_PROJECT_CENTER_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECT_CENTER_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_DOCUMENTTYPE = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_DOCUMENTTYPE");
                AdmItemsForm_lbl_lblAdmItemType_PAYTYPE_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PAYTYPE_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_PROJECT_FINANCIAL_TYPE_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECT_FINANCIAL_TYPE_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_PROJECT_INICIATIVE_TYPE_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECT_INICIATIVE_TYPE_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_PROJECT_NOTIFICATION_TYPE_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECT_NOTIFICATION_TYPE_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_PROJECT_PARTICIPATION_TYPE_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECT_PARTICIPATION_TYPE_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_PROJECT_SCOPE_TYPE_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECT_SCOPE_TYPE_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_PROJECT_TYPE_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECT_TYPE_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOREXPENSES = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOREXPENSES");
                AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATORINCOMES = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATORINCOMES");
                AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOROUTOFBUDGET = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOROUTOFBUDGET");
                AdmitemsForm_lbl_lblAdmItemType_ROL_PARTICIPANT_SYREREN = rm.GetString("AdmitemsForm_lbl_lblAdmItemType_ROL_PARTICIPANT_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_COSTCENTER_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_COSTCENTER_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_WORKCENTER_SYREREN = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_WORKCENTER_SYREREN");
                AdmItemsForm_lbl_lblAdmItemType_BUDGETENTRY = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_BUDGETENTRY");
            }
        }

        /// <summary>
        /// Aplica los textos cargados a las herramientas de la barra
        /// </summary>
        private void LoadI18N()
        {
            // These captions replace the placeholders ("btnAdd" and so on) assigned in
            // InitializeComponent. The Tools collection holds the shared definitions, so the
            // toolbar instances pick up the text through SharedProps.
            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Caption = AdmItemsForm_btn_btnAdd;
            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.ToolTipText = AdmItemsForm_btn_btnAdd_ToolTip;
            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Caption = AdmItemsForm_btn_btnDelete;
            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.ToolTipText = AdmItemsForm_btn_btnDelete_ToolTip;
            ultraToolbarsManager1.Tools["cmbAdmItems"].SharedProps.Caption = AdmItemsForm_cmb_cmbAdmItems;
            ultraToolbarsManager1.Tools["cmbAdmItems"].SharedProps.ToolTipText = AdmItemsForm_cmb_cmbAdmItems_Tooltip;
            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Caption = AdmItemsForm_btn_btnEdit;
            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.ToolTipText = AdmItemsForm_btn_btnEdit_ToolTip;
        }
        #endregion I18N

        #region Operations

        /// <summary>
        /// Gets the selected ValueListItem.
        /// </summary>
        /// <returns></returns>
        private Infragistics.Win.ValueListItem GetSelectedValueListItem()
        {
            // Each item of this combo carries the type code as DataValue and the localized name as
            // DisplayText, as added in BindCmbTypes.
            Infragistics.Win.UltraWinToolbars.ComboBoxTool oTool = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)ultraToolbarsManager1.Tools["cmbAdmItems"];
            // BindTree and the add path dereference the result directly, so they rely on
            // BindCmbTypes having set a selection.
            return ((Infragistics.Win.ValueListItem)oTool.SelectedItem);
        }
        
        /// <summary>
        /// BindTree: Rellena el Tree con los ítems de administración del 
        /// tipo seleccionado en el combo
        /// </summary>
        private void BindTree()
        {
            Log.Write("AdmItemsForm.BindTree:", Log.DEBUG);
            // The type code, such as "PD" or "TI", drives both the query and the flag settings
            // below.
            string selectedItem = GetSelectedValueListItem().DataValue.ToString();
            //Rellenamos el objeto de resultados
            _admItemList = new List<Gen_AdministrationItem>();
            // The DAO call runs inside an NHSession scope that is disposed right after the list is
            // fetched; the items are used after that.
            using (new NHSession())
                _admItemList = new Gen_AdministrationItemDao().ListByType(selectedItem);
            // The three type flags are recomputed only in this branch. When CompanyName equals the
            // tested value they keep whatever values they had.
            if (Program.CompanyName != "CALNEREN")
            {
                if (selectedItem == "PD")
                    _projectCenterSelected = true;
                else
                    _projectCenterSelected = false;

                // Example: code "IE" sets _indicatorsSelected to true and the other two flags to
                // false, so add and edit go to AdmItemEditFormIndicatorProjects.
                if (selectedItem == "II" || selectedItem == "IE" || selectedItem == "IP")
                    _indicatorsSelected = true;
                else
                    _indicatorsSelected = false;

                if (selectedItem == "BE")
                    _budgetEntrySelected = true;
                else
                    _budgetEntrySelected = false;
            }

            // Synthetic root that shows the type's display name. It has no Key, and its Tag "0-R"
            // is how BindList and neoUltraExplorer1_gridViewEvent recognise it.
            UltraTreeNode raizArbol = new UltraTreeNode();
            raizArbol.Text = GetSelectedValueListItem().DisplayText;
            raizArbol.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            raizArbol.Tag = "0-R";
            raizArbol.LeftImages.Add(Properties.Resources._16_FOLDER);
            raizArbol.Expanded = true;
            raizArbol.Override.NodeSpacingBefore = 2;
            //Recorremos los que no tengan padre que estáran en la rama 0
            foreach (Gen_AdministrationItem item in _admItemList)
	        {
                // Only parentless items become first-level nodes; LoadAdmItemsRecursive attaches
                // all others. An item whose Parent never appears as a node is therefore not shown
                // in the tree.
                if (item.Parent == null)
                {
                    UltraTreeNode hijoArbol = new UltraTreeNode();
                    hijoArbol.Text = item.Name;
                    hijoArbol.Expanded = true;
                    hijoArbol.Override.NodeSpacingBefore = 2;
                    // Both hold the ID. Tag is converted back to int by the edit and delete code,
                    // and Key lets GetNodeByKey find the node after a rebuild.
                    hijoArbol.Tag = item.ID.ToString();
                    hijoArbol.Key = item.ID.ToString();
                    hijoArbol.LeftImages.Add(Properties.Resources._16_TOOLS);
                    raizArbol.Nodes.Add(hijoArbol);
                }
	        }
            //Recursivo para el resto
            LoadAdmItemsRecursive(raizArbol.Nodes);
            //Refrescamos el control
            UltraTreeNode treeNodeRoot = new UltraTreeNode();
            treeNodeRoot.Nodes.Add(raizArbol);
            // Clearing first keeps the new root at RootNodes[0]. The add, delete and double-click
            // handlers compare against that node to reject the root.
            neoUltraExplorer1.explorerTree.RootNodes.Clear();
            neoUltraExplorer1.explorerTree.RootNodes.Add(raizArbol);
            // Overrides the TreeMultiSelect setting from InitializeComponent, so the handlers that
            // test SelectedNodes.Count == 1 see at most one node.
            neoUltraExplorer1.explorerTree.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            // The root is left selected after every rebuild; callers that want another node
            // reselect it by key afterwards.
            neoUltraExplorer1.explorerTree.RootNodes[0].Selected = true;
        }
        /// <summary>
        /// Recursivo para construir el arbol
        /// </summary>
        /// <param name="nodes"></param>
        private void LoadAdmItemsRecursive(TreeNodesCollection nodes)
        {
            // For each node at this level, scans the whole _admItemList for items whose Parent.ID
            // equals the node's Tag. Cost therefore grows with nodes times items.
            foreach (UltraTreeNode nodo in nodes)
            {
                nodo.Override.NodeSpacingBefore = 2;
                // Only item nodes reach this line, because BindTree passes the root's children and
                // not the root. Convert.ToInt32 would throw a FormatException on the "0-R" tag.
                int idNodoActual = Convert.ToInt32(nodo.Tag.ToString());
                bool tieneHijos = false;
                foreach (Gen_AdministrationItem item in _admItemList)
                {
                    if (item.Parent != null)
                    {
                        if (item.Parent.ID == idNodoActual)
                        {
                            // Unlike first-level nodes, these are not set Expanded. The reselect
                            // loops in the handlers expand ancestors when a node must be shown.
                            UltraTreeNode hijoArbol = new UltraTreeNode();
                            hijoArbol.Text = item.Name;
                            hijoArbol.Tag = item.ID.ToString();
                            hijoArbol.Key = item.ID.ToString();
                            hijoArbol.LeftImages.Add(Properties.Resources._16_TOOLS);
                            nodo.Nodes.Add(hijoArbol);
                            tieneHijos = true;
                        }
                    }
                }
                // Recursion happens only below nodes that received children. Example: items 7 (no
                // parent), 12 (parent 7) and 15 (parent 12). BindTree adds 7, this call adds 12
                // under 7, and the recursion on 7's nodes adds 15 under 12.
                if (tieneHijos)
                    LoadAdmItemsRecursive(nodo.Nodes);
            }
        }

         /// <summary>
        /// BindList: Rellena la rejilla con los datos seleccionados del árbol
        /// </summary>
        private void BindList()
        {
            // Columns and rows are both cleared, so the schema is rebuilt each time with captions
            // from the current label fields.
            _auxTable.Columns.Clear();
            _auxTable.Rows.Clear();
            //Creamos las columnas del DataTable
            DataColumn dc = new DataColumn();
            // Only ID is typed Int32; Name and Parent keep DataColumn's default string type.
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "ID";
            _auxTable.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Name";
            dc.Caption = AdmItemsForm_lbl_grid_COLUMN_NAME;
            _auxTable.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Parent";
            dc.Caption = AdmItemsForm_lbl_grid_COLUMN_PARENT;
            _auxTable.Columns.Add(dc);

            //Recorremos los Nodos seleccionados del árbol
            foreach (UltraTreeNode item in neoUltraExplorer1.explorerTree.SelectedNodes)
            {
                // A selected leaf item adds itself, while the root or a node with children adds
                // only its descendants. Example: selecting 7 with child 12 and grandchild 15 gives
                // rows 12 and 15; selecting the root lists every item in the tree.
                if (item.Nodes.Count == 0 && item.Tag.ToString() != "0-R")
                {
                    //Añadimos un registro a la tabla
                    DataRow row = _auxTable.NewRow();
                    row["ID"] = Convert.ToInt32(item.Tag);
                    row["Name"] = item.Text;
                    // For a first-level leaf the parent is the root, so Parent holds the type's
                    // display name.
                    row["Parent"] = item.Parent.Text;
                    _auxTable.Rows.Add(row);
                }
                else
                {
                    LoadRecursiveDatatable(item.Nodes);
                }
            }
            // Layout is applied after DataSource is set, once the grid has the ID, Name and Parent
            // columns of _auxTable. ID stays hidden but is read back by the grid double-click and
            // selection handlers.
            neoUltraExplorer1.explorerGrid.UsePercentualWidths = false;
            neoUltraExplorer1.explorerGrid.AutoResizeColumns = false;
            neoUltraExplorer1.explorerGrid.DataSource = _auxTable;
            neoUltraExplorer1.explorerGrid.GroupByBoxHidden = true;
            neoUltraExplorer1.explorerGrid.Column("ID").Hidden = true;
            neoUltraExplorer1.explorerGrid.Column("Name").Width = 300;
            neoUltraExplorer1.explorerGrid.Column("Parent").Width = 200;
            neoUltraExplorer1.explorerGrid.Column("Parent").Hidden = true;
            neoUltraExplorer1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            // Disabled activation makes Name and Parent read-only in the grid; changes go through
            // the edit dialogs.
            neoUltraExplorer1.explorerGrid.Column("Name").CellActivation = Activation.Disabled;
            neoUltraExplorer1.explorerGrid.Column("Parent").CellActivation = Activation.Disabled;
            // Sorts by Name in ascending order without grouping; the two false arguments are
            // descending and group-by.
            neoUltraExplorer1.explorerGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Name", false, false);
        }
        /// <summary>
        /// Recursivo de carga del DataTable
        /// </summary>
        /// <param name="nodes"></param>
        private void LoadRecursiveDatatable(TreeNodesCollection nodes)
        {
            // Adds every node at every depth below the given collection, each row naming its
            // immediate parent's text. Nodes with children are not skipped here, unlike in
            // BindList's top-level loop.
            foreach (UltraTreeNode item in nodes)
            {
                DataRow row = _auxTable.NewRow();
                row["ID"] = Convert.ToInt32(item.Tag);
                row["Name"] = item.Text;
                row["Parent"] = item.Parent.Text;
                _auxTable.Rows.Add(row);
                // Recursing after adding the row puts each parent ahead of its children in the
                // table.
                LoadRecursiveDatatable(item.Nodes);
            }
        }
        /// <summary>
        /// Nos cerramos todas los formularios con o sin cambios.
        /// </summary>
        private void CloseAllEmpFormsWithousSave()
        {
            // The Tag prefix and form type are chosen by CompanyName. Forms are matched by the
            // start of their Tag string, and the cast expects every match to be of the
            // corresponding form type.
            string formName = "";
            if (Program.CompanyName == "CALNEREN")
            {
                formName = "EmployeeForm";
                // ParentForm is this form's MDI parent. MdiChildren returns an array, so closing
                // forms inside the loop does not change the sequence being walked.
                foreach (Form frm in ParentForm.MdiChildren)
                {
                    if (frm.Tag.ToString().StartsWith(formName))
                    {
                        ((EmployeeForm)frm).CloseWithoutSave = true;
                        // CloseWithoutSave is set before Close, so the flag is already in place
                        // when the child form handles its closing.
                        frm.Close();
                    }
                }
            }
            else
            {
                formName = "ProjectEmployeeForm";
                foreach (Form frm in ParentForm.MdiChildren)
                {
                    if (frm.Tag.ToString().StartsWith(formName))
                    {
                        ((ProjectEmployeeForm)frm).CloseWithoutSave = true;
                        frm.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Nos cerramos todas las tareas y proyectos abiertos
        /// </summary>
        private void CloseAllProjectAndTaskForms()
        {
            Log.Write("AdmItemsForm.CloseAllProjectAndTaskForms", Log.DEBUG);

            // Both prefixes are matched with StartsWith, so any MDI child whose Tag begins with
            // "Edit" is closed along with the task forms.
            string formName = "TaskForm";
            string formNameEdit = "Edit"; //ProjectForm
            foreach (Form frm in ParentForm.MdiChildren)
            {
                if (frm.Tag.ToString().StartsWith(formName) || frm.Tag.ToString().StartsWith(formNameEdit))
                {
                    frm.Close();
                }
            }
        }

        /// <summary>
        /// BindCmbTypes: Carga el combo de tipos de ítems de administración
        /// </summary>
        private void BindCmbTypes()
        {
            Log.Write("AdmItemsForm.BindCmbTypes:", Log.DEBUG);

            // Same combo tool that GetSelectedValueListItem reads from.
            Infragistics.Win.UltraWinToolbars.ComboBoxTool oTool = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)ultraToolbarsManager1.Tools["cmbAdmItems"];
            List<string> types = new List<string>();
            List<Gen_AdministrationParameterType> param = new List<Gen_AdministrationParameterType>();

            // Each branch builds the list of type codes to offer, fetches their
            // Gen_AdministrationParameterType rows, and swaps each row's Name for a localized
            // label. Codes without a matching case keep the name stored for them.
            if (Program.CompanyName == "CALNEREN")
            {
                types.Add("TI"); //PAYTYPE
                types.Add("CC"); //COSTCENTER
                types.Add("WL"); //LEVEL
                types.Add("TC"); //CONTRACTS
                types.Add("GC"); //CATEGORYGROUP
                types.Add("CP"); //PROFESIONALCATEGORY
                types.Add("PG"); //PROFESSIONALGROUP
                types.Add("CT"); //WORKCENTER
                types.Add("NC"); //NACIONALITY
                types.Add("ES"); //QUALIFICATION
                types.Add("AL"); //CONTRACTHIREREASONS
                types.Add("LA"); //PROFESSIONALAREA
                types.Add("BA"); //CONTRACTOUTREASONS
                // The items are cleared before the new list is added, so a repeated call does not
                // duplicate entries.
                oTool.ValueList.ValueListItems.Clear();
                using (new NHSession())
                    param = new Gen_AdministrationParameterTypeDao().ListByTypes(types);
                foreach (Gen_AdministrationParameterType item in param)
                {
                    // Only Name changes on the fetched objects; the IDs stay the type codes that
                    // BindTree later passes to ListByType.
                    switch (item.ID)
                    {
                        case "TI":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PAYTYPE;
                            break;
                        case "CC":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_COSTCENTER;
                            break;
                        case "WL":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_LEVEL;
                            break;
                        case "TC":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_CONTRACTS;
                            break;
                        case "GC":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP;
                            break;
                        case "CP":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY;
                            break;
                        case "PG":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP;
                            break;
                        case "CT":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_WORKCENTER;
                            break;
                        case "NC":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_NACIONALITY;
                            break;
                        case "ES":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION;
                            break;
                        case "AL":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS;
                            break;
                        case "LA":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA;
                            break;
                        case "BA":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS;
                            break;
                        default:
                            break;
                    }
                }
            }
            else //SYREREN
            {
                // Reads the system option through Gen_SystemOptionDao; only when it equals "Y" are
                // the six project type codes added.
                bool indFlexUsers = false;
                using (NHSession nhSession = new NHSession())
                {
                    if (new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWFEATURES", "Y"))
                        indFlexUsers = true;
                }
                types.Add("CC"); // Administración gestores económicos
                types.Add("CT"); // Administración Centros de trabajo 
                types.Add("II"); // Administración proyectos Impreso ingresos
                types.Add("IE"); // Administración proyectos Impreso gastos
                types.Add("IP"); // Administración proyectos Impreso imputación fuera de presupuesto
                types.Add("TD"); // Administración Tipo de documento
                // Example: with the option set, the requested list holds 16 codes; without it, 10.
                if (indFlexUsers)
                {
                    types.Add("PT"); //Administración Tipo de proyecto
                    types.Add("PB"); //Administración Tipo financiación proyecto
                    types.Add("PA"); //Administración Tipos iniciativa de proyecto
                    types.Add("PS"); //Administración Tipos ámbito de proyecto
                    types.Add("PC"); //Administración Tipos notificación de proyecto
                    types.Add("PM"); //Administración Tipos participación en proyecto
                }
                types.Add("PD"); // Administración proyectos
                types.Add("TR"); // Administración proyectos tipos roles
                types.Add("TI"); // Administración tipos de pago RRHH
                types.Add("BE"); // Administración Partidas
                oTool.ValueList.ValueListItems.Clear();
                using (new NHSession())
                    param = new Gen_AdministrationParameterTypeDao().ListByTypes(types);
                foreach (Gen_AdministrationParameterType item in param)
                {
                    switch (item.ID)
                    {
                        case "TI":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PAYTYPE_SYREREN;
                            break;
                        case "CC":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_COSTCENTER_SYREREN;
                            break;
                        case "PD":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECT_CENTER_SYREREN;
                            break;
                        case "II":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATORINCOMES;
                            break;
                        case "IE":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOREXPENSES;
                            break;
                        case "TD":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_DOCUMENTTYPE;
                            break;
                        case "PT":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECT_TYPE_SYREREN;
                            break;
                        case "PB":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECT_FINANCIAL_TYPE_SYREREN;
                            break;
                        case "PA":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECT_INICIATIVE_TYPE_SYREREN;
                            break;
                        case "PS":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECT_SCOPE_TYPE_SYREREN;
                            break;
                        case "PC":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECT_NOTIFICATION_TYPE_SYREREN;
                            break;
                        case "PM":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_PROJECT_PARTICIPATION_TYPE_SYREREN;
                            break;
                        case "CT":
                            item.Name = AdmItemsForm_lbl_lblAdmItemType_WORKCENTER_SYREREN;
                            break;
                        case "TR":
                            item.Name = this.AdmitemsForm_lbl_lblAdmItemType_ROL_PARTICIPANT_SYREREN;
                            break;
                        case "IP":
                            item.Name = this.AdmItemsForm_lbl_lblAdmItemType_PROJECTINDICATOROUTOFBUDGET;
                            break;
                        case "BE":
                            item.Name = this.AdmItemsForm_lbl_lblAdmItemType_BUDGETENTRY;
                            break;
                        default:
                            break;
                    }
                }
            }

            // Sorting by the localized Name puts the combo in alphabetical order of display text,
            // whatever order the codes were added in above.
            param.Sort(new Gen_AdministrationParameterTypeDao().GetComparer("Name", "ASC"));
            foreach (Gen_AdministrationParameterType item in param)
                oTool.ValueList.ValueListItems.Add(item.ID, item.Name);

            //Seleccionamos el seleccionado
            int indexToSelect = 0;
            bool selected = false;
            // Finds the position of the first item whose display text equals _nameToSelect.
            // Example: items "A", "B", "C" with _nameToSelect "B" give index 1; when nothing
            // matches, index 0 is selected.
            foreach (Infragistics.Win.ValueListItem oItem in oTool.ValueList.ValueListItems)
            {
                if (oItem.DisplayText == _nameToSelect)
                {
                    selected = true;
                    break;
                }
                indexToSelect++;
            }
            if (selected)
                oTool.SelectedIndex = indexToSelect;
            else
                oTool.SelectedIndex = 0;

        }

        /// <summary>
        /// Tratamiento del evento ToolClick de la barra de herramientas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            UltraTreeNode actualNode = null;
            switch (e.Tool.Key)
            {
                case "btnAdd":
                    // idParent stays null, which creates a top-level item, unless all of these
                    // hold: exactly one non-root node is selected, CompanyName differs from the
                    // tested value, and the type is an indicator or budget-entry type.
                    int? idParent = null;
                    string tagParent = "";
                    if (neoUltraExplorer1.explorerTree.SelectedNodes.Count == 1  && neoUltraExplorer1.explorerTree.SelectedNodes[0] != neoUltraExplorer1.explorerTree.RootNodes[0] && Program.CompanyName != "CALNEREN")
                    {
                        if (_indicatorsSelected)
                        {
                            actualNode = neoUltraExplorer1.explorerTree.SelectedNodes[0];
                            // Climbs to the first-level ancestor of the selection. Example: root >
                            // 7 > 12 > 15 with 15 selected moves to 12 and then 7, whose parent is
                            // the root, so idParent becomes 7.
                            while (actualNode.Parent != neoUltraExplorer1.explorerTree.RootNodes[0])
                                actualNode = actualNode.Parent;
                            idParent = Convert.ToInt32(actualNode.Tag);
                            tagParent = actualNode.Tag.ToString();
                        }
                        else if (_budgetEntrySelected)
                        {
                            actualNode = neoUltraExplorer1.explorerTree.SelectedNodes[0];
                            // For budget entries the selected node itself becomes the parent, so
                            // entries can nest at any depth.
                            idParent = Convert.ToInt32(neoUltraExplorer1.explorerTree.SelectedNodes[0].Tag);
                            tagParent = neoUltraExplorer1.explorerTree.SelectedNodes[0].Tag.ToString();
                            tagParent = actualNode.Tag.ToString();
                        }
                    }

                    //Mostramos ventana de agregar o editar
                    if (Program.CompanyName == "CALNEREN")
                    {
                        // The dialog is chosen in the same order as the edit handlers use:
                        // CompanyName first, then _projectCenterSelected, then
                        // _indicatorsSelected, with AdmItemEditFormSimpleProjects for any other
                        // type. These two-argument constructors receive the parent ID and the type
                        // code.
                        AdmItemEditForm admItemEditForm = new AdmItemEditForm(idParent, GetSelectedValueListItem().DataValue.ToString());
                        // Only DialogResult.Yes counts as saved; any other result returns without
                        // rebuilding the tree.
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }
                    else if (_projectCenterSelected)
                    {
                        AdmItemEditFormProjects admItemEditForm = new AdmItemEditFormProjects(idParent, GetSelectedValueListItem().DataValue.ToString());
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }
                    else if (_indicatorsSelected)
                    {
                        AdmItemEditFormIndicatorProjects admItemEditForm = new AdmItemEditFormIndicatorProjects(idParent, GetSelectedValueListItem().DataValue.ToString());
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }
                    else
                    {
                        AdmItemEditFormSimpleProjects admItemEditForm = new AdmItemEditFormSimpleProjects(idParent, GetSelectedValueListItem().DataValue.ToString());
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }

                    //Refrescamos  
                    BindTree();
                    //Lo seleccionamos en el Tree
                    if (tagParent != "")
                    {
                        // BindTree has reset the selection to the root, so the parent is found
                        // again by key, then selected, expanded and brought into view with all its
                        // ancestors. When no parent was chosen, the root stays selected.
                        UltraTreeNode n = neoUltraExplorer1.explorerTree.treeView.GetNodeByKey(tagParent);
                        if (n != null)
                        {
                            n.BringIntoView();
                            n.Selected = true;
                            n.Expanded = true;
                            UltraTreeNode node = n;
                            while (node.Parent != null)
                            {
                                node.Parent.Expanded = true;
                                node = node.Parent;
                            }
                        }
                    }
                    
                    break;
                case "btnDelete":
                    // DeleteItem does its own selection and children checks.
                    DeleteItem();
                    break;
                case "btnEdit":
                    // Reuses the grid view handler, which ignores its sender and arguments and
                    // works only from the tree selection.
                    neoUltraExplorer1_gridViewEvent(null, null);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Funcion utilizada para la eliminacion de un Item del arbol
        /// </summary>
        private void DeleteItem()
        {
            string idDelete = "";
            string tagParent = "";
            //Validamos que tenga un item seleccionado
            if (neoUltraExplorer1.explorerTree.SelectedNodes.Count == 1 && neoUltraExplorer1.explorerTree.SelectedNodes[0] != neoUltraExplorer1.explorerTree.RootNodes[0])
            {
                // The selected node's Tag is the item ID. A node with children is refused before
                // any confirmation is asked.
                idDelete = neoUltraExplorer1.explorerTree.SelectedNodes[0].Tag.ToString();
                if (neoUltraExplorer1.explorerTree.SelectedNodes[0].Nodes.Count > 0)
                {
                    NeoMessage.ShowInfo(Program.AppName, AdmItemsForm_str_strCantDeleteNodeBecauseHasChildren);
                    return;
                }
                // Any answer other than Yes returns before the tree is rebuilt or any form is
                // closed.
                if (NeoMessage.ShowQuestion(Program.AppName, AdmItemsForm_str_strSureToDelete) == DialogResult.Yes)
                {
                    using (new NHSession())
                    {
                        int idx = Convert.ToInt32(idDelete);
                        // The parent tag is read from the current tree before deleting, because
                        // BindTree replaces every node. For a first-level item this tag is the
                        // root's "0-R".
                        UltraTreeNode sn = neoUltraExplorer1.explorerTree.treeView.GetNodeByKey(idDelete);
                        tagParent = sn.Parent.Tag.ToString();
                        // When no item comes back for the ID, nothing is deleted and no message is
                        // shown.
                        Gen_AdministrationItem admItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(idx);
                        bool tieneDependencias = false;
                        if (admItem != null)
                        {
                            // The dependency check depends on CompanyName: HasDependencies for the
                            // tested value, HasDependenciesProjects otherwise. An item with
                            // dependencies is kept, and an info message is shown.
                            if (Program.CompanyName == "CALNEREN")
                                tieneDependencias = new Gen_AdministrationItemDao().HasDependencies(admItem.ID);
                            else
                                tieneDependencias = new Gen_AdministrationItemDao().HasDependenciesProjects(admItem.ID);
                            if (!tieneDependencias)
                            {
                                // Delete reports failure through its return value, which is shown
                                // as the generic error message.
                                if (!new Gen_AdministrationItemDao().Delete(admItem))
                                    NeoMessage.ShowError(Program.AppName, AdmItemsForm_str_strError);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, AdmItemsForm_str_strHasDependencies);
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            // Runs whenever the method has not returned early: after a delete, after a refused or
            // failed delete, and also when the selection was not exactly one non-root node.
            BindTree();
            //Lo seleccionamos en el Tree
            if (tagParent != "")
            {
                // For a first-level item tagParent is "0-R". No node has that key, because item
                // keys are numeric IDs and the root has none, so the lookup gives null and
                // BindTree's root selection remains.
                UltraTreeNode n = neoUltraExplorer1.explorerTree.treeView.GetNodeByKey(tagParent);
                if (n != null)
                {
                    n.BringIntoView();
                    n.Selected = true;
                    n.Expanded = true;
                    UltraTreeNode node = n;
                    while (node.Parent != null)
                    {
                        node.Parent.Expanded = true;
                        node = node.Parent;
                    }
                }
            }
            //Nos cerramos todas los formularios
            CloseAllEmpFormsWithousSave();
            // Employee forms are closed in both company cases, but project and task forms only
            // when CompanyName differs from the tested value.
            if (Program.CompanyName != "CALNEREN")
                CloseAllProjectAndTaskForms();
        }
        #endregion

        #region Events

        /// <summary>
        /// ultraToolbarsManager1_ToolValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraToolbarsManager1_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            Log.Write("AdmItemsForm.ultraToolbarsManager1_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            // Only the type combo triggers work here; changing it rebuilds the tree for the new
            // type code.
            switch (e.Tool.Key)
            {
                case "cmbAdmItems":
                    // IncWaitCursor and DecWaitCursor are paired around BindTree.
                    Program.IncWaitCursor();
                    BindTree();
                    Program.DecWaitCursor();
                    break;
                default:
                    break;
            }
        }

        private void neoUltraExplorer1_treeNodesSelected(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // _selectingNodes is true while neoUltraExplorer1_listSelectChanged selects a tree
            // node to match a grid row. Skipping BindList then keeps the grid from being cleared
            // and refilled while its own selection is being handled.
            if (!_selectingNodes)
            {
                BindList();
            }
        }

        /// <summary>
        /// Tratamiento del evento treeNodeDoubleClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraExplorer1_treeNodeDoubleClicked(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // The type root has no item behind it, so double-clicking it does nothing.
            if (e.TreeNode != neoUltraExplorer1.explorerTree.RootNodes[0])
            {
                int auxInt = Convert.ToInt32(e.TreeNode.Tag);
                //Para editarlo
                if (Program.CompanyName == "CALNEREN")
                {
                    // The one-argument constructors open an existing item by ID, unlike the
                    // parent-and-type constructors used by btnAdd.
                    AdmItemEditForm admItemEditForm = new AdmItemEditForm(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }
                else if (_projectCenterSelected)
                {
                    AdmItemEditFormProjects admItemEditForm = new AdmItemEditFormProjects(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }
                else if (_indicatorsSelected)
                {
                    AdmItemEditFormIndicatorProjects admItemEditForm = new AdmItemEditFormIndicatorProjects(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }
                else
                {
                    AdmItemEditFormSimpleProjects admItemEditForm = new AdmItemEditFormSimpleProjects(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }

                // After a saved edit the tree is rebuilt and the edited node reselected by its ID
                // key. Each ancestor is expanded so the node is visible; the node's own expansion
                // stays as rebuilt.
                BindTree();
                UltraTreeNode n = neoUltraExplorer1.explorerTree.treeView.GetNodeByKey(auxInt.ToString());
                if (n != null)
                {
                    n.BringIntoView();
                    n.Selected = true;
                    UltraTreeNode node = n;
                    while (node.Parent != null)
                    {
                        node.Parent.Expanded = true;
                        node = node.Parent;
                    }
                }
            }
        }

        private void neoUltraExplorer1_listRowDoubleClicked(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (e.Row != null)
            {
                // The ID comes from the hidden grid column that BindList fills from the node Tag.
                int auxInt = Convert.ToInt32(e.Row.Cells["ID"].Value);
                //Para editarlo
                if (Program.CompanyName == "CALNEREN")
                {
                    AdmItemEditForm admItemEditForm = new AdmItemEditForm(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }
                else if (_projectCenterSelected)
                {
                    AdmItemEditFormProjects admItemEditForm = new AdmItemEditFormProjects(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }
                else if (_indicatorsSelected)
                {
                    AdmItemEditFormIndicatorProjects admItemEditForm = new AdmItemEditFormIndicatorProjects(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }
                else
                {
                    AdmItemEditFormSimpleProjects admItemEditForm = new AdmItemEditFormSimpleProjects(auxInt);
                    if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                        return;
                }
                // Same rebuild-and-reselect sequence as the tree double-click, keyed by the row's
                // ID.
                BindTree();
                UltraTreeNode n = neoUltraExplorer1.explorerTree.treeView.GetNodeByKey(auxInt.ToString());
                if (n != null)
                {
                    n.BringIntoView();
                    n.Selected = true;
                    UltraTreeNode node = n;
                    while (node.Parent != null)
                    {
                        node.Parent.Expanded = true;
                        node = node.Parent;
                    }
                }
            }
        }

        /// <summary>
        /// Tratamiento del evento gridViewEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraExplorer1_gridViewEvent(object sender, EventArgs e)
        {
            // Nothing happens unless exactly one node is selected. Selecting the root shows the
            // must-select message instead of opening a dialog.
            if (neoUltraExplorer1.explorerTree.SelectedNodes.Count == 1)
            {
                string tag = neoUltraExplorer1.explorerTree.SelectedNodes[0].Tag.ToString();
                if (tag != "0-R")
                {
                    int auxInt = Convert.ToInt32(tag);
                    //Para editarlo
                    if (Program.CompanyName == "CALNEREN")
                    {
                        AdmItemEditForm admItemEditForm = new AdmItemEditForm(auxInt);
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }
                    else if (_projectCenterSelected)
                    {
                        AdmItemEditFormProjects admItemEditForm = new AdmItemEditFormProjects(auxInt);
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }
                    else if (_indicatorsSelected)
                    {
                        AdmItemEditFormIndicatorProjects admItemEditForm = new AdmItemEditFormIndicatorProjects(auxInt);
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }
                    else
                    {
                        AdmItemEditFormSimpleProjects admItemEditForm = new AdmItemEditFormSimpleProjects(auxInt);
                        if (admItemEditForm.ShowDialog() != DialogResult.Yes)
                            return;
                    }
                    // Same rebuild-and-reselect sequence as the double-click handlers.
                    BindTree();
                    UltraTreeNode n = neoUltraExplorer1.explorerTree.treeView.GetNodeByKey(auxInt.ToString());
                    if (n != null)
                    {
                        n.BringIntoView();
                        n.Selected = true;
                        UltraTreeNode node = n;
                        while (node.Parent != null)
                        {
                            node.Parent.Expanded = true;
                            node = node.Parent;
                        }
                    }
                }
                else
                {
                    NeoMessage.ShowInfo(Program.AppName, AdmItemsForm_str_strMustSelectItem);
                }
            }
        }

        private void neoUltraExplorer1_listSelectChanged(object sender, AfterSelectChangeEventArgs e)
        {
            // With no selected row there is no node to match.
            if (neoUltraExplorer1.explorerGrid.GetSelectedRows().Count == 0)
                return;
            // Set before the tree selection changes and cleared at the end, so
            // neoUltraExplorer1_treeNodesSelected skips BindList for the selection made here.
            _selectingNodes = true;
            //Marcamos el item seleccionado
            UltraGridRow selRow = neoUltraExplorer1.explorerGrid.GetSelectedRows()[0];
            int idItemSelected = Convert.ToInt32(selRow.Cells["ID"].Value);
            // Grid IDs come from tree Tags, which equal node Keys, so the lookup finds the node as
            // long as the grid was filled from the current tree.
            UltraTreeNode n = neoUltraExplorer1.explorerTree.treeView.GetNodeByKey(selRow.Cells["ID"].Value.ToString());
            n.Selected = true;
            n.BringIntoView();
            n.Selected = true;
            UltraTreeNode node = n;
            // Expands every ancestor up to the root so the selected node is visible.
            while (node.Parent != null)
            {
                node.Parent.Expanded = true;
                node = node.Parent;
            }
            _selectingNodes = false;
        }
        #endregion Events

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AdmItemsForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AdmItemsForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AdmItemsForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AdmItemsForm_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Composite explorer control that provides the explorerTree and explorerGrid used
        /// throughout the form, and raises the events wired in InitializeComponent.
        /// </summary>
        private ZalnoTra.NeoUltraExplorer neoUltraExplorer1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the toolbar manager created with it in InitializeComponent, so
            // disposing it releases that manager as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It creates the toolbar manager with shared tools for btnSave,
        /// cmbAdmItems, btnAdd, btnDelete and btnEdit, plus one locked toolbar holding btnAdd,
        /// btnDelete, btnEdit and the combo. It configures neoUltraExplorer1 and wires the toolbar
        /// and explorer events to this form's handlers. LoadI18N later replaces the captions set
        /// here, and BindTree later switches the tree to single selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbAdmItems");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbAdmItems");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this._AdmItemsForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._AdmItemsForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AdmItemsForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.neoUltraExplorer1 = new ZalnoTra.NeoUltraExplorer();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // _AdmItemsForm_Toolbars_Dock_Area_Left
            // 
            this._AdmItemsForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AdmItemsForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AdmItemsForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._AdmItemsForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AdmItemsForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._AdmItemsForm_Toolbars_Dock_Area_Left.Name = "_AdmItemsForm_Toolbars_Dock_Area_Left";
            this._AdmItemsForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 541);
            this._AdmItemsForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            comboBoxTool1.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            comboBoxTool1});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance1.Image = Properties.Resources._16_SAVE;
            buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = Properties.Resources._16_SAVE;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool4.SharedProps.Caption = "btnSave";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance3.Image = Properties.Resources._16_TOOLS;
            comboBoxTool2.SharedProps.AppearancesSmall.Appearance = appearance3;
            comboBoxTool2.SharedProps.Caption = "cmbAdmItems";
            comboBoxTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            comboBoxTool2.SharedProps.Width = 350;
            comboBoxTool2.ValueList = valueList1;
            appearance4.Image = Properties.Resources._16_ADD1;
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool5.SharedProps.Caption = "btnAdd";
            buttonTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance5.Image = Properties.Resources._16_DELETE;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool6.SharedProps.Caption = "btnDelete";
            buttonTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance6.Image = Properties.Resources._16_MAGNIFIER;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool7.SharedProps.Caption = "btnEdit";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            comboBoxTool2,
            buttonTool5,
            buttonTool6,
            buttonTool7});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            // 
            // _AdmItemsForm_Toolbars_Dock_Area_Right
            // 
            this._AdmItemsForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AdmItemsForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AdmItemsForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._AdmItemsForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AdmItemsForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(958, 28);
            this._AdmItemsForm_Toolbars_Dock_Area_Right.Name = "_AdmItemsForm_Toolbars_Dock_Area_Right";
            this._AdmItemsForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 541);
            this._AdmItemsForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _AdmItemsForm_Toolbars_Dock_Area_Top
            // 
            this._AdmItemsForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AdmItemsForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AdmItemsForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._AdmItemsForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AdmItemsForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._AdmItemsForm_Toolbars_Dock_Area_Top.Name = "_AdmItemsForm_Toolbars_Dock_Area_Top";
            this._AdmItemsForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(958, 28);
            this._AdmItemsForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _AdmItemsForm_Toolbars_Dock_Area_Bottom
            // 
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 569);
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.Name = "_AdmItemsForm_Toolbars_Dock_Area_Bottom";
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(958, 0);
            this._AdmItemsForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // neoUltraExplorer1
            // 
            this.neoUltraExplorer1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.neoUltraExplorer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraExplorer1.FilterTabVisible = false;
            this.neoUltraExplorer1.GridAllowUpdate = false;
            this.neoUltraExplorer1.GridAutoResizeColumns = true;
            this.neoUltraExplorer1.GridButtonAddVisible = false;
            this.neoUltraExplorer1.GridButtonDeleteVisible = false;
            this.neoUltraExplorer1.GridButtonExcelExportVisible = true;
            this.neoUltraExplorer1.GridButtonRefreshVisible = false;
            this.neoUltraExplorer1.GridButtonUndoVisible = false;
            this.neoUltraExplorer1.GridButtonViewVisible = true;
            this.neoUltraExplorer1.GridHeaderLabel = "";
            this.neoUltraExplorer1.GridHeaderLabelVisible = true;
            this.neoUltraExplorer1.GridToolBarVisible = true;
            this.neoUltraExplorer1.GridUsePercentualWidths = true;
            this.neoUltraExplorer1.Location = new System.Drawing.Point(0, 28);
            this.neoUltraExplorer1.Name = "neoUltraExplorer1";
            this.neoUltraExplorer1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.neoUltraExplorer1.Size = new System.Drawing.Size(958, 541);
            this.neoUltraExplorer1.SplitterColor = System.Drawing.Color.Silver;
            this.neoUltraExplorer1.SplitterWidth = new System.Drawing.Size(3, 541);
            this.neoUltraExplorer1.TabIndex = 12;
            this.neoUltraExplorer1.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
            this.neoUltraExplorer1.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
            this.neoUltraExplorer1.TreeButtonExcelExportVisible = false;
            this.neoUltraExplorer1.TreeButtonFindVisible = false;
            this.neoUltraExplorer1.TreeButtonRefreshVisible = false;
            this.neoUltraExplorer1.TreeHeaderLabel = "";
            this.neoUltraExplorer1.TreeHeaderLabelVisible = false;
            this.neoUltraExplorer1.TreeMultiSelect = true;
            this.neoUltraExplorer1.TreeToolBarVisible = false;
            this.neoUltraExplorer1.listRowDoubleClicked += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraExplorer1_listRowDoubleClicked);
            this.neoUltraExplorer1.listSelectChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.neoUltraExplorer1_listSelectChanged);
            this.neoUltraExplorer1.treeNodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.neoUltraExplorer1_treeNodesSelected);
            this.neoUltraExplorer1.treeNodeDoubleClicked += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraExplorer1_treeNodeDoubleClicked);
            this.neoUltraExplorer1.gridViewEvent += new System.EventHandler(this.neoUltraExplorer1_gridViewEvent);
            // 
            // AdmItemsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(958, 569);
            this.Controls.Add(this.neoUltraExplorer1);
            this.Controls.Add(this._AdmItemsForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._AdmItemsForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._AdmItemsForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._AdmItemsForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AdmItemsForm";
            this.Text = "AdmItemsForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
