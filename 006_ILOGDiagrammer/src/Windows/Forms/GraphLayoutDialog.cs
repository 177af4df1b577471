/*
 * Declares the fields of a dialog derived from Form. The fields cover a tree view and a tab
 * control whose pages carry the names of layout kinds. They also include combo boxes, numeric
 * up-downs, check boxes and radio buttons for layout settings, and panels named for previews.
 * Beside the controls, the class keeps a DiagramView, three GraphLayout references, a Hashtable,
 * several GraphicContainer references, a binding array, boolean flags and a Windows Forms timer.
 * All of these start at their default null or false values. The only method is the Dispose
 * override, which releases the components container and then hands off to Form's own disposal.
 */
namespace ILOG.Diagrammer.Windows.Forms {

    using System;
    using System.ComponentModel;
    using System.Collections;
    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.GraphLayout;
    using ILOG.Diagrammer.Windows.Forms;

    /// <summary>
    /// This dialog allows the user to select and configure a graph layout algorithm for a diagram.
    /// Each layout possesses its properties, appearing in the right side of the dialog.
    /// The dialog also shows a preview of the currently selected layout.
    /// </summary>
    [Designer("ILOG.Diagrammer.Design.DialogDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340")]
    [LocalizedDescription("GraphLayoutDialog_Description")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [System.Security.Permissions.ReflectionPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted = true)]
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted = true)]
    [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted = true)]
    public partial class GraphLayoutDialog : System.Windows.Forms.Form {

        /// <summary>
        /// Container for components that have no place in the form's Controls tree. Dispose
        /// releases it, so anything added here is disposed with the dialog. It may stay null, which
        /// Dispose checks for.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel previewPanel;
        private System.Windows.Forms.Button setAndExecuteButton;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// The only TreeView field; _firstNode holds a TreeNode, but which tree it belongs to is
        /// set outside this declaration.
        /// </summary>
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// TabControl whose pages are the TabPage fields declared below. Several of those pages use
        /// mixed-case names such as TreeLayout, RandomLayout and regionPage, and they must be
        /// referenced exactly as spelled.
        /// </summary>
        private System.Windows.Forms.TabControl notebook;
        private System.Windows.Forms.TabPage layoutTypePage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button RemoveBtn;
        private System.Windows.Forms.TabPage advancedPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel advancedPreviewPanel;
        private System.Windows.Forms.FlowLayoutPanel previewButtonsPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton sampleGraphRadioButton;
        private System.Windows.Forms.RadioButton currentGraphRadioButton;
        private System.Windows.Forms.Button reset;
        private System.Windows.Forms.TabPage TreeLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox treeFlowDirection;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox treeLayoutMode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox treeGlobalAlignment;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox treeGlobalLinkStyle;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown treeSiblingOffset;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown treeParentChildOffset;
        private System.Windows.Forms.NumericUpDown treeTipOverbranchOffset;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown treeBranchOffset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage RandomLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox randomLinkStyle;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button setButton;
        private System.Windows.Forms.TabPage GridLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown gridVerticalGridOffset;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown gridHorizontalGridOffset;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox gridGlobalHorizontalAlignment;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox gridGlobalVerticalAlignment;
        private System.Windows.Forms.ComboBox gridLayoutMode;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TabPage generalPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox preserveFixedLinks;
        private System.Windows.Forms.CheckBox preserveFixedNodes;
        private System.Windows.Forms.TabPage ForceDirectedLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.RadioButton radioButton13;
        private System.Windows.Forms.RadioButton radioButton14;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.NumericUpDown forceDirectedPreferredLinksLength;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox forceDirectedRespectNodeSizes;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.NumericUpDown gridRightMargin;
        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.NumericUpDown gridBottomMargin;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown gridLeftMargin;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown gridTopMargin;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.CheckBox autoLayout;
        private System.Windows.Forms.TabPage LongLinkLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.RadioButton radioButton16;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.NumericUpDown longLinkVerticalMinOffset;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.NumericUpDown longLinkHorizontalMinOffset;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.ComboBox longLinkGlobalOriginPointMode;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox longLinkGlobalDestinationPointMode;
        private System.Windows.Forms.ComboBox longLinkGlobalLinkStyle;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.NumericUpDown longLinkMinEndSegmentLength;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.NumericUpDown longLinkMinStartSegmentLength;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.CheckBox linkClipping;
        private System.Windows.Forms.CheckBox linkConnectionBoxProvider;
        private System.Windows.Forms.TabPage ShortLinkLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.RadioButton radioButton19;
        private System.Windows.Forms.RadioButton radioButton20;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.ComboBox shortLinkGlobalOriginPointMode;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.ComboBox shortLinkGlobalDestinationPointMode;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.NumericUpDown shortLinkLinkOffset;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.ComboBox shortLinkGlobalLinkStyle;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.NumericUpDown shortLinkMinFinalSegmentLength;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.RadioButton radioButton17;
        private System.Windows.Forms.RadioButton radioButton18;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        /// <summary>
        /// A TextBox, declared here among the fields for the hierarchical page, though nothing in
        /// this declaration ties it to any page.
        /// </summary>
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.TabPage HierarchicalLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.RadioButton radioButton21;
        private System.Windows.Forms.RadioButton radioButton22;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.NumericUpDown hierarchicalHorizontalNodeLinkOffset;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.NumericUpDown hierarchicalHorizontalLinkOffset;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.NumericUpDown hierarchicalHorizontalNodeOffset;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.ComboBox hierarchicalLinkStyle;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.ComboBox hierarchicalFlowDirection;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.NumericUpDown hierarchicalVerticalNodeLinkOffset;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.NumericUpDown hierarchicalVerticalNodeOffset;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.NumericUpDown hierarchicalVerticalLinkOffset;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TabPage regionPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.RadioButton radioButton23;
        private System.Windows.Forms.RadioButton radioButton24;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.GroupBox layoutRegionGroupBox;
        private System.Windows.Forms.NumericUpDown width;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.NumericUpDown height;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.NumericUpDown y;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.NumericUpDown x;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.GroupBox groupBox27;
        private System.Windows.Forms.ComboBox layoutRegionModeCombo;
        private System.Windows.Forms.Label label81;

        /// <summary>
        /// The DiagramView the dialog works against; it is null until assigned.
        /// </summary>
        private DiagramView _view;
        /// <summary>
        /// The first of three references of the same GraphLayout type. _layout, _previewLayout and
        /// _initialLayout are independent fields and may point to different instances or the same
        /// one. Each starts as null.
        /// </summary>
        private ILOG.Diagrammer.GraphLayout.GraphLayout _layout;
        private ILOG.Diagrammer.GraphLayout.GraphLayout _previewLayout;
        private ILOG.Diagrammer.GraphLayout.GraphLayout _initialLayout;
        /// <summary>
        /// A non-generic Hashtable, so both keys and values are stored as object and need a cast
        /// when read back. It is null until created.
        /// </summary>
        private Hashtable _initialProperties;
        /// <summary>
        /// The first of three GraphicContainer references (_previewContainer, _realContainer and
        /// _selectedContainer). Each is a separate field that starts as null.
        /// </summary>
        private GraphicContainer _previewContainer;
        private GraphicContainer _realContainer;
        /// <summary>
        /// Starts as false; nothing in this declaration sets it.
        /// </summary>
        private bool _previewContainerDuplicated;
        private GraphicContainer _selectedContainer;
        /// <summary>
        /// Starts as null rather than an empty string.
        /// </summary>
        private string _selectedResource;
        private System.Windows.Forms.TreeNode _firstNode;
        /// <summary>
        /// Array of the nested GraphLayoutDialog.Binding type. It is null until assigned, so code
        /// that loops over it must check for null first.
        /// </summary>
        private GraphLayoutDialog.Binding[] _bindings;
        /// <summary>
        /// _mustUpdatePreview and _mustExecuteLayout both start as false.
        /// </summary>
        private bool _mustUpdatePreview;
        private bool _mustExecuteLayout;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the thread that runs the form's message
        /// loop. A Tick handler can therefore read and change the dialog's controls without
        /// marshaling to another thread.
        /// </summary>
        private System.Windows.Forms.Timer _idleTimer;
        /// <summary>
        /// _execute and _linkLayout start as false like every other bool field here.
        /// </summary>
        private bool _execute;
        private bool _linkLayout;

        /// <summary>
        /// Standard dispose pattern. disposing is true for an explicit Dispose call and false when
        /// running from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only when disposing is true, because during
            // finalization the objects they hold may already have been finalized. The null test
            // covers the case where no container was ever created.
            if ( disposing && components != null ) {
                // Disposes every component registered in the container, for example a tooltip or
                // help provider if one was added. Form's own disposal of child controls does not
                // reach these.
                components.Dispose();
            }
            // Called last and always, whatever the value of disposing, so Form can dispose its
            // child controls and release its window handle after the components above are gone.
            base.Dispose(disposing);
        }
    }
}
