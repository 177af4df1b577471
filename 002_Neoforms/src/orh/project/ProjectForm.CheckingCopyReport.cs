/*
 * Builds a Word-compatible RTF report for one action plan item and saves it where the user
 * chooses. The default file name gets a prefix that depends on the item's state character. The
 * report text is then fetched from the data access layer inside a session and written as ASCII
 * bytes, and the user may open the saved file afterwards. Errors while fetching or writing are
 * shown as a message instead of being thrown, and a null item only shows an error.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;


using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.project
{
    public partial class ProjectForm : Form
    {
        /// <summary>
        /// Genera el informe del copys back y lo muestra
        /// </summary>
        private void neoUltraGridChecking_GenerateCopyReport(Prj_ActionPlanItem copy)
        {   
            Log.Write("ProjectForm.ultraToolbarsManager1_buttonReportClick");

            if (copy != null)
            {
                string rtfFile;
                SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

                // States other than '1', '2' and 'Z' use the bare item name with no prefix.
                switch (copy.State)
                {
                    case '1':
                        saveFileDialog.FileName = ProjectForm_CopyBackAproving + copy.Name;
                        break;
                    case '2':
                        saveFileDialog.FileName = ProjectForm_CopyBackDetailChanges + copy.Name;
                        break;
					case 'Z':
						saveFileDialog.FileName = ProjectForm_CopyBackPlanning + copy.Name;
						break;
                    default:
                        saveFileDialog.FileName = copy.Name;
                        break;
                }

                // The single filter entry matches both .doc and .rtf files, but the content
                // written is always RTF text.
                saveFileDialog.Filter = "Word(*.doc)|*.doc;*.rtf";
                saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

                if (saveFileDialog.ShowDialog(this)==DialogResult.OK)
                {
                    // The cursor is only raised after the user confirms the dialog. The catch
                    // below absorbs any exception, so the matching DecWaitCursor runs after both
                    // success and failure.
                    Program.IncWaitCursor();
                    try
                    {
                        using (NHSession session = new NHSession())
                        {
                            // The session is disposed before the file is written, so it only
                            // covers the report query.
                            rtfFile = new Prj_ActionPlanItemDao().GetCustomReportRTF (copy.ID, "SyrerenRTFReport");
                        }
                        // When no report comes back, nothing is written and no message is shown.
                        if (rtfFile != null)
                        {
                            Encoding ASCIIEncoding = Encoding.ASCII;
                            // ASCII encoding writes one byte per character.
                            byte[] encodedBytes = ASCIIEncoding.GetBytes(rtfFile);

                            string FilePath = saveFileDialog.FileName;
                            // FileMode.Create replaces any file already at the chosen path.
                            FileStream fileStream = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
                            fileStream.Write(encodedBytes, 0, encodedBytes.Length);
                            fileStream.Close();

                            if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", ProjectForm_report_ConfirmOpenReportFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                // The file is checked again before a process is started with its
                                // path as the file name.
                                if (File.Exists(saveFileDialog.FileName))
                                {
                                    Process process = new Process();
                                    process.StartInfo.FileName = saveFileDialog.FileName; 
                                    process.Start();
                                }
                            }
                        }
                    }
                    catch
                    {
                        NeoUtils.NeoMessage.ShowError(Program.AppName, ProjectForm_str_ErrorLoadCopy);
                    }

                    Program.DecWaitCursor();
                }
            }
            else
            {
                NeoUtils.NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorGenerateReport);
            }
        }
    }
}
