/*
 * Part of the main MDI window: it refreshes ribbon captions with counts read from the database and
 * from the Dalbetro inbox service, opens or brings forward child forms as tabs placed right after
 * the active tab, and deletes the user's cookie files. Database reads run inside a short-lived
 * NHSession scope. The inbox caption is refreshed on each tick of timer1. The potential-employees
 * caption is refreshed only when _hasPotentialEmployees is set.
 */
namespace Neo.forms.application
{
	using System;

	using System.Drawing;
	using System.Windows.Forms;
	using IntegraDBAccess.Core;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinTabbedMdi;
	using Infragistics.Win.UltraWinToolbars;
	using Neo.classes.integration;
	
	using integradbaccess.Domain;
    using integradbaccess.DataAccess;
    using integradbaccess.util;


	public partial class MDIMain : System.Windows.Forms.Form
	{		
        /// <summary>
        /// Counts potential employees and writes the total in parentheses after the localized
        /// label, so a count of 12 gives "label (12)". When the flag is off, the caption is left
        /// unchanged.
        /// </summary>
        public void UpdatePotentialEmployeesValue()
        {
            if (_hasPotentialEmployees)
            {
                int potentialEmployees = 0;
                using (new NHSession())
                {
                    potentialEmployees = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().CountPotentialEmployees();
                }
                ultraToolbarsManager1.Ribbon.Tabs["ribbonTabProjects"].Groups["ribbonGroupPeople"].Tools[MDIMain.NAV_PA_PARTICIPANTS_POTENTIAL].SharedProps.Caption =
                    MDIMain_lbl_lblEmployeesPotential + " (" + potentialEmployees + ")";
            }
        }
        public void AddNewTab(Form form)
        {
            // When the tab limit is reached, the method returns without showing the form and gives
            // the caller no result.
            if (MaxTabsOpenedReached()) return;

            form.MdiParent = this;
            form.WindowState = FormWindowState.Maximized;
            form.Show();
            // The tab is looked up only after Show. It is then moved directly behind the currently
            // active tab instead of staying at the end.
            MdiTab tab = this.ultraTabbedMdiManager1.TabFromForm(form);
            tab.Reposition(this.ultraTabbedMdiManager1.ActiveTab, MdiTabPosition.After);
        }

        /// <summary>
        /// Matches child forms by the string form of their Tag. The first match is moved next to
        /// the active tab and activated, and the method returns true. A return of false tells the
        /// caller no such tab is open.
        /// </summary>
        public bool ActivateTab(string tag)
        {
            foreach (Form aForm in MdiChildren)
            {
                if (aForm.Tag != null && aForm.Tag.ToString() == tag)
                {
                    MdiTab tab = this.ultraTabbedMdiManager1.TabFromForm(aForm);
                    tab.Reposition(this.ultraTabbedMdiManager1.ActiveTab, MdiTabPosition.After);
                    aForm.Activate();
                    return true;
                }
            }
            return false;
        }

	
		public RibbonTab RibbonDalbetro
		{
			get 
            {
                return ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"];
            }
		}


		private void UpdateInbox()
		{
			DalbetroIntegration dalbetroIntegration = new DalbetroIntegration();

			ButtonTool tool = (ButtonTool)this.ultraToolbarsManager1.Ribbon.Tabs["ribbonTabDalbetro"].Groups["ribbonGroupInbox"].Tools[MDIMain.NAV_TRAINING_INBOX];
            // The caption is reset to the plain label first, so it stays plain when the credential
            // check fails.
            tool.SharedProps.Caption = this.MDIMain_lbl_lblTrainingInBox;

			using (NHSession nhSession = new NHSession())
			{
                Gen_SystemOption idUserOption = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ID");
                Gen_SystemOption passwordOption = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PASSWD");

                // The stored password option is held encrypted and is decrypted before it is
                // passed to the service.
                string password = RijndaelMethod.Decrypt(passwordOption.Value, "<ENCRYPTION_KEY>");

				if (dalbetroIntegration.checkUserPasswordByIdUser(idUserOption.Value, password)==1)
				{
                    int pendientes = dalbetroIntegration.getUserMensajesPendientes(idUserOption.Value, password);
                    // A result of -1 replaces the count caption with the plain label. A positive
                    // count also turns the text blue.
                    tool.SharedProps.Caption = pendientes + " " + this.MDIMain_lbl_lblInboxMessages;
                    if (pendientes == -1)
                    {
                        tool.SharedProps.Caption = this.MDIMain_lbl_lblTrainingInBox;
                    }
                    if (pendientes > 0)
                    {
                        tool.SharedProps.AppearancesSmall.Appearance.ForeColor = ColorTranslator.FromHtml("#0000FF");
                    }
				}
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
            UpdateInbox();
        }

		private void RemoveCookies()
		{
			string[] files;
			// Mono has no Cookies folder outside Windows: the path is empty and there is nothing to remove.
			if (Environment.GetFolderPath(Environment.SpecialFolder.Cookies).Length == 0) return;
			files=System.IO.Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
			// Each delete is tried on its own, so a file that cannot be removed is skipped and the
			// remaining files are still attempted.
			foreach(string file in files)
			{
				try
				{
					System.IO.File.Delete(file);
				}
				catch
				{
				}
			}
		}
	}
}
