/*
 * Edits a single product record in an MDI child form: header fields for name, code, type and
 * periodicity, plus three tabs of free text (description and HR remarks, instructions and files,
 * remarks). Each constructor runs the same sequence: the designer layout, then localized strings
 * are read from the "labels" resource assembly and pushed into the controls, then the two
 * drop-down lists are filled, and finally an existing product's values are copied in. The Save
 * toolbar button validates the required fields and asks for confirmation. It then either inserts a
 * new record or reloads and updates the existing one inside a database session, and afterwards
 * refreshes any open product-tree window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using NeoUtils;
using ZalnoTra;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.recompence
{
    public partial class FlexRetProductForm : Form
    {
        /// <summary>
        /// Resource manager over the "labels" assembly; every string field below is filled from it
        /// once, in InitializeLabels.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Cached localized texts. ResourceManager.GetString returns null for a missing key, and
        /// that null is then assigned straight to the control text.
        /// </summary>
        private string FlexRetProductForm_explorerToolbar_btnSave;
        private string FlexRetProductForm_ultraGroupBoxHeader_lblHeader;
        private string FlexRetProductForm_lbl_lblDescription;
        private string FlexRetProductForm_lbl_lblFiles;
        private string FlexRetProductForm_lbl_lblHRRemarks;
        private string FlexRetProductForm_lbl_lblInstructions;
        private string FlexRetProductForm_lbl_lblRemarks;
        private string FlexRetProductForm_listBox_listBoxProductPeriodicity;
        private string FlexRetProductForm_ultraTabControl_descriptionTab;
        private string FlexRetProductForm_ultraTabControl_processTab;
        private string FlexRetProductForm_ultraTabControl_remarksTab;
        private string FlexRetProductForm_textBox_tbProductCode;
        private string FlexRetProductForm_textBox_tbProductName;
        private string FlexRetProductForm_listBox_listBoxProductType;
        private string FlexRetProductForm_lbl_lblProductTypeCommon;
        private string FlexRetProductForm_lbl_lblProductTypeHomeRental;
        private string FlexRetProductForm_lbl_lblProductPeriodicityOnce;
        private string FlexRetProductForm_lbl_lblProductPeriodicityOnceEveryMonth;
        private string FlexRetProductForm_lbl_lblProductPeriodicityManyEveryMonth;

        private string FlexRetProductForm_str_strFillCompulsoryFields;
        private string FlexRetProductForm_str_strSaveChangesQuestion;

        /// <summary>
        /// Null means the form is creating a new product. After a successful save it holds the
        /// entity returned by the DAO, so later saves take the update path.
        /// </summary>
        private Orh_Rec_FlexRetProduct _product = null;
        /// <summary>
        /// Applied only when a new product is created. The parameterless constructor leaves it at
        /// the enum's default value.
        /// </summary>
        private Orh_Rec_FlexRetProduct.ProductStatus _status;

        private bool _settingDescriptionTabData = false;
        private bool _settingProcessTabData = false;
        private bool _settingRemarksTabData = false;
        private bool _descriptionTabModified = false;
        private bool _processTabModified = false;
        private bool _remarksTabModified = false;
        /// <summary>
        /// UpdateProductForm uses this flag as the gate for saving. It starts true and nothing
        /// shown here clears it, so every Save click proceeds to validation.
        /// </summary>
        private bool _productFormModified = true;

        /// <summary>
        /// Same sequence as the other constructors, but with a different icon and no status.
        /// InitializeLabels must run before LoadI18N and InitializeForm, because both read the
        /// cached strings.
        /// </summary>
        public FlexRetProductForm()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            Icon = Neo.Properties.Resources._16_PRODUCT2_ICO;
            // These limits replace the designer's 32767 for the two header fields.
            tbProductName.MaxLength = 200;
            tbProductCode.MaxLength = 20;
            InitializeForm();
        }

        /// <summary>
        /// Used to create a new product with the given status. The status is stored only on the
        /// first save.
        /// </summary>
        public FlexRetProductForm(Orh_Rec_FlexRetProduct.ProductStatus status)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            Icon = Neo.Properties.Resources._16_PRODUCT_ICO;
            tbProductName.MaxLength = 200;
            tbProductCode.MaxLength = 20;
            _status = status;
            InitializeForm();
        }

        /// <summary>
        /// Opens an existing product. SetProductData must come after InitializeForm, because
        /// selecting list entries by tag needs the items to exist already.
        /// </summary>
        public FlexRetProductForm(Orh_Rec_FlexRetProduct product)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            Icon = Neo.Properties.Resources._16_PRODUCT_ICO;
            tbProductName.MaxLength = 200;
            tbProductCode.MaxLength = 20;
            _product = product;
            InitializeForm();
            SetProductData();
        }

        private void InitializeLabels()
        {
            // Looks up the resource set named "labels" in the assembly of the same name.
            rm = new ResourceManager("labels", System.Reflection.Assembly.Load("labels"));
            if (null != rm)
            {
                FlexRetProductForm_explorerToolbar_btnSave = rm.GetString("FlexRetProductForm_explorerToolbar_btnSave");
                FlexRetProductForm_ultraGroupBoxHeader_lblHeader = rm.GetString("FlexRetProductForm_ultraGroupBoxHeader_lblHeader");
                FlexRetProductForm_lbl_lblDescription = rm.GetString("FlexRetProductForm_lbl_lblDescription");
                FlexRetProductForm_lbl_lblFiles = rm.GetString("FlexRetProductForm_lbl_lblFiles");
                FlexRetProductForm_lbl_lblHRRemarks = rm.GetString("FlexRetProductForm_lbl_lblHRRemarks");
                FlexRetProductForm_lbl_lblInstructions = rm.GetString("FlexRetProductForm_lbl_lblInstructions");
                FlexRetProductForm_lbl_lblRemarks = rm.GetString("FlexRetProductForm_lbl_lblRemarks");
                FlexRetProductForm_listBox_listBoxProductPeriodicity = rm.GetString("FlexRetProductForm_listBox_listBoxProductPeriodicity");
                FlexRetProductForm_ultraTabControl_descriptionTab = rm.GetString("FlexRetProductForm_ultraTabControl_descriptionTab");
                FlexRetProductForm_ultraTabControl_processTab = rm.GetString("FlexRetProductForm_ultraTabControl_processTab");
                FlexRetProductForm_ultraTabControl_remarksTab = rm.GetString("FlexRetProductForm_ultraTabControl_remarksTab");
                FlexRetProductForm_textBox_tbProductCode = rm.GetString("FlexRetProductForm_textBox_tbProductCode");
                FlexRetProductForm_textBox_tbProductName = rm.GetString("FlexRetProductForm_textBox_tbProductName");
                FlexRetProductForm_listBox_listBoxProductType = rm.GetString("FlexRetProductForm_listBox_listBoxProductType");
                FlexRetProductForm_lbl_lblProductTypeCommon = rm.GetString("FlexRetProductForm_lbl_lblProductTypeCommon");
                FlexRetProductForm_lbl_lblProductTypeHomeRental = rm.GetString("FlexRetProductForm_lbl_lblProductTypeHomeRental");
                FlexRetProductForm_lbl_lblProductPeriodicityOnce = rm.GetString("FlexRetProductForm_lbl_lblProductPeriodicityOnce");
                FlexRetProductForm_lbl_lblProductPeriodicityOnceEveryMonth = rm.GetString("FlexRetProductForm_lbl_lblProductPeriodicityOnceEveryMonth");
                FlexRetProductForm_lbl_lblProductPeriodicityManyEveryMonth = rm.GetString("FlexRetProductForm_lbl_lblProductPeriodicityManyEveryMonth");
                FlexRetProductForm_str_strFillCompulsoryFields = rm.GetString("FlexRetProductForm_str_strFillCompulsoryFields");
                FlexRetProductForm_str_strSaveChangesQuestion = rm.GetString("FlexRetProductForm_str_strSaveChangesQuestion");

            }
        }

        /// <summary>
        /// Copies the cached strings onto the controls. The tab keys used here must match the keys
        /// assigned to the tabs in the designer.
        /// </summary>
        private void LoadI18N()
        {
            // Toolbar
            ultraToolbarsManager1.Tools["btnSave"].SharedProps.Caption = FlexRetProductForm_explorerToolbar_btnSave;
            // UltraGroupBoxHeader
            ultraGroupBoxHeader.Text = FlexRetProductForm_ultraGroupBoxHeader_lblHeader;
            // Labels
            lblDescription.Text = FlexRetProductForm_lbl_lblDescription;
            lblFiles.Text = FlexRetProductForm_lbl_lblFiles;
            lblHRRemarks.Text = FlexRetProductForm_lbl_lblHRRemarks;
            lblInstructions.Text = FlexRetProductForm_lbl_lblInstructions;
            lblRemarks.Text = FlexRetProductForm_lbl_lblRemarks;
            // Controls Neo
            listBoxProductPeriodicity.Label = FlexRetProductForm_listBox_listBoxProductPeriodicity;
            listBoxProductType.Label = FlexRetProductForm_listBox_listBoxProductType;
            // Tabs
            ultraTabControl.Tabs["DESCRIPTION"].Text = FlexRetProductForm_ultraTabControl_descriptionTab;
            ultraTabControl.Tabs["PROCESS"].Text = FlexRetProductForm_ultraTabControl_processTab;
            ultraTabControl.Tabs["REMARKS"].Text = FlexRetProductForm_ultraTabControl_remarksTab;
            tbProductCode.Label = FlexRetProductForm_textBox_tbProductCode;
            tbProductName.Label = FlexRetProductForm_textBox_tbProductName;
        }

        /// <summary>
        /// Only "btnSave" triggers any action; every other tool key is just logged at debug level.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            Log.Write("FlexRetProductForm.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.Key, Log.DEBUG);

            switch (e.Tool.Key)
            {
                case "btnSave":
                    UpdateProductForm();
                    break;
            }
        }

        /// <summary>
        /// Each list starts with a blank entry whose tag is "", so a list with nothing chosen fails
        /// the required-field check. The remaining tags are enum names, which UpdateProductForm
        /// compares against and SetProductData selects by.
        /// </summary>
        private void InitializeForm()
        {
            listBoxProductType.AddItem("", "");

            listBoxProductType.AddItem(FlexRetProductForm_lbl_lblProductTypeCommon, Orh_Rec_FlexRetProduct.ProductType.Common.ToString());
            listBoxProductType.AddItem(FlexRetProductForm_lbl_lblProductTypeHomeRental, Orh_Rec_FlexRetProduct.ProductType.HomeRental.ToString());

            listBoxProductPeriodicity.AddItem("", "");

            listBoxProductPeriodicity.AddItem(FlexRetProductForm_lbl_lblProductPeriodicityOnce, Orh_Rec_FlexRetProduct.ProductPeriodicity.Once.ToString());
            listBoxProductPeriodicity.AddItem(FlexRetProductForm_lbl_lblProductPeriodicityOnceEveryMonth, Orh_Rec_FlexRetProduct.ProductPeriodicity.OnceEveryMonth.ToString());
            listBoxProductPeriodicity.AddItem(FlexRetProductForm_lbl_lblProductPeriodicityManyEveryMonth, Orh_Rec_FlexRetProduct.ProductPeriodicity.ManyEveryMonth.ToString());
        }

        /// <summary>
        /// Validates the fields, asks for confirmation, then inserts or updates the product and
        /// refreshes the product tree. Returning early leaves the form and _product unchanged.
        /// </summary>
        private void UpdateProductForm()
        {
            bool save = false;
            if (_productFormModified)
            {
                // Name (after trimming), periodicity and type are required. Code and the tab texts
                // may be empty. A name of only spaces trims to "" and is rejected.
                if (string.IsNullOrEmpty(tbProductName.Text.Trim()) || string.IsNullOrEmpty(listBoxProductPeriodicity.SelectedItemTag) || string.IsNullOrEmpty(listBoxProductType.SelectedItemTag))
                {
                    NeoMessage.ShowInfo(Program.AppName, FlexRetProductForm_str_strFillCompulsoryFields);
                    return;
                }

                // "$1" in the localized question is replaced with the trimmed name, so "  Gym "
                // becomes "Gym". Answering No saves nothing.
                if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", FlexRetProductForm_str_strSaveChangesQuestion.Replace("$1", tbProductName.Text.Trim()), this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1))
                {
                    // The session spans the reload, the field assignments and the Insert/Update,
                    // and is disposed when the block ends.
                    using (NHSession session = new NHSession())
                    {
                        #region PRODUCT
                        // A new entity takes the status given to the constructor and is marked for
                        // Insert.
                        if (null == _product)//new product
                        {
                            _product = new Orh_Rec_FlexRetProduct();
                            _product.Status = _status;
                            save = true;
                        }
                        else //update
                        {
                            // Existing products are reloaded by ID, so the edits are applied to a
                            // freshly loaded instance rather than to the one passed into the
                            // constructor.
                            _product = (new Orh_Rec_FlexRetProductDao()).Load(_product.ID);
                        }

                        _product.Name = tbProductName.Text.Trim();
                        _product.Code = tbProductCode.Text.Trim();

                        // The selected tag is mapped back to the enum by comparing it with each
                        // member's name. Validation has already rejected the empty tag, and the
                        // only other tags are these names.
                        if (listBoxProductPeriodicity.SelectedItemTag == Orh_Rec_FlexRetProduct.ProductPeriodicity.ManyEveryMonth.ToString())
                        {
                            _product.Periodicity = Orh_Rec_FlexRetProduct.ProductPeriodicity.ManyEveryMonth;
                        }
                        else if (listBoxProductPeriodicity.SelectedItemTag == Orh_Rec_FlexRetProduct.ProductPeriodicity.Once.ToString())
                        {
                            _product.Periodicity = Orh_Rec_FlexRetProduct.ProductPeriodicity.Once;
                        }
                        else if (listBoxProductPeriodicity.SelectedItemTag == Orh_Rec_FlexRetProduct.ProductPeriodicity.OnceEveryMonth.ToString())
                        {
                            _product.Periodicity = Orh_Rec_FlexRetProduct.ProductPeriodicity.OnceEveryMonth;
                        }

                        if (listBoxProductType.SelectedItemTag == Orh_Rec_FlexRetProduct.ProductType.Common.ToString())
                        {
                            _product.Type = Orh_Rec_FlexRetProduct.ProductType.Common;
                        }
                        else if (listBoxProductType.SelectedItemTag == Orh_Rec_FlexRetProduct.ProductType.HomeRental.ToString())
                        {
                            _product.Type = Orh_Rec_FlexRetProduct.ProductType.HomeRental;
                        }

                        _product.Description = tbDescription.Text.Trim();
                        _product.HRRemarks = tbHRRemarks.Text.Trim();
                        _product.Instructions = tbInstructions.Text.Trim();
                        _product.Remarks = tbRemarks.Text.Trim();

                        // The DAO result replaces _product. After a first Insert the field is
                        // non-null, so the next Save reloads and updates the record.
                        if (save)
                        {
                            _product = (new Orh_Rec_FlexRetProductDao()).Insert(_product);
                        }
                        else
                        {
                            _product = (new Orh_Rec_FlexRetProductDao()).Update(_product);
                        }
                        #endregion

                        // If the DAO returns null, no window is refreshed and the title is left as
                        // it was.
                        if (null != _product)
                        {
                            string str = "btnFlexibleRetributionProducts";
                            // Every MDI sibling whose Tag matches the string is cast to the
                            // product-structure form and has its tree refreshed. The cast assumes
                            // that only forms of that type carry this tag.
                            foreach (Form f in ParentForm.MdiChildren)
                            {
                                if (str == f.Tag.ToString())
                                {
                                    ((forms.orh.recompence.FlexibleRetribution.FlexRetProductStructForm)f).RefreshTree();
                                }
                            }

                            // The window title switches to the saved product's name.
                            this.Text = _product.Name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the product's fields into the controls. The list selections work by matching the
        /// enum names against the tags added in InitializeForm. Nothing happens when no product was
        /// passed in.
        /// </summary>
        private void SetProductData()
        {
            if (null != _product)
            {
                tbProductName.Text = _product.Name;
                tbProductCode.Text = _product.Code;
                tbDescription.Text = _product.Description;
                tbHRRemarks.Text = _product.HRRemarks;
                tbInstructions.Text = _product.Instructions;
                tbRemarks.Text = _product.Remarks;
                listBoxProductPeriodicity.SelectedItemTag = _product.Periodicity.ToString();
                listBoxProductType.SelectedItemTag = _product.Type.ToString();
            }
        }
    }
}
