/*
 * Loads the job's competence, qualification, professional experience, language and lock data into
 * the form's tab grids and checkboxes, and saves edited competences back. Each Set...TabData
 * method reads records for _job while an NHSession is open, builds a DataTable with a hidden
 * "Flag" column set to empty, binds it to a grid and then calls a Format... method that configures
 * the bound columns. UpdateCompetences works the other way: it reads each grid row's Flag ("A",
 * "U" or "X") and inserts, updates or deletes R_Job_Competence records, then reloads the tab
 * through SetCompetencesTabData. The Initialize...Tab methods fill the value lists that the Format
 * methods attach to the dropdown columns. The three lock checkbox handlers share the
 * _settingLocksData flag with SetLocksTabData, so checkbox changes made while loading do not mark
 * the locks as modified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Neo;
using ZalnoTra;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using IntegraDBAccess.Core;
using NeoUtils;
using ZalnoTra;
using integradbaccess;

namespace Neo.forms.orh.job
{
    public partial class JobForm : System.Windows.Forms.Form
    {
        #region Competences
        //
        // Building Competences (TabPage)
        //

        private void UpdateCompetences()
        {
            Log.Write("JobForm.UpdateCompetences", Log.DEBUG);
            // Grouping would make Rows return group-by rows rather than data rows, so group-by is
            // cleared first and both loops below see each data row with its Flag cell.
            this.neoUltraGridCompetences.Grid.DisplayLayout.ClearGroupByColumns();
            bool blUpdateTab = false;

            // First pass only detects whether any row is flagged; it does not change anything.
            foreach (UltraGridRow row in this.neoUltraGridCompetences.Rows)
            {
                if (row.Cells != null)
                {
                    // Rows loaded from the database carry an empty Flag, so only rows the user
                    // added ("A"), changed ("U") or removed ("X") set blUpdateTab; any other value
                    // is ignored.
                    switch (row.Cells["Flag"].Text)//check if there is any new,deleted or updated item
                    {
                        case "A":// new
                        case "U":// upd
                        case "X":// deleted
                            {
                                blUpdateTab = true;
                                break;
                            }
                    }
                }
            }

            // With nothing flagged the method returns here, before any session is opened and
            // without refreshing the tab.
            if (!blUpdateTab) return;

            // Every exception in the save loop is caught below, including the ones thrown on a
            // failed insert, update, delete or employee assignment, so rows after the failing one
            // are not processed but the tab is still reloaded.
            try
            {
                // Existing job competences are read once, before the loop; the "U" and "X" cases
                // look up their entity in this list by competence ID instead of querying per row.
                List<R_Job_Competence> rJobCompList = new List<R_Job_Competence>();
                // All DAO calls of the save run while this NHSession is open.
                using(NHSession session2 = new NHSession())
                {
                    R_Job_CompetenceDao jobCompDao = new R_Job_CompetenceDao();
                    rJobCompList = jobCompDao.ListByJob(this._job.ID);

                    foreach (UltraGridRow row in this.neoUltraGridCompetences.Rows)
                    {
                        switch (row.Cells["Flag"].Text)//Operate with new,deleted or updated item
                        {
                            case "A": // New
                            {
                                Orh_Com_CompetenceDao orhCompDao = new Orh_Com_CompetenceDao();
                                Orh_Com_Competence orhComp;
                                // The CompetenceID cell selects the competence master record,
                                // which together with _job forms the composite key of the new
                                // link.
                                orhComp = orhCompDao.Load(Convert.ToInt32(row.Cells["CompetenceID"].Value));

                                R_Job_Competence.DomainObjectID rID = new R_Job_Competence.DomainObjectID(this._job,orhComp);
                                R_Job_Competence rJobComp = new R_Job_Competence(rID);

                                // An empty Level cell stores 0; otherwise the cell value is
                                // converted, e.g. a Level of "3" gives BasicLevel 3.0.
                                if (!String.IsNullOrEmpty(row.Cells["Level"].Value.ToString()))
                                    rJobComp.BasicLevel = Convert.ToDouble(row.Cells["Level"].Value);
                                else
                                    rJobComp.BasicLevel = 0;

                                // IsCompulsory is true only when the cell text equals the
                                // localized "Yes" string; "No", empty or any other text gives
                                // false.
                                if (row.Cells["IsCompulsory"].Value.ToString() == this.JobForm_uGrid_neoUltraGridCompetences_strYes)
                                    rJobComp.IsCompulsory = true;
                                else
                                    rJobComp.IsCompulsory = false;

                                //save job competences
                                if (jobCompDao.Insert(rJobComp) == null)
                                {
                                    // Insert returning null counts as failure; the thrown message
                                    // is caught by the outer handler and shown to the user.
                                    Log.Write("JobForm.UpdateCompetences: Adding compID=" + rJobComp.ID.Competence.ID.ToString() + " jobID=" + this._job.ID.ToString(), Log.ERROR);
                                    throw new Exception(this.JobForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    // Only after a successful insert are the job holders updated,
                                    // with the new competence ID passed as a string; a false
                                    // return is treated as a save failure as well.
                                    Log.Write("JobForm.UpdateCompetences: Added compID=" + rJobComp.ID.Competence.ID.ToString() + " jobID=" + this._job.ID.ToString(), Log.DEBUG);

                                    //assign new job competences to appropriate employees
                                    R_Employee_JobDao rEmpJobDao = new R_Employee_JobDao();
                                    if (!rEmpJobDao.AssignJobCompetencesToEmployees(this._job.ID,
                                                                                    "EO",
                                                                                    false,
                                                                                    orhComp.ID.ToString()))
                                    {
                                        Log.Write("JobForm.UpdateCompetences: AssignJobCompetencesToEmployees jobID=" + this._job.ID.ToString()
                                                                                                                      + " compID=" + orhComp.ID.ToString(), Log.ERROR);
                                        throw new Exception(this.JobForm_lbl_messageSaveError);
                                    }
                                }
                                break;
                            }
                            
                            case "U": // Modified
                            {
                                // Stays null unless some entry in rJobCompList has the row's
                                // competence ID.
                                R_Job_Competence rJobCompAux = null;

                                //search for existing jobCompetence
                                foreach (R_Job_Competence tempJobComp in rJobCompList)
                                {
                                    // IDs are compared as strings; if several entries matched, the
                                    // last one would become rJobCompAux, and each match is edited
                                    // in place with the grid values.
                                    if (row.Cells["CompetenceID"].Value.ToString() == tempJobComp.ID.Competence.ID.ToString())
                                    {
                                        //change current values
                                        if (!String.IsNullOrEmpty(row.Cells["Level"].Value.ToString()))
                                            tempJobComp.BasicLevel = Convert.ToDouble(row.Cells["Level"].Value);
                                        else
                                            tempJobComp.BasicLevel = 0;

                                        if (row.Cells["IsCompulsory"].Value.ToString() == this.JobForm_uGrid_neoUltraGridCompetences_strYes)
                                            tempJobComp.IsCompulsory = true;
                                        else
                                            tempJobComp.IsCompulsory = false;

                                        rJobCompAux = tempJobComp;
                                    }
                                }

                                //update job competence
                                if (jobCompDao.Update(rJobCompAux) == null)
                                {
                                    Log.Write("JobForm.UpdateCompetences: Updating compID=" + rJobCompAux.ID.Competence.ID.ToString() + " jobID=" + this._job.ID.ToString(), Log.ERROR);
                                    throw new Exception(this.JobForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    // After the update, development plan entries for the current
                                    // year and this competence are fetched and given the new
                                    // BasicLevel as JobLevel.
                                    Log.Write("EmployeeForm.UpdateCompetences: Updated compID=" + rJobCompAux.ID.Competence.ID.ToString() +
                                        " jobID=" + this._job.ID.ToString(), Log.DEBUG);

                                    //get minimum period 
                                    Orh_Dev_DevelopmentPlanDalbetroDao orh_DEV_DPEDao = new Orh_Dev_DevelopmentPlanDalbetroDao();

                                    //get employees that have already starded the development plan
                                    List<Orh_Dev_DevelopmentPlanDalbetro> orhDevDpeList = orh_DEV_DPEDao.ListByMinPeriodByCompetence(
                                        DateTime.Now.Date.Year,
                                        rJobCompAux.ID.Competence.ID);

                                    // A null or empty result leaves nothing to adjust.
                                    if (orhDevDpeList != null && orhDevDpeList.Count > 0)
                                    {
                                        foreach (Orh_Dev_DevelopmentPlanDalbetro orh_DEV_DPE in orhDevDpeList)
                                        {
                                            // BasicLevel is a double already, so this copies the
                                            // level, e.g. BasicLevel 2.5 gives JobLevel 2.5.
                                            orh_DEV_DPE.JobLevel = Convert.ToDouble(rJobCompAux.BasicLevel);
                                        }
                                    }
                                }

                                break;
                            }

                            case "X": // Deleted
                            {
                                // Located the same way as in the "U" case, and the grid values are
                                // copied onto the entity before it is deleted.
                                R_Job_Competence rJobCompAux = null;

                                //search for existing jobCompetence
                                foreach (R_Job_Competence tempJobComp in rJobCompList)
                                {
                                    if (row.Cells["CompetenceID"].Value.ToString() == tempJobComp.ID.Competence.ID.ToString())
                                    {
                                        //change current values
                                        if (!String.IsNullOrEmpty(row.Cells["Level"].Value.ToString()))
                                            tempJobComp.BasicLevel = Convert.ToDouble(row.Cells["Level"].Value);
                                        else
                                            tempJobComp.BasicLevel = 0;

                                        if (row.Cells["IsCompulsory"].Value.ToString() == this.JobForm_uGrid_neoUltraGridCompetences_strYes)
                                            tempJobComp.IsCompulsory = true;
                                        else
                                            tempJobComp.IsCompulsory = false;

                                        rJobCompAux = tempJobComp;
                                    }
                                }

                                //get backup of empDevelopmentPlan
                                Orh_Dev_DevelopmentPlanDalbetroDao orh_DEV_DPEDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                                // The development plan entries are fetched before Delete runs,
                                // while the job competence still exists; after a successful delete
                                // each of them gets JobLevel 0.
                                List<Orh_Dev_DevelopmentPlanDalbetro> orhDevDpeList = orh_DEV_DPEDao.ListByMinPeriodByCompetence(
                                    DateTime.Now.Date.Year,
                                    rJobCompAux.ID.Competence.ID);

                                //delete job competence
                                if (!jobCompDao.Delete(rJobCompAux))
                                {
                                    Log.Write("JobForm.UpdateCompetences: Deleting compID=" + rJobCompAux.ID.Competence.ID.ToString() + " jobID=" + this._job.ID.ToString(), Log.ERROR);
                                    throw new Exception(this.JobForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    Log.Write("EmployeeForm.UpdateCompetences: Deleted compID=" + rJobCompAux.ID.Competence.ID.ToString() +
                                        " jobID=" + this._job.ID.ToString(), Log.DEBUG);
                                    
                                    //get employees that have already starded the development plan
                                    if (orhDevDpeList != null && orhDevDpeList.Count > 0)
                                    {
                                        foreach (Orh_Dev_DevelopmentPlanDalbetro orh_DEV_DPE in orhDevDpeList)
                                        {
                                            orh_DEV_DPE.JobLevel = 0;
                                        }
                                    }
                                }

                                break;
                            }
                        }
                    }
                }
            }catch(Exception ex)
            {
                // After the error is logged and shown, execution continues to the tab refresh, so
                // the grid is reloaded from the database whether the save succeeded or not.
                Log.Write("JobForm.UpdateCompetences " + ex.ToString(), Log.ERROR);
                NeoMessage.Show(1, Program.AppName, "", this.JobForm_lbl_messageSaveError + ": " + this.JobForm_uGrid_neoUltraGridCompetences_Header, 
                                this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            //refresh tab
            SetCompetencesTabData();
        }
        #endregion Competences


        #region Qualifications
        //
        // Building Qualifications (TabPage)
        //

        private void SetQualificationsTabData()
        {
            Log.Write("JobForm.SetQualificationsTabData", Log.DEBUG);
            using(var session = new NHSession())
            {
                // The summary table supplies the AdmName, JobQuaIsCompulsory and JobQuaRemarks
                // columns that CreateDataTable_Qualifications reads.
                DataTable Dt_qualif = new R_Job_QualificationDao().GetQualificationsSummaryByJob(_job.ID);

                this.neoUltraGridQualifications.DataSource = CreateDataTable_Qualifications(Dt_qualif);
            }
            // Formatting runs after binding because it addresses the columns of the newly bound
            // table by name.
            FormatQualificationsList();
        }

        //Data Bind
        private DataTable CreateDataTable_Qualifications(DataTable data)
        {
            // Builds the display table: three string columns with localized captions plus the Flag
            // column, in the order the width array in FormatQualificationsList expects.
            DataTable myTable = new DataTable();
            DataColumn myColumn = new DataColumn();

            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.ColumnName = "QualificationColumn";
            myColumn.Caption = this.JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_0;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.ColumnName = "IsCompulsoryColumn";
            myColumn.Caption = this.JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_1;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.ColumnName = "RemarksColumn";
            myColumn.Caption = this.JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_2;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            // No DataType is set, so Flag takes the DataColumn default type, string.
            myColumn.ColumnName = "Flag";
            myColumn.Caption = "Flag";
            myTable.Columns.Add(myColumn);

            DataRow myRow;
            foreach (DataRow dtRow in data.Rows)
            {
                myRow = myTable.NewRow();

                myRow["QualificationColumn"] = dtRow["AdmName"];

                // Accepts both a "1" text and a boolean true, e.g. an integer 1 or a bit value
                // true both give "Yes"; DBNull, 0 or false give "No".
                if (dtRow["JobQuaIsCompulsory"].ToString() == "1" ||
                    dtRow["JobQuaIsCompulsory"].Equals(true))
                    myRow["IsCompulsoryColumn"] = this.JobForm_neoDG_neoUltraGrid_lblYes;
                else
                    myRow["IsCompulsoryColumn"] = this.JobForm_neoDG_neoUltraGrid_lblNo;

                myRow["RemarksColumn"] = dtRow["JobQuaRemarks"];
                // An empty Flag marks the row as unchanged.
                myRow["Flag"] = "";

                myTable.Rows.Add(myRow);
            }
            return myTable;
        }

        private void FormatQualificationsList()
        {
            Log.Write("JobForm.FormatQualificationsList", Log.DEBUG);

            neoUltraGridQualifications.Grid.DisplayLayout.ClearGroupByColumns();
            // Flag stays in the table for change tracking but is hidden from the user.
            neoUltraGridQualifications.SetHiddenColumns(new string[] { "Flag" }, true);

            neoUltraGridQualifications.ResetFilteredColumns();

            //Attr. Text Vertical alignment
            neoUltraGridQualifications.ResetMultilineColumns();
            // Vertical centering is set after ResetMultilineColumns so it applies to the reset
            // column layout.
            neoUltraGridQualifications.SetColumnsVAlign(new string[] { "QualificationColumn"
                                                                       ,"IsCompulsoryColumn"
                                                                       ,"RemarksColumn" }, VAlign.Middle);

            //Attr. Text Horizontal Alignment            
            neoUltraGridQualifications.SetColumnsHAlign(new string[] {"IsCompulsoryColumn" }, HAlign.Center);

            // One width per table column in creation order: qualification 40, compulsory 20,
            // remarks 30, and 0 for the hidden Flag.
            int[] a = { 40, 20, 30, 0 };
            neoUltraGridQualifications.ColumnWidths = a;
        }

        #endregion Qualifications


        #region Professional Experience
        //
        // Building Professional Experience (TabPage)
        //

        private void InitializeProfessionalExpTab()
        {
            Log.Write("JobForm.InitializeProfessionalExpTab", Log.DEBUG);

            // An empty list gets a single blank entry so the ProfArea dropdown still has an item;
            // a list that already has items is left untouched, so repeated calls add no duplicate
            // blank.
            if (_profAreaItems.ValueListItems.Count == 0)
            {
                _profAreaItems.ValueListItems.Add(String.Empty, String.Empty);
            }
        }

        private void SetProfessionalExpTabData()
        {
            Log.Write("JobForm.SetProfessionalExpTabData", Log.DEBUG);

            // Table is built from fresh database data on each call and replaces the previous data
            // source.
            this.neoUltraGridProfessionalExp.DataSource = CreateDataTable_ProfessionalExp();
            FormatProfessionalExpList();
        }

        //Data Bind
        private DataTable CreateDataTable_ProfessionalExp()
        {
            Log.Write("JobForm.CreateDataTable_ProfessionalExp", Log.DEBUG);

            List<R_Job_ExternalExperience> rExtExpList = new List<R_Job_ExternalExperience>();

            using (NHSession session2 = new NHSession())
            {
                R_Job_ExternalExperienceDao rExtExpDao = new R_Job_ExternalExperienceDao();

                // Records are read while the session is open; only their properties are used
                // afterwards to fill the table.
                rExtExpList = rExtExpDao.ListByJob(this._job.ID);
            }

            // Columns are untyped, so each one takes the DataColumn default string type.
            DataTable myTable = new DataTable();
            DataColumn myColumn = new DataColumn();

            myColumn.ColumnName = "ProfArea";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridProfessionalExp_column_PROFAREA;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "IsCompulsory";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridProfessionalExp_column_ISCOMPULSORY;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "Remarks";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridProfessionalExp_column_REMARKS;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "Flag";
            myColumn.Caption = "Flag";
            myTable.Columns.Add(myColumn);
            
            foreach (R_Job_ExternalExperience rExtExp in rExtExpList)
            {
                AddDataToTable_ExtExperience(rExtExp, myTable);
            }
            return myTable;
        }

        private void AddDataToTable_ExtExperience(R_Job_ExternalExperience rExtExp, DataTable myTable)
        {
            Log.Write("JobForm.AddDataToTable_ExtExperience", Log.DEBUG);
            
            DataRow myRow = myTable.NewRow();

            // Stores the experience ID, not a name; FormatProfessionalExpList attaches
            // _profAreaItems to this column, so the grid shows the matching list text.
            myRow["ProfArea"] = rExtExp.ExperienceId;

            // IsCompulsory is nullable: null and false both give the localized "No", only true
            // gives "Yes".
            if (rExtExp.IsCompulsory != null && 
                (bool)rExtExp.IsCompulsory == true)
                myRow["IsCompulsory"] = this.JobForm_neoDG_neoUltraGrid_lblYes;
            else
                myRow["IsCompulsory"] = this.JobForm_neoDG_neoUltraGrid_lblNo;

            myRow["Remarks"] = rExtExp.Remarks;

            // Empty Flag marks a loaded row as unchanged.
            myRow["Flag"] = "";

            myTable.Rows.Add(myRow);
        }

        private void FormatProfessionalExpList()
        {
            Log.Write("JobForm.FormatProfessionalExpList", Log.DEBUG);

            neoUltraGridProfessionalExp.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridProfessionalExp.SetHiddenColumns(new string[] { "Flag" }, true);

            neoUltraGridProfessionalExp.ResetFilteredColumns();

            // Binds the ProfArea column to the value list that turns stored IDs into display text.
            neoUltraGridProfessionalExp.SetColumnsValueList(new string[] { "ProfArea" }, _profAreaItems);
            // ActivateOnly lets the cell take focus without being edited, so the area of an
            // existing row cannot be changed in place.
            neoUltraGridProfessionalExp.SetColumnsActivation(new string[] { "ProfArea" }, Activation.ActivateOnly, true);

            // Hides the indicator Infragistics shows for fixed rows.
            neoUltraGridProfessionalExp.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

            //Attr. Text Vertical alignment
            neoUltraGridProfessionalExp.ResetMultilineColumns();
            neoUltraGridProfessionalExp.SetColumnsVAlign(new string[] { "ProfArea" }, VAlign.Middle);
            //Attr. Text Horizontal Alignment            
            neoUltraGridProfessionalExp.SetColumnsHAlign(new string[] { "IsCompulsory" }, HAlign.Center);

            // The sort entry is added only if absent, so repeated formatting does not add ProfArea
            // twice; the false argument sorts ascending.
            if (!neoUltraGridProfessionalExp.Column("ProfArea").Band.SortedColumns.Exists("ProfArea"))
                neoUltraGridProfessionalExp.Column("ProfArea").Band.SortedColumns.Add("ProfArea", false);

            // Widths in table column order: area 30, compulsory 20, remarks 40, and 0 for the
            // hidden Flag.
            int[] a = { 30, 20, 40, 0 };
            neoUltraGridProfessionalExp.ColumnWidths = a;
        }
        #endregion Experience

        #region Languages
        //
        // Building Languages Tab (TabPage)
        //
        private void InitializeLanguagesTab()
        {
            Log.Write("JobForm.InitializeLanguagesTab", Log.DEBUG);

            List<Orh_Emp_Language> Languages = new List<Orh_Emp_Language>();

            using (NHSession session2 = new NHSession())
            {
                Orh_Emp_LanguageDao langDao = new Orh_Emp_LanguageDao();

                // Languages are read sorted by Name, so the dropdown lists them alphabetically.
                Languages = langDao.ListSorted(true, "Name");
            }

            // A new ValueList replaces any previous one each time the tab is initialized, so
            // languages are not listed twice.
            this._langItems = new ValueList();

            foreach (Orh_Emp_Language lang in Languages)
            {
                // The data value is the language ID, which is what CreateDataTable_Languages
                // stores in the Language cell; the Name is the text displayed.
                this._langItems.ValueListItems.Add(lang.ID, lang.Name);
            }

            //LanguageLevel values are populated by database lookup table.
            //To give the possibility to leave the field empty, an empty item is inserted here.
            if (_langLevelItems.ValueListItems.Count == 0)
            {
                _langLevelItems.ValueListItems.Add(string.Empty, string.Empty);
            }

            // With no languages in the database, a single blank entry keeps the Language dropdown
            // from being empty.
            if (_langItems.ValueListItems.Count == 0)
            {
                _langItems.ValueListItems.Add(String.Empty, String.Empty);
            }
        }

        private void SetLanguagesTabData()
        {
            Log.Write("JobForm.SetLanguagesTabData", Log.DEBUG);

            // Rebuilt from the database on each call; FormatLanguagesList then relies on
            // _langItems and _langLevelItems filled by InitializeLanguagesTab.
            this.neoUltraGridLanguages.DataSource = CreateDataTable_Languages();
            FormatLanguagesList();
        }

        //Data Bind
        private DataTable CreateDataTable_Languages()
        {
            Log.Write("JobForm.CreateDataTable_Languages", Log.DEBUG);

            List<R_Job_Language> rJobLangs = new List<R_Job_Language>();

            using (NHSession session = new NHSession())
            {
                R_Job_LanguageDao rJobLangDao = new R_Job_LanguageDao();

                rJobLangs = rJobLangDao.ListByJob(this._job.ID);
            }

            // Seven untyped columns are added; their order must match the seven entries of the
            // width array in FormatLanguagesList.
            DataTable myTable = new DataTable();
            DataColumn myColumn = new DataColumn();

            myColumn.ColumnName = "Language";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridLanguages_column_NAME;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "Read";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridLanguages_column_READ;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "Write";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridLanguages_column_WRITE;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "Speak";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridLanguages_column_SPEAK;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = TAG_CELL_COMPULSORY;
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridLanguages_column_COMPULSORY;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "Observations";
            myColumn.Caption = this.JobForm_uGrid_neoUltraGridLanguages_column_REMARKS;
            myTable.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.ColumnName = "Flag";
            myColumn.Caption = "Flag";
            myTable.Columns.Add(myColumn);
            
            foreach (R_Job_Language rJobLang in rJobLangs)
            {
                AddDataToTable_Languages(rJobLang, myTable);
            }
            return myTable;
        }

        private void AddDataToTable_Languages(R_Job_Language rJobLang, DataTable myTable)
        {
            Log.Write("JobForm.AddDataToTable_Languages", Log.DEBUG);
            
            DataRow myRow = myTable.NewRow();

            // Stores the language ID, shown as the language name through the _langItems value
            // list.
            myRow["Language"] = rJobLang.LanguageId;

            // Each level is stored as its Name text; a null level leaves the cell empty (DBNull).
            if (rJobLang.Read != null)
                myRow["Read"] = rJobLang.Read.Name;

            if (rJobLang.Write != null)
                myRow["Write"] = rJobLang.Write.Name;

            if (rJobLang.Speak != null)
                myRow["Speak"] = rJobLang.Speak.Name;

            myRow["Observations"] = rJobLang.Remarks;

            // A null IsCompulsory counts as not compulsory, as in the professional experience tab.
            if (rJobLang.IsCompulsory != null &&
                (bool)rJobLang.IsCompulsory == true)
                myRow["Compulsory"] = this.JobForm_neoDG_neoUltraGrid_lblYes;
            else
                myRow["Compulsory"] = this.JobForm_neoDG_neoUltraGrid_lblNo;

            myRow["Flag"] = "";

            myTable.Rows.Add(myRow);
        }

        private void FormatLanguagesList()
        {
            Log.Write("JobForm.FormatLanguagesList", Log.DEBUG);

            neoUltraGridLanguages.Grid.DisplayLayout.ClearGroupByColumns();
            // DropDownList style lets the user pick only list entries, with no free typing, in the
            // language and the three level columns.
            neoUltraGridLanguages.SetColumnsStyle(new String[] { "Language", "Read", "Write", "Speak" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            neoUltraGridLanguages.SetColumnsValueList(new String[] { "Language" }, _langItems);
            // The three level columns share one value list, the one that InitializeLanguagesTab
            // gives a blank entry so a level can be left empty.
            neoUltraGridLanguages.SetColumnsValueList(new String[] { "Read", "Write", "Speak" }, _langLevelItems);
            neoUltraGridLanguages.SetHiddenColumns(new string[] { "Flag" }, true);
            // Existing rows keep their language: the cell can be focused but not edited.
            neoUltraGridLanguages.SetColumnsActivation(new string[] { "Language" }, Activation.ActivateOnly, true);

            neoUltraGridLanguages.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            // Horizontal band view lays out the single band as a flat list.
            neoUltraGridLanguages.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;

            neoUltraGridLanguages.ResetMultilineColumns();
            neoUltraGridLanguages.ResetFilteredColumns();

            //Attr. Text Vertical alignment
            neoUltraGridLanguages.SetColumnsVAlign(new string[] { "Language"
                                                                        ,"Read"
                                                                        ,"Write"
                                                                        ,"Speak"
                                                                        ,"Compulsory"
                                                                        ,"Observations" }, VAlign.Middle);

            //Attr. Text Horizontal Alignment            
            neoUltraGridLanguages.SetColumnsHAlign(new string[] { "Read"
                                                                  ,"Write" 
                                                                  ,"Speak" 
                                                                  ,"Compulsory" }, HAlign.Center);
            // Limits editing of Observations to 400 characters.
            neoUltraGridLanguages.Column("Observations").MaxLength = 400;

            // As in the experience tab, the ascending sort on Language is added only once.
            if (!neoUltraGridLanguages.Column("Language").Band.SortedColumns.Exists("Language"))
                neoUltraGridLanguages.Column("Language").Band.SortedColumns.Add("Language", false);

            // Widths in table column order: Language, Read, Write, Speak 15 each, Compulsory 8,
            // Observations 27, and 0 for the hidden Flag.
            int[] a = { 15, 15, 15, 15, 8, 27, 0 };
            neoUltraGridLanguages.ColumnWidths = a;
        }
        #endregion Languages

        #region External Training
        //
        // Building External Training (TabPage)
        //

        private void SetExtTrainingTabData()
        {

        }

        #endregion External Training

        #region Training
        //
        // Building Training
        //
        private void SetTrainingTabData()
        {

        }
        #endregion Training

        /// <summary>
        /// The three lock checkbox handlers behave alike: a change made by the user marks the locks
        /// as modified, while changes made inside SetLocksTabData are skipped because
        /// _settingLocksData is true there.
        /// </summary>
        private void chckBxLockComp_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._settingLocksData)
            {
                this.SetLocksModified();
            }
        }

        private void chckBxLockResp_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._settingLocksData)
            {
                this.SetLocksModified();
            }
        }

        private void chckBxLockMission_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._settingLocksData)
            {
                this.SetLocksModified();
            }
        }

        /// <summary>
        /// Sets the three lock checkboxes from the locked-field records of the current job.
        /// </summary>
        private void SetLocksTabData()
        {
            Log.Write("JobForm.SetLocksTabData", Log.DEBUG);

            // Must be set before any Checked assignment below, or each assignment would raise
            // CheckedChanged and mark the locks as modified during loading.
            this._settingLocksData = true;
            List<Orh_Job_LockedField> orh_Job_LockedFieldList = null;
            using (NHSession session = new NHSession())
            {
                Dictionary<string, object> companyKeyPairs = new System.Collections.Generic.Dictionary<string, object>();
                // Filters the locked-field records by the job object at property path
                // ID.GenericJob.
                companyKeyPairs.Add("ID.GenericJob", this._job);
                orh_Job_LockedFieldList = new Orh_Job_LockedFieldDao().ListByProperties(companyKeyPairs);
            }

            // Both branches clear all three boxes first, so a box stays checked only when its code
            // appears in the records.
            if (orh_Job_LockedFieldList.Count == 0)
            {
                this.chckBxLockMission.Checked = false;
                this.chckBxLockResp.Checked = false;
                this.chckBxLockComp.Checked = false;
            }
            else
            {
                this.chckBxLockMission.Checked = false;
                this.chckBxLockResp.Checked = false;
                this.chckBxLockComp.Checked = false;

                foreach (Orh_Job_LockedField lockedField in orh_Job_LockedFieldList)
                {
                    // "MI" checks the mission box, "RE" the responsibility box and "P4" the
                    // competence box; any other code is ignored, and a repeated code just sets the
                    // same box again.
                    switch (lockedField.ID.LockedField)
                    {
                        case "MI":
                            {
                                this.chckBxLockMission.Checked = true;
                                break;
                            }
                        case "RE":
                            {
                                this.chckBxLockResp.Checked = true;
                                break;
                            }
                        case "P4":
                            {
                                this.chckBxLockComp.Checked = true;
                                break;
                            }
                    }
                }
            }

            // Resetting the flag re-enables the handlers, so later changes by the user are tracked
            // again.
            this._settingLocksData = false;
        }
    }
}
