/*
 * Builds Infragistics tree nodes for selection screens. It covers employees grouped by work
 * centers other than a given one (built either from entity lists or from a date-ranged DataTable),
 * the project report, filter and column choices, and the professional and knowledge area
 * hierarchies. Each generator fetches its data inside an NHSession block, then creates nodes. Each
 * node's Tag, and often its Key, is an ID or code followed by a suffix such as "-R", "-WC", "-E",
 * "-Rep", "-F", "-I" or "-D", so callers can tell node kinds apart. The two area trees first load
 * a list into an instance field and add its parentless items; only then do they call a recursive
 * loader that reads that same field and the shared progress counters, so that order must be kept.
 */
using System;
using System.Data;
using System.Collections.Generic;
using NeoUtils;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Neo;
using Neo.Properties;
using ZalnoTra;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.Core;
using System.Collections;
using Resources = Neo.Properties.Resources;

namespace Neo.classes.tree
{
    partial class NeoTreeGenerator
    {
        /// <summary>
        /// Returns, through rootNode, a tri-state root with one bold folder node per item of type
        /// "CT" whose ID differs from workCenterID. Each folder holds that center's employees with
        /// status 'A' as plain check boxes. Centers with no matching employees still get an empty
        /// folder node, and an empty center list yields a root with no children.
        /// </summary>
        public void GenerateOtherWorkCenterEmployeesTree(int workCenterID, out UltraTreeNode rootNode)
        {            
            //Generamos el root node.
            rootNode = new UltraTreeNode();
            rootNode.Text = "Empleados de otros centros de trabajo";
            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            // "0-R" marks the root; child tags use the "ID-WC" and "ID-E" forms, so the kind and
            // the ID can be split on the dash.
            rootNode.Tag = "0-R";
            rootNode.Override.NodeStyle = NodeStyle.CheckBoxTriState;
            rootNode.Expanded = true;
            rootNode.LeftImages.Add(Resources._16_FOLDER); 

            //Tomamos la lista de entidades.
            List<Gen_AdministrationItem> centersList;

            // The session only needs to span the DAO call; the returned list is used after the
            // session is disposed.
            using (new NHSession())
            {
                centersList = new Gen_AdministrationItemDao().ListByType("CT");                 
            }
            
            //Para cada uno de los centros de trabajo.
            foreach (Gen_AdministrationItem workCenter in centersList)
            {
                //Generamos una nueva rama, y le aignamos el nombre del centro como root.
                if (workCenter.ID != workCenterID)
                {
                    // Tag example: a center with ID 7 gets "7-WC".
                    UltraTreeNode workCenterNode = new UltraTreeNode();
                    workCenterNode.Text = workCenter.Name;
                    workCenterNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    workCenterNode.Tag = workCenter.ID + "-WC";
                    workCenterNode.Override.NodeStyle = NodeStyle.CheckBoxTriState;
                    workCenterNode.Expanded = true;
                    workCenterNode.LeftImages.Add(Resources._16_FOLDER);
                    
                    //Tomamos la lista de empleados del centro de trabajo, ordenados por apellido
                    List<Orh_Emp_Employee> employeeList;
                    // A separate session is opened per center, so the number of queries grows with
                    // the number of centers.
                    using (new NHSession())
                    {
                        // The status code and the center entity are passed as filters; the
                        // ordering of the list comes from this DAO call, not from the loop below.
                        employeeList = new Orh_Emp_EmployeeDao().ListByStatusByWorkCenterOrdered('A', workCenter); 
                    }

                    //Agregamos cada uno de los empleados del centro de trabajo al árbol.
                    foreach (Orh_Emp_Employee employee in employeeList)
                    {
                        UltraTreeNode employeeNode = new UltraTreeNode();
                        // The label is "Surname, Name", while the tag carries only the employee
                        // ID, e.g. "12-E".
                        employeeNode.Text = employee.Surname + ", " + employee.Name;
                        employeeNode.Tag = employee.ID.ToString() + "-E";
                        employeeNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.False;
                        employeeNode.Override.NodeStyle = NodeStyle.CheckBox;
                        employeeNode.LeftImages.Add(Resources._16_USER_GREEN);

                        workCenterNode.Nodes.Add(employeeNode); 
                    }
                    rootNode.Nodes.Add(workCenterNode); 
                }
            }        
        }

        /// <summary>
        /// Builds the same kind of tree as GenerateOtherWorkCenterEmployeesTree, but from one
        /// DataTable covering the begin–end range, in which an employee can appear in several rows.
        /// Nodes are first built under a root held in a scratch NeoUltraTree so that GetNodeByKey
        /// can find existing center and employee nodes. The node handed back is a clone of that
        /// root, relabelled and styled afterwards.
        /// </summary>
        public void GenerateOtherWorkCenterEmployeesByDatesTree(int workCenterID, DateTime begin, DateTime end, out UltraTreeNode auxRootNode)
        {
            //for auxiliar nodes key
            NeoUltraTree uTree = new NeoUltraTree();

            //Tree root node
            UltraTreeNode rootNode = new UltraTreeNode();
            rootNode.Tag = "0-R";
            // The root must be in uTree before any lookup, or GetNodeByKey could not reach the
            // nodes added below it.
            uTree.RootNodes.Add(rootNode);

            //getting dataTable with all entities and his employees input date
            DataTable centersTable = null;

            using (new NHSession())
            {
                centersTable = new Orh_Emp_EmployeeInOutDao().GetInfoForAllCentersEmployeesTree(begin, end);
            }

            string workCenterKey = "";
            string nodeKey = "";
            UltraTreeNode currentWCNode = null;
            UltraTreeNode currentEmpNode = null;

            // A null or empty table skips straight to building the returned root, which then has
            // no center children.
            if (centersTable != null && centersTable.Rows.Count > 0)
            {
                foreach (DataRow dr in centersTable.Rows)
                {
                    // Rows with an empty WorkCenterID, and rows of the excluded center, are
                    // ignored; Convert.ToInt32 throws if the column holds non-numeric text.
                    if (!String.IsNullOrEmpty(dr["WorkCenterID"].ToString()) && Convert.ToInt32(dr["WorkCenterID"].ToString()) != workCenterID)
                    {
                        workCenterKey = dr["WorkCenterID"].ToString() + "-WC";
                        // Rows for the same center share one node: the first row creates it and
                        // later rows find it by this key.
                        currentWCNode = uTree.GetNodeByKey(workCenterKey);

                        //if the work center dont exist, add the node
                        if (currentWCNode == null)
                        {                            
                            currentWCNode = new UltraTreeNode();
                            currentWCNode.Text = dr["WorkCenterName"].ToString();
                            currentWCNode.Tag = workCenterKey;
                            currentWCNode.Key = workCenterKey;
                            // Center nodes start here as plain check boxes without bold; their
                            // final look is set on the cloned tree below.
                            currentWCNode.Override.NodeStyle = NodeStyle.CheckBox;
                            currentWCNode.Expanded = true;
                            currentWCNode.LeftImages.Add(Resources._16_FOLDER);

                            rootNode.Nodes.Add(currentWCNode);
                        }

                        // The key pairs employee and center. For example, EmployeeID 15 at
                        // WorkCenterID 3 gives "15-3", so one employee under two centers gets two
                        // nodes, while repeated rows for the same pair reuse the first node.
                        nodeKey = dr["EmployeeID"].ToString() + "-" + dr["WorkCenterID"].ToString();
                        currentEmpNode = uTree.GetNodeByKey(nodeKey);

                        //if the employee dont exist, add the node
                        if (currentEmpNode == null)
                        {
                            currentWCNode = uTree.GetNodeByKey(workCenterKey);

                            currentEmpNode = new UltraTreeNode();
                            currentEmpNode.Text = dr["EmployeeSurname"].ToString() + ", " + dr["EmployeeName"].ToString();
                            // Unlike the key, the Tag carries the InDate of the first row seen for
                            // this employee and center, e.g. "15-" followed by that date text;
                            // later rows for the same pair do not change it.
                            currentEmpNode.Tag = dr["EmployeeID"].ToString() + "-" + dr["InDate"].ToString();
                            currentEmpNode.Key = nodeKey;
                            currentEmpNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.False;
                            currentEmpNode.Override.NodeStyle = NodeStyle.CheckBox;                            
                            currentEmpNode.LeftImages.Add(Resources._16_USER_GREEN);                            

                            currentWCNode.Nodes.Add(currentEmpNode);
                        }
                    }
                }
            }

            //aux node to send out of function
            auxRootNode = (UltraTreeNode)rootNode.Clone();
            // The value handed back is the clone, not rootNode. It gets its caption, bold font,
            // "0-R" tag, tri-state style and folder image here, since rootNode was created without
            // them.
            auxRootNode.Text = NeoTreeGenerator_lbl_lblOtherWorkCentersEmployees;
            auxRootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;            
            auxRootNode.Tag = "0-R";
            auxRootNode.Override.NodeStyle = NodeStyle.CheckBoxTriState;
            auxRootNode.Expanded = true;
            auxRootNode.LeftImages.Add(Resources._16_FOLDER);

            // Center nodes under the returned root are made bold and collapsed; the suffix test
            // leaves any other child untouched.
            foreach (UltraTreeNode wc in auxRootNode.Nodes)
            {
                if (wc.Tag.ToString().EndsWith("-WC"))
                {
                    wc.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    wc.Override.NodeStyle = NodeStyle.CheckBox;
                    wc.Expanded = false;
                }
            }
        }

        /// <summary>
        /// Returns a fixed root with three report choices. Each entry's Tag and Key are the report
        /// name plus "-Rep", e.g. "Project_WorkTime-Rep". The part before the suffix matches the
        /// prjReportType values that GenerateProjectDataToView switches on, where
        /// "Project_ManualFilter" falls into its default case.
        /// </summary>
        public void GenerateProjectReportsTree(out UltraTreeNode rootNode)
        {
            //Generamos el root node.
            rootNode = new UltraTreeNode();
            rootNode.Tag = "0-R";
            rootNode.Text = "Proyectos";
            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            // The root uses the default style, so only the report entries show check boxes.
            rootNode.Override.NodeStyle = NodeStyle.Default;
            rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNode.Expanded = true;

            //VARS
            string entryKey = "";
            UltraTreeNode entryNode = null;

            //Filtro manual
            entryNode = new UltraTreeNode();
            entryKey = "Project_ManualFilter";
            entryNode.Text = "Filtro manual";
            entryNode.Tag = entryKey + "-Rep";
            entryNode.Key = entryKey + "-Rep";
            entryNode.Override.NodeStyle = NodeStyle.CheckBox;
            entryNode.Expanded = true;
            rootNode.Nodes.Add(entryNode);

            //Dedicación trabajo
            entryNode = new UltraTreeNode();
            entryKey = "Project_WorkTime";
            entryNode.Text = "Dedicación";
            entryNode.Tag = entryKey + "-Rep";
            entryNode.Key = entryKey + "-Rep";
            entryNode.Override.NodeStyle = NodeStyle.CheckBox;
            entryNode.Expanded = true;
            rootNode.Nodes.Add(entryNode);

            //Acciones
            entryNode = new UltraTreeNode();
            entryKey = "Project_Actions";
            entryNode.Text = "Acciones";
            entryNode.Tag = entryKey + "-Rep";
            entryNode.Key = entryKey + "-Rep";
            entryNode.Override.NodeStyle = NodeStyle.CheckBox;
            entryNode.Expanded = true;
            rootNode.Nodes.Add(entryNode);
        }

        /// <summary>
        /// Returns a root with one folder per project parameter type and, under each folder, that
        /// type's administration items. Only "PD" is used unless the system option
        /// WEB_CFG_PRJSHOWFEATURES equals "Y", in which case six more type codes are added first.
        /// Types and items are read in one session. The item hierarchy below the top level is
        /// filled by LoadAdmItemsRecursive from the same items table.
        /// </summary>
        public void GenerateProjectFilterTree(out UltraTreeNode rootNode)
        {
            bool projAllFeatures = false; 

            //local vars
            List<string> projectTypeList = new List<string>();
            List<Gen_AdministrationParameterType> projectTypeItems = new List<Gen_AdministrationParameterType>();
            DataTable items = null;

            //Generamos el root node.
            rootNode = new UltraTreeNode();
            rootNode.Tag = "0-R";
            rootNode.Text = "Filtro a aplicar";
            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNode.Override.NodeStyle = NodeStyle.Default;
            rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNode.Expanded = true;

            //getting sysoption data for proj all features
            using (new NHSession())
            {
                // Any value other than "Y" leaves projAllFeatures false, so only the "PD" folder
                // is built.
                if (new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWFEATURES", "Y"))
                {
                    projAllFeatures = true;
                }
            }

            //add proj types depending sysoption
            if (projAllFeatures)
            {
                projectTypeList.Add("PT");
                projectTypeList.Add("PB");
                projectTypeList.Add("PA");
                projectTypeList.Add("PS");
                projectTypeList.Add("PC");
                projectTypeList.Add("PM");
            }

            //always add unidad investigacion
            projectTypeList.Add("PD");

            //gettign dataTypes and items
            using (new NHSession())
            {               
                // Both queries take the same code list, so the folders built below and the rows in
                // items cover the same type codes.
                projectTypeItems = new Gen_AdministrationParameterTypeDao().ListByTypes(projectTypeList);                
                items = new Gen_AdministrationItemDao().ListByTypesSimple(projectTypeList); 
            }

            //assignning Tag and fixing names
            foreach (Gen_AdministrationParameterType administrationParameterType in projectTypeItems)
            {
                //ANADIR EN ESTA PARTE LAS VARIACIONES DE NOMBRE SI SE QUIERE EN PRJ
                switch (administrationParameterType.ID)
                {
                    // Display names from the DAO are replaced per type code; an ID not listed
                    // keeps its stored name.
                    case "PD":
                        administrationParameterType.Name = "Unidad de investigación";
                        break;
                    case "PT":
                        administrationParameterType.Name = "Tipo de proyecto";                        
                        break;
                    case "PB":
                        administrationParameterType.Name = "Tipo de financiación";                        
                        break;
                    case "PA":
                        administrationParameterType.Name = "Tipo de iniciativa";                        
                        break;
                    case "PS":
                        administrationParameterType.Name = "Tipo de alcance";                        
                        break;
                    case "PC":
                        administrationParameterType.Name = "Tipo de convocatoria";                        
                        break;
                    case "PM":
                        administrationParameterType.Name = "Tipo de participación";                        
                        break;                    
                }
            }

            // Sorting runs after renaming, so folder order follows the replaced names in ascending
            // order, not the order of projectTypeList.
            projectTypeItems.Sort(new Gen_AdministrationParameterTypeDao().GetComparer("Name", "ASC"));

            //generate general branch of project type
            foreach (Gen_AdministrationParameterType type in projectTypeItems)
            {
                //VARS
                string key = "";
                UltraTreeNode parentNode = null;
                
                parentNode = new UltraTreeNode();
                key = type.ID;
                parentNode.Text = type.Name;
                // Folder tag and key are the type code plus "-F", e.g. "PD-F".
                parentNode.Tag = key + "-F";
                parentNode.Key = key + "-F";
                parentNode.Override.NodeStyle = NodeStyle.CheckBox;
                parentNode.Expanded = true;
                parentNode.LeftImages.Add(Resources._16_FOLDER);
                rootNode.Nodes.Add(parentNode);

                //filtering the items for the type and with null pk_AdmParentID value
                items.DefaultView.Sort = "AdmName DESC";
                // For type "PD" this gives "( (fk_AdmParTypeID = 'PD') AND (fk_AdmParentID IS
                // NULL))", i.e. the top-level items of that type. The view's sort by AdmName
                // descending also applies, so the copy comes out in that order.
                string filterString = "( (fk_AdmParTypeID = '" + key + "') AND (fk_AdmParentID IS NULL))";
                items.DefaultView.RowFilter = filterString;
                // ToTable returns a new table with only the filtered rows, while items keeps all
                // its rows for the recursive call.
                DataTable itemTable = items.DefaultView.ToTable();

                //load items with the root filter empty (root items)            
                if (itemTable != null)
                {
                    foreach (DataRow dr in itemTable.Rows)
                    {
                        //VARS
                        UltraTreeNode itemNode = null;                        

                        itemNode = new UltraTreeNode();
                        // key is reused here for the item's pk_AdmID, e.g. tag "42-I"; the filter
                        // string for this type was already built, so the reuse does not affect it.
                        key = dr["pk_AdmID"].ToString();
                        itemNode.Text = dr["AdmName"].ToString();
                        itemNode.Tag = key + "-I";
                        itemNode.Key = key + "-I";
                        itemNode.Override.NodeStyle = NodeStyle.CheckBox;
                        itemNode.Expanded = true;
                        parentNode.Nodes.Add(itemNode);
                        
                        //call to load recursive function
                        LoadAdmItemsRecursive(itemNode, items);                       
                    }
                }
            }
        }        

        /// <summary>
        /// Returns, through rootNode, the report columns the user can show for prjReportType, each
        /// checked by default. "Project_Actions" and "Project_WorkTime" share most columns, with
        /// different captions for the employee and date columns and an extra state column for
        /// actions. Any other value, including "Project_ManualFilter", sets rootNode to null, so
        /// callers must check for it.
        /// </summary>
        public void GenerateProjectDataToView(string prjReportType, out UltraTreeNode rootNode)
        {
            //Generamos el root node.
            rootNode = new UltraTreeNode();
            rootNode.Tag = "0-R";
            rootNode.Text = "Datos a visualizar";
            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNode.Override.NodeStyle = NodeStyle.Default;
            rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNode.Expanded = true;

            //deciding the data to show in this point
            UltraTreeNode dataNode = null;

            switch (prjReportType)
            {
                case "Project_Actions":
                case "Project_WorkTime":

                    //Área
                    dataNode = null;
                    dataNode = new UltraTreeNode();
                    dataNode.Text = "Área";
                    // Each column's tag and key are the same string: a column name plus "-D".
                    dataNode.Tag = "PRJ_AREA-D"; 
                    dataNode.Key = "PRJ_AREA-D";
                    dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                    dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                    dataNode.Expanded = true;                   
                    rootNode.Nodes.Add(dataNode);

                    //Proyecto
                    dataNode = new UltraTreeNode();
                    dataNode.Text = "Proyecto";
                    dataNode.Tag = "PRJ_NAME-D";
                    dataNode.Key = "PRJ_NAME-D";
                    dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                    dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                    dataNode.Expanded = true;
                    rootNode.Nodes.Add(dataNode);

                    //Tarea
                    dataNode = new UltraTreeNode();
                    dataNode.Text = "Tarea";
                    dataNode.Tag = "PRJ_TASK_NAME-D";
                    dataNode.Key = "PRJ_TASK_NAME-D";
                    dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                    dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                    dataNode.Expanded = true; 
                    rootNode.Nodes.Add(dataNode);

                    //Empleado
                    dataNode = new UltraTreeNode();
                    // The caption changes with the report type but the tag stays
                    // "PRJ_EMPLOYEE_NAME-D", so code reading tags handles both reports alike.
                    if (prjReportType == "Project_Actions")
                    {
                        dataNode.Text = "Responsable"; 
                    }
                    else 
                    { 
                        dataNode.Text = "Empleado"; 
                    }                        
                    dataNode.Tag = "PRJ_EMPLOYEE_NAME-D";
                    dataNode.Key = "PRJ_EMPLOYEE_NAME-D";
                    dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                    dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                    dataNode.Expanded = true;
                    rootNode.Nodes.Add(dataNode);

                    //Fecha
                    dataNode = new UltraTreeNode();
                    // As with the employee column, only the caption differs between the two
                    // reports; the tag stays "PRJ_DATE-D".
                    if (prjReportType == "Project_Actions")
                    {
                        dataNode.Text = "Compromiso";
                    }
                    else
                    {
                        dataNode.Text = "Fecha"; 
                    }
                    dataNode.Tag = "PRJ_DATE-D";
                    dataNode.Key = "PRJ_DATE-D";
                    dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                    dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                    dataNode.Expanded = true;
                    rootNode.Nodes.Add(dataNode);

                    //Horas estimadas
                    dataNode = new UltraTreeNode();
                    dataNode.Text = "Horas";
                    dataNode.Tag = "PRJ_HOURS-D";
                    dataNode.Key = "PRJ_HOURS-D";
                    dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                    dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                    dataNode.Expanded = true;
                    rootNode.Nodes.Add(dataNode);

                    // Only the actions report gets the state column, placed between hours and
                    // description.
                    if (prjReportType == "Project_Actions")
                    {
                        //Estado
                        dataNode = new UltraTreeNode();
                        dataNode.Text = "Estado";
                        dataNode.Tag = "PRJ_ACTION_STATE-D";
                        dataNode.Key = "PRJ_ACTION_STATE-D";
                        dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                        dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                        dataNode.Expanded = true;
                        rootNode.Nodes.Add(dataNode);
                    }

                    //Descripción
                    dataNode = new UltraTreeNode();
                    dataNode.Text = "Descripción";
                    dataNode.Tag = "PRJ_REMARKS-D";
                    dataNode.Key = "PRJ_REMARKS-D";
                    dataNode.Override.NodeStyle = NodeStyle.CheckBox;
                    dataNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                    dataNode.Expanded = true;
                    rootNode.Nodes.Add(dataNode);

                    break;

                default:
                    rootNode = null;
                    break;
            }
           
        }

        #region Professional and knowledge area trees
        
        /// <summary>
        /// Loads all items of type "LA" into _professionalAreasList and adds the parentless ones
        /// under a bold root. LoadProfessionalArea then fills the deeper levels from that list
        /// while advancing the progress bar. The result is the Nodes collection of a throwaway
        /// parent node whose single member is the root, so callers get a TreeNodesCollection rather
        /// than a node.
        /// </summary>
        public TreeNodesCollection GenerateProfessionalAreaTree()
        {
            using (new NHSession())
            {
                List<string> types = new List<string>();
                types.Add("LA");
                _professionalAreasList = new Gen_AdministrationItemDao().ListByTypes(types);
            }

            UltraTreeNode professionalAreaNode = new UltraTreeNode();
            professionalAreaNode.Text = NeoTreeGenerator_lbl_lblProfessionalArea;
            professionalAreaNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            professionalAreaNode.Tag = "0-R";            
            professionalAreaNode.Override.NodeStyle = NodeStyle.CheckBox;
            professionalAreaNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            professionalAreaNode.Expanded = true;

            // The bar starts from the value left in _progreesBarCurrentValue by earlier work and
            // is reset to 0 once loading ends.
            Program.SetProgressBarValue(_progreesBarCurrentValue);

            _nodesAdded = 0;
            // The step is a tenth of the item count by integer division, e.g. 57 items give 5.
            // With fewer than 10 items the step is 0, and since _nodesAdded is at least 1 when
            // compared, the bar does not advance.
            _stepNodesProgreesBar = _professionalAreasList.Count / 10;

            foreach (Gen_AdministrationItem professionalArea in _professionalAreasList)
            {
                if (professionalArea.Parent == null)
                {
                    UltraTreeNode areaNode = new UltraTreeNode();
                    areaNode.Text = professionalArea.Name;
                    areaNode.Override.NodeStyle = NodeStyle.CheckBox;
                    areaNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    areaNode.Expanded = true;
                    // Tags here are the bare ID with no suffix, because LoadProfessionalArea
                    // parses them with Convert.ToInt32; the "0-R" root is never parsed, since only
                    // its children are passed in.
                    areaNode.Tag = professionalArea.ID.ToString();                    
                    areaNode.LeftImages.Add(Resources._16_TOOLS);                    
                    professionalAreaNode.Nodes.Add(areaNode);

                    // Top-level nodes count toward the first progress step too.
                    _nodesAdded++;
                }
            }

            LoadProfessionalArea(professionalAreaNode.Nodes);

            Program.SetProgressBarValue(0);

            UltraTreeNode auxTree = new UltraTreeNode();
            auxTree.Nodes.Add(professionalAreaNode);
            return auxTree.Nodes;
        }

        /// <summary>
        /// Walks each node of one level and scans the whole _professionalAreasList for items whose
        /// Parent ID equals the node's tag. Matching items are added as children, and the walk
        /// recurses into any node that got children. Each node costs a full pass over the list, so
        /// the work grows with the node count times the list size. It relies on
        /// GenerateProfessionalAreaTree having filled the list and reset the counters.
        /// </summary>
        private void LoadProfessionalArea(TreeNodesCollection nodes)
        {
            int parentID;
            bool haveChilds;           
            
            foreach (UltraTreeNode currentNode in nodes)
            {
                // Only nodes above level 4 are expanded; deeper nodes stay collapsed when the
                // recursion reaches them.
                if (currentNode.Level < 4)
                {
                    currentNode.Expanded = true;
                }

                parentID = Convert.ToInt32(currentNode.Tag.ToString());                
                haveChilds = false;

                foreach (Gen_AdministrationItem professionalArea in _professionalAreasList)
                {
                    if (professionalArea.Parent != null && professionalArea.Parent.ID == parentID)
                    {
                        UltraTreeNode areaNode = new UltraTreeNode();
                        areaNode.Text = professionalArea.Name;
                        areaNode.Tag = professionalArea.ID.ToString();                        
                        areaNode.LeftImages.Add(Resources._16_TOOLS);
                        areaNode.Override.NodeStyle = NodeStyle.CheckBox;
                        areaNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                        currentNode.Nodes.Add(areaNode);

                        _nodesAdded++;

                        // Each time the count reaches the step, it restarts at 0 and the bar moves
                        // by a tenth; for example, a step of 5 gives one move per five added
                        // nodes.
                        if (_stepNodesProgreesBar == _nodesAdded)
                        {
                            _nodesAdded = 0;

                            _progreesBarCurrentValue += 0.10;
                            Program.SetProgressBarValue(_progreesBarCurrentValue);
                        }

                        haveChilds = true;
                    }
                }

                // Recursion happens only when children were added, so nodes without children end
                // that branch.
                if (haveChilds)
                {
                    LoadProfessionalArea(currentNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Follows the same process as GenerateProfessionalAreaTree for items of type "FA", using
        /// _knowledgeAreasList, LoadKnowledgeArea and the same progress fields.
        /// </summary>
        public TreeNodesCollection GenerateKnowledgeAreaTree()
        {
            using (new NHSession())
            {
                List<string> types = new List<string>();

                types.Add("FA");
                _knowledgeAreasList = new Gen_AdministrationItemDao().ListByTypes(types);
            }
            
            UltraTreeNode knowledgeAreaNode = new UltraTreeNode();
            knowledgeAreaNode.Text = NeoTreeGenerator_lbl_lblKnowledgeArea;
            knowledgeAreaNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            knowledgeAreaNode.Tag = "0-R";            
            knowledgeAreaNode.Override.NodeStyle = NodeStyle.CheckBox;
            knowledgeAreaNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            knowledgeAreaNode.Expanded = true;

            Program.SetProgressBarValue(_progreesBarCurrentValue);

            _nodesAdded = 0;
            // The same integer division applies: fewer than 10 knowledge areas gives a step of 0,
            // and the bar stays where it started until the reset to 0.
            _stepNodesProgreesBar = _knowledgeAreasList.Count / 10;

            foreach (Gen_AdministrationItem professionalArea in _knowledgeAreasList)
            {
                if (professionalArea.Parent == null)
                {
                    UltraTreeNode areaNode = new UltraTreeNode();
                    areaNode.Text = professionalArea.Name;
                    areaNode.Override.NodeStyle = NodeStyle.CheckBox;
                    areaNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    areaNode.Expanded = true;
                    areaNode.Tag = professionalArea.ID.ToString();                    
                    areaNode.LeftImages.Add(Resources._16_TOOLS);                    
                    knowledgeAreaNode.Nodes.Add(areaNode);

                    _nodesAdded++;
                }
            }

            LoadKnowledgeArea(knowledgeAreaNode.Nodes);

            Program.SetProgressBarValue(0);

            UltraTreeNode auxTree = new UltraTreeNode();
            auxTree.Nodes.Add(knowledgeAreaNode);
            return auxTree.Nodes;
        }

        /// <summary>
        /// Performs the same walk as LoadProfessionalArea, but over _knowledgeAreasList; it must
        /// run after GenerateKnowledgeAreaTree has filled that list.
        /// </summary>
        private void LoadKnowledgeArea(TreeNodesCollection nodes)
        {
            int parentID;
            bool haveChilds;           
            
            foreach (UltraTreeNode currentNode in nodes)
            {
                if (currentNode.Level < 4)
                {
                    currentNode.Expanded = true;
                }

                // The tag is the bare ID set when the node was created; a non-numeric tag would
                // make Convert.ToInt32 throw.
                parentID = Convert.ToInt32(currentNode.Tag.ToString());                
                haveChilds = false;

                foreach (Gen_AdministrationItem professionalArea in _knowledgeAreasList)
                {
                    if (professionalArea.Parent != null && professionalArea.Parent.ID == parentID)
                    {
                        UltraTreeNode areaNode = new UltraTreeNode();
                        areaNode.Text = professionalArea.Name;
                        areaNode.Tag = professionalArea.ID.ToString();                        
                        areaNode.LeftImages.Add(Resources._16_TOOLS);
                        areaNode.Override.NodeStyle = NodeStyle.CheckBox;
                        areaNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                        currentNode.Nodes.Add(areaNode);

                        _nodesAdded++;

                        if (_stepNodesProgreesBar == _nodesAdded)
                        {
                            _nodesAdded = 0;

                            _progreesBarCurrentValue += 0.10;
                            Program.SetProgressBarValue(_progreesBarCurrentValue);
                        }

                        haveChilds = true;
                    }
                }

                if (haveChilds)
                {
                    LoadKnowledgeArea(currentNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Lazily yields the entries of the courses field that have no GenericArea. The filter runs
        /// on each enumeration, so it reflects courses as they are at that time.
        /// </summary>
        IEnumerable<Orh_Tra_GenericCourse> GetRootCourses()
        {
            foreach (Orh_Tra_GenericCourse course in courses)
                if (course.GenericArea == null)
                {
                    yield return course;
                }
        }

        /// <summary>
        /// Lazily yields the courses whose GenericArea has the given ID; courses with no
        /// GenericArea are skipped rather than dereferenced.
        /// </summary>
        IEnumerable<Orh_Tra_GenericCourse> GetCourseByGenericCourseID(int id)
        {
            foreach (Orh_Tra_GenericCourse course in courses)
                if (course.GenericArea != null && course.GenericArea.ID == id)
                {
                    yield return course;
                }
        }
        #endregion
    }
}
