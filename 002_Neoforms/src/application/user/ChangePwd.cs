/*
 * Lets the signed-in user change their password in a small dialog. The constructor builds the
 * controls, loads localized strings from the "labels" resource assembly and applies them. Any edit
 * in the three password boxes sets a modified flag. Save, or Return in a box, asks for
 * confirmation, runs CheckData and, only if it passes, SaveNewPassword. Close asks the same
 * question only when the flag is set.
 */
#region INTEGRA NAMESPACES
using System;
using System.Windows.Forms;
using Neo;
using integradbaccess;
using integradbaccess.Core;
using IntegraDBAccess.Core;
#endregion
#region NEO NAMESPACES
using Neo.classes.orh.user;
using NeoUtils;
#endregion

namespace Neo.forms.application.user
{
    public partial class ChangePwd : Form
    {
        private const int SQLSERVER = 0;

        /// <summary>
        /// Reads strings from the resource set named "labels" in the assembly of that name; each
        /// field below holds one of them after InitializeLabels.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private string ChangePwd_title;
        private string ChangePwd_neoTitle_Title;
        private string ChangePwd_neoTitle_Subtitle;
        private string ChangePwd_neoTxtBoxCurrent_Label;
        private string ChangePwd_neoTxtBoxNew_Label;
        private string ChangePwd_neoTxtBoxRepeat_Label;
        private string ChangePwd_btn_btnSave;
        private string ChangePwd_btn_btnClose;
        private string ChangePwd_saveBox_Title;
        private string ChangePwd_saveBox_Content;
        private string ChangePwd_saveBox_Content_OK;
        private string ChangePwd_saveBox_Content_ERROR;
        private string ChangePwd_checkData_Title;
        private string ChangePwd_checkData_Content_WrongPwd;
        private string ChangePwd_checkData_Content_RepeatPwd;
        private string ChangePwd_checkData_Content_EmptyData;

        /// <summary>
        /// Set by FormElement_Changed on any edit and cleared after a save whose input passed
        /// CheckData; btnClose_Click asks to save only while it is true.
        /// </summary>
        private bool _modified;

        public ChangePwd()
        {
            InitializeComponent();
            // Must run before LoadI18N, which copies these fields onto the controls.
            InitializeLabels();
            LoadI18N();
            // Runs after LoadI18N, so the window caption ends as Program.AppName, not the
            // localized ChangePwd_title.
            this.Text = Program.AppName;
            // Unless the company name equals this one value, the title image is removed.
            if (Program.CompanyName != "CALNEREN") this.neoTitle.TitleImage = null;

            _modified = false;
        }

        private void InitializeLabels()
        {
            // Reflection: Busquem i carreguem la informació de l'assamblea de recursos i el nom de les etiquetes
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", myAssembly);
            // Això carrega les etiquetes en la variable corresponent

            if (rm != null)
            {
                // ResourceManager.GetString returns null for a key it cannot find, so a missing
                // entry leaves that field null.
                ChangePwd_title = rm.GetString("ChangePwd_title");
                ChangePwd_neoTitle_Title = rm.GetString("ChangePwd_neoTitle_Title");
                ChangePwd_neoTitle_Subtitle = rm.GetString("ChangePwd_neoTitle_Subtitle");
                ChangePwd_neoTxtBoxCurrent_Label = rm.GetString("ChangePwd_neoTxtBoxCurrent_Label");
                ChangePwd_neoTxtBoxNew_Label = rm.GetString("ChangePwd_neoTxtBoxNew_Label");
                ChangePwd_neoTxtBoxRepeat_Label = rm.GetString("ChangePwd_neoTxtBoxRepeat_Label");
                ChangePwd_btn_btnSave = rm.GetString("ChangePwd_btn_btnSave");
                ChangePwd_btn_btnClose = rm.GetString("ChangePwd_btn_btnClose");
                ChangePwd_saveBox_Title = rm.GetString("ChangePwd_saveBox_Title");
                ChangePwd_saveBox_Content = rm.GetString("ChangePwd_saveBox_Content");
                ChangePwd_saveBox_Content_OK = rm.GetString("ChangePwd_saveBox_Content_OK");
                ChangePwd_saveBox_Content_ERROR = rm.GetString("ChangePwd_saveBox_Content_ERROR");
                ChangePwd_checkData_Title = rm.GetString("ChangePwd_checkData_Title");
                ChangePwd_checkData_Content_WrongPwd = rm.GetString("ChangePwd_checkData_Content_WrongPwd");
                ChangePwd_checkData_Content_RepeatPwd = rm.GetString("ChangePwd_checkData_Content_RepeatPwd");
                ChangePwd_checkData_Content_EmptyData = rm.GetString("ChangePwd_checkData_Content_EmptyData");
            }
        }

        private void LoadI18N()
        {
            // Replaces the placeholder texts set in InitializeComponent with the localized ones.
            this.Text = ChangePwd_title;
            neoTitle.Title = ChangePwd_neoTitle_Title;
            neoTitle.Subtitle = ChangePwd_neoTitle_Subtitle;
            neoTxtBoxCurrent.Label = ChangePwd_neoTxtBoxCurrent_Label;
            neoTxtBoxNew.Label = ChangePwd_neoTxtBoxNew_Label;
            neoTxtBoxRepeat.Label = ChangePwd_neoTxtBoxRepeat_Label;
            btnSave.Text = ChangePwd_btn_btnSave;
            btnClose.Text = ChangePwd_btn_btnClose;
        }

        #region CLICK EVENTS
        private void btnSave_Click(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("ChangePwd.btnSave_Click", integradbaccess.util.Log.DEBUG);

            if (NeoMessage.Show(2, ChangePwd_saveBox_Title, "", ChangePwd_saveBox_Content, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The session is disposed when the block ends, after both validation and the
                // update have run inside it.
                using (NHSession ses = new NHSession())
                {
                    if (CheckData())
                    {
                        SaveNewPassword();
                        // Cleared whenever validation passes, whatever UpdatePassword returned,
                        // because SaveNewPassword reports its result only by a message box.
                        _modified = false;
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("ChangePwd.btnClose_Click", integradbaccess.util.Log.DEBUG);

            // Without edits the form closes with no question.
            if (_modified)
            {
                if (NeoMessage.Show(2, ChangePwd_saveBox_Title, "", ChangePwd_saveBox_Content, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    using (NHSession ses = new NHSession())
                    {
                        // If validation fails the message from CheckData is shown and the form
                        // stays open, so the user can correct the fields.
                        if (CheckData())
                        {
                            SaveNewPassword();
                            Close();
                        }
                    }
                }
                else
                {
                    // Answering No closes the form and discards the typed passwords.
                    Close();
                }
            }
            else
            {
                Close();
            }
        }
        #endregion

        private void FormElement_Changed(object sender, EventArgs e)
        {
            // Shared by all three text boxes, so an edit in any of them counts.
            _modified = true;
        }

        #region KEYS EVENTS
        private void FormElement_KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Keys.Return has the value 13, the carriage return character that the Enter key
            // produces.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                integradbaccess.util.Log.Write("DEBUG: ChangePwd.FormElement_KeyPressed: RETURN", integradbaccess.util.Log.DEBUG);

                // Marks the key as handled before the click, so the box does not process Return
                // itself.
                e.Handled = true;
                // Goes through btnSave_Click, so Return brings up the same confirmation as the
                // button.
                btnSave.PerformClick();
            }
        }
        #endregion

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, each showing its own message:
        /// empty fields, then mismatch, then the current password against the stored one. Only the
        /// last step calls NeoUser, so bad input is rejected before any lookup.
        /// </summary>
        private bool CheckData()
        {
            integradbaccess.util.Log.Write("ChangePwd.CheckData", integradbaccess.util.Log.DEBUG);

            bool resul = true;
            //Comprobamos los campos obligatorios estén rellenos
            if ("".Equals(neoTxtBoxCurrent.Text.Trim()))
            {
                // Any one empty field gives the same single message; whitespace-only input counts
                // as empty because of Trim.
                resul = false;
            }
            else if ("".Equals(neoTxtBoxNew.Text.Trim()))
            {
                resul = false;
            }
            else if ("".Equals(neoTxtBoxRepeat.Text.Trim()))
            {
                resul = false;
            }

            if (!resul)
            {
                integradbaccess.util.Log.Write("ChangePwd.CheckData: Empty fields", integradbaccess.util.Log.DEBUG);
                NeoMessage.Show(3, ChangePwd_checkData_Title, "", ChangePwd_checkData_Content_EmptyData, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            //Comprobamos el campo nueva contraseña y repetir contraseña son iguales
            if (!neoTxtBoxNew.Text.Trim().Equals(neoTxtBoxRepeat.Text.Trim()))
            {
                integradbaccess.util.Log.Write("ChangePwd.CheckData: New password and repeat password differ", integradbaccess.util.Log.DEBUG);
                NeoMessage.Show(3, ChangePwd_checkData_Title, "", ChangePwd_checkData_Content_RepeatPwd, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            // Comprovamos la contraseña actual es correcta
            if (!NeoUser.IsOkPasswordUser(Program.User.User.Login, neoTxtBoxCurrent.Text.Trim()))
            {
                integradbaccess.util.Log.Write("ChangePwd.CheckData: Wrong current password", integradbaccess.util.Log.DEBUG);
                NeoMessage.Show(3, ChangePwd_checkData_Title, "", ChangePwd_checkData_Content_WrongPwd, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        public void SaveNewPassword()
        {
            integradbaccess.util.Log.Write("ChangePwd.SaveNewPassword", integradbaccess.util.Log.DEBUG);

            //Actualizamos el usuario
            bool result = false;
            // The trimmed value is set on the in-memory user before the update and stays set even
            // if UpdatePassword returns false; "  secret " is stored as "secret".
            Program.User.User.Password = neoTxtBoxNew.Text.Trim();
            result = NeoUser.UpdatePassword(Program.User.User.ID, Program.User.User.Password);

            // Success and failure differ only in the message text and its first argument.
            if (result)
            {
                NeoMessage.Show(2, ChangePwd_saveBox_Title, "", ChangePwd_saveBox_Content_OK, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            else
            {
                NeoMessage.Show(1, ChangePwd_saveBox_Title, "", ChangePwd_saveBox_Content_ERROR, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }
    }
}
