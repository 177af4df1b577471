/*
 * Builds the table behind the overtime view for one date range by reading three summaries through
 * the data-access objects inside one NHSession scope. The calendar and work center IDs come either
 * from the parent work center's calendar link or from the form's own calendar and work center.
 * Overtime rows come first, one per employee and month, each with a note on hours worked in other
 * centers. Contract and real-hour rows are then merged into matching rows or added as new rows. A
 * last pass sums the real hours of every row and derives an effective total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;

namespace Neo.forms.orh.scheduling
{
  public partial class PresenceControlForm : Form {

    /// <summary>
    /// Returns a new DataTable on every call, with one row per employee and month. If no calendar
    /// can be resolved, all three source tables stay null and the table comes back with its columns
    /// but no rows.
    /// </summary>
    private DataTable CreateNewExtraHoursTable(DateTime begin, DateTime end)
    {
      // Holds the overtime summary rows. It stays null unless one of the two lookup branches below
      // runs its queries.
      DataTable dt = null;
      // Holds per-center hours for the same period. It is filtered once for each overtime row, so
      // it must be set whenever dt is.
      DataTable dtOtherCenters = null;

      // Logging
      integradbaccess.util.Log.Write("PresenceControlForm.CreateNewExtraHoursTable()",
        0);

      // Inicializamos la tabla a devolver
      DataTable newmydt = new DataTable();

      // Creamos la estructura de la tabla para las columnas
      DataColumn newmydc = new DataColumn();
      // Later code reads and writes these columns by ColumnName, so a rename must be made in every
      // indexer below. The captions come from the form's label string members.
      newmydc.DataType = System.Type.GetType("System.DateTime");
      newmydc.ColumnName = "MonthColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblMonthColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.String");
      newmydc.ColumnName = "EmpIDColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblEmpIDColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.String");
      newmydc.ColumnName = "EmployeeNameColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "RealTotalColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblRealTotalColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "EffectiveTotalColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "ContractTotalHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblContractTotalHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "LExtraHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblLExtraHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "WExtraHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblWExtraHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "OExtraHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblOExtraHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      // With no DataType set, a DataColumn defaults to String, so the double sums written into
      // this column are stored as text.
      newmydc = new DataColumn();
      // No debe ser type System.Double
      newmydc.ColumnName = "DayExtraHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblDayExtraHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      // This column and TotalColumn below also have no DataType, so they hold string values like
      // DayExtraHoursColumn.
      newmydc = new DataColumn();
      newmydc.ColumnName = "NExtraHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblNExtraHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.ColumnName = "TotalColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblTotalColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "HoursToPayColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblHoursToPayColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "MoneyToPayColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblMoneyToPayeColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.ColumnName = "btnPayColumn";
      newmydc.Caption = PresenceControlForm_lbl_btnPayColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "HoursAlreadyPayedColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblHoursAlreadyPayedColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "QuantityAlreadyPayedColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblQuantityAlreadyPayedColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "HoursLeftColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblHoursLeftColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "HoursLeftTotalColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblHoursLeftTotalColumn_Caption;
      newmydt.Columns.Add(newmydc);

      // StatusColumn keeps the raw payment code from the summary, and DisplayedStatusColumn gets
      // the readable text built from it. Both use the same caption.
      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.String");
      newmydc.ColumnName = "StatusColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblStatusColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.String");
      newmydc.ColumnName = "DisplayedStatusColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblStatusColumn_Caption;
      newmydt.Columns.Add(newmydc);

      // These four columns hold real worked hours by type of day (L, W, O) and night hours (N).
      // The contract/real merge accumulates into them.
      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "LHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblLHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "WHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblWHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "OHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblOHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.DataType = System.Type.GetType("System.Double");
      newmydc.ColumnName = "NHoursColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblNHoursColumn_Caption;
      newmydt.Columns.Add(newmydc);

      // Holds the summary's HoursPayedID as text, so a row can be told apart when its other key
      // values match.
      newmydc = new DataColumn();
      newmydc.ColumnName = "ExtraHoursPayedID";
      newmydc.Caption = PresenceControlForm_lbl_lblExtraHoursPayedID_Caption;
      newmydt.Columns.Add(newmydc);

      newmydc = new DataColumn();
      newmydc.ColumnName = "RemarksColumn";
      newmydc.Caption = PresenceControlForm_lbl_lblRemarksColumn_Caption;
      newmydt.Columns.Add(newmydc);

      // These scratch variables are reused for every overtime row and reset at the start of each
      // iteration.
      DataRow newmydr;
      String dpname = "";

      Double dpL = 0;
      Double dpN = 0;

      String dpfilter;
      DataTable dptemp;

      DataTable dtmonthssummary = null;
      double dblTemp = 0;

      // All three summary queries run inside this session scope. Everything after the block works
      // only on the DataTables it returned.
      using (new NHSession())
      {
        // A work center with a parent takes its calendar from the parent's link. The IDs passed to
        // the queries are the ones stored on that link, not the form's own work center ID.
        if (_workCenter.Parent != null) {

          // Parámetros de la consulta
          Dictionary<string, object> workingcalendarparams = new Dictionary<string, object>();
          workingcalendarparams.Add("ID.WorkCenterID", _workCenter.Parent.ID);

          // ListByProperties con los parámetros
          IList<R_Hol_WorkingCalendar_WorkCenter> workingcalendarlist = (new R_Hol_WorkingCalendar_WorkCenterDao().ListByProperties(workingcalendarparams));

          // When the parent has several calendar links, only the first returned one is used. When
          // it has none, no query runs.
          if (workingcalendarlist.Count > 0) {
            // Creamos un datatable con los datos disponinles para el periodo de extra horas
            dt = (new Orh_Sch_ExtraHoursToPayDao()).GetSummary(begin, end,
              workingcalendarlist[0].WorkingCalendarID, workingcalendarlist[0].WorkCenterID);

            // This query takes the work center ID before the calendar ID, which is the reverse of
            // GetSummary. Keep the argument order per call.
            dtmonthssummary = (new Orh_Sch_EmployeeScheduleRealityDao()).
              GetRealAndContractSummaryByMonth(begin, end,
              workingcalendarlist[0].WorkCenterID, workingcalendarlist[0].WorkingCalendarID);

            // The other-centers query gets date-only values, while the two queries above get begin
            // and end with their time part.
            dtOtherCenters = (new Orh_Sch_ExtraHoursToPayDao()).GetOtherCentersHoursSummary(begin.Date, end.Date,
              workingcalendarlist[0].WorkingCalendarID, workingcalendarlist[0].WorkCenterID);
          }
        }
        else if (_workingCalendar != null) {
          // Creamos un datatable con los datos disponinles para el periodo de extra horas
          dt = (new Orh_Sch_ExtraHoursToPayDao()).GetSummary(begin, end,
            _workingCalendar.ID, _workCenter.ID);

          dtmonthssummary = (new Orh_Sch_EmployeeScheduleRealityDao()).
            GetRealAndContractSummaryByMonth(begin, end,
            _workCenter.ID, _workingCalendar.ID);

          dtOtherCenters = (new Orh_Sch_ExtraHoursToPayDao()).GetOtherCentersHoursSummary(begin.Date, end.Date,
            _workingCalendar.ID, _workCenter.ID);
        }
      }

      // One row per row of the overtime summary. The contract/real merge further down updates
      // these rows or adds new ones, also when this loop has produced none.
      if (dt != null && dt.Rows.Count > 0)
      {
        // Hay datos disponibles.., rellenamos nuestro contenedor con las extra horas "pre-calculadas"
        foreach (DataRow mydr in dt.Rows)
        {
          // Each overtime summary row becomes exactly one output row here. No de-duplication
          // happens at this stage.
          newmydr = newmydt.NewRow();

          // The month comes from MonthNumber, but the year is always the current year, whatever
          // begin and end are. MonthColumn is therefore the first day of that month in the current
          // year.
          int monthNumber = Convert.ToInt32(mydr["MonthNumber"].ToString());
          DateTime fecha = new DateTime();
          // Año actual
          fecha = new DateTime(System.DateTime.Now.Year, monthNumber, 1);

          newmydr["MonthColumn"] = fecha;
          newmydr["EmpIDColumn"] = mydr["EmpID"];
          newmydr["EmployeeNameColumn"] =
            mydr["EmpSurname"].ToString() + ", " + mydr["EmpName"].ToString();

          Double dblLab = Convert.ToDouble(mydr["HExtraLab"].ToString());
          Double dblFest = Convert.ToDouble(mydr["HExtraWeekEnd"].ToString());
          Double dblDomFest = Convert.ToDouble(mydr["HExtraFest"].ToString());
          Double dblNoc = Convert.ToDouble(mydr["HExtraNight"].ToString());

          newmydr["LExtraHoursColumn"] = dblLab;
          newmydr["WExtraHoursColumn"] = dblFest;
          newmydr["OExtraHoursColumn"] = dblDomFest;
          // Day overtime is working-day, weekend and holiday overtime together, and the total adds
          // night overtime. For example, 2 + 1 + 0.5 gives 3.5 day hours, and 1 night hour makes a
          // total of 4.5.
          newmydr["DayExtraHoursColumn"] = dblLab + dblFest + dblDomFest;
          newmydr["NExtraHoursColumn"] = dblNoc;
          newmydr["TotalColumn"] = dblLab + dblFest + dblDomFest + dblNoc;

          newmydr["HoursAlreadyPayedColumn"] = mydr["HExtraPayed"];
          newmydr["QuantityAlreadyPayedColumn"] = mydr["HExtraQuantityPayed"];
          newmydr["StatusColumn"] = mydr["StatusOfPayment"];
          // Usaremos para desambiguar PK compuestas...
          newmydr["ExtraHoursPayedID"] = mydr["HoursPayedID"];

          // Only the codes C, E and V get a displayed text. Any other code leaves
          // DisplayedStatusColumn null.
          if (mydr["StatusOfPayment"].ToString() == "C") {
            newmydr["DisplayedStatusColumn"] = "En curso";
          }
          else {
            if (mydr["StatusOfPayment"].ToString() == "E") {
              newmydr["DisplayedStatusColumn"] = "Enviado a RRHH";
            }
            else {
              if (mydr["StatusOfPayment"].ToString() == "V") {
                newmydr["DisplayedStatusColumn"] = "Verificado por RRHH";
              }
            }
          }
          // These columns start at zero so the merge below can add to them by reading their
          // current value. The final pass then recomputes RealTotalColumn and
          // EffectiveTotalColumn.
          newmydr["LHoursColumn"] = 0;
          newmydr["WHoursColumn"] = 0;
          newmydr["OHoursColumn"] = 0;
          newmydr["NHoursColumn"] = 0;
          newmydr["RealTotalColumn"] = 0;

          // The hours still to pay this month and the accumulated hours to pay are copied from the
          // summary as they are.
          newmydr["HoursLeftColumn"] = mydr["HExtraMustPayThisMonth"];
          newmydr["HoursLeftTotalColumn"] = mydr["HExtraMustPayAcum"];
          newmydr["EffectiveTotalColumn"] = 0;

          // Horas en otros centros
          dpfilter = "((EmployeeID = '" + mydr["EmpID"].ToString().Replace("'", "''") + "') AND " +
                     "(MonthNum = '" + fecha.Date.Month + "'))";
          // Setting RowFilter replaces the previous row's filter on the shared default view.
          // ToTable copies just the matching rows into dptemp.
          dtOtherCenters.DefaultView.RowFilter = dpfilter;
          dptemp = dtOtherCenters.DefaultView.ToTable();

          newmydr["RemarksColumn"] = "";
          // The remark text and the hour counters are reset so one employee's centers never leak
          // into the next row.
          dpname = "";
          dblTemp = 0;
          dpL = 0;
          dpN = 0;

          if (dptemp.Rows.Count > 0)
          {
            foreach (DataRow dr2 in dptemp.Rows)
            {
              // An empty or null DayHours value counts as zero hours.
              if (!string.IsNullOrEmpty(dr2["DayHours"].ToString()))
              {
                dpL = Convert.ToDouble(dr2["DayHours"].ToString());
              }
              else
              {
                dpL = 0;
              }

              if (!string.IsNullOrEmpty(dr2["NightHours"].ToString()))
              {
                dpN = Convert.ToDouble(dr2["NightHours"].ToString());
              }
              else
              {
                dpN = 0;
              }

              // Como las horas en otros centros no se reparten entre horas normales y extraordinarias,
              // se indica el numero de horas recibicas normales y nocturnas.
              dblTemp = dpL + dpN;

              // Each center adds one line. For example, DayHours 6 and NightHours 2 give
              // "CenterName - 8 h. (2 nocturnas)", and a center with no night hours gets "(todas
              // diurnas)".
              dpname = dpname + dr2["CenterName"].ToString() + " - " + dblTemp.ToString() + " h.";

              if (dpN == 0)
              {
                dpname += " (todas  diurnas)";
              }
              else
              {
                dpname = dpname + " (" + dpN.ToString() + " nocturnas)";
              }

              dpname += "\n";
            }
          }

          // Quitamos el ultimo carácter de salto de línea.
          if (dpname.Length > 0)
            dpname = dpname.Remove(dpname.Length - 1);

          // The remark joins one line per other center, separated by newlines, with the trailing
          // newline already removed. It is empty when the employee has no hours elsewhere.
          newmydr["RemarksColumn"] = dpname;

          newmydt.Rows.Add(newmydr);
        }
      }

      // Rellenamos el contenedor con las horas totales de contrato / reales
      if (dtmonthssummary != null && dtmonthssummary.Rows.Count > 0)
      {
        // The contract/real summary can hold several rows for the same employee and month, one per
        // TypeOfDay. Each row adds its hours to the single output row for that pair.
        foreach (DataRow drtemp in dtmonthssummary.Rows)
        {

          // dpfila counts the rows scanned until a match is found, so after the loop it is the
          // index of the matching row. Without a match it equals the row count and is not used.
          int dpfila = 0;
          bool existe = false;

          int monthNumber = Convert.ToInt32(drtemp["MonthNumber"].ToString());
          DateTime fecha = new DateTime();
          // Año actual
          fecha = new DateTime(System.DateTime.Now.Year, monthNumber, 1);
       
          if (newmydt != null)
          {
            // Recorremos todas las filas, filtrando por el monthcolumn y la fecha
            foreach (DataRow drmydt in newmydt.Rows)
            {
              // Recomputing inside the inner loop yields the same date as above on every pass.
              monthNumber = Convert.ToInt32(drtemp["MonthNumber"].ToString());

              // Año actual
              fecha = new DateTime(System.DateTime.Now.Year, monthNumber, 1);

              // Rows are matched on employee ID text and on the DateTime string of MonthColumn.
              // Both dates are built as day 1 of the current year, so equal months give equal
              // strings.
              if (drmydt["EmpIDColumn"].ToString() == drtemp["EmpID"].ToString() &&
                drmydt["MonthColumn"].ToString() == fecha.ToString())
                                   {
                existe = true;
                break;
              }
              dpfila++;
            }

            // Solo entramos si existe ya la fila de empleado-mes.
            if (existe)
            {
              // For an existing row, the contract hours are rounded to two decimals, and the ID,
              // name and month are overwritten from this summary row.
              newmydr = newmydt.Rows[dpfila];
              newmydr["ContractTotalHoursColumn"] =
                Math.Round(Convert.ToDouble(drtemp["NumTotalHoursInContract"].ToString()), 2);

              newmydr["EmpIDColumn"] = drtemp["EmpID"];
              newmydr["EmployeeNameColumn"] =
                drtemp["EmpSurname"].ToString() + ", " + drtemp["EmpName"].ToString();

              newmydr["MonthColumn"] = fecha;
            }
            else
            {
              // Si es la primera vez que se añade este empleado-mes, se crea una fila nueva

              //Añadimos la fila con los datos de horas totales contratadas por mes / empleado
              newmydr = newmydt.NewRow();
              // A new row starts with only the contract hours, identity and month. Its overtime,
              // status and remark columns stay null.
              newmydr["ContractTotalHoursColumn"] =
                Math.Round(Convert.ToDouble(drtemp["NumTotalHoursInContract"].ToString()), 2);

              newmydr["EmpIDColumn"] = drtemp["EmpID"];
              newmydr["EmployeeNameColumn"] =
                drtemp["EmpSurname"].ToString() + ", " + drtemp["EmpName"].ToString();
              newmydr["MonthColumn"] = fecha;
            }

            Double L = 0;
            Double N = 0;
            DateTime Time;
            DateTime NightTime;

            // Hacemos el calculo de velocidad aquí fuera, ya que el nocturno es común para
            // todos los tipos de dia
            Time = Convert.ToDateTime(drtemp["WorkTime"].ToString());
            // WorkTime and NightTime arrive as date-time values that encode a duration. The day
            // part counts whole days from 1, then the hour and minute follow.
            NightTime = Convert.ToDateTime(drtemp["NightTime"].ToString());

            int pDias = Time.Day;
            int pHoras = Time.Hour;
            int pMinutos = Time.Minute;
            int pDaysN = NightTime.Day;
            int pHoursN = NightTime.Hour;
            int pMinutesN = NightTime.Minute;

            // The last term equals minutes / 60, and seconds are ignored. For example, day 2 at
            // 03:30 gives (1*24 + 3) + 0.5 = 27.5 hours.
            L = ((((pDias - 1) * 24) + pHoras) + (1 - ((60 - pMinutos) / 60.0)));
            N = ((((pDaysN - 1) * 24) + pHoursN) + (1 - ((60 - pMinutesN) / 60.0)));

            L = Math.Round(L, 2);
            N = Math.Round(N, 2);

            // Si no existe el mes-empleado, todos los campos se rellenan de cero.
            if (!existe)
            {
              // A new row starts L, W and O at zero and N at this row's night hours. An existing
              // row adds N to its current value, so night hours from every summary row of the same
              // employee and month are summed.
              newmydr["LHoursColumn"] = 0;
              newmydr["WHoursColumn"] = 0;
              newmydr["OHoursColumn"] = 0;
              newmydr["NHoursColumn"] = Math.Round(N, 2);
            }
            else
            {
              // Si no, acumulamos horas nocturnas.
              newmydr["NHoursColumn"] =
                Math.Round(Convert.ToDouble(newmydr["NHoursColumn"].ToString()) + N, 2);
            }

            // The day hours go to the column for the row's type of day, rounded to two decimals
            // after each addition.
            switch (drtemp["TypeOfDay"].ToString())
            {
              case "L":
                newmydr["LHoursColumn"] = Math.Round(Convert.ToDouble(newmydr["LHoursColumn"].ToString()) + L, 2);
                break;
              case "W":
                newmydr["WHoursColumn"] = Math.Round(Convert.ToDouble(newmydr["WHoursColumn"].ToString()) + L, 2);
                break;
              case "O":
                newmydr["OHoursColumn"] = Math.Round(Convert.ToDouble(newmydr["OHoursColumn"].ToString()) + L, 2);
                break;
              // For any other TypeOfDay the day hours are dropped, while its night hours have
              // already been added above.
              default:
                break;
            }

            // A new row is added only once. Later summary rows for the same employee and month
            // then find it in the scan above and add to it.
            if (!existe)
            {
              // Añadimos la fila al final (tan solo si no existía antes...)
              newmydt.Rows.Add(newmydr);
            }
          }
        }
      }

      // The final pass runs over every row, both those from the overtime summary and those added
      // by the merge.
      double Tmp = 0;

      foreach (DataRow dr1 in newmydt.Rows)
      {
        Tmp = 0;

        // Rellenamos los huecos nulls por cero
        // ..llegados a este punto, las columnas L,W,O,N han sido cumplimentadas.

        if (string.IsNullOrEmpty(dr1["LHoursColumn"].ToString()))
        {
          // The four hour columns are set to zero when empty so the sum below can parse them.
          dr1["LHoursColumn"] = 0;
        }

        if (string.IsNullOrEmpty(dr1["WHoursColumn"].ToString()))
        {
          dr1["WHoursColumn"] = 0;
        }
        if (string.IsNullOrEmpty(dr1["OHoursColumn"].ToString()))
        {
          dr1["OHoursColumn"] = 0;
        }

        if (string.IsNullOrEmpty(dr1["NHoursColumn"].ToString()))
        {
          dr1["NHoursColumn"] = 0;
        }

        // Añadimos al dr, la suma total de las columnas
        Tmp = Convert.ToDouble(dr1["LHoursColumn"].ToString()) +
              Convert.ToDouble(dr1["WHoursColumn"].ToString()) +
              Convert.ToDouble(dr1["OHoursColumn"].ToString()) +
              Convert.ToDouble(dr1["NHoursColumn"].ToString());

        // RealTotalColumn is L + W + O + N. EffectiveTotalColumn adds a further half of O and half
        // of N on top. For example, L=8, W=0, O=4 and N=2 give a real total of 14 and an effective
        // total of 14 + 2 + 1 = 17.
        dr1["RealTotalColumn"] = Math.Round(Tmp, 2);

        // Tener en cuenta como horas extras las horas trabajadas fuera de la jornada (nocturnas, fin de semana y festivos, etc..)
        dr1["EffectiveTotalColumn"] =
          Math.Round((Tmp + Convert.ToDouble(dr1["OHoursColumn"].ToString()) * 0.5 + Convert.ToDouble(dr1["NHoursColumn"].ToString()) * 0.5), 2);
      }

      // The caller gets the new table, detached from the NHSession and from the source tables.
      return newmydt;
    }
  }
}
