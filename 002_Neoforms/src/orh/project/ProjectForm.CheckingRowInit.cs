/*
 * Fills in the display cells of each row of the checking grid as the grid initializes it. Two
 * one-character codes are read from the TypeBD and ResultBD cells and matched as a pair against a
 * long else-if chain. The matching branch writes the label text shown in the Type and Result cells
 * and puts an image on the Update cell. Some pairs also turn the Report cell into a button, but
 * only on the first row that reaches them, because the form fields _CopyStateZ, _CopyState1 and
 * _CopyState2 are set to true here and this handler never clears them. Rows whose ResultBD is 'X'
 * fall through to a last branch that marks them rejected, and each row that gets through the code
 * conversions ends with e.Row.Update().
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Neo.Properties;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.project
{
    public partial class ProjectForm : Form
    {

        //Revisión de tareas
        private void neoUltraGridChecking_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            // Every condition re-reads both cells and converts their text with
            // Convert.ToChar(string), which accepts only a string of exactly one character. An
            // empty string, which is what a DBNull value's ToString() gives, throws
            // FormatException, and a null Value throws on ToString() before any conversion. A bad
            // code therefore stops the handler at this first test, before any cell is changed. All
            // the pairs tested in this chain are distinct, so no two branches can match the same
            // row and their order does not change the outcome for any row.
            if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'P' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                // In each branch the Update image is set directly rather than computed from the
                // codes: check2 on this and most pairs, _16_RESTORESTARTEDSTATUS on the pairs that
                // name it, and delete2 only in the 'X' result fallback. A new pair therefore has
                // to choose its image explicitly.
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                // Each letter maps to one label wherever it appears, as TypeBD into Type or as
                // ResultBD into Result: 'P' Planning, 'R' PlanningRevision, 'O'
                // PlanningRevisionOffice, 'I' PlanningRevisionDirector, 'A' Aproving, 'N'
                // AprovingDean, 'G' DetailChanges, 'E' Execution, 'C' Closing, 'V'
                // ClosingRevision, 'H' Historic and 'X' Rejected, each as the matching
                // ProjectForm_GridChecking_state_ member.
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Planning;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'P' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'O')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Planning;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevisionOffice;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'P' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'I')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Planning;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevisionDirector;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'P' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'N')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Planning;
                // ResultBD 'N' shows the AprovingDean label. With TypeBD 'P' no Report button is
                // made, while the R-N, O-N and I-N pairs below do offer one.
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_AprovingDean;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'R' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'A')
            {
                // Example: TypeBD "R" with ResultBD "A" fails the four 'P' tests above and matches
                // here. Type shows the PlanningRevision label, Result the Aproving label and
                // Update gets check2, and the Report button is added only if no earlier row has
                // already set _CopyStateZ.
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Aproving;
                // _CopyStateZ is shared by the seven pairs R-A, R-N, R-G, O-A, O-N, I-A and I-N.
                // Only the first row matching any of them, in the order the grid raises this
                // event, gets a Report button; later matching rows still get their labels and
                // image but keep a plain Report cell. This handler only ever sets the flag to
                // true.
                if (_CopyStateZ == false)
                {
                    // Setting Style on the cell rather than on the column makes only this row's
                    // Report cell a button; the lines after it give the button its image,
                    // background, caption and centered text.
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    // On a button-style cell the Value is the text drawn on the button, so this
                    // puts the ProjectForm_GridChecking_btnReport string there as the caption.
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    // Commits the row's changed cells at once, inside the branch. The handler
                    // calls e.Row.Update() again at its end, so rows on a button path are updated
                    // twice.
                    e.Row.Update();
                    // Set only after the button is fully set up, so every later row matching one
                    // of the seven pairs skips this whole block.
                    _CopyStateZ = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'R' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'N')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_AprovingDean;
                if (_CopyStateZ == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyStateZ = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'R' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'I')
            {
                // R-I and R-O create no Report button, and neither does any pair whose result is
                // PlanningRevisionDirector or PlanningRevisionOffice. Among the 'R' pairs only the
                // A, N and G results make one.
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevisionDirector;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'R' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'O')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevisionOffice;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'R' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'G')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_DetailChanges;
                if (_CopyStateZ == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyStateZ = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'O' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'A')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionOffice;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Aproving;
                if (_CopyStateZ == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyStateZ = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'O' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                // O-P uses the _16_RESTORESTARTEDSTATUS image instead of check2. Like I-P below,
                // it creates no Report button, although O-A and O-N do.
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionOffice;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'O' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'N')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionOffice;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_AprovingDean;
                if (_CopyStateZ == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyStateZ = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'I' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'A')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionDirector;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Aproving;
                if (_CopyStateZ == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyStateZ = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'I' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionDirector;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'I' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'N')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionDirector;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_AprovingDean;
                if (_CopyStateZ == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyStateZ = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'P' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'A')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Planning;
                // P-A sits after the other 'P' pairs but behaves like them: labels and check2
                // only, with no Report button. This differs from R-A, O-A and I-A, which share its
                // Aproving result.
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Aproving;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'A' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'N')
            {
                // A-N shows the Aproving type and AprovingDean result with check2. No pair with
                // TypeBD 'A' ever creates a Report button.
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Aproving;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_AprovingDean;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'N' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'G')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_AprovingDean;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_DetailChanges;
                // _CopyState1 is a second flag, tested only by the N-G and N-E pairs. One more
                // Report button can appear on the first row with either pair, independent of the
                // one gated by _CopyStateZ.
                if (_CopyState1 == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyState1 = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'N' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'E')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_AprovingDean;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Execution;
                if (_CopyState1 == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyState1 = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'G' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'E')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_DetailChanges;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Execution;
                // _CopyState2 belongs to the G-E pair alone. With the three flags starting false,
                // at most three rows can gain a Report button in this handler: the first row with
                // a _CopyStateZ pair, the first N-G or N-E row and the first G-E row.
                if (_CopyState2 == false)
                {
                    e.Row.Cells["Report"].Style = ColumnStyle.Button;
                    e.Row.Cells["Report"].ButtonAppearance.Image = Resources._16_document;
                    e.Row.Cells["Report"].ButtonAppearance.BackColor = Color.WhiteSmoke;
                    e.Row.Cells["Report"].Value = ProjectForm_GridChecking_btnReport;
                    e.Row.Cells["Report"].ButtonAppearance.TextHAlign = HAlign.Center;
                    e.Row.Update();
                    _CopyState2 = true;
                }
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'E' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'C')
            {
                // No pair with TypeBD 'E' creates a Report button. E-C and E-V use check2, while
                // E-G, E-N, E-R and E-P further down use _16_RESTORESTARTEDSTATUS.
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Execution;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Closing;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'E' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'V')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Execution;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_ClosingRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'C' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'V')
            {
                // C-V and C-E use _16_RESTORESTARTEDSTATUS, while C-H below uses check2, so for
                // TypeBD 'C' the image depends on the result code.
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Closing;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_ClosingRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'C' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'E')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Closing;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Execution;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'V' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'H')
            {
                // V-H and C-H are the two pairs ending on the Historic label. 'H' as TypeBD
                // appears only with results 'P' and 'C' below.
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_ClosingRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Historic;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'C' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'H')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Closing;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Historic;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'V' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'C')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_ClosingRevision;
                // V-H, V-C, V-R and V-A all use check2; among the 'V' pairs only V-E further down
                // uses _16_RESTORESTARTEDSTATUS.
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Closing;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'V' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_ClosingRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'V' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'A')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_ClosingRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Aproving;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'X' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                // TypeBD 'X' is handled only with ResultBD 'P', and its Type cell gets the
                // Rejected label, the same text the fallback at the end writes into Result. With
                // any other result, TypeBD 'X' matches no branch unless ResultBD is also 'X'.
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Rejected;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'H' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources.check2;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Historic;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'H' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'C')
            {
                // H-C uses _16_RESTORESTARTEDSTATUS while H-P just above uses check2, so a
                // Historic row's image depends on its result code.
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Historic;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Closing;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'G' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'N')
            {
                // All of the following pairs use _16_RESTORESTARTEDSTATUS and none of them creates
                // a Report button: G-N, G-R, G-P, N-A, N-P, N-R, A-R, O-R, I-R and R-P, then V-E,
                // E-G, E-N, E-R and E-P.
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_DetailChanges;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_AprovingDean;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'G' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_DetailChanges;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'G' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_DetailChanges;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'N' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'A')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_AprovingDean;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Aproving;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'N' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_AprovingDean;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'N' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_AprovingDean;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'A' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Aproving;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'O' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionOffice;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'I' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionDirector;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'R' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                // R-P is the only pair with TypeBD 'R' that uses _16_RESTORESTARTEDSTATUS; the
                // other five 'R' pairs use check2.
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'V' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'E')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_ClosingRevision;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Execution;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'E' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'G')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Execution;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_DetailChanges;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'E' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'N')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Execution;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_AprovingDean;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'E' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'R')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Execution;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_PlanningRevision;
            }
            else if (Convert.ToChar(e.Row.Cells["TypeBD"].Value.ToString()) == 'E' && Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'P')
            {
                e.Row.Cells["Update"].Appearance.Image = Resources._16_RESTORESTARTEDSTATUS;
                e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Execution;
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Planning;
            }
            else if (Convert.ToChar(e.Row.Cells["ResultBD"].Value.ToString()) == 'X')
            {
                // Reached only when ResultBD is 'X' and the row matched no pair above. Since no
                // earlier branch tests ResultBD 'X', every row with that result ends up here. This
                // is the only place the handler uses the delete2 image.
                e.Row.Cells["Update"].Appearance.Image = Resources.delete2;
                // Converts the Value object directly rather than its ToString(), and the switch
                // repeats the letter-to-label mapping of the branches above to fill Type. Example:
                // TypeBD "G" with ResultBD "X" shows DetailChanges in Type, Rejected in Result and
                // the delete2 image.
                switch (Convert.ToChar(e.Row.Cells["TypeBD"].Value))
                {
                    case 'P':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Planning;
                        break;
                    case 'R':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevision;
                        break;
                    case 'I':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionDirector;
                        break;
                    case 'O':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_PlanningRevisionOffice;
                        break;
                    case 'A':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Aproving;
                        break;
                    case 'N':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_AprovingDean;
                        break;
                    case 'G':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_DetailChanges;
                        break;
                    case 'E':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Execution;
                        break;
                    case 'C':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Closing;
                        break;
                    case 'V':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_ClosingRevision;
                        break;
                    case 'H':
                        e.Row.Cells["Type"].Value = ProjectForm_GridChecking_state_Historic;
                        break;
                    // The letters 'B', 'D', 'F', 'J', 'K', 'L', 'M' and 'Q' leave the Type cell as
                    // it was, and so does any other code through default, including 'X'. The row
                    // still gets the delete2 image and the Rejected result.
                    case 'B':break;
                    case 'D': break;
                    case 'F': break;
                    case 'J': break;
                    case 'K': break;
                    case 'L': break;
                    case 'M': break;
                    case 'Q': break;
                    default:
                        break;
                }
                // Written after the switch for every TypeBD, so a rejected row always shows the
                // Rejected label in Result, even when its Type cell kept its previous content.
                e.Row.Cells["Result"].Value = ProjectForm_GridChecking_state_Rejected;
            }

            // Runs for every row that gets past the conversions. That includes rows whose pair
            // matched no branch, whose Type, Result and Update cells were left unchanged.
            e.Row.Update();
        }
    }
}
