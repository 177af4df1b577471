/*
 * Builds Infragistics tree nodes for competences and for unassigned employees, using data loaded
 * through DAO classes inside NHSession scopes. Competence trees sort competences and areas by the
 * status character 'A' or 'H' into instance lists. They add the top-level areas as folder nodes
 * and then pass those nodes to LoadAreas to fill the deeper levels. Historic competences that
 * belong to an active area are hung directly under the historic root. Each node's Tag, and in the
 * out-parameter overloads also its Key, is an ID plus a suffix naming the node kind, so active
 * area 12 gets "12-AA". Labels come from InitializeLabels, which runs at construction and again at
 * the start of each competence build.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Neo.Properties;

using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using Resources = Neo.Properties.Resources;

namespace Neo.classes.tree
{
    partial class NeoTreeGenerator
    {
        /// <summary>
        /// Tree-type selectors compared against the typeOfTree argument: 0 builds both the active
        /// and historic subtrees, 1 only active, 2 only historic, 3 the active subtree in filter
        /// mode.
        /// </summary>
        public const int COMPETENCE_TREE_ALL = 0;
        public const int COMPETENCE_TREE_ACTIVE = 1;
        public const int COMPETENCE_TREE_HISTORIC = 2;
        public const int COMPETENCE_TREE_FILTER = 3;

        /// <summary>
        /// The competence tree types as LoadAreas tells them apart: the all-statuses tree reads the
        /// active or historic list by the status it is loading, the filter tree hides competences.
        /// </summary>
        public enum TypeOfCourses
        {
            Evaluacion = COMPETENCE_TREE_ALL,
            Actual = COMPETENCE_TREE_ACTIVE,
            Historic = COMPETENCE_TREE_HISTORIC,
            AreaAffected = COMPETENCE_TREE_FILTER
        }

        /// <summary>
        /// Job-tree selectors use their own numbering, separate from the competence constants, so 0
        /// means active here but all-statuses for COMPETENCE_TREE_ALL; the two sets must not be
        /// mixed.
        /// </summary>
        public const int JOB_TREE_ACTIVE = 0;
        public const int JOB_TREE_HISTORIC = 1;
        public const int JOB_TREE_GENERIC = 2;

        /// <summary>
        /// Resource manager over the "labels" assembly; it is replaced each time InitializeLabels
        /// runs.
        /// </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Localized captions filled by InitializeLabels; any key missing from the resources leaves
        /// its field null, and a null caption gives a node with no text.
        /// </summary>
        private string NeoTreeGenerator_lbl_lblJobStructure;
        private string NeoTreeGenerator_lbl_lblQualifications;
        private string NeoTreeGenerator_lbl_lblWorkCenters;
        private string NeoTreeGenerator_lbl_lblProfessionalCategories;
        private string NeoTreeGenerator_lbl_lblCotizationGroups;
        private string NeoTreeGenerator_lbl_lblCostCenters;
        private string NeoTreeGenerator_lbl_lblSubdivisions;
        private string NeoTreeGenerator_lbl_lblLevels;
        private string NeoTreeGenerator_lbl_lblInternalCategories;

        /// <summary>
        /// Captions for the active and historic competence root nodes, used by both
        /// GenerateCompetencesTree overloads.
        /// </summary>
        private string NeoTreeGenerator_lbl_lblActualCompetences;
        private string NeoTreeGenerator_lbl_lblHistoricCompetences;

        private string NeoTreeGenerator_lbl_lblJobActualTree;
        private string NeoTreeGenerator_lbl_lblJobHistoricalTree;
        private string NeoTreeGenerator_lbl_lblJobGenericTree;

        private string NeoTreeGenerator_lbl_lblUnassignedEmployees;

        private string NeoTreeGenerator_lbl_lblProjects;
        private string NeoTreeGenerator_lbl_lblCenterDirectorApproval;
        private string NeoTreeGenerator_lbl_lblDeanApproval;
        private string NeoTreeGenerator_lbl_lblProjectAdmin;
        private string NeoTreeGenerator_lbl_lblProjectAdvanced;
        private string NeoTreeGenerator_lbl_lblProjectBasic;
        private string NeoTreeGenerator_lbl_lblResearchOfficeApproval;
        private string NeoTreeGenerator_lbl_lblProjectCenterSyreren;

        private string NeoTreeGenerator_lbl_lblParticipantsProjects;
        private string NeoTreeGenerator_lbl_lblActiveParticipantsProjects;
        private string NeoTreeGenerator_lbl_lblExternalParticipantsProjects;

        private string NeoTreeGenerator_lbl_lblPersonalData;
        private string NeoTreeGenerator_lbl_lblOrgChart;
        private string NeoTreeGenerator_lbl_lblEmployeeDirectory;


        private string NeoTreeGenerator_lbl_lblProjectRoles;
        private string NeoTreeGenerator_lbl_lblProjectModules;
        private string NeoTreeGenerator_lbl_lblProjectEfforts;
        private string NeoTreeGenerator_lbl_lblProjectActions;
        private string NeoTreeGenerator_lbl_lblProjectBudget;
        private string NeoTreeGenerator_lbl_lblProjectDocuments;
        private string NeoTreeGenerator_lbl_lblProjectOrganization;
        private string NeoTreeGenerator_lbl_lblProjectProposals;
        
        private string NeoTreeGenerator_lbl_lblAllWorkCentersEmployees;
        private string NeoTreeGenerator_lbl_lblOtherWorkCentersEmployees;

        private string NeoTreeGenerator_lbl_lblProfessionalArea;
        private string NeoTreeGenerator_lbl_lblKnowledgeArea;

        private string NeoTreeGenerator_lbl_lblCourses;

        private string NeoTreeGenerator_lbl_lblRetFlexibleProducts;
        private string NeoTreeGenerator_lbl_lblRetFlexibleActiveProducts;
        private string NeoTreeGenerator_lbl_lblRetFlexibleHistoricProducts;
        private string NeoTreeGenerator_lbl_lblRetFlexiblePlannedProducts;

        private string NeoTreeGenerator_lbl_lblRetFlexibleRootActiveProducts;
        private string NeoTreeGenerator_lbl_lblRetFlexibleRootHistoricProducts;
        private string NeoTreeGenerator_lbl_lblRetFlexibleRootPlannedProducts;

        /// <summary>
        /// Loads the assembly named "labels" and reads every caption by a key equal to its field
        /// name. Lookup follows the current UI culture, so captions reflect the culture at the
        /// moment of the call. Assembly.Load throws if the assembly cannot be found, which stops
        /// the constructor.
        /// </summary>
        private void InitializeLabels()
        {
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.Load("labels");
            
            // The base name "labels" must match the embedded resource name inside the assembly, or
            // the first GetString throws MissingManifestResourceException.
            rm = new System.Resources.ResourceManager("labels", executingAssembly);

            if (rm != null)
            {
                this.NeoTreeGenerator_lbl_lblActualCompetences = rm.GetString("NeoTreeGenerator_lbl_lblActualCompetences");
                this.NeoTreeGenerator_lbl_lblHistoricCompetences = rm.GetString("NeoTreeGenerator_lbl_lblHistoricCompetences");
                this.NeoTreeGenerator_lbl_lblJobStructure = rm.GetString("NeoTreeGenerator_lbl_lblJobStructure");
                this.NeoTreeGenerator_lbl_lblQualifications = rm.GetString("NeoTreeGenerator_lbl_lblQualifications");
                this.NeoTreeGenerator_lbl_lblWorkCenters = rm.GetString("NeoTreeGenerator_lbl_lblWorkCenters");
                this.NeoTreeGenerator_lbl_lblProfessionalCategories = rm.GetString("NeoTreeGenerator_lbl_lblProfessionalCategories");
                this.NeoTreeGenerator_lbl_lblCotizationGroups = rm.GetString("NeoTreeGenerator_lbl_lblCotizationGroups");
                this.NeoTreeGenerator_lbl_lblCostCenters = rm.GetString("NeoTreeGenerator_lbl_lblCostCenters");
                this.NeoTreeGenerator_lbl_lblSubdivisions = rm.GetString("NeoTreeGenerator_lbl_lblSubdivisions");
                this.NeoTreeGenerator_lbl_lblLevels = rm.GetString("NeoTreeGenerator_lbl_lblLevels");
                this.NeoTreeGenerator_lbl_lblInternalCategories = rm.GetString("NeoTreeGenerator_lbl_lblInternalCategories");

                this.NeoTreeGenerator_lbl_lblJobActualTree = rm.GetString("NeoTreeGenerator_lbl_lblJobActualTree");
                this.NeoTreeGenerator_lbl_lblJobHistoricalTree = rm.GetString("NeoTreeGenerator_lbl_lblJobHistoricalTree");
                this.NeoTreeGenerator_lbl_lblJobGenericTree = rm.GetString("NeoTreeGenerator_lbl_lblJobGenericTree");

                this.NeoTreeGenerator_lbl_lblUnassignedEmployees = rm.GetString("NeoTreeGenerator_lbl_lblUnassignedEmployees");

                this.NeoTreeGenerator_lbl_lblProjects = rm.GetString("NeoTreeGenerator_lbl_lblProjects");
                this.NeoTreeGenerator_lbl_lblCenterDirectorApproval = rm.GetString("NeoTreeGenerator_lbl_lblCenterDirectorApproval");
                this.NeoTreeGenerator_lbl_lblDeanApproval = rm.GetString("NeoTreeGenerator_lbl_lblDeanApproval");
                this.NeoTreeGenerator_lbl_lblProjectAdmin = rm.GetString("NeoTreeGenerator_lbl_lblProjectAdmin");
                this.NeoTreeGenerator_lbl_lblProjectAdvanced = rm.GetString("NeoTreeGenerator_lbl_lblProjectAdvanced");
                this.NeoTreeGenerator_lbl_lblProjectBasic = rm.GetString("NeoTreeGenerator_lbl_lblProjectBasic");
                this.NeoTreeGenerator_lbl_lblResearchOfficeApproval = rm.GetString("NeoTreeGenerator_lbl_lblResearchOfficeApproval");
                this.NeoTreeGenerator_lbl_lblProjectCenterSyreren = rm.GetString("NeoTreeGenerator_lbl_lblProjectCenterSyreren");
                
                this.NeoTreeGenerator_lbl_lblParticipantsProjects = rm.GetString("NeoTreeGenerator_lbl_lblParticipantsProjects");
                this.NeoTreeGenerator_lbl_lblActiveParticipantsProjects = rm.GetString("NeoTreeGenerator_lbl_lblActiveParticipantsProjects");
                this.NeoTreeGenerator_lbl_lblExternalParticipantsProjects = rm.GetString("NeoTreeGenerator_lbl_lblExternalParticipantsProjects");
                
                this.NeoTreeGenerator_lbl_lblPersonalData = rm.GetString("NeoTreeGenerator_lbl_lblPersonalData");
                this.NeoTreeGenerator_lbl_lblOrgChart = rm.GetString("NeoTreeGenerator_lbl_lblOrgChart");
                this.NeoTreeGenerator_lbl_lblEmployeeDirectory = rm.GetString("NeoTreeGenerator_lbl_lblEmployeeDirectory");

                this.NeoTreeGenerator_lbl_lblProjectRoles = rm.GetString("NeoTreeGenerator_lbl_lblProjectRoles");
                this.NeoTreeGenerator_lbl_lblProjectModules = rm.GetString("NeoTreeGenerator_lbl_lblProjectModules");
                this.NeoTreeGenerator_lbl_lblProjectEfforts = rm.GetString("NeoTreeGenerator_lbl_lblProjectEfforts");
                this.NeoTreeGenerator_lbl_lblProjectActions = rm.GetString("NeoTreeGenerator_lbl_lblProjectActions");
                this.NeoTreeGenerator_lbl_lblProjectBudget = rm.GetString("NeoTreeGenerator_lbl_lblProjectBudget");
                this.NeoTreeGenerator_lbl_lblProjectDocuments = rm.GetString("NeoTreeGenerator_lbl_lblProjectDocuments");
                this.NeoTreeGenerator_lbl_lblProjectOrganization = rm.GetString("NeoTreeGenerator_lbl_lblProjectOrganization");
                this.NeoTreeGenerator_lbl_lblProjectProposals = rm.GetString("NeoTreeGenerator_lbl_lblProjectProposals");

                this.NeoTreeGenerator_lbl_lblAllWorkCentersEmployees = rm.GetString("NeoTreeGenerator_lbl_lblAllWorkCentersEmployees");
                this.NeoTreeGenerator_lbl_lblOtherWorkCentersEmployees = rm.GetString("NeoTreeGenerator_lbl_lblOtherWorkCentersEmployees");

                this.NeoTreeGenerator_lbl_lblProfessionalArea = rm.GetString("NeoTreeGenerator_lbl_lblProfessionalArea");
                this.NeoTreeGenerator_lbl_lblKnowledgeArea = rm.GetString("NeoTreeGenerator_lbl_lblKnowledgeArea");
                this.NeoTreeGenerator_lbl_lblCourses = rm.GetString("NeoTreeGenerator_lbl_lblCourses");
                this.NeoTreeGenerator_lbl_lblRetFlexibleProducts = rm.GetString("NeoTreeGenerator_lbl_lblRetFlexibleProducts");
                this.NeoTreeGenerator_lbl_lblRetFlexibleActiveProducts = rm.GetString("NeoTreeGenerator_lbl_lblRetFlexibleActiveProducts");
                this.NeoTreeGenerator_lbl_lblRetFlexibleHistoricProducts = rm.GetString("NeoTreeGenerator_lbl_lblRetFlexibleHistoricProducts");
                this.NeoTreeGenerator_lbl_lblRetFlexiblePlannedProducts = rm.GetString("NeoTreeGenerator_lbl_lblRetFlexiblePlannedProducts");

                this.NeoTreeGenerator_lbl_lblRetFlexibleRootActiveProducts = rm.GetString("NeoTreeGenerator_lbl_lblRetFlexibleRootActiveProducts");
                this.NeoTreeGenerator_lbl_lblRetFlexibleRootHistoricProducts = rm.GetString("NeoTreeGenerator_lbl_lblRetFlexibleRootHistoricProducts");
                this.NeoTreeGenerator_lbl_lblRetFlexibleRootPlannedProducts = rm.GetString("NeoTreeGenerator_lbl_lblRetFlexibleRootPlannedProducts");
            }
        }


        /// <summary>
        /// Competences and areas are cached per instance. The overload that returns a
        /// TreeNodesCollection clears _comActualCol and _comHistoricCol before appending to
        /// them, so calling it twice on one generator does not repeat competences.
        /// </summary>
        private List<Orh_Com_Competence> _comActualCol = new List<Orh_Com_Competence>();
        /// <summary>
        /// Historic competences; the collection overload rebuilds it by filtering the full list,
        /// and the out overload replaces it with a status query.
        /// </summary>
        private List<Orh_Com_Competence> _comHistoricCol = new List<Orh_Com_Competence>();
        /// <summary>
        /// All areas in the collection overload, but only areas of the requested status in the out
        /// overload; the historic-competence loops depend on which of these it holds.
        /// </summary>
        private List<Orh_Com_CompetenceArea> _comAreaCol = new List<Orh_Com_CompetenceArea>();
        /// <summary>
        /// Active areas, loaded only by the historic branch of the out overload, so that historic
        /// competences can be matched to active areas while _comAreaCol holds historic ones.
        /// </summary>
        private List<Orh_Com_CompetenceArea> _comAreaColActive = new List<Orh_Com_CompetenceArea>();
        private List<Orh_Job_Job> _jobCol = new List<Orh_Job_Job>();
        private List<R_Employee_Job> _rEmpCol = new List<R_Employee_Job>();
        private List<Gen_AdministrationItem> _qualificationsList = new List<Gen_AdministrationItem>();
        private List<Gen_AdministrationItem> _professionalAreasList = new List<Gen_AdministrationItem>();
        private List<Gen_AdministrationItem> _knowledgeAreasList = new List<Gen_AdministrationItem>();

        /// <summary>
        /// Progress counters: _nodesAdded counts first-level active area nodes and
        /// _stepNodesProgreesBar is a tenth of the active competence count; both are reset at each
        /// active build.
        /// </summary>
        private int _nodesAdded;
        private int _stepNodesProgreesBar;
        private double _progreesBarCurrentValue;

        private NodeStyle _jobNodeStyle;
        private char _jobStatus;
        private DataTable _departmentsAndEmployees;
        /// <summary>
        /// Number of unassigned active employees found by the last GenerateUnassignedEmployeesTree
        /// call; it stays in this field after the method returns.
        /// </summary>
        private int _numUnassignedEmployees;

        private List<Orh_Tra_GenericCourse> courses;

        #region "Constructores"
        /// <summary>
        /// Constructor que inicializa las variables necesarias
        /// </summary>
        public NeoTreeGenerator()
        {
            // Labels are loaded here so that GenerateUnassignedEmployeesTree, which does not call
            // InitializeLabels itself, still has its caption.
            InitializeLabels();
        }
        #endregion

        #region "Generar Arbol de Competencias"
        /// <summary>
        /// Método que genera el árbol de competencias
        /// </summary>
        /// <param name="nodeStyle">Estilos usados para los nodos del arbol</param>
        public TreeNodesCollection GenerateCompetencesTree(NodeStyle nodeStyle, int typeOfTree)
        {
            // Reloads captions so the nodes use the UI culture current at build time rather than
            // the one at construction.
            InitializeLabels();

            using (NHSession session = new NHSession())
            {
                // Reads every area and every competence regardless of status; the status split
                // below and the status checks in the loops decide where each one appears.
                _comAreaCol = new Orh_Com_CompetenceAreaDao().List();
                // The active and historic lists are emptied here, but _comAreaCol is replaced
                // outright, so all three start fresh on each call.
                _comActualCol.Clear();
                _comHistoricCol.Clear();

                List<Orh_Com_Competence> competences = new Orh_Com_CompetenceDao().List();
                foreach (Orh_Com_Competence a in competences)
                {
                    // Competences whose status is neither 'A' nor 'H' fall through the switch and
                    // appear in neither subtree.
                    switch (a.Status)
                    {
                        case 'A':
                            _comActualCol.Add(a);
                            break;
                        case 'H':
                            _comHistoricCol.Add(a);
                            break;
                    }

                }

            }
            // Temporary parent whose Nodes collection is returned; it holds one top node for each
            // subtree that typeOfTree selects.
            UltraTreeNode rootNode = new UltraTreeNode();


            #region "Competencias actuales"
            if (typeOfTree == COMPETENCE_TREE_ALL || typeOfTree == COMPETENCE_TREE_ACTIVE)
            {
                //Nodo Inicial
                UltraTreeNode competenceNode = new UltraTreeNode();
                competenceNode.Text = NeoTreeGenerator_lbl_lblActualCompetences;
                competenceNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                competenceNode.LeftImages.Add(Resources._16_FOLDER_CARD_GREEN);
                // The "0-R" prefix marks a root, and the final letter tells active ("RA") from
                // historic ("RH") roots when the Tag is read back.
                competenceNode.Tag = "0-RA";
                competenceNode.Override.NodeStyle = nodeStyle;
                competenceNode.CheckedState = CheckState.Unchecked;
                competenceNode.Expanded = true;


                // Pushes the stored progress value before building; nothing in this method
                // advances it while areas are added.
                Program.SetProgressBarValue(_progreesBarCurrentValue);
                _nodesAdded = 0;
                // Integer division, so 57 active competences give a step of 5, and any count below
                // 10 gives 0.
                _stepNodesProgreesBar = _comActualCol.Count / 10;


                //1st Level
                foreach (Orh_Com_CompetenceArea area in _comAreaCol)
                {
                    // Only active areas with no parent become first-level nodes; child areas are
                    // left to LoadAreas.
                    if (area.Parent == null && area.Status == 'A')
                    {
                        // An area is skipped only when IsLateral is true; a null or false
                        // IsLateral both keep the area in the tree.
                        if (area.IsLateral != null)
                        {
                            if (area.IsLateral == true)
                            {
                                continue;
                            }
                        }

                        UltraTreeNode competenceSet = new UltraTreeNode();
                        competenceSet.Text = area.Name;
                        competenceSet.Override.NodeStyle = nodeStyle;
                        competenceSet.CheckedState = CheckState.Unchecked;
                        // The Tag is the area ID plus "-AA", so area 12 becomes "12-AA"; historic
                        // areas use "-AH" instead.
                        competenceSet.Tag = area.ID.ToString() + "-AA";
                        competenceSet.LeftImages.Add(Resources._16_FOLDER);
                        competenceNode.Nodes.Add(competenceSet);
                        _nodesAdded++;
                        
                    }
                }
                // LoadAreas receives the first-level nodes just created, the status to load and
                // the tree type, and builds everything below the first level.
                LoadAreas(competenceNode.Nodes, nodeStyle, 'A', typeOfTree);
                rootNode.Nodes.Add(competenceNode);

            }
            #endregion

            #region "Competencias Historicas"
            if (typeOfTree == COMPETENCE_TREE_ALL || typeOfTree == COMPETENCE_TREE_HISTORIC)
            {
                //Nodo Inicial
                UltraTreeNode competenceNode = new UltraTreeNode();
                competenceNode.Text = NeoTreeGenerator_lbl_lblHistoricCompetences;
                competenceNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                competenceNode.LeftImages.Add(Resources._16_FOLDER_CARD_RED);
                competenceNode.Tag = "0-RH";
                competenceNode.Override.NodeStyle = nodeStyle;
                competenceNode.CheckedState = CheckState.Unchecked;
                competenceNode.Expanded = true;


                //1st Level
                foreach (Orh_Com_CompetenceArea area in _comAreaCol)
                {
                    // A historic area is top-level when it has no parent or its parent is active.
                    // A historic area under another historic area is not added here, which leaves
                    // it to LoadAreas beneath that parent.
                    if ((area.Status == 'H') && (area.Parent == null || (area.Status == 'H' && area.Parent.Status == 'A')))
                    {
                        UltraTreeNode competenceSet = new UltraTreeNode();
                        competenceSet.Text = area.Name;
                        competenceSet.Override.NodeStyle = nodeStyle;
                        competenceSet.CheckedState = CheckState.Unchecked;
                        competenceSet.Tag = area.ID.ToString() + "-AH";
                        // Historic first-level areas start expanded here, unlike the active ones
                        // above, which keep the default.
                        competenceSet.Expanded = true;
                        competenceSet.LeftImages.Add(Resources._16_FOLDER);
                        competenceNode.Nodes.Add(competenceSet);
                    }
                }

                // Runs after the first-level loop so that LoadAreas finds the historic area nodes
                // already in place.
                LoadAreas(competenceNode.Nodes, nodeStyle, 'H', typeOfTree);

                // Historic competences whose area is active have no historic folder to sit in, so
                // they are added directly under the historic root. For example, historic
                // competence 7 in active area 3 becomes node "7-C" under "0-RH".
                foreach (Orh_Com_Competence a in _comHistoricCol)
                {
                    foreach(Orh_Com_CompetenceArea b in _comAreaCol)
                    {
                        // _comAreaCol holds areas of every status in this overload, so the status
                        // test keeps only matches against active areas; a competence with no area
                        // is never added here.
                        if ((a.Area != null) && (a.Area.ID == b.ID) && (b.Status == 'A'))
                        {
                            UltraTreeNode nHijo = new UltraTreeNode();
                            // The leading space is part of the displayed text of these loose
                            // competence nodes.
                            nHijo.Text = " " + a.Name;
                            nHijo.Tag = a.ID.ToString() + "-C";
                            nHijo.LeftImages.Add(Resources._16_CARD_RED);
                            nHijo.Override.NodeStyle = nodeStyle;
                            nHijo.CheckedState = CheckState.Unchecked;
                            competenceNode.Nodes.Add(nHijo);

                        }
                    }


                }
                rootNode.Nodes.Add(competenceNode);
            }

            // Resets the progress bar once the tree is built, whichever subtrees were selected.
            Program.SetProgressBarValue(0);
            #endregion
            // The caller receives only the children of the temporary root, meaning the active
            // and/or historic top nodes.
            return rootNode.Nodes;
        }

        /// <summary>
        /// Método que genera el árbol de competencias
        /// </summary>
        /// <param name="nodeStyle">Estilos usados para los nodos del arbol</param>
        /// <param name="rootNode">Nodo raiz del arbol</param>
        public void GenerateCompetencesTree(out UltraTreeNode rootNode, NodeStyle nodeStyle, int typeOfTree)
        {
            // Created before any branch runs, so for COMPETENCE_TREE_ALL, which neither branch
            // handles, the caller gets an empty root with no text, tag or key.
            rootNode = new UltraTreeNode();
            InitializeLabels();

            #region "Recoger Competencias Activas/Historicas + areas"


            // The filter tree type loads the same active data and builds the same nodes as the
            // active type; the type is passed on to LoadAreas, which treats it differently.
            if (typeOfTree == COMPETENCE_TREE_ACTIVE || typeOfTree == COMPETENCE_TREE_FILTER)
            {
                using (NHSession session = new NHSession())
                {
                    // Both lists are replaced by status-filtered queries, so here _comAreaCol
                    // contains only active areas and no status check is needed in the loop below.
                    _comActualCol = new Orh_Com_CompetenceDao().ListByStatus('A');
                    _comAreaCol = new Orh_Com_CompetenceAreaDao().ListByStatus('A');
                }

                rootNode.Text = NeoTreeGenerator_lbl_lblActualCompetences; //"Competencias Actuales"
                rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                rootNode.LeftImages.Add(Resources._16_FOLDER_CARD_GREEN);
                rootNode.Tag = "0-RA";
                // This overload also sets Key to the same string as Tag, so nodes can be looked up
                // by key in the tree's nodes collections.
                rootNode.Key = "0-RA";
                rootNode.Override.NodeStyle = nodeStyle;
                rootNode.CheckedState = CheckState.Unchecked;
                rootNode.Expanded = true;


                // Same progress handling as the collection overload: set the stored value, reset
                // the counter and compute a tenth of the active competence count.
                Program.SetProgressBarValue(_progreesBarCurrentValue);
                _nodesAdded = 0;
                _stepNodesProgreesBar = _comActualCol.Count / 10;

                // Chooses the stricter first-level filter when Program.CompanyName equals one
                // particular value; for every other company the plain filter below is used.
                Boolean isCalneren = false;
                if (Program.CompanyName == "CALNEREN")
                {
                    isCalneren = true;
                }

                //1st Level
                foreach (Orh_Com_CompetenceArea area in _comAreaCol)
                {
                    // Under the stricter filter, a root area must also not be lateral (IsLateral
                    // true) and not technical to appear; a technical root area is dropped along
                    // with any nodes that would hang from it.
                    if (isCalneren)
                    {
                        if (area.Parent == null)
                        {
                            if (area.IsLateral != null)
                            {
                                if (area.IsLateral == true)
                                {
                                    continue;
                                }
                            }
                            if (!area.IsTechnical)
                            {
                                UltraTreeNode competenceSet = new UltraTreeNode();
                                competenceSet.Text = area.Name;
                                competenceSet.Override.NodeStyle = nodeStyle;
                                competenceSet.CheckedState = CheckState.Unchecked;
                                competenceSet.Tag = area.ID.ToString() + "-AA";
                                competenceSet.Key = area.ID.ToString() + "-AA";
                                // First-level areas start collapsed in this overload, while the
                                // root itself is expanded.
                                competenceSet.Expanded = false;
                                competenceSet.LeftImages.Add(Resources._16_FOLDER);
                                rootNode.Nodes.Add(competenceSet);
                                _nodesAdded++;
                            }
                        }
                    }
                    else
                    {
                        // Any active area with no parent is shown here, lateral and technical ones
                        // included.
                        if (area.Parent == null)
                        {
                            UltraTreeNode competenceSet = new UltraTreeNode();
                            competenceSet.Text = area.Name;
                            competenceSet.Override.NodeStyle = nodeStyle;
                            competenceSet.CheckedState = CheckState.Unchecked;
                            competenceSet.Tag = area.ID.ToString() + "-AA";
                            competenceSet.Key = area.ID.ToString() + "-AA";
                            competenceSet.Expanded = false;
                            competenceSet.LeftImages.Add(Resources._16_FOLDER);
                            rootNode.Nodes.Add(competenceSet);
                            _nodesAdded++;
                        }
                    }
                    
                }

                // The nested areas are built under the first-level nodes just added to rootNode.
                LoadAreas(rootNode.Nodes, nodeStyle, 'A', typeOfTree);

            }
            else if (typeOfTree == COMPETENCE_TREE_HISTORIC)
            {
                // Three queries: historic competences, historic areas and, separately, active
                // areas for matching historic competences to active parents.
                using (NHSession session = new NHSession())
                {
                    _comHistoricCol = new Orh_Com_CompetenceDao().ListByStatus('H');
                    _comAreaCol = new Orh_Com_CompetenceAreaDao().ListByStatus('H');
                    _comAreaColActive = new Orh_Com_CompetenceAreaDao().ListByStatus('A');
                }

                rootNode.Text = NeoTreeGenerator_lbl_lblHistoricCompetences; //"Competencias Históricas"
                rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                rootNode.LeftImages.Add(Resources._16_FOLDER_CARD_RED);
                rootNode.Tag = "0-RH";
                rootNode.Key = "0-RH";
                rootNode.Override.NodeStyle = nodeStyle;
                rootNode.CheckedState = CheckState.Unchecked;
                rootNode.Expanded = true;


                //1st Level
                foreach (Orh_Com_CompetenceArea area in _comAreaCol)
                {
                    // The list already holds only historic areas, so a historic area is top-level
                    // when it has no parent or its parent is active; historic children of historic
                    // areas are left to LoadAreas.
                    if ((area.Parent == null) || (area.Parent.Status == 'A'))
                    {
                        UltraTreeNode competenceSet = new UltraTreeNode();
                        competenceSet.Text = area.Name;
                        competenceSet.Override.NodeStyle = nodeStyle;
                        competenceSet.CheckedState = CheckState.Unchecked;
                        competenceSet.Tag = area.ID.ToString() + "-AH";
                        competenceSet.Key = area.ID.ToString() + "-AH";
                        competenceSet.Expanded = false;
                        competenceSet.LeftImages.Add(Resources._16_FOLDER);
                        rootNode.Nodes.Add(competenceSet);
                    }
                }

                // Runs after the first-level loop so that LoadAreas can place deeper historic
                // areas under the nodes just created.
                LoadAreas(rootNode.Nodes, nodeStyle, 'H', typeOfTree);

                // Historic competences filed under an active area are attached directly to the
                // historic root with Tag and Key "ID-C".
                foreach (Orh_Com_Competence a in _comHistoricCol)
                {
                    foreach (Orh_Com_CompetenceArea b in _comAreaColActive)
                    {
                        // Matching is by area ID against the active-area list; the status check
                        // repeats what the query already filtered.
                        if ((a.Area != null) && (a.Area.ID == b.ID) && (b.Status == 'A'))
                        {
                            UltraTreeNode nHijo = new UltraTreeNode();
                            nHijo.Text = " " + a.Name;
                            nHijo.Tag = a.ID.ToString() + "-C";
                            nHijo.Key = a.ID.ToString() + "-C";
                            nHijo.LeftImages.Add(Resources._16_CARD_RED);
                            nHijo.Override.NodeStyle = nodeStyle;
                            nHijo.CheckedState = CheckState.Unchecked;
                            rootNode.Nodes.Add(nHijo);

                        }
                    }
                }
            }
            #endregion
            // Resets the progress bar after either branch, or after none when the tree type is not
            // handled.
            Program.SetProgressBarValue(0);
        }

        #endregion

        #region "Generar arbol de Nodos sin asignar"
        #region "GenerateTreeNoEmp"
        /// <summary>
        /// Método que genera el árbol con todos los empleados sin asignar
        /// </summary>
        /// <param name="rootNode">Nodo raiz al que se le aporta el total de nodos sin asignar</param>
        public void GenerateUnassignedEmployeesTree(char jobStatus, out UltraTreeNode rootNode, NodeStyle nodeStyle)
        {
            // The root is tagged "0-RU" and, unlike the competence roots, has no checkbox state
            // set.
            rootNode = new UltraTreeNode();
            rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            rootNode.Tag = "0-RU";
            rootNode.Key = "0-RU";
            rootNode.Override.NodeStyle = nodeStyle;
            rootNode.Expanded = true;
            rootNode.LeftImages.Add(Resources._16_FOLDER);

            List<Orh_Emp_Employee> uEmp;
            
            using (NHSession session = new NHSession())
            {
                // The DAO query is the only filter applied; every employee it returns gets a node.
                uEmp = new Orh_Emp_EmployeeDao().GetAllUnassignedActiveEmployees();
            }

            // The count is stored before the label is built, so the caption shows it. For example,
            // 4 employees give the label text followed by " (4)".
            this._numUnassignedEmployees = uEmp.Count;

            rootNode.Text = NeoTreeGenerator_lbl_lblUnassignedEmployees + " (" + this._numUnassignedEmployees + ")";

            if (uEmp != null)
            {
                foreach (Orh_Emp_Employee item in uEmp)
                {
                    UltraTreeNode node = new UltraTreeNode();
                    // Tag and Key are the employee ID plus "-UE", so employee 15 becomes "15-UE".
                    node.Tag = item.ID + "-UE";
                    node.Key = item.ID + "-UE";
                    // Displayed as code, then "surname, name", all taken as they come from the
                    // employee record.
                    node.Text = item.Code + " " + item.Surname + ", " + item.Name;
                    node.LeftImages.Add(Resources._16_USER_GREEN);

                    rootNode.Nodes.Add(node);
                }
            }
        }
        #endregion
     #endregion
    }
}
