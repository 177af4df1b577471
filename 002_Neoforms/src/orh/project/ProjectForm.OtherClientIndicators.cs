/*
 * Loads, validates and saves the project's client indicators, split across two grid tabs. In the
 * other-indicators grid, each row's hidden Flag column carries its pending state: "" for
 * unchanged, "A" to insert, "U" to update and "X" to delete. The cell events keep fixed indicators
 * read-only, reject empty or duplicate names, and turn edited unchanged rows into "U".
 * UpdateOtherIndicatorsClient later turns those flags into DAO calls inside one NHSession, then
 * reloads the tab. The client-indicators tab builds a DataTable from the project's indicator and
 * budget queries, binds it, and then formats the grid through FormatClientIndicatorsList.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.project
{
	public partial class ProjectForm : Form
	{
		#region básicos

		/// <summary>
		/// Guarda los datos de la solapa OtrosIndicadores
		/// </summary>
		private bool UpdateOtherIndicatorsClient()
		{
			// Becomes true as soon as any row is inserted, updated or deleted, so the method
			// returns false when the tab is unchanged or every flagged row failed validation.
			bool resultado = false;
			if (_otherIndicatorsTabModified)
				//Si se modificaron los datos de la solapa se guardan los datos
			{
				Prj_ActionPlanIndicator prj_ActionPlanIndicator;
				var prj_ActionPlanIndicatorDao = new Prj_ActionPlanIndicatorDao();

				// Grouping is cleared first, so the loop below walks the data rows themselves
				// rather than the group-by rows the grid shows while grouped.
				neoUltraGridOthersIndicatorClient.Grid.DisplayLayout.ClearGroupByColumns();

				// All inserts, updates and deletes of this pass, plus the lookups they need, run
				// inside this one session.
				using (var nhsession = new NHSession())
				{
					//Obtenemos todos los cambios que se realizaron en otros indicadores para grabarlos.
					foreach (UltraGridRow row in neoUltraGridOthersIndicatorClient.Rows)
					{
						// Rows without cells are skipped; the flag switch ignores any value other
						// than A, U or X, so unchanged rows ("") are left alone.
						if (row.Cells != null)
						{
							switch (row.Cells["Flag"].Text)
							{
								case "A":
									// A new row needs both a reference indicator and a name;
									// otherwise the user is told and only this row is skipped,
									// while the loop goes on with the others.
									if (row.Cells["ReferenceIndicatorNameColumn"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["ReferenceIndicatorNameColumn"].Value.ToString())
										|| row.Cells["IndicatorNameColumn"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
									{
										NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
									}
									else
									{
										resultado = true;

										#region INSERT
										//Si se quiere incluir los datos el estado del registro seria A

										//Tipo de Indicador
										prj_ActionPlanIndicator = new Prj_ActionPlanIndicator();
										// New indicators added from this tab are always non-fixed,
										// of type 'F', with target 0 and revision schedule 120,
										// and are dated with the current time.
										prj_ActionPlanIndicator.ActionPlanItem = _proj;
										prj_ActionPlanIndicator.Name = row.Cells["IndicatorNameColumn"].Value.ToString();
										prj_ActionPlanIndicator.IsFixed = false;
										prj_ActionPlanIndicator.Type = 'F';
										prj_ActionPlanIndicator.DateReference = DateTime.Now;
										prj_ActionPlanIndicator.Target = 0;
										prj_ActionPlanIndicator.RevisionSchedule = 120;

										if (row.Cells["ReferenceIndicatorNameColumn"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["ReferenceIndicatorNameColumn"].Value.ToString()))
										{
											prj_ActionPlanIndicator.ReferenceIndicator = null;
										}
										else
										{
											// The reference column holds an ID rather than the
											// displayed name, so its value is converted to an int
											// and loaded as an administration item.
											prj_ActionPlanIndicator.ReferenceIndicator = new Gen_AdministrationItemDao().Load(Convert.ToInt32(row.Cells["ReferenceIndicatorNameColumn"].Value));
										}

										prj_ActionPlanIndicator.Remarks = row.Cells["RemarksColumn"].Value.ToString();
										// Trend is only assigned when the cell has text, so an
										// empty trend leaves the entity's default untouched.
										if (!string.IsNullOrEmpty(row.Cells["IndicatorTrendColumn"].Value.ToString()))
										{
											prj_ActionPlanIndicator.Trend = Convert.ToChar(row.Cells["IndicatorTrendColumn"].Value);
										}

										prj_ActionPlanIndicatorDao.Insert(prj_ActionPlanIndicator);
										string user;
										// The user recorded on the initial targets is "Surname,
										// Name" when the login has an employee, and the bare login
										// otherwise.
										if (Program.User.Employee != null)
										{
											user = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
										}
										else
										{
											user = Program.User.User.Login;
										}

										//Crear los objetivos necesarios según parámetros de sistema
										Gen_SystemOption parameter = new Gen_SystemOptionDao().Load("WEB_CFG_PRJPARTIALREVISIONDAYANDMONTH");

										Prj_ActionPlanIndicatorsTargetDao target = new Prj_ActionPlanIndicatorsTargetDao();
										// Runs after Insert so that the targets built from the
										// system option refer to the indicator just stored.
										target.CreateInitialTargetsOfIndicator(parameter, prj_ActionPlanIndicator, user, _proj);
										#endregion
									}
									break;
								case "U":
									// Updates check the type and name cells instead of the
									// reference cell checked for inserts; a failing row is
									// reported and skipped.
									if (row.Cells["IndicatorTypeColumn"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["IndicatorTypeColumn"].Value.ToString())
										|| row.Cells["IndicatorNameColumn"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
									{
										NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
									}
									else
									{
										resultado = true;

										#region UPDATE
										// The stored indicator is reloaded by its hidden ID, and
										// only name, date, reference, remarks and trend are
										// overwritten; fixed flag, type, target and schedule keep
										// their stored values.
										prj_ActionPlanIndicator = prj_ActionPlanIndicatorDao.Load(Convert.ToInt32(row.Cells["IndicatorIDColumn"].Value));

										prj_ActionPlanIndicator.Name = row.Cells["IndicatorNameColumn"].Value.ToString();
										prj_ActionPlanIndicator.DateReference = DateTime.Now;

										if (row.Cells["ReferenceIndicatorNameColumn"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["ReferenceIndicatorNameColumn"].Value.ToString()))
										{
											prj_ActionPlanIndicator.ReferenceIndicator = null;
										}
										else
										{
											prj_ActionPlanIndicator.ReferenceIndicator = new Gen_AdministrationItemDao().Load(Convert.ToInt32(row.Cells["ReferenceIndicatorNameColumn"].Value));
										}

										prj_ActionPlanIndicator.Remarks = row.Cells["RemarksColumn"].Value.ToString();
										if (!string.IsNullOrEmpty(row.Cells["IndicatorTrendColumn"].Value.ToString()))
										{
											prj_ActionPlanIndicator.Trend = Convert.ToChar(row.Cells["IndicatorTrendColumn"].Value);
										}

										prj_ActionPlanIndicatorDao.Update(prj_ActionPlanIndicator);
										#endregion
									}

									break;
								case "X":
									// Deletion needs no validation and counts as a saved change.
									resultado = true;

									#region DELETE
									prj_ActionPlanIndicator = prj_ActionPlanIndicatorDao.Load(Convert.ToInt32(row.Cells["IndicatorIDColumn"].Value));

									prj_ActionPlanIndicatorDao.Delete(prj_ActionPlanIndicator);
									#endregion
									break;
							}
						}
					}
				}
			}

			// Only after a successful save is the grid reloaded, the modified flag cleared and the
			// "* " marker taken off the tab title.
			if (resultado)
			{
				SetOtherIndicatorsClientTabData();
				_otherIndicatorsTabModified = false;
				this.ultraTabControl1.Tabs[TAB_OTHER_INDICATORS].Text = this.ultraTabControl1.Tabs[TAB_OTHER_INDICATORS].Text.Replace("* ", "");
			}
			return resultado;
		}

		#endregion

		#region Events

		#region Solapa Otros Indicadores de Cliente

		/// <summary>
		/// Fixed indicators get their trend and reference cells shown as plain disabled text, so no
		/// dropdown appears for them; the value must be non-null, non-empty and true to count as
		/// fixed.
		/// </summary>
		private void neoUltraGridOthersIndicatorClient_initializeRowEvent(object sender, InitializeRowEventArgs e)
		{
			if (!e.Row.Cells["IsFixedColumn"].Value.Equals(DBNull.Value) && !string.IsNullOrEmpty(e.Row.Cells["IsFixedColumn"].Value.ToString()) && Convert.ToBoolean(e.Row.Cells["IsFixedColumn"].Value))
			{
				e.Row.Cells["IndicatorTrendColumn"].Style = ColumnStyle.Edit;
				e.Row.Cells["ReferenceIndicatorNameColumn"].Style = ColumnStyle.Edit;
				e.Row.Cells["IndicatorTrendColumn"].Activation = Activation.Disabled;
				e.Row.Cells["ReferenceIndicatorNameColumn"].Activation = Activation.Disabled;
			}
		}


		private void neoUltraGridOthersIndicatorClient_beforeCellEnterEditModeEvent(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Blocks edit mode on every cell of the active row when its IsFixed text converts to
			// true; a DBNull value becomes an empty string and so allows editing.
			if (!string.IsNullOrEmpty(((UltraGrid)sender).ActiveRow.Cells["IsFixedColumn"].Value.ToString()) && Convert.ToBoolean(((UltraGrid)sender).ActiveRow.Cells["IsFixedColumn"].Value.ToString()))
			{
				e.Cancel = true;
			}
		}

		private void neoUltraGridOthersIndicatorClient_afterCellUpdateEvent(object sender, CellEventArgs e)
		{
			// _settingOtherIndicatorsData guards against re-entry, because setting the Flag cell
			// below raises this update event again.
			if (!_settingOtherIndicatorsData)
			{
				_settingOtherIndicatorsData = true;

				//Si el registro que se edito no se esta insertando, entonces el estado pasa a ser modificado
				if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
				{
					// Only unchanged rows ("") become "U"; rows already flagged "A" keep that flag
					// so they are still inserted on save, and "U" rows stay as they are.
					this.neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
					e.Cell.Row.Cells["Flag"].Value = "U";
				}

				//Mostrarle al usuario mensaje si se hicieron modificaciones sobre esta solapa                
				SetOtherIndicatorsInfoModified();

				_settingOtherIndicatorsData = false;
			}
		}

		/// <summary>
		/// Validates a value before the grid commits it, under the same re-entrancy guard as the
		/// after-update handler.
		/// </summary>
		private void neoUltraGridOthersIndicatorClient_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
		{
			if (!_settingOtherIndicatorsData)
			{
				_settingOtherIndicatorsData = true;

				if (!DBNull.Value.Equals(e.Cell.Row.Cells["IsFixedColumn"].Value))
				{
					// A fixed indicator rejects every cell change and names the indicator in the
					// message by filling the $INDICATOR$ placeholder.
					if (Convert.ToBoolean(e.Cell.Row.Cells["IsFixedColumn"].Value))
					{
						NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFixedOtherIndicator.Replace("$INDICATOR$", e.Cell.Row.Cells["IndicatorNameColumn"].Value.ToString()));
						e.Cancel = true;
					}
					else
					{
						// Only the reference and name columns are checked here; changes to any
						// other column pass through.
						switch (e.Cell.Column.Key)
						{
							case "ReferenceIndicatorNameColumn":
								if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
								{
									NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
									e.Cancel = true;
								}
								break;
							case "IndicatorNameColumn":
								if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
								{
									NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
									e.Cancel = true;
								}
								else
								{
									// The new name is compared with the displayed name of every
									// other row. For example, typing "Sales" while another row
									// shows "Sales" cancels the edit, and a message is shown for
									// each matching row.
									foreach (UltraGridRow row in neoUltraGridOthersIndicatorClient.Rows)
									{
										if (row.Cells != null && row.Cells["IndicatorNameColumn"].Text == e.NewValue.ToString() && row.Index != e.Cell.Row.Index)
										{
											NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strIndicatorAlreadyExists.Replace("$NAME$", e.NewValue.ToString()));
											e.Cancel = true;
										}
									}
								}
								break;
						}
					}
				}
				else
				{
					// Rows with a DBNull IsFixed get the same reference and name checks as
					// non-fixed rows.
					switch (e.Cell.Column.Key)
					{
						case "ReferenceIndicatorNameColumn":
							if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
							{
								NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
								e.Cancel = true;
							}
							break;
						case "IndicatorNameColumn":
							if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
							{
								NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
								e.Cancel = true;
							}
							else
							{

								foreach (UltraGridRow row in neoUltraGridOthersIndicatorClient.Rows)
								{
									if (row.Cells != null && row.Cells["IndicatorNameColumn"].Text == e.NewValue.ToString() && row.Index != e.Cell.Row.Index)
									{
										NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strIndicatorAlreadyExists.Replace("$NAME$", e.NewValue.ToString()));
										e.Cancel = true;
									}
								}
							}
							break;
					}
				}

				_settingOtherIndicatorsData = false;
			}
		}

		private void neoUltraGridOthersIndicatorClient_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
		{
			// Rows flagged "A" are not stored yet and have no ID to open, so double-clicking them
			// does nothing.
			if (e.Row.Cells != null && e.Row.Cells["Flag"].Value.ToString() != "A")
			{
				var idIndicator = Convert.ToInt32(e.Row.Cells["IndicatorIDColumn"].Value);
				var editIndicator = new EditIndicatorsForm(idIndicator);
				editIndicator.ShowDialog();
				// The tab is reloaded only when the edit dialog closes with Yes; any other result
				// leaves the grid as it is.
				if (editIndicator.DialogResult == DialogResult.Yes)
				{
					SetOtherIndicatorsClientTabData();
				}
			}
		}
		#endregion

		#endregion

		#region solapa indicadores de cliente
		/// <summary>
		/// Rellena la solapa de indicadores de cliente con los datos establecidos.
		/// </summary>
		private void SetClientIndicatorsTabData()
		{
			DataTable tableIndicators = null;
			DataTable tableBudgets = null;

			double _Expenses = 0;
			double _Incomes = 0;

			// Both indicator and budget queries run only for a saved project (non-null with a
			// non-zero ID); otherwise both labels show "0 €" and the grid is bound to an empty
			// table.
			if (_proj != null)
			{
				if (_proj.ID != 0)
				{
					using (var nhSession = new NHSession())
					{
						tableIndicators = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_GetClientIndicatorsTableByProject(_proj.ID);

						tableBudgets = new Prj_ActionPlanIndicatorDao().CalculateClientBudgetByProject(_proj.ID);

						if (tableBudgets != null)
						{
							if (tableBudgets.Rows != null)
							{
								// Budget figures are read only when exactly one row comes back.
								// With zero or two rows both stay 0, and the labels show "0 €".
								if (tableBudgets.Rows.Count == 1)
								{
									_Incomes = Convert.ToDouble(tableBudgets.Rows[0]["IncomeReal"].ToString());
									_Expenses = Convert.ToDouble(tableBudgets.Rows[0]["ExpenseReal"].ToString());
								}
							}
						}

						// The label text is the plain double followed by " €", for example 1500.5
						// becomes "1500.5 €" or "1500,5 €" depending on the culture, with no fixed
						// number of decimals.
						this.lblExpensesClientValue.Text = _Expenses + " €";
						this.lblIncomesClientValue.Text = _Incomes + " €";
					}
				}
				else
				{
					this.lblExpensesClientValue.Text = "0 €";
					this.lblIncomesClientValue.Text = "0 €";
				}
			}
			else
			{
				this.lblExpensesClientValue.Text = "0 €";
				this.lblIncomesClientValue.Text = "0 €";
			}

			#region Creamos un DataSet que cargaremos para formaterlo luego en el Grid

			// The columns are built by hand so that the grid's column keys and captions stay
			// independent of the query's own column names.
			DataTable clientIndicatorsDataTable = new DataTable();

			DataColumn newColumn = new DataColumn();

			newColumn.ColumnName = "IndicatorIDColumn";
			clientIndicatorsDataTable.Columns.Add(newColumn);

			newColumn = new DataColumn();
			newColumn.ColumnName = "IndicatorTypeColumn";
			newColumn.Caption = ProjectForm_GridIndicators_column_ReferenceIndicatorName;
			clientIndicatorsDataTable.Columns.Add(newColumn);

			newColumn = new DataColumn();
			newColumn.ColumnName = "IndicatorNameColumn";
			newColumn.Caption = ProjectForm_GridIndicators_column_IndicatorName;
			clientIndicatorsDataTable.Columns.Add(newColumn);

			newColumn = new DataColumn();
			newColumn.ColumnName = "CurrentValueColumn";
			newColumn.Caption = ProjectForm_GridIndicators_column_CurrentValue;
			clientIndicatorsDataTable.Columns.Add(newColumn);

			newColumn = new DataColumn();
			newColumn.ColumnName = "TargetValueColumn";
			newColumn.Caption = ProjectForm_GridIndicators_column_NextTarget;
			clientIndicatorsDataTable.Columns.Add(newColumn);

			newColumn = new DataColumn();
			newColumn.ColumnName = "RemarksColumn";
			newColumn.Caption = ProjectForm_GridIndicators_column_Remarks;
			clientIndicatorsDataTable.Columns.Add(newColumn);

			newColumn = new DataColumn();
			newColumn.ColumnName = "LastUpdateColumn";
			newColumn.Caption = ProjectForm_GridIndicators_column_LastUpdate;
			// Only LastUpdateColumn is typed, as DateTime; the other columns keep the default
			// string type.
			newColumn.DataType = typeof(DateTime);
			clientIndicatorsDataTable.Columns.Add(newColumn);

			//Configuracion Campo Tipo de Flag
			newColumn = new DataColumn();
			// Flag is added with the other columns but is set to "" for every loaded row and
			// hidden when the grid is formatted.
			newColumn.ColumnName = "Flag";
			newColumn.Caption = "Flag";
			clientIndicatorsDataTable.Columns.Add(newColumn);


			if (tableIndicators != null)
			{
				foreach (System.Data.DataRow row in tableIndicators.Rows)
				{
					DataRow newRow = clientIndicatorsDataTable.NewRow();

					//Ajustamos los datos segun el campo
					newRow["IndicatorIDColumn"] = row["IndicatorID"];
					newRow["IndicatorTypeColumn"] = row["IndicatorType"];
					newRow["IndicatorNameColumn"] = row["IndicatorName"];

					if (string.IsNullOrEmpty(row["CurrentValue"].ToString()))
					{
						// A missing current value is shown as "0", while a missing target below is
						// left blank rather than zero.
						newRow["CurrentValueColumn"] = "0";
					}
					else
					{
						newRow["CurrentValueColumn"] = row["CurrentValue"];
					}

					if (string.IsNullOrEmpty(row["TargetValue"].ToString()))
					{
						newRow["TargetValueColumn"] = "";
					}
					else
					{
						newRow["TargetValueColumn"] = row["TargetValue"];
					}

					newRow["LastUpdateColumn"] = row["LastUpdate"];
					newRow["RemarksColumn"] = row["Remarks"];
					newRow["Flag"] = "";

					clientIndicatorsDataTable.Rows.Add(newRow);
				}
			}

			// Binding must come before formatting, because FormatClientIndicatorsList looks the
			// columns up by key on the bound grid.
			neoUltraGridClientIndicators.DataSource = clientIndicatorsDataTable;

			//Formatear columnas
			FormatClientIndicatorsList();

			#endregion
		}

		private void FormatClientIndicatorsList()
		{
			neoUltraGridClientIndicators.SetColumnsStyle(new string[] { "IndicatorTypeColumn" }, ColumnStyle.DropDownList);
			// _ShowComplexClientIndicators decides which value list maps the stored type values to
			// the dropdown entries.
			if (!_ShowComplexClientIndicators)
			{
				neoUltraGridClientIndicators.SetColumnsValueList(new string[] { "IndicatorTypeColumn" }, _clientIndicatorTypes);
			}
			else
			{
				neoUltraGridClientIndicators.SetColumnsValueList(new string[] { "IndicatorTypeColumn" }, _clientComplexIndicatorTypes);
			}


			neoUltraGridClientIndicators.AutoResizeColumns = false;
			neoUltraGridClientIndicators.SetHiddenColumns(new string[] {"IndicatorIDColumn", "Flag"}, true);

			neoUltraGridClientIndicators.Grid.DisplayLayout.ClearGroupByColumns();
			// Last update is kept read-only; the false argument is passed through to the grid
			// helper unchanged.
			neoUltraGridClientIndicators.SetColumnsActivation(new string[] { "LastUpdateColumn" }, Activation.Disabled, false);

			//Deshabilitar Header
			neoUltraGridClientIndicators.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

            // Filters and groupings are reset before grouping by type again, so reloading the tab
            // does not stack group-by columns.
            neoUltraGridClientIndicators.ResetFilteredColumns();

            neoUltraGridClientIndicators.ResetGroupByColumns();
            neoUltraGridClientIndicators.SetGroupByColumns(new string[] { "IndicatorTypeColumn" }, true);

			// Remarks cells can wrap onto up to 3 lines.
			neoUltraGridClientIndicators.SetMultilineColumns(new string[] { "RemarksColumn" }, 3);

			neoUltraGridClientIndicators.SetColumnsHAlign(new string[] { "IndicatorNameColumn", "RemarksColumn", "IndicatorTypeColumn" }, HAlign.Left);
			neoUltraGridClientIndicators.SetColumnsHAlign(new string[] { "LastUpdateColumn" }, HAlign.Center);
			neoUltraGridClientIndicators.SetColumnsHAlign(new string[] { "CurrentValueColumn", "TargetValueColumn" }, HAlign.Right);

			neoUltraGridClientIndicators.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

			// Fixed widths are used because AutoResizeColumns was turned off above, while
			// ExtendLastColumn stretches the last column over any leftover space.
			neoUltraGridClientIndicators.Column("IndicatorTypeColumn").Width = 120;
			neoUltraGridClientIndicators.Column("IndicatorNameColumn").Width = 200;
			neoUltraGridClientIndicators.Column("CurrentValueColumn").Width = 135;
			neoUltraGridClientIndicators.Column("TargetValueColumn").Width = 135;
			neoUltraGridClientIndicators.Column("LastUpdateColumn").Width = 135;
			neoUltraGridClientIndicators.Column("RemarksColumn").Width = 400;

			if (neoUltraGridClientIndicators.Grid.Rows.Count > 0)
			{

				

				// The arguments mean descending and group-by, so type groups are listed in reverse
				// order; ExpandAll then opens every group so the indicator rows are visible.
				neoUltraGridClientIndicators.Grid.DisplayLayout.Bands[0].SortedColumns.Add("IndicatorTypeColumn", true, true);

				//Expande los grupos, muestra los hijos
				neoUltraGridClientIndicators.Grid.DisplayLayout.Rows.ExpandAll(false);
			}

			// Name sorting is added ascending only when it is not there yet, because adding the
			// same column again to SortedColumns would fail on a reload.
			if(!neoUltraGridClientIndicators.Column("IndicatorNameColumn").Band.SortedColumns.Exists("IndicatorNameColumn"))
			{
				neoUltraGridClientIndicators.Column("IndicatorNameColumn").Band.SortedColumns.Add("IndicatorNameColumn", false);
			}

		}

		/// <summary>
		/// Sets the modified flag for the client indicators tab.
		/// </summary>
		private void SetClientIndicatorsInfoModified()
		{
			Log.Write("ProjectForm.SetClientIndicatorsInfoModified", Log.DEBUG);
			_clientIndicatorsTabModified = true;
			// The tab title and the form-level modified state are only touched once the tab
			// control has tabs, so a call made before the tabs exist only sets the flag.
			if (ultraTabControl1.Tabs.Count > 0)
			{
				SetTabNameModified(this.ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS]);
				SetModified();
			}
		}
		#endregion

	}
}
