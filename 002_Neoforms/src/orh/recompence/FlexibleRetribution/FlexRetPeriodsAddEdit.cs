/*
 * Shows a form for creating or editing one flexible-retribution period, with its dates, status,
 * remarks and the grid of linked products. The Load handler fills the label strings from the
 * "labels" resource assembly first, then fills the controls from currentPeriod, and only then
 * hooks the change handlers that call MarkFormDirty. Grid rows carry a hidden flag ("A" added, "X"
 * removed) and the product object itself. SaveChanges writes the period, inserts or deletes the
 * period-product relations according to each row's flag, then rebuilds the grid from the database.
 * The FormClosing handler asks to save when IsDirty is set.
 */
#region Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;

using IntegraDBAccess.Core;

using ZalnoTra;
using NeoUtils;
using Neo.forms.orh.tree;
#endregion

namespace Neo.forms.orh.recompence.FlexibleRetribution
{
    public partial class FlexRetPeriodsAddEdit : Form
    {
        #region Fields

        /// <summary>
        /// The period being edited; SaveChanges copies the control values into it.
        /// datePicker_ValueChanged reads its StartDate and EndDate to undo a bad date order.
        /// </summary>
        private Orh_Rec_FlexRetPeriod currentPeriod;

        /// <summary>
        /// Column keys shared by CreateDataTable_Products, FormatProductsGrid and the grid event
        /// handlers. Flag and Orig are hidden: Flag holds "A", "X" or nothing, and Orig holds the
        /// product object that SaveChanges and EditProduct read.
        /// </summary>
        private const string _columnName = "colName";
        private const string _columnType = "colType";
        private const string _columnPeriodicity = "colPeriodicity";
        private const string _columnFlag = "colFlag";
        private const string _columnOriginal = "colOrig";


        #endregion

        #region I18N

        //toolbar
        private string FlexRetPeriodsAddEditForm_explorerToolbar_btnSave;
        /// <summary>
        /// Every string in this region is filled by InitializeLabels. A key missing from the
        /// resource set leaves its field null.
        /// </summary>
        private string FlexRetPeriodsAddEditForm_explorerToolbar_btnRemove;

        //group box labels
        private string FlexRetPeriodsAddEditForm_groupbox_Text;
        private string FlexRetPeriodsAddEditForm_groupbox_DateFrom;
        private string FlexRetPeriodsAddEditForm_groupbox_DateTo;
        private string FlexRetPeriodsAddEditForm_groupbox_Deadline;
        private string FlexRetPeriodsAddEditForm_groupbox_Status;

        /// <summary>
        /// Used as dictionary keys in InitializeStatus, so they must be non-null and distinct from
        /// each other.
        /// </summary>
        private string FlexRetPeriodsAddEditForm_cmbActive;
        private string FlexRetPeriodsAddEditForm_cmbPlanned;
        private string FlexRetPeriodsAddEditForm_cmbHistoric;

        //grid labels
        private string FlexRetPeriodsAddEditForm_grid_Header;
        private string FlexRetPeriodsAddEditForm_grid_ColumnName;
        private string FlexRetPeriodsAddEditForm_grid_ColumnType;
        private string FlexRetPeriodsAddEditForm_grid_ColumnPeriodicity;

        /// <summary>
        /// Shown in grid cells through GetProductTypeName, GetProductPeriodicityName and
        /// GetProductStatusName.
        /// </summary>
        private string FlexRetPeriodsAddEditForm_lbl_lblProductTypeCommon;
        private string FlexRetPeriodsAddEditForm_lbl_lblProductTypeHomeRental;
        private string FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnce;
        private string FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnceEveryMonth;
        private string FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityManyEveryMonth;
        private string FlexRetPeriodsAddEditForm_lbl_lblProductStatusActive;
        private string FlexRetPeriodsAddEditForm_lbl_lblProductStatusPlanned;
        private string FlexRetPeriodsAddEditForm_lbl_lblProductStatusHistoric;

        //notes label
        private string FlexRetPeriodsAddEditForm_RemarksHeader;

        /// <summary>
        /// Messages shown by datePicker_ValueChanged when the dates fail its checks.
        /// </summary>
        private string FlexRetPeriodsAddEditForm_lbl_WrongDateOrder;
        private string FlexRetPeriodsAddEditForm_lbl_WrongDeadline;

        /// <summary>
        /// Question asked by the FormClosing handler before it saves.
        /// </summary>
        private string FlexREtPeriodsAddEditForm_lbl_SaveChanges;
        #endregion

        #region Properties

        /// <summary>
        /// Set by MarkFormDirty and cleared at the end of SaveChanges. While it is false,
        /// SaveChanges does nothing and closing the form asks no question.
        /// </summary>
        public bool IsDirty { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Loads the period by id inside its own session. The chained parameterless constructor
        /// first creates a default period, and this load then replaces it.
        /// </summary>
        public FlexRetPeriodsAddEdit(int periodId)
            : this()
        {
            using (NHSession sess = new NHSession())
            {
                Orh_Rec_FlexRetPeriodDao periodDAO = new Orh_Rec_FlexRetPeriodDao();
                currentPeriod = periodDAO.Load(periodId);
            }
        }

        /// <summary>
        /// Edits an existing period object directly, so SaveChanges changes and saves that same
        /// instance.
        /// </summary>
        public FlexRetPeriodsAddEdit(Orh_Rec_FlexRetPeriod period)
            : this()
        {
            currentPeriod = period;
        }

        /// <summary>
        /// Builds a new unsaved period: start and end set to now, status Planned, no deadline
        /// assigned. The other two constructors call this one first.
        /// </summary>
        public FlexRetPeriodsAddEdit()
        {
            InitializeComponent();

            currentPeriod = new Orh_Rec_FlexRetPeriod();
            currentPeriod.StartDate = DateTime.Now;
            currentPeriod.EndDate = DateTime.Now;
            currentPeriod.Status = Orh_Rec_FlexRetPeriod.PeriodStatus.Planned;

            this.Icon =  Neo.Properties.Resources._48_PERIOD_ICO;

        }
        #endregion

        #region Initializing

        private void InitializeLabels()
        {
            // Reads strings from the resource set named "labels" in the assembly named "labels".
            // ResourceManager.GetString returns null for a missing key.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));
            if (rm != null)
            {
                this.FlexRetPeriodsAddEditForm_explorerToolbar_btnSave = rm.GetString("FlexRetPeriodsAddEditForm_explorerToolbar_btnSave");
                this.FlexRetPeriodsAddEditForm_explorerToolbar_btnRemove = rm.GetString("FlexRetPeriodsAddEditForm_explorerToolbar_btnRemove");
                
                this.FlexRetPeriodsAddEditForm_groupbox_Text = rm.GetString("FlexRetPeriodsAddEditForm_groupbox_Text");
                this.FlexRetPeriodsAddEditForm_groupbox_DateFrom = rm.GetString("FlexRetPeriodsAddEditForm_groupbox_DateFrom");
                this.FlexRetPeriodsAddEditForm_groupbox_DateTo = rm.GetString("FlexRetPeriodsAddEditForm_groupbox_DateTo");
                this.FlexRetPeriodsAddEditForm_groupbox_Deadline = rm.GetString("FlexRetPeriodsAddEditForm_groupbox_Deadline");
                this.FlexRetPeriodsAddEditForm_groupbox_Status = rm.GetString("FlexRetPeriodsAddEditForm_groupbox_Status");

                this.FlexRetPeriodsAddEditForm_cmbActive = rm.GetString("FlexRetPeriodsAddEditForm_cmbActive");
                this.FlexRetPeriodsAddEditForm_cmbPlanned = rm.GetString("FlexRetPeriodsAddEditForm_cmbPlanned");
                this.FlexRetPeriodsAddEditForm_cmbHistoric = rm.GetString("FlexRetPeriodsAddEditForm_cmbHistoric");

                this.FlexRetPeriodsAddEditForm_grid_Header = rm.GetString("FlexRetPeriodsAddEditForm_grid_Header");
                this.FlexRetPeriodsAddEditForm_grid_ColumnName = rm.GetString("FlexRetPeriodsAddEditForm_grid_ColumnName");
                this.FlexRetPeriodsAddEditForm_grid_ColumnType = rm.GetString("FlexRetPeriodsAddEditForm_grid_ColumnType");
                this.FlexRetPeriodsAddEditForm_grid_ColumnPeriodicity = rm.GetString("FlexRetPeriodsAddEditForm_grid_ColumnPeriodicity");

                this.FlexRetPeriodsAddEditForm_lbl_lblProductTypeCommon = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductTypeCommon");
                this.FlexRetPeriodsAddEditForm_lbl_lblProductTypeHomeRental = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductTypeHomeRental");
                this.FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnce = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnce");
                this.FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnceEveryMonth = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnceEveryMonth");
                this.FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityManyEveryMonth = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityManyEveryMonth");
                this.FlexRetPeriodsAddEditForm_lbl_lblProductStatusActive = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductStatusActive");
                this.FlexRetPeriodsAddEditForm_lbl_lblProductStatusPlanned = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductStatusPlanned");
                this.FlexRetPeriodsAddEditForm_lbl_lblProductStatusHistoric = rm.GetString("FlexRetPeriodsAddEditForm_lbl_lblProductStatusHistoric");

                this.FlexRetPeriodsAddEditForm_RemarksHeader = rm.GetString("FlexRetPeriodsAddEditForm_RemarksHeader");

                this.FlexRetPeriodsAddEditForm_lbl_WrongDateOrder = rm.GetString("FlexRetPeriodsAddEditForm_lbl_WrongDateOrder");
                this.FlexRetPeriodsAddEditForm_lbl_WrongDeadline = rm.GetString("FlexRetPeriodsAddEditForm_lbl_WrongDeadline");

                this.FlexREtPeriodsAddEditForm_lbl_SaveChanges = rm.GetString("FlexREtPeriodsAddEditForm_lbl_SaveChanges");
            }
        }

        private void LoadI18N()
        {
            // The toolbar tools are looked up by key through ToolbarBtnSave and ToolbarBtnRemove,
            // so these keys must match the tools defined in InitializeComponent.
            this.ToolbarBtnSave.SharedProps.Caption = this.FlexRetPeriodsAddEditForm_explorerToolbar_btnSave;
            this.ToolbarBtnRemove.SharedProps.Caption = this.FlexRetPeriodsAddEditForm_explorerToolbar_btnRemove;

            this.ultraGroupBox1.Text = this.FlexRetPeriodsAddEditForm_groupbox_Text;
            this.datePickerFrom.Label = this.FlexRetPeriodsAddEditForm_groupbox_DateFrom;
            this.datePickerTo.Label = this.FlexRetPeriodsAddEditForm_groupbox_DateTo;
            this.datePickerDeadline.Label = this.FlexRetPeriodsAddEditForm_groupbox_Deadline;
            this.lblStatus.Text = this.FlexRetPeriodsAddEditForm_groupbox_Status;

            this.productsGrid.HeaderLabel = this.FlexRetPeriodsAddEditForm_grid_Header;

            this.lblNotes.Text = this.FlexRetPeriodsAddEditForm_RemarksHeader;
        }

        private void InitializeStatus()
        {
            // Maps each translated status text to its enum value. Dictionary.Add throws if any two
            // texts are equal or if one is null, for example when a resource key is missing.
            Dictionary<string, Orh_Rec_FlexRetPeriod.PeriodStatus> comboValues = new Dictionary<string, Orh_Rec_FlexRetPeriod.PeriodStatus>();                        
            comboValues.Add(this.FlexRetPeriodsAddEditForm_cmbActive, Orh_Rec_FlexRetPeriod.PeriodStatus.Active);
            comboValues.Add(this.FlexRetPeriodsAddEditForm_cmbPlanned, Orh_Rec_FlexRetPeriod.PeriodStatus.Planned);
            comboValues.Add(this.FlexRetPeriodsAddEditForm_cmbHistoric, Orh_Rec_FlexRetPeriod.PeriodStatus.Historic);

            // Binding the dictionary shows each Key as text and uses each Value as SelectedValue.
            // SelectedStatus relies on this to move between the enum and the combo.
            cmbStatus.DataSource = new BindingSource(comboValues, null);
            cmbStatus.DisplayMember = "Key";
            cmbStatus.ValueMember = "Value";

            if (currentPeriod == null)
                return;


            // Selects the combo entry whose Value equals the period's status. For a new period
            // that entry is Planned.
            this.SelectedStatus = currentPeriod.Status; 
        }

        private void InitializeGrid()
        {            
            // The grid's automatic column sizing is turned off so that the width array in
            // FormatProductsGrid takes effect.
            productsGrid.AutoResizeColumns = false;
            productsGrid.DataSource = CreateDataTable_Products();
            FormatProductsGrid();
        }

        private void FormatProductsGrid()
        {
            // The flag and product-object columns stay in the data but are hidden; the three
            // visible columns are made read-only.
            productsGrid.SetHiddenColumns(new string[] { _columnFlag, _columnOriginal }, true);            
            productsGrid.SetColumnsActivation(new string[] { _columnName, _columnType, _columnPeriodicity }, Activation.Disabled, true);
            productsGrid.SetColumnsHAlign(new string[] { _columnType }, HAlign.Center);
            productsGrid.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            productsGrid.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
            productsGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // There is one entry per column, in the order CreateDataTable_Products adds them: name
            // 50, type 25, periodicity 25, then 0 for the hidden flag and object columns. The
            // visible entries add up to 100.
            int[] widths = new int[] { 50, 25, 25, 0, 0};

            productsGrid.ColumnWidths = widths;
        }

        /// <summary>
        /// Builds the grid's table with the three visible columns and the two hidden ones, then
        /// fills it from the database. It also runs after every save to discard the row flags.
        /// </summary>
        private DataTable CreateDataTable_Products()
        {
            DataTable dataTable = new DataTable();
            DataColumn dataColumn;

            dataColumn = new DataColumn();
            dataColumn.ColumnName = _columnName;
            dataColumn.Caption = this.FlexRetPeriodsAddEditForm_grid_ColumnName;
            dataTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.ColumnName = _columnType;
            dataColumn.Caption = this.FlexRetPeriodsAddEditForm_grid_ColumnType;
            dataTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.ColumnName = _columnPeriodicity;
            dataColumn.Caption = this.FlexRetPeriodsAddEditForm_grid_ColumnPeriodicity;
            dataTable.Columns.Add(dataColumn);

            //flag
            dataColumn = new DataColumn();
            dataColumn.ColumnName = _columnFlag;
            dataTable.Columns.Add(dataColumn);

            //original data objects
            dataColumn = new DataColumn();
            dataColumn.ColumnName = _columnOriginal;
            // Typed as the product class, so a cell holds the whole domain object rather than
            // text.
            dataColumn.DataType = typeof(Orh_Rec_FlexRetProduct);
            dataTable.Columns.Add(dataColumn);

            FillProductsDataTable(dataTable);

            return dataTable;
        }

        private void FillProductsDataTable(DataTable dataTable)
        {
            // Loads the period-product relations whose key part PeriodID matches the current
            // period. Rows loaded here get no flag, so SaveChanges leaves their relations alone.
            if (currentPeriod == null) return;

            using (NHSession sess = new NHSession())
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("ID.PeriodID", currentPeriod.ID);
                
                R_Rec_FlexRetPeriod_FlexRetProductDao rel_productPeriodDao = new R_Rec_FlexRetPeriod_FlexRetProductDao();
                IList<R_Rec_FlexRetPeriod_FlexRetProduct> rels = rel_productPeriodDao.ListByProperties(args);
                
                DataRow row;
                foreach(R_Rec_FlexRetPeriod_FlexRetProduct rel in rels)
                {                    
                    row = dataTable.NewRow();
                    row[_columnName] = rel.Product.Name;
                    row[_columnOriginal] = rel.Product;
                    // Type and periodicity are turned into translated text; an enum value with no
                    // case makes the helper throw and stops the load.
                    row[_columnType] = GetProductTypeName(rel.Product.Type);
                    row[_columnPeriodicity] = GetProductPeriodicityName(rel.Product.Periodicity);
                    dataTable.Rows.Add(row);
                }
            }
        }

        private void InitializeDates()
        {
            // Copies the period's values into the pickers. This runs before the ValueChanged
            // handlers are attached, so it neither marks the form dirty nor triggers the date
            // checks.
            if (currentPeriod == null) return;

            this.datePickerFrom.Value = currentPeriod.StartDate;
            this.datePickerTo.Value = currentPeriod.EndDate;
            this.datePickerDeadline.Value = currentPeriod.Deadline;
        }

        private void InitializeNotes()
        {
            if (currentPeriod == null) return;

            this.tbNotes.Text = currentPeriod.Remarks;
        }
        #endregion

        #region Toolbar buttons

        /// <summary>
        /// Fetches the tool by the key that InitializeComponent gave it.
        /// </summary>
        private ButtonTool ToolbarBtnSave
        {
            get { return (ButtonTool)this.ultraToolbarsManager.Tools["btnSave"]; }
        }

        private ButtonTool ToolbarBtnRemove
        {
            get { return (ButtonTool)this.ultraToolbarsManager.Tools["btnRemove"]; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Casts the picker value straight to DateTime, so this expects the From and To pickers to
        /// always hold a date.
        /// </summary>
        private DateTime DateFrom
        {
            get { return (DateTime)datePickerFrom.Value; }
            set { datePickerFrom.Value = value; }
        }

        private DateTime DateTo
        {
            get { return (DateTime)datePickerTo.Value; }
            set { datePickerTo.Value = value; }
        }

        /// <summary>
        /// Unlike DateFrom and DateTo, the deadline may be empty: "as DateTime?" gives null when
        /// the picker has no date, and setting null clears it.
        /// </summary>
        private DateTime? Deadline
        {
            get { return datePickerDeadline.Value as DateTime?; }
            set { datePickerDeadline.Value = value; }
        }

        private Orh_Rec_FlexRetPeriod.PeriodStatus SelectedStatus
        {
            // Unboxes the combo's Value, which InitializeStatus bound to the enum values.
            get { return (Orh_Rec_FlexRetPeriod.PeriodStatus)cmbStatus.SelectedValue; }
            set { cmbStatus.SelectedValue = value; }
        }

        private Neo.forms.application.MDIMain MainForm
        {
            // This is null when the form is not hosted in an MDIMain, and EditProduct would then
            // throw on its first use.
            get { return this.ParentForm as Neo.forms.application.MDIMain; }
        }
        #endregion

        #region Grid 

        /// <summary>
        /// Yields the selected top-level rows lazily, one at a time as the caller iterates.
        /// </summary>
        private IEnumerable<UltraGridRow> GetSelectedRows()
        {
            foreach (UltraGridRow row in productsGrid.Rows)
            {
                if (row.Selected)
                    yield return row;
            }
        }
        #endregion

        #region Products edit

        /// <summary>
        /// Opens the product editor as a tab in the main window. The tag includes the product id,
        /// for example "FlexRetProductForm-42", so a second request for the same product
        /// reactivates the existing tab instead of opening a new one.
        /// </summary>
        private void EditProduct(int productID)
        {
            using (NHSession sess = new NHSession()) 
            {
                Orh_Rec_FlexRetProductDao productDao = new Orh_Rec_FlexRetProductDao();
                Orh_Rec_FlexRetProduct product = productDao.Load(productID);

                string formTag = string.Format("FlexRetProductForm-{0}", productID);

                if (!MainForm.ActivateTab(formTag))
                {
                    FlexRetProductForm prodForm = new FlexRetProductForm(product);
                    prodForm.Text = product.Name;
                    prodForm.Tag = formTag;                    
                    MainForm.AddNewTab(prodForm);
                }
            }
        }
        #endregion

        #region Events
        private void FlexRetPeriodsAddEdit_Load(object sender, EventArgs e)
        {
            // Labels must be read before anything uses them. InitializeStatus needs them as
            // dictionary keys, and the grid needs them for captions and cell text.
            InitializeLabels();
            LoadI18N();
            InitializeStatus();
            InitializeDates();
            InitializeGrid();
            InitializeNotes();

            // Handlers are attached only after the controls are filled, so loading never sets
            // IsDirty.
            this.tbNotes.TextChanged += tbNotes_TextChanged;
            this.datePickerFrom.ValueChanged += datePicker_ValueChanged;
            this.datePickerTo.ValueChanged += datePicker_ValueChanged;
            this.datePickerDeadline.ValueChanged += datePicker_ValueChanged;
            this.cmbStatus.SelectedValueChanged += cmbStatus_SelectedValueChanged;
        }
        private void cmbStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            MarkFormDirty();
        }

        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            MarkFormDirty();

            // Example: From 10 March and To 5 March shows the date-order message and restores the
            // period's stored start and end dates. These are the values last loaded or saved, not
            // the previous entries in the pickers.
            if (this.DateFrom > this.DateTo)
            {
                NeoMessage.Show(1, Program.AppName, "", FlexRetPeriodsAddEditForm_lbl_WrongDateOrder, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                DateFrom = currentPeriod.StartDate;
                DateTo = currentPeriod.EndDate;
            }
            // Comparisons with a null deadline are false in C#, so an empty deadline always
            // passes. Example: From 1 March, To 31 March, deadline 5 April shows the deadline
            // message and clears the deadline.
            if (this.Deadline < this.DateFrom || this.Deadline > this.DateTo)
            {
                NeoMessage.Show(1, Program.AppName, "", FlexRetPeriodsAddEditForm_lbl_WrongDeadline, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                Deadline = null;
            }          
        }

        private void tbNotes_TextChanged(object sender, EventArgs e)
        {
            MarkFormDirty();
        }

        private void MarkFormDirty()
        {
            IsDirty = true;
            // Adds the "*" prefix to the title only once; for example "Period" becomes "*Period".
            // SaveChanges removes that first character again.
            if (!this.Text.StartsWith("*"))
                this.Text = this.Text.Insert(0, "*");
        }

        private void productsGrid_addEvent(object sender, EventArgs e)
        {
            // Opens the product picker modally; the products the user chooses come back through
            // FlexRetProductsAccepted.
            TreeDialog dlgTree = new TreeDialog(TreeDialog.Type.FlexRetProducts);
            dlgTree.FlexRetProductsAccepted += TreeDialog_FlexRetProductsAccepted;
            dlgTree.ShowDialog();
            
        }

        private void TreeDialog_FlexRetProductsAccepted(object sender, TreeDialog.FlexRetProductsAcceptEventArgs e)
        {
            if (e.SelectedProducts.Count == 0)
                return;

            // Collects the ids of every product already in the grid, including rows flagged for
            // removal, so a product is never added twice.
            List<int> alreadyAdded = new List<int>();
            Orh_Rec_FlexRetProduct prodOrig;
            foreach (UltraGridRow row in productsGrid.Rows)
            {
                prodOrig = (Orh_Rec_FlexRetProduct)row.Cells[_columnOriginal].Value;
                alreadyAdded.Add(prodOrig.ID);
            }


            UltraGridRow addedRow;
            foreach(Orh_Rec_FlexRetProduct product in e.SelectedProducts)
            {
                if (!alreadyAdded.Contains(product.ID))
                {
                    addedRow = productsGrid.AddRow();
                    addedRow.Cells[_columnName].Value = product.Name;
                    addedRow.Cells[_columnType].Value = GetProductTypeName(product.Type);
                    addedRow.Cells[_columnPeriodicity].Value = GetProductPeriodicityName(product.Periodicity);
                    addedRow.Cells[_columnOriginal].Value = product;
                    // "A" makes SaveChanges insert a relation for this row.
                    addedRow.Cells[_columnFlag].Value = "A";

                    productsGrid.SetRowAddedImage(addedRow);

                    //this will force saving even if only new products are added
                    MarkFormDirty();
                }
            }

            // Formatting is applied again so the newly added rows get the hidden and read-only
            // column settings.
            FormatProductsGrid();
        }

        private void productsGrid_deleteEvent(object sender, EventArgs e)
        {
            foreach (UltraGridRow row in GetSelectedRows())            
            {
                // The row stays in the grid, showing the deleted image, until the save rebuilds
                // the table. "X" makes SaveChanges delete its relation.
                row.Cells[_columnFlag].Value = "X";

                productsGrid.SetRowDeletedImage(row);

                MarkFormDirty();
            }
            
        }

        private void productsGrid_viewEvent(object sender, EventArgs e)
        {            
            // Only the first selected row is opened; the return ends the loop after it.
            foreach(UltraGridRow row in GetSelectedRows())
            {
                Orh_Rec_FlexRetProduct product = (Orh_Rec_FlexRetProduct)row.Cells[_columnOriginal].Value;
                EditProduct(product.ID);
                return;
            }
        }

        public void SaveChanges()
        {
            if (!IsDirty) return;

            using (NHSession sess = new NHSession())
            {
                // Runs only when the form is dirty. The period is saved before the relations so
                // that a new period has the ID used to build each relation key.
                if (currentPeriod == null)
                        currentPeriod = new Orh_Rec_FlexRetPeriod();

                currentPeriod.StartDate = this.DateFrom;
                currentPeriod.EndDate = this.DateTo;                
                currentPeriod.Deadline = this.Deadline;
                currentPeriod.Status = this.SelectedStatus;
                currentPeriod.Remarks = this.tbNotes.Text;

                Orh_Rec_FlexRetPeriodDao dao = new Orh_Rec_FlexRetPeriodDao();
                dao.Save(currentPeriod);

                Orh_Rec_FlexRetProduct prodOrig;
                R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID id;
                R_Rec_FlexRetPeriod_FlexRetProduct rel;
                foreach (UltraGridRow row in this.productsGrid.Rows)
                {
                    prodOrig = (Orh_Rec_FlexRetProduct)row.Cells[_columnOriginal].Value;
                    id = new R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID(currentPeriod.ID, prodOrig.ID);
                    rel = new R_Rec_FlexRetPeriod_FlexRetProduct(id);

                    // Rows without a flag are left as they are. "A" inserts and "X" deletes the
                    // relation keyed by period ID and product ID.
                    switch (row.Cells[_columnFlag].Value as string)
                    {
                        case "A": 
                            new R_Rec_FlexRetPeriod_FlexRetProductDao().Insert(rel); 
                            break;
                        case "X": 
                            new R_Rec_FlexRetPeriod_FlexRetProductDao().Delete(rel); 
                            break;
                    }

                }

                // Flushes the session before it is disposed so that the period and relation
                // changes are written.
                NHSession.FlushSession();
            }

            //reinitialize grid for correct rows for modifications
            productsGrid.DataSource = CreateDataTable_Products();
            FormatProductsGrid();

            // Removes the leading "*" that MarkFormDirty added.
            this.Text = this.Text.Substring(1);
            
            IsDirty = false;
        }

        private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Only btnSave is handled; other tool keys do nothing here.
            switch(e.Tool.Key)
            {
                case "btnSave":
                    SaveChanges();
                    break;

            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Maps a product status to its translated label and throws ArgumentException for any value
        /// without a case.
        /// </summary>
        private string GetProductStatusName(Orh_Rec_FlexRetProduct.ProductStatus status)
        {
            switch (status)
            {
                case Orh_Rec_FlexRetProduct.ProductStatus.Active: return this.FlexRetPeriodsAddEditForm_lbl_lblProductStatusActive;
                case Orh_Rec_FlexRetProduct.ProductStatus.Historic: return this.FlexRetPeriodsAddEditForm_lbl_lblProductStatusHistoric;
                case Orh_Rec_FlexRetProduct.ProductStatus.Planned: return this.FlexRetPeriodsAddEditForm_lbl_lblProductStatusPlanned;
                default: throw new ArgumentException("status");
            }
        }

        /// <summary>
        /// Maps a product type to its translated label. Only Common and HomeRental have cases; any
        /// other value throws.
        /// </summary>
        private string GetProductTypeName(Orh_Rec_FlexRetProduct.ProductType type)
        {
            switch (type)
            {
                case Orh_Rec_FlexRetProduct.ProductType.Common: return this.FlexRetPeriodsAddEditForm_lbl_lblProductTypeCommon;
                case Orh_Rec_FlexRetProduct.ProductType.HomeRental: return this.FlexRetPeriodsAddEditForm_lbl_lblProductTypeHomeRental;
                default: throw new ArgumentException("type");
            }
        }

        /// <summary>
        /// Maps a product periodicity to its translated label; any value without a case throws.
        /// </summary>
        private string GetProductPeriodicityName(Orh_Rec_FlexRetProduct.ProductPeriodicity periodicity)
        {
            switch (periodicity)
            {
                case Orh_Rec_FlexRetProduct.ProductPeriodicity.Once: return this.FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnce;
                case Orh_Rec_FlexRetProduct.ProductPeriodicity.OnceEveryMonth: return this.FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityOnceEveryMonth;
                case Orh_Rec_FlexRetProduct.ProductPeriodicity.ManyEveryMonth: return this.FlexRetPeriodsAddEditForm_lbl_lblProductPeriodicityManyEveryMonth;
                default: throw new ArgumentException("periodicity");
            }
        }

        #endregion

        #region Form events
        private void FlexRetPeriodsAddEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when there are unsaved changes and the close did not come from
            // Application.Exit. Yes saves and then closes, No closes and discards the changes, and
            // Cancel keeps the form open.
            if (IsDirty && e.CloseReason != CloseReason.ApplicationExitCall)
            {
                DialogResult response = NeoMessage.Show(2, Program.AppName, "", FlexREtPeriodsAddEditForm_lbl_SaveChanges, this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);

                if (response == System.Windows.Forms.DialogResult.Yes)
                {
                    SaveChanges();
                }
                else if (response == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;      
                }                
            }
        }
        #endregion
    }
}
