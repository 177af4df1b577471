/*
 * Event handlers for the assistant form's picture boxes, link labels and buttons, each of which
 * opens or focuses another window. The picture-box handlers and the five administration links
 * reuse an open MDI child whose Tag string matches and create a new maximized child only when none
 * is found, so the Tag works as the key that keeps one instance of each kind open. The
 * job-creation link opens its dialog only while the count of active jobs is below a limit stored
 * encrypted in a system option. The demo button exits the application and launches the executable
 * again with a DEMO argument.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using IntegraDBAccess.Core;
using Neo.forms.orh.job;
using NeoUtils;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Neo.forms.orh.employee;
using Neo.forms.application.administration;
using Neo.forms.application.homepage;
using System.Net.Mail;

namespace Neo.forms.application.assistant
{
	public partial class AssistantForm : Form
	{
		private void pictureBoxBCN_Click(object sender, EventArgs e)
		{
			Form frmNewOnline = new WebBrowserForm(Neo.Properties.Resources.BCN_ICO,"www.partner-one.example");

			MDIMain frmMDIMain = null;
			// Scans every open form and keeps the last MDIMain found, which becomes the parent of
			// the browser child.
			foreach (Form frm in Application.OpenForms)
			{
				if (frm is MDIMain)
				{
					frmMDIMain = (MDIMain)frm;
				}
			}

			// The "CCB" tag is what identifies an already open browser for this picture box, so a
			// second click focuses it instead of opening a duplicate.
			foreach (Form f in frmMDIMain.MdiChildren)
			{
				if (f.Tag.ToString() == "CCB")
				{
					f.Activate();
					return;
				}
			}

			frmNewOnline.MdiParent = frmMDIMain;
			frmNewOnline.WindowState = FormWindowState.Maximized;
			frmNewOnline.Text = "Partner One";
			frmNewOnline.Tag = "CCB";
			frmNewOnline.Show();
			
		}

		private void pictureBoxCCZ_Click(object sender, EventArgs e)
		{
			Form frmNewOnline = new WebBrowserForm(Neo.Properties.Resources.CCZ_ICO, "www.partner-two.example");

            MDIMain frmMDIMain = null;
			foreach (Form frm in Application.OpenForms)
			{
				if (frm is MDIMain)
				{
					frmMDIMain = (MDIMain)frm;
				}
			}

			// Same reuse rule as the other picture box, keyed on "CCZ", so each of the two
			// browsers can have at most one child open through these handlers.
			foreach (Form f in frmMDIMain.MdiChildren)
			{
				if (f.Tag.ToString() == "CCZ")
				{
					f.Activate();
					return;
				}
			}

			frmNewOnline.MdiParent = frmMDIMain;
			frmNewOnline.WindowState = FormWindowState.Maximized;
			frmNewOnline.Text = "Partner Two";
			frmNewOnline.Tag = "CCZ";
			frmNewOnline.Show();
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opened modally, so this form waits until the dialog closes.
			var frmNewEmployeeAndJob = new NewEmployeeAndJobForm(ParentForm);

			frmNewEmployeeAndJob.ShowDialog();
		}

		private void lnkLabelConfig1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var strNavName = "NAV_ADMINISTRATION";

			var exists = false;

			// All five administration handlers share this "NAV_ADMINISTRATION" key, so any of
			// these links brings up the same single administration window.
			foreach (Form frm in ParentForm.MdiChildren)
			{
				if (frm.Tag.ToString() == strNavName)
				{
				    frm.Activate();
					exists = true;
					break;
				}
			}

			if (!exists)
			{
				// The search runs over ParentForm's children, but the new form is attached to this
				// form's MdiParent.
				var frmNewAdmin = new AdmItemsForm
				{
					WindowState = FormWindowState.Maximized,
					MdiParent = MdiParent,
					Tag = strNavName
				};
				frmNewAdmin.Show();
			}
		}

		private void lnkLabelConfig2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var strNavName = "NAV_ADMINISTRATION";

			var exists = false;

			foreach (Form frm in ParentForm.MdiChildren)
			{
				if (frm.Tag.ToString() == strNavName)
				{
					frm.Activate();
					exists = true;
					break;
				}
			}

			if (!exists)
			{
				var frmNewAdmin = new AdmItemsForm
				{
					WindowState = FormWindowState.Maximized,
					MdiParent = MdiParent,
					Tag = strNavName
				};
				frmNewAdmin.Show();
			}
		}

		private void lnkLabelConfig3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var strNavName = "NAV_ADMINISTRATION";

			var exists = false;

			foreach (Form frm in ParentForm.MdiChildren)
			{
				if (frm.Tag.ToString() == strNavName)
				{
					frm.Activate();
					exists = true;
					break;
				}
			}

			if (!exists)
			{
				var frmNewAdmin = new AdmItemsForm
				{
					WindowState = FormWindowState.Maximized,
					MdiParent = MdiParent,
					Tag = strNavName
				};
				frmNewAdmin.Show();
			}
		}

		private void lnkLabelConfig2_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var strNavName = "NAV_ADMINISTRATION";

			var exists = false;

			foreach (Form frm in ParentForm.MdiChildren)
			{
				if (frm.Tag.ToString() == strNavName)
				{
					frm.Activate();
					exists = true;
					break;
				}
			}

			if (!exists)
			{
				var frmNewAdmin = new AdmItemsForm
				{
					WindowState = FormWindowState.Maximized,
					MdiParent = MdiParent,
					Tag = strNavName
				};
				frmNewAdmin.Show();
			}
		}

		private void linkLabelConfig5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var strNavName = "NAV_ADMINISTRATION";

			var exists = false;

			foreach (Form frm in ParentForm.MdiChildren)
			{
				if (frm.Tag.ToString() == strNavName)
				{
					frm.Activate();
					exists = true;
					break;
				}
			}

			if (!exists)
			{
				var frmNewAdmin = new AdmItemsForm
				{
					WindowState = FormWindowState.Maximized,
					MdiParent = MdiParent,
					Tag = strNavName
				};
				frmNewAdmin.Show();
			}
		}

		private void lnkJobCreateDirectly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			int nVacants;

			// The session scope covers only the count and the option lookup, and it is disposed
			// before the dialog opens.
			using (new NHSession())
			{
				nVacants = new Orh_Job_JobDao().CountActiveJobs();

				//get the max vacants
				var systemOption = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
				// The stored value must decrypt to an integer limit; any other text stops here
				// with an error message.
				var MaxVacantsDecrypt = RijndaelMethod.Decrypt(systemOption.Value, "DECRYPTION_KEY_PLACEHOLDER");

				int vacantsLicense;
				if (!Int32.TryParse(MaxVacantsDecrypt, out vacantsLicense))
				{
					NeoMessage.ShowError(Program.AppName, AssistantForm_str_strFraudulentAttempt);
					return;
				}

				// Example: with a limit of 10, ten active jobs block creation and show the limit
				// in place of "$1", while nine allow it.
				if (nVacants >= vacantsLicense)
				{
					NeoMessage.ShowInfo(Program.AppName, AssistantForm_str_strMaxJobsReached.Replace("$1", MaxVacantsDecrypt));
					return;
				}
			}

			var frmJobNewForm = new JobNewForm(ParentForm, 0, 'A', true);
			frmJobNewForm.ShowDialog();
		}

		private void btnVideo_Click(object sender, EventArgs e)
		{
            try
            {
				var strUrl = "http://www.youtube.com/watch?v=2xWmDyFQ8DM";
				// Hands the fixed address to the shell, which opens it with the default handler;
				// any exception is swallowed, so a failure to launch is silent.
				System.Diagnostics.Process.Start(strUrl);
            }
            catch
            {
                //do not log
            }
		}

		private void btnDemo_Click(object sender, EventArgs e)
		{
			//we need to close the app to be able to start a new one
			Application.Exit();

			// Application.Exit closes the forms and returns, so these lines still run and start
			// the new instance with the DEMO argument.
			var processStartInfo = new System.Diagnostics.ProcessStartInfo();
			processStartInfo.FileName = Application.ExecutablePath;
			processStartInfo.Arguments = "DEMO";
			var proc = new System.Diagnostics.Process();
			proc.StartInfo = processStartInfo;
			proc.Start(); //Start a new instance
		}

		protected override void Dispose(bool disposing)
		{
			// components is the designer's container; disposing it releases the controls it owns
			// before the base form cleans up.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
