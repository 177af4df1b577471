/*
 * Shows flexible-retribution products as a tree on the left and a read-only grid on the right,
 * with a toolbar that filters by status and opens or creates product cards in the MDI parent. The
 * views combo picks a status or 0 for all, RefreshTree rebuilds the tree for it, and selecting a
 * tree node fills the grid through RefreshList and FormatList and sets the toolbar through
 * RefreshMenuOptions. Selecting a grid row goes the other way: LocateProductInTree selects the
 * matching tree node while _searchingNode keeps the grid from being reloaded. Double-clicking a
 * product node, the grid's view event and the Edit button all load the product in a short
 * NHSession and open or reactivate its card through CreateProductCard. The form must be an MDI
 * child of MDIMain, since card handling casts ParentForm to that type.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using Neo.classes.tree;
using Neo.forms.application;
using integradbaccess;
using integradbaccess.Domain;
using integradbaccess.util;
using integradbaccess.DataAccess;
#endregion

namespace Neo.forms.orh.recompence.FlexibleRetribution
{
    /// <summary>
    /// Holds no product data of its own: every refresh reads products through
    /// Orh_Rec_FlexRetProductDao inside a new NHSession and rebuilds the grid's DataTable from
    /// scratch.
    /// </summary>
    public class FlexRetProductStructForm : Form
    {
        #region columnsNames
        /// <summary>
        /// Column keys shared by the DataTable built in CreateDataTable_Products, the layout calls
        /// in FormatList and the row lookups in the selection handlers; the ID column is hidden but
        /// is how a grid row is matched to a tree node.
        /// </summary>
        private const string _columnProductID = "columnProductID";
        private const string _columnProductName = "columnProductName";
        private const string _columnProductStatus = "columnProductStatus";
        private const string _columnProductType = "columnProductType";
        private const string _columnProductPeriodicity = "columnProductPeriodicity"; 
        #endregion

        #region private declarations

        //Resource manager initialization
        private System.Resources.ResourceManager rm;

        //Variables to store labels from labels.resx
        private string FlexRetProductStructForm_explorerToolbar_btnAdd, FlexRetProductStructForm_explorerToolbar_btnActions, FlexRetProductStructForm_explorerToolbar_btnChangeStatusToActive, FlexRetProductStructForm_explorerToolbar_btnChangeStatusToHistoric, FlexRetProductStructForm_explorerToolbar_btnChangeStatusToPlanned, FlexRetProductStructForm_explorerToolbar_cbViews, FlexRetProductStructForm_explorerToolbar_btnSearch, FlexRetProductStructForm_lbl_lblAllProducts, FlexRetProductStructForm_lbl_activeProducts, FlexRetProductStructForm_lbl_historicProducts, FlexRetProductStructForm_lbl_plannedProducts, FlexRetProductStructForm_lbl_lblNewProduct;
        /// <summary>
        /// Localized texts read once by InitializeLabels; ResourceManager.GetString gives null for
        /// a missing key, and LoadI18N, the grid captions and the name helpers then use that null
        /// as it is.
        /// </summary>
        private string FlexRetProductStructForm_grid_columnProductName, FlexRetProductStructForm_grid_columnProductStatus, FlexRetProductStructForm_grid_columnProductType, FlexRetProductStructForm_grid_columnProductPeriodicity, FlexRetProductStructForm_lbl_lblProductPeriodicityManyEveryMonth, FlexRetProductStructForm_lbl_lblProductPeriodicityOnce;
        private string FlexRetProductStructForm_lbl_lblProductPeriodicityOnceEveryMonth, FlexRetProductStructForm_lbl_lblActive, FlexRetProductStructForm_lbl_lblHistoric, FlexRetProductStructForm_lbl_lblPlanned, FlexRetProductStructForm_lbl_lblProductTypeCommon, FlexRetProductStructForm_lbl_lblProductTypeHomeRental;
        private string FlexRetProductStructForm_explorerToolbar_btnDeleteProduct, FlexRetProductStructForm_explorerToolbar_btnEditProduct;     

        //Distinguishes between user-entered searches and programmatic searches
        private bool _searchingNode;  
        #endregion

        #region private properties
        /// <summary>
        /// Each toolbar property looks its tool up by key on every access, so it works only after
        /// InitializeComponent has filled ultraToolbarsManager1.Tools, and the keys here must match
        /// the ones registered there.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.ComboBoxTool ToolbarCbViews
        {
            get { return (Infragistics.Win.UltraWinToolbars.ComboBoxTool)this.ultraToolbarsManager1.Tools["cbViews"]; }
        }
        private Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarBtnAdd
        {
            get { return (Infragistics.Win.UltraWinToolbars.ButtonTool)this.ultraToolbarsManager1.Tools["btnAdd"]; }
        }
        private Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolbarBtnActions
        {
            get { return (Infragistics.Win.UltraWinToolbars.PopupMenuTool)this.ultraToolbarsManager1.Tools["btnActions"]; }
        }
        private Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarBtnSearch
        {
            get { return (Infragistics.Win.UltraWinToolbars.ButtonTool)this.ultraToolbarsManager1.Tools["btnSearch"]; }
        }
        private Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarBtnChangeStatusToActive
        {
            get { return (Infragistics.Win.UltraWinToolbars.ButtonTool)this.ultraToolbarsManager1.Tools["btnChangeStatusToActive"]; }
        }
        private Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarBtnChangeStatusToHistoric
        {
            get { return (Infragistics.Win.UltraWinToolbars.ButtonTool)this.ultraToolbarsManager1.Tools["btnChangeStatusToHistoric"]; }
        }
        private Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarBtnChangeStatusToPlanned
        {
            get { return (Infragistics.Win.UltraWinToolbars.ButtonTool)this.ultraToolbarsManager1.Tools["btnChangeStatusToPlanned"]; }
        }
        private Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarBtnDelete
        {
            get { return (Infragistics.Win.UltraWinToolbars.ButtonTool)this.ultraToolbarsManager1.Tools["btnDeleteProduct"]; }
        }

        private Infragistics.Win.UltraWinToolbars.ButtonTool ToolbarBtnEdit
        {
            get { return (Infragistics.Win.UltraWinToolbars.ButtonTool)this.ultraToolbarsManager1.Tools["btnEditProduct"]; }
        }
        /// <summary>
        /// Shortcuts to the grid and tree hosted inside the explorer control; the rest of the form
        /// reaches both through these or through neoUltraExplorer1 directly.
        /// </summary>
        private ZalnoTra.NeoUltraGrid ProductsGrid
        {
            get { return this.neoUltraExplorer1.explorerGrid; }
        }
        private ZalnoTra.NeoUltraTree ProductsTree
        {
            get { return this.neoUltraExplorer1.explorerTree; }
        }
       
        #endregion

        #region constructor
        /// <summary>
        /// The order is required: the toolbar properties need the tools InitializeComponent
        /// creates, and LoadI18N and LoadViewsList read label fields that InitializeLabels fills.
        /// The constructor does not call RefreshTree itself; the tree is built from the cbViews
        /// ToolValueChanged handler or by a caller of the public RefreshTree.
        /// </summary>
        public FlexRetProductStructForm()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            this.Icon = Properties.Resources._16_PRODUCT_ICO;

            // Column sizing is then left to the widths and AutoFitStyle that FormatList applies on
            // each refresh.
            this.neoUltraExplorer1.explorerGrid.AutoResizeColumns = false;

            // Runs after InitializeComponent has attached the ToolValueChanged handler, so that
            // handler is in place when the combo's selection is set.
            this.LoadViewsList();
        }
        #endregion
        /// <summary>
        /// Reads every label of this form from the resource set named labels in the assembly named
        /// labels, for the thread's current UI culture, and keeps them in fields for the life of
        /// the form.
        /// </summary>
        private void InitializeLabels()
        {
            //Loading labels from resource file
            rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));


            if ((rm != null))
            {
                this.FlexRetProductStructForm_explorerToolbar_btnAdd = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnAdd");
                this.FlexRetProductStructForm_explorerToolbar_btnActions = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnActions");
                this.FlexRetProductStructForm_explorerToolbar_btnChangeStatusToActive = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnChangeStatusToActive");
                this.FlexRetProductStructForm_explorerToolbar_btnChangeStatusToHistoric = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnChangeStatusToHistoric");
                this.FlexRetProductStructForm_explorerToolbar_btnChangeStatusToPlanned = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnChangeStatusToPlanned");
                this.FlexRetProductStructForm_explorerToolbar_cbViews = rm.GetString("FlexRetProductStructForm_explorerToolbar_cbViews");
                this.FlexRetProductStructForm_explorerToolbar_btnSearch = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnSearch");
                this.FlexRetProductStructForm_lbl_lblAllProducts = rm.GetString("FlexRetProductStructForm_lbl_lblAllProducts");
                this.FlexRetProductStructForm_lbl_activeProducts = rm.GetString("FlexRetProductStructForm_lbl_activeProducts");
                this.FlexRetProductStructForm_lbl_historicProducts = rm.GetString("FlexRetProductStructForm_lbl_historicProducts");
                this.FlexRetProductStructForm_lbl_plannedProducts = rm.GetString("FlexRetProductStructForm_lbl_plannedProducts");
                this.FlexRetProductStructForm_lbl_lblNewProduct = rm.GetString("FlexRetProductStructForm_lbl_lblNewProduct");
                this.FlexRetProductStructForm_grid_columnProductName = rm.GetString("FlexRetProductStructForm_grid_columnProductName");
                this.FlexRetProductStructForm_grid_columnProductStatus = rm.GetString("FlexRetProductStructForm_grid_columnProductStatus");
                this.FlexRetProductStructForm_grid_columnProductType = rm.GetString("FlexRetProductStructForm_grid_columnProductType");
                this.FlexRetProductStructForm_grid_columnProductPeriodicity = rm.GetString("FlexRetProductStructForm_grid_columnProductPeriodicity");
                this.FlexRetProductStructForm_lbl_lblProductPeriodicityManyEveryMonth = rm.GetString("FlexRetProductStructForm_lbl_lblProductPeriodicityManyEveryMonth");
                this.FlexRetProductStructForm_lbl_lblProductPeriodicityOnce = rm.GetString("FlexRetProductStructForm_lbl_lblProductPeriodicityOnce");
                this.FlexRetProductStructForm_lbl_lblProductPeriodicityOnceEveryMonth = rm.GetString("FlexRetProductStructForm_lbl_lblProductPeriodicityOnceEveryMonth");
                this.FlexRetProductStructForm_lbl_lblActive = rm.GetString("FlexRetProductStructForm_lbl_lblActive");
                this.FlexRetProductStructForm_lbl_lblHistoric = rm.GetString("FlexRetProductStructForm_lbl_lblHistoric");
                this.FlexRetProductStructForm_lbl_lblPlanned = rm.GetString("FlexRetProductStructForm_lbl_lblPlanned");
                this.FlexRetProductStructForm_lbl_lblProductTypeCommon = rm.GetString("FlexRetProductStructForm_lbl_lblProductTypeCommon");
                this.FlexRetProductStructForm_lbl_lblProductTypeHomeRental = rm.GetString("FlexRetProductStructForm_lbl_lblProductTypeHomeRental");
                this.FlexRetProductStructForm_explorerToolbar_btnDeleteProduct = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnDeleteProduct");
                this.FlexRetProductStructForm_explorerToolbar_btnEditProduct = rm.GetString("FlexRetProductStructForm_explorerToolbar_btnEditProduct");
            }

        }
        /// <summary>
        /// Replaces the designer's placeholder captions, which are just the tool keys, with
        /// localized text; SharedProps applies to every instance of a tool, so the buttons inside
        /// the Actions popup get it too.
        /// </summary>
        private void LoadI18N()
        {
            this.ToolbarBtnAdd.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnAdd;
            this.ToolbarBtnActions.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnActions;
            this.ToolbarBtnChangeStatusToHistoric.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnChangeStatusToHistoric;
            this.ToolbarBtnChangeStatusToActive.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnChangeStatusToActive;
            this.ToolbarBtnChangeStatusToPlanned.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnChangeStatusToPlanned;
            this.ToolbarCbViews.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_cbViews;
            this.ToolbarBtnSearch.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnSearch;
            this.ToolbarBtnDelete.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnDeleteProduct;
            this.ToolbarBtnEdit.SharedProps.Caption = FlexRetProductStructForm_explorerToolbar_btnEditProduct;
        }

        #region toolbar
        /// <summary>
        /// Dispatches toolbar clicks by tool key, so a key renamed in InitializeComponent has to be
        /// renamed here as well.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "btnAdd":
                    // Add is enabled by RefreshMenuOptions only when a status-filtered root is
                    // selected, which AddNewProduct depends on.
                    this.AddNewProduct();
                    break;

                case "btnChangeStatusToActive":
                    break;

                case "btnChangeStatusToHistoric":
                    break;

                case "btnChangeStatusToPlanned":
                    break;
                case "btnEditProduct":
                    // Edit acts on the selected tree node, not on the grid row; the two stay in
                    // step through neoUltraExplorer1_listSelectChanged.
                    this.EditProduct();
                    break;
                case "btnDeleteProduct":
                    break;
            }
        }
        
        /// <summary>
        /// Changing the views combo is what rebuilds the tree for the chosen status.
        /// </summary>
        private void ultraToolbarsManager1_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "cbViews":
                    this.RefreshTree();
                    break;
            }
        }
        #endregion

        #region neoUltraExplorer1
        /// <summary>
        /// Root nodes are skipped; for a product node the product is reloaded from the database by
        /// the ID kept in the node's Tag, so the card gets the stored product, not the grid's text
        /// values.
        /// </summary>
        private void neoUltraExplorer1_treeNodeDoubleClicked(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            NeoTreeGenerator.ProductNodeInfo info = (NeoTreeGenerator.ProductNodeInfo)e.TreeNode.Tag;
            if (!info.IsRoot)
            {
                Orh_Rec_FlexRetProduct Product;

                // The session is disposed right after Load, so the product is handed to the card
                // outside any open session.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    Product = new Orh_Rec_FlexRetProductDao().Load(info.ProductID);
                }
                CreateProductCard(Product);
            }
        }
        
        /// <summary>
        /// Acts only when exactly one node is selected, the usual case with TreeMultiSelect set to
        /// false in the designer.
        /// </summary>
        private void neoUltraExplorer1_treeNodesSelected(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            if (this.ProductsTree.SelectedNodes.Count == 1)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode selectedNode = this.ProductsTree.SelectedNodes[0];
                NeoTreeGenerator.ProductNodeInfo info = (NeoTreeGenerator.ProductNodeInfo)selectedNode.Tag;
                // _searchingNode is true while LocateProductInTree selects a node on the grid's
                // behalf; skipping RefreshList then keeps the grid's current rows instead of
                // narrowing them to the one product, while the toolbar still follows the new node.
                if (!this._searchingNode)
                {
                    RefreshList(info);
                }

                this.RefreshMenuOptions(info);
            }
        }
        
        /// <summary>
        /// Opens the card of the tree's selected product; because selecting a grid row moves the
        /// tree selection to that product, this matches the row the user chose.
        /// </summary>
        private void neoUltraExplorer1_gridViewEvent(object sender, EventArgs e)
        {
            EditProduct();
        }

        /// <summary>
        /// Keeps the tree in step with the grid: group-by rows carry no product and are ignored,
        /// and when the first selected row's ID differs from the selected tree node's ProductID the
        /// tree is moved to that product.
        /// </summary>
        private void neoUltraExplorer1_listSelectChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            if (ProductsTree.SelectedNodes.Count > 0)
            {
                // The ID cell holds a string, since CreateDataTable_Products gives its columns no
                // DataType, so it is converted to int before the comparison. Example: with node 17
                // selected and the row for product 42 clicked, 17 differs from 42 and
                // LocateProductInTree selects node 42-P.
                if (e.Type.FullName != "Infragistics.Win.UltraWinGrid.UltraGridGroupByRow" && ProductsGrid.GetSelectedRows().Count > 0)
                {
                    // Start comprobation if selected row in the grid != selected product in the tree
                    if (((NeoTreeGenerator.ProductNodeInfo)ProductsTree.SelectedNodes[0].Tag).ProductID != Convert.ToInt32(ProductsGrid.GetSelectedRows()[0].Cells[_columnProductID].Value))
                    {
                        LocateProductInTree();
                    }
                }
            }
        }
        #endregion

        #region tree and list methods

        /// <summary>
        /// Fills the views combo with 0 for all products followed by one entry per status;
        /// RefreshTree tells them apart with Enum.IsDefined, so this scheme holds only while no
        /// ProductStatus member has the value 0.
        /// </summary>
        private void LoadViewsList()
        {
            Log.Write("FlexRetProductStructForm.LoadViewsList", Log.DEBUG);
            this.ToolbarCbViews.ValueList.ValueListItems.Add(0, FlexRetProductStructForm_lbl_lblAllProducts);
            this.ToolbarCbViews.ValueList.ValueListItems.Add(Orh_Rec_FlexRetProduct.ProductStatus.Active, FlexRetProductStructForm_lbl_activeProducts);
            this.ToolbarCbViews.ValueList.ValueListItems.Add(Orh_Rec_FlexRetProduct.ProductStatus.Historic, FlexRetProductStructForm_lbl_historicProducts);
            this.ToolbarCbViews.ValueList.ValueListItems.Add(Orh_Rec_FlexRetProduct.ProductStatus.Planned, FlexRetProductStructForm_lbl_plannedProducts);

            // Selecting the first entry makes all products the starting view.
            this.ToolbarCbViews.SelectedIndex = 0;
        }

        /// <summary>
        /// Public entry that rebuilds the tree for the current views combo value; NeoTreeGenerator
        /// produces the node hierarchy and hands back its root through an out parameter.
        /// </summary>
        public void RefreshTree()
        {
            // Value is the data value of the chosen item, 0 or a ProductStatus added by
            // LoadViewsList, read here as its int value.
            int selectedOption = (int)this.ToolbarCbViews.Value;
            NeoTreeGenerator treeGenerator = new NeoTreeGenerator();
            Infragistics.Win.UltraWinTree.UltraTreeNode rootNode;
            // A value that is no ProductStatus member, such as 0 for all products, asks the
            // generator for every product by passing null.
            if (Enum.IsDefined(typeof(Orh_Rec_FlexRetProduct.ProductStatus), selectedOption))
            { 
                treeGenerator.GenerateFlexRetProductsTree((Orh_Rec_FlexRetProduct.ProductStatus)selectedOption, out rootNode);
            }
            else
            {
                treeGenerator.GenerateFlexRetProductsTree(null, out  rootNode);
            }

            // A null root leaves the existing tree untouched.
            if (rootNode != null)
            {
                rootNode.LeftImages.Add(Properties.Resources._16_FOLDER);
                // The old nodes are cleared only now, after the new root exists.
                this.ProductsTree.RootNodes.Clear();
                this.ProductsTree.RootNodes.Add(rootNode);
                this.ProductsTree.RootNodes[0].Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.ProductsTree.RootNodes[0].Override.NodeSpacingBefore = 2;
                // Selecting the new root leaves a selected node for AddNewProduct and EditProduct,
                // which read SelectedNodes[0], and through the explorer's treeNodesSelected event
                // lets the grid and toolbar follow the new view.
                this.ProductsTree.RootNodes[0].Selected = true;
            }
        }

        /// <summary>
        /// Opens one card per product: the card's Tag, such as FlexRetProductForm-17 for product
        /// 17, identifies it among the MDI children, so a second request for product 17 brings the
        /// existing card forward instead of opening another.
        /// </summary>
        private void CreateProductCard(Orh_Rec_FlexRetProduct product)
        {
            Log.Write("FlexRetProductStructForm.CreateProductCard; productID=" + product.ID, Log.DEBUG);
            bool alreadyOpened = false;
            string formType = "FlexRetProductForm-" + product.ID;
            // ParentForm must be an MDIMain, whose tabbed MDI manager places the card's tab.
            MDIMain main = (MDIMain)this.ParentForm;
            // if form is already opened, activate it
           

            foreach (Form openedForm in this.ParentForm.MdiChildren)
            {
                // Every MDI child needs a non-null Tag, since ToString is called on it; the match
                // is a plain string comparison.
                if (openedForm.Tag.ToString() == formType)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab;
                    mdiTab = main.ultraTabbedMdiManager1.TabFromForm(openedForm);
                    // The found card's tab is moved just before this form's tab, then the card is
                    // activated.
                    mdiTab.Reposition(main.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Before);
                    openedForm.Activate();
                    alreadyOpened = true;
                    break;
                }
            }

            // if form is not already opened, create it
            if (!alreadyOpened)
            {
                // check if max tabs opened reached
                if (main.MaxTabsOpenedReached())
                {
                    // When the tab limit is reached, nothing is opened or activated.
                    return;
                }

                // The card receives the product loaded by the caller in a session that has already
                // been disposed.
                FlexRetProductForm prodForm = new FlexRetProductForm(product);


                {
                    prodForm.MdiParent = this.ParentForm;
                    prodForm.WindowState = FormWindowState.Maximized;
                    prodForm.Text = product.Name;
                    prodForm.Tag = formType;
                    // The tab is looked up after Show, once the card is a displayed MDI child, and
                    // placed before this form's tab like an existing card.
                    prodForm.Show();
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab;
                    mdiTab = main.ultraTabbedMdiManager1.TabFromForm(prodForm);
                    mdiTab.Reposition(main.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Before);
                }
            }
        }
        #endregion

        #region periods list methods

        /// <summary>
        /// Builds the empty table the grid binds to; the columns get no DataType, so every value,
        /// the ID included, is stored as a string and sorts as text. The ID caption is left as its
        /// key because FormatList hides that column.
        /// </summary>
        private DataTable CreateDataTable_Products()
        {
            Log.Write("FlexRetPeriodsForm.CreateDataTable_Periods", Log.DEBUG);
            DataTable myDataTable = new DataTable();
            DataColumn dataColumnID = new DataColumn();
            dataColumnID.ColumnName = _columnProductID;
            dataColumnID.Caption = _columnProductID;
            myDataTable.Columns.Add(dataColumnID);

            DataColumn dataColumnName = new DataColumn();
            dataColumnName.ColumnName = _columnProductName;
            dataColumnName.Caption = this.FlexRetProductStructForm_grid_columnProductName;
            myDataTable.Columns.Add(dataColumnName);

            DataColumn dataColumnStatus = new DataColumn();
            dataColumnStatus.ColumnName = _columnProductStatus;
            dataColumnStatus.Caption = this.FlexRetProductStructForm_grid_columnProductStatus;
            myDataTable.Columns.Add(dataColumnStatus);

            DataColumn dataColumnType = new DataColumn();
            dataColumnType.ColumnName = _columnProductType;
            dataColumnType.Caption = this.FlexRetProductStructForm_grid_columnProductType;
            myDataTable.Columns.Add(dataColumnType);

            DataColumn dataColumnPeriodicity = new DataColumn();
            dataColumnPeriodicity.ColumnName = _columnProductPeriodicity;
            dataColumnPeriodicity.Caption = this.FlexRetProductStructForm_grid_columnProductPeriodicity;
            myDataTable.Columns.Add(dataColumnPeriodicity);

            return myDataTable;
        }

        /// <summary>
        /// Fills the grid for the selected tree node: for the root it passes the root's status,
        /// null in the all-products view, to ListByStatus and lists the result; for a product node
        /// it builds a one-row table for that product alone.
        /// </summary>
        private void RefreshList(NeoTreeGenerator.ProductNodeInfo selectedNode)
        {
            List<Orh_Rec_FlexRetProduct> listItemCollection = null;
            DataTable dataTable = null;
            Orh_Rec_FlexRetProduct Product = null;

            if (selectedNode.IsRoot)
            {
                using (new IntegraDBAccess.Core.NHSession())
                {
                    // The session spans only the query; the list is read after it is disposed.
                    listItemCollection = new Orh_Rec_FlexRetProductDao().ListByStatus(selectedNode.ProductStatus);
                }
                dataTable = this.CreateDataTable_Products();
                // A null list or product leaves an empty table with all five columns, so the grid
                // is still rebound and FormatList still finds the columns it formats.
                if (listItemCollection != null)
                {
                    foreach (Orh_Rec_FlexRetProduct item in listItemCollection)
                    {
                        DataRow dr = dataTable.NewRow();
                        dr[_columnProductID] = item.ID;
                        dr[_columnProductName] = item.Name;
                        // Enum values become localized labels; a value with no matching case
                        // becomes an empty string.
                        dr[_columnProductPeriodicity] = this.GetProductPeriodicityName(item.Periodicity);
                        dr[_columnProductStatus] = this.GetProductStatusName(item.Status);
                        dr[_columnProductType] = this.GetProductTypeName(item.Type);
                        dataTable.Rows.Add(dr);
                    }
                }
            }
            else
            {
                using (new IntegraDBAccess.Core.NHSession())
                {
                    Product = new Orh_Rec_FlexRetProductDao().Load(selectedNode.ProductID);
                }
                dataTable = this.CreateDataTable_Products();
                if (Product != null)
                {
                    DataRow dr = dataTable.NewRow();
                    dr[_columnProductID] = Product.ID;
                    dr[_columnProductName] = Product.Name;
                    dr[_columnProductPeriodicity] = this.GetProductPeriodicityName(Product.Periodicity);
                    dr[_columnProductStatus] = this.GetProductStatusName(Product.Status);
                    dr[_columnProductType] = this.GetProductTypeName(Product.Type);
                   
                    dataTable.Rows.Add(dr);
                }
            }

            // Binding a fresh table replaces all earlier rows, and FormatList then sets the layout
            // for it.
            this.ProductsGrid.DataSource = dataTable;
            this.FormatList(selectedNode);
        }

        /// <summary>
        /// Reapplies the grid layout after each bind, between BeginUpdate and EndUpdate so the grid
        /// repaints once at the end.
        /// </summary>
        private void FormatList(NeoTreeGenerator.ProductNodeInfo selectedNode)
        {
            Log.Write("FlexRetProductStructForm.FormatList", Log.DEBUG);
            this.neoUltraExplorer1.explorerGrid.Grid.BeginUpdate();
            // Each Reset clears what the previous refresh set before the matching Set applies the
            // same three columns again, status, periodicity and type; ClearGroupByColumns then
            // drops any grouping the user had active.
            this.ProductsGrid.ResetMultilineColumns();
            this.ProductsGrid.ResetGroupByColumns();
            this.ProductsGrid.SetGroupByColumns(new string[] { _columnProductStatus, _columnProductPeriodicity, _columnProductType }, true);
            this.ProductsGrid.ResetFilteredColumns();
            this.ProductsGrid.SetFilteredColumns(new string[] { _columnProductStatus, _columnProductPeriodicity, _columnProductType }, true);
            this.ProductsGrid.Grid.DisplayLayout.ClearGroupByColumns();

            // ActivateOnly lets cells be selected but not edited, keeping the grid read-only; the
            // ID column stays bound but hidden because the selection handlers read it.
            this.ProductsGrid.SetColumnsActivation(new string[] { _columnProductID, _columnProductName, _columnProductPeriodicity, _columnProductStatus, _columnProductType }, Infragistics.Win.UltraWinGrid.Activation.ActivateOnly, true);
            this.ProductsGrid.SetHiddenColumns(new string[] { _columnProductID }, true);

            // Sorting by status, then by name, both ascending and without grouping, is added only
            // when rows exist.
            if (this.neoUltraExplorer1.explorerGrid.Rows.Count > 0)
            {
                this.ProductsGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add(_columnProductStatus, false, false);
                this.ProductsGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add(_columnProductName, false, false);
                this.ProductsGrid.Grid.DisplayLayout.Rows.ExpandAll(false);
            }

            // With ResizeAllColumns the widths below act as proportions of the grid's width: the
            // name column gets 350 of 590, about 59%, and each of the other three visible columns
            // 80 of 590, about 14%.
            this.ProductsGrid.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

            // Guards the width calls, which look up the columns by key in the first band.
            if (this.ProductsGrid.Grid.DisplayLayout.Bands[0].Columns.Count > 0)
            {
                this.ProductsGrid.Column(_columnProductName).Width = 350;
                this.ProductsGrid.Column(_columnProductStatus).Width = 80;
                this.ProductsGrid.Column(_columnProductPeriodicity).Width = 80;
                this.ProductsGrid.Column(_columnProductType).Width = 80;
            }
            this.neoUltraExplorer1.explorerGrid.Grid.EndUpdate();
        }
        #endregion

        #region common
        /// <summary>
        /// Root selected: Actions off, and Add on only when the view has a status, because
        /// AddNewProduct reads ProductStatus.Value. Product selected: Actions on, Add off, Edit and
        /// Delete shown, and the status button for the product's current status hidden.
        /// </summary>
        private void RefreshMenuOptions(NeoTreeGenerator.ProductNodeInfo selectedTag)
        {
            if (selectedTag.IsRoot)
            {
                this.ToolbarBtnActions.SharedProps.Enabled = false;

                if (!selectedTag.ProductStatus.HasValue)
                {
                    this.ToolbarBtnAdd.SharedProps.Enabled = false;
                }
                else
                {
                    this.ToolbarBtnAdd.SharedProps.Enabled = true;
                }

            }
            else
            {
                this.ToolbarBtnActions.SharedProps.Enabled = true;
                this.ToolbarBtnAdd.SharedProps.Enabled = false;
                this.ToolbarBtnEdit.SharedProps.Visible = true;
                this.ToolbarBtnDelete.SharedProps.Visible = true;
                if (selectedTag.ProductStatus.HasValue)
                {
                    // Example: a Historic product shows Change to Active and Change to Planned and
                    // hides Change to Historic. A product node whose status is null keeps whatever
                    // visibility the previous selection left.
                    switch (selectedTag.ProductStatus.Value)
                    {
                        case Orh_Rec_FlexRetProduct.ProductStatus.Active:
                            this.ToolbarBtnChangeStatusToActive.SharedProps.Visible = false;
                            this.ToolbarBtnChangeStatusToHistoric.SharedProps.Visible = true;
                            this.ToolbarBtnChangeStatusToPlanned.SharedProps.Visible = true;
                            break;
                        case Orh_Rec_FlexRetProduct.ProductStatus.Historic:
                            this.ToolbarBtnChangeStatusToActive.SharedProps.Visible = true;
                            this.ToolbarBtnChangeStatusToHistoric.SharedProps.Visible = false;
                            this.ToolbarBtnChangeStatusToPlanned.SharedProps.Visible = true;
                            break;
                        case Orh_Rec_FlexRetProduct.ProductStatus.Planned:
                            this.ToolbarBtnChangeStatusToActive.SharedProps.Visible = true;
                            this.ToolbarBtnChangeStatusToHistoric.SharedProps.Visible = true;
                            this.ToolbarBtnChangeStatusToPlanned.SharedProps.Visible = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a new product card for the status of the selected root; that node must have a
        /// status, since Value throws on a null one.
        /// </summary>
        private void AddNewProduct()
        {
            NeoTreeGenerator.ProductNodeInfo selectedNode = (NeoTreeGenerator.ProductNodeInfo)this.ProductsTree.SelectedNodes[0].Tag;
            FlexRetProductForm prodForm = new FlexRetProductForm(selectedNode.ProductStatus.Value);
            prodForm.MdiParent = this.ParentForm;
            prodForm.Text = this.FlexRetProductStructForm_lbl_lblNewProduct;
            // The tag uses ID 0 in the same FlexRetProductForm-<ID> scheme that CreateProductCard
            // matches.
            prodForm.Tag = "FlexRetProductForm-" + 0;
            prodForm.Show();

            Neo.forms.application.MDIMain main = (Neo.forms.application.MDIMain)this.ParentForm;
            Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab;
            mdiTab = main.ultraTabbedMdiManager1.TabFromForm(prodForm);
            // As with product cards, the new tab is placed just before this form's tab.
            mdiTab.Reposition(main.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Before);
        }

        /// <summary>
        /// Opens the card of the product selected in the tree, reloading it by ID in its own
        /// session.
        /// </summary>
        private void EditProduct()
        {
            Orh_Rec_FlexRetProduct product = null;
            NeoTreeGenerator.ProductNodeInfo selectedTag = (NeoTreeGenerator.ProductNodeInfo)this.ProductsTree.SelectedNodes[0].Tag;
            if (!selectedTag.IsRoot)
            {
                using (new IntegraDBAccess.Core.NHSession())
                {
                    product = new Orh_Rec_FlexRetProductDao().Load(((NeoTreeGenerator.ProductNodeInfo)this.ProductsTree.SelectedNodes[0].Tag).ProductID);
                }
            }
            // A null product, as for a root selection, opens nothing.
            if (product != null)
            {
                CreateProductCard(product);
            }
        }
        #endregion

        #region utils

        /// <summary>
        /// Maps a periodicity to its localized label; a value outside the three cases returns an
        /// empty string.
        /// </summary>
        private string GetProductPeriodicityName(Orh_Rec_FlexRetProduct.ProductPeriodicity periodicity)
        {
            string periodicityName = "";
            switch (periodicity)
            {
                case Orh_Rec_FlexRetProduct.ProductPeriodicity.Once:
                    periodicityName = this.FlexRetProductStructForm_lbl_lblProductPeriodicityOnce;
                    break;
                case Orh_Rec_FlexRetProduct.ProductPeriodicity.OnceEveryMonth:
                    periodicityName = this.FlexRetProductStructForm_lbl_lblProductPeriodicityOnceEveryMonth;
                    break;
                case Orh_Rec_FlexRetProduct.ProductPeriodicity.ManyEveryMonth:
                    periodicityName = this.FlexRetProductStructForm_lbl_lblProductPeriodicityManyEveryMonth;
                    break;
            }
            return periodicityName;
        }

        /// <summary>
        /// Maps a status to its localized label; a value outside the three cases returns an empty
        /// string.
        /// </summary>
        private string GetProductStatusName(Orh_Rec_FlexRetProduct.ProductStatus status)
        {
            string statusName = "";
            switch (status)
            {
                case Orh_Rec_FlexRetProduct.ProductStatus.Active:
                    statusName = this.FlexRetProductStructForm_lbl_lblActive;
                    break;
                case Orh_Rec_FlexRetProduct.ProductStatus.Historic:
                    statusName = this.FlexRetProductStructForm_lbl_lblHistoric;
                    break;
                case Orh_Rec_FlexRetProduct.ProductStatus.Planned:
                    statusName = this.FlexRetProductStructForm_lbl_lblPlanned;
                    break;
            }
            return statusName;
        }

        /// <summary>
        /// Maps a product type to its localized label; a value outside the two cases returns an
        /// empty string.
        /// </summary>
        private string GetProductTypeName(Orh_Rec_FlexRetProduct.ProductType type)
        {
            string typeName = "";
            switch (type)
            {
                case Orh_Rec_FlexRetProduct.ProductType.Common:
                    typeName = this.FlexRetProductStructForm_lbl_lblProductTypeCommon;
                    break;
                case Orh_Rec_FlexRetProduct.ProductType.HomeRental:
                    typeName = this.FlexRetProductStructForm_lbl_lblProductTypeHomeRental;
                    break;
            }
            return typeName;
        }

        /// <summary>
        /// Selects the tree node for the first selected grid row. _searchingNode is set for the
        /// duration so the node-selection handler skips RefreshList and the grid keeps its rows,
        /// and so a nested call made while the node is being selected does nothing.
        /// </summary>
        private void LocateProductInTree()
        {
            if (!_searchingNode)
            {
                this._searchingNode = true;
                Infragistics.Win.UltraWinGrid.UltraGridRow row = this.ProductsGrid.GetSelectedRows()[0];
                // Product nodes are keyed by ID plus -P, so the row with ID 42 maps to node key
                // 42-P; the tree must hold such a node for the current view.
                Infragistics.Win.UltraWinTree.UltraTreeNode node = this.ProductsTree.treeView.GetNodeByKey(row.Cells[_columnProductID].Value.ToString() + "-P");
                node.BringIntoView();
                node.Selected = true;
                Infragistics.Win.UltraWinTree.UltraTreeNode parentNode = node;
                // Expands every ancestor up to the root so the selected node is visible even
                // inside collapsed branches.
                while (parentNode.Parent != null)
                {
                    parentNode.Parent.Expanded = true;
                    parentNode = parentNode.Parent;
                }
                this._searchingNode = false;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components; Dispose releases it, and ultraToolbarsManager1 is
        /// created into it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the toolbar and every tool; the Toolbar properties read its Tools collection by
        /// key.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel FlexRetProductsForm_Fill_Panel;
        /// <summary>
        /// Explorer control that hosts ProductsTree and ProductsGrid and raises the tree and grid
        /// events handled above.
        /// </summary>
        private ZalnoTra.NeoUltraExplorer neoUltraExplorer1;
        /// <summary>
        /// Dock areas where ultraToolbarsManager1 places its toolbars; LockToolbars and the Allow
        /// settings keep the single toolbar docked at the top.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductsForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductsForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductsForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductsForm_Toolbars_Dock_Area_Bottom;

        /// <summary>
        /// Disposes the components container, which owns the toolbars manager, before the base
        /// form's own disposal.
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
        /// Tools are defined once in the manager's Tools collection and placed as instances on the
        /// toolbar and in the Actions popup, where IsFirstInGroup splits Edit, the three status
        /// changes and Delete into three groups. Captions set here are the keys, replaced later by
        /// LoadI18N, and the tool and explorer events are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnActions");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cbViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnActions");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditProduct");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusToActive");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusToHistoric");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusToPlanned");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDeleteProduct");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cbViews");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusToActive");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusToHistoric");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusToPlanned");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditProduct");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDeleteProduct");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.FlexRetProductsForm_Fill_Panel = new System.Windows.Forms.Panel();
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.neoUltraExplorer1 = new ZalnoTra.NeoUltraExplorer();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.FlexRetProductsForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // FlexRetProductsForm_Fill_Panel
            // 
            this.FlexRetProductsForm_Fill_Panel.Controls.Add(this.neoUltraExplorer1);
            this.FlexRetProductsForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.FlexRetProductsForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlexRetProductsForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.FlexRetProductsForm_Fill_Panel.Name = "FlexRetProductsForm_Fill_Panel";
            this.FlexRetProductsForm_Fill_Panel.Size = new System.Drawing.Size(832, 524);
            this.FlexRetProductsForm_Fill_Panel.TabIndex = 0;
            // 
            // _FlexRetProductsForm_Toolbars_Dock_Area_Left
            // 
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.Name = "_FlexRetProductsForm_Toolbars_Dock_Area_Left";
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 524);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FlexRetProductsForm_Toolbars_Dock_Area_Right
            // 
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(832, 28);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.Name = "_FlexRetProductsForm_Toolbars_Dock_Area_Right";
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 524);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FlexRetProductsForm_Toolbars_Dock_Area_Top
            // 
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.Name = "_FlexRetProductsForm_Toolbars_Dock_Area_Top";
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(832, 28);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FlexRetProductsForm_Toolbars_Dock_Area_Bottom
            // 
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 552);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.Name = "_FlexRetProductsForm_Toolbars_Dock_Area_Bottom";
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(832, 0);
            this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // neoUltraExplorer1
            // 
            this.neoUltraExplorer1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.neoUltraExplorer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraExplorer1.FilterTabVisible = false;
            this.neoUltraExplorer1.GridAllowUpdate = false;
            this.neoUltraExplorer1.GridAutoResizeColumns = true;
            this.neoUltraExplorer1.GridButtonAddVisible = false;
            this.neoUltraExplorer1.GridButtonDeleteVisible = false;
            this.neoUltraExplorer1.GridButtonExcelExportVisible = true;
            this.neoUltraExplorer1.GridButtonRefreshVisible = false;
            this.neoUltraExplorer1.GridButtonUndoVisible = false;
            this.neoUltraExplorer1.GridButtonViewVisible = true;
            this.neoUltraExplorer1.GridHeaderLabel = "";
            this.neoUltraExplorer1.GridHeaderLabelVisible = false;
            this.neoUltraExplorer1.GridToolBarVisible = true;
            this.neoUltraExplorer1.GridUsePercentualWidths = true;
            this.neoUltraExplorer1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraExplorer1.Name = "neoUltraExplorer1";
            this.neoUltraExplorer1.Report2HeaderEditLabel = "Editar";
            this.neoUltraExplorer1.Report2HeaderPrintLabel = "Imprimir";
            this.neoUltraExplorer1.ReportHeaderEditLabel = "Editar";
            this.neoUltraExplorer1.ReportHeaderPrintLabel = "Imprimir";
            this.neoUltraExplorer1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.neoUltraExplorer1.Size = new System.Drawing.Size(832, 524);
            this.neoUltraExplorer1.SplitterColor = System.Drawing.Color.Silver;
            this.neoUltraExplorer1.SplitterWidth = new System.Drawing.Size(3, 524);
            this.neoUltraExplorer1.TabIndex = 0;
            this.neoUltraExplorer1.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.neoUltraExplorer1.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.neoUltraExplorer1.TreeButtonExcelExportVisible = false;
            this.neoUltraExplorer1.TreeButtonFindVisible = false;
            this.neoUltraExplorer1.TreeButtonRefreshVisible = false;
            this.neoUltraExplorer1.TreeHeaderLabel = "";
            this.neoUltraExplorer1.TreeHeaderLabelVisible = false;
            this.neoUltraExplorer1.TreeMultiSelect = false;
            this.neoUltraExplorer1.TreeToolBarVisible = false;
            this.neoUltraExplorer1.listSelectChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.neoUltraExplorer1_listSelectChanged);
            this.neoUltraExplorer1.treeNodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.neoUltraExplorer1_treeNodesSelected);
            this.neoUltraExplorer1.treeNodeDoubleClicked += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraExplorer1_treeNodeDoubleClicked);
            this.neoUltraExplorer1.gridViewEvent += new System.EventHandler(this.neoUltraExplorer1_gridViewEvent);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            comboBoxTool1.InstanceProps.IsFirstInGroup = true;
            comboBoxTool1.InstanceProps.Width = 238;
            buttonTool2.InstanceProps.IsFirstInGroup = true;
            textBoxTool1.InstanceProps.Width = 182;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            popupMenuTool1,
            comboBoxTool1,
            buttonTool2,
            textBoxTool1});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance1.Image = Properties.Resources._16_ADD1;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool3.SharedProps.Caption = "btnAdd";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance2.Image = Properties.Resources._16_TOOLS;
            popupMenuTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
            popupMenuTool2.SharedProps.Caption = "btnActions";
            popupMenuTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8});
            comboBoxTool2.SharedProps.Caption = "cbViews";
            comboBoxTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            comboBoxTool2.ValueList = valueList1;
            appearance3.Image = Properties.Resources._16_FIND;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool9.SharedProps.Caption = "btnSearch";
            buttonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            textBoxTool2.SharedProps.Caption = "tbSearch";
            buttonTool10.SharedProps.Caption = "btnChangeStatusToActive";
            buttonTool11.SharedProps.Caption = "btnChangeStatusToHistoric";
            buttonTool12.SharedProps.Caption = "btnChangeStatusToPlanned";
            appearance4.Image = Properties.Resources._16_VIEW;
            buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool13.SharedProps.Caption = "btnEditProduct";
            appearance5.Image = Properties.Resources._16_DELETE1;
            buttonTool14.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool14.SharedProps.Caption = "btnDeleteProduct";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            popupMenuTool2,
            comboBoxTool2,
            buttonTool9,
            textBoxTool2,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            // 
            // FlexRetProductStructForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 552);
            this.Controls.Add(this.FlexRetProductsForm_Fill_Panel);
            this.Controls.Add(this._FlexRetProductsForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FlexRetProductsForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FlexRetProductsForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FlexRetProductsForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FlexRetProductStructForm";
            this.Text = "FlexRetProductStructForm";
            this.FlexRetProductsForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
