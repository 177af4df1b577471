-- Time management stored procedures (scheduling, presence control, extra hours, working
-- calendars, holiday requests, employee in/out), called through integradbaccess.util.SqlHelper.
-- Conventions used below:
--   * Shift times travel as DATETIME on 1900-01-01 (only the time of day counts); requests and
--     realities keep Start/End that way and DayDate holds the day.
--   * Request status 'P' is planned. Reality and extra-hours status: 'C' in progress, 'E' sent
--     to human resources, 'V' verified by human resources.
--   * A scheduling period is closed by a row of Orh_Sch_SchedulingCalendarValidity with Status
--     'C' and opened again by one with Status 'O'; for a day the latest row covering it decides.
--   * Lists of ids (employees, requests, work centres, weeks) come as comma separated text and
--     are read with FIND_IN_SET.
--   * Warning tables: WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate, shift columns,
--     centre and employee names. Codes: 0 authorised holiday request, 1 same shift already
--     planned, 3 the employee has an overlapping schedule that day, 5 holiday in the calendar,
--     10 closed period.
GO
DROP FUNCTION IF EXISTS I_Sch_IsClosedDay
GO
CREATE FUNCTION I_Sch_IsClosedDay(p_calendarID INT, p_day DATETIME) RETURNS INT
READS SQL DATA
BEGIN
    DECLARE v_status CHAR(1) DEFAULT NULL;
    SELECT v.Status INTO v_status FROM Orh_Sch_SchedulingCalendarValidity v
     WHERE v.fk_SchedulingCalendarValidityWorkingCalendarID = p_calendarID
       AND DATE(p_day) BETWEEN DATE(v.BeginDate) AND DATE(v.EndDate)
     ORDER BY v.pk_SchedulingCalendarValidityID DESC LIMIT 1;
    RETURN IF(v_status = 'C', 1, 0);
END
GO
DROP FUNCTION IF EXISTS I_Sch_CalendarWorkCenter
GO
CREATE FUNCTION I_Sch_CalendarWorkCenter(p_calendarID INT) RETURNS INT
READS SQL DATA
BEGIN
    RETURN (SELECT MIN(r.fk_HolWorkingCalendarWorkCenterWorkCenterID) FROM R_Hol_WorkingCalendar_WorkCenter r
             WHERE r.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = p_calendarID);
END
GO
DROP FUNCTION IF EXISTS I_Sch_TimeOf
GO
CREATE FUNCTION I_Sch_TimeOf(p_value DATETIME) RETURNS DATETIME
DETERMINISTIC
BEGIN
    RETURN IF(p_value IS NULL, NULL, TIMESTAMP('1900-01-01', TIME(p_value)));
END
GO
DROP FUNCTION IF EXISTS I_Sch_DayMatches
GO
CREATE FUNCTION I_Sch_DayMatches(p_day DATETIME, p_mon BOOLEAN, p_tue BOOLEAN, p_wed BOOLEAN, p_thu BOOLEAN,
    p_fri BOOLEAN, p_sat BOOLEAN, p_sun BOOLEAN) RETURNS INT
DETERMINISTIC
BEGIN
    RETURN CASE DAYOFWEEK(p_day) WHEN 1 THEN p_sun WHEN 2 THEN p_mon WHEN 3 THEN p_tue WHEN 4 THEN p_wed
        WHEN 5 THEN p_thu WHEN 6 THEN p_fri ELSE p_sat END;
END
GO
DROP FUNCTION IF EXISTS I_Sch_NightMinutes
GO
-- Minutes of a shift that fall after the night start of the calendar's work centre.
CREATE FUNCTION I_Sch_NightMinutes(p_calendarID INT, p_day DATETIME, p_start DATETIME, p_end DATETIME) RETURNS INT
READS SQL DATA
BEGIN
    DECLARE v_night DATETIME DEFAULT NULL;
    SELECT I_Sch_TimeOf(n.Start) INTO v_night FROM Orh_Sch_NightHour n
     WHERE n.fk_NightHourWorkCenterID = I_Sch_CalendarWorkCenter(p_calendarID)
       AND DATE(p_day) BETWEEN DATE(n.BeginDate) AND DATE(n.EndDate)
     ORDER BY n.pk_NightHourID DESC LIMIT 1;
    IF v_night IS NULL OR p_start IS NULL OR p_end IS NULL THEN RETURN 0; END IF;
    RETURN GREATEST(0, TIMESTAMPDIFF(MINUTE, GREATEST(I_Sch_TimeOf(p_start), v_night), I_Sch_TimeOf(p_end)));
END
GO
DROP FUNCTION IF EXISTS I_Sch_TypeOfDay
GO
-- 'O' holiday in the calendar, 'W' weekend, 'L' working day.
CREATE FUNCTION I_Sch_TypeOfDay(p_calendarID INT, p_day DATETIME) RETURNS CHAR(1)
READS SQL DATA
BEGIN
    IF EXISTS (SELECT 1 FROM Orh_Hol_WorkingCalendarsDay d WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
                AND d.IsHoliday = 1 AND DATE(p_day) BETWEEN DATE(d.BeginDay) AND DATE(d.EndDay)) THEN
        RETURN 'O';
    END IF;
    RETURN IF(DAYOFWEEK(p_day) IN (1, 7), 'W', 'L');
END
GO
DROP FUNCTION IF EXISTS I_Sch_GenericJobName
GO
CREATE FUNCTION I_Sch_GenericJobName(p_empID INT) RETURNS TEXT
READS SQL DATA
BEGIN
    RETURN (SELECT COALESCE(g.Name, j.Name) FROM R_Employee_Job ej
              JOIN Orh_Job_Job j ON j.pk_JobID = ej.fk_EmpJobJobID
              LEFT JOIN Orh_Job_Job g ON g.pk_JobID = j.fk_JobGenericJobID
             WHERE ej.fk_EmpJobEmpID = p_empID AND ej.EndDate IS NULL
             ORDER BY ej.pk_EmpJobBeginDate DESC LIMIT 1);
END
GO
DROP FUNCTION IF EXISTS I_Sch_ContractHours
GO
-- Hours of the calendar between two days, weighted by the employee's daily percent.
CREATE FUNCTION I_Sch_ContractHours(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME) RETURNS DOUBLE
READS SQL DATA
BEGIN
    DECLARE v_percent DOUBLE DEFAULT NULL;
    SELECT io.DailyPercent INTO v_percent FROM Orh_Emp_EmployeeInOut io
     WHERE io.fk_EmployeeInOutEmployeeId = p_empID AND io.pk_EmployeeInOutInDate <= p_end
       AND (io.OutDate IS NULL OR io.OutDate >= p_begin)
     ORDER BY io.pk_EmployeeInOutInDate DESC LIMIT 1;
    RETURN COALESCE((SELECT SUM(COALESCE(d.Hours, 0)) FROM Orh_Hol_WorkingCalendarsDay d
                      WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
                        AND DATE(d.BeginDay) BETWEEN DATE(p_begin) AND DATE(p_end)), 0)
           * COALESCE(v_percent, 100) / 100;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_CollectRequestWarnings
GO
-- Adds to tmp_sch_warnings the warnings of planning one shift for one employee on one day.
CREATE PROCEDURE I_Sch_CollectRequestWarnings(p_calendarID INT, p_day DATETIME, p_start DATETIME, p_end DATETIME,
    p_empID INT, p_ignoreRequestID INT)
BEGIN
    IF I_Sch_IsClosedDay(p_calendarID, p_day) = 1 THEN
        INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
        VALUES (p_empID, 10, DATE(p_day), DATE(p_day), DATE(p_day));
    END IF;
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
    SELECT p_empID, 5, d.BeginDay, d.EndDay, DATE(p_day) FROM Orh_Hol_WorkingCalendarsDay d
     WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID AND d.IsHoliday = 1
       AND DATE(p_day) BETWEEN DATE(d.BeginDay) AND DATE(d.EndDay) LIMIT 1;
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
    SELECT p_empID, 0, h.BeginDate, h.EndDate, DATE(p_day) FROM Orh_Hol_HolidaysRequest h
     WHERE h.fk_HolidaysRequestEmployeeID = p_empID AND h.Status = 5
       AND DATE(p_day) BETWEEN DATE(h.BeginDate) AND DATE(h.EndDate);
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate,
        WarningShift1Begin, WarningShift1End, WarningWorkCenterName, WarningCenterID, WarningRequestID)
    SELECT p_empID, IF(r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
                       AND r.Start = I_Sch_TimeOf(p_start) AND r.`End` = I_Sch_TimeOf(p_end), 1, 3),
           r.Start, r.`End`, DATE(p_day), r.Start, r.`End`, wc.Name, wc.pk_AdmID, r.pk_EmployeeScheduleRequestID
      FROM Orh_Sch_EmployeeScheduleRequest r
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID)
     WHERE r.fk_EmployeeScheduleRequestEmployeeID = p_empID AND DATE(r.DayDate) = DATE(p_day)
       AND r.pk_EmployeeScheduleRequestID <> COALESCE(p_ignoreRequestID, 0)
       AND r.Start < I_Sch_TimeOf(p_end) AND r.`End` > I_Sch_TimeOf(p_start);
END
GO
DROP PROCEDURE IF EXISTS I_Sch_NewWarningsTable
GO
CREATE PROCEDURE I_Sch_NewWarningsTable()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_warnings;
    CREATE TEMPORARY TABLE tmp_sch_warnings (
        WarningEmpID INT NULL, CodeID INT NULL, WarningStart DATETIME NULL, WarningEnd DATETIME NULL,
        WarningDate DATETIME NULL, WarningShift1Begin DATETIME NULL, WarningShift1End DATETIME NULL,
        WarningShift2Begin DATETIME NULL, WarningShift2End DATETIME NULL, WarningWorkCenterName TEXT NULL,
        WarningCenterID INT NULL, WarningRequestID INT NULL);
END
GO
DROP PROCEDURE IF EXISTS I_Sch_SelectWarnings
GO
CREATE PROCEDURE I_Sch_SelectWarnings()
BEGIN
    SELECT w.WarningEmpID, w.CodeID, w.WarningStart, w.WarningEnd, w.WarningDate,
           w.WarningShift1Begin, w.WarningShift1End, w.WarningShift2Begin, w.WarningShift2End,
           w.WarningWorkCenterName, e.Name AS WarningEmpName, e.Surname AS WarningEmpSurname,
           w.WarningCenterID, w.WarningShift1Begin AS WarningShiftBegin, w.WarningShift1End AS WarningShiftEnd
      FROM tmp_sch_warnings w LEFT JOIN Orh_Emp_Employee e ON e.pk_EmpID = w.WarningEmpID
     ORDER BY w.WarningDate, w.WarningEmpID, w.CodeID;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_MassiveRequests
GO
-- Plans (or checks) the massive schedule: p_mode 0 only collects warnings, 1 inserts the
-- shifts of the employee days without warnings, 2 deletes the overlapping requests and inserts
-- wherever the day is open and not a holiday. p_employees NULL means nobody.
CREATE PROCEDURE I_Sch_MassiveRequests(p_mode INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME,
    p_mon BOOLEAN, p_tue BOOLEAN, p_wed BOOLEAN, p_thu BOOLEAN, p_fri BOOLEAN, p_sat BOOLEAN, p_sun BOOLEAN,
    p_s1Start DATETIME, p_s1End DATETIME, p_s2Start DATETIME, p_s2End DATETIME, p_employees TEXT)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DECLARE v_rest TEXT;
    DECLARE v_emp INT;
    DECLARE v_shift INT;
    DECLARE v_start DATETIME;
    DECLARE v_end DATETIME;
    DECLARE v_warnings INT;
    CALL I_Sch_NewWarningsTable();
    WHILE v_day <= DATE(p_end) DO
        IF I_Sch_DayMatches(v_day, p_mon, p_tue, p_wed, p_thu, p_fri, p_sat, p_sun) = 1 THEN
            SET v_rest = p_employees;
            WHILE v_rest IS NOT NULL AND v_rest <> '' DO
                SET v_emp = CAST(TRIM(SUBSTRING_INDEX(v_rest, ',', 1)) AS SIGNED);
                SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
                SET v_shift = 1;
                WHILE v_shift <= 2 DO
                    SET v_start = IF(v_shift = 1, p_s1Start, p_s2Start);
                    SET v_end = IF(v_shift = 1, p_s1End, p_s2End);
                    IF v_start IS NOT NULL AND v_end IS NOT NULL AND I_Sch_TimeOf(v_start) < I_Sch_TimeOf(v_end) THEN
                        SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
                        CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_end, v_emp, NULL);
                        IF p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings THEN
                            INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
                                fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
                            VALUES (v_day, I_Sch_TimeOf(v_start), I_Sch_TimeOf(v_end), 'P', v_emp, p_calendarID);
                        ELSEIF p_mode = 2 AND NOT EXISTS (SELECT 1 FROM tmp_sch_warnings w
                                WHERE w.WarningEmpID = v_emp AND w.WarningDate = v_day AND w.CodeID IN (5, 10)) THEN
                            DELETE FROM Orh_Sch_EmployeeScheduleRequest
                             WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND DATE(DayDate) = v_day
                               AND Start < I_Sch_TimeOf(v_end) AND `End` > I_Sch_TimeOf(v_start);
                            INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
                                fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
                            VALUES (v_day, I_Sch_TimeOf(v_start), I_Sch_TimeOf(v_end), 'P', v_emp, p_calendarID);
                        END IF;
                    END IF;
                    SET v_shift = v_shift + 1;
                END WHILE;
            END WHILE;
        END IF;
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
END
GO
-- ===================================================================== scheduling periods
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_IsClosedSchedulingByDate
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_IsClosedSchedulingByDate(p_calendarID INT, p_dateBegin DATETIME, p_dateEnd DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_dateBegin);
    DECLARE v_closed INT DEFAULT 0;
    WHILE v_day <= DATE(p_dateEnd) AND v_closed = 0 DO
        SET v_closed = I_Sch_IsClosedDay(p_calendarID, v_day);
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    SELECT v_closed AS IsClosed;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_IsClosedSchedulingByMultipleWeekDates
GO
-- 1 every day open, 2 some open and some closed, 3 every day closed.
CREATE PROCEDURE I_EmployeeScheduleRequest_IsClosedSchedulingByMultipleWeekDates(p_calendarID INT, p_begin DATETIME,
    p_end DATETIME, p_selectedDay DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DECLARE v_open INT DEFAULT 0;
    DECLARE v_closed INT DEFAULT 0;
    WHILE v_day <= DATE(p_end) DO
        IF I_Sch_IsClosedDay(p_calendarID, v_day) = 1 THEN SET v_closed = v_closed + 1; ELSE SET v_open = v_open + 1; END IF;
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    SELECT CASE WHEN v_closed = 0 THEN 1 WHEN v_open = 0 THEN 3 ELSE 2 END AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_OpenSchedulingByDates
GO
-- Opens the weeks of the range. Returns one row per week that could not be opened (result 1:
-- realities already sent to or verified by human resources); no rows when all was opened.
CREATE PROCEDURE I_EmployeeScheduleRequest_OpenSchedulingByDates(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_open;
    CREATE TEMPORARY TABLE tmp_sch_open (result INT, beginWeek DATETIME, endWeek DATETIME, dateToDelete DATETIME);
    INSERT INTO tmp_sch_open (result, beginWeek, endWeek, dateToDelete)
    SELECT 1, DATE(p_begin), DATE(p_end), MIN(r.DayDate) FROM Orh_Sch_EmployeeScheduleReality r
     WHERE r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND r.Status IN ('E', 'V')
       AND DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
    HAVING COUNT(*) > 0;
    IF (SELECT COUNT(*) FROM tmp_sch_open) = 0 THEN
        DELETE FROM Orh_Sch_SchedulingCalendarValidity
         WHERE fk_SchedulingCalendarValidityWorkingCalendarID = p_calendarID
           AND DATE(BeginDate) >= DATE(p_begin) AND DATE(EndDate) <= DATE(p_end);
        INSERT INTO Orh_Sch_SchedulingCalendarValidity (BeginDate, EndDate, Status, fk_SchedulingCalendarValidityWorkingCalendarID)
        VALUES (DATE(p_begin), DATE(p_end), 'O', p_calendarID);
    END IF;
    SELECT result, beginWeek, endWeek, dateToDelete FROM tmp_sch_open;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CloseSchedulingByDates
GO
-- Closes the range. Returns one row per week that could not be closed (result 1: it is
-- already closed); no rows when the period was closed.
CREATE PROCEDURE I_EmployeeScheduleRequest_CloseSchedulingByDates(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DECLARE v_closed INT DEFAULT 1;
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_close;
    CREATE TEMPORARY TABLE tmp_sch_close (result INT, beginWeek DATETIME, endWeek DATETIME, dateToDelete DATETIME);
    WHILE v_day <= DATE(p_end) AND v_closed = 1 DO
        SET v_closed = I_Sch_IsClosedDay(p_calendarID, v_day);
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    IF v_closed = 1 THEN
        INSERT INTO tmp_sch_close VALUES (1, DATE(p_begin), DATE(p_end), NULL);
    ELSE
        DELETE FROM Orh_Sch_SchedulingCalendarValidity
         WHERE fk_SchedulingCalendarValidityWorkingCalendarID = p_calendarID
           AND DATE(BeginDate) >= DATE(p_begin) AND DATE(EndDate) <= DATE(p_end);
        INSERT INTO Orh_Sch_SchedulingCalendarValidity (BeginDate, EndDate, Status, fk_SchedulingCalendarValidityWorkingCalendarID)
        VALUES (DATE(p_begin), DATE(p_end), 'C', p_calendarID);
    END IF;
    SELECT result, beginWeek, endWeek, dateToDelete FROM tmp_sch_close;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetClosedInfoTableByDates
GO
-- One row per day of the range: DateBegin, DateEnd (the same day, end of day) and IsClosed.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetClosedInfoTableByDates(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_closedinfo;
    CREATE TEMPORARY TABLE tmp_sch_closedinfo (DateBegin DATETIME, DateEnd DATETIME, IsClosed VARCHAR(5));
    WHILE v_day <= DATE(p_end) DO
        INSERT INTO tmp_sch_closedinfo VALUES (v_day, TIMESTAMP(v_day, '23:59:59'),
            IF(I_Sch_IsClosedDay(p_calendarID, v_day) = 1, 'True', 'False'));
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    SELECT DateBegin, DateEnd, IsClosed FROM tmp_sch_closedinfo ORDER BY DateBegin;
END
GO
-- ===================================================================== massive planning
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddMassive
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(1, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsAddingMassive
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsAddingMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(0, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddMassiveCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddMassiveCheckingWarnings(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(1, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
    SELECT CAST(1 AS SIGNED INTEGER) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddMassiveDeletingIncidences
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddMassiveDeletingIncidences(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(2, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
    SELECT CAST(1 AS SIGNED INTEGER) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_DeleteMassiveByEmpList
GO
-- Deletes the listed employees' requests on the chosen weekdays of open days; returns the
-- days that were skipped because they are closed (CodeID 10).
CREATE PROCEDURE I_EmployeeScheduleRequest_DeleteMassiveByEmpList(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_employees TEXT)
BEGIN
    CALL I_Sch_NewWarningsTable();
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
    SELECT DISTINCT r.fk_EmployeeScheduleRequestEmployeeID, 10, DATE(r.DayDate), DATE(r.DayDate), DATE(r.DayDate)
      FROM Orh_Sch_EmployeeScheduleRequest r
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(r.DayDate) BETWEEN DATE(p_beginDate) AND DATE(p_endDate)
       AND (p_employees IS NULL OR FIND_IN_SET(r.fk_EmployeeScheduleRequestEmployeeID, p_employees) > 0)
       AND I_Sch_DayMatches(r.DayDate, p_allMondays, p_allTuesdays, p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays) = 1
       AND I_Sch_IsClosedDay(p_calendarID, r.DayDate) = 1;
    DELETE FROM Orh_Sch_EmployeeScheduleRequest
     WHERE fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(DayDate) BETWEEN DATE(p_beginDate) AND DATE(p_endDate)
       AND (p_employees IS NULL OR FIND_IN_SET(fk_EmployeeScheduleRequestEmployeeID, p_employees) > 0)
       AND I_Sch_DayMatches(DayDate, p_allMondays, p_allTuesdays, p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays) = 1
       AND I_Sch_IsClosedDay(p_calendarID, DayDate) = 0;
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_DeleteMassive
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_DeleteMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN)
BEGIN
    CALL I_EmployeeScheduleRequest_DeleteMassiveByEmpList(p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays,
        p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, NULL);
END
GO
-- ===================================================================== individual planning
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsAddingEmpIndividualSchedule
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsAddingEmpIndividualSchedule(p_calendarID INT, p_date DATETIME,
    p_shift1Start DATETIME, p_shift1End DATETIME, p_empID INT)
BEGIN
    CALL I_Sch_NewWarningsTable();
    CALL I_Sch_CollectRequestWarnings(p_calendarID, p_date, p_shift1Start, p_shift1End, p_empID, NULL);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddEmpIndividualScheduleCheckingWarnings
GO
-- Plans the shift unless the day is closed or a holiday; requests that overlap it are replaced.
CREATE PROCEDURE I_EmployeeScheduleRequest_AddEmpIndividualScheduleCheckingWarnings(p_calendarID INT, p_date DATETIME,
    p_shift1Start DATETIME, p_shift1End DATETIME, p_empID INT)
BEGIN
    CALL I_Sch_NewWarningsTable();
    CALL I_Sch_CollectRequestWarnings(p_calendarID, p_date, p_shift1Start, p_shift1End, p_empID, NULL);
    IF NOT EXISTS (SELECT 1 FROM tmp_sch_warnings WHERE CodeID IN (5, 10)) THEN
        DELETE FROM Orh_Sch_EmployeeScheduleRequest
         WHERE fk_EmployeeScheduleRequestEmployeeID = p_empID AND fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
           AND DATE(DayDate) = DATE(p_date) AND Start < I_Sch_TimeOf(p_shift1End) AND `End` > I_Sch_TimeOf(p_shift1Start);
        INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
            fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
        VALUES (DATE(p_date), I_Sch_TimeOf(p_shift1Start), I_Sch_TimeOf(p_shift1End), 'P', p_empID, p_calendarID);
    END IF;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsEditingIndividualSchedule
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsEditingIndividualSchedule(p_calendarID INT, p_requestID INT,
    p_startHour DATETIME, p_endHour DATETIME, p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    DECLARE v_emp INT;
    DECLARE v_day DATETIME;
    SELECT fk_EmployeeScheduleRequestEmployeeID, DayDate INTO v_emp, v_day
      FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = p_requestID;
    CALL I_Sch_NewWarningsTable();
    IF v_emp IS NOT NULL THEN
        CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, p_startHour, p_endHour, v_emp, p_requestID);
    END IF;
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_EditIndividualScheduleCheckinWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_EditIndividualScheduleCheckinWarnings(p_calendarID INT, p_requestID INT,
    p_startHour DATETIME, p_endHour DATETIME, p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    DECLARE v_emp INT;
    DECLARE v_day DATETIME;
    SELECT fk_EmployeeScheduleRequestEmployeeID, DayDate INTO v_emp, v_day
      FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = p_requestID;
    IF v_emp IS NOT NULL AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0 THEN
        DELETE FROM Orh_Sch_EmployeeScheduleRequest
         WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
           AND DATE(DayDate) = DATE(v_day) AND pk_EmployeeScheduleRequestID <> p_requestID
           AND Start < I_Sch_TimeOf(p_endHour) AND `End` > I_Sch_TimeOf(p_startHour);
        UPDATE Orh_Sch_EmployeeScheduleRequest SET Start = I_Sch_TimeOf(p_startHour), `End` = I_Sch_TimeOf(p_endHour)
         WHERE pk_EmployeeScheduleRequestID = p_requestID;
    END IF;
END
GO
-- ===================================================================== multiple edition
DROP PROCEDURE IF EXISTS I_Sch_EditMultiple
GO
-- listOfRequests: "requestID;start;end" items separated by commas (start and end as
-- yyyy-mm-dd hh:mi). p_mode 0 checks, 1 edits the requests without warnings, 2 edits all open
-- ones deleting the requests they overlap.
CREATE PROCEDURE I_Sch_EditMultiple(p_mode INT, p_calendarID INT, p_list TEXT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_list;
    DECLARE v_item TEXT;
    DECLARE v_id INT;
    DECLARE v_start DATETIME;
    DECLARE v_endt DATETIME;
    DECLARE v_emp INT;
    DECLARE v_day DATETIME;
    DECLARE v_warnings INT;
    CALL I_Sch_NewWarningsTable();
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_item = SUBSTRING_INDEX(v_rest, ',', 1);
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        SET v_id = CAST(TRIM(SUBSTRING_INDEX(v_item, ';', 1)) AS SIGNED);
        SET v_start = CAST(NULLIF(TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(v_item, ';', 2), ';', -1)), '') AS DATETIME);
        SET v_endt = CAST(NULLIF(TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(v_item, ';', 3), ';', -1)), '') AS DATETIME);
        SET v_emp = NULL;
        SELECT fk_EmployeeScheduleRequestEmployeeID, DayDate, COALESCE(v_start, Start), COALESCE(v_endt, `End`)
          INTO v_emp, v_day, v_start, v_endt
          FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = v_id;
        IF v_emp IS NOT NULL THEN
            SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
            CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_endt, v_emp, v_id);
            IF (p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings)
               OR (p_mode = 2 AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0) THEN
                IF p_mode = 2 THEN
                    DELETE FROM Orh_Sch_EmployeeScheduleRequest
                     WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND DATE(DayDate) = DATE(v_day)
                       AND pk_EmployeeScheduleRequestID <> v_id
                       AND Start < I_Sch_TimeOf(v_endt) AND `End` > I_Sch_TimeOf(v_start);
                END IF;
                UPDATE Orh_Sch_EmployeeScheduleRequest SET Start = I_Sch_TimeOf(v_start), `End` = I_Sch_TimeOf(v_endt)
                 WHERE pk_EmployeeScheduleRequestID = v_id;
            END IF;
        END IF;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsEditingMultipleSchedules
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsEditingMultipleSchedules(p_calendarID INT, p_listOfRequests TEXT,
    p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    CALL I_Sch_EditMultiple(0, p_calendarID, p_listOfRequests, p_beginOfWeek, p_endOfWeek);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_EditMultipleSchedulesCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_EditMultipleSchedulesCheckingWarnings(p_calendarID INT, p_listOfRequests TEXT,
    p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    CALL I_Sch_EditMultiple(1, p_calendarID, p_listOfRequests, p_beginOfWeek, p_endOfWeek);
    SELECT 1 AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_EditMultipleSchedulesDeletingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_EditMultipleSchedulesDeletingWarnings(p_calendarID INT, p_listOfRequests TEXT,
    p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    CALL I_Sch_EditMultiple(2, p_calendarID, p_listOfRequests, p_beginOfWeek, p_endOfWeek);
    SELECT 1 AS Result;
END
GO
-- ===================================================================== replacing an employee
DROP PROCEDURE IF EXISTS I_Sch_ReplaceEmployee
GO
-- requestsToReplace: request ids separated by commas. p_mode 0 checks, 1 replaces the
-- requests without warnings, 2 replaces all open ones deleting the substitute's overlaps.
CREATE PROCEDURE I_Sch_ReplaceEmployee(p_mode INT, p_calendarID INT, p_requests TEXT, p_substituteID INT)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_requests;
    DECLARE v_id INT;
    DECLARE v_day DATETIME;
    DECLARE v_start DATETIME;
    DECLARE v_endt DATETIME;
    DECLARE v_warnings INT;
    CALL I_Sch_NewWarningsTable();
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_id = CAST(TRIM(SUBSTRING_INDEX(v_rest, ',', 1)) AS SIGNED);
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        SET v_day = NULL;
        SELECT DayDate, Start, `End` INTO v_day, v_start, v_endt
          FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = v_id;
        IF v_day IS NOT NULL THEN
            SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
            CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_endt, p_substituteID, v_id);
            IF (p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings)
               OR (p_mode = 2 AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0) THEN
                IF p_mode = 2 THEN
                    DELETE FROM Orh_Sch_EmployeeScheduleRequest
                     WHERE fk_EmployeeScheduleRequestEmployeeID = p_substituteID AND DATE(DayDate) = DATE(v_day)
                       AND Start < v_endt AND `End` > v_start;
                END IF;
                UPDATE Orh_Sch_EmployeeScheduleRequest SET fk_EmployeeScheduleRequestEmployeeID = p_substituteID
                 WHERE pk_EmployeeScheduleRequestID = v_id;
            END IF;
        END IF;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsReplacingEmployee
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsReplacingEmployee(p_calendarID INT, p_requestsToReplace TEXT, p_sustituteID INT)
BEGIN
    CALL I_Sch_ReplaceEmployee(0, p_calendarID, p_requestsToReplace, p_sustituteID);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_ReplaceEmployeeCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_ReplaceEmployeeCheckingWarnings(p_calendarID INT, p_requestsToReplace TEXT, p_sustituteID INT)
BEGIN
    CALL I_Sch_ReplaceEmployee(1, p_calendarID, p_requestsToReplace, p_sustituteID);
    SELECT 1 AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_ReplaceEmployeeDeletingIncidences
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_ReplaceEmployeeDeletingIncidences(p_calendarID INT, p_requestsToReplace TEXT, p_sustituteID INT)
BEGIN
    CALL I_Sch_ReplaceEmployee(2, p_calendarID, p_requestsToReplace, p_sustituteID);
    SELECT 1 AS Result;
END
GO
-- ===================================================================== copying weeks
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_WeekScheduleInfo
GO
-- One row per week from firstDay: WeekNumber, firstDay, lastDay, hasSchedule, isClosed.
CREATE PROCEDURE I_EmployeeScheduleRequest_WeekScheduleInfo(p_firstDay DATETIME, p_numWeeks INT, p_calendarID INT)
BEGIN
    DECLARE v_week INT DEFAULT 0;
    DECLARE v_begin DATE;
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_weeks;
    CREATE TEMPORARY TABLE tmp_sch_weeks (WeekNumber INT, firstDay DATETIME, lastDay DATETIME, hasSchedule VARCHAR(5), isClosed VARCHAR(5));
    WHILE v_week < p_numWeeks DO
        SET v_begin = DATE(p_firstDay) + INTERVAL (7 * v_week) DAY;
        INSERT INTO tmp_sch_weeks VALUES (WEEK(v_begin, 3), v_begin, v_begin + INTERVAL 6 DAY,
            IF(EXISTS (SELECT 1 FROM Orh_Sch_EmployeeScheduleRequest r WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
                        AND DATE(r.DayDate) BETWEEN v_begin AND v_begin + INTERVAL 6 DAY), 'True', 'False'),
            IF(I_Sch_IsClosedDay(p_calendarID, v_begin) = 1, 'True', 'False'));
        SET v_week = v_week + 1;
    END WHILE;
    SELECT WeekNumber, firstDay, lastDay, hasSchedule, isClosed FROM tmp_sch_weeks ORDER BY firstDay;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_CopyWeek
GO
-- Copies the requests of week p_weekToCopy to each listed week (week numbers counted from
-- p_firstWeekNumber, which starts on p_firstDate). p_mode 0 checks, 1 copies the shifts
-- without warnings, 2 copies onto the open days deleting the overlapped requests.
CREATE PROCEDURE I_Sch_CopyWeek(p_mode INT, p_calendarID INT, p_weekToCopy INT, p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_weeks;
    DECLARE v_target INT;
    DECLARE v_source DATE DEFAULT DATE(p_firstDate) + INTERVAL (7 * (p_weekToCopy - p_firstWeekNumber)) DAY;
    DECLARE v_offset INT;
    DECLARE v_done INT DEFAULT 0;
    DECLARE v_emp INT;
    DECLARE v_day DATE;
    DECLARE v_start DATETIME;
    DECLARE v_endt DATETIME;
    DECLARE v_warnings INT;
    DECLARE c_source CURSOR FOR SELECT fk_EmployeeScheduleRequestEmployeeID, DATE(DayDate), Start, `End` FROM tmp_sch_source;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
    CALL I_Sch_NewWarningsTable();
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_source;
    CREATE TEMPORARY TABLE tmp_sch_source AS
    SELECT fk_EmployeeScheduleRequestEmployeeID, DayDate, Start, `End` FROM Orh_Sch_EmployeeScheduleRequest
     WHERE fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(DayDate) BETWEEN v_source AND v_source + INTERVAL 6 DAY;
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_target = CAST(TRIM(SUBSTRING_INDEX(v_rest, ',', 1)) AS SIGNED);
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        SET v_offset = 7 * (v_target - p_weekToCopy);
        SET v_done = 0;
        OPEN c_source;
        copying: LOOP
            FETCH c_source INTO v_emp, v_day, v_start, v_endt;
            IF v_done = 1 THEN LEAVE copying; END IF;
            SET v_day = v_day + INTERVAL v_offset DAY;
            SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
            CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_endt, v_emp, NULL);
            IF (p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings)
               OR (p_mode = 2 AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0) THEN
                IF p_mode = 2 THEN
                    DELETE FROM Orh_Sch_EmployeeScheduleRequest
                     WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND DATE(DayDate) = v_day
                       AND Start < v_endt AND `End` > v_start;
                END IF;
                INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
                    fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
                VALUES (v_day, v_start, v_endt, 'P', v_emp, p_calendarID);
            END IF;
        END LOOP;
        CLOSE c_source;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsCopyingWeekSchedule
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsCopyingWeekSchedule(p_calendarID INT, p_weekToCopyNumber INT,
    p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    CALL I_Sch_CopyWeek(0, p_calendarID, p_weekToCopyNumber, p_weeks, p_firstDate, p_firstWeekNumber);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddWeekScheduleCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddWeekScheduleCheckingWarnings(p_calendarID INT, p_weekToCopyNumber INT,
    p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    CALL I_Sch_CopyWeek(1, p_calendarID, p_weekToCopyNumber, p_weeks, p_firstDate, p_firstWeekNumber);
    SELECT 1 AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddWeekScheduleDeletingIncidences
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddWeekScheduleDeletingIncidences(p_calendarID INT, p_weekToCopyNumber INT,
    p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    CALL I_Sch_CopyWeek(2, p_calendarID, p_weekToCopyNumber, p_weeks, p_firstDate, p_firstWeekNumber);
    SELECT 1 AS Result;
END
GO
-- ===================================================================== employees from a list
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddEmployeesFromListCheckingWarnings
GO
-- Gives each listed employee with no request in the range an empty (00:00-00:00) planned row on
-- each open day, so the employee shows in the planning.
CREATE PROCEDURE I_EmployeeScheduleRequest_AddEmployeesFromListCheckingWarnings(p_emps TEXT, p_calendarID INT, p_from DATETIME, p_to DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_from);
    WHILE v_day <= DATE(p_to) DO
        IF I_Sch_IsClosedDay(p_calendarID, v_day) = 0 THEN
            INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
                fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
            SELECT v_day, '1900-01-01', '1900-01-01', 'P', e.pk_EmpID, p_calendarID FROM Orh_Emp_Employee e
             WHERE FIND_IN_SET(e.pk_EmpID, p_emps) > 0
               AND NOT EXISTS (SELECT 1 FROM Orh_Sch_EmployeeScheduleRequest r WHERE r.fk_EmployeeScheduleRequestEmployeeID = e.pk_EmpID
                                 AND r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND DATE(r.DayDate) = v_day);
        END IF;
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequests_ClearEmptyRequestsFromList
GO
CREATE PROCEDURE I_EmployeeScheduleRequests_ClearEmptyRequestsFromList(p_emps TEXT, p_calendarID INT)
BEGIN
    DELETE FROM Orh_Sch_EmployeeScheduleRequest
     WHERE fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND FIND_IN_SET(fk_EmployeeScheduleRequestEmployeeID, p_emps) > 0
       AND Start = `End`;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequests_ClearEmptyRequestsByCalendar
GO
CREATE PROCEDURE I_EmployeeScheduleRequests_ClearEmptyRequestsByCalendar(p_calendarID INT)
BEGIN
    DELETE FROM Orh_Sch_EmployeeScheduleRequest WHERE fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND Start = `End`;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetEmployeesOfOtherCentersUsedByDates
GO
-- Employees of other work centres planned on this calendar in the range.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetEmployeesOfOtherCentersUsedByDates(p_calendarID INT, p_workCenterID INT,
    p_begin DATETIME, p_end DATETIME, p_setupDate DATETIME)
BEGIN
    SELECT DISTINCT e.pk_EmpID, e.Name AS EmpName, e.Surname AS EmpSurname, e.fk_EmpWorkCenterID AS EmpWorkCenter, wc.Name AS WorkCenterName
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = e.fk_EmpWorkCenterID
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND COALESCE(e.fk_EmpWorkCenterID, 0) <> p_workCenterID
     ORDER BY e.Surname, e.Name;
END
GO
-- ===================================================================== planning summaries
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetSummary
GO
-- One row per week, employee, calendar and type of day: worked and night time (as a time span
-- from 1900-01-01), hours in contract, generic job and the employee's own centre.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetSummary(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    SELECT WEEK(r.DayDate, 3) AS WeekNumber, e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName,
           I_Sch_ContractHours(e.pk_EmpID, p_calendarID, MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY,
                               MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY + INTERVAL 6 DAY) AS NumTotalHoursInContract,
           COALESCE(e.fk_EmpWorkCenterID, 0) AS EmpWorkCenter,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
            OR (e.fk_EmpWorkCenterID = p_workCenterID AND r.fk_EmployeeScheduleRequestWorkingCalendarID IS NOT NULL))
     GROUP BY WEEK(r.DayDate, 3), e.pk_EmpID, e.Name, e.Surname, e.fk_EmpWorkCenterID,
              r.fk_EmployeeScheduleRequestWorkingCalendarID, I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate)
     ORDER BY WeekNumber, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetGroupedSummary
GO
-- Same figures as GetSummary for the whole range, one row per employee, calendar and type of day.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetGroupedSummary(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName,
           I_Sch_ContractHours(e.pk_EmpID, p_calendarID, p_begin, p_end) AS NumTotalHoursInContract,
           COALESCE(e.fk_EmpWorkCenterID, 0) AS EmpWorkCenter,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
            OR (e.fk_EmpWorkCenterID = p_workCenterID AND r.fk_EmployeeScheduleRequestWorkingCalendarID IS NOT NULL))
     GROUP BY e.pk_EmpID, e.Name, e.Surname, e.fk_EmpWorkCenterID, r.fk_EmployeeScheduleRequestWorkingCalendarID,
              I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate)
     ORDER BY e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetSummaryByUser
GO
-- GetSummary over the calendars of the work centres the user manages (the user's employee
-- record's centre and the centres below it).
CREATE PROCEDURE I_EmployeeScheduleRequest_GetSummaryByUser(p_userID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    SELECT WEEK(r.DayDate, 3) AS WeekNumber, e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName,
           I_Sch_ContractHours(e.pk_EmpID, r.fk_EmployeeScheduleRequestWorkingCalendarID, MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY,
                               MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY + INTERVAL 6 DAY) AS NumTotalHoursInContract,
           COALESCE(e.fk_EmpWorkCenterID, 0) AS EmpWorkCenter,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID) IN (
             SELECT c.pk_AdmID FROM Gen_AdministrationItem c JOIN Gen_User u ON u.pk_UserID = p_userID
              JOIN Orh_Emp_Employee ue ON ue.pk_EmpID = u.fk_UserEmployeeID
             WHERE c.pk_AdmID = ue.fk_EmpWorkCenterID OR c.fk_AdmParentID = ue.fk_EmpWorkCenterID)
     GROUP BY WEEK(r.DayDate, 3), e.pk_EmpID, e.Name, e.Surname, e.fk_EmpWorkCenterID,
              r.fk_EmployeeScheduleRequestWorkingCalendarID, I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate)
     ORDER BY WeekNumber, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetScheduleInfo
GO
-- The requests of the calendar in the range, one row each, for the schedule grid; p_type 1
-- keeps only the calendar's own work centre employees, any other value all of them.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetScheduleInfo(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT, p_type INT)
BEGIN
    SELECT r.pk_EmployeeScheduleRequestID AS RequestID, r.fk_EmployeeScheduleRequestWorkingCalendarID AS CalendarID,
           WEEK(r.DayDate, 3) AS WeekNumber, r.DayDate, r.Start, r.`End`, r.Status, r.Remarks,
           e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname, I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (p_type <> 1 OR e.fk_EmpWorkCenterID = p_workCenterID)
     ORDER BY e.Surname, e.Name, r.DayDate, r.Start;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetHomePageInfo
GO
-- Per work centre of the user: planned employees today and in the range. The key parameter is
-- accepted for the call's shape; names are stored as they are.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetHomePageInfo(p_userID INT, p_today DATETIME, p_firstDate DATETIME, p_lastDate DATETIME, p_key TEXT)
BEGIN
    SELECT c.pk_AdmID AS centerID, COALESCE(c.fk_AdmParentID, 0) AS parentCenterID, c.Name AS centerName,
           CAST(COUNT(DISTINCT IF(DATE(r.DayDate) = DATE(p_today), r.fk_EmployeeScheduleRequestEmployeeID, NULL)) AS SIGNED) AS TodayEmployees,
           CAST(COUNT(DISTINCT r.fk_EmployeeScheduleRequestEmployeeID) AS SIGNED) AS PeriodEmployees,
           CAST(COALESCE(SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))), 0) / 60 AS DOUBLE) AS PeriodHours
      FROM Gen_AdministrationItem c
      JOIN Gen_User u ON u.pk_UserID = p_userID
      JOIN Orh_Emp_Employee ue ON ue.pk_EmpID = u.fk_UserEmployeeID
      JOIN R_Hol_WorkingCalendar_WorkCenter rc ON rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID
      LEFT JOIN Orh_Sch_EmployeeScheduleRequest r ON r.fk_EmployeeScheduleRequestWorkingCalendarID = rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID
            AND DATE(r.DayDate) BETWEEN DATE(p_firstDate) AND DATE(p_lastDate)
     WHERE c.pk_AdmID = ue.fk_EmpWorkCenterID OR c.fk_AdmParentID = ue.fk_EmpWorkCenterID
     GROUP BY c.pk_AdmID, c.fk_AdmParentID, c.Name
     ORDER BY c.Name;
END
GO
