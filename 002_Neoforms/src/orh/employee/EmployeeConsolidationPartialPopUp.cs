/*
 * Shows a modal checklist of fields so the user can keep a subset of them. The constructor builds
 * the controls, loads localized labels from the "labels" resource assembly and applies them. A
 * caller passes a key-to-display-name dictionary to SetFields, which fills the grid with every row
 * checked. After the dialog closes, GetFields reads the same table back and returns only the
 * checked pairs. So GetFields depends on SetFields having put a table into the grid first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using ZalnoTra;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{
    public class EmployeeConsolidationPartialPopUp : Form
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The Accept and Cancel buttons are bound to DialogResult.OK and Cancel in
        /// InitializeComponent, so the caller can tell from the dialog result how the form was
        /// closed.
        /// </summary>
        private ZalnoTra.NeoTitle neoTitle;
        private ZalnoTra.NeoUltraGrid ultraGrid;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAccept;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.ultraGrid = new ZalnoTra.NeoUltraGrid();
            this.neoTitle = new ZalnoTra.NeoTitle();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(248, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAccept
            // 
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(167, 378);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 3;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            // 
            // ultraGrid
            // 
            this.ultraGrid.AllowUpdate = true;
            this.ultraGrid.AutoResizeColumns = true;
            this.ultraGrid.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid.ButtonAddVisible = false;
            this.ultraGrid.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.ultraGrid.ButtonDeleteVisible = false;
            this.ultraGrid.ButtonExcelExportVisible = false;
            this.ultraGrid.ButtonRefreshVisible = false;
            this.ultraGrid.ButtonUndoVisible = false;
            this.ultraGrid.ButtonViewVisible = false;
            this.ultraGrid.ColumnWidths = null;
            this.ultraGrid.DataSource = null;
            this.ultraGrid.FooterVisible = false;
            this.ultraGrid.GroupByBoxHidden = true;
            this.ultraGrid.HeaderLabel = "lblHeader";
            this.ultraGrid.HeaderLabelVisible = false;
            this.ultraGrid.Location = new System.Drawing.Point(0, 63);
            this.ultraGrid.Name = "ultraGrid";
            this.ultraGrid.Padding = new System.Windows.Forms.Padding(10);
            this.ultraGrid.Size = new System.Drawing.Size(335, 309);
            this.ultraGrid.TabIndex = 1;
            this.ultraGrid.ToolBarVisible = false;
            this.ultraGrid.UsePercentualWidths = true;
            // 
            // neoTitle
            // 
            this.neoTitle.BackColor = System.Drawing.Color.White;
            this.neoTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle.Location = new System.Drawing.Point(0, 0);
            this.neoTitle.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle.Name = "neoTitle";
            this.neoTitle.Size = new System.Drawing.Size(335, 60);
            this.neoTitle.Subtitle = "lblSubtitle";
            this.neoTitle.TabIndex = 0;
            this.neoTitle.TabStop = false;
            this.neoTitle.Title = "lblTitle";
            // 
            // EmployeeConsolidationPartial
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(335, 413);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraGrid);
            this.Controls.Add(this.neoTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmployeeConsolidationPartial";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EmployeeConsolidationPartial";
            this.ResumeLayout(false);
        }
        #endregion

        #region I18NCode
        /// <summary>
        /// Created in InitializeLabels. The string fields below cache its lookups until LoadI18N
        /// copies them onto the controls.
        /// </summary>
        private ResourceManager rm;
        private string EmployeeConsolidationPartial_title = null;
        private string EmployeeConsolidationPartial_neoTitle_Title = null;
        private string EmployeeConsolidationPartial_neoTitle_Subtitle = null;
        /// <summary>
        /// Used as the caption of the visible fieldName column in CreateDataTable, not as a control
        /// label.
        /// </summary>
        private string EmployeeConsolidationPartial_ultraGrid_column1 = null;
        private string EmployeeConsolidationPartial_btn_btnAccept = null;
        private string EmployeeConsolidationPartial_btn_btnCancel = null;

        #endregion

        #region Constructor
        public EmployeeConsolidationPartialPopUp()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the controls. It must also run
            // before LoadI18N, which reads the fields this call fills.
            InitializeLabels();
            LoadI18N();

            // Runs after LoadI18N, so the window caption ends up as Program.AppName instead of the
            // localized title.
            this.Text = Program.AppName;
        }

        #endregion

        #region I18N
        private void InitializeLabels()
        {
            // Load resource manager...
            rm = new ResourceManager("labels", Assembly.Load("labels"));

            if (rm != null)
            {
                // ResourceManager.GetString returns null for a missing key, so an absent resource
                // leaves the matching control text null.
                EmployeeConsolidationPartial_title = rm.GetString("EmployeeConsolidationPartial_title");
                EmployeeConsolidationPartial_neoTitle_Title = rm.GetString("EmployeeConsolidationPartial_neoTitle_Title");
                EmployeeConsolidationPartial_neoTitle_Subtitle = rm.GetString("EmployeeConsolidationPartial_neoTitle_Subtitle");
                EmployeeConsolidationPartial_ultraGrid_column1 = rm.GetString("EmployeeConsolidationPartial_ultraGrid_column1");
                EmployeeConsolidationPartial_btn_btnAccept = rm.GetString("EmployeeConsolidationPartial_btn_btnAccept");
                EmployeeConsolidationPartial_btn_btnCancel = rm.GetString("EmployeeConsolidationPartial_btn_btnCancel");
            }
        }

        private void LoadI18N()
        {
            this.Text = EmployeeConsolidationPartial_title;
            neoTitle.Title = EmployeeConsolidationPartial_neoTitle_Title;
            neoTitle.Subtitle = EmployeeConsolidationPartial_neoTitle_Subtitle;
            btnAccept.Text = EmployeeConsolidationPartial_btn_btnAccept;
            btnCancel.Text = EmployeeConsolidationPartial_btn_btnCancel;
        }
        #endregion

        #region UltraGrid
        /// <summary>
        /// The column names checkBox, fieldName and fieldKey are the names that FormatList,
        /// SetFields and GetFields use. Only fieldName gets a localized caption.
        /// </summary>
        private DataTable CreateDataTable()
        {
            DataTable xDataTable = new DataTable();

            DataColumn xDataColumn = new DataColumn();
            xDataColumn.DataType = System.Type.GetType("System.Boolean");
            xDataColumn.ColumnName = "checkBox";
            xDataColumn.Caption = "";
            xDataTable.Columns.Add(xDataColumn);

            xDataColumn = new DataColumn();
            xDataColumn.DataType = System.Type.GetType("System.String");
            xDataColumn.ColumnName = "fieldName";
            xDataColumn.Caption = EmployeeConsolidationPartial_ultraGrid_column1;
            xDataTable.Columns.Add(xDataColumn);

            xDataColumn = new DataColumn();
            xDataColumn.DataType = System.Type.GetType("System.String");
            xDataColumn.ColumnName = "fieldKey";
            xDataColumn.Caption = "";
            xDataTable.Columns.Add(xDataColumn);

            return xDataTable;
        }

        private void FormatList()
        {
            // One width per column, in table order: checkBox, fieldName, fieldKey. The key column
            // gets 0 and is hidden below.
            ultraGrid.ColumnWidths = new int[] { 10, 75, 0 };

            ultraGrid.ResetMultilineColumns();

            ultraGrid.ResetGroupByColumns();

            ultraGrid.ResetFilteredColumns();

            ultraGrid.ResetColumnsTrimming();

            ultraGrid.ResetColumnsStyle();
            ultraGrid.SetColumnsStyle(new string[] { "checkBox"}, ColumnStyle.CheckBox);

            // The display name is read-only, so the checkbox is the only thing the user changes in
            // a row.
            ultraGrid.SetColumnsActivation(new string[] { "fieldName" }, Activation.NoEdit, true);

            ultraGrid.ResetHiddenColumns();
            // The key stays in the row so GetFields can return it, even though the user never sees
            // it.
            ultraGrid.SetHiddenColumns(new string[] { "fieldKey" }, true);
        }
        #endregion

        #region Metodos publicos
        public void SetFields(Dictionary<string, string> fields)
        {
            DataTable table = CreateDataTable();
            DataRow newRow;
            foreach (string field in fields.Keys)
            {
                newRow = table.NewRow();
                // Rows start checked, so accepting without changes returns the whole input. For
                // example, {"dni":"DNI","name":"Nombre"} gives two rows, and unchecking Nombre
                // makes GetFields return {"dni":"DNI"}.
                newRow["checkBox"] = true;
                newRow["fieldName"] = fields[field];
                newRow["fieldKey"] = field;
                table.Rows.Add(newRow);
            }

            ultraGrid.DataSource = table;

            // Runs after the DataSource is assigned, so the grid has columns to style.
            FormatList();
        }

        public Dictionary<string, string> GetFields()
        {
            Dictionary<string, string> fields = new Dictionary<string,string>();

            DataTable fieldsTable = ultraGrid.DataSource;
            foreach (DataRow row in fieldsTable.Rows)
            {
                // Each row's checkBox value is set to true in SetFields, so the cast never sees an
                // unset value.
                if ((bool)row["checkBox"])
                {
                    // Keys come from the original dictionary and the key column is hidden, so they
                    // stay unique and Add does not collide.
                    fields.Add((String)row["fieldKey"], (String)row["fieldName"]);
                }
            }

            return fields;
        }
        #endregion
    }
}
