using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;

using Neo.classes.tree;
using Neo.forms.application;
using Neo.Properties;

using ZalnoTra;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.competence
{
    public partial class CompetenceStruct : Form
    {
        /// <summary>
        /// Refresca la lista de competencias.
        /// </summary>
        public void RefreshList()
        {
            // Root selections leave this true, and FormatList then keeps the sector groups
            // collapsed, since those tables hold the whole dictionary.
            bool isRootSelected = false;

            // With no selection or more than one selected node, the grid keeps its current
            // contents.
            if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                return;
            }

            if (CompetencesExplorer.explorerTree.SelectedNodes.Count > 1)
            {
                return;
            }

            UltraTreeNode selectedNode = CompetencesExplorer.explorerTree.SelectedNodes[0];


            // This is paired with DecWaitCursor at the end. The early returns above happen before
            // this call, so they leave the counter balanced.
            Program.IncWaitCursor();

            if (selectedNode != null)
            {
                // Si hemos pulsado en el nodo raíz...
                if (selectedNode.Tag.ToString().EndsWith("0-R"))
                {
                    // Indicamos que era el nodo raíz
                    isRootSelected = true;
                    // Al pulsar en el árbol forzamos a que se seleccione la pestaña de búsqueda.
                    CompetencesExplorer.SelectListTab();

                    // Si han cambiado algo del árbol, o es la primera vez, rellamos la tabla de competencias.
                    if ((_somethingChanged) || (_firstLoad))                    
                    {                                            
                        using (new NHSession())                    
                        {                   
                            // Only views 1 ('A') and 2 ('H') load a table. Any other view leaves
                            // _competenceTable as it was.
                            switch (_selectedView)
                            {
                                case 1:
                                    _competenceTable =CreateSectorActivityCompTable(0, 'A');
                                    _rootDataTable = _competenceTable;
                                    break;

                                case 2:
                                    _competenceTable = CreateSectorActivityCompTable(0, 'H');
                                    _rootDataTable = _competenceTable;
                                    break;

                            }
                        }
                    }
                    else
                    {
                        // Nothing changed since the last load, so the cached root table is reused
                        // without querying. Any root branch that writes _rootDataTable, including
                        // "0-RT", decides what this shows.
                        _competenceTable = _rootDataTable;                    
                    }
                }

                    // Si hemos pulsado en el nodo raíz...
                else if (selectedNode.Tag.ToString().EndsWith("0-RA"))
                {
                    // Indicamos que era el nodo raíz
                    isRootSelected = true;
                    // Al pulsar en el árbol forzamos a que se seleccione la pestaña de búsqueda.
                    CompetencesExplorer.SelectListTab();

                    using (new NHSession())
                    {
                        // Unlike "0-R" and "0-RH", this root always reloads and ignores the change
                        // and first-load flags.
                        _competenceTable = CreateSectorActivityCompTable(0, 'A');
                        _rootDataTable = _competenceTable;
                    }


                }



// Si hemos pulsado en el nodo raíz...
                else if (selectedNode.Tag.ToString().EndsWith("0-RT"))
                {
                    // Indicamos que era el nodo raíz
                    isRootSelected = true;
                    // Al pulsar en el árbol forzamos a que se seleccione la pestaña de búsqueda.
                    CompetencesExplorer.SelectListTab();

                    using (new NHSession())                    
                    {                    
                        // The fixed area ID 24 is non-zero, so CreateSectorActivityCompTable
                        // filters by that area rather than using the no-technical-area query. The
                        // result also replaces the cached root table.
                        _competenceTable = CreateSectorActivityCompTable(24, 'A');
                        _rootDataTable = _competenceTable;
                    }                                      
                }

                // Si hemos pulsado en el nodo raíz...
                else if (selectedNode.Tag.ToString().EndsWith("0-RH"))
                {
                    // Indicamos que era el nodo raíz
                    isRootSelected = true;
                    // Al pulsar en el árbol forzamos a que se seleccione la pestaña de búsqueda.
                    CompetencesExplorer.SelectListTab();

                    // Si han cambiado algo del árbol, o es la primera vez, rellamos la tabla de competencias.
                    if ((_somethingChanged) || (_firstLoad))
                    {
                        using (new NHSession())
                        {
                            _competenceTable = CreateSectorActivityCompTable(0, 'H');
                            _rootDataTable = _competenceTable;
                        }
                    }
                    else
                    {
                        _competenceTable = _rootDataTable;
                    }
                }

                    // Si hemos pulsado en un nodo hijo:
                else if ((selectedNode.Tag.ToString().EndsWith("-AA")) || (selectedNode.Tag.ToString().EndsWith("-AH")))
                {
                    // Forzamos que se muestre la pestaña de búsqueda
                    CompetencesExplorer.SelectListTab();

                    //Creamos una lista de entidades para las competencias:
                    IList<Orh_Com_Competence> competenceList = new List<Orh_Com_Competence>();

                    //Cargamos los datos desde la Base de Datos usando IntegraDBAccess:
                    using (new NHSession())
                    {
                        // Tags have the form "<id>-<suffix>". For example, "15-AA" splits into
                        // ["15", "AA"] and loads area 15 with status 'A'. _rootDataTable is not
                        // touched here, so the cached root table survives area selections.
                        string[] split = selectedNode.Tag.ToString().Split('-');

                        if (split[1] == "AA")
                        {
                            _competenceTable = CreateSectorActivityCompTable(Convert.ToInt32(split[0]), 'A');
                        }
                        else if (split[1] == "AH")
                        {
                            _competenceTable = CreateSectorActivityCompTable(Convert.ToInt32(split[0]), 'H');
                        }
                    }
                }

                    // O hemos pulsado en un elemento hijo
                else if ((selectedNode.Tag.ToString().EndsWith("-C")) && (!_locatingInTree))
                {
                    // A "-C" tag is skipped while locating a node in the tree. _competenceTable
                    // then keeps its previous value, and that table is bound again below. For
                    // example, "42-C" builds a one-row table for competence 42.
                    int i = Convert.ToInt32(selectedNode.Tag.ToString().Split('-')[0]);
                    _competenceTable = CreateCompetenceTable(i);
                }

            }
            else
            {
                _competenceTable = null;
            }

            // Cargamos la tabla en el Grid y Formateamos las columnas a mostrar/ocultar
            if (_competenceTable != null)
            {
                CompetencesExplorer.explorerGrid.DataSource = _competenceTable;
                FormatList(isRootSelected);
            }

            _firstLoad = false;
            // _firstLoad is cleared once any list has loaded, so later root selections reuse the
            // cache unless _somethingChanged is set.
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Crea la tabla con los datos de Competencias, activdades y sectores.
        /// </summary>
        /// <returns>La tabla con los datos de las competencias, acitividades y sectores</returns>
        private DataTable CreateSectorActivityCompTable(int areaID, char status)
        {
            //En esta tabla se almacenarán todos los datos a mostrar en el GRID DE COMPETENCIAS Y ACTIVIDADES
            DataTable tableReturn = new DataTable();

            // 1. Creamos las columnas de la tabla.
            DataColumn column;

            // Columna Nombre sector
            column = new DataColumn();
            // The column names must match those used in FormatList and in
            // CompetencesExplorer_gridViewEvent ("CompetenceID"). The columns keep the default
            // string type, so IDs are stored as text and parsed back with Convert.ToInt32.
            column.ColumnName = "SectorName";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORNAME;
            tableReturn.Columns.Add(column);

            // Columna Nombre actividad
            column = new DataColumn();
            column.ColumnName = "ActivityName";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYNAME;
            tableReturn.Columns.Add(column);

            // Columna Nombre competencia
            column = new DataColumn();
            column.ColumnName = "CompetenceName";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCENAME;
            tableReturn.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "SectorID";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORID;
            tableReturn.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ActivityID";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYID;
            tableReturn.Columns.Add(column);

            // Columna ID competencia
            column = new DataColumn();
            column.ColumnName = "CompetenceID";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCEID;
            tableReturn.Columns.Add(column);

            IList<Orh_Com_Competence> competenceList;

            // 2. Buscamos las competencias del área y estado indicados y rellenamos la tabla
            using (new NHSession())
            {
                // An area ID of 0 means no area filter. It lists competences of the given status
                // outside technical areas.
                if (areaID == 0)
                {
                    competenceList = new Orh_Com_CompetenceDao().ListByStatusNoTechnicalArea(status);
                }
                else
                {                
                    competenceList = new Orh_Com_CompetenceDao().ListByAreaByStatus(areaID, status);
                }

                foreach (Orh_Com_Competence competence in competenceList)
                {
                    // creo fila
                    DataRow row = tableReturn.NewRow();

                    row["CompetenceID"] = competence.ID;
                    row["CompetenceName"] = competence.Name;


                    // Area is the activity and Area.Parent is the sector. A top-level area fills
                    // both levels. A competence with no area uses its own name and ID for both, so
                    // every row still has non-empty grouping keys.
                    if (competence.Area != null)
                    {
                        row["ActivityName"] = competence.Area.Name;
                        row["ActivityID"] = competence.Area.ID;

                        if (competence.Area.Parent != null)
                        {
                            row["SectorName"] = competence.Area.Parent.Name;
                            row["SectorID"] = competence.Area.Parent.ID;
                        }
                        else
                        {
                            row["SectorName"] = competence.Area.Name;
                            row["SectorID"] = competence.Area.ID;
                        }
                    }
                    else
                    {
                        row["ActivityName"] = competence.Name;
                        row["ActivityID"] = competence.ID;
                        row["SectorName"] = competence.Name;
                        row["SectorID"] = competence.ID;

                    }

                    tableReturn.Rows.Add(row);
                }
            }

            return tableReturn;
        }

        /// <summary>
        /// Crea la tabla con una competencia en concreto, para mostrar en el Grid general de Competencias, activdades y sectores
        /// </summary>
        /// <param name="compID">El ID de la competencia</param>
        /// <returns>La tabla con los datos de la competencia</returns>
        private DataTable CreateCompetenceTable(int compID)
        {
            DataTable tableReturn = new DataTable();

            DataColumn column;

            // Columna Nombre sector
            column = new DataColumn();
            column.ColumnName = "SectorName";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORNAME;
            tableReturn.Columns.Add(column);

            // Columna Nombre actividad
            column = new DataColumn();
            column.ColumnName = "ActivityName";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYNAME;
            tableReturn.Columns.Add(column);

            // Columna Nombre competencia
            column = new DataColumn();
            column.ColumnName = "CompetenceName";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCENAME;
            tableReturn.Columns.Add(column);

            // Columna ID sector
            column = new DataColumn();
            column.ColumnName = "SectorID";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORID;
            tableReturn.Columns.Add(column);

            // Columna ID actividad
            column = new DataColumn();
            column.ColumnName = "ActivityID";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYID;

            tableReturn.Columns.Add(column);
            // Columna ID competencia
            column = new DataColumn();
            column.ColumnName = "CompetenceID";
            column.Caption = CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCEID;

            tableReturn.Columns.Add(column);



            Orh_Com_Competence competence;

            // 2. Cargamos la competencia indicada y rellenamos la fila
            using (new NHSession())
            {
                competence = new Orh_Com_CompetenceDao().Load(compID);

                DataRow row = tableReturn.NewRow();

                row["CompetenceID"] = competence.ID;
                row["CompetenceName"] = competence.Name;


                if (competence.Area != null)
                {
                    row["ActivityName"] = competence.Area.Name;
                    row["ActivityID"] = competence.Area.ID;

                    if (competence.Area.Parent != null)
                    {
                        row["SectorName"] = competence.Area.Parent.Name;
                        row["SectorID"] =competence.Area.Parent.ID;
                    }
                    else
                    {
                        row["SectorName"] = competence.Area.Name;
                        row["SectorID"] = competence.Area.ID;
                    }
                }
                else
                {
                    row["ActivityName"] = competence.Name;
                    row["ActivityID"] = competence.ID;
                    row["SectorName"] = competence.Name;
                    row["SectorID"] = competence.ID;

                }


                tableReturn.Rows.Add(row);
            }

            return tableReturn;
        }


		/// <summary>
        /// Actualiza el árbol de competencias
        /// </summary>
        public void RefreshTree()
        {
        	// The tree is rebuilt only on first load or after a change. RefreshList clears
        	// _firstLoad, so on first load RefreshTree must run before RefreshList, or the tree is
        	// only built once _somethingChanged is set. Neither flag is reset here.
        	if ((_firstLoad) || (_somethingChanged))
            {
				// Limpiamos el árbol de organigrama
				if (CompetencesExplorer.explorerTree.RootNodes != null)
				{
					// The selection is cleared before the nodes, so no selected node refers to a
					// removed node.
					CompetencesExplorer.explorerTree.SelectedNodes.Clear();
					CompetencesExplorer.explorerTree.RootNodes.Clear();
				}

	            NeoTreeGenerator NTS = new NeoTreeGenerator();

	            UltraTreeNode dictRootNode;

                if (_selectedView == 1)
                {
                    NTS.GenerateCompetencesTree(out dictRootNode, NodeStyle.Default, 1);

                    int numChilds = 0;

                    // The technical skills root is added only for one configured company name. It
                    // is added before the dictionary root.
                    if (Program.CompanyName == "CALNEREN")
                    {
                        UltraTreeNode skillsRootNode = new UltraTreeNode();

                        Dictionary<string, object> dict;
                        dict = new Dictionary<string, object>();
                        dict.Add("IsTechnical", true);
                        dict.Add("Status", 'A');

                        IList<Orh_Com_CompetenceArea> areaList = new List<Orh_Com_CompetenceArea>();
                        IList<Orh_Com_Competence> competenceList = new List<Orh_Com_Competence>();

                        using (new NHSession())
                        {
                            areaList = new Orh_Com_CompetenceAreaDao().ListByProperties(dict);
                            competenceList = new Orh_Com_CompetenceDao().ListParentAreaIsTechnical();
                        }

                        // Only two levels are built: top-level area, then child area, then
                        // competences. Competences whose area is a top-level area get no node here
                        // and are not counted in numChilds.
                        foreach (Orh_Com_CompetenceArea area in areaList)
                        {
                            if (area.Parent == null)
                            {
                                UltraTreeNode areaNode = new UltraTreeNode();
                                areaNode.Key = area.ID + "-AA";
                                areaNode.Tag = area.ID + "-AA";
                                areaNode.Text = area.Name;

                                areaNode.LeftImages.Add(Resources._16_FOLDER);

                                skillsRootNode.Nodes.Add(areaNode);

                                foreach (Orh_Com_CompetenceArea childArea in areaList)
                                {
                                    if ((childArea.Parent != null) && (childArea.Parent.ID == area.ID))
                                    {
                                        UltraTreeNode childAreaNode = new UltraTreeNode();

                                        childAreaNode.Key = childArea.ID + "-AA";
                                        childAreaNode.Tag = childArea.ID + "-AA";
                                        childAreaNode.Text = childArea.Name;

                                        childAreaNode.LeftImages.Add(Resources._16_FOLDER);

                                        areaNode.Nodes.Add(childAreaNode);

                                        foreach (Orh_Com_Competence competence in competenceList)
                                        {
                                            if ((competence.Area != null) && (competence.Area.ID == childArea.ID))
                                            {
                                                UltraTreeNode competenceNode = new UltraTreeNode();

                                                competenceNode.Key = competence.ID + "-C";
                                                competenceNode.Tag = competence.ID + "-C";
                                                competenceNode.Text = competence.Name;

                                                if (competence.IsLateral != null && (bool)competence.IsLateral)
                                                {
                                                    Bitmap bm = Resources._16_CARD_BLUE;
                                                    // The Tag marks the image so lateral competences can
                                                    // be told apart by their node image.
                                                    bm.Tag = "LATERAL";
                                                    competenceNode.LeftImages.Add(bm);
                                                }
                                                else
                                                {
                                                    competenceNode.LeftImages.Add(Resources._16_FOLDER_CARD_GREEN);
                                                }

                                                childAreaNode.Nodes.Add(competenceNode);

                                                // numChilds counts only the competence nodes placed
                                                // under child areas. It feeds both the skills root
                                                // caption and the subtraction from the dictionary
                                                // total.
                                                numChilds++;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The leading space sorts this text ahead of the dictionary root's text
                        // under the ascending sort set below, so this root stays first among the
                        // root nodes.
                        skillsRootNode.Text = " " + CompetenceStruct_lbl_lblRootNodeSkills + " (" + numChilds + ")";
                        skillsRootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        skillsRootNode.LeftImages.Add(Resources._16_FOLDER_CARD_GREEN);
                        skillsRootNode.Tag = "0-RT";
                        skillsRootNode.Key = "0-RT";

                        CompetencesExplorer.explorerTree.RootNodes.Add(skillsRootNode);
                    }

                    int numChilds2 = 0;
                    using (new NHSession())
                    {
                        numChilds2 = new Orh_Com_CompetenceDao().GetNumCompetencesByStatus('A');
                    }

                    // quito a las del diccionario las que tengo ya en las competencias técnicas, para que me salga el mismo nº
                    if (numChilds2 >= numChilds) numChilds2 -= numChilds;

                    dictRootNode.Text = CompetenceStruct_lbl_lblRootNodeDictionary + " (" + (numChilds2) + ")";
                    CompetencesExplorer.explorerTree.RootNodes.Add(dictRootNode);
                }
                else if (_selectedView == 2)
                {
                    NTS.GenerateCompetencesTree(out dictRootNode, NodeStyle.Default, 2);

                    int numChilds2 = 0;
                    using (new NHSession())
                    {
                        numChilds2 = new Orh_Com_CompetenceDao().GetNumCompetencesByStatus('H');
                    }

                    dictRootNode.Text = dictRootNode.Text + " (" + (numChilds2) + ")";
                    CompetencesExplorer.explorerTree.RootNodes.Add(dictRootNode);
                }

	            // Ordenamos el arbol horizontalmente
	            CompetencesExplorer.explorerTree.Sort = SortType.Ascending;

	            // Every node is deselected before one is chosen below.
	            if (CompetencesExplorer.explorerTree.SelectedNodes.Count != 0)
	            {
		            foreach (UltraTreeNode selectedNode in CompetencesExplorer.explorerTree.SelectedNodes)
		            {
		                selectedNode.Selected = false;
		            }
	            }

                // When locating, the node remembered before the rebuild is reselected instead of
                // the first root. If it is null, the fallback below selects the first root.
                if (_locatingInTree)
                {
                    if (_locatedNode != null) _locatedNode.Selected = true;
                }
                else
                {
                    // This relies on view 1 or 2 having added at least one root node; RootNodes[0]
                    // needs one.
                    CompetencesExplorer.explorerTree.RootNodes[0].Enabled = true;
                    CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                    CompetencesExplorer.explorerTree.RootNodes[0].Expanded = true;
                }

	            // Una vez cargado el árbol, con una carpeta seleccionada o no, activamos o desactivamos
	            // los botones NUEVO, NUEVA COMPETENCIA, esto es porque está comprobado que si se borra un nodo
	            // desplegado del árbol, póngamos que un registro, si está seleccionado el nodo de su carpeta
	            // padre, se mantiene activado el botón de NUEVA COMPETENCIA, y eso no es deseable.
	            // Solo si hay algun nodo raíz
	            if (CompetencesExplorer.explorerTree.SelectedNodes.Count >= 1)
	            {
	                UltraTreeNode selectedNode = CompetencesExplorer.explorerTree.SelectedNodes[0];
	                if (selectedNode.Tag.ToString().EndsWith("0-RA"))
	                {
	                    this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
						this.explorerToolbar.Tools["btnNewCompetence"].SharedProps.Visible = false;
	                }
	                else if (selectedNode.Tag.ToString().EndsWith("-AA"))
	                {
	                    this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
						this.explorerToolbar.Tools["btnNewCompetence"].SharedProps.Visible = true;
						this.explorerToolbar.Tools["btnNewArea"].SharedProps.Visible = true;
						this.explorerToolbar.Tools["btnNewCompetence"].SharedProps.Enabled = true;
						this.explorerToolbar.Tools["btnNewArea"].SharedProps.Enabled = true;
	                }
	                else
	                {
	                    this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
					}
	            }

            //En todo caso, a no ser que ya haya algún nodo seleccionado, cargamos como seleccionada en el árbol la raíz
	            if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
	            {
	                CompetencesExplorer.explorerTree.RootNodes[0].Enabled = true;
	                CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
	                CompetencesExplorer.explorerTree.RootNodes[0].Expanded = true;
	            }
	            // Extra spacing is applied to the first root node only.
	            CompetencesExplorer.explorerTree.RootNodes[0].Override.NodeSpacingBefore = 2;
			}
        }

        /// <summary>
        /// Abre la tarjeta de la competencia seleccionada
        /// </summary>
        /// <param name="comp"></param>
        private void CreateCompetenceCard(Orh_Com_Competence comp)
        {
            bool isFound = false;

            // Key que se almacena en el formulario para distinguirlo de los del resto de formularios
            string keyName = "CompetenceForm-" + comp.ID;

            // Recorremos todas las formularios Hijos
            MDIMain mdi = (MDIMain)ParentForm;
            foreach (Form frm in ParentForm.MdiChildren)
            {
                // Every MDI child must carry a non-null Tag, because each one is compared by its
                // Tag text.
                if (frm.Tag.ToString() == keyName)
                {
                    // Nos vamos a la pestaña del formulario
                    MdiTab mdiTab = mdi.ultraTabbedMdiManager1.TabFromForm(frm);
                    // Ponemos la pestaña a la derecha del form
                    mdiTab.Reposition(mdi.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    // An already open card is moved next to this tab and brought to the front, and
                    // no new form is created.
                    frm.Activate();
                    isFound = true;
                    break;
                }
            }

            if (!isFound)
            {
                // Si se ha llegado al máximo nos salimos
                if (mdi.MaxTabsOpenedReached()) return;

                // Si no lo hemos encontrado lo creamos
                CompetenceForm fr;
                // A competence with no name is opened with the constructor flag set to true and a
                // generic title. Otherwise its name is the title.
                if (comp.Name == null)
                {
                    fr = new CompetenceForm(comp, true);
                    fr.Text = CompetenceStruct_lbl_lblCompetenceFormTitle;
                }
                else
                {
                    fr = new CompetenceForm(comp, false);
                    fr.Text = comp.Name;
                }
                fr.MdiParent = ParentForm;
                fr.WindowState = FormWindowState.Maximized;
                fr.Tag = keyName;
                fr.Show();
                // The tab only exists after Show, so it is repositioned after the form is shown.
                MdiTab mdiTab = mdi.ultraTabbedMdiManager1.TabFromForm(fr);
                // Ponemos la pestaña a la derecha del form
                mdiTab.Reposition(mdi.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
            }
        }

        private void CreateCompetenceAreaCard(Orh_Com_CompetenceArea area)
        {
            bool isFound = false;

            // Key que se almacena en el formulario para distinguirlo de los del resto de formularios
            string keyName = "CompetenceAreaForm-" + area.ID;

            // Recorremos todas las formularios Hijos
            MDIMain mdi = (MDIMain)ParentForm;
            foreach (Form frm in ParentForm.MdiChildren)
            {
                if (frm.Tag.ToString() == keyName)
                {
                    // Nos vamos a la pestaña del formulario
                    MdiTab mdiTab = mdi.ultraTabbedMdiManager1.TabFromForm(frm);
                    // Ponemos la pestaña a la derecha del form
                    mdiTab.Reposition(mdi.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    frm.Activate();
                    isFound = true;
                    break;
                }
            }

            if (!isFound)
            {
                // Si se ha llegado al máximo nos salimos
                if (mdi.MaxTabsOpenedReached()) return;

                // Si no lo hemos encontrado lo creamos
                CompetenceAreaForm fr;
                if (area.Name == null)
                {
                    fr = new CompetenceAreaForm(area, true);
                    fr.Text = CompetenceStruct_lbl_lblCompetenceAreaFormTitle;
                }
                else
                {
                    fr = new CompetenceAreaForm(area, false);
                    fr.Text = area.Name;
                }
                fr.MdiParent = ParentForm;
                fr.WindowState = FormWindowState.Maximized;
                fr.Tag = keyName;
                fr.Show();
                MdiTab mdiTab = mdi.ultraTabbedMdiManager1.TabFromForm(fr);
                // Ponemos la pestaña a la derecha del form
                mdiTab.Reposition(mdi.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
            }
        }

        /// <summary>
        /// Formateo la lista
        /// </summary>
        private void FormatList(bool isRootSelected)
        {
            // Layout changes are batched between BeginUpdate and EndUpdate so the grid repaints
            // once.
            CompetencesExplorer.explorerGrid.Grid.BeginUpdate();

            CompetencesExplorer.explorerGrid.AutoResizeColumns = false;

            CompetencesExplorer.explorerGrid.ResetMultilineColumns();

            CompetencesExplorer.explorerGrid.ResetGroupByColumns();
            CompetencesExplorer.explorerGrid.SetGroupByColumns(new string[] { "SectorName", "ActivityName" }, true);

            CompetencesExplorer.explorerGrid.ResetFilteredColumns();
            CompetencesExplorer.explorerGrid.SetFilteredColumns(new string[] { "SectorName", "ActivityName" }, true);

            CompetencesExplorer.explorerGrid.Grid.DisplayLayout.ClearGroupByColumns();

            CompetencesExplorer.explorerGrid.SetColumnsActivation(new string[] { "SectorName", "ActivityName", "CompetenceName", "SectorID", "ActivityID", "CompetenceID" }, Infragistics.Win.UltraWinGrid.Activation.NoEdit, true);
            CompetencesExplorer.explorerGrid.SetHiddenColumns(new string[] { "SectorID", "ActivityID", "CompetenceID" }, true);

            //Show the group by box.
            CompetencesExplorer.explorerGrid.GroupByBoxHidden = false;
            // Merged cells show consecutive equal sector and activity values as one cell, which
            // depends on the rows being sorted by those columns.
            CompetencesExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["ActivityName"].MergedCellStyle = MergedCellStyle.Always;
            CompetencesExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["SectorName"].MergedCellStyle = MergedCellStyle.Always;

            // FormatList runs on every refresh, so the ActivityName sort is added only if it is
            // not already there.
            if (!CompetencesExplorer.explorerGrid.Column("ActivityName").Band.SortedColumns.Exists("ActivityName"))
            {
                CompetencesExplorer.explorerGrid.Column("ActivityName").Band.SortedColumns.Add("ActivityName", false);
            }


            // Grouping by sector is added only when there are rows. Area and competence selections
            // expand all groups, while root selections leave them collapsed.
            if (CompetencesExplorer.explorerGrid.Rows.Count > 0)
            {
                CompetencesExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add("SectorName", false, true);
                if (!isRootSelected)
                {
                    CompetencesExplorer.explorerGrid.Grid.DisplayLayout.Rows.ExpandAll(false);
                }
            }

            CompetencesExplorer.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // The widths are set after AutoFitStyle so the last column takes any remaining space.
            CompetencesExplorer.explorerGrid.Column("ActivityName").Width = 300;
            CompetencesExplorer.explorerGrid.Column("SectorName").Width = 300;
            CompetencesExplorer.explorerGrid.Column("CompetenceName").Width = 500;


            CompetencesExplorer.explorerGrid.Grid.EndUpdate();
        }

        #region MANEJO DE EVENTOS

        private void CompetenceStruct_Load(object sender, EventArgs e)
        {
        }

        #endregion

        private void CompetencesExplorer_gridViewEvent(object sender, EventArgs e)
        {
            Program.IncWaitCursor();

            // Recorremos todos las filas del grid CENTRAL
            foreach (UltraGridRow row in CompetencesExplorer.explorerGrid.GetSelectedRows())
            {
                // The loop stops at the tab limit, so only the first selected rows get opened.
                if (row.Cells.Exists("CompetenceID"))
                {           
                    MDIMain mdi = (MDIMain)ParentForm;
                    if (mdi.MaxTabsOpenedReached()) break;

                    // The ID cell holds text and is parsed here, and each competence is reloaded
                    // in its own session.
                    int id = Convert.ToInt32(row.Cells["CompetenceID"].Value);

                    Orh_Com_Competence comp;
                    using (new NHSession())
                    {                        
                        comp = new Orh_Com_CompetenceDao().Load(id);
                    }

                    // CreateCompetenceCard is only reached when Load returned a competence.
                    if (comp != null)
                    {
                        CreateCompetenceCard(comp);
                    }
                }
            }

            Program.DecWaitCursor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
