/*
 * Manages the employee's language grid. InitializeLanguagesTab rebuilds the language drop-down
 * list from the database. SetLanguagesTabData loads the employee's language records into a
 * DataTable and formats the grid, and UpdateLanguages writes flagged rows back and then reloads.
 * Each row carries a hidden Flag ("" unchanged, "A" added, "U" updated, "X" deleted) and the
 * loaded R_Employee_Language entity in R_EmployeeLanguage_Original. _settingLanguagesData is
 * raised around programmatic grid work, and SetLanguagesModified marks the tab and the form as
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using ZalnoTra;
using NeoUtils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{
  public partial class EmployeeForm : Form
  {

    /// <summary>
    /// Uses the same export flow as the training tab. It writes the language grid to the chosen
    /// file, offers to open it if it exists, and reports any exception in an error box. The wait
    /// cursor is balanced after the try/catch.
    /// </summary>
    private void btnExportLanguages_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnExportLanguages_Click", Log.DEBUG);
      _settingLanguagesData = true;
      if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
      {
        Program.IncWaitCursor();
        try
        {
          neoUltraGridLanguage.ExportToExcel(saveExcelDialog.FileName);
          if (
            NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this,
                            MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
          {
            if (File.Exists(saveExcelDialog.FileName))
              new Process {StartInfo = {FileName = saveExcelDialog.FileName}}.Start();
          }
        }
        catch
        {
          NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
        }
        Program.DecWaitCursor();
      }
      _settingLanguagesData = false;
    }

    /// <summary>
    /// Builds the drop-down list of languages, keyed by language ID with the name as display text,
    /// in the order ListSorted returns for "Name". Each list gets a single blank entry when empty,
    /// so the drop-downs always have an item.
    /// </summary>
    private void InitializeLanguagesTab()
    {
      Log.Write("EmployeeForm.InitializeLanguagesTab",Log.DEBUG);
      // Llegim cada vegada que utilitzem el formulari perque no s'actualitza auto
      // amb l'alien i d'aquesta forma ens evitem obligar a l'usuari a reiniciar.
      // Obtenim les dades de la taula de BBDD i les passem a IList per evitar problemes
      // de Session Closed
      IList<Orh_Emp_Language> listLanguages = new List<Orh_Emp_Language>();
      using (new NHSession())
      {
        listLanguages = new Orh_Emp_LanguageDao().ListSorted(true, "Name");
      }

      // A new ValueList object is created rather than cleared, so the grid uses the new list only
      // after FormatLanguagesList binds _langItems again.
      _langItems = new ValueList();
      foreach (Orh_Emp_Language lang in listLanguages)
      {
        _langItems.ValueListItems.Add(lang.ID, lang.Name);
      }

      // _langLevelItems is only given the blank ("", "") entry when it has none; unlike
      // _langItems, it is not rebuilt here.
      if (_langLevelItems.ValueListItems.Count == 0)
        _langLevelItems.ValueListItems.Add("", "");

      if (_langItems.ValueListItems.Count == 0)
        _langItems.ValueListItems.Add("", "");
    }

    /// <summary>
    /// Turns off automatic column resizing before binding; FormatLanguagesList then sizes the
    /// columns itself from the visible rows.
    /// </summary>
    private void SetLanguagesTabData()
    {
      Log.Write("EmployeeForm.SetLanguagesTabData",Log.DEBUG);
      _settingLanguagesData = true;
      neoUltraGridLanguage.AutoResizeColumns = false;
      neoUltraGridLanguage.DataSource = CreateDataTable_Languages();
      FormatLanguagesList();
      _settingLanguagesData = false;
    }

    /// <summary>
    /// Loads the employee's language records inside an NHSession scope. It builds a table of
    /// Language, Read, Write, Speak, Observations, Flag and a typed column for the entity. The
    /// first six columns have no DataType and hold strings, so an ID such as 3 is stored as "3".
    /// UpdateLanguages later turns that back into a number with Convert.ToInt32.
    /// </summary>
    private DataTable CreateDataTable_Languages()
    {
      Log.Write("EmployeeForm.CreateDataTable_Languages",Log.DEBUG);
      // Llegim cada vegada que utilitzem el formulari perque no s'actualitza auto
      // amb l'alien i d'aquesta forma ens evitem obligar a l'usuari a reiniciar.
      // Obtenim les dades de la taula de BBDD i les passem a IList per evitar problemes
      // de Session Closed
      IList<R_Employee_Language> listEmpLanguages = new List<R_Employee_Language>();
      using (new NHSession())
      {
        listEmpLanguages = new R_Employee_LanguageDao().ListByEmployee(_empleado.ID, false, false);
      }

      DataTable myTable = new DataTable();
      DataColumn myColumn = new DataColumn();
      myColumn.ColumnName = "Language";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridLanguage_column_NAME;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Read";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridLanguage_column_READ;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Write";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridLanguage_column_WRITE;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Speak";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridLanguage_column_SPEAK;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Observations";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridLanguage_column_REMARKS;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Flag";
      myColumn.Caption = "Flag";
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.DataType = typeof(R_Employee_Language);
      myColumn.ColumnName = "R_EmployeeLanguage_Original";
      myTable.Columns.Add(myColumn);

      foreach (R_Employee_Language rEmpLang in listEmpLanguages)
      {
        AddDataToTable_Languages(rEmpLang, myTable);
      }
      return myTable;
    }

    /// <summary>
    /// Copies one record into a row. Language gets LanguageID, and each skill level gets its item
    /// ID or stays DBNull when the level is null. Observations gets Qualification, and Flag starts
    /// as "" for a loaded row.
    /// </summary>
    private void AddDataToTable_Languages(R_Employee_Language rEmpLang, DataTable myTable)
    {
      Log.Write("EmployeeForm.AddDataToTable_Languages",Log.DEBUG);
      DataRow newRow = myTable.NewRow();
      newRow["R_EmployeeLanguage_Original"] = rEmpLang;
      newRow["Language"] = rEmpLang.LanguageID;
      if (rEmpLang.Read != null)
        newRow["Read"] = rEmpLang.Read.ID;
      if (rEmpLang.Write != null)
        newRow["Write"] = rEmpLang.Write.ID;
      if (rEmpLang.Speak != null)
        newRow["Speak"] = rEmpLang.Speak.ID;
      newRow["Observations"] = rEmpLang.Qualification;
      newRow["Flag"] = "";
      myTable.Rows.Add(newRow);
    }

    /// <summary>
    /// Makes Language and the three level columns drop-down lists, binding Language to _langItems
    /// and the levels to _langLevelItems. It hides the bookkeeping columns and makes Language
    /// ActivateOnly, so the language of an existing row cannot be changed in the grid.
    /// </summary>
    private void FormatLanguagesList()
    {
      Log.Write("EmployeeForm.FormatLanguagesList",Log.DEBUG);
      neoUltraGridLanguage.Grid.DisplayLayout.ClearGroupByColumns();
      // Language
      neoUltraGridLanguage.SetColumnsStyle(new String[] {"Language", "Read", "Write", "Speak"}, ColumnStyle.DropDownList);
      neoUltraGridLanguage.SetColumnsValueList(new String[] {"Language"}, _langItems);
      neoUltraGridLanguage.SetColumnsValueList(new String[] {"Read", "Write", "Speak"}, _langLevelItems);
      // Columns visibility
      neoUltraGridLanguage.SetHiddenColumns(new String[] {"R_EmployeeLanguage_Original", "R_EmployeeLanguage", "Flag"}, true);
      // Activation
      neoUltraGridLanguage.SetColumnsActivation(new String[] {"Language"}, Activation.ActivateOnly, true);
      neoUltraGridLanguage.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;
      neoUltraGridLanguage.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
      // MultiLine entre rows (ho hem de fer aqui o no es guarden els canvis al pressionar |
      // el boto de guardar i tornar a l'arbre.
      neoUltraGridLanguage.ResetMultilineColumns();
      neoUltraGridLanguage.SetColumnsVAlign(new String[] {"Language", "Read", "Write", "Speak"}, VAlign.Middle);
      neoUltraGridLanguage.SetColumnsHAlign(new String[] {"Read", "Write", "Speak","Language","Observations"}, HAlign.Left);
      // Observations
      neoUltraGridLanguage.Column("Observations").MaxLength = 50;
      // The auto-fit style is set before the explicit resize, so the last column takes the
      // remaining width after the others are sized to their visible content.
      neoUltraGridLanguage.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
      neoUltraGridLanguage.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
      neoUltraGridLanguage.SetFilteredColumns(new String[] { "Language", "Observations" }, false);
      neoUltraGridLanguage.SetMultilineColumns(new String[] { "Observations" }, 3);
    }

    /// <summary>
    /// Sets the tab's modified flag, marks the LANGUAGES tab header, then marks the whole form
    /// modified.
    /// </summary>
    private void SetLanguagesModified()
    {
      Log.Write("EmployeeForm.SetLanguagesModified",Log.DEBUG);
      _languagesTabModified = true;
      SetTabNameModified(ultraTabControl1.Tabs["LANGUAGES"]);
      SetModified();
    }

    /// <summary>
    /// Persists every grid row according to its Flag inside one NHSession: "A" inserts a new
    /// record, "U" updates the loaded entity, "X" deletes it, and "" rows are skipped. A failed
    /// insert, update or delete throws, which stops the loop at that row. The exception is logged
    /// and a save error naming the language grid is shown. The grid is reloaded from the database
    /// afterwards whether or not the save succeeded.
    /// </summary>
    private void UpdateLanguages()
    {
      Log.Write("EmployeeForm.UpdateLanguages",Log.DEBUG);
      // Grouping is cleared first so that Rows yields the data rows rather than group-by rows.
      neoUltraGridLanguage.Grid.DisplayLayout.ClearGroupByColumns();
      R_Employee_Language rEmpLanguage;
      R_Employee_LanguageDao rEmpLangDao = new R_Employee_LanguageDao();
      try
      {
        using (new NHSession())
        {
          foreach (UltraGridRow rowMod in neoUltraGridLanguage.Rows)
          {
            switch (rowMod.Cells["Flag"].Text)
            {
              case "A":
                // The new record's identity is built from the employee ID and the language chosen
                // in the row, whose stored text is parsed back to an integer.
                var newEmpLanguages = new R_Employee_Language.DomainObjectID(false, _empleado.ID, Convert.ToInt32(rowMod.Cells["Language"].Value));
                rEmpLanguage = new R_Employee_Language(newEmpLanguages);
                // A level cell that is DBNull or empty saves as no level. Otherwise its text is
                // parsed as an item ID, so "12" becomes Gen_AdministrationItem(12).
                if (rowMod.Cells["Read"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(rowMod.Cells["Read"].Value.ToString()))
                  rEmpLanguage.Read = null;
                else
                  rEmpLanguage.Read = new Gen_AdministrationItem(Convert.ToInt32(rowMod.Cells["Read"].Value));

                if (rowMod.Cells["Write"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(rowMod.Cells["Write"].Value.ToString()))
                  rEmpLanguage.Write = null;
                else
                  rEmpLanguage.Write = new Gen_AdministrationItem(Convert.ToInt32(rowMod.Cells["Write"].Value));

                if (rowMod.Cells["Speak"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(rowMod.Cells["Speak"].Value.ToString()))
                  rEmpLanguage.Speak = null;
                else
                  rEmpLanguage.Speak = new Gen_AdministrationItem(Convert.ToInt32(rowMod.Cells["Speak"].Value));

                // New rows are stored as not deleted, with the grid's Observations text as
                // Qualification and the current local time as LastUpdate.
                rEmpLanguage.IsDeleted = false;
                rEmpLanguage.Qualification = rowMod.Cells["Observations"].Text;
                rEmpLanguage.LastUpdate = DateTime.Now;
                // A null result from Insert counts as failure, and the exception skips all
                // remaining rows.
                if (rEmpLangDao.Insert(rEmpLanguage) == null)
                {
                  Log.Write("EmployeeForm.UpdateLanguages: Adding langID=" + rEmpLanguage.LanguageID + " empID=" + rEmpLanguage.EmpID, Log.ERROR);
                  throw new Exception(EmployeeForm_lbl_messageSaveError);
                }
                else
                  Log.Write("EmployeeForm.UpdateLanguages: Added langID=" + rEmpLanguage.LanguageID + " empID=" + rEmpLanguage.EmpID, Log.DEBUG);
                break;
              // modified
              case "U":
                // Updates change the entity loaded with the row, taken from the hidden column,
                // rather than building a new one.
                rEmpLanguage = (R_Employee_Language) rowMod.Cells["R_EmployeeLanguage_Original"].Value;
                if (rowMod.Cells["Read"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(rowMod.Cells["Read"].Value.ToString()))
                  rEmpLanguage.Read = null;
                else
                  rEmpLanguage.Read = new Gen_AdministrationItem(Convert.ToInt32(rowMod.Cells["Read"].Value));

                if (rowMod.Cells["Write"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(rowMod.Cells["Write"].Value.ToString()))
                  rEmpLanguage.Write = null;
                else
                  rEmpLanguage.Write = new Gen_AdministrationItem(Convert.ToInt32(rowMod.Cells["Write"].Value));

                if (rowMod.Cells["Speak"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(rowMod.Cells["Speak"].Value.ToString()))
                  rEmpLanguage.Speak = null;
                else
                  rEmpLanguage.Speak = new Gen_AdministrationItem(Convert.ToInt32(rowMod.Cells["Speak"].Value));

                rEmpLanguage.Qualification = rowMod.Cells["Observations"].Text;
                rEmpLanguage.LastUpdate = DateTime.Now;
                if (rEmpLangDao.Update(rEmpLanguage) == null)
                {
                  Log.Write("EmployeeForm.UpdateLanguages: Updating langID=" + rEmpLanguage.LanguageID + " empID=" + rEmpLanguage.EmpID, Log.ERROR);
                  throw new Exception(EmployeeForm_lbl_messageSaveError);
                }
                else
                  Log.Write("EmployeeForm.UpdateLanguages: Updated langID=" + rEmpLanguage.LanguageID + " empID=" + rEmpLanguage.EmpID, Log.DEBUG);

                break;
                // eliminat
              case "X":
                // Deletes pass the originally loaded entity; a false result from Delete is treated
                // like a null result from Insert or Update.
                rEmpLanguage = (R_Employee_Language) rowMod.Cells["R_EmployeeLanguage_Original"].Value;
                if (!rEmpLangDao.Delete(rEmpLanguage))
                {
                  Log.Write("EmployeeForm.UpdateLanguages: Deleting langID=" + rEmpLanguage.LanguageID + " empID=" + rEmpLanguage.EmpID, Log.ERROR);
                  throw new Exception(EmployeeForm_lbl_messageSaveError);
                }
                else
                  Log.Write("EmployeeForm.UpdateLanguages: Deleted langID=" + rEmpLanguage.LanguageID + " empID=" + rEmpLanguage.EmpID, Log.DEBUG);
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The exception is handled here and does not propagate to the caller of UpdateLanguages.
        Log.Write("EmployeeForm.UpdateLanguages " + ex, Log.ERROR);
        NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridLanguage_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
      }
      // Reloading rebuilds the table from the database, so every flag returns to "" and grid
      // changes that were not written, including those after a failed row, are discarded.
      SetLanguagesTabData();
    }
  }
}
