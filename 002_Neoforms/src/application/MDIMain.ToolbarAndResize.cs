/*
 * Sends toolbar clicks to ManageNavigation, stops the toolbar list dropdown and toolbar
 * navigation, and pauses form layout while a resize is in progress.
 */
using System;
using System.Windows.Forms;





using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

#region PackageName
using System.Data.Sql;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System.Security.Cryptography;


using JallaRa;



#endregion

namespace Neo.forms.application
{
	public partial class MDIMain :  Form
	{
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // ManageNavigation gets only the clicked tool's caption and key.
            this.ManageNavigation(e.Tool.SharedProps.Caption, e.Tool.Key);
        }

        private void ultraToolbarsManager1_BeforeToolbarListDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventArgs e)
        {
            // Cancelled every time, so the toolbar list dropdown never opens.
            e.Cancel = true;
        }

        private void ultraToolbarsManager1_BeforeNavigation(object sender, Infragistics.Win.UltraWinToolbars.BeforeNavigationEventArgs e)
        {
            // Also cancelled every time, so the toolbar's own navigation never runs.
            e.Cancel = true;
        }

        private void MDIMain_ResizeBegin(object sender, EventArgs e)
        {
            // Stops layout on each size step while dragging; it must be paired with ResizeEnd.
            this.SuspendLayout();
        }

        private void MDIMain_ResizeEnd(object sender, EventArgs e)
        {
            // Runs the held-back layout once, at the final size.
            this.ResumeLayout();
        }
    }
}
