/*
 * Builds an RTF document for one project by loading a stored report template and replacing its
 * placeholder tokens with project data. GetCustomReportRTF loads the action-plan item, fills the
 * plain-text field tokens, then builds a series of tables on one shared RTFReport object, reading
 * each table's RTF code right after filling it and substituting it for a table token. Indicator
 * tables run in two passes: a target pass stores the latest target of each indicator in value
 * lists, and a later actual pass merges the latest history value into those same lists to print
 * actual figures and deviations. Several tables are replaced by a fixed message instead, depending
 * on the project state, and the filled template string is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Spec.SYREREN;
using IntegraReport.RTFReport;
using IntegraReport.Styles;
using System.Runtime.Remoting.Messaging;

namespace integradbaccess.DataAccess
{
	public partial class Prj_ActionPlanItemDao : GenericDao<Prj_ActionPlanItem, int>, IPrj_ActionPlanItemDao
    {
        /// <summary>
        /// Returns the stored template named by reportTemplateName with the recognised tokens
        /// replaced. projectID is passed straight to Load and the loaded item is used at once, so
        /// it must identify an existing action-plan item. Tokens that the chosen template does not
        /// contain are simply not found by Replace, and the call goes on.
        /// </summary>
        public string GetCustomReportRTF(int projectID, string reportTemplateName)
        {
            string rtf = "";
            // Filter map reused for every indicator query below. It is cleared before each use, so
            // only the ActionPlanItem and Type keys are sent to ListByProperties each time.
            Dictionary<string, object> properties = new Dictionary<string, object>();
            Gen_Report_TemplateDao gen_Template_dao = new Gen_Report_TemplateDao();
            // The raw template is the working string. Each later Replace returns a new string that
            // is assigned back to rtf, so the substitutions build up on it in the order they are
            // written.
            rtf = gen_Template_dao.GetRaportTemplate(reportTemplateName);
            //Texts
            string participantsTextHeader = "Participante";
            // Column captions for the header rows. Several are shared by more than one table;
            // incomesGoalHeader, for example, heads the goal column of every indicator table, and
            // indicatorsRowHeader heads the first column of those tables and of the documents
            // table.
            string FunctionTextHeader = "Función";
            string rolTextHeader = "Rol";
            string dedicationTextHeader = "Dedicación aprox";
            //PLANIFICACIÓN
            string incomesNameHeader = "Proyecto / Tarea";
            // The planning and monitoring captions repeat the same texts under separate variables,
            // so each table's headers can be changed on their own.
            string incomesResponsibleHeader = "Responsable";
            string incomesPlanStartTimeHeader = "Ini. plan.";
            string incomesPlanEndTimeHeader = "Fin plan.";
            //SEGUIMIENTO
            string expensesNameHeader = "Proyecto / Tarea";
            string expensesResponsibleHeader = "Responsable";
            string expensesPlanStartTimeHeader = "Ini. plan.";
            string expensesPlanEndTimeHeader = "Fin plan.";
            string expensesStartTimeHeader = "Ini. real";
            string expensesEndTimeHeader = "Fin real";
            string expensesStateHeader = "Estado";
            string incomesIndicatorHeader = "Indicador";
            string incomesGoalHeader = "Objetivo";
            string expensesActualHeader = "Actual";
            string expensesDeviationHeader = "Desviación";
            string expensesLastModificationHeader = "Ult.Modific";
            //INGRESOS
            string incomesTotalHeader = "TOTAL INGRESOS";
            //GASTOS
            string expensesTotalHeader = "TOTAL GASTOS";
            //NO ECONÓMICOS
            string noEconomicalDescriptionHeader = "Descripción";
            // Trend labels chosen by the indicator's Trend letter in both non-economic tables.
            string noEconomicalTendenceHeader = "Tendencia";
            string noEconomicalTendenceIncreasing = "Creciente";
            string noEconomicalTendenceDecreasing = "Decreciente";
            string noEconomicalTendenceStable = "Estable";
            //INDICADORES
            string indicatorsRowHeader = "Indicador";
            // Captions for the documents table at the end.
            string indicatorsttypeRowHeader = "Tipo";
            string indicatorsdateRowHeader = "Fecha";
            string indicatorsvalueRowHeader = "Descripción";
            // Text written in place of a table token when the project state calls for the message
            // instead of that table.
            string outOfRangeValue = "Sección no disponible en el estado actual del proyecto";

            // Captions passed to StringUtil.RTFPersonCV and RTFSyrerenDedication, which build the
            // short CV and dedication blocks near the end.
            string formationText = "Formación académica";
            string areasText = "Áreas de interés";
            string trajectoryText = "Trayectoria profesional";
            string publicationsText = "Publicaciones destacadas";
            string dedicationPlanningText = "Dedicación prevista";
            
            string investigatorText = "Investigador";
            string investedEffortText = "Esfuerzo invertido";
            string InitialDateText = "Fecha Inicio";
            string EndDateText = "Fecha Fin";

            // Loads the project by projectID. Everything below reads from apItem, and its ID keys
            // the participant, hours, indicator and document queries.
            Prj_ActionPlanItem apItem = new Prj_ActionPlanItemDao().Load(projectID);

            // Single RTFReport shared by every table section. Each section calls CreateTable,
            // styles and fills the table, then reads GetTableCode before the next section calls
            // CreateTable on the same object, so each section's steps must stay together and in
            // this order.
            RTFReport _rtf = new RTFReport(true);
            // Only the Name is set from the project. The method returns the filled template
            // string, not a document produced by _rtf.
            _rtf.Name = apItem.Name + ".doc";

            // Participant links of the project. The same list feeds the responsibles text, the
            // participants table, the short CV block and the dedication block.
            List<R_ActionPlanItem_Employee> apitem_employee_List = new R_ActionPlanItem_EmployeeDao().ListByItem(apItem.ID);
            Orh_Emp_Employee employee = null;

            // Style set whose members (txt9B, txt9BBold, txt9WBold, txt11B) are passed to FillCell
            // and SetFontStyle throughout.
            CssReportStyle _style = new CssReportStyle("LEAD");      
            
            //FIELDS
            if (apItem.LongTitle != null) 
            {
                // Each field token here gets the RTF-encoded value, or an encoded empty string
                // when the source is null, so these tokens are always replaced. The long title is
                // upper-cased only for this token; the abstract token further down keeps its case.
                rtf = rtf.Replace("PROJECTINTEGRAFIELDLONGNAME", StringUtil.RTFEncode(apItem.LongTitle.ToUpper()));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDLONGNAME", StringUtil.RTFEncode(""));
            }
            if (apItem.Name != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDNAME", StringUtil.RTFEncode(apItem.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDNAME", StringUtil.RTFEncode(""));
            }
            if (apItem.CenterType != null) 
            {
                // CenterType.Name fills three different tokens (front, contact and abstract), each
                // with its own null check.
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCENTREFRONT", StringUtil.RTFEncode(apItem.CenterType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCENTREFRONT", StringUtil.RTFEncode(""));
            }
            // The header token takes the same Name as the name token above.
            rtf = rtf.Replace("PROJECTINTEGRAFIELDHEADERNAME", StringUtil.RTFEncode(apItem.Name));
            StringBuilder responsibles = new StringBuilder();                
            // k counts every visited link, skipped ones included, and decides where the separator
            // goes.
            int k = 0;
            foreach (R_ActionPlanItem_Employee apitem_employee in apitem_employee_List) 
            {
                k++;
                // Each employee is reloaded by ID and only status 'A' or 'X' contributes a name. A
                // separator follows an included name unless its link is the last one in the list;
                // three such links give 'Ann Lee, Bo Ruiz, Cy Park'.
                employee = new Orh_Emp_EmployeeDao().Load(apitem_employee.EmployeeID);
                if (employee.Status == 'A' || employee.Status == 'X') 
                {
                    responsibles.Append(employee.Name + " " + employee.Surname); 
                    if (k < apitem_employee_List.Count) {  
                        responsibles.Append(", ");                       
                    }                                                    
                }
            }
            // The participant names go into the contact token only when the project has a
            // Responsible set; the Responsible's own details appear only through the Email token
            // below.
            if (apItem.Responsible != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDRESPONSIBLESCONTACT", StringUtil.RTFEncode(responsibles.ToString()));
            }
            else 
            {
                 rtf = rtf.Replace("PROJECTINTEGRAFIELDRESPONSIBLESCONTACT", StringUtil.RTFEncode(""));                    
            }
            if (apItem.CenterType != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCENTRECONTACT", StringUtil.RTFEncode(apItem.CenterType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCENTRECONTACT", StringUtil.RTFEncode(""));
            }
            // The email token follows the same Responsible check as the names, so both are filled
            // or both are empty.
            if (apItem.Responsible != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCONTACTEMAIL", StringUtil.RTFEncode(apItem.Responsible.Email));    
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCONTACTEMAIL", StringUtil.RTFEncode(""));
            }
            if (apItem.LongTitle != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSLONGNAMEABSTRACT", StringUtil.RTFEncode(apItem.LongTitle));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSLONGNAMEABSTRACT", StringUtil.RTFEncode(""));
            }
            if (apItem.Name != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDACRONYMABSTRACT", StringUtil.RTFEncode(apItem.Name));  
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDACRONYMABSTRACT", StringUtil.RTFEncode(""));  
            }
            if (apItem.CenterType != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCENTREABSTRACT", StringUtil.RTFEncode(apItem.CenterType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCENTREABSTRACT", StringUtil.RTFEncode(""));
            }
            // The type, initiative, financing, scope, call and participation tokens all print the
            // Name of a linked object, or an empty value when that object is null.
            if (apItem.ProjectType != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDTYPEABSTRACT", StringUtil.RTFEncode(apItem.ProjectType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDTYPEABSTRACT", StringUtil.RTFEncode(""));
            }
            if (apItem.IniciativeType != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDINITABSTRACT", StringUtil.RTFEncode(apItem.IniciativeType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDINITABSTRACT", StringUtil.RTFEncode(""));
            }
            if (apItem.FinancialType != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDFINANCING", StringUtil.RTFEncode(apItem.FinancialType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDFINANCING", StringUtil.RTFEncode(""));
            }                        
            if (apItem.ScopeType != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDSCOPEABSTRACT", StringUtil.RTFEncode(apItem.ScopeType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDSCOPEABSTRACT", StringUtil.RTFEncode(""));
            }
            if (apItem.NotificationType != null) 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCALLABSTRACT", StringUtil.RTFEncode(apItem.NotificationType.Name));
            }
            else 
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDCALLABSTRACT", StringUtil.RTFEncode(""));
            }
            if (apItem.ParticipationType != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTPARTICIPATION", StringUtil.RTFEncode(apItem.ParticipationType.Name));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTPARTICIPATION", StringUtil.RTFEncode(""));
            }
            //PARTICIPANTES
            int rows = apitem_employee_List.Count + 1;
            int cols = 4;
            // Participants table: one header row plus one row per link, in four columns. Unlike
            // the responsibles text, every link is listed whatever the employee status.
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            // Row 0 is the header row. Each of its cells gets the background colour, then white
            // borders and the header font are set before the captions are written with the white
            // bold style.
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(participantsTextHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(FunctionTextHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(rolTextHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(dedicationTextHeader));
            // Data rows start at index 1, so link p lands on row p + 1.
            for (int p = 0; p < apitem_employee_List.Count; p++)
            {
                R_ActionPlanItem_Employee participant = apitem_employee_List[p];
                _rtf.SetAlignmentLeft();
                // The name comes from participant.Employee directly, not from an
                // Orh_Emp_EmployeeDao reload as in the responsibles loop.
                FillCell(_rtf, _style.txt9B, p + 1, 0, StringUtil.RTFEncode(participant.Employee.Name + " " + participant.Employee.Surname));
                // A missing type or role is written as a single space rather than an empty cell.
                if (participant.Employee.Type != null)
                {
                    FillCell(_rtf, _style.txt9B, p + 1, 1, StringUtil.RTFEncode(participant.Employee.Type.Name));
                }
                else
                {
                    FillCell(_rtf, _style.txt9B, p + 1, 1, StringUtil.RTFEncode(" "));
                }
                if (participant.Role != null)
                {
                    FillCell(_rtf, _style.txt9B, p + 1, 2, StringUtil.RTFEncode(participant.Role.Name));
                }
                else
                {
                    FillCell(_rtf, _style.txt9B, p + 1, 2, StringUtil.RTFEncode(" "));
                }
                _rtf.SetAlignmentCenter();
                // Hours come from a separate query for each participant and are printed with
                // default double formatting plus an ' h' suffix, e.g. '12.5 h' under a culture
                // with a dot decimal separator.
                double totalHours = new R_ActionPlanItem_EmployeeDao().GetR_ActionPlanItem_Employee_TotalHoursByProjectByEmployee(apItem.ID, participant.EmployeeID);
                FillCell(_rtf, _style.txt9B, p + 1, 3, StringUtil.RTFEncode(totalHours + " h"));
            }
            // The table code is read here, before the planning section calls CreateTable on the
            // same _rtf.
            rtf = rtf.Replace("TABLAPARTICIPANTES", _rtf.GetTableCode());
            // Dates use ToShortDateString, so their format follows the current culture. A missing
            // date yields an empty value.
            if (apItem.PlannedStart.HasValue)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTSTARTDATE", StringUtil.RTFEncode(apItem.PlannedStart.Value.ToShortDateString()));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTSTARTDATE", StringUtil.RTFEncode(""));
            }
            if (apItem.PlannedEnd.HasValue)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTENDDATE", StringUtil.RTFEncode(apItem.PlannedEnd.Value.ToShortDateString()));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTENDDATE", StringUtil.RTFEncode(""));
            }
            // Free-text fields from here to the methodology token are encoded whole, or replaced
            // by an empty value when null.
            if (apItem.Supplier != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTPROVIDERS", StringUtil.RTFEncode(apItem.Supplier));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTPROVIDERS", StringUtil.RTFEncode(""));
            }
            if (apItem.Resources != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTRESOURCES", StringUtil.RTFEncode(apItem.Resources));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDABSTRACTRESOURCES", StringUtil.RTFEncode(""));
            }
            if (apItem.Objectives != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDOBJECTIVES", StringUtil.RTFEncode(apItem.Objectives));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDOBJECTIVES", StringUtil.RTFEncode(""));
            }
            if (apItem.Outputs != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDOUTPUTS", StringUtil.RTFEncode(apItem.Outputs));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDOUTPUTS", StringUtil.RTFEncode(""));
            }
            if (apItem.History != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDHISTORY", StringUtil.RTFEncode(apItem.History));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDHISTORY", StringUtil.RTFEncode(""));
            }
            if (apItem.Purpose != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDPURPOSE", StringUtil.RTFEncode(apItem.Purpose));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDPURPOSE", StringUtil.RTFEncode(""));
            }
            if (apItem.Metodology != null)
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDMETODOLOGY", StringUtil.RTFEncode(apItem.Metodology));
            }
            else
            {
                rtf = rtf.Replace("PROJECTINTEGRAFIELDMETODOLOGY", StringUtil.RTFEncode(""));
            }
            //PLANIFICACIÓN
            loadTableDataPlanification(apItem);
            // loadTableDataPlanification fills _datatablePlanification, which this method then
            // reads for both the planning table and the monitoring table. It is loaded only once.
            rows = _datatablePlanification.Rows.Count + 1;
            cols = 4;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            // Relative widths add up to 50 + 26 + 12 + 12 = 100, matching the 100 percent table
            // width.
            int[] columns = new int[] { 50, 26, 12, 12 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(incomesNameHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesResponsibleHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(incomesPlanStartTimeHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(incomesPlanEndTimeHeader));
            // Columns read from each data row: 0 is compared with apItem.ID, 3 is the task name, 4
            // is appended to it, and 6, 7 and 8 fill the responsible, planned start and planned
            // end cells.
            for (int r = 0; r < _datatablePlanification.Rows.Count; r++)
            {
                DataRow planRow = _datatablePlanification.Rows[r];
                _rtf.SetAlignmentLeft();
                string taskName = planRow[3].ToString();
                string cellStyle = "";
                // The row whose column 0 equals the project ID is drawn bold. For project state
                // 'D', 'P' or 'R' its name loses everything before the first space: '1. Alpha' has
                // its space at index 2 and becomes ' Alpha', leading space kept. A name without a
                // space is left unchanged.
                if (Convert.ToInt32(planRow[0]) == apItem.ID)
                {
                    cellStyle = _style.txt9BBold;
                    if (apItem.State == 'D' || apItem.State == 'P' || apItem.State == 'R')
                    {
                        int spacePos = taskName.IndexOf(" ");
                        if (spacePos >= 0)
                        {
                            taskName = taskName.Substring(spacePos, taskName.Length - spacePos);
                        }
                    }
                }
                else
                {
                    cellStyle = _style.txt9B;
                }
                // Column 4 is concatenated with no separator, so any spacing between the two parts
                // must come from the data.
                FillCell(_rtf, cellStyle, r + 1, 0, StringUtil.RTFEncode(taskName + planRow[4].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 1, StringUtil.RTFEncode(planRow[6].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 2, StringUtil.RTFEncode(planRow[7].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 3, StringUtil.RTFEncode(planRow[8].ToString()));
            }
            // The planning table is shown for state 'R' or 'V' and the message for 'P'. When none
            // of these checks holds, the token is left in the text as it was.
            if (getCustomReportSectionVisibleByState(apItem, 'R') || getCustomReportSectionVisibleByState(apItem, 'V'))
            {
                rtf = rtf.Replace("TABLAPLANIFICATION", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'P'))
            {
                rtf = rtf.Replace("TABLAPLANIFICATION", StringUtil.RTFEncode(outOfRangeValue));
            }
            //SEGUIMIENTO
            rows = _datatablePlanification.Rows.Count + 1;
            // Monitoring table: the same rows as the planning table in seven columns. It adds
            // columns 10 and 11 of the data row and column 12 with a percent sign.
            cols = 7;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 36, 17, 11, 11, 11, 11, 9 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(expensesNameHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(expensesResponsibleHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(expensesPlanStartTimeHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(expensesPlanEndTimeHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 4, StringUtil.RTFEncode(expensesStartTimeHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 5, StringUtil.RTFEncode(expensesEndTimeHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 6, StringUtil.RTFEncode(expensesStateHeader));
            // The row loop repeats the planning rules, including the bold project row and the
            // trimming of its name before the first space.
            for (int r = 0; r < _datatablePlanification.Rows.Count; r++)
            {
                DataRow planRow = _datatablePlanification.Rows[r];
                _rtf.SetAlignmentLeft();
                string taskName = planRow[3].ToString();
                string cellStyle = "";
                if (Convert.ToInt32(planRow[0]) == apItem.ID)
                {
                    cellStyle = _style.txt9BBold;
                    if (apItem.State == 'D' || apItem.State == 'P' || apItem.State == 'R')
                    {
                        int spacePos = taskName.IndexOf(" ");
                        if (spacePos >= 0)
                        {
                            taskName = taskName.Substring(spacePos, taskName.Length - spacePos);
                        }
                    }
                }
                else
                {
                    cellStyle = _style.txt9B;
                }
                FillCell(_rtf, cellStyle, r + 1, 0, StringUtil.RTFEncode(taskName + planRow[4].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 1, StringUtil.RTFEncode(planRow[6].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 2, StringUtil.RTFEncode(planRow[7].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 3, StringUtil.RTFEncode(planRow[8].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 4, StringUtil.RTFEncode(planRow[10].ToString()));
                FillCell(_rtf, cellStyle, r + 1, 5, StringUtil.RTFEncode(planRow[11].ToString()));
                // Column 12 gets '%' appended directly, so 40 prints as '40%'.
                FillCell(_rtf, cellStyle, r + 1, 6, StringUtil.RTFEncode(planRow[12].ToString() + "%"));
            }
            _rtf.SetBold(false);
            _rtf.SetFontSize(9);
            // Monitoring is shown only for state 'R'; states 'P' and 'V' get the message.
            if (getCustomReportSectionVisibleByState(apItem, 'R'))
            {
                rtf = rtf.Replace("TABLAMONITORING", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'P') || getCustomReportSectionVisibleByState(apItem, 'V'))
            {
                rtf = rtf.Replace("TABLAMONITORING", StringUtil.RTFEncode(outOfRangeValue));
            }
            // Shared counter set back to 0 before each indicator loop. It indexes both the
            // indicator list and the table row.
            int i = 0;
            // BUDGETENTRY is replaced only when a budget entry exists. With none, the token stays
            // in the output.
            if (apItem.BudgetEntry != null)
            {
                rtf = rtf.Replace("BUDGETENTRY", StringUtil.RTFEncode(apItem.BudgetEntry.Name));
            }
            //Send the parameters in a HashMap
            properties.Clear();
            // Three text blocks list the indicators of types 'I', 'E' and 'O' as lines of '- Name:
            // Remarks', each ended by Environment.NewLine. An empty list leaves an empty string
            // for the token.
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'I');
            IList<Prj_ActionPlanIndicator> textIndicators = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            string indicatorsText = "";
            foreach (Prj_ActionPlanIndicator indicator in textIndicators)
            {
                // For an indicator named 'Sales' with remarks 'Q1', the line added is '- Sales:
                // Q1' followed by a newline.
                indicatorsText = indicatorsText + "- " + indicator.Name + ": " + indicator.Remarks + Environment.NewLine;
            }
            rtf = rtf.Replace("<INCOMES>", StringUtil.RTFEncode(indicatorsText));
            properties.Clear();
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'E');
            textIndicators = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            indicatorsText = "";
            foreach (Prj_ActionPlanIndicator indicator in textIndicators)
            {
                indicatorsText = indicatorsText + "- " + indicator.Name + ": " + indicator.Remarks + Environment.NewLine;
            }
            rtf = rtf.Replace("<SPENTS>", StringUtil.RTFEncode(indicatorsText));
            properties.Clear();
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'O');
            textIndicators = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            indicatorsText = "";
            foreach (Prj_ActionPlanIndicator indicator in textIndicators)
            {
                indicatorsText = indicatorsText + "- " + indicator.Name + ": " + indicator.Remarks + Environment.NewLine;
            }
            rtf = rtf.Replace("<NONECONOMICAL>", StringUtil.RTFEncode(indicatorsText));
            // Value lists that carry data between the two passes. Each target pass adds one record
            // per indicator, with the target value and its date and a null history; the matching
            // actual pass later finds records by indicatorID and writes in the latest history
            // value and its date.
            List<IndicatorValueStruct> indicatorsProfitList = new List<IndicatorValueStruct>();
            List<IndicatorValueStruct> profitsList = new List<IndicatorValueStruct>();
            List<IndicatorValueStruct> indicatorsSpendingList = new List<IndicatorValueStruct>();
            List<IndicatorValueStruct> spendingsList = new List<IndicatorValueStruct>();
            List<IndicatorValueStruct> noEconomicalsList = new List<IndicatorValueStruct>();
            // Working record filled and stored into those lists.
            IndicatorValueStruct indicatorValue = new IndicatorValueStruct();
            //INGRESOS
            properties.Clear();
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'I');
            // Load all the data and sort them by type. The first method will return only indicators of type INCOMES. The second GASTOS. And the third NONECONOMICAL
            IList<Prj_ActionPlanIndicator> indicatorsIncomesList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            // Sum of the income targets, reused later as the goal total of the actual income
            // table.
            double indicatorsIncomesGoal = 0;
            double targetValueResult = 0;
            // Indicator tables with totals have two rows before the data: row 0 for headers and
            // row 1 for the total, so indicator i goes to row i + 2.
            rows = indicatorsIncomesList.Count + 2;
            cols = 2;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 80, 20 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(incomesTotalHeader));
            i = 0;
            //Show all the data in the table
            foreach (Prj_ActionPlanIndicator indicator in indicatorsIncomesList)
            {
                // The target history of each indicator is scanned for the entry with the latest
                // Date. The strict comparison keeps the first of equal dates. Targets dated 1 Jan
                // (100) and 1 Mar (150) give 150. An empty history leaves the value null, counted
                // as 0, and the dates at their minimum.
                IList<Prj_ActionPlanIndicatorsTarget> targetHistoryList = new Prj_ActionPlanIndicatorsTargetDao().ListByIndicator(indicatorsIncomesList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                DateTime targetModification = new DateTime(1, 1, 1);
                double? targetValue = null;
                foreach (Prj_ActionPlanIndicatorsTarget indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        targetModification = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                indicatorsIncomesGoal = indicatorsIncomesGoal + targetValueResult;
                // The record keeps the resolved target and its date. historyValue stays null until
                // the actual income pass fills it.
                indicatorValue.indicatorID = indicator.ID;
                indicatorValue.targetValue = targetValueResult;
                indicatorValue.targetModificationDate = targetModification;
                indicatorValue.historyValue = null;
                indicatorsProfitList.Add(indicatorValue);
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsIncomesList[i].Name));
                _rtf.SetAlignmentRight();
                // Goals use the '#,##0.00' format: 1234.5 prints as '1,234.50' under a culture
                // with comma grouping and a dot decimal point.
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(targetValueResult.ToString("#,##0.00")));
                _rtf.SetAlignmentLeft();
                i++;
            }
            _rtf.SetAlignmentRight();
            // The total goes into row 1 only after the loop, once the sum of all targets is known.
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(indicatorsIncomesGoal.ToString("#,##0.00")));
            _rtf.SetAlignmentLeft();
            rtf = rtf.Replace("TABLAINGRESOS", _rtf.GetTableCode());
            //GASTOS
            properties.Clear();
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'E');
            // Expense indicators (type 'E') follow the same latest-target scan. totalSpending sums
            // them and is reused as the goal total of the actual expense table.
            IList<Prj_ActionPlanIndicator> indicatorsSpendingsList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsSpendingsList.Count + 2;
            cols = 2;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 80, 20 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            double totalSpending = 0;
            targetValueResult = 0;
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(expensesTotalHeader));
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsSpendingsList)
            {
                IList<Prj_ActionPlanIndicatorsTarget> targetHistoryList = new Prj_ActionPlanIndicatorsTargetDao().ListByIndicator(indicatorsSpendingsList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                // new DateTime() equals DateTime.MinValue, so an indicator without targets keeps
                // the minimum date. The actual table later prints that case as '---'.
                DateTime targetModification = new DateTime();
                foreach (Prj_ActionPlanIndicatorsTarget indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        targetModification = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                totalSpending = totalSpending + targetValueResult;
                // A new record is created for each expense indicator before it is added to
                // indicatorsSpendingList.
                indicatorValue = new IndicatorValueStruct();
                indicatorValue.indicatorID = indicator.ID;
                indicatorValue.targetValue = targetValueResult;
                indicatorValue.historyValue = null;
                indicatorValue.targetModificationDate = targetModification;
                indicatorsSpendingList.Add(indicatorValue);
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsSpendingsList[i].Name));
                _rtf.SetAlignmentRight();
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(targetValueResult.ToString("#,##0.00")));
                _rtf.SetAlignmentLeft();
                i++;
            }
            _rtf.SetAlignmentRight();
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(totalSpending.ToString("#,##0.00")));
            _rtf.SetAlignmentLeft();
            rtf = rtf.Replace("TABLAGASTOS", _rtf.GetTableCode());
            //NO ECONÓMICOS
            properties.Clear();
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'O');
            // Non-economic indicators (type 'O') get four columns: name, remarks, target and
            // trend. There is no total row, so data starts at row 1.
            IList<Prj_ActionPlanIndicator> indicatorsNoEconomicalList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsNoEconomicalList.Count + 1;
            cols = 4;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            int[] noEconomicalColumns = new int[] { 45, 25, 15, 15 };
            _rtf.SetCellWidths(noEconomicalColumns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(noEconomicalDescriptionHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(noEconomicalTendenceHeader));            
            targetValueResult = 0;
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsNoEconomicalList)
            {
                // Same latest-by-date scan as above, but no modification date is kept for this
                // type.
                IList<Prj_ActionPlanIndicatorsTarget> targetHistoryList = new Prj_ActionPlanIndicatorsTargetDao().ListByIndicator(indicatorsNoEconomicalList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                foreach (Prj_ActionPlanIndicatorsTarget indicatorTarget in targetHistoryList)
                {
                        if (targetDate < indicatorTarget.Date)
                        {
                            targetDate = indicatorTarget.Date;
                            targetValue = indicatorTarget.Value;
                        }
                }
                if (targetValue.HasValue)
                {
                    targetValueResult = (double)targetValue.Value;
                }
                else 
                {
                    targetValueResult = 0;
                }
                indicatorValue = new IndicatorValueStruct();
                indicatorValue.indicatorID = indicator.ID;
                indicatorValue.targetValue = targetValueResult;
                indicatorValue.historyValue = null;
                noEconomicalsList.Add(indicatorValue);
                FillCell(_rtf, _style.txt9B, i + 1, 0, StringUtil.RTFEncode(indicatorsNoEconomicalList[i].Name));
                FillCell(_rtf, _style.txt9B, i + 1, 1, StringUtil.RTFEncode(indicatorsNoEconomicalList[i].Remarks));
                _rtf.SetAlignmentCenter();
                // A target of exactly 0, which includes a missing one, prints as '---' rather than
                // 0.00.
                FillCell(_rtf, _style.txt9B, i + 1, 2, StringUtil.RTFEncode(targetValueResult == 0 ? "---" : targetValueResult.ToString("#,##0.00")));
                _rtf.SetAlignmentLeft();
                string tendencyValue = " ";
                // Trend letters 'I', 'S' and 'D' map to the increasing, stable and decreasing
                // labels. Any other value leaves the single space.
                if (indicatorsNoEconomicalList[i].Trend == 'I')
                {
                    tendencyValue = noEconomicalTendenceIncreasing;
                }
                if (indicatorsNoEconomicalList[i].Trend == 'S')
                {
                    tendencyValue = noEconomicalTendenceStable;
                }
                if (indicatorsNoEconomicalList[i].Trend == 'D')
                {
                    tendencyValue = noEconomicalTendenceDecreasing;
                }
                FillCell(_rtf, _style.txt9B, i + 1, 3, StringUtil.RTFEncode(tendencyValue));
                i++;
            }
            // This table is substituted whatever the project state.
            rtf = rtf.Replace("TABLANOECONOMICOS", _rtf.GetTableCode());
            
            //CLIENTE
            //INGRESOS
            targetValueResult = 0;
            properties.Clear();
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'C');
            // indicatorsIncomesList now holds the type 'C' list. The type 'I' list is queried
            // again later for the actual income table.
            indicatorsIncomesList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            double profitsTotalGoal = 0;
            rows = indicatorsIncomesList.Count + 2;
            cols = 2;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 80, 20 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(incomesTotalHeader));
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsIncomesList)
            {
                IList<Prj_ActionPlanIndicatorsTarget> targetHistoryList = new Prj_ActionPlanIndicatorsTargetDao().ListByIndicator(indicatorsIncomesList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                DateTime targetModification = new DateTime();
                foreach (Prj_ActionPlanIndicatorsTarget indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        targetModification = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                profitsTotalGoal = profitsTotalGoal + targetValueResult;
                indicatorValue.indicatorID = indicator.ID;
                indicatorValue.targetValue = targetValueResult;
                indicatorValue.targetModificationDate = targetModification;
                indicatorValue.historyValue = null;
                profitsList.Add(indicatorValue);
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsIncomesList[i].Name));
                _rtf.SetAlignmentRight();
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(targetValueResult.ToString("#,##0.00")));
                _rtf.SetAlignmentLeft();
                i++;
            }
            _rtf.SetAlignmentRight();
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(profitsTotalGoal.ToString("#,##0.00")));
            _rtf.SetAlignmentLeft();
            rtf = rtf.Replace("TABELINCOMECLIENT", _rtf.GetTableCode());
            //GASTOS
            properties.Clear();
            properties.Add("ActionPlanItem", apItem);
            // Type 'D' indicators fill the client expense table. Their records go to spendingsList
            // and their sum to spendingsTotalGoal, both reused by the client actual expense table.
            properties.Add("Type", 'D');
            indicatorsSpendingsList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsSpendingsList.Count + 2;
            cols = 2;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 80, 20 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            double spendingsTotalGoal = 0;
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(expensesTotalHeader));
            i = 0;
            targetValueResult = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsSpendingsList)
            {
                IList<Prj_ActionPlanIndicatorsTarget> targetHistoryList = new Prj_ActionPlanIndicatorsTargetDao().ListByIndicator(indicatorsSpendingsList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                DateTime targetModification = new DateTime();
                foreach (Prj_ActionPlanIndicatorsTarget indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        targetModification = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                spendingsTotalGoal = spendingsTotalGoal + targetValueResult;
                indicatorValue = new IndicatorValueStruct();
                indicatorValue.indicatorID = indicator.ID;
                indicatorValue.targetValue = targetValueResult;
                indicatorValue.historyValue = null;
                indicatorValue.targetModificationDate = targetModification;
                spendingsList.Add(indicatorValue);
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsSpendingsList[i].Name));
                _rtf.SetAlignmentRight();
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(targetValueResult.ToString("#,##0.00")));
                _rtf.SetAlignmentLeft();
                i++;
            }
            _rtf.SetAlignmentRight();
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(spendingsTotalGoal.ToString("#,##0.00")));
            _rtf.SetAlignmentLeft();
            rtf = rtf.Replace("TABLEEXPENSESCLIENT", _rtf.GetTableCode());
            //INGRESOS ACTUALES
            properties.Clear();
            // Actual income table: type 'I' indicators are queried again, and for each one the
            // history entries, not the targets, are scanned for the latest value by date.
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'I');
            indicatorsIncomesList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsIncomesList.Count + 2;
            cols = 5;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            double indicatorsIncomesActual = 0;
            targetValueResult = 0;
            columns = new int[] { 55, 15, 15, 15 };
            _rtf.SetCellWidths(columns);
            for(int j = 0; j < cols; j++) 
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(expensesActualHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(expensesDeviationHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 4, StringUtil.RTFEncode(expensesLastModificationHeader));
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(incomesTotalHeader));
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsIncomesList)
            {
                // Same latest-by-date rule as the target scan, here over
                // Prj_ActionPlanIndicatorsHistory entries; lastModificationDate keeps that entry's
                // date.
                IList<Prj_ActionPlanIndicatorsHistory> targetHistoryList = new Prj_ActionPlanIndicatorsHistoryDao().ListByIndicator(indicatorsIncomesList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                DateTime lastModificationDate = new DateTime();
                foreach (Prj_ActionPlanIndicatorsHistory indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        lastModificationDate = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                // pos becomes the list index of a record whose indicatorID matches, or stays -1
                // when none does; with -1 the list is left unchanged. A match is rewritten with
                // the same target data plus the latest history value, which stays null when there
                // is no history, and its date.
                int pos = -1;
                foreach (IndicatorValueStruct iv in indicatorsProfitList)
                { 
                    if(iv.indicatorID == indicator.ID) { 
                        pos = indicatorsProfitList.IndexOf(iv); 
                    } 
                } 
                if(pos!=-1) 
                { indicatorValue.targetValue = indicatorsProfitList[pos].targetValue; 
                  indicatorValue.targetModificationDate = indicatorsProfitList[pos].targetModificationDate; 
                  indicatorValue.historyValue = targetValue; 
                  indicatorValue.indicatorID = indicatorsProfitList[pos].indicatorID; 
                  indicatorValue.historyModificationDate = lastModificationDate; 
                  indicatorsProfitList[pos] = indicatorValue; 
                } 
                // Only the name column is filled in this loop; the value columns are written
                // afterwards from indicatorsProfitList. The actual total counts a missing history
                // as 0.
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsIncomesList[i].Name));
                _rtf.SetAlignmentRight();
                indicatorsIncomesActual = indicatorsIncomesActual + targetValueResult;
                _rtf.SetAlignmentLeft();
                i++;
            }
            // Columns 1 and 2 are filled from indicatorsProfitList in its own order, starting at
            // row 2, while column 0 came from the re-queried list in the loop above.
            i = 0;
            _rtf.SetAlignmentRight();
            foreach (IndicatorValueStruct iv in indicatorsProfitList)
            {
                // A null history value prints as ' --- ' with surrounding spaces; a real value
                // uses the two-decimal format.
                FillCell(_rtf, _style.txt9B, i + 2, 2, 
                                                StringUtil.RTFEncode(indicatorsProfitList[i].historyValue == null            ? 
                                                " --- " : 
                                                ((double)indicatorsProfitList[i].historyValue).ToString("#,##0.00")          ) );
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(indicatorsProfitList[i].targetValue.ToString("#,##0.00")));
                i++;
            }
            _rtf.SetAlignmentRight();
            i = 0;
            DateTime lastModificationDateBudget = new DateTime();
            foreach (IndicatorValueStruct iv in indicatorsProfitList)
            {
                _rtf.SetAlignmentRight();
                // Deviation is actual minus target: a history of 120 against a target of 100 gives
                // 20.00, and 80 against 100 gives -20.00. Without history the cell shows ' --- '.
                FillCell(_rtf, _style.txt9B, i + 2, 3, 
                                                StringUtil.RTFEncode(indicatorsProfitList[i].historyValue == null          ?   
                                                " --- " :
                                                ((double)(indicatorsProfitList[i].historyValue - indicatorsProfitList[i].targetValue)).ToString("#,##0.00")   ));
                _rtf.SetAlignmentCenter();
                // The last change is the later of the history and target dates. If both are
                // DateTime.MinValue, meaning neither a target nor a history entry existed, '---'
                // is printed instead of a date.
                lastModificationDateBudget = (indicatorsProfitList[i].historyModificationDate > indicatorsProfitList[i].targetModificationDate ? indicatorsProfitList[i].historyModificationDate : indicatorsProfitList[i].targetModificationDate);
                FillCell(_rtf, _style.txt9B, i + 2, 4, StringUtil.RTFEncode(lastModificationDateBudget == DateTime.MinValue ? "---" : lastModificationDateBudget.ToShortDateString()));
                i++;
            }
            _rtf.SetAlignmentRight();
            // Total row: goal from the target pass, actual from this pass, and deviation as actual
            // minus goal, e.g. 1,500.00 against 1,200.00 gives 300.00. The date cell is '---'.
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(indicatorsIncomesGoal.ToString("#,##0.00")));
            FillCell(_rtf, _style.txt9BBold, 1, 2, StringUtil.RTFEncode(indicatorsIncomesActual.ToString("#,##0.00")));
            FillCell(_rtf, _style.txt9BBold, 1, 3, StringUtil.RTFEncode((indicatorsIncomesActual - indicatorsIncomesGoal).ToString("#,##0.00")));
            _rtf.SetAlignmentCenter();
            FillCell(_rtf, _style.txt9BBold, 1, 4, StringUtil.RTFEncode("---"));
            _rtf.SetAlignmentLeft();
            // The actual table is shown only for state 'R'; states 'P' and 'V' get the message.
            if (getCustomReportSectionVisibleByState(apItem, 'R'))
            {
                rtf = rtf.Replace("TABELAINGRESOACTUAL", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'P') || getCustomReportSectionVisibleByState(apItem, 'V'))
            {
                rtf = rtf.Replace("TABELAINGRESOACTUAL", StringUtil.RTFEncode(outOfRangeValue));
            }
            //GASTOS ACTUALES
            properties.Clear();
            // Actual expense table: same steps as the income one, merging history into
            // indicatorsSpendingList, with totalSpending from the expense target table as its goal
            // total.
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'E');
            indicatorsSpendingsList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsSpendingsList.Count + 2;
            cols = 5;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 55, 15, 15, 15 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(expensesActualHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(expensesDeviationHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 4, StringUtil.RTFEncode(expensesLastModificationHeader));
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(expensesTotalHeader));
            double expensesSpendingActual = 0;
            targetValueResult = 0;
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsSpendingsList)
            {
                IList<Prj_ActionPlanIndicatorsHistory> targetHistoryList = new Prj_ActionPlanIndicatorsHistoryDao().ListByIndicator(indicatorsSpendingsList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                DateTime lastModificationDate = new DateTime();
                foreach (Prj_ActionPlanIndicatorsHistory indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        lastModificationDate = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                // The actual sum is added before the position lookup, a different order from the
                // income loop with the same result.
                expensesSpendingActual = expensesSpendingActual + targetValueResult;
                int pos = -1;
                foreach (IndicatorValueStruct iv in indicatorsSpendingList) 
                { 
                    if(iv.indicatorID == indicator.ID) 
                    { 
                        pos = indicatorsSpendingList.IndexOf(iv); 
                    } 
                } 
                if(pos!=-1)
                { 
                    indicatorValue.targetValue = indicatorsSpendingList[pos].targetValue; 
                    indicatorValue.targetModificationDate = indicatorsSpendingList[pos].targetModificationDate; 
                    indicatorValue.historyValue = targetValue; 
                    indicatorValue.indicatorID = indicatorsSpendingList[pos].indicatorID; 
                    indicatorValue.historyModificationDate = lastModificationDate; 
                    indicatorsSpendingList[pos] = indicatorValue; 
                } 
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsSpendingsList[i].Name));
                _rtf.SetAlignmentRight();
                _rtf.SetAlignmentLeft();
                i++;
            }
            i = 0;
            _rtf.SetAlignmentRight();
            foreach (IndicatorValueStruct iv in indicatorsSpendingList)
            {
                FillCell(_rtf, _style.txt9B, i + 2, 2, 
                                                    StringUtil.RTFEncode(indicatorsSpendingList[i].historyValue == null        ?   
                                                    " --- " :
                                                    ((double)indicatorsSpendingList[i].historyValue).ToString("#,##0.00")       ) );
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(indicatorsSpendingList[i].targetValue.ToString("#,##0.00")));
                i++;
            }
            _rtf.SetAlignmentLeft();
            i = 0;
            foreach (IndicatorValueStruct iv in indicatorsSpendingList)
            {
                _rtf.SetAlignmentRight();
                FillCell(_rtf, _style.txt9B, i + 2, 3, 
                                                    StringUtil.RTFEncode(indicatorsSpendingList[i].historyValue == null            ? 
                                                    " --- " :
                                                    ((double)(indicatorsSpendingList[i].historyValue - indicatorsSpendingList[i].targetValue)).ToString("#,##0.00")   ) );
                _rtf.SetAlignmentCenter();
                lastModificationDateBudget = (indicatorsSpendingList[i].historyModificationDate > indicatorsSpendingList[i].targetModificationDate ? indicatorsSpendingList[i].historyModificationDate : indicatorsSpendingList[i].targetModificationDate);
                FillCell(_rtf, _style.txt9B, i + 2, 4, StringUtil.RTFEncode(lastModificationDateBudget == DateTime.MinValue ? "---" : lastModificationDateBudget.ToShortDateString()));
                i++;
            }
            FillCell(_rtf, _style.txt9BBold, 1, 4, StringUtil.RTFEncode("---"));
            _rtf.SetAlignmentRight();
            // The goal total reuses totalSpending computed in the expense target section.
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(totalSpending.ToString("#,##0.00")));
            FillCell(_rtf, _style.txt9BBold, 1, 2, StringUtil.RTFEncode(expensesSpendingActual.ToString("#,##0.00")));
            FillCell(_rtf, _style.txt9BBold, 1, 3, StringUtil.RTFEncode((expensesSpendingActual - totalSpending).ToString("#,##0.00")));
            _rtf.SetAlignmentLeft();
            if (getCustomReportSectionVisibleByState(apItem, 'R'))
            {
               rtf = rtf.Replace("TABELAGASTOACTUAL", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'P') || getCustomReportSectionVisibleByState(apItem, 'V'))
            {
                rtf = rtf.Replace("TABELAGASTOACTUAL", StringUtil.RTFEncode(outOfRangeValue));
            }
            //NO ECONÓMICOS ACTUALES
            properties.Clear();
            // Non-economic actual table: six columns (name, remarks, target, actual, deviation,
            // trend), with data from row 1 and no total row.
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'O');
            indicatorsNoEconomicalList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsNoEconomicalList.Count + 1;
            cols = 6;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            _rtf.SetCellWidths(noEconomicalColumns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(noEconomicalDescriptionHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(expensesActualHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 4, StringUtil.RTFEncode(expensesDeviationHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 5, StringUtil.RTFEncode(noEconomicalTendenceHeader));
            targetValueResult = 0;
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsNoEconomicalList)
            {
                // Latest history value by date, with no date kept for this type.
                IList<Prj_ActionPlanIndicatorsHistory> targetHistoryList = new Prj_ActionPlanIndicatorsHistoryDao().ListByIndicator(indicatorsNoEconomicalList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                foreach (Prj_ActionPlanIndicatorsHistory indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                    }
                }
                if (targetValue.HasValue)
                {
                     targetValueResult = (double)targetValue.Value;
                }
                else 
                {
                    targetValueResult = 0;
                }
                int pos = -1;
                foreach (IndicatorValueStruct iv in noEconomicalsList)
                { 
                    if(iv.indicatorID == indicator.ID) 
                    { 
                        pos = noEconomicalsList.IndexOf(iv); 
                    } 
                }
                if (pos != -1)
                {
                    // The merged record is created new and holds only the target, the history
                    // value and the ID, so its dates stay at their defaults.
                    indicatorValue = new IndicatorValueStruct();
                    indicatorValue.targetValue = noEconomicalsList[pos].targetValue;
                    indicatorValue.historyValue = targetValue;
                    indicatorValue.indicatorID = noEconomicalsList[pos].indicatorID;
                    noEconomicalsList[pos] = indicatorValue;
                }
                FillCell(_rtf, _style.txt9B, i + 1, 0, StringUtil.RTFEncode(indicatorsNoEconomicalList[i].Name));
                FillCell(_rtf, _style.txt9B, i + 1, 1, StringUtil.RTFEncode(indicatorsNoEconomicalList[i].Remarks));
                string tendencyValue = " ";
                if (indicatorsNoEconomicalList[i].Trend == 'I')
                {
                    tendencyValue = noEconomicalTendenceIncreasing;
                }
                if (indicatorsNoEconomicalList[i].Trend == 'S')
                {
                    tendencyValue = noEconomicalTendenceStable;
                }
                if (indicatorsNoEconomicalList[i].Trend == 'D')
                {
                    tendencyValue = noEconomicalTendenceDecreasing;
                }
                FillCell(_rtf, _style.txt9B, i + 1, 5, StringUtil.RTFEncode(tendencyValue));
                i++;
            }
            i = 0;
            // Here a null history prints ' --- ' in the actual column and a zero target prints
            // '---' in the target column, as in the target table.
            _rtf.SetAlignmentCenter();
            foreach (IndicatorValueStruct iv in noEconomicalsList)
            {
                FillCell(_rtf, _style.txt9B, i + 1, 3, StringUtil.RTFEncode(noEconomicalsList[i].historyValue == null    ? 
                                                                                                                        " --- " : 
                                                                                                                        ((double)noEconomicalsList[i].historyValue).ToString("#,##0.00")));
                FillCell(_rtf, _style.txt9B, i + 1, 2, StringUtil.RTFEncode(noEconomicalsList[i].targetValue != 0     ? 
                                                                                                                        noEconomicalsList[i].targetValue.ToString("#,##0.00") : 
                                                                                                                        "---"));
                i++;
            }
            _rtf.SetAlignmentLeft();
            i = 0;
            foreach (IndicatorValueStruct iv in noEconomicalsList)
            {
                // Deviation is history minus target. With a target of 0 and a history of 7 the
                // cell shows 7.00, even though the target cell shows '---'.
                FillCell(_rtf, _style.txt9B, i + 1, 4, StringUtil.RTFEncode(noEconomicalsList[i].historyValue == null    ?
                                                                                                                       " --- " :
                                                                                                                       ((double)noEconomicalsList[i].historyValue - noEconomicalsList[i].targetValue).ToString("#,##0.00")     ));   
                i++;
            }
            // Shown only for state 'R'; states 'P' and 'V' get the message.
            if (getCustomReportSectionVisibleByState(apItem, 'R'))
            {
                rtf = rtf.Replace("TABELANOECONOMICOSACTUAL", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'P') || getCustomReportSectionVisibleByState(apItem, 'V'))
            {
               rtf = rtf.Replace("TABELANOECONOMICOSACTUAL", StringUtil.RTFEncode(outOfRangeValue));
            }
            //CLIENTE ACTUAL
            //INGRESOS
            properties.Clear();
            // Client actual income table: type 'C' history values are merged into profitsList, and
            // profitsTotalGoal from the client target table supplies the goal total.
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'C');
            indicatorsIncomesList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsIncomesList.Count + 2;
            cols = 5;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            double incomesProfitsActual = 0;
            targetValueResult = 0;
            columns = new int[] { 55, 15, 15, 15 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(expensesActualHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(expensesDeviationHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 4, StringUtil.RTFEncode(expensesLastModificationHeader));
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(incomesTotalHeader));
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsIncomesList)
            {
                IList<Prj_ActionPlanIndicatorsHistory> targetHistoryList = new Prj_ActionPlanIndicatorsHistoryDao().ListByIndicator(indicatorsIncomesList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                DateTime lastModificationDate = new DateTime();
                foreach (Prj_ActionPlanIndicatorsHistory indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        lastModificationDate = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                int pos = -1; 
                foreach (IndicatorValueStruct iv in profitsList) 
                { 
                    if(iv.indicatorID == indicator.ID) 
                    { 
                        pos = profitsList.IndexOf(iv); 
                    } 
                } 
                if(pos != -1) 
                { 
                    indicatorValue.targetValue = profitsList[pos].targetValue; 
                    indicatorValue.targetModificationDate = profitsList[pos].targetModificationDate; 
                    indicatorValue.historyValue = targetValue; 
                    indicatorValue.indicatorID = profitsList[pos].indicatorID;
                    indicatorValue.historyModificationDate = lastModificationDate; 
                    profitsList[pos] = indicatorValue; 
                } 
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsIncomesList[i].Name));
                _rtf.SetAlignmentRight();
                incomesProfitsActual = incomesProfitsActual + targetValueResult;
                _rtf.SetAlignmentLeft();
                i++;
            }
            i = 0;
            _rtf.SetAlignmentRight();
            // Target and actual columns come from profitsList in its own order, starting at row 2.
            foreach (IndicatorValueStruct iv in profitsList)
            {
                FillCell(_rtf, _style.txt9B, i + 2, 2, 
                                                StringUtil.RTFEncode(profitsList[i].historyValue == null            ? 
                                                " --- " : 
                                                ((double)profitsList[i].historyValue).ToString("#,##0.00")          ) );
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(profitsList[i].targetValue.ToString("#,##0.00")));
                i++;
            }
            _rtf.SetAlignmentRight();
            i = 0;
            foreach (IndicatorValueStruct iv in profitsList)
            {
                _rtf.SetAlignmentRight();                               
                FillCell(_rtf, _style.txt9B, i + 2, 3, 
                                                StringUtil.RTFEncode(profitsList[i].historyValue == null          ?   
                                                " --- " :
                                                ((double)(profitsList[i].historyValue - profitsList[i].targetValue)).ToString("#,##0.00")   ));
                _rtf.SetAlignmentCenter();
                // Later of the two dates, or '---' when both are at the minimum, as in the actual
                // income table.
                lastModificationDateBudget = (profitsList[i].historyModificationDate > profitsList[i].targetModificationDate ? profitsList[i].historyModificationDate : profitsList[i].targetModificationDate);
                FillCell(_rtf, _style.txt9B, i + 2, 4, StringUtil.RTFEncode(lastModificationDateBudget == DateTime.MinValue ? "---" : lastModificationDateBudget.ToShortDateString()));
                i++;
            }
            FillCell(_rtf, _style.txt9BBold, 1, 4, StringUtil.RTFEncode("---"));
            _rtf.SetAlignmentRight();
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(profitsTotalGoal.ToString("#,##0.00")));
            FillCell(_rtf, _style.txt9BBold, 1, 2, StringUtil.RTFEncode(incomesProfitsActual.ToString("#,##0.00")));
            // Deviation total is actual minus goal, e.g. 900.00 against 1,000.00 gives -100.00.
            FillCell(_rtf, _style.txt9BBold, 1, 3, StringUtil.RTFEncode((incomesProfitsActual - profitsTotalGoal).ToString("#,##0.00")));
            _rtf.SetAlignmentLeft();
            if (getCustomReportSectionVisibleByState(apItem, 'R'))
            {
                rtf = rtf.Replace("TABELINCOMEHISTORYCLIENT", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'P') || getCustomReportSectionVisibleByState(apItem, 'V'))
            {
                rtf = rtf.Replace("TABELINCOMEHISTORYCLIENT", StringUtil.RTFEncode(outOfRangeValue));
            }
            //GASTOS
            properties.Clear();
            // Client actual expense table: type 'D' history values are merged into spendingsList,
            // and spendingsTotalGoal supplies the goal total.
            properties.Add("ActionPlanItem", apItem);
            properties.Add("Type", 'D');
            indicatorsSpendingsList = new Prj_ActionPlanIndicatorDao().ListByProperties(properties);
            rows = indicatorsSpendingsList.Count + 2;
            cols = 5;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 55, 15, 15, 15 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(incomesGoalHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(expensesActualHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(expensesDeviationHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 4, StringUtil.RTFEncode(expensesLastModificationHeader));
            FillCell(_rtf, _style.txt9BBold, 1, 0, StringUtil.RTFEncode(expensesTotalHeader));
            double expensesProfitsActual = 0;
            targetValueResult = 0;
            i = 0;
            foreach (Prj_ActionPlanIndicator indicator in indicatorsSpendingsList)
            {
                IList<Prj_ActionPlanIndicatorsHistory> targetHistoryList = new Prj_ActionPlanIndicatorsHistoryDao().ListByIndicator(indicatorsSpendingsList[i]);
                DateTime targetDate = new DateTime(1, 1, 1);
                double? targetValue = null;
                DateTime lastModificationDate = new DateTime();
                foreach (Prj_ActionPlanIndicatorsHistory indicatorTarget in targetHistoryList)
                {
                    if (targetDate < indicatorTarget.Date)
                    {
                        targetDate = indicatorTarget.Date;
                        targetValue = indicatorTarget.Value;
                        lastModificationDate = indicatorTarget.Date;
                    }
                }
                targetValueResult = targetValue.HasValue ? (double)targetValue.Value : 0;
                expensesProfitsActual = expensesProfitsActual + targetValueResult;
                int pos = -1; 
                foreach (IndicatorValueStruct iv in spendingsList) 
                { 
                    if(iv.indicatorID == indicator.ID) 
                    { 
                        pos = spendingsList.IndexOf(iv); 
                    } 
                } 
                if(pos != -1) 
                { 
                    indicatorValue.targetValue = spendingsList[pos].targetValue; 
                    indicatorValue.targetModificationDate = spendingsList[pos].targetModificationDate; 
                    indicatorValue.historyValue = targetValue; 
                    indicatorValue.indicatorID = spendingsList[pos].indicatorID; 
                    indicatorValue.historyModificationDate = lastModificationDate; 
                    // The record keeps its target data and now also holds the latest history value
                    // and its date for the columns written below.
                    spendingsList[pos] = indicatorValue; 
                }
                FillCell(_rtf, _style.txt9B, i + 2, 0, StringUtil.RTFEncode(indicatorsSpendingsList[i].Name));
                _rtf.SetAlignmentRight();                
                _rtf.SetAlignmentLeft();
                i++;
            }
            i = 0;
            _rtf.SetAlignmentRight();
            foreach (IndicatorValueStruct iv in spendingsList)
            {
                FillCell(_rtf, _style.txt9B, i + 2, 2, 
                                                StringUtil.RTFEncode(spendingsList[i].historyValue == null            ?                                                
                                                " --- " : 
                                                ((double)spendingsList[i].historyValue).ToString("#,##0.00")          ) );
                FillCell(_rtf, _style.txt9B, i + 2, 1, StringUtil.RTFEncode(spendingsList[i].targetValue.ToString("#,##0.00")));
                i++;
            }
            _rtf.SetAlignmentLeft();
            i = 0;
            foreach (IndicatorValueStruct iv in spendingsList)
            {
                _rtf.SetAlignmentRight();
                FillCell(_rtf, _style.txt9B, i + 2, 3, 
                                                StringUtil.RTFEncode(spendingsList[i].historyValue == null            ? 
                                                " --- " :
                                                ((double)(spendingsList[i].historyValue - spendingsList[i].targetValue)).ToString("#,##0.00")   ));
                _rtf.SetAlignmentCenter();
                lastModificationDateBudget = (spendingsList[i].historyModificationDate > spendingsList[i].targetModificationDate ? spendingsList[i].historyModificationDate : spendingsList[i].targetModificationDate);
                FillCell(_rtf, _style.txt9B, i + 2, 4, StringUtil.RTFEncode(lastModificationDateBudget == DateTime.MinValue ? "---" : lastModificationDateBudget.ToShortDateString()));
                i++;
            }
            FillCell(_rtf, _style.txt9BBold, 1, 4, StringUtil.RTFEncode("---"));
            _rtf.SetAlignmentRight();
            FillCell(_rtf, _style.txt9BBold, 1, 1, StringUtil.RTFEncode(spendingsTotalGoal.ToString("#,##0.00")));
            FillCell(_rtf, _style.txt9BBold, 1, 2, StringUtil.RTFEncode(expensesProfitsActual.ToString("#,##0.00")));
            // Deviation total is actual minus goal, printed with the same two-decimal format as
            // the rows.
            FillCell(_rtf, _style.txt9BBold, 1, 3, StringUtil.RTFEncode((expensesProfitsActual - spendingsTotalGoal).ToString("#,##0.00")));
            _rtf.SetAlignmentLeft();
            if (getCustomReportSectionVisibleByState(apItem, 'R'))
            {
                rtf = rtf.Replace("TABLEEXPENSESHISTORYCLIENT", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'P') || getCustomReportSectionVisibleByState(apItem, 'V'))
            {
                rtf = rtf.Replace("TABLEEXPENSESHISTORYCLIENT", StringUtil.RTFEncode(outOfRangeValue));
            }

            // Short CV block built from the same participant links as the tables above.
            Orh_Emp_EmployeeShortCV empCV = null;
            SyrerenXMLReadings syrerenReader = null;
            string shortCVcontent = "";

            // A CV section is added for each link whose employee has status 'A' or 'X' and a
            // stored short CV with RawXml.
            foreach (R_ActionPlanItem_Employee apitem_employee in apitem_employee_List) 
            {
                employee = new Orh_Emp_EmployeeDao().Load(apitem_employee.EmployeeID);
                if (employee.Status == 'A' || employee.Status == 'X') 
                {
                    empCV = new Orh_Emp_EmployeeShortCVDao().Load(apitem_employee.EmployeeID);

                    if (empCV != null && empCV.RawXml != null)
                    {
                        // The raw XML is read by SyrerenXMLReadings and passed with the employee
                        // and captions to StringUtil.RTFPersonCV; its result is appended as RTF.
                        syrerenReader = new SyrerenXMLReadings(empCV.RawXml, false);

                        shortCVcontent += StringUtil.RTFPersonCV(employee, syrerenReader, formationText,
                                                                 areasText, trajectoryText, publicationsText);
                    }
                }
                // Three encoded newlines follow every link, whether or not a CV was added, so
                // skipped employees still add spacing.
                shortCVcontent += StringUtil.RTFEncode("\n\n\n");
            }

            // shortCVcontent is inserted as built, without a further RTFEncode call.
            rtf = rtf.Replace("<SHORTCV>", shortCVcontent);



            string dedicationContent = "";
            // RTFSyrerenDedication builds the dedication block from the project, the whole
            // participant list and the captions; its output is inserted as returned.
            dedicationContent += RTFSyrerenDedication(apItem, apitem_employee_List, investigatorText, dedicationPlanningText,
                investedEffortText, InitialDateText, EndDateText);
            rtf = rtf.Replace("<DEDICATIONS>", dedicationContent);
          
            // Documents table: the DataTable supplies IDs and names, and each document is then
            // loaded by pk_ActionPlanDocumentID to read its type, date and description.
            DataTable documentTable = new Prj_ActionPlanDocumentDao().GetPrj_ActionPlanDocuments_ListAllDocumentsByProject(apItem.ID, true);
            rows = (documentTable.Rows.Count + 1);
            cols = 4;
            _rtf.CreateTable(rows, cols);
            _rtf.SetTableWidthPercentage(100);
            columns = new int[] { 40, 20, 10, 30 };
            _rtf.SetCellWidths(columns);
            for (int j = 0; j < cols; j++)
                _rtf.SetCellBackground(0, j, "#1f4a76");
            _rtf.SetBorderColourWhite();
            _rtf.SetFontStyle(_style.txt11B);
            // Headers reuse the indicator caption variables for the name, type, date and
            // description columns.
            FillCell(_rtf, _style.txt9WBold, 0, 0, StringUtil.RTFEncode(indicatorsRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 1, StringUtil.RTFEncode(indicatorsttypeRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 2, StringUtil.RTFEncode(indicatorsdateRowHeader));
            FillCell(_rtf, _style.txt9WBold, 0, 3, StringUtil.RTFEncode(indicatorsvalueRowHeader));
            // i starts at 1 because row 0 holds the headers.
            i = 1;
            Prj_ActionPlanDocument tempDoc = null;
            foreach (DataRow r in documentTable.Rows)
            {
                tempDoc = new Prj_ActionPlanDocumentDao().Load(Convert.ToInt32(r["pk_ActionPlanDocumentID"]));
                FillCell(_rtf, _style.txt9B, i, 0, StringUtil.RTFEncode(r["ActionPlanDocumentName"].ToString()));
                // When the document has no type, column 1 is not filled.
                if (tempDoc.Type != null) 
                {
                    FillCell(_rtf, _style.txt9B, i, 1, StringUtil.RTFEncode(tempDoc.Type.Name));                
                }
                // '{0:d}' prints LastUpdate with the culture's short date pattern.
                FillCell(_rtf, _style.txt9B, i, 2, StringUtil.RTFEncode(String.Format("{0:d}", tempDoc.LastUpdate)));
                FillCell(_rtf, _style.txt9B, i, 3, StringUtil.RTFEncode(tempDoc.Description != null ? tempDoc.Description.ToString() : ""));
                i++;
            }
            // Documents are shown for state 'R' or 'P' and the message for 'V'.
            if (getCustomReportSectionVisibleByState(apItem, 'R') || getCustomReportSectionVisibleByState(apItem, 'P'))
            {
                rtf = rtf.Replace("TABELADOCUMENTS", _rtf.GetTableCode());
            }
            else if (getCustomReportSectionVisibleByState(apItem, 'V'))
            {
                rtf = rtf.Replace("TABELADOCUMENTS", StringUtil.RTFEncode(outOfRangeValue));
            }
            // Returns the template with every token reached above replaced. A token whose state
            // checks all failed stays as written.
            return rtf;
        }
    }
}
