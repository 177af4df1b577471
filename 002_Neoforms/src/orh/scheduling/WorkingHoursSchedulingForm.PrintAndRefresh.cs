/*
 * Localizes the Infragistics print-preview and schedule texts, prints or previews the schedule,
 * and reloads the form's data after the work-center selection changes. PrintPreview and Print both
 * set the print style from the current view, load that style's saved settings from isolated
 * storage, then apply the view-driven settings again. RefreshData reads the center id from the
 * toolbar combo and adjusts _selectedView and the toolbar and tab state by user type. Inside an
 * NHSession it loads the center, its parent and its calendar links into shared fields, then clears
 * or reloads the calendar, appointments and employee tree, and ends with RefreshList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using NeoUtils;
using Type = System.Type;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        /// <summary>
        /// Replaces default Infragistics UI strings with the form's localized values, keyed by the
        /// library's resource names. Both customizers come from static properties, so the overrides
        /// apply to every control from those assemblies in the process, not only this form. The
        /// compiler does not check the key strings, so a misspelled key fails silently or at run
        /// time, not at build time.
        /// </summary>
        private void UltraPrintPreviewDialogInternationalization()
        {
            // Customizer for the printing assembly, which supplies the print preview dialog's
            // captions, tool names, accessible texts and status bar texts.
            Infragistics.Shared.ResourceCustomizer customizer_Printing =
                Infragistics.Win.Printing.Resources.Customizer;
            // A second customizer is needed because each Infragistics assembly keeps its own
            // resource strings.
            Infragistics.Shared.ResourceCustomizer customizer_UltraWinSchedule =
                Infragistics.Win.UltraWinSchedule.Resources.Customizer;

            // The following calls to the SetCustomizedString methods are made 
            // to change the value of those strings to contain the localized 
            // translations of them.
            #region Resource strings

            customizer_Printing.SetCustomizedString("AccessibleDescription_Preview",
                WorkingHoursSchedulingForm_AccessibleDescription_Preview);
            // Accessible names and descriptions are set alongside the visible captions so that
            // assistive tools also receive localized text.
            customizer_Printing.SetCustomizedString("AccessibleDescription_StatusBar",
                WorkingHoursSchedulingForm_AccessibleDescription_StatusBar);
            customizer_Printing.SetCustomizedString("AccessibleDescription_Thumbnail",
                WorkingHoursSchedulingForm_AccessibleDescription_Thumbnail);
            customizer_Printing.SetCustomizedString("AccessibleName_Preview", 
                WorkingHoursSchedulingForm_AccessibleName_Preview);
            customizer_Printing.SetCustomizedString("AccessibleName_StatusBar",
                WorkingHoursSchedulingForm_AccessibleName_StatusBar);
            customizer_Printing.SetCustomizedString("AccessibleName_Thumbnail",
                WorkingHoursSchedulingForm_AccessibleName_Thumbnail);
            customizer_Printing.SetCustomizedString("CustomizeImg_ToolBar_MenuBar",
                WorkingHoursSchedulingForm_CustomizeImg_ToolBar_MenuBar);
            customizer_Printing.SetCustomizedString("CustomizeImg_ToolBar_Standard",
                WorkingHoursSchedulingForm_CustomizeImg_ToolBar_Standard);
            customizer_Printing.SetCustomizedString("CustomizeImg_ToolBar_View", 
                WorkingHoursSchedulingForm_CustomizeImg_ToolBar_View);
            customizer_Printing.SetCustomizedString("PreviewRowColSelection_Cancel",
                WorkingHoursSchedulingForm_PreviewRowColSelection_Cancel);
            customizer_Printing.SetCustomizedString("PreviewRowColSelection_SelectedPages",
                WorkingHoursSchedulingForm_PreviewRowColSelection_SelectedPages);
            // Caption of the preview dialog window itself.
            customizer_Printing.SetCustomizedString("PrintPreview_DialogCaption",
                WorkingHoursSchedulingForm_PrintPreview_DialogCaption);
            // Most preview tools have two keys: the caption and a matching _AccessibleDescription
            // key, and both are set for each such tool.
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_ClosePreview",
                WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_ClosePreview_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview_AccessibleDescription);
            // Context-menu tool entries: hand, zoom and thumbnail.
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_ContextMenuPreviewHand", 
                WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewHand);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_ContextMenuPreviewZoom",
                WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewZoom);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_ContextMenuThumbnail",
                WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuThumbnail);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Continuous",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Continuous_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Current_Page",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Current_Page_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Dynamic_Zoom_Tool",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Dynamic_Zoom_Tool_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Enlarge_Page_Thumbnails", 
                WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Enlarge_Page_Thumbnails_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Exit", 
                WorkingHoursSchedulingForm_PrintPreview_Tool_Exit);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Exit_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Exit_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_File",
                WorkingHoursSchedulingForm_PrintPreview_Tool_File);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_File_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_File_AccessibleDescription);
            // Page navigation tools: first, go to, last, next and previous page, each with its
            // accessible description.
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_First_Page",
                WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_First_Page_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Go_To",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Go_To_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Hand_Tool",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Hand_Tool_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Last_Page",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Last_Page_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Margin_Width",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Margin_Width_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Next_Page",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Next_Page_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Next_View",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Next_View_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Page_Layout",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Page_Layout_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Page_Setup",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Page_Setup_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Page_Width",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Page_Width_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Previous_Page", 
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Previous_Page_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Previous_View",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Previous_View_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Print",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Print);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Print_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Print_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Reduce_Page_Thumbnails",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Reduce_Page_Thumbnails_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Show_Page_Numbers",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Show_Page_Numbers_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Snapshot_Tool",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Snapshot_Tool_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Thumbnails",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Thumbnails_AccessibleDescription", 
                WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Tools", 
                WorkingHoursSchedulingForm_PrintPreview_Tool_Tools);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Tools_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Tools_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_View",
                WorkingHoursSchedulingForm_PrintPreview_Tool_View);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_View_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_View_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Whole_Page", 
                WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Whole_Page_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_In",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_In_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_In_Tool",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_In_Tool_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool_AccessibleDescription);
            // Only the caption key is set for the zoom increments tool; no accessible description
            // key is set for it.
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_Increments",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Increments);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_Out",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_Out_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_AccessibleDescription);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_Out_Tool",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool);
            customizer_Printing.SetCustomizedString("PrintPreview_Tool_Zoom_Out_Tool_AccessibleDescription",
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool_AccessibleDescription);
            // These keys name tool categories rather than individual tools.
            customizer_Printing.SetCustomizedString("PrintPreview_ToolCategory_Context_Menus",
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Context_Menus);
            customizer_Printing.SetCustomizedString("PrintPreview_ToolCategory_File",
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_File);
            customizer_Printing.SetCustomizedString("PrintPreview_ToolCategory_Menus",
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Menus);
            customizer_Printing.SetCustomizedString("PrintPreview_ToolCategory_Tools",
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Tools);
            customizer_Printing.SetCustomizedString("PrintPreview_ToolCategory_View",
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_View);
            customizer_Printing.SetCustomizedString("PrintPreview_ToolCategory_Zoom_Mode",
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Zoom_Mode);
            customizer_Printing.SetCustomizedString("PrintPreview_ToolTip_ClosePreview", 
                WorkingHoursSchedulingForm_PrintPreview_ToolTip_ClosePreview);
            // Entries of the zoom list: margin width, page width and whole page.
            customizer_Printing.SetCustomizedString("PrintPreview_ZoomListItem_MarginWidth",
                WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_MarginWidth);
            customizer_Printing.SetCustomizedString("PrintPreview_ZoomListItem_PageWidth",
                WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_PageWidth);
            customizer_Printing.SetCustomizedString("PrintPreview_ZoomListItem_WholePage",
                WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_WholePage);
            // Status bar instruction texts, one per interactive preview tool mode.
            customizer_Printing.SetCustomizedString("StatusBar_DynamicZoom_Instructions",
                WorkingHoursSchedulingForm_StatusBar_DynamicZoom_Instructions);
            customizer_Printing.SetCustomizedString("StatusBar_Hand_Instructions",
                WorkingHoursSchedulingForm_StatusBar_Hand_Instructions);
            // Status bar page counter text, set from the form's localized value like the other
            // keys.
            customizer_Printing.SetCustomizedString("StatusBar_Page_X_OF_X",
                WorkingHoursSchedulingForm_StatusBar_Page_X_OF_X);
            customizer_Printing.SetCustomizedString("StatusBar_SnapShot_Instructions",
                WorkingHoursSchedulingForm_StatusBar_SnapShot_Instructions);
            customizer_Printing.SetCustomizedString("StatusBar_ZoomIn_Instructions",
                WorkingHoursSchedulingForm_StatusBar_ZoomIn_Instructions);
            customizer_Printing.SetCustomizedString("StatusBar_ZoomOut_Instructions",
                WorkingHoursSchedulingForm_StatusBar_ZoomOut_Instructions);
            // Display names for the preview dialog's action list properties.
            customizer_Printing.SetCustomizedString("UltraPrintPreviewDialogActionList_P_Document_DisplayName",
                WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Document_DisplayName);
            customizer_Printing.SetCustomizedString("UltraPrintPreviewDialogActionList_P_Style_DisplayName",
                WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Style_DisplayName);

            // The tooltip string belongs to the UltraWinSchedule assembly, 
            // so it is customized through that assembly's customizer
            customizer_UltraWinSchedule.SetCustomizedString("MoreActivityIndicator_ToolTip_Text", 
                WorkingHoursSchedulingForm_UltraWeekView_MoreActivityIndicator_ToolTip_Text);
            #endregion //Resource strings
        }

        /// <summary>
        /// Prepares the schedule print document and shows the preview dialog modally, with this
        /// form as owner.
        /// </summary>
        private void PrintPreview()
        {
            Log.Write("WorkingHoursSchedulingForm.PrintPreview()", Log.DEBUG);
            // Full reset first, so settings left over from an earlier print or preview do not
            // carry over into the style chosen next.
            ultraSchedulePrintDocument1.Reset(true);
            // The first call only chooses the PrintStyle whose saved settings are loaded. For
            // views other than calendar and weekly it changes nothing, so the style after Reset is
            // the one used.
            InitializePrintDocumentWithDisplay();
            // Resets the document again and applies any XML settings saved for this style.
            LoadSavedPrintStyleSettings(ultraSchedulePrintDocument1, ultraSchedulePrintDocument1.PrintStyle);
            // Applies the view-driven properties again so they take precedence over the values
            // just loaded from the saved XML.
            InitializePrintDocumentWithDisplay();

            ultraPrintPreviewDialog1.ShowDialog(this);
        }

        /// <summary>
        /// Same preparation as PrintPreview, but sends the document to a printer chosen through the
        /// print dialog.
        /// </summary>
        private void Print()
        {
            Log.Write("WorkingHoursSchedulingForm.Print()", Log.DEBUG);

            // No Reset comes first here. For views other than calendar and weekly, the style
            // passed on is whatever the document last held, for example from a previous preview.
            // LoadSavedPrintStyleSettings still resets everything else.
            InitializePrintDocumentWithDisplay();
            LoadSavedPrintStyleSettings(ultraSchedulePrintDocument1, ultraSchedulePrintDocument1.PrintStyle);
            // Called again so that the saved XML cannot override the daily or weekly settings tied
            // to the current view.
            InitializePrintDocumentWithDisplay();

            // Binding the document lets the printer and page choices made in the dialog apply to
            // this print.
            printDialog1.Document = ultraSchedulePrintDocument1;
            // Printing happens only on OK; Cancel or closing the dialog discards the job.
            if (printDialog1.ShowDialog(this) == DialogResult.OK)
                ultraSchedulePrintDocument1.Print();
        }

        /// <summary>
        /// Maps the current view to print settings. The calendar view prints in the daily style and
        /// the weekly view prints in the weekly grid layout, and both keep non-working days. Any
        /// other view leaves the document's properties untouched.
        /// </summary>
        private void InitializePrintDocumentWithDisplay()
        {
            Log.Write("WorkingHoursSchedulingForm.InitializePrintDocumentWithDisplay()", Log.DEBUG);

            if (_selectedView == CALENDAR_VIEW)
            {
                ultraSchedulePrintDocument1.PrintStyle = SchedulePrintStyle.Daily;
                ultraSchedulePrintDocument1.ExcludeNonWorkingDays = false;
                return;
            }
            else if (_selectedView == WEEKLY_VIEW)
            {
                ultraSchedulePrintDocument1.PrintStyle = SchedulePrintStyle.Weekly;
                ultraSchedulePrintDocument1.WeeklyLayoutStyle = WeeklyLayoutStyle.Grid;
                ultraSchedulePrintDocument1.ExcludeNonWorkingDays = false;
            }
        }

        /// <summary>
        /// Resets the document, sets the given style and, if one exists, loads an XML settings file
        /// for that style. The file is read from the user-and-assembly isolated store at
        /// PrintStyles\&lt;style name&gt;. When the folder or the file is missing, the document
        /// keeps its reset defaults with the requested style. This method is public and static, so
        /// it uses only its parameters and no form state. Errors from the store or from LoadFromXml
        /// are not caught and reach the caller, after the finally block has closed the resources.
        /// </summary>
        public static void LoadSavedPrintStyleSettings(UltraSchedulePrintDocument printDocument, SchedulePrintStyle printStyle)
        {
            Log.Write("WorkingHoursSchedulingForm.LoadSavedPrintStyleSettings()", Log.DEBUG);

            // Reset before setting the style. Otherwise properties from a previously loaded style
            // file would leak into this one.
            printDocument.Reset(true);
            printDocument.PrintStyle = printStyle;

            // The User | Assembly scope gives each user and each assembly identity a separate
            // store, so saved print styles are not shared between users.
            IsolatedStorageFile iFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
            IsolatedStorageFileStream iStream = null;
            try
            {
                // Checks that the PrintStyles folder exists at the store root before any file
                // lookup; the result is empty when the folder has never been created.
                string[] directories = iFile.GetDirectoryNames("PrintStyles");
                if (directories != null && directories.Length > 0)
                {
                    // The path comes from the enum's name, so SchedulePrintStyle.Weekly becomes
                    // PrintStyles\Weekly, with a file name and no extension.
                    string savePath = String.Format("PrintStyles\\{0}",
                        printStyle);
                    // Serves as an existence test: a non-empty result means a file matching
                    // savePath is present.
                    string[] files = iFile.GetFileNames(savePath);
                    if (files != null && files.Length > 0)
                    {
                        // The file is opened read-only and other readers are allowed; the stream
                        // belongs to the same store instance.
                        iStream = new IsolatedStorageFileStream(
                            savePath,
                            FileMode.Open,
                            FileAccess.Read,
                            FileShare.Read,
                            iFile);
                        // Applies every setting stored in the XML to the document. This can
                        // include properties that the callers set again afterwards.
                        printDocument.LoadFromXml(iStream);
                    }
                }
            }
            finally
            {
                // The stream is null when no file was found or the open failed, so it is closed
                // only if it was created. The store is always closed.
                if (iStream != null)
                    iStream.Close();
                iFile.Close();
            }
        }

        /// <summary>
        /// Reloads the form after the work-center combo changes. A non-zero id loads that center's
        /// calendar data and appointments; an id of 0 switches to an all-centers view that depends
        /// on the user type. The progress bar calls at the start and the end both pass 1.
        /// </summary>
        private void RefreshData()
        {
            Log.Write("WorkingHoursSchedulingForm.RefreshData()", Log.DEBUG);

            Program.SetProgressBarValue(1);                      

            // All of the refresh logic runs only when the combo has a value list. Otherwise only
            // the two progress bar calls happen.
            if (((ComboBoxTool) ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList != null)
            {
                // Both ids stay 0 unless the values read later replace them.
                var iIdWorkCenter = 0;
                var iParentWorkCenter = 0;

                // An empty combo value keeps the id at 0. A non-numeric value would make
                // Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(((ComboBoxTool) ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value.ToString()))
                {
                    iIdWorkCenter = Convert.ToInt32(((ComboBoxTool) ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value);
                }
                if (iIdWorkCenter != 0)
                {
                    // An admin leaving the my-centers view for a specific center moves to
                    // TIMETABLES_VIEW. This branch restores the Assignment tab and the
                    // all-requests checkbox that the id-0 branch hides.
                    if (_typeOfUser == (int) SecurityProfileFactory.TipoUsuarioCongreso.Admin)
                    {
                        if (_selectedView == MY_CENTERS_TIMETABLE_VIEW)
                        {
                            _selectedView = TIMETABLES_VIEW;
                            ultraTabControlRight.Tabs["Assignment"].Visible = true;
                            cbGroupedSummary.Visible = false;
                            cbAllRequests.Visible = true;
                        }
                    }
                    // The actions and summary buttons are enabled only for these two views. In any
                    // other view they keep their previous state.
                    if (_selectedView == TIMETABLES_VIEW || _selectedView == TABLE_ALL_REQUESTS_VIEW)
                    {
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnWeeklySummaryView"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnJobSummaryView"].SharedProps.Visible = true;                        
                    }
                   
                    // The DAO calls for the center, the parent and the calendar links run inside
                    // this session scope, which is disposed at the end of the block.
                    using (new NHSession())
                    {
                        _workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(iIdWorkCenter);

                        //Comprobamos que el Centro seleccionado tenga padre.Si lo tiene, sera q ademas de su calendario de origen hay q coger el del padre.
                        var strFilter = "CenterID = " + iIdWorkCenter;
                        // This filter stays set on the shared DefaultView of _workCentersTable
                        // after the method returns. ToTable copies only the filtered rows.
                        _workCentersTable.DefaultView.RowFilter = strFilter;
                        var dtWorkCenter = _workCentersTable.DefaultView.ToTable();
                        // A parent is looked up only when exactly one row matches. Zero or
                        // duplicate rows, or an empty ParentCenterID, set _parentWorkCenter to
                        // null. For example, a row for center 12 with ParentCenterID 3 loads
                        // center 3 as the parent.
                        if (dtWorkCenter.Rows.Count == 1)
                        {
                            if (!string.IsNullOrEmpty(dtWorkCenter.Rows[0]["ParentCenterID"].ToString()))
                            {                                
                                iParentWorkCenter = Convert.ToInt32(dtWorkCenter.Rows[0]["ParentCenterID"].ToString());
                                _parentWorkCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(iParentWorkCenter);
                            }
                            else
                            {
                                _parentWorkCenter = null;
                            }
                        }
                        else
                        {
                            _parentWorkCenter = null;
                        }
                        
                        // Lists the calendar links for the loaded center through the
                        // ID.WorkCenterID property. The result list is shared with the checks that
                        // follow.
                        var parametros = new Dictionary<string, object> {{"ID.WorkCenterID", _workCenter.ID}};
                        _rCalendarCenterList =
                            new R_Hol_WorkingCalendar_WorkCenterDao().ListByProperties(parametros);
                    }                    
                    // A center with no linked calendar clears the display, except in
                    // MY_CENTERS_TIMETABLE_VIEW. For an admin, the branch above has already moved
                    // out of that view, so for an admin only the empty list matters.
                    if (_rCalendarCenterList.Count == 0 && (_selectedView != MY_CENTERS_TIMETABLE_VIEW))
                    {
                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter);
                        DeactivateControls();
                        // Nulling the calendar makes the next refresh skip the empty-request
                        // cleanup, which needs a calendar ID.
                        _workingCalendar = null;
                        ultraCalendarInfo1.ResetAppointments();
                        ultraCalendarInfo1.ResetAppearances();
                        ultraCalendarLook1.ResetDaysOfYearLook();
                        // The employee tree is still reloaded for the date-picker range, even
                        // though there is no calendar.
                        LoadEmployeesTreeByDates(neoDatePickerFrom.Value.Date, neoDatePickerTo.Value.Date);
                        if (neoUltraGrid1.DataSource != null)
                        {
                            neoUltraGrid1.DataSource.Clear();
                        }
                    }
                    else
                    {
                        DateTime dInf;
                        DateTime dSup;

                        // While the form is loading, the range covers one year from _setupDate. A
                        // setup date on the 10th gives an end on the 9th of the same month one
                        // year later.
                        if (_loading)
                        {
                            dInf = _setupDate;
                            dSup = dInf.AddYears(1).AddDays(-1);
                        }
                        else
                        {
                            // Otherwise the range starts on the 1st of the first visible month M
                            // and covers three months. It is then widened by 14 days on each side,
                            // so it runs from 14 days before the 1st of M to 14 days after the
                            // last day of month M+2.
                            dInf = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                            dSup = dInf.AddMonths(3).AddDays(-1);
                            dInf = dInf.AddDays(-14);
                            dSup = dSup.AddDays(14);
                        }

                        // Removes empty requests from the calendar held before LoadCalendarData
                        // runs, unless employees are being added. The list of unplanned employees
                        // is also cleared.
                        if (!_addingEmps && _workingCalendar != null)
                        {
                            //borramos las peticiones vacias
                            var dao = new Orh_Sch_EmployeeScheduleRequestDao();
                            dao.ClearEmptyRequests(_workingCalendar.ID);
                            _notPlannifiedEmps = "";
                        }

                        // Old appointments, appearances and day looks are cleared before loading,
                        // so data from the previously selected center does not mix with the new
                        // one.
                        ultraCalendarInfo1.ResetAppointments();
                        ultraCalendarInfo1.ResetAppearances();
                        ultraCalendarLook1.ResetDaysOfYearLook();

                        // Calendar data and appointments use the computed range. The employee tree
                        // uses the date pickers instead, which is a separate range.
                        LoadCalendarData(dInf, dSup);
                        LoadAppointmentsData(_workCenter.ID, dInf, dSup);
                        LoadEmployeesTreeByDates(neoDatePickerFrom.Value.Date, neoDatePickerTo.Value.Date);
                    }
                }
                else
                {
                    // Only the two timetable views support "all centers". Any other view shows a
                    // message and switches to the TABLE tab.
                    if (_selectedView != MY_CENTERS_TIMETABLE_VIEW && _selectedView != TIMETABLES_VIEW)
                    {
                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNotAllowedViewForAllCenters);
                        ultraTabControl1.Tabs["TABLE"].Selected = true;
                    }

                    //Si el tipo de usuario es ADMIN desde el centro de administracion
                    if (_typeOfUser == (int)SecurityProfileFactory.TipoUsuarioCongreso.Admin)
                    {
                        //la vista en la que nos quedamos sera esta
                        _selectedView = MY_CENTERS_TIMETABLE_VIEW;
                        //Desactivo la tab de asignacion
                        ultraTabControlRight.Tabs["Assignment"].Visible = false;

                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = true;

                        ultraToolbarsManager1.Tools["btnWeeklySummaryView"].SharedProps.Visible = false;
                        ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Visible = false;
                        ultraToolbarsManager1.Tools["btnJobSummaryView"].SharedProps.Visible = false;
                        cbGroupedSummary.Visible = false;
                        cbAllRequests.Visible = false;
                        ultraTabControlRight.Tabs["Filter"].Visible = true;
                        
                    }
                    else if (_typeOfUser == (int)SecurityProfileFactory.TipoUsuarioCongreso.Company)
                    {
                        _selectedView = ALL_MY_CENTERS_VIEW;
                    }

                }

                //Si iIdWorkCenter = 0 es q vuelve a Todos los centros, si no es un centro
                if (iIdWorkCenter == 0)
                {
                    // The calendar view button is enabled only when a specific center is selected.
                    ultraToolbarsManager1.Tools["btnCalendarView"].SharedProps.Enabled = false;
                }
                else
                {
                    ultraToolbarsManager1.Tools["btnCalendarView"].SharedProps.Enabled = true;
                }

                //Finally, let's refresh the lists on which the views depend
                RefreshList();
            }

            // Passes the same value, 1, as the call at the start of the method.
            Program.SetProgressBarValue(1); 

        }
    }
}
