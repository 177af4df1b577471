/*
 * Fills in grid rows and explorer tabs for the project tree on this form, depending on the node
 * the user has selected. As the grid initializes each row, the row handler reads the form-wide
 * _TextView mode to choose which columns to fill. It fills closing, cancellation, date and effort,
 * or approval columns, loading approval history through the data-access DAOs and setting cell
 * values, colours, images and tooltips. The tab handler builds the chart or HTML page for the tab
 * the user switches to, using the id and type of the selected tree node. The zoom handlers pass
 * straight through to the Gantt chart. Shared state is the tree selection and the form fields
 * _TextView, _showDecimals and _dateAprob; the last keeps its value from one row to the next.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;

using integradbaccess.DataAccess;
using integradbaccess.Domain;

using ZalnoTra;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs once for each grid row as the grid initializes it. The form field _TextView selects
        /// the set of columns to fill: 'C' closing, 'X' cancellation, 'E' dates, hours and budget,
        /// and 'P' approvals. Any other value leaves the row as it is. Each branch reads cells by
        /// key, so the grid's current column layout must contain the keys that branch uses.
        /// </summary>
        private void neoUltraExplorer1_listRowInitialized(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // Holds the approval history returned by the DAO; the code below reads its RESULTADO,
            // RESPONSABLE and FECHA columns. Each branch that uses it reloads it.
            DataTable aprovals;
            DateTime dateAprob;

            // Only a placeholder: the 'C' and 'P' views replace it with the selected or root tree
            // node before any use.
            UltraTreeNode parent = new UltraTreeNode();

            string responsible = "";
            // Each view that tests this value assigns it from a tree node key first, so the
            // initial '*' is never compared.
            string selectedNodeResourceType = '*'.ToString();
            // As with the type above, the 'C' and 'P' views overwrite this from the node key
            // before comparing it with 2.
            int actionPlanId = -1;

            #region MANAGEMENT HEADER
              // The cases end in break, so each row gets at most one view's formatting.
              switch (_TextView)
               {
                    case 'C': // CAPTION HEAD
                       {
                            // Each row reads the user's current selection, or the root node when
                            // nothing is selected.
                            parent = neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 0 ? neoUltraExplorerProject1.explorerTree.RootNodes[0] : neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
                            // Node keys have the form "<number>|<type>": "2|R" gives type "R" and
                            // actionPlanId 2. A key with no '|' throws at index 1, and a first
                            // field that is not numeric makes Convert.ToInt32 throw.
                            selectedNodeResourceType = parent.Key.ToString().Split('|')[1];
                            actionPlanId = Convert.ToInt32(parent.Key.ToString().Split('|')[0]);
                            
                            // Only the first character of the type is tested. For a 'Y' node, the
                            // history is read for the node's own id and not the row's, so every
                            // closing row shows the same record.
                            if (selectedNodeResourceType[0].Equals('Y'))
                            {
                                string type = parent.Parent.Tag.ToString().Split('|')[1];
                                string stage = parent.Tag.ToString().Split('|')[1];
                                int id = Convert.ToInt32(parent.Key.ToString().Split('|')[0]);
                                // Only rows whose State is 'C' get closing data here.
                                // Convert.ToChar needs a value that is exactly one character.
                                // Other rows, and 'C' rows with no matching record, keep their
                                // existing ClosingBy and ClosingDate.
                                if(Convert.ToChar(e.Row.Cells["State"].Value) == 'C')
                                {
                               
                                aprovals = new Prj_ActionPlanItemApprovalHistoryDao().GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(id);
                                if (aprovals.Rows.Count != 0)
                                {
                                    string sortExpression = "FECHA DESC";
                                    // DataTable.Select applies the filter and then sorts by the
                                    // sort expression, newest first, so foundRows[0] is the latest
                                    // 'C' record. Older 'C' records for the same item are ignored.
                                    DataRow[] foundRows = aprovals.Select("RESULTADO='C'", sortExpression);
                                    if (foundRows.Length != 0)
                                    {
                                        DataRow aprovReg = foundRows[0];
                                        responsible = aprovReg["RESPONSABLE"].ToString();
                                        // _dateAprob is a form field, not a local. When FECHA is
                                        // null, DBNull or does not parse, the field keeps a date
                                        // from an earlier row or call, and that date is written to
                                        // ClosingDate anyway.
                                        if (aprovReg["FECHA"] != null && aprovReg["FECHA"] != DBNull.Value && DateTime.TryParse(aprovReg["FECHA"].ToString(), out dateAprob))
                                        {
                                            _dateAprob = dateAprob;
                                        }
                                        e.Row.Cells["ClosingBy"].Value = responsible;
                                        e.Row.Cells["ClosingDate"].Value = _dateAprob.ToString("dd/MM/yyyy");
                                        // Update commits the edited cells of this row to the
                                        // grid's bound data.
                                        e.Row.Update();
                                    }
                                }
                            }
                            }
                            else 
                            {
                                // This case applies only to 'R' nodes whose key id is 2, and the
                                // history is read per row from the row's ProyID. Unlike the 'Y'
                                // path, a row with no history or no 'C' record gets a single space
                                // in both closing cells.
                                if (selectedNodeResourceType[0].Equals('R') && actionPlanId==2)
                                {
                                    aprovals = new Prj_ActionPlanItemApprovalHistoryDao().GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(Convert.ToInt32(e.Row.Cells["ProyID"].Value));

                                    if (aprovals.Rows.Count != 0)
                                    {
                                        string sortExpression = "FECHA DESC";
                                        DataRow[] foundRows = aprovals.Select("RESULTADO='C'", sortExpression);
                                        if (foundRows.Length != 0)
                                        {
                                            DataRow aprovReg = foundRows[0];
                                            responsible = aprovReg["RESPONSABLE"].ToString();
                                            if (aprovReg["FECHA"] != null && aprovReg["FECHA"] != DBNull.Value && DateTime.TryParse(aprovReg["FECHA"].ToString(), out dateAprob))
                                            {
                                                _dateAprob = dateAprob;
                                            }
                                            e.Row.Cells["ClosingBy"].Value = responsible;
                                            e.Row.Cells["ClosingDate"].Value = _dateAprob.ToString("dd/MM/yyyy");
                                            e.Row.Update();
                                        }
                                        else 
                                        {
                                            // A single space, not an empty string, is written for
                                            // rows that have history but no closing record.
                                            e.Row.Cells["ClosingBy"].Value = " ";
                                            e.Row.Cells["ClosingDate"].Value = " ";
                                            e.Row.Update();
                                        }
                                    }
                                    else 
                                    {
                                        // Same blanking when the project has no approval records
                                        // at all.
                                        e.Row.Cells["ClosingBy"].Value = " ";
                                        e.Row.Cells["ClosingDate"].Value = " ";
                                        e.Row.Update();
                                    }
                                }
                            }
                            break;
                       }
                    // Cancellation view: it does not depend on the tree selection, and every row
                    // is looked up by its own ProyID.
                    case 'X': //CANCELATION
                        {
                            aprovals = new Prj_ActionPlanItemApprovalHistoryDao().GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(Convert.ToInt32(e.Row.Cells["ProyID"].Value));
                            if (aprovals != null)
                            {
                                // Rows are walked in the order the DAO returns them, not by date.
                                // Every 'X' record overwrites CancelBy, so the last one in that
                                // order wins. CancelDate is overwritten only when that record's
                                // FECHA parses, so it can come from a different 'X' record than
                                // CancelBy.
                                foreach (DataRow aprovReg in aprovals.Rows)
                                {
                                    // Convert.ToChar needs a RESULTADO value of exactly one
                                    // character. Records with other results are skipped, and a row
                                    // with no 'X' record keeps its cells.
                                    if (Convert.ToChar(aprovReg["RESULTADO"]) == 'X')
                                    {
                                        e.Row.Cells["CancelBy"].Value = aprovReg["RESPONSABLE"];
                                        if (aprovReg["FECHA"] != null && aprovReg["FECHA"] != DBNull.Value && DateTime.TryParse(aprovReg["FECHA"].ToString(), out dateAprob))
                                        {
                                            e.Row.Cells["CancelDate"].Value = dateAprob.ToString("dd/MM/yyyy");
                                        }
                                        e.Row.Update();
                                    }
                                }

                            }
                            else
                            {
                                // This branch runs only when the DAO returns null, not when it
                                // returns an empty table.
                                e.Row.Cells["CancelBy"].Value = "";
                                e.Row.Cells["CancelDatee"].Value = "";
                                e.Row.Update();
                            }
                            break;
                        }
                    // Dates and effort view: it colours overdue end dates, sets the dedication
                    // ball, percentage and tooltip, and for some node types sets the budget ball.
                    case 'E': //FECHAS
                        {
                            // An EndDate before now turns red unless Progress is 100. With a past
                            // EndDate, Progress 80 turns red and 100 stays as it is. If Progress
                            // is DBNull, any past EndDate turns red.
                            if ((e.Row.Cells["EndDate"] != null) && (e.Row.Cells["EndDate"].Value != System.DBNull.Value))
                            {
                                if ((e.Row.Cells["Progress"].Value) != System.DBNull.Value)
                                {
                                    if ((DateTime.Compare(Convert.ToDateTime(e.Row.Cells["EndDate"].Value), System.DateTime.Now)) < 0 && Convert.ToInt32(e.Row.Cells["Progress"].Value) != 100)
                                    {
                                        e.Row.Cells["EndDate"].Appearance.ForeColor = Color.Red;
                                    }
                                }
                                else if ((DateTime.Compare(Convert.ToDateTime(e.Row.Cells["EndDate"].Value), System.DateTime.Now)) < 0)
                                {
                                    e.Row.Cells["EndDate"].Appearance.ForeColor = Color.Red;
                                }
                            }
                            double planificado = Convert.ToDouble(e.Row.Cells["HoursPlanned"].Value);
                            double real = Convert.ToDouble(e.Row.Cells["HoursInvested"].Value);
                            double diferencia = Convert.ToDouble(e.Row.Cells["Diff"].Value);
                            // Rounding happens before the comparisons below, so the ball judges
                            // the displayed figures. With decimals off, planned 99.6 and invested
                            // 100.4 both become 100 and give green, where the raw values would
                            // give yellow. Math.Round rounds a midpoint to even by default, so 2.5
                            // becomes 2 and 3.5 becomes 4.
                            if (_showDecimals)
                            {
                                planificado = Math.Round(planificado, 1);
                                real = Math.Round(real, 1);
                                diferencia = Math.Round(diferencia, 1);
                            }
                            else
                            {
                                planificado = Math.Round(planificado, 0);
                                real = Math.Round(real, 0);
                                diferencia = Math.Round(diferencia, 0);
                            }

                            // Rows with zero planned hours get no ball. With 100 planned hours,
                            // 100 invested is green, 105 or 110 yellow, and 111 red, since red
                            // needs more than 110.
                            if (planificado != 0)
                            {
                                if (real <= planificado)
                                {
                                    e.Row.Cells["Dedication"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_GREEN;
                                }
                                else if (real > planificado * 1.1)
                                {
                                    e.Row.Cells["Dedication"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_RED;
                                }
                                else
                                {
                                    e.Row.Cells["Dedication"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_YELLOW;
                                }
                            }

                            // The text "--" marks a row without a percentage, and its Dedication
                            // text is left as it is. Otherwise the cell shows the rounded
                            // percentage beside the ball image, e.g. 87.46 becomes "87.5%" with
                            // decimals and "87%" without.
                            if (e.Row.Cells["Percentage"].Value.ToString() != "--")
                            {
                                double porcentaje = Convert.ToDouble(e.Row.Cells["Percentage"].Value);
                                if (_showDecimals)
                                {
                                    porcentaje = Math.Round(porcentaje, 1);
                                    e.Row.Cells["Dedication"].Value = porcentaje.ToString("0.0") + "%";
                                }
                                else
                                {

                                    porcentaje = Math.Round(porcentaje, 0);
                                    e.Row.Cells["Dedication"].Value = porcentaje.ToString() + "%";
                                }
                            }

                            // The tooltip shows planned, invested and difference hours on separate
                            // lines. The values are the rounded ones; without decimals they use
                            // the default ToString format of the current culture.
                            e.Row.Cells["Dedication"].Appearance.ImageVAlign = VAlign.Middle;
                            if (_showDecimals)
                            {
                                e.Row.Cells["Dedication"].ToolTipText = projectStruct_str_ToolTipDedicationHP + " " + planificado.ToString("0.0") + "\n" +
                                                                        projectStruct_str_ToolTipDedicationHI + " " + real.ToString("0.0") + "\n" +
                                                                        projectStruct_str_ToolTipDedicationD + " " + diferencia.ToString("0.0");
                            }
                            else
                            {
                                e.Row.Cells["Dedication"].ToolTipText = projectStruct_str_ToolTipDedicationHP + " " + planificado.ToString() + "\n" +
                                                                        projectStruct_str_ToolTipDedicationHI + " " + real.ToString() + "\n" +
                                                                        projectStruct_str_ToolTipDedicationD + " " + diferencia.ToString();

                            }
                            // Commits the dedication changes before the budget part below, which
                            // may set further cells and commit again.
                            e.Row.Update();

                            // As in 'C' and 'P', this view reads the user's current selection, or
                            // the root node when nothing is selected.
                            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 0)
                            {
                                // The type is the second '|' field of the node key, as in the
                                // other views.
                                selectedNodeResourceType = neoUltraExplorerProject1.explorerTree.RootNodes[0].Key.ToString().Split('|')[1];
                            }
                            else
                            {
                                selectedNodeResourceType = neoUltraExplorerProject1.explorerTree.SelectedNodes[0].Key.ToString().Split('|')[1];
                            }
                            // The budget ball applies to every row under an 'A' or 'R' node, and
                            // only to Type 'P' rows under a 'Y' node. Here the whole type string
                            // is compared, so "R" matches but a longer type starting with R would
                            // not, unlike the first-character test in 'C' and 'P'.
                            if ((selectedNodeResourceType == 'A'.ToString()) || (selectedNodeResourceType == 'R'.ToString()))
                            {

                                // Each value goes through ToString and is then parsed with the
                                // current culture, so a null or empty cell throws FormatException
                                // here.
                                double incomeReal = Convert.ToDouble(e.Row.Cells["IncomeReal"].Value.ToString());
                                double expenseReal = Convert.ToDouble(e.Row.Cells["ExpenseReal"].Value.ToString());
                                double incomePlanned = Convert.ToDouble(e.Row.Cells["IncomePlanned"].Value.ToString());
                                double expensePlanned = Convert.ToDouble(e.Row.Cells["ExpensePlanned"].Value.ToString());
                                if (_showDecimals)
                                {
                                    incomeReal = Math.Round(incomeReal, 1);
                                    expenseReal = Math.Round(expenseReal, 1);
                                    incomePlanned = Math.Round(incomePlanned, 1);
                                    expensePlanned = Math.Round(expensePlanned, 1);
                                }
                                else
                                {
                                    incomeReal = Math.Round(incomeReal, 0);
                                    expenseReal = Math.Round(expenseReal, 0);
                                    incomePlanned = Math.Round(incomePlanned, 0);
                                    expensePlanned = Math.Round(expensePlanned, 0);

                                }

                                // A planned margin of zero sets no ball, but alignment and tooltip
                                // are still set. For a positive planned margin of 100, the red
                                // threshold is min(90, 110) = 90. A real margin of 85 is red, 95
                                // yellow, and 100 or more green.
                                if ((incomePlanned - expensePlanned) != 0)
                                {
                                    // With a negative planned margin the threshold lies 10%
                                    // further below it: a planned margin of -100 gives -110, so a
                                    // real margin of -105 is yellow and -95 is green.
                                    if (Math.Min((incomePlanned - expensePlanned) * 0.9, (incomePlanned - expensePlanned) * 1.1) > (incomeReal - expenseReal))
                                    {
                                        e.Row.Cells["Budget"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_RED;
                                    }
                                    else if ((incomePlanned - expensePlanned) <= (incomeReal - expenseReal))
                                    {
                                        e.Row.Cells["Budget"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_GREEN;
                                    }
                                    else
                                    {
                                        e.Row.Cells["Budget"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_YELLOW;
                                    }
                                }
                                // Right-aligned text with the ball centred vertically; this is set
                                // even when no ball was chosen.
                                e.Row.Cells["Budget"].Appearance.ImageVAlign = VAlign.Middle;
                                e.Row.Cells["Budget"].Appearance.TextHAlign = HAlign.Right;
                                if (_showDecimals)
                                {
                                    // Four lines with real and planned income and expense in
                                    // euros; every line, including the last, ends in a newline.
                                    e.Row.Cells["Budget"].ToolTipText = projectStruct_str_ToolTipIncomeReal + " " + incomeReal.ToString("0.0") + " € \n" +
                                                                       projectStruct_str_ToolTipExpenseReal + " " + expenseReal.ToString("0.0") + " € \n" +
                                                                       projectStruct_str_ToolTipIncomePlanned + " " + incomePlanned.ToString("0.0") + " € \n" +
                                                                       projectStruct_str_ToolTipExpensePlanned + " " + expensePlanned.ToString("0.0") + " € \n";
                                }
                                else
                                {
                                    e.Row.Cells["Budget"].ToolTipText = projectStruct_str_ToolTipIncomeReal + " " + incomeReal.ToString() + " € \n" +
                                                                       projectStruct_str_ToolTipExpenseReal + " " + expenseReal.ToString() + " € \n" +
                                                                       projectStruct_str_ToolTipIncomePlanned + " " + incomePlanned.ToString() + " € \n" +
                                                                       projectStruct_str_ToolTipExpensePlanned + " " + expensePlanned.ToString() + " € \n";

                                }
                                e.Row.Update();


                            }
                            else if (selectedNodeResourceType == 'Y'.ToString() && e.Row.Cells["Type"].Value.ToString() == 'P'.ToString())
                            {
                                // Same precondition: the cell text must parse as a number in the
                                // current culture.
                                double incomeReal = Convert.ToDouble(e.Row.Cells["IncomeReal"].Value.ToString());
                                double expenseReal = Convert.ToDouble(e.Row.Cells["ExpenseReal"].Value.ToString());

                                double incomePlanned = Convert.ToDouble(e.Row.Cells["IncomePlanned"].Value.ToString());
                                double expensePlanned = Convert.ToDouble(e.Row.Cells["ExpensePlanned"].Value.ToString());
                                if (_showDecimals)
                                {
                                    incomeReal = Math.Round(incomeReal, 1);
                                    expenseReal = Math.Round(expenseReal, 1);
                                    incomePlanned = Math.Round(incomePlanned, 1);
                                    expensePlanned = Math.Round(expensePlanned, 1);

                                }
                                else
                                {
                                    incomeReal = Math.Round(incomeReal, 0);
                                    expenseReal = Math.Round(expenseReal, 0);
                                    incomePlanned = Math.Round(incomePlanned, 0);
                                    expensePlanned = Math.Round(expensePlanned, 0);
                                }


                                // Zero planned margin again sets no ball. The red, green and
                                // yellow rules are the same as above.
                                if ((incomePlanned - expensePlanned) != 0)
                                {
                                    if (Math.Min((incomePlanned - expensePlanned) * 0.9, (incomePlanned - expensePlanned) * 1.1) > (incomeReal - expenseReal))
                                    {
                                        e.Row.Cells["Budget"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_RED;
                                    }
                                    else if ((incomePlanned - expensePlanned) <= (incomeReal - expenseReal))
                                    {
                                        e.Row.Cells["Budget"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_GREEN;
                                    }
                                    else
                                    {
                                        e.Row.Cells["Budget"].Appearance.Image = global::Neo.Properties.Resources._10_BALL_YELLOW;
                                    }
                                }
                                // Alignment and tooltip are set whether or not a ball was chosen.
                                e.Row.Cells["Budget"].Appearance.ImageVAlign = VAlign.Middle;
                                e.Row.Cells["Budget"].Appearance.TextHAlign = HAlign.Right;
                                if (_showDecimals)
                                {
                                    e.Row.Cells["Budget"].ToolTipText = projectStruct_str_ToolTipIncomeReal + " " + incomeReal.ToString("0.0") + " € \n" +
                                                                       projectStruct_str_ToolTipExpenseReal + " " + expenseReal.ToString("0.0") + " € \n" +
                                                                       projectStruct_str_ToolTipIncomePlanned + " " + incomePlanned.ToString("0.0") + " € \n" +
                                                                       projectStruct_str_ToolTipExpensePlanned + " " + expensePlanned.ToString("0.0") + " € \n";


                                }
                                else
                                {
                                    e.Row.Cells["Budget"].ToolTipText = projectStruct_str_ToolTipIncomeReal + " " + incomeReal.ToString() + " € \n" +
                                                                       projectStruct_str_ToolTipExpenseReal + " " + expenseReal.ToString() + " € \n" +
                                                                       projectStruct_str_ToolTipIncomePlanned + " " + incomePlanned.ToString() + " € \n" +
                                                                       projectStruct_str_ToolTipExpensePlanned + " " + expensePlanned.ToString() + " € \n";

                                }
                                e.Row.Update();
                            }
                            // A State of 'X' turns all of the row's text red, whatever the node
                            // type. This check runs after the cell colours above, and cell
                            // appearance set on a cell takes precedence over the row's.
                            if (Convert.ToChar(e.Row.Cells["State"].Value) == 'X')
                            {
                                   e.Row.Appearance.ForeColor = Color.Red;
                            }
                            break;
                        }
                    // Approval view: it marks a past start date and fills office and director
                    // approval cells. Which history is read depends on the selected node.
                    case 'P': //APROVAL
                      // As in 'C', each row reads the user's current selection, or the root node
                      // when nothing is selected.
                      parent = neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 0 ? neoUltraExplorerProject1.explorerTree.RootNodes[0] : neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
                      selectedNodeResourceType = parent.Key.ToString().Split('|')[1];
                      actionPlanId = Convert.ToInt32(parent.Key.ToString().Split('|')[0]);
                      // A StartDate before now turns red. Unlike EndDate in 'E', progress is not
                      // considered.
                      if ((e.Row.Cells["StartDate"] != null) && (e.Row.Cells["StartDate"].Value != System.DBNull.Value))
                      {
                          if ((DateTime.Compare(Convert.ToDateTime(e.Row.Cells["StartDate"].Value), System.DateTime.Now)) < 0)
                          {
                              e.Row.Cells["StartDate"].Appearance.ForeColor = Color.Red;
                          }
                      }

                      // For a 'Y' node, type is the second '|' field of the parent node's Tag, and
                      // stage is the second field of the node's own Tag. The node must therefore
                      // have a parent, and both Tags must contain '|'.
                      if (selectedNodeResourceType[0].Equals('Y'))
                      {
                          string type = parent.Parent.Tag.ToString().Split('|')[1];
                          string stage = parent.Tag.ToString().Split('|')[1];
                          int id = Convert.ToInt32(parent.Key.ToString().Split('|')[0]);
                            

                          // Only type 'R' is handled, and other types leave the approval cells
                          // unchanged. Convert.ToChar needs type and stage to be exactly one
                          // character each.
                          if (Convert.ToChar(type) == 'R')
                          {
                              // Stage 'O' shows a check for office approval and a cross for
                              // director approval. The latest 'O' record fills AprovalByO and
                              // AprovalDateO. The history is read for the node's id, so every row
                              // shows the same record.
                              if (Convert.ToChar(stage) == 'O')
                              {
                                  aprovals = new Prj_ActionPlanItemApprovalHistoryDao().GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(id);
                                  if (aprovals.Rows.Count != 0)
                                  {
                                      string sortExpression = "FECHA DESC";
                                      DataRow[] foundRows = aprovals.Select("RESULTADO='O'", sortExpression);
                                      if (foundRows.Length != 0)
                                      {
                                          e.Row.Cells["OfficeAproval"].Appearance.Image = global::Neo.Properties.Resources.check2;
                                          e.Row.Cells["DirectorAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                          DataRow aprovReg = foundRows[0];
                                          responsible = aprovReg["RESPONSABLE"].ToString();
                                          if (aprovReg["FECHA"] != null && aprovReg["FECHA"] != DBNull.Value && DateTime.TryParse(aprovReg["FECHA"].ToString(), out dateAprob))
                                          {
                                              _dateAprob = dateAprob;
                                          }
                                          e.Row.Cells["AprovalByO"].Value = responsible;
                                          e.Row.Cells["AprovalDateO"].Value = _dateAprob.ToString("dd/MM/yyyy");
                                          e.Row.Update();
                                      }
                                      else 
                                      {
                                          // With history but no 'O' record, only the text cells
                                          // are blanked; the approval images keep whatever they
                                          // had.
                                          e.Row.Cells["AprovalByO"].Value = " ";
                                          e.Row.Cells["AprovalDateO"].Value = " ";
                                          e.Row.Update();
                                      }
                                  }
                                  else
                                  {
                                      e.Row.Cells["AprovalByO"].Value = " ";
                                      e.Row.Cells["AprovalDateO"].Value = " ";
                                      e.Row.Update();
                                  }
                              }
                              else if (Convert.ToChar(stage) == 'I')
                              {
                                  aprovals = new Prj_ActionPlanItemApprovalHistoryDao().GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(id);
                                  if (aprovals.Rows.Count != 0)
                                  {
                                      string sortExpression = "FECHA DESC";
                                      DataRow[] foundRows = aprovals.Select("RESULTADO='I'", sortExpression);
                                      if (foundRows.Length != 0)
                                      {
                                          e.Row.Cells["DirectorAproval"].Appearance.Image = global::Neo.Properties.Resources.check2;
                                          e.Row.Cells["OfficeAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                          DataRow aprovReg = foundRows[0];
                                          responsible = aprovReg["RESPONSABLE"].ToString();
                                          if (aprovReg["FECHA"] != null && aprovReg["FECHA"] != DBNull.Value && DateTime.TryParse(aprovReg["FECHA"].ToString(), out dateAprob))
                                          {
                                              _dateAprob = dateAprob;
                                          }
                                          e.Row.Cells["AprovalByD"].Value = responsible;
                                          e.Row.Cells["AprovalDateD"].Value = _dateAprob.ToString("dd/MM/yyyy");
                                          e.Row.Update();
                                      }
                                      else
                                      {
                                          e.Row.Cells["AprovalByD"].Value = " ";
                                          e.Row.Cells["AprovalDateD"].Value = " ";
                                          e.Row.Update();
                                      }
                                  }
                                  else 
                                  {
                                      e.Row.Cells["AprovalByD"].Value = " ";
                                      e.Row.Cells["AprovalDateD"].Value = " ";
                                      e.Row.Update();
                                  }
                              }
                              else
                              {
                                  // Any other stage shows crosses for both approvals and leaves
                                  // the text cells as they are.
                                  e.Row.Cells["DirectorAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                  e.Row.Cells["OfficeAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2; 
                                  e.Row.Update();
                              }
                          }
                      }
                      else if (selectedNodeResourceType[0].Equals('R') && actionPlanId == 2) 
                      {
                          string sortExpression = "FECHA DESC";
                          DataRow[] foundRows;
                          // The history is loaded before the state switch so the 'I' and 'O' cases
                          // can filter it. The 'R' case does not use it.
                          aprovals = new Prj_ActionPlanItemApprovalHistoryDao().GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(Convert.ToInt32(e.Row.Cells["ProyID"].Value));

                          Prj_ActionPlanItem proy;
                          // The DAO load runs inside the session scope, which is disposed as soon
                          // as the item is read. Only proy.State is used after that.
                          using (new IntegraDBAccess.Core.NHSession())
                          {
                              Prj_ActionPlanItemDao closeParteDao = new Prj_ActionPlanItemDao();
                              proy = closeParteDao.Load(Convert.ToInt32(e.Row.Cells["ProyID"].Value));
                          }

                          // States other than 'R', 'I' and 'O' fall through the switch, and the
                          // row's approval cells stay unchanged.
                          switch (proy.State)
                          {
                              case 'R':
                                 // State 'R' shows crosses for both approvals and blanks all four
                                 // text cells.
                                 e.Row.Cells["OfficeAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                  e.Row.Cells["AprovalByO"].Value = " ";
                                  e.Row.Cells["AprovalDateO"].Value = " ";
                                  e.Row.Cells["DirectorAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                  e.Row.Cells["AprovalByD"].Value = " ";
                                  e.Row.Cells["AprovalDateD"].Value = " ";
                                  e.Row.Update();
                                  break;
                              case 'I':
                                  // The latest 'I' record fills the director side, and the office
                                  // side is cleared. With no 'I' record, only the director side is
                                  // cleared, and the office cells keep their values.
                                  foundRows = aprovals.Select("RESULTADO='I'", sortExpression);
                                  if (foundRows.Length != 0)
                                  {
                                      e.Row.Cells["DirectorAproval"].Appearance.Image = global::Neo.Properties.Resources.check2;
                                      DataRow aprovReg = foundRows[0];
                                      responsible = aprovReg["RESPONSABLE"].ToString();
                                      if (aprovReg["FECHA"] != null && aprovReg["FECHA"] != DBNull.Value && DateTime.TryParse(aprovReg["FECHA"].ToString(), out dateAprob))
                                      {
                                          _dateAprob = dateAprob;
                                      }
                                      e.Row.Cells["AprovalByD"].Value = responsible;
                                      e.Row.Cells["AprovalDateD"].Value = _dateAprob.ToString("dd/MM/yyyy");
                                      e.Row.Cells["OfficeAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                      e.Row.Cells["AprovalByO"].Value = " ";
                                      e.Row.Cells["AprovalDateO"].Value = " ";
                                      e.Row.Update();
                                  }
                                  else
                                  {
                                      e.Row.Cells["DirectorAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                      e.Row.Cells["AprovalByD"].Value = " ";
                                      e.Row.Cells["AprovalDateD"].Value = " ";
                                      e.Row.Update();
                                  }
                                  break;
                              case 'O':
                                  // Mirror of the 'I' case: the latest 'O' record fills the office
                                  // side, and the director side is cleared. With no 'O' record,
                                  // only the office side is cleared.
                                  foundRows = aprovals.Select("RESULTADO='O'", sortExpression);
                                  if (foundRows.Length != 0)
                                  {
                                      e.Row.Cells["OfficeAproval"].Appearance.Image = global::Neo.Properties.Resources.check2;
                                      DataRow aprovReg = foundRows[0];
                                      responsible = aprovReg["RESPONSABLE"].ToString();
                                      if (aprovReg["FECHA"] != null && aprovReg["FECHA"] != DBNull.Value && DateTime.TryParse(aprovReg["FECHA"].ToString(), out dateAprob))
                                      {
                                          _dateAprob = dateAprob;
                                      }
                                      e.Row.Cells["AprovalByO"].Value = responsible;
                                      e.Row.Cells["AprovalDateO"].Value = _dateAprob.ToString("dd/MM/yyyy");
                                      e.Row.Cells["DirectorAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                      e.Row.Cells["AprovalByD"].Value = " ";
                                      e.Row.Cells["AprovalDateD"].Value = " ";
                                      e.Row.Update();
                                  }
                                  else
                                  {
                                      e.Row.Cells["OfficeAproval"].Appearance.Image = global::Neo.Properties.Resources.delete2;
                                      e.Row.Cells["AprovalByO"].Value = " ";
                                      e.Row.Cells["AprovalDateO"].Value = " ";
                                      e.Row.Update();
                                  }
                                  break;
                          }
                      }
                        
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Builds the content of the newly selected tab for the selected tree node. Nothing happens
        /// when no node is selected, since this handler does not fall back to the root node as the
        /// row handler does.
        /// </summary>
        private void neoUltraExplorerProject1_selectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            UltraTreeNode node = new UltraTreeNode();
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count > 0)
            {
                node = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
                // The type comes from the second '|' field of the node Key, but the id comes from
                // the first field of the node Tag, not of the Key.
                string resourceType = node.Key.ToString().Split('|')[1];
                string resourceId = node.Tag.ToString().Split('|')[0];



                // The id is converted before the tab is checked. A Tag whose first field is not
                // numeric therefore throws on any tab change while a node is selected.
                int proyId = Convert.ToInt32(resourceId);
                // A null tab does nothing.
                if (e.Tab != null)
                {
                    // The Gantt tab responds to 'Y' and 'T' nodes, and both branches do the same
                    // steps. They build the diagram for the id, hide the layout panel and the
                    // message label, show the chart and enable its expand and print buttons.
                    if ((e.Tab.Key == "GANTT") && (resourceType[0].Equals('Y')))
                    {
                        CreateGanttDiagram(proyId);
                        neoUltraExplorerProject1.ganttChart.ZoomToFit(false);
                        neoUltraExplorerProject1.ultraGridBagLayoutPanelGANTT.Visible = false;
                        neoUltraExplorerProject1.lblGanttMessage.Visible = false;

                        neoUltraExplorerProject1.ganttChart.Visible = true;
                        neoUltraExplorerProject1.btnExpand.Enabled = true;
                        neoUltraExplorerProject1.btnPrintGantt.Enabled = true;
                        // Zoom to fit runs again on the sheet after the chart is made visible. The
                        // earlier call ran while the chart could still be hidden.
                        neoUltraExplorerProject1.ganttChart.GanttSheet.ZoomToFit(false);

                    }
                    else if ((e.Tab.Key == "GANTT") && (resourceType[0].Equals('T')))
                    {
                        // Same Gantt steps for a 'T' node as for a 'Y' node above.
                        CreateGanttDiagram(proyId);
                        neoUltraExplorerProject1.ganttChart.ZoomToFit(false);
                        neoUltraExplorerProject1.ultraGridBagLayoutPanelGANTT.Visible = false;
                        neoUltraExplorerProject1.lblGanttMessage.Visible = false;

                        neoUltraExplorerProject1.ganttChart.Visible = true;
                        neoUltraExplorerProject1.btnExpand.Enabled = true;
                        neoUltraExplorerProject1.btnPrintGantt.Enabled = true;
                        neoUltraExplorerProject1.ganttChart.GanttSheet.ZoomToFit(false);

                    }

                    else if ((e.Tab.Key == "REPORT") && (resourceType[0].Equals('Y')))
                    {
                        // The report tab responds only to 'Y' nodes. Other node types leave the
                        // tab's earlier content as it was.
                        BuildHTMLReport(proyId);
                    }
                    else if ((e.Tab.Key == "EFFORTS") && ((resourceType[0].Equals('Y')) || (resourceType[0].Equals('T'))))
                    {
                        // The efforts page is built for 'Y' and 'T' nodes.
                        BuildHTMLWorkTime(proyId);
                    }
                    else if ((e.Tab.Key == "BUDGET") && (resourceType[0].Equals('Y')))
                    {
                        // The budget page is built only for 'Y' nodes.
                        BuildHTMLBudget(proyId);
                        
                    }
                    else if ((e.Tab.Key == "ACTIONS") && ((resourceType[0].Equals('Y')) || (resourceType[0].Equals('T'))))
                    {
                        // The actions page is built for 'Y' and 'T' nodes. Any tab and type pair
                        // not listed here does nothing.
                        BuildHTMLActions(proyId);

                    }
                }
                
            }
        }
        
        /// <summary>
        /// Passes straight through to the chart's ZoomIn. The zoom level stays with the chart and
        /// is reset only by the zoom-to-fit calls when the Gantt tab is rebuilt.
        /// </summary>
        private void neoUltraExplorer1_btnZoomInClicked(object sender, EventArgs e)
        {
            neoUltraExplorerProject1.ganttChart.ZoomIn();
        }

        /// <summary>
        /// Passes straight through to the chart's ZoomOut. Like ZoomIn, it keeps no state of its
        /// own on the form.
        /// </summary>
        private void neoUltraExplorer1_btnZoomOutClicked(object sender, EventArgs e)
        {
            neoUltraExplorerProject1.ganttChart.ZoomOut();
        }
    }
}
