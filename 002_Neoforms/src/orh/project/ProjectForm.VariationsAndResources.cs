/*
 * Records schedule and progress changes of a project in execution state 'E' as history entries
 * through Prj_ActionPlanItemInternalHistoryDao, switches the progress-monitoring controls between
 * editable and read-only, and moves the resources and supplier text between _proj and the
 * resources tab. Both save methods build the planner name the same way, from the user's employee
 * or else the login. SetResourcesTabData raises _settingResourcesInfoData while it fills the text
 * boxes, so resourcesInfoTab_Modified ignores those changes. UpdateResourcesInfo copies the boxes
 * back into _proj.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using ZalnoTra;
using NeoUtils;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using JallaRa;
using System.Linq;

namespace Neo.forms.orh.project
{
    public partial class ProjectForm : Form
    {
        /// <summary>
        /// Guardamos las variaciones de planificación realizadas en este proyecto-fase.
        /// </summary>
        private void SavePlanningVariations()
        {
            // All four dates start as null, so a picker left empty is passed to SaveVariation as
            // null rather than as a default date.
            DateTime? plannedStart = null;
            DateTime? plannedEnd = null;
            DateTime? actualStart = null;
            DateTime? actualEnd = null;

            // Only a saved project (ID not 0) in state 'E' gets a history entry; in any other case
            // the method does nothing.
            if (_proj != null && _proj.ID != 0 && _proj.State == 'E')
            {
                String planner;

                if (Program.User.Employee != null)
                {
                    // The planner is written as "Surname, Name" when the user has a linked
                    // employee.
                    planner = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                }
                else
                {
                    // Without a linked employee, the login name is used instead.
                    planner = Program.User.User.Login;
                }

                // A picker counts as empty when its Value is null or its text form is "";
                // Convert.ToDateTime runs only on the remaining values.
                if (neoDatePickerInfragisticsStarDate.Value != null && neoDatePickerInfragisticsStarDate.Value.ToString() != "")
                {
                    plannedStart = Convert.ToDateTime(neoDatePickerInfragisticsStarDate.Value);
                }

                if (neoDatePickerInfragisticsEndDate.Value != null && neoDatePickerInfragisticsEndDate.Value.ToString() != "")
                {
                    plannedEnd = Convert.ToDateTime(neoDatePickerInfragisticsEndDate.Value);
                }

                if (neoDateStartPickerInfragisticsStartDateReal.Value != null && neoDateStartPickerInfragisticsStartDateReal.Value.ToString() != "")
                {
                    actualStart = Convert.ToDateTime(neoDateStartPickerInfragisticsStartDateReal.Value);
                }

                if (neoDateEndPickerInfragisticsEndDateReal.Value != null && neoDateEndPickerInfragisticsEndDateReal.Value.ToString() != "")
                {
                    actualEnd = Convert.ToDateTime(neoDateEndPickerInfragisticsEndDateReal.Value);
                }

                // The dates are read from the pickers on screen, but the progress is the one
                // already stored in _proj.
                new Prj_ActionPlanItemInternalHistoryDao().SaveVariation(_proj, plannedStart, plannedEnd, actualStart, actualEnd, _proj.Progress ,planner);
            }
        }

        /// <summary>
        /// Guardamos las variaciones de progreso realizadas en este proyecto-fase.
        /// </summary>
        private void SaveProgressVariations(int newProgressValue)
        {
            if (_proj != null && _proj.ID != 0 && _proj.State == 'E')
            {
                String planner;

                if (Program.User.Employee != null)
                {
                    planner = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                }
                else
                {
                    planner = Program.User.User.Login;
                }

                // The dates come from those stored in _proj, and only the progress is the new
                // value passed in, so each entry pairs the new progress with the project's current
                // dates.
                new Prj_ActionPlanItemInternalHistoryDao().SaveVariation(_proj, _proj.PlannedStart, _proj.PlannedEnd, _proj.ActualStart, _proj.ActualEnd, newProgressValue, planner);
            }
        }

        /// <summary>
        /// Deshabilitamos los elementos de los controles de progreso cuando un proyecto ya no esté en estado de ejecución pero tengamos
        /// cargados datos de progreso.
        /// </summary>
        private void DisablePlanningMonitoringElements()
        {
            // WhiteSmoke shading marks the locked controls; EnablePlanningMonitoringElements sets
            // them back to White.
            Color anterior = Color.WhiteSmoke;
            neoDateStartPickerInfragisticsStartDateReal.ReadOnly = true;
            neoDateEndPickerInfragisticsEndDateReal.ReadOnly = true;
            neoListBoxEvaluationStatus.ReadOnly = true;
            // The progress combo box and the monitoring grid are disabled through Enabled, while
            // the other three controls use ReadOnly.
            cmbProgressPercentage.Enabled = false;

            neoDateEndPickerInfragisticsEndDateReal.ContentColor = anterior;
            neoDateStartPickerInfragisticsStartDateReal.ContentColor = anterior;
            neoListBoxEvaluationStatus.ContentColor = anterior;
            cmbProgressPercentage.BackColor = anterior;
            this.neoUltraGridMonitoring.Enabled = false;
        }

        /// <summary>
        /// Habilitamos los elementos de los controles cuando el proyecto esté ya en estado de ejecución.
        /// </summary>
        private void EnablePlanningMonitoringElements()
        {
            neoDateStartPickerInfragisticsStartDateReal.ReadOnly = false;
            neoDateEndPickerInfragisticsEndDateReal.ReadOnly = false;
            neoListBoxEvaluationStatus.ReadOnly = false;
            cmbProgressPercentage.Enabled = true;

            neoDateEndPickerInfragisticsEndDateReal.ContentColor = Color.White;
            neoDateStartPickerInfragisticsStartDateReal.ContentColor = Color.White;
            neoListBoxEvaluationStatus.ContentColor = Color.White;
            cmbProgressPercentage.BackColor = Color.White;
            this.neoUltraGridMonitoring.Enabled = true;
        }

        #region Pestaña de recursos

        /// <summary>
        /// Event: recursos del proyecto modificados.
        /// </summary>
        private void resourcesInfoTab_Modified(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.resourcesInfoTab_Modified", Log.DEBUG);

            // While SetResourcesTabData is filling the boxes, the flag is true, so loading data is
            // not taken as a user edit.
            if (!_settingResourcesInfoData)
                SetResourcesInfoTabModified();
        }

        private void SetResourcesInfoTabModified()
        {
            Log.Write("ProjectForm.SetResourcesInfoTabModified", Log.DEBUG);

            _resourcesInfoTabModified = true;

            // With no tabs in the control, only the flag is set; the tab title and the form-wide
            // modified state are left unchanged.
            if (ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(ultraTabControl1.Tabs[TAB_RESOURCES]);
                SetModified();
            }
        }

        /// <summary>
        /// Load resources tab data.
        /// </summary>
        private void SetResourcesTabData()
        {
            Log.Write("ProjectForm.SetResourcesTabData", Log.DEBUG);

            // The flag stays true only for the two assignments below, so any Modified events they
            // raise are skipped.
            _settingResourcesInfoData = true;

            neoTextBoxResources.Text = _proj.Resources;
            neoTextBoxProviders.Text = _proj.Supplier;

            _settingResourcesInfoData = false;
        }

        /// <summary>
        /// Update project resources from the interface.
        /// </summary>
        private void UpdateResourcesInfo()
        {
            // Copies both boxes into _proj whether or not the tab was marked modified; _proj must
            // already be set.
            _proj.Resources = neoTextBoxResources.Text;
            _proj.Supplier = neoTextBoxProviders.Text;
        }

        #endregion
    }
}
