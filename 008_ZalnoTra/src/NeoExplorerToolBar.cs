/*
 * Builds a fixed explorer toolbar and then replaces its placeholder texts with localized strings.
 * The toolbar holds a New button, an actions drop-down with Edit and Delete, a views label with a
 * list-only combo, and a utilities drop-down. The constructor first creates the items, then reads
 * the strings from the resource set, then applies them. Applying needs both the created items and
 * the loaded strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection; 
using System.Resources;


namespace ZalnoTra
{
    /// <summary>
    /// Toolbar for explorer views.
    /// </summary>
    public class NeoExplorerToolBar : ToolStrip
    {
        #region I18N

        /// <summary>
        /// Resource lookup over an assembly loaded by the name "labels"; it is used only while the
        /// constructor runs.
        /// </summary>
        private ResourceManager rm;

        // Labels for CS
        private String NeoExplorerToolBar_strBtn_buttonNew;
        private String NeoExplorerToolBar_strBtn_buttonDelete;
        private String NeoExplorerToolBar_strBtn_buttonEdit;
        private String NeoExplorerToolBar_strDrpBtn_buttonUtils;
        private String NeoExplorerToolBar_strLbl_labelViews;

        #endregion
        #region Buttons

        // General buttons
        public ToolStripButton buttonNew;

        public ToolStripSeparator viewsSeparator;

        // Combo views
        public ToolStripComboBox comboViews;

        public ToolStripSeparator utilsSeparator;

        public ToolStripLabel labelViews;

        /// <summary>
        /// Drop-down that holds buttonEdit and buttonDelete; LoadI18N does not relabel it, so it
        /// keeps its designer text "btnActions".
        /// </summary>
        public ToolStripDropDownButton buttonActions;

        // Utils drop down
        public ToolStripDropDownButton buttonUtils;
        /// <summary>
        /// At construction this separator is the only entry in the utilities drop-down.
        /// </summary>
        public ToolStripSeparator toolStripSeparator4;

        public ToolStripMenuItem buttonEdit;
        public ToolStripMenuItem buttonDelete;


        #endregion

        public NeoExplorerToolBar()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            this.InitializeLabels();
            // Must follow InitializeLabels, otherwise every item text and tooltip would be set to
            // null.
            this.LoadI18N();

        }

        /// <summary>
        /// Assembly.Load throws when no assembly named "labels" can be found, which aborts
        /// construction; a key missing from the resources makes GetString return null.
        /// </summary>
        private void InitializeLabels()
        {
            // Loading labels
            rm = new ResourceManager(@"labels", System.Reflection.Assembly.Load(@"labels"));

            // Sets the labels for this class
            if (rm != null)
            {
                this.NeoExplorerToolBar_strBtn_buttonNew = rm.GetString(@"NeoExplorerToolBar_strBtn_buttonNew");
                this.NeoExplorerToolBar_strBtn_buttonDelete = rm.GetString(@"NeoExplorerToolBar_strBtn_buttonDelete");
                this.NeoExplorerToolBar_strBtn_buttonEdit = rm.GetString(@"NeoExplorerToolBar_strBtn_buttonEdit");
                // Reads the key spelled with strBtn, not strDrpBtn, into the drop-down's field.
                this.NeoExplorerToolBar_strDrpBtn_buttonUtils = rm.GetString(@"NeoExplorerToolBar_strBtn_buttonUtils");
                this.NeoExplorerToolBar_strLbl_labelViews = rm.GetString(@"NeoExplorerToolBar_strLbl_labelViews");
            }

        }

        private void LoadI18N()
        {
            // Puts the strings in the buttons
            buttonNew.Text = NeoExplorerToolBar_strBtn_buttonNew;
            // Each tooltip reuses the same string as the visible text.
            buttonNew.ToolTipText = NeoExplorerToolBar_strBtn_buttonNew;
            buttonDelete.Text = NeoExplorerToolBar_strBtn_buttonDelete;
            buttonDelete.Text = NeoExplorerToolBar_strBtn_buttonDelete;
            buttonDelete.ToolTipText = NeoExplorerToolBar_strBtn_buttonDelete;
            buttonEdit.Text = NeoExplorerToolBar_strBtn_buttonEdit;
            buttonEdit.ToolTipText = NeoExplorerToolBar_strBtn_buttonEdit;
            buttonUtils.Text = NeoExplorerToolBar_strDrpBtn_buttonUtils;
            buttonUtils.ToolTipText = NeoExplorerToolBar_strDrpBtn_buttonUtils;
            // The views label gets localized text but no tooltip.
            labelViews.Text = NeoExplorerToolBar_strLbl_labelViews;
        }

        #region Private methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonNew = new System.Windows.Forms.ToolStripButton();
            this.buttonActions = new System.Windows.Forms.ToolStripDropDownButton();
            this.buttonEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.viewsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.labelViews = new System.Windows.Forms.ToolStripLabel();
            this.comboViews = new System.Windows.Forms.ToolStripComboBox();
            this.utilsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.buttonUtils = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SuspendLayout();
            // 
            // buttonNew
            // 
            this.buttonNew.Image = global::ZalnoTra.Properties.Resources._16_ADD;
            this.buttonNew.ImageTransparentColor = System.Drawing.Color.White;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Tag = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(64, 22);
            this.buttonNew.Text = "btnNew";
            // 
            // buttonActions
            // 
            this.buttonActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonEdit,
            this.buttonDelete});
            this.buttonActions.Image = global::ZalnoTra.Properties.Resources._16_UTILS;
            this.buttonActions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonActions.Name = "buttonActions";
            this.buttonActions.Tag = "buttonActions";
            this.buttonActions.Size = new System.Drawing.Size(87, 22);
            this.buttonActions.Text = "btnActions";
            // 
            // buttonEdit
            // 
            this.buttonEdit.Image = global::ZalnoTra.Properties.Resources._16_EDIT;
            this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Tag = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(132, 22);
            this.buttonEdit.Text = "btnEdit";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = global::ZalnoTra.Properties.Resources._16_DELETE1;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Tag = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(132, 22);
            this.buttonDelete.Text = "btnDelete";
            // 
            // viewsSeparator
            // 
            this.viewsSeparator.Name = "viewsSeparator";
            this.viewsSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // labelViews
            // 
            this.labelViews.Name = "labelViews";
            this.labelViews.Tag = "labelViews";
            this.labelViews.Size = new System.Drawing.Size(44, 22);
            this.labelViews.Text = "lblViews";
            // 
            // comboViews
            // 
            this.comboViews.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboViews.Font = new System.Drawing.Font("Tahoma", 8F);
            this.comboViews.Name = "comboViews";
            this.comboViews.Tag = "comboViews";
            this.comboViews.Size = new System.Drawing.Size(150, 25);
            // 
            // utilsSeparator
            // 
            this.utilsSeparator.Name = "utilsSeparator";
            this.utilsSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonUtils
            // 
            this.buttonUtils.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4});
            this.buttonUtils.Image = global::ZalnoTra.Properties.Resources._16_UTILS;
            this.buttonUtils.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonUtils.Name = "buttonUtils";
            this.buttonUtils.Tag = "buttonUtils";
            this.buttonUtils.Size = new System.Drawing.Size(72, 22);
            this.buttonUtils.Text = "btnUtils";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(57, 6);
            // 
            // NeoExplorerToolBar
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNew,
            this.buttonActions,
            this.viewsSeparator,
            this.labelViews,
            this.comboViews,
            this.utilsSeparator,
            this.buttonUtils});
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(930, 25);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
