/*
 * Loads a job's competences into a DataTable and then styles the competences grid that shows them.
 * AddDataToTable_Competences reloads _job and syncs its generic job with neoLstBxGenericJob. It
 * adds the job's own competences, flagged "", and, when the generic job locks key "P4", adds that
 * job's competences not already present, flagged "G". FormatCompetencesList reads the grid's rows,
 * so it needs the grid already showing that data. It draws stars from the hidden Level column,
 * marks compulsory rows, tints "G" rows, and groups, hides, locks and sorts columns.
 * SetCompetencesModified propagates an edit to the tab and the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Excel;
using System.Collections;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.job
{
    /// <summary>
    /// Clase parcial para gestionar la pestaña de Competencias
    /// </summary>
    public partial class JobForm : System.Windows.Forms.Form
    {
        #region Métodos Privados
        /// <summary>
        /// Carga los datos de las competencias segun el puesto seleccionado
        /// </summary>
        /// <param name="myTable"></param>
        private void AddDataToTable_Competences(DataTable myTable)
        {
            Log.Write("JobForm.AddDataToTable_Competences", Log.DEBUG);

            // Both lists stay null unless the DAO fills them; the loops below are guarded, so a
            // null list just adds no rows.
            IList<object[]> lstComps = null;
            IList<object[]> lstGenJobComps = null;
            // All loading happens inside this session scope; after it closes, only the two lists
            // of raw object arrays are read.
            using (new NHSession())
            {
                // Replaces the _job field with a freshly loaded instance by ID, so the GenericJob
                // changes below apply to this new object.
                _job = new Orh_Job_JobDao().Load(_job.ID);

                R_Job_CompetenceDao cdao = new R_Job_CompetenceDao();
                // Each object[] is one row; the loops below read index 1 as ID, 3 as name, 5 as
                // group, 7 as subgroup, 8 as level and 9 as the compulsory flag.
                lstComps = cdao.getCompetencesAndGroupsByJob(_job.ID);

                // Actualizar el gobal Job en función de neoLstBxGenericJob
                if (String.IsNullOrEmpty(neoLstBxGenericJob.SelectedItemTag.ToString()))
                {
                    // An empty tag in the generic-job list clears the link, and no generic
                    // competences are merged further down.
                    _job.GenericJob = null;
                }
                else
                {
                    // A generic job is loaded only when none is set or its ID differs from the
                    // tag. Example: current ID 7 with tag "7" keeps the object; tag "9" loads job
                    // 9.
                    if (_job.GenericJob == null)
                    {
                        _job.GenericJob = new Orh_Job_JobDao().Load(Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString()));
                    }
                    else
                    {
                        if (_job.GenericJob.ID != Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString()))
                        {
                            _job.GenericJob = new Orh_Job_JobDao().Load(Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString()));
                        }
                    }
                }

                if (_job.GenericJob != null)
                {
                    Orh_Job_LockedFieldDao lfdao = new Orh_Job_LockedFieldDao();
                    // Generic competences are fetched only when the generic job reports key "P4"
                    // as locked; otherwise the table holds just the job's own rows.
                    if (lfdao.IsLockedByGenericJob(_job.GenericJob.ID, "P4"))
                    {
                        lstGenJobComps = cdao.getCompetencesAndGroupsByJob(_job.GenericJob.ID);

                    }
                }

            }

            int i = 0;
            Boolean bEncontrada = false;
            if (lstComps != null)
            {
                // The job's own competences are added first and unconditionally, so on a duplicate
                // ID they win over the generic job's entry.
                for (i = 0; i < lstComps.Count; i++)
                {
                    DataRow newRow = myTable.NewRow();
                    newRow["CompetenceID"] = lstComps[i][1];
                    newRow["Group"] = lstComps[i][5];
                    newRow["Subgroup"] = lstComps[i][7];
                    newRow["CompetenceName"] = lstComps[i][3];
                    newRow["Level"] = lstComps[i][8];
                    // The stored flag becomes localized yes/no text; MarkCompulsoryCompetences
                    // later compares against the same yes string to choose the image.
                    if (Convert.ToBoolean(lstComps[i][9]))
                    {
                        newRow["IsCompulsory"] = JobForm_uGrid_neoUltraGridCompetences_strYes;
                    }
                    else
                    {
                        newRow["IsCompulsory"] = JobForm_uGrid_neoUltraGridCompetences_strNo;
                    }
                    // An empty flag marks a row as the job's own; FormatCompetencesList paints
                    // these rows white.
                    newRow[_JobFileCol_Flag] = "";
                    myTable.Rows.Add(newRow);
                }
            }
            i = 0;
            if (lstGenJobComps != null)
            {
                // Merges generic competences, skipping any whose ID is already in the table.
                // Example: own IDs {5}, generic IDs {5, 8} adds only 8.
                for (i = 0; i < lstGenJobComps.Count; i++)
                {
                    bEncontrada = false;
                    // Linear scan over every row already in the table, including generic rows
                    // added earlier in this loop, so a repeated generic ID is also added once.
                    foreach (DataRow row in myTable.Rows)
                    {
                        // IDs are compared through their string forms, so equal numbers of
                        // different boxed types still match.
                        if (row["CompetenceID"].ToString() == lstGenJobComps[i][1].ToString())
                        {
                            bEncontrada = true; break;
                        }
                    }
                    if (!bEncontrada)
                    {
                        DataRow newRow = myTable.NewRow();
                        newRow["CompetenceID"] = lstGenJobComps[i][1];
                        newRow["Group"] = lstGenJobComps[i][5];
                        newRow["Subgroup"] = lstGenJobComps[i][7];
                        newRow["CompetenceName"] = lstGenJobComps[i][3];
                        newRow["Level"] = lstGenJobComps[i][8];
                        if (Convert.ToBoolean(lstGenJobComps[i][9]))
                        {
                            newRow["IsCompulsory"] = JobForm_uGrid_neoUltraGridCompetences_strYes;
                        }
                        else
                        {
                            newRow["IsCompulsory"] = JobForm_uGrid_neoUltraGridCompetences_strNo;
                        }
                        // "G" tags the row as inherited from the generic job;
                        // FormatCompetencesList gives it a LemonChiffon background.
                        newRow[_JobFileCol_Flag] = "G";
                        myTable.Rows.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Formatea el ultragrid para que el objeto presentado sea "correcto" desde el punto de vista de la
        /// presentacion.
        /// </summary>
        private void FormatCompetencesList()
        {
            Log.Write("JobForm.FormatCompetencesList", Log.DEBUG);

            neoUltraGridCompetences.AutoResizeColumns = false;

            // Clears any grouping left from earlier, before the Group column is grouped again at
            // the end of this method.
            neoUltraGridCompetences.Grid.DisplayLayout.ClearGroupByColumns();

            // Transparent foreground hides the cell text in the four level columns, leaving only
            // the star image set as background.
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["BasicLevel"].CellAppearance.ForegroundAlpha = Alpha.Transparent;
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["MediumLevel"].CellAppearance.ForegroundAlpha = Alpha.Transparent;
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["ExpertLevel"].CellAppearance.ForegroundAlpha = Alpha.Transparent;
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["AdvancedLevel"].CellAppearance.ForegroundAlpha = Alpha.Transparent;

            // Stars are drawn first and compulsory images second; both only set appearances, so
            // the text is hidden after them.
            InitStarRating();
            MarkCompulsoryCompetences();
            // Hides the yes/no text so only the compulsory image set by MarkCompulsoryCompetences
            // is seen.
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["IsCompulsory"].CellAppearance.ForegroundAlpha = Alpha.Transparent;

            #region Resaltar fondo de Grupos genéricos
            int i = 0;
            int intTotalRows = neoUltraGridCompetences.Grid.Rows.Count;
            i = 0;
            // Every row gets an explicit color, white included, so a row that lost its "G" flag
            // does not keep an old tint.
            while (i < intTotalRows)
            {
                if (neoUltraGridCompetences.Grid.Rows[i] != null && neoUltraGridCompetences.Grid.Rows[i].Cells != null)
                {
                    if (neoUltraGridCompetences.Grid.Rows[i].Cells[_JobFileCol_Flag].Value.ToString() == "G")
                    {
                        neoUltraGridCompetences.Grid.Rows[i].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    }
                    else
                    {
                        neoUltraGridCompetences.Grid.Rows[i].Appearance.BackColor = System.Drawing.Color.White;
                    }
                }
                i++;
            }
            #endregion

            // The four star columns cannot be moved, keeping them side by side under the "Niveles"
            // header.
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["BasicLevel"].Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["MediumLevel"].Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["ExpertLevel"].Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["AdvancedLevel"].Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;

            // Creamos la agrupacion de columnas por cabecera para ultragrid de competencias
            UltraGridGroup groupGeneral = new UltraGridGroup("", 1);
            // Two header groups with keys 1 and 2: an untitled one for the descriptive columns and
            // "Niveles" for the stars and level name.
            UltraGridGroup groupLevel = new UltraGridGroup("Niveles", 2);

            //CreateGroupColumns
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Groups.Clear();
            // Groups were just cleared, so calling this method again rebuilds the two groups
            // instead of adding duplicates.
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Groups.Add(groupGeneral);
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Groups.Add(groupLevel);

            //GroupColumns

            groupGeneral.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["Group"]);
            groupGeneral.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["SubGroup"]);
            groupGeneral.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["CompetenceName"]);
            groupGeneral.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["Level"]);
            groupGeneral.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["IsCompulsory"]);

            // Stars run Basic, Medium, Advanced, Expert, the same order InitStarRating fills them,
            // so a higher level lights stars left to right.
            groupLevel.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["BasicLevel"]);
            groupLevel.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["MediumLevel"]);
            groupLevel.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["AdvancedLevel"]);
            groupLevel.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["ExpertLevel"]);
            groupLevel.Columns.Add(neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["LevelName"]);

          
            
            // SubGroup cells are never merged even when neighboring rows hold the same value.
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].Columns["SubGroup"].MergedCellStyle = MergedCellStyle.Never;
            // Level is hidden but still read by InitStarRating; the flag and ID columns are hidden
            // too, as only their effects are shown.
            string[] hiddenColumns = { "CompetenceID", _JobFileCol_Flag, "Level" };
            neoUltraGridCompetences.SetHiddenColumns(hiddenColumns, true);
            

            // Columnas TODAS columnas estaticas
            string[] stActivations = { "Group", "SubGroup", "CompetenceName", "LevelName" };
            // Text columns are read-only; the image columns below are disabled.
            neoUltraGridCompetences.SetColumnsActivation(stActivations, Activation.NoEdit, true);
            // Columnas imagen
            string[] imageActivations = { "BasicLevel", "MediumLevel", "ExpertLevel", "AdvancedLevel", "IsCompulsory" };
            neoUltraGridCompetences.SetColumnsActivation(imageActivations, Activation.Disabled, true);

            
            neoUltraGridCompetences.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

            // Centers the compulsory image within its cell.
            neoUltraGridCompetences.SetColumnImageCenterAlignment("IsCompulsory");
            
            // Las columnas del ultragrid que son filtrables son todas menos las columnas "image".
            string[] strFilterColumns = { "BasicLevel", "MediumLevel", "ExpertLevel", "AdvancedLevel", "CompetenceName" };
            neoUltraGridCompetences.SetFilteredColumns(strFilterColumns, false);

            // Las columnas mediante las cuales está agrupada el ultragrid
            string[] strGroupByColumns = { "CompetenceName", "Level", "LevelName", "BasicLevel", "MediumLevel", "ExpertLevel", "AdvancedLevel" };
            neoUltraGridCompetences.SetGroupByColumns(strGroupByColumns, false);

            // Multiline
            neoUltraGridCompetences.ResetMultilineColumns();

            // Alineamiento
            string[] strHAlignRightActivations = { "CompetenceName", "Group", "SubGroup" };
            neoUltraGridCompetences.SetColumnsHAlign(strHAlignRightActivations, HAlign.Left);

            string[] strVAlignRightActivations = { "Level" };
            neoUltraGridCompetences.SetColumnsHAlign(strVAlignRightActivations, HAlign.Center);

     
            // Extends the last column while the fixed widths below are set; the style is switched
            // to ResizeAllColumns at the end.
            neoUltraGridCompetences.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
     
            // Star columns are 4 wide and LevelName 15, each then locked so the user cannot resize
            // them.
            neoUltraGridCompetences.Column("BasicLevel").Width = 4;
            neoUltraGridCompetences.Column("MediumLevel").Width = 4;
            neoUltraGridCompetences.Column("ExpertLevel").Width = 4;
            neoUltraGridCompetences.Column("AdvancedLevel").Width = 4;
            neoUltraGridCompetences.Column("LevelName").Width = 15;

            neoUltraGridCompetences.Column("BasicLevel").LockedWidth = true;
            neoUltraGridCompetences.Column("MediumLevel").LockedWidth = true;
            neoUltraGridCompetences.Column("ExpertLevel").LockedWidth = true;
            neoUltraGridCompetences.Column("AdvancedLevel").LockedWidth = true;
            neoUltraGridCompetences.Column("LevelName").LockedWidth = true;

            // Tooltips
            neoUltraGridCompetences.Column("BasicLevel").Header.ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1;
            // Header tooltips follow the star order: Medium is level 2, Advanced level 3 and
            // Expert level 4, matching the LevelName texts.
            neoUltraGridCompetences.Column("MediumLevel").Header.ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2;
            neoUltraGridCompetences.Column("AdvancedLevel").Header.ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3;
            neoUltraGridCompetences.Column("ExpertLevel").Header.ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4;


            // Sorting and grouping are applied only when there are rows; an empty grid skips them.
            if (neoUltraGridCompetences.Rows.Count > 0)
            {
                // Group and sort rows
                neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Group", false, true);
                // The third argument of the Group entry just above is true, so rows are grouped by
                // Group; SubGroup is only sorted, ascending, within each group.
                neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("SubGroup", false, false);

                // Expands the group rows so competences are visible without clicking each group
                // open.
                neoUltraGridCompetences.Grid.DisplayLayout.Rows.ExpandAll(false);
            }

            neoUltraGridCompetences.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            // Column widths are recomputed from the rows currently visible, not the whole data
            // set.
            neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
        }

        /// <summary>
        /// Añadimos a cada competencia que sea obligatoria una imagen diferente
        /// </summary>
        private void MarkCompulsoryCompetences()
        {
            // Raises _settingCompetencesData and, unlike InitStarRating, does not lower it, so
            // after FormatCompetencesList it is left true.
            _settingCompetencesData = true;

            // BeginUpdate and EndUpdate hold off repainting while each row's appearance changes.
            neoUltraGridCompetences.Grid.BeginUpdate();
            foreach (UltraGridRow row in neoUltraGridCompetences.Rows)
            {
                // Only rows whose text equals the localized yes string get the image; other rows
                // are left as they are, not cleared.
                if (row.Cells["IsCompulsory"].Value.ToString() == JobForm_uGrid_neoUltraGridCompetences_strYes)
                {
                    row.Cells["IsCompulsory"].Appearance.ImageBackground = _imageIsCompulsory;
                }

            }
            neoUltraGridCompetences.Grid.EndUpdate();
        }

        /// <summary>
        /// Coloca las estrellas correspondientes a cada competencia
        /// </summary>
        private void InitStarRating()
        {
            // The flag stays true while cell values and images are written below and is set back
            // to false once the loop ends.
            _settingCompetencesData = true;

            neoUltraGridCompetences.Grid.BeginUpdate();
            int intValue;

            foreach (UltraGridRow row in neoUltraGridCompetences.Rows)
            {
                // A Level that does not parse as an integer skips the row completely, so it gets
                // no stars, no LevelName and no tooltips.
                if (Int32.TryParse(row.Cells["Level"].Value.ToString(), out intValue))
                {
                    // Levels 0 to 4 light that many stars and set the matching LevelName. Example:
                    // 2 fills Basic and Medium, leaves Advanced and Expert empty, and sets the
                    // level 2 text. Any other number changes no images or LevelName, but the
                    // tooltips below are still set.
                    switch (intValue)
                    {
                        case 0:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0;
                            // Commits the LevelName value written just above to the row's data
                            // source.
                            row.Update();
                            break;
                        case 1:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1;
                            row.Update();
                            break;
                        case 2:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2;
                            row.Update();
                            break;
                        case 3:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                            row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3;
                            row.Update();
                            break;
                        case 4:
                            row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                            row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4;
                            row.Update();
                            break;
                    }
                    // Every row with a numeric level gets the same click hint on all four star
                    // cells, whatever its level.
                    row.Cells["BasicLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["MediumLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["AdvancedLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["ExpertLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                }
            }
            neoUltraGridCompetences.Grid.EndUpdate();
            _settingCompetencesData = false;
        }

        /// <summary>
        /// Marcamos el tab de competencias como modificado, y marcamos tb el tab principal del objeto como modificado
        /// </summary>
        private void SetCompetencesModified()
        {
            Log.Write("JobForm.SetCompetencesModified", Log.DEBUG);

            // Sets the tab's modified flag, marks the "COMPETENCES" tab's name as modified, and
            // then marks the whole form as modified, in that order.
            _competencesTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["COMPETENCES"]);
            SetModified();
        }

        #endregion

    }
}
