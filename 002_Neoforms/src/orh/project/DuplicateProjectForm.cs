/*
 * Shows one plan item, loaded by `_itemID` through its DAO, and lets the user set a new planned
 * start, an area and whether to copy its children. The Duplicate button closes the dialog and
 * passes the tree node, area ID, date and flag to the parent's MDI child tagged "NAV_PROYECTS".
 * The constructor's order matters: controls first, then captions, then the node and ID fields, and
 * only then the data load that reads them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

// Infragistics Controls
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Data;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using System.Resources;
using System.Reflection;
using Neo.Properties;
using Resources = Neo.Properties.Resources;



namespace Neo.forms.orh.project
{
    public partial class DuplicateProjectForm : Form
    {
        /// <summary>
        /// Key of the plan item that `InitialiteForm` loads.
        /// </summary>
        private int _itemID;
        private bool _hasChild;
        /// <summary>
        /// Tree node of the selected item. Its child count decides whether the "duplicate all" box
        /// is enabled, and it is passed on unchanged when duplicating.
        /// </summary>
        private UltraTreeNode _node;
        /// <summary>
        /// Stays null when the item has no planned start and the picker gives no value.
        /// </summary>
        private DateTime? _datePlaned;
        private string nameTask;
        private Form parent;

        // ManagerResource

        private ResourceManager rm;

      
        // Labels
        private String DuplicateProjectForm_lbl_taskSelected,
        DuplicateProjectForm_lbl_projectSelected,
        DuplicateProjectForm_lbl_dateStartPlanned,
        DuplicateProjectForm_lbl_lblCheckBox,
        DuplicateProjectForm_lbl_newDateStartPlanned,
        DuplicateProjectForm_lbl_associateArea,
        DuplicateProjectForm_lbl_btnCancel,
        DuplicateProjectForm_lbl_btnDuplicate,
        DuplicateProjectForm_lbl_headerForm,
        DuplicateProjectForm_lbl_notDefined;


        /// <summary>
        /// Loads the "labels" assembly and reads each caption by key into the string fields.
        /// `LoadI18N` and `InitialiteForm` use these fields, so this must run before them.
        /// </summary>
        private void InitializeLabels()
        {
            Assembly rmAssembly = Assembly.Load("labels");
            rm = new ResourceManager("labels", rmAssembly);
            if (rm != null)
            {

                DuplicateProjectForm_lbl_taskSelected  = rm.GetString("DuplicateProjectForm_lbl_taskSelected");
                DuplicateProjectForm_lbl_projectSelected = rm.GetString("DuplicateProjectForm_lbl_projectSelected");
                DuplicateProjectForm_lbl_dateStartPlanned = rm.GetString("DuplicateProjectForm_lbl_dateStartPlanned");
                DuplicateProjectForm_lbl_lblCheckBox = rm.GetString("DuplicateProjectForm_lbl_lblCheckBox");
                DuplicateProjectForm_lbl_newDateStartPlanned = rm.GetString("DuplicateProjectForm_lbl_newDateStartPlanned");
                DuplicateProjectForm_lbl_associateArea = rm.GetString("DuplicateProjectForm_lbl_associateArea");
                DuplicateProjectForm_lbl_btnCancel = rm.GetString("DuplicateProjectForm_lbl_btnCancel");
                DuplicateProjectForm_lbl_btnDuplicate = rm.GetString("DuplicateProjectForm_lbl_btnDuplicate");
                DuplicateProjectForm_lbl_headerForm = rm.GetString("DuplicateProjectForm_lbl_headerForm");
                DuplicateProjectForm_lbl_notDefined = rm.GetString("DuplicateProjectForm_lbl_notDefined");

            }
        }
        /// <summary>
        /// Sets the fixed captions only. `labelName` and `labelTaskDate` depend on the loaded item,
        /// so `InitialiteForm` sets them later.
        /// </summary>
        private void LoadI18N()
        {
            
            this.Text = DuplicateProjectForm_lbl_headerForm;

            btnCancel.Text = DuplicateProjectForm_lbl_btnCancel;

            btnDuplicate.Text = DuplicateProjectForm_lbl_btnDuplicate;

            this.Icon = Resources._16_SUBVENTIONS_ICO;

            this.labelPlannedDate.Text = DuplicateProjectForm_lbl_dateStartPlanned;

            this.checkBoxDuplicateAll.Text = DuplicateProjectForm_lbl_lblCheckBox;

            this.neoDatePickerInfragisticsPlannedDate.Label = DuplicateProjectForm_lbl_newDateStartPlanned; 

            this.neoListBoxAreas.Label = DuplicateProjectForm_lbl_associateArea;

        }


        /// <summary>
        /// Filled by `LoadAdmItems` and then handed to `neoListBoxAreas.Initialize`, so the loading
        /// must come first.
        /// </summary>
        private ValueList _projectCenterTypeItem = new ValueList();

        public DuplicateProjectForm(int itemID, Form parentForm, UltraTreeNode node)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _node = node;
            _itemID = itemID;
            parent = parentForm;

            // Runs after `_node` and `_itemID` are assigned, because it reads both.
            InitialiteForm();
        }
       
        private void InitialiteForm()
        {
           
            // These limits replace the fixed dates set in the designer.
            neoDatePickerInfragisticsPlannedDate.MaxDate = Program.MAXDATE;

            neoDatePickerInfragisticsPlannedDate.MinDate = Program.MINDATE;

            Prj_ActionPlanItem task;
            using (var nhSessionTr = new IntegraDBAccess.Core.NHSession())
            {
                Prj_ActionPlanItemDao Prj_ActionPlanItemDao = new Prj_ActionPlanItemDao();
                task = Prj_ActionPlanItemDao.Load(_itemID);

            }
            string truncatedName = task.Name;
            // Names longer than 30 characters are cut. For example, a 35-character name keeps its
            // first 30 characters plus "...", giving 33. A name of exactly 30 stays as it is.
            if (truncatedName.Length>30)
            {
                truncatedName = truncatedName.Remove(30);
                truncatedName += "...";
            }
            labelNameTask.Text = task.Code+" "+truncatedName;

            if (task.PlannedStart != null)
            {
                labelTaskDate.Text = task.PlannedStart.Value.ToShortDateString().ToString();
                _datePlaned = task.PlannedStart.Value;
            }
            else
                labelTaskDate.Text = DuplicateProjectForm_lbl_notDefined;

             // With no child nodes there is nothing extra to copy, so the checkbox is disabled and
             // stays unchecked.
             if( _node.Nodes.Count==0)
                 checkBoxDuplicateAll.Enabled=false;

             // Items of type 'T' get the task caption and a disabled area list. All other types
             // get the project caption and a filled area list.
             if (task.Type == 'T')
             {
                 labelName.Text = DuplicateProjectForm_lbl_taskSelected;
                 neoListBoxAreas.Enabled = false;
             }
             else
             {
                 labelName.Text = DuplicateProjectForm_lbl_projectSelected;
                 LoadAdmItems();

                 neoListBoxAreas.Initialize("PD", _projectCenterTypeItem, 0);
                 // Selects 0 when the item has no center type, otherwise that type's ID.
                 neoListBoxAreas.SelectedAdminItem = task.CenterType == null ? 0 : task.CenterType.ID;

             }

        }
        
        /// <summary>
        /// Queries admin items of type "PD" and adds each row whose `fk_AdmParTypeID` is "PD" to
        /// `_projectCenterTypeItem`, using `pk_AdmID` as the value and `AdmName` as the text. Rows
        /// of any other type are skipped. An ID that is not numeric makes `Convert.ToInt32` throw.
        /// </summary>
        public void LoadAdmItems()
        {
            List<String> admTypes = new List<string>();
            admTypes.Add("PD");
            IList<Gen_AdministrationItem> admItems = new List<Gen_AdministrationItem>();
            DataTable parameters = new DataTable();

            using (var nhSessionTr = new IntegraDBAccess.Core.NHSession())
            {
                Gen_AdministrationItemDao Gen_AdministrationItemDao = new Gen_AdministrationItemDao(); 
                parameters = Gen_AdministrationItemDao.ListByTypesSimple(admTypes);

            }
             string adminType;
             int id;
             string text;
            foreach (DataRow row in parameters.Rows)
            {
                adminType = row["fk_AdmParTypeID"].ToString();
                id = Convert.ToInt32(row["pk_AdmID"].ToString());
                text = row["AdmName"].ToString();

                switch (adminType)
                {
                   
                    case "PD":
                        _projectCenterTypeItem.ValueListItems.Add(id, text);
                        break;
                    
                    default:
                        break;
                }

            }

        }
        #region EVENTS FORM

        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            
            int? projectType;
            

            bool duplicate = false;

            this.Close();
           
            // For 'T' items the list was never filled, so this sends whatever `SelectedAdminItem`
            // holds.
            projectType = Convert.ToInt32( neoListBoxAreas.SelectedAdminItem);

           
            // A picked value replaces the loaded planned start; with no picked value the item's
            // original date is sent.
            if (neoDatePickerInfragisticsPlannedDate.Value != null)
                _datePlaned = Convert.ToDateTime(neoDatePickerInfragisticsPlannedDate.Value);

            // Checked means the children are duplicated too. The box can only be checked when the
            // node has children.
            if (checkBoxDuplicateAll.Checked)
                duplicate = true;

            // Only the first MDI child tagged "NAV_PROYECTS" gets the call. If no child has that
            // tag, nothing is duplicated.
            foreach (Form frm in parent.MdiChildren)
            {
                if (frm.Tag.ToString() == "NAV_PROYECTS")
                {
                    ((projectStruct)frm).duplicateItem(_node, projectType, _datePlaned, duplicate);
                    break;
                }
            }

        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without calling `duplicateItem`, so nothing is copied.
            Log.Write("DuplicateProjectForm.btnCancel_Click", Log.DEBUG);
            this.Close();
        }
        #endregion
    }
}
