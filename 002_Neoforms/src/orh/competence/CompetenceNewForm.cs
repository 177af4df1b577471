/*
 * Collects a name and description for a new competence in a given area and saves it. The
 * constructor loads localized strings from the "labels" resource assembly into fields and then
 * applies them to the controls. Save rejects a blank name, checks that the area exists, inserts
 * the competence with the next ID in an NHSession, and clears both inputs. On success it adds a
 * matching node under the node selected in the parent's explorer tree. The form stays open for
 * further entries until Cancel closes it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection;

using IntegraDBAccess.Core;
using NeoUtils;
using integradbaccess;
using integradbaccess.Domain;
using integradbaccess.util;
using integradbaccess.DataAccess;
using Neo.Properties;
using Infragistics.Win.UltraWinTree;


namespace Neo.forms.orh.competence
{
    public partial class CompetenceNewForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Host form; at save time it is cast to CompetenceStruct, so it must be one.
        /// </summary>
        private System.Windows.Forms.Form _parent;
        /// <summary>
        /// ID of the area the new competence is attached to; it is also checked against the
        /// database on each save.
        /// </summary>
        private int _areaID;
        private ResourceManager rm;
        private string CompetenceNewForm_str_strFillAllFields;
        private string CompetenceNewForm_lbl_lblTitle;
        private string CompetenceNewForm_btn_btnCancel;
        private string CompetenceNewForm_btn_btnCancel_Tooltip;
        private string CompetenceNewForm_btn_btnSave;
        private string CompetenceNewForm_btn_btnSave_Tooltip;
        private string CompetenceNewForm_groupBox_lblTitle;
        private string CompetenceNewForm_str_strSaveFAIL;
        private string CompetenceNewForm_str_strSaveOK;
        private string CompetenceNewForm_lbl_lblName;
        private string CompetenceNewForm_lbl_lblDescription;
        private string CompetenceNewForm_lbl_lblSubTitle;


        /// <summary>
        /// The call order matters: the label fields must be filled before LoadI18N reads them.
        /// Program.AppName then replaces the window text that LoadI18N set.
        /// </summary>
        public CompetenceNewForm(System.Windows.Forms.Form parentForm, int areaID)
        {
            Log.Write("CompetenceNewForm.Constructor");
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _parent = parentForm;
            _areaID = areaID;
            this.Icon = Resources._16_CARD_BLUE_ADD_ICO;
            this.Tag = "CompetenceNewForm";
            this.AcceptButton = btnSave;
            this.Text = Program.AppName;
            // These limits replace the designer's 32767 for both boxes.
            tbCompetenceName.MaxLength = 150;
            tbCompetenceDescription.MaxLength = 1000;
            tbCompetenceName.Focus();
        }

        /// <summary>
        /// Inicializa las variables de internacionalización.
        /// </summary>
        private void InitializeLabels()
        {
            // ResourceManager.GetString returns null for a missing key, so any string absent from
            // the resource leaves its field, and later its control text, null.
            rm = new ResourceManager("labels", Assembly.Load("labels"));
            if (rm != null)
            {
                CompetenceNewForm_str_strFillAllFields = rm.GetString("CompetenceNewForm_str_strFillAllFields");
                CompetenceNewForm_lbl_lblTitle = rm.GetString("CompetenceNewForm_lbl_lblTitle");
                CompetenceNewForm_btn_btnCancel = rm.GetString("CompetenceNewForm_btn_btnCancel");
                CompetenceNewForm_btn_btnCancel_Tooltip = rm.GetString("CompetenceNewForm_btn_btnCancel_Tooltip");
                CompetenceNewForm_btn_btnSave = rm.GetString("CompetenceNewForm_btn_btnSave");
                CompetenceNewForm_btn_btnSave_Tooltip = rm.GetString("CompetenceNewForm_btn_btnSave_Tooltip");
                CompetenceNewForm_groupBox_lblTitle = rm.GetString("CompetenceNewForm_groupBox_lblTitle");
                CompetenceNewForm_str_strSaveFAIL = rm.GetString("CompetenceNewForm_str_strSaveFAIL");
                CompetenceNewForm_str_strSaveOK = rm.GetString("CompetenceNewForm_str_strSaveOK");
                CompetenceNewForm_lbl_lblName = rm.GetString("CompetenceNewForm_lbl_lblName");
                CompetenceNewForm_lbl_lblDescription = rm.GetString("CompetenceNewForm_lbl_lblDescription");
                CompetenceNewForm_lbl_lblSubTitle = rm.GetString("CompetenceNewForm_lbl_lblSubTitle");
            }
        }


        /// <summary>
        /// Coge los datos de internacionalización y los asigna a los elementos correspondientes.
        /// </summary>
        private void LoadI18N()
        {
            this.Text = CompetenceNewForm_lbl_lblTitle;
            this.neoTitle1.Title = CompetenceNewForm_lbl_lblTitle;
            this.neoTitle1.Subtitle = CompetenceNewForm_lbl_lblSubTitle;
            this.btnCancel.Text = CompetenceNewForm_btn_btnCancel;
            this.btnSave.Text = CompetenceNewForm_btn_btnSave;
            this.ultraGroupBox1.Text = CompetenceNewForm_groupBox_lblTitle;
            this.tbCompetenceName.Label = CompetenceNewForm_lbl_lblName;
            this.tbCompetenceDescription.Label = CompetenceNewForm_lbl_lblDescription;
            toolTip1.SetToolTip(this.btnCancel, CompetenceNewForm_btn_btnCancel_Tooltip);
            toolTip1.SetToolTip(this.btnSave, CompetenceNewForm_btn_btnSave_Tooltip);
        }

        /// <summary>
        /// btnSave_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceNewForm.btnSave_Click");

            // TrimStart(null) trims whitespace, so a name like "   " counts as empty. The
            // description may be left blank.
            if (tbCompetenceName.Text.TrimStart(null).Length == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, CompetenceNewForm_str_strFillAllFields);
                return;
            }

            bool saved = false;
            Orh_Com_Competence newOrh_Com_Comp = null;
            using (NHSession session = new NHSession())
            {

                Orh_Com_CompetenceDao daoOrh_Com_Comp = new Orh_Com_CompetenceDao();
                // The ID is one more than the last stored ID, e.g. 41 gives 42. It is read inside
                // the same session as the insert.
                newOrh_Com_Comp = new Orh_Com_Competence(daoOrh_Com_Comp.GetCompetenceLastID() + 1);
                newOrh_Com_Comp.Name = tbCompetenceName.Text.Trim();
                newOrh_Com_Comp.Remarks = tbCompetenceDescription.Text.Trim();
                newOrh_Com_Comp.IsLateral = true;
                newOrh_Com_Comp.Status = 'A';

                // The area is attached by ID only. The Load below checks that the row exists
                // before inserting.
                newOrh_Com_Comp.Area = new Orh_Com_CompetenceArea(_areaID);
                Orh_Com_CompetenceAreaDao daoOrh_Com_CompetenceArea = new Orh_Com_CompetenceAreaDao();
                Orh_Com_CompetenceArea detailSelected = daoOrh_Com_CompetenceArea.Load(_areaID);
                if (detailSelected == null)
                {
                    // Returning here disposes the session through the using block, but it skips
                    // clearing the text boxes below.
                    NeoMessage.ShowError(Program.AppName, CompetenceNewForm_str_strSaveFAIL);
                    return;
                }


                Orh_Com_CompetenceDao dao = new Orh_Com_CompetenceDao();
                Orh_Com_Competence insertOrh_Com_Comp = dao.Insert(newOrh_Com_Comp);
                if (insertOrh_Com_Comp == null)
                {
                    NeoMessage.ShowError(Program.AppName, CompetenceNewForm_str_strSaveFAIL);
                }
                else
                {
                    saved = true;
                }
            }

            // Both inputs are cleared whether the insert succeeded or failed, but not when the
            // area check above fails.
            tbCompetenceName.Text = "";
            tbCompetenceDescription.Text = "";

            if (saved)
            {
                // The new node goes under the first selected node of the parent's explorer tree,
                // which is assumed to be the area node.
                CompetenceStruct cs = (CompetenceStruct)_parent;
                
                UltraTreeNode parent = cs.CompetencesExplorer.explorerTree.SelectedNodes[0];
                UltraTreeNode child = new UltraTreeNode();
                child.Text = newOrh_Com_Comp.Name;
                // Tag and Key combine the ID with "-C", e.g. ID 42 gives "42-C".
                child.Tag = newOrh_Com_Comp.ID + "-C";
                child.Key = newOrh_Com_Comp.ID + "-C";

                Bitmap bLateral = Resources._16_CARD_BLUE;
                // The "LATERAL" tag on the icon matches IsLateral = true set on the saved
                // competence.
                bLateral.Tag = "LATERAL";
                child.LeftImages.Add(bLateral);
                parent.Nodes.Add(child);
                
                NeoMessage.ShowInfo(Program.AppName, CompetenceNewForm_str_strSaveOK);

                // Focus returns to the name box so another competence can be entered without
                // reopening the form.
                tbCompetenceName.Focus();
            }
        }

        /// <summary>
        /// btnCancel_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceNewForm.btnCancel_Click");
            Close();
        }


    }
}
