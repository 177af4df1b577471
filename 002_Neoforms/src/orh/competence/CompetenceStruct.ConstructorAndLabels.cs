/*
 * Builds a form that shows a competence structure as a tree inside an explorer control, and loads
 * the form's display strings from a resource assembly named labels. The constructor runs in a
 * fixed order. It stores the requested view, creates the designer controls and reads the localized
 * strings into private fields. It then calls LoadI18N, LoadViewsList and LoadCompetenceTree, and
 * finally chooses which status and view buttons the toolbar shows for that view. Progress is
 * reported to Program after each stage and ends at 1 once the form is ready. The string fields,
 * the ResourceManager kept in rm and the view, search and state fields declared here are shared
 * with the other parts of this partial class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using System.Text;

namespace Neo.forms.orh.competence
{
	public partial class CompetenceStruct : Form
	{
		#region labels
		/// <summary>
		/// Constant text ROOT, defined once so that any code writing this tag and any code testing
		/// for it use the same spelling.
		/// </summary>
		private const string TAG_ROOT = "ROOT";
		/// <summary>
		/// Two-character prefix made of an asterisk and a space. Because it is a constant, its
		/// length is always 2, so code that adds it and code that removes it agree on that length.
		/// </summary>
		private const string TAB_MODIFIED_MARK = "* ";

		/// <summary>
		/// Resource manager over the labels assembly. InitializeLabels creates it and it stays in
		/// this field, so later code in the class can look up further strings with the same culture
		/// handling. It is null until InitializeLabels runs.
		/// </summary>
		ResourceManager rm;

		/// <summary>
		/// Localized texts for this form. InitializeLabels fills each field by calling rm.GetString
		/// with a key spelled exactly like the field's own name. Renaming a field therefore means
		/// renaming its resource key too, or the two no longer match. A key that is absent from the
		/// resources leaves its field null.
		/// </summary>
		private string CompetenceStruct_lbl_lblActualCompetences;
		private string CompetenceStruct_lbl_lblHistoricalCompetences;
		private string CompetenceStruct_lbl_lblActualComp;
		private string CompetenceStruct_lbl_lblHistoricalComp;
		private string CompetenceStruct_lbl_lblCompleteEstruct;

		/// <summary>
		/// Captions for the explorer toolbar buttons. Their tooltips are declared further down, and
		/// both are read in InitializeLabels.
		/// </summary>
		private string CompetenceStruct_explorerToolbar_btnNew_Caption;
		private string CompetenceStruct_explorerToolbar_btnItemActions_Caption;
		private string CompetenceStruct_explorerToolbar_btnEdit_Caption;
		private string CompetenceStruct_explorerToolbar_btnDelete_Caption;
		private string CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_Caption;
		private string CompetenceStruct_explorerToolbar_btnChangeStatusA_Caption;
		private string CompetenceStruct_explorerToolbar_btnChangeStatusH_Caption;

		private string CompetenceStruct_explorerToolbar_lblViews_Caption;

		private string CompetenceStruct_explorerToolbar_btnNewArea_Caption;
		private string CompetenceStruct_explorerToolbar_btnNewCompetence_Caption;

		/// <summary>
		/// Texts for three combo options, numbered 0 to 2 by their suffix.
		/// </summary>
		private string CompetenceStruct_comboList_option0;
		private string CompetenceStruct_comboList_option1;
		private string CompetenceStruct_comboList_option2;

		/// <summary>
		/// Texts for the indicator and course sections, including the texts used when there are no
		/// indicators or no course data.
		/// </summary>
		private string CompetenceStruct_lbl_lblIndicatorsTitle;
		private string CompetenceStruct_lbl_lblIndicator;
		private string CompetenceStruct_lbl_lblKeypoints;
		private string CompetenceStruct_lbl_lblNoIndicators;

		private string CompetenceStruct_lbl_lblCoursesTitle;
		private string CompetenceStruct_lbl_lblCourse;
		private string CompetenceStruct_lbl_lblNoCoursesData;

		private string CompetenceStruct_lbl_lblCompetenceFormTitle;
		private string CompetenceStruct_lbl_lblCompetenceAreaFormTitle;



		private string CompetenceStruct_explorerToolbar_btnToHistoricNotSelected_Caption;
		private string CompetenceStruct_explorerToolbar_MessageToActiveSelected;
		private string CompetenceStruct_explorerToolbar_MessageOnlySectorsAllowed;
		private string CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToActive;
		private string CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToHistoric;

		/// <summary>
		/// Search texts: the button, its tooltip, the search box tooltip, the prompt to enter text,
		/// and the messages for no matches and for no further matches.
		/// </summary>
		private string CompetenceStruct_explorerToolbar_btnSearch_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnSearch;
		private string CompetenceStruct_str_strNoMatchesFound;
		private string CompetenceStruct_str_strNoMoreMatchesFound;
		private string CompetenceStruct_explorerToolbar_tbSearch_ToolTip;
		private string CompetenceStruct_str_strEnterTextToSearch;

		private string CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_Caption;
		private string CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_ToolTip;

		private string CompetenceStruct_lbl_lblRootNodeDictionary;
		private string CompetenceStruct_lbl_lblRootNodeSkills;

		private string CompetenceStruct_explorerToolbar_MessageSureToDelete;
		private string CompetenceStruct_explorerToolbar_MessageSureToDelete2;

		private string CompetenceStruct_explorerToolbar_btnEdit_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnDelete_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnNew_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnItemActions_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnNewArea_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnNewCompetence_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_ToolTip;

		/// <summary>
		/// Message texts for outcomes and selections, split into a one-item form and a
		/// several-items form for delete, status change, activate and deactivate.
		/// </summary>
		private string CompetenceStruct_explorerToolbar_MessageNoItemsSelected;
		private string CompetenceStruct_explorerToolbar_MessageSuccessfulOperation;
		private string CompetenceStruct_explorerToolbar_MessageError;

		private string CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDelete;
		private string CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;

		private string CompetenceStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus;
		private string CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus;

		private string CompetenceStruct_explorerToolbar_MessageNotAllowedAsignment;
		private string CompetenceStruct_explorerToolbar_MessageCancel;

		private string CompetenceStruct_lbl_lblElementsToChange;
		private string CompetenceStruct_lbl_lblOneElementToChange;
		
		private string CompetenceStruct_explorerToolbar_MessageOneItemSelectedToActivate;
		private string CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDeactivate;
		private string CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate;
		private string CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate;

		private string CompetenceStruct_lbl_lblElementsToActivate;
		private string CompetenceStruct_lbl_lblElementsToDeactivate;

		private string CompetenceStruct_explorerToolbar_MessageToHistoricNotSelected;

		/// <summary>
		/// Grid column headers: six identified by position (0 to 5) and six by column name
		/// (SECTORNAME to COMPETENCEID), plus Yes and No texts. All twelve headers and both texts
		/// are read in the last block of InitializeLabels.
		/// </summary>
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_0;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_1;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_2;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_3;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_4;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_5;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORNAME;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYNAME;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCENAME;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORID;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYID;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCEID;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_lblYes;
		private string CompetenceStruct_peldevioDG_peldevioUltraGrid1_lblNo;
		
		private string CompetenceStruct_explorerToolbar_btnViewActive_Caption;
		private string CompetenceStruct_explorerToolbar_btnViewActive_ToolTip;
		private string CompetenceStruct_explorerToolbar_btnViewHistoric_Caption;
		private string CompetenceStruct_explorerToolbar_btnViewHistoric_ToolTip;

		/// <summary>
		/// The strings below have no access modifier but are still private, because private is the
		/// default access for class members in C#.
		/// </summary>
		private string CompetenceStruct_str_strQuestionCompetencesWithDependences;
		string CompetenceStruct_str_CompInUse;

		string CompetenceStruct_str_JobProfile;
		string CompetenceStruct_str_PersonProfile;
		string CompetenceStruct_str_DevelopmentPlan;

		#endregion

		#region Variables

		/// <summary>
		/// View chosen for the form. The constructor overwrites this default of 1 with its
		/// argument. A value of 1 gives the toolbar its active layout, and any other value gives
		/// the historic layout.
		/// </summary>
		int _selectedView = 1;
		private DataTable _competenceTable;
		bool _firstLoad = true;

		DataTable _rootDataTable;
		/// <summary>
		/// Starts as an empty list rather than null, so code can add to it or loop over it without
		/// checking for null first.
		/// </summary>
		List<UltraTreeNode> _nodesList = new List<UltraTreeNode>();
		/// <summary>
		/// Both flags start false, so a newly built form is neither locating a node nor changing
		/// state.
		/// </summary>
		bool _locatingInTree = false;
		bool _changingState = false;
		UltraTreeNode _locatedNode = null;
		/// <summary>
		/// Declared internal rather than private, so other types in the same assembly can read or
		/// set it directly.
		/// </summary>
		internal bool _somethingChanged = false;
		private IContainer components;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager explorerToolbar;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceStruct_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceStruct_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceStruct_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceStruct_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Public field for the explorer control. The constructor reaches its explorerTree only
		/// after InitializeComponent has run.
		/// </summary>
		public ZalnoTra.NeoUltraExplorer CompetencesExplorer;
		/// <summary>
		/// Index field that keeps its value between calls. As an int field it starts at 0.
		/// </summary>
		int _indexLastFinded;

		/// <summary>
		/// Five compiled patterns, one per vowel. Each is a character class that matches exactly
		/// one lowercase accented vowel: á, é, í, ó or ú. Uppercase forms such as Á do not match,
		/// because no IgnoreCase option is given. These are instance fields, so each new form
		/// compiles its own five patterns; RegexOptions.Compiled makes that construction slower in
		/// return for faster matching.
		/// </summary>
		Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
		Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
		Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
		Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
		Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);
		#endregion Variables

		/// <summary>
		/// Builds the form for the given view, and the order of the steps matters. The controls
		/// must exist before explorerToolbar or CompetencesExplorer is touched. The label fields
		/// must be filled before the later loading methods can read them. The tree selection mode
		/// is set before LoadCompetenceTree runs.
		/// </summary>
		public CompetenceStruct(int view)
		{

			// Stored first, before any loading, so the later steps and the toolbar branch below
			// see the caller's view instead of the default of 1.
			this._selectedView = view;

			// Progress rises through 0.2, 0.4, 0.5 and 0.6 as the stages finish, and ends at 1.
			// Each value is a fraction of the whole load.
			Program.SetProgressBarValue(0.2);

			//
			//Required for the Windows Form Designer support
			//
			InitializeComponent();
			// With MdiMergeable turned off, the toolbars manager does not merge its tools into an
			// MDI parent's toolbars, so the tools stay on this form. This can only be set once
			// InitializeComponent has created explorerToolbar.
			explorerToolbar.MdiMergeable = false;

			Program.SetProgressBarValue(0.4);

			//Labels
			InitializeLabels();

			// Runs after InitializeLabels, so any label field it reads already holds resource text
			// instead of null.
			LoadI18N();

			Program.SetProgressBarValue(0.5);

			LoadViewsList();

			Program.SetProgressBarValue(0.6);

			// Extended selection with KeepAllSelected lets the user keep several tree nodes
			// selected at once. Both settings are applied before LoadCompetenceTree fills the
			// tree.
			this.CompetencesExplorer.explorerTree.SelectionType = SelectType.Extended;
			this.CompetencesExplorer.explorerTree.SelectionBehaviour = SelectionBehavior.KeepAllSelected;



			// Loads the tree only after the views list and the selection settings are in place.
			LoadCompetenceTree();

			//Mostramos las opciones correspondientes a activos o históricos en el toolbar
			if (this._selectedView == 1)
			{
				// Active view (value 1). The toolbar shows btnChangeStatusH and the switch to
				// btnViewHistoric, and hides btnChangeStatusA and btnViewActive.
				this.Icon = Neo.Properties.Resources._16_COMPETENCES_ICO;
				this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
				this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
				this.explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Visible = false;
				this.explorerToolbar.Tools["btnViewHistoric"].SharedProps.Visible = true;
				this.explorerToolbar.Tools["btnViewActive"].SharedProps.Visible = false;

			}
			else
			{
				// Any view other than 1, such as 0 or 2, lands here and gets the mirror-image
				// layout: btnChangeStatusA and btnViewActive are shown, and the H and Historic
				// buttons are hidden. The icon is the same in both branches, and
				// btnToHistoricNotSelected is hidden in both.
				this.Icon = Neo.Properties.Resources._16_COMPETENCES_ICO;
				this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
				this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
				this.explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Visible = false;
				this.explorerToolbar.Tools["btnViewHistoric"].SharedProps.Visible = false;
				this.explorerToolbar.Tools["btnViewActive"].SharedProps.Visible = true;

			}

			//ocultamos el botón de nuevo porque no estamos editando...
			this.explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;


			// Reached only after the tree has loaded and the toolbar buttons are set, so a value
			// of 1 means the form is complete.
			Program.SetProgressBarValue(1);
		}

		/// <summary>
		/// Loads the assembly named labels and reads each string field of this form from it, using
		/// a key identical to the field name. ResourceManager.GetString resolves each key against
		/// the current UI culture and falls back to the neutral resources when that culture has no
		/// entry. A key that is absent everywhere returns null, so a missing resource leaves a null
		/// field rather than raising an error.
		/// </summary>
		private void InitializeLabels()
		{
			// Assembly.Load with a simple name throws FileNotFoundException when no assembly
			// called labels can be found. That exception stops the constructor before any label is
			// set.
			System.Reflection.Assembly a = System.Reflection.Assembly.Load("labels");
			// The base name labels means the strings are looked up in the labels resources of that
			// assembly and in its culture-specific satellite assemblies.
			rm = new ResourceManager("labels", a);

			if (rm != null)
			{

				// Each assignment is an independent lookup, so their order does not matter. A new
				// field only needs a matching line somewhere in this block.
				this.CompetenceStruct_lbl_lblActualCompetences = rm.GetString("CompetenceStruct_lbl_lblActualCompetences");
				this.CompetenceStruct_lbl_lblHistoricalCompetences = rm.GetString("CompetenceStruct_lbl_lblHistoricalCompetences");
				this.CompetenceStruct_lbl_lblActualComp = rm.GetString("CompetenceStruct_lbl_lblActualComp");
				this.CompetenceStruct_lbl_lblHistoricalComp = rm.GetString("CompetenceStruct_lbl_lblHistoricalComp");
				this.CompetenceStruct_lbl_lblCompleteEstruct = rm.GetString("CompetenceStruct_lbl_lblCompleteEstruct");

				this.CompetenceStruct_explorerToolbar_btnNew_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnNew_Caption");
				this.CompetenceStruct_explorerToolbar_btnItemActions_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnItemActions_Caption");
				this.CompetenceStruct_explorerToolbar_btnEdit_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnEdit_Caption");
				this.CompetenceStruct_explorerToolbar_btnDelete_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnDelete_Caption");
				this.CompetenceStruct_explorerToolbar_lblViews_Caption = rm.GetString("CompetenceStruct_explorerToolbar_lblViews_Caption");
				this.CompetenceStruct_explorerToolbar_btnNewArea_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnNewArea_Caption");
				this.CompetenceStruct_explorerToolbar_btnNewCompetence_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnNewCompetence_Caption");
				this.CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_Caption");
				this.CompetenceStruct_explorerToolbar_btnChangeStatusA_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnChangeStatusA_Caption");
				this.CompetenceStruct_explorerToolbar_btnChangeStatusH_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnChangeStatusH_Caption");

				// Option texts for the three combo entries, numbered 0 to 2.
				this.CompetenceStruct_comboList_option0 = rm.GetString("CompetenceStruct_comboList_option0");
				this.CompetenceStruct_comboList_option1 = rm.GetString("CompetenceStruct_comboList_option1");
				this.CompetenceStruct_comboList_option2 = rm.GetString("CompetenceStruct_comboList_option2");

				// Indicator, course and form-title texts, read in the same order as they are
				// declared.
				this.CompetenceStruct_lbl_lblIndicatorsTitle = rm.GetString("CompetenceStruct_lbl_lblIndicatorsTitle");
				this.CompetenceStruct_lbl_lblIndicator = rm.GetString("CompetenceStruct_lbl_lblIndicator");
				this.CompetenceStruct_lbl_lblKeypoints = rm.GetString("CompetenceStruct_lbl_lblKeypoints");
				this.CompetenceStruct_lbl_lblNoIndicators = rm.GetString("CompetenceStruct_lbl_lblNoIndicators");

				this.CompetenceStruct_lbl_lblCoursesTitle = rm.GetString("CompetenceStruct_lbl_lblCoursesTitle");
				this.CompetenceStruct_lbl_lblCourse = rm.GetString("CompetenceStruct_lbl_lblCourse");
				this.CompetenceStruct_lbl_lblNoCoursesData = rm.GetString("CompetenceStruct_lbl_lblNoCoursesData");

				this.CompetenceStruct_lbl_lblCompetenceFormTitle = rm.GetString("CompetenceStruct_lbl_lblCompetenceFormTitle");
				this.CompetenceStruct_lbl_lblCompetenceAreaFormTitle = rm.GetString("CompetenceStruct_lbl_lblCompetenceAreaFormTitle");

				this.CompetenceStruct_explorerToolbar_btnViewActive_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnViewActive_Caption");
				this.CompetenceStruct_explorerToolbar_btnViewActive_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnViewActive_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnViewHistoric_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnViewHistoric_Caption");
				this.CompetenceStruct_explorerToolbar_btnViewHistoric_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnViewHistoric_ToolTip");




				// Texts for the not-selected-to-historic button and for the two confirmations of a
				// sector status change.
				this.CompetenceStruct_explorerToolbar_btnToHistoricNotSelected_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnToHistoricNotSelected_Caption");
				this.CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToActive = rm.GetString("CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToActive");
				this.CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToHistoric = rm.GetString("CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToHistoric");

				this.CompetenceStruct_lbl_lblRootNodeDictionary = rm.GetString("CompetenceStruct_lbl_lblRootNodeDictionary");
				this.CompetenceStruct_lbl_lblRootNodeSkills = rm.GetString("CompetenceStruct_lbl_lblRootNodeSkills");
				// These assignments leave out the this. qualifier but still write the same
				// instance fields.
				CompetenceStruct_str_strQuestionCompetencesWithDependences = rm.GetString("CompetenceStruct_str_strQuestionCompetencesWithDependences");
				CompetenceStruct_explorerToolbar_MessageSureToDelete = rm.GetString("CompetenceStruct_explorerToolbar_MessageSureToDelete");
				CompetenceStruct_explorerToolbar_MessageSureToDelete2 = rm.GetString("CompetenceStruct_explorerToolbar_MessageSureToDelete2");
				CompetenceStruct_str_CompInUse = rm.GetString("CompetenceStruct_str_CompInUse");

				CompetenceStruct_str_JobProfile = rm.GetString("CompetenceStruct_str_JobProfile");
				CompetenceStruct_str_PersonProfile = rm.GetString("CompetenceStruct_str_PersonProfile");
				CompetenceStruct_str_DevelopmentPlan = rm.GetString("CompetenceStruct_str_DevelopmentPlan");


				// Tooltips for the toolbar buttons, followed by the success, no-selection, error
				// and search prompt texts.
				this.CompetenceStruct_explorerToolbar_btnEdit_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnEdit_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnDelete_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnDelete_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnNew_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnNew_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnItemActions_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnItemActions_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnNewArea_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnNewArea_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnNewCompetence_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnNewCompetence_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_ToolTip");
				this.CompetenceStruct_explorerToolbar_MessageSuccessfulOperation = rm.GetString("CompetenceStruct_explorerToolbar_MessageSuccessfulOperation");
				this.CompetenceStruct_explorerToolbar_MessageNoItemsSelected = rm.GetString("CompetenceStruct_explorerToolbar_MessageNoItemsSelected");
				this.CompetenceStruct_explorerToolbar_MessageError = rm.GetString("CompetenceStruct_explorerToolbar_MessageError");
				this.CompetenceStruct_str_strEnterTextToSearch = rm.GetString("CompetenceStruct_str_strEnterTextToSearch");
				this.CompetenceStruct_explorerToolbar_tbSearch_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_tbSearch_ToolTip");


				this.CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_Caption = rm.GetString("CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_Caption");
				this.CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_ToolTip");

				//messages
				this.CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDelete = rm.GetString("CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDelete");
				this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete = rm.GetString("CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete");

				this.CompetenceStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus = rm.GetString("CompetenceStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus");
				this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus = rm.GetString("CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus");

				this.CompetenceStruct_explorerToolbar_MessageNotAllowedAsignment = rm.GetString("CompetenceStruct_explorerToolbar_MessageNotAllowedAsignment");
				this.CompetenceStruct_explorerToolbar_MessageCancel = rm.GetString("CompetenceStruct_explorerToolbar_MessageCancel");

				this.CompetenceStruct_lbl_lblElementsToChange = rm.GetString("CompetenceStruct_lbl_lblElementsToChange");
			
				this.CompetenceStruct_lbl_lblOneElementToChange = rm.GetString("CompetenceStruct_lbl_lblOneElementToChange");

				this.CompetenceStruct_explorerToolbar_MessageToHistoricNotSelected = rm.GetString("CompetenceStruct_explorerToolbar_MessageToHistoricNotSelected");
				// Grid headers: ColumnTitle_0 to ColumnTitle_5 by position, then the six named
				// columns, then the Yes and No texts.
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_0 = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_0");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_1 = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_1");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_2 = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_2");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_3 = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_3");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_4 = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_4");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_5 = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_5");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORNAME = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORNAME");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYNAME = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYNAME");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCENAME = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCENAME");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORID = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_SECTORID");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYID = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_ACTIVITYID");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCEID = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_COMPETENCEID");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_lblYes = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_lblYes");
				this.CompetenceStruct_peldevioDG_peldevioUltraGrid1_lblNo = rm.GetString("CompetenceStruct_peldevioDG_peldevioUltraGrid1_lblNo");
				// Activate and deactivate messages in one-item and several-items forms, followed
				// by their element labels.
				this.CompetenceStruct_explorerToolbar_MessageOneItemSelectedToActivate = rm.GetString("CompetenceStruct_explorerToolbar_MessageOneItemSelectedToActivate");
				this.CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDeactivate = rm.GetString("CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDeactivate");
				this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate = rm.GetString("CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate");
				this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate = rm.GetString("CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate");
				this.CompetenceStruct_lbl_lblElementsToActivate = rm.GetString("CompetenceStruct_lbl_lblElementsToActivate");
				this.CompetenceStruct_lbl_lblElementsToDeactivate = rm.GetString("CompetenceStruct_lbl_lblElementsToDeactivate");
				// Last group: the sector and active-selection messages and the search texts, which
				// complete the strings read from rm.
				this.CompetenceStruct_explorerToolbar_MessageToActiveSelected = rm.GetString("CompetenceStruct_explorerToolbar_MessageToActiveSelected");
				this.CompetenceStruct_explorerToolbar_MessageOnlySectorsAllowed = rm.GetString("CompetenceStruct_explorerToolbar_MessageOnlySectorsAllowed");
				this.CompetenceStruct_explorerToolbar_btnSearch_ToolTip = rm.GetString("CompetenceStruct_explorerToolbar_btnSearch_ToolTip");
				this.CompetenceStruct_explorerToolbar_btnSearch = rm.GetString("CompetenceStruct_explorerToolbar_btnSearch");
				this.CompetenceStruct_str_strNoMatchesFound = rm.GetString("CompetenceStruct_str_strNoMatchesFound");
				this.CompetenceStruct_str_strNoMoreMatchesFound = rm.GetString("CompetenceStruct_str_strNoMoreMatchesFound");


			}

		}
	}
}
