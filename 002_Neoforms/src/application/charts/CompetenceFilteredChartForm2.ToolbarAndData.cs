using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinStatusBar;

using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;

using System.IO.IsolatedStorage;

using System.Security.Cryptography;

using System.Data;
using System.Diagnostics;

using Neo;
using ZalnoTra;
using NeoUtils;


namespace Neo.forms.application.charts
{
	public partial class CompetenceFilteredChartForm2 : Form
	{
		#region Eventos
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// The same key decides both the export and the tab switching, and the meaning of
			// btnExport and btnExportImage depends on which main tab is selected.
			switch (((Infragistics.Win.UltraWinToolbars.ToolEventArgs)e).Tool.Key)
			{
				case "btnExport":
				case "btnExportImage":
					{
                        // In the charts tab the image is written in the format of the chosen
                        // filter and not according to the file extension.
                        if (ultraTabControlMAIN.SelectedTab.Key == "CHARTS")
                        {
                            //Aquí se exporta la imagen del gráfico a un formato de imagen
                            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                            saveFileDialog1.Filter = "Portable Network Graphics (*.png)|*.png|" +
                                "JPEG File Interchange Format (*.jpg)|*.jpg|" +
                                "Graphics Interchange Format (*.gif)|*.gif";
							saveFileDialog1.FileName = "NecesidadesFormacionPlantilla";

							if (saveFileDialog1.ShowDialog() == DialogResult.OK)
							{
								int selectedFilterIndex = saveFileDialog1.FilterIndex;
								ImageFormat imageFormat;

								// FilterIndex is 1-based and follows the order of the entries in
								// Filter. If the filter list changes, these cases must change with
								// it.
								switch (selectedFilterIndex)
								{
									case 1:
										imageFormat = ImageFormat.Png;
										break;
									case 2:
										imageFormat = ImageFormat.Jpeg;
										break;
									case 3:
										imageFormat = ImageFormat.Gif;
										break;
									default:
										imageFormat = ImageFormat.Png;
										break;
								}

								try
								{
                                        // Only the bubble chart export offers to open the saved
                                        // file. The bar chart is saved without that prompt.
                                        if (ultraTabControlCHARTS.SelectedTab.Key == "BUBBLE")  
                                            {gapBubbleChart.SaveTo(saveFileDialog1.FileName, imageFormat);
									    if (NeoMessage.Show(2, Program.AppName, "", CompetenceFilteredChartForm_msg_confirmOpenExcelFile,
											    this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
									    {
										    // The file is opened only if it exists, through the
										    // shell's default handler for its extension.
										    if (File.Exists(saveFileDialog1.FileName))
											    new Process { StartInfo = { FileName = saveFileDialog1.FileName } }.Start();
									    }} 
                                    else if (ultraTabControlCHARTS.SelectedTab.Key == "BARS")
                                        {gapBarChart.SaveTo(saveFileDialog1.FileName, imageFormat);}

                                }
                                catch
                                {
                                    NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
                                    // The return skips the success message. It runs only when
                                    // SaveTo or the open prompt throws.
                                    return;
                                }
                                // This also runs when neither chart tab is selected, even though
                                // nothing was saved.
                                NeoMessage.ShowInfo(Program.AppName, CompetenceFilteredChartForm_msgExportToImageOK);
									

							}
						}
						else if (ultraTabControlMAIN.SelectedTab.Key == "GRID")
						{
							//Aquí se exporta la cuadrícula a un fichero xls
							saveFileDialog1.FileName = "NecesidadesFormacionPlantilla.xls";
							saveFileDialog1.Filter = "Xls(*.xls)|*.xls";
							if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
							{
								try
								{
									// The exported data comes from the grid's bound table, so the
									// file keeps its own structure and not only the visible
									// layout.
									neoUltraGridGaps.ExportToExcel(saveFileDialog1.FileName);
									if (NeoMessage.Show(2, Program.AppName, "", CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile,
										this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
									{
										if (File.Exists(saveFileDialog1.FileName))
											new Process { StartInfo = { FileName = saveFileDialog1.FileName } }.Start();
									}
								}
								catch
								{
									NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
								}
							}
						}
						else if (ultraTabControlMAIN.SelectedTab.Key == "ALLCOMPETENCES")
						{
							//Aquí se exporta la cuadrícula a un fichero xls
							saveFileDialog1.FileName = "NecesidadesFormacionPlantilla.xls";
							saveFileDialog1.Filter = "Xls(*.xls)|*.xls";
							if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
							{
								try
								{
									neoUltraGridAllCompetences.ExportToExcel(saveFileDialog1.FileName);
									if (NeoMessage.Show(2, Program.AppName, "", CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile,
										this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
									{
										if (File.Exists(saveFileDialog1.FileName))
											new Process { StartInfo = { FileName = saveFileDialog1.FileName } }.Start();
									}
								}
								catch
								{
									NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
								}
							}
						}
						else if (ultraTabControlMAIN.SelectedTab.Key == "TRAINING")
						{
							//Aquí se exporta la cuadrícula a un fichero xls
							saveFileDialog1.FileName = "NecesidadesFormacionPlantilla.xls";
							saveFileDialog1.Filter = "Xls(*.xls)|*.xls";
							if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
							{
								try
								{
									neoUltraGridTraining.ExportToExcel(saveFileDialog1.FileName);
									if (NeoMessage.Show(2, Program.AppName, "", CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile,
										this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
									{
										if (File.Exists(saveFileDialog1.FileName))
											new Process { StartInfo = { FileName = saveFileDialog1.FileName } }.Start();
									}
								}
								catch
								{
									NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
								}
							}
						}
						else if (ultraTabControlMAIN.SelectedTab.Key == "PLAN")
						{
							//Aquí se exporta la cuadrícula a un fichero xls
							saveFileDialog1.FileName = "NecesidadesFormacionPlantilla.xls";
							saveFileDialog1.Filter = "Xls(*.xls)|*.xls";
							if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
							{
								try
								{
									neoUltraGridPlan.ExportToExcel(saveFileDialog1.FileName);
									if (NeoMessage.Show(2, Program.AppName, "", CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile,
										this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
									{
										if (File.Exists(saveFileDialog1.FileName))
											new Process { StartInfo = { FileName = saveFileDialog1.FileName } }.Start();
									}
								}
								catch
								{
									NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
								}
							}
						}
						else if (ultraTabControlMAIN.SelectedTab.Key == "RESULTS")
						{
							//Aquí se exporta la cuadrícula a un fichero xls
							saveFileDialog1.FileName = "NecesidadesFormacionPlantilla.xls";
							saveFileDialog1.Filter = "Xls(*.xls)|*.xls";
							if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
							{
								try
								{
									neoUltraGridResults.ExportToExcel(saveFileDialog1.FileName);
									if (NeoMessage.Show(2, Program.AppName, "", CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile,
										this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
									{
										if (File.Exists(saveFileDialog1.FileName))
											new Process { StartInfo = { FileName = saveFileDialog1.FileName } }.Start();
									}
								}
								catch
								{
									NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
								}
							}
						}
					}
					break;
				case "btnGrid":
					// btnGrid and btnChart swap visibility with each other, and so do btnExport
					// and btnExportImage, so only the export that fits the tab in view is offered.
					ultraTabControlMAIN.Tabs["GRID"].Selected = true;
					ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Visible = false;
					ultraToolbarsManager1.Tools["btnChart"].SharedProps.Visible = true;
					ultraToolbarsManager1.Tools["btnExport"].SharedProps.Visible = true;
					ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Visible = false;
					ultraGroupBoxHEADER.Visible = true;
					// The header is shown and analysed again every time the user returns to the
					// grid. Passing null for the sender and the event arguments means that handler
					// must not use either of them.
					ultraGroupBoxHeaderAnalize_Click(null, null);
					break;
                case "btnChart":
					ultraTabControlMAIN.Tabs["CHARTS"].Selected = true;
					ultraToolbarsManager1.Tools["btnChart"].SharedProps.Visible = false;
					ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Visible = true;
					ultraToolbarsManager1.Tools["btnExport"].SharedProps.Visible = false;
					ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Visible = true;
					// The header box belongs to the grid view and is hidden while the charts are
					// shown.
					ultraGroupBoxHEADER.Visible = false;
					break;
				
				case "btnRefresh":
					RefreshData();
					// RefreshData rebuilds only the gaps data. The training, plan and results
					// grids are rebound only when their tab is the one selected, so the others
					// keep their old data until they are refreshed.
					switch (ultraTabControlMAIN.SelectedTab.Key)
					{
						case "TRAINING":
							BindSelectTrainingGrid();
							break;
						case "PLAN":
							BindPlanGrid();
							break;
						case "RESULTS":
							BindResultsGrid();
							break;
						default:
							break;
					}
					break;
			}
		}

		#endregion
		#region Métodos Generales

		/// <summary>
		/// The order matters. The data tables have to be rebuilt before the tree and the grid are
		/// refilled from them. The tree is cleared first so its nodes are not added twice.
		/// </summary>
		private void RefreshData()
		{
			Program.SetProgressBarValue(0.3);
			InitializeDataTables();
			Program.SetProgressBarValue(0.6);
			neoUltraTree1.RootNodes.Clear();
			Program.SetProgressBarValue(0.7);
			InitializeCompetencesTree();
			Program.SetProgressBarValue(0.9);
			InitializeGapsGrid();
			Program.SetProgressBarValue(1);
		}

		/// <summary>
		/// Recorre los hijos directos del nodo: guarda los nodos de competencia
		/// para luego seleccionarlos y marca los demás
		/// </summary>
		private void selectChildNodes(UltraTreeNode node)
		{
			foreach (UltraTreeNode childNode in node.Nodes)
			{
				// Competence nodes, whose tag ends in "-C", are only collected in _listOfNodes for
				// selection later. Nodes whose tag ends in "-AA" are checked straight away. Any
				// other tag is ignored, and a node with a null Tag throws.
				if (childNode.Tag.ToString().EndsWith("-C"))
					_listOfNodes.Add(childNode);
				else if (childNode.Tag.ToString().EndsWith("-AA"))
					childNode.CheckedState = CheckState.Checked;
			}
		}


		private void unselectChildNodes(UltraTreeNode node)
		{
			foreach (UltraTreeNode childNode in node.Nodes)
			{
				// Only "-AA" nodes are reset. Competence nodes keep their state and their back
				// color.
				if (childNode.Tag.ToString().EndsWith("-AA"))
				{
					childNode.CheckedState = CheckState.Unchecked;
					childNode.Override.NodeAppearance.BackColor = Color.Transparent;
				}
			}
		}

		#endregion

		#region Métodos de datos

		private void InitializeDataTables()
		{
			//Este es el DataTable original
			_totalTable = (new integradbaccess.DataAccess.Orh_Com_CompetenceDao()).getBubbleChartGapsInfoSecondVersion();

            // Deleting a row inside foreach is allowed here because Delete on an unchanged row
            // only marks it. AcceptChanges then removes the marked rows, leaving only competences
            // whose ComStatus is "A".
            foreach (DataRow row in _totalTable.Rows)
            {
                if (row["ComStatus"].ToString() != 'A'.ToString())
                    row.Delete();
            }
            // This must follow the loop. Without it the deleted rows stay in Rows, and reading
            // their fields later throws DeletedRowInaccessibleException.
            _totalTable.AcceptChanges();


			//Preparacion de la tabla de datos del grid
			_gridTable = new DataTable();
			//Definicion de las columnas
			DataColumn c = new DataColumn("SectorName", typeof(System.String), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME;
			_gridTable.Columns.Add(c);
			c = new DataColumn("ActivityName", typeof(System.String), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME;
			_gridTable.Columns.Add(c);
			c = new DataColumn("Competence", typeof(System.String), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE;
			_gridTable.Columns.Add(c);
			c = new DataColumn("PeopleWhoRequireComp", typeof(System.Int32), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP;
			_gridTable.Columns.Add(c);
			c = new DataColumn("PeopleWithGap", typeof(System.Int32), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP;
			_gridTable.Columns.Add(c);
			c = new DataColumn("NumGaps", typeof(System.Double), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS;
			_gridTable.Columns.Add(c);
			c = new DataColumn("TotalLevelsOwned", typeof(System.Double), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED;
			_gridTable.Columns.Add(c);
			c = new DataColumn("TotalLevelsRequired", typeof(System.Double), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED;
			_gridTable.Columns.Add(c);
			c = new DataColumn("PeopleGapsPercentage", typeof(System.Double), null, System.Data.MappingType.Element);;
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE;
			_gridTable.Columns.Add(c);
			c = new DataColumn("GapsPercentageRelatingToTotal",	typeof(System.Double), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL;
			_gridTable.Columns.Add(c);
			c = new DataColumn("CompetenceID", typeof(System.Int32), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID;
			_gridTable.Columns.Add(c);
			c = new DataColumn("PeopleWithMediumGaps", typeof(System.Int32), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS;
			_gridTable.Columns.Add(c);
			c = new DataColumn("PeopleWithAdvancedGaps", typeof(System.Int32), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS;
			_gridTable.Columns.Add(c);
			c = new DataColumn("PeopleWithExpertGaps", typeof(System.Int32), null, System.Data.MappingType.Element);
			c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS;
			_gridTable.Columns.Add(c);
			//Esta es la columna que tendrá el campo para pulsar en el botón de los detalles
			c = new DataColumn();
			c.ColumnName = "Details";
			c.Caption = "";
			_gridTable.Columns.Add(c);
			c = new DataColumn();
			c.ColumnName = "Include";
			c.DataType = typeof(bool);
			c.Caption = "Incluir en plan";
			_gridTable.Columns.Add(c);
			c = new DataColumn();
			c.ColumnName = "DevelopmentPlan";
			c.Caption = "";
			_gridTable.Columns.Add(c);
			//Inicializar la tabla de datos para el grid
			InitializeGridDataTable();
			//Fin definición de columnas para DataTable del Grid



			//Preparación de la tabla de datos para el gráfico de burbujas
			_bubbleTable = new DataTable();
			//Definicion de las columnas
			c = new DataColumn("Competence", typeof(System.String), null, System.Data.MappingType.Element);
			_bubbleTable.Columns.Add(c);
			c = new DataColumn("PeopleWhoRequireComp", typeof(System.Int32), null, System.Data.MappingType.Element);
			_bubbleTable.Columns.Add(c);
			c = new DataColumn("PeopleGapsPercentage", typeof(System.Double), null, System.Data.MappingType.Element);
			_bubbleTable.Columns.Add(c);
			c = new DataColumn("GapsPercentageRelatingToTotal",typeof(System.Double), null, System.Data.MappingType.Element);
			_bubbleTable.Columns.Add(c);
			c = new DataColumn("CompetenceID", typeof(System.Int32), null, System.Data.MappingType.Element);
			_bubbleTable.Columns.Add(c);
			c = new DataColumn("NumGaps", typeof(System.Double), null, System.Data.MappingType.Element);
			_bubbleTable.Columns.Add(c);
			//Ahora creo los siguientes datatables de forma estructural igual al de _bubbleTable
			//Estas tablas se usarán para cuando se usen los filtros o se pidan más elementos de los que aparecen
			_filteredTable = _bubbleTable.Clone();
			_showedTable = _bubbleTable.Clone();
			//Inicializar la tabla de datos para el gráfico de burbujas
			InitializeBubbleDataTable();
			//Fin definición de columnas para DataTable del gráfico de burbujas

			//Preparación de la tabla de datos para el gráfico de barras
			_showedBarTable = new DataTable();
			//Definición de las columnas
			c = new DataColumn("Competence", typeof(System.String), null, System.Data.MappingType.Element);
			_showedBarTable.Columns.Add(c);
			c = new DataColumn("NumGaps", typeof(System.Double), null, System.Data.MappingType.Element);
			_showedBarTable.Columns.Add(c);
			c = new DataColumn("PeopleWhoRequireComp", typeof(System.Int32), null, System.Data.MappingType.Element);
			_showedBarTable.Columns.Add(c);
			c = new DataColumn("CompetenceID", typeof(System.Int32), null, System.Data.MappingType.Element);
			_showedBarTable.Columns.Add(c);
			//Poner a las columnas que necesitan los nombres que se mostrarán en el gráfico
			_showedBarTable.Columns["PeopleWhoRequireComp"].ColumnName = CompetenceFilteredChartForm_barChart_PeopleColumnName;
			_showedBarTable.Columns["NumGaps"].ColumnName = CompetenceFilteredChartForm_barChart_NumGapsColumnName;

			//Inicialización del valor máximo del rango del eje X para el gráfico de burbujas
			gapBubbleChart.Axis.X.RangeMax = _maxNumPersons + 5;
			//Inicialización del valor máximo del rango del eje X para el gráfico de barras
			gapBarChart.Axis.X.RangeMax = _maxNumPersons + 5;

			// Each reload clears any filter and starts again from the first five items.
			_isFiltered = false;
			// Five is the number of items in the first group that is shown.
			// showNewGroupOfItems(false) fills the chart tables from that starting point.
			_numElementsToShow = 5;
			showNewGroupOfItems(false);

		}

		/// <summary>
		/// Inicializa los datos del DataTable _bubbleTable
		/// </summary>
		private void InitializeBubbleDataTable()
		{
			// With no data a single empty row is added, so the charts still have a row to bind.
			// Its fields are all DBNull.
			if (_gridTable.Rows.Count > 0)
			{
				DataRow row;
				foreach (DataRow rowGrid in _gridTable.Rows)
				{
					row = _bubbleTable.NewRow();
					row["Competence"] = rowGrid["Competence"];
					row["PeopleWhoRequireComp"] = rowGrid["PeopleWhoRequireComp"];
					row["PeopleGapsPercentage"] = rowGrid["PeopleGapsPercentage"];
					row["GapsPercentageRelatingToTotal"] = rowGrid["GapsPercentageRelatingToTotal"];
					row["CompetenceID"] = rowGrid["CompetenceID"];
					row["NumGaps"] = rowGrid["NumGaps"];
					_bubbleTable.Rows.Add(row);
				}
			}
			else
			{
				DataRow row;
				row = _bubbleTable.NewRow();
				_bubbleTable.Rows.Add(row);
			}
		}

		/// <summary>
		/// Inicializa los datos del DataTable que se utilizará como fuente de datos para el grid
		/// Ésto es independiente del grid, ya que de esta manera si se exporta se exportarán
		/// con su estructura propia, no sólo de vista.
		/// </summary>
		private void InitializeGridDataTable()
		{
			if (_totalTable.Rows.Count > 0)
			{
				DataRow row;
				//En este caso itera sobre cada registro del DataTable obtenido de la Base de Datos
				foreach (DataRow item in _totalTable.Rows)
				{
					//Aquí crea una nueva fila en el DataTable, para añadir los datos sobre el
					//El gráfico y el grid
					row = _gridTable.NewRow();
					//Aquí se pasa el valor a la nueva fila del DataTable
					row["SectorName"] = item["SectorName"];
					row["ActivityName"] = item["ActivityName"];
					row["Competence"] = item["ComName"];
					row["NumGaps"] = item["NumGaps"];
					row["TotalLevelsOwned"] = item["TotalLevelsOwned"];
					row["TotalLevelsRequired"] = item["TotalLevelsRequired"];
					row["PeopleWhoRequireComp"] = item["PeopleWhoRequireComp"];
                    
                    double peopleWhoRequireComp = Convert.ToDouble(item["PeopleWhoRequireComp"]);
                    double totalLevelsOwned = Convert.ToDouble(item["TotalLevelsOwned"]);
                    double totalLevelsRequired = Convert.ToDouble(item["TotalLevelsRequired"]);

					//Aquí se comprueba para poner el valor máximo de personas que hay para
					//Poner el valor máximo del rango del Eje X para el gráfico de burbujas
					if (peopleWhoRequireComp > _maxNumPersons)
                        _maxNumPersons = Convert.ToInt32(peopleWhoRequireComp);

					row["PeopleWithGap"] = item["PeopleWithGap"];

					// The guard keeps a competence nobody requires at 0 instead of dividing by
					// zero. Example: 3 people with a gap out of 12 who require it gives 25.
					if (peopleWhoRequireComp > 0)
						row["PeopleGapsPercentage"] = (Convert.ToDouble(item["PeopleWithGap"]) / peopleWhoRequireComp) * 100;
					else
						row["PeopleGapsPercentage"] = 0d;

                    // The percentage is rounded to two decimals and stored back into a Double
                    // column, so the grid and the bubble chart both read the rounded value.
                    row["PeopleGapsPercentage"] = Math.Round(
                        Convert.ToDecimal(row["PeopleGapsPercentage"]),
                        2);


                    // When TotalLevelsRequired is zero the percentage is kept at 0 instead of
                    // dividing by zero. Example: 6 levels owned of 8 required gives (1 - 0.75) * 100 = 25.
                    if (totalLevelsRequired > 0)
                        row["GapsPercentageRelatingToTotal"] = Convert.ToDecimal((1 - totalLevelsOwned / totalLevelsRequired) * 100);
                    else
                        row["GapsPercentageRelatingToTotal"] = 0d;
                    row["GapsPercentageRelatingToTotal"] = Math.Round(
                       Convert.ToDecimal(row["GapsPercentageRelatingToTotal"]),
                       2);

					row["PeopleWithMediumGaps"] = item["PeopleWithMediumGaps"];
					row["PeopleWithAdvancedGaps"] = item["PeopleWithAdvancedGaps"];
					row["PeopleWithExpertGaps"] = item["PeopleWithExpertGaps"];
					row["CompetenceID"] = item["CompID"];
					// A competence that already has at least one development plan starts ticked
					// for the plan.
					row["Include"] = Convert.ToInt32(item["NumDevelopmentPlans"]) > 0;

					//Añade la fila al DataTable
					_gridTable.Rows.Add(row);
				}
			}

			//Aquí ordena los datos del grid por nombre de actividad en orden ascendente
			_gridTable.DefaultView.Sort = "ActivityName ASC";
			// ToTable copies the rows in the sorted order into a new table. The bubble table built
			// afterwards, and the grid, therefore both follow activity name order.
			_gridTable = _gridTable.DefaultView.ToTable();
		}

		/// <summary>
		/// Este método inicializa el grid de la pestaña Análisis por competencia
		/// </summary>
		private void InitializeGapsGrid()
		{
			//Aquí inicializa el grid con los datos que está guardando en el DataSource
			//En este caso el valor esperado es la tabla que prepara el método InitializeGridDataTable()
			neoUltraGridGaps.DataSource = _gridTable;
			//Aquí le pone el formato para que muestre los decimales del que hay en las columnas con double
			FormatList();
			//Aquí le pone para que no autodimensione las columnas
			neoUltraGridGaps.AutoResizeColumns = false;

			// An empty result is reported to the user, but the grid is still bound.
			if (_gridTable.Rows.Count == 0)
				NeoMessage.ShowInfo(Program.AppName, CompetenceFilteredChartForm_str_strTrainingNotRequired);

			//Aquí comprueba para poner seleccionada la casilla de "Incluir en plan"
			foreach(UltraGridRow gridRow in neoUltraGridGaps.Rows)
			{
				// Rows already included in a plan are disabled so they cannot be unticked from
				// this grid. The check compares strings with "True", which covers the values set
				// in InitializeGridDataTable.
				if(gridRow.IsDataRow)
					if(gridRow.Cells["Include"].Value.ToString() == bool.TrueString)
							gridRow.Cells["Include"].Activation = Activation.Disabled;
			}
		}
		#endregion
}
}
