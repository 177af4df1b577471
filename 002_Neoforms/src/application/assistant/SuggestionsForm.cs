/*
 * Shows a window where the signed-in user types a suggestion and sends it through a
 * DalbetroIntegration call. The constructor builds the designer controls, loads localized strings
 * from the "labels" resource assembly into fields and copies them onto the controls. It then fills
 * the user and company labels from system options, or with "DEMO" when Program.IsDemo is set. On
 * Send, the handler rejects blank text, asks for confirmation, re-reads the company option,
 * submits login, company and trimmed text, and reports success or failure from the call's boolean
 * result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZalnoTra;
using NeoUtils;
using System.Resources;
using System.Reflection;
using integradbaccess.Domain;
using Neo.classes.integration;

namespace Neo.forms.application.assistant
{
    public class SuggestionsForm : Form
    {
        #region Controls
        /// <summary>
        /// Owns toolTip1, which is created with this container, so disposing the container also
        /// releases the tooltip.
        /// </summary>
        private IContainer components;
        private NeoTitle neoTitle1;
        private TextBox tbSuggestion;
        private Label lblEnterSuggestion;
        private Button btnSend;
        private Button btnClose;
        private Label lblUserName;
        private Label lblCompany;
        private Label lblUserNameValue;
        private Label lblCompanyValue;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private ToolTip toolTip1;
        #endregion Controls

        #region Recursos multi-idioma
        /// <summary>
        /// Filled by InitializeLabels and read by LoadI18N and btnSend_Click; any key absent from
        /// the resources leaves its field null.
        /// </summary>
        ResourceManager rm;
        string SuggestionsForm_neoTitle_title;
        string SuggestionsForm_neoTitle_subtitle;
        string SuggestionsForm_btn_btnSend;
        string SuggestionsForm_btn_btnSend_tooltip;
        string SuggestionsForm_btn_btnClose;
        string SuggestionsForm_btn_btnClose_tooltip;
        string SuggestionsForm_lbl_lblUserName;
        string SuggestionsForm_lbl_lblCompany;
        string SuggestionsForm_lbl_lblEnterSuggestion;
        string SuggestionsForm_lbl_lblDescriptionLong;
        /// <summary>
        /// These message strings are shown only by btnSend_Click, not assigned to controls by
        /// LoadI18N.
        /// </summary>
        string SuggestionsForm_str_strSuretoSend;
        string SuggestionsForm_str_strErrorNoInternet;
        string SuggestionsForm_str_strErrorService;
        string SuggestionsForm_str_strSuggestion;
        string SuggestionsForm_str_SentOK;
        string SuggestionsForm_str_EnterSuggestion;
        string SuggestionsForm_str_SentError;
        #endregion Recursos multi-idioma

        /// <summary>
        /// Releases the container-owned components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codigo generado por el Diseñador de Windows Forms
        /// <summary>
        /// The texts set here are placeholders; LoadI18N overwrites the caption, title, buttons,
        /// labels and group header. tbSuggestion is limited to 1000 typed characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionsForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.tbSuggestion = new System.Windows.Forms.TextBox();
            this.lblEnterSuggestion = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblUserNameValue = new System.Windows.Forms.Label();
            this.lblCompanyValue = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(527, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            this.neoTitle1.TitleImage = ((System.Drawing.Image)(resources.GetObject("neoTitle1.TitleImage")));
            // 
            // tbSuggestion
            // 
            this.tbSuggestion.Location = new System.Drawing.Point(12, 92);
            this.tbSuggestion.MaxLength = 1000;
            this.tbSuggestion.Multiline = true;
            this.tbSuggestion.Name = "tbSuggestion";
            this.tbSuggestion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSuggestion.Size = new System.Drawing.Size(480, 190);
            this.tbSuggestion.TabIndex = 1;
            // 
            // lblEnterSuggestion
            // 
            this.lblEnterSuggestion.AutoSize = true;
            this.lblEnterSuggestion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblEnterSuggestion.Location = new System.Drawing.Point(10, 76);
            this.lblEnterSuggestion.Name = "lblEnterSuggestion";
            this.lblEnterSuggestion.Size = new System.Drawing.Size(143, 13);
            this.lblEnterSuggestion.TabIndex = 2;
            this.lblEnterSuggestion.Text = "Introduce tu sugerencia";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(344, 382);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(440, 382);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(11, 27);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(66, 13);
            this.lblUserName.TabIndex = 5;
            this.lblUserName.Text = "lblUserName";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(11, 48);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(62, 13);
            this.lblCompany.TabIndex = 6;
            this.lblCompany.Text = "lblCompany";
            // 
            // lblUserNameValue
            // 
            this.lblUserNameValue.AutoSize = true;
            this.lblUserNameValue.Location = new System.Drawing.Point(91, 27);
            this.lblUserNameValue.Name = "lblUserNameValue";
            this.lblUserNameValue.Size = new System.Drawing.Size(92, 13);
            this.lblUserNameValue.TabIndex = 7;
            this.lblUserNameValue.Text = "lblUserNameValue";
            // 
            // lblCompanyValue
            // 
            this.lblCompanyValue.AutoSize = true;
            this.lblCompanyValue.Location = new System.Drawing.Point(91, 48);
            this.lblCompanyValue.Name = "lblCompanyValue";
            this.lblCompanyValue.Size = new System.Drawing.Size(88, 13);
            this.lblCompanyValue.TabIndex = 8;
            this.lblCompanyValue.Text = "lblCompanyValue";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.lblCompanyValue);
            this.ultraGroupBox1.Controls.Add(this.lblUserName);
            this.ultraGroupBox1.Controls.Add(this.lblUserNameValue);
            this.ultraGroupBox1.Controls.Add(this.lblEnterSuggestion);
            this.ultraGroupBox1.Controls.Add(this.lblCompany);
            this.ultraGroupBox1.Controls.Add(this.tbSuggestion);
            this.ultraGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.Name = "Tahoma";
            appearance1.FontData.SizeInPoints = 8.5F;
            this.ultraGroupBox1.HeaderAppearance = appearance1;
            this.ultraGroupBox1.Location = new System.Drawing.Point(12, 77);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(503, 293);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "Sugerencia";
            // 
            // SuggestionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(527, 415);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SuggestionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SuggestionsForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion Codigo generado por el Diseñador de Windows Forms


        /// <summary>
        /// Constructor
        /// </summary>
        public SuggestionsForm()
        {

            InitializeComponent();
            // Must run before LoadI18N, which only copies the fields this fills; reversing the
            // order would leave every localized text null.
            InitializeLabels();

            LoadI18N();

            this.Icon = Neo.Properties.Resources._16_EMAIL_SEND_ICO;

            // Demo mode skips the database entirely and shows fixed placeholder values.
            if (!Program.IsDemo)
            {
                // Both option loads happen inside one session, which is closed when the using
                // block ends.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    integradbaccess.DataAccess.Gen_SystemOptionDao dao = new integradbaccess.DataAccess.Gen_SystemOptionDao();
                    Gen_SystemOption opUser = dao.Load("CALNEREN_DALBETROUSER_LOGIN");
                    Gen_SystemOption opCompany = dao.Load("CALNEREN_DALBETROUSER_COMPANY");

                    // Only the Value of each option is displayed; these labels are not read back
                    // when sending.
                    lblUserNameValue.Text = opUser.Value;
                    lblCompanyValue.Text = opCompany.Value;
                }
            }
            else
            {
                lblUserNameValue.Text = "DEMO";
                lblCompanyValue.Text = "DEMO";
            }
        }

        /// <summary>
        /// Inicializacion de textos multi-idioma
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load throws if no assembly named "labels" can be resolved, so the form
            // cannot be constructed without it.
            System.Reflection.Assembly ensamblado = Assembly.Load("labels");
            rm = new ResourceManager("labels", ensamblado);
            if (rm != null)
            {
                this.SuggestionsForm_neoTitle_title = rm.GetString("SuggestionsForm_neoTitle_title");
                this.SuggestionsForm_neoTitle_subtitle = rm.GetString("SuggestionsForm_neoTitle_subtitle");
                this.SuggestionsForm_btn_btnSend = rm.GetString("SuggestionsForm_btn_btnSend");
                this.SuggestionsForm_btn_btnSend_tooltip = rm.GetString("SuggestionsForm_btn_btnSend_tooltip");
                this.SuggestionsForm_btn_btnClose = rm.GetString("SuggestionsForm_btn_btnClose");
                this.SuggestionsForm_btn_btnClose_tooltip = rm.GetString("SuggestionsForm_btn_btnClose_tooltip");
                this.SuggestionsForm_lbl_lblUserName = rm.GetString("SuggestionsForm_lbl_lblUserName");
                this.SuggestionsForm_lbl_lblCompany = rm.GetString("SuggestionsForm_lbl_lblCompany");
                this.SuggestionsForm_lbl_lblEnterSuggestion = rm.GetString("SuggestionsForm_lbl_lblEnterSuggestion");
                this.SuggestionsForm_lbl_lblDescriptionLong = rm.GetString("SuggestionsForm_lbl_lblDescriptionLong");
                this.SuggestionsForm_str_strSuretoSend = rm.GetString("SuggestionsForm_str_strSuretoSend");
                this.SuggestionsForm_str_strErrorNoInternet = rm.GetString("SuggestionsForm_str_strErrorNoInternet");
                this.SuggestionsForm_str_strErrorService = rm.GetString("SuggestionsForm_str_strErrorService");
                this.SuggestionsForm_str_strSuggestion = rm.GetString("SuggestionsForm_str_strSuggestion");
                this.SuggestionsForm_str_SentOK = rm.GetString("SuggestionsForm_str_SentOK");
                this.SuggestionsForm_str_EnterSuggestion = rm.GetString("SuggestionsForm_str_EnterSuggestion");
                this.SuggestionsForm_str_SentError = rm.GetString("SuggestionsForm_str_SentError");
            }
        }

        /// <summary>
        /// Carga de recursos multi-idioma
        /// </summary>
        private void LoadI18N()
        {
            // The window caption and the header title share the same resource string.
            this.Text = SuggestionsForm_neoTitle_title;
            this.neoTitle1.Title = SuggestionsForm_neoTitle_title;
            this.neoTitle1.Subtitle = SuggestionsForm_neoTitle_subtitle;
            this.btnSend.Text = SuggestionsForm_btn_btnSend;
            this.btnClose.Text = SuggestionsForm_btn_btnClose;
            this.lblUserName.Text = SuggestionsForm_lbl_lblUserName;
            this.lblCompany.Text = SuggestionsForm_lbl_lblCompany;
            this.lblEnterSuggestion.Text = SuggestionsForm_lbl_lblEnterSuggestion;
            this.ultraGroupBox1.Text = SuggestionsForm_str_strSuggestion;
            // Tooltips are registered on toolTip1 rather than set on the buttons themselves.
            this.toolTip1.SetToolTip(this.btnSend, SuggestionsForm_btn_btnSend_tooltip);
            this.toolTip1.SetToolTip(this.btnClose, SuggestionsForm_btn_btnClose_tooltip);
        }

        /// <summary>
        /// Evento de pulsacion de boton enviar sugerencia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty: "   " trims to length 0, so the user is
            // prompted and nothing is sent.
            if (this.tbSuggestion.Text.Trim().Length == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, this.SuggestionsForm_str_EnterSuggestion);
                return;
            }

            // Any answer other than Yes leaves the form open with the text untouched.
            if (NeoMessage.ShowQuestion(Program.AppName, this.SuggestionsForm_str_strSuretoSend) == DialogResult.Yes)
            {
                integradbaccess.DataAccess.Gen_SystemOptionDao dao;
                Gen_SystemOption op2;
                // The company is read again here in its own short session, which closes before the
                // remote call is made.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    dao = new integradbaccess.DataAccess.Gen_SystemOptionDao();
                    op2 = dao.Load("CALNEREN_DALBETROUSER_COMPANY");
                }

                DalbetroIntegration ei = new DalbetroIntegration();
                // The login comes from Program.User rather than from the option shown in the
                // label; the text is trimmed again so surrounding whitespace is not submitted. The
                // returned bool alone decides which message appears.
                bool ok = ei.insertOpinionEmagRRHH(Program.User.User.Login, op2.Value, tbSuggestion.Text.Trim());
                if (ok)
                    NeoMessage.ShowInfo(Program.AppName, SuggestionsForm_str_SentOK);
                else
                    NeoMessage.ShowInfo(Program.AppName, SuggestionsForm_str_SentError);
            }
        }

        /// <summary>
        /// Evento de pulsacion de boton cerrar ventana
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes the window without sending; any typed text is discarded.
            this.Close();
        }
    }
}
