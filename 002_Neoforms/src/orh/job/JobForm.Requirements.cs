/*
 * Manages the three requirement grids of the job form: required competences, required training
 * courses and required professional experience. Each grid row has a hidden flag column that is
 * empty for rows loaded from the database, "A" for rows added from a TreeDialog selection, "U"
 * after a cell edit or a Key toggle, and "X" after a confirmed delete. The event handlers change
 * grid rows, set row images and mark the tabs and the form as modified. UpdateRequiredCompetences
 * and UpdateRequiredTraining later walk the rows inside one NHSession, insert, update or delete
 * according to each flag, and flush once at the end. The training and experience tables are built
 * by the CreateDataTable_* methods and filled from their DAOs, and the FormatReq*List methods hide
 * the id and flag columns and draw the Key column as an image.
 */
using System;
using System.Windows.Forms;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using NeoUtils;
using System.Collections.Generic;
using integradbaccess.util;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.Collections;
using Neo.forms.orh.tree;
using ZalnoTra;

namespace Neo.forms.orh.job
{
	/// <summary>
	/// Form del mantenimiento de Puesto de trabajo
	/// </summary>
	
	
	public partial class JobForm : System.Windows.Forms.Form
	{
		#region Required Competences

		#region Events

		/// <summary>
		/// Evento del arbol para añadir competencias
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MDITree_RequiredCompetencesAccepted(object sender, Neo.forms.orh.tree.TreeDialog.CompetencesAcceptEventArgs e)
		{
            Log.Write("JobForm.MDITree_RequiredCompetencesAccepted", Log.DEBUG);

			string group, subgroup;
			
			bool addRow;
			string id;
			UltraGridRow row;

			// Each selected entry is a string array read by position: 0 is the group, 1 the
			// subgroup, 2 the competence id and 3 the display name. An entry with fewer than four
			// elements throws IndexOutOfRangeException.
			foreach (string[] competence in e.SelectedCompetencesList)
			{

                group = competence[0];
                subgroup = competence[1];
                string competenceId = competence[2];
                string competenceName = competence[3];

				// Despite its name, addRow becomes true when the competence is already in the
				// grid, and a row is added only while it stays false. Ids are compared as text, so
				// a selected id "17" matches an existing row whose CompetenceID prints as 17, and
				// selecting it again adds nothing.
				addRow = false;
				foreach (UltraGridRow existingRow in this.neoUltraGridReqCompetences.Rows)
				{
					string existingName = existingRow.Cells["Name"].Value.ToString();
					id = existingRow.Cells["CompetenceID"].Value.ToString();

					if (id == competenceId)
						addRow = true;
				}
				if (!addRow)
				{
					// A new row starts with Key false and flag "A", so the save inserts it.
					// SetRequiredCompetencesModified runs once for each row actually added, and
					// not at all when every selection was already present.
					row = this.neoUltraGridReqCompetences.AddRow();

                    this.neoUltraGridReqCompetences.SetRowAddedImage(row, "Name");

					row.Cells["CompetenceID"].Value = competenceId;
					row.Cells["Name"].Value = competenceName;
					row.Cells["Group"].Value = group;
					row.Cells["Subgroup"].Value = subgroup;
					row.Cells["Key"].Value = false;
					row.Cells[_JobFileCol_Flag].Value = "A";

					SetRequiredCompetencesModified();
				}
			}
			// Grid formatting is reapplied once, after the whole selection has been processed,
			// whether or not any row was added.
			this.FormatReqCompetencesList();
		}


        /// <summary>
        /// Evento de borrado de competencia en el grid de requisitos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnDeleteRequiredCompetence_Click(object sender, EventArgs e)
		{
            Log.Write("JobForm.btnDeleteRequiredCompetence_Click", Log.DEBUG);

			// Nothing happens without a selection. With one, the user must answer Yes to the
			// confirmation before any row is touched.
			List<UltraGridRow> rows = this.neoUltraGridReqCompetences.GetSelectedRows();
            if ((rows.Count > 0) && (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, String.Empty, this.JobForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
			{	
				foreach (UltraGridRow row in rows)
				{
					// Rows are not removed from the grid. Each one gets the deleted image, is
					// locked against editing and is flagged "X", so it stays visible and is
					// deleted from the database on save. row.Update commits the changed cells to
					// the grid's data source.
					this.neoUltraGridReqCompetences.SetRowDeletedImage(row, "Name");
					foreach (UltraGridCell cell in row.Cells)
					{
						cell.Activation = Activation.NoEdit;
					}
					row.Cells[_JobFileCol_Flag].Value = "X";
					row.Update();
				}
				this.SetRequiredCompetencesModified();
			}
		}

		/// <summary>
		/// Evento de Exportar a excel los datos del grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExportRequiredCompetences_Click(object sender, EventArgs e)
		{
            Log.Write("JobForm.btnExportRequiredCompetences_Click", Log.DEBUG);
			// Export runs only when the user confirms a file name in the save dialog; cancelling
			// does nothing.
			if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
			{
                // The wait cursor is raised for the export and lowered before the question about
                // opening the exported file.
                Program.IncWaitCursor();

				try
				{

					this.neoUltraGridReqCompetences.ExportToExcel(this.saveExcelDialog.FileName);

					Program.DecWaitCursor();

					// On Yes, the file is opened only if it exists on disk, by starting a process
					// with the saved file name as its target.
					if (NeoMessage.Show(2, Program.AppName, String.Empty, this.JobForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						if (System.IO.File.Exists(this.saveExcelDialog.FileName))
							new System.Diagnostics.Process() { StartInfo = { FileName = this.saveExcelDialog.FileName } }.Start();
				}
				catch
				{
                    // Any exception from the export or from starting the process lands here: the
                    // user sees the export failure message and the error is logged.
                    NeoMessage.Show(1, Program.AppName, "", this.JobForm_uGrid_msgExportToImageFAIL, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("btnExportRequiredCompetences_Click: error al exportar la grafica", Log.ERROR);
				}
			}
		}


        /// <summary>
        /// Método que se dispara al hacer click en una celda del grid de requisitos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void neoUltraGridReqCompetences_clickCell(object sender, ClickCellEventArgs e)
		{
			if (e.Cell.Column.Key == "Key")
			{
				// Clicking a Key cell toggles it by parsing the stored value's text as a boolean
				// and inverting it; for example "False" becomes true. The Key column is then
				// redrawn as images.
				e.Cell.Value = !Boolean.Parse(e.Cell.Value.ToString());
				this.ChangeBooleanToImage(this.neoUltraGridReqCompetences, new string[] { "Key" });

				// Only a row with no flag becomes "U". An added row keeps "A", so it is still
				// inserted rather than updated. The modified image is set in either case.
				if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value as string))
				{
					e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
				}
                this.neoUltraGridReqCompetences.SetRowModifiedImage(e.Cell.Row, "Name");
				
				this.SetRequiredCompetencesModified();
			}
		}

		/// <summary>
		/// Guarda las competencias requeridas en la base de datos
		/// </summary>
		private void UpdateRequiredCompetences()
		{
            Log.Write("JobForm.UpdateRequiredCompetences", Log.DEBUG);
			// A first pass looks for any row flagged "A", "U" or "X". When none is found, the
			// method returns before opening a database session.
			bool gridHasModifiedRows = false;
			foreach (UltraGridRow row in this.neoUltraGridReqCompetences.Rows)
			{
				if (row.Cells != null)
					switch (row.Cells[_JobFileCol_Flag].Text)
						{
							case "A":
							case "U":
							case "X":
								gridHasModifiedRows = true;
								break;
						}
			}
						
			if(!gridHasModifiedRows)
				return;

			try
			{
				// All inserts, updates and deletes run inside one session and are written by
				// FlushSession after the loop. An exception on any row skips the flush and goes to
				// the catch, which logs it and shows the save error naming the requirements tab.
				using (new IntegraDBAccess.Core.NHSession())   // Para que no guarde automaticamente los cambios en la BBDD
				{
					int competenceId;
					Orh_Com_Competence competence;
					R_Job_Competence job_competence;

					foreach (UltraGridRow row in this.neoUltraGridReqCompetences.Rows)
					{
						// Rows with an empty flag match no case and are skipped, so unchanged rows
						// cause no database work.
						switch (row.Cells[_JobFileCol_Flag].Text)
						{
							case "A":
								// For an added row, the competence is loaded by id and paired with
								// the current job to form the relation key. Key, Basic and
								// Advanced are parsed from their cell text, so a Basic value of
								// "2.5" becomes 2.5 under the current culture's number format.
								competenceId = (int)row.Cells["CompetenceID"].Value;
								competence = new Orh_Com_CompetenceDao().Load(competenceId);
								
								job_competence = new R_Job_Competence(new R_Job_Competence.DomainObjectID(_job, competence));     
								job_competence.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());

								job_competence.BasicLevel = Double.Parse(row.Cells["Basic"].Value.ToString());
								job_competence.ExcellentLevel = Double.Parse(row.Cells["Advanced"].Value.ToString());

								new R_Job_CompetenceDao().Insert(job_competence);

								break;

							// A delete needs only the key, so the relation is built from the job
							// and the loaded competence without setting its level or compulsory
							// fields.
							case "X":
								competenceId = (int)row.Cells["CompetenceID"].Value;
								competence = new Orh_Com_CompetenceDao().Load(competenceId);
								
								job_competence = new R_Job_Competence(new R_Job_Competence.DomainObjectID(_job, competence));	
								
								new R_Job_CompetenceDao().Delete(job_competence);

								break;

							// An updated row is rebuilt exactly like an added one and passed to
							// Update, so every stored field comes from the current cell values.
							case "U":
								competenceId = (int)row.Cells["CompetenceID"].Value;
								competence = new Orh_Com_CompetenceDao().Load(competenceId);
								
								job_competence = new R_Job_Competence(new R_Job_Competence.DomainObjectID(_job, competence));
								job_competence.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());

								job_competence.BasicLevel = Double.Parse(row.Cells["Basic"].Value.ToString());
								job_competence.ExcellentLevel = Double.Parse(row.Cells["Advanced"].Value.ToString());
								
								new R_Job_CompetenceDao().Update(job_competence);

								break;
						}
					}
					IntegraDBAccess.Core.NHSession.FlushSession();
				}
				
			}
			catch (Exception e)
			{
                Log.Write("JobForm.UpdateRequiredCompetences " + e.ToString(), Log.ERROR);
                NeoMessage.Show(1, Program.AppName, "", this.JobForm_lbl_messageSaveError + ": " + this.JobForm_ultraTabControl_tabRequirements_title, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Evento que se activa después de modificar una celda del Grid de competencias
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void neoUltraGridReqCompetence_afterCellUpdateEvent(object sender, CellEventArgs e)
		{
			// Edits to the flag column itself are ignored, so writing a flag is not treated as a
			// user edit of the row.
			if (e.Cell.Column.Key == _JobFileCol_Flag)
				return;

			// Only unflagged rows switch to "U". A DBNull flag on a loaded row prints as an empty
			// string and passes this test. Rows flagged "A" or "X" keep their flag, so they are
			// still inserted or deleted on save.
			if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value.ToString()))
			{
				e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
				this.neoUltraGridReqCompetences.SetRowModifiedImage(e.Cell.Row, "Name");
				this.SetRequiredCompetencesModified();
			}
		}

		#endregion

		#endregion

		#region Required Training

		#region Events

		/// <summary>
		/// Crear estructura de la tabla de formación requerida
		/// </summary>
		/// <returns></returns>
		private DataTable CreateDataTable_ReqTraining()
		{
            Log.Write("JobForm.CreateDataTable_ReqTraining", Log.DEBUG);
			// Builds five columns in a fixed order (Name, Key, Remarks, CourseID, flag) and then
			// fills the table from the database. FormatReqTrainingList's five widths follow the
			// same order.
			DataTable requiredTrainingDataTable = new DataTable();

			DataColumn column = new DataColumn();

			column.DataType = typeof(string);
			column.ColumnName = "Name";
			column.Caption = this.JobForm_Requirements_TabReqTraining_column_Name;
			requiredTrainingDataTable.Columns.Add(column);

			column = new DataColumn();

			// Key has no DataType, so DataColumn makes it a string column. A boolean stored in it
			// is held as text such as "False", which is why the readers call Boolean.Parse on its
			// ToString.
			column.ColumnName = "Key";
			column.Caption = this.JobForm_Requirements_TabReqTraining_column_Key;
			requiredTrainingDataTable.Columns.Add(column);

			column = new DataColumn();

			column.DataType = typeof(string);
			column.ColumnName = "Remarks";
			column.Caption = this.JobForm_Requirements_TabReqTraining_column_Remarks;
			requiredTrainingDataTable.Columns.Add(column);

			column = new DataColumn();

			column.DataType = typeof(int);
			column.ColumnName = "CourseID";
			requiredTrainingDataTable.Columns.Add(column);

			// Rows loaded from the database leave this flag column empty, which marks them as
			// unchanged until an edit sets "U" or a delete sets "X".
			column = new DataColumn();
			column.DataType = typeof(string);
			column.ColumnName = _JobFileCol_Flag;
			requiredTrainingDataTable.Columns.Add(column);

			this.AddDataToTable_ReqTraining(requiredTrainingDataTable);

			return requiredTrainingDataTable;
		}

		/// <summary>
		/// Añade datos a la tabla de formación requerida
		/// </summary>
		/// <param name="training"></param>
		private void AddDataToTable_ReqTraining(DataTable training)
		{
            Log.Write("JobForm.AddDataToTable_ReqProfessionalExp", Log.DEBUG);
			// One session covers the ListByJob query and the GenericCourse navigation used to read
			// each course name.
			using (new IntegraDBAccess.Core.NHSession())   // Para que no guarde automaticamente los cambios en la BBDD
			{
				IList<R_Job_GenericCourse> relationList = new R_Job_GenericCourseDao().ListByJob(this._job.ID);
				DataRow row;
				foreach (R_Job_GenericCourse relation in relationList)
				{
					row = training.NewRow();

					row["CourseID"] = relation.CourseId;
					row["Name"] = relation.GenericCourse.Name;
					// A null IsCompulsory is shown as false, so Boolean.Parse on the Key text
					// always finds "True" or "False" for loaded rows.
					row["Key"] = relation.IsCompulsory ?? false;
					row["Remarks"] = relation.Remarks;

					training.Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// Formateado del grid de formación requerida
		/// </summary>
		private void FormatReqTrainingList()
		{
            Log.Write("JobForm.FormatReqTrainingList", Log.DEBUG);
			// Grouping and multiline settings are reset first, so the column rules below start
			// from a clean layout.
			this.neoUltraGridReqTraining.Grid.DisplayLayout.ClearGroupByColumns();
			this.neoUltraGridReqTraining.ResetMultilineColumns();

			// The id and flag columns are hidden. Name and Key are set to NoEdit, so Key changes
			// through neoUltraGridReqTraining_clickCell; Remarks stays editable and is capped at
			// 400 characters.
			this.neoUltraGridReqTraining.SetHiddenColumns(new string[] { "CourseID", _JobFileCol_Flag }, true);
			this.neoUltraGridReqTraining.SetColumnsHAlign(new string[] { "Key" }, HAlign.Center);
			this.neoUltraGridReqTraining.SetColumnsActivation(new string[] { "Name", "Key" }, Activation.NoEdit, true);
			this.neoUltraGridReqTraining.Column("Remarks").MaxLength = 400;

			// The Key column's foreground is set to use the appearance alpha level, and
			// ChangeBooleanToImage then draws its boolean text as images.
			this.neoUltraGridReqTraining.Grid.DisplayLayout.Bands[0].Columns["Key"].CellAppearance.ForegroundAlpha = Alpha.UseAlphaLevel;
			this.ChangeBooleanToImage(this.neoUltraGridReqTraining, new string[] { "Key" });

			// The five widths follow the column order of CreateDataTable_ReqTraining: Name 40, Key
			// 5, Remarks 55, and 0 for the hidden CourseID and flag columns.
			int[] columnWidths = new int[] { 40, 5, 55, 0, 0 };
			this.neoUltraGridReqTraining.ColumnWidths = columnWidths;
		}

		#endregion

		#region CursosImparteMisEventosBotonesDataGrid1

        /// <summary>
        /// Evento de añadir cursos requeridos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnAddRequiredTraining_Click(object sender, EventArgs e)
		{
            Log.Write("JobForm.btnAddRequiredTraining_Click", Log.DEBUG);
			// A new modal course tree dialog is created on each click. Its CoursesAccepted event
			// passes the chosen courses to MDITree_RequiredTrainingAccepted, which adds them to
			// the grid.
			TreeDialog frmSelectCourses = new TreeDialog(TreeDialog.Type.Courses);
			frmSelectCourses.CoursesAccepted += new TreeDialog.CoursesAcceptHandler(this.MDITree_RequiredTrainingAccepted);
			frmSelectCourses.ShowDialog();
		}

		/// <summary>
		/// Marcar el grid y tab de cursos requeridos como modificados
		/// </summary>
		private void SetRequiredTrainingModified()
		{
			// Sets the training dirty flag and marks both the active main tab and the active
			// requirements tab as modified before marking the whole form.
			this._reqTrainingModified = true;
            this.SetTabNameModified(this.ultraTabControl1.ActiveTab);
            this.SetTabNameModified(this.ultraTabControlRequirements.ActiveTab);
			
			this.SetModified();
		}

		/// <summary>
		/// Evento del arbol para añadir cursos
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MDITree_RequiredTrainingAccepted(object sender, Neo.forms.orh.tree.TreeDialog.CoursesAcceptEventArgs e)
		{
            Log.Write("JobForm.MDITree_RequiredTrainingAccepted", Log.DEBUG);

			bool addRow;
			string id;
			UltraGridRow row;

			foreach (Orh_Tra_GenericCourse course in e.SelectedCoursesList)
			{
				// addRow is true when the course is already in the grid. IDs are compared as text,
				// so a course with ID 5 matches an existing row whose CourseID prints as "5" and
				// is skipped.
				addRow = false;
				foreach (UltraGridRow existingRow in this.neoUltraGridReqTraining.Rows)
				{
					id = existingRow.Cells["CourseID"].Value.ToString();

					if (id == course.ID.ToString())
						addRow = true;
				}
				if (!addRow)
				{
					// The new row gets Key false, empty Remarks and flag "A", so
					// UpdateRequiredTraining inserts it on save.
					row = this.neoUltraGridReqTraining.AddRow();
					this.neoUltraGridReqTraining.SetRowAddedImage(row);

					row.Cells["CourseID"].Value = course.ID; 
					row.Cells["Name"].Value = course.Name;
					row.Cells["Key"].Value = false;
					row.Cells["Remarks"].Value = String.Empty;
					row.Cells[_JobFileCol_Flag].Value = "A";
					this.SetRequiredTrainingModified();
				}
			}
			// The grid is reformatted once after the whole selection, even if every course was a
			// duplicate.
			this.FormatReqTrainingList();
		}

		/// <summary>
		/// Evento de borrado de curso en el grid de requisitos
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDeleteRequiredTraining_Click(object sender, EventArgs e)
		{
            Log.Write("JobForm.btnDeleteRequiredTraining_Click", Log.DEBUG);

            List<UltraGridRow> rows = this.neoUltraGridReqTraining.GetSelectedRows();
            if ((rows.Count > 0) && (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, String.Empty, this.JobForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
            {
                foreach (UltraGridRow row in rows)
                {
                    // As in the competence grid, confirmed rows stay visible with the deleted
                    // image, are locked and are flagged "X" for deletion on save.
                    this.neoUltraGridReqTraining.SetRowDeletedImage(row);
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        cell.Activation = Activation.NoEdit;
                    }
                    row.Cells[_JobFileCol_Flag].Value = "X";
                    row.Update();
                }
                this.SetRequiredTrainingModified();
            }
		}

		/// <summary>
		/// Evento de Exportar a excel los datos del grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExportRequiredTraining_Click(object sender, EventArgs e)
		{
            Log.Write("JobForm.btnExportRequiredTraining_Click", Log.DEBUG);
			// Same export flow as the competence grid, applied to the training grid and its own
			// log message.
			if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
			{
				Program.IncWaitCursor();

				try
				{
					this.neoUltraGridReqTraining.ExportToExcel(this.saveExcelDialog.FileName);

					Program.DecWaitCursor();

					if (NeoMessage.Show(2, Program.AppName, String.Empty, this.JobForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						if (System.IO.File.Exists(this.saveExcelDialog.FileName))
							new System.Diagnostics.Process() { StartInfo = { FileName = this.saveExcelDialog.FileName } }.Start();
				}
				catch
				{
					NeoMessage.Show(1, Program.AppName, "", this.JobForm_uGrid_msgExportToImageFAIL, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
					Log.Write("btnExportRequiredTraining_Click: error\tal exportar\tla grafica", Log.ERROR);
				}
			}
		}


        /// <summary>
        /// Método que se dispara al hacer click en una celda del grid de requisitos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void neoUltraGridReqTraining_clickCell(object sender, ClickCellEventArgs e)
		{
			if (e.Cell.Column.Key == "Key")
			{
				// The toggle parses the Key text and inverts it, so "True" becomes false. The
				// images are then redrawn for the whole column.
				e.Cell.Value = !Boolean.Parse(e.Cell.Value.ToString());
				this.ChangeBooleanToImage(this.neoUltraGridReqTraining, new string[] { "Key" });

				// A row that was just added keeps "A", and a loaded row becomes "U". The modified
				// image is set in both cases.
				if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value as string))
				{
					e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
				}
                this.neoUltraGridReqTraining.SetRowModifiedImage(e.Cell.Row);
				
				this.SetRequiredTrainingModified();
			}
		}

		/// <summary>
		/// Guarda los cursos requeridos en la base de datos
		/// </summary>
		private void UpdateRequiredTraining()
		{
            Log.Write("JobForm.UpdateRequiredTraining", Log.DEBUG);
			// Same early-exit scan as UpdateRequiredCompetences: with no "A", "U" or "X" row, no
			// session is opened.
			bool gridHasModifiedRows = false;
			foreach (UltraGridRow row in this.neoUltraGridReqTraining.Rows)
			{
				if (row.Cells != null)
					switch (row.Cells[_JobFileCol_Flag].Text)
						{
							case "A":
							case "U":
							case "X":
								gridHasModifiedRows = true;
								break;
						}
			}
						
			if(!gridHasModifiedRows)
				return;
			
			try
			{
				// Inserts, updates and deletes share one session and are written by the single
				// FlushSession after the loop. Any exception skips that flush and is reported as a
				// requirements save error.
				using (new IntegraDBAccess.Core.NHSession())   // Para que no guarde automaticamente los cambios en la BBDD
				{
					int courseId;
					R_Job_GenericCourse relation;
					
					foreach (UltraGridRow row in this.neoUltraGridReqTraining.Rows)
					{
						switch (row.Cells[_JobFileCol_Flag].Text)
						{
							case "A":
								// The key is built directly from the job's ID and the course ID,
								// without loading the course. A DBNull Remarks becomes null
								// through the as cast.
								courseId = (int)row.Cells["CourseID"].Value;
								
								relation = new R_Job_GenericCourse(new R_Job_GenericCourse.DomainObjectID(this._job.ID, courseId));
								relation.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());
								relation.Remarks = row.Cells["Remarks"].Value as string;
								
								new R_Job_GenericCourseDao().Insert(relation);

								break;

							// Deletion uses only the job and course IDs of the key.
							case "X":
								courseId = (int)row.Cells["CourseID"].Value;
								
								relation = new R_Job_GenericCourse(new R_Job_GenericCourse.DomainObjectID(this._job.ID, courseId));
								
								new R_Job_GenericCourseDao().Delete(relation);

								break;

							// Updates rewrite IsCompulsory and Remarks from the current cells, as
							// for an added row.
							case "U":
								courseId = (int)row.Cells["CourseID"].Value;
								
								relation = new R_Job_GenericCourse(new R_Job_GenericCourse.DomainObjectID(this._job.ID, courseId));
								relation.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());
								relation.Remarks = row.Cells["Remarks"].Value as string;
								
								new R_Job_GenericCourseDao().Update(relation);

								break;
						}
					}
					IntegraDBAccess.Core.NHSession.FlushSession();
				}
				
			}
			catch (Exception e)
			{
				Log.Write("JobForm.UpdateRequiredTraining\t" + e.ToString(), Log.ERROR);
				NeoMessage.Show(1, Program.AppName, "", this.JobForm_lbl_messageSaveError + ": " + this.JobForm_ultraTabControl_tabRequirements_title, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Evento que se activa después de modificar una celda del Grid de cursos
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void neoUltraGridReqTraining_afterCellUpdateEvent(object sender, CellEventArgs e)
		{
			// Changes to the flag column are ignored, so setting a flag here does not count as an
			// edit.
			if (e.Cell.Column.Key == _JobFileCol_Flag)
				return;

			// Only a loaded row with an empty flag becomes "U". Added or deleted rows keep "A" or
			// "X", so the save still inserts or deletes them.
			if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value.ToString()))
			{
				e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
                this.neoUltraGridReqTraining.SetRowModifiedImage(e.Cell.Row);
				
				this.SetRequiredTrainingModified();
			}
		}

		#endregion

		#endregion

		#region Required ProfessionalExp

		#region Events

		/// <summary>
		/// Crear estructura de la tabla de experiencia profesional requerida
		/// </summary>
		/// <returns></returns>
		private DataTable CreateDataTable_ReqProfessionalExp()
		{
            Log.Write("JobForm.CreateDataTable_ReqProfessionalExp", Log.DEBUG);
			// Same five-column layout as the training table, with ExperienceID in place of
			// CourseID. FormatReqProfessionalExpList's widths follow this order.
			DataTable requiredProfessionalExpDataTable = new DataTable();

			DataColumn column = new DataColumn();

			column.DataType = typeof(string);
			column.ColumnName = "Name";
			column.Caption = this.JobForm_Requirements_TabReqProfessionalExp_column_Name;
			requiredProfessionalExpDataTable.Columns.Add(column);

			column = new DataColumn();

			// Key has no DataType, so it is a string column holding "True" or "False".
			column.ColumnName = "Key";
			column.Caption = this.JobForm_Requirements_TabReqProfessionalExp_column_Key;
			requiredProfessionalExpDataTable.Columns.Add(column);

			column = new DataColumn();

			column.DataType = typeof(string);
			column.ColumnName = "Remarks";
			column.Caption = this.JobForm_Requirements_TabReqProfessionalExp_column_Remarks;
			requiredProfessionalExpDataTable.Columns.Add(column);

			column = new DataColumn();

			column.DataType = typeof(int);
			column.ColumnName = "ExperienceID";
			requiredProfessionalExpDataTable.Columns.Add(column);

			column = new DataColumn();
			column.DataType = typeof(string);
			column.ColumnName = _JobFileCol_Flag;
			requiredProfessionalExpDataTable.Columns.Add(column);

			this.AddDataToTable_ReqProfessionalExp(requiredProfessionalExpDataTable);

			return requiredProfessionalExpDataTable;
		}

		/// <summary>
		/// Añade datos a la tabla de experiencia profesional requerida
		/// </summary>
		/// <param name="professionalExperience"></param>
		private void AddDataToTable_ReqProfessionalExp(DataTable professionalExperience)
		{
            Log.Write("JobForm.AddDataToTable_ReqProfessionalExp", Log.DEBUG);
			// Loads the job's experience relations in one session. Each row takes the experience
			// id, the name from ExternalExperience, Remarks, and IsCompulsory with null shown as
			// false.
			using (new IntegraDBAccess.Core.NHSession())   // Para que no guarde automaticamente los cambios en la BBDD
			{
				IList<R_Job_ExternalExperience> relationList = new R_Job_ExternalExperienceDao().ListByJob(this._job.ID);
				DataRow row;
				foreach (R_Job_ExternalExperience relation in relationList)
				{
					row = professionalExperience.NewRow();

					row["ExperienceID"] = relation.ExperienceId;
					row["Name"] = relation.ExternalExperience.Name;
					row["Key"] = relation.IsCompulsory ?? false;
					row["Remarks"] = relation.Remarks;

					professionalExperience.Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// Formateado del grid de experiencia profesional requerida
		/// </summary>
		private void FormatReqProfessionalExpList()
		{
            Log.Write("JobForm.FormatReqProfessionalExpList", Log.DEBUG);
			this.neoUltraGridReqProfessionalExp.Grid.DisplayLayout.ClearGroupByColumns();
			this.neoUltraGridReqProfessionalExp.ResetMultilineColumns();

			// The id and flag columns are hidden, Name and Key cannot be edited directly, and
			// Remarks is capped at 400 characters, as in the training grid.
			this.neoUltraGridReqProfessionalExp.SetHiddenColumns(new string[] { "ExperienceID", _JobFileCol_Flag }, true);
			this.neoUltraGridReqProfessionalExp.SetColumnsHAlign(new string[] { "Key" }, HAlign.Center);
			this.neoUltraGridReqProfessionalExp.SetColumnsActivation(new string[] { "Name", "Key" }, Activation.NoEdit, true);
			this.neoUltraGridReqProfessionalExp.Column("Remarks").MaxLength = 400;

			this.neoUltraGridReqProfessionalExp.Grid.DisplayLayout.Bands[0].Columns["Key"].CellAppearance.ForegroundAlpha = Alpha.UseAlphaLevel;
			this.ChangeBooleanToImage(this.neoUltraGridReqProfessionalExp, new string[] { "Key" });

			// Widths in column order: Name 40, Key 5, Remarks 55, and 0 for the hidden
			// ExperienceID and flag columns.
			int[] columnWidths = new int[] { 40, 5, 55, 0, 0 };
			this.neoUltraGridReqProfessionalExp.ColumnWidths = columnWidths;
		}

		#endregion

		#region CursosImparteMisEventosBotonesDataGrid1

		private void btnAddRequiredProfessionalExp_Click(object sender, EventArgs e)
		{
            Log.Write("JobForm.btnAddRequiredProfessionalExp_Click", Log.DEBUG);
			// Opens a modal tree of professional areas. Its ProfessionalAreasAccepted event feeds
			// the chosen areas to MDITree_RequiredProfessionalExpAccepted.
			TreeDialog frmSelectProfessionalExp = new TreeDialog(TreeDialog.Type.ProfessionalArea);
			frmSelectProfessionalExp.ProfessionalAreasAccepted += new TreeDialog.ProfessionalAreasAcceptHandler(this.MDITree_RequiredProfessionalExpAccepted);
			frmSelectProfessionalExp.ShowDialog();
		}

		/// <summary>
		/// Marcar el grid y tab de experiencia profesional como modificados
		/// </summary>
		private void SetRequiredProfessionalExpModified()
		{
			// Sets the experience dirty flag, marks the active main and requirements tabs as
			// modified, then marks the form.
			this._reqProfessionalExpModified = true;
            this.SetTabNameModified(this.ultraTabControl1.ActiveTab);
            this.SetTabNameModified(this.ultraTabControlRequirements.ActiveTab);
			
			this.SetModified();
		}

		/// <summary>
		/// Evento del arbol para añadir áreas profesionales
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MDITree_RequiredProfessionalExpAccepted(object sender, Neo.forms.orh.tree.TreeDialog.ProfessionalAreasAcceptEventArgs e)
		{
            Log.Write("JobForm.MDITree_RequiredProfessionalExpAccepted", Log.DEBUG);

			bool addRow;
			string id;
			UltraGridRow row;

			foreach (Gen_AdministrationItem professionalArea in e.SelectedProfessionalAreasList)
			{
				// An area whose ID text equals an existing row's ExperienceID text is skipped. For
				// example, area 12 is not added twice.
				addRow = false;
				foreach (UltraGridRow existingRow in this.neoUltraGridReqProfessionalExp.Rows)
				{
					id = existingRow.Cells["ExperienceID"].Value.ToString();

					if (id == professionalArea.ID.ToString())
						addRow = true;
				}
				if (!addRow)
				{
					// Each new row gets the area's ID and Name, Key false, empty Remarks and flag
					// "A". The modified state is set once per row actually added.
					row = this.neoUltraGridReqProfessionalExp.AddRow();
					this.neoUltraGridReqProfessionalExp.SetRowAddedImage(row);

					row.Cells["ExperienceID"].Value = professionalArea.ID; 
					row.Cells["Name"].Value = professionalArea.Name;
					row.Cells["Key"].Value = false;
					row.Cells["Remarks"].Value = String.Empty;
					row.Cells[_JobFileCol_Flag].Value = "A";
					this.SetRequiredProfessionalExpModified();
				}
			}
			// Formatting is reapplied after all selected areas are processed, so added rows get
			// the hidden columns and the Key image.
			this.FormatReqProfessionalExpList();
		}

        #endregion

		#endregion
	}
}
