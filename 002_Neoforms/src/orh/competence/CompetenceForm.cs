/*
 * Runs the editing window for one competence: a header with its name and description, plus tabbed
 * grids for indicators, development levels and other related data, and an embedded browser that
 * searches an external service for the competence name. Each tab is filled on first selection: its
 * UltraTab.Tag is set to "Unloaded" and then switched to "Loaded" once its grid is bound. Grid
 * rows carry a hidden Flag column that records unsaved state: "" for a loaded row, "A" for an
 * added row, "U" for an edited row and "X" for a row marked for deletion. Edits raise per-section
 * flags through SetModified, and UpdateCompetenceForm reads those flags to write only the changed
 * sections to the database before clearing them all in SetUnmodified. The _setting… guard fields
 * stop handlers from treating programmatic grid or text changes as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using integradbaccess.Core;
using NeoUtils;
using Neo.classes.integration;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Data;
using Infragistics.Win.Layout;
using IntegraDBAccess.Core;
using System.Text.RegularExpressions;

namespace Neo.forms.orh.competence
{
    public partial class CompetenceForm : Form
    {
        //Constants
        private const string TAB_IS_UNLOADED = "Unloaded";
        /// <summary>
        /// Each UltraTab.Tag holds one of these two strings. ultraTabControl1_SelectedTabChanged
        /// loads a tab's data only while its Tag equals TAB_IS_UNLOADED, then stores TAB_IS_LOADED.
        /// RefreshData sets every tab back to unloaded so the data is read again on the next
        /// selection.
        /// </summary>
        private const string TAB_IS_LOADED = "Loaded";



        //Variables de control
        private bool _competenceFormModified = false;
        /// <summary>
        /// These per-section dirty flags are set by SetHeaderInfoModified,
        /// SetIndicatorsDataModified and SetDevelopLevelDataModified. Each of those also calls
        /// SetModified, which sets the form-wide _competenceFormModified flag. UpdateCompetenceForm
        /// writes a section only when its flag is true, and SetUnmodified clears every flag
        /// together.
        /// </summary>
        private bool _headerInfoModified = false;
        private bool _indicatorsTabModified = false;
        /// <summary>
        /// Set by SetDevelopLevelDataModified. When it is true, UpdateCompetenceForm calls
        /// UpdateDevelopmentLevelsInfo, which walks the whole development-level grid by Flag value.
        /// </summary>
        private bool _developLevelsTabModified = false;
        /// <summary>
        /// Read by UpdateCompetenceForm to decide whether the HTML editor content is copied back
        /// into _competence.DevelopmentGuide. SetUnmodified clears it along with the other flags.
        /// </summary>
        private bool _developGuideTabModified = false;
        private bool _recommendedActionsTabModified = false;
        private bool _didacticMaterialTabModified = false;
        /// <summary>
        /// True only while SetHeaderData writes the name and description boxes. Those writes raise
        /// the boxes' Changed event, and this guard keeps that event from marking the form dirty
        /// just because data was loaded.
        /// </summary>
        private bool _settingHeaderInfoData = false;
        /// <summary>
        /// Re-entrancy guard for the indicators grid. Code that fills the grid, adds or deletes
        /// rows, or exports sets it to true. The cell-update handlers also set it while they write
        /// the Flag cell, because that write raises the same cell-update events again.
        /// </summary>
        private bool _settingIndicatorsData = false;
        /// <summary>
        /// The same guard for the development-level grid, used by its cell handlers, its add,
        /// delete and export handlers, and SetDevelopmentLevelsTabData.
        /// </summary>
        private bool _settingDevelopLevelsData = false;
        private bool _settingRecommendedActionsData = false;
        /// <summary>
        /// True when the form was opened for a competence that is not yet in the database. The
        /// first Save inserts the competence and then clears this flag, so later saves only update
        /// it.
        /// </summary>
        private bool _newCompetence = false;

        //Variables de trabajo
        private Orh_Com_Competence _competence;

        /// <summary>
        /// Created in InitializeLabels over the "labels" resource assembly. Every translated string
        /// field below is read from it.
        /// </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Evento capturado por CompetenceStruct.cs
        /// </summary>
        public event EventHandler modifiedEvent;

        #region Traducción de etiquetas
        
        /// <summary>
        /// Every translated text field in this region is filled by InitializeLabels, which uses a
        /// resource key equal to the field's own name. ResourceManager.GetString returns null for a
        /// missing key, so a missing entry leaves the matching caption or message null.
        /// </summary>
        private string CompetenceForm_ultraToolbarsManager_btnSave;
        private string CompetenceForm_ultraToolbarsManager_lblSave_ToolTip;
        private string CompetenceForm_ultraToolbarsManager_btnRefresh;
        private string CompetenceForm_ultraToolbarsManager_lblRefresh_ToolTip;
        private string CompetenceForm_lbl_neoTxtName_Label;
        private string CompetenceForm_lbl_neoTxtCode_Label;
        private string CompetenceForm_lbl_neoTxtDescription_Label;
        private string CompetenceForm_ultraGroupBoxHeader_lblTitle;
        private string CompetenceForm_ultraTabControl_tabIndicatorsAndKeyPoints_title;
        private string CompetenceForm_ultraTabControl_tabDevelopmentLevels_title;
        private string CompetenceForm_ultraTabControl_tabDevelopmentGuide_title;
        private string CompetenceForm_ultraTabControl_tabRecommendedActions_title;
        private string CompetenceForm_ultraTabControl_tabDidacticResources_title;
        private string CompetenceAreaForm_ultraTabControl_tabRecommendedActionsBrowser_title;
        private string CompetenceForm_uGrid_neoUltraGridIndicators_Header;
        private string CompetenceForm_uGrid_neoUltraGridIndicators_column_INDICATOR;
        private string CompetenceForm_uGrid_neoUltraGridIndicators_column_KEYPOINTS;
        private string CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER;
        private string CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL;
        private string CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION;
        /// <summary>
        /// Shown in three places: when a Number cell cannot be converted to an integer, when an
        /// edited level has an empty Number at save time, and by InsertRowDevelopLevel.
        /// </summary>
        private string CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber;
        /// <summary>
        /// Shown by InsertRowDevelopLevel when a level row has a Number but no Level name, in which
        /// case that row is not inserted.
        /// </summary>
        private string CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel;
        private string CompetenceForm_lbl_lblNoDevelopmentGuideData;
        private string CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_ACTION;
        private string CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_FROM;
        private string CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_TO;
        private string CompetenceForm_uGrid_neoUltraGridDidacticResources_column_DIDACTICMAT;
        private string CompetenceForm_uGrid_neoUltraGridDidacticResources_column_FROM;
        private string CompetenceForm_uGrid_neoUltraGridDidacticResources_column_TO;
        private string CompetenceForm_lbl_ChangesSavedOkMessage;
        /// <summary>
        /// Contains a "$1" token, which the Refresh, Save and closing prompts replace with the
        /// competence name. For example, with the name "Teamwork" the token becomes "Teamwork".
        /// </summary>
        private string CompetenceForm_lbl_SaveChangesMessage;
        /// <summary>
        /// Used as the text of the exception thrown when a DAO insert, update or delete reports
        /// failure, and as the error box text shown by the catch blocks.
        /// </summary>
        private string CompetenceForm_lbl_messageSaveError;
        private string CompetenceForm_uGrid_confirmDeleteMessage;
        private string CompetenceForm_uGrid_confirmOpenExcelFile;
        /// <summary>
        /// SetHeaderData joins this with CompetenceForm_lbl_lblUndefined to build the footer label
        /// text.
        /// </summary>
        private string CompetenceForm_lbl_lblModified;
        private string CompetenceForm_lbl_lblUndefined;
        private string CompetenceForm_finishedExport_Content;
        private string CompetenceForm_finishedExport_Title;
        private string CompetenceForm_saveDlg_saveExcelDialog_Filter;
        private string CompetenceForm_saveDlg_saveExcelDialog_Title;
        /// <summary>
        /// Shown by the Save tool when the name box is empty. In that case nothing is inserted or
        /// updated.
        /// </summary>
        private string CompetenceForm_ultraToolbarsManager_ToolClick_lbl_NoName;
        private string CompetenceForm_lbl_lblMessageNoIndicatorName;
        /// <summary>
        /// The strings from here to the end of the region fill placeholders in the offline warning
        /// page that InitializeRecomActionsBrowserTab shows when the search URL is unreachable.
        /// </summary>
        private string CompetenceForm_lbl_lblConnectionErrorTitle;
        private string CompetenceForm_lbl_lblInternetAdvantagesTitle;
        private string CompetenceForm_lbl_lblInternetAdvantagesContent;
        private string CompetenceForm_lbl_lblPrivacyTitle;
        private string CompetenceForm_lbl_lblPrivacyContent;
        private string CompetenceForm_lbl_lblPrivacyContent2;
        private string CompetenceForm_lbl_lblConnectionErrorTitleDalbetroProblem;
        #endregion





        /// <summary>
        /// Builds the controls and translated texts only. It loads no data and leaves _competence
        /// unset.
        /// </summary>
        public CompetenceForm()
        {
            InitializeComponent();
            // InitializeLabels must run before LoadI18N, because LoadI18N copies the string fields
            // that InitializeLabels fills.
            InitializeLabels();
            LoadI18N();
            // Keeps this form's toolbar from being merged into the toolbar of an MDI parent.
            ultraToolbarsManager.MdiMergeable = false;
        }

        /// <summary>
        /// Opens an existing competence. The header, the indicators grid and the browser tab are
        /// loaded here, while the other tabs load on first selection.
        /// </summary>
        public CompetenceForm(Orh_Com_Competence comp)
        {
            InitializeComponent();
            Log.Write("CompetenceForm.CompetenceForm compID=" + comp.ID.ToString(), Log.DEBUG);
            // The icon is chosen from Status and IsLateral. For every case except status 'A' with
            // IsLateral true, the context menus of the name and description boxes are turned off,
            // which matches the key handlers that block typing in the same cases.
            switch (comp.Status)
            {
                case 'A':
                    if (comp.IsLateral != null && comp.IsLateral.Value)
                        this.Icon = Neo.Properties.Resources._16_CARD_BLUE_ICO;
                    else
                    {
                        this.Icon = Neo.Properties.Resources._16_CARD_GREEN_ICO;
                        neoTxtName.DontShowContextMenu();
                        neoTxtDescription.DontShowContextMenu();
                    }
                    break;
                case 'H':
                    this.Icon = Neo.Properties.Resources._16_CARD_RED_ICO;
                    neoTxtName.DontShowContextMenu();
                    neoTxtDescription.DontShowContextMenu();
                    break;
            }
          
            // The progress bar advances by 0.05 per stage. After its seven increments x reaches
            // 0.35, and the last step then sets the bar to 1.
            double x = 0.0;
            double increment = 0.05;

            Program.SetProgressBarValue(x);

            // _competence must be assigned before SetHeaderData, SetIndicatorsTabData and the
            // browser tab initialisation, since all three read it.
            _competence = comp;
          
            ultraToolbarsManager.MdiMergeable = false;
            // Sets the minimum scroll area to the form's size at construction, so scroll bars
            // appear if the window is made smaller than that.
            this.AutoScrollMinSize = new System.Drawing.Size(this.Width, this.Height);
            this.InitializeLabels();

            this.LoadI18N();

            x += increment;
            Program.SetProgressBarValue(x);


            //Esto tengo que hacerlo porque el ultraTabControl1_SelectedTabChanged es llamado cuando inicializo la pestaña "RECOMACTIONSBROWSER"
            //y "INDICATORS" no tiene los datos todavía, por lo que al hacer el search por empleados existentes no me salen competencias todavía.

            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["INDICATORS"];

            x += increment;
            Program.SetProgressBarValue(x);

            //Estableceme los datos de la pestaña indicadores.
            SetHeaderData();

         
            x += increment;
            Program.SetProgressBarValue(x);

            // Fills the indicators grid directly, without going through the lazy load in
            // SelectedTabChanged.
            SetIndicatorsTabData();
            

            x += increment;
            Program.SetProgressBarValue(x);

           
            x += increment;
            Program.SetProgressBarValue(x);


            x += increment;
            Program.SetProgressBarValue(x);

            //Datos en pestaña de acciones recomendadas
            this.ultraTabControl1.Tabs["RECOMACTIONS"].Visible = false;
            // Shows the browser tab in place of the recommended-actions grid.
            // InitializeRecomActionsBrowserTab builds its search from neoTxtName.Text, so it must
            // run after SetHeaderData has filled that box.
            this.ultraTabControl1.Tabs["RECOMACTIONSBROWSER"].Visible = true;
            this.InitializeRecomActionsBrowserTab();

            x += increment;
            Program.SetProgressBarValue(x);

            // Jumps the bar from 0.35 to 1 to signal that construction is complete.
            Program.SetProgressBarValue(1);

        }

        /// <summary>
        /// Opens a competence that may still be unsaved, as indicated by newCompetence. It lays out
        /// the form according to the company name and the competence's status, then loads the
        /// header, the indicators grid and the browser tab in a fixed order.
        /// </summary>
        public CompetenceForm(Orh_Com_Competence comp, Boolean newCompetence)
        {
          

            InitializeComponent();
            ultraToolbarsManager.MdiMergeable = false;

            //CALNEREN lo quieren sin esta pesataña porque no tienen un APi de busqueda de acciones información y niveles de desarrollo
            if(Program.CompanyName == "CALNEREN"){
                // For the company name checked here, the tab control gets a different style. For a
                // competence that is not lateral, the description box and the header group are
                // hidden and the first table row is shrunk.
                ultraTabControl1.Style = (UltraTabControlStyle)8;
                //Si no es una competencia laboral ocúltale lo laboral 
                if (comp.IsLateral == null || !comp.IsLateral.Value){
                    neoTxtDescription.Visible = false;
                    ultraGroupBoxHeader.Visible = false;
                    // Sets the first row of tableLayoutPanel1, which holds the header group box,
                    // to a height of 1.
                    tableLayoutPanel1.RowStyles[0].Height = 1 * 1;
                }
            }

          
            switch (comp.Status)
            {
                case 'A':
                    if (comp.IsLateral != null && comp.IsLateral.Value)
                    {
                        // For status 'A' with IsLateral true, the save toolbar is shown with its
                        // Refresh tool hidden. The header and the tab control then move down 20
                        // pixels, and the tab control loses 15 pixels of height to make room for
                        // the toolbar.
                        this.Icon = Neo.Properties.Resources._16_CARD_BLUE_ICO;
                        this.ultraToolbarsManager.Visible = true;
                        this.ultraToolbarsManager.Tools["Refresh"].SharedProps.Visible = false; //ocultamos el botón refres si es de RRHH
                        System.Drawing.Point ubic = this.ultraGroupBoxHeader.Location;
                        ubic.Y += 20;
                        this.ultraGroupBoxHeader.Location = ubic;
                        System.Drawing.Point ubic2 = this.ultraTabControl1.Location;
                        ubic2.Y += 20;
                        this.ultraTabControl1.Location = ubic2;
                        this.ultraTabControl1.Height = this.ultraTabControl1.Height - 15;
                    }
                    else
                    {
                        // For other active competences, the name and description boxes lose their
                        // context menus. Their key handlers also swallow keystrokes, so the boxes
                        // cannot be edited.
                        this.Icon = Neo.Properties.Resources._16_CARD_GREEN_ICO;
                        neoTxtName.DontShowContextMenu();
                        neoTxtDescription.DontShowContextMenu();
                    }

                    break;
                case 'H':
                    // Status 'H' gets its own icon and the same locked name and description boxes.
                    this.Icon = Neo.Properties.Resources._16_CARD_RED_ICO;
                    neoTxtName.DontShowContextMenu();
                    neoTxtDescription.DontShowContextMenu();
                    break;
            }

            // Kept for the Save tool, which inserts the competence before its first update while
            // this flag is true.
            _newCompetence = newCompetence;
            Log.Write("CompetenceForm.CompetenceForm compID=" + comp.ID.ToString(), Log.DEBUG);

            double x = 0.0;
            double increment = 0.05;

            Program.SetProgressBarValue(x);

            _competence = comp;
          
            this.AutoScrollMinSize = new System.Drawing.Size(this.Width, this.Height);
            this.InitializeLabels();

            this.LoadI18N();

            x += increment;
            Program.SetProgressBarValue(x);

            //Esto tengo que hacerlo porque el ultraTabControl1_SelectedTabChanged es llamado cuando inicializo la pestaña "RECOMACTIONSBROWSER"
            //y "INDICATORS" no tiene los datos todavía, por lo que al hacer el search por empleados existentes no me salen competencias todavía.

            //Orden correcto:
            foreach (UltraTab t in this.ultraTabControl1.Tabs)
                t.Tag = TAB_IS_UNLOADED;

            //1.- Primero seleccionamos la pestaña recomendaciones de dalbetro para que me habilite rec_actions despues de seleccionar
            //la pestaña indicadores.
            this.ultraTabControl1.Tabs["INDICATORS"].Visible = false;
            // Selecting the browser tab raises SelectedTabChanged while its Tag is still
            // "Unloaded". The handler's switch has no case for this key, so it only marks the tab
            // loaded. The next line repeats that mark.
            this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs["RECOMACTIONSBROWSER"];
            this.ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;

            x += increment;
            Program.SetProgressBarValue(x);

            //2.- Estableceme los datos de la pestaña indicadores.
            SetHeaderData();

            x += increment;
            Program.SetProgressBarValue(x);

            // Binds the indicators grid even though its tab is hidden. The tab's Tag stays
            // "Unloaded", so the grid is read again if that tab is ever selected.
            SetIndicatorsTabData();

            x += increment;
            Program.SetProgressBarValue(x);

            x += increment;
            Program.SetProgressBarValue(x);

            // By this point x has reached 0.30 through six increments. It is shown once the
            // browser tab has been initialised, and the seventh increment takes it to 0.35.
            x += increment;

            //Datos en pestaña de acciones recomendadas
            this.ultraTabControl1.Tabs["RECOMACTIONS"].Visible = false;
            this.ultraTabControl1.Tabs["RECOMACTIONSBROWSER"].Visible = true;
            // InitializeRecomActionsBrowserTab reads neoTxtName.Text, which SetHeaderData filled
            // above. Calling it earlier would search with an empty name.
            this.InitializeRecomActionsBrowserTab();

            Program.SetProgressBarValue(x);

          

            x += increment;

            Program.SetProgressBarValue(x);

            // Puts the caret in the name box so a new competence can be named straight away.
            this.neoTxtName.Focus();

            Program.SetProgressBarValue(1);

            neoHTMLEditor1.LoadFCKeditor();

        }

        #region Inicialización de etiquetas

        /// <summary>
        /// Loads every translated string used by the form into fields. It must run before LoadI18N,
        /// before SetHeaderData and before the DataTable builders, since those read the fields for
        /// captions and messages.
        /// </summary>
        private void InitializeLabels()
        {
            Log.Write("CompetenceForm.InitializeLabels", Log.DEBUG);

            // Loads the assembly named "labels" and reads its resource set, which also has the
            // base name "labels". Assembly.Load throws if that assembly cannot be found.
            rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));

            if (rm != null)
            {
                CompetenceForm_ultraToolbarsManager_btnSave = rm.GetString("CompetenceForm_ultraToolbarsManager_btnSave");
                CompetenceForm_ultraToolbarsManager_btnRefresh = rm.GetString("CompetenceForm_ultraToolbarsManager_btnRefresh");
                CompetenceForm_ultraToolbarsManager_lblSave_ToolTip = rm.GetString("CompetenceForm_ultraToolbarsManager_lblSave_ToolTip");
                CompetenceForm_ultraToolbarsManager_lblRefresh_ToolTip = rm.GetString("CompetenceForm_ultraToolbarsManager_lblRefresh_ToolTip");
                CompetenceForm_lbl_neoTxtCode_Label = rm.GetString("CompetenceForm_lbl_neoTxtCode_Label");
                CompetenceForm_lbl_neoTxtDescription_Label = rm.GetString("CompetenceForm_lbl_neoTxtDescription_Label");
                CompetenceForm_lbl_neoTxtName_Label = rm.GetString("CompetenceForm_lbl_neoTxtName_Label");
                CompetenceForm_ultraGroupBoxHeader_lblTitle = rm.GetString("CompetenceForm_ultraGroupBoxHeader_lblTitle");

                CompetenceForm_ultraTabControl_tabIndicatorsAndKeyPoints_title = rm.GetString("CompetenceForm_ultraTabControl_tabIndicatorsAndKeyPoints_title");
                CompetenceForm_ultraTabControl_tabDevelopmentLevels_title = rm.GetString("CompetenceForm_ultraTabControl_tabDevelopmentLevels_title");
                CompetenceForm_ultraTabControl_tabDevelopmentGuide_title = rm.GetString("CompetenceForm_ultraTabControl_tabDevelopmentGuide_title");
                CompetenceForm_ultraTabControl_tabRecommendedActions_title = rm.GetString("CompetenceForm_ultraTabControl_tabRecommendedActions_title");
                CompetenceForm_ultraTabControl_tabDidacticResources_title = rm.GetString("CompetenceForm_ultraTabControl_tabDidacticResources_title");
                CompetenceAreaForm_ultraTabControl_tabRecommendedActionsBrowser_title = rm.GetString("CompetenceAreaForm_ultraTabControl_tabRecommendedActionsBrowser_title");

                CompetenceForm_uGrid_neoUltraGridIndicators_Header = rm.GetString("CompetenceForm_uGrid_neoUltraGridIndicators_Header");
                CompetenceForm_uGrid_neoUltraGridIndicators_column_INDICATOR = rm.GetString("CompetenceForm_uGrid_neoUltraGridIndicators_column_INDICATOR");
                CompetenceForm_uGrid_neoUltraGridIndicators_column_KEYPOINTS = rm.GetString("CompetenceForm_uGrid_neoUltraGridIndicators_column_KEYPOINTS");

                CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER = rm.GetString("CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER");
                CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL = rm.GetString("CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL");
                CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION = rm.GetString("CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION");
                CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber = rm.GetString("CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber");
                CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel = rm.GetString("CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel");

                CompetenceForm_lbl_lblNoDevelopmentGuideData = rm.GetString("CompetenceForm_lbl_lblNoDevelopmentGuideData");

                CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_ACTION = rm.GetString("CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_ACTION");
                CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_FROM = rm.GetString("CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_FROM");
                CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_TO = rm.GetString("CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_TO");

                CompetenceForm_uGrid_neoUltraGridDidacticResources_column_DIDACTICMAT = rm.GetString("CompetenceForm_uGrid_neoUltraGridDidacticResources_column_DIDACTICMAT");
                CompetenceForm_uGrid_neoUltraGridDidacticResources_column_FROM = rm.GetString("CompetenceForm_uGrid_neoUltraGridDidacticResources_column_FROM");
                CompetenceForm_uGrid_neoUltraGridDidacticResources_column_TO = rm.GetString("CompetenceForm_uGrid_neoUltraGridDidacticResources_column_TO");

                CompetenceForm_lbl_ChangesSavedOkMessage = rm.GetString("CompetenceForm_lbl_ChangesSavedOkMessage");
                CompetenceForm_lbl_SaveChangesMessage = rm.GetString("CompetenceForm_lbl_SaveChangesMessage");
                CompetenceForm_uGrid_confirmDeleteMessage = rm.GetString("CompetenceForm_uGrid_confirmDeleteMessage");
                CompetenceForm_uGrid_confirmOpenExcelFile = rm.GetString("CompetenceForm_uGrid_confirmOpenExcelFile");
                CompetenceForm_lbl_messageSaveError = rm.GetString("CompetenceForm_lbl_messageSaveError");
                CompetenceForm_lbl_lblModified = rm.GetString("CompetenceForm_lbl_lblModified");
                CompetenceForm_lbl_lblUndefined = rm.GetString("CompetenceForm_lbl_lblUndefined");
                //Exportar a excel
                CompetenceForm_finishedExport_Content = rm.GetString("CompetenceForm_finishedExport_Content");
                CompetenceForm_finishedExport_Title = rm.GetString("CompetenceForm_finishedExport_Title");
                CompetenceForm_saveDlg_saveExcelDialog_Filter = rm.GetString("CompetenceForm_saveDlg_saveExcelDialog_Filter");
                CompetenceForm_saveDlg_saveExcelDialog_Title = rm.GetString("CompetenceForm_saveDlg_saveExcelDialog_Title");
                //Mensajes de pestaña indicadores
                CompetenceForm_ultraToolbarsManager_ToolClick_lbl_NoName = rm.GetString("CompetenceForm_ultraToolbarsManager_ToolClick_lbl_NoName");
                CompetenceForm_lbl_lblMessageNoIndicatorName = rm.GetString("CompetenceForm_lbl_lblMessageNoIndicatorName");
                //Integración con dalbetro
                CompetenceForm_lbl_lblConnectionErrorTitle = rm.GetString("CompetenceForm_lbl_lblConnectionErrorTitle");
                CompetenceForm_lbl_lblInternetAdvantagesTitle = rm.GetString("CompetenceForm_lbl_lblInternetAdvantagesTitle");
                CompetenceForm_lbl_lblInternetAdvantagesContent = rm.GetString("CompetenceForm_lbl_lblInternetAdvantagesContent");
                CompetenceForm_lbl_lblPrivacyTitle = rm.GetString("CompetenceForm_lbl_lblPrivacyTitle");
                CompetenceForm_lbl_lblPrivacyContent = rm.GetString("CompetenceForm_lbl_lblPrivacyContent");
                CompetenceForm_lbl_lblPrivacyContent2 = rm.GetString("CompetenceForm_lbl_lblPrivacyContent2");
                CompetenceForm_lbl_lblConnectionErrorTitleDalbetroProblem = rm.GetString("CompetenceForm_lbl_lblConnectionErrorTitleDalbetroProblem");
                
                
                

            }
        }
        #endregion

        #region Cargar textos en el idioma del sistema

        /// <summary>
        /// Applies the translated strings to the toolbar tools, the text boxes, the header group,
        /// the tab captions and the save dialog. The tools and tabs are looked up by the keys the
        /// designer registered ("Save", "Refresh", "INDICATORS" and so on), so renaming a key in
        /// either place breaks this lookup.
        /// </summary>
        private void LoadI18N()
        {
            Log.Write("CompetenceForm.LoadI18N", Log.DEBUG);
            // The Refresh tool receives its caption here even when the lateral-competence layout
            // hides it.
            this.ultraToolbarsManager.Tools["Save"].SharedProps.Caption = this.CompetenceForm_ultraToolbarsManager_btnSave;
            this.ultraToolbarsManager.Tools["Save"].SharedProps.ToolTipText = this.CompetenceForm_ultraToolbarsManager_lblSave_ToolTip;
            this.ultraToolbarsManager.Tools["Refresh"].SharedProps.Caption = this.CompetenceForm_ultraToolbarsManager_btnRefresh;
            this.ultraToolbarsManager.Tools["Refresh"].SharedProps.ToolTipText = this.CompetenceForm_ultraToolbarsManager_lblRefresh_ToolTip;
            this.neoTxtName.Label = this.CompetenceForm_lbl_neoTxtName_Label;
            this.neoTxtDescription.Label = this.CompetenceForm_lbl_neoTxtDescription_Label;
            this.ultraGroupBoxHeader.Text = this.CompetenceForm_ultraGroupBoxHeader_lblTitle;


            //Pestañas
            this.ultraTabControl1.Tabs["INDICATORS"].Text = this.CompetenceForm_ultraTabControl_tabIndicatorsAndKeyPoints_title;
            // The tab texts set here are the ones SetTabNameModified later prefixes with "* ".
            this.ultraTabControl1.Tabs["DEVELOPLEVEL"].Text = this.CompetenceForm_ultraTabControl_tabDevelopmentLevels_title;
            this.ultraTabControl1.Tabs["DEVELOPGUIDE"].Text = this.CompetenceForm_ultraTabControl_tabDevelopmentGuide_title;
            this.ultraTabControl1.Tabs["RECOMACTIONS"].Text = this.CompetenceForm_ultraTabControl_tabRecommendedActions_title;
            this.ultraTabControl1.Tabs["DIDACTICMAT"].Text = this.CompetenceForm_ultraTabControl_tabDidacticResources_title;
            this.ultraTabControl1.Tabs["RECOMACTIONSBROWSER"].Text = this.CompetenceAreaForm_ultraTabControl_tabRecommendedActionsBrowser_title;



            //Exportar a excel
            saveExcelDialog.Title = CompetenceForm_saveDlg_saveExcelDialog_Title;
            // SaveFileDialog.Filter must use the "description|pattern" form. A resource value
            // without the separator makes this setter throw ArgumentException.
            saveExcelDialog.Filter = CompetenceForm_saveDlg_saveExcelDialog_Filter;
        }
        #endregion


        #region Pestaña indicadores y keypoints

        /// <summary>
        /// Wired to the Changed event of both header text boxes. It ignores changes made while
        /// SetHeaderData is filling the boxes.
        /// </summary>
        private void headerInfo_Modified(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.headerInfo_Modified", Log.DEBUG);
            if (_settingHeaderInfoData == false)
                SetHeaderInfoModified();
        }

        /// <summary>
        /// Inicializa los datos de la pestaña Informacion básica
        /// </summary>
        private void SetHeaderData()
        {
            Log.Write("CompetenceForm.SetHeaderData", Log.DEBUG);
            // Raising the guard first means the Text assignments below do not mark the header as
            // modified.
            _settingHeaderInfoData = true;

            this.neoTxtName.Text = _competence.Name;
            this.neoTxtDescription.Text = _competence.Remarks;
            // Builds the footer label from two resource strings. The footer group box that holds
            // this label is hidden by the designer.
            this.lblModified.Text = CompetenceForm_lbl_lblModified
                                    + CompetenceForm_lbl_lblUndefined;
            _settingHeaderInfoData = false;
        }

        /// <summary>
        /// Actualiza los datos de la pestaña Informacion básica
        /// </summary>
        private void UpdateHeaderInfo()
        {
            Log.Write("CompetenceForm.UpdateHeaderInfo", Log.DEBUG);

            // Copies the boxes into _competence. UpdateCompetenceForm reloads _competence from the
            // database just before calling this, so the typed name and description replace the
            // stored ones.
            _competence.Name = this.neoTxtName.Text;
            _competence.Remarks = this.neoTxtDescription.Text;
            
        }

        /// <summary>
        /// Establece el estado de la información de la pestaña Informacion básica
        /// </summary>
        private void SetHeaderInfoModified()
        {
            Log.Write("CompetenceForm.SetHeaderInfoModified", Log.DEBUG);
            // Checks the guard a second time, so the method is also a no-op if it is called
            // directly while data is being loaded.
            if (_settingHeaderInfoData == false)
            {
                this._headerInfoModified = true;
                SetModified();
            }
        }

        private void neoTxtName_KeyPressed(object sender, KeyPressEventArgs e)
        {

            // Typing is allowed only for a competence with status 'A' and IsLateral true.
            // Otherwise Handled = true swallows the character, which keeps the box read-only to
            // the keyboard.
            if (_competence.Status == 'A' && _competence.IsLateral != null && _competence.IsLateral.Value)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void neoTxtName_KeyDowned(object sender, KeyEventArgs e)
        {

            // KeyDown covers keys that produce no character, such as Delete, which the KeyPress
            // handler would not block.
            if (_competence.Status == 'A' && _competence.IsLateral != null && _competence.IsLateral.Value)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void neoTxtDescription_KeyPressed(object sender, KeyPressEventArgs e)
        {

            // The same rule applied to characters typed into the description box.
            if (_competence.Status == 'A' && _competence.IsLateral != null && _competence.IsLateral.Value)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void neoTxtDescription_KeyDowned(object sender, KeyEventArgs e)
        {

            // The same rule applied to non-character keys in the description box.
            if (_competence.Status == 'A' && _competence.IsLateral != null && _competence.IsLateral.Value)
                e.Handled = false;
            else
                e.Handled = true;
        }

        #endregion
        #region Pestaña Indicadores y puntos clave

        /// <summary>
        /// Gestiona el cambio realizado sobre algún indicador de la lista
        /// </summary>
        private void neoUltraGridIndicators_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // After a user edit to Indicator or KeyPoints, the row is marked "U" if it had no
            // flag, and the indicators section is marked dirty. Rows already flagged "A" keep
            // their flag, so an added row that is edited is still inserted rather than updated.
            Log.Write("CompetenceForm.neoUltraGridIndicators_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);

            if (_settingIndicatorsData == false)
            {
                // The guard is raised before the Flag cell is written, because that write raises
                // cell-update events again and would otherwise re-enter this handler.
                this._settingIndicatorsData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Indicator":
                    case "KeyPoints":
                        {//Cuando modificamos un campo de info y la fila todavia no tiene flag de modificación, establecemos la marca
                            // An empty Flag means the row came unchanged from the database. For
                            // example, editing a loaded row sets Flag to "U", while editing a row
                            // flagged "A" leaves it as "A".
                            if (e.Cell.Row.Cells["Flag"].Value.Equals("") == true)
                            {
                                this.neoUltraGridIndicators.SetRowModifiedImage(e.Cell.Row);
                                e.Cell.Row.Cells["Flag"].Value = "U";
                            }
                            SetIndicatorsDataModified();
                        }
                        break;
                }

                this._settingIndicatorsData = false;
            }
        }

        /// <summary>
        /// Gestiona la edición de la lista de indiciadores
        /// </summary>
        private void neoUltraGridIndicators_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            // Before an Indicator cell is committed, an empty name cancels the edit and asks the
            // grid to delete the whole row. A deleted row is no longer among the grid's rows, so
            // UpdateIndicatorsInfo sends nothing for it.
            Log.Write("CompetenceForm.neoUltraGridFamilyInfo_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);

            if (_settingIndicatorsData == false)
            {
                this._settingIndicatorsData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Indicator":
                        // The Text of the row's Indicator cell is checked, not the cell's new
                        // Value.
                        if (string.IsNullOrEmpty(e.Cell.Row.Cells["Indicator"].Text) == true)
                        {
                            e.Cancel = true;
                            e.Cell.Row.Delete();
                        }
                        break;
                }
                this._settingIndicatorsData = false;
            }
        }

        /// <summary>
        /// Gestiona el fento click del boton 'Añadir'
        /// </summary>
        private void btnAddIndicators_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnAddIndicators_Click", Log.DEBUG);
            _settingIndicatorsData = true;
            // Clears the sort on the band so the new blank row is not moved into sorted position
            // while it is being filled in.
            this.neoUltraGridIndicators.Column("Indicator").Band.SortedColumns.Clear();

            //Añadimos un nuevo registro a la malla
            UltraGridRow newRow = this.neoUltraGridIndicators.AddRow();
            // Marks the row visually and flags it "A". UpdateIndicatorsInfo inserts "A" rows as
            // new indicators.
            this.neoUltraGridIndicators.SetRowAddedImage(newRow);
            newRow.Cells["Flag"].Value = "A";
            this.SetIndicatorsDataModified();
            this._settingIndicatorsData = false;
        }

        /// <summary>
        /// Gestiona el fento click del boton 'Eliminar'
        /// </summary>
        private void btnDeleteIndicators_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnDeleteIndicators_Click", Log.DEBUG);
            _settingIndicatorsData = true;

            // Nothing happens if no row is selected or the user declines the confirmation.
            List<UltraGridRow> selectedRows = this.neoUltraGridIndicators.GetSelectedRows();
            if (selectedRows.Count > 0)
                if (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", this.CompetenceForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    foreach (UltraGridRow row in selectedRows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                {//Eliminamos los registros añadidos
                                    // A row flagged "A" was never saved, so it is simply removed
                                    // from the grid. The false argument suppresses the grid's own
                                    // delete prompt, since the user has already confirmed.
                                    row.Delete(false);
                                    break;
                                }
                            default:
                                {//Eliminamos los registros de la BBDD
                                    // Rows read from the database are not removed here. They are
                                    // flagged "X", made read-only and committed with Update, and
                                    // the database delete happens in UpdateIndicatorsInfo.
                                    this.neoUltraGridIndicators.SetRowDeletedImage(row);
                                    row.Cells["Flag"].Value = "X";
                                    foreach (UltraGridCell cell in row.Cells)
                                    {
                                        cell.Activation = Activation.NoEdit;
                                    }
                                    row.Update();
                                    this.SetIndicatorsDataModified();
                                    break;
                                }
                        }
                    }
                }
            this._settingIndicatorsData = false;
        }

        /// <summary>
        /// Gestiona el evento click del boton 'Exportar a excel'
        /// </summary>
        private void btnExportIndicators_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnExportIndicators_Click", Log.DEBUG);
            // The guard is kept up during the export so grid events raised meanwhile are not
            // treated as edits.
            _settingIndicatorsData = true;

            if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            { //Exportamos y mostramos el mensaje de finalización
                // Writes the grid to the file chosen in the dialog. The follow-up question offers
                // to open the file, and it is opened only if it exists.
                this.neoUltraGridIndicators.ExportToExcel(this.saveExcelDialog.FileName);

                //Preguntamos por la apertura del fichero excel
                if (NeoMessage.ShowQuestion(CompetenceForm_finishedExport_Title, CompetenceForm_finishedExport_Content) == DialogResult.Yes)
                    if (System.IO.File.Exists(this.saveExcelDialog.FileName)){
                        // Starting a process with only a document path relies on the shell's file
                        // association to choose the program that opens it.
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo.FileName = this.saveExcelDialog.FileName;
                        process.Start();
                    }
            }
            this._settingIndicatorsData = false;
        }

        /// <summary>
        /// Inicializa los datos de la pestaña Informacion básica
        /// </summary>
        private void SetIndicatorsTabData()
        {
            Log.Write("CompetenceForm.SetIndicatorsTabData", Log.DEBUG);
            // Rebinds the indicators grid to a fresh table from the database and reformats it.
            // Because the grid is rebuilt, any unsaved Flag marks are discarded.
            this._settingIndicatorsData = true;
            this.neoUltraGridIndicators.DataSource = this.CreateDataTable_Indicators();
            FormatIndicatorsList();
            this._settingIndicatorsData = false;
        }
        /// <summary>
        /// Genera la fuente de datos de la pestaña Informacion básica
        /// </summary>
        private DataTable CreateDataTable_Indicators()
        {
            Log.Write("CompetenceForm.CreateDataTable_Indicators", Log.DEBUG);
            // Reads the competence's indicators through the DAO inside a session. It then builds a
            // four-column table, Indicator, KeyPoints, Flag and CompetenceIndicator_Original, with
            // one row per indicator and an empty Flag.
            List<Orh_Com_CompetenceIndicator> compIndicators = new List<Orh_Com_CompetenceIndicator>();

            using (NHSession nhSession = new NHSession())
            {
                Orh_Com_CompetenceIndicatorDao dao = new Orh_Com_CompetenceIndicatorDao();
                compIndicators = dao.ListCompIndicators(_competence);
            }

            System.Data.DataTable Indicators = new System.Data.DataTable();

            DataColumn dc = new DataColumn();

            dc.ColumnName = "Indicator";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridIndicators_column_INDICATOR;
            Indicators.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "KeyPoints";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridIndicators_column_KEYPOINTS;
            Indicators.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Flag";
            dc.Caption = "Flag";
            Indicators.Columns.Add(dc);

            dc = new DataColumn();
            // This typed column keeps the loaded entity on the row. The "U" and "X" branches of
            // UpdateIndicatorsInfo cast it back, so updates and deletes act on that same object.
            dc.DataType = typeof(Orh_Com_CompetenceIndicator);
            dc.ColumnName = "CompetenceIndicator_Original";
            Indicators.Columns.Add(dc);

            //Rellenamos la tabla de datos
            DataRow row;
            foreach (Orh_Com_CompetenceIndicator c in compIndicators)
            {
                row = Indicators.NewRow();

                row["CompetenceIndicator_Original"] = c;
                row["Indicator"] = c.Name;
                row["KeyPoints"] = c.KeyPoints;
                row["Flag"] = "";

                Indicators.Rows.Add(row);
            }
            return Indicators;
        }

        private void FormatIndicatorsList()
        {
            Log.Write("CompetenceForm.FormatIndicatorsList", Log.DEBUG);
            // Only the Indicator column stays visible. KeyPoints, Flag and the entity column are
            // hidden.
            this.neoUltraGridIndicators.SetHiddenColumns(new string[] { "KeyPoints", "Flag", "CompetenceIndicator_Original" }, true);
            neoUltraGridIndicators.ResetMultilineColumns();
            neoUltraGridIndicators.ResetFilteredColumns();
            neoUltraGridIndicators.SetColumnsVAlign(new string[] { "Indicator", "KeyPoints" }, VAlign.Middle);
            neoUltraGridIndicators.SetColumnsHAlign(new string[] { "Indicator", "KeyPoints" }, HAlign.Left);
            // The false argument sorts ascending by Indicator. btnAddIndicators_Click clears this
            // sort before adding a row.
            this.neoUltraGridIndicators.Column("Indicator").Band.SortedColumns.Add("Indicator", false);

            // One width per table column, in table order: Indicator gets 95 and the three hidden
            // columns get 0.
            int[] widths = new int[] { 95, 0, 0, 0 };
            this.neoUltraGridIndicators.ColumnWidths = widths;

            this.neoUltraGridIndicators.Column("Indicator").CellMultiLine = DefaultableBoolean.True;
            this.neoUltraGridIndicators.Column("KeyPoints").CellMultiLine = DefaultableBoolean.True;
        }

        /// <summary>
        /// Guarda la información de la pestaña
        /// </summary>
        private bool UpdateIndicatorsInfo()
        {
            // Writes every flagged grid row to the database and returns true if at least one
            // insert, update or delete succeeded. A failed DAO call throws, which ends the loop.
            // Rows already written before the failure stay written, and an error box is shown. The
            // grid is reloaded from the database in every case.
            bool updatedRow = false;
            Log.Write("CompetenceForm.UpdateIndicatorsInfo", Log.DEBUG);

            // Clears group-by so that Rows enumerates the data rows directly instead of group
            // rows.
            neoUltraGridIndicators.Grid.DisplayLayout.ClearGroupByColumns();
            try
            {
                // One session spans all the inserts, updates and deletes made by this loop.
                using (NHSession session = new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridIndicators.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                {//Insertamos el nuevo indicador
                                    Orh_Com_CompetenceIndicator compIndicator = new Orh_Com_CompetenceIndicator();

                                    // A new row with an empty name shows a message and is skipped.
                                    // The break leaves only the switch, so the loop goes on, and
                                    // the skipped row disappears when the grid is reloaded below.
                                    if (string.IsNullOrEmpty(row.Cells["Indicator"].Text) == true) {
                                        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", CompetenceForm_lbl_lblMessageNoIndicatorName, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        break;
                                    }

                                    compIndicator.Name = row.Cells["Indicator"].Text;
                                    compIndicator.KeyPoints = row.Cells["KeyPoints"].Text;
                                    // The indicator is linked through a new competence object that
                                    // carries only the current ID.
                                    compIndicator.Competence = new Orh_Com_Competence(_competence.ID);

                                    Orh_Com_CompetenceIndicatorDao compIndicatorInfoDao = new Orh_Com_CompetenceIndicatorDao();
                                    // Insert returns the new key, and a null key is treated as a
                                    // failed insert.
                                    object compIndicatorID = compIndicatorInfoDao.Insert(compIndicator);

                                    if (compIndicatorID == null)
                                    {
                                        Log.Write("CompetenceForm.UpdateIndicatorsInfo: Adding indicatorID=" + compIndicator.ID + " competenceID=" + _competence.ID, Log.ERROR);
                                        throw new Exception(CompetenceForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        updatedRow = true;
                                        Log.Write("CompetenceForm.UpdateIndicatorsInfo: Added indicatorID=" + compIndicator.ID + " competenceID=" + _competence.ID, Log.DEBUG);
                                    }
                                    break;
                                }
                            case "U":
                                {//Modificamos el indicador
                                    // The entity stored by CreateDataTable_Indicators is changed
                                    // in place and then passed to Update.
                                    Orh_Com_CompetenceIndicator compIndicator = (Orh_Com_CompetenceIndicator)row.Cells["CompetenceIndicator_Original"].Value;

                                    if (string.IsNullOrEmpty(row.Cells["Indicator"].Text) == true)
                                    {
                                        NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", CompetenceForm_lbl_lblMessageNoIndicatorName, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        break;
                                    }

                                    compIndicator.Name = row.Cells["Indicator"].Text;
                                    compIndicator.KeyPoints = row.Cells["KeyPoints"].Text;

                                    Orh_Com_CompetenceIndicatorDao compIndicatorInfoDao = new Orh_Com_CompetenceIndicatorDao();
                                    object compIndicatorID = compIndicatorInfoDao.Update(compIndicator);

                                    if (compIndicatorID == null)
                                    {
                                        Log.Write("CompetenceForm.UpdateIndicatorsInfo: Updating indicatorID=" + compIndicator.ID + " competenceID=" + _competence.ID, Log.ERROR);
                                        throw new Exception(CompetenceForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        updatedRow = true;
                                        Log.Write("CompetenceForm.UpdateIndicatorsInfo: Updated indicatorID=" + compIndicator.ID + " competenceID=" + _competence.ID, Log.DEBUG);
                                    }
                                    break;
                                }
                            case "X":
                                {//Eliminamos la fila de la base de datos
                                    // Rows flagged "X" are deleted through their stored entity. A
                                    // false result from Delete throws, which lands in the catch
                                    // below.
                                    Orh_Com_CompetenceIndicator compIndicator = (Orh_Com_CompetenceIndicator)row.Cells["CompetenceIndicator_Original"].Value;
                                    Orh_Com_CompetenceIndicatorDao compIndicatorInfoDao = new Orh_Com_CompetenceIndicatorDao();
                                    if (compIndicatorInfoDao.Delete(compIndicator) == false)
                                    {
                                        Log.Write("CompetenceForm.UpdateIndicatorsInfo: Deleting indicatorID=" + compIndicator.ID + " competenceID=" + _competence.ID, Log.ERROR);
                                        throw new Exception(CompetenceForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        updatedRow = true;
                                        Log.Write("CompetenceForm.UpdateIndicatorsInfo: Deleted indicatorID=" + compIndicator.ID + " competenceID=" + _competence.ID, Log.DEBUG);
                                    }
                                    break;
                                }
                        }//switch tipo de fila
                    }
                }//using NHSession
            }
            catch (Exception e)
            {
                // The full exception goes to the log, while the user sees only the translated
                // save-error text.
                Log.Write("CompetenceForm.UpdateIndicatorsInfo " + e.ToString(), Log.ERROR);
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", CompetenceForm_lbl_messageSaveError + ": ", this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            // Reloading here drops the Flag marks, so rows already written are not written a
            // second time on the next save.
            SetIndicatorsTabData();
            return updatedRow;
        }

        /// <summary>
        /// Marks the indicators section dirty, puts "* " in front of its tab caption and raises the
        /// form-wide modified state.
        /// </summary>
        private void SetIndicatorsDataModified()
        {
            Log.Write("CompetenceForm.SetIndicatorsDataModified", Log.DEBUG);
            _indicatorsTabModified = true;
            SetTabNameModified(this.ultraTabControl1.Tabs["INDICATORS"]);
            SetModified();
        }
        #endregion

        #region Pestaña Niveles de desarrollo
        /// <summary>
        /// Gestiona le cambio realizado sobre algún nivel de desarrollo de la lista
        /// </summary>
        private void neoUltraGridDevelopmentLevel_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Edits to Number, Level or Description flag an unflagged row as "U" and mark the
            // development-level section dirty. Rows flagged "A" keep their flag.
            Log.Write("CompetenceForm.neoUltraGridDevelopmentLevel_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);

            if (_settingDevelopLevelsData == false)
            {
                this._settingDevelopLevelsData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Number":
                    case "Level":
                    case "Description":
                        {//Cuando modificamos un campo de la fila y ésta todavia no tiene flag de modificación, establecemos la marca
                            if (e.Cell.Row.Cells["Flag"].Value.Equals("") == true)
                            {
                                this.neoUltraGridDevelopmentLevel.SetRowModifiedImage(e.Cell.Row);
                                e.Cell.Row.Cells["Flag"].Value = "U";
                            }
                            SetDevelopLevelDataModified();
                        }
                        break;
                }
                this._settingDevelopLevelsData = false;
            }
        }

        /// <summary>
        /// Gestiona la edición de la lista de niveles de desarrollo
        /// </summary>
        private void neoUltraGridDevelopmentLevel_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            // Validates the Number cell before it is committed. An empty value, or one that does
            // not convert to an integer, cancels the edit and asks the grid to delete the row. The
            // conversion case also shows a message first.
            Log.Write("CompetenceForm.neoUltraGridDevelopmentLevel_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);

            if (_settingDevelopLevelsData == false)
            {
                this._settingDevelopLevelsData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Number":
                        if (string.IsNullOrEmpty(e.Cell.Row.Cells["Number"].Text) == false)
                        {
                            try
                            {
                                // The conversion is done only to test the text. For example, "3"
                                // passes, while "three" throws FormatException and lands in the
                                // catch.
                                int i = System.Convert.ToInt32(e.Cell.Row.Cells["Number"].Text);
                            }
                            catch (Exception exc)
                            {
                                Log.Write("neoUltraGridDevelopmentLevel_beforeCellUpdateEvent: " + exc.ToString(), Log.DEBUG);

                                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", this.CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                e.Cancel = true;
                                e.Cell.Row.Delete();
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                            e.Cell.Row.Delete();
                        }
                        break;
                }
                this._settingDevelopLevelsData = false;
            }
        }

        /// <summary>
        /// Gestiona el evento click del boton 'Añadir'
        /// </summary>
        private void btnAddDevelopLevel_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnAddDevelopLevel_Click", Log.DEBUG);
            _settingDevelopLevelsData = true;
            // Clears the sort before adding a row, as the indicators grid does, so the new row
            // stays where it was added.
            this.neoUltraGridDevelopmentLevel.Column("Level").Band.SortedColumns.Clear();

            //Añadimos un nuevo registro a la malla
            UltraGridRow newRow = this.neoUltraGridDevelopmentLevel.AddRow();
            this.neoUltraGridDevelopmentLevel.SetRowAddedImage(newRow);
            // A row flagged "A" is passed to InsertRowDevelopLevel when the form is saved.
            newRow.Cells["Flag"].Value = "A";
            this.SetDevelopLevelDataModified();
            this._settingDevelopLevelsData = false;
        }

        /// <summary>
        /// Gestiona el evento click del boton 'Eliminar'
        /// </summary>
        private void btnDeleteDevelopLevel_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnDeleteDevelopLevel_Click", Log.DEBUG);
            _settingDevelopLevelsData = true;

            // Confirmed deletion removes unsaved "A" rows from the grid. Any other row is flagged
            // "X", locked and committed, so it is deleted at save time.
            List<UltraGridRow> selectedRows = this.neoUltraGridDevelopmentLevel.GetSelectedRows();
            if (selectedRows.Count > 0)
                if (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", this.CompetenceForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    foreach (UltraGridRow row in selectedRows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                {//Eliminamos los registros añadidos
                                    // The false argument suppresses the grid's own prompt, since
                                    // the user has already confirmed the deletion.
                                    row.Delete(false);
                                    break;
                                }
                            default:
                                {//Eliminamos los registros de la BBDD
                                    this.neoUltraGridDevelopmentLevel.SetRowDeletedImage(row);
                                    row.Cells["Flag"].Value = "X";
                                    foreach (UltraGridCell cell in row.Cells)
                                    {
                                        cell.Activation = Activation.NoEdit;
                                    }
                                    row.Update();
                                    this.SetDevelopLevelDataModified();
                                    break;
                                }
                        }
                    }
                }
            this._settingDevelopLevelsData = false;
        }

        /// <summary>
        /// Gestiona el fento click del boton 'Exportar a excel'
        /// </summary>
        private void btnExportDevelopLevels_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnExportDevelopLevels_Click", Log.DEBUG);
            // The guard is kept up during the export so grid events raised meanwhile are not
            // treated as edits.
            _settingDevelopLevelsData = true;

            if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.neoUltraGridDevelopmentLevel.ExportToExcel(this.saveExcelDialog.FileName);
                if (NeoMessage.ShowQuestion(CompetenceForm_finishedExport_Title, CompetenceForm_finishedExport_Content) == DialogResult.Yes)
                    if (System.IO.File.Exists(this.saveExcelDialog.FileName)){
                        Process process = new System.Diagnostics.Process();
                        process.StartInfo.FileName = this.saveExcelDialog.FileName;
                        process.Start();
                    }
            }
            this._settingDevelopLevelsData = false;
        }
        /// <summary>
        /// Inicializa los datos de la pestaña Informacion básica
        /// </summary>
        private void SetDevelopmentLevelsTabData()
        {
            Log.Write("CompetenceForm.SetDevelopmentLevelsTabData", Log.DEBUG);
            _settingDevelopLevelsData = true;

            // Rebinds the grid to a freshly built table, which discards any unsaved Flag marks.
            this.neoUltraGridDevelopmentLevel.DataSource = this.CreateDataTable_DevelopmentLevels();
            FormatDevelopmentLevelsList();

            _settingDevelopLevelsData = false;
        }

        /// <summary>
        /// Genera la fuente de datos de la pestaña Informacion básica
        /// </summary>
        private DataTable CreateDataTable_DevelopmentLevels()
        {
            Log.Write("CompetenceForm.CreateDataTable_DevelopmentLevels", Log.DEBUG);

            // Builds the development-level table. It has three visible columns and a hidden Flag
            // column, plus two entity columns that record where each row came from: a level of the
            // competence itself, or a level of its area.
            System.Data.DataTable DevLevels = new System.Data.DataTable();

            DataColumn dc = new DataColumn();
            dc.ColumnName = "Number";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_NUMBER;
            DevLevels.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Level";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_LEVEL;
            DevLevels.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Description";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_column_DESCRIPTION;
            DevLevels.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Flag";
            dc.Caption = "Flag";
            DevLevels.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(Orh_Com_CompetenceLevel);
            dc.ColumnName = "CompetenceLevel_Original";
            DevLevels.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(Orh_Com_CompetenceAreaLevel);
            dc.ColumnName = "CompetenceAreaLevel_Original";
            DevLevels.Columns.Add(dc);

            //Almacenamos en la lista los niveles de desarrollo de la competencia
            List<Orh_Com_CompetenceLevel> compLevelList = new List<Orh_Com_CompetenceLevel>();
            // The competence's own levels are read first. Area levels are used only when the
            // competence has none.
            using (NHSession session = new NHSession())
            {
                Orh_Com_CompetenceLevelDao dao = new Orh_Com_CompetenceLevelDao();
                compLevelList = dao.ListCompLevels(_competence);
            }

            DataRow row;
            // With own levels, each row carries its CompetenceLevel entity and a null area entity.
            if (compLevelList.Count != 0)
            { 
                //Rellenamos la tabla de datos
                foreach (Orh_Com_CompetenceLevel c in compLevelList)
                {
                    row = DevLevels.NewRow();

                    row["CompetenceLevel_Original"] = c;
                    row["CompetenceAreaLevel_Original"] = null;
                    row["Number"] = c.Number;
                    row["Level"] = c.Name;
                    row["Description"] = c.Description;
                    row["Flag"] = "";

                    DevLevels.Rows.Add(row);
                }
            }
            else
            {
                // With no own levels, the rows show the area's levels with a null CompetenceLevel
                // entity. UpdateDevelopmentLevelsInfo inserts such rows as the competence's own
                // levels the first time this section is saved.
                List<Orh_Com_CompetenceAreaLevel> compAreaLevelList = new List<Orh_Com_CompetenceAreaLevel>();
                using (NHSession session = new NHSession())
                {
                    Orh_Com_CompetenceAreaLevelDao dao = new Orh_Com_CompetenceAreaLevelDao();
                    compAreaLevelList = dao.ListAreaLevels(_competence.Area);
                }

                foreach (Orh_Com_CompetenceAreaLevel c in compAreaLevelList)
                {
                    row = DevLevels.NewRow();

                    row["CompetenceLevel_Original"] = null;
                    row["CompetenceAreaLevel_Original"] = c;
                    row["Number"] = c.Number;
                    row["Level"] = c.Name;
                    row["Description"] = c.Description;
                    row["Flag"] = "";

                    DevLevels.Rows.Add(row);
                }
            }
            return DevLevels;
        }

        private void FormatDevelopmentLevelsList()
        {
            Log.Write("CompetenceForm.FormatDevelopmentLevelsList", Log.DEBUG);
            // Hides Flag and both entity columns. The grid then sorts ascending by Number.
            this.neoUltraGridDevelopmentLevel.SetHiddenColumns(new string[] { "Flag", "CompetenceLevel_Original", "CompetenceAreaLevel_Original" }, true);
            this.neoUltraGridDevelopmentLevel.ResetMultilineColumns();
            this.neoUltraGridDevelopmentLevel.ResetFilteredColumns();
            this.neoUltraGridDevelopmentLevel.SetColumnsVAlign(new string[] { "Number", "Level", "Description" }, VAlign.Middle);
            this.neoUltraGridDevelopmentLevel.SetColumnsHAlign(new string[] { "Number", "Level", "Description" }, HAlign.Left);
            this.neoUltraGridDevelopmentLevel.Column("Number").Band.SortedColumns.Add("Number", false);

            // Number, Level and Description get 10, 15 and 70. The entries after those are zeros
            // for hidden columns.
            int[] widths = new int[] { 10, 15, 70, 0, 0 };
            this.neoUltraGridDevelopmentLevel.ColumnWidths = widths;

            this.neoUltraGridDevelopmentLevel.Column("Description").CellMultiLine = DefaultableBoolean.True;
            this.neoUltraGridDevelopmentLevel.Column("Level").CellMultiLine = DefaultableBoolean.True;
        }

        /// <summary>
        /// Guarda la información de la pestaña
        /// </summary>
        private bool UpdateDevelopmentLevelsInfo()
        {
            // Writes the development-level grid to the database and returns the result of the last
            // row that wrote or tried to write. Rows with no CompetenceLevel entity came from the
            // area, so the "U" and "" cases insert them instead of updating. An exception from any
            // branch or from InsertRowDevelopLevel ends the loop, shows the save-error box, and
            // the grid is then reloaded.
            bool updatedRow = false;
            Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo", Log.DEBUG);

            neoUltraGridDevelopmentLevel.Grid.DisplayLayout.ClearGroupByColumns();
            try
            {
                using (NHSession session = new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridDevelopmentLevel.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                {//Insertamos el nuevo nivel de desarrollo
                                    Orh_Com_CompetenceLevel compLevel = new Orh_Com_CompetenceLevel();

                                    // New rows are validated and inserted by
                                    // InsertRowDevelopLevel, and its result replaces updatedRow.
                                    updatedRow = InsertRowDevelopLevel(row);
                                    break;
                                }
                            case "U":
                                {//Modificamos el nivel de desarrollo
                                    // An empty entity cell means the row was copied from the
                                    // area's levels. Editing it creates a new level of the
                                    // competence instead of updating the area level.
                                    if (row.Cells["CompetenceLevel_Original"].Text == "") {
                                        updatedRow = InsertRowDevelopLevel(row);
                                        break;
                                    }
                                    else
                                    {
                                        Orh_Com_CompetenceLevel compLevel = (Orh_Com_CompetenceLevel)row.Cells["CompetenceLevel_Original"].Value;

                                        // An edited row whose Number is empty is not saved. A
                                        // message is shown instead. A non-numeric Number makes
                                        // Convert.ToInt32 throw, which ends the loop through the
                                        // catch.
                                        if (string.IsNullOrEmpty(row.Cells["Number"].Text) == false)
                                        {
                                            compLevel.Number = System.Convert.ToInt32(row.Cells["Number"].Text);
                                            compLevel.Name = row.Cells["Level"].Text;
                                            compLevel.Description = row.Cells["Description"].Text;

                                            Orh_Com_CompetenceLevelDao compLevelInfoDao = new Orh_Com_CompetenceLevelDao();
                                            object compLevelID = compLevelInfoDao.Update(compLevel);

                                            if (compLevelID == null)
                                            {
                                                Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Updating levelID=" + compLevel.ID + " competenceID=" + _competence.ID, Log.ERROR);
                                                throw new Exception(CompetenceForm_lbl_messageSaveError);
                                            }
                                            else
                                            {
                                                updatedRow = true;
                                                Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Updated levelID=" + compLevel.ID + " competenceID=" + _competence.ID, Log.DEBUG);
                                            }
                                        }
                                        else
                                        {
                                            NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", this.CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        }
                                        break;
                                    }
                                }
                            case "X":
                                {//Eliminamos la fila de la base de datos
                                    {
                                        // A row marked for deletion that has no CompetenceLevel
                                        // entity exists only as an area level shown in the grid,
                                        // so nothing is deleted for it.
                                        if (row.Cells["CompetenceLevel_Original"].Text == "")
                                            break;
                                        else
                                        {
                                            Orh_Com_CompetenceLevel compLevel = (Orh_Com_CompetenceLevel)row.Cells["CompetenceLevel_Original"].Value;
                                            Orh_Com_CompetenceLevelDao compLevelInfoDao = new Orh_Com_CompetenceLevelDao();
                                            if (compLevelInfoDao.Delete(compLevel) == false)
                                            {
                                                Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Deleting levelID=" + compLevel.ID + " competenceID=" + _competence.ID, Log.ERROR);
                                                throw new Exception(CompetenceForm_lbl_messageSaveError);
                                            }
                                            else
                                            {
                                                updatedRow = true;
                                                Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Deleted levelID=" + compLevel.ID + " competenceID=" + _competence.ID, Log.DEBUG);
                                            }
                                            break;
                                        }
                                    }
                                }
                            // An unedited row without its own entity is an area level. Saving
                            // inserts it as the competence's own level, so after any save of this
                            // section the competence keeps a full copy of the levels shown.
                            case "":
                                if (row.Cells["CompetenceLevel_Original"].Text == "")
                                    updatedRow = InsertRowDevelopLevel(row);
                                break;
                        }//switch tipo de fila
                    }
                }//using NHSession

            }
            catch (Exception e)
            {
                Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo " + e.ToString(), Log.ERROR);
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", CompetenceForm_lbl_messageSaveError + ": ", this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            // Reloading reads the newly inserted own levels, so the area fallback is no longer
            // used for this competence.
            SetDevelopmentLevelsTabData();
            return updatedRow;
        }

        /// <summary>
        /// Inserts one grid row as a new level of the current competence and returns true when the
        /// DAO returns a key. An empty Number or Level shows a message and returns false. A
        /// non-numeric Number or a null key throws to the caller.
        /// </summary>
        private bool InsertRowDevelopLevel(UltraGridRow row)
        {
            bool updatedRow = false;

            Orh_Com_CompetenceLevel compLevel = new Orh_Com_CompetenceLevel();

            if (string.IsNullOrEmpty(row.Cells["Number"].Text) == false)
            {
                if (string.IsNullOrEmpty(row.Cells["Level"].Text) == false)
                {

                    // For example, "2" becomes 2, while "2a" throws FormatException.
                    compLevel.Number = System.Convert.ToInt32(row.Cells["Number"].Text);
                    compLevel.Name = row.Cells["Level"].Text;
                    compLevel.Description = row.Cells["Description"].Text;
                    compLevel.Competence = new Orh_Com_Competence(_competence.ID);

                    Orh_Com_CompetenceLevelDao compLevelInfoDao = new Orh_Com_CompetenceLevelDao();
                    // The new entity is stored on the row before Insert, so the row already
                    // carries its entity when the insert call is made.
                    row.Cells["CompetenceLevel_Original"].Value = compLevel;
                    object compLevelID = compLevelInfoDao.Insert(compLevel);

                    if (compLevelID == null)
                    {
                        Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Inserting levelID=" + compLevel.ID + " competenceID=" + _competence.ID, Log.ERROR);
                        throw new Exception(CompetenceForm_lbl_messageSaveError);
                    }
                    else
                    {
                        updatedRow = true;
                        Log.Write("CompetenceForm.UpdateDevelopmentLevelsInfo: Inserting levelID=" + compLevel.ID + " competenceID=" + _competence.ID, Log.DEBUG);
                    }

                }
                else
                    NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", this.CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_EmptyLevel, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            else
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", this.CompetenceForm_uGrid_neoUltraGridDevelopmentLevel_lbl_IncorrectNumber, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

            return updatedRow;
        }


        /// <summary>
        /// Marks the development-level section dirty, puts "* " in front of its tab caption and
        /// raises the form-wide modified state.
        /// </summary>
        private void SetDevelopLevelDataModified()
        {
            Log.Write("CompetenceForm.SetDevelopLevelDataModified", Log.DEBUG);
            _developLevelsTabModified = true;
            SetTabNameModified(this.ultraTabControl1.Tabs["DEVELOPLEVEL"]);
            SetModified();
        }

        #endregion

        #region Pestaña Pauta de evaluación

        /// <summary>
        /// Loads the HTML editor from the competence's DevelopmentGuide text. It is called when the
        /// DEVELOPGUIDE tab is first selected and after the guide is saved.
        /// </summary>
        private void SetDevelopmentGuideTabData()
        {
            Log.Write("CompetenceForm.SetDevelopmentGuideTabData", Log.DEBUG);
            this.neoHTMLEditor1.HtmlContent = _competence.DevelopmentGuide;
        }

        /// <summary>
        /// Guarda la información de la pestaña
        /// </summary>
        private void UpdateDevelopmentGuideInfo()
        {
            // Copies the editor content into _competence. UpdateCompetenceForm then saves it with
            // the competence, and the editor is reloaded from the updated value.
            this._competence.DevelopmentGuide = this.neoHTMLEditor1.HtmlContent;
            this.SetDevelopmentGuideTabData();
        }
        #endregion

        #region Pestaña Acciones recomendadas

        /// <summary>
        /// Gestiona le cambio realizado sobre alguna acción recomendada de la lista
        /// </summary>
        private void neoUltraGridRecommendedActions_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Log.Write("CompetenceForm.neoUltraGridRecommendedActions_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);
            if (_settingRecommendedActionsData == false)
            {
                this._settingRecommendedActionsData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Action":
                    case "From":
                    case "To":
                        {//Cuando modificamos un campo de la fila y ésta todavia no tiene flag de modificación, establecemos la marca
                            if (e.Cell.Row.Cells["Flag"].Value.Equals("") == true)
                            {
                                this.neoUltraGridRecommendedActions.SetRowModifiedImage(e.Cell.Row);
                                e.Cell.Row.Cells["Flag"].Value = "U";
                            }
                            SetRecommendedActionsDataModified();
                        }
                        break;
                }
                this._settingRecommendedActionsData = false;
            }
        }

        /// <summary>
        /// Gestiona la edición de la lista de acciones recomendadas
        /// </summary>
        private void neoUltraGridRecommendedActions_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            Log.Write("CompetenceForm.neoUltraGridRecommendedActions_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);

            if (_settingRecommendedActionsData == false)
            {
                this._settingRecommendedActionsData = true;
                this._settingRecommendedActionsData = false;
            }
        }

        /// <summary>
        /// Gestiona el evento click del boton 'Añadir'
        /// </summary>
        private void btnAddRecommendedActions_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnAddRecommendedActions_Click", Log.DEBUG);
            _settingRecommendedActionsData = true;
            this.neoUltraGridRecommendedActions.Column("Action").Band.SortedColumns.Clear();

            //Añadimos un nuevo registro a la malla
            UltraGridRow newRow = this.neoUltraGridRecommendedActions.AddRow();
            this.neoUltraGridRecommendedActions.SetRowAddedImage(newRow);
            newRow.Cells["Flag"].Value = "A";
            this.SetRecommendedActionsDataModified();
            this._settingRecommendedActionsData = false;
        }

        /// <summary>
        /// Gestiona el evento click del boton 'Eliminar'
        /// </summary>
        private void btnDeleteRecommendedActions_Click(object sender, EventArgs e)
        {
            Log.Write("CompetenceForm.btnDeleteRecommendedActions_Click", Log.DEBUG);
            _settingRecommendedActionsData = true;

            List<UltraGridRow> selectedRows = this.neoUltraGridRecommendedActions.GetSelectedRows();
            if (selectedRows.Count > 0)
                if (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", this.CompetenceForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    foreach (UltraGridRow row in selectedRows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                {//Eliminamos los registros añadidos
                                    row.Delete(false);
                                    break;
                                }
                            default:
                                {//Eliminamos los registros de la BBDD
                                    this.neoUltraGridRecommendedActions.SetRowDeletedImage(row);
                                    row.Cells["Flag"].Value = "X";
                                    foreach (UltraGridCell cell in row.Cells)
                                    {
                                        cell.Activation = Activation.NoEdit;
                                    }
                                    row.Update();
                                    this.SetRecommendedActionsDataModified();
                                    break;
                                }
                        }
                    }
                }
            this._settingRecommendedActionsData = false;
        }

        /// <summary>
        /// Gestiona el fento click del boton 'Exportar a excel'
        /// </summary>
        private void btnExportRecommendedActions_Click(object sender, EventArgs e)
        {
            // Exports the recommended-actions grid to the chosen file and offers to open it, like
            // the indicators export.
            Log.Write("CompetenceForm.btnExportRecommendedActions_Click", Log.DEBUG);
            _settingRecommendedActionsData = true;

            if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            { //Exportamos y mostramos el mensaje de finalización
                this.neoUltraGridRecommendedActions.ExportToExcel(this.saveExcelDialog.FileName);

                //Preguntamos por la apertura del fichero excel
                if (NeoMessage.ShowQuestion(CompetenceForm_finishedExport_Title, CompetenceForm_finishedExport_Content) == DialogResult.Yes)
                {
                    if (System.IO.File.Exists(this.saveExcelDialog.FileName)){
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo.FileName = this.saveExcelDialog.FileName;
                        process.Start();
                    }
                }
            }
            this._settingRecommendedActionsData = false;
        }

        /// <summary>
        /// Inicializa el navegador de la pestaña "Buscar Dalbetro"
        /// </summary>
        private void InitializeRecomActionsBrowserTab()
        {
            // Builds a search URL for the competence name and shows it in the embedded browser.
            // The user ID and password are read from system options, and the password is decrypted
            // before being passed to the URL builder. When the URL is unreachable, a local warning
            // page is shown instead.
            DalbetroIntegration dalbetroIntegration = new DalbetroIntegration();

            string dalbetroURL = "";
            using (NHSession session = new NHSession())
            {
                // Both options are loaded by key inside the session. A missing option would leave
                // its Value unreadable here.
                Gen_SystemOption dalbetroUserID = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ID");
                Gen_SystemOption dalbetroPassword = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PASSWD");

                //Desencriptación del password
                string decryptedPassword = RijndaelMethod.Decrypt(dalbetroPassword.Value, "DECRYPTION_KEY_PLACEHOLDER");

                // The name is lowercased and its accented vowels are replaced by plain ones before
                // building the URL. For example, "Gestión" becomes "gestion".
                string searchName = this.neoTxtName.Text.ToLower();
                Regex regEx_A1 = new Regex("[á|à|ä|â]", RegexOptions.Compiled);
                Regex regEx_E1 = new Regex("[é|è|ë|ê]", RegexOptions.Compiled);
                Regex regEx_I1 = new Regex("[í|ì|ï|î]", RegexOptions.Compiled);
                Regex regEx_O1 = new Regex("[ó|ò|ö|ô]", RegexOptions.Compiled);
                Regex regEx_U1 = new Regex("[ú|ù|ü|û]", RegexOptions.Compiled);

                searchName = regEx_A1.Replace(searchName, "a");
                searchName = regEx_E1.Replace(searchName, "e");
                searchName = regEx_I1.Replace(searchName, "i");
                searchName = regEx_O1.Replace(searchName, "o");
                searchName = regEx_U1.Replace(searchName, "u");

                // The URL is built inside the session, after both options and the normalised name
                // are ready.
                dalbetroURL = dalbetroIntegration.BuildSearchCompetenciasURL(searchName, dalbetroUserID.Value, decryptedPassword);
            }


            // A reachable URL is opened directly in the browser control.
            if (NeoGlobal.IsURLAvailable(dalbetroURL) == true)
            {
                this.neoWebBrowser1.webBrowser1.Navigate(dalbetroURL);


            }
            else//Paginas de advertencia fuera de conexión
            {
                HttpWebRequest internetQuery;
                HttpWebResponse response;

                // A second request to a public site tests general internet access. A failed
                // GetResponse sets estaConectado to false, which chooses which error title the
                // page shows.
                internetQuery = (HttpWebRequest)WebRequest.Create("http://www.google.es");
                bool estaConectado = true;

                try
                {
                    response = (HttpWebResponse)internetQuery.GetResponse();
                }
                catch
                {
                    estaConectado = false;
                }

                // The warning page template is read from the html folder under the application's
                // startup path. StreamReader throws if the file is not there.
                StreamReader srMensajeAdvertencia = new StreamReader(Application.StartupPath + "\\html\\calneren\\connectionError.html");

                string html;
                html = srMensajeAdvertencia.ReadToEnd();
                srMensajeAdvertencia.Close();

                // Image placeholders are replaced with full local paths under the same html
                // folder.
                html = html.Replace("$LOGOPATH", Application.StartupPath + "\\html\\calneren\\include\\raldaVologo.png");
                html = html.Replace("$IMGUP", Application.StartupPath + "\\html\\calneren\\include\\tcursoisup.gif");
                html = html.Replace("$IMGDOWN", Application.StartupPath + "\\html\\calneren\\include\\tcursoibaj.gif");
                html = html.Replace("$IMGVERYSAD", Application.StartupPath + "\\html\\calneren\\include\\verysad.gif");
                //Si hay poblema de dalbetro mostramos el mensaje, caso contrario "no hay conexión a internet"
                if (estaConectado == false)
                {
                    // Without internet access, the general connection-error title is used. With
                    // access, the title for a problem with the search site is used.
                    html = html.Replace("$MSJTITLE", CompetenceForm_lbl_lblConnectionErrorTitle);
                    html = html.Replace("$ERROR_TITLE", CompetenceForm_lbl_lblConnectionErrorTitle);
                }
                else
                {
                    html = html.Replace("$MSJTITLE", CompetenceForm_lbl_lblConnectionErrorTitleDalbetroProblem);
                    html = html.Replace("$ERROR_TITLE", CompetenceForm_lbl_lblConnectionErrorTitleDalbetroProblem);
                }
                html = html.Replace("$LABEL_INTERNETADVANTAGES_TITLE", this.CompetenceForm_lbl_lblInternetAdvantagesTitle);
                html = html.Replace("$LABEL_INTERNETADVANTAGES_CONTENT", this.CompetenceForm_lbl_lblInternetAdvantagesContent);
                html = html.Replace("$LABEL_PRIVACY_TITLE", this.CompetenceForm_lbl_lblPrivacyTitle);
                // The two privacy strings are joined into one placeholder value with a line-break
                // tag between them.
                html = html.Replace("$LABEL_PRIVACY_CONTENT", this.CompetenceForm_lbl_lblPrivacyContent + "</br>" + this.CompetenceForm_lbl_lblPrivacyContent2);

                // Setting DocumentText renders the filled template in the browser tab without any
                // network request.
                this.neoWebBrowser1.webBrowser1.DocumentText = html;
            }
        }

        /// <summary>
        /// Inicializa los datos de la pestaña Informacion básica
        /// </summary>
        private void SetRecommendedActionsTabData()
        {
            // Binds the recommended-actions grid to a table from the DAO and formats it. The guard
            // is kept up while the grid is rebound.
            Log.Write("CompetenceForm.SetRecommendedActionsTabData", Log.DEBUG);
            _settingRecommendedActionsData = true;
            
            this.neoUltraGridRecommendedActions.DataSource = this.CreateDataTable_RecommendedActions();
            FormatRecommendedActionsList();
            
            _settingRecommendedActionsData = false;
        }

        /// <summary>
        /// Genera la fuente de datos de la pestaña Informacion básica
        /// </summary>
        private DataTable CreateDataTable_RecommendedActions()
        {
            Log.Write("CompetenceForm.CreateDataTable_RecommendedActions", Log.DEBUG);

            // The DAO returns a ready-made DataTable for the competence ID. The code below expects
            // at least three columns and renames the first three by position.
            R_Competence_CourseDao r_Competence_CourseDao = new R_Competence_CourseDao();
            System.Data.DataTable compCourse;
            compCourse = r_Competence_CourseDao.GetR_Competence_CourseBasicDataByCompetenceID(this._competence.ID);

            DataColumn dc = new DataColumn();
            dc.ColumnName = "Flag";
            dc.Caption = "Flag";
            // Flag is added as the last column, after the DAO's columns, and every row then gets
            // an empty Flag.
            compCourse.Columns.Add(dc);

            // Renaming by position means the first three columns returned by the DAO must be, in
            // order, the action, the from level and the to level.
            compCourse.Columns[0].ColumnName = "Action";
            compCourse.Columns[0].Caption = this.CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_ACTION;

            compCourse.Columns[1].ColumnName = "From";
            compCourse.Columns[1].Caption = this.CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_FROM;

            compCourse.Columns[2].ColumnName = "To";
            compCourse.Columns[2].Caption = this.CompetenceForm_uGrid_neoUltraGridRecommendedActions_column_TO;
            

            //Rellenamos la tabla de datos
            foreach (DataRow row in compCourse.Rows)
            {
                row["Flag"] = "";
            }
            return compCourse;
        }

        private void FormatRecommendedActionsList()
        {
            this.neoUltraGridRecommendedActions.SetHiddenColumns(new string[] { "Flag" }, true);
            this.neoUltraGridRecommendedActions.ResetMultilineColumns();
            this.neoUltraGridRecommendedActions.ResetFilteredColumns();
            this.neoUltraGridRecommendedActions.SetColumnsVAlign(new string[] { "Action", "From", "To" }, VAlign.Middle);
            this.neoUltraGridRecommendedActions.SetColumnsHAlign(new string[] { "Action", "From", "To" }, HAlign.Left);
            this.neoUltraGridRecommendedActions.Column("Action").Band.SortedColumns.Add("Action", false);

            // Action, From and To get 65, 15 and 15, and the trailing 0 is for the hidden Flag
            // column.
            int[] widths = new int[] { 65, 15, 15, 0 };
            this.neoUltraGridRecommendedActions.ColumnWidths = widths;
        }

        /// <summary>
        /// Guarda la información de la pestaña
        /// </summary>
        private void UpdateRecommendedActionsInfo()
        {
            Log.Write("CompetenceForm.UpdateRecommendedActionsInfo", Log.DEBUG);
        }

        private void SetRecommendedActionsDataModified()
        {
            Log.Write("CompetenceForm.SetRecommendedActionsDataModified", Log.DEBUG);
            _recommendedActionsTabModified = true;
            SetTabNameModified(this.ultraTabControl1.Tabs["RECOMACTIONS"]);
            SetModified();
        }
        #endregion

        #region Pestaña Recursos didácticos
        /// <summary>
        /// Gestiona el fento click del boton 'Exportar a excel'
        /// </summary>
        private void btnExportDidacticResources_Click(object sender, EventArgs e)
        {
            // Exports the didactic-resources grid. Unlike the other export handlers, it raises no
            // guard flag.
            Log.Write("CompetenceForm.btnExportRecommendedActions_Click", Log.DEBUG);

            if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            { //Exportamos y mostramos el mensaje de finalización
                this.neoUltraGridDidacticResources.ExportToExcel(this.saveExcelDialog.FileName);

                //Preguntamos por la apertura del fichero excel
                if (NeoMessage.ShowQuestion(CompetenceForm_finishedExport_Title, CompetenceForm_finishedExport_Content) == DialogResult.Yes)
                    if (System.IO.File.Exists(this.saveExcelDialog.FileName)){
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo.FileName = this.saveExcelDialog.FileName;
                        process.Start();
                    }
            }
        }

        /// <summary>
        /// Inicializa los datos de la pestaña Informacion básica
        /// </summary>
        private void SetDidacticResourcesTabData()
        {
            Log.Write("CompetenceForm.SetDidacticResourcesTabData", Log.DEBUG);
            // The didactic grid has no Flag column, and nothing in the form writes its rows back.
            this.neoUltraGridDidacticResources.DataSource = this.CreateDataTable_DidacticResources();
            FormatDidacticResourcesList();
        }

        /// <summary>
        /// Genera la fuente de datos de la pestaña Informacion básica
        /// </summary>
        private DataTable CreateDataTable_DidacticResources()
        {
            Log.Write("CompetenceForm.CreateDataTable_DidacticResources", Log.DEBUG);
            // Reads the competence's materials through the DAO and builds a three-column table.
            // Each row takes the material's name and its From and To levels, so every entry must
            // have a TrainingMaterial.
            List<R_Competence_Material> competenceTrainingMaterials = new List<R_Competence_Material>();

            using (NHSession nhSession = new NHSession())
            {
                R_Competence_MaterialDao dao = new R_Competence_MaterialDao();
                competenceTrainingMaterials = dao.GetMaterialByCompetenceID(_competence.ID);
            }

            System.Data.DataTable DidacticMat = new System.Data.DataTable();

            DataColumn dc = new DataColumn();

            dc.ColumnName = "DidacticMat";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridDidacticResources_column_DIDACTICMAT;
            DidacticMat.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "From";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridDidacticResources_column_FROM;
            DidacticMat.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "To";
            dc.Caption = this.CompetenceForm_uGrid_neoUltraGridDidacticResources_column_TO;
            DidacticMat.Columns.Add(dc);

            //Rellenamos la tabla de datos
            DataRow row;
            foreach (R_Competence_Material compMaterial in competenceTrainingMaterials)
            {
                row = DidacticMat.NewRow();
                row["DidacticMat"] = compMaterial.TrainingMaterial.Name;
                row["From"] = compMaterial.FromLevel;
                row["To"] = compMaterial.ToLevel;


                DidacticMat.Rows.Add(row);
            }
            return DidacticMat;
        }

        private void FormatDidacticResourcesList()
        {
            // Column names here must match those in CreateDataTable_DidacticResources. The grid is
            // sorted ascending by material name.
            this.neoUltraGridDidacticResources.ResetMultilineColumns();
            this.neoUltraGridDidacticResources.ResetFilteredColumns();
            this.neoUltraGridDidacticResources.SetColumnsVAlign(new string[] { "DidacticMat", "From", "To" }, VAlign.Middle);
            this.neoUltraGridDidacticResources.SetColumnsHAlign(new string[] { "DidacticMat", "From", "To" }, HAlign.Left);
            this.neoUltraGridDidacticResources.Column("DidacticMat").Band.SortedColumns.Add("DidacticMat", false);

            // One width per column, in table order: DidacticMat, From and To.
            int[] widths = new int[] { 65, 15, 15 };
            this.neoUltraGridDidacticResources.ColumnWidths = widths;
        }

        /// <summary>
        /// Guarda la información de la pestaña
        /// </summary>
        private void UpdateDidacticMaterialsInfo()
        {
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Gestiona el evento SelectedTabChanged de ultraTabControl1
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Loads a tab's data the first time it is selected after construction or RefreshData,
            // then tags it loaded so later selections do not read the database again. A tab whose
            // key has no case here is only tagged loaded.
            if (e.Tab.Tag.Equals(TAB_IS_UNLOADED))
            {
                // The wait cursor is raised and lowered as a pair around the load.
                Program.IncWaitCursor();
                switch (e.Tab.Key)
                {
                    case "INDICATORS":
                        SetIndicatorsTabData();
                        break;
                    case "DEVELOPLEVEL":
                        SetDevelopmentLevelsTabData();
                        break;
                    case "DEVELOPGUIDE":
                        SetDevelopmentGuideTabData();
                        break;
                    case "RECOMACTIONS":
                        SetRecommendedActionsTabData();
                        break;
                    case "DIDACTICMAT":
                        SetDidacticResourcesTabData();
                        break;
                }

                e.Tab.Tag = TAB_IS_LOADED;
                Program.DecWaitCursor();
            }
        }
        

        /// <summary>
        /// Gestiona el evento ToolClick de ultraToolbarsManager
        /// </summary>
        private void ultraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Handles the Save and Refresh tools. Any exception thrown by them is logged and shown
            // as a save error.
            try
            {
                integradbaccess.util.Log.Write("CompetenceForm.ultraToolbarsManager_ToolClick: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
                DialogResult resp;
                switch (e.Tool.Key)
                {
                    case "Refresh":
                        {
                            // With unsaved changes, Refresh asks whether to save. Yes saves
                            // without reloading, No reloads and discards the changes, and Cancel
                            // does nothing. Without changes it simply reloads.
                            if (_competenceFormModified == true)
                            {
                                // The prompt text has its "$1" token replaced with the current
                                // competence name.
                                resp = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", this.CompetenceForm_lbl_SaveChangesMessage.Replace("$1", this._competence.Name), this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                                if (resp == DialogResult.Yes)
                                {
                                    this.UpdateCompetenceForm();
                                    break;
                                }
                                if (resp == DialogResult.No)
                                {
                                    this.RefreshData();
                                    break;
                                }
                            }
                            else
                            {
                                this.RefreshData();
                                break;
                            }
                            break;
                        }
                    case "Save":
                        {
                            //Nos aseguramos de que no hay nada con el foco en las pestañas
                            this.neoTxtName.Focus();
                            //validamos que el nombre de la competencia no se quede en blanco
                            if (this.neoTxtName.Text == null || this.neoTxtName.Text == "")
                            {
                                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", this.CompetenceForm_ultraToolbarsManager_ToolClick_lbl_NoName, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                // A new competence is inserted with the typed name and remarks
                                // before any update. The flag is then cleared so the next Save
                                // does not insert it again.
                                if (this._newCompetence == true)
                                {

                                    this._competence.Name = this.neoTxtName.Text;
                                    this._competence.Remarks = this.neoTxtDescription.Text;

                                    using (NHSession nhSession = new NHSession())
                                    {
                                        Orh_Com_CompetenceDao dao = new Orh_Com_CompetenceDao();
                                        dao.Insert(_competence);
                                        this._newCompetence = false;
                                    }
                                }


                                // After the insert, the user is still asked to confirm before
                                // changed sections are written.
                                if (this._competenceFormModified == true)
                                    if (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", this.CompetenceForm_lbl_SaveChangesMessage.Replace("$1", this._competence.Name), this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                                        this.UpdateCompetenceForm();
                            }

                            break;
                        }
                }
            }
            catch (Exception exp)
            {
                // DecWaitCursor balances the IncWaitCursor that UpdateCompetenceForm or
                // RefreshData may have raised before the exception.
                Log.Write(exp.StackTrace, Log.ERROR);
                Program.DecWaitCursor();
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", CompetenceForm_lbl_messageSaveError, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
        }

        private void CompetenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No prompt is shown when the application itself is exiting. Yes saves and closes, No
            // closes without saving, and Cancel keeps the form open through e.Cancel.
            if (_competenceFormModified == true && e.CloseReason != CloseReason.ApplicationExitCall)
            {
                DialogResult resp = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", this.CompetenceForm_lbl_SaveChangesMessage.Replace("$1", this._competence.Name), this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                if (resp == DialogResult.Yes)
                {
                    this.UpdateCompetenceForm();
                }
                else
                    if (resp == DialogResult.Cancel)
                        e.Cancel = true;
            }
        }
        #endregion

        #region Métodos públicos


        /// <summary>
        /// Actualiza los datos de este formulario
        /// </summary>
        public void UpdateCompetenceForm()
        {
            // Saves every dirty section. It first reloads the competence, then applies the header,
            // indicator, level and guide changes, saves the competence, renames its node in any
            // open competence explorer, clears the dirty flags and reloads the competence again.
            // It does nothing when the form-wide modified flag is false.
            bool updateMessage = false;
            if (this._competenceFormModified == true)
            {
                Program.IncWaitCursor();
                Program.SetProgressBarValue(0);

                using (new NHSession())
                {//Recuperamos la versión actual de la competencia
                    // Reloads the competence so the header and guide changes are applied to the
                    // current database copy before it is saved.
                    _competence = new Orh_Com_CompetenceDao().Load(_competence.ID);
                }

                if (_headerInfoModified == true)
                {
                    UpdateHeaderInfo();
                    updateMessage = true;
                }

                // The progress bar moves through fixed steps of 0.1, 0.3, 0.5, 0.7, 0.8 and 0.9 as
                // each section is handled.
                Program.SetProgressBarValue(0.1);

                // The result is assigned directly, so a later section's result replaces an earlier
                // value of updateMessage.
                if (_indicatorsTabModified == true)
                    updateMessage = UpdateIndicatorsInfo();

                Program.SetProgressBarValue(0.3);

                if (_developLevelsTabModified == true)
                    updateMessage = UpdateDevelopmentLevelsInfo();

                Program.SetProgressBarValue(0.5);

                if (_developGuideTabModified == true)
                {
                    UpdateDevelopmentGuideInfo();
                    updateMessage = true;
                }

                Program.SetProgressBarValue(0.7);

                if (_recommendedActionsTabModified == true)
                {
                    UpdateRecommendedActionsInfo();
                    updateMessage = true;
                }

                Program.SetProgressBarValue(0.8);

                if (_didacticMaterialTabModified == true)
                {
                    UpdateDidacticMaterialsInfo();
                    updateMessage = true;
                }

                Program.SetProgressBarValue(0.9);

                //Guardamos los datos en la base de datos
                using (new NHSession())
                {
                    // Header and guide changes were made on _competence in memory. This single
                    // Update writes them to the database.
                    new Orh_Com_CompetenceDao().Update(_competence);
                }

                // If the header, the indicators or the recommended actions changed, every MDI
                // sibling tagged with one of the two codes below is cast to CompetenceStruct and
                // its explorer tree is updated.
                if (_headerInfoModified == true || _indicatorsTabModified == true || _recommendedActionsTabModified == true)
                {
                    foreach (Form cf in this.MdiParent.MdiChildren)
                    {
                        // Each sibling's Tag is read with ToString, so every MDI child must have a
                        // Tag set.
                        if (cf.Tag.ToString() == "N0501" || cf.Tag.ToString() == "N0502")
                        { //si hemos modificado la competencia actualizamos los datos en CompetenceStruct
                            
                            CompetenceStruct cStruct = (CompetenceStruct)cf;

                            // Tree node keys join an ID with a suffix. For example, competence 42
                            // in area 7 has the node key "42-C", and its area node has the key
                            // "7-AA".
                            UltraTreeNode niv2 = cStruct.CompetencesExplorer.explorerTree.treeView.GetNodeByKey(this._competence.Area.ID.ToString() + "-AA");
                            UltraTreeNode nodo = cStruct.CompetencesExplorer.explorerTree.treeView.GetNodeByKey(this._competence.ID.ToString() + "-C");
                            nodo.Text = this.neoTxtName.Text.Trim();
                            //Refrescamos los datos del nodo actualizado
                            List<UltraTreeNode> nodes = new List<UltraTreeNode>();
                            // The selected nodes are first copied into a list, so the loop that
                            // deselects them does not enumerate the collection it is changing.
                            foreach (UltraTreeNode node in cStruct.CompetencesExplorer.explorerTree.treeView.SelectedNodes)
                                nodes.Add(node);
                            foreach (UltraTreeNode node in nodes)
                                node.Selected = false;
                            // After the deselection, the competence's area node is left as the
                            // only selected node.
                            niv2.Selected = true;
                        
                        }
                    }//Fin foreach
                }

                // Clears all dirty flags and tab stars and raises modifiedEvent.
                SetUnmodified();

                Program.SetProgressBarValue(1);
                if (updateMessage == true)
                {
                    // The success box is shown only for the company name checked here. The
                    // competence is reloaded in every case where something was written.
                    if (Program.CompanyName.Equals("CALNEREN"))
                        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", this.CompetenceForm_lbl_ChangesSavedOkMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                    using (new NHSession())
                    { //recuperamos la versión actual de la competencia
                        _competence = new Orh_Com_CompetenceDao().Load(_competence.ID);
                    }
                }

                // Setting the title to the bare name also removes the "* " that SetModified added.
                Text = _competence.Name;
                Program.SetProgressBarValue(1);
                Program.DecWaitCursor();
            }

            
        }


        /// <summary>
        /// Desactiva los flags de modificación y lanza el evento de cambio
        /// </summary>
        public void SetUnmodified()
        {
            // Clears the form-wide flag and every section flag, strips "* " from every tab caption
            // and raises modifiedEvent with null arguments. The form title is not changed here,
            // and callers reset it themselves.
            _competenceFormModified = false;
            _headerInfoModified = false;
            _indicatorsTabModified = false;
            _developLevelsTabModified = false;
            _developGuideTabModified = false;
            _recommendedActionsTabModified = false;
            _didacticMaterialTabModified = false;
            foreach (UltraTab tab in this.ultraTabControl1.Tabs)
                tab.Text = tab.Text.Replace("* ", "");
            // Listeners are notified after the flags are cleared, so they see the form as
            // unmodified.
            if (modifiedEvent != null) modifiedEvent(this, null);
        }

        /// <summary>
        /// Activa flag y evento que indica que algún dato de este formulario ha cambiado
        /// </summary>
        public void SetModified()
        {
            // Sets the form-wide modified flag, adds "* " to the front of the title once, and
            // raises modifiedEvent on every call.
            this._competenceFormModified = true;
            // For example, "Teamwork" becomes "* Teamwork", and a second call leaves it unchanged.
            if (!Text.Contains("* ")) Text = "* " + Text;
            if (modifiedEvent != null)
            {
                modifiedEvent.Invoke(this, null);
            }
        }

        public void SetTabNameModified(UltraTab tab) {
            // Adds "* " to a tab caption only if the caption contains no "*" at all, and
            // SetUnmodified removes it again.
            if (tab.Text.IndexOf("*") == -1) tab.Text = "* " + tab.Text;
        }

        /// <summary>
        /// Recarga los datos de cada pestaña
        /// </summary>
        public void RefreshData()
        {
            // Reloads the competence and the header, marks every tab unloaded, reloads only the
            // selected tab, and then clears all modified state. Unsaved edits are lost.
            Program.IncWaitCursor();
            Program.SetProgressBarValue(0);

            using (new NHSession())
            { //Recuperamos la versión actual de la competencia
                _competence = new Orh_Com_CompetenceDao().Load(_competence.ID);
            }
            Program.SetProgressBarValue(0.2);

            SetHeaderData();
            Text = _competence.Name;

            Program.SetProgressBarValue(0.4);

            foreach (UltraTab tab in this.ultraTabControl1.Tabs)
            { //Marcamos todas las pestañas como no cargadas
                // The other tabs reload through SelectedTabChanged when they are next selected.
                tab.Tag = TAB_IS_UNLOADED;
            }
            Program.SetProgressBarValue(0.6);

            //Cargamos de nuevo los datos correspondientes a la pestaña activa
            switch (this.ultraTabControl1.SelectedTab.Key)
            {
                // Only the selected tab is read here. A tab whose key has no case, such as the
                // browser tab, loads nothing.
                case "INDICATORS":
                    SetIndicatorsTabData();
                    break;
                case "DEVELOPLEVEL":
                    SetDevelopmentLevelsTabData();
                    break;
                case "DEVELOPGUIDE":
                    SetDevelopmentGuideTabData();
                    break;
                case "RECOMACTIONS":
                    SetRecommendedActionsTabData();
                    break;
                case "DIDACTICMAT":
                    SetDidacticResourcesTabData();
                    break;
            }
            // The selected tab is marked loaded again so reselecting it does not read the database
            // a second time.
            this.ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;

            Program.SetProgressBarValue(0.8);

            // This runs after the header has been reloaded, so the prefixes added by SetModified
            // are gone and the title was already reset above.
            SetUnmodified();

            Program.SetProgressBarValue(1);
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Cierra el formulario sin preguntar si guardar los cambios
        /// </summary>
        public void CloseWithoutSave()
        {
            // Clearing the form-wide flag before Close means CompetenceForm_FormClosing finds
            // nothing unsaved and closes without asking.
            this._competenceFormModified = false;
            this.Close();
        }
        #endregion
    }

}
