/*
 * Builds the weekly hours summary table that this scheduling form shows for one work center and
 * one working calendar. CreateSummaryTable first defines a fixed column schema, taking the
 * captions from the form's text fields. Only when a working calendar is set does it query summary
 * rows and fold them into one row per week number and employee. Each source row's hours go into
 * the working-day, weekend or holiday bucket, and night hours are added up separately. Remarks are
 * appended for hours in other centers, each lookup in its own short NHSession, and a final pass
 * derives the total and the weighted effective total.
 */
using System;
using System.Data;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Captions and message templates read by CreateSummaryTable; nothing in this file assigns
        /// them, so they must be filled before the table is built. The EmployeeInOtherCenter
        /// templates are searched for the $CENTER$ and $HOURS$ placeholders, and a null template
        /// would throw at its Replace call. The BelongTo text is prefixed to a center name, and
        /// NoGenericJob stands in when a row has no job name.
        /// </summary>
        private string WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblLHoursColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblWHoursColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblOHoursColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblNHoursColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblTotalColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblWorkingPercentageColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblHoursInContractColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblEffectiveTotalColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
        private string WorkingHoursSchedulingForm_lbl_lblExtraColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab;
        private string WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde;
        private string WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest;
        private string WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct;
        private string WorkingHoursSchedulingForm_lbl_lblBelongTo;

        /// <summary>
        /// Returns a table whose columns are the same whether or not data is found; begin and end
        /// are passed straight to GetWeeklySummary and are not checked here. Result rows are keyed
        /// by week number plus employee ID, so several source rows for the same key are merged and
        /// their hours add up instead of producing duplicate lines. Requires _workCenter to be set
        /// whenever _workingCalendar is, since its ID is read in the query and in every comparison
        /// below.
        /// </summary>
        private DataTable CreateSummaryTable(DateTime begin, DateTime end)
        {
            Log.Write("WorkingHoursSchedulingForm.CreateSummaryTable()", Log.DEBUG);

            DataTable res = new DataTable();

            //Creamos cada columna
            DataColumn col = new DataColumn();

            // The column names set here are the keys every later read and write uses through the
            // row indexers, so renaming one means changing every matching string below; Caption
            // only affects display.
            col.DataType = System.Type.GetType("System.Int32");
            col.ColumnName = "WeekNumberColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "EmpIDColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "EmployeeNameColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "GenericFunctionColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            // The hour columns are Double and every value written into them is rounded to two
            // decimals.
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "LHoursColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblLHoursColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "WHoursColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblWHoursColumn_Caption;
            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "OHoursColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblOHoursColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "NHoursColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblNHoursColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "TotalColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblTotalColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "EffectiveTotalColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblEffectiveTotalColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "WorkingPercentageColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblWorkingPercentageColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "HoursInContractColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblHoursInContractColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "ExtraHoursColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblExtraColumn_Caption;

            res.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "RemarksColumn";
            col.Caption = this.WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption;

            res.Columns.Add(col);

            // With no calendar selected the method returns the empty table, so callers always get
            // the same columns even when there is nothing to show.
            if (_workingCalendar != null)
            {
                DataTable dtWeeklySummary = null;
                using (NHSession session = new NHSession())
                {
                    // The session only spans the query; the returned DataTable is read after the
                    // session is disposed.
                    dtWeeklySummary = new Orh_Sch_EmployeeScheduleRequestDao().GetWeeklySummary(begin, end, _workCenter.ID, _workingCalendar.ID);
                }

                // Progress reaches halfway once the query returns; 0.7 follows after the merge and
                // totals.
                Program.SetProgressBarValue(0.5);
                // A null or empty result skips both the merge loop and the totals pass, so res is
                // returned with its columns and no rows.
                if (dtWeeklySummary != null && dtWeeklySummary.Rows.Count > 0)
                {
                    //Obtenemos cada resumen a una semana completa, teniendo en cuenta que las planificaciones se pueden solapar entre ellas
                    DataRow crRes;
                    // Each source row either starts a new summary row or adds to an existing one.
                    // The else branch handles the first row, when res is still empty, and repeats
                    // the same field logic without a search.
                    foreach (DataRow dr in dtWeeklySummary.Rows)
                    {
                        if (res.Rows.Count > 0)
                        {
                            //Buscamos la fila tiene el mismo número de semana y es de la misma persona
                            int ord = 0;
                            // found tells the rest of this branch whether crRes is an existing row
                            // to add to or a new one to initialise and add at the end.
                            bool found = false;
                            // Linear search comparing both keys as strings; when it breaks, ord is
                            // the index of the matching row, and if nothing matches ord is unused.
                            foreach (DataRow drTemp in res.Rows)
                            {
                                if (drTemp["WeekNumberColumn"].ToString() == dr["WeekNumber"].ToString() &&
                                   drTemp["EmpIDColumn"].ToString() == dr["EmpID"].ToString())
                                {
                                    found = true;
                                    break;
                                }
                                ord++;
                            }

                            if (found)
                            {
                                // The matching row is edited in place; it is already in res.Rows,
                                // so it is not added again.
                                crRes = res.Rows[ord];
                            }
                            else
                            {
                                //Creamos una fila nueva
                                crRes = res.NewRow();

                                // Job name, contract hours and the belong-to remark are set only
                                // when a row is created, so the first source row for a week and
                                // employee decides them and later rows never change them.
                                if (!string.IsNullOrEmpty(dr["GenericJobName"].ToString()))
                                {
                                    crRes["GenericFunctionColumn"] = dr["GenericJobName"].ToString();
                                }
                                else
                                {
                                    crRes["GenericFunctionColumn"] = this.WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                                }

                                // The value is parsed from its string form; a value Convert cannot
                                // read as a number throws and ends the whole build.
                                double num = Convert.ToDouble(dr["NumTotalHoursInContract"].ToString());                                
                                crRes["HoursInContractColumn"] = num;

                                //Miramos si tiene el trabajo trabajo en un centro que no es el suyo
                                if (dr["EmpWorkCenter"].ToString() != dr["workCenterID"].ToString() &&
                                    Convert.ToInt32(dr["EmpWorkCenter"].ToString()) != _workCenter.ID)
                                {
                                    //Cargamos el emplado, obtenemos su nombre y su centro de trabajo
                                    using (NHSession session = new NHSession())
                                    {
                                        // Reached only when the employee's own center differs both
                                        // from this row's center and from the form's center. The
                                        // employee is loaded to read the home center name, and
                                        // this remark becomes the first line of RemarksColumn, so
                                        // later remarks follow it.
                                        Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(dr["EmpID"].ToString()));
                                        int cCenterID = emp.WorkCenter.ID;
                                        Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(cCenterID);
                                        crRes["RemarksColumn"] = this.WorkingHoursSchedulingForm_lbl_lblBelongTo + " " + workCenter.Name;
                                    }
                                }
                            }

                            // Rewritten even for a found row, with the same key values; the name
                            // is formatted as surname, comma, space, first name.
                            crRes["WeekNumberColumn"] = dr["WeekNumber"];
                            crRes["EmpIDColumn"] = dr["EmpID"];
                            crRes["EmployeeNameColumn"] = dr["EmpSurname"].ToString() + ", " + dr["EmpName"].ToString();


                            double lHours = 0, nHours = 0;
                            // Both values are parsed back from their string form, which goes
                            // through the current culture's date format.
                            DateTime workTime = Convert.ToDateTime(dr["WorkTime"].ToString());
                            DateTime nightTime = Convert.ToDateTime(dr["NightTime"].ToString());
                            //Calculamos las horas de trabajo
                            int workDay = workTime.Day;
                            int workHour = workTime.Hour;
                            int workMinute = workTime.Minute;


                            //Calculamos la hora de trabajo por la noche
                            int nightDay = nightTime.Day;
                            int nightHour = nightTime.Hour;
                            int nightMinute = nightTime.Minute;


                            //Calculamos las horas diurnas y nocturnas
                            lHours = (workDay - 1) * 24 + workHour + ((1 - ((60 - workMinute) / 60.0)));
                            nHours = (nightDay - 1) * 24 + nightHour + ((1 - ((60 - nightMinute) / 60.0)));

                            // lHours is rounded before it feeds both the bucket and the remark
                            // text; nHours is rounded only when stored.
                            lHours = Math.Round(lHours, 2);

                            // A new row's three day buckets start at zero so the switch below can
                            // add to them, and its night hours are stored directly. For a found
                            // row night hours accumulate, e.g. 2.5 stored plus 1.25 gives 3.75.
                            if (!found)
                            {
                                crRes["LHoursColumn"] = 0;
                                crRes["WHoursColumn"] = 0;
                                crRes["OHoursColumn"] = 0;
                                crRes["NHoursColumn"] = Math.Round(nHours, 2);
                            }
                            else
                            {
                                crRes["NHoursColumn"] = Math.Round(Convert.ToDouble(crRes["NHoursColumn"].ToString()) + nHours, 2);                                
                            }
                            // The center this source row's hours were worked in; comparing it with
                            // _workCenter.ID decides whether an other-center remark is written.
                            int centerToStudyID = Convert.ToInt32(dr["workCenterID"].ToString());


                            // Only "L", "W" and "O" are handled; any other value leaves the day
                            // buckets unchanged while night hours are still counted above and
                            // remarked below.
                            switch (dr["TypeOfDay"].ToString())
                            {
                                case "L": //laboral

                                    // Adds to the working-day bucket by reading the current cell
                                    // back through its string form; rounding after each addition
                                    // keeps two decimals.
                                    crRes["LHoursColumn"] = Math.Round(Convert.ToDouble(crRes["LHoursColumn"].ToString()) + lHours, 2);
                                    //Si es distinto del centro de trabajo que se está calculando y sin contar los días que no tiene ninguna hora trabajada
                                    if (centerToStudyID != _workCenter.ID && lHours != 0)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                            // The template gets the other center's name for
                                            // $CENTER$ and the day hours for $HOURS$;
                                            // lHours.ToString uses the current culture's decimal
                                            // separator.
                                            string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab;
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", lHours.ToString());
                                            // Remarks are joined with newlines, so one cell can
                                            // hold several lines, in the order the source rows
                                            // arrive.
                                            if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                            {
                                                crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                            }
                                            else
                                            {
                                                crRes["RemarksColumn"] = hoursInOtherCenter;
                                            }
                                        }
                                    }
                                    break;
                                // Same steps as the "L" case, but the hours go into the weekend
                                // bucket and the remark uses the weekend template.
                                case "W": //fin de semana

                                    crRes["WHoursColumn"] = Math.Round(Convert.ToDouble(crRes["WHoursColumn"].ToString()) + lHours, 2);
                                    //Si es distinto del centro de trabajo que se está calculando y sin contar los días que no tiene ninguna hora trabajada
                                    if (centerToStudyID != _workCenter.ID && lHours != 0)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                            string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde;
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", lHours.ToString());
                                            if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                            {
                                                crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                            }
                                            else
                                            {
                                                crRes["RemarksColumn"] = hoursInOtherCenter;
                                            }
                                        }

                                    }
                                    break;
                                // Same steps again for the holiday bucket and the holiday
                                // template.
                                case "O": //Festivos

                                    crRes["OHoursColumn"] = Math.Round(Convert.ToDouble(crRes["OHoursColumn"].ToString()) + lHours, 2);                                    
                                    //Si es distinto del centro de trabajo que se está calculando y sin contar los días que no tiene ninguna hora trabajada
                                    if (centerToStudyID != _workCenter.ID && lHours != 0)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                            string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest;
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", lHours.ToString());
                                            if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                            {
                                                crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                            }
                                            else
                                            {
                                                crRes["RemarksColumn"] = hoursInOtherCenter;
                                            }
                                        }

                                    }
                                    break;
                            }

                            //Si tiene horas nocturnas las incluimos en el centro
                            if (nHours != 0 && centerToStudyID != _workCenter.ID)
                            {
                                // Night hours in another center get their own remark line whatever
                                // the day type; it comes after any day-type remark from the same
                                // source row.
                                using (NHSession session = new NHSession())
                                {
                                    Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                    string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct;
                                    hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                    hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", nHours.ToString());
                                    if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                    {
                                        crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                    }
                                    else
                                    {
                                        crRes["RemarksColumn"] = hoursInOtherCenter;
                                    }
                                }                                
                            }

                            // A new row joins res only here, after all its fields are set; a found
                            // row is already in the table.
                            if (!found)
                            {                                
                                res.Rows.Add(crRes);
                            }
                        }
                        else
                        {
                            // First source row: with res empty there is nothing to search, so the
                            // row is built directly along the same lines as the new-row path
                            // above.
                            crRes = res.NewRow();

                            crRes["WeekNumberColumn"] = dr["WeekNumber"];
                            crRes["EmpIDColumn"] = dr["EmpID"];
                            crRes["EmployeeNameColumn"] = dr["EmpSurname"].ToString() + ", " + dr["EmpName"].ToString();

                            if (!string.IsNullOrEmpty(dr["GenericJobName"].ToString()))
                            {
                                crRes["GenericFunctionColumn"] = dr["GenericJobName"].ToString();
                            }
                            else
                            {
                                crRes["GenericFunctionColumn"] = this.WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                            }

                            // Contract hours are parsed before the remark lookup but stored after
                            // it; the order has no effect on the values.
                            double num = Convert.ToDouble(dr["NumTotalHoursInContract"].ToString());
                            if (dr["EmpWorkCenter"].ToString() != dr["workCenterID"].ToString() &&
                                    Convert.ToInt32(dr["EmpWorkCenter"].ToString()) != _workCenter.ID)
                            {
                                //Cargamos el emplado, obtenemos su nombre y su centro de trabajo
                                using (NHSession session = new NHSession())
                                {
                                    // Same belong-to rule as in the merge branch, opening the
                                    // remarks cell for this first row.
                                    Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(dr["EmpID"].ToString()));
                                    int cCenterID = emp.WorkCenter.ID;
                                    Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(cCenterID);
                                    crRes["RemarksColumn"] = this.WorkingHoursSchedulingForm_lbl_lblBelongTo + " " + workCenter.Name;
                                }
                            }

                            crRes["HoursInContractColumn"] = num;

                            double lHours = 0, nHours = 0;
                            DateTime workTime = Convert.ToDateTime(dr["WorkTime"].ToString());
                            DateTime nightTime = Convert.ToDateTime(dr["NightTime"].ToString());
                            //Calculamos las horas de trabajo
                            int workDay = workTime.Day;
                            int workHour = workTime.Hour;
                            int workMinute = workTime.Minute;


                            //Calculamos la hora de trabajo por la noche
                            int nightDay = nightTime.Day;
                            int nightHour = nightTime.Hour;
                            int nightMinute = nightTime.Minute;


                            //Calculamos las horas diurnas y nocturnas
                            lHours = (workDay - 1) * 24 + workHour + ((1 - ((60 - workMinute) / 60.0)));
                            nHours = (nightDay - 1) * 24 + nightHour + ((1 - ((60 - nightMinute) / 60.0)));

                            // All three buckets start at zero, and the switch below then sets only
                            // the one matching this row's day type.
                            crRes["LHoursColumn"] = 0;
                            crRes["WHoursColumn"] = 0;
                            crRes["OHoursColumn"] = 0;
                            crRes["NHoursColumn"] = Math.Round(nHours, 2);


                            // Center of this source row, compared with the form's center to decide
                            // on remarks.
                            int centerToStudyID = Convert.ToInt32(dr["workCenterID"].ToString());
                            switch (dr["TypeOfDay"].ToString())
                            {
                                case "L":
                                    // With a fresh row there is nothing to add to, so the rounded
                                    // hours are assigned directly.
                                    crRes["LHoursColumn"] = Math.Round(lHours, 2);
                                    //Si es distinto del centro de trabajo que se está calculando y sin contar los días que no tiene ninguna hora trabajada
                                    if (centerToStudyID != _workCenter.ID && lHours != 0)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                            string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab;
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", lHours.ToString());
                                            if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                            {
                                                crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                            }
                                            else
                                            {
                                                crRes["RemarksColumn"] = hoursInOtherCenter;
                                            }
                                        }

                                    }
                                    break;
                                case "W":

                                    // Weekend hours are assigned to their bucket, with the same
                                    // other-center remark rule.
                                    crRes["WHoursColumn"] = Math.Round(lHours, 2);
                                    //Si es distinto del centro de trabajo que se está calculando y sin contar los días que no tiene ninguna hora trabajada
                                    if (centerToStudyID != _workCenter.ID && lHours != 0)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                            string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde;
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", lHours.ToString());
                                            if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                            {
                                                crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                            }
                                            else
                                            {
                                                crRes["RemarksColumn"] = hoursInOtherCenter;
                                            }
                                        }

                                    }
                                    break;
                                case "O":

                                    // Holiday hours are assigned to their bucket, with the same
                                    // other-center remark rule.
                                    crRes["OHoursColumn"] = Math.Round(lHours, 2);
                                    //Si es distinto del centro de trabajo que se está calculando y sin contar los días que no tiene ninguna hora trabajada
                                    if (centerToStudyID != _workCenter.ID && lHours != 0)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                            string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest;
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                            hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", lHours.ToString());
                                            if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                            {
                                                crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                            }
                                            else
                                            {
                                                crRes["RemarksColumn"] = hoursInOtherCenter;
                                            }
                                        }

                                    }
                                    break;
                            }

                            //Si tiene horas nocturnas las incluimos en el centro
                            if (nHours != 0 && centerToStudyID != _workCenter.ID)
                            {
                                // Night-hours remark for another center, appended after any
                                // day-type remark.
                                using (NHSession session = new NHSession())
                                {
                                    Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerToStudyID);
                                    string hoursInOtherCenter = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct;
                                    hoursInOtherCenter = hoursInOtherCenter.Replace("$CENTER$", workCenter.Name);
                                    hoursInOtherCenter = hoursInOtherCenter.Replace("$HOURS$", nHours.ToString());
                                    if (!string.IsNullOrEmpty(crRes["RemarksColumn"].ToString()))
                                    {
                                        crRes["RemarksColumn"] = crRes["RemarksColumn"].ToString() + "\n" + hoursInOtherCenter;
                                    }
                                    else
                                    {
                                        crRes["RemarksColumn"] = hoursInOtherCenter;
                                    }
                                }                                
                            }

                            // The first summary row is added once it is complete; every later
                            // source row goes through the search branch.
                            res.Rows.Add(crRes);
                        }
                    }


                    //Iteramos por cada fila y calculamos el total de horas para cada fila
                    foreach (DataRow summaryRow in res.Rows)
                    {
                        // Runs once after all merging, so each row's sum uses its final
                        // accumulated buckets.
                        double total = 0;
                        total = Convert.ToDouble(summaryRow["LHoursColumn"].ToString()) +
                                Convert.ToDouble(summaryRow["WHoursColumn"].ToString()) +
                                Convert.ToDouble(summaryRow["OHoursColumn"].ToString()) +
                                Convert.ToDouble(summaryRow["NHoursColumn"].ToString());


                        // The effective total adds half of the holiday and night hours again on
                        // top of the plain total. Example: L 30, W 0, O 2 and N 4 give a total of
                        // 36 and an effective total of 36 + 1 + 2 = 39.
                        summaryRow["TotalColumn"] = Math.Round(total, 2);

                        //Calculamos las horas efectivas
                        summaryRow["EffectiveTotalColumn"] = Math.Round((total + Convert.ToDouble(summaryRow["OHoursColumn"].ToString()) * 0.5 + Convert.ToDouble(summaryRow["NHoursColumn"].ToString()) * 0.5), 2);
                    }
                }
                // Reached only when a calendar is set; the path with no calendar returns without
                // touching the progress bar.
                Program.SetProgressBarValue(0.7);
                return res;
            }
            else
            {                
                // No calendar: the table has its columns but no rows.
                return res;
            }
        }


    }
}
