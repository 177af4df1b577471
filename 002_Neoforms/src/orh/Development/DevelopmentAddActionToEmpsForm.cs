/*
 * Shows a dialog that collects a description and expected results for a development action and
 * lets the user tick employees in a tree. The constructor builds the controls, reads localized
 * strings from a "labels" resource assembly into fields, copies them onto the controls, and then
 * fills the tree with one checkbox node per employee under a single bold root. The order of these
 * calls matters: LoadI18N and LoadEmpsTree both read the string fields, so InitializeLabels must
 * run first. Accept checks the input before closing with an OK result, and GetCheckedEmpIds turns
 * the ticked nodes back into employee ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.Domain;
using System.Drawing;
using integradbaccess.Core;

namespace Neo.forms.orh.development
{
    /// <summary>
    /// Clase para añadir una accion del desarrollo
    /// </summary>
    public class DevelopmentAddActionToEmpsForm : System.Windows.Forms.Form
    {
        #region DesignerParameters
        /// <summary>
        /// Container for designer components such as toolTip1; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Labels

        #region I18N

        /// <summary>
        /// Resource manager created in InitializeLabels; every localized string field below is
        /// filled from it.
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// Localized texts; ResourceManager.GetString returns null for a missing key, so a missing
        /// entry leaves its control text empty.
        /// </summary>
        private string DevelopmentAddActionToEmpsForm_btn_Accept;
        private string DevelopmentAddActionToEmpsForm_btn_Accept_Tooltip;
        private string DevelopmentAddActionToEmpsForm_btn_Cancel;
        private string DevelopmentAddActionToEmpsForm_btn_Cancel_Tooltip;
        private string DevelopmentAddActionToEmpsForm_lbl_lblAction;
        private string DevelopmentAddActionToEmpsForm_lbl_lblDescription;
        private string DevelopmentAddActionToEmpsForm_lbl_lblexpectedResults;
        private string DevelopmentAddActionToEmpsForm_lbl_lblSelectEmps;
        private string DevelopmentAddActionToEmpsForm_lbl_lblTitle;
        private string DevelopmentAddActionToEmpsForm_lbl_lblSubTitle;
        private string DevelopmentAddActionToEmpsForm_lbl_lblEmps;
        private string DevelopmentAddActionToEmpsForm_lbl_lblEnterDescription;

        /// <summary>
        /// Message shown when Accept is pressed with no employee ticked.
        /// </summary>
        private string DevelopmentAddActionToEmpsForm_lbl_lblMustSelectEmployees;

        #endregion

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label lblExpectedResults;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblSelectEmps;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Public so the caller can read the entered text after the dialog has closed.
        /// </summary>
        public ZalnoTra.NeoTextBox tbDescription;
        public ZalnoTra.NeoTextBox tbExpectedResults;
        /// <summary>
        /// Employee tree; GetCheckedEmpIds reads the children of RootNodes[0].
        /// </summary>
        public ZalnoTra.NeoUltraTree neoUltraTree1;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="empsList">lista de empleados</param>
        public DevelopmentAddActionToEmpsForm(List<Orh_Emp_Employee> empsList)
        {
            // Must run first, because the later steps set properties on the controls created here.
            InitializeComponent();
            // Fills the string fields that LoadI18N and the tree's root caption depend on.
            InitializeLabels();
            // Loads de internationalized labels
            LoadI18N();

            // Sorts the caller's list in place while building the tree.
            LoadEmpsTree(empsList);

            Icon = Properties.Resources._16_AWARD_ADD_ICO;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Base dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components are released only on an explicit Dispose, not when the call comes
            // from finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region I18N

        /// <summary>
        /// Initializes the i18n.
        /// </summary>
        private void InitializeLabels()
        {
            // Loads the resource set with base name "labels" from the assembly named "labels";
            // Assembly.Load throws if that assembly cannot be found.
            rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));

            if (rm != null)
            {
                DevelopmentAddActionToEmpsForm_btn_Accept = rm.GetString("DevelopmentAddActionToEmpsForm_btn_Accept");
                DevelopmentAddActionToEmpsForm_btn_Accept_Tooltip = rm.GetString("DevelopmentAddActionToEmpsForm_btn_Accept_Tooltip");
                DevelopmentAddActionToEmpsForm_btn_Cancel = rm.GetString("DevelopmentAddActionToEmpsForm_btn_Cancel");
                DevelopmentAddActionToEmpsForm_btn_Cancel_Tooltip = rm.GetString("DevelopmentAddActionToEmpsForm_btn_Cancel_Tooltip");
                DevelopmentAddActionToEmpsForm_lbl_lblAction = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblAction");
                DevelopmentAddActionToEmpsForm_lbl_lblDescription = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblDescription");
                DevelopmentAddActionToEmpsForm_lbl_lblexpectedResults = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblexpectedResults");
                DevelopmentAddActionToEmpsForm_lbl_lblSelectEmps = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblSelectEmps");
                DevelopmentAddActionToEmpsForm_lbl_lblTitle = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblTitle");
                DevelopmentAddActionToEmpsForm_lbl_lblEmps = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblEmps");
                DevelopmentAddActionToEmpsForm_lbl_lblEnterDescription = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblEnterDescription");
                DevelopmentAddActionToEmpsForm_lbl_lblSubTitle = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblSubTitle");
                DevelopmentAddActionToEmpsForm_lbl_lblMustSelectEmployees = rm.GetString("DevelopmentAddActionToEmpsForm_lbl_lblMustSelectEmployees");
            }
        }

        /// <summary>
        /// Loads the i18 n.
        /// </summary>
        private void LoadI18N()
        {
            btnAccept.Text = DevelopmentAddActionToEmpsForm_btn_Accept;
            btnCancel.Text = DevelopmentAddActionToEmpsForm_btn_Cancel;
            toolTip1.SetToolTip(btnAccept, DevelopmentAddActionToEmpsForm_btn_Accept_Tooltip);
            toolTip1.SetToolTip(btnCancel, DevelopmentAddActionToEmpsForm_btn_Cancel_Tooltip);
            ultraGroupBox1.Text = DevelopmentAddActionToEmpsForm_lbl_lblAction;
            lblDescription.Text = DevelopmentAddActionToEmpsForm_lbl_lblDescription;
            lblExpectedResults.Text = DevelopmentAddActionToEmpsForm_lbl_lblexpectedResults;
            lblSelectEmps.Text = DevelopmentAddActionToEmpsForm_lbl_lblSelectEmps;
            // Clears the window caption; the heading is shown by neoTitle1 instead.
            this.Text = "";
            neoTitle1.Title = DevelopmentAddActionToEmpsForm_lbl_lblTitle;
            neoTitle1.Subtitle = DevelopmentAddActionToEmpsForm_lbl_lblSubTitle;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the emps tree.
        /// </summary>
        /// <param name="empsList">The emps list.</param>
        private void LoadEmpsTree(List<Orh_Emp_Employee> empsList)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            rootNode.Text = DevelopmentAddActionToEmpsForm_lbl_lblEmps;
            rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            // Tags use the form "<id>-<kind>"; the root uses id 0 and kind R.
            rootNode.Tag = "0-R"; // zero deppartment, R as root node
            rootNode.Expanded = true;

            rootNode.LeftImages.Add(Properties.Resources._16_FOLDER_USER_GREEN);

            // Orders employees by surname ascending with the comparer from the DAO; the designer
            // sets the tree's Sort to None, so nodes stay in this order.
            empsList.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));

            foreach (Orh_Emp_Employee e in empsList)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode empNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                empNode.Text = e.Surname;
                // For employee ID 42 the Tag is "42-E" and the Key is "42".
                empNode.Tag = e.ID.ToString() + "-E"; // emp id, E as employee node
                // The Key holds only the id, so GetCheckedEmpIds can convert it straight back to
                // an int.
                empNode.Key = e.ID.ToString(); // emp id
                // Only employee nodes get a checkbox; the root node keeps the default style.
                empNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

                empNode.LeftImages.Add(Properties.Resources._16_USER_GREEN);

                rootNode.Nodes.Add(empNode);
            }

            // The root is attached only after all its children are in place.
            neoUltraTree1.RootNodes.Add(rootNode);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Validates in order: description first, then selection. Each failure shows a message and
        /// keeps the dialog open.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // no data
            if (tbDescription.Text.Trim() == "")
            {
                // A description made only of whitespace counts as empty; the expected results box
                // is not checked.
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DevelopmentAddActionToEmpsForm_lbl_lblEnterDescription);
                return;
            }
                        
            // checks that at least one employee is selected
            if (GetCheckedEmpIds().Count == 0)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DevelopmentAddActionToEmpsForm_lbl_lblMustSelectEmployees);
                return;
            }
                

            // Accept closes the form with an OK result; the caller reads the text boxes and
            // GetCheckedEmpIds afterwards.
            this.DialogResult = DialogResult.OK;
            // When the form is shown modally, setting DialogResult already closes it; Close also
            // ends a form shown non-modally.
            this.Close();
        }

        /// <summary>
        /// Leaves DialogResult unset; a modal form closed this way reports Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // just close the form
            this.Close();
        }

        #endregion

        #region Getters & Setters

        /// <summary>
        /// Gets the list of ids of the checked employees
        /// </summary>
        /// <returns>int list</returns>
        public List<int> GetCheckedEmpIds()
        {
            // Ids come back in tree order, that is, by surname; the list is empty when nothing is
            // ticked.
            List<int> list = new List<int>();

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in neoUltraTree1.RootNodes[0].Nodes)
            {
                // Only fully checked nodes count; Unchecked and Indeterminate are skipped.
                if (tn.CheckedState == CheckState.Checked)
                {
                    // Converts the Key back to the employee id, so "42" becomes 42.
                    list.Add(Convert.ToInt32(tn.Key));
                }
            }

            return list;
        }

        #endregion

        #region Codigo generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override neoUltraTree1_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevelopmentAddActionToEmpsForm));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblExpectedResults = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblSelectEmps = new System.Windows.Forms.Label();
            this.tbExpectedResults = new ZalnoTra.NeoTextBox();
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.tbDescription = new ZalnoTra.NeoTextBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.lblExpectedResults);
            this.ultraGroupBox1.Controls.Add(this.lblDescription);
            this.ultraGroupBox1.Controls.Add(this.lblSelectEmps);
            this.ultraGroupBox1.Controls.Add(this.tbExpectedResults);
            this.ultraGroupBox1.Controls.Add(this.neoUltraTree1);
            this.ultraGroupBox1.Controls.Add(this.tbDescription);
            this.ultraGroupBox1.Location = new System.Drawing.Point(13, 74);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(438, 393);
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "Accion de desarrollo";
            // 
            // lblExpectedResults
            // 
            this.lblExpectedResults.AutoSize = true;
            this.lblExpectedResults.Location = new System.Drawing.Point(15, 107);
            this.lblExpectedResults.Name = "lblExpectedResults";
            this.lblExpectedResults.Size = new System.Drawing.Size(113, 13);
            this.lblExpectedResults.TabIndex = 3;
            this.lblExpectedResults.Text = "Resultados esperados";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(15, 25);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(61, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Descripción";
            // 
            // lblSelectEmps
            // 
            this.lblSelectEmps.AutoSize = true;
            this.lblSelectEmps.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectEmps.Location = new System.Drawing.Point(15, 201);
            this.lblSelectEmps.Name = "lblSelectEmps";
            this.lblSelectEmps.Size = new System.Drawing.Size(58, 13);
            this.lblSelectEmps.TabIndex = 3;
            this.lblSelectEmps.Text = "Empleados";
            // 
            // tbExpectedResults
            // 
            this.tbExpectedResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExpectedResults.BackColor = System.Drawing.Color.Transparent;
            this.tbExpectedResults.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbExpectedResults.HorizontalMultilineLayout = true;
            this.tbExpectedResults.Label = "";
            this.tbExpectedResults.LabelWidth = 0;
            this.tbExpectedResults.Location = new System.Drawing.Point(17, 120);
            this.tbExpectedResults.Margin = new System.Windows.Forms.Padding(0);
            this.tbExpectedResults.MaxLength = 32767;
            this.tbExpectedResults.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbExpectedResults.Multiline = true;
            this.tbExpectedResults.Name = "tbExpectedResults";
            this.tbExpectedResults.PasswordBox = false;
            this.tbExpectedResults.ReadOnly = false;
            this.tbExpectedResults.Size = new System.Drawing.Size(402, 63);
            this.tbExpectedResults.TabIndex = 1;
            // 
            // neoUltraTree1
            // 
            this.neoUltraTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.neoUltraTree1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTree1.ButtonAddVisible = false;
            this.neoUltraTree1.ButtonDeleteVisible = false;
            this.neoUltraTree1.ButtonExcelExportVisible = false;
            this.neoUltraTree1.ButtonFindVisible = false;
            this.neoUltraTree1.ButtonRefreshVisible = false;
            this.neoUltraTree1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoUltraTree1.HeaderLabel = "";
            this.neoUltraTree1.HeaderLabelVisible = false;
            this.neoUltraTree1.Location = new System.Drawing.Point(18, 217);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            appearance3.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            neoUltraTree1_Override.SelectedNodeAppearance = appearance3;
            neoUltraTree1_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.neoUltraTree1.Override = neoUltraTree1_Override;
            this.neoUltraTree1.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTree1.RootNodes")));
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Row;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(402, 159);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
            this.neoUltraTree1.TabIndex = 2;
            this.neoUltraTree1.ToolBarVisible = false;
            // 
            // tbDescription
            // 
            this.tbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDescription.BackColor = System.Drawing.Color.Transparent;
            this.tbDescription.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbDescription.HorizontalMultilineLayout = true;
            this.tbDescription.Label = "";
            this.tbDescription.LabelWidth = 0;
            this.tbDescription.Location = new System.Drawing.Point(17, 39);
            this.tbDescription.Margin = new System.Windows.Forms.Padding(0);
            this.tbDescription.MaxLength = 32767;
            this.tbDescription.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.PasswordBox = false;
            this.tbDescription.ReadOnly = false;
            this.tbDescription.Size = new System.Drawing.Size(402, 55);
            this.tbDescription.TabIndex = 0;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(282, 477);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 4;
            this.btnAccept.Text = "Aceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(376, 477);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.neoTitle1.Size = new System.Drawing.Size(463, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            // 
            // DevelopmentAddActionToEmpsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(463, 509);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DevelopmentAddActionToEmpsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DevelopmentAddActionToEmpsForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
