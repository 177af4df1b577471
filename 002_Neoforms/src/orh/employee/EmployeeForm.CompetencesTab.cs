/*
 * Builds and runs the Competences tab of the employee form. SetCompetencesTabData builds a
 * DataTable of the employee's competences, binds it to the grid and formats it.
 * FormatCompetencesList lays out the grid, and InitStarRating and MarkCompulsoryCompetences paint
 * star and check images into unbound cells. Clicking a star cell rewrites that row's level and
 * star images. Double-clicking a non-level cell opens the competence view, and
 * CreateCompetenceForm opens or re-focuses one competence form as a tab in the MDI parent. The
 * shared _settingCompetencesData flag is raised while these loading steps change the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

using Neo.forms.application;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using integradbaccess;

namespace Neo.forms.orh.employee
{
	public partial class EmployeeForm : Form
	{
		#region Competences
		/// <summary>
		/// Opens the competence with the given ID as an MDI tab placed right after this employee
		/// tab, reusing an already open tab if one exists. If Load returns null, nothing happens.
		/// </summary>
		private void CreateCompetenceForm(int compID)
		{
			// Create new competence
			Orh_Com_Competence orhCompetence = null;
			// The Load call is wrapped in its own NHSession, so the competence is read and the
			// session disposed before any form is touched.
			using (new IntegraDBAccess.Core.NHSession())
			{
				orhCompetence = new Orh_Com_CompetenceDao().Load(compID);
			}

			if (orhCompetence != null)
			{
				MDIMain mdiForm = (MDIMain)this.ParentForm;
				bool isFormAlreadyOpened = false;
				// Open competence forms are identified by this tag, for example
				// "CompetenceForm-42" for ID 42. The new form below gets the same tag, so a second
				// request for ID 42 finds and reuses it.
				string tag = "CompetenceForm-" + orhCompetence.ID;
				foreach (Form frm in ParentForm.MdiChildren)
				{
					if (frm.Tag.ToString() == tag)
					{
						// For an existing form, its tab is moved right after this form's tab
						// before activation, so it shows next to the employee the user came from.
						MdiTab mdiTab = mdiForm.ultraTabbedMdiManager1.TabFromForm(frm);
						mdiTab.Reposition(mdiForm.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.AfterTab); // move tab to current window position
						frm.Activate();
						isFormAlreadyOpened = true;
						break;
					}
				}

				if (!isFormAlreadyOpened)
				{
					// Returns without opening anything when the parent says the tab limit is
					// reached; an already open form is still reused above, because that check runs
					// first.
					if (mdiForm.MaxTabsOpenedReached()) return;

					// The competence loaded above is handed to the new form, so that form works
					// from the object read in this method's session.
					var competenceForm = new orh.competence.CompetenceForm(orhCompetence, false);
					competenceForm.Text = orhCompetence.Name;
					competenceForm.MdiParent = this.ParentForm;
					competenceForm.WindowState = FormWindowState.Maximized;
					competenceForm.Tag = tag;
					competenceForm.Show();
					// The tab is looked up only after Show and then moved, as in the reuse branch,
					// so new and reused forms end in the same place.
					MdiTab mdiTab = mdiForm.ultraTabbedMdiManager1.TabFromForm(competenceForm);
					mdiTab.Reposition(mdiForm.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.AfterTab); // move tab to current window position
				}
			}
		}

        /// <summary>
        /// Turns a click on one of the four star cells into a level. The clicked star and every
        /// star to its left are filled, the rest emptied, and Level and LevelName are set. For
        /// example, a click on AdvancedLevel fills Basic, Medium and Advanced, empties Expert, and
        /// sets Level to 3 with the level-3 name.
        /// </summary>
        private void neoUltraGridCompetences_clickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            // Only these four column keys are handled; any other column hits the default branch
            // and returns before Row.Update.
            switch (e.Cell.Column.ToString())
            {
                case "BasicLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                    // Level is a string column, so this integer is stored as text; InitStarRating
                    // parses it back with int.TryParse.
                    e.Cell.Row.Cells["Level"].Value = 1;
                    e.Cell.Row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1;
                    break;

                case "MediumLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["Level"].Value = 2;
                    e.Cell.Row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2;
                    break;

                case "AdvancedLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["Level"].Value = 3;
                    e.Cell.Row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3;
                    break;

                case "ExpertLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["Level"].Value = 4;
                    e.Cell.Row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4;
                    break;

                default:
                    return;
            }
            // Commits the changed Level and LevelName values of the row to the bound DataTable.
            e.Cell.Row.Update();
        }

        private void neoUltraGridCompetences_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the competence view on a double-click, but not when the active cell is one of the
        /// level, remarks or compulsory columns. Those cells are used in place through star clicks
        /// or editing, so a double-click there must not open a view. A double-click on Competence,
        /// Group or SubGroup does open it.
        /// </summary>
        private void neoUltraGridCompetences_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // With no active cell, nothing happens.
            if (((Infragistics.Win.UltraWinGrid.UltraGrid)sender).ActiveCell != null)
            {
                var column = ((Infragistics.Win.UltraWinGrid.UltraGrid)sender).ActiveCell.Column.ToString();
                if (column != "BasicLevel" && column != "MediumLevel"
                    && column != "AdvancedLevel" && column != "ExpertLevel"
                    && column != "Remarks" && column != "LevelName"
                    && column != "IsCompulsory")
                {
                    // The view handler is called directly with null sender and event arguments.
                    neoUltraGridCompetences_viewEvent(null, null);
                }
            }
        }

		/// <summary>
		/// SetCompetencesTabData
		/// Sets the data of the Competence tab. 
		/// </summary>
		private void SetCompetencesTabData()
		{
            // Loads the Competences tab. The table is built and bound before formatting, because
            // every formatting step looks up grid columns and rows by key.
            Log.Write("EmployeeForm.SetCompetencesTabData", Log.DEBUG);

            // The flag stays raised while the data source is replaced and formatted. The reset
            // after FormatCompetencesList is what finally clears it, because
            // MarkCompulsoryCompetences sets it to true and leaves it so.
            _settingCompetencesData = true;
            // Automatic column resizing is turned off before binding; FormatCompetencesList sets
            // fixed widths and runs one explicit resize at its end.
            neoUltraGridCompetences.AutoResizeColumns = false;
            this.neoUltraGridCompetences.DataSource = CreateDataTable_Competences();
            FormatCompetencesList();
            _settingCompetencesData = false;
        }

        /// <summary>
        /// CreateDataTable_Competences
        /// </summary>
        /// <returns></returns>
        private DataTable CreateDataTable_Competences()
        {
            // Builds the table schema in the column order the grid receives. DataColumn's default
            // type is string, so every column holds text, including Level and MaxLevel. BasicLevel
            // to ExpertLevel get no values from the data; they only carry star images set on grid
            // cells.
            Log.Write("EmployeeForm.CreateDataTable_Competences", Log.DEBUG);

            DataTable myTable = new DataTable();
            DataColumn col = new DataColumn();
            col.ColumnName = "CompetenceID";
            col.Caption = "";
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "Group";
            col.Caption = EmployeeForm_uGrid_neoUltraGridCompetences_column_GROUP;
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "SubGroup";
            col.Caption = EmployeeForm_uGrid_neoUltraGridCompetences_column_SUBGROUP;
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "Competence";
            col.Caption = EmployeeForm_uGrid_neoUltraGridCompetences_column_COMPETENCE;
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "IsCompulsory";
            col.Caption = EmployeeForm_uGrid_neoUltraGridCompetences_column_ISCOMPULSORY;
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Level";
            col.Caption = EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVEL;
            myTable.Columns.Add(col);
            col = new DataColumn();
            // MaxLevel has no caption; FormatCompetencesList hides it.
            col.ColumnName = "MaxLevel";
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "BasicLevel";
            col.Caption = "B";
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "MediumLevel";
            col.Caption = "M";
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "AdvancedLevel";
            col.Caption = "A";
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "ExpertLevel";
            col.Caption = "E";
            myTable.Columns.Add(col);
            col = new DataColumn();
            // The LevelName caption is a fixed literal here, while the other captions come from
            // this form's resource fields.
            col.ColumnName = "LevelName";
            col.Caption = "Nombre";
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Remarks";
            col.Caption = EmployeeForm_uGrid_neoUltraGridCompetences_column_REMARKS;
            myTable.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "Flag";
            col.Caption = "Flag";
            myTable.Columns.Add(col);

            // The data rows are added before the table is returned, so the grid is bound once to
            // the full table.
            this.AddDataToTable_Competences(myTable);
            return myTable;
        }

        /// <summary>
        /// AddDataToTable_Competences
        /// </summary>
        private void AddDataToTable_Competences(DataTable myTable)
        {
            // Fills one row per competence recorded for the employee. The compulsory mark comes
            // from the competences of the employee's jobs, so the two queries are combined by
            // competence ID.
            Log.Write("EmployeeForm.AddDataToTable_Competences", Log.DEBUG);

            IList<object[]> relCompetences;
            
            IList<R_Job_Competence> compList = new List<R_Job_Competence>();
            // Both queries run inside one NHSession, which is disposed before the results are used
            // below.
            using (new IntegraDBAccess.Core.NHSession())
            {
                compList = new R_Job_CompetenceDao().ListFromEmployeeJobs(_empleado.ID);
                R_Employee_CompetenceDao empCompDao = new R_Employee_CompetenceDao();
                relCompetences = empCompDao.getCompetencesAndGroupsByEmployee(_empleado.ID);
            }

            // IDs of competences that any of the employee's jobs marks as compulsory. The same ID
            // may be added more than once; Contains below only tests membership, so duplicates
            // make no difference.
            var mandatoryCompetences = new List<int>();
            foreach (R_Job_Competence j in compList)
            {
                if (j.IsCompulsory)
                {
                    mandatoryCompetences.Add(j.ID.Competence.ID);
                }
            }

            int counter = 0;
            // A null result leaves the table empty, with its columns still defined, so formatting
            // still finds every column key.
            if (relCompetences != null)
            {
                for (counter = 0; counter < relCompetences.Count; counter++)
                {
                    DataRow newRow = myTable.NewRow();
                    // Positions 0, 1, 3, 5, 6, 7 and 9 of each result array are read; the other
                    // positions are ignored. For example, position 7 becomes Level and position 9
                    // becomes MaxLevel.
                    newRow["CompetenceID"] = relCompetences[counter][0];
                    newRow["Competence"] = relCompetences[counter][1];
                    // CompetenceID was just stored as text, so it is converted back to int to
                    // match the ID list. A row gets the localized yes text only if its ID is in
                    // that list, otherwise the no text; MarkCompulsoryCompetences later compares
                    // against the same yes text.
                    newRow["IsCompulsory"] = mandatoryCompetences.Contains(Convert.ToInt32(newRow["CompetenceID"])) ? EmployeeForm_uGrid_neoUltraGridCompetences_strYes : EmployeeForm_uGrid_neoUltraGridCompetences_strNo;
                    newRow["Group"] = relCompetences[counter][3];
                    newRow["SubGroup"] = relCompetences[counter][5];
                    newRow["Remarks"] = relCompetences[counter][6];
                    newRow["Level"] = relCompetences[counter][7];
                    newRow["MaxLevel"] = relCompetences[counter][9];
                    // Flag starts empty for every loaded row.
                    newRow["Flag"] = "";
                    myTable.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// FormatCompetencesList
        /// </summary>
        private void FormatCompetencesList()
        {
            // Lays out the freshly bound grid. Column options, star and check images, three header
            // groups, visibility and activation, alignment, widths and tooltips are set in turn,
            // then the grid is grouped by Group and resized. Everything is looked up by the key
            // names given in CreateDataTable_Competences.
            Log.Write("EmployeeForm.FormatCompetencesList", Log.DEBUG);

            // Clears any group-by left from an earlier load, before Group is added again as the
            // group-by column near the end.
            this.neoUltraGridCompetences.Grid.DisplayLayout.ClearGroupByColumns();

            // evitar moverlas, eliminarlas, agrupar y filtrar. Esta es la solucion
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["BasicLevel"].CellAppearance.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["MediumLevel"].CellAppearance.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["ExpertLevel"].CellAppearance.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["AdvancedLevel"].CellAppearance.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["BasicLevel"].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["MediumLevel"].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["ExpertLevel"].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["AdvancedLevel"].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

            // The images are painted here, after binding and before layout, because both methods
            // walk the grid's current rows.
            InitStarRating();
            MarkCompulsoryCompetences();
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["IsCompulsory"].CellAppearance.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;

            // groups
			Infragistics.Win.UltraWinGrid.UltraGridGroup group1 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("", 1);
			// Three header groups: identifiers on the left, the four stars and level name under
			// the localized levels header, and remarks on the right. The Groups collection is
			// cleared first so a reload does not add a second set.
			Infragistics.Win.UltraWinGrid.UltraGridGroup group2 = new Infragistics.Win.UltraWinGrid.UltraGridGroup(EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVELS, 2);
            Infragistics.Win.UltraWinGrid.UltraGridGroup group3 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("", 3);
			// added the ultragrid groups to the grid  
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Groups.Clear();           
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Groups.Add(group1);
			this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Groups.Add(group2);
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Groups.Add(group3);
            //assigned the ultragrid group column to grid columns    
            group1.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["Group"]);
            group1.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["SubGroup"]);
            group1.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["Competence"]);
            group1.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["IsCompulsory"]);
            // Level is placed in the first group but is hidden below; users see and change the
            // level only through the stars and LevelName.
            group1.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["Level"]);
            group2.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["BasicLevel"]);
            group2.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["MediumLevel"]);
            group2.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["AdvancedLevel"]);
            group2.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["ExpertLevel"]);
            group2.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["LevelName"]);
            group3.Columns.Add(this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["Remarks"]);

			//Formatting merged
			this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["SubGroup"].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["Group"].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;

            // CompetenceID, Flag, MaxLevel and Level stay in the table for code use but are not
            // shown.
            this.neoUltraGridCompetences.SetHiddenColumns(new string[] { "CompetenceID", "Flag", "MaxLevel", "Level" }, true);
            this.neoUltraGridCompetences.SetColumnsActivation(new string[] { "Competence", "Group", "SubGroup", "LevelName" }, Infragistics.Win.UltraWinGrid.Activation.ActivateOnly, true);
            // The star and compulsory cells can be activated but not edited, so a click reaches
            // neoUltraGridCompetences_clickCell without opening an editor. The text identifiers
            // get ActivateOnly.
            this.neoUltraGridCompetences.SetColumnsActivation(new string[] { "BasicLevel", "MediumLevel", "ExpertLevel", "AdvancedLevel", "IsCompulsory" }, Infragistics.Win.UltraWinGrid.Activation.NoEdit, true);
            this.neoUltraGridCompetences.SetFilteredColumns(new string[] { "BasicLevel", "MediumLevel", "ExpertLevel", "AdvancedLevel", "Competence", "Remarks" }, false);
            this.neoUltraGridCompetences.Grid.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            this.neoUltraGridCompetences.SetGroupByColumns(new string[] { "Competence", "Level", "Remarks", "LevelName", "BasicLevel", "MediumLevel", "ExpertLevel", "AdvancedLevel" }, false);
            this.neoUltraGridCompetences.ResetMultilineColumns();
            this.neoUltraGridCompetences.SetColumnsHAlign(new string[] { "Competence", "Group", "SubGroup", "Remarks" }, Infragistics.Win.HAlign.Left);
			this.neoUltraGridCompetences.SetColumnsHAlign(new string[] { "Level" }, Infragistics.Win.HAlign.Center);
			this.neoUltraGridCompetences.SetColumnsVAlign(new string[] { "Group", "SubGroup", "Competence", "LevelName" }, Infragistics.Win.VAlign.Middle);
            // Input checking for Level by regular expression, applied together with the max
            // lengths below.
            this.neoUltraGridCompetences.SetColumnsRegEx(new string[] { "Level" }, "[1-9][0-9]{0,2}$");
			this.neoUltraGridCompetences.Column("Remarks").MaxLength = 500;
			this.neoUltraGridCompetences.Column("Level").MaxLength = 256;

            this.neoUltraGridCompetences.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            // The star columns are fixed at width 4 and LevelName at 15, locked so the final
            // auto-resize and the last-column fit leave them as set. Remarks, the last column,
            // takes the remaining width.
            this.neoUltraGridCompetences.Column("BasicLevel").Width = 4;
            this.neoUltraGridCompetences.Column("MediumLevel").Width = 4;
            this.neoUltraGridCompetences.Column("ExpertLevel").Width = 4;
            this.neoUltraGridCompetences.Column("AdvancedLevel").Width = 4;
            this.neoUltraGridCompetences.Column("LevelName").Width = 15;
            this.neoUltraGridCompetences.Column("BasicLevel").LockedWidth = true;
            this.neoUltraGridCompetences.Column("MediumLevel").LockedWidth = true;
            this.neoUltraGridCompetences.Column("ExpertLevel").LockedWidth = true;
            this.neoUltraGridCompetences.Column("AdvancedLevel").LockedWidth = true;
            this.neoUltraGridCompetences.Column("LevelName").LockedWidth = true;
            // Header tooltips give each star column its level name, the same texts clickCell and
            // InitStarRating write to LevelName.
            this.neoUltraGridCompetences.Column("BasicLevel").Header.ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1;
            this.neoUltraGridCompetences.Column("MediumLevel").Header.ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2;
            this.neoUltraGridCompetences.Column("AdvancedLevel").Header.ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3;
            this.neoUltraGridCompetences.Column("ExpertLevel").Header.ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4;

            // Remarks shows up to three lines per cell.
            this.neoUltraGridCompetences.SetMultilineColumns(new string[] { "Remarks" }, 3);

            // Sorting and grouping run only when rows exist. Group is added ascending with
            // group-by on, which puts rows under Group headings; ExpandAll(false) then opens those
            // headings.
            if (this.neoUltraGridCompetences.Rows.Count > 0)
            {
                this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Group", false, true);
				
				this.neoUltraGridCompetences.Grid.DisplayLayout.Rows.ExpandAll(false);
            }
            // The final resize is based on visible rows, so it runs after grouping and expanding.
            this.neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
        }

        /// <summary>
        /// InitStarRating
        /// Function to initialize the StarRating in each row of the CompetenceTab
        /// </summary>
        private void InitStarRating()
        {
            // Paints the star images of each row from its Level text and writes the matching
            // LevelName. For example, Level "2" fills Basic and Medium, empties Advanced and
            // Expert, and sets the level-2 name.
            _settingCompetencesData = true;
            // BeginUpdate and EndUpdate bracket the loop so the grid repaints once, after every
            // row is done.
            this.neoUltraGridCompetences.Grid.BeginUpdate();
            int level;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGridCompetences.Rows)
            {
                // Level is stored as text. A row whose Level does not parse as an int gets no
                // images, no LevelName and no tooltips.
                if (int.TryParse(row.Cells["Level"].Value.ToString(), out level))
                {
                    // Only 0 to 4 have a case. Any other number leaves stars and LevelName
                    // untouched, though the tooltips below are still set.
                    switch (level)
                    {
                        // Level 0 empties all four stars and uses the level-0 name, which no star
                        // click can produce, because clickCell only yields 1 to 4.
                        case 0:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0;
                            // Each case commits its LevelName change to the DataTable with
                            // row.Update.
                            row.Update();
                            break;
                        case 1:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1;
                            row.Update();
                            break;
                        case 2:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2;
                            row.Update();
                            break;
                        case 3:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3;
                            row.Update();
                            break;
                        case 4:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Neo.Properties.Resources._18_STAR_FILL;
                            row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4;
                            row.Update();
                            break;
                    }
                    // Star cell tooltip 
                    row.Cells["BasicLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["MediumLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["AdvancedLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["ExpertLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                }
            }
            this.neoUltraGridCompetences.Grid.EndUpdate();
            _settingCompetencesData = false;
        }

        /// <summary>
        /// MarkCompulsoryCompetences
        /// </summary>
        private void MarkCompulsoryCompetences()
        {
            // Shows the check image on every row whose IsCompulsory text equals the localized yes
            // value that AddDataToTable_Competences wrote. Rows with the no text keep no image.
            _settingCompetencesData = true;
            this.neoUltraGridCompetences.Grid.BeginUpdate();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGridCompetences.Rows)
            {
                // Rows are matched by comparing text, so this depends on
                // AddDataToTable_Competences having written that exact resource string.
                if (row.Cells["IsCompulsory"].Value.ToString() == EmployeeForm_uGrid_neoUltraGridCompetences_strYes)
                {
                    row.Cells["IsCompulsory"].Appearance.ImageBackground = Neo.Properties.Resources.check2;
                }
            }

            this.neoUltraGridCompetences.Grid.EndUpdate();
        }

        /// <summary>
        /// Marks the Competences tab as changed: sets the form's competences-modified flag, updates
        /// the COMPETENCES tab name through SetTabNameModified, then calls SetModified for the
        /// form.
        /// </summary>
        private void SetCompetencesModified()
        {
            Log.Write("EmployeeForm.SetCompetencesModified", Log.DEBUG);
            _competencesTabModified = true;
            SetTabNameModified(this.ultraTabControl1.Tabs["COMPETENCES"]);
            SetModified();
        }

		#endregion
	}
}
