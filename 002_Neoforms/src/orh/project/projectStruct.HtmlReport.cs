/*
 * Builds an HTML report for one project: it loads a template file from the html\project folder
 * under the application's startup path and replaces its $...$ tokens with label strings and
 * project data. BuildAndReturnHTMLReport reads the project record and a set of system-option flags
 * first. It then fills the template in a fixed order: header and general info, a features block,
 * planned dates and duration, the participant and responsible tables, the optional resources,
 * suppliers, outputs, description and methodology sections, and finally objectives. Free text
 * taken from the project is HTML-encoded and its Environment.NewLine breaks become <br>.
 * BuildHTMLReport hands the finished string to the embedded browser control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using System.IO;
using System.Net;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        /// <summary>
        /// Build report
        /// </summary>
        public string BuildAndReturnHTMLReport(int proyID)
        {
            // InitializeLabels runs only while rm is null, so it happens once before the first
            // report and is skipped on later calls; it must run before any projectStruct_report_*
            // string is read below.
            if(rm == null)
            {
                this.InitializeLabels();
            }
            // edited starts as a fresh instance, so if the query below finds no project with this
            // ID, the later property reads go to this empty object instead of a null reference.
            Prj_ActionPlanItem edited = new Prj_ActionPlanItem();
            // Every optional section starts hidden; a flag turns true only when its system option
            // equals "Y".
            bool show_resources = false, show_providers = false, show_outputs = false, show_antecedents = false, show_methodology=false, features=false;
            // duration stays 0 unless both planned dates are present.
            int duration = 0;            
            // The DAO calls in this block run while this NHSession object is alive, and it is
            // disposed at the closing brace; each later lookup opens its own NHSession in the same
            // way.
            using (new NHSession())
            {
                // The first dictionary filters the project list by primary key.
                Dictionary<string, object> dic_proy = new Dictionary<string, object>();
                dic_proy.Add("ID", proyID);
                // The second dictionary passes the same value 2 for each of the seven category
                // properties; both dictionaries go to ListByProperties together.
                Dictionary<string, object> dic_cats = new Dictionary<string, object>();
                dic_cats.Add("ParticipationType", 2);
                dic_cats.Add("NotificationType", 2);
                dic_cats.Add("CenterType", 2);
                dic_cats.Add("FinancialType", 2);
                dic_cats.Add("IniciativeType", 2);
                dic_cats.Add("ProjectType", 2);
                dic_cats.Add("ScopeType", 2);
                List<Prj_ActionPlanItem> projects = new Prj_ActionPlanItemDao().ListByProperties(dic_proy, dic_cats);
                // When several rows come back, only the first one is used; with none, edited keeps
                // its empty default.
                if (projects.Count > 0)
                {
                    edited = projects[0];
                }
                    // Each EqualValue call compares one named option with "Y"; any other value
                    // leaves the matching flag false.
                    Gen_SystemOptionDao so_dao=new Gen_SystemOptionDao();
                   
                    if (so_dao.EqualValue("WEB_CFG_PRJSHOWFEATURES", "Y"))
                    {
                        features = true;
                    }
                    if (so_dao.EqualValue("WEB_CFG_PRJSHOWRESOURCES", "Y"))
                    {
                        show_resources = true;
                    }
                    if (so_dao.EqualValue("WEB_CFG_PRJSHOWSUPPLIERS", "Y"))
                    {
                        show_providers = true;
                    }
                    if (so_dao.EqualValue("WEB_CFG_PRJSHOWOUTPUTS", "Y"))
                    {
                        show_outputs = true;
                    }
                    if (so_dao.EqualValue("WEB_CFG_PRJSHOWANTECEDENTS", "Y"))
                    {
                        show_antecedents = true;
                    }
    
                    if (so_dao.EqualValue("WEB_CFG_PRJSHOWTABMETHODOLOGY", "Y"))
                    {
                        show_methodology = true;
                    }
            }

            // The template path is built from Application.StartupPath, so the
            // html\project\project.html file must sit beside the executable; StreamReader throws
            // if the file is not there.
            StreamReader re = new StreamReader(Application.StartupPath + "\\html\\project\\project.html");
            string body_report = re.ReadToEnd();
            re.Close();

            // Each optional block is a fragment with its own tokens; the fragment is filled first
            // and then swapped into body_report for its *_SECTION$ token.
            string block_resource = "<p><strong>$LABEL_RESOURCES$</strong></p><p>$LABEL_RESOURCES_VALUE$</p><br />";
            string block_supplier = "<p><strong>$LABEL_PROVIDER$</strong></p><p>$LABEL_PROVIDERS_VALUE$</p><br />";
            string block_output = "<h2>$LABEL_PROJECT_OUTPUTS$</h2><p>$LABEL_OUTPUTS_VALUE$</p><br /><br />";
            string block_Description = "<h2>$DESCRIPTION$</h2><p><strong>$LABEL_BACKGROUNDPROY$</strong></p><p>$LABEL_BACKGROUNDPROY_VALUE$</p><br /><p><strong>$LABEL_DESCRIPTIONPROY$</strong></p><p>$LABEL_DESCRIPTIONPROY_VALUE$</p>";
            string block_Objectives = "<h2>$OBJECTIVES$</h2><p>$LABEL_PROJECT_OBJECTIVES_VALUE$</p><br /></br>";
            string block_methodology= "<h2>$METODOLOGY$</h2><p><strong>$LABEL_PURPOSEPROY$</strong></p><p>$LABEL_PURPOSEPROY_VALUE$</p><br />";
            // The full features list has seven lines, each a label token followed by a _VALUE$
            // token. The closing $ keeps a label token such as $LABEL_SCOPEPROY$ from matching
            // inside $LABEL_SCOPEPROY_VALUE$, so the two can be replaced in either order.
            string block_features = "<h2>$LABEL_FEATURES$</h2><ul style='margin-top:10px;'><li><strong>$LABEL_TYPEPROYFIN$</strong>: $LABEL_TYPEPROYFIN_VALUE$</li><li><strong>$LABEL_TYPEFINANPROY$</strong>: $LABEL_TYPEFINANPROY_VALUE$</li><li><strong>$LABEL_INICIATIVEPROY$</strong>: $LABEL_INICIATIVEPROY_VALUE$</li> <li><strong>$LABEL_SCOPEPROY$</strong>: $LABEL_SCOPEPROY_VALUE$</li> <li><strong>$LABEL_CALLPROY$</strong>: $LABEL_CALLPROY_VALUE$</li> <li><strong>$LABEL_PARTICIPROY$</strong>: $LABEL_PARTICIPROY_VALUE$</li><li><strong>$LABEL_TYPEBUDGET$</strong>: $LABEL_TYPEBUDGET_VALUE$</li></ul><br/>";
            // This reduced features block, with only the budget line, is used when the features
            // option is off.
            string block_features_nofeatures = "<h2>$LABEL_FEATURES$</h2><ul style='margin-top:10px;'><li><strong>$LABEL_TYPEBUDGET$</strong>: $LABEL_TYPEBUDGET_VALUE$</li></ul><br/>";
        
            
            body_report = body_report.Replace("$LABEL_TITLE_LONG$", this.projectStruct_report_TitleLong);
            // string.Replace changes every occurrence in the template. Example: a LongTitle of "A
            // & B\r\nPhase 2" becomes "A &amp; B<br>Phase 2". A bare "\n" without "\r" is not
            // matched by Environment.NewLine on Windows and stays as it is.
            body_report = body_report.Replace("$PROJECT_NAME$", edited.LongTitle != null ? WebUtility.HtmlEncode(edited.LongTitle).Replace(Environment.NewLine, "<br>") : "");
           
            body_report = body_report.Replace("$GENERALINFO$", this.projectStruct_report_GeneralInfo);
            body_report = body_report.Replace("$LABEL_ACRONIMO$", this.projectStruct_report_Acronimo);
            body_report = body_report.Replace("$LABEL_ACRONIMO_VALUE$", edited.Name != null ? WebUtility.HtmlEncode(edited.Name).Replace(Environment.NewLine, "<br>") : "");
            body_report = body_report.Replace("$LABEL_UNITY$", this.projectStruct_report_Unity);
            // For the unit, a missing CenterType or an ID with no administration item both leave
            // the value empty. The features lines below use projectStruct_report_strNotFilled in
            // the same two cases.
            if (edited.CenterType != null)
            {
                using (new NHSession())
                {
                    Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.CenterType.ID);
                    if (item != null)
                    {
                        body_report = body_report.Replace("$LABEL_UNITY_VALUE$", WebUtility.HtmlEncode(item.Name));
                    }
                    else
                    {
                        body_report = body_report.Replace("$LABEL_UNITY_VALUE$", "");
                    }
                }
            }
            else
            {
                body_report = body_report.Replace("$LABEL_UNITY_VALUE$", "");
            }

                       

            // With features on, each of the seven lines uses the same pattern: put in the label,
            // then look up the linked administration item by ID through GetEncryptedOrNot. Its
            // encoded Name is used, or strNotFilled when the link is null or the lookup returns
            // null.
            if (features)
            {
                block_features = block_features.Replace("$LABEL_FEATURES$", this.projectStruct_report_Features);
                block_features = block_features.Replace("$LABEL_TYPEPROYFIN$", this.projectStruct_report_TypeProyFin);
                // Each lookup opens its own short NHSession, because the first session was
                // disposed when its block ended.
                if (edited.ProjectType != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.ProjectType.ID);
                        if (item != null)
                        {
                            block_features = block_features.Replace("$LABEL_TYPEPROYFIN_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features = block_features.Replace("$LABEL_TYPEPROYFIN_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features = block_features.Replace("$LABEL_TYPEPROYFIN_VALUE$", this.projectStruct_report_strNotFilled);
                }

                block_features = block_features.Replace("$LABEL_TYPEFINANPROY$", this.projectStruct_report_TypeFinanProy);
                if (edited.FinancialType != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.FinancialType.ID);
                        if (item != null)
                        {
                            block_features = block_features.Replace("$LABEL_TYPEFINANPROY_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features = block_features.Replace("$LABEL_TYPEFINANPROY_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features = block_features.Replace("$LABEL_TYPEFINANPROY_VALUE$", this.projectStruct_report_strNotFilled);
                }

                block_features = block_features.Replace("$LABEL_INICIATIVEPROY$", this.projectStruct_report_IniciativeProy);
                if (edited.IniciativeType != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.IniciativeType.ID);
                        if (item != null)
                        {
                            block_features = block_features.Replace("$LABEL_INICIATIVEPROY_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features = block_features.Replace("$LABEL_INICIATIVEPROY_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features = block_features.Replace("$LABEL_INICIATIVEPROY_VALUE$", this.projectStruct_report_strNotFilled);
                }

                block_features = block_features.Replace("$LABEL_SCOPEPROY$", this.projectStruct_report_ScopeProy);
                if (edited.ScopeType != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.ScopeType.ID);
                        if (item != null)
                        {
                            block_features = block_features.Replace("$LABEL_SCOPEPROY_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features = block_features.Replace("$LABEL_SCOPEPROY_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features = block_features.Replace("$LABEL_SCOPEPROY_VALUE$", this.projectStruct_report_strNotFilled);
                }

                block_features = block_features.Replace("$LABEL_CALLPROY$", this.projectStruct_report_CallProy);
                if (edited.NotificationType != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.NotificationType.ID);
                        if (item != null)
                        {
                            block_features = block_features.Replace("$LABEL_CALLPROY_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features = block_features.Replace("$LABEL_CALLPROY_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features = block_features.Replace("$LABEL_CALLPROY_VALUE$", this.projectStruct_report_strNotFilled);
                }

                block_features = block_features.Replace("$LABEL_PARTICIPROY$", this.projectStruct_report_PartipaProy);
                if (edited.ParticipationType != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.ParticipationType.ID);
                        if (item != null)
                        {
                            block_features = block_features.Replace("$LABEL_PARTICIPROY_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features = block_features.Replace("$LABEL_PARTICIPROY_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features = block_features.Replace("$LABEL_PARTICIPROY_VALUE$", this.projectStruct_report_strNotFilled);
                }

                // The budget label is the literal "PARTIDA" rather than one of the
                // projectStruct_report_* strings, in both the features and the reduced branch.
                block_features = block_features.Replace("$LABEL_TYPEBUDGET$", "PARTIDA");
                // The budget line is filled the same way as the other features lines, from
                // edited.BudgetEntry.
                if (edited.BudgetEntry != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.BudgetEntry.ID);
                        if (item != null)
                        {
                            block_features = block_features.Replace("$LABEL_TYPEBUDGET_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features = block_features.Replace("$LABEL_TYPEBUDGET_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features = block_features.Replace("$LABEL_TYPEBUDGET_VALUE$", this.projectStruct_report_strNotFilled);
                }

                // Exactly one of the two feature blocks replaces $FEATURES_SECTION$, depending on
                // the WEB_CFG_PRJSHOWFEATURES option.
                body_report = body_report.Replace("$FEATURES_SECTION$", block_features);
            }
            else
            {
                // Without the features option, only the heading and the budget line are filled;
                // the other six feature values are never looked up.
                block_features_nofeatures = block_features_nofeatures.Replace("$LABEL_FEATURES$", this.projectStruct_report_Features);
                block_features_nofeatures = block_features_nofeatures.Replace("$LABEL_TYPEBUDGET$", "PARTIDA");
                if (edited.BudgetEntry != null)
                {
                    using (new NHSession())
                    {
                        Gen_AdministrationItem item = new Gen_AdministrationItemDao().GetEncryptedOrNot(edited.BudgetEntry.ID);
                        if (item != null)
                        {
                            block_features_nofeatures = block_features_nofeatures.Replace("$LABEL_TYPEBUDGET_VALUE$", WebUtility.HtmlEncode(item.Name));
                        }
                        else
                        {
                            block_features_nofeatures = block_features_nofeatures.Replace("$LABEL_TYPEBUDGET_VALUE$", this.projectStruct_report_strNotFilled);
                        }
                    }
                }
                else
                {
                    block_features_nofeatures = block_features_nofeatures.Replace("$LABEL_TYPEBUDGET_VALUE$", this.projectStruct_report_strNotFilled);
                }

                body_report = body_report.Replace("$FEATURES_SECTION$", block_features_nofeatures);
          
            }

            body_report = body_report.Replace("$LABEL_PLAN$", this.projectStruct_report_Plan);
            
            body_report = body_report.Replace("$LABEL_DATEINITPROY$", this.projectStruct_report_DateInitProy);
            // ToString uses the current culture, and Split(' ')[0] keeps the text before the first
            // space, which drops the time part. Example: a value shown as "d/m/y 0:00:00" yields
            // only "d/m/y". A missing date shows strNotFilled.
            body_report = body_report.Replace("$LABEL_DATEINITPROY_VALUE$", edited.PlannedStart.HasValue ? edited.PlannedStart.Value.ToString().Split(' ')[0] : this.projectStruct_report_strNotFilled);
            body_report = body_report.Replace("$LABEL_DATEENDPROY$", this.projectStruct_report_DateEndProy);
            body_report = body_report.Replace("$LABEL_DATEENDPROY_VALUE$", edited.PlannedEnd.HasValue ? edited.PlannedEnd.Value.ToString().Split(' ')[0] : this.projectStruct_report_strNotFilled);
            body_report = body_report.Replace("$LABEL_DURATIONPROY$", this.projectStruct_report_DurationProy);
            // TimeSpan.Days counts whole days between the two values, so a start on day 1 and an
            // end on day 31 of the same month gives 30. If either date is missing the result is 0,
            // and an end before the start gives a negative number.
            duration = edited.PlannedEnd.HasValue && edited.PlannedStart.HasValue ? (edited.PlannedEnd.Value.Subtract(edited.PlannedStart.Value)).Days : 0;
            // The count is always printed with the days label, so a missing date reads as "0"
            // followed by that label rather than strNotFilled.
            body_report = body_report.Replace("$LABEL_DURATIONPROY_VALUE$", duration.ToString() + " " + this.projectStruct_report_Days);

            body_report = body_report.Replace("$LABEL_PARCITIPANTS$", this.projectStruct_report_Participants);
            
            // The participant rows come back as a DataTable. The loop below reads its EmpSurname,
            // EmpName, RolName, IntCategory and pk_EmpID columns.
            System.Data.DataTable allParticipants = new R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(proyID);
            string part_name = "";
            string func_name = "";
            string rol_name = "";
            // A null table or a table with no rows both put strNotFilled in place of the
            // participant table.
            if (allParticipants != null)
            {
                if (allParticipants.Rows.Count > 0)
                {
                    string parStr = "";
                    string respStr = "";
                    // When Program.CompanyName matches the literal checked here, both tables get a
                    // third column for the role; otherwise they have only name and function
                    // columns. The same test is repeated for each row and for the responsible row,
                    // so headers and rows agree.
                    if (Program.CompanyName == "SYREREN")
                    {
                        parStr = "<table border='1' bordercolor='#003366' rules='all' cellspacing='1' cellpadding='4' style='font : normal 11px/1.3em Verdana, Helvetica, sans-serif;color:#2a3845;width:700px; border-collapse:collapse;'><tr><td style='width:200px; color:#fff;' bgcolor='009de0'>$LABEL_PARTICIPANTS_ASIG$</td><td style='width:150px; color:#fff;' bgcolor='#009de0'>$LABEL_FUNCTION_PAR$</td><td style='width:150px; color:#fff;' bgcolor='009de0'>$LABEL_ROL_PAR$</td></tr>";
                        respStr = "<table border='1' bordercolor='#003366' rules='all' cellspacing='1' cellpadding='4' style='font : normal 11px/1.3em Verdana, Helvetica, sans-serif;color:#2a3845;width:700px; border-collapse:collapse;'><tr><td style='width:200px; color:#fff;' bgcolor='009de0'>$LABEL_RESPONSIBLE_ASIG$</td><td style='width:150px; color:#fff;' bgcolor='#009de0'>$LABEL_FUNCTION_PAR$</td><td style='width:150px; color:#fff;' bgcolor='009de0'>$LABEL_ROL_PAR$</td></tr>";
                    }
                    else
                    {
                        parStr = "<table border='1' bordercolor='#003366' rules='all' cellspacing='1' cellpadding='4' style='font : normal 11px/1.3em Verdana, Helvetica, sans-serif;color:#2a3845;width:700px; border-collapse:collapse;'><tr><td style='width:200px; color:#fff;' bgcolor='009de0'>$LABEL_PARTICIPANTS_ASIG$</td><td style='width:150px; color:#fff;' bgcolor='#009de0'>$LABEL_FUNCTION_PAR$</td></tr>";
                        respStr = "<table border='1' bordercolor='#003366' rules='all' cellspacing='1' cellpadding='4' style='font : normal 11px/1.3em Verdana, Helvetica, sans-serif;color:#2a3845;width:700px; border-collapse:collapse;'><tr><td style='width:200px; color:#fff;' bgcolor='009de0'>$LABEL_RESPONSIBLE_ASIG$</td><td style='width:150px; color:#fff;' bgcolor='#009de0'>$LABEL_FUNCTION_PAR$</td></tr>";
                    }

                    // resp_employee keeps the last row whose employee ID equals the project's
                    // Responsible ID; it stays null when no row matches or no Responsible is set.
                    System.Data.DataRow resp_employee = null;
                    foreach (System.Data.DataRow employee in allParticipants.Rows)
                    {
                        // The display name is built as "Surname, Name" before encoding, so a row
                        // with Surname "Díaz" and Name "Ana" shows "Díaz, Ana".
                        part_name = WebUtility.HtmlEncode(employee["EmpSurname"].ToString() + ", " + employee["EmpName"].ToString());
                        rol_name = WebUtility.HtmlEncode(employee["RolName"].ToString());
                        // The role is encoded first, and only an empty result is replaced by
                        // strNotFilled, which is inserted without encoding.
                        if (string.IsNullOrEmpty(rol_name))
                        {
                            rol_name = this.projectStruct_report_strNotFilled;
                        }
                        // The && check skips the ID conversion when no Responsible is set.
                        // Otherwise pk_EmpID must convert to an integer for every row, or
                        // Convert.ToInt32 throws.
                        if (edited.Responsible != null && edited.Responsible.ID == Convert.ToInt32(employee["pk_EmpID"].ToString()))
                        {
                            resp_employee = employee;
                        }
                        // Every participant goes into the participant table, including the one
                        // also picked as responsible.
                        func_name = WebUtility.HtmlEncode(employee["IntCategory"].ToString());

                        if (Program.CompanyName == "SYREREN")
                        {
                            parStr = parStr + "<tr>" + "<td style='width:200px'>" + part_name + "</td>" + "<td style='width:150px'>" + func_name + "</td>" + "<td style='width:150px'>" + rol_name + "</tr>";
                        }
                        else
                        {
                            parStr = parStr + "<tr>" + "<td style='width:200px'>" + part_name + "</td>" + "<td style='width:150px'>" + func_name + "</td>";
                        }
                    }
                    // The header tokens are replaced only after all rows are appended, so the
                    // labels go in once the whole table string is complete.
                    parStr = parStr + "</table><br/>";
                    parStr = parStr.Replace("$LABEL_PARTICIPANTS_ASIG$", this.projectStruct_report_Participant);
                    parStr = parStr.Replace("$LABEL_FUNCTION_PAR$", this.projectStruct_report_FuncionPar);
                    parStr = parStr.Replace("$LABEL_ROL_PAR$", this.projectStruct_report_Rol);

                    // The responsible table repeats the same columns as the participant table,
                    // built from the row chosen in the loop, with the same empty-role rule.
                    if (resp_employee != null)
                    {
                        if (Program.CompanyName == "SYREREN")
                        {
                            respStr = respStr + "<tr>" + "<td style='width:200px'>" + WebUtility.HtmlEncode(resp_employee["EmpSurname"].ToString() + ", " + resp_employee["EmpName"].ToString()) + "</td>" + "<td style='width:150px'>" + WebUtility.HtmlEncode(resp_employee["IntCategory"].ToString()) + "</td>" + "<td style='width:150px'>" + (string.IsNullOrEmpty(resp_employee["RolName"].ToString()) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(resp_employee["RolName"].ToString())) + "</tr>";
                        }
                        else
                        {
                            respStr = respStr + "<tr>" + "<td style='width:200px'>" + WebUtility.HtmlEncode(resp_employee["EmpSurname"].ToString() + ", " + resp_employee["EmpName"].ToString()) + "</td>" + "<td style='width:150px'>" + WebUtility.HtmlEncode(resp_employee["IntCategory"].ToString()) + "</td> </tr>";
                        }
                    }
                    else
                    {
                        // With no matching responsible row, the table keeps its header and gets
                        // one empty row.
                        respStr = respStr + "<tr>" + "</tr>";
                    }
                    respStr = respStr + "</table><br />";
                    respStr = respStr.Replace("$LABEL_RESPONSIBLE_ASIG$", this.projectStruct_report_ProjectManager);
                    respStr = respStr.Replace("$LABEL_FUNCTION_PAR$", this.projectStruct_report_FuncionPar);
                    respStr = respStr.Replace("$LABEL_ROL_PAR$", this.projectStruct_report_Rol);
                    // Both tables go into the template only when the participant table has at
                    // least one row.
                    body_report = body_report.Replace("$TABLE_RESPONSIBLE$", respStr);
                    body_report = body_report.Replace("$TABLE_PARTICIPANTS$", parStr);
                }
                else
                {
                    body_report = body_report.Replace("$TABLE_PARTICIPANTS$", this.projectStruct_report_strNotFilled);
                }
            }
            else
            {
                body_report = body_report.Replace("$TABLE_PARTICIPANTS$", this.projectStruct_report_strNotFilled);
            }

            
                // Resources, suppliers and outputs each follow the same rule: with the flag on,
                // the block is filled and an empty field shows strNotFilled; with it off, the
                // section token is removed by replacing it with an empty string.
                if (show_resources)
                {
                    block_resource = block_resource.Replace("$LABEL_RESOURCES$", this.projectStruct_report_Resources);
                    block_resource = block_resource.Replace("$LABEL_RESOURCES_VALUE$", string.IsNullOrEmpty(edited.Resources) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.Resources).Replace(Environment.NewLine, "<br>"));
                    body_report = body_report.Replace("$RESOURCES_SECTION$", block_resource);
                }
                else
                {
                    body_report = body_report.Replace("$RESOURCES_SECTION$", "");
                }

                if (show_providers)
                {
                    block_supplier = block_supplier.Replace("$LABEL_PROVIDER$", this.projectStruct_report_Providers);
                    block_supplier = block_supplier.Replace("$LABEL_PROVIDERS_VALUE$", string.IsNullOrEmpty(edited.Supplier) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.Supplier).Replace(Environment.NewLine, "<br>"));
                    body_report = body_report.Replace("$PROVIDERS_SECTION$", block_supplier);
                }
                else
                {
                    body_report = body_report.Replace("$PROVIDERS_SECTION$", "");
                }

                if (show_outputs)
                {
                    block_output = block_output.Replace("$LABEL_PROJECT_OUTPUTS$", this.projectStruct_report_Outputs);
                    block_output = block_output.Replace("$LABEL_OUTPUTS_VALUE$", string.IsNullOrEmpty(edited.Outputs) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.Outputs).Replace(Environment.NewLine, "<br>"));
                    body_report = body_report.Replace("$OUTPUTS_SECTION$", block_output);
                }
                else
                {
                    body_report = body_report.Replace("$OUTPUTS_SECTION$", "");
                }

                // The description section is always shown. WEB_CFG_PRJSHOWANTECEDENTS only decides
                // whether the History text and the two sub-labels appear with it.
                if (show_antecedents)
                {
                    block_Description = block_Description.Replace("$DESCRIPTION$", this.projectStruct_report_Description);
                    block_Description = block_Description.Replace("$LABEL_BACKGROUNDPROY$", this.projectStruct_report_BackgroundProy);
                    // History fills the background value and Purpose fills the description value.
                    block_Description = block_Description.Replace("$LABEL_BACKGROUNDPROY_VALUE$", string.IsNullOrEmpty(edited.History) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.History).Replace(Environment.NewLine, "<br>"));
                    block_Description = block_Description.Replace("$LABEL_DESCRIPTIONPROY$", this.projectStruct_report_DescriptionProy);
                    block_Description = block_Description.Replace("$LABEL_DESCRIPTIONPROY_VALUE$", string.IsNullOrEmpty(edited.Purpose) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.Purpose).Replace(Environment.NewLine, "<br>"));
                    body_report = body_report.Replace("$DESCRIPTION_SECTION$", block_Description);
                }
                else
                {
                    // Without antecedents, block_Description is replaced by a shorter fragment
                    // holding only the heading and the Purpose text. This drops the background
                    // part and the description label.
                    block_Description = "<h2>$DESCRIPTION$</h2><p>$LABEL_DESCRIPTIONPROY_VALUE$</p>";
                    block_Description = block_Description.Replace("$DESCRIPTION$", this.projectStruct_report_Description);
                    block_Description = block_Description.Replace("$LABEL_DESCRIPTIONPROY_VALUE$", string.IsNullOrEmpty(edited.Purpose) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.Purpose).Replace(Environment.NewLine, "<br>"));
                    body_report = body_report.Replace("$DESCRIPTION_SECTION$", block_Description);
                }

                // The methodology block is shown under the PurposeProy label, but its value comes
                // from edited.Metodology and not from Purpose.
                if (show_methodology)
                {
                    block_methodology = block_methodology.Replace("$METODOLOGY$",this.projectStruct_report_Metodology);
                    block_methodology = block_methodology.Replace("$LABEL_PURPOSEPROY$", this.projectStruct_report_PurposeProy);
                    block_methodology = block_methodology.Replace("$LABEL_PURPOSEPROY_VALUE$", string.IsNullOrEmpty(edited.Metodology) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.Metodology).Replace(Environment.NewLine, "<br>"));
                    body_report = body_report.Replace("$METODOLOGY_SECTION$", block_methodology);
                }
                else
                {
                    body_report = body_report.Replace("$METODOLOGY_SECTION$", "");
                }


                // Objectives are added on every call, whatever the system options say.
                block_Objectives = block_Objectives.Replace("$OBJECTIVES$", this.projectStruct_report_Objetives);
                block_Objectives = block_Objectives.Replace("$LABEL_PROJECT_OBJECTIVES_VALUE$", string.IsNullOrEmpty(edited.Objectives) ? this.projectStruct_report_strNotFilled : WebUtility.HtmlEncode(edited.Objectives).Replace(Environment.NewLine, "<br>"));
                body_report = body_report.Replace("$OBJECTIVES_SECTION$", block_Objectives);

            // Any template token that none of the steps above replaced stays in the returned
            // string.
            return body_report;
        }

        /// <summary>
        /// Builds the html-document of the selected project in the report tab.
        /// </summary>
        private void BuildHTMLReport(int proyID)
        {
            // Assigning DocumentText makes the browser control load the string as a new page. The
            // report is rebuilt from the database on every call.
            neoUltraExplorerProject1.webBrowser.DocumentText = BuildAndReturnHTMLReport(proyID);
        }

    }
}
