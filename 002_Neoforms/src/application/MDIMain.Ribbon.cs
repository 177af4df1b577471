/*
 * Builds the main window's ribbon at run time from the company name, system options and the
 * signed-in user's privileges. For the company "CALNEREN" one fixed tab of people, jobs,
 * competences, training and help tools is built, and the method then returns. For any other
 * company, module switches and privileges are read inside NHSession scopes. Project, scheduling,
 * shared and administration tabs are then added, and the tab that hosts the shared groups depends
 * on which modules passed the privilege checks. If no module passes, the form's DialogResult
 * becomes Abort; every tool is first registered with ultraToolbarsManager1 and then placed by key,
 * a pattern AddSmallTool repeats.
 */
using System;

using System.Collections.Generic;


using System.Drawing;



using System.Windows.Forms;



using Infragistics.Win;

using Infragistics.Win.UltraWinToolbars;

using Infragistics.Win.Misc;








using IntegraDBAccess.Core;

using integradbaccess;

using integradbaccess.Core;

using integradbaccess.DataAccess;

using integradbaccess.Domain;



namespace Neo.forms.application

{
    public partial class MDIMain : Form

    {

        #region -- Gestión de permisos

        /// <summary>
        /// Rebuilds the ribbon tabs from scratch and fills the fields _isUser, _isAdministrator,
        /// _hasCenters and _hasPotentialEmployees on the non-CALNEREN path. It touches WinForms and
        /// Infragistics controls and can show message boxes, so it has to run on the form's UI
        /// thread. On the module path it reads Program.User.User.ID without a null check, so a user
        /// must already be signed in.
        /// </summary>
        private void GenerateRibbonNavigationStructure()

        {

            #region -- [ Proyectos ] --

            // The five module switches start off. On the non-CALNEREN path they are set from
            // WEB_MOD_* system options. modProjects and modTimeManagement can be switched off
            // again below when the user lacks the matching privilege, and every later tab decision
            // reads these corrected values.
            bool modProjects = false;

            bool modTimeManagement = false;

            bool modJobStructure = false;

            bool modOrgChart = false;

            bool modEmployee = false;



            // Becomes true only when the projects module is on and the user holds
            // COM_PROJECTS_ADMIN. In that case the shared people group shows project participants
            // instead of the employees group, even when the employee module is also enabled.
            bool visibleProjectsAdmin = false;



            // Keys of the tabs that host shared groups. Each one is reassigned before it is used
            // to index Tabs: whenever projects or time management survives, one of the three
            // fallback branches below always sets it. So the empty start value never reaches an
            // indexer on the paths that use it.
            string tabORHNewKey = "";

            string tabAdminNewKey = "";

            string tabProjectNewKey = "";

            // Filled only when the scheduling tab is built, and read only inside that block. The
            // literal it receives must match the fallback literals used later for tabORHNewKey and
            // tabAdminNewKey.
            string tabTimeManagementNewKey = "";



            // True means at most one of projects and time management is on, even though the name
            // suggests time management alone. It becomes false only when both modules survive. In
            // that case the combined "O+RH" tab and the administration tab are built, and the
            // shared groups go there.
            bool onlyTimeManagement = true;



            // Assigned separately by the project tab and by the scheduling tab. Each of them
            // builds its own group keyed "ribbonGroupHomePage", so the variable holds whichever
            // was built last.
            RibbonGroup ribbonGroupHomePageNew;

            ButtonTool buttonToolShowHomePageNew;



            // Assigned only when the project tab is built. Its only other use is receiving the
            // optional project reports popup, which stays inside the same block.
            RibbonGroup ribbonGroupProjectNew;

            ButtonTool buttonToolShowProjectsNew;



            #endregion



            #region -- [ ORH ] --

            #region -- Ribbon Tab Dalbetro --- ORH

            // Empties the ribbon's tab collection before anything is built, so the tabs added
            // below are the only ones present afterwards. This method does not clear the manager's
            // Tools collection.
            ultraToolbarsManager1.Ribbon.Tabs.Clear();

            // With automatic key tips off, no access-key letters are generated for the tools added
            // below.
            ultraToolbarsManager1.AutoGenerateKeyTips = false;



            // This company gets a complete, fixed layout built inside this block, which ends with
            // a return. None of the module options or privileges below are read for it, and the
            // flexible-retribution check at the very end of the method is not reached on this
            // path.
            if (Program.CompanyName == "CALNEREN")

            {

                #region -- Pestaña ORH --

                // Every group lookup in this block indexes Tabs by the literal
                // "ribbonTabDalbetro". This key and those repeated strings must stay identical, or
                // the indexers will not find the tab.
                RibbonTab ribbonTabDalbetro = new RibbonTab("ribbonTabDalbetro");

                ribbonTabDalbetro.Caption = MDIMain_lbl_lblDalbetroTab;

                ribbonTabDalbetro.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;

                ultraToolbarsManager1.Ribbon.Tabs.Add(ribbonTabDalbetro);

                // These four manager settings are repeated each time a tab is added in this
                // method, with the same values each time. The ribbon opens expanded, Office 2007
                // compatibility and run-time customization are off, and the quick access toolbar
                // is hidden.
                ultraToolbarsManager1.Ribbon.IsMinimized = false;

                ultraToolbarsManager1.Office2007UICompatibility = false;

                ultraToolbarsManager1.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;

                ultraToolbarsManager1.Ribbon.QuickAccessToolbar.Visible = false;





                #region -- Grupo Asistente --

                // The assistant group prefers large tools and centres them. That is why its two
                // buttons set only AppearancesLarge images and need no per-instance size override,
                // unlike the other groups.
                RibbonGroup ribbonGroupAssistant = new RibbonGroup("ribbonGroupAssistant");

                ribbonGroupAssistant.Caption = MDIMain_lbl_lblAssistant1;

                ribbonGroupAssistant.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                ribbonGroupAssistant.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                ribbonGroupAssistant.PreferredToolSize = RibbonToolSize.Large;

                ribbonGroupAssistant.LayoutAlignment = RibbonGroupLayoutAlignment.Center;

                this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups.Add(ribbonGroupAssistant);



                // Every tool in this method follows the same order: create it with its navigation
                // key, set its shared properties, add it to ultraToolbarsManager1.Tools, then
                // place an instance in a group or menu by key. Placing by key looks the tool up in
                // the manager's collection, so the Tools.Add call has to come first.
                ButtonTool buttonToolAssistantStages = new ButtonTool(NAV_CALNEREN_ASSISTANT);

                buttonToolAssistantStages.SharedProps.Caption = MDIMain_lbl_lblAssistant1;

                // ImageOnlyOnRibbonSmall drops the caption only when the tool is drawn small.
                // Because this group prefers large tools, the caption can still show under the
                // large image.
                buttonToolAssistantStages.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolAssistantStages.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_INFO;

                this.ultraToolbarsManager1.Tools.Add(buttonToolAssistantStages);

                ribbonGroupAssistant.Tools.AddTool(buttonToolAssistantStages.Key, false);



                // A second assistant entry in the same group, with its own key and a different
                // large image. Its order of addition places it after the first.
                ButtonTool buttonToolAssistant = new ButtonTool(NAV_CALNEREN_ASSISTANTNEW);

                buttonToolAssistant.SharedProps.Caption = MDIMain_lbl_lblAssistant2;

                buttonToolAssistant.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolAssistant.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_HOME;

                this.ultraToolbarsManager1.Tools.Add(buttonToolAssistant);

                ribbonGroupAssistant.Tools.AddTool(buttonToolAssistant.Key, false);

                #endregion



                #region -- Grupo Persones --

                // Holds the large current-employees button, the import button, the reports popup
                // and three small list buttons. The group key "ribbonGroupPeople" is the one used
                // for the lookup a few lines below.
                RibbonGroup ribbonGroupPeople = new RibbonGroup("ribbonGroupPeople");

                ribbonGroupPeople.Caption = MDIMain_lbl_lblEmployees;

                ribbonGroupPeople.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                ribbonGroupPeople.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                ribbonGroupPeople.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups.Add(ribbonGroupPeople);



                // This button is drawn with image and caption when large. The instance override
                // below keeps it large, so both are shown.
                ButtonTool buttonToolPeople = new ButtonTool(NAV_PA_EMPLOYEESCURRENT);

                buttonToolPeople.SharedProps.Caption = MDIMain_lbl_lblEmployeesActual;

                buttonToolPeople.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndTextOnlyOnRibbonLarge;

                buttonToolPeople.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_EMPLOYEES;

                this.ultraToolbarsManager1.Tools.Add(buttonToolPeople);

                ribbonGroupPeople.Tools.AddTool(buttonToolPeople.Key, false);



                // Reads back the instance just placed, because InstanceProps affect only this
                // placement while SharedProps affect every placement of the tool. With both
                // minimum and preferred size set to Large, the ribbon cannot shrink the button
                // when space runs out. The same variable is reused for each group's large tool
                // further down.
                ToolBase toolBaseButtonToolPeople = this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups["ribbonGroupPeople"].Tools[NAV_PA_EMPLOYEESCURRENT];

                toolBaseButtonToolPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                toolBaseButtonToolPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                // The import button sets caption and tooltip from two different resource strings.
                // It only sets a small image, matching its small display on the ribbon.
                ButtonTool buttonToolEmployeeImport = new ButtonTool(NAV_IMPORTWIZARD);

                buttonToolEmployeeImport.SharedProps.Caption = MDIMain_lbl_lblImportDataText;

                buttonToolEmployeeImport.SharedProps.ToolTipText = MDIMain_lbl_lblImportData;

                buttonToolEmployeeImport.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolEmployeeImport.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_IMPORT;



                this.ultraToolbarsManager1.Tools.Add(buttonToolEmployeeImport);

                ribbonGroupPeople.Tools.AddTool(buttonToolEmployeeImport.Key, false);



                // Registered under "ContextMenuReports". The employees group on the module path
                // registers the same key, but only one of the two paths runs in a call.
                PopupMenuTool popupMenuToolReports = new PopupMenuTool("ContextMenuReports");

                popupMenuToolReports.SharedProps.Caption = MDIMain_lbl_lblReports;

                this.ultraToolbarsManager1.Tools.Add(popupMenuToolReports);

                popupMenuToolReports.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_REPORT;

                ribbonGroupPeople.Tools.AddTool(popupMenuToolReports.Key, false);



                // Report entries go into the popup with the one-argument AddTool. Their order of
                // addition is their order in the menu: employees, job structure, contracts,
                // competences, salary, costs, development plan, salary charts.
                ButtonTool buttonToolReportEmployees = new ButtonTool(NAV_REPORT_EMPLOYEES);

                buttonToolReportEmployees.SharedProps.Caption = MDIMain_lbl_lblReportEmployees;

                this.ultraToolbarsManager1.Tools.Add(buttonToolReportEmployees);

                popupMenuToolReports.Tools.AddTool(NAV_REPORT_EMPLOYEES);



                ButtonTool buttonToolReportJobStructure = new ButtonTool(NAV_REPORT_JOBSTRUCTURE);

                buttonToolReportJobStructure.SharedProps.Caption = MDIMain_lbl_lblReportJobsStructure;

                this.ultraToolbarsManager1.Tools.Add(buttonToolReportJobStructure);

                popupMenuToolReports.Tools.AddTool(NAV_REPORT_JOBSTRUCTURE);



                ButtonTool buttonToolReportContracts = new ButtonTool(NAV_REPORT_CONTRACTS);

                buttonToolReportContracts.SharedProps.Caption = MDIMain_lbl_lblReportContracts;

                this.ultraToolbarsManager1.Tools.Add(buttonToolReportContracts);

                popupMenuToolReports.Tools.AddTool(NAV_REPORT_CONTRACTS);



                ButtonTool buttonToolReportCompetences = new ButtonTool(NAV_REPORT_COMPETENCES);

                buttonToolReportCompetences.SharedProps.Caption = MDIMain_lbl_lblReportCompetences;

                this.ultraToolbarsManager1.Tools.Add(buttonToolReportCompetences);

                popupMenuToolReports.Tools.AddTool(NAV_REPORT_COMPETENCES);



                ButtonTool buttonToolReportSalary = new ButtonTool(NAV_REPORT_SALARY);

                buttonToolReportSalary.SharedProps.Caption = MDIMain_lbl_lblReportSalary;

                this.ultraToolbarsManager1.Tools.Add(buttonToolReportSalary);

                popupMenuToolReports.Tools.AddTool(NAV_REPORT_SALARY);



                ButtonTool buttonToolReportCost = new ButtonTool(NAV_REPORT_COSTS);

                buttonToolReportCost.SharedProps.Caption = MDIMain_lbl_lblReportCost;

                this.ultraToolbarsManager1.Tools.Add(buttonToolReportCost);

                popupMenuToolReports.Tools.AddTool(NAV_REPORT_COSTS);



                ButtonTool buttonToolReportDevelopmentPlan = new ButtonTool(NAV_REPORT_DEVELOPMENTPLAN);

                buttonToolReportDevelopmentPlan.SharedProps.Caption = MDIMain_lbl_lblDevelopmentPlan;

                this.ultraToolbarsManager1.Tools.Add(buttonToolReportDevelopmentPlan);

                popupMenuToolReports.Tools.AddTool(NAV_REPORT_DEVELOPMENTPLAN);



                // The salary charts entry is the last item in the reports popup.
                ButtonTool buttonToolChartSalary = new ButtonTool(NAV_CHART_SALARY);

                buttonToolChartSalary.SharedProps.Caption = MDIMain_lbl_lblSalaryCharts;

                this.ultraToolbarsManager1.Tools.Add(buttonToolChartSalary);

                popupMenuToolReports.Tools.AddTool(NAV_CHART_SALARY);



                // Historical employees comes first, followed by two small buttons through
                // AddSmallTool. AddSmallTool sets the same caption, display style, small image and
                // placement as this block, but no tooltip.
                ButtonTool buttonToolEmployeesHistorical = new ButtonTool(NAV_PA_EMPLOYEESHISTORICAL);

                buttonToolEmployeesHistorical.SharedProps.Caption = MDIMain_lbl_lblEmployeesHistoric;

                buttonToolEmployeesHistorical.SharedProps.ToolTipText = MDIMain_lbl_lblEmployeesHistoric_Tooltip;

                buttonToolEmployeesHistorical.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolEmployeesHistorical.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_FOLDER_USER_RED;

                this.ultraToolbarsManager1.Tools.Add(buttonToolEmployeesHistorical);

                ribbonGroupPeople.Tools.AddTool(buttonToolEmployeesHistorical.Key, false);

                AddSmallTool(ribbonGroupPeople, NAV_PA_EMPLOYEES_EXTERNAL, MDIMain_lbl_lblEmployeesExternal, Neo.Properties.Resources._16_FOLDER_USER_BLUE);

                AddSmallTool(ribbonGroupPeople, NAV_PA_EMPLOYEES_EXTERNALHISTORICAL, MDIMain_lbl_lblEmployeesExternalHistoric, Neo.Properties.Resources._16_FOLDER_USER_ORANGE);

                #endregion



                #region -- Grupo Organización --

                // Jobs group: a large org chart button, then the classic job structure and the
                // employee-to-job comparer as small buttons.
                RibbonGroup ribbonGroupJobs = new RibbonGroup("ribbonGroupJobs");

                ribbonGroupJobs.Caption = MDIMain_lbl_lblJobs;

                ribbonGroupJobs.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                ribbonGroupJobs.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                ribbonGroupJobs.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups.Add(ribbonGroupJobs);



                // The org chart tool is the group's large entry, forced large by the instance
                // lookup that follows.
                ButtonTool buttonToolShowOrganitzacionalV2 = new ButtonTool(NAV_OM_ORGCHART);

                buttonToolShowOrganitzacionalV2.SharedProps.Caption = MDIMain_lbl_lblJobOrganizativeStructure;

                buttonToolShowOrganitzacionalV2.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolShowOrganitzacionalV2.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_STRUCT;

                this.ultraToolbarsManager1.Tools.Add(buttonToolShowOrganitzacionalV2);

                ribbonGroupJobs.Tools.AddTool(buttonToolShowOrganitzacionalV2.Key, false);



                // Reuses toolBaseButtonToolPeople for the org chart instance. The group key in
                // this chain must match "ribbonGroupJobs" as created above.
                toolBaseButtonToolPeople = this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups["ribbonGroupJobs"].Tools[NAV_OM_ORGCHART];

                toolBaseButtonToolPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                toolBaseButtonToolPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                // The classic structure button uses one resource string for both caption and
                // tooltip.
                ButtonTool buttonToolShowStructuresCurrent = new ButtonTool(NAV_OM_JOBSCURRENT);

                buttonToolShowStructuresCurrent.SharedProps.Caption = MDIMain_strBtn_btnStructureClassic;

                buttonToolShowStructuresCurrent.SharedProps.ToolTipText = MDIMain_strBtn_btnStructureClassic;

                buttonToolShowStructuresCurrent.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolShowStructuresCurrent.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_FOLDER;

                this.ultraToolbarsManager1.Tools.Add(buttonToolShowStructuresCurrent);

                ribbonGroupJobs.Tools.AddTool(buttonToolShowStructuresCurrent.Key, false);



                ButtonTool buttonToolCompareEmployees = new ButtonTool(NAV_OM_EMPJOBSCOMPARER);

                buttonToolCompareEmployees.SharedProps.Caption = MDIMain_lbl_lblEmpJobsComparerCaption;

                buttonToolCompareEmployees.SharedProps.ToolTipText = MDIMain_lbl_lblEmpJobsComparer;

                buttonToolCompareEmployees.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolCompareEmployees.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_COMPARER2;

                this.ultraToolbarsManager1.Tools.Add(buttonToolCompareEmployees);

                ribbonGroupJobs.Tools.AddTool(buttonToolCompareEmployees.Key, false);

                #endregion



                #region -- Grupo Competencias --

                RibbonGroup ribbonGroupCompetences = new RibbonGroup("ribbonGroupCompetences");

                // Uses only the text before the first '/' of the resource as the group caption; a
                // value such as "Alpha/Beta" gives "Alpha", and a value without a slash is used
                // whole. The dictionary button below keeps the full text.
                ribbonGroupCompetences.Caption = MDIMain_lbl_lblCompetencesDictionary.Split('/')[0];

                ribbonGroupCompetences.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                ribbonGroupCompetences.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                ribbonGroupCompetences.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                ribbonGroupCompetences.PreferredToolSize = RibbonToolSize.Large;

                this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups.Add(ribbonGroupCompetences);



                // The competences dictionary button is the group's main entry. It sets a large
                // image and is forced large just below.
                ButtonTool buttonToolShowCompetences = new ButtonTool(NAV_COM_COMPETENCESCURRENT);

                buttonToolShowCompetences.SharedProps.Caption = MDIMain_lbl_lblCompetencesDictionary;

                buttonToolShowCompetences.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolShowCompetences.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_COMPETENCES;

                this.ultraToolbarsManager1.Tools.Add(buttonToolShowCompetences);

                ribbonGroupCompetences.Tools.AddTool(buttonToolShowCompetences.Key, false);



                toolBaseButtonToolPeople = this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups["ribbonGroupCompetences"].Tools[NAV_COM_COMPETENCESCURRENT];

                toolBaseButtonToolPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                toolBaseButtonToolPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                // The competence models button is added through AddSmallTool, so it gets a small
                // image and no instance size override.
                AddSmallTool(ribbonGroupCompetences, NAV_COM_COMPETENCESMODEL, MDIMain_lbl_lblCompetenceModels, Neo.Properties.Resources._16_COMPETENCE);

                #endregion



                #region -- Grupo Formación --

                // Training group: a large development-plan button, then the training guide,
                // training management, subventions and simulator as small buttons, in that order.
                RibbonGroup ribbonGroupTraining = new RibbonGroup("ribbonGroupTraining");

                ribbonGroupTraining.Caption = MDIMain_lbl_lblTrainingManagement;

                ribbonGroupTraining.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                ribbonGroupTraining.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                ribbonGroupTraining.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups.Add(ribbonGroupTraining);



                // Its image is set on AppearancesSmall even though the instance is forced large
                // below. This is the same pattern used for the org chart button.
                ButtonTool buttonToolDevelopmentPlanDalbetro = new ButtonTool(NAV_DEVELOPMENTPLAN_DALBETRO);

                buttonToolDevelopmentPlanDalbetro.SharedProps.Caption = MDIMain_lbl_lblCompetenceCharts;

                buttonToolDevelopmentPlanDalbetro.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolDevelopmentPlanDalbetro.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_TRAINING_PEOPLE;

                this.ultraToolbarsManager1.Tools.Add(buttonToolDevelopmentPlanDalbetro);

                ribbonGroupTraining.Tools.AddTool(buttonToolDevelopmentPlanDalbetro.Key, false);



                toolBaseButtonToolPeople = this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups["ribbonGroupTraining"].Tools[NAV_DEVELOPMENTPLAN_DALBETRO];

                toolBaseButtonToolPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                toolBaseButtonToolPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                // The training guide button has both caption and tooltip texts, unlike the
                // AddSmallTool entries in this group.
                ButtonTool buttonToolTrainingDalbetro = new ButtonTool(NAV_TRAINING_DALBETRO);

                buttonToolTrainingDalbetro.SharedProps.Caption = MDIMain_lbl_lblTrainigGuide;

                buttonToolTrainingDalbetro.SharedProps.ToolTipText = MDIMain_lbl_lblTrainigGuide_Tooltip;

                buttonToolTrainingDalbetro.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolTrainingDalbetro.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_E2;

                this.ultraToolbarsManager1.Tools.Add(buttonToolTrainingDalbetro);

                ribbonGroupTraining.Tools.AddTool(buttonToolTrainingDalbetro.Key, false);

                // AddSmallTool reuses the group's own caption text for the NAV_TRAINING button.
                AddSmallTool(ribbonGroupTraining, NAV_TRAINING, MDIMain_lbl_lblTrainingManagement, Neo.Properties.Resources._32_TRAINING);



                // The key NAV_HELP carries the subventions caption and tooltip here. The help menu
                // further down uses other keys.
                ButtonTool buttonToolHelp = new ButtonTool(NAV_HELP);

                buttonToolHelp.SharedProps.Caption = MDIMain_lbl_lblSubventionsCaption;

                buttonToolHelp.SharedProps.ToolTipText = MDIMain_lbl_lblSubventions;

                buttonToolHelp.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolHelp.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_SUBVENTIONS;

                this.ultraToolbarsManager1.Tools.Add(buttonToolHelp);

                ribbonGroupTraining.Tools.AddTool(buttonToolHelp.Key, false);



                // The simulator button follows the same small-button pattern, with its caption and
                // tooltip taken from separate resources.
                ButtonTool buttonToolHelpSim = new ButtonTool(NAV_HELP_SIM);

                buttonToolHelpSim.SharedProps.Caption = MDIMain_lbl_lblSimulatorCaption;

                buttonToolHelpSim.SharedProps.ToolTipText = MDIMain_lbl_lblSimulator;

                buttonToolHelpSim.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolHelpSim.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources.calculator;

                this.ultraToolbarsManager1.Tools.Add(buttonToolHelpSim);

                ribbonGroupTraining.Tools.AddTool(buttonToolHelpSim.Key, false);

                #endregion



                #region -- Grupo Training In Box --

                // The group key "ribbonGroupInbox" differs from the variable name. Nothing else in
                // this block looks this group up by key.
                RibbonGroup ribbonGroupTrainingInBox = new RibbonGroup("ribbonGroupInbox");

                ribbonGroupTrainingInBox.Caption = MDIMain_lbl_lblTrainingInBox;

                ribbonGroupTrainingInBox.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                ribbonGroupTrainingInBox.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                ribbonGroupTrainingInBox.PreferredToolSize = RibbonToolSize.Large;

                ribbonGroupTrainingInBox.LayoutAlignment = RibbonGroupLayoutAlignment.Center;

                this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups.Add(ribbonGroupTrainingInBox);



                // The In Box button sets only a large image, matching the group's preferred large
                // tool size.
                ButtonTool buttonToolShowInBox = new ButtonTool(NAV_TRAINING_INBOX);

                buttonToolShowInBox.SharedProps.Caption = MDIMain_lbl_lblTrainingInBox;

                buttonToolShowInBox.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolShowInBox.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources.queue;

                this.ultraToolbarsManager1.Tools.Add(buttonToolShowInBox);

                ribbonGroupTrainingInBox.Tools.AddTool(buttonToolShowInBox.Key, false);



                // The company half of this test repeats the enclosing condition and always holds
                // here, so only Program.IsDemo decides. In demo mode the group and its tool are
                // still built and registered; only the group is hidden.
                if (Program.CompanyName == "CALNEREN" && Program.IsDemo)

                {

                    ribbonGroupTrainingInBox.Visible = false;

                }

                #endregion



                #region -- Grupo Ayuda / Configuración --

                // Help and configuration group: a large help popup, a configuration popup, and
                // small buttons for register, send to a friend, suggestions and, for one
                // installation code, backups.
                RibbonGroup ribbonGroupHelp = new RibbonGroup("ribbonGroupHelp");

                ribbonGroupHelp.Caption = MDIMain_lbl_lblHelpAndConfig;

                ribbonGroupHelp.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                ribbonGroupHelp.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                ribbonGroupHelp.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups.Add(ribbonGroupHelp);



                // The help popup is registered first and filled later: one entry per forum item
                // from the database, then the manual and FAQ entries.
                PopupMenuTool popupMenuToolHelp = new PopupMenuTool("ContextMenuHelp");

                popupMenuToolHelp.SharedProps.Caption = MDIMain_lbl_lblHelp;

                this.ultraToolbarsManager1.Tools.Add(popupMenuToolHelp);

                popupMenuToolHelp.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_HELP;

                ribbonGroupHelp.Tools.AddTool(popupMenuToolHelp.Key, false);

                // Looks up the popup instance by the popup's own key so the help menu shows as a
                // large button in its group.
                toolBaseButtonToolPeople = this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups["ribbonGroupHelp"].Tools[popupMenuToolHelp.Key];

                toolBaseButtonToolPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                toolBaseButtonToolPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                #region -- FORUM --

                // The forum list is read while this NHSession is open, as every DAO call in this
                // method is. The finally block disposes the session even when the query throws. In
                // that case the exception leaves the method with the tab only partly built.
                NHSession session = new NHSession();

                try

                {

                    List<Gen_AdministrationItem> listForum = new List<Gen_AdministrationItem>();

                    // The empty list created on the line above is replaced at once by the query
                    // result for item type "SG". The foreach below expects a non-null list.
                    listForum = new Gen_AdministrationItemDao().ListByType("SG");



                    int indexForum = 1;

                    foreach (Gen_AdministrationItem forum in listForum)

                    {

                        // Each forum item becomes a menu entry keyed "NAV_FORUM_" plus its ID, so
                        // ID 12 gives "NAV_FORUM_12". The entry is captioned with the item's name,
                        // and distinct IDs keep the keys distinct.
                        ButtonTool buttonToolForum = new ButtonTool("NAV_FORUM_" + forum.ID.ToString());

                        buttonToolForum.SharedProps.Caption = forum.Name;

                        buttonToolForum.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                        buttonToolForum.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_FORUM;

                        this.ultraToolbarsManager1.Tools.Add(buttonToolForum);

                        // Forum entries are placed in the help popup before the manual and FAQ
                        // entries, in the order the query returned them.
                        popupMenuToolHelp.Tools.AddTool(buttonToolForum.Key, false);

                        indexForum++;

                    }



                }

                finally

                {

                    // The explicit cast to IDisposable is the manual form of what a using block
                    // does for the other sessions in this method.
                    if (session != null) ((IDisposable)session).Dispose();

                }

                #endregion



                #region -- Help Context Menu --



                // The manual entry follows the forum entries in the help popup.
                ButtonTool buttonToolManual = new ButtonTool(NAV_HELP_MANUAL);

                buttonToolManual.SharedProps.Caption = MDIMain_lbl_lblHelpManual;

                buttonToolManual.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolManual.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources.book_blue;

                this.ultraToolbarsManager1.Tools.Add(buttonToolManual);

                popupMenuToolHelp.Tools.AddTool(buttonToolManual.Key, false);



                // The FAQ entry is registered and placed like the manual entry, then hidden just
                // below.
                ButtonTool buttonToolFaqs = new ButtonTool(NAV_HELP_FAQ);

                buttonToolFaqs.SharedProps.Caption = MDIMain_lbl_lblHelpFaq;

                buttonToolFaqs.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolFaqs.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_INFORMATION;

                this.ultraToolbarsManager1.Tools.Add(buttonToolFaqs);

                popupMenuToolHelp.Tools.AddTool(buttonToolFaqs.Key, false);

                // Hiding through SharedProps hides every placement of the tool. The entry stays in
                // the menu's collection but is not shown.
                buttonToolFaqs.SharedProps.Visible = false;

                #endregion



                #region -- CONFIGURATION Context Menu --



                // The configuration popup is keyed "ContextMenuAdministration" and drawn small
                // with a cog image next to the large help button.
                PopupMenuTool popupMenuToolConfiguration = new PopupMenuTool("ContextMenuAdministration");

                popupMenuToolConfiguration.SharedProps.Caption = MDIMain_lbl_lblAdministration2;

                this.ultraToolbarsManager1.Tools.Add(popupMenuToolConfiguration);

                popupMenuToolConfiguration.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources.cog;

                // Placed in the help group after the help popup. Its entries follow: the general
                // administration entry first, then the sorted per-type entries.
                ribbonGroupHelp.Tools.AddTool(popupMenuToolConfiguration.Key, false);



                // The whole administration, before the entries that open it on one type.
                ButtonTool buttonToolAdministration = new ButtonTool(NAV_ADMINISTRATION);

                // The general administration entry is added to the popup before the sorted
                // entries, so it stays at the top whatever the captions are.
                buttonToolAdministration.SharedProps.Caption = MDIMain_lbl_lblAdministration;

                this.ultraToolbarsManager1.Tools.Add(buttonToolAdministration);

                popupMenuToolConfiguration.Tools.AddTool(NAV_ADMINISTRATION);



                // Pairs a navigation key with the caption of one administration item type. A
                // collection initializer on Dictionary throws ArgumentException if a key repeats,
                // so each literal key must stay unique. The pairs are copied into a list because a
                // dictionary cannot be sorted.
                List<KeyValuePair<string, string>> lstItems = new List<KeyValuePair<string, string>>(new Dictionary<string, string>{

                { "NAV_DALBETRO_CONFIGURATION_TI", AdmItemsForm_lbl_lblAdmItemType_PAYTYPE },

                { "NAV_DALBETRO_CONFIGURATION_CC", AdmItemsForm_lbl_lblAdmItemType_COSTCENTER },

                { "NAV_DALBETRO_CONFIGURATION_WL", AdmItemsForm_lbl_lblAdmItemType_LEVEL },

                { "NAV_DALBETRO_CONFIGURATION_TC", AdmItemsForm_lbl_lblAdmItemType_CONTRACTS },

                { "NAV_DALBETRO_CONFIGURATION_GC", AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP },

                { "NAV_DALBETRO_CONFIGURATION_CP", AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY },

                { "NAV_DALBETRO_CONFIGURATION_PG", AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP },

                { "NAV_DALBETRO_CONFIGURATION_CT", AdmItemsForm_lbl_lblAdmItemType_WORKCENTER },

                { "NAV_DALBETRO_CONFIGURATION_NC", AdmItemsForm_lbl_lblAdmItemType_NACIONALITY },

                { "NAV_DALBETRO_CONFIGURATION_ES", AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION },

                { "NAV_DALBETRO_CONFIGURATION_AL", AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS },

                { "NAV_DALBETRO_CONFIGURATION_LA", AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA },

                { "NAV_DALBETRO_CONFIGURATION_BA", AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS }});



                // Sorting by caption makes the menu order follow the user's language, not the key
                // order. string.CompareTo compares under the current culture, so captions "B", "A"
                // come out as "A", "B". Every caption must be non-null, since CompareTo is called
                // on the first value. List.Sort is not stable, so equal captions may appear in
                // either order.
                lstItems.Sort(delegate(KeyValuePair<string, string> firstPair, KeyValuePair<string, string> nextPair)

                {

                    return firstPair.Value.CompareTo(nextPair.Value);

                });



                #region -- Submenu configuración --

                // Each sorted pair becomes a button keyed by the pair's key and captioned by its
                // value. The button is placed in the configuration popup after NAV_ADMINISTRATION.
                for (int i = 0; i < lstItems.Count; i++)

                {

                    ButtonTool buttonToolAux = new ButtonTool(lstItems[i].Key);

                    buttonToolAux.SharedProps.Caption = lstItems[i].Value;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolAux);

                    popupMenuToolConfiguration.Tools.AddTool(lstItems[i].Key);

                }

                #endregion



                // Register button, small, placed in the help group after the configuration popup.
                ButtonTool buttonToolConnection = new ButtonTool(NAV_DALBETROCONNECTION);

                buttonToolConnection.SharedProps.Caption = MDIMain_strBtn_btnRibbonRegister;

                buttonToolConnection.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolConnection.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_REGISTER;

                this.ultraToolbarsManager1.Tools.Add(buttonToolConnection);

                ribbonGroupHelp.Tools.AddTool(buttonToolConnection.Key, false);



                // Send-to-a-friend and suggestions follow as small buttons with their own images.
                ButtonTool buttonToolSendToFriend = new ButtonTool(NAV_DALBETRO_SENDTOFRIEND);

                buttonToolSendToFriend.SharedProps.Caption = MDIMain_strBtn_btnRibbonSendToAFriend;

                buttonToolSendToFriend.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolSendToFriend.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_EMPLOYEE_SEND;

                this.ultraToolbarsManager1.Tools.Add(buttonToolSendToFriend);

                ribbonGroupHelp.Tools.AddTool(buttonToolSendToFriend.Key, false);



                ButtonTool buttonToolSuggestions = new ButtonTool(NAV_DALBETRO_SUGGESTIONS);

                buttonToolSuggestions.SharedProps.Caption = MDIMain_strBtn_btnRibbonSuggestions;

                buttonToolSuggestions.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                buttonToolSuggestions.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_EMAIL_SEND;

                this.ultraToolbarsManager1.Tools.Add(buttonToolSuggestions);

                ribbonGroupHelp.Tools.AddTool(buttonToolSuggestions.Key, false);



                // The backups button exists only when Program.GetInstallationCode() returns
                // exactly "002". For any other code the tool is neither registered nor placed.
                if (Program.GetInstallationCode() == "002")

                {

                    ButtonTool buttonToolBackups = new ButtonTool(NAV_DALBETRO_BACKUPS);

                    buttonToolBackups.SharedProps.Caption = MDIMain_strBtn_btnBackups;

                    buttonToolBackups.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                    buttonToolBackups.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_BACKUPS;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolBackups);

                    ribbonGroupHelp.Tools.AddTool(buttonToolBackups.Key, false);

                }





                // The application menu's left area receives, in order, the connection entry, About
                // and Exit. This tool has no image of its own.
                ButtonTool buttonToolConnectionToE2 = new ButtonTool(NAV_DALBETROCONNECTION2);

                buttonToolConnectionToE2.SharedProps.Caption = MDIMain_strBtn_btnRibbonDalbetroConnection;

                this.ultraToolbarsManager1.Tools.Add(buttonToolConnectionToE2);

                // Placed in the application menu, not in a ribbon group, so it does not appear on
                // the tab.
                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddTool(buttonToolConnectionToE2.Key, false);

                #endregion



                #region -- About Context Menu --

                // About is registered under NAV_ABOUT. The module path registers the same key, but
                // only one path runs in a call.
                ButtonTool buttonToolAbout = new ButtonTool(NAV_ABOUT);

                buttonToolAbout.SharedProps.Caption = MDIMain_strMnuIt_mnuHelpItem5;

                this.ultraToolbarsManager1.Tools.Add(buttonToolAbout);

                // AddTool returns the placed instance, so its InstanceProps can be set without the
                // tab-and-group lookup used for ribbon groups.
                ToolBase toolBase = ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddTool(buttonToolAbout.Key, false);

                // Starting a new group draws a separator above About, splitting it from the
                // connection entry.
                toolBase.InstanceProps.IsFirstInGroup = true;

                #endregion



                #region -- Other Opcions --



                // Exit comes last in the left area of the application menu.
                ButtonTool buttonToolOut = new ButtonTool(NAV_EXIT);

                buttonToolOut.SharedProps.Caption = MDIMain_strMnuIt_mnuIntegraItem6;

                this.ultraToolbarsManager1.Tools.Add(buttonToolOut);

                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddTool(buttonToolOut.Key, false);

                // Setting both the maximum and minimum width of the right area to 1 collapses it,
                // so only the left list of the application menu is visible.
                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.MaxWidth = 1;

                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.MinWidth = 1;

                // This path always uses the same application button image. The module path chooses
                // one per company.
                ultraToolbarsManager1.Ribbon.ApplicationMenuButtonImage = Neo.Properties.Resources._16_E2;

                // Menu labels move into tooltips and the icon column is hidden, so left-area
                // entries show as plain text lines.
                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Settings.LabelDisplayStyle = LabelMenuDisplayStyle.InToolTip;

                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Settings.ShowIconArea = DefaultableBoolean.False;

                #endregion

                #endregion

                #endregion



                // Ends the method for CALNEREN. Everything below is the module path for other
                // companies.
                return;

            }

            #endregion

            #endregion



            #region -- Proyectos --

            #region -- Propiedades de los permisos --

            // These privilege records stay null when their module is off or the user has no
            // record. Null is the "not granted" value tested below.
            R_Gen_User_Privilege r_gen_user_ProjectPrivilege = null;

            R_Gen_User_Privilege r_gen_user_TimePrivilege = null;

            // The roster privilege is looked up under WEB_TRAINING_ADMINISTRATOR, yet it grants
            // the time-management user flag below.
            R_Gen_User_Privilege r_gen_user_TimePrivilege_roster = null;



            // One session wraps all option and privilege reads. The information messages below are
            // shown while it is still open.
            using (NHSession session = new NHSession())

            {

                Gen_SystemOptionDao genSystemOptionDao = new Gen_SystemOptionDao();

                // Each switch is true only when the named option equals "Y" as tested by
                // EqualValue. Any other value leaves the module off.
                modProjects = genSystemOptionDao.EqualValue("WEB_MOD_PROJECTS", "Y");

                modTimeManagement = genSystemOptionDao.EqualValue("WEB_MOD_TIMEMANAGEMENT", "Y");

                modJobStructure = genSystemOptionDao.EqualValue("WEB_MOD_JOBSTRUCTURE", "Y");

                modOrgChart = genSystemOptionDao.EqualValue("WEB_MOD_ORGCHART", "Y");

                // modEmployee is never corrected by a privilege check. It only matters when the
                // user is not a projects administrator.
                modEmployee = genSystemOptionDao.EqualValue("WEB_MOD_EMPLOYEE", "Y");





                if (modProjects)

                    r_gen_user_ProjectPrivilege = new R_Gen_User_PrivilegeDao().GetByUserByPrivilegeName(Program.User.User.ID, "COM_PROJECTS_ADMIN");



                // aqui para poder ocultar la parte de organizacion si procede.

                if (modProjects && r_gen_user_ProjectPrivilege != null)

                {

                    visibleProjectsAdmin = true;

                }

                else if (modProjects && r_gen_user_ProjectPrivilege == null)

                {

                    // With the projects module enabled but no COM_PROJECTS_ADMIN record, the
                    // module is switched off for this build and the user is told. The user then
                    // carries on with whatever other modules remain.
                    modProjects = false;

                    visibleProjectsAdmin = false;

                    // Receives Program.AppName and a resource text; the call blocks until the
                    // message is closed, because it runs before any tab is built.
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, Program_str_strUserWithoutProjectPrivileges);

                }



                // Time management decides between two roles: user (either of two privileges) or
                // administrator. The centers flag is also set here.
                if (modTimeManagement)

                {

                    // Both privilege lookups run whenever the module is on, even if the first one
                    // already grants the user flag.
                    r_gen_user_TimePrivilege = new R_Gen_User_PrivilegeDao().GetByUserByPrivilegeName(Program.User.User.ID, "WEB_TIMEMANAGEMENT_USER");

                    r_gen_user_TimePrivilege_roster = new R_Gen_User_PrivilegeDao().GetByUserByPrivilegeName(Program.User.User.ID, "WEB_TRAINING_ADMINISTRATOR");



                    // The null test short-circuits before Convert.ToInt32, so a missing record
                    // never converts. Only a value converting to exactly 1 grants. A null
                    // PrivilegeValue converts to 0, so it does not grant either.
                    if (r_gen_user_TimePrivilege != null && Convert.ToInt32(r_gen_user_TimePrivilege.PrivilegeValue) == 1)

                        _isUser = true;



                    // The roster privilege sets the same _isUser field, so holding either
                    // privilege with value 1 makes the user a time-management user.
                    if (r_gen_user_TimePrivilege_roster != null && Convert.ToInt32(r_gen_user_TimePrivilege_roster.PrivilegeValue) == 1)

                        _isUser = true;

                    // The administrator of time management, as the home page reads it.
                    R_Gen_User_Privilege r_gen_user_TimePrivilege_admin = new R_Gen_User_PrivilegeDao().GetByUserByPrivilegeName(Program.User.User.ID, "WEB_TIMEMANAGEMENT_ADMINISTRATOR");

                    // The administrator flag follows the same rule: a record must exist and its
                    // value must convert to 1.
                    if (r_gen_user_TimePrivilege_admin != null && Convert.ToInt32(r_gen_user_TimePrivilege_admin.PrivilegeValue) == 1)

                        _isAdministrator = true;



                    // When both roles are held, administrator wins and _isUser is cleared. So a
                    // user with user value 1 and admin value 1 ends with _isUser false and
                    // _isAdministrator true, and later gets the RRHH presence-control button.
                    if (_isAdministrator && _isUser)

                    {

                        _isAdministrator = true;

                        _isUser = false;

                    }



                    // _hasCenters becomes true when the user has at least one center and false for
                    // an empty list. A null result leaves the field unchanged.
                    List<R_Gen_User_Center> listResponsibilityGroup = new R_Gen_User_CenterDao().ListByUser(Program.User.User);

                    if (listResponsibilityGroup != null)

                    {

                        if (listResponsibilityGroup.Count > 0)

                        {

                            _hasCenters = true;

                        }

                        else

                        {

                            _hasCenters = false;

                        }

                    }

                }



                // After the privilege checks, time management stays on only when one of the two
                // role flags is set. Otherwise it is switched off and the user sees a fixed
                // message text that is not a resource.
                if (modTimeManagement && !_isUser && !_isAdministrator)

                {

                    // Switching the flag off here means no scheduling tab and no fallback to
                    // "ribbonTabScheduling" for the shared groups.
                    modTimeManagement = false;



                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, "No tienes permisos de acceso al módulo de planificación y control horario");

                }



            }



            // onlyTimeManagement turns false only when both modules survived their privilege
            // checks.
            if (modProjects)

            {

                if (modTimeManagement)

                    onlyTimeManagement = false; // si tiene el acceso al modulo de proyectos nunca sera uno unico

            }

            #endregion



            // Tabs are built only when at least one of projects and time management survived.
            // Otherwise control goes to the Abort branch below. Tabs appear in the order added:
            // O+RH, projects, scheduling, administration.
            if (modProjects || modTimeManagement)

            {

                #region -- Pestaña ORH --

                // The combined tab exists only when both modules are on. It hosts the people and
                // jobs groups, added after the module tabs.
                if (!onlyTimeManagement)

                {

                    // The same literal is assigned again in the host-tab selection below, and both
                    // must match.
                    tabORHNewKey = "ribbonTabORH";

                    RibbonTab ribbonTabORH = new RibbonTab(tabORHNewKey);

                    // The caption is a literal, not a resource, so it does not change with the
                    // language.
                    ribbonTabORH.Caption = "O+RH";

                    ribbonTabORH.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;

                    ultraToolbarsManager1.Ribbon.Tabs.Add(ribbonTabORH);

                    ultraToolbarsManager1.Ribbon.IsMinimized = false;

                    ultraToolbarsManager1.Office2007UICompatibility = false;

                    ultraToolbarsManager1.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;

                    ultraToolbarsManager1.Ribbon.QuickAccessToolbar.Visible = false;

                }

                #endregion



                #region -- Pestaña Proyectos --

                // The privilege test repeats what modProjects already implies here, because
                // modProjects was cleared when the record was null.
                if (modProjects && r_gen_user_ProjectPrivilege != null)

                {

                    // The literal "ribbonTabProjects" reappears in the fallback selection of both
                    // host keys below, so it must not change alone.
                    tabProjectNewKey = "ribbonTabProjects";

                    RibbonTab ribbonTabProjectNew = new RibbonTab(tabProjectNewKey);

                    ribbonTabProjectNew.Caption = MDIMain_lbl_lblProjectsTab;

                    ribbonTabProjectNew.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;

                    ultraToolbarsManager1.Ribbon.Tabs.Add(ribbonTabProjectNew);

                    ultraToolbarsManager1.Ribbon.IsMinimized = false;

                    ultraToolbarsManager1.Office2007UICompatibility = false;

                    ultraToolbarsManager1.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;

                    ultraToolbarsManager1.Ribbon.QuickAccessToolbar.Visible = false;



                    #region -- Grupo Assistente --

                    // Each home-page group is looked up through its own tab first. That keeps it
                    // apart from the scheduling tab's group with the same key
                    // "ribbonGroupHomePage".
                    ribbonGroupHomePageNew = new RibbonGroup("ribbonGroupHomePage");

                    ribbonGroupHomePageNew.Caption = "Inicio";

                    ribbonGroupHomePageNew.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                    ribbonGroupHomePageNew.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                    ribbonGroupHomePageNew.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                    // The group is added through tabProjectNewKey, which was set just above, so
                    // the indexer finds the tab built in this block.
                    this.ultraToolbarsManager1.Ribbon.Tabs[tabProjectNewKey].Groups.Add(ribbonGroupHomePageNew);



                    // NAV_HOMEPAGE_PROJECTS differs from the scheduling home key, so both home
                    // buttons can be registered in the manager when both tabs are built.
                    buttonToolShowHomePageNew = new ButtonTool(NAV_HOMEPAGE_PROJECTS);

                    buttonToolShowHomePageNew.SharedProps.Caption = "Inicio";

                    buttonToolShowHomePageNew.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndTextOnlyOnRibbonLarge;

                    // SYREREN gets its own large image for the home button; every other company
                    // gets the planning image. The scheduling home button applies the same rule.
                    if (Program.CompanyName == "SYREREN")

                    {

                        buttonToolShowHomePageNew.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_E1;

                    }

                    else

                    {

                        buttonToolShowHomePageNew.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_PLANIFICATION;



                    }

                    this.ultraToolbarsManager1.Tools.Add(buttonToolShowHomePageNew);

                    ribbonGroupHomePageNew.Tools.AddTool(buttonToolShowHomePageNew.Key, false);



                    // Forces the home button large on this placement only, using the projects tab
                    // key in the lookup chain.
                    ToolBase toolBaseButtonToolHomePageNew = this.ultraToolbarsManager1.Ribbon.Tabs[tabProjectNewKey].Groups["ribbonGroupHomePage"].Tools[NAV_HOMEPAGE_PROJECTS];

                    toolBaseButtonToolHomePageNew.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                    toolBaseButtonToolHomePageNew.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                    #endregion



                    #region -- Grupo Projectes --

                    // The projects group holds the large projects button and, when enabled, a
                    // small reports popup.
                    ribbonGroupProjectNew = new RibbonGroup("ribbonGroupProject");

                    ribbonGroupProjectNew.Caption = "Proyectos";

                    ribbonGroupProjectNew.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                    ribbonGroupProjectNew.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                    ribbonGroupProjectNew.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                    this.ultraToolbarsManager1.Ribbon.Tabs[tabProjectNewKey].Groups.Add(ribbonGroupProjectNew);



                    buttonToolShowProjectsNew = new ButtonTool(NAV_PROYECTS);

                    buttonToolShowProjectsNew.SharedProps.Caption = "Proyectos";

                    buttonToolShowProjectsNew.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndTextOnlyOnRibbonLarge;

                    buttonToolShowProjectsNew.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._52_PROJECTS;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolShowProjectsNew);

                    ribbonGroupProjectNew.Tools.AddTool(buttonToolShowProjectsNew.Key, false);



                    // The toolBaseButtonToolHomePageNew variable is reused here for the projects
                    // button instance.
                    toolBaseButtonToolHomePageNew = this.ultraToolbarsManager1.Ribbon.Tabs[tabProjectNewKey].Groups["ribbonGroupProject"].Tools[NAV_PROYECTS];

                    toolBaseButtonToolHomePageNew.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                    toolBaseButtonToolHomePageNew.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                    #endregion



                    #region-- Ribbon Project Report Tab--



                    // Two more options are read in their own short session. When both are off, no
                    // reports popup is added at all.
                    bool E_WEB_MOD_SHOWEFFORTS = false;

                    bool E_WEB_MOD_PROJECTACTIONS = false;



                    using (NHSession session = new NHSession())

                    {

                        Gen_SystemOptionDao systemOptionDao = new Gen_SystemOptionDao();

                        E_WEB_MOD_SHOWEFFORTS = systemOptionDao.EqualValue("WEB_MOD_SHOWEFFORTS", "Y");

                        E_WEB_MOD_PROJECTACTIONS = systemOptionDao.EqualValue("WEB_MOD_PROJECTACTIONS", "Y");

                    }



                    #region-- Ribbon Projects Report Tab --

                    // The popup key "contextMenuProjectReports" starts with a lower-case letter,
                    // unlike the employees "ContextMenuReports". It gets one entry per enabled
                    // option: with WEB_MOD_SHOWEFFORTS "Y" and WEB_MOD_PROJECTACTIONS not "Y", the
                    // menu holds only the work-time report.
                    if (E_WEB_MOD_SHOWEFFORTS || E_WEB_MOD_PROJECTACTIONS)

                    {

                        PopupMenuTool popupMenuToolReportsProject = new PopupMenuTool("contextMenuProjectReports");

                        popupMenuToolReportsProject.SharedProps.Caption = MDIMain_lbl_lblReports;

                        popupMenuToolReportsProject.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                        popupMenuToolReportsProject.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_document;

                        this.ultraToolbarsManager1.Tools.Add(popupMenuToolReportsProject);

                        ribbonGroupProjectNew.Tools.AddTool(popupMenuToolReportsProject.Key, false);



                        // The work-time report entry exists only with the efforts option.
                        if (E_WEB_MOD_SHOWEFFORTS)

                        {

                            ButtonTool buttonToolReportTimes = new ButtonTool(NAV_REPORT_WORKTIME);

                            buttonToolReportTimes.SharedProps.Caption = MDIMain_lbl_lblReportWorkTime;

                            buttonToolReportTimes.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_document;

                            this.ultraToolbarsManager1.Tools.Add(buttonToolReportTimes);

                            popupMenuToolReportsProject.Tools.AddTool(NAV_REPORT_WORKTIME, false);

                        }



                        // The actions report entry exists only with the project-actions option.
                        // When both options are on it follows the work-time entry.
                        if (E_WEB_MOD_PROJECTACTIONS)

                        {

                            ButtonTool buttonToolReportActions = new ButtonTool(NAV_REPORT_ACTIONS);

                            buttonToolReportActions.SharedProps.Caption = MDIMain_lbl_lblReportActions;

                            buttonToolReportActions.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_document;

                            this.ultraToolbarsManager1.Tools.Add(buttonToolReportActions);

                            popupMenuToolReportsProject.Tools.AddTool(NAV_REPORT_ACTIONS, false);

                        }

                    }

                    #endregion

                    #endregion

                }

                #endregion



                #region -- Planificación --



                #region -- Pestaña Planificación --

                // Reaching here with time management on means one of the two role flags is set,
                // because the module was switched off otherwise. So the inner test always passes.
                if (modTimeManagement)

                {

                    if (_isUser || _isAdministrator)

                    {

                        // "ribbonTabScheduling" is the last fallback for both host keys below, so
                        // this literal and those must match.
                        tabTimeManagementNewKey = "ribbonTabScheduling";

                        RibbonTab ribbonTabTimeManagement = new RibbonTab(tabTimeManagementNewKey);

                        ribbonTabTimeManagement.Caption = "Planificación";

                        ribbonTabTimeManagement.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;

                        ultraToolbarsManager1.Ribbon.Tabs.Add(ribbonTabTimeManagement);

                        ultraToolbarsManager1.Ribbon.IsMinimized = false;

                        ultraToolbarsManager1.Office2007UICompatibility = false;

                        ultraToolbarsManager1.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;

                        ultraToolbarsManager1.Ribbon.QuickAccessToolbar.Visible = false;


                        #region -- Grupo Assistente --

                        // A new group object with the same key as the project tab's home group,
                        // added to the scheduling tab.
                        ribbonGroupHomePageNew = new RibbonGroup("ribbonGroupHomePage");

                        ribbonGroupHomePageNew.Caption = "Inicio";

                        ribbonGroupHomePageNew.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                        ribbonGroupHomePageNew.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                        ribbonGroupHomePageNew.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                        this.ultraToolbarsManager1.Ribbon.Tabs[tabTimeManagementNewKey].Groups.Add(ribbonGroupHomePageNew);



                        buttonToolShowHomePageNew = new ButtonTool(NAV_HOMEPAGE_TIMEMANAGEMENT);

                        buttonToolShowHomePageNew.SharedProps.Caption = "Inicio";

                        buttonToolShowHomePageNew.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndTextOnlyOnRibbonLarge;

                        // The image choice repeats the project home button's rule, so both home
                        // buttons look alike for a given company.
                        if (Program.CompanyName == "SYREREN")

                        {

                            buttonToolShowHomePageNew.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_E1;

                        }

                        else

                        {

                            buttonToolShowHomePageNew.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_PLANIFICATION;

                        }



                        this.ultraToolbarsManager1.Tools.Add(buttonToolShowHomePageNew);

                        ribbonGroupHomePageNew.Tools.AddTool(buttonToolShowHomePageNew.Key, false);



                        // The lookup names the scheduling tab, so it finds this tab's home group
                        // and not the project tab's.
                        ToolBase toolBaseButtonToolHomePageNew = this.ultraToolbarsManager1.Ribbon.Tabs[tabTimeManagementNewKey].Groups["ribbonGroupHomePage"].Tools[NAV_HOMEPAGE_TIMEMANAGEMENT];

                        toolBaseButtonToolHomePageNew.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                        toolBaseButtonToolHomePageNew.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                        #endregion





                        #region -- Grupo Planificación --

                        // Scheduling group: working centers and working hours, plus exactly one
                        // presence-control button chosen by role.
                        RibbonGroup ribbonGroupScheduling = new RibbonGroup("ribbonGroupScheduling");

                        ribbonGroupScheduling.Caption = MDIMain_lbl_lblScheduling;

                        ribbonGroupScheduling.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                        ribbonGroupScheduling.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                        ribbonGroupScheduling.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                        this.ultraToolbarsManager1.Ribbon.Tabs[tabTimeManagementNewKey].Groups.Add(ribbonGroupScheduling);



                        // Working centers and working hours are added for both roles.
                        ButtonTool buttonToolShowCanal = new ButtonTool(NAV_SCHEDULING_WORKINGCENTERS);

                        buttonToolShowCanal.SharedProps.Caption = MDIMain_lbl_lblWorkingCenters;

                        buttonToolShowCanal.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                        buttonToolShowCanal.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_IMGCLIENT;

                        this.ultraToolbarsManager1.Tools.Add(buttonToolShowCanal);

                        ribbonGroupScheduling.Tools.AddTool(buttonToolShowCanal.Key, false);



                        ButtonTool buttonToolShowSchedules = new ButtonTool(NAV_SCHEDULING_WORKINGHOURS);

                        buttonToolShowSchedules.SharedProps.Caption = MDIMain_lbl_lblWorkingHours;

                        buttonToolShowSchedules.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                        buttonToolShowSchedules.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_PERSONS;

                        this.ultraToolbarsManager1.Tools.Add(buttonToolShowSchedules);

                        ribbonGroupScheduling.Tools.AddTool(buttonToolShowSchedules.Key, false);



                        // A user gets NAV_SCHEDULING_PRESENCECONTROL. An administrator, including
                        // one who also held user privileges, gets the RRHH variant, since _isUser
                        // was cleared in that case.
                        if (_isUser == true)

                        {

                            ButtonTool buttonToolShowRosters = new ButtonTool(NAV_SCHEDULING_PRESENCECONTROL);

                            buttonToolShowRosters.SharedProps.Caption = MDIMain_lbl_lblPresenceControl;

                            buttonToolShowRosters.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                            buttonToolShowRosters.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_IMGTRAIN;

                            this.ultraToolbarsManager1.Tools.Add(buttonToolShowRosters);

                            ribbonGroupScheduling.Tools.AddTool(buttonToolShowRosters.Key, false);

                        }

                        else if (_isAdministrator == true)

                        {

                            // Same caption pattern and image as the user variant, but with a
                            // different key and RRHH caption.
                            ButtonTool buttonToolShowRosters = new ButtonTool(NAV_SCHEDULING_PRESENCECONTROL_RRHH);

                            buttonToolShowRosters.SharedProps.Caption = MDIMain_lbl_lblPresenceControlRRHH;

                            buttonToolShowRosters.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                            buttonToolShowRosters.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_IMGTRAIN;

                            this.ultraToolbarsManager1.Tools.Add(buttonToolShowRosters);

                            ribbonGroupScheduling.Tools.AddTool(buttonToolShowRosters.Key, false);

                        }



                        // All three scheduling buttons are forced large after placement. The
                        // presence-control lookup repeats the role test so it asks for the same
                        // key that was placed.
                        toolBaseButtonToolHomePageNew = this.ultraToolbarsManager1.Ribbon.Tabs[tabTimeManagementNewKey].Groups["ribbonGroupScheduling"].Tools[NAV_SCHEDULING_WORKINGCENTERS];

                        toolBaseButtonToolHomePageNew.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                        toolBaseButtonToolHomePageNew.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                        toolBaseButtonToolHomePageNew = this.ultraToolbarsManager1.Ribbon.Tabs[tabTimeManagementNewKey].Groups["ribbonGroupScheduling"].Tools[NAV_SCHEDULING_WORKINGHOURS];

                        toolBaseButtonToolHomePageNew.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                        toolBaseButtonToolHomePageNew.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                        // Without this repeated branch, looking up the key that was not placed
                        // would find no instance in the group.
                        if (_isUser == true)

                        {

                            toolBaseButtonToolHomePageNew = this.ultraToolbarsManager1.Ribbon.Tabs[tabTimeManagementNewKey].Groups["ribbonGroupScheduling"].Tools[NAV_SCHEDULING_PRESENCECONTROL];

                            toolBaseButtonToolHomePageNew.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                            toolBaseButtonToolHomePageNew.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                        }

                        else if (_isAdministrator == true)

                        {

                            toolBaseButtonToolHomePageNew = this.ultraToolbarsManager1.Ribbon.Tabs[tabTimeManagementNewKey].Groups["ribbonGroupScheduling"].Tools[NAV_SCHEDULING_PRESENCECONTROL_RRHH];

                            toolBaseButtonToolHomePageNew.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                            toolBaseButtonToolHomePageNew.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                        }

                        #endregion

                    }

                }

                #endregion

                #endregion



                #region -- Dalbetro --

                // Chooses the host tab for the people and jobs groups. Both modules give
                // "ribbonTabORH", only projects gives "ribbonTabProjects", and only time
                // management gives "ribbonTabScheduling". For example, projects on and time off
                // leaves onlyTimeManagement true and modProjects true, so the groups land on the
                // projects tab.
                if (!onlyTimeManagement)

                {

                    tabORHNewKey = "ribbonTabORH";

                }

                else if (modProjects)

                {

                    tabORHNewKey = "ribbonTabProjects";

                }

                else if (modTimeManagement)

                {

                    tabORHNewKey = "ribbonTabScheduling";

                }

                #region -- Grupo Associat --

                // A projects administrator gets the participants group, which takes precedence
                // over the employees module. Both branches use the group key "ribbonGroupPeople",
                // so only one of them is built per call.
                if (visibleProjectsAdmin)

                {

                    RibbonGroup ribbonGroupPeopleProject = new RibbonGroup("ribbonGroupPeople");

                    ribbonGroupPeopleProject.Caption = MDIMain_lbl_lblParticipants;

                    ribbonGroupPeopleProject.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                    ribbonGroupPeopleProject.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                    ribbonGroupPeopleProject.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                    // visibleProjectsAdmin implies modProjects, so tabORHNewKey names either the
                    // combined tab or the projects tab, and both exist by now.
                    this.ultraToolbarsManager1.Ribbon.Tabs[tabORHNewKey].Groups.Add(ribbonGroupPeopleProject);



                    ButtonTool buttonToolPeopleProjectAlone = new ButtonTool(NAV_PA_PARTICIPANTS_CURRENT);

                    buttonToolPeopleProjectAlone.SharedProps.Caption = MDIMain_lbl_lblParticipants;

                    buttonToolPeopleProjectAlone.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndTextOnlyOnRibbonLarge;

                    buttonToolPeopleProjectAlone.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_EMPLOYEES;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolPeopleProjectAlone);

                    ribbonGroupPeopleProject.Tools.AddTool(buttonToolPeopleProjectAlone.Key, false);



                    // Forces the participants button large through the host tab chosen above.
                    ToolBase toolBaseButtonPeopleProjectAlone = this.ultraToolbarsManager1.Ribbon.Tabs[tabORHNewKey].Groups["ribbonGroupPeople"].Tools[NAV_PA_PARTICIPANTS_CURRENT];

                    toolBaseButtonPeopleProjectAlone.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                    toolBaseButtonPeopleProjectAlone.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                    // The potential-employees option is stored in the field
                    // _hasPotentialEmployees, read in its own short session.
                    using (var session = new NHSession())

                    {

                        _hasPotentialEmployees = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJHASPOTENTIALEMPLOYEES", "Y");



                    }

                    if (_hasPotentialEmployees)

                    {

                        Int32 iPotentialEmployees = 0;

                        // The count is read in a separate session only when the option is on.
                        using (var session = new NHSession())

                        {

                            iPotentialEmployees = new Orh_Emp_EmployeeDao().CountPotentialEmployees();

                        }

                        ButtonTool buttonToolPeopleProjectPotential = new ButtonTool(NAV_PA_PARTICIPANTS_POTENTIAL);

                        buttonToolPeopleProjectPotential.SharedProps.Caption = MDIMain_lbl_lblEmployeesPotential;

                        // The count is appended in parentheses, so a count of 7 gives the caption
                        // text followed by " (7)". The value is the one read while building the
                        // ribbon.
                        buttonToolPeopleProjectPotential.SharedProps.Caption += " (" + iPotentialEmployees + ")";

                        buttonToolPeopleProjectPotential.SharedProps.ToolTipText = MDIMain_lbl_lblEmployeesPotential_Tooltip;

                        buttonToolPeopleProjectPotential.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                        buttonToolPeopleProjectPotential.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_FOLDER_USER_ORANGE;

                        this.ultraToolbarsManager1.Tools.Add(buttonToolPeopleProjectPotential);

                        ribbonGroupPeopleProject.Tools.AddTool(buttonToolPeopleProjectPotential.Key, false);

                    }



                }

                else if (modEmployee)

                {

                    // Mirrors the CALNEREN people group with the same eight reports and list
                    // buttons, but without the import button.
                    RibbonGroup ribbonGroupPeople = new RibbonGroup("ribbonGroupPeople");

                    ribbonGroupPeople.Caption = MDIMain_lbl_lblEmployees;

                    ribbonGroupPeople.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                    ribbonGroupPeople.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                    ribbonGroupPeople.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                    // The group goes to the host tab chosen above, not to a fixed tab key as on
                    // the CALNEREN path.
                    this.ultraToolbarsManager1.Ribbon.Tabs[tabORHNewKey].Groups.Add(ribbonGroupPeople);



                    ButtonTool buttonToolPeopleOnlyPeople = new ButtonTool(NAV_PA_EMPLOYEESCURRENT);

                    buttonToolPeopleOnlyPeople.SharedProps.Caption = MDIMain_lbl_lblEmployeesActual;

                    buttonToolPeopleOnlyPeople.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndTextOnlyOnRibbonLarge;

                    buttonToolPeopleOnlyPeople.SharedProps.AppearancesLarge.Appearance.Image = Neo.Properties.Resources._32_EMPLOYEES;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolPeopleOnlyPeople);

                    ribbonGroupPeople.Tools.AddTool(buttonToolPeopleOnlyPeople.Key, false);



                    ToolBase toolBaseButtonToolPeopleOnlyPeople = this.ultraToolbarsManager1.Ribbon.Tabs[tabORHNewKey].Groups["ribbonGroupPeople"].Tools[NAV_PA_EMPLOYEESCURRENT];

                    toolBaseButtonToolPeopleOnlyPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                    toolBaseButtonToolPeopleOnlyPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                    // Uses the same popup key as the CALNEREN path; only one of the two paths runs
                    // per call.
                    PopupMenuTool popupMenuToolReports = new PopupMenuTool("ContextMenuReports");

                    popupMenuToolReports.SharedProps.Caption = MDIMain_lbl_lblReports;

                    this.ultraToolbarsManager1.Tools.Add(popupMenuToolReports);

                    popupMenuToolReports.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_REPORT;

                    ribbonGroupPeople.Tools.AddTool(popupMenuToolReports.Key, false);



                    ButtonTool buttonToolReportEmployees = new ButtonTool(NAV_REPORT_EMPLOYEES);

                    buttonToolReportEmployees.SharedProps.Caption = MDIMain_lbl_lblReportEmployees;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolReportEmployees);

                    popupMenuToolReports.Tools.AddTool(NAV_REPORT_EMPLOYEES);



                    ButtonTool buttonToolReportJobStructure = new ButtonTool(NAV_REPORT_JOBSTRUCTURE);

                    buttonToolReportJobStructure.SharedProps.Caption = MDIMain_lbl_lblReportJobsStructure;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolReportJobStructure);

                    popupMenuToolReports.Tools.AddTool(NAV_REPORT_JOBSTRUCTURE);



                    ButtonTool buttonToolReportContracts = new ButtonTool(NAV_REPORT_CONTRACTS);

                    buttonToolReportContracts.SharedProps.Caption = MDIMain_lbl_lblReportContracts;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolReportContracts);

                    popupMenuToolReports.Tools.AddTool(NAV_REPORT_CONTRACTS);



                    ButtonTool buttonToolReportCompetences = new ButtonTool(NAV_REPORT_COMPETENCES);

                    buttonToolReportCompetences.SharedProps.Caption = MDIMain_lbl_lblReportCompetences;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolReportCompetences);

                    popupMenuToolReports.Tools.AddTool(NAV_REPORT_COMPETENCES);



                    ButtonTool buttonToolReportSalary = new ButtonTool(NAV_REPORT_SALARY);

                    buttonToolReportSalary.SharedProps.Caption = MDIMain_lbl_lblReportSalary;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolReportSalary);

                    popupMenuToolReports.Tools.AddTool(NAV_REPORT_SALARY);



                    ButtonTool buttonToolReportCost = new ButtonTool(NAV_REPORT_COSTS);

                    buttonToolReportCost.SharedProps.Caption = MDIMain_lbl_lblReportCost;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolReportCost);

                    popupMenuToolReports.Tools.AddTool(NAV_REPORT_COSTS);



                    ButtonTool buttonToolReportDevelopmentPlan = new ButtonTool(NAV_REPORT_DEVELOPMENTPLAN);

                    buttonToolReportDevelopmentPlan.SharedProps.Caption = MDIMain_lbl_lblDevelopmentPlan;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolReportDevelopmentPlan);

                    popupMenuToolReports.Tools.AddTool(NAV_REPORT_DEVELOPMENTPLAN);



                    ButtonTool buttonToolChartSalary = new ButtonTool(NAV_CHART_SALARY);

                    buttonToolChartSalary.SharedProps.Caption = MDIMain_lbl_lblSalaryCharts;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolChartSalary);

                    popupMenuToolReports.Tools.AddTool(NAV_CHART_SALARY);





                    // The historical and external-employee buttons follow the reports popup in the
                    // same order as the CALNEREN path.
                    ButtonTool buttonToolEmployeesHistorical = new ButtonTool(NAV_PA_EMPLOYEESHISTORICAL);

                    buttonToolEmployeesHistorical.SharedProps.Caption = MDIMain_lbl_lblEmployeesHistoric;

                    buttonToolEmployeesHistorical.SharedProps.ToolTipText = MDIMain_lbl_lblEmployeesHistoric_Tooltip;

                    buttonToolEmployeesHistorical.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                    buttonToolEmployeesHistorical.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_FOLDER_USER_RED;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolEmployeesHistorical);

                    ribbonGroupPeople.Tools.AddTool(buttonToolEmployeesHistorical.Key, false);

                    AddSmallTool(ribbonGroupPeople, NAV_PA_EMPLOYEES_EXTERNAL, MDIMain_lbl_lblEmployeesExternal, Neo.Properties.Resources._16_FOLDER_USER_BLUE);

                    AddSmallTool(ribbonGroupPeople, NAV_PA_EMPLOYEES_EXTERNALHISTORICAL, MDIMain_lbl_lblEmployeesExternalHistoric, Neo.Properties.Resources._16_FOLDER_USER_ORANGE);
                }

                #endregion



                #region -- Grupo Posicions --

                // The jobs group appears when either the job structure or the org chart module is
                // on. Only the first button placed in it is forced large.
                if (modJobStructure || modOrgChart)

                {

                    RibbonGroup ribbonGroupJobs = new RibbonGroup("ribbonGroupJobs");

                    ribbonGroupJobs.Caption = MDIMain_lbl_lblJobs;

                    ribbonGroupJobs.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                    ribbonGroupJobs.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                    ribbonGroupJobs.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                    // Placed on the same host tab as the people group.
                    this.ultraToolbarsManager1.Ribbon.Tabs[tabORHNewKey].Groups.Add(ribbonGroupJobs);



                    // With the org chart module on, the org chart button is the group's large
                    // entry.
                    if (modOrgChart)

                    {

                        ButtonTool buttonToolShowOrganitzacionalV2 = new ButtonTool(NAV_OM_ORGCHART);

                        buttonToolShowOrganitzacionalV2.SharedProps.Caption = MDIMain_lbl_lblJobOrganizativeStructure;

                        buttonToolShowOrganitzacionalV2.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                        buttonToolShowOrganitzacionalV2.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_STRUCT;

                        this.ultraToolbarsManager1.Tools.Add(buttonToolShowOrganitzacionalV2);

                        ribbonGroupJobs.Tools.AddTool(buttonToolShowOrganitzacionalV2.Key, false);



                        ToolBase toolBaseButtonToolPeopleOnlyPeople = this.ultraToolbarsManager1.Ribbon.Tabs[tabORHNewKey].Groups["ribbonGroupJobs"].Tools[NAV_OM_ORGCHART];

                        toolBaseButtonToolPeopleOnlyPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                        toolBaseButtonToolPeopleOnlyPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                    }



                    // The classic job structure button is added after the org chart button when
                    // both modules are on.
                    if (modJobStructure)

                    {

                        ButtonTool buttonToolShowStructuresCurrent = new ButtonTool(NAV_OM_JOBSCURRENT);

                        buttonToolShowStructuresCurrent.SharedProps.Caption = MDIMain_strBtn_btnStructureClassic;

                        buttonToolShowStructuresCurrent.SharedProps.ToolTipText = MDIMain_strBtn_btnStructureClassic;

                        buttonToolShowStructuresCurrent.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                        buttonToolShowStructuresCurrent.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._16_FOLDER;

                        this.ultraToolbarsManager1.Tools.Add(buttonToolShowStructuresCurrent);

                        ribbonGroupJobs.Tools.AddTool(buttonToolShowStructuresCurrent.Key, false);



                        // The structure button is forced large only when there is no org chart.
                        // With the org chart off and structure on, the structure button is large;
                        // with both on, the org chart is large and the structure button stays
                        // small.
                        if (modOrgChart == false)

                        {

                            ToolBase toolBaseButtonToolPeopleOnlyPeople = this.ultraToolbarsManager1.Ribbon.Tabs[tabORHNewKey].Groups["ribbonGroupJobs"].Tools[NAV_OM_JOBSCURRENT];

                            toolBaseButtonToolPeopleOnlyPeople.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                            toolBaseButtonToolPeopleOnlyPeople.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                        }

                    }

                }

                #endregion

                #endregion



                #region -- Pestaña Administración --

                // The separate administration tab is built only when both modules are on.
                // Otherwise the administration group goes onto the single module tab.
                if (!onlyTimeManagement)

                {

                    RibbonTab ribbonTabAdmin = new RibbonTab("ribbonTabAdmin");

                    ribbonTabAdmin.Caption = MDIMain_lbl_lblAdministration2;

                    ribbonTabAdmin.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;

                    ultraToolbarsManager1.Ribbon.Tabs.Add(ribbonTabAdmin);

                    ultraToolbarsManager1.Ribbon.IsMinimized = false;

                    ultraToolbarsManager1.Office2007UICompatibility = false;

                    ultraToolbarsManager1.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;

                    ultraToolbarsManager1.Ribbon.QuickAccessToolbar.Visible = false;

                }



                // The same three-way fallback as the people and jobs host: "ribbonTabAdmin", else
                // the projects tab, else the scheduling tab.
                if (!onlyTimeManagement)

                {

                    tabAdminNewKey = "ribbonTabAdmin";

                }

                else if (modProjects)

                {

                    tabAdminNewKey = "ribbonTabProjects";

                }

                else if (modTimeManagement)

                {

                    tabAdminNewKey = "ribbonTabScheduling";

                }



                // LANNETIX gets no administration group on the ribbon. It gets a change-password
                // entry in the application menu instead.
                if (Program.CompanyName != "LANNETIX")

                {

                    RibbonGroup ribbonGroupAdmin = new RibbonGroup("ribbonGroupAdmin");

                    ribbonGroupAdmin.Caption = MDIMain_lbl_lblAdministration2;

                    ribbonGroupAdmin.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;

                    ribbonGroupAdmin.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

                    ribbonGroupAdmin.LayoutAlignment = RibbonGroupLayoutAlignment.Left;

                    // tabAdminNewKey always names a tab that exists here, by the fallback above.
                    this.ultraToolbarsManager1.Ribbon.Tabs[tabAdminNewKey].Groups.Add(ribbonGroupAdmin);



                    // System administration and users are both forced large after placement,
                    // through lookups on the admin host tab.
                    ButtonTool buttonToolAdmin = new ButtonTool(NAV_ADMINISTRATION_PROJECTS);

                    buttonToolAdmin.SharedProps.Caption = MDIMain_lbl_lblSystemAdministration;

                    buttonToolAdmin.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                    buttonToolAdmin.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_GEAR;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolAdmin);

                    ribbonGroupAdmin.Tools.AddTool(buttonToolAdmin.Key, false);



                    // This lookup chain must use "ribbonGroupAdmin" exactly as the group was keyed
                    // above.
                    ToolBase toolBaseButtonToolHomePage = this.ultraToolbarsManager1.Ribbon.Tabs[tabAdminNewKey].Groups["ribbonGroupAdmin"].Tools[NAV_ADMINISTRATION_PROJECTS];

                    toolBaseButtonToolHomePage.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                    toolBaseButtonToolHomePage.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;



                    ButtonTool buttonToolAdminUsers = new ButtonTool(NAV_USERS_ADMINISTRATION);

                    buttonToolAdminUsers.SharedProps.Caption = MDIMain_lbl_lblUsers;

                    buttonToolAdminUsers.SharedProps.ToolTipText = MDIMain_lbl_lblUsers;

                    buttonToolAdminUsers.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;

                    buttonToolAdminUsers.SharedProps.AppearancesSmall.Appearance.Image = Neo.Properties.Resources._32_USER_LOCK;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolAdminUsers);

                    ribbonGroupAdmin.Tools.AddTool(buttonToolAdminUsers.Key, false);



                    toolBaseButtonToolHomePage = this.ultraToolbarsManager1.Ribbon.Tabs[tabAdminNewKey].Groups["ribbonGroupAdmin"].Tools[NAV_USERS_ADMINISTRATION];

                    toolBaseButtonToolHomePage.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;

                    toolBaseButtonToolHomePage.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

                }

                #endregion



                #region -- Pestaña Application buttons --



                // For LANNETIX the change-password entry is placed before About in the application
                // menu, so the separator below falls between them.
                if (Program.CompanyName == "LANNETIX")

                {

                    #region -- Usuario --

                    ButtonTool buttonToolChangePwd = new ButtonTool(NAV_CHANGE_PWD);

                    buttonToolChangePwd.SharedProps.Caption = MDIMain_strMnuIt_mnuIntegraItem4;

                    this.ultraToolbarsManager1.Tools.Add(buttonToolChangePwd);

                    ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddTool(buttonToolChangePwd.Key, false);

                    #endregion

                }



                #region -- About Context Menu --



                // Uses the same NAV_ABOUT and NAV_EXIT keys as the CALNEREN path. Only one of the
                // two paths runs per call.
                ButtonTool buttonToolAboutNew = new ButtonTool(NAV_ABOUT);

                buttonToolAboutNew.SharedProps.Caption = MDIMain_strMnuIt_mnuHelpItem5;

                this.ultraToolbarsManager1.Tools.Add(buttonToolAboutNew);

                // AddTool returns the placed instance; starting a new group draws a separator
                // above About.
                ToolBase toolBaseNew = ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddTool(buttonToolAboutNew.Key, false);

                toolBaseNew.InstanceProps.IsFirstInGroup = true;



                #endregion



                #region -- Other Opcions --



                // Exit is the last entry in the left area, and the right area is collapsed as on
                // the CALNEREN path.
                ButtonTool buttonToolOutNew = new ButtonTool(NAV_EXIT);

                buttonToolOutNew.SharedProps.Caption = MDIMain_strMnuIt_mnuIntegraItem6;

                this.ultraToolbarsManager1.Tools.Add(buttonToolOutNew);

                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddTool(buttonToolOutNew.Key, false);

                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.MaxWidth = 1;

                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.MinWidth = 1;

                // SYREREN gets its own application button image; every other company gets the
                // default one.
                if (Program.CompanyName == "SYREREN")

                {

                    ultraToolbarsManager1.Ribbon.ApplicationMenuButtonImage = Neo.Properties.Resources._16_SYREREN;

                }

                else

                {

                    ultraToolbarsManager1.Ribbon.ApplicationMenuButtonImage = Neo.Properties.Resources._16_E_GARNEREX;

                }

                // Labels move into tooltips and the icon column is hidden, matching the CALNEREN
                // application menu.
                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Settings.LabelDisplayStyle = LabelMenuDisplayStyle.InToolTip;

                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.Settings.ShowIconArea = DefaultableBoolean.False;

                #endregion


                #endregion

            }

            else if (Program.CompanyName != "CALNEREN")

            {

                // Reached when neither projects nor time management survived. CALNEREN has already
                // returned, so the else-if condition always holds here. Setting DialogResult to
                // Abort lets the caller see that no usable ribbon was built; a form shown with
                // ShowDialog closes when it is set.
                DialogResult = DialogResult.Abort;

                // Returning here also skips the flexible-retribution check below.
                return;

            }

            #endregion



            // FLEXIBLE RETRIBUCIÓN

            using (NHSession session = new NHSession())

            {

                // Runs only on the module path, after every other tab has been added.
                // AddFlexibleRetributionTab is called only when the option equals "Y", inside its
                // own session.
                if (new Gen_SystemOptionDao().EqualValue("WEB_MOD_FLEXIBLE_RETRIBUTION", "Y"))

                    AddFlexibleRetributionTab();

            }

        }

        /// <summary>
        /// A small button (image only on the ribbon) that opens the list of the given key.
        /// </summary>
        private void AddSmallTool(RibbonGroup group, string key, string caption, object image)
        {
            // The key must not already be in the manager's Tools collection. Callers pass
            // constants or literals that are used once per path.
            ButtonTool buttonTool = new ButtonTool(key);
            buttonTool.SharedProps.Caption = caption;
            buttonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbonSmall;
            // The image parameter is typed object because it is assigned straight to
            // Appearance.Image, which is an object property.
            buttonTool.SharedProps.AppearancesSmall.Appearance.Image = image;
            // Registers the tool with the manager before placing it by key, in the same order as
            // every other tool in this method.
            this.ultraToolbarsManager1.Tools.Add(buttonTool);
            // Places the tool in the given group only. No instance size is forced, so the ribbon
            // sizes it by the group's own settings.
            group.Tools.AddTool(buttonTool.Key, false);
        }

        #endregion

    }

}
