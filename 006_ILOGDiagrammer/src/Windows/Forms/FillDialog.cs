/*
 * Modal form for choosing or editing a Fill, with one FillEditorPage tab per fill type, keyed by
 * the type each page edits. The constructor adds the built-in pages and skips any whose
 * construction throws; the first page added becomes the selected one. Setting Fill clones the
 * value, selects the page for the nearest registered type in its base-type chain, and gives the
 * copy to that page and to the advanced page. Reading Fill returns a clone of the selected page's
 * fill, or null after the remove button was pressed. Switching tabs updates the selected page and
 * seeds the advanced page with the fill of the page just left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms {

    /// <summary>
    /// This class implements a dialogbox used to customize Fills.
    /// </summary>
    [DefaultProperty("Fill")]
    [SecurityPermission(SecurityAction.Assert, Unrestricted = true)]
    [ReflectionPermission(SecurityAction.Assert, Unrestricted = true)]
    [UIPermission(SecurityAction.Assert, Unrestricted = true)]
    [LocalizedDescription("FillDialog_Description")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [Designer("ILOG.Diagrammer.Design.DialogDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340")]
    public class FillDialog : Form {
        /// <summary>
        /// Dictionary.Add throws ArgumentException if two pages report the same FillType.
        /// </summary>
        private Dictionary<Type, FillEditorPage> _fillPages;
        private FillEditorPage _selectedFillPage;

        private bool _allowNull = true;
        /// <summary>
        /// Set by RemoveBtn_Click and cleared by the Fill setter; while true the Fill getter
        /// returns null.
        /// </summary>
        private bool _nullFill = false;
        private FillEditorPage _advancedFillPage;
        #region Windows Form Designer generated code
        /// <summary>
        /// Constructor for the <code>FillDialog</code> class.
        /// </summary>
        public FillDialog() {
            InitializeComponent();

            // Must exist before the AddFillEditorPage calls below, which store each page in it.
            _fillPages = new Dictionary<Type, FillEditorPage>();

            // the fill designers will be unexistent on desktop.
            try {
                // Each page is wrapped on its own, so one failing constructor leaves only that
                // page out.
                AddFillEditorPage(new SolidFillEditorPage());
            } catch (Exception) {
            }

            try {
                AddFillEditorPage(new PatternFillEditorPage());
            } catch (Exception) {
            }

            try {
                AddFillEditorPage(new TextureFillEditorPage());
            } catch (Exception) {
            }

            try {
                AddFillEditorPage(new GradientFillEditorPage());
            } catch (Exception) {
            }

            try {
                // The assignment happens before AddFillEditorPage runs; if the constructor throws,
                // the field stays null, which the Fill setter checks for.
                AddFillEditorPage(_advancedFillPage = new AdvancedFillEditorPage());
            } catch (Exception) {
            }
            // The size reached after InitializeComponent applied its resources becomes the
            // smallest allowed size.
            MinimumSize = new Size(Width, Height);
            Name = String.Empty;
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        [LocalizedDescription("FillDialog_AllowNullFillDescription")]
        public bool AllowNullFill {
            get {
                return _allowNull;
            }
            set {
                _allowNull = value;
                // The remove button is the only way to choose no fill, so hiding it removes that
                // choice.
                RemoveBtn.Visible = value;
            }
        }
        /// <summary>
        /// Gets or sets the fill used by this dialog box.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Fill Fill {
            get {
                if (!_nullFill && _selectedFillPage != null) {
                    // A clone is returned, so later edits in the page do not change the object the
                    // caller holds.
                    return _selectedFillPage.Fill.Clone() as Fill;
                }
                else {
                    return null;
                }
            }
            set {
                if (value == null) {
                    // No fill is chosen only through the remove button, not by assigning null.
                    throw new ArgumentNullException("value");
                }
                _nullFill = false;
                // Cloning keeps the caller's object untouched by later edits in the pages.
                value = (Fill) value.Clone();
                SetSelectedPage(value.GetType());
                if (_selectedFillPage != null) {
                    _selectedFillPage.Fill = value;
                }
                if (_advancedFillPage != null) {
                    _advancedFillPage.Fill = value;
                }
            }
        }

        [DefaultValue(true)]
        [LocalizedCategory("Behavior")]
        [LocalizedDescription("FillDialog_ShowAdvancedPageDescription")]
        public bool ShowAdvancedPage {
            get {
                return notebook.TabPages.Contains(_advancedFillPage);
            }
            set {
                // Comparing first avoids adding the page a second time or removing a page that is
                // absent.
                if (value != ShowAdvancedPage) {
                    if (value) {
                        notebook.TabPages.Add(_advancedFillPage);
                    }
                    else {
                        notebook.TabPages.Remove(_advancedFillPage);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new page to this dialogbox.
        /// </summary>
        public void AddFillEditorPage(FillEditorPage page) {
            _fillPages.Add(page.FillType, page);
            notebook.Controls.Add(page);
            // Only the first page added is selected automatically; later pages stay unselected
            // until chosen.
            if (_selectedFillPage == null) {
                SetSelectedPage(page);
            }
        }

        protected void SetSelectedPage(FillEditorPage page) {
            if (page == _selectedFillPage) {
                return;
            }
            _selectedFillPage = page;
            notebook.SelectedTab = page;
        }

        protected void SetSelectedPage(Type fillType) {
            FillEditorPage page = null;
            // Walks up the base types until a page is found; e.g. a type derived from a registered
            // fill type with no page of its own misses once, then matches on its base type. The
            // walk stops at object without looking it up.
            while (!_fillPages.TryGetValue(fillType, out page) || page == null) {
                if ((fillType = fillType.BaseType) == typeof(object)) {
                    break;
                }
            }
            if (page != null) {
                SetSelectedPage(page);
            }
            else {
                // Raised when no type in the chain up to object has a registered page.
                throw new InvalidCastException("Bad Fill Type");
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required method for Designer support - do not modify 
        //the contents of this method with the code editor
        private Button CancelBtn;
        private Button OkBtn;
        private System.ComponentModel.Container components;
        private TabControl notebook;
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ILOG.Diagrammer.Windows.Forms.FillDialog));
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.notebook = new System.Windows.Forms.TabControl();
            this.RemoveBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.AccessibleDescription = null;
            this.CancelBtn.AccessibleName = null;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackgroundImage = null;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Font = null;
            this.CancelBtn.Name = "CancelBtn";
            // 
            // OkBtn
            // 
            this.OkBtn.AccessibleDescription = null;
            this.OkBtn.AccessibleName = null;
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.BackgroundImage = null;
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Font = null;
            this.OkBtn.Name = "OkBtn";
            // 
            // notebook
            // 
            this.notebook.AccessibleDescription = null;
            this.notebook.AccessibleName = null;
            resources.ApplyResources(this.notebook, "notebook");
            this.notebook.BackgroundImage = null;
            this.notebook.Font = null;
            this.notebook.Name = "notebook";
            this.notebook.SelectedIndex = 0;
            this.notebook.SelectedIndexChanged += new System.EventHandler(this.OnSelectedPageChanged);
            // 
            // RemoveBtn
            // 
            this.RemoveBtn.AccessibleDescription = null;
            this.RemoveBtn.AccessibleName = null;
            resources.ApplyResources(this.RemoveBtn, "RemoveBtn");
            this.RemoveBtn.BackgroundImage = null;
            this.RemoveBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.RemoveBtn.Font = null;
            this.RemoveBtn.Image = global::ILOG.Diagrammer.Properties.Resources.Delete;
            this.RemoveBtn.Name = "RemoveBtn";
            this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click);
            // 
            // FillDialog
            // 
            this.AcceptButton = this.OkBtn;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.notebook);
            this.Controls.Add(this.RemoveBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FillDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion

        private void OkBtn_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnSelectedPageChanged(Object sender, EventArgs e) {
            FillEditorPage oldSelectedFillPage = _selectedFillPage;
            // The cast relies on every tab being a FillEditorPage.
            _selectedFillPage = (FillEditorPage) notebook.SelectedTab;

            if (_selectedFillPage == _advancedFillPage) {
                // Opening the advanced page carries over the fill from the page just left, so
                // editing continues from it.
                _advancedFillPage.Fill = oldSelectedFillPage.Fill;
            }
        }

        private Button RemoveBtn;
        private void RemoveBtn_Click(object sender, EventArgs e) {
            // RemoveBtn's DialogResult is OK, set in InitializeComponent, so a caller that checks
            // for OK then reads a null Fill.
            _nullFill = true;
            Hide();
        }
    }
}
