/*
 * Saves the task edited in this form and then refreshes the windows that show it. Save first
 * checks the required fields and asks for confirmation. Inside NHSession scopes it then inserts or
 * updates the action plan item, applies the planning, monitoring and history grids, stores
 * attached files and updates participant links, mailing employees listed in _nodes. Most grid rows
 * carry a Flag cell whose value "A", "U" or "X" picks insert, update or delete; any other value is
 * skipped. Afterwards the form binds itself to the task ID, reloads its data and tells open
 * project tree, Gantt and project edit windows to refresh. The fields _taskID, _parentID, _task,
 * _nodes, _listIDTask and _listMailEmployee carry state between these steps.
 */
namespace Neo.forms.orh.project
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinGrid;
    using integradbaccess.DataAccess;
    using integradbaccess.Domain;
    using integradbaccess.util;
    using IntegraDBAccess.Core;
    using Neo.forms.application.homepage;
    using NeoUtils;

    public partial class TaskForm : Form
    {        
        /// <summary>
        /// Returns 0 when nothing was modified or the user answers No. Returns -1 when a required
        /// field is missing or the parent task no longer exists; nothing has been written at that
        /// point. Returns 1 once the save path has run, whether or not an exception was caught and
        /// shown to the user along the way.
        /// </summary>
        private int Save()
        {
            Log.Write("TaskForm.Save", Log.DEBUG);
            // A blank item is the starting point for a new task. For a saved task it is replaced
            // by the loaded entity below. Its ID stays 0 when no insert or load happens, and that
            // later decides whether the form is rebound to a task ID.
            Prj_ActionPlanItem item = new Prj_ActionPlanItem();
            // Set only for a new task, and only when a task with the code shown in lblCodeValue
            // already exists; a non-null value switches on code generation and selects the
            // generated code at insert time.
            Prj_ActionPlanItem existingItem = null;
            string itemCode = "";
            Prj_ActionPlanItem objParent = null;
            // participantDao is shared by the insert, update and role calls for added
            // participants; the other participant branches create their own DAO instances.
            R_ActionPlanItem_EmployeeDao participantDao = new R_ActionPlanItem_EmployeeDao();
            // flag means at least one participant row is marked Responsible. flag2 means some
            // required field is missing and is only used during validation. flag3 means the task
            // became finished during this save, which forces progress to 100 and triggers the
            // dependent task question near the end.
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            bool hasError = false;
            // Holds the employee of the last row marked Responsible. Later it fills
            // item.Responsible before a collaborator mail when the item has none.
            int responsibleID = 0;
            // Focus moves to the header box before any value is read, so the control that held
            // focus goes through its Leave and validation events first.
            this.ultraGroupBoxHEADER.Focus();
            // The validation message starts with this text, and each missing field appends its own
            // text, so a single info box lists every gap at once.
            string str = TaskForm_str_strMustFillTaskName;
            string question;
            string taskName;

            #region valida datos
            // The confirmation question names the task. For a saved task that is the window
            // caption without its "* " modified marker. For a new task it is the typed title, or
            // the quoted caption when the title is blank.
            if (this._taskID.HasValue)
            {
                question = this.TaskForm_str_strSureToSaveChanges.Replace("$1", this.Text.Replace("* ", ""));
            }
            else
            {
                if (this.tbTitle.Text.Trim() == "")
                {
                    taskName = "\"" + this.Text.Replace("* ", "") + "\"";
                }
                else
                {
                    taskName = this.tbTitle.Text.Trim();
                }
                question = this.TaskForm_str_strSureToSaveChanges.Replace("$1", taskName.ToString());
            }

            // The order of the test matters. When the form is unmodified the question is never
            // shown and 0 is returned. When it is modified, only a No answer stops the save; any
            // other result continues.
            if (!(this._taskFormModified && (NeoMessage.ShowQuestion(Program.AppName, question) != DialogResult.No)))
            {
                return 0;
            }
            // A picker counts as empty when its Value is null or renders as an empty string. Both
            // planning dates and the title are checked before the participants.
            if (this.datePickerPlanificationStart.Value == null || this.datePickerPlanificationStart.Value.ToString() == "")
            {
                flag2 = true;
                str = str + this.TaskForm_str_requieredFieldDateStart;
            }
            if (this.datePickerPlanificationEnd.Value == null || this.datePickerPlanificationEnd.Value.ToString() == "")
            {
                flag2 = true;
                str = str + this.TaskForm_str_requieredFieldDateEnd;
            }
			if(this.tbTitle.Text.Trim()==""){
                flag2 = true;
                str = str + this.TaskForm_str_requieredFieldName;
            }
            // Every row is visited, so when several rows are marked Responsible, the last one
            // decides responsibleID.
            foreach (UltraGridRow registerRow in this.neoUltraGridParticipants.Rows)
            {
                if (Convert.ToBoolean(registerRow.Cells["Responsible"].Value))
                {
                    flag = true;
                    responsibleID = Convert.ToInt32(registerRow.Cells["IDEmployee"].Value);
                }                
            }
            if (!flag)
            {
                flag2 = true;
                str = str + this.TaskForm_str_requieredFieldResponsible;
            }
            // All missing fields are reported together. If a responsible is missing, the
            // participants tab is selected so the user lands where it can be set.
            if (flag2)
            {
                NeoMessage.ShowInfo(Program.AppName, str);
                if (!flag)
                {
                    this.ultraTabControl1.Tabs["PARTICIPANTS"].Selected = true;
                }
                return -1;
            }
            #endregion

            Prj_ActionPlanItemInternalHistory history;
            Prj_ActionPlanItemInternalHistoryDao historyDao;

            // flag2 is cleared here and is not read again.
            flag2 = false;
            try
            {
                #region guardado
                // This session covers the task row, progress records, history deletions and the
                // insert of a new task. Documents and participants each open their own sessions
                // after this block closes.
                using (NHSession session = new NHSession())
                {
                    if (!this._taskID.HasValue)
                    {
                        // A new task needs its parent, found through _parentID, which must have a
                        // value here. If the parent is gone, the method warns and returns -1 with
                        // _AddOrUpdates left set to true.
                        this._AddOrUpdates = true;
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        // The code shown in the label is looked up. When a task with that code
                        // already exists, a new code is computed below instead of reusing the
                        // label.
                        dic.Add("Code", this.lblCodeValue.Text);
                        existingItem = new Prj_ActionPlanItemDao().Load(dic);
                        objParent = new Prj_ActionPlanItemDao().Load(this._parentID.Value);
                        if (objParent == null)
                        {
                            NeoMessage.ShowWarning(Program.AppName, TaskForm_str_strParentTaskNotExists);
                            return -1;
                        }
                        #region codigo
                        if (existingItem != null)
                        {
                            // The new code is the parent code plus one more than the last
                            // dot-separated segment of the highest code returned for the parent
                            // and its state. Only the first row of the returned table is used.
                            // Example: parent "4.1" and highest code "4.1.6" leave "6" after the
                            // scan, so itemCode becomes "4.1.7".
                            this._codeList = new Prj_ActionPlanItemDao().GetMaxCodeByTask(objParent.ID, Convert.ToChar(objParent.State));
                            DataRow row = this._codeList.Rows[0];
                            int j = 0;
                            string str100 = objParent.Code + "."; ;
                            string str101 = row["ActionPlanItemCode"].ToString();
                            string str102 = "";
                            j = str101.Length;
                            // The scan walks back from the end to the last '.', and Substring
                            // takes everything to its right. If the code has no dot, str102 stays
                            // empty, Convert.ToInt32 throws, and the outer catch reports it.
                            while (j > 0)
                            {
                                char ch3 = str101[j - 1];
                                if (ch3.Equals('.'))
                                {
                                    str102 = str101.Substring(j, str101.Length - j);
                                    break;
                                }
                                j--;
                            }
                            itemCode = str100 + Convert.ToString(Convert.ToInt32(str102) + 1);
                        }
                        #endregion
                    }

                    // A saved task is loaded so that fields this form does not touch keep their
                    // stored values; only the fields set below are overwritten.
                    if (this._taskID.HasValue)
                    {
                        item = new Prj_ActionPlanItemDao().Load(this._taskID.Value);
                    }
                    // A changed title on its own is enough to set _AddOrUpdates.
                    if (item.Name != this.tbTitle.Text.Trim())
                    {
                        this._AddOrUpdates = true;
                    }
                    item.Name = this.tbTitle.Text.Trim();
                    // These four values hold planned start, planned end, real start and real end.
                    // Each stays null when its picker is empty, so clearing a picker clears the
                    // stored date.
                    DateTime? nullable5 = null;
                    DateTime? nullable6 = null;
                    DateTime? nullable7 = null;
                    DateTime? nullable8 = null;
                    if ((this.datePickerPlanificationStart.Value != null) && !string.IsNullOrEmpty(this.datePickerPlanificationStart.Value.ToString()))
                    {
                        nullable5 = new DateTime?(Convert.ToDateTime(this.datePickerPlanificationStart.Value));
                    }
                    // End dates are moved to 23:59:00 of the chosen day (0x17 is 23 and 0x3b is
                    // 59), so the whole day is inside the range. Start dates keep the picker value
                    // unchanged. Example: an end picked at 00:00 of some day is stored as that day
                    // at 23:59:00.
                    if ((this.datePickerPlanificationEnd.Value != null) && !string.IsNullOrEmpty(this.datePickerPlanificationEnd.Value.ToString()))
                    {
                        DateTime time = Convert.ToDateTime(this.datePickerPlanificationEnd.Value.ToString());
                        nullable6 = new DateTime?(new DateTime(time.Year, time.Month, time.Day, 23, 0x3b, 0));
                    }
                    if ((this.datePickerRealStart.Value != null) && !string.IsNullOrEmpty(this.datePickerRealStart.Value.ToString()))
                    {
                        nullable7 = new DateTime?(Convert.ToDateTime(this.datePickerRealStart.Value));
                    }
                    // The real end gets the same 23:59:00 adjustment as the planned end.
                    if ((this.datePickerRealEnd.Value != null) && !string.IsNullOrEmpty(this.datePickerRealEnd.Value.ToString()))
                    {
                        DateTime time2 = Convert.ToDateTime(this.datePickerRealEnd.Value.ToString());
                        nullable8 = new DateTime?(new DateTime(time2.Year, time2.Month, time2.Day, 23, 0x3b, 0));
                    }
                    item.PlannedStart = nullable5;
                    item.PlannedEnd = nullable6;
                    item.ActualStart = nullable7;
                    // The previous ActualEnd is tested before it is overwritten. Going from no
                    // real end to a real end marks the task as just finished through flag3.
                    if (!item.ActualEnd.HasValue && nullable8.HasValue)
                    {
                        flag3 = true;
                    }
                    item.ActualEnd = nullable8;
                    // LastUpdate is stamped with local time on every save, and Private is always
                    // cleared.
                    item.LastUpdate = new DateTime?(DateTime.Now);
                    item.Private = null;
                    // Purpose is only written when the description tab was edited, so an untouched
                    // tab keeps the loaded value.
                    if (this._tabDescriptionModified)
                    {
                        item.Purpose = this.tbDescription.Text.Trim();
                        this._AddOrUpdates = true;
                    }
                    if (this._tabPlanificationModified)
                    {
                        // Both variation methods are called before item.Progress is replaced
                        // below. SaveProgressVariations receives the current progress bar value.
                        this.SavePlanningVariations();
                        this._AddOrUpdates = true;
                        this.SaveProgressVariations(this.ultraProgressBar1.Value);
                        // Reopening rule: progress under 100 while the stored progress is exactly
                        // 100 clears the real end. Example: stored 100 and bar at 80 set ActualEnd
                        // to null.
                        if (item.Progress.HasValue && (this.ultraProgressBar1.Value < 100))
                        {
                            if (item.Progress.Value == 100)
                            {
                                item.ActualEnd = null;
                            }
                        }
                        // Start rule: the first progress above 0 stamps the real start with today
                        // at midnight, unless a real start is already set.
                        if (!item.ActualStart.HasValue && (this.ultraProgressBar1.Value > 0))
                        {
                            DateTime now3 = DateTime.Now;
                            item.ActualStart = new DateTime?(new DateTime(now3.Year, now3.Month, now3.Day));
                        }
                        item.Progress = new int?(this.ultraProgressBar1.Value);
                        // Finish rule: reaching 100 without a real end stamps today at 23:59:00
                        // and sets flag3. A real end already given by the user is kept.
                        if (this.ultraProgressBar1.Value == 100)
                        {
                            if (!item.ActualEnd.HasValue)
                            {
                                DateTime now4 = DateTime.Now;
                                item.ActualEnd = new DateTime?(new DateTime(now4.Year, now4.Month, now4.Day, 0x17, 0x3b, 0));
                                flag3 = true;
                            }
                        }
                        // The evaluation status is stored as the character converted from the
                        // selected item's tag.
                        item.EvaluationState = new char?(Convert.ToChar(this.neoListBoxEvaluationStatus.SelectedItemTag));
                        // This loop finds the monitoring row with the latest Date, starting from a
                        // fixed early floor date. The >= test lets a later row with an equal date
                        // win. num2 stays -1 for an empty grid, and then no row changes the task
                        // progress. Example: rows dated day 5, day 9 and day 9 select the third
                        // row.
                        DateTime time3 = new DateTime(0x76c, 1, 1);
                        int num2 = -1;
                        foreach (UltraGridRow row3 in this.neoUltraGridMonitoring.Rows)
                        {
                            DateTime time4 = Convert.ToDateTime(row3.Cells["Date"].Value);
                            if (time4 >= time3)
                            {
                                time3 = time4;
                                num2 = row3.Index;
                            }
                        }
                        // Each monitoring row is applied according to its Flag. _AddOrUpdates is
                        // set for every row visited, including rows without a flag.
                        foreach (UltraGridRow row4 in this.neoUltraGridMonitoring.Rows)
                        {
                            this._AddOrUpdates = true;
                            switch (row4.Cells["Flag"].Text)
                            {
                                // "A" inserts a new progress record credited to the logged-in
                                // user's employee, or to no employee when the user has none. Older
                                // rows are only stored.
                                case "A":
                                    {
                                        Prj_ActionPlanItemProgress progress = new Prj_ActionPlanItemProgress();
                                        progress.Employee = Program.User.Employee == null ? null : new Orh_Emp_Employee(Program.User.Employee.ID);
                                        progress.Date = Convert.ToDateTime(row4.Cells["Date"].Value);
                                        progress.Progress = Convert.ToInt32(row4.Cells["Progress"].Value);
                                        // Only the latest row also updates the progress bar, the
                                        // combo box, the progress variations and the task itself,
                                        // using the same reopen, start and finish rules as the
                                        // planning tab.
                                        if (num2 == row4.Index)
                                        {
                                            this.ultraProgressBar1.Value = progress.Progress;
                                            this.cmbProgressPercentage.SelectedItem = progress.Progress;
                                            this.SaveProgressVariations(progress.Progress);
                                            if (item.Progress.HasValue && (progress.Progress < 100))
                                            {
                                                if (item.Progress.Value == 100)
                                                {
                                                    item.ActualEnd = null;
                                                }
                                            }
                                            if (!item.ActualStart.HasValue)
                                            {
                                                DateTime now = DateTime.Now;
                                                item.ActualStart = new DateTime?(new DateTime(now.Year, now.Month, now.Day));
                                            }
                                            item.Progress = new int?(progress.Progress);
                                            if (progress.Progress == 100)
                                            {
                                                if (!item.ActualEnd.HasValue)
                                                {
                                                    DateTime now2 = DateTime.Now;
                                                    item.ActualEnd = new DateTime?(new DateTime(now2.Year, now2.Month, now2.Day, 0x17, 0x3b, 0));
                                                    flag3 = true;
                                                }
                                            }
                                        }

                                        // The record is linked through _taskID.Value, so this
                                        // branch requires the form to already carry a task ID.
                                        // Remarks come from the Info cell.
                                        progress.ActionPlanItem = new Prj_ActionPlanItem(this._taskID.Value);
                                        progress.Remarks = row4.Cells["Info"].Value.ToString();
                                        new Prj_ActionPlanItemProgressDao().Insert(progress);
                                        continue;
                                    }
                                // "U" reloads the stored record by the row's ID and overwrites its
                                // progress, date and remarks.
                                case "U":
                                    {
                                        Prj_ActionPlanItemProgress obj3 = new Prj_ActionPlanItemProgressDao().Load(Convert.ToInt32(row4.Cells["ID"].Value));
                                        obj3.Progress = Convert.ToInt32(row4.Cells["Progress"].Value);
                                        obj3.Date = Convert.ToDateTime(row4.Cells["Date"].Value);
                                        // For the latest row, the progress bar, the combo box and
                                        // the task are updated as in the "A" branch.
                                        if (num2 == row4.Index)
                                        {
                                            this.ultraProgressBar1.Value = obj3.Progress;
                                            this.cmbProgressPercentage.SelectedItem = obj3.Progress;
                                            this.SaveProgressVariations(obj3.Progress);
                                            if (item.Progress.HasValue && (obj3.Progress < 100))
                                            {
                                                if (item.Progress.Value == 100)
                                                {
                                                    item.ActualEnd = null;
                                                }
                                            }
                                            if (obj3.Progress == 100)
                                            {
                                                if (!item.ActualEnd.HasValue)
                                                {
                                                    DateTime now7 = DateTime.Now;
                                                    item.ActualEnd = new DateTime?(new DateTime(now7.Year, now7.Month, now7.Day, 0x17, 0x3b, 0));
                                                    flag3 = true;
                                                }
                                            }
                                            item.Progress = new int?(obj3.Progress);
                                        }
                                        obj3.Remarks = row4.Cells["Info"].Value.ToString();
                                        new Prj_ActionPlanItemProgressDao().Update(obj3);
                                        continue;
                                    }
                                // "X" loads the stored progress record named by the row's ID and
                                // deletes it.
                                case "X":
                                    {
                                        Prj_ActionPlanItemProgress obj4 = new Prj_ActionPlanItemProgressDao().Load(Convert.ToInt32(row4.Cells["ID"].Value));
                                        new Prj_ActionPlanItemProgressDao().Delete(obj4);
                                        continue;
                                    }
                            }
                        }
                    }
                    // Only history rows flagged "X" are acted on: their stored history records are
                    // loaded by ID and deleted. Other flags leave the records untouched.
                    if (this._tabRegistrationModified)
                    {
                        this._AddOrUpdates = true;
                        historyDao = new Prj_ActionPlanItemInternalHistoryDao();
                        foreach (UltraGridRow row5 in this.neoUltraGridHistoryChecking.Rows)
                        {
                            switch (row5.Cells["Flag"].Text)
                            {
                                case "X":
                                    history = historyDao.Load(Convert.ToInt32(row5.Cells["ID"].Value));
                                    historyDao.Delete(history);
                                    break;
                            }
                        }
                    }
                    // A task that became finished in any step above ends with progress 100,
                    // whatever the bar or the monitoring rows said.
                    if (flag3)
                    {
                        item.Progress = new int?(100);
                    }
					#region actualiza o inserta tarea
                    // A saved task is written with one update. A new task first gets its code,
                    // parent, state and inherited settings, and is then inserted.
                    if (this._taskID.HasValue)
                    {
                        new Prj_ActionPlanItemDao().Update(item);                        
                    }
                    else
                    {
                        #region guardar nueva tarea
                        item.Name = this.tbTitle.Text.Trim();
                        // The generated code is used when the label code was already taken;
                        // otherwise the label code is kept.
                        if (existingItem != null)
                        {
                            item.Code = itemCode;
                        }
                        else
                        {
                            item.Code = this.lblCodeValue.Text;
                        }
                        // State, center type and web visibility come from the parent. The center
                        // type is reloaded by ID instead of reusing the parent's object, and Type
                        // is set to 'T'.
                        item.State = objParent.State;
                        item.CreationDate = DateTime.Now;
                        item.LastUpdate = new DateTime?(DateTime.Now);
                        item.Type = 'T';
                        // The parent is set with a new item built from _parentID, not with the
                        // loaded objParent.
                        item.Parent = new Prj_ActionPlanItem(this._parentID.Value);
                        item.Private = null;
                        if (objParent.CenterType != null)
                        {
                            item.CenterType = new Gen_AdministrationItemDao().Load(objParent.CenterType.ID);
                        }
                        else
                        {
                            item.CenterType = null;
                        }
                        item.HiddenWeb = objParent.HiddenWeb;

                        // Insert returns the stored item, and its ID is used from here on. An ID
                        // of 0 means no row was created, and then no history record is written.
                        item = new Prj_ActionPlanItemDao().Insert(item);
                        if (item.ID != 0)
                        {
                            // The user's display name is "Surname, Name" of the linked employee,
                            // or the login when the user has no employee.
                            string userName;
                            if (Program.User.Employee != null)
                            {
                                userName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                            }
                            else
                            {
                                userName = Program.User.User.Login;
                            }

                            // Only for tasks in state 'E' is the new task written to the internal
                            // history, as an added-task variation in the planning section.
                            if (item.State == 'E')
                            {
                                new Prj_ActionPlanItemInternalHistoryDao().SaveItemVariationRecord(item, item.Name, Convert.ToInt32(Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.ADDEDTASK), Convert.ToInt32(Prj_ActionPlanItemInternalHistory.Constants.SECTION.PLANIFICATION), userName);
                            }
                        }
                        #endregion
                    }
					#endregion
                }

                #region guarda documentos
                // Each file row is handled in its own session. "A" reads the file from disk into
                // the stored document, "U" changes metadata only, and "X" deletes the stored
                // document.
                if (this._tabFilesModified)
                {
                    this._AddOrUpdates = true;
                    Prj_ActionPlanDocumentDao docDao = new Prj_ActionPlanDocumentDao();
                    foreach (UltraGridRow row6 in this.neoUltraGridFiles.Rows)
                    {
                        using (NHSession session2 = new NHSession())
                        {
                            switch (row6.Cells["Flag"].Text)
                            {
                                case "A":
                                    #region insertar documento
                                    string str6 = row6.Cells["Path"].Value.ToString();
                                    // A path that no longer exists is skipped without a message,
                                    // so that row is not stored.
                                    if (File.Exists(str6))
                                    {
                                        // The whole file is read into the byte array that becomes
                                        // the document content. The reader and the stream are
                                        // closed before the entity is built.
                                        FileStream stream = new FileStream(row6.Cells["Path"].Text, FileMode.Open, FileAccess.Read);
                                        BinaryReader reader = new BinaryReader(stream);
                                        int iFileSize = (int)stream.Length;
                                        byte[] buffer = reader.ReadBytes(iFileSize);
                                        reader.Close();
                                        stream.Close();
                                        Prj_ActionPlanDocument document2 = new Prj_ActionPlanDocument();
                                        document2.File = buffer;
                                        document2.Name = row6.Cells["FileName"].Value.ToString();
                                        // The last editor name is built from
                                        // Program.User.Employee, so this branch needs the user to
                                        // have an employee.
                                        document2.EmployeeLastUpdate = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                        document2.ActionPlanItems = new Prj_ActionPlanItem(item.ID);
                                        // The size is given in whole kilobytes, truncated, with a
                                        // minimum of 1. Example: 500 bytes gives 0 and becomes 1;
                                        // 1500 bytes gives 1; 5000 bytes gives 4.
                                        int num4 = (int)(((double)iFileSize) / 1024.0);
                                        if (num4 == 0)
                                        {
                                            num4 = 1;
                                        }
                                        document2.Size = num4;
                                        document2.LastUpdate = new DateTime?(Convert.ToDateTime(row6.Cells["Date"].Value));
                                        // An empty Type cell stores no type. Otherwise the cell
                                        // text is parsed as the ID of an administration item.
                                        if (row6.Cells["Type"].Value.ToString() == "")
                                        {
                                            document2.Type = null;
                                        }
                                        else
                                        {
                                            document2.Type = new Gen_AdministrationItem(Convert.ToInt32(row6.Cells["Type"].Value.ToString()));
                                        }
                                        // Visibility is stored as the character converted from the
                                        // cell value.
                                        document2.Visibility = new char?(Convert.ToChar(row6.Cells["Visibility"].Value));
                                        document2.Description = row6.Cells["Description"].Value.ToString();

                                        docDao.Insert(document2);
                                    }
                                    break;
                                    #endregion
                                case "U":
                                    #region actualizar documento
                                    // The stored document is loaded by the row's ID. Its type,
                                    // name, editor, date, visibility and description are
                                    // rewritten; its file content is not read again.
                                    Prj_ActionPlanDocument document = docDao.Load(Convert.ToInt32(row6.Cells["ID"].Value));
                                    if (row6.Cells["Type"].Value.ToString() != "")
                                    {
                                        document.Type = new Gen_AdministrationItem(Convert.ToInt32(row6.Cells["Type"].Value.ToString()));
                                    }
                                    else
                                    {
                                        document.Type = null;
                                    }
                                    document.Name = row6.Cells["FileName"].Value.ToString();
                                    document.EmployeeLastUpdate = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                    document.LastUpdate = new DateTime?(Convert.ToDateTime(row6.Cells["Date"].Value));
                                    document.Visibility = new char?(Convert.ToChar(row6.Cells["Visibility"].Value));
                                    document.Description = row6.Cells["Description"].Value.ToString();
                                    docDao.Update(document);
                                    break;
                                    #endregion
                                case "X":
                                    #region borrar documento
                                    // The stored document named by the row's ID is loaded and
                                    // deleted.
                                    document = docDao.Load(Convert.ToInt32(row6.Cells["ID"].Value));
                                    docDao.Delete(document);
                                    break;
                                    #endregion
                            }
                        }
                    }
                }
                #endregion

                #region actualiza responsables
                // Participants are only processed when their tab was edited. For a task in state
                // 'E', any row flagged "A" or "X" leads to a Yes/No question. Yes opens the
                // details form with _listMailEmployee, showing only the checked employees.
                if (this._tabParticipantsModified)
                {
                    if (item.State == 'E')
                    {
                        bool flag4 = false;
                        foreach (UltraGridRow row7 in this.neoUltraGridParticipants.Rows)
                        {
                            // The Flag cell value is converted to a string, so this is a
                            // string comparison against the literal.
                            if ((Convert.ToString(row7.Cells["Flag"].Value) == "A") || (Convert.ToString(row7.Cells["Flag"].Value) == "X"))
                            {
                                flag4 = true;
                                break;
                            }
                        }
                        if (flag4 && (NeoMessage.Show(2, Program.AppName, "", TaskForm_str_InformParticipantsNewRelation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                        {
                            HomePageDetailsForm form = new HomePageDetailsForm(this._listMailEmployee, HomePageDetailsForm.Type.EmployeesCheckedOnly);
                            form.ShowDialog();
                        }
                    }
                    // Clearing the group-by columns makes Rows return the data rows themselves,
                    // whose cells are read below, instead of group-by header rows.
                    this.neoUltraGridParticipants.Grid.DisplayLayout.ClearGroupByColumns();
                    // Any exception in this block is logged, shown once and sets hasError. The
                    // rows after the failing one are not processed, but the rest of the save goes
                    // on.
                    try
                    {
                        R_ActionPlanItem_EmployeeDao employeeDao = new R_ActionPlanItem_EmployeeDao();
                        new Prj_ActionPlanActionDao();
                        foreach (UltraGridRow row8 in this.neoUltraGridParticipants.Rows)
                        {
                            switch (row8.Cells["Flag"].Text)
                            {
                                // "A" adds the employee to the task, or updates the link when it
                                // already exists. InsertEmployee_ParentsTaskAndProject runs first
                                // with the parsed privilege. The link is then loaded or created,
                                // filled from the row, inserted or updated, and the role is
                                // applied across the project.
                                case "A":
                                    {
                                        R_ActionPlanItem_Employee existingParticipant;
                                        R_ActionPlanItem_Employee participant;
                                        int? privilege;
                                        using (new NHSession())
                                        {
                                            // The privilege counts as absent when the cell is
                                            // DBNull, empty or a single space; otherwise it is
                                            // converted to an int. The same test is repeated below
                                            // for the participant entity.
                                            if (!DBNull.Value.Equals(row8.Cells["Privilege"].Value) &&
                                                !string.IsNullOrEmpty(row8.Cells["Privilege"].Value.ToString()) &&
                                                (row8.Cells["Privilege"].Value.ToString() != " "))
                                            {
                                                privilege = new int?(Convert.ToInt32(row8.Cells["Privilege"].Value));
                                            }
                                            else
                                            {
                                                privilege = null;
                                            }
                                            new R_ActionPlanItem_EmployeeDao().InsertEmployee_ParentsTaskAndProject(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value), privilege);
                                            // The link can already exist. Then it is updated
                                            // instead of inserted.
                                            existingParticipant = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value)));
                                            if (existingParticipant == null)
                                            {
                                                R_ActionPlanItem_Employee.DomainObjectID id = new R_ActionPlanItem_Employee.DomainObjectID(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                participant = new R_ActionPlanItem_Employee(id);
                                            }
                                            else
                                            {
                                                participant = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value)));
                                            }
                                        }
                                        participant.Notes = row8.Cells["Notes"].Text;
                                        // A row marked Responsible loads the task into _task,
                                        // makes this employee its responsible and updates it in a
                                        // session of its own.
                                        if (Convert.ToBoolean(row8.Cells["Responsible"].Value))
                                        {
                                            using (new NHSession())
                                            {
                                                this._task = new Prj_ActionPlanItemDao().Load(item.ID);
                                                this._task.Responsible = new Orh_Emp_Employee(Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                new Prj_ActionPlanItemDao().Update(this._task);
                                            }
                                        }
                                        // Hours that do not parse as a double, including an empty
                                        // cell, are stored as null. Parsing follows the current
                                        // culture's number format.
                                        double result = 0.0;
                                        if (double.TryParse(row8.Cells["AnticipateHour"].Value.ToString(), out result))
                                        {
                                            participant.HoursPlanned = new double?(result);
                                        }
                                        else
                                        {
                                            participant.HoursPlanned = null;
                                        }
                                        if (!DBNull.Value.Equals(row8.Cells["Privilege"].Value) && !string.IsNullOrEmpty(row8.Cells["Privilege"].Value.ToString()) && (row8.Cells["Privilege"].Value.ToString() != " "))
                                        {
                                            participant.Privilege = new int?(Convert.ToInt32(row8.Cells["Privilege"].Value));
                                        }
                                        else
                                        {
                                            participant.Privilege = null;
                                        }
                                        // An empty or DBNull Rol cell clears the role. Otherwise
                                        // the cell value is taken as the ID of an administration
                                        // item.
                                        if (DBNull.Value.Equals(row8.Cells["Rol"].Value) || string.IsNullOrEmpty(row8.Cells["Rol"].Value.ToString()))
                                        {
                                            participant.Role = null;
                                        }
                                        else
                                        {
                                            participant.Role = new Gen_AdministrationItem(Convert.ToInt32(row8.Cells["Rol"].Value));
                                        }
                                        using (new NHSession())
                                        {
                                            if (existingParticipant == null)
                                            {
                                                // A null result from Insert is treated as a failure.
                                                // It is logged and thrown, and the catch below
                                                // reports it.
                                                if (participantDao.Insert(participant) == null)
                                                {
                                                    Log.Write("TaskForm.Save: Adding ProjectID =" + participant.ItemID.ToString() + " empID=" + participant.EmployeeID.ToString(), Log.ERROR);
                                                    throw new Exception(TaskForm_str_strErrorSaveData);
                                                }
                                                Log.Write("TaskForm.Save: Added ProjectID =" + participant.ItemID.ToString() + " empID=" + participant.EmployeeID.ToString(), Log.DEBUG);
                                                this._AddOrUpdates = true;
                                                // Mail only goes to employees found in _nodes. The
                                                // first '-' separated part of each node Tag is
                                                // compared with the row's employee ID. Example: a
                                                // Tag starting with "15-" matches employee 15. Each
                                                // matching node sends one mail.
                                                if (this._nodes != null && this._nodes.Count != 0)
                                                {
                                                    foreach (UltraTreeNode node in this._nodes)
                                                    {
                                                        string[] strArray1 = node.Tag.ToString().Split(new char[] { '-' });
                                                        if (Convert.ToInt32(row8.Cells["IDEmployee"].Value) == Convert.ToInt32(strArray1[0]))
                                                        {
                                                            // The mail uses the item's responsible. When none is
                                                            // set, the employee from the Responsible row found
                                                            // during validation is loaded.
                                                            if (item.Responsible == null)
                                                            {
                                                                item.Responsible = new Orh_Emp_EmployeeDao().Load(responsibleID);
                                                            }
                                                            // _listIDTask is filled with the task ID and then
                                                            // each ancestor from the parent up to the root, and
                                                            // it is cleared after the mail. Example: a task
                                                            // whose parent sits under a root gives [task ID,
                                                            // parent ID, root ID]. The walk starts from
                                                            // _parentID, so that field must have a value here.
                                                            this._listIDTask.Add(item.ID);
                                                            Prj_ActionPlanItem ancestor = new Prj_ActionPlanItemDao().Load(this._parentID.Value);
                                                            while (ancestor.Parent != null)
                                                            {
                                                                this._listIDTask.Add(ancestor.ID);
                                                                ancestor = new Prj_ActionPlanItemDao().Load(ancestor.Parent.ID);
                                                            }
                                                            this._listIDTask.Add(ancestor.ID);
                                                            // The sender is loaded from Program.User.Employee,
                                                            // so this step needs the user to have an employee.
                                                            Orh_Emp_Employee currentEmployee = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                            MailSend.SendMailProjectAddingCollaborator(item, this._listIDTask, currentEmployee, Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                            this._listIDTask.Clear();
                                                        }
                                                    }
                                                }
                                                // Clearing the Flag marks the row as saved, so a
                                                // later save does not add it again.
                                                row8.Cells["Flag"].Value = "";
                                            }
                                            else
                                            {
                                                // A null result from Update is treated like a failed
                                                // insert: it is logged and thrown.
                                                if (participantDao.Update(participant) == null)
                                                {
                                                    Log.Write("TaskForm.Save: Adding ProjectID =" + participant.ItemID.ToString() + " empID=" + participant.EmployeeID.ToString(), Log.ERROR);
                                                    throw new Exception(TaskForm_str_strErrorSaveData);
                                                }
                                                Log.Write("TaskForm.Save: Added ProjectID =" + participant.ItemID.ToString() + " empID=" + participant.EmployeeID.ToString(), Log.DEBUG);
                                                this._AddOrUpdates = true;
                                                if (this._nodes != null && this._nodes.Count != 0)
                                                {
                                                    foreach (UltraTreeNode node in this._nodes)
                                                    {
                                                        string[] strArray1 = node.Tag.ToString().Split(new char[] { '-' });
                                                        if (Convert.ToInt32(row8.Cells["IDEmployee"].Value) == Convert.ToInt32(strArray1[0]))
                                                        {
                                                            if (item.Responsible == null)
                                                            {
                                                                item.Responsible = new Orh_Emp_EmployeeDao().Load(responsibleID);
                                                            }
                                                            // In this branch only the task ID is put in the
                                                            // list; no ancestors are added.
                                                            this._listIDTask.Add(item.ID);
                                                            Orh_Emp_Employee currentEmployee = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                            MailSend.SendMailProjectAddingCollaborator(item, this._listIDTask, currentEmployee, Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                            this._listIDTask.Clear();
                                                        }
                                                    }
                                                }
                                                row8.Cells["Flag"].Value = "";
                                            }
                                        }
                                        // After the link is saved, the role, or null when there is
                                        // none, is applied to every task of the project for this
                                        // employee through SetRolAllTasksByProjectByEmpleyee.
                                        using (new NHSession())
                                        {
                                            if (participant.Role != null)
                                            {
                                                participantDao.SetRolAllTasksByProjectByEmpleyee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value), new int?(Convert.ToInt32(row8.Cells["Rol"].Value)));
                                            }
                                            else
                                            {
                                                participantDao.SetRolAllTasksByProjectByEmpleyee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value), new int?());
                                            }
                                        }
                                        continue;
                                    }
                                // "X" removes a participant only when the row is not marked
                                // Responsible, the employee has zero work hours and zero action
                                // hours on the project, and a link exists. Each blocking case
                                // shows its own message and skips the row.
                                case "X":
                                    {
                                        R_ActionPlanItem_Employee employee;
                                        double num5;
                                        DataTable table;
                                        using (new NHSession())
                                        {
                                            employee = employeeDao.Load(new R_ActionPlanItem_Employee.DomainObjectID(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value)));
                                            num5 = new Prj_ActionPlanWorkTimeDao().GetPrj_ActionPlanWorkTime_TotalHoursByProjectByEmployee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                            table = new Prj_ActionPlanActionDao().GetActionsStateByProjectByEmployee(item.ID);
                                        }
                                        // actionHours comes from the action state row whose EmpID
                                        // matches the employee. If several rows match, the last
                                        // one wins; if none match, it stays 0.
                                        double actionHours = 0.0;
                                        if (table.Rows.Count != 0)
                                        {
                                            foreach (DataRow row9 in table.Rows)
                                            {
                                                if (Convert.ToInt32(row9["EmpID"]) == Convert.ToInt32(row8.Cells["IDEmployee"].Value))
                                                {
                                                    actionHours = Convert.ToDouble(row9["numHours"]);
                                                }
                                            }
                                        }
                                        R_ActionPlanItem_EmployeeDao deleteDao = new R_ActionPlanItem_EmployeeDao();
                                        if (!Convert.ToBoolean(row8.Cells["Responsible"].Value))
                                        {
                                            if ((num5 == 0.0) && (actionHours == 0.0))
                                            {
                                                if (employee != null)
                                                {
                                                    // When the NumberTask cell equals 1, only this
                                                    // task's link is deleted, after a Yes/No/Cancel
                                                    // question in which only Yes goes ahead. Any other
                                                    // answer skips the row.
                                                    string str8 = Convert.ToString(row8.Cells["NumberTask"].Value);
                                                    if (Convert.ToInt32(str8) == 1)
                                                    {
                                                        string str9 = TaskForm_GridDeleteParticipant.Replace("$1", row8.Cells["Name"].Text);
                                                        str9 = str9.Replace("$2", item.Name);
                                                        if (NeoMessage.Show(2, Program.AppName, "", str9, this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                                                        {
                                                            continue;
                                                        }
                                                        this._AddOrUpdates = true;
                                                        using (new NHSession())
                                                        {
                                                            // A false result from Delete is logged and thrown.
                                                            // On success, collaborators found in _nodes are
                                                            // mailed with _task and the task ID.
                                                            if (!deleteDao.Delete(employee))
                                                            {
                                                                Log.Write("TaskForm.Save: Deleting ProjectID =" + employee.ItemID.ToString() + " empID=" + employee.EmployeeID.ToString(), Log.ERROR);
                                                                throw new Exception(TaskForm_str_strErrorSaveData);
                                                            }
                                                            if (this._nodes != null && this._nodes.Count != 0)
                                                            {
                                                                foreach (UltraTreeNode node in this._nodes)
                                                                {
                                                                    string[] strArray2 = node.Tag.ToString().Split(new char[] { '-' });
                                                                    if (Convert.ToInt32(row8.Cells["IDEmployee"].Value) == Convert.ToInt32(strArray2[0]))
                                                                    {
                                                                        this._listIDTask.Add(item.ID);
                                                                        Orh_Emp_Employee employee1 = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                                        MailSend.SendMailDeleteCollaborator(this._task, Convert.ToInt32(row8.Cells["IDEmployee"].Value), employee1, this._listIDTask);
                                                                        this._listIDTask.Clear();
                                                                    }
                                                                }
                                                            }
                                                            Log.Write("TaskForm.Save: Deleted ProjectID =" + employee.ItemID.ToString() + " empID=" + employee.EmployeeID.ToString(), Log.DEBUG);
                                                            continue;
                                                        }
                                                    }
                                                    // In the other case the employee is removed from the
                                                    // whole project subtree. The tasks in the project
                                                    // for which this employee is responsible are fetched
                                                    // first.
                                                    DataTable table2;
                                                    using (new NHSession())
                                                    {
                                                        table2 = new Prj_ActionPlanItemDao().GetTask_InProject_ByResponsible(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                    }
                                                    // With no such tasks, the employee's descendant task
                                                    // list is read into _listIDTask, all links are
                                                    // deleted by project and employee, and collaborators
                                                    // in _nodes are mailed. A false result from the
                                                    // delete is logged and thrown.
                                                    if (table2.Rows.Count == 0)
                                                    {
                                                        using (new NHSession())
                                                        {
                                                            this._listIDTask = new R_ActionPlanItem_EmployeeDao().ListByProjectDescendantByEmployee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                            if (deleteDao.DeleteByProjectByEmployee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value)))
                                                            {
                                                                Log.Write("UpdateResourcesInfo: Deleted ProjectID =" + item.ID.ToString() + " empID=" + Convert.ToInt32(row8.Cells["IDEmployee"].Value).ToString(), Log.DEBUG);
                                                                if (this._nodes != null && this._nodes.Count != 0)
                                                                {
                                                                    foreach (UltraTreeNode node3 in this._nodes)
                                                                    {
                                                                        string[] strArray4 = node3.Tag.ToString().Split(new char[] { '-' });
                                                                        if (Convert.ToInt32(row8.Cells["IDEmployee"].Value) == Convert.ToInt32(strArray4[0]))
                                                                        {
                                                                            this._listIDTask.Add(item.ID);
                                                                            Orh_Emp_Employee employee3 = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                                            MailSend.SendMailDeleteCollaborator(item, Convert.ToInt32(row8.Cells["IDEmployee"].Value), employee3, this._listIDTask);
                                                                            this._listIDTask.Clear();
                                                                        }
                                                                    }
                                                                }
                                                                this._AddOrUpdates = true;
                                                            }
                                                            else
                                                            {
                                                                Log.Write("UpdateResourcesInfo: Deleting ProjectID =" + item.ID.ToString() + " empID=" + Convert.ToInt32(row8.Cells["IDEmployee"].Value).ToString(), Log.ERROR);
                                                                throw new Exception(TaskForm_str_strErrorSaveData);
                                                            }
                                                            continue;
                                                        }
                                                    }
                                                    // With such tasks, the user is told which tasks are
                                                    // affected, one name per line, and the removal goes
                                                    // ahead without asking.
                                                    string str10 = TaskForm_str_DeleteResponsibleTask.Replace("$1", row8.Cells["Name"].Text);
                                                    foreach (DataRow row14 in table2.Rows)
                                                    {
                                                        str10 = str10 + "   " + row14["ActionPlanItemName"].ToString() + "\n";
                                                    }
                                                    str10 = str10 + "\n" + TaskForm_str_strAsignedNewResponsibleTaskTop;
                                                    NeoMessage.ShowInfo(Program.AppName, str10);
                                                    using (new NHSession())
                                                    {
                                                        this._listIDTask = new R_ActionPlanItem_EmployeeDao().ListByProjectDescendantByEmployee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                        if (deleteDao.DeleteByProjectByEmployee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value)))
                                                        {
                                                            if (this._nodes != null && this._nodes.Count != 0)
                                                            {
                                                                foreach (UltraTreeNode node4 in this._nodes)
                                                                {
                                                                    string[] strArray5 = node4.Tag.ToString().Split(new char[] { '-' });
                                                                    if (Convert.ToInt32(row8.Cells["IDEmployee"].Value) == Convert.ToInt32(strArray5[0]))
                                                                    {
                                                                        this._listIDTask.Add(item.ID);
                                                                        Orh_Emp_Employee employee7 = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                                        MailSend.SendMailDeleteCollaborator(item, Convert.ToInt32(row8.Cells["IDEmployee"].Value), employee7, this._listIDTask);
                                                                        this._listIDTask.Clear();
                                                                    }
                                                                }
                                                            }
                                                            this._AddOrUpdates = true;
                                                            // The responsible is first cleared on every listed
                                                            // task. Each one then searches its ancestors for a
                                                            // new responsible.
                                                            foreach (DataRow row15 in table2.Rows)
                                                            {
                                                                Prj_ActionPlanItem item4 = new Prj_ActionPlanItemDao().Load(Convert.ToInt32(row15["pk_ActionPlanItemID"]));
                                                                item4.Responsible = null;
                                                                new Prj_ActionPlanItemDao().Update(item4);
                                                            }
                                                            // Each listed task must have a parent, since its
                                                            // parent is loaded before the walk. The walk climbs
                                                            // until an ancestor with a responsible is found.
                                                            // That employee becomes the task's responsible, and
                                                            // when they are not yet linked to the task, a link
                                                            // is inserted with the privilege they hold on that
                                                            // ancestor. If the root has no responsible either,
                                                            // the task stays without one.
                                                            foreach (DataRow row16 in table2.Rows)
                                                            {
                                                                Prj_ActionPlanItem item5 = new Prj_ActionPlanItemDao().Load(Convert.ToInt32(row16["pk_ActionPlanItemID"]));
                                                                Prj_ActionPlanItem item6 = new Prj_ActionPlanItemDao().Load(item5.Parent.ID);
                                                                while (item5.Parent != null)
                                                                {
                                                                    if (item6.Responsible != null)
                                                                    {
                                                                        item5.Responsible = item6.Responsible;
                                                                        R_ActionPlanItem_Employee employee8 = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(item5.ID, item6.Responsible.ID));
                                                                        if (employee8 == null)
                                                                        {
                                                                            R_ActionPlanItem_Employee employee9 = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(item6.ID, item6.Responsible.ID));
                                                                            R_ActionPlanItem_Employee.DomainObjectID id3 = new R_ActionPlanItem_Employee.DomainObjectID(item5.ID, item6.Responsible.ID);
                                                                            R_ActionPlanItem_Employee employee10 = new R_ActionPlanItem_Employee(id3);
                                                                            employee10.Privilege = employee9.Privilege;
                                                                            new R_ActionPlanItem_EmployeeDao().Insert(employee10);
                                                                        }
                                                                        new Prj_ActionPlanItemDao().Update(item5);
                                                                        break;
                                                                    }
                                                                    if (item6.Parent != null)
                                                                    {
                                                                        item6 = new Prj_ActionPlanItemDao().Load(item6.Parent.ID);
                                                                    }
                                                                    else
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            Log.Write("UpdateResourcesInfo: Deleted ProjectID =" + item.ID.ToString() + " empID=" + Convert.ToInt32(row8.Cells["IDEmployee"].Value).ToString(), Log.DEBUG);
                                                        }
                                                        else
                                                        {
                                                            Log.Write("UpdateResourcesInfo: Deleting ProjectID =" + item.ID.ToString() + " empID=" + Convert.ToInt32(row8.Cells["IDEmployee"].Value).ToString(), Log.ERROR);
                                                            throw new Exception(TaskForm_str_strErrorSaveData);
                                                        }
                                                        continue;
                                                    }
                                                }
                                                // Reached when no link exists for the employee on
                                                // this task: a notice is shown and the row is left
                                                // as it is.
                                                NeoMessage.Show(4, Program.AppName, "", TaskForm_str_strOperationTaskNextLevel.Replace("$1", row8.Cells["Name"].Value.ToString()), this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                                continue;
                                            }
                                            // Reached when the employee has work hours or action
                                            // hours on the project.
                                            NeoMessage.Show(4, Program.AppName, "", TaskForm_msg_ParticipanHasActionsAndEfforts.Replace("$1", row8.Cells["Name"].Text), this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                            continue;
                                        }
                                        // Reached when the row is marked Responsible, since a
                                        // responsible participant is not removed here.
                                        NeoMessage.Show(4, Program.AppName, "", TaskForm_msg_ParticipantIsResponsible.Replace("$1", row8.Cells["Name"].Text), this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        continue;
                                    }
                                // "U" updates notes, hours, privilege and role of an existing
                                // link, using the same parsing rules as "A". A row marked
                                // Responsible also makes this employee the task's responsible.
                                // When no link exists, the notice at the end is shown instead.
                                case "U":
                                    {
                                        R_ActionPlanItem_EmployeeDao dao2 = new R_ActionPlanItem_EmployeeDao();
                                        R_ActionPlanItem_Employee employee;
                                        using (new NHSession())
                                        {
                                            employee = employeeDao.Load(new R_ActionPlanItem_Employee.DomainObjectID(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value)));
                                        }
                                        if (employee != null)
                                        {
                                            this._AddOrUpdates = true;
                                            employee.Notes = row8.Cells["Notes"].Text;
                                            if (Convert.ToBoolean(row8.Cells["Responsible"].Value))
                                            {
                                                using (new NHSession())
                                                {
                                                    this._task = new Prj_ActionPlanItemDao().Load(item.ID);
                                                    this._task.Responsible = new Orh_Emp_Employee(Convert.ToInt32(row8.Cells["IDEmployee"].Value));
                                                    new Prj_ActionPlanItemDao().Update(this._task);
                                                }
                                            }
                                            double num6 = 0.0;
                                            if (double.TryParse(row8.Cells["AnticipateHour"].Value.ToString(), out num6))
                                            {
                                                employee.HoursPlanned = new double?(num6);
                                            }
                                            else
                                            {
                                                employee.HoursPlanned = null;
                                            }
                                            if (!DBNull.Value.Equals(row8.Cells["Privilege"].Value) && !string.IsNullOrEmpty(row8.Cells["Privilege"].Value.ToString()) && (row8.Cells["Privilege"].Value.ToString() != " "))
                                            {
                                                employee.Privilege = new int?(Convert.ToInt32(row8.Cells["Privilege"].Value));
                                            }
                                            else
                                            {
                                                employee.Privilege = null;
                                            }
                                            if (DBNull.Value.Equals(row8.Cells["Rol"].Value) || string.IsNullOrEmpty(row8.Cells["Rol"].Value.ToString()))
                                            {
                                                employee.Role = null;
                                            }
                                            else
                                            {
                                                employee.Role = new Gen_AdministrationItem(Convert.ToInt32(row8.Cells["Rol"].Value.ToString()));
                                            }
                                            using (new NHSession())
                                            {
                                                // A null result from Update is logged and thrown.
                                                // The Flag is cleared only after a successful
                                                // update.
                                                if (dao2.Update(employee) == null)
                                                {
                                                    Log.Write("TaskForm.Save: Updating ProjectID =" + employee.ItemID.ToString() + " empID=" + employee.EmployeeID.ToString(), Log.ERROR);
                                                    throw new Exception(TaskForm_str_strErrorSaveData);
                                                }
                                                Log.Write("TaskForm.Save: Updated ProjectID =" + employee.ItemID.ToString() + " empID=" + employee.EmployeeID.ToString(), Log.DEBUG);
                                                row8.Cells["Flag"].Value = "";
                                                this._AddOrUpdates = true;
                                            }
                                            // The updated role, or null, is applied to every task
                                            // of the project for this employee.
                                            using (new NHSession())
                                            {
                                                if (employee.Role != null)
                                                {
                                                    new R_ActionPlanItem_EmployeeDao().SetRolAllTasksByProjectByEmpleyee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value), new int?(Convert.ToInt32(row8.Cells["Rol"].Value)));
                                                    continue;
                                                }
                                                new R_ActionPlanItem_EmployeeDao().SetRolAllTasksByProjectByEmpleyee(item.ID, Convert.ToInt32(row8.Cells["IDEmployee"].Value), new int?());
                                                continue;
                                            }
                                        }
                                        NeoMessage.Show(4, Program.AppName, "", TaskForm_str_strOperationTaskNextLevel.Replace("$1", row8.Cells["Name"].Value.ToString()), this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        continue;
                                    }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log entry names UpdateResourcesInfo. hasError then stops the other
                        // windows from being refreshed.
                        Log.Write("TaskForm.UpdateResourcesInfo " + ex.ToString(), Log.ERROR);
                        NeoMessage.ShowError(Program.AppName, TaskForm_str_strError);
                        hasError = true;
                    }
                    this.SetTabModified(this.ultraTabControl1.SelectedTab.Key);
                }
                #endregion

                // The mail target lists are emptied once all participant mails are sent, so the
                // next save starts with none. _listMailEmployee is cleared even when the
                // participants tab was not touched.
                if (this._nodes != null)
                {
                    this._nodes.Clear();
                }
                this._listMailEmployee.Clear();
                // When the task became finished and ExistDependentTaskNoFinished returns true, the
                // user gets a Yes/No question. Yes calls ClosedTaskNotFinished with the task ID,
                // its real end date and today at midnight.
                if (flag3)
                {
                    using (new NHSession())
                    {
                        if (new Prj_ActionPlanItemDao().ExistDependentTaskNoFinished(new Prj_ActionPlanItemDao().Load(item.ID)) && (NeoMessage.Show(2, Program.AppName, "", "Hay tareas dependientes que estan sin finalizar ¿Desea establecer la misma fecha de cierre?", this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                        {
                            new Prj_ActionPlanItemDao().ClosedTaskNotFinished(item.ID, Convert.ToDateTime(item.ActualEnd), new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0));
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors from the main save are logged with the full exception, shown once and
                // recorded in hasError. The form is still refreshed below, and the method returns
                // 1.
                Log.Write("TaskForm.Save" + ex.ToString(), Log.ERROR);
                NeoMessage.ShowError(Program.AppName, TaskForm_str_strError);
                hasError = true;
            }

            // The caption becomes the first line of the title, cut to 50 characters plus "...".
            // Example: a 60-character single-line title shows its first 50 characters followed by
            // "...", 53 characters in all.
            string title = this.tbTitle.Text;
            if (title.Contains("\n"))
            {
                title = title.Split(new char[] { '\n' })[0];
            }
            if (title.Length > 50)
            {
                title = title.Remove(50);
                title = title + "...";
            }
            this.Text = title;
            
            // After the first save the form is tied to the new ID, so the next save updates
            // instead of inserting. If the insert failed, item.ID is 0 and the form stays unbound.
            if (item.ID != 0)
            {
                this._taskID = new int?(item.ID);
                this.Tag = "TaskForm-" + this._taskID;
            }
            
            // LoadData reloads the form from the stored task. The required marker and the date
            // colors are then reset.
            this.LoadData();
            this.tbTitle.IsRequired = false;
            this.datePickerPlanificationStart.ContentColor = Color.White;
            this.datePickerPlanificationEnd.ContentColor = Color.White;

            // Other windows are refreshed only when no error was reported. DependingProject
            // returns the project the task belongs to, or null.
            if (!hasError)
            {
                Prj_ActionPlanItem item2;
                using (new NHSession())
                {
                    item2 = new Prj_ActionPlanItemDao().DependingProject(item.ID);
                }
                // MDI children are matched by Tag. The project navigator refreshes its tree and
                // redraws its Gantt chart when that chart shows the same project. An edit window
                // tagged "Edit-" plus the project ID gets its participants grid rebound with the
                // aggregated list for the project and all its descendants.
                foreach (Form form1 in this.ParentForm.MdiChildren)
                {
                    if (form1.Tag.ToString() == "NAV_PROYECTS")
                    {
                        // A window with the navigator tag is cast to projectStruct, so it must be
                        // of that type.
                        projectStruct pStruct = (projectStruct)form1;
                        pStruct.RefreshTree(item);
                        if ((item2 != null) && (pStruct.ProjectInGantt != null) && (pStruct.ProjectInGantt.ID == item2.ID))
                        {
                            pStruct.CreateGanttDiagram(item2.ID);
                        }
                    }
                    else if ((item2 != null) && (form1.Tag.ToString() == ("Edit-" + item2.ID)))
                    {
                        using (new NHSession())
                        {
                            this._proyTable = new R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(Convert.ToInt32(item2.ID));
                        }
                        ((ProjectForm)form1).BindGridParticipants(this._proyTable);
                    }
                }
            }
            // _AddOrUpdates is reset only here, before the final return. The early returns above
            // leave it as it was.
            this._AddOrUpdates = false;
            return 1;
        }
    }
}
